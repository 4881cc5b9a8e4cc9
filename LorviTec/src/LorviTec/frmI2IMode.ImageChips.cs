/*
 * Manages the i2i and p2i working modes and the image layers drawn over survey footprints. A
 * single geo-referenced image is loaded as a map layer only when its ground size is within 80% to
 * 120% of its footprint shape's extents; otherwise it is removed again and its footprint is
 * flagged. Entering i2i mode clears the data and imports a CSV through a selection dialog. The
 * finished table is then taken from staticCompleteDataTableWithPaths, and a global ID may be
 * assigned if IDs repeat. The grid's SelectionChanged handler is detached while the grid is
 * rebuilt, so that selection logic does not run on half-built data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MapWinGIS;
using System.IO;
using System.Xml.Serialization;
using System.Data.OleDb;
using LorviTec.Forms;
using LorviTec.Properties;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
        private void Load3x3SingleImage(string strFileName, int intShape)
        {
            MapWinGIS.Shape shp = new MapWinGIS.Shape();
            // The footprint shape at index intShape supplies the extents that the image size is
            // checked against.
            shp = _SHPfile.get_Shape(intShape);


            // intHandle stays -1 unless AddLayer is reached, so the catch block may run before any
            // layer exists.
            int intHandle = -1;
            MapWinGIS.Image _MyImage = new MapWinGIS.Image();
            try
            {
                if (strFileName != null && System.IO.File.Exists(strFileName))
                {
                    _MyImage = new MapWinGIS.Image();
                    if (_MyImage.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, null))
                    {
                        // Ground size is pixel count times pixel size on each axis and must lie
                        // strictly between 0.8 and 1.2 times the shape's extent. For example, with
                        // a footprint 100 units tall, 1000 rows at dY 0.13 give 130, which is at
                        // least 120, so the image is rejected. Zero or negative dimensions or
                        // resolutions are rejected too.
                        if (((_MyImage.Height <= 0 || _MyImage.Width <= 0 || _MyImage.dX <= 0 || _MyImage.dY <= 0) ||
                            (_MyImage.Height * _MyImage.dY >= (1.2) * (shp.Extents.yMax - shp.Extents.yMin))
                            || (_MyImage.Width * _MyImage.dX >= (1.2) * (shp.Extents.xMax - shp.Extents.xMin))
                            || (_MyImage.Height * _MyImage.dY <= (0.8) * (shp.Extents.yMax - shp.Extents.yMin)))
                            || (_MyImage.Width * _MyImage.dX <= (0.8) * (shp.Extents.xMax - shp.Extents.xMin)))
                        {
                            // The throw sends a rejected image into the same cleanup path as a
                            // failure while opening or adding it.
                            throw new System.AccessViolationException();
                        }

                        intHandle = axMap1.AddLayer(_MyImage, true);
                        axMap1.Refresh();
                    }
                }
            }
            catch (System.Exception)
            {
                // Cleanup closes the image, removes the layer and restores the arrow cursor. The
                // message and highlight are skipped when the shape's fill color is already black.
                _MyImage.Close();
                axMap1.RemoveLayer(intHandle);
                axMap1.Refresh();
                axMap1.MapCursor = tkCursor.crsrArrow;
                if (axMap1.get_ShapeFillColor(0, intShape) != System.Drawing.Color.Black)
                {
                    string msg = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(msg, "Error");
                    HighlightCorruptImages(intShape);
                }

            }


        }

        private void clearImage3x3()
        {
            // Removes every layer handle from NumLayers down to one above the shapefile's handle,
            // which leaves the footprints in place. For example, with NumLayers 5 and shapefile
            // handle 2, handles 5, 4 and 3 are removed.
            for (int i = axMap1.NumLayers; i > _intShpLayerHandle; i--)
            {
                axMap1.RemoveLayer(i);
            }

        }


        private void i2IRelativeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to change to i2i mode? Any unsaved data will be lost.", "i2i Mode", MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                btniChip.Visible = true;
                toolStripSeparator23.Visible = true;
                p2IAbsoluteToolStripMenuItem.Enabled = true;
                p2zTopoToolStripMenuItem.Enabled = true;
                i2IRelativeToolStripMenuItem.Enabled = false;
                // The iChips column is added only after clearData, so it is added to the emptied
                // table.
                clearData();
                _globalDataTable.Columns.Add("iChips");
                dataGridView1.Refresh();

                clsFileHandler clsFileHandle = new clsFileHandler();
                DataTable _loadedDataTable;
                string csvFilePath;
                bool blnHasRows = false;
                AAMapUtilities mapUtil = new AAMapUtilities();

                // The CSV import runs only when checkLayers accepts the map's layers; otherwise
                // the user is asked to load an image.
                if (mapUtil.checkLayers(ref axMap1))
                {
                    csvFilePath = clsFileHandle.csvFileDialog();
                    if (csvFilePath != null)
                    {
                        // A table with fewer than 22 columns is initialized before rows are merged
                        // into it.
                        if (_globalDataTable.Columns.Count < 22)
                        {
                            initializeDataTable(ref _globalDataTable);
                        }

                        _loadedDataTable = new DataTable();
                        // The current global row count is passed to the reader, and the returned
                        // flag decides whether the selection dialog opens.
                        blnHasRows = clsFileHandle.CSVreadMultipleColumns(csvFilePath, ref _loadedDataTable, _globalDataTable.Rows.Count);

                        if (blnHasRows)
                        {
                            // The dialog works on a copy of the global table, so the result is
                            // read back from staticCompleteDataTableWithPaths afterwards.
                            Forms.frmSelectionCSV_i2iMode OverlayeDataPanel = new Forms.frmSelectionCSV_i2iMode(_globalDataTable.Copy(), _loadedDataTable, this._SHPfile, null);
                            OverlayeDataPanel.ShowDialog();

                            this.Refresh();

                            // The handler is detached during the rebuild and reattached once the
                            // grid is refreshed.
                            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

                            // When CompleteDataTable is null, the existing global table is kept.
                            if(staticCompleteDataTableWithPaths.CompleteDataTable != null)
                            {
                                _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                            }
                            if (_globalDataTable.Rows.Count != 0)
                            {
                                updateDataGridView();
                                rowUnselectable();
                            }
                            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);

                            // The static flag _LoadedCSVhasReps is read right after this call.
                            checkRepeatIDS();

                            if (_LoadedCSVhasReps == true)
                            {
                                MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                                Forms.frmGlobalID NewGlobalID = new frmGlobalID();
                                NewGlobalID.ShowDialog();

                                // blnSuccess is static on frmGlobalID and is reset below, so the
                                // next import starts from false.
                                if(frmGlobalID.blnSuccess == true)
                                {
                                    dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
                                    string newID = "";
                                    NewGlobalID.assignNewID(ref _globalDataTable, ref newID);
                                    dataGridView1.Refresh();
                                    dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                                    // Circles are redrawn for the grid's current row after the IDs
                                    // change.
                                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                                    _LoadedCSVhasReps = false;
                                    frmGlobalID.blnSuccess = false;
                                }
                            }

                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please load an image.");
                }
            }
        }

        private void p2IAbsoluteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switching to p2i only toggles controls: the iChip button is hidden and the other
            // mode items are enabled.
            DialogResult dr = MessageBox.Show("Are you sure you want to change to p2i mode? Any unsaved data will be lost.", "i2i Mode", MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                btniChip.Visible = false;
                toolStripSeparator23.Visible = false;
                i2IRelativeToolStripMenuItem.Enabled = true;
                p2zTopoToolStripMenuItem.Enabled = true;
                p2IAbsoluteToolStripMenuItem.Enabled = false;

            }
        }

        private void btniChip_Click(object sender, EventArgs e)
        {
            // Nothing opens when no grid row is current.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            int intRowSelected = dataGridView1.CurrentRow.Index;

            // The viewer is shown modeless and receives the row index, the shared global table and
            // this form.
            iChipViewer = new Forms.frmICHIPS(intRowSelected, _globalDataTable, this);
            iChipViewer.Show();
        }

        /// <summary>
        /// Writes the given values into the X1 and Y1 columns of row intRow, refreshes the grid and
        /// re-enables the point-selection button.
        /// </summary>
        public void changeX2Y2DataTable(int intRow, double dblX1, double dblY1)
        {
            _globalDataTable.Rows[intRow]["X1"] = dblX1;
            _globalDataTable.Rows[intRow]["Y1"] = dblY1;

            dataGridView1.Refresh();
            btnSelectPoint.Enabled = true;
        }

        private void txtCurrentScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                double dbl;
                // Only the Enter key applies the scale; any text that does not parse as a double
                // gets a prompt instead.
                bool IsNumeric = double.TryParse(txtCurrentScale.Text, out dbl);
                if (IsNumeric == true)
                {
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
                }
                else
                {
                    MessageBox.Show("Please enter a number for setting scale.");
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The flag is static, so it is shared across form instances; it is cleared only after a
        /// global ID is assigned.
        /// </summary>
        public static bool _LoadedCSVhasReps = false;
    }
}
