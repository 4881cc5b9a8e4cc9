/*
 * Computes and shows positional accuracy statistics for a table of checked points and builds a
 * report from them with map snapshots and optional georeferenced image chips. plotCharts filters
 * the points to the rows whose USE flag is set, validates them, draws the circular and vector
 * plots and copies the plot statistics into text boxes. getThresholdValue then turns one of those
 * statistics into the threshold used for the redraw and for row highlighting. createReport checks
 * that data is loaded, shows the customize dialog, and walks every row of _globalDataTable to save
 * a map snapshot per point and, for used rows, an image chip with a world file. It then passes the
 * used and not-used tables, the statistics and the saved plot images to AAreport.
 * _globalDataTable, _newPlot, m_axmap, the ucount, ncount and chipCount counters, and the static
 * option classes are shared across these steps.
 */
using LorviTec.Forms;
using nameSpaceReport;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MapWinGIS;
using System.Threading;
using System.Drawing.Imaging;
namespace LorviTec
{
    public partial class frmIndexShape : Form, MapWinGIS.ICallback
    {


        /// <summary>
        /// Draws both charts for the grid row intRow and fills the statistics boxes; nothing
        /// happens for intRow -1. Only the rows whose USE flag is set are validated, but the plots
        /// are drawn from the full _globalDataTable.
        /// </summary>
        private void plotCharts(int intRow)
        {
            validate thisValidate = new validate();
            DataTable tmpDataTable;
            // The returned highlight index is not kept; only the filtered table is used, to check
            // that it has valid columns before anything is drawn.
            copyDataTableUseFields(out tmpDataTable, intRow);
            if (intRow > -1)
            {
                bool validate = thisValidate.validateDataTable4Cols(ref tmpDataTable);
                if (validate == true)
                {
                    double Xmin = _shpFileExtents.xMin;
                    double Ymin = _shpFileExtents.yMin;
                    double Xmax = _shpFileExtents.xMax;
                    double Ymax = _shpFileExtents.yMax;
                    // Both picture boxes are cleared before drawing, so no image from an earlier
                    // row is left on screen.
                    _newPlot.ClearCircularPlot(ref picturebox_circularPlot);
                    _newPlot.ClearVectorPlot(ref pictureBox_vectorPlot);
                    // This first draw makes _newPlot compute the statistics read below. The
                    // threshold passed here is whatever getThresholdValue left from the previous
                    // call.
                    _newPlot.DrawCircularPlot(ref picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);

                    // Each statistic is written with three decimals, and getThresholdValue later
                    // parses these strings back. The threshold therefore carries the rounded
                    // value, for example 0.4127 shows as 0.413 and becomes a threshold of 0.413.
                    rms_x.Text = stringext.format("{0:0.000}", _newPlot._RootErrorX);
                    rms_y.Text = stringext.format("{0:0.000}", _newPlot._RootErrorY);
                    ce90.Text = stringext.format("{0:0.000}", _newPlot._radiusCE90);
                    ce95.Text = stringext.format("{0:0.000}", _newPlot._radiusCE95);
                    txtBoxMinDeltaX.Text = stringext.format("{0:0.000}", _newPlot._dblMinDeltaX);
                    txtBoxMaxDeltaX.Text = stringext.format("{0:0.000}", _newPlot._dblMaxDeltaX);
                    txtBoxAvgDeltaX.Text = stringext.format("{0:0.000}", _newPlot._dblMeanDeltaX);
                    txtBoxSkewDeltaX.Text = stringext.format("{0:0.000}", _newPlot._dblSkewDeltaX);
                    txtBoxMinDeltaY.Text = stringext.format("{0:0.000}", _newPlot._dblMinDeltaY);
                    txtBoxMaxDeltaY.Text = stringext.format("{0:0.000}", _newPlot._dblMaxDeltaY);
                    txtBoxAvgDeltaY.Text = stringext.format("{0:0.000}", _newPlot._dblMeanDeltaY);
                    txtBoxSkewDeltaY.Text = stringext.format("{0:0.000}", _newPlot._dblSkewDeltaY);
                    // added 12/7/16 for compass 3.5 report            
                    txtBoxNumObservation.TextAlign = HorizontalAlignment.Right;
                    // The observation count is an integer, so it is shown without the
                    // three-decimal format.
                    txtBoxNumObservation.Text = _newPlot._intObservations.ToString();
                    txtBoxBIAS.Text = String.Format("{0:0.000}", _newPlot._dblBIAS);
                    tbRMSER.Text = String.Format("{0:0.000}", _newPlot._dblRMSER);
                    tbNSSDA95.Text = String.Format("{0:0.000}", _newPlot._dblNSSDA95);
                    tbStandardDevX.Text = String.Format("{0:0.000}", _newPlot._dblSDX);
                    tbStandardDevY.Text = String.Format("{0:0.000}", _newPlot._dblSDY);
                    tbStandardDevh.Text = String.Format("{0:0.000}", _newPlot._dblSdH);
                    // This must run after the boxes are filled, because the threshold is read from
                    // the text just written.
                    getThresholdValue();
                    // The circular plot is drawn again so that its threshold ring matches the
                    // statistics of this row.
                    _newPlot.DrawCircularPlot(ref picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);
                    int scalingFactor;
                    string str = this.ScalingFactor.Text.ToString();
                    int result;
                    // Only whole numbers from 1 to 10000 are accepted as the scaling factor. For
                    // example "500" is used as typed, while "abc", "0" or "20000" fall back to
                    // 200.
                    if (!string.IsNullOrEmpty(str) && int.TryParse(str, out result) && result > 0 && result <= 10000)
                    {
                        scalingFactor = result;
                        _newPlot.DrawVectorPlot(ref pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, scalingFactor, _dblThreshold, _axMapScreenShot);
                    }
                    else
                    {
                        // The message appears only for numbers above 10000; blank, non-numeric,
                        // zero or negative input is replaced with 200 without a message.
                        if (int.TryParse(str, out result) && result > 10000)
                        {
                            MessageBox.Show("Invalid Scaling factor. Maximum is 10000. Using default value = 200");
                        }
                        scalingFactor = 200;
                        // The fallback is written back to the box so that the factor shown matches
                        // the one drawn and the one createReport hands to the report.
                        this.ScalingFactor.Text = scalingFactor.ToString();
                        _newPlot.DrawVectorPlot(ref pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, scalingFactor, _dblThreshold, _axMapScreenShot);
                    }

                    // createReport checks this flag and refuses to build a report until a chart
                    // has been drawn at least once.
                    _blnChrtLoaded = true;
                    highLightRowsDataGrid(_dblThreshold, intRow);
                }
                // The grid is refreshed even when validation fails, as long as a row was given.
                updateDataGridView();
            }
        }

        /// <summary>
        /// Sets _dblThreshold from the statistic chosen in UserInformation.Threshold. The
        /// comparison ignores case. Any unknown choice, or text that does not parse, gives
        /// Double.MaxValue. For CE90, CE95, MAX RMSE and NSSDA the value found is also stored in
        /// UserInformation.ThresholdValue.
        /// </summary>
        private void getThresholdValue()
        {
            if (UserInformation.Threshold.ToUpper() == "CE90")
            {
                // TryParse writes into _dblThreshold directly; on success the value is parsed
                // again and stored the same way.
                if (ce90.Text != "" && double.TryParse(ce90.Text, out _dblThreshold))
                {
                    _dblThreshold = Convert.ToDouble(ce90.Text);
                    UserInformation.ThresholdValue = _dblThreshold;
                }
                else
                {
                    // Double.MaxValue is used as the "no usable threshold" value.
                    _dblThreshold = Double.MaxValue;
                }
            }
            else if (UserInformation.Threshold.ToUpper() == "CE95")
            {
                if (ce95.Text != "" && double.TryParse(ce95.Text, out _dblThreshold))
                { 
                _dblThreshold = Convert.ToDouble(ce95.Text);
                UserInformation.ThresholdValue = _dblThreshold;
                }
                else
                {
                    _dblThreshold = Double.MaxValue;
                }
            }
            else if (UserInformation.Threshold.ToUpper() == "MAX RMSE")
            {
                // Both RMS boxes must parse before either one is compared.
                if ((rms_x.Text != "" && double.TryParse(rms_x.Text, out _dblThreshold)) && (rms_y.Text != "" && double.TryParse(rms_y.Text, out _dblThreshold)))
                {
                    // MAX RMSE takes the larger of the two RMS values. For example rms_x 0.512 and
                    // rms_y 0.430 give a threshold of 0.512. Equal values take rms_x, which is the
                    // same number.
                    if (Convert.ToDouble(rms_x.Text) > Convert.ToDouble(rms_y.Text))
                    {
                        _dblThreshold = Convert.ToDouble(rms_x.Text);
                        UserInformation.ThresholdValue = _dblThreshold;
                    }
                    else if (Convert.ToDouble(rms_x.Text) < Convert.ToDouble(rms_y.Text))
                    {
                        _dblThreshold = Convert.ToDouble(rms_y.Text);
                        UserInformation.ThresholdValue = _dblThreshold;
                    }
                    else if (Convert.ToDouble(rms_x.Text) == Convert.ToDouble(rms_y.Text))
                    {
                        _dblThreshold = Convert.ToDouble(rms_x.Text);
                        UserInformation.ThresholdValue = _dblThreshold;
                    }
                }
                else
                {
                    _dblThreshold = Double.MaxValue;
                }
            }
            else if (UserInformation.Threshold.ToUpper() == "NSSDA")
            {
                if (tbNSSDA95.Text != "" && double.TryParse(tbNSSDA95.Text, out _dblThreshold))
                { 
                    _dblThreshold = Convert.ToDouble(tbNSSDA95.Text);
                    UserInformation.ThresholdValue = _dblThreshold;
                }
                else
                {
                    _dblThreshold = Double.MaxValue;
                }
            }
            else if (UserInformation.Threshold.ToUpper() == "OTHER")
            {
                // OTHER keeps a value stored earlier in UserInformation.ThresholdValue, so this
                // branch never reads the form's text boxes.
                _dblThreshold = UserInformation.ThresholdValue;
            }
            else
            {
                _dblThreshold = Double.MaxValue;
            }
        }
        /// <summary>
        /// Fills newDataTable with copies of only the rows whose USE flag is set, keeping the
        /// listed columns. It returns intHighlight moved to its position in the filtered table, or
        /// -1 when that row is filtered out.
        /// </summary>
        private int copyDataTableUseFields(out DataTable newDataTable, int intHighlight)
        {
            int intDeleteCount = 0;
            newDataTable = new DataTable();
            initializeDataTable(newDataTable);
            for (int intRow = 0; intRow < _globalDataTable.Rows.Count; intRow++)
            {
                // The cast requires every USE value to be a bool; a DBNull value would throw here.
                if ((bool)_globalDataTable.Rows[intRow]["USE"])
                {
                    DataRow drCurrentRow = newDataTable.NewRow();
                    drCurrentRow["X1"] = _globalDataTable.Rows[intRow]["X1"];
                    drCurrentRow["Y1"] = _globalDataTable.Rows[intRow]["Y1"];
                    drCurrentRow["X2"] = _globalDataTable.Rows[intRow]["X2"];
                    drCurrentRow["Y2"] = _globalDataTable.Rows[intRow]["Y2"];
                    drCurrentRow["Z1"] = _globalDataTable.Rows[intRow]["Z1"];
                    drCurrentRow["DESC"] = _globalDataTable.Rows[intRow]["DESC"];
                    drCurrentRow["deltaX"] = _globalDataTable.Rows[intRow]["deltaX"];
                    drCurrentRow["deltaY"] = _globalDataTable.Rows[intRow]["deltaY"];
                    drCurrentRow["ID"] = _globalDataTable.Rows[intRow]["ID"];
                    drCurrentRow["USE"] = _globalDataTable.Rows[intRow]["USE"];
                    // The row index is shifted down by the number of skipped rows before it. For
                    // example, with rows 0 to 4 where only row 1 is unused and intHighlight 3, one
                    // row has been skipped by the time row 3 is reached, so 2 is returned.
                    if (intHighlight == intRow)
                        intHighlight = intHighlight - intDeleteCount;
                    newDataTable.Rows.Add(drCurrentRow);
                }
                else
                {
                    intDeleteCount++;
                    // A highlighted row that is itself unused has no place in the filtered table,
                    // so the method reports -1.
                    if (intHighlight == intRow)
                        intHighlight = -1;
                }
            }
            return intHighlight;
        }



        /// <summary>
        /// Appends manually entered points to _globalDataTable, then passes the table through the
        /// extents check and rebinds the grid. Only ID, X1, Y1, USE and Reason are copied, so the
        /// other columns of a new row keep their defaults.
        /// </summary>
        private void AddManualGPSCallbackFn(DataTable dataTableManualGPS)
        {
            foreach (DataRow newRow in dataTableManualGPS.Rows)
            {
                DataRow drCurrentRow = _globalDataTable.NewRow();
                drCurrentRow["ID"] = newRow["ID"];
                drCurrentRow["X1"] = newRow["X1"];
                drCurrentRow["Y1"] = newRow["Y1"];
                drCurrentRow["USE"] = newRow["USE"];
                drCurrentRow["Reason"] = newRow["Reason"];
                _globalDataTable.Rows.Add(drCurrentRow);

                // added 4/5/18 for compass 3.7 nonmap-point photos feature
                if (StaticReportOptions.dtPaths != null)
                {
                    DataRow drCheck = StaticReportOptions.dtPaths.NewRow();
                    StaticReportOptions.dtPaths.Rows.Add(drCheck);
                }
            }
            clsExtentsCheck extentsCheck = new clsExtentsCheck();
            // The table is replaced by a copy of what SortDataTableOutofBounds returns, so the
            // grid and later steps work on the new order.
            _globalDataTable = extentsCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();

            dataGridView1.DataSource = _globalDataTable;
            // The static copy is rebuilt from the new table so that it holds the added points.
            staticCompleteDataTableWithPaths.CompleteDataTable = null;
            staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
            dataGridView1.Refresh();
            updateDataGridView();
        }
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds the report when the button is pressed.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            createReport();
        }
        /// <summary>
        /// Builds the report when a chart has been drawn and either a project or a shapefile is
        /// loaded; otherwise it does nothing. The steps are: validate the used rows, show the
        /// customize dialog, prepare the chip folder, save the per-point images, then hand
        /// everything to AAreport and restore the display.
        /// </summary>
        private void createReport()
        {
            bool blnValided = false;
            validate thisValidated = new validate();
            DataTable dtTableUse;
            // The temporary folder receives the per-point u and ntu bitmaps and the three overview
            // images read by AAreport.
            string reportTmpMapPath = _strApplicationTempPath + "\\";

            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                if (_globalDataTable != null)
                {
                    // Validation uses the filtered copy, so unused rows do not count toward a
                    // valid set of points.
                    copyDataTableUseFields(out dtTableUse, dataGridView1.CurrentCell.RowIndex);
                    blnValided = thisValidated.validateDataTable4Cols(ref dtTableUse);
                    // With no used rows there is nothing to report, so the method returns before
                    // any dialog is shown.
                    if (dtTableUse.Rows.Count == 0)
                    {
                        blnValided = false;
                        MessageBox.Show("No Point Selected. Please select atleast one point before creating report.");
                        return;
                    }
                }
                if (blnValided == true)
                {
                    // The SelectionChanged handler is detached while pending grid changes are
                    // committed, so the grid's reaction to AcceptChanges does not run that
                    // handler. It is then attached again.
                    dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
                    _globalDataTable.AcceptChanges();
                    dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
                    // The static complete table is refreshed with the committed rows before the
                    // dialog opens.
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                    // The dialog's result decides whether any files are written. A false result
                    // ends the method at the else branch below.
                    bool blnCustomize = Customize_Report();

                    this.Refresh();
                    if (blnCustomize == true)
                    {
                        clsFileHandler newFile = new clsFileHandler();

                        // Create the ichips directory if option is show that image chips were selected
                        string reportFilePath = StaticReportOptions.saveReportPath;
                        // The chip folder sits next to the report file and is named after it. For
                        // example a report at reports\survey.pdf uses reports\survey_iChips.
                        string Filename = Path.GetFileNameWithoutExtension(reportFilePath) + "_iChips";
                        string path = Path.GetDirectoryName(reportFilePath) + "\\" + Filename;
                        bool blnCreateDir = true;
                        
                        // Check to see if directory already exists, report first procedure to run
                        if (StaticReportOptions.blnCreateImageChips == true)
                        {
                            // The chip folder is created only when the report's own folder already
                            // exists.
                            if (!System.IO.Directory.Exists(path))
                            {
                                if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(reportFilePath)))
                                {
                                    DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(reportFilePath));
                                    dirInfo.CreateSubdirectory(Filename);
                                }
                            }
                            else
                            {
                                DialogResult dr = MessageBox.Show("Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == System.Windows.Forms.DialogResult.No)
                                {
                                    blnCreateDir = false;
                                    // Choosing No runs createReport again, so the customize dialog
                                    // is shown once more. With blnCreateDir false, the current
                                    // call then does no further work after that nested call
                                    // returns.
                                    createReport();
                                }
                                else
                                {
                                    blnCreateDir = true;
                                }
                            }
                        }

                        if (blnCreateDir == true)

                        {
                            // The counters restart at zero so that file names restart as u0.bmp
                            // and ntu0.bmp for each report.
                            ucount = 0;
                            ncount = 0;
                            chipCount = 0;
                            if (!Directory.Exists(reportTmpMapPath))
                            {
                                Directory.CreateDirectory(reportTmpMapPath);
                            }
                            string tempPath1 = reportTmpMapPath + @"picturebox_circular.bmp";
                            string tempPath2 = reportTmpMapPath + @"picturebox_vector.bmp";
                            string tempPath3 = reportTmpMapPath + @"axMap2.bmp";
                            bool blnAav2LabelTmp = false;
                            bool displayShowOriginalPosTmp = true;
                            // Map labels are turned on for the snapshots unless the user chose to
                            // keep them off. blnAav2LabelTmp records that they were off so they
                            // can be hidden again later.
                            if (clsStaticOptionsForShapes.aav2LabelVisible == false)
                            {
                                blnAav2LabelTmp = true;
                                if (StaticReportOptions.blnTurnLabelsOff == false)
                                {
                                    clsStaticOptionsForShapes.aav2LabelVisible = true;
                                }
                            }

                            // The surveyed location is forced on for the snapshots.
                            // displayShowOriginalPosTmp remembers to turn it off again at the end.
                            if (cbShowSurveyedLocation.Checked == false)
                            {
                                displayShowOriginalPosTmp = false;
                                cbShowSurveyedLocation.Checked = true;
                            }
                                                               

                            // The circles are redrawn so that the forced label and location
                            // settings appear in the snapshots.
                            drawCircles(dataGridView1.CurrentCellAddress.Y);

                            // Every row gets one snapshot, and used and not-used rows are numbered
                            // separately. For example, USE values true, false, true give u0.bmp,
                            // ntu0.bmp and u1.bmp, in table order.
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {
                                // If the user selected the Use checkbox, it will return in the
                                // usedSaveMapImage procedure saving the data to the Use tab
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                {
                                    usedSaveMapImage(i, reportTmpMapPath);
                                }
                                // If the user did NOT selected the Use checkbox, it will return in the
                                // notusedSaveMapImage procedure saving the data to the Not Use tab
                                else if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == false)
                                {
                                    notusedSaveMapImage(i, reportTmpMapPath);
                                }
                                else
                                {
                                    MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");
                                    // This exits without restoring the label and surveyed-location
                                    // settings changed above.
                                    return;
                                }

                                // call the save image chips function
                                // Only used rows will be saved as image chips
                                if (StaticReportOptions.blnCreateImageChips == true)
                                {
                                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                    {
                                        if (StaticReportOptions.blnICHIPSDefaultFormat == true)
                                        {
                                            // Both chip formats set _strID to the project name
                                            // before the chip is saved.
                                            _strID = UserInformation.ProjectName;
                                            saveImageChips(i, path);                                            
                                        }
                                        else if (StaticReportOptions.blnICHIPSAltFormat == true)
                                        {
                                            _strID = UserInformation.ProjectName;
                                            saveImageChips(i, path, true);                                            
                                        }
                                        //DELETING .bmp IMAGE DATA FROM IMAGE CHIPS FOLDER
                                        if (Directory.Exists(path))
                                        {
                                            // Only .bmp files are removed, and only after the chip
                                            // method returns, because createTIFWorldFile reads the
                                            // bitmap to get its pixel size. The .tif and .tfw pair
                                            // stays in the folder.
                                            foreach (string file in Directory.GetFiles(path, "*.bmp"))
                                            {
                                                File.Delete(file);
                                            }

                                        }
                                    }
                                }                             
                            }

                            // Hides the labels again and redraws, now that all snapshots are
                            // taken.
                            if (blnAav2LabelTmp == true)
                            {
                                clsStaticOptionsForShapes.aav2LabelVisible = false;
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                            }

                            // The overview snapshot covers the full extent. clearImage is skipped
                            // when several tiled areas are processed, so the images are not
                            // reopened for each one.
                            m_axmap.ZoomToMaxExtents();
                            // if multiple tiled areas being processed, skip re-opening images after all have been saved
                            if (!StaticReportOptions.TiledAreaShowImages)
                                clearImage();
                            m_axmap.Refresh();
                            MapWinGIS.Image img1 = m_axmap.SnapShot(m_axmap.Extents);
                            bool tempBool = img1.Save(tempPath3, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
                            img1.Close();
                            // The three fixed-name images written here are read by AAreport from
                            // reportTmpMapPath.
                            picturebox_circularPlot.Image.Save(tempPath1.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            pictureBox_vectorPlot.Image.Save(tempPath2.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            AAreport report = new AAreport();
                            // The statistics are obtained from this form before the tables are
                            // filled.
                            report._dblErrorData = report.getError(this);
                            // Both report tables get the same ten columns, and the not-used table
                            // also gets Reason.
                            report._dataTableUsed.Columns.Add("USE", typeof(bool));
                            report._dataTableUsed.Columns.Add("ID", typeof(string));
                            report._dataTableUsed.Columns.Add("X1", typeof(double));
                            report._dataTableUsed.Columns.Add("Y1", typeof(double));
                            report._dataTableUsed.Columns.Add("Z1", typeof(double));
                            report._dataTableUsed.Columns.Add("X2", typeof(double));
                            report._dataTableUsed.Columns.Add("Y2", typeof(double));
                            report._dataTableUsed.Columns.Add("DeltaX", typeof(double));
                            report._dataTableUsed.Columns.Add("DeltaY", typeof(double));
                            report._dataTableUsed.Columns.Add("DESC", typeof(string));

                            report._dataTableNotUsed.Columns.Add("USE", typeof(bool));
                            report._dataTableNotUsed.Columns.Add("ID", typeof(string));
                            report._dataTableNotUsed.Columns.Add("X1", typeof(double));
                            report._dataTableNotUsed.Columns.Add("Y1", typeof(double));
                            report._dataTableNotUsed.Columns.Add("Z1", typeof(double));
                            report._dataTableNotUsed.Columns.Add("X2", typeof(double));
                            report._dataTableNotUsed.Columns.Add("Y2", typeof(double));
                            report._dataTableNotUsed.Columns.Add("DeltaX", typeof(double));
                            report._dataTableNotUsed.Columns.Add("DeltaY", typeof(double));
                            report._dataTableNotUsed.Columns.Add("DESC", typeof(string));
                            report._dataTableNotUsed.Columns.Add("Reason", typeof(string));
                            DataRow drTemp1 = null;
                            DataRow drTemp2 = null;
                            int indexUsedTable = 0;
                            int indexNotUseTable = 0;
                            // ImportRow appends a row, so each running index points at the row
                            // just imported. USE is then set on it, and Reason is set for not-used
                            // rows.
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                {
                                    drTemp1 = _globalDataTable.Rows[i];
                                    report._dataTableUsed.ImportRow(drTemp1);
                                    report._dataTableUsed.Rows[indexUsedTable]["USE"] = true;
                                    ++indexUsedTable;
                            }
                                else if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == false)
                                {
                                    drTemp2 = _globalDataTable.Rows[i];
                                    report._dataTableNotUsed.ImportRow(drTemp2);
                                    report._dataTableNotUsed.Rows[indexNotUseTable]["USE"] = false;
                                    report._dataTableNotUsed.Rows[indexNotUseTable]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                ++indexNotUseTable;
                            }
                                else
                                {
                                    MessageBox.Show("Error!: Unknown DataRow", "ERROR!");
                                }
                            }
                            report._dataTableUsed.AcceptChanges();
                            report._dataTableNotUsed.AcceptChanges();

                            // The report also receives the full table and the display settings
                            // that were used for the plots.
                            report._dataTableGlobal = _globalDataTable;
                            report._strScaleFactor = ScalingFactor.Text;
                            report._dblThresh = _dblThreshold;
                            report._strScaling = txtCurrentScale.Text;
                            // The consistency check compares the index shapefile with the first
                            // image folder and image type. The list of images named in the index
                            // then fills ProjectInformation.
                            clsConsistencyCheck check = new clsConsistencyCheck(_strSHPFileName, _strImageFolders[0], _strImgType);
                            if (check.checkFileConsistancy(_strFieldID, false, _strImageFolders) == true)
                                {
                                check.getFileListInIndexShp(_strFieldID);
                                }                            
                            ProjectInformation projecInfo = new ProjectInformation();
                            projecInfo.Images = check.getFileListInIndexShp(_strFieldID);
                            projecInfo.Images_Exist = check.Imgs_Exist;
                            report._strImageFold_Path = _strImageFolders;
                            report._strIndexPath = _strSHPFileName;
                            report._strPolyID = _strFieldID;
                            report._intNumPoly = projecInfo.No_of_Polys;
                            // The number of matching images is the count of entries in
                            // Images_Exist.
                            report._intNumMatchIMG = projecInfo.Images_Exist.Count;
                            _projInfo = projecInfo;
                            // Everything the report needs is in place only at this point: the
                            // temporary images, both tables, the statistics and the project
                            // information.
                            report.createReport(reportTmpMapPath, reportFilePath);

                            // The photo paths are copied after the report has been written, and
                            // the charts are then redrawn for the selected row.
                            savePhotosSketchesLocationsForReport();
                            plotCharts(dataGridView1.CurrentCellAddress.Y);
                            // The save path is cleared, so every report needs a new path.
                            StaticReportOptions.saveReportPath = null;

                            // Turns the surveyed location off again if it was off before the
                            // report started, and redraws.
                            if (displayShowOriginalPosTmp == false)
                            {
                                cbShowSurveyedLocation.Checked = false;
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                            }                            
                        }
                    }
                    else
                    {
                        return;
                    }
                }                
                else
                    MessageBox.Show("Please load a project or calculate statistical data first.", "LorviTec");
            }
        }
        /// <summary>
        /// Gets the database image using the ID columns value to create an image from an index sph file and savess to designated path
        /// as a bit map image
        /// </summary>
        /// <param name="rowCount">Row of the data grid view</param>
        /// <param name="strPath">Path to save image to</param>
        /// <returns></returns>
        private bool saveImageChips(int rowCount, string strPath)
        {
            // The point's snapshot is taken after the map is rescaled around it.
            bool bnlSaveMapImage = false;
            bool blnLoadImagesContainingPoints = false;
            double dblXPoint, dblYPoint;
            DataRow currentRow = _globalDataTable.Rows[rowCount];
            dblXPoint = Convert.ToDouble(currentRow["X1"]);
            dblYPoint = Convert.ToDouble(currentRow["Y1"]);

            // Step 2- Always setting next point to center of the map

            blnLoadImagesContainingPoints = loadImageContainingPoint(dblXPoint, dblYPoint);

            MapWinGIS.Image tempMapImage = new MapWinGIS.ImageClass();
            string tmpFile = "";
            // strTempShapeID is read as set during the image load above; when it is still empty
            // the chip is named OUT OF BOUNDS_ followed by the point ID.
            if (strTempShapeID == "")
            {
                tmpFile = strPath + "\\" + "OUT OF BOUNDS_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }
            else
            {
                tmpFile = strPath + "\\" + strTempShapeID + "_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            }

            mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, dblXPoint, dblYPoint, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
            tempMapImage = m_axmap.SnapShot(m_axmap.Extents);
            bnlSaveMapImage = tempMapImage.Save(tmpFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            // The snapshot is saved as a bitmap first, then copied to a TIFF with the same base
            // name. The using block releases the bitmap file before the world file is written.
            string newTmpfile = System.IO.Path.ChangeExtension(tmpFile, ".tif");
            using (System.Drawing.Image bmp1 = System.Drawing.Image.FromFile(tmpFile.Replace('\\', System.IO.Path.DirectorySeparatorChar)))
            {
                bmp1.Save(newTmpfile.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Tiff);
            }
            m_axmap.Refresh();
            MapWinGIS.Extents axMapExtents = m_axmap.Extents;
            // The world file is computed from the extents current after the refresh and the
            // bitmap's pixel size. It takes the base name that the TIFF shares.
            createTIFWorldFile(tmpFile, axMapExtents);
            tempMapImage.Close();
            chipCount = chipCount + 1;
            // The shape ID is reset, so the next point cannot reuse this point's shape name.
            strTempShapeID = "";
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return bnlSaveMapImage;
        }
        /// <summary>
        /// Gets the database image using the ID columns value to create an image from an index sph file and savess to designated path
        /// as a bit map image, named after the point ID only
        /// </summary>
        /// <param name="rowCount">Row of the data grid view</param>
        /// <param name="strPath">Path to save image to</param>
        /// <param name="blnValue">Selects the alternate chip file naming</param>
        /// <returns></returns>
        private bool saveImageChips(int rowCount, string strPath, bool blnValue)
        {
            bool bnlSaveMapImage = false;
            bool blnLoadImagesContainingPoints = false;
            double dblXPoint, dblYPoint;
            DataRow currentRow = _globalDataTable.Rows[rowCount];
            dblXPoint = Convert.ToDouble(currentRow["X1"]);
            dblYPoint = Convert.ToDouble(currentRow["Y1"]);

            // Step 2- Always setting next point to center of the map

            blnLoadImagesContainingPoints = loadImageContainingPoint(dblXPoint, dblYPoint);

            MapWinGIS.Image tempMapImage = new MapWinGIS.ImageClass();
            // This variant names the chip by the point ID only. Two rows with the same ID
            // therefore write the same files, and the later row overwrites the earlier one.
            string tmpFile = strPath + "\\" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            AAMapUtilities localMapUtils = new AAMapUtilities();
            mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, dblXPoint, dblYPoint, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
            tempMapImage = m_axmap.SnapShot(m_axmap.Extents);
            bnlSaveMapImage = tempMapImage.Save(tmpFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            string newTmpfile = System.IO.Path.ChangeExtension(tmpFile, ".tif");
            // The bitmap stays open until bmp.Dispose below, after the world file has read the
            // same file.
            System.Drawing.Image bmp = System.Drawing.Image.FromFile(tmpFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            bmp.Save(newTmpfile.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Tiff);
            m_axmap.Refresh();
            MapWinGIS.Extents axMapExtents = m_axmap.Extents;
            createTIFWorldFile(tmpFile, axMapExtents);
            tempMapImage.Close();
            bmp.Dispose();
            chipCount = chipCount + 1;
            strTempShapeID = "";
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return bnlSaveMapImage;
        }
        /// <summary>
        /// Writes a six-line world file with extension .tfw next to filename, which georeferences
        /// the image of the same base name. The lines are the pixel width, two zero rotation terms,
        /// the negative pixel height, and the map position of the centre of the top-left pixel.
        /// </summary>
        public void createTIFWorldFile(string filename, MapWinGIS.Extents imgExtents)
        {
            string newFilename = System.IO.Path.GetDirectoryName(filename) + "\\" +
                              System.IO.Path.GetFileNameWithoutExtension(filename) + ".tfw";


            FileInfo fileWorld = new FileInfo(newFilename);
            StreamWriter writer = fileWorld.CreateText();

            // The pixel size comes from the saved image, so filename must still exist when this
            // runs.
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(filename.Replace('\\', System.IO.Path.DirectorySeparatorChar));            
            int pixHeight = bitmap.Height;
            int pixWidth = bitmap.Width;
            // For example, extents x 1000 to 1200 and y 500 to 600 on a 400 by 200 pixel image
            // give pixel sizes 0.5 and -0.5. The centre of the top-left pixel is then at 1000.25
            // and 599.75.
            double xPixelSize = (imgExtents.xMax - imgExtents.xMin) / pixWidth;
            // The y size is negative because image rows run downward while map y runs upward.
            double yPixelSize = -((imgExtents.yMax - imgExtents.yMin) / pixHeight);
            double adfGeoTransform1 = imgExtents.xMin + 0.5 * xPixelSize;
            double adfGeoTransform2 = imgExtents.yMax + 0.5 * yPixelSize;
            // The invariant culture writes a dot as the decimal mark whatever the system locale
            // is.
            writer.WriteLine(xPixelSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine("0.000");
            writer.WriteLine("0.000");
            writer.WriteLine(yPixelSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine(adfGeoTransform1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine(adfGeoTransform2.ToString(System.Globalization.CultureInfo.InvariantCulture));

            writer.Close();
            bitmap.Dispose();
        }
        /// <summary>
        /// Copies defaultReportPhoto by row position from StaticReportOptions.dtPaths into
        /// _globalDataTable. Row i in each table must refer to the same point, and _globalDataTable
        /// must have at least as many rows.
        /// </summary>
        private void savePhotosSketchesLocationsForReport()
        {
            if (StaticReportOptions.blnAssociatedImages == true)
            {
                if (StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto"))
                {
                    if (StaticReportOptions.dtPaths.Rows.Count > 0)
                    {
                        for (int i = 0; i < StaticReportOptions.dtPaths.Rows.Count; i++)
                        {
                            _globalDataTable.Rows[i]["defaultReportPhoto"] = StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"];
                        }
                    }
                }
            }
        }
        private bool Customize_Report()
        {
            // Option to include image chips in the CAA Report
            // Form creation- Form Report Customize
            LorviTec.Forms.frmReportCustomize frmCustom = new LorviTec.Forms.frmReportCustomize();
            // The option to keep labels off is enabled only when labels are currently hidden.
            frmCustom.cbTurnLabelsOff.Enabled = !clsStaticOptionsForShapes.aav2LabelVisible;
            frmCustom.ShowDialog();
            // blnEnd is read after the modal dialog closes, and it decides whether createReport
            // goes on.
            return frmCustom.blnEnd;
        }
        private byte[] GetImageData(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                // The whole file is read into memory. A length above Int32.MaxValue makes
                // Convert.ToInt32 throw an OverflowException.
                return br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
            }
        }
        public void getColumnLocation()
        {
            // Shows five message boxes in turn, with the texts grid_0 to grid_4.
            for (int i = 0; i <= 4; i++)
            {
                string[] arr = { "grid_", i.ToString() };
                string sep = "";
                string result = String.Join(sep, arr, 0, 2);
                MessageBox.Show(result);
            }
        }

        /// <summary>
        /// Returns a copy of 22 statistics from _newPlot in a fixed order, so readers depend on the
        /// position of each value. For example CE90 is at index 9, the observation count, stored as
        /// a double, at 14, and NSSDA at 21.
        /// </summary>
        internal double[] Error
            {
                get
                {
                    double dblMinDeltaX = _newPlot._dblMinDeltaX;
                    double dblMinDeltaY = _newPlot._dblMinDeltaY;
                    double dblMaxDeltaX = _newPlot._dblMaxDeltaX;
                    double dblMaxDeltaY = _newPlot._dblMaxDeltaY;
                    double dblMeanDeltaX = _newPlot._dblMeanDeltaX;
                    double dblMeanDeltaY = _newPlot._dblMeanDeltaY;
                    double RootErrorX = _newPlot._RootErrorX;
                    double RootErrorY = _newPlot._RootErrorY;
                    double ratio = _newPlot._ratio;
                    double radiusCE90 = _newPlot._radiusCE90;
                    double radiusCE95 = _newPlot._radiusCE95;
                    double dblSkewDeltaX = _newPlot._dblSkewDeltaX;
                    double dblSkewDeltaY = _newPlot._dblSkewDeltaY;
                    double bias_ = _newPlot._dblBIAS;
                    double numObservations_ = _newPlot._intObservations;
                    double rmser_ = _newPlot._dblRMSER;
                    double SDX_ = _newPlot._dblSDX;
                    double SDY = _newPlot._dblSDY;
                    double SDRMSEH = _newPlot._dblSdRmseH;

                    double SDH = _newPlot._dblSdH;

               
                    double Nvalue = _newPlot._dblConfidenceInterval; 
                    //NVALUE is the same as the 95th confident interval
                    double NSSDA = _newPlot._dblNSSDA95;
                    double[] Data = new double[] 
                { 
                    dblMinDeltaX, dblMinDeltaY, dblMaxDeltaX, dblMaxDeltaY, dblMeanDeltaX, dblMeanDeltaY, RootErrorX, RootErrorY, ratio, radiusCE90, 
                    radiusCE95, dblSkewDeltaX, dblSkewDeltaY, bias_, numObservations_, rmser_, SDX_, SDY, SDRMSEH, SDH, Nvalue, NSSDA
                };
                    return Data;
                }
            }
        /// <summary>
        /// Saves a bitmap image of the image underneath the data point in the Use conditionals of a report
        /// </summary>
        /// <param name="rowCount">Row of the data grid view</param>
        /// <param name="strPath">Path to save the image to</param>
        /// <returns></returns>
        private bool usedSaveMapImage(int rowCount, string strPath)
        {
            // Step 1- Get current data point
            bool bnlSaveMapImage = false;
            // The return value is the success flag of the bitmap save. The image-load result is
            // not checked.
            bool blnLoadImagesContainingPoints = false;
            double dblXPoint, dblYPoint;
            DataRow currentRow = _globalDataTable.Rows[rowCount];
            dblXPoint = Convert.ToDouble(currentRow["X1"]);
            dblYPoint = Convert.ToDouble(currentRow["Y1"]);

            MapWinGIS.Image tempMapImage = new MapWinGIS.ImageClass();

            // prefix keeps the report showing the points in the order that they appear in the index
            string tmpFile = strPath + "u" + ucount + ".bmp";
            
            AAMapUtilities localMapUtils = new AAMapUtilities();
            // The map is rescaled around the point first, because checkLoadSingleOR3x3 uses the
            // resulting extents to choose between one image and a 3x3 block.
            mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, dblXPoint, dblYPoint, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
            bool blnSingleOR3x3 = _zooming.checkLoadSingleOR3x3(dblXPoint, dblYPoint, _strFieldID, _SHPfile, m_axmap.Extents as MapWinGIS.Extents);
            if (blnSingleOR3x3 == true)
            { blnLoadImagesContainingPoints = loadImageContainingPoint(dblXPoint, dblYPoint); }
            else
            { blnLoadImagesContainingPoints = load3x3ImagesContainingPoint(dblXPoint, dblYPoint); }



            tempMapImage = m_axmap.SnapShot(m_axmap.Extents);
            bnlSaveMapImage = tempMapImage.Save(tmpFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            tempMapImage.Close();

            // 3x3 Open and close done here
            if (blnSingleOR3x3 == false)
            { clearImage3x3(); }

            // The counter advances only after a save, so used-point files stay numbered in table
            // order.
            ucount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return bnlSaveMapImage;
        }
        /// <summary>
        /// Saves a bitmap image of the image underneath the data point in the notUsed conditionals of a report
        /// </summary>
        /// <param name="rowCount">Row of the data grid view</param>
        /// <param name="strPath">Path to save the image to</param>
        /// <returns></returns>
        private bool notusedSaveMapImage(int rowCount, string strPath)
        {
            // Step 1- Get current data point
            bool bnlSaveMapImage = false;
            bool blnLoadImagesContainingPoints = false;
            double dblXPoint, dblYPoint;
            DataRow currentRow = _globalDataTable.Rows[rowCount];
            dblXPoint = Convert.ToDouble(currentRow["X1"]);
            dblYPoint = Convert.ToDouble(currentRow["Y1"]);

            MapWinGIS.Image tempMapImage = new MapWinGIS.ImageClass();
            // Not-used snapshots are numbered with their own counter, ntu0, ntu1 and so on,
            // separate from the used ones.
            string tmpFile = strPath + "\\ntu" + ncount + ".bmp";

            AAMapUtilities localMapUtils = new AAMapUtilities();
            // The same rescale and single or 3x3 choice as for used points is applied here.
            mapUtils.setScaleAccordingToSavedExtent(ref m_axmap, dblXPoint, dblYPoint, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, m_zoomfactorbar.Value, ref txtCurrentScale, UserInformation.SaveZoomExtent);
            bool blnSingleOR3x3 = _zooming.checkLoadSingleOR3x3(dblXPoint, dblYPoint, _strFieldID, _SHPfile, m_axmap.Extents as MapWinGIS.Extents);
            if (blnSingleOR3x3 == true)
            {
                blnLoadImagesContainingPoints = loadImageContainingPoint(dblXPoint, dblYPoint);
            }
            else
            {
                blnLoadImagesContainingPoints = load3x3ImagesContainingPoint(dblXPoint, dblYPoint);
            }
            tempMapImage = m_axmap.SnapShot(m_axmap.Extents);            
            bnlSaveMapImage = tempMapImage.Save(tmpFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            tempMapImage.Close();

            if (blnSingleOR3x3 == false)
                clearImage3x3();

            ncount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return bnlSaveMapImage;
        }
        /// <summary>
        /// Steps the map through every point in table order, centring on a pixel-sized extent and
        /// loading the image under each point. It ends zoomed to the full extent and always returns
        /// true.
        /// </summary>
        private bool reviewSelectionPoints()
        {
            double dblXPoint, dblYPoint;
            bool bnlSaveMapImage = false;
            DataRow currentRow;
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                currentRow = _globalDataTable.Rows[i];
                dblXPoint = Convert.ToDouble(currentRow["X1"]);
                dblYPoint = Convert.ToDouble(currentRow["Y1"]);
                m_axmap.Refresh();
                m_axmap.Redraw();
                int pixels_ = GetSavedPixels();
                AAMapUtilities mapUtils = new AAMapUtilities();
                // The extent is built from the saved pixel count and the image cell sizes _imgdx
                // and _imgdy around the point.
                MapWinGIS.Extents newExtent = mapUtils.getPixelExtents(dblXPoint, dblYPoint, pixels_, _imgdx, _imgdy);
                m_axmap.Extents = newExtent;
                bnlSaveMapImage = loadImageContainingPoint(dblXPoint, dblYPoint);
                m_axmap.Refresh();
                // The 500 ms pause per point keeps each view on screen; 20 points take at least 10
                // seconds.
                Thread.Sleep(500);
            }
            m_axmap.ZoomToMaxExtents();
            return true;
        }
        /// <summary>
        /// Clears every .bmp in the temporary folder, zooms to the full visible extent and stores
        /// that extent and a snapshot path. plotCharts passes these two fields to DrawVectorPlot,
        /// so this must run before the vector plot is drawn.
        /// </summary>
        private void extentsMapScreenShot()
        {
            bool returnVal = false;
            if (!Directory.Exists(_strApplicationTempPath))
            {
                Directory.CreateDirectory(_strApplicationTempPath);
            }
            else if (Directory.Exists(_strApplicationTempPath))
            {
                // The temporary folder also holds the report images written by createReport, so
                // this removes them as well.
                foreach (string file in Directory.GetFiles(_strApplicationTempPath, "*.bmp"))
                {
                    File.Delete(file);
                }

            }
            m_axmap.ZoomToMaxVisibleExtents();
            _axMapExtents = m_axmap.Extents;
            _axMapScreenShot = _strApplicationTempPath + "\\VectorPlot.bmp";
            MapWinGIS.Image img1 = m_axmap.SnapShot(m_axmap.Extents);
            // The save result is kept in a local only; the path is set whether or not the save
            // succeeds.
            returnVal = img1.Save(_axMapScreenShot, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            img1.Close();
        }
}
}
