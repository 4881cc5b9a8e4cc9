/*
 * Handles main-window menu, toolbar and map events: assigning global point IDs, setting the map
 * scale from the text box or after a box zoom, the bulk-edit context menu, and loading a boundary
 * shapefile as a map layer. The handlers share the form's _globalDataTable, dataGridView1, axMap1
 * and slider state. Each bulk action follows the same order: return on an empty table, ask the
 * user, close the photo book form, then call one helper. Grid and slider handlers are detached
 * around updates the code makes itself, so those updates do not run those handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxMapWinGIS;

namespace LorviTec
{
    public partial class frmMain
    : Form
    {
        /// <summary>
        /// Opens the global ID dialog modally and changes the table only if the dialog's static
        /// blnSuccess flag is true; on success it writes the IDs, refreshes the grid, redraws
        /// circles for the current row and recalculates.
        /// </summary>
        private void createGlobalPointIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LorviTec.Forms.frmGlobalID objfrmGlobalID = new LorviTec.Forms.frmGlobalID();
            objfrmGlobalID.ShowDialog();
    
            // blnSuccess is static, so it outlives this dialog instance; it is reset to false
            // below so that a later cancelled dialog is not read as a success.
            if (LorviTec.Forms.frmGlobalID.blnSuccess == true)
            {
                // Unregister event handler
                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
    
                string currentAssignedPointID = "";
                // The data table is passed by ref, so assignNewID can write new IDs straight into
                // the form's shared table while the grid's SelectionChanged handler is detached.
                objfrmGlobalID.assignNewID(ref _globalDataTable, ref currentAssignedPointID);
    
                dataGridView1.Refresh();
    
                // Register event handler
                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
    
                // CurrentCellAddress.Y is the current row index, or -1 when the grid has no
                // current cell.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                CalculateTable();
    
    
                // Set Globval Boolean to false to unregister action
                LorviTec.Forms.frmGlobalID.blnSuccess = false;
            }
        }

        /// <summary>
        /// Acts only on the Return key. The typed scale is mapped onto the slider using
        /// _dblScaleIncrements and _dblSteps. Unlike the box-zoom path, ValueChanged stays attached
        /// here, so moving the slider can run BtnSlideBar_ValueChanged.
        /// </summary>
        private void txtCurrentScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                double number;
                // TryParse uses the current culture. For example, "2500" parses, while "1:2500"
                // fails and shows the message below.
                Boolean canConvert = Double.TryParse(this.txtCurrentScale.Text, out number);
                if (canConvert == true)
                {
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(this.txtCurrentScale.Text));
                }
                else
                {
                    MessageBox.Show("Please enter a number for setting scale.");
                }
            }
        }

        /// <summary>
        /// Runs when a box zoom ends and brings the scale text box and the slider into line with
        /// the map's new extent.
        /// </summary>
        private void axMap1_SelectBoxFinal(object sender, AxMapWinGIS._DMapEvents_SelectBoxFinalEvent e)
        {
            // This must come first, because the call below parses the text this call writes into
            // txtCurrentScale.
            mapUtils.getCurrentScaleRatio(ref axMap1, ref this.txtCurrentScale);

            // Remove the eventhandler for dynamic zooming
            this.BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);

            // With ValueChanged detached, moving the slider here only reflects the new scale and
            // does not run BtnSlideBar_ValueChanged.
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(this.txtCurrentScale.Text));

            // Add the eventhandler for dynamic zooming
            this.BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
        }

        private void metadataGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open MetaData Generator
            LorviTec.Forms.frmMetaDataGenerator metadataInfo = new LorviTec.Forms.frmMetaDataGenerator();
            // The dialog is modal, and nothing is read back from it afterwards.
            metadataInfo.ShowDialog();
        }

        private void btnBulkEdits_Click(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so the menu opens where the mouse is.
            this.contextMenuBulkEdits.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// The empty-table check returns before any prompt. Only a Yes answer closes the photo book
        /// and clears the data.
        /// </summary>
        private void clearGrid_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to clear all points in the Datagrid? ", "Clear Datagrid", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The photo book form is closed before any rows change.
                closeFrmPhotoBook();
                clearData();
            }
        }

        /// <summary>
        /// Follows the same pattern as clearing: return if empty, confirm, close the photo book,
        /// then remove unmeasured points.
        /// </summary>
        private void removeUnmeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to remove all unmeasured points in the Datagrid? ", "Remove Unmeasured Points", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                closeFrmPhotoBook();
                removeUnmeasured();
            }
        }

        /// <summary>
        /// Same pattern; unselectAll runs only after a Yes answer.
        /// </summary>
        private void unselectAll_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to unselect all points in the Datagrid? ", "Unselect All Points", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                closeFrmPhotoBook();
                unselectAll();
            }
        }

        /// <summary>
        /// Same pattern; only unmeasured points are unselected.
        /// </summary>
        private void unselectUnmeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to unselect all unmeasured points in the Datagrid? ", "Unselect Unmeasured Points", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                closeFrmPhotoBook();
                unselectUnmeasured();
            }
        }

        /// <summary>
        /// Same pattern; selectAll runs only after a Yes answer.
        /// </summary>
        private void selectAll_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to select all points in the Datagrid? ", "Select All Points", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                closeFrmPhotoBook();
                selectAll();
            }
        }

        /// <summary>
        /// Same pattern; only measured points are selected.
        /// </summary>
        private void selectMeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            // Check if there are records
            if (_globalDataTable.Rows.Count == 0) { return; }

            if (MessageBox.Show("Are you sure you want to select all measured in the Datagrid? ", "Select Measured Points", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                closeFrmPhotoBook();
                selectMeasured();
            }
        }

        /// <summary>
        /// Enables all six bulk items when the grid has rows and disables them all otherwise. The
        /// click handlers still check _globalDataTable themselves.
        /// </summary>
        private void contextMenuBulkEdits_Opened(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                this.clearGrid_BulkEditsContext.Enabled = true;
                this.removeUnmeasured_BulkEditsContext.Enabled = true;
                this.unselectAll_BulkEditsContext.Enabled = true;
                this.unselectUnmeasured_BulkEditsContext.Enabled = true;
                this.selectAll_BulkEditsContext.Enabled = true;
                this.selectMeasured_BulkEditsContext.Enabled = true;
            }
            else
            {
                this.clearGrid_BulkEditsContext.Enabled = false;
                this.removeUnmeasured_BulkEditsContext.Enabled = false;
                this.unselectAll_BulkEditsContext.Enabled = false;
                this.unselectUnmeasured_BulkEditsContext.Enabled = false;
                this.selectAll_BulkEditsContext.Enabled = false;
                this.selectMeasured_BulkEditsContext.Enabled = false;
            }
        }

        /// <summary>
        /// File.Exists returns false for a null or empty path, so a cancelled dialog leaves the
        /// boundary path and the map unchanged.
        /// </summary>
        private void loadBoundaryFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileHandler = new clsFileHandler();
            string strFileName = fileHandler.shpFileDialog();

            if (File.Exists(strFileName))
            {
                // The path is stored before loading, so _strBoundaryShpPath holds the last chosen
                // file even if its type is not drawn.
                _strBoundaryShpPath = strFileName;
                loadBoundaryFile(_strBoundaryShpPath);
            }
        }

        /// <summary>
        /// Opens the shapefile and adds it as a layer keyed "BoundaryLAYER". Polygon types get a
        /// transparent fill with a 2-pixel gray outline. Polyline types get a 2-pixel gray line.
        /// Other types, such as points, are opened but never added to the map.
        /// </summary>
        private void loadBoundaryFile(string strBoundarySHPFileName)
        {
            if ((strBoundarySHPFileName != null)) {
                if (File.Exists(strBoundarySHPFileName))
                {
                    if (_BoundarySHPfile != null)
                    {
                        if (axMap1.get_LayerKey(_intBoundaryShpLayerHandle) == "BoundaryLAYER")
                        {
                            axMap1.RemoveLayer(_intBoundaryShpLayerHandle);
                        }
                        _BoundarySHPfile.Close();
                    }
                    _BoundarySHPfile = new MapWinGIS.Shapefile();
                    if (_BoundarySHPfile.Open(strBoundarySHPFileName, null))
                    {
                        if (_BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON || _BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM || _BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ)
                        {
                            // AddLayer returns the layer handle, which every styling call below
                            // uses.
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPfile, true);
                            axMap1.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            // A fill transparency of 0 hides the polygon interior, so only the
                            // outline shows over the layers beneath it.
                            axMap1.set_ShapeLayerFillTransparency(_intBoundaryShpLayerHandle, 0);
                            axMap1.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            // ColorTranslator.ToOle gives an OLE color integer, which is converted
                            // to the unsigned value the map control takes.
                            axMap1.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(ColorTranslator.ToOle(System.Drawing.Color.Gray)));
                        }
                        else if (_BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE || _BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM || _BoundarySHPfile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ)
                        {
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPfile, true);
                            axMap1.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            axMap1.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            axMap1.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(ColorTranslator.ToOle(System.Drawing.Color.Gray)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container when called from Dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
