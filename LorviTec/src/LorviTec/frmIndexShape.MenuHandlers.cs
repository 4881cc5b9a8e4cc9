/*
 * Event handlers for the main index-shape form's menus, buttons and combo boxes. The reason menu
 * writes a two-letter code into the Reason column of the row of the shared _globalDataTable given
 * by _StatusRowNumber, and then clears _blnCellValueChanged. Closing that menu fills an empty
 * Reason on the current grid row with OT. The threshold and unit combo boxes copy their values
 * into UserInformation and redraw the charts through plotCharts. Other handlers check the load
 * flags, then export screenshots, map images, points and shapefiles, open child forms, or reload
 * and recolour the shapefile layer on the map, and several first search Application.OpenForms so
 * that an open form is reused or closed rather than opened twice.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;
using MapWinGIS;
using AxMapWinGIS;
using LorviTec.Forms;
using nsAccuracyAnalyst;
using System.Drawing.Imaging;
using ScreenShot;
using System.Drawing;

namespace LorviTec
{
    public partial class frmIndexShape : Form, MapWinGIS.ICallback
    {
        /// <summary>
        /// Writes only when _blnCellValueChanged is set and _StatusRowNumber is not negative, so a
        /// menu pick with no pending edit or no recorded row changes nothing. Clearing the flag
        /// means a second pick does nothing until the flag is set again. Unlike the other reason
        /// handlers, this one also redraws the circles for the current grid row and refreshes the
        /// map.
        /// </summary>
        private void outOfBoundsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OB"; //Out Of Bounds
                   _blnCellValueChanged = false;
                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                    m_axmap.Refresh();

                    dataGridView1.Refresh();

                }
            }

            // The menu is closed whether or not a code was written, which raises
            // contextMenuDataGrid_Closing, and that handler puts OT into a Reason that is still
            // empty.
            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same guard and flag reset as the OB handler, but it writes AL and refreshes only the
        /// grid, not the map.
        /// </summary>
        private void ambigiousLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AL"; //Ambiguous Location
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same pattern as the AL handler, writing OL into the Reason of the row given by
        /// _StatusRowNumber.
        /// </summary>
        private void obscuredLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OL"; //Obscured Location
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same pattern as the AL handler, writing AG, then closing the menu even when the guard
        /// skipped the write.
        /// </summary>
        private void aboveGroundLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "AG"; //Above Ground
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }
            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same pattern as the AL handler, writing DL into the Reason of the row given by
        /// _StatusRowNumber.
        /// </summary>
        private void damagedLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "DL"; //Damaged Location
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Writes OT, the same code the Closing handler uses when a row's Reason is still empty.
        /// </summary>
        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "OT";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same guard and flag reset as the other reason handlers, writing BL.
        /// </summary>
        private void blunderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_StatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_StatusRowNumber]["Reason"] = "BL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }
        /// <summary>
        /// Same guard and flag reset as the other reason handlers, writing OU.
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

        /// <summary>
        /// Fills the threshold box with five choices and the units box with three. DropDownList
        /// stops free typing, so SelectedItem can only be one of these strings, which
        /// CBThreshold_SelectedIndexChanged compares in upper case. The start values are NSSDA and
        /// Meters. The manual threshold text box starts disabled because only the Other choice
        /// enables it.
        /// </summary>
        void ThresholdandUnits()
        {
            CBThreshold.Items.Add("CE90");
            CBThreshold.Items.Add("CE95");
            CBThreshold.Items.Add("Max RMSE");
            CBThreshold.Items.Add("NSSDA");
            CBThreshold.Items.Add("Other");

            CBUnits.Items.Add("Meters");
            CBUnits.Items.Add("US Survey Feet");
            CBUnits.Items.Add("International Feet");

            CBThreshold.DropDownStyle = ComboBoxStyle.DropDownList;
            CBUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBThreshold.SelectedItem = "NSSDA";
            this.CBUnits.SelectedItem = "Meters";
            this.txtBoxThreshold.Enabled = false;
        }
        /// <summary>
        /// Runs the two-column validation of _globalDataTable on every key press, and acts only
        /// when that passes and the key is Enter (key value 13). Only the Other choice reads the
        /// typed value. For example, "2.5" sets ThresholdValue to 2.5 and redraws the charts for
        /// the current grid row, while "0", "-1", "abc" or an empty box show the message and leave
        /// ThresholdValue as it was.
        /// </summary>
        private void txtBoxThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            validate isDataTableValid = new validate();
            bool dataValidation = isDataTableValid.validateDataTable2Cols(ref _globalDataTable);
            if (dataValidation)
            {
                if (e.KeyValue == 13)
                {
                    double value;

                    if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
                    {
                        if (this.txtBoxThreshold.Text != "" && double.TryParse(this.txtBoxThreshold.Text, out value) && value > 0)
                        {
                            UserInformation.ThresholdValue = value;
                            //plot in the charts
                            plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                        }
                        else
                        {
                            MessageBox.Show("Threshold value should be a number greater than zero");
                        }
                    }
                    else
                    {

                    }

                }
            }

        }
        /// <summary>
        /// Stores the display string itself, for example "US Survey Feet", not an index.
        /// </summary>
        private void CBUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserInformation.Units = this.CBUnits.SelectedItem.ToString();
        }
        private void CBThreshold_SelectedIndexChanged(object sender, EventArgs e) //comboboxselection
        {
            if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "CE90")
            {
                if (this.ce90.Text.ToString() != "")
                {
                    UserInformation.ThresholdValue = Convert.ToDouble(this.ce90.Text);
                    UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                    //  plot in the charts
                    plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                }
                // Clears and disables the manual entry box so that a value typed under Other is
                // not shown with a named threshold.
                this.txtBoxThreshold.Text = null;
                this.txtBoxThreshold.Enabled = false;
                UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
            }

            else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "CE95")
            {
                if (this.ce95.Text.ToString() != "")
                {
                    UserInformation.ThresholdValue = Convert.ToDouble(this.ce95.Text);
                    UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                    //  plot in the charts
                    plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                }
                this.txtBoxThreshold.Text = null;
                this.txtBoxThreshold.Enabled = false;
                UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
            }

            else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "MAX RMSE")
            {
                // Max RMSE uses the larger of the two axis values. For example, rms_x 0.12 and
                // rms_y 0.15 give 0.15, and when the values are equal, rms_x is used. Both boxes
                // must be non-empty, or nothing is replotted.
                if (this.rms_x.Text.ToString() != "" && this.rms_y.Text.ToString() != "")
                {
                    if (Convert.ToDouble(this.rms_x.Text) > Convert.ToDouble(this.rms_y.Text))
                    {
                        UserInformation.ThresholdValue = Convert.ToDouble(this.rms_x.Text);
                        UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                        plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                    }
                    else if (Convert.ToDouble(this.rms_x.Text) < Convert.ToDouble(this.rms_y.Text))
                    {
                        UserInformation.ThresholdValue = Convert.ToDouble(this.rms_y.Text);
                        UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                        plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                    }
                    else if (Convert.ToDouble(this.rms_x.Text) == Convert.ToDouble(this.rms_y.Text))
                    {
                        UserInformation.ThresholdValue = Convert.ToDouble(this.rms_x.Text);
                        UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                        plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                    }


                }
                this.txtBoxThreshold.Text = null;
                this.txtBoxThreshold.Enabled = false;
                UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
            }


            else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "NSSDA")
            {
                // NSSDA reads its number from tbNSSDA95, the same way CE90 and CE95 read theirs.
                if (this.tbNSSDA95.Text.ToString() != "")
                {
                    UserInformation.ThresholdValue = Convert.ToDouble(this.tbNSSDA95.Text);
                    UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
                    //  plot in the charts
                    plotCharts(this.dataGridView1.CurrentCellAddress.Y);
                }
                this.txtBoxThreshold.Text = null;
                this.txtBoxThreshold.Enabled = false;
                UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
            }



            else if (this.CBThreshold.SelectedItem.ToString().ToUpper() == "OTHER")
            {
                // Other sets no value here. The number is set only when the user types one and
                // presses Enter in txtBoxThreshold, which txtBoxThreshold_KeyDown handles.
                this.txtBoxThreshold.Text = null;
                this.txtBoxThreshold.Enabled = true;
                UserInformation.Threshold = this.CBThreshold.SelectedItem.ToString();
            } //else if
        }//private void CBThreshold_SelectedIndexChanged frmIndexShape



        /// <summary>
        /// Asks about saving only when a project, image or shapefile is loaded; otherwise the form
        /// closes without a prompt.
        /// </summary>
        private void frmIndexShape_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_blnProjectLoaded ||  _blnImageLoaded || _blnShpFileLoaded)
            {

                // The photo book is closed before the question, so it is gone even if the user
                // then cancels.
                closeFrmPhotoBook();

                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // A known project path saves in place, and an empty path falls back to Save
                    // As. If either returns false, for example because the user cancels the Save
                    // As dialog, e.Cancel keeps the form open.
                    if (_strAAPFilePath != "")
                    {
                        if (!saveProject())
                            e.Cancel = true;
                    }
                    else if (!saveProjectAs())
                        e.Cancel = true;
                }
                else if (result == DialogResult.No)
                {
                    // Answering No discards the state through clearCupboard, and the form then
                    // closes.
                    clearCupboard();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Uses the current grid row, not _StatusRowNumber, and does nothing when the table has no
        /// rows. Any close, including one after a reason was picked, reaches this check, but only
        /// an empty Reason is overwritten with OT.
        /// </summary>
        private void contextMenuDataGrid_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                    dataGridView1.Refresh();
                    contextMenuDataGrid.Close();
                }
            }
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide is looked up in a DOCS folder under the executable's directory, and
            // Process.Start opens it with the program the system associates with PDF files.
            string pdfPath = Application.StartupPath + "\\DOCS\\SIS_AAV3_USER_GUIDE.PDF";
            if (System.IO.File.Exists(pdfPath))
            {
                Process.Start(pdfPath);
            }
            else
            {
                MessageBox.Show("File:\t" + pdfPath + " doesn't exit.");
            }
        }

        /// <summary>
        /// Clears the current map mode before the identifier tool is selected, so the two modes are
        /// not active at once.
        /// </summary>
        private void btnIdentifier_Click(object sender, EventArgs e)
        {

            this.changeToModeClear();
            btnIdentifier_Selected();

        }


        private void cbShowSurveyedLocation_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is always stored, but the circles are redrawn only when survey points
            // are loaded. Otherwise the stored flag takes effect at the next draw.
            _blnDrawGreenCircles = cbShowSurveyedLocation.Checked;
            if (_blnGRPLoaded)
            {
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
        }

        private void accuracyAnalystWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides the export drop-down and repaints first so that the open menu is not part of
            // the captured window image.
            exportToolStripMenuItem.HideDropDown();
            this.Refresh();

            System.Drawing.Image img = null;
            try
            {
                ScreenCapture sc = new ScreenCapture();
                img = sc.CaptureWindowToFile(this.Handle);
            }
            catch (Exception exception)
            {
                // A failed capture shows the full exception and returns before any dialog or
                // bitmap is created.
                MessageBox.Show(exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            clsFileHandler handler = new clsFileHandler();
            // Copies the capture into a new Bitmap tagged at 300 dpi. The file is always written
            // as BMP, whatever extension the user picks.
            System.Drawing.Bitmap newBitmap = new Bitmap(img);
            newBitmap.SetResolution(300f, 300f);
            string FilePath = handler.saveShapefileFormFileDialog();

            // A null path means the dialog was cancelled. The capture is disposed on both
            // branches, and the copy is disposed afterwards.
            if (FilePath != null)
            {
                newBitmap.Save(FilePath, ImageFormat.Bmp);
                img.Dispose();
            }
            else
                img.Dispose();
            newBitmap.Dispose();
        }

        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Needs a loaded project or shapefile. The snapshot covers the map's current extents.
            if (_blnProjectLoaded || _blnShpFileLoaded)
            {
                clsFileHandler handler = new clsFileHandler();
                string FilePath = handler.saveAxMapFileDialog();

                if (FilePath != null)
                {
                    MapWinGIS.Image imgMap = (MapWinGIS.Image)m_axmap.SnapShot(m_axmap.Extents);
                    // USE_FILE_EXTENSION makes the map library pick the image format from the
                    // extension of the chosen path.
                    bool success = imgMap.Save(FilePath, false, ImageType.USE_FILE_EXTENSION, null);
                }
            }
        }

        #region AccuracyFunctionality

        /// <summary>
        /// Plotting needs the charts to be loaded together with either a project or a shapefile.
        /// </summary>
        private void circularErrorPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnIs4ColDtValid = false;
            validate isDataTableValid = new validate();

            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                if (_globalDataTable != null && dataGridView1.CurrentCell != null)
                {
                    DataTable newCompleteDataTable;

                    // copyDataTableUseFields builds a table from the current row for the
                    // four-column validation. A table with zero rows counts as invalid even if the
                    // validation passed.
                    copyDataTableUseFields(out newCompleteDataTable, dataGridView1.CurrentCell.RowIndex);
                    blnIs4ColDtValid = isDataTableValid.validateDataTable4Cols(ref newCompleteDataTable);
                    if (newCompleteDataTable.Rows.Count == 0)
                        blnIs4ColDtValid = false;
                }

                if (blnIs4ColDtValid)
                {
                    bool userInfoForm = false;
                    // While a frmUserInfo form is open, it is restored and brought forward
                    // instead, and no plot is shown.
                    foreach (Form openForm in Application.OpenForms)
                    {
                        if (openForm is frmUserInfo)
                        {
                            if (openForm.WindowState != FormWindowState.Normal)
                            {
                                openForm.WindowState = FormWindowState.Normal;
                            }
                            openForm.BringToFront();
                            userInfoForm = true;
                            break;
                        }
                    }
                    if (!userInfoForm)
                    {
                        // The modal plot gets the whole _globalDataTable, the current grid row and
                        // _dblThreshold, not UserInformation.ThresholdValue.
                        frmCircularPlot Circular = new frmCircularPlot(_globalDataTable, this.dataGridView1.CurrentCellAddress.Y, _dblThreshold);
                        Circular.ShowDialog();
                    }
                }
            }

        }

        /// <summary>
        /// Uses the same load, validation and open frmUserInfo checks as the circular error plot.
        /// </summary>
        private void vectorOffsetPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnIs4ColDtValid = false;
            validate isDataTableValid = new validate();

            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                if (_globalDataTable != null && dataGridView1.CurrentCell != null)
                {
                    DataTable newCompleteDataTable;

                    copyDataTableUseFields(out newCompleteDataTable, dataGridView1.CurrentCell.RowIndex);
                    blnIs4ColDtValid = isDataTableValid.validateDataTable4Cols(ref newCompleteDataTable);
                    if (newCompleteDataTable.Rows.Count == 0)
                        blnIs4ColDtValid = false;
                }

                if (blnIs4ColDtValid)
                {
                    bool userInfoForm = false;
                    foreach (Form openForm in Application.OpenForms)
                    {
                        if (openForm is frmUserInfo)
                        {
                            if (openForm.WindowState != FormWindowState.Normal)
                            {
                                openForm.WindowState = FormWindowState.Normal;
                            }
                            openForm.BringToFront();
                            userInfoForm = true;
                            break;
                        }
                    }
                    if (!userInfoForm)
                    {



                        // The scaling factor must be a positive whole number. For example, "350"
                        // is used as is, while "", "abc", "0" or "-5" fall back to 200. The value
                        // used is written back so the box shows what the plot received.
                        string scalingValue = this.ScalingFactor.Text.ToString();
                        int numericValue;
                        int result;

                        if (string.IsNullOrEmpty(scalingValue) == false && Int32.TryParse(scalingValue, out result) && result > 0)
                        {
                            numericValue = result;
                        }

                        else
                        {
                            numericValue = 200;
                        }
                        this.ScalingFactor.Text = numericValue.ToString();
                        // Besides the table, row and threshold, the plot receives the saved map
                        // extents and map screenshot held in _axMapExtents and _axMapScreenShot.
                        frmVectorOffsetPlot VectorOffset = new frmVectorOffsetPlot(_globalDataTable, this.dataGridView1.CurrentCellAddress.Y, _axMapExtents, numericValue, _dblThreshold, _axMapScreenShot);
                        VectorOffset.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same validation as the plots, but an open frmUserInfo does not block this
        /// export.
        /// </summary>
        private void allUsedPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnIs4ColDtValid = false;
            validate isDataTableValid = new validate();

            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                if (_globalDataTable != null && dataGridView1.CurrentCell != null)
                {
                    DataTable newCompleteDataTable;

                    copyDataTableUseFields(out newCompleteDataTable, dataGridView1.CurrentCell.RowIndex);
                    blnIs4ColDtValid = isDataTableValid.validateDataTable4Cols(ref newCompleteDataTable);
                    if (newCompleteDataTable.Rows.Count == 0)
                        blnIs4ColDtValid = false;
                }

                if (blnIs4ColDtValid)
                {

                    clsFileHandler handler = new clsFileHandler();
                    string FilePath = handler.savePointsDialog();
                    if (FilePath != null)
                    {
                        clsExportCSV exportFile = new clsExportCSV();
                        // The grid is passed along with the table, so the export can read row
                        // state from the view as well as from the data.
                        exportFile.savePoints(FilePath, _globalDataTable, this.dataGridView1);
                    }
                }
            }
        }
        #endregion
        

        private void btnPhotoBook_Click(object sender, EventArgs e)
        {
			this.showPhotoBook();
        }

        /// <summary>
        /// An open photo book is restored and brought forward, and no new one is created.
        /// </summary>
        private void showPhotoBook()
        {
			// Check for an already open Frm
            bool photoBookOpen = false;
            foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                if (openForm is frmPhotoBook)
                {
                    if (openForm.WindowState != FormWindowState.Normal)
                    {
                        openForm.WindowState = FormWindowState.Normal;
                    }
                    openForm.BringToFront();
                    photoBookOpen = true;
                    break;
                }
            }


            if (!photoBookOpen)
            {
                // A new photo book needs a photo or sketch path at index 0. When both are empty,
                // it reports that there are no photos.
                if (staticCompleteDataTableWithPaths.PhotoPath[0] != "" || staticCompleteDataTableWithPaths.SketchPath[0] != "")
                {
                    // Copies defaultReportPhoto back from the static table for the rows the two
                    // tables share. For example, with 5 static rows and 3 live rows, only rows 0
                    // to 2 are copied. This has to run before the static table is replaced below,
                    // or choices stored there would be lost.
                    if (staticCompleteDataTableWithPaths.CompleteDataTable != null && staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count > 0)
                    {
                        //Get the values from report photo.
                        for (int i = 0; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count && i < _globalDataTable.Rows.Count; i++)
                        {
                            _globalDataTable.Rows[i]["defaultReportPhoto"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"];
                        }

                    }


                    // PhotoPath was already indexed at this point, so it is non-null, and the
                    // static table is always replaced with a fresh copy of the live table.
                    if (staticCompleteDataTableWithPaths.PhotoPath != null || staticCompleteDataTableWithPaths.SketchPath != null)
                    {
                        //If new file is loaded it will copy it.
                        staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                    }

                    // The photo book needs at least one survey row, since the current grid row is
                    // handed to it as m_rowselected.
                    if (_globalDataTable.Rows.Count != 0)
                    {
                        pointBook = new frmPhotoBook();
                        if (staticCompleteDataTableWithPaths.CompleteDataTable == null)
                        {

                            staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                            // The static table gets an empty string column PATH when it lacks one.
                            // A copy keeps the live table's columns, so PATH carries over if the
                            // live table has it.
                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", typeof(string));
                            pointBook.m_rowselected = this.dataGridView1.CurrentCellAddress.Y;
                            pointBook.Show();
                        }
                        else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0
                            && !staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH"))
                        {
                            staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Add("PATH", typeof(string));
                            pointBook.m_rowselected = this.dataGridView1.CurrentCellAddress.Y;
                            pointBook.Show();
                        }
                        else if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count != 0
                            && staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Contains("PATH"))
                        {

                            // The photo book opens modeless with Show, so the main form stays
                            // usable while it is open.
                            pointBook.m_rowselected = this.dataGridView1.CurrentCellAddress.Y;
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
			ImageReview ();
        }

        /// <summary>
        /// Closes the first photo book found before the review starts.
        /// </summary>
        private void ImageReview()
        {
            bool photoBookOpen = false;
            foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                if (openForm is frmPhotoBook)
                {
                    openForm.Close();
                    break;
                }
            }

            if (!photoBookOpen)
            {
                if (_blnShpFileLoaded)
                {
                    string BoundarySHPFileName = "";

                    // With no boundary shapefile, an empty name is passed to the reviewer.
                    if (_BoundarySHPfile != null)
                        BoundarySHPFileName = _BoundarySHPfile.Filename;

                    frmReviewer frm = new frmReviewer(_SHPfile.Filename, BoundarySHPFileName, _strImageFolders, _strFieldID, _strImgType, _strApplicationTempPath, _strOptionsConfig, this);

                    // The main window is minimized while the reviewer runs as a topmost modal
                    // dialog. It is restored only after ShowDialog returns.
                    WindowState = FormWindowState.Minimized;

                    frm.WindowState = FormWindowState.Normal;
                    frm.TopMost = true;
                    frm.ShowDialog();
                    frm.BringToFront();

                    WindowState = FormWindowState.Normal;
                }
                else
                    MessageBox.Show("No Shapefile Loaded", "Shapefile Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        private void x1Y1ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the X1 and Y1 columns as the point coordinates.
            String strX = "X1";
            String strY = "Y1";
            Points2SHP(strX, strY);
        }

        private void x2Y2ToShapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the X2 and Y2 columns as the point coordinates.
            String strX = "X2";
            String strY = "Y2";
            Points2SHP(strX, strY);
        }
        /// <summary>
        /// Needs charts loaded with a project or shapefile, a non-empty table and a passing
        /// two-column validation. The given column names choose which coordinate pair becomes the
        /// point geometry.
        /// </summary>
        private void Points2SHP(string strX, string strY)
        {
            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {

                    if (_globalDataTable.Rows.Count > 0)
                    {
                        validate isDataTableValid = new validate();
                        bool dataValidation = isDataTableValid.validateDataTable2Cols(ref _globalDataTable);

                        if (dataValidation)
                        {
                            clsFileHandler handler = new clsFileHandler();
                            string FilePath = handler.saveConvertedShapefileDialog();
                            if (FilePath != null)
                            {
                                clsPoints2SHP convertPoints2Shpfile = new clsPoints2SHP();
                                convertPoints2Shpfile.ptsToSHPConversion(FilePath, _globalDataTable, strX, strY);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a shapefile at a fixed path, saves a copy under C:\test, closes it, and then
        /// deletes every file in C:\test, including the copy just written.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            MapWinGIS.Shapefile sf = new ShapefileClass();

            string strShapefileName = "C:\\Data\\TEST_OK_DAT\\INDEX_TILE_SHAPE\\TEST_INDEX.shp";
            bool retVal = sf.Open(strShapefileName, null);

            sf.SaveAs("C:\\test\\testShapeFile.shp", null);

            retVal = sf.Close();

            if (System.IO.Directory.Exists("C:\\test"))
            {
                string[] files = System.IO.Directory.GetFiles("C:\\test");
                foreach (string file in files)
                {
                    System.IO.File.Delete(file);
                }
            }

        }

        public void HighlightImagesDontExist()
        {
            AAMapUtilities completeMap = new AAMapUtilities();
            List<int> rowNos = new List<int>();

            // Runs only when the shapefile name, the first image folder and the image type are not
            // reported empty by isempty. Otherwise nothing is recoloured.
            if (_strSHPFileName.isempty() == false && _strImageFolders != null && _strImageFolders[0].isempty() == false && _strImgType.isempty() == false)
            {
                //to highlight non existant images
                clsConsistencyCheck ConsistencyCheck = new clsConsistencyCheck(_strSHPFileName, _strImageFolders[0], _strImgType);
                // Returns the row numbers of shapefile entries whose image file was not found in
                // the image folders. These rows are coloured as missing images in one call.
                rowNos = ConsistencyCheck.getNonExistingFileListInIndexShp(_strFieldID, _strSHPFileName, _strImageFolders, _strImgType);

                if (rowNos.Count != 0)
                {
                    completeMap.LoadNonExistantImagesColors(rowNos, ref m_axmap, ref _intShpLayerHandle);
                }

                //to highlight corrupt images
                List<int> validityList = new List<int>();
                // Corrupt images are found from the status field in
                // staticAccuracyAnalystProperties and coloured one row at a time.
                validityList = ConsistencyCheck.getCorruptImagesListinIndexShape(staticAccuracyAnalystProperties._strStatField, _strSHPFileName);

                if (validityList.Count != 0)
                {
                    for (int i = 0; i < validityList.Count; i++)
                    {
                        completeMap.LoadCorruptImagesColors(validityList[i], ref m_axmap, ref _intShpLayerHandle);
                    }
                }

                AAMapUtilities shapeColors = new AAMapUtilities();
                // Finally applies the shapefile's own colours through a new helper. The layer
                // handle is passed by reference to each call, so any call may update it.
                shapeColors.LoadShapeColors(_SHPfile.Filename, ref m_axmap, ref _intShpLayerHandle, _strApplicationTempPath);
            }
        }

        /// <summary>
        /// refreshinng the shape to reflect the changes in fooint
        /// </summary>
        /// <param name="strSHPFileName">name of shape file</param>
        public void reloadShapeFile(string strSHPFileName, string strBoundarySHPFileName, string[] strImagePaths)
        {
            // The transparent layer and all map layers are removed before the reload, and drawing
            // is suspended so the map does not repaint half-loaded.
            RemoveTransparentLayer();
            this.m_axmap.SuspendLayout();
            _blnShpFileLoaded = false;
            m_axmap.RemoveAllLayers();
            this.m_axmap.Refresh();
            loadShapeFile(strSHPFileName, strBoundarySHPFileName, strImagePaths);
            // Circles and charts are redrawn for the current row only when the grid has rows. The
            // vector plot image is cleared first so that an old plot is not shown.
            if (dataGridView1.Rows.Count > 0)
            {
                drawCircles(dataGridView1.CurrentCell.RowIndex);

                pictureBox_vectorPlot.Image = null;
                plotCharts(dataGridView1.CurrentCell.RowIndex);
            }

            this.m_axmap.ResumeLayout();
            this.m_axmap.Refresh();
            this.m_axmap.Redraw();

            // Transparency is filled last, after layout resumes and the map redraws, using
            // _SHPfile as it stands after the reload.
            FillTransparency(_SHPfile.Filename, ref m_axmap);
        }

        private void createSurveyPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.PlanSurveyLocationsButton();
        }

        /// <summary>
        /// Follows the same pattern as ImageReview: it closes a photo book, needs a loaded
        /// shapefile and minimizes the main window around the modal planning form. It also passes
        /// the project information in _projInfo.
        /// </summary>
        private void PlanSurveyLocationsButton()
        {
            // Check for an already open Frm
            bool photoBookOpen = false;
            foreach (Form openForm in System.Windows.Forms.Application.OpenForms)
            {
                if (openForm is frmPhotoBook)
                {
                    openForm.Close();
                    break;
                }
            }

            if (!photoBookOpen)
            {
                if (_blnShpFileLoaded)
                {
                    string BoundarySHPFileName = "";

                    if (_BoundarySHPfile != null)
                        BoundarySHPFileName = _BoundarySHPfile.Filename;

                    frmPlanSurveyLocations frm = new frmPlanSurveyLocations(_SHPfile.Filename, BoundarySHPFileName, _strImageFolders, _strFieldID, _strImgType, _strApplicationTempPath, _projInfo, _strOptionsConfig, this);

                    WindowState = FormWindowState.Minimized;
                    this.Refresh();
                    frm.TopMost = true;
                    frm.WindowState = FormWindowState.Normal;
                    frm.ShowDialog();
                    frm.BringToFront();

                    WindowState = FormWindowState.Normal;
                }
                else
                    MessageBox.Show("No Shapefile Loaded", "Shapefile Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void photoBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.showPhotoBook();
        }

        /// <summary>
        /// After the modal review returns, this closes fixed-scale review forms and recolours
        /// missing and corrupt images on the map, but only when a shapefile is loaded.
        /// </summary>
        private void imageReViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImageReview();
            closeFSR();
            if (_blnShpFileLoaded) HighlightImagesDontExist();
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createReport();
        }

        /// <summary>
        /// Closes the open frmFixedScaleReview forms it finds in Application.OpenForms.
        /// </summary>
        private static void closeFSR()
        {
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is LorviTec.Forms.frmFixedScaleReview)
                {
                    openForm.Close();
                }
            }
        }

        private void multiProjectAnalysisToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the multi-project analysis tool as a modal dialog, with no data passed from
            // this form.
            frmMultiProjectAnalysisTool dlg = new frmMultiProjectAnalysisTool();
            dlg.ShowDialog();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Options are reloaded after the modal dialog closes, and the circles are redrawn only
            // when a project is loaded.
            frmOptions dlg = new frmOptions(_strOptionsConfig, 1, _strApplicationTempPath);
            dlg.ShowDialog();
            LoadOptions();
            if (_blnProjectLoaded) { drawCircles(dataGridView1.CurrentCellAddress.Y); }

            // The zoom slider is then fixed at 2500 steps with a large change of 10, whatever the
            // options set.
            clsOptionsFixedScaleReview.dblSliderIncrements = 10;
            clsOptionsFixedScaleReview.dblSliderSteps = 2500;

            this.m_zoomfactorbar.Maximum = (int)clsOptionsFixedScaleReview.dblSliderSteps;
            this.m_zoomfactorbar.LargeChange = (int)clsOptionsFixedScaleReview.dblSliderIncrements;

            // ST stays true only if every grid row has non-null X2 and Y2. For example, if row 2
            // of 3 has a DBNull Y2, the table is not recalculated. An empty grid leaves ST true,
            // so calculateTable runs.
            bool ST = true;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells["X2"].Value == DBNull.Value || dataGridView1.Rows[i].Cells["Y2"].Value == DBNull.Value) ST = false;
            }
            if (ST)
                calculateTable();
            // Recolours missing and corrupt images after every options change, whether or not a
            // shapefile is loaded.
            HighlightImagesDontExist();
        }

    }
}
