/*
 * Builds the accuracy report and drives the map zoom that follows the grid's selected row.
 * createReport checks the used rows and asks for report options. It then walks every row of
 * _globalDataTable, zooming the map to each point and saving snapshots: u/ntu bitmaps in the temp
 * folder and, when chosen, georeferenced TIFF image chips. Finally it hands split used and
 * not-used tables, plus the snapshots, to the report object. The zoom handlers share
 * _Xcurrent/_Ycurrent, set from the current row's X1/Y1 by setXYCurrent, and the slider state in
 * _SlideBarValue, _SavedSlideBarValue, _BlnScrollLayer and _blnSvContextExtent, which ZoomFocus
 * reads to choose between a slider-based and a saved-extent zoom.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LorviTec;
using System.Data.Odbc;
using MapWinGIS;
using System.Security.AccessControl;
using System.Linq;
using System.Globalization;

namespace LorviTec
{
    public partial class frmMain : Form
    {
        #region "Methods"

        /// <summary>
        /// Runs the whole report in order: checks, options dialog, one snapshot per row, an
        /// overview snapshot, the table split, report creation, and finally putting labels,
        /// surveyed locations and charts back as they were.
        /// </summary>
        private void createReport()
        {
            bool blnResult = false;
            validate validateTableOBJ = new validate();
            nameSpaceReport.AAreport newHighLvlReport = new nameSpaceReport.AAreport();
            // Folder prefix with a trailing backslash; the snapshot names below are appended to it
            // directly, such as u0.bmp, and the same prefix is handed to
            // newHighLvlReport.createReport.
            string strPictureboxCircularPath = _strApplicationTempPath + "\\";

            if ((_blnProjectLoaded && _blnChrtLoaded)
                || (_blnChrtLoaded && _blnImageLoaded))   
                                                       
            {
                #region"User Verification to Use Fields TRUE"
                // If _globalDataTable is null, blnResult stays false and only the final "Please
                // load a project or data first" message is shown.
                if (_globalDataTable != null)
                {
                    ////Reformats datatable to only Use TRUE entries
                    System.Data.DataTable dtUSETRUE;

                    // The copy of rows marked for use is checked for contents; with none, the user
                    // is told and the method returns before any map state is touched.
                    copyDataTableUseFields(out dtUSETRUE, dataGridView1.CurrentCell.RowIndex);

                    blnResult = validateTableOBJ.validateDataTable4Cols(ref dtUSETRUE);

                    //Throw an error if no point are selected
                    if (dtUSETRUE.Rows.Count == 0)
                    {
                        blnResult = false;
                        System.Windows.Forms.MessageBox.Show("No Point(s) Selected. Please select at least one point before creating report.");
                        return;
                    }
                }
                #endregion

                if (blnResult)
                {
                    // commit changes and rebind the data to refresh the grid
                    // temporary disabling SelectionChanged event for not being triggered
                    dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                    _globalDataTable.AcceptChanges();
                    dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

                    // A full copy with every column is published through
                    // staticCompleteDataTableWithPaths before the options dialog opens, so later
                    // changes to _globalDataTable do not alter it.
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();

                    // Customize_Report returns true only when the options dialog set its blnEnd
                    // flag; otherwise no files are written.
                    bool continueReportCreation = Customize_Report();

                    this.Refresh();

                    if (continueReportCreation == true)
                    {
                        #region "Creating iChips Report Directory"
                        clsFileHandler fileHandlerObj = new clsFileHandler();

                        // The chip folder sits beside the report and is named after it: a report
                        // named Survey.pdf gives a sibling folder Survey_iChips.
                        string saveReportLocation = StaticReportOptions.saveReportPath;

                        string strSubdirectoryName = Path.GetFileNameWithoutExtension(saveReportLocation) + "_iChips";

                        string strImageChipDirectory = Path.GetDirectoryName(saveReportLocation) + "\\" + strSubdirectoryName;


                        bool blnContinueOn = true;

                        if (StaticReportOptions.blnCreateImageChips)
                        {
                            if (!Directory.Exists(strImageChipDirectory))
                            {
                                // The chip folder is only created when the report's parent folder
                                // already exists.
                                if (Directory.Exists(Path.GetDirectoryName(saveReportLocation)))
                                {
                                    DirectoryInfo locationReportDir = new DirectoryInfo(Path.GetDirectoryName(saveReportLocation));
                                    locationReportDir.CreateSubdirectory(strSubdirectoryName);
                                }
                            }
                            else
                            {
                                DialogResult result = MessageBox.Show("Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.No)
                                {
                                    blnContinueOn = false;
                                    // Answering No restarts the whole report from the beginning,
                                    // options dialog included; when that nested run returns,
                                    // blnContinueOn is false, so this run skips every remaining
                                    // step.
                                    createReport();
                                }
                                else
                                {
                                    blnContinueOn = true;
                                }
                            }
                        }
                        #endregion

                        #region"Report Variables"

                        if (blnContinueOn)
                        {
                            // These counters number the per-row snapshot files (u0.bmp, u1.bmp,
                            // ntu0.bmp and so on) and the chips, so they restart at zero for each
                            // report.
                            ucount = 0;
                            ncount = 0;
                            chipCount = 0;
                            #region"Setup Temporary Report Folders"
                            //Create AA Temporary File Directory
                            if (!Directory.Exists(_strApplicationTempPath))
                            {
                                Directory.CreateDirectory(_strApplicationTempPath);
                            }
                            #endregion
                            //Snapshot of Reference and Surveyed Location
                            string strPicBoxCircularPlot = strPictureboxCircularPath + "picturebox_circular.bmp";

                            //Snapshot of Sketonline Plot
                            string strPicBoxVectorPlot = strPictureboxCircularPath + "picturebox_vector.bmp";

                            //Snapshot of MapContext
                            string strAxMap2 = strPictureboxCircularPath + "axMap2.bmp";

                            //Boolean do we turn off label, whether they were on at all or not
                            bool bLabelWereTurned = false; //this is here only to keep track if we need to turn the labels back on

                            //if labels were off, turn them on for the report's sake
                            if (!clsStaticOptionsForShapes.aav2LabelVisible)
                            {
                                // bLabelWereTurned records that labels were off before the report,
                                // even when blnTurnLabelsOff keeps them off for the snapshots;
                                // either way they are set back to off afterwards.
                                bLabelWereTurned = true;
                                if (!StaticReportOptions.blnTurnLabelsOff)
                                {
                                    clsStaticOptionsForShapes.aav2LabelVisible = true;
                                }

                            }

                            bool blnWereSurveyedLocationsOn = true;
                            // Surveyed locations are forced on for the snapshots and switched back
                            // off at the end only if they were off before.
                            if (!cbShowSurveyedLocation.Checked)
                            {
                                blnWereSurveyedLocationsOn = false;
                                cbShowSurveyedLocation.Checked = true;

                            }
                            #endregion

                            #region"AA Axmap SnapShot/Report Function"

                            // Circles are drawn once for the current row before the loop; each
                            // save method redraws them after its zoom.
                            drawCircles(dataGridView1.CurrentCellAddress.Y);


                            // Every row gets one map snapshot. Rows with USE true go to u<n>.bmp
                            // and the others to ntu<n>.bmp, with separate counters in row order;
                            // for example USE values true, false, true give u0, ntu0 and u1.
                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {

                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                {
                                    usedSaveMapImage(i, strPictureboxCircularPath);
                                }
                                else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                {
                                    notusedSaveMapImage(i, strPictureboxCircularPath);
                                }
                                else
                                {
                                    MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");
                                }

                                // Image chips are made only for rows marked for use, in whichever
                                // of the two naming formats is chosen; if neither format flag is
                                // set, no chip is saved for the row.
                                if (StaticReportOptions.blnCreateImageChips)
                                {
                                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                    {

                                        if (StaticReportOptions.blnICHIPSDefaultFormat)
                                        {
                                            saveImageChips(i, strImageChipDirectory);
                                        }
                                        else if (StaticReportOptions.blnICHIPSAltFormat)
                                        {
                                            saveImageChips(i, strImageChipDirectory, true); // save based off other directions
                                        }
                                    
                                                // After each chip, every .bmp file in the chip
                                                // folder is deleted, while the .tif and .tfw files
                                                // written from that bitmap are kept.
                                                if (Directory.Exists(strImageChipDirectory))
                                                {
                                                    string[] imageLocations = System.IO.Directory.GetFiles(strImageChipDirectory, "*.bmp");
                                                    foreach (string imageLocation in imageLocations)
                                                    {
                                                        File.Delete(imageLocation);
                                                    }
                                                }

                                    }
                                }
                            }       // end for (iChips stuff)

                            //turn them back to the way they were to not affect whats shown on the map
                            if (bLabelWereTurned)
                            {
                                // Labels are switched back off and the circles redrawn, so the map
                                // shows labels as it did before the report.
                                clsStaticOptionsForShapes.aav2LabelVisible = false;
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                            }

                            // Overview snapshot: zoom to full extent, hide the image layer if the
                            // options ask for no images, save axMap2.bmp, then show the layer
                            // again only if it was hidden here.
                            axMap1.ZoomToMaxExtents();

                            //Used to not show the image, false, hides it
                            bool blnImageLayerHidden = false;
                            if (!StaticReportOptions.TiledAreaShowImages)
                            {
                                // A handle of -1 skips hiding; a layer that is already invisible
                                // is left alone and is not made visible later.
                                if (_intIMGLayerHandle > -1 && axMap1.get_LayerVisible(_intIMGLayerHandle)) { axMap1.set_LayerVisible(_intIMGLayerHandle, false); blnImageLayerHidden = true; }
                            }

                            axMap1.Refresh();
                            Image img = (Image)axMap1.SnapShot(axMap1.Extents);
                            bool blnSuccess = img.Save(strAxMap2, false, ImageType.USE_FILE_EXTENSION, null);
                            img.Close();
                            if (blnImageLayerHidden)
                            {
                                axMap1.set_LayerVisible(_intIMGLayerHandle, true);
                                axMap1.Refresh();
                            }

                            // The circular and vector plot picture boxes are saved as they
                            // currently look, under fixed names in the temp folder, so both must
                            // hold an image at this point.
                            picturebox_circularPlot.Image.Save(strPicBoxCircularPlot);

                            pictureBox_vectorPlot.Image.Save(strPicBoxVectorPlot);

                            #endregion


                            #region "Individual Use Tables"
                            // Get and create report error data
                            newHighLvlReport._dblErrorData = newHighLvlReport.getError2(this);
                            // The report object gets the full table plus the current settings:
                            // scaling factor text, threshold, image file name and current scale
                            // text.
                            newHighLvlReport._dataTableGlobal = this._globalDataTable;
                            newHighLvlReport._strScaleFactor = this.ScalingFactor.Text;
                            newHighLvlReport._dblThresh = this._dblThreshold;
                            newHighLvlReport._strSingleImageFold_Path = this._strFileName;
                            newHighLvlReport._strScaling = this.txtCurrentScale.Text;

                            // Both report tables get the same eleven-column schema. ImportRow
                            // copies values only into columns with matching names, so any other
                            // columns of _globalDataTable are left out and schema columns missing
                            // from the source stay empty.
                            newHighLvlReport._dataTableUsed.Columns.Add("USE", typeof(bool));
                            newHighLvlReport._dataTableUsed.Columns.Add("ID", typeof(string));
                            newHighLvlReport._dataTableUsed.Columns.Add("X1", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("Y1", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("Z1", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("X2", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("Y2", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("DeltaX", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("DeltaY", typeof(double));
                            newHighLvlReport._dataTableUsed.Columns.Add("DESC", typeof(string));
                            newHighLvlReport._dataTableUsed.Columns.Add("Reason", typeof(string));

                            newHighLvlReport._dataTableNotUsed.Columns.Add("USE", typeof(bool));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("ID", typeof(string));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("X1", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("Y1", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("Z1", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("X2", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("Y2", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("DeltaX", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("DeltaY", typeof(double));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("DESC", typeof(string));
                            newHighLvlReport._dataTableNotUsed.Columns.Add("Reason", typeof(string));

                            DataRow dr_USED = null;
                            DataRow dr_NotUSED = null;

                            // r and ntu hold the index that the next imported row will take in the
                            // used and not-used tables, so each row's USE value can be set by
                            // index right after its import.
                            int r = 0;
                            int ntu = 0;

                            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                {

                                    dr_USED = _globalDataTable.Rows[i];
                                    newHighLvlReport._dataTableUsed.ImportRow(dr_USED);

                                    // modify a property of the Row just imported
                                    newHighLvlReport._dataTableUsed.Rows[r]["USE"] = true;
                                    r++;
                                    // the Row remains unchanged in the source DataTable
                                }
                                else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                {
                                    dr_NotUSED = _globalDataTable.Rows[i];
                                    newHighLvlReport._dataTableNotUsed.ImportRow(dr_NotUSED);

                                    // modify a property of the Row just imported
                                    newHighLvlReport._dataTableNotUsed.Rows[ntu]["USE"] = false;

                                    newHighLvlReport._dataTableNotUsed.Rows[ntu]["Reason"] = _globalDataTable.Rows[i]["Reason"];

                                    ntu++;
                                    // the Row remains unchanged in the source DataTable
                                }
                                else
                                {
                                    MessageBox.Show("Error!: Unknown DataRow", "ERROR!");
                                }

                                // AcceptChanges after each row marks the imported and edited rows
                                // as Unchanged, so the report tables carry no pending edits.
                                newHighLvlReport._dataTableUsed.AcceptChanges();
                                newHighLvlReport._dataTableNotUsed.AcceptChanges();
                            }



                            // The temp-folder prefix holding all saved bitmaps and the chosen
                            // report path are passed together.
                            bool blnCreate = newHighLvlReport.createReport(strPictureboxCircularPath, saveReportLocation);
                            #endregion

                            // Default report photos picked in the options are copied back into
                            // _globalDataTable by row position.
                            savePhotosSketchesLocationsForReport();

                            plotCharts(dataGridView1.CurrentCellAddress.Y);

                            // The save path is cleared only on this completed path; a run
                            // cancelled in the options dialog leaves it unchanged.
                            StaticReportOptions.saveReportPath = null;

                            //Set back to whats it supposed to be on the map
                            if (!blnWereSurveyedLocationsOn)
                            {
                                cbShowSurveyedLocation.Checked = false;
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                            }
                        }   //ContinueOn

                    } //Continue Report Creation
                }
                else
                {
                    MessageBox.Show("Please load a project or data first");
                }
            }
        }


        /// <summary>
        /// Saves one chip for row rowCount. It zooms to the row's X1/Y1 at the saved zoom extent,
        /// snapshots the map to &lt;image name&gt;_&lt;ID&gt;.bmp and re-encodes that bitmap as a
        /// TIFF of the same name. It then writes a matching .tfw world file and redraws the circles
        /// for the grid's current row. The return value is only the bitmap save result. Example:
        /// image file Site1.tif and ID 17 give Site1_17.bmp, Site1_17.tif and Site1_17.tfw.
        /// </summary>
        private bool saveImageChips(int rowCount, string strPath)
        {
            #region"Set up Variables"
            bool blnSuccess = false;
            bool blnSuccessSnapShot = false;
            double dblXMin;
            double dblYMin;

            //----------------------------------------------retrieve x,y, info for zoom function
            DataRow dr = _globalDataTable.Rows[rowCount];

            dblXMin = Convert.ToDouble(dr["X1"]);
            dblYMin = Convert.ToDouble(dr["Y1"]);

            string strID = _globalDataTable.Rows[rowCount]["ID"].ToString();

            string strImgName = System.IO.Path.GetFileNameWithoutExtension(_strFileName);

            Image img = new ImageClass();

            string strAxMap2 = strPath + "\\" + strImgName + "_" + strID + ".bmp";

            AAMapUtilities newMapUtils = new AAMapUtilities();

            #endregion

            #region"Image Chips Zoom To Point"
            //Do not know why, but even though this is the default zoom to point
            //if you do not do this default at first, then the ImageChips will be wrong

            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXMin, dblYMin, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, UserInformation.SaveZoomExtent);

            #endregion

            #region"Create Image Chip to be saved off"

            img = (Image)axMap1.SnapShot(axMap1.Extents);
            blnSuccess = img.Save(strAxMap2, false, ImageType.USE_FILE_EXTENSION, null);

            //save as a tiff with world file
            string tiffName = Path.ChangeExtension(strAxMap2, ".tif");

            System.Drawing.Image bmImage;
            // System.Drawing's Image.FromFile holds the file open until disposal, so bmImage must
            // be disposed before createReport deletes the chip folder's .bmp files.
            bmImage = System.Drawing.Image.FromFile(strAxMap2);
            bmImage.Save(tiffName, System.Drawing.Imaging.ImageFormat.Tiff);
            // The world file written next takes its pixel size from the .bmp and its extents from
            // the map after this refresh; the .tif has the same pixel size, so the .tfw fits it as
            // well.
            axMap1.Refresh();

            //grab the current extent
            Extents imageExtents = axMap1.Extents;
            //save the world file
            createTIFWorldFile(strAxMap2, imageExtents);
            ((Image)img).Close();
            bmImage.Dispose();
            #endregion

            // chipCount counts chips across the whole report and is reset at the start of
            // createReport.
            chipCount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnSuccess;
        }

        /// <summary>
        /// Same steps as the other overload, but the files are named by the row ID alone; for
        /// example ID 17 gives 17.bmp, 17.tif and 17.tfw.
        /// </summary>
        private bool saveImageChips(int rowCount, string strPath, bool blnValue)
        {
            #region"Set up Variables"
            bool blnSuccess = false;
            bool blnSuccessSnapShot = false;
            double dblXMin;
            double dblYMin;

            //----------------------------------------------retrieve x,y, info for zoom function
            DataRow dr = _globalDataTable.Rows[rowCount];

            dblXMin = Convert.ToDouble(dr["X1"]);
            dblYMin = Convert.ToDouble(dr["Y1"]);

            string strID = _globalDataTable.Rows[rowCount]["ID"].ToString();

            string strImgName = System.IO.Path.GetFileNameWithoutExtension(_strFileName);

            Image img = new ImageClass();

            string strAxMap2 = strPath + "\\" + strID + ".bmp";

            AAMapUtilities newMapUtils = new AAMapUtilities();

            #endregion

            #region"Image Chips Zoom To Point"
            //Do not know why, but even though this is the default zoom to point
            //if you do not do this default at first, then the ImageChips will be wrong

            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXMin, dblYMin, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, UserInformation.SaveZoomExtent);

            #endregion

            #region"Create Image Chip to be saved off"

            img = (Image)axMap1.SnapShot(axMap1.Extents);
            blnSuccess = img.Save(strAxMap2, false, ImageType.USE_FILE_EXTENSION, null);

            //save as a tiff with world file
            string tiffName = Path.ChangeExtension(strAxMap2, ".tif");

            System.Drawing.Image bmImage;
            bmImage = System.Drawing.Image.FromFile(strAxMap2);
            bmImage.Save(tiffName, System.Drawing.Imaging.ImageFormat.Tiff);
            axMap1.Refresh();

            //grab the current extent
            Extents imageExtents = axMap1.Extents;
            //save the world file
            createTIFWorldFile(strAxMap2, imageExtents);
            ((Image)img).Close();
            bmImage.Dispose();
            #endregion

            chipCount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnSuccess;
        }

        /// <summary>
        /// Writes a six-line world file beside filename with a .tfw extension: pixel width, two
        /// zero rotation terms, negative pixel height, then the X and Y of the centre of the
        /// top-left pixel. Example: extents x 1000 to 1200 and y 500 to 600 on a 400 by 200 image
        /// give 0.5, 0, 0, -0.5, 1000.25 and 599.75.
        /// </summary>
        public void createTIFWorldFile(string filename, Extents imgExtents)
        {
            //Get World File name
            string outputFile = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".tfw";
            FileInfo fi = new FileInfo(outputFile);
            StreamWriter sw = fi.CreateText();

            //Get image dimensions
            System.Drawing.Bitmap image = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(filename);
            int rows = image.Height;
            int cols = image.Width;

            //Calculate the necessary values
            double pixelX = (imgExtents.xMax - imgExtents.xMin) / cols;
            // pixelY is negative because image rows run downward from yMax.
            double pixelY = -((imgExtents.yMax - imgExtents.yMin) / rows);

            // The half-pixel offsets move from the extent corner to the centre of the top-left
            // pixel; the values are written with the invariant culture so the decimal separator is
            // a dot in any locale.
            double upLeftX = imgExtents.xMin + (0.5 * pixelX);
            double upLeftY = imgExtents.yMax + (0.5 * pixelY);

            //Write out new World File
            sw.WriteLine(pixelX.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine("0.000");
            sw.WriteLine("0.000");
            sw.WriteLine(pixelY.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(upLeftX.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine(upLeftY.ToString(CultureInfo.InvariantCulture));

            sw.Close();
            image.Dispose();
        }

        /// <summary>
        /// Copies defaultReportPhoto by row position, so row i of dtPaths must match row i of
        /// _globalDataTable and dtPaths must not have more rows. It runs only when associated
        /// images are enabled and dtPaths has a USED_IMAGE column and at least one row.
        /// </summary>
        private void savePhotosSketchesLocationsForReport()
        {
            if (StaticReportOptions.blnAssociatedImages)
            {
                if (StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE") && StaticReportOptions.dtPaths.Rows.Count > 0)
                {
                    for (int i = 0; i < StaticReportOptions.dtPaths.Rows.Count; i++)
                    {
                        _globalDataTable.Rows[i]["defaultReportPhoto"] = StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"];
                    }
                }
            }
        }

        /// <summary>
        /// Shows the report options dialog modally, disposes it and returns its blnEnd flag;
        /// blnCreateIt starts false, so the dialog is shown on every call.
        /// </summary>
        private bool Customize_Report()
        {
            bool blnCreateIt = false;
            if (blnCreateIt == false)
            {
                LorviTec.Forms.frmReportCustomize Informtaion = new LorviTec.Forms.frmReportCustomize();
                Informtaion.ShowDialog();
                this.Refresh();
 
                if (Informtaion.blnEnd)
                {
                    blnCreateIt = true;
                }
                Informtaion.Dispose();

            }

            return blnCreateIt;

        }        

        /// <summary>
        /// Zooms to the row's X1/Y1 at the saved zoom extent, saves a snapshot to
        /// u&lt;ucount&gt;.bmp in strPath and advances ucount. Files are therefore numbered in the
        /// order of used rows, not by row index. It returns the Save result and redraws the circles
        /// for the grid's current row, not for rowCount.
        /// </summary>
        private bool usedSaveMapImage(int rowCount, string strPath)
        {
            #region "Report Declarative"
            bool blnSuccess = false;
            #endregion

            #region"Set up Variables"

            double dblXMin;
            double dblYMin;

            DataRow dr = _globalDataTable.Rows[rowCount];

            dblXMin = Convert.ToDouble(dr["X1"]);
            dblYMin = Convert.ToDouble(dr["Y1"]);
            Image img = new ImageClass();

            string strAxMap2 = strPath + "u" + ucount + ".bmp";

            AAMapUtilities newMapUtils = new AAMapUtilities();


            #endregion

            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXMin, dblYMin, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, UserInformation.SaveZoomExtent);

            img = (Image)axMap1.SnapShot(axMap1.Extents);

            blnSuccess = img.Save(strAxMap2, false, ImageType.USE_FILE_EXTENSION, null);
            img.Close();

            ucount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnSuccess;


        }

        /// <summary>
        /// Reads height, width, cell size and lower left center of the image
        /// </summary>
        private void getImageDetails(string strFileName)
        {
            double[] dblimgSizeValues = new double[6];

            // ImageDetails must return at least six values in this order: height, width, x and y
            // cell size, and the X and Y of the lower-left pixel centre; imageBoundaries and
            // GetSavedPixels read the fields set here.
            dblimgSizeValues = _zooming.ImageDetails(_IMG, strFileName);

            _imgHeight = (int)dblimgSizeValues[0];
            _imgWidth = (int)dblimgSizeValues[1];
            _imgdx = dblimgSizeValues[2];
            _imgdy = dblimgSizeValues[3];
            _imgXLlCenter = dblimgSizeValues[4];
            _imgYLlCenter = dblimgSizeValues[5];

        }

        /// <summary>
        /// Same as usedSaveMapImage, but it writes ntu&lt;ncount&gt;.bmp and advances its own
        /// counter for rows not marked for use.
        /// </summary>
        private bool notusedSaveMapImage(int rowCount, string strPath)
        {
            #region"Set up Variables"
            bool blnSuccess = false;
            double dblXMin;
            double dblYMin;

            //----------------------------------------------retrieve x,y, info for zoom function
            DataRow dr = _globalDataTable.Rows[rowCount];

            dblXMin = Convert.ToDouble(dr["X1"]);
            dblYMin = Convert.ToDouble(dr["Y1"]);

            Image img = new ImageClass();

            string strAxMap2 = strPath + "ntu" + ncount + ".bmp";

            AAMapUtilities newMapUtils = new AAMapUtilities();

            #endregion

            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblXMin, dblYMin, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, UserInformation.SaveZoomExtent);

            img = (Image)axMap1.SnapShot(axMap1.Extents);

            blnSuccess = img.Save(strAxMap2, false, ImageType.USE_FILE_EXTENSION, null);
            img.Close();

            ncount++;

            drawCircles(dataGridView1.CurrentCellAddress.Y);

            return blnSuccess;

        }

        /// <summary>
        /// Reads the whole file into one array; a file longer than int.MaxValue bytes makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private byte[] GetImageData(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                return br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
            }
        }

        /// <summary>
        /// Shows five message boxes in turn, with the texts grid_0 to grid_4, each built by joining
        /// "grid_" and the index with an empty separator.
        /// </summary>
        public void getColumnLocation()
        {
            for (int i = 0; i <= 4; i++)

            {
                string[] arr1 = new string[] { "grid_", i.ToString() };
                String notUsed = "";
                String myString3 = String.Join(notUsed, arr1, 0, 2);

                MessageBox.Show(myString3);
            }
        }


        #endregion

        #region"Properties"
        /// <summary>
        /// Packs _newPlot's statistics into a 22-element array in fixed order: 0-1 min delta X/Y,
        /// 2-3 max, 4-5 mean, 6-7 root error X/Y, 8 ratio, 9-10 CE90/CE95 radius, 11-12 skew X/Y,
        /// 13 bias, 14 observation count as a double, 15 RMSER, 16-17 SDX/SDY, 18 SdRmseH, 19 SdH,
        /// 20 confidence interval, 21 NSSDA95. Any code that reads it by position depends on this
        /// order.
        /// </summary>
        internal double[] Error
        {
            get
            {
                double dblMinDeltaXtot = _newPlot._dblMinDeltaX;
                double dblMinDeltaYtot = _newPlot._dblMinDeltaY;

                double dblMaxDeltaXtot = _newPlot._dblMaxDeltaX;
                double dblMaxDeltaYtot = _newPlot._dblMaxDeltaY;

                double dblAvgDeltaXtot = _newPlot._dblMeanDeltaX;
                double dblAvgDeltaYtot = _newPlot._dblMeanDeltaY;

                double dblRootErrorXtot = _newPlot._RootErrorX;
                double dblRootErrorYtot = _newPlot._RootErrorY;

                double dblRATIO = _newPlot._ratio;
                double dblRadiusCE90 = _newPlot._radiusCE90;
                double dblRadiusCE95 = _newPlot._radiusCE95;

                double dblSkewDeltaXtot = _newPlot._dblSkewDeltaX;
                double dblSkewDeltaYtot = _newPlot._dblSkewDeltaY;

                double dblBIAStot = _newPlot._dblBIAS;
                double dblNtot = _newPlot._intObservations;

                double dblRMSERtot = _newPlot._dblRMSER;
                double dblSDXtot = _newPlot._dblSDX;
                double dblSDYtot = _newPlot._dblSDY;
                double dblSDRMSEHtot = _newPlot._dblSdRmseH;
                double dblSDHtot = _newPlot._dblSdH;
                double dblConfInterval = _newPlot._dblConfidenceInterval;
                double dblNSSDA95tot = _newPlot._dblNSSDA95;

                double[] dblErrorArray = new double[] {  dblMinDeltaXtot, dblMinDeltaYtot, 
                                        dblMaxDeltaXtot, dblMaxDeltaYtot, dblAvgDeltaXtot,
                                        dblAvgDeltaYtot, dblRootErrorXtot, dblRootErrorYtot, 
                                        dblRATIO, dblRadiusCE90, dblRadiusCE95,
                                        dblSkewDeltaXtot, dblSkewDeltaYtot, dblBIAStot, 
                                        dblNtot, dblRMSERtot, dblSDXtot,dblSDYtot,
                                        dblSDRMSEHtot, dblSDHtot, dblConfInterval, 
                                        dblNSSDA95tot
                                      };


                return dblErrorArray;
            }
        }
        #endregion


        #region "Report DLL"

        /// <summary>
        /// Prepares the map image and extents that the vector offset plot window is given. It
        /// creates the temp folder if it is missing; otherwise it deletes every .bmp file in it,
        /// including report snapshots. It then zooms to the maximum visible extents, stores them in
        /// _axMapExtents, and saves a snapshot to VectorPlot.bmp, whose path goes into
        /// _axMapScreenShot.
        /// </summary>
        private void extentsMapScreenShot()
        {

            bool blnSuccessSnapShot = false;

            if (!System.IO.Directory.Exists(_strApplicationTempPath))
            {
                System.IO.Directory.CreateDirectory(_strApplicationTempPath);
            }
            else
            {
                if (System.IO.Directory.Exists(_strApplicationTempPath))
                {
                    string[] Removelocations = System.IO.Directory.GetFiles(_strApplicationTempPath, "*.bmp");
                    foreach (string PrevImg in Removelocations)
                    {
                        System.IO.File.Delete(PrevImg);
                    }
                }
            }

            #region"axMap Screen Shot"
            axMap1.ZoomToMaxVisibleExtents();
            _axMapExtents = (Extents)axMap1.Extents;
            _axMapScreenShot = _strApplicationTempPath + "\\" + "VectorPlot" + ".bmp";

            Image img = (Image)axMap1.SnapShot(axMap1.Extents);
            blnSuccessSnapShot = img.Save(_axMapScreenShot, false, ImageType.USE_FILE_EXTENSION, null);
            #endregion
        }

        #endregion
        private void btnCaclRMSE_Click(object sender, EventArgs e)
        {
            CalculateTable();
        }

        /// <summary>
        /// Replots the charts for the selected row when the copy of used rows passes four-column
        /// validation. With no selected row (index -1) nothing happens; otherwise an incomplete
        /// table produces a message.
        /// </summary>
        private void CalculateTable()
        {
            validate validateTableOBJ = new validate();
            System.Data.DataTable dt;
            copyDataTableUseFields(out dt, dataGridView1.CurrentCellAddress.Y);

            if (dataGridView1.CurrentCellAddress.Y > -1)
            {

                bool blnValidate = validateTableOBJ.validateDataTable4Cols(ref dt);

                if (blnValidate)
                {
                    plotCharts(dataGridView1.CurrentCellAddress.Y);
                }
                else MessageBox.Show(" Please complete the checked Grid Data.");
            }
        }

        /// <summary>
        /// Returns the grid's current row index after loading that row's X1/Y1 into
        /// _Xcurrent/_Ycurrent. It returns -1 when no row is current or either coordinate is
        /// DBNull, and the previous coordinates then stay in place.
        /// </summary>
        private int setXYCurrent()
        {
            int currentCellAddress = dataGridView1.CurrentCellAddress.Y;

            if (currentCellAddress != -1)
            {
                if (!Convert.IsDBNull(_globalDataTable.Rows[currentCellAddress]["X1"]) && !Convert.IsDBNull(_globalDataTable.Rows[currentCellAddress]["Y1"]))
                {
                    _Xcurrent = Convert.ToDouble(_globalDataTable.Rows[currentCellAddress]["X1"]);
                    _Ycurrent = Convert.ToDouble(_globalDataTable.Rows[currentCellAddress]["Y1"]);

                    return currentCellAddress;

                }
                else return -1;
            }
            else return -1;
        }

        /// <summary>
        /// Loads X1/Y1 of the given row without a DBNull check, so callers must pass a row whose
        /// coordinates are set; -1 leaves the fields unchanged.
        /// </summary>
        private void setXYCurrent(int intRowNumber)
        {
            if (intRowNumber != -1)
            {
                _Xcurrent = Convert.ToDouble(_globalDataTable.Rows[intRowNumber]["X1"]);
                _Ycurrent = Convert.ToDouble(_globalDataTable.Rows[intRowNumber]["Y1"]);
            }
        }


        /// <summary>
        /// Saves the current slider position as the zoom extent for later row changes, then zooms
        /// to the current point at that extent. A nonzero slider value is also stored in
        /// UserInformation.SaveZoomExtent, which the snapshot and chip methods use; a zero value
        /// only updates _SavedSlideBarValue.
        /// </summary>
        private void btnSvContextExtent_Click(object sender, EventArgs e)
        {
            int currentCellAddress;

            validate validateTableOBJ = new validate();
            bool blnValidate = validateTableOBJ.validateDataTable2Cols(ref _globalDataTable);

            if (blnValidate)
            {
                currentCellAddress = setXYCurrent();
                if (currentCellAddress != -1)
                {
                    if (_SlideBarValue != 0)
                    {
                        _SavedSlideBarValue = _SlideBarValue;
                        UserInformation.SaveZoomExtent = _SavedSlideBarValue;
                        mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), this._dblScaleIncrements, this._dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, _SavedSlideBarValue);
                    }
                    else
                    {
                        // User doesnt change the SlideBar value after using "Zoom Focus"
                        _SavedSlideBarValue = _SlideBarValue;
                        mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), this._dblScaleIncrements, this._dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, _SavedSlideBarValue);
                    }
                    _blnSvContextExtent = true; // makes sure it is only chosen once
                    // The tan colour marks that a saved extent is active; from now on ZoomFocus
                    // applies the saved extent on every row change.
                    btnSvContextExtent.BackColor = System.Drawing.Color.Tan;
                    _blnImageLoaded = true;
                    _BlnScrollLayer = false;    // removes Lock-In Value-Set by TrackBar_Slide Method.
                }
                else
                {
                    // With no current row that has usable coordinates, the slider is reset to 0.
                    BtnSlideBar.Value = 0;
                }

            }
            else
            {
                // The message depends on whether reference locations were never loaded
                // (_blnGRPLoaded false) or were loaded but are incomplete.
                if (!_blnGRPLoaded)
                {
                    MessageBox.Show("Please load Reference Survey Locations First");
                }
                else
                {
                    MessageBox.Show("Reference Survey Locations is not complete");
                }
            }
        }

        /// <summary>
        /// Zooms around the current row's X1/Y1 to the slider's scale and sets _BlnScrollLayer, so
        /// ZoomFocus keeps using the slider scale. The direct (double) casts need X1 and Y1 to hold
        /// double values, and a current row must exist. With an empty table, the slider is set to 1
        /// instead.
        /// </summary>
        private void BtnSlideBar_ValueChanged(object sender, EventArgs e)
        {
            _SlideBarValue = BtnSlideBar.Value;
            if (_globalDataTable.Rows.Count > 0)
            {
                double Xcurr = (double)_globalDataTable.Rows[this.dataGridView1.CurrentRow.Index]["X1"];
                double Ycurr = (double)_globalDataTable.Rows[this.dataGridView1.CurrentRow.Index]["Y1"];

                mapUtils.setScaleAccordingToTrackBar(ref axMap1, Xcurr, Ycurr, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, _SlideBarValue, ref txtCurrentScale);
                _BlnScrollLayer = true;
            }
            else { BtnSlideBar.Value = 1; }

        }

        /// <summary>
        /// After validation, a slider value of 0 is treated as 1, and values from 1 to 500 zoom and
        /// set the scroll lock, while higher values zoom nothing. Any pass with a usable current
        /// row switches to select-point mode if it is not active; a failed validation warns the
        /// user and resets the slider to 0.
        /// </summary>
        private void BtnSlideBar_Scroll(object sender, EventArgs e)
        {
            _SlideBarValue = BtnSlideBar.Value;

            validate validateTableOBJ = new validate();
            bool blnValidate = validateTableOBJ.validateDataTable2Cols(ref _globalDataTable);
            if (blnValidate)
            {
                int currentCellAddress = setXYCurrent();
                if (currentCellAddress != -1)
                {
                    if (_SlideBarValue == 0)
                    {
                        int currentCellAdd = setXYCurrent();
                        if (currentCellAdd != -1)
                        {
                            _SlideBarValue = 1;
                            SingleImageZoomToPointUsingTrackBar();
                        }
                    }
                    else if (_SlideBarValue >= 1 && _SlideBarValue <= 500)
                    {
                        _BlnScrollLayer = true;
                        SingleImageZoomToPointUsingTrackBar();

                    }

                    if (!_blnSelectPoint) changeToModeSelectPoint();

                    _blnImageLoaded = true;
                }

            }
            else
            {
                MessageBox.Show("Please Load Points");
                BtnSlideBar.Value = 0;
            }
        }

        /// <summary>
        /// Zooms only when both current coordinates are above -1 and the current row's Reason is
        /// not "OB"; the zoom uses the live slider value and _intMinPixels.
        /// </summary>
        private void SingleImageZoomToPointUsingTrackBar()
        {
            if (_Xcurrent > -1 && _Ycurrent > -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    _zooming.SingleImageZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref axMap1,
                                                     _SlideBarValue, _intMinPixels);

                }
            }
        }

        /// <summary>
        /// Moves the slider to 1 and zooms to the current point. Assigning BtnSlideBar.Value raises
        /// BtnSlideBar_ValueChanged when the value changes, so that handler's scale-based zoom runs
        /// first and this method's zoom is applied after it.
        /// </summary>
        private void BtnZFMaxImage_Click(object sender, EventArgs e)
        {
            int currentCellAddress;

            validate validateTableOBJ = new validate();
            bool blnValidate = validateTableOBJ.validateDataTable2Cols(ref _globalDataTable);
            if (blnValidate)
            {
                currentCellAddress = setXYCurrent();
                if (currentCellAddress != -1)
                {
                    _SlideBarValue = 1;
                    BtnSlideBar.Value = _SlideBarValue;
                    SingleImageZoomToPointUsingTrackBar();

                }

            }
        }

        /// <summary>
        /// A row header click redraws the circles and charts for the new row first, so the zoom
        /// that follows targets the coordinates setXYCurrent has just loaded.
        /// </summary>
        private void dataGridSingleImage_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            plotCirclesCharts_RowNumber();
            ZoomFocus();
        }

        /// <summary>
        /// Because this goes through setXYCurrent, the current row also becomes the zoom target.
        /// Nothing is drawn without valid coordinates or a bound grid, and charts are plotted only
        /// when they are loaded.
        /// </summary>
        private void plotCirclesCharts_RowNumber()
        {
            int currentCellAddress = setXYCurrent();
            if (currentCellAddress != -1)
            {
                if (dataGridView1.DataSource != null)
                {
                    drawCircles(currentCellAddress);
                    if (_blnChrtLoaded)
                    {
                        plotCharts(currentCellAddress);
                    }

                }
            }
        }

        /// <summary>
        /// Chooses the zoom for the current point. With a saved context extent, the saved-extent
        /// zoom is applied last and the slider is moved to match the resulting scale; otherwise the
        /// slider-based zoom is applied. When _BlnScrollLayer is set, a slider-based zoom also runs
        /// first, so without a saved extent it runs twice.
        /// </summary>
        private void ZoomFocus()
        {
            _blnImageLoaded = true;
            if (_BlnScrollLayer)
            {
                mapUtils.setScaleAccordingToTrackBar(ref axMap1, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale);
            }

            if (_blnSvContextExtent)
            {
                mapUtils.setScaleAccordingToSavedExtent(ref axMap1, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), this._dblScaleIncrements, this._dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale, _SavedSlideBarValue);

                // ValueChanged is detached while the slider is synced, so BtnSlideBar_ValueChanged
                // does not zoom again or set _BlnScrollLayer.
                BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                mapUtils.setSliderBarFromScale(ref BtnSlideBar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
                BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);

                btnSvContextExtent.BackColor = System.Drawing.Color.Tan;
            }
            else
            {
                mapUtils.setScaleAccordingToTrackBar(ref axMap1, _Xcurrent, _Ycurrent, Convert.ToDouble(txtCurrentScale.Text), _dblScaleIncrements, _dblSteps, this.BtnSlideBar.Value, ref this.txtCurrentScale);
            }
        }

        /// <summary>
        /// Same checks as SingleImageZoomToPointUsingTrackBar, but it zooms with
        /// _SavedSlideBarValue instead of the live slider value.
        /// </summary>
        private void SingleImageZoomToPointUsingSavedTrackBar()
        {
            if (_Xcurrent > -1 && _Ycurrent > -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    _zooming.SingleImageZoomToPointUsingTrackBar(_Xcurrent, _Ycurrent, ref axMap1,
                                                     _SavedSlideBarValue, _intMinPixels);

                }
            }
        }

        /// <summary>
        /// Reacts only when a current cell exists, and it uses the row from the event rather than
        /// the current cell both as the zoom target and for drawing.
        /// </summary>
        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (this.dataGridView1.CurrentCellAddress.X != -1)
            {

                // Record the current X and Y axis from current Row.
                setXYCurrent(e.Row.Index);
                ZoomFocus();
                if (dataGridView1.DataSource != null)
                {
                    drawCircles(e.Row.Index);
                    if (_blnChrtLoaded)
                    {
                        plotCharts(e.Row.Index);
                    }
                }

            }
        }

        private void pictureBox_VectorPlot_MouseMove(object sender, MouseEventArgs e)
        {
            pictureBox_vectorPlot.Cursor = Cursors.Cross;
        }

        private void pictureBox_VectorPlot_MouseUp(object sender, MouseEventArgs e)
        {
            int px = e.X;
            int py = e.Y;

            if (_blnChrtLoaded)
            {
                // PtSelectUsingVectorPlotRowNumber maps the click position to a row; a negative
                // result means no arrow base was hit.
                _intVectorPlotSelectedRowNumber = _newPlot.PtSelectUsingVectorPlotRowNumber(px, py);
                if (_intVectorPlotSelectedRowNumber < 0)
                {
                    MessageBox.Show("Please click on the base of Arrow");
                }
                else
                {
                    _blnVectorPlotSelectedRowNo = true;
                    _blnImageLoaded = true;
                    setCurretRowDataGrid(_intVectorPlotSelectedRowNumber);
                }
            }
            else
            {
                MessageBox.Show("There is no plot to select a point. Please try again later after plotting the charts. ", "Invalid Input", MessageBoxButtons.OK);
                _blnVectorPlotSelectedRowNo = false;
            }
        }

        /// <summary>
        /// Selects row intRow with SelectionChanged detached, so setting CurrentCell does not fire
        /// it. It then redraws and calls the handler once directly with null arguments, so the
        /// handler must accept nulls. intRow must be a valid grid row index.
        /// </summary>
        private void setCurretRowDataGrid(int intRow)
        {
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            if (_globalDataTable.Rows.Count != 0)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[intRow].Cells[0];
                plotCirclesCharts_RowNumber();
                dataGridView1_SelectionChanged(null, null);
            }
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
        }

        private void ScalingFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (_blnChrtLoaded)
            {
                // KeyValue 13 is the Enter key; only Enter triggers a replot.
                if (e.KeyValue == 13)
                {
                    try
                    {
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                    catch (System.OverflowException)
                    {
                        // An overflow while plotting with the typed scaling factor resets it to
                        // 200 and replots; an overflow during that second plot is not caught here.
                        MessageBox.Show("The Scaling Factor value " + ScalingFactor.Text + " entered is causing an Overflow Error.\n To avoid this, the default scaling factor of 200 is applied.");
                        ScalingFactor.Text = "200";
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                }
            }
        }

        /// <summary>
        /// return maximum and minimum values of reference image
        /// </summary>
        /// <param name="_dblXmin"></param>
        /// <param name="_dblYmin"></param>
        /// <param name="_dblXmax"></param>
        /// <param name="_dblYmax"></param>
        private void imageBoundaries(out double _dblXmin, out double _dblYmin, out double _dblXmax, out double _dblYmax)
        {
            // Bounds run from the lower-left pixel centre, adding cell size times pixel count; for
            // example centre x 100, cell size 2 and width 50 give xmin 100 and xmax 200.
            _dblXmin = _imgXLlCenter;
            _dblYmin = _imgYLlCenter;
            _dblXmax = _imgXLlCenter + (_imgdx * _imgWidth);
            _dblYmax = _imgYLlCenter + (_imgdy * _imgHeight);
        }

        /// <summary>
        /// Turns the saved slider value into a pixel count, with the image height capped at 10000
        /// as dblMin. A saved value of 0, or a non-positive height, gives 50. Values of 500 or more
        /// give dblMin/1000 × (500 − value) + _intMinPixels; lower values give dblMin/2 × (500 −
        /// value)/500. Example: height 4000 and saved value 100 give 2000 × 400 / 500 = 1600. The
        /// result is floored and converted to a 16-bit integer.
        /// </summary>
        private int GetSavedPixels()
        {
            double dblMin = _imgHeight;

            if (_imgHeight > 10000)
            {
                dblMin = 10000;
            }

            double dblPixels = 0;


            if (_SavedSlideBarValue == 0)
                dblPixels = 50;
            else
            {
                if (dblMin > 0)
                {
                    if (_SavedSlideBarValue >= 500)
                    {

                        dblPixels = ((dblMin / Convert.ToDouble(1000)) * (500 - _SavedSlideBarValue) + _intMinPixels);

                    }
                    else
                    {
                        dblPixels = ((dblMin / Convert.ToDouble(2)) * (500 - _SavedSlideBarValue) / 500);
                    }
                }
                else
                {
                    dblPixels = 50;
                }
            }

            return Convert.ToInt16(Math.Floor(dblPixels));
        }
    }
}
