/*
 * Produces a survey report from the points in _globalDataTable, and also loads point CSVs and
 * manages a running planning trail. For the report, each point marked USE gets a map snapshot, an
 * optional georeferenced chip (a BMP converted to a TIFF with a .tfw world file) and an overview
 * snapshot of the whole map; the rows are then split into used and not-used tables for
 * rptSurveyReport. The planning trail is a working text file at _strDefaultPlanningFilePath:
 * writeToFile appends a line for each view, loadPlanningFile replaces the file with the contents
 * of a loaded file, savePlanningFile copies it out, and btnNew_Click deletes it. The methods share
 * state: axMap1's current extents, which each snapshot takes as its frame, and the counters ucount
 * and chunkCount. Bulk changes to the table are made with dataGridView1_SelectionChanged detached,
 * so the grid does not redraw in the middle of an update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LorviTec.Classes;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : Form
    {
        #region "Create Combined Report from Image Chips and Ground Control Item"

        /// <summary>
        /// Runs only when the table has rows, Customize_Report returns true and the save dialog
        /// returns a file name, so a null name from cancelling the dialog ends the run quietly.
        /// </summary>
        private void createReport()
        {
            // Resets the snapshot counters so that used-point snapshots are numbered again from
            // u0.bmp in the application folder for each report.
            ucount = 0;
            ncount = 0;
            chunkCount = 0;
            if (_globalDataTable.Rows.Count > 0)
            {
                string strPathControls = _strApplicationPath;
                validate validate = new validate();
                strPathControls = strPathControls + "\\";
                // DataTable.Copy copies both structure and data, so the static holder keeps the
                // table as it was at the start of this report, even if _globalDataTable changes
                // later.
                staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                bool blnOptionsCustomized = Customize_Report();
                if (blnOptionsCustomized)
                {
                    var fileHandler = new clsFileHandler();
                    var filename = fileHandler.saveReportFileDialog();
                    if (filename != null)
                    {
                        if (StaticReportOptions.blnTurnAncillaryShapesOff)
                        {
                            clearAncillaryLayers();
                        }
                        // The chip folder sits beside the report file and is named after it; for
                        // example, a report chosen as D:\Reports\Site1.xyz gives the folder
                        // D:\Reports\Site1_iChips.
                        string strFilenameDirectory = Path.GetFileNameWithoutExtension(filename) + "_iChips";
                        string strPathToIChips = Path.GetDirectoryName(filename) + "\\" + strFilenameDirectory;
                        bool blnCreateIChipReport = true;

                        if (StaticReportOptions.blnCreateImageChips)
                        {
                            // The folder is created only when the report's parent directory
                            // exists; otherwise no folder is made here.
                            if (Directory.Exists(strPathToIChips) == false)
                            {
                                if (Directory.Exists(Path.GetDirectoryName(filename)))
                                {
                                    DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(filename));
                                    dir.CreateSubdirectory(strFilenameDirectory);
                                }
                            }
                            else
                            {
                                // Answering No starts createReport again from the top, which
                                // reopens the options and save dialogs; this call then skips
                                // building the report.
                                DialogResult dialogResult = MessageBox.Show("Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory",
                                                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dialogResult == DialogResult.No)
                                {
                                    blnCreateIChipReport = false;
                                    createReport();
                                }
                                else
                                {
                                    blnCreateIChipReport = true;
                                }
                            }
                        }

                        if (blnCreateIChipReport)
                        {
                            //Supress Selection change since when Creating the Report lots of program flips take place
                            dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
                            // Commits pending edits, such as comment text and USE toggles, before
                            // the rows are read below.
                            _globalDataTable.AcceptChanges();
                            dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);

                            //Map Image
                            string strMapImagePath = strPathControls + "axMap2.bmp";

                            // If shape labels are hidden globally, this remembers that fact and
                            // shows the labels for the snapshots, unless the report options ask
                            // for labels off; the hidden state is restored after the image loop.
                            bool blnStaticTurnLabelsOff = false;
                            if (clsStaticOptionsForShapes.spLabelVisible == false)
                            {
                                blnStaticTurnLabelsOff = true;
                                if (StaticReportOptions.blnTurnLabelsOff == false)
                                {
                                    clsStaticOptionsForShapes.spLabelVisible = true;
                                }
                                drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);
                            }
                            else
                                drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);

                            #region "Images"

                            // Every row marked USE gets a snapshot at its X1/Y1 point, written as
                            // u{ucount}.bmp into the application folder; rows not marked USE get
                            // none.
                            for (int j = 0; j < _globalDataTable.Rows.Count; j++)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[j]["USE"]) == true)
                                {
                                    usedSaveMapImage(j, strPathControls);
                                }
                                else if (Convert.ToBoolean(_globalDataTable.Rows[j]["USE"]) == false)
                                {
                                    //do nothing
                                }
                                else
                                    System.Windows.Forms.MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");

                                //Image Chips
                                if (StaticReportOptions.blnCreateImageChips)
                                {
                                    // Chips are made only for used rows. The default format names
                                    // a chip after the loaded image plus the row's ID; the
                                    // alternative format uses the ID alone. If neither format flag
                                    // is set, no chip is written.
                                    if (Convert.ToBoolean(_globalDataTable.Rows[j]["USE"]) == true)
                                    {
                                        if (StaticReportOptions.blnICHIPSDefaultFormat)
                                        {
                                            saveImageChips(j, strPathToIChips);
                                        }
                                        else if (StaticReportOptions.blnICHIPSAltFormat)
                                        {
                                            saveImageChips(j, strPathToIChips, true);
                                        }

                                        // After each chip, every .bmp in the chip folder is
                                        // deleted, which leaves only the .tif chips and their .tfw
                                        // files. This relies on saveImageChips having disposed its
                                        // System.Drawing image, because until then that image
                                        // holds a lock on the BMP.
                                        if (System.IO.Directory.Exists(strPathToIChips))
                                        {
                                            string[] files = System.IO.Directory.GetFiles(strPathToIChips, "*.bmp");
                                            foreach (var imgFile in files)
                                            {
                                                System.IO.File.Delete(imgFile);
                                            }
                                        }
                                    }
                                }
                            }

                            #endregion "Images"

                            // Restores the label visibility that was in force before the report,
                            // then redraws the markers for the current grid row.
                            if (blnStaticTurnLabelsOff)
                            {
                                clsStaticOptionsForShapes.spLabelVisible = false;
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                            }
                            else
                                drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);

                            // The overview image is taken after zooming to the full map extents
                            // and is saved as axMap2.bmp in the application folder, overwriting
                            // any earlier one.
                            clearImage();
                            axMap1.ZoomToMaxExtents();
                            axMap1.Refresh();
                            Image IMG;
                            IMG = (Image)axMap1.SnapShot(axMap1.Extents);
                            var blnSaved = IMG.Save(strMapImagePath, false, ImageType.USE_FILE_EXTENSION, null);
                            //CreateReport

                            var objCreateReport = new LorviTec.Classes.rptSurveyReport();

                            //create a new table to a subset of data to be displayed on
                            objCreateReport._dataTableUsed.Columns.Add("USE", typeof(bool));
                            // The used table keeps only the ID, the first coordinate pair and the
                            // notes; the not-used table also carries the second pair and its
                            // deltas.
                            objCreateReport._dataTableUsed.Columns.Add("ID", typeof(string));
                            objCreateReport._dataTableUsed.Columns.Add("X1", typeof(double));
                            objCreateReport._dataTableUsed.Columns.Add("Y1", typeof(double));
                            objCreateReport._dataTableUsed.Columns.Add("Reason", typeof(string));
                            objCreateReport._dataTableUsed.Columns.Add("Comment", typeof(string));

                            objCreateReport._dataTableNotUsed.Columns.Add("USE", typeof(bool));
                            objCreateReport._dataTableNotUsed.Columns.Add("ID", typeof(string));
                            objCreateReport._dataTableNotUsed.Columns.Add("X1", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("Y1", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("X2", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("Y2", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("DeltaX", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("DeltaY", typeof(double));
                            objCreateReport._dataTableNotUsed.Columns.Add("Reason", typeof(string));
                            objCreateReport._dataTableNotUsed.Columns.Add("Comment", typeof(string));

                            DataRow dRow1 = null;
                            DataRow dRow2 = null;

                            int intUsedRowCount = 0;
                            int intNotUsedRowCount = 0;

                            // ImportRow appends a row to the end of the target table, so the
                            // running counters always point at the row that was just imported, and
                            // its USE value (and, for not-used rows, its Reason) is set through
                            // that index.
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == true)
                                {
                                    dRow1 = _globalDataTable.Rows[i];
                                    objCreateReport._dataTableUsed.ImportRow(dRow1);
                                    objCreateReport._dataTableUsed.Rows[intUsedRowCount]["USE"] = true;
                                    intUsedRowCount++;
                                }
                                else if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]) == false)
                                {
                                    dRow2 = _globalDataTable.Rows[i];
                                    objCreateReport._dataTableNotUsed.ImportRow(dRow2);
                                    objCreateReport._dataTableNotUsed.Rows[intNotUsedRowCount]["USE"] = false;
                                    objCreateReport._dataTableNotUsed.Rows[intNotUsedRowCount]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                    intNotUsedRowCount++;
                                }
                                else
                                {
                                    MessageBox.Show("Error!: Unknown DataRow", "ERROR!"); continue;
                                }
                            }

                            objCreateReport._dataTableUsed.AcceptChanges();
                            objCreateReport._dataTableUsed.AcceptChanges();

                            // The report also receives the full live table, along with an empty
                            // scale factor and a zero threshold.
                            objCreateReport._dataTableGlobal = _globalDataTable;
                            objCreateReport._strScaleFactor = "";
                            objCreateReport._dblThresh = 0;

                            // The project details (polygon count and number of matching images)
                            // come from a new ProjectInformation, which is also kept in _projInfo
                            // for later use by the form.
                            ProjectInformation pjInfo = new ProjectInformation();
                            objCreateReport._intNumPoly = pjInfo.No_of_Polys;
                            objCreateReport._strImageFold_Path = _strIMGFilename;
                            objCreateReport._intNumMatchIMG = pjInfo.Images_Exist.Count;

                            //FSR STUFF
                            objCreateReport._strSingleImageFold_Path = _strIMGFilename;
                            objCreateReport._strScaling = txtCurrentScale2.Text;

                            _projInfo = pjInfo;

                            // The report is given the application folder, where u*.bmp and
                            // axMap2.bmp were written, and the file name the user chose.
                            objCreateReport.createReport_Survey(strPathControls, filename);
                        }

                        // Ancillary layers hidden for the report are switched back on, and the
                        // option is cleared so that it applies only to this one report.
                        if (StaticReportOptions.blnTurnAncillaryShapesOff)
                        {
                            loadAncilaryLayers();
                            StaticReportOptions.blnTurnAncillaryShapesOff = false;
                        }
                    }
                }
            }
        }

        private void clearAncillaryLayers()
        {
            newLegend.turnOffAllAncillary();
        }

        private void loadAncilaryLayers()
        {
            newLegend.turnOnAllAncillary();
        }

        /// <summary>
        /// Makes the default-format chip for one row. It fits the map to the row's X1/Y1, saves a
        /// snapshot as a BMP, re-saves that BMP as a TIFF with System.Drawing, and writes a .tfw
        /// from the map extents. It returns whether the MapWinGIS BMP save succeeded, and it
        /// increments chunkCount.
        /// </summary>
        private Boolean saveImageChips(int rowCount, string strPath)
        {
            var blnResult = false;
            var blnPrompt = false;

            double dblXValue, dblYValue;
            DataRow row = _globalDataTable.Rows[rowCount];

            dblXValue = Convert.ToDouble(row["X1"]);
            dblYValue = Convert.ToDouble(row["Y1"]);

            Image IMG = new MapWinGIS.ImageClass();
            // For example, with _strIMGFilename set to C:\img\tile7.tif and row ID P12, the chip
            // is <strPath>\tile7_P12.bmp, followed by tile7_P12.tif and tile7_P12.tfw.
            string strFileLocationBMP = strPath + "\\" + Path.GetFileNameWithoutExtension(_strIMGFilename) + "_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            AAMapUtilities aaUtils = new AAMapUtilities();
            // The snapshot frame is whatever extent this call leaves on axMap1. The scale is
            // parsed from txtCurrentScale2, so text that is not numeric throws here; the text box
            // is also passed by ref.
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXValue, dblYValue, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            IMG = (Image)axMap1.SnapShot(axMap1.Extents);
            blnResult = IMG.Save(strFileLocationBMP, blnPrompt, ImageType.USE_FILE_EXTENSION, null);

            var tifImageName = Path.ChangeExtension(strFileLocationBMP, ".tif");
            // The TIFF is produced by reloading the BMP that was just written, so the BMP save has
            // to finish first.
            System.Drawing.Image d = System.Drawing.Image.FromFile(strFileLocationBMP);
            d.Save(tifImageName, System.Drawing.Imaging.ImageFormat.Tiff);

            axMap1.Refresh();
            // The world file is computed from the extents read after Refresh, and it is named
            // after the BMP's base name, so it pairs with the TIFF that has the same base name.
            Extents tempExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(strFileLocationBMP, tempExtents);

            IMG.Close();
            d.Dispose();
            chunkCount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnResult;
        }

        /// <summary>
        /// Writes a six-line world file: pixel width, two zero rotation terms, negative pixel
        /// height, then the map X and Y of the centre of the upper-left pixel. For example, extents
        /// x 1000..1200 and y 5000..5100 on a 400x200 image give A=0.5, E=-0.5, C=1000.25 and
        /// F=5099.75.
        /// </summary>
        public void createTIFWorldFile(string filename, Extents imgExtents)
        {
            // The .tfw replaces the image file's extension; for example, D:\c\tile7_P12.bmp gives
            // D:\c\tile7_P12.tfw, and CreateText overwrites any file that already exists.
            string strWLDFile = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".tfw";
            FileInfo fi = new FileInfo(strWLDFile);
            StreamWriter vWriter = fi.CreateText();
            // The bitmap is loaded only to read its pixel size, so the terms match the image that
            // was actually saved; it is disposed at the end to release the file.
            System.Drawing.Bitmap bm = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(filename);
            int pHeight = bm.Height;
            int pWidth = bm.Width;
            //calculate the A term
            double dblA = (imgExtents.xMax - imgExtents.xMin) / pWidth;

            //calculate the E term
            double dblE = -((imgExtents.yMax - imgExtents.yMin) / pHeight);

            //calculate the C term
            double dblC = imgExtents.xMin + 0.5 * dblA;

            //calculate the F term
            double dblF = imgExtents.yMax + 0.5 * dblE;
            // The invariant culture always writes a period as the decimal separator, whatever the
            // machine's locale.
            vWriter.WriteLine(dblA.ToString(System.Globalization.CultureInfo.InvariantCulture));
            vWriter.WriteLine("0.000");
            vWriter.WriteLine("0.000");
            vWriter.WriteLine(dblE.ToString(System.Globalization.CultureInfo.InvariantCulture));
            vWriter.WriteLine(dblC.ToString(System.Globalization.CultureInfo.InvariantCulture));
            vWriter.WriteLine(dblF.ToString(System.Globalization.CultureInfo.InvariantCulture));
            vWriter.Close();
            bm.Dispose();
        }

        /// <summary>
        /// Saves a snapshot centred by the same map call used for chips, named u plus the running
        /// ucount. It returns whether the save succeeded and increments ucount, so the numbering
        /// follows the order of used rows within one report.
        /// </summary>
        private Boolean usedSaveMapImage(int rowCount, string strPath)
        {
            var blnResult = false;

            double dblXValue, dblYValue;
            DataRow row = _globalDataTable.Rows[rowCount];
            dblXValue = Convert.ToDouble(row["X1"]);
            dblYValue = Convert.ToDouble(row["Y1"]);

            Image IMG = new MapWinGIS.ImageClass();
            string strImageIdentifier = "u";
            string strFileLocation = strPath + strImageIdentifier + ucount + ".bmp";

            AAMapUtilities aaUtils = new AAMapUtilities();
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXValue, dblYValue, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            IMG = (Image)axMap1.SnapShot(axMap1.Extents);
            var blnPrompt = false;
            blnResult = IMG.Save(strFileLocation, blnPrompt, ImageType.USE_FILE_EXTENSION, null);
            IMG.Close();
            axMap1.Refresh();
            ucount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnResult;
        }

        /// <summary>
        /// Makes the alternative-format chip: it follows the same steps as the default overload,
        /// but the files are named by the row ID alone, for example P12.bmp, P12.tif and P12.tfw.
        /// </summary>
        private Boolean saveImageChips(int rowCount, string strPath, bool blnValue)
        {
            var blnResult = false;
            bool blnPrompt = false;

            double dblXValue, dblYValue;
            DataRow row = _globalDataTable.Rows[rowCount];
            dblXValue = Convert.ToDouble(row["X1"]);
            dblYValue = Convert.ToDouble(row["Y1"]);

            Image IMG = new MapWinGIS.ImageClass();
            string strFileLocationBMP = strPath + "\\" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            AAMapUtilities aaUtils = new AAMapUtilities();
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXValue, dblYValue, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            IMG = (Image)axMap1.SnapShot(axMap1.Extents);
            blnResult = IMG.Save(strFileLocationBMP, blnPrompt, ImageType.USE_FILE_EXTENSION, null);

            var tifImageName = Path.ChangeExtension(strFileLocationBMP, ".tif");
            System.Drawing.Image d = System.Drawing.Image.FromFile(strFileLocationBMP);
            d.Save(tifImageName, System.Drawing.Imaging.ImageFormat.Tiff);

            axMap1.Refresh();
            Extents tempExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(strFileLocationBMP, tempExtents);
            IMG.Close();
            d.Dispose();

            chunkCount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnResult;
        }

        /// <summary>
        /// Works like usedSaveMapImage, but names the files ntu plus ncount and does not refresh
        /// the map after saving.
        /// </summary>
        private Boolean notusedSaveMapImage(int rowCount, string strPath)
        {
            var blnResult = false;

            double dblXValue, dblYValue;
            DataRow row = _globalDataTable.Rows[rowCount];
            dblXValue = Convert.ToDouble(row["X1"]);
            dblYValue = Convert.ToDouble(row["Y1"]);

            Image IMG = new MapWinGIS.ImageClass();
            string strImageIdentifier = "ntu";
            string strFileLocation = strPath + strImageIdentifier + ncount + ".bmp";

            AAMapUtilities aaUtils = new AAMapUtilities();
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXValue, dblYValue, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            IMG = (Image)axMap1.SnapShot(axMap1.Extents);
            var blnPrompt = false;
            blnResult = IMG.Save(strFileLocation, blnPrompt, ImageType.USE_FILE_EXTENSION, null);
            IMG.Close();
            ncount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnResult;
        }

        #endregion "Create Combined Report from Image Chips and Ground Control Item"

        /// <summary>
        /// frmGlobalID reports success through a static flag. New IDs are written into the table by
        /// ref while the selection handler is detached, and the flag is then reset so the next
        /// opening of the dialog starts from false.
        /// </summary>
        private void GlobalPointIDtoolStripButton1_Click(object sender, EventArgs e)
        {
            var frmGPID = new frmGlobalID();
            makeFSRnotTopMost();
            frmGPID.ShowDialog();
            makeFSRTopMost();
            if (frmGlobalID.blnSuccess)
            {
                dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
                string s = "";//for the position marker
                frmGPID.assignNewID(ref _globalDataTable, ref s);
                dataGridView1.Refresh();
                dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                frmGlobalID.blnSuccess = false;
            }
        }

        /// <summary>
        /// Loading needs a layer on the map. The CSV is read into a temporary table, with the
        /// current row count passed as an offset. The coordinate selection dialog then works on a
        /// copy of the global table, and after it closes blnDoneLoadCSV decides whether the result
        /// is taken.
        /// </summary>
        private void btnLoadCSV_Click(object sender, EventArgs e)
        {
            string strCSV;
            makeFSRnotTopMost();
            bool blnGoodFile = false;
            clsFileHandler fileHandling = new clsFileHandler();

            AAMapUtilities aaUtils = new AAMapUtilities();
            if (aaUtils.checkLayers(ref axMap1) == true)
            {
                try
                {
                    strCSV = fileHandling.csvFileDialog();
                    if (strCSV != null)
                    {
                        var tempTable = new DataTable();
                        blnGoodFile = fileHandling.CSVreadMultipleColumns(strCSV, ref tempTable, _globalDataTable.Rows.Count);

                        #region "RegionalCoordinates"

                        if (blnGoodFile == true)
                        {
                            var objCoordinateSystem = new frmALTSelectionCSV_Planner(_globalDataTable.Copy(), tempTable, null, null);
                            makeFSRnotTopMost();
                            objCoordinateSystem.ShowDialog();
                            makeFSRTopMost();
                            this.Refresh();
                            // The handler is detached here and reattached only when rows were
                            // loaded. The remove and add at the end of the method leave it
                            // attached once, whichever path ran, as long as it was attached once
                            // on entry.
                            dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
                            if (blnDoneLoadCSV == true)
                            {
                                // When the dialog left a merged table in the static holder, that
                                // table replaces _globalDataTable and is rebound to the grid.
                                if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                                {
                                    _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                                }
                                if (_globalDataTable.Rows.Count != 0)
                                {
                                    dataGridView1.DataSource = _globalDataTable;
                                    dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
                                    rowUnselectable();
                                    updateDataGridView();
                                    double dblx = (double)dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[2].Value;
                                    double dbly = (double)dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[3].Value;

                                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                                }

                                //check for Globally created IDS
                                checkRepeatIDS();

                                if (_LoadedCSVhasReps == true)
                                {
                                    MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                                    var frmGPID = new frmGlobalID();
                                    frmGPID.ShowDialog();
                                    if (frmGlobalID.blnSuccess)
                                    {
                                        dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
                                        string s = "";//for the position marker
                                        frmGPID.assignNewID(ref _globalDataTable, ref s);
                                        dataGridView1.Refresh();
                                        dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
                                        drawCircles(dataGridView1.CurrentCellAddress.Y);
                                        _LoadedCSVhasReps = false;
                                        frmGlobalID.blnSuccess = false;
                                    }
                                }
                                // Setting textBoxComment here triggers textBoxComment_TextChanged,
                                // which writes the same text back into the current row.
                                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString() != "")
                                {
                                    textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
                                }
                                dataGridView1.Refresh();
                            }
                            blnDoneLoadCSV = false;
                        }

                        #endregion "RegionalCoordinates"
                    }//can occur when cancel is selected above.
                }
                catch
                {
                    // Any exception in reading, the dialog or the grid update is swallowed and
                    // reported as a possibly corrupt CSV.
                    MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                }
            }
            else
            {
                MessageBox.Show("Please load an image.");
            }
            dataGridView1.SelectionChanged -= new System.EventHandler(dataGridView1_SelectionChanged);
            dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
            makeFSRTopMost();
        }

        /// <summary>
        /// Rows whose Reason is OB are forced to USE false and made read-only in the grid. The same
        /// index is used for grid rows and table rows, so they are expected to be in the same
        /// order.
        /// </summary>
        private void rowUnselectable()
        {//added after use due to row selection change in order to reflect the status (as used variable has been changed to readonly)
            if (dataGridView1.Rows.Count != 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) == "OB")
                    {
                        _globalDataTable.Rows[i]["USE"] = false;
                        _globalDataTable.Rows[i]["Reason"] = "OB";
                        dataGridView1.Rows[i].ReadOnly = true;
                        dataGridView1.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Compares every pair of grid rows by the string form of the ID cell, so each duplicate
        /// pair is counted twice; for example, IDs A, B, A give a count of 2. Only whether the
        /// count is above zero matters.
        /// </summary>
        private void checkRepeatIDS()
        {
            string strFirstIDHolder = "";
            string strSecondIDHolder = "";
            int intNumReps = 0;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                strSecondIDHolder = dataGridView1.Rows[i].Cells["ID"].Value.ToString();
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (!(i == j))
                    {
                        strFirstIDHolder = dataGridView1.Rows[j].Cells["ID"].Value.ToString();
                        if (strFirstIDHolder == strSecondIDHolder)
                        {
                            intNumReps++;
                        }
                    }
                    else { continue; }
                }
            }
            if (intNumReps > 0)
            {
                _LoadedCSVhasReps = true;//used in clicking CSV LOad though CSV Option Dialog
            }
            else
            {
                _LoadedCSVhasReps = false;
            }
        }

        private void textBoxComment_TextChanged(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                string strComment = textBoxComment.Text;
                // Line breaks become spaces, so a multi-line comment is stored as one line; for
                // example, "a\r\nb" is stored as "a b".
                string description = strComment.Replace("\r\n", " ");
                _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"] = description;
            }
        }

        #region "Custom Planning File"

        /// <summary>
        /// Records the current map view as the next planning point. It stores the centre and
        /// lower-left of the extents, the scale text and a step ratio, appends them to the working
        /// planning file, and copies the last position into both this form and frmFSRPlanner.
        /// </summary>
        public void writeToFile()
        {
            DateTime m_time = DateTime.Now;

            frmFSRPlanner.checkRadioBtnSteps();

            _dblLastCX = 0;
            _dblLastCY = 0;
            _dblLastLLX = 0;
            _dblLastLLY = 0;

            _blnReviewStarted = true;
            Extents objExtents = (Extents)axMap1.Extents;

            // For example, extents x 100..300 and y 50..150 give a centre of (200,100) and a
            // lower-left of (100,50).
            double dblCentX = (objExtents.xMax - objExtents.xMin) / 2 + objExtents.xMin;
            double dblCentY = (objExtents.yMax - objExtents.yMin) / 2 + objExtents.yMin;
            double dblScaleRatio = -999;
            // Steps 0 to 3 map to ratios of 0.25, 0.5, 0.75 and 1; any other step leaves -999,
            // which is written as it is.
            if (_intCurrentStep == 0)
                dblScaleRatio = 0.25;
            else if (_intCurrentStep == 1)
                dblScaleRatio = 0.50;
            else if (_intCurrentStep == 2)
                dblScaleRatio = 0.75;
            else if (_intCurrentStep == 3)
                dblScaleRatio = 1;

            double dblLowerLeftX = objExtents.xMin;
            double dblLowerLeftY = objExtents.yMin;
            utils valid = new utils();
            uint colorYellow = valid.RGB(255, 255, 0);

            // The same list instance is added to both point lists, so they share one coordinate
            // pair.
            var drawCoordinatesPrev = new List<double>();
            drawCoordinatesPrev.Add(dblCentX);
            drawCoordinatesPrev.Add(dblCentY);
            _listPlanningPoints.Add(drawCoordinatesPrev);
            frmFSRPlanner._listReviewPoints.Add(drawCoordinatesPrev);

            drawStatusTrackPlot();
            bool inExtents = ImageExtentsCheck(dblCentX, dblCentY);

            // The line's ID is the loaded image's name when the view centre lies inside the image,
            // and OB otherwise.
            string strID = "";
            if (inExtents == true)
            {
                strID = Path.GetFileNameWithoutExtension(_IMG.Filename);
            }
            else
            {
                strID = "OB";
            }

            StreamWriter W = File.AppendText(_strDefaultPlanningFilePath);
            // Writes eight comma-separated fields: ID_counter, centre X, centre Y, lower-left X,
            // lower-left Y, scale, ratio, and the date and time with two spaces between them.
            // loadPlanningFile checks for this count of eight fields.
            W.WriteLine(strID + "_" + _intSequentialIDCounter.ToString() + ", " + dblCentX.ToString() + ", " + dblCentY.ToString() + ", " + dblLowerLeftX.ToString() + ", " + dblLowerLeftY.ToString() + ", " + txtCurrentScale2.Text + ", " + dblScaleRatio.ToString() + ", " + m_time.ToString("M/d/y") + "  " + m_time.ToString("H:m:s"));
            W.Close();
            _intSequentialIDCounter++;

            _dblLastLLX = dblLowerLeftX;
            _dblLastLLY = dblLowerLeftY;
            _dblLastCX = dblCentX;
            _dblLastCY = dblCentY;

            frmFSRPlanner._dblLastLLX = _dblLastLLX;
            frmFSRPlanner._dblLastLLY = _dblLastLLY;
            frmFSRPlanner._dblLastCX = _dblLastCX;
            frmFSRPlanner._dblLastCY = _dblLastCY;

            _blnReviewingStarted = true;
            if (dataGridView1.Rows.Count > 0)
            {
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            else
            {
                drawCircles();
            }
            // Undo becomes available in the planner as soon as at least one point exists.
            if (_listPlanningPoints.Count > 0)
            {
                frmFSRPlanner.btnUndo.Enabled = true;
            }
        }

        /// <summary>
        /// updates Status Track Plot photo based on marked points.
        /// </summary>
        private void drawStatusTrackPlot()
        {
            int intCurrSelectedRow = -1;
            if (_globalDataTable.Rows.Count > 0)
                intCurrSelectedRow = dataGridView1.CurrentCellAddress.Y;

            // Does work only when a frmFSRSurveyPlannerSingleImage form is open. The update goes
            // through the frmFSRPlanner field, not the loop variable, and runs once for each such
            // form.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmFSRSurveyPlannerSingleImage)
                {
                    frmFSRPlanner._globalDataTable = _globalDataTable;
                    frmFSRPlanner.drawStatusTrackPlot();
                    frmFSRPlanner.getCurrentScale();
                }
            }
        }

        /// <summary>
        /// Rebuilds the full extents from a lower-left corner and a centre. The half width is cx -
        /// llx, so xMax = llx + 2 * half; for example, lower-left (100,50) with centre (200,100)
        /// gives x 100..300 and y 50..150. The z bounds stay as they are.
        /// </summary>
        public void moveAxmap(double dblLLX, double dblLLY, double dblCX, double dblCY)
        {
            double dblHalfWidth = dblCX - dblLLX;
            double dblHalfHeight = dblCY - dblLLY;

            double dblxMax = (dblHalfWidth * 2) + dblLLX;
            double dblxMin = dblLLX;
            double dblyMax = (dblHalfHeight * 2) + dblLLY;
            double dblyMin = dblLLY;

            var ext = (Extents)axMap1.Extents;
            ext.SetBounds(dblxMin, dblyMin, ext.zMin, dblxMax, dblyMax, ext.zMax);
            axMap1.Extents = ext;
            _blnReviewingStarted = true;

            drawStatusTrackPlot();
        }

        /// <summary>
        /// Replaces the working planning file with the loaded file's lines, redraws each point, and
        /// restores the view and scale. The first line must split into exactly eight fields;
        /// otherwise the file is rejected with a message. An empty file changes nothing.
        /// </summary>
        public void loadPlanningFile(string strFileName)
        {
            string[] strMainData;
            string[] strMainLines = System.IO.File.ReadAllLines(strFileName);

            if (strMainLines.Length != 0)
            {
                if (System.IO.File.Exists(_strDefaultPlanningFilePath))
                {
                    System.IO.File.Delete(_strDefaultPlanningFilePath);
                }

                StreamWriter W = File.AppendText(_strDefaultPlanningFilePath);
                try
                {
                string str = strMainLines[0];
                strMainData = str.Split(',');
                // Field 5 of the first line, the scale, is applied to the map before any points
                // are drawn.
                if (strMainData.Length == 8)
                {
                    txtCurrentScale2.Text = strMainData[5];
                    mapUtils.setCurrentScaleRatio(ref axMap1, Convert.ToDouble(txtCurrentScale2.Text));
                    mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);

                    double dblCenterX = 0.0; double dblCenterY = 0.0; double dblLLX = 0.0; double dblLLY = 0.0;
                    foreach (string hold in strMainLines)
                    {
                        strMainData = hold.Split(',');
                        double dblX = 0.0;
                        double dblY = 0.0;
                        for (int i = 0; i < strMainData.Length; i++)
                        {
                            if (i == 1)
                            {
                                dblX = Convert.ToDouble(strMainData[1]);
                                dblLLX = Convert.ToDouble(strMainData[1]);
                            }
                            else if (i == 2)
                            {
                                dblY = Convert.ToDouble(strMainData[2]);
                                dblLLY = Convert.ToDouble(strMainData[2]);
                            }
                            else if (i == 3)
                            {
                                dblCenterX = Convert.ToDouble(strMainData[3]);
                            }
                            else if (i == 4)
                            {
                                dblCenterY = Convert.ToDouble(strMainData[4]);
                            }
                        }
                        // A point is drawn only if both coordinates are non-zero, but it is still
                        // added to _listPlanningPoints.
                        if ((dblX != 0.0) && (dblY != 0.0))
                        {
                            // The first drawn point replaces any earlier drawing layer with a new
                            // spatially referenced one; because _blnReviewingStarted is set true
                            // after each line, later points reuse that layer.
                            if (_blnReviewingStarted == false)
                            {
                                if (_intCurrDrawing > -1)
                                    axMap1.ClearDrawing(_intCurrDrawing);
                                _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
                            }
                            utils valid = new utils();
                            uint clrYellow = valid.RGB(255, 255, 0);

                            axMap1.DrawCircle(dblX, dblY, 2, clrYellow, true);
                        }
                        _dblLastLLX = dblCenterX;
                        _dblLastLLY = dblCenterY;
                        _dblLastCX = dblLLX;
                        _dblLastCY = dblLLY;

                        var drawCoordinates = new List<double>();
                        drawCoordinates.Add(dblX);
                        drawCoordinates.Add(dblY);
                        _listPlanningPoints.Add(drawCoordinates);

                        // Lines with at least eight fields are copied with plain commas, and each
                        // field keeps its original leading spaces; shorter lines are drawn and
                        // listed but are not written to the working file.
                        if (strMainData.Length >= 8)
                            W.WriteLine(strMainData[0] + "," + strMainData[1] + "," + strMainData[2] + "," + strMainData[3] + "," + strMainData[4] + "," + strMainData[5] + "," + strMainData[6] + "," + strMainData[7]);
                        _blnReviewingStarted = true;
                    }
                    W.Close();

                    // Uses the values from the last line, so the map ends on the last recorded
                    // view.
                    moveAxmap(dblCenterX, dblCenterY, dblLLX, dblLLY);
                    mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                    // The slider's handler is detached while the slider is set from the scale, so
                    // moving it here does not run BtnSlideBar_ValueChanged.
                    BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
                    mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));

                    BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
                }
                else
                {
                    W.Close();
                    System.Windows.Forms.MessageBox.Show("File is associated with Fixed Scale Review, please load a Project Planner File.", "Project Planner File");
                }
                }
                finally
                {
                    W.Close();
                }
            }
            else
            {
                MessageBox.Show("File is Empty");
            }
        }

        /// <summary>
        /// Suggests the name AA_ProjectPlanner_ followed by a stamp of day, month, year, hour,
        /// minute and second, each padded to two digits except the year; for example, day 5, month
        /// 3 at 9:07:02 gives 05, 03, the year, then 090702.
        /// </summary>
        private void savePlanningFileDialog()
        {
            SaveFileDialog save = new SaveFileDialog();

            DateTime m_time = DateTime.Now;
            string strMonth = m_time.Month.ToString();
            string strDay = m_time.Day.ToString();
            string strH = m_time.Hour.ToString();
            string strM = m_time.Minute.ToString();
            string strS = m_time.Second.ToString();
            if (m_time.Month < 10)
            {
                strMonth = "0" + strMonth;
            }
            if (m_time.Day < 10)
            {
                strDay = "0" + strDay;
            }
            if (m_time.Hour < 10)
            {
                strH = "0" + strH;
            }
            if (m_time.Minute < 10)
            {
                strM = "0" + strM;
            }
            if (m_time.Second < 10)
            {
                strS = "0" + strS;
            }

            string strHasButLit = strDay + strMonth + m_time.Year + strH + strM + strS;

            save.Filter = "Text Files (*.txt)|*.TXT";
            save.FileName = "AA_ProjectPlanner_" + strHasButLit;
            // A starting folder is set only when that option is on and the project path is not
            // empty.
            if (staticGeneralProjectOptions.UseInitialDir && staticGeneralProjectOptions.strAAProjectPath.isnotempty())
                save.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;

            if (save.ShowDialog() == DialogResult.OK)
            {
                savePlanningFile(save.FileName);
            }
        }

        /// <summary>
        /// Copies the working file line by line to the chosen name, overwriting it, and then
        /// records that name as the planning file path. If the working file does not exist, this
        /// throws.
        /// </summary>
        public void savePlanningFile(string strFileName)
        {
            StreamWriter W = File.CreateText(strFileName);
            string[] s = File.ReadAllLines(_strDefaultPlanningFilePath);
            foreach (string s2 in s)
            {
                W.WriteLine(s2);
            }
            W.Close();
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath = strFileName;
        }

        private void btnReviewFileSave_Click(object sender, EventArgs e)
        {
            // Saving is offered only once the trail has at least one point.
            if (_listPlanningPoints.Count > 0)
            {
                savePlanningFileDialog();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            bool blnNewFile = false;
            // Yes resets the trail after the save dialog closes, whether or not a file was saved;
            // No resets it without saving; Cancel leaves everything as it is.
            DialogResult result = MessageBox.Show("Would you like to save the previous Planning trail?", "Save Planning Trail", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                savePlanningFileDialog();
                blnNewFile = true;
            }
            else if (result == DialogResult.No)
            {
                blnNewFile = true;
            }
            else if (result == DialogResult.Cancel)
            {
                //do nothing
            }

            // The reset deletes the working file, clears the points, empties the review path and
            // restarts the ID counter at 1, so the next line written is numbered _1.
            if (blnNewFile)
            {
                if (System.IO.File.Exists(_strDefaultPlanningFilePath))
                {
                    System.IO.File.Delete(_strDefaultPlanningFilePath);
                }
                _listPlanningPoints.Clear();
                _blnReviewingStarted = false;
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath = "";

                _intSequentialIDCounter = 1;

                drawStatusTrackPlot();

                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            axMap1.Focus();
        }

        #endregion "Custom Planning File"

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Export needs both rows and a loaded image; a cancelled dialog returns null and
            // writes nothing.
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnIMGFileLoaded)
                {
                    var fileHandling = new clsFileHandler();
                    var filename = fileHandling.savePointsDialog();
                    if (filename != null)
                    {
                        clsExportCSV objCSV = new clsExportCSV();
                        objCSV.savePointsCheckPoint(filename, _globalDataTable, dataGridView1);
                    }
                }
            }
        }

        private void toPointShapefileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                // The shapefile is built from the first coordinate pair of each row.
                string strXColumn = "X1";
                string strYColumn = "Y1";
                Points2SHP(strXColumn, strYColumn);
            }
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide is expected in a DOCS folder beside the executable and is opened with the
            // shell's default handler; if it is missing, a message shows the path that was
            // checked.
            string strMAnualLocation = System.Windows.Forms.Application.StartupPath + "\\DOCS\\SIS_AAV2_USERGUIDE.pdf";
            if (System.IO.File.Exists(strMAnualLocation))
            {
                System.Diagnostics.Process.Start(strMAnualLocation);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File:\t" + strMAnualLocation + " doesn't exit.");
            }
        }
    }
}
