/*
 * Handles the menu, button, combo box and context menu events of the accuracy assessment form. The
 * handlers read and write shared form state: the global point table, the project, shapefile and
 * chart loaded flags, and the threshold settings held in UserInformation. Row handlers tag the
 * grid row being edited with a reason code, and threshold controls push values into
 * UserInformation and replot the charts. Export handlers validate a copy of the table and then ask
 * for a path through clsFileHandler. loadMultipleFormOptions fills static option classes and
 * comment tables from the options XML file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using nsAccuracyAnalyst;
using MapWinGIS;
using System.IO;
using System.Xml.Linq;


namespace LorviTec
{
    public partial class frmI2IMode : Form, MapWinGIS.ICallback
    {


        #region [Variables]

        #region Open Scene Shapefile

        #region blundering actions upon click

        /// <summary>
        /// Tags the row being edited with the reason code "BL". It only writes when a cell change
        /// is pending and _StatusRowNumber points at a real row (0 or more). Clearing
        /// _blnCellValueChanged means a second menu pick does nothing until another cell change
        /// sets the flag again.
        /// </summary>
        private void blunderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "BL";
                    _blnCellValueChanged = false;
                    // Refresh repaints the grid so the new Reason value shows at once.
                    dataGridView1.Refresh();
                }
            }
            // Closing the menu raises contextMenuDataGrid_Closing. That handler finds Reason
            // already set and leaves it alone.
            contextMenuDataGrid.Close();
        }
        
        /// <summary>
        /// Same flow as the blunder handler, but writes the reason code "OU" into the pending row.
        /// </summary>
        private void outlierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OU";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }
        #endregion

        #region Handling Threshold and Units comboBox events
        /// <summary>
        /// Fills the threshold and units combo boxes and selects their defaults. It adds items
        /// without clearing, so it belongs in a one-time setup path. Otherwise the lists get
        /// duplicate entries.
        /// </summary>
        private void ThresholdandUnits()
        {
            CBThreshold.Items.Add("CE90");
            CBThreshold.Items.Add("Other");

            CBUnits.Items.Add("Meters");
            CBUnits.Items.Add("Feet");

            // DropDownList stops free typing, so SelectedItem is always one of the added strings.
            // The other handlers compare against those strings.
            CBThreshold.DropDownStyle = ComboBoxStyle.DropDownList;
            CBUnits.DropDownStyle = ComboBoxStyle.DropDownList;

            CBThreshold.SelectedItem = "CE90";
            CBUnits.SelectedItem = "Meters";
            // The custom threshold box stays disabled until "Other" is chosen in
            // CBThreshold_SelectedIndexChanged.
            txtBoxThreshold.Enabled = false;
        }

        private void txtBoxThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            // The table validation runs on every key press, before the Enter check, so typing
            // ordinary characters also triggers it.
            validate valid = new validate();
            bool hasChanged = valid.validateDataTable2Cols(ref _globalDataTable);

            if (hasChanged)
            {
                // Key value 13 is Enter. Any other key leaves the threshold unchanged.
                if (e.KeyValue == 13) //enter key
                {
                    double Threshold = 0.0f;
                    // A typed threshold only matters in "Other" mode. With CE90 selected, Enter
                    // does nothing here.
                    if (CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
                    {
                        // The text must parse as a double and be strictly positive. For example,
                        // "2.5" sets ThresholdValue to 2.5 and replots, while "0", "-1" or "abc"
                        // show the message instead.
                        if (txtBoxThreshold.Text != "" && double.TryParse(txtBoxThreshold.Text, out Threshold) && Threshold > 0.0f)
                        {
                             UserInformation.ThresholdValue = Threshold;
                             // Charts are replotted for the grid's current row, using the Y of the
                             // current cell address as the row index.
                             plotCharts(dataGridView1.CurrentCellAddress.Y);
                        }
                        else
                        {
                            MessageBox.Show("Threshold value should be a number greater than zero");
                        }
                    }
                    else
                    {
                        return;
                    }
                    }
                else
                {
                    return;
                }
                }
            }

        private void CBUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen unit name ("Meters" or "Feet") as text in the shared
            // UserInformation.
            UserInformation.Units = CBUnits.SelectedItem.ToString();  
        }

        private void CBThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing CE90 takes the threshold from the ce90 label, but only when that label has
            // text. With an empty label the mode switches without a replot.
            if (CBThreshold.SelectedItem.ToString().ToUpper() == "CE90")
            {
                if (ce90.Text.ToString() != "")
                {
                    UserInformation.ThresholdValue = Convert.ToDouble(ce90.Text);
                    UserInformation.Threshold = CBThreshold.SelectedItem.ToString();
                    plotCharts(dataGridView1.CurrentCellAddress.Y);
                }
                // Clearing and disabling the custom box means a value left over from "Other" mode
                // cannot be applied while CE90 is active.
                txtBoxThreshold.Text = null;
                txtBoxThreshold.Enabled = false;
                UserInformation.Threshold = CBThreshold.SelectedItem.ToString();                
            }

            else if (CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
            {
                // Switching to "Other" clears and enables the box but keeps the previous
                // ThresholdValue. The new value only applies after it is typed and Enter is
                // pressed.
                txtBoxThreshold.Text = null;
                txtBoxThreshold.Enabled = true;
                UserInformation.Threshold = CBThreshold.SelectedItem.ToString(); 
            }
        }
        #endregion

        #region Form Closing

        private void frmI2IMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt only appears when something is loaded. With nothing loaded the form
            // closes with no question.
            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                // The photo book is closed before the prompt, so it is gone even if the user then
                // cancels.
                closeFrmPhotoBook();
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == DialogResult.Yes)
                {
                    // Yes saves through the save-as path and then lets the close go on.
                    saveProjectAs();
                }
                else if (result == DialogResult.No)
                {
                    // No discards the project state through clearCupboard and lets the form close.
                    clearCupboard();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Setting e.Cancel keeps the form open, so Cancel stops the close entirely.
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #endregion

        #region Calling A2I's Forms

        #region contextMenuDataGrid_Closing

        /// <summary>
        /// When the context menu closes and the current row still has an empty Reason, it gets the
        /// default code "OT". A menu pick that already wrote "BL" or "OU" keeps its value. Unlike
        /// the pick handlers, this one uses the grid's current row, not _StatusRowNumber.
        /// </summary>
        private void contextMenuDataGrid_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
                // The row count check keeps the current-row index away from an empty table.
                if (_globalDataTable.Rows.Count != 0)
                {
                    if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString()=="")
                    {
                        _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                        dataGridView1.Refresh();
                        contextMenuDataGrid.Close();

                    }
                }
        }

        #endregion

        #region FormMaking

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide is expected in a DOCS folder under the application's startup directory.
            String filePath = Application.StartupPath + @"\DOCS\SIS_AAV2_USERGUIDE.pdf";
            if(System.IO.File.Exists(filePath))            
            {
                // Process.Start on a document path hands the file to the shell, which opens it in
                // the default PDF viewer.
                System.Diagnostics.Process.Start(filePath);
            }
            else
            {
                MessageBox.Show("File:\t" + filePath + " doesn't exit.");
            }
        }

        private void btnIdentifier_Click(object sender, EventArgs e)
        {
            // The current map mode is cleared before identifier mode is selected, so the two modes
            // are not active at once.
            changeToModeClear();
            btnIdentifier_Selected();
        }

        private void cbShowSurveyedLocation_CheckedChanged(object sender, EventArgs e)
        {
            // Get whether to show the circles or not.
             _blnDrawGreenCircles = cbShowSurveyedLocation.Checked;
            if (_blnGRPLoaded) // Dont do anything unless data has been loaded.
            {
                // Draw the circles/update the circles only at the
                // currently highlighted row.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
        }

        /// <summary>
        /// Captures the form window as an image and saves it as a 300 dpi bitmap at a path the user
        /// chooses.
        /// </summary>
        private void accuracyAnalystWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export drop-down is hidden and the form repainted before capture, so the open
            // menu does not appear in the screenshot.
            exportToolStripMenuItem.HideDropDown();
            this.Refresh();
            System.Drawing.Image img = null;

            try
            {
                ScreenShot.ScreenCapture capture = new ScreenShot.ScreenCapture();
                img = capture.CaptureWindowToFile(this.Handle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            clsFileHandler _fileHanlder = new clsFileHandler();
            // The capture is copied into a Bitmap so its resolution can be set. SetResolution only
            // changes the stored dpi, not the pixel size.
            System.Drawing.Bitmap _bmpImg = new System.Drawing.Bitmap(img);
            _bmpImg.SetResolution(300, 300);

            // A null path means the save dialog was cancelled. In that case the images are only
            // disposed.
            string s = _fileHanlder.saveShapefileFormFileDialog();

            if (s != null)
            {
                // The file is always written in BMP format, whatever extension the chosen path
                // has.
                _bmpImg.Save(s, System.Drawing.Imaging.ImageFormat.Bmp);
                img.Dispose();
            }
            else
            {
                img.Dispose();
            }            
            // The Bitmap copy is disposed in both branches, after the source image.
            _bmpImg.Dispose();
        }

        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The map can only be exported once a project or a scene shapefile is loaded.
            if ((_blnProjectLoaded) || (_blnShpFileLoaded))
            {
                clsFileHandler _fileHanlder = new clsFileHandler();

                string saveMap = _fileHanlder.saveAxMapFileDialog();
                if (saveMap != null)
                {
                    // Gets the snapshot of the entire map extent.
                    MapWinGIS.Image img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

                    // USE_FILE_EXTENSION makes MapWinGIS choose the output format from the
                    // extension of the chosen path.
                    bool saveImage = img.Save(saveMap, false, ImageType.USE_FILE_EXTENSION, null);
                }
            }
            
        }
        #endregion

        #region Point Tab

        /// <summary>
        /// Opens the circular error plot for the current grid row once the point data checks out.
        /// </summary>
        private void circularErrorPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool is_valid1 = false;
            validate valid = new validate();
            // && binds tighter than ||, so this reads as "chart loaded and either a project or a
            // shapefile loaded".
            if ((_blnProjectLoaded) && (_blnChrtLoaded) ||
            (_blnShpFileLoaded) && (_blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {
                    DataTable dtblDiffUnitsTemp;
                    // Only a copy of the used fields for the current row is validated, so the
                    // shared table is not changed by the check.
                    copyDataTableUseFields(out dtblDiffUnitsTemp, dataGridView1.CurrentCell.RowIndex);
                    is_valid1 = valid.validateDataTable4Cols(ref dtblDiffUnitsTemp);

                    // An empty copy counts as invalid even if validation passed, so no plot opens
                    // with zero points.
                    if (dtblDiffUnitsTemp.Rows.Count == 0)
                    {
                        is_valid1 = false;
                    }
                }

                //Check if Circular Error point form is valid
                if (is_valid1)
                {
                    bool isFormOpen1 = false;
                    foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
                    {
                        // If a user info form is already open, it is restored from minimized or
                        // maximized and brought to the front. In that case no plot form is
                        // created.
                        if (frm is LorviTec.Forms.frmUserInfo)
                        {
                            if (frm.WindowState != FormWindowState.Normal)
                            {
                                frm.WindowState = FormWindowState.Normal;
                            }
                            frm.BringToFront();
                            isFormOpen1 = true;
                            break;
                        }
                    }

                    if (!isFormOpen1)
                    {
                        // The plot receives the full shared table, the current row index and
                        // _dblThreshold, and runs modally.
                        Forms.frmCircularPlot cPlot = new Forms.frmCircularPlot(_globalDataTable, dataGridView1.CurrentCellAddress.Y, _dblThreshold);
                        cPlot.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Same loading, validation and open-form checks as the circular error plot. It then opens
        /// the vector offset plot, which also needs the saved map extents and map screenshot.
        /// </summary>
        private void vectorOffsetPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool is_valid1 = false;
            validate valid = new validate();
            if ((_blnProjectLoaded) && (_blnChrtLoaded) ||
            (_blnShpFileLoaded) && (_blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {
                    DataTable dtblDiffUnitsTemp;
                    copyDataTableUseFields(out dtblDiffUnitsTemp, dataGridView1.CurrentCell.RowIndex);
                    is_valid1 = valid.validateDataTable4Cols(ref dtblDiffUnitsTemp);

                    if (dtblDiffUnitsTemp.Rows.Count == 0)
                    {
                        is_valid1 = false;
                    }
                }

                //Check if Circular Error point form is valid
                if (is_valid1)
                {
                    bool isFormOpen4 = false;
                    foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
                    {
                        if (frm is LorviTec.Forms.frmUserInfo)
                        {
                            if (frm.WindowState != FormWindowState.Normal)
                            {
                                frm.WindowState = FormWindowState.Normal;
                            }
                            frm.BringToFront();
                            isFormOpen4 = true;
                            break;
                        }
                    }


                    if (!isFormOpen4)
                    {
                        // The scaling factor must be a positive integer. Anything else falls back
                        // to 200. For example, "50" gives 50, while "", "abc", "0" and "-5" all
                        // give 200.
                        string StrScalingFactor = ScalingFactor.Text.ToString();
                        int _intScalingFactor;
                        if (!string.IsNullOrEmpty(StrScalingFactor) && int.TryParse(StrScalingFactor, out _intScalingFactor) && (_intScalingFactor > 0))
                        {
                            _intScalingFactor = _intScalingFactor;
                        }
                        else
                        {
                            _intScalingFactor = 200;
                        }
                        // The value actually used is written back to the text box, so the user
                        // sees the fallback of 200 when it applies.
                        ScalingFactor.Text = _intScalingFactor.ToString();
                        LorviTec.Forms.frmVectorOffsetPlot vPlot = new Forms.frmVectorOffsetPlot(_globalDataTable, dataGridView1.CurrentCellAddress.Y, _axMapExtents, _intScalingFactor, _dblThreshold, _axMapScreenShot);
                        vPlot.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Exports the used points to a CSV file after the same chart, table and validation checks
        /// as the plot handlers.
        /// </summary>
        private void allUsedPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool is_valid1 = false;
            validate valid = new validate();
            if ((_blnProjectLoaded) && (_blnChrtLoaded) ||
            (_blnShpFileLoaded) && (_blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {
                    DataTable dtblDiffUnitsTemp;
                    copyDataTableUseFields(out dtblDiffUnitsTemp, dataGridView1.CurrentCell.RowIndex);
                    is_valid1 = valid.validateDataTable4Cols(ref dtblDiffUnitsTemp);

                    if (dtblDiffUnitsTemp.Rows.Count == 0)
                    {
                        is_valid1 = false;
                    }
                }

                //Check if Circular Error point form is valid
                if (is_valid1)
                {
                    clsFileHandler _fileHanlder = new clsFileHandler();

                    // A null result means the save dialog was cancelled and nothing is written.
                    string _strExportFilePath = _fileHanlder.savePointsDialog();

                    if (_strExportFilePath != null)
                    {
                        clsExportCSV _objExportCSV = new clsExportCSV();
                        // Both the table and the grid are passed, so the export can take its data
                        // from the table and the grid together.
                        _objExportCSV.savePoints(_strExportFilePath, _globalDataTable, dataGridView1);
                    }
                }
            }
        }

        #endregion

        #region frmPhotoBook Tabs

        private void btnPhotoBook_Click(object sender, EventArgs e)
        {
            showPhotoBook();
        }

        /// <summary>
        /// Shows the photo book. An open instance is restored and focused instead of opening a
        /// second one. A new instance opens modeless with the grid's current row preselected.
        /// </summary>
        private void showPhotoBook()
        {
            bool isFormOpen1 = false;
            foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
            {
                if (frm is Forms.frmPhotoBook)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.BringToFront();
                    isFormOpen1 = true;
                    break;
                }
            }

            if (!isFormOpen1)
            {
                // At least one of the first photo path or first sketch path must be non-empty, or
                // the user is told there are no photos.
                if ((staticCompleteDataTableWithPaths.PhotoPath[0] != "") || (staticCompleteDataTableWithPaths.SketchPath[0] != ""))
                {
                    if (staticCompleteDataTableWithPaths.PhotoPath != null || staticCompleteDataTableWithPaths.SketchPath != null)
                    {
                        // The static CompleteDataTable is refreshed with a copy of the current
                        // points, so the photo book works on a snapshot, not the live table.
                        staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                    }

                    // The photo book opens only when survey points exist in the shared table.
                    if (_globalDataTable.Rows.Count != 0)
                    {
                        // The new form is stored in pointBook before any branch is chosen, so that
                        // field is replaced even when none of the branches below shows it.
                        pointBook = new Forms.frmPhotoBook();

                        if (staticCompleteDataTableWithPaths.CompleteDataTable == null)
                        {

                            // First use: the table is copied and a string PATH column is added for
                            // the photo book's image paths.
                            staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", typeof(System.String));
                            pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
                            pointBook.Show();
                        }
                        else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0 &&
                    !(staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH")))
                        {
                            // The table exists but has no PATH column yet, so the column is added
                            // before showing.
                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", typeof(System.String));
                            pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
                            pointBook.Show();
                        }
                        else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0 &&
                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH"))
                        {
                            // The PATH column already exists, so the form is shown directly. A
                            // CompleteDataTable with zero rows matches no branch and nothing is
                            // shown.
                            pointBook.m_rowselected = dataGridView1.CurrentCellAddress.Y;
                            pointBook.Show();
                        }

                    }
                    else
                    {
                        MessageBox.Show("Please load survey locations before using Photo book.");
                    }
                }
                else
                {
                    MessageBox.Show("There are no photos present.");
                }
            }
        }

        private void BtnImageReview_Click(object sender, EventArgs e)
        {
            ImageReview();
        }

        /// <summary>
        /// Opens the image reviewer for the loaded scene shapefile, after closing any open photo
        /// book.
        /// </summary>
        private void ImageReview()
        {
            bool isFormOpen1 = false;
            foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
            {
                if (frm is Forms.frmPhotoBook)
                {
                    // The photo book is closed, not focused, so it does not stay open behind the
                    // reviewer.
                    frm.Close();
                    break;
                }
            }

            if (!isFormOpen1)
            {
                if (_blnShpFileLoaded)
                {
                    // The reviewer gets the shapefile path, image folders, ID field, image type,
                    // temp path, options config path and parent form reference.
                    Forms.frmReviewer _reviewer = new Forms.frmReviewer(_SHPfile.Filename, "", _strImageFolders, _strFieldID, _strImgType, _strApplicationTempPath, _strOptionsConfig, _TempParentForm);
                    // The main form is minimized and the reviewer made topmost, so the reviewer is
                    // the only visible window while it runs.
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    _reviewer.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    _reviewer.TopMost = true;
                    _reviewer.ShowDialog();
                    // ShowDialog blocks, so this line runs only after the reviewer closes and
                    // restores the main form.
                    this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                else
                {
                    MessageBox.Show("No Shapefile Loaded", "Shapefile Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion
        #region clsExporttoshape
        /// <summary>
        /// Exports the points to a shapefile using the X1 and Y1 columns as coordinates.
        /// </summary>
        private void x1Y1ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strX = "X1";
            string strY = "Y1";

            Points2SHP(strX, strY);
        }

        /// <summary>
        /// Exports the points to a shapefile using the X2 and Y2 columns as coordinates.
        /// </summary>
        private void x2Y2ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strX = "X2";
            string strY = "Y2";

            Points2SHP(strX, strY);
        }

        /// <summary>
        /// Validates the shared table and writes its points to a new shapefile. The given column
        /// names are used as X and Y. It needs a loaded chart, a loaded project or shapefile, and
        /// at least one row.
        /// </summary>
        private void Points2SHP(string strX, string strY)
        {
            if ((_blnProjectLoaded) && (_blnChrtLoaded) ||
           (_blnShpFileLoaded) && (_blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {
                    if (_globalDataTable.Rows.Count > 0)
                    {
                        validate valid = new validate();
                        bool is_valid1;
                        // Validation takes the shared table by ref, so the table used for
                        // conversion is whatever the validator leaves in _globalDataTable.
                        is_valid1 = valid.validateDataTable2Cols(ref _globalDataTable);
                        if (is_valid1)
                        {
                            clsFileHandler _fileHanlder = new clsFileHandler();

                            string _strFilePath = _fileHanlder.saveConvertedShapefileDialog();

                            // A null path means the save dialog was cancelled and no shapefile is
                            // written.
                            if (_strFilePath != null)
                            {
                                clsPoints2SHP _objPts2SHP = new clsPoints2SHP();

                                _objPts2SHP.ptsToSHPConversion(_strFilePath, _globalDataTable, strX, strY);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a shapefile at a fixed path, saves a copy, closes it, and then deletes every file
        /// in the copy's folder. The saved copy does not remain afterwards.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            Shapefile _shapefile = new Shapefile();

            bool _booShpLoaded = _shapefile.Open(@"C:\Data\TEST_OK_DAT\INDEX_TILE_SHAPE\TEST_INDEX.shp");

            string strOut = @"C:\test\testShapeFile.shp";
            bool _booShpSaved =_shapefile.SaveAs(strOut);
            bool _booShpClosed = _shapefile.Close();

            if (Directory.Exists(@"C:\test"))
            {
                foreach (string file in Directory.GetFiles(@"C:\test", "*.*"))
                    File.Delete(file);
            }
        }
        #endregion

        #region HighlightImagesDontExist

        /// <summary>
        /// Handler for highlighting the non-existing and corrupt images.
        /// </summary>
        private void HighlightImagesDontExist()
        {
            // Instantiate the Utilities Module.
            AAMapUtilities _objMapUti = new AAMapUtilities();

            // Highlighting the images which are non-existing.
            List<int> _nonExistFileIndexinShp = new List<int>();
            // The checker is built with the first image folder only, while the lookup below
            // receives the full folder list.
            clsConsistencyCheck _objConsistency = new clsConsistencyCheck(_strSHPFileName, _strImageFolders[0], _strImgType);
            // The result holds the shape indexes whose image files are missing. Those shapes are
            // then recolored on the shapefile layer.
            _nonExistFileIndexinShp = _objConsistency.getNonExistingFileListInIndexShp(_strFieldID, _strSHPFileName, _strImageFolders, _strImgType);

            if (_nonExistFileIndexinShp.Count != 0)
            {
                // The layer handle is passed by ref, so the utility may update the handle the form
                // keeps for the layer.
                _objMapUti.LoadNonExistantImagesColors(_nonExistFileIndexinShp, ref axMap1, ref _intShpLayerHandle);
            }

            // Highlighting the corrupt images.
            List<int> _corruptIndex = new List<int>();
            // Corrupt images are found through the static status field name and recolored one
            // shape index at a time.
            _corruptIndex = _objConsistency.getCorruptImagesListinIndexShape(staticAccuracyAnalystProperties._strStatField, _strSHPFileName);

            if (_corruptIndex.Count != 0)
            {
                for (int i = 0; i < _corruptIndex.Count; i++)
                {
                    _objMapUti.LoadCorruptImagesColors(_corruptIndex[i], ref axMap1, ref _intShpLayerHandle);
                }
            }

            // Load the shapefile and the default colors.
            AAMapUtilities _objShapeUti = new AAMapUtilities();
            // The layer's shape colors are loaded after the missing and corrupt highlighting,
            // using the same map and layer handle.
            bool _blnColorsLoaded = _objShapeUti.LoadShapeColors(_SHPfile.Filename, ref axMap1, ref _intShpLayerHandle, _strApplicationTempPath);
        }
        #endregion

        #region handling Survey plannerformloading

        #region PlanSurveyLocations

        private void createSurveyPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlanSurveyLocationsButton();
        }
        /// <summary>
        /// Handler for Survey Planner with shapefile.
        /// </summary>
        private void PlanSurveyLocationsButton()
        {
            // Check whether btnPhotoBook is active (checked) or not
            // if yes, then close the form.
            bool isFormOpen1 = false;
            // Any open photo book is closed before the survey planner opens, the same way as
            // before the image reviewer.
            foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
            {
                if (frm is Forms.frmPhotoBook)
                {
                    frm.Close();
                    break;
                }
            }

            if (!isFormOpen1)
            {
                if (_blnShpFileLoaded)
                {
                    // Enter the variables here for us to carry out the shapefile stuff.
                    Forms.frmPlanSurveyLocations _frmPlanSurveyLocations = new Forms.frmPlanSurveyLocations(_SHPfile.Filename, "", _strImageFolders, _strFieldID, _strImgType, _strApplicationTempPath, _projInfo, _strOptionsConfig, _TempParentForm);
                    this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    // Refresh repaints the form right after it is minimized, before the planner
                    // starts.
                    this.Refresh();
                    _frmPlanSurveyLocations.TopMost = true;
                    _frmPlanSurveyLocations.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    // Open form as dialog
                    _frmPlanSurveyLocations.ShowDialog();
                    // The main form is restored only after the modal planner closes.
                    this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                else
                {
                    MessageBox.Show("No Shapefile Loaded", "Shapefile Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion
        #endregion

        #region Menu Handler

        #region FormLoadingFromMainMenu

        private void photoBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showPhotoBook();
        }

        private void imageReViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImageReview();
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createReport();
        }

        private void multiProjectAnalysisToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The multi-project tool is created fresh and shown modally each time. It takes
            // nothing from this form.
            Forms.frmMultiProjectAnalysisTool _frmMulti = new Forms.frmMultiProjectAnalysisTool();
            _frmMulti.ShowDialog();
        }
        #endregion

        #region optionsToolStripMenuItem_Click
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The options form gets the options config path, the value 1 and the temp path, and
            // runs modally. The reload below happens only after it closes.
            frmOptions _frmOptions = new frmOptions( _strOptionsConfig, 1, _strApplicationTempPath);
            _frmOptions.ShowDialog();
            // Update to show/not show the green circles
            LoadOptions();

            // if any point has been loaded then draw the green circles on the changed option as well.
            if (_blnProjectLoaded)
            {
                // Circles are redrawn for the current row only when a project is loaded, so a
                // changed display option shows at once.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
        }
        #endregion

        /// <summary>
        /// Load up the Options form options only when user is opening new AA project
        /// or running AA for fresh session..
        /// </summary>
        private void loadMultipleFormOptions()
        {
            // Each comment row is created into this shared variable and added to its table before
            // the next one is made.
            DataRow _dRow = null;
            // With no options file configured, nothing is loaded and all static options keep their
            // current values.
            if (_strOptionsConfig != "")
            {
                XDocument xDoc = XDocument.Load(_strOptionsConfig);
                XElement xEleParent = xDoc.Element("AccuracyAnalystProjectFile");
                // First throws when an expected section is missing, and Element returns null when
                // a child is missing. So a file without these sections or elements fails with an
                // exception instead of loading defaults.
                XElement xEleParentOption = xDoc.Descendants("Options").First();
                XElement xEleParentShape = xEleParent.Descendants("Shapes").First();
                XElement xEleParentComment = xDoc.Descendants("Comments").First();
                XElement xEleComment = xEleParentComment.Descendants("AAV2").First();

                #region General Options
                //General Options
                XElement xEleGeneral = xEleParent.Descendants("General").First();
                // The general options are folder paths copied as plain strings into the static
                // project options.
                staticGeneralProjectOptions.strAAHomePath = xEleGeneral.Element("optAAHomePath").Value.ToString();
                staticGeneralProjectOptions.strOptionsCFGPath = xEleGeneral.Element("optOptionCFGPath").Value.ToString();
                staticGeneralProjectOptions.strAAProjectPath = xEleGeneral.Element("optAAProjectPath").Value.ToString();
                staticGeneralProjectOptions.strShapesPath = xEleGeneral.Element("optShapesPath").Value.ToString();
                staticGeneralProjectOptions.strImagesPath = xEleGeneral.Element("optImagesPath").Value.ToString();
                staticGeneralProjectOptions.strReportsPath = xEleGeneral.Element("optReportsPath").Value.ToString();
                staticGeneralProjectOptions.strChunkImagePath = xEleGeneral.Element("optChunkImagePath").Value.ToString();
                staticGeneralProjectOptions.strGraphicExportPath = xEleGeneral.Element("optGraphicExportPath").Value.ToString();
                staticGeneralProjectOptions.strAncillaryShapePath = xEleGeneral.Element("optAncillaryShapePath").Value.ToString();
                #endregion

                #region Options for Shapes
                //Shapefile options

                // AAV2
                XElement xEleAAV2 = xEleParentShape.Element("AAV2").Element("Point");
                XElement xEleAAV2PL = xEleParentShape.Element("AAV2").Element("PolyLine");
                XElement xEleAAV2PG = xEleParentShape.Element("AAV2").Element("Polygon");

                // Colors are parsed as unsigned 32-bit integers and sizes as 16-bit integers, so
                // these values must be whole decimal numbers in range.
                clsStaticOptionsForShapes.aav2SLPointColor = Convert.ToUInt32(xEleAAV2.Element("optSLPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2SLPointSize = Convert.ToInt16(xEleAAV2.Element("optSLPointSize").Value.ToString());
                clsStaticOptionsForShapes.aav2IDPointColor = Convert.ToUInt32(xEleAAV2.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.aav2IDPointSize = Convert.ToInt16(xEleAAV2.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.aav2LabelColor = Convert.ToUInt32(xEleAAV2.Element("optLabelColor").Value.ToString());


                // Reviewer
                XElement xEleREV = xEleParentShape.Element("Reviewer").Element("Point");
                XElement xEleREVPL = xEleParentShape.Element("Reviewer").Element("PolyLine");
                XElement xEleREVPG = xEleParentShape.Element("Reviewer").Element("Polygon");

                clsStaticOptionsForShapes.revPointShapeColor = Convert.ToUInt32(xEleREV.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.revPointShapeSize = Convert.ToInt16(xEleREV.Element("optPointShapeSize").Value.ToString());
                clsStaticOptionsForShapes.revIDPointColor = Convert.ToUInt32(xEleREV.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.revIDPointSize = Convert.ToInt16(xEleREV.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.revLabelColor = Convert.ToUInt32(xEleREV.Element("optLabelColor").Value.ToString());

                clsStaticOptionsForShapes.revPLLineColor = Convert.ToUInt32(xEleREVPL.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPLLineWidth = Convert.ToInt16(xEleREVPL.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.revPGLineColor = Convert.ToUInt32(xEleREVPG.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.revPGLineWidth = Convert.ToInt16(xEleREVPG.Element("optPGLineWidth").Value.ToString());
                clsStaticOptionsForShapes.revPGFillColor = Convert.ToUInt32(xEleREVPG.Element("optPGFillColor").Value.ToString());
                // Opacity is parsed with the invariant culture, so "0.5" reads correctly whatever
                // the machine's decimal separator is.
                clsStaticOptionsForShapes.revPGFillOpacity = (float)Convert.ToDouble(xEleREVPG.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);


                // Survey Planner
                XElement xEleSP = xEleParentShape.Element("SurveyPlanner").Element("Point");
                XElement xEleSPPL = xEleParentShape.Element("SurveyPlanner").Element("PolyLine");
                XElement xEleSPPG = xEleParentShape.Element("SurveyPlanner").Element("Polygon");


                clsStaticOptionsForShapes.spPointShapeColor = Convert.ToUInt32(xEleSP.Element("optPointShapeColor").Value.ToString());
                clsStaticOptionsForShapes.spPointShapeSize = Convert.ToInt16(xEleSP.Element("optPointShapeSize").Value.ToString());
                clsStaticOptionsForShapes.spIDPointColor = Convert.ToUInt32(xEleSP.Element("optIDPointColor").Value.ToString());
                clsStaticOptionsForShapes.spIDPointSize = Convert.ToInt16(xEleSP.Element("optIDPointSize").Value.ToString());
                clsStaticOptionsForShapes.spLabelColor = Convert.ToUInt32(xEleSP.Element("optLabelColor").Value.ToString());

                clsStaticOptionsForShapes.spPLLineColor = Convert.ToUInt32(xEleSPPL.Element("optPLLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPLLineWidth = Convert.ToInt16(xEleSPPL.Element("optPLLineWidth").Value.ToString());

                clsStaticOptionsForShapes.spPGLineColor = Convert.ToUInt32(xEleSPPG.Element("optPGLineColor").Value.ToString());
                clsStaticOptionsForShapes.spPGLineWidth = Convert.ToInt16(xEleSPPG.Element("optPGLineWidth").Value.ToString());
                clsStaticOptionsForShapes.spPGFillColor = Convert.ToUInt32(xEleSPPG.Element("optPGFillColor").Value.ToString());
                clsStaticOptionsForShapes.spPGFillOpacity = (float)Convert.ToDouble(xEleSPPG.Element("optPGFillOpacity").Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

                #endregion

                #region Options foro Comments

                // AAV2
                foreach (var xEle1 in xEleComment.Descendants())
                {
                    _dRow = staticOptionsForComments.DataTableAAV2.NewRow();
                    // An empty attribute leaves that column unset, so a row can have only a
                    // comment or only an abbreviation.
                    if ((xEle1.Attribute("Reason").Value) != "") _dRow["Comment"] = Convert.ToString(xEle1.Attribute("Reason").Value);

                    if ((xEle1.Attribute("Abbreviation").Value) != "") _dRow["Abbreviation"] = Convert.ToString(xEle1.Attribute("Abbreviation").Value);

                    // Rows are appended. Nothing here clears the static tables, so loading twice
                    // gives duplicate entries.
                    staticOptionsForComments.DataTableAAV2.Rows.Add(_dRow);
                }

                // Reviewer comments are split into image exclusion and point exclusion reasons,
                // each loaded into its own static table.
                XElement xReviewerOptionsParent = xEleParentComment.Descendants("Reviewer").First();

                // Image Exclusion
                XElement xReviewerOptionsIExclusion = xReviewerOptionsParent.Descendants("ImageExclusion").First();

                foreach (var xEle1 in xReviewerOptionsIExclusion.Descendants())
                {
                    _dRow = staticOptionsForComments.DataTableReviewImage.NewRow();
                    if ((xEle1.Attribute("Reason").Value) != "") _dRow["Comment"] = Convert.ToString(xEle1.Attribute("Reason").Value);

                    if ((xEle1.Attribute("Abbreviation").Value) != "") _dRow["Abbreviation"] = Convert.ToString(xEle1.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewImage.Rows.Add(_dRow);
                }

                XElement xReviewerOptionsPExclusion = xReviewerOptionsParent.Descendants("PointExclusion").First();

                foreach (var xEle1 in xReviewerOptionsPExclusion.Descendants())
                {
                    _dRow = staticOptionsForComments.DataTableReviewPoint.NewRow();
                    if ((xEle1.Attribute("Reason").Value) != "") _dRow["Comment"] = Convert.ToString(xEle1.Attribute("Reason").Value);

                    if ((xEle1.Attribute("Abbreviation").Value) != "") _dRow["Abbreviation"] = Convert.ToString(xEle1.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewPoint.Rows.Add(_dRow);
                }

                // Survey Planner
                XElement xReviewerOptionsParentSP = xEleParentComment.Descendants("SurveyPlanner").First();
                foreach (var xEle1 in xReviewerOptionsParentSP.Descendants())
                {
                    _dRow = staticOptionsForComments.DataTableSurvey.NewRow();
                    if ((xEle1.Attribute("Reason").Value) != "") _dRow["Comment"] = Convert.ToString(xEle1.Attribute("Reason").Value);

                    if ((xEle1.Attribute("Abbreviation").Value) != "") _dRow["Abbreviation"] = Convert.ToString(xEle1.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableSurvey.Rows.Add(_dRow);
                }
                #endregion

            }


        }
        #endregion

        #endregion

        #endregion
    }
}
