/*
 * Menu and button handlers on the main form that open the vector offset plot, the single-image
 * reviewer and the survey-location planner, or export points to a shapefile or a points file. Most
 * handlers first require a loaded chart together with a loaded project or image. They then
 * validate the shared _globalDataTable, or a reduced copy of its used rows, and a failed check
 * simply returns. Windows are shown modally, so each handler blocks until the window closes; the
 * reviewer and planner minimise the main form for that time and set it back to Normal afterwards.
 */
using System;

namespace LorviTec
{
    public partial class frmMain
    {

        /// <summary>
        /// create vector offset plot
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void vectorOffsetPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnValidate = false;
            validate v = new validate();

            //only execute if project/image loaded
            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnImageLoaded && _blnChrtLoaded))
            {
                //validate if datatable first
                if (_globalDataTable != null && dataGridView1.CurrentCell != null)
                {
                    //create copy of _globaldatatable to preserve all columns
                    System.Data.DataTable reducedDataTable;
                    // The reduced copy only gates the action: validation and the empty check run
                    // on it, while the plot window is later given the full _globalDataTable and
                    // the selected row.
                    copyDataTableUseFields(out reducedDataTable, dataGridView1.CurrentCell.RowIndex);

                    //validate if datatable contains values
                    blnValidate = v.validateDataTable4Cols(ref reducedDataTable);
                    // An empty reduced table is treated as invalid whatever the validator
                    // returned, so no plot opens when no row is marked for use.
                    if (reducedDataTable.Rows.Count == 0)
                        blnValidate = false;
                }
                // blnValidate stays false when there is no table or no current cell, so the
                // handler then ends without any message.
                if (blnValidate)
                {
                    bool blnFormFound = false;
                    // Only one vector plot window is kept: if one is already open it is restored
                    // and brought to the front instead of a second one being created.
                    foreach (System.Windows.Forms.Form item in System.Windows.Forms.Application.OpenForms)
                    {
                        if (item is LorviTec.Forms.frmVectorOffsetPlot)
                        {
                            if (item.WindowState != System.Windows.Forms.FormWindowState.Normal)
                            {
                                item.WindowState = System.Windows.Forms.FormWindowState.Normal;
                            }
                            item.BringToFront();
                            blnFormFound = true;
                            break;
                        }
                    }

                    if (!blnFormFound)
                    {
                        // A missing, non-numeric or non-positive scaling factor falls back to 200;
                        // for example "abc", "0" and "-5" all give 200 while "150" stays 150. The
                        // value used is written back to the text box, so the field shows what the
                        // plot received.
                        string scalingFactorText = ScalingFactor.Text.ToString();
                        int scalingFactor;
                        if (!string.IsNullOrEmpty(scalingFactorText) && int.TryParse(scalingFactorText, out scalingFactor))
                        {
                            if (scalingFactor <= 0)
                            {
                                scalingFactor = 200;
                            }
                        }
                        else
                        {
                            scalingFactor = 200;
                        }
                        ScalingFactor.Text = scalingFactor.ToString();
                        //Set Form to modal
                        LorviTec.Forms.frmVectorOffsetPlot frm = new LorviTec.Forms.frmVectorOffsetPlot(_globalDataTable,
                                                                                                        dataGridView1.CurrentCellAddress.Y,
                                                                                                        _axMapExtents,
                                                                                                        scalingFactor,
                                                                                                        _dblThreshold,
                                                                                                        _axMapScreenShot);
                        // The plot window received the full table, the grid's current row index,
                        // and the map extents and screenshot path held in _axMapExtents and
                        // _axMapScreenShot, which extentsMapScreenShot sets. ShowDialog blocks
                        // until the window closes, and the form is then disposed because closing a
                        // window shown with ShowDialog does not dispose it.
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// export x1,y1 as shp file
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void x1Y1ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These strings name the coordinate columns that ptsToSHPConversion reads from the
            // table, so they must match its column names exactly.
            string strX = "X1";
            string strY = "Y1";
            Points2SHP(strX, strY);
        }

        /// <summary>
        /// export x2,y2 as shp file
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void x2Y2ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the X1/Y1 export, but it reads the second coordinate pair.
            string strX = "X2";
            string strY = "Y2";
            Points2SHP(strX, strY);
        }

        /// <summary>
        /// converts points to point shapefile
        /// </summary>
        /// <param name="strX">pass string for x field</param>
        /// <param name="strY">pass string for y field</param>
        private void Points2SHP(string strX, string strY)
        {
            //only execute when project loaded
            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnImageLoaded && _blnChrtLoaded))
            {
                //validate if datatable first
                if (_globalDataTable != null)
                {
                    // An empty table skips the export entirely: no validation and no file dialog.
                    if (_globalDataTable.Rows.Count > 0)
                    {
                        validate v = new validate();

                        //validate if datatable contains values
                        Boolean blnValidate = v.validateDataTable2Cols(ref _globalDataTable);

                        // validateDataTable2Cols received _globalDataTable by ref on the line
                        // above, so it worked on the form's shared table itself; a false result
                        // ends the export silently.
                        if (blnValidate)
                        {
                            //get filename
                            clsFileHandler fHandler = new clsFileHandler();
                            string strFileName = fHandler.saveConvertedShapefileDialog();

                            // A null name from the save dialog skips the conversion.
                            if (strFileName != null)
                            {
                                //convert points to shp
                                clsPoints2SHP p = new clsPoints2SHP();
                                // All rows of the table are exported, not only those marked for
                                // use.
                                p.ptsToSHPConversion(strFileName, _globalDataTable, strX, strY);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// create text/csv file from datagrid cell values
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">data</param>
        private void allUsedPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnValidate = false;
            validate v = new validate();

            //only execute if project/image loaded
            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnImageLoaded && _blnChrtLoaded))
            {
                //validate if datatable first
                if (_globalDataTable != null)
                {
                    //create copy of _globaldatatable to preserve all columns
                    System.Data.DataTable reducedDataTable;
                    // As in the vector plot handler, the reduced copy of used rows only decides
                    // whether to go on; savePoints later receives the full table and the grid
                    // itself.
                    copyDataTableUseFields(out reducedDataTable, dataGridView1.CurrentCell.RowIndex);

                    //validate if datatable contains values
                    blnValidate = v.validateDataTable4Cols(ref reducedDataTable);
                    if (reducedDataTable.Rows.Count == 0)
                        blnValidate = false;
                }
                if (blnValidate)
                {
                    //get filename
                    clsFileHandler fHandler = new clsFileHandler();
                    string strFileName = fHandler.savePointsDialog();

                    if (strFileName != null)
                    {
                        //Export whole grid to csv file
                        clsExportCSV c = new clsExportCSV();
                        c.savePoints(strFileName, _globalDataTable, dataGridView1);
                    }
                }
            }
        }

        private void photoBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showPhotoBook();
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createReport();
        }

        private void BtnReviewer_Click(object sender, EventArgs e)
        {
            ImageReview();
        }

        private void ImageReview()
        {
            bool blnFormFound = false;

            // Any open photo book window is closed first; the loop stops at the first one found.
            foreach (System.Windows.Forms.Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is LorviTec.Forms.frmPhotoBook)
                {
                    item.Close();
                    break;
                }
            }

            if (!blnFormFound)
            {
                // Without a loaded image, only a warning is shown and no window opens.
                if (_blnImageLoaded)
                {
                    // When no boundary shapefile is loaded, the reviewer is given an empty
                    // shapefile name.
                    string shpFilename = "";

                    if (_BoundarySHPfile != null)
                        shpFilename = _BoundarySHPfile.Filename;

                    LorviTec.Forms.frmSingleReviewer frm = new LorviTec.Forms.frmSingleReviewer(_IMG.Filename, 
                                                                                                shpFilename, 
                                                                                                _strApplicationTempPath, 
                                                                                                this);
                    // The main form is minimised while the modal reviewer is open and set to
                    // Normal once ShowDialog returns, so it ends up Normal even if it was
                    // maximised before.
                    WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    frm.TopMost = true;
                    frm.ShowDialog();
                    frm.BringToFront();
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                else
                    System.Windows.Forms.MessageBox.Show("No Image Loaded", "Image Error",
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void BtnPlanSurveyLocations_Click(object sender, EventArgs e)
        {
            PlanSurveyLocationsButton();
        }

        private void PlanSurveyLocationsButton()
        {
            bool blnFormFound = false;

            // Same sequence as ImageReview, but it opens the survey-location planner; any photo
            // book window is closed first here too.
            foreach (System.Windows.Forms.Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is LorviTec.Forms.frmPhotoBook)
                {
                    item.Close();
                    break;
                }
            }

            if (!blnFormFound)
            {
                if (_blnImageLoaded)
                {
                    string shpFilename = "";

                    if (_BoundarySHPfile != null)
                        shpFilename = _BoundarySHPfile.Filename;

                    LorviTec.Forms.frmSinglePlanSurveyLocations frm = new LorviTec.Forms.frmSinglePlanSurveyLocations(_IMG.Filename,
                                                                                                                    shpFilename, 
                                                                                                                    _strApplicationTempPath, 
                                                                                                                    this);
                    WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    // Refresh repaints the main form after it is minimised and before the blocking
                    // ShowDialog call starts.
                    this.Refresh();
                    frm.TopMost = true;
                    frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    frm.ShowDialog();
                    frm.BringToFront();
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                else
                    System.Windows.Forms.MessageBox.Show("No Image Loaded", "Image Error", 
                                                            System.Windows.Forms.MessageBoxButtons.OK, 
                                                            System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
    }
}
