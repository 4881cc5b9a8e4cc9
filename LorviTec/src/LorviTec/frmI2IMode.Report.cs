/*
 * Builds the accuracy report and its image files, and refreshes the error charts and statistic
 * boxes beside the point grid. The shared point table _globalDataTable drives the work. plotCharts
 * draws from it and shows the statistics read back from _newPlot. createReport snapshots the map
 * around each point into a temp folder, can write georeferenced TIFF chips, splits the rows into
 * used and not-used tables and hands them, with the saved plots, to the report object. Map
 * extents, loaded image layers and the counters ucount, ncount and chipCount are form state that
 * these methods change as they go, so a report pass ends by zooming out, removing image layers and
 * redrawing the charts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MapWinGIS;
using LorviTec.Forms;
using System.Data;
using nameSpaceReport;
using System.IO;
using System.Threading;


namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
        #region Functions
        /// <summary>
        /// Redraws both plots and the statistic boxes for grid row intRow; a negative row changes
        /// nothing. The statistics shown are read from _newPlot right after the first circular
        /// draw. The circular plot is then drawn a second time with the threshold getThresholdValue
        /// derives. The vector plot uses _axMapExtents and _axMapScreenShot, which
        /// extentsMapScreenShot fills.
        /// </summary>
        private void plotCharts(int intRow)
        {
            validate validation = new validate();

            DataTable newDataTable = new DataTable();

            // Obtain Only the Point IDs where the "USE" flag == True
            copyDataTableUseFields(out newDataTable, intRow);

            // The filtered copy is only passed to the validation; the draw calls below take
            // _globalDataTable and the row index directly.
            if (intRow > -1)
            {
                bool blnValidityTest = validation.validateDataTable4Cols(ref newDataTable);
                if (blnValidityTest)
                {
                    double dblXmin = _shpFileExtents.xMin;
                    double dblYmin = _shpFileExtents.yMin;
                    double dblXmax = _shpFileExtents.xMax;
                    double dblYmax = _shpFileExtents.yMax;




                    // Both plots are cleared first so neither keeps the previous row's drawing
                    // while the new one is built.
                    _newPlot.ClearCircularPlot(ref picturebox_circularPlot);
                    _newPlot.ClearVectorPlot(ref pictureBox_vectorPlot);
                    _newPlot.DrawCircularPlot(ref picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);

                    // Every statistic is shown with two decimals; a CE90 radius of 3.456 displays
                    // as 3.46, and in CE90 mode that rounded text is what getThresholdValue parses
                    // as the threshold.
                    rms_x.Text = String.Format("{0:0.00}", _newPlot._RootErrorX);
                    rms_y.Text = String.Format("{0:0.00}", _newPlot._RootErrorY);
                    ratio.Text = String.Format("{0:0.00}", _newPlot._ratio);
                    ce90.Text = String.Format("{0:0.00}", _newPlot._radiusCE90);
                    ce95.Text = String.Format("{0:0.00}", _newPlot._radiusCE95);
                    txtBoxMinDeltaX.Text = String.Format("{0:0.00}", _newPlot._dblMinDeltaX);
                    txtBoxMaxDeltaX.Text = String.Format("{0:0.00}", _newPlot._dblMaxDeltaX);
                    txtBoxAvgDeltaX.Text = String.Format("{0:0.00}", _newPlot._dblMeanDeltaX);
                    txtBoxSkewDeltaX.Text = String.Format("{0:0.00}", _newPlot._dblSkewDeltaX);

                    txtBoxMinDeltaY.Text = String.Format("{0:0.00}", _newPlot._dblMinDeltaY);
                    txtBoxMaxDeltaY.Text = String.Format("{0:0.00}", _newPlot._dblMaxDeltaY);
                    txtBoxAvgDeltaY.Text = String.Format("{0:0.00}", _newPlot._dblMeanDeltaY);
                    txtBoxSkewDeltaY.Text = String.Format("{0:0.00}", _newPlot._dblSkewDeltaY);

                    // The observation count is an integer, so it is shown without formatting and
                    // right aligned like the numeric boxes.
                    txtBoxNumObservation.TextAlign = HorizontalAlignment.Right;
                    txtBoxNumObservation.Text = _newPlot._intObservations.ToString();

                    txtBoxBIAS.Text = String.Format("{0:0.00}", _newPlot._dblBIAS);

                    // Must run after the CE90 box is filled so that a CE90 threshold matches the
                    // current points; the circular plot is then redrawn with it.
                    getThresholdValue();
                    _newPlot.DrawCircularPlot(ref picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);

                    int intScalingFactor;
                    string strScalingFactor = ScalingFactor.Text.ToString();

                    // Accepted factors run from 1 to 10000 inclusive, for example "250" is used as
                    // is.
                    if (!String.IsNullOrEmpty(strScalingFactor) && Int32.TryParse(strScalingFactor, out intScalingFactor) && intScalingFactor > 0 && intScalingFactor <= 10000)
                    {
                        intScalingFactor = Convert.ToInt32(ScalingFactor.Text);
                        _newPlot.DrawVectorPlot(ref pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, intScalingFactor, _dblThreshold, _axMapScreenShot);
                    }
                    else
                    {
                        // Only a number above the range gets a message; empty, non-numeric, zero
                        // or negative text falls back to 200 without one. For example "20000"
                        // shows the message, "abc" or "0" does not, and both end with 200.
                        if (Int32.TryParse(strScalingFactor, out intScalingFactor))
                        {
                            if (intScalingFactor > 10000)
                            {
                                MessageBox.Show("Invalid Scaling factor. Maximum is 10000. Using default value = 200");

                            }
                        }

                        // The default is written back into the box so the shown factor matches the
                        // one drawn, and createReport later copies ScalingFactor.Text into the
                        // report.
                        intScalingFactor = 200;
                        ScalingFactor.Text = intScalingFactor.ToString();
                        _newPlot.DrawVectorPlot(ref pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, intScalingFactor, _dblThreshold, _axMapScreenShot);
                    }

                    // createReport refuses to run until this flag is set, so a report always
                    // follows at least one successful chart draw.
                    _blnChrtLoaded = true;

                    highLightRowsDataGrid(_dblThreshold, intRow);
                }

                // Runs for any non-negative row, even when validation failed and no chart was
                // drawn.
                updateDataGridView();
            }


        }

        /// <summary>
        /// Sets _dblThreshold from the user's threshold mode, compared case-insensitively through
        /// ToUpper. CE90 takes the value shown in the ce90 box, OTHER takes the stored
        /// ThresholdValue, and anything else gives Double.MaxValue. Example: mode "ce90" with the
        /// box showing 3.46 gives 3.46.
        /// </summary>
        private void getThresholdValue()
        {
            if (UserInformation.Threshold.ToUpper() == "CE90")
            {

                // TryParse already writes into _dblThreshold and Convert then sets the same value.
                // On success the CE90 figure is also stored in ThresholdValue, which is what the
                // OTHER mode reads afterwards.
                if (ce90.Text != "" && double.TryParse(ce90.Text, out _dblThreshold))
                {
                    _dblThreshold = Convert.ToDouble(ce90.Text);
                    UserInformation.ThresholdValue = _dblThreshold;
                }
                else
                {
                    // Double.MaxValue is the fallback when the box holds no number, for example
                    // before any chart has been drawn.
                    _dblThreshold = Double.MaxValue;
                }


            }
            else if (UserInformation.Threshold.ToUpper() == "OTHER")
            {
                // The stored value is used unchanged; no range check is made here.
                _dblThreshold = UserInformation.ThresholdValue;
            }
            else
            {
                // Any mode other than CE90 or OTHER also falls back to Double.MaxValue.
                _dblThreshold = Double.MaxValue;
            }
        }

        /// <summary>
        /// Copies the data table but only uses data points where the "USE" collumn is equal to true
        /// </summary>
        /// <returns></returns>
        private int copyDataTableUseFields(out DataTable newDataTable, int intHighlight)
        {
            // count holds the number of skipped rows seen so far, which lets the highlighted row
            // index be remapped into the filtered table. Example: USE flags T,F,T,F,T with
            // intHighlight 4 give count 2 when row 4 is reached, so 4 becomes 2, its position
            // among the kept rows 0,2,4.
            int count = 0;


            // This table is used specificaly for calculating the error statistics, so only the points whose
            // "USE" field is true are transfered.
            newDataTable = new DataTable();
            // initializeDataTable must define every column copied below, or the assignments throw.
            initializeDataTable(ref newDataTable);

            // Start a for loop to go through the source table (containing holds all points "USED" or "NOT USED")
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {



                // The direct cast requires USE to hold a boolean; a DBNull value throws
                // InvalidCastException.
                if ((bool)_globalDataTable.Rows[i]["USE"])
                {

                    System.Data.DataRow newDataRow = newDataTable.NewRow();
                    newDataRow["X1"] = _globalDataTable.Rows[i]["X1"];
                    newDataRow["Y1"] = _globalDataTable.Rows[i]["Y1"];
                    newDataRow["X2"] = _globalDataTable.Rows[i]["X2"];
                    newDataRow["Y2"] = _globalDataTable.Rows[i]["Y2"];
                    newDataRow["deltaX"] = _globalDataTable.Rows[i]["deltaX"];
                    newDataRow["deltaY"] = _globalDataTable.Rows[i]["deltaY"];
                    newDataRow["ID"] = _globalDataTable.Rows[i]["ID"];
                    newDataRow["USE"] = _globalDataTable.Rows[i]["USE"];

                    // After this subtraction intHighlight is at most i, so no later row can match
                    // it again.
                    if (intHighlight == i)
                        intHighlight -= count;

                    newDataTable.Rows.Add(newDataRow);
                }
                else
                {
                    // A highlighted row that is not used maps to -1, and an input of -1 never
                    // matches any i, so it stays -1.
                    count++;
                    if (intHighlight == i)
                        intHighlight = -1;
                }
            }
            // Returns the remapped index, or -1 when the highlighted row is not among the used
            // points.
            return intHighlight;
        }

        #region Callback Function - Gets called from ManualGPS
        /// <summary>
        /// Callback Function that gets called from ManualGPS. Called when "Add" button on ManualGPS is pressed.
        /// DataTable contains only Points that were added on ManualGPS, taken from ManualGPS display, but in format compatible with new of I2IMode
        /// </summary>
        /// <param name="dataTableManualGPS"></param>
        private void AddManualGPSCallbackFn(DataTable dataTableManualGPS)
        {
            // Only ID, X1, Y1, USE and Reason are copied; the other columns of the new rows keep
            // their defaults until filled elsewhere.
            foreach (DataRow row in dataTableManualGPS.Rows)
            {
                DataRow newDataRow = _globalDataTable.NewRow();
                newDataRow["ID"] = row["ID"];
                newDataRow["X1"] = row["X1"];
                newDataRow["Y1"] = row["Y1"];
                newDataRow["USE"] = row["USE"];
                newDataRow["Reason"] = row["Reason"];

                _globalDataTable.Rows.Add(newDataRow);

                //to synchronize the paths dataTable


                if (StaticReportOptions.dtPaths != null)
                {
                    // A blank paths row is added for each new point so that dtPaths keeps one row
                    // per point; savePhotosSketchesLocationsForReport pairs the two tables by row
                    // position.
                    DataRow newRow = StaticReportOptions.dtPaths.NewRow();

                    StaticReportOptions.dtPaths.Rows.Add(newRow);
                }



            }

            clsExtentsCheck extCheck = new clsExtentsCheck();
            // The sort works on a copy, and its result is copied again into a new _globalDataTable
            // object, so the grid has to be rebound to it on the next line.
            _globalDataTable = extCheck.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();

            dataGridView1.DataSource = _globalDataTable;
            // The shared complete table gets its own copy, so later edits to _globalDataTable do
            // not reach it.
            staticCompleteDataTableWithPaths.CompleteDataTable = null;
            staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

            dataGridView1.Refresh();

            updateDataGridView();
        }
        #endregion Callback Function






        #endregion Functions

        #region Events

        #region Event - projectToolStripMenuItem.Click
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion Event - projectToolStripMenuItem.Click

        private void btnReport_Click(object sender, EventArgs e)
        {
            createReport();
        }
        #region Event - "Generate Report" Button Clicked
        /// <summary>
        /// Builds the report. Nothing happens unless a chart has been drawn and either a project or
        /// a shapefile is loaded. The steps run in this order: validate the used points, commit the
        /// table, ask for options, save every map image and chip, snapshot the overview map and
        /// plots, fill the report tables, write the report, then redraw the charts.
        /// </summary>
        private void createReport()
        {
            bool blnCreateReportOptions = false;
            validate validateReportButton = new validate();
            DataTable dataTable;
            string currentTempPath = _strApplicationTempPath + "\\";

            if ((_blnProjectLoaded && _blnChrtLoaded) || (_blnShpFileLoaded && _blnChrtLoaded))
            {
                // When _globalDataTable is null the option flag stays false, so the user is asked
                // to load a project instead.
                if (_globalDataTable != null)
                {
                    // Needs a current grid cell; its row index is passed, but only the filtered
                    // table is used here.
                    copyDataTableUseFields(out dataTable, dataGridView1.CurrentCell.RowIndex);

                    blnCreateReportOptions = validateReportButton.validateDataTable4Cols(ref dataTable);
                    // With no point marked USE the report stops here with a message, before any
                    // file is written.
                    if (dataTable.Rows.Count == 0)
                    {
                        blnCreateReportOptions = false; //Hack to  avoid General problems when no given Points selected

                        MessageBox.Show("No Point Selected. Please select atleast one point before creating report.");

                        return;
                    }
                }
                if (blnCreateReportOptions)
                {
                    // The selection handler is detached while the changes are committed so that it
                    // does not run during the commit.
                    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                    _globalDataTable.AcceptChanges();

                    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                    // Opens the modal options dialog; a false result ends the method without
                    // writing anything.
                    bool blnReportOptionsUnChanged = Customize_Report();
                    Refresh();
                    if (blnReportOptionsUnChanged)
                    {
                        clsFileHandler newFileHandler = new clsFileHandler();

                        string strReportPath = StaticReportOptions.saveReportPath;

                        // The chip folder sits beside the report and is named after it: a report
                        // file named proj gives a folder proj_iChips.
                        string iChipDirectory = Path.GetFileNameWithoutExtension(strReportPath) + "_iChips";
                        string iChipFullDirectory = Path.GetDirectoryName(strReportPath) + @"\" + iChipDirectory;
                        bool userRes = true;


                        if (StaticReportOptions.blnCreateImageChips == true)
                        {

                            // The chip folder is created only when the report's own folder already
                            // exists.
                            if (!Directory.Exists(iChipFullDirectory))
                            {
                                if (Directory.Exists(Path.GetDirectoryName(strReportPath)))
                                {
                                    DirectoryInfo iChipDirectoryInfo = new DirectoryInfo(Path.GetDirectoryName(strReportPath));

                                    iChipDirectoryInfo.CreateSubdirectory(iChipDirectory);


                                }
                            }
                            else
                            {
                                // Answering No restarts createReport from the top, so the options
                                // dialog opens again; the nested call runs its own full pass and
                                // this call then skips generation because userRes is false.
                                DialogResult dialogResult = MessageBox.Show("Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dialogResult == DialogResult.No)
                                {
                                    userRes = false;

                                    createReport();
                                }
                                else
                                {
                                    userRes = true;
                                }
                            }



                        }

                        if (userRes)
                        {
                            // The counters are reset so that each report's temp images are
                            // numbered from u0 and ntu0 again.
                            ucount = 0;
                            ncount = 0;
                            chipCount = 0;


                            if (!Directory.Exists(currentTempPath))
                            {
                                Directory.CreateDirectory(currentTempPath);
                            }

                            string picturebox_circularPath = currentTempPath + "picturebox_circular.bmp";
                            string picturebox_vectorPath = currentTempPath + "picturebox_vector.bmp";
                            string axMap2Path = currentTempPath + "axMap2.bmp";

                            //get all the images without using grid
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {

                                // Every row gets a map image in the temp folder, numbered
                                // separately for used and not-used rows. USE flags T,F,T give u0,
                                // ntu0, u1.
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                {
                                    usedSaveMapImage(i, currentTempPath);
                                }
                                else if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == false)
                                {

                                    notusedSaveMapImage(i, currentTempPath); //saves the not used map image
                                }
                                else
                                {
                                    MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");
                                    return;
                                }

                                // The default chip format names files by shape ID and point ID,
                                // the alternative by point ID alone; _strID is set to the project
                                // name before either call.
                                if (StaticReportOptions.blnCreateImageChips == true)
                                {
                                    if (StaticReportOptions.blnICHIPSDefaultFormat == true)
                                    {
                                        _strID = UserInformation.ProjectName;
                                        saveImageChips(i, iChipFullDirectory);
                                    }
                                    else if (StaticReportOptions.blnICHIPSAltFormat == true)
                                    {
                                        _strID = UserInformation.ProjectName;
                                        saveImageChips(i, iChipFullDirectory, true);
                                    }

                                    // After each chip, all .bmp files in the chip folder are
                                    // deleted, leaving the .tif and .tfw files. This works because
                                    // saveImageChips disposes its System.Drawing image first,
                                    // which releases the lock Image.FromFile holds on the bitmap.
                                    if (Directory.Exists(iChipFullDirectory))
                                    {
                                        string[] dirs = Directory.GetFiles(iChipFullDirectory, "*.bmp");
                                        foreach (string file in dirs)
                                        {
                                            File.Delete(file);
                                        }
                                    }



                                }

                            }

                            // The per-point snapshots leave the map zoomed on the last point with
                            // imagery loaded, so the map is reset before the overview snapshot.
                            axMap1.ZoomToMaxExtents();

                            if (_intImgLayerHandle > -1)
                                axMap1.RemoveLayer(_intImgLayerHandle);
                            RemoveNeighbourLayer();
                            axMap1.Refresh();
                            MapWinGIS.Image mapImage = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
                            bool blnMapScreenshot = mapImage.Save(axMap2Path);
                            // The two chart images are saved as they stand, i.e. as drawn for the
                            // current row before the report started.
                            picturebox_circularPlot.Image.Save(picturebox_circularPath);
                            pictureBox_vectorPlot.Image.Save(picturebox_vectorPath);

                            AAreport report = new AAreport();
                            // getError receives the form itself.
                            report._dblErrorData = report.getError(this);

                            // Both report tables share the same columns; only the not-used table
                            // adds Reason.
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

                            //add rows
                            DataRow drUsed = null;
                            DataRow drNotUsed = null;
                            int usedCount = 0;
                            int notUsedCount = 0;

                            // ImportRow appends a copy of the row's values for the columns whose
                            // names match. usedCount and notUsedCount track the index of the row
                            // just appended, so USE and Reason are written onto that copy.
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                {
                                    drUsed = _globalDataTable.Rows[i];
                                    report._dataTableUsed.ImportRow(drUsed);

                                    report._dataTableUsed.Rows[usedCount]["USE"] = true;
                                    usedCount++;
                                }
                                else if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == false)
                                {
                                    drNotUsed = _globalDataTable.Rows[i];
                                    report._dataTableNotUsed.ImportRow(drNotUsed);

                                    report._dataTableNotUsed.Rows[notUsedCount]["USE"] = false;
                                    report._dataTableNotUsed.Rows[notUsedCount]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                    notUsedCount++;
                                }
                                else
                                {
                                    MessageBox.Show("Error!: Unknown DataRow", "ERROR!");
                                }

                            }



                            // Committing leaves the imported rows in the Unchanged state before
                            // the report reads them.
                            report._dataTableUsed.AcceptChanges();

                            report._dataTableNotUsed.AcceptChanges();

                            // The report gets a reference to the live table, not a copy.
                            report._dataTableGlobal = _globalDataTable;

                            report._strScaleFactor = ScalingFactor.Text;
                            report._dblThresh = _dblThreshold;

                            clsConsistencyCheck consistencyCheck;
                            // The consistency check is built from the index shapefile, image
                            // folder and image type; the file list it returns supplies the project
                            // image information below.
                            consistencyCheck = new clsConsistencyCheck(_strSHPFileName, _strImageFolder, _strImgType);
                            if (consistencyCheck.checkConsistancy(_strFieldID, false))
                            {
                                consistencyCheck.getFileListInIndexShp(_strFieldID);
                            }

                            ProjectInformation projInfo = new ProjectInformation();
                            projInfo.Images = consistencyCheck.getFileListInIndexShp(_strFieldID);
                            projInfo.Images_Exist = consistencyCheck.Imgs_Exist;
                            report._strImageFold_Path = _strImageFolders;
                            report._strIndexPath = _strSHPFileName;
                            report._strPolyID = _strFieldID;

                            // The polygon count and the number of matching images existing on disk
                            // go into the report header figures.
                            report._intNumPoly = projInfo.No_of_Polys;
                            report._intNumMatchIMG = projInfo.Images_Exist.Count;
                            _projInfo = projInfo;

                            // Writes the report to strReportPath, giving it the temp folder
                            // holding the map images and plots saved above.
                            report.createReport(currentTempPath, strReportPath);


                            // Runs after the report is written, copying photo paths back into the
                            // global table.
                            savePhotosSketchesLocationsForReport();

                            // Redraws the charts for the current row, since the snapshots above
                            // moved the map.
                            plotCharts(dataGridView1.CurrentCellAddress.Y);

                            // Cleared after each report.
                            StaticReportOptions.saveReportPath = null;
                        }
                    }
                    else { return; } //Customize_Report Returned False - User want to cancel report
                }
                else
                {
                    // Reached when validation failed or no data table exists.
                    MessageBox.Show("Please load a project or calculate statistical data first.", "LorviTec");
                }
            }
        }

        #endregion Event - "Generate Report" Button Clicked

        #region Methods - Save Image Chips
        /// <summary>
        /// Writes one image chip for a row. It loads the image under the point, zooms the map to a
        /// fixed pixel window around it and snapshots it as a .bmp. It then writes a .tif copy and
        /// a .tfw world file with the same base name. strTempShapeID, read after the image load,
        /// chooses the name: empty gives OUT OF BOUNDS_&lt;ID&gt;.bmp, otherwise
        /// &lt;shape&gt;_&lt;ID&gt;.bmp.
        /// </summary>
        private bool saveImageChips(int rowCount, string strPath)
        {
            bool blnImgSaved = false;
            bool blnloadImage = false;
            double dblCenterX, dblCenterY;

            DataRow drPointRow = _globalDataTable.Rows[rowCount];

            dblCenterX = Convert.ToDouble(drPointRow["X1"]);
            dblCenterY = Convert.ToDouble(drPointRow["Y1"]);



            blnloadImage = loadImageContainingPoint(dblCenterX, dblCenterY);

            int pixelDistance = GetSavedPixels();
            // Save Map for Point
            MapWinGIS.Image mapImageforPoint = new MapWinGIS.Image();

            string ImagePath = "";
            if (strTempShapeID == "")
            {
                ImagePath = strPath + "\\OUT OF BOUNDS_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }
            else
            {
                ImagePath = strPath + "\\" + strTempShapeID + "_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }

            AAMapUtilities newMapUtilities = new AAMapUtilities();
            axMap1.Refresh();
            axMap1.Redraw();
            // Zero or negative _imgdx or _imgdy are raised to 1 before being passed to
            // getPixelExtents.
            if (_imgdx <= 0)
                _imgdx = 1;
            if (_imgdy <= 0)
                _imgdy = 1;
            axMap1.Extents = newMapUtilities.getPixelExtents(dblCenterX, dblCenterY, pixelDistance, _imgdx, _imgdy);

            mapImageforPoint = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnImgSaved = mapImageforPoint.Save(ImagePath);
            string tifFilename = System.IO.Path.ChangeExtension(ImagePath, ".tif");
            // The bitmap just saved is reopened only to re-encode it as TIFF under the same base
            // name.
            System.Drawing.Image newImage = System.Drawing.Image.FromFile(ImagePath);
            newImage.Save(tifFilename, System.Drawing.Imaging.ImageFormat.Tiff);

            axMap1.Refresh();
            // The extents are read after the refresh, so the world file describes the area
            // actually captured.
            Extents mapImgExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(ImagePath, mapImgExtents);

            mapImageforPoint.Close();

            // Disposing releases the file lock, which createReport needs in order to delete the
            // .bmp files afterwards.
            newImage.Dispose();

            chipCount++;

            // Reset after every chip so that a later chip does not reuse this shape ID.
            strTempShapeID = "";

            // The circles for the grid's current row are redrawn after the chip's snapshot.
            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnImgSaved;
        }


        /// <summary>
        /// Same steps as the default chip, but the file is named by point ID alone; blnValue only
        /// selects this overload. Two rows with the same ID write to the same file, so the later
        /// chip replaces the earlier one.
        /// </summary>
        private bool saveImageChips(int rowCount, string strPath, bool blnValue)
        {
            bool blnImgSaved = false;
            bool blnloadImage = false;
            double dblCenterX, dblCenterY;

            DataRow drPointRow = _globalDataTable.Rows[rowCount];

            dblCenterX = Convert.ToDouble(drPointRow["X1"]);
            dblCenterY = Convert.ToDouble(drPointRow["Y1"]);



            blnloadImage = loadImageContainingPoint(dblCenterX, dblCenterY);

            int pixelDistance = GetSavedPixels();
            // Save Map for Point
            MapWinGIS.Image mapImageforPoint = new MapWinGIS.Image();

            string ImagePath = strPath + "\\" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            AAMapUtilities newMapUtilities = new AAMapUtilities();
            axMap1.Refresh();
            axMap1.Redraw();
            if (_imgdx <= 0)
                _imgdx = 1;
            if (_imgdy <= 0)
                _imgdy = 1;
            axMap1.Extents = newMapUtilities.getPixelExtents(dblCenterX, dblCenterY, pixelDistance, _imgdx, _imgdy);

            mapImageforPoint = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnImgSaved = mapImageforPoint.Save(ImagePath);

            string tifFilename = System.IO.Path.ChangeExtension(ImagePath, ".tif");
            System.Drawing.Image newImage = System.Drawing.Image.FromFile(ImagePath);
            newImage.Save(tifFilename, System.Drawing.Imaging.ImageFormat.Tiff);

            axMap1.Refresh();
            Extents mapImgExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(ImagePath, mapImgExtents);

            mapImageforPoint.Close();

            newImage.Dispose();

            chipCount++;

            strTempShapeID = "";

            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnImgSaved;
        }


        /// <summary>
        /// Writes an ESRI world file next to filename. It holds six lines: pixel width, two zero
        /// rotation terms, negative pixel height, and the centre of the upper-left pixel. Example:
        /// x from 1000 to 1200 and y from 500 to 700 over a 400 by 400 image give 0.5, 0.000,
        /// 0.000, -0.5, 1000.25, 699.75.
        /// </summary>
        public void createTIFWorldFile(string filename, Extents imgExtents)
        {



            // The .tfw shares the image's base name, so it pairs with the .tif written beside the
            // .bmp.
            string tfwFilename = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".tfw";

            FileInfo tfwFile = new FileInfo(tfwFilename);

            StreamWriter sw = tfwFile.CreateText();



            // The bitmap is opened only to read its pixel size and is released by the using block.
            using (System.Drawing.Bitmap tempbm = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile(filename))
            {
                int height = tempbm.Height;
                int width = tempbm.Width;


                double lineX = (imgExtents.xMax - imgExtents.xMin) / width; //cell size
                // The y size is negative because rows run downward from the top edge.
                double lineY = -1.0 * ((imgExtents.yMax - imgExtents.yMin) / height);

                //Move x origin to the center of the cell, similarly y origin
                double originX = imgExtents.xMin + 0.5 * lineX;
                // Adding half of the negative lineY moves down from yMax to the centre of the
                // first row.
                double originY = imgExtents.yMax + 0.5 * lineY;

                // Invariant culture keeps a decimal point in the file whatever the user's locale.
                sw.WriteLine(lineX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine("0.000");
                sw.WriteLine("0.000");
                sw.WriteLine(lineY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine(originX.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.WriteLine(originY.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sw.Close();

            }







        }

        /// <summary>
        /// When associated images are on, copies each row's defaultReportPhoto from dtPaths into
        /// _globalDataTable by position. _globalDataTable must have at least as many rows as
        /// dtPaths, and the rows must be in the same order.
        /// </summary>
        private void savePhotosSketchesLocationsForReport()
        {
            if (StaticReportOptions.blnAssociatedImages)
            {
                if (StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto") && StaticReportOptions.dtPaths.Rows.Count > 0)
                {
                    for (int i = 0; i < StaticReportOptions.dtPaths.Rows.Count; i++)
                    {
                        _globalDataTable.Rows[i]["defaultReportPhoto"] = StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"];
                    }
                }

            }
        }

        #endregion Methods - Save Image Chips


        /// <summary>
        /// Returns true only when the options dialog reports blnEnd after closing; any other way of
        /// closing returns false.
        /// </summary>
        private bool Customize_Report()
        {
            bool options = false;

            Forms.frmReportCustomize customizeReport = new Forms.frmReportCustomize();
            customizeReport.ShowDialog();

            if (customizeReport.blnEnd)
            {
                options = true;
            }

            return options;
        }

        /// <summary>
        /// Reads the whole file into memory. Convert.ToInt32 throws OverflowException for a file
        /// longer than Int32.MaxValue bytes.
        /// </summary>
        private byte[] GetImageData(string fileName)
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader binaryReader = new BinaryReader(fileStream))
            {
                return binaryReader.ReadBytes(Convert.ToInt32(binaryReader.BaseStream.Length));
            }
        }

        /// <summary>
        /// Builds the names grid_0 to grid_4 and shows each in its own message box, five boxes in
        /// all.
        /// </summary>
        public void getColumnLocation()
        {
            for (int i = 0; i <= 4; i++)
            {
                string[] strParts = new string[] { "grid_", i.ToString() };
                string strSeparator = "";
                string strColumnName = String.Join(strSeparator, strParts, 0, 2);
                MessageBox.Show(strColumnName);
            }
        }

        /// <summary>
        /// Returns 22 statistics in a fixed order, so readers index by position: 0–3 are the min
        /// and max of deltaX and deltaY, 9 and 10 are CE90 and CE95, 14 is the observation count as
        /// a double, and 15–21 are the extra RMSE, deviation and NSSDA figures. Reordering breaks
        /// every reader.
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
                double dblRootErrorX = _newPlot._RootErrorX;
                double dblRootErrorY = _newPlot._RootErrorY;
                double dblRatio = _newPlot._ratio;
                double dblCE90 = _newPlot._radiusCE90;
                double dblCE95 = _newPlot._radiusCE95;
                double dblSkewDeltaX = _newPlot._dblSkewDeltaX;
                double dblSkewDeltaY = _newPlot._dblSkewDeltaY;
                double dblBIAS = _newPlot._dblBIAS;
                double dblObservations = _newPlot._intObservations;
                double[] errorData = new double[] { dblMinDeltaX, dblMinDeltaY, dblMaxDeltaX, dblMaxDeltaY, dblMeanDeltaX, dblMeanDeltaY, dblRootErrorX, dblRootErrorY, dblRatio, dblCE90, dblCE95, dblSkewDeltaX, dblSkewDeltaY, dblBIAS, dblObservations,
                    _newPlot._dblRMSER, _newPlot._dblSDX, _newPlot._dblSDY, _newPlot._dblSdRmseH, _newPlot._dblSdH, _newPlot._dblConfidenceInterval, _newPlot._dblNSSDA95 };
                return errorData;
            }
        }

        /// <summary>
        /// Saves the map image for a used point into the temp folder. It zooms to a pixel window
        /// around the point, then loads either one image or a 3x3 block, snapshots the map and
        /// numbers the file by ucount.
        /// </summary>
        private bool usedSaveMapImage(int rowCount, string strPath)
        {
            bool blnMapImageSaved = false;
            bool blnloadImage = false;
            double dblCenterX, dblCenterY;

            DataRow drPointRow = _globalDataTable.Rows[rowCount];

            dblCenterX = Convert.ToDouble(drPointRow["X1"]);
            dblCenterY = Convert.ToDouble(drPointRow["Y1"]);

            int pixelDistance = GetSavedPixels();

            // Save Map for Point
            MapWinGIS.Image mapImageforPoint = new MapWinGIS.Image();

            // strPath already ends in a separator, so files come out as u0.bmp, u1.bmp and so on.
            string paintingPath = strPath + "u" + ucount + ".bmp";

            AAMapUtilities newMapUtilities = new AAMapUtilities();
            this.axMap1.Refresh();
            axMap1.Redraw();
            if (_imgdx <= 0)
                _imgdx = 1;
            if (_imgdy <= 0)
                _imgdy = 1;
            axMap1.Extents = newMapUtilities.getPixelExtents(dblCenterX, dblCenterY, pixelDistance, _imgdx, _imgdy);

            // The single or 3x3 choice is based on the extents set just above, so the zoom must
            // come first.
            bool blnSingle = _zooming.checkLoadSingleOR3x3(dblCenterX, dblCenterY, _strFieldID, _SHPfile, axMap1.Extents as Extents);
            if (blnSingle)
            {
                blnloadImage = loadImageContainingPoint(dblCenterX, dblCenterY);
            }
            else
            {
                blnloadImage = load3x3ImagesContainingPoint(dblCenterX, dblCenterY);
            }

            mapImageforPoint = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnMapImageSaved = mapImageforPoint.Save(paintingPath);
            mapImageforPoint.Close();

            // A 3x3 load is removed after the snapshot so that the next point starts without those
            // layers.
            if (!blnSingle)
            {
                clearImage3x3();
            }

            ucount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnMapImageSaved;
        }

        /// <summary>
        /// Same steps as usedSaveMapImage for a not-used point, numbered by ncount as ntu0.bmp,
        /// ntu1.bmp and so on.
        /// </summary>
        private bool notusedSaveMapImage(int rowCount, string strPath)
        {
            bool blnMapImageSaved = false;
            bool blnloadImage = false;
            double dblCenterX, dblCenterY;

            DataRow drPointRow = _globalDataTable.Rows[rowCount];

            dblCenterX = Convert.ToDouble(drPointRow["X1"]);
            dblCenterY = Convert.ToDouble(drPointRow["Y1"]);

            int pixelDistance = GetSavedPixels();

            // Save Map for Point
            MapWinGIS.Image mapImageforPoint = new MapWinGIS.Image();

            string paintingPath = strPath + "\\ntu" + ncount + ".bmp";
            AAMapUtilities newMapUtilities = new AAMapUtilities();
            this.axMap1.Refresh();
            axMap1.Redraw();
            if (_imgdx <= 0)
                _imgdx = 1;
            if (_imgdy <= 0)
                _imgdy = 1;
            axMap1.Extents = newMapUtilities.getPixelExtents(dblCenterX, dblCenterY, pixelDistance, _imgdx, _imgdy);

            bool blnSingle = _zooming.checkLoadSingleOR3x3(dblCenterX, dblCenterY, _strFieldID, _SHPfile, axMap1.Extents as Extents);
            if (blnSingle)
            {
                blnloadImage = loadImageContainingPoint(dblCenterX, dblCenterY);
            }
            else
            {
                blnloadImage = load3x3ImagesContainingPoint(dblCenterX, dblCenterY);
            }

            mapImageforPoint = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnMapImageSaved = mapImageforPoint.Save(paintingPath);
            mapImageforPoint.Close();

            if (!blnSingle)
                clearImage3x3();

            ncount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnMapImageSaved;
        }

        /// <summary>
        /// Steps through every row, zooming to its pixel window and loading its image, then returns
        /// to full extents; it returns true in every case.
        /// </summary>
        private bool reviewSelectionPoints()
        {
            double dblCenterX, dblCenterY;
            bool blnLoadImage = false;
            DataRow drPointRow;

            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                drPointRow = _globalDataTable.Rows[i];

                dblCenterX = Convert.ToDouble(drPointRow["X1"]);
                dblCenterY = Convert.ToDouble(drPointRow["Y1"]);

                axMap1.Refresh();
                axMap1.Redraw();
                int pixelDistance = GetSavedPixels();
                AAMapUtilities newMapUtilities = new AAMapUtilities();
                Extents zoomExtent = newMapUtilities.getPixelExtents(dblCenterX, dblCenterY, pixelDistance, _imgdx, _imgdy);
                axMap1.Extents = zoomExtent;
                blnLoadImage = loadImageContainingPoint(dblCenterX, dblCenterY);
                axMap1.Refresh();
                // The pause blocks the UI thread; ten rows take at least five seconds in total.
                Thread.Sleep(500);
            }
            axMap1.ZoomToMaxExtents();

            return true;
        }

        /// <summary>
        /// Prepares the temp folder and saves a snapshot of the fully zoomed-out map. The extents
        /// and file path stored here are what plotCharts passes to DrawVectorPlot.
        /// </summary>
        private void extentsMapScreenShot()
        {
            bool blnMapScreenshot = false;

            //create temp folder if not exist in local appdata
            if (!Directory.Exists(_strApplicationTempPath))
            {
                // A missing folder is created under the user's application data path, using the
                // last segment of _strApplicationTempPath as its name.
                DirectoryInfo di = new DirectoryInfo(Application.UserAppDataPath + "\\AA_Workspace\\");
                di.CreateSubdirectory(Path.GetFileName(_strApplicationTempPath));
            }
            else if (Directory.Exists(_strApplicationTempPath))
            {
                //prepare the directory for and previous file of the same type
                string[] dirs = Directory.GetFiles(_strApplicationTempPath, "*.bmp");
                // Deleting old bitmaps also removes the u/ntu images of earlier reports, since
                // createReport uses the same folder.
                foreach (string file in dirs)
                {
                    File.Delete(file);
                }
            }
            axMap1.ZoomToMaxVisibleExtents();
            this._axMapExtents = (Extents)axMap1.Extents;
            _axMapScreenShot = _strApplicationTempPath + "\\VectorPlot.bmp";

            // Merge all the Image Layers together and save as a .bmp in the applications appdata folder
            MapWinGIS.Image mapImage = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnMapScreenshot = mapImage.Save(_axMapScreenShot);

        }

        /// <summary>
        /// Removes neighbouring imagery, including the layer tracked by _intImgNeighbourLayer,
        /// before switching to image browsing.
        /// </summary>
        private void BtnBrowseImage_Click(object sender, EventArgs e)
        {
            RemoveNeighbourLayer();
            if (_blnImgNeighbourLayer)
            {
                axMap1.RemoveLayer(_intImgNeighbourLayer);
                axMap1.Refresh();
                _blnImgNeighbourLayer = false;
            }
            changeToModeClear();
            btnBrowseImage_Selected();
            _blnDataGridRow = false;
        }

        private void btnClearImage_Click(object sender, EventArgs e)
        {
            clearImage();
            changeToModeClear();
        }

        /// <summary>
        /// Removes the loaded image layer only when closing the image succeeds. The handle is reset
        /// to -1, the value createReport checks before removing the layer.
        /// </summary>
        private void clearImage()
        {
            if (_blnImageLoaded)
            {
                bool blnImgCleared;
                blnImgCleared = _IMG.Close();

                if (blnImgCleared)
                {
                    axMap1.RemoveLayer(_intImgLayerHandle);
                    _intImgLayerHandle = -1;
                    axMap1.Refresh();
                    axMap1.Redraw();
                    _blnImageLoaded = false;
                }
            }
            RemoveNeighbourLayer();
            BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Loads the tile for the current point and marks the zoom button tan to show an image is
        /// loaded.
        /// </summary>
        private void BtnZoomImage_Click(object sender, EventArgs e)
        {
            _BlnZoomImage = true;
            int intCurrResult;

            validate newValidate = new validate();
            bool blnValidResult = true;

            if (blnValidResult)
            {
                intCurrResult = setXYCurrent();

                if (intCurrResult != -1) //-1 = Error 0 = fail; 1 = success
                {
                    viewZoomTile();

                    //Change the color of button to indicate when image is loaded

                    BtnZoomImage.BackColor = System.Drawing.Color.Tan;
                    _blnImageLoaded = true;
                    _blnSvContextExtent = false;
                    _BlnScrollLayer = false;

                }
            }

            changeToModeSelectPoint();

        }

        /// <summary>
        /// Zooms to the current point once the X/Y columns validate. A zero slider value first
        /// loads the tile; otherwise the slider's current value sets the scale directly.
        /// </summary>
        private void BtnZoomPoint_Click(object sender, EventArgs e)
        {
            int intCurrResult;

            validate newValidate = new validate();
            bool blnValidResult = newValidate.validateDataTable2Cols(ref _globalDataTable);

            if (blnValidResult)
            {
                intCurrResult = setXYCurrent();

                if (intCurrResult != -1) //-1 = Error 0 = fail; 1 = success
                {
                    if (_SlideBarValue != 0)
                    {
                        _SlideBarValue = BtnSlideBar.Value;
                        zoomToPointTrackBar();

                    }
                    else
                    {
                        viewZoomTile();
                        zoomToPointTrackBar();

                    }
                    BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                    _blnImageLoaded = true;
                    _blnBrowseImage = false;
                    _BlnScrollLayer = false;
                    _BlnZoomImage = false;
                }
            }
            else if (!_blnGRPLoaded)
            {
                // The message depends on whether the reference points are loaded at all or only
                // incomplete.
                System.Windows.Forms.MessageBox.Show("Please load Reference Survey Locations First");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Reference Survey Locations is not complete");

            }

            changeToModeSelectPoint();
        }

        /// <summary>
        /// Rescales the map around the current row's X1 and Y1 whenever the slider moves.
        /// </summary>
        private void BtnSlideBar_ValueChanged(object sender, EventArgs e)
        {
            _SlideBarValue = BtnSlideBar.Value;
            if (_globalDataTable.Rows.Count > 0)
            {
                double xVal, yVal;
                // The grid's row index is used directly on _globalDataTable, so grid order must
                // match table order. X1 and Y1 must hold doubles, and txtCurrentScale must hold a
                // number, or the casts throw.
                xVal = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["X1"];
                yVal = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["Y1"];
                mapUtils.setScaleAccordingToTrackBar(ref axMap1, xVal, yVal, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, _SlideBarValue, ref txtCurrentScale);


            }

        }

        #endregion Events





    }
}
