/*
 * Builds the image review report and exports the reviewed points, and also handles the slider,
 * selection, grid navigation and layer styling controls of the reviewer form. createReport is the
 * main path. It asks for report options and a save path, then captures one map snapshot per row
 * whose USE flag is true. If image chips are enabled, it also saves a chip with a TIFF copy and a
 * world file for each of those rows. It then splits the rows into used and not-used tables,
 * captures a summary image and hands everything to rptImageReview. All of these methods share the
 * form's fields: _globalDataTable, axMap1, the slider values and the ucount, ncount and chunkCount
 * counters that createReport resets before each run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Globalization;
using MapWinGIS;
using AxMapWinGIS;
using LorviTec.Classes;

namespace LorviTec.Forms
{
    public partial class frmReviewer : System.Windows.Forms.Form
    {

        #region SaveReview

        /// <summary>
        /// Shows the options dialog first and stops there unless Customize_Report returns true; a
        /// null path from the save dialog also stops the run. The map and label state is changed to
        /// capture images and is restored before returning.
        /// </summary>
        private void createReport()
        {
            bool blnCreateFiles = Customize_Report();

            if (blnCreateFiles)
            {
                // Counters restart at zero so snapshot and chip numbering begins at u0 for each
                // report rather than continuing from a previous run.
                ucount = 0;
                ncount = 0;
                chunkCount = 0;
                //creates your save directory for all the images.
                clsFileHandler clsFileGetPaths = new clsFileHandler();
                string strTempFilePath = clsFileGetPaths.saveReportFileDialog();
                if (strTempFilePath != null)
                {
                    //disables ancillary shape layers if wanted
                    if (StaticReportOptions.blnTurnAncillaryShapesOff)
                    {
                        // Hidden ancillary layers are reloaded at the end only when
                        // blnTurnAncillaryShapesOff is still set, after which the flag is cleared.
                        clearAncillaryLayers();
                    }

                    // Chips go in a sibling folder of the report, e.g. a report saved as
                    // C:\R\review.pdf gives the folder C:\R\review_iChips.
                    string strChunkFileName = Path.GetFileNameWithoutExtension(strTempFilePath) + "_iChips";
                    string strChunkCandidatePath = Path.GetDirectoryName(strTempFilePath) + "\\" + strChunkFileName;

                    bool blnOverwriteReport = true;

                    //creates directories if not already created... cancel out of report if the user decides not to overwrite the directory
                    if (StaticReportOptions.blnCreateImageChips)
                    {
                        // A new chip folder is only created when the report's parent directory
                        // exists; otherwise no folder is made here.
                        if (!Directory.Exists(strChunkCandidatePath))
                        {
                            if (Directory.Exists(Path.GetDirectoryName(strTempFilePath)))
                            {
                                DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(strTempFilePath));
                                dir.CreateSubdirectory(strChunkFileName);
                            }
                        }
                        else
                        {
                            DialogResult result = MessageBox.Show("Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No)
                            {
                                blnOverwriteReport = false;
                                // Answering No restarts the whole flow from the options dialog;
                                // when that inner call returns, this outer call skips generation
                                // because blnOverwriteReport is false and only runs the
                                // ancillary-layer restore below.
                                createReport();
                            }
                            else
                            {
                                blnOverwriteReport = true;
                            }
                        }
                    }

                    if (blnOverwriteReport)
                    {
                        string strIMGInput = _strApplicationTempPath + "\\";
                        string strChunkImgInput = staticGeneralProjectOptions.strChunkImagePath;

                        LorviTec.Classes.rptImageReview myNewReport = new LorviTec.Classes.rptImageReview();

                        StaticReportOptions._strShapeFile = _strSavedShpFileCopyPath;
                        myNewReport.strImageType = _strImgType;
                        // The report receives a copy, so later edits to the grid's table do not
                        // change the data it was given.
                        myNewReport._dataTableGlobal = _globalDataTable.Copy();
                        myNewReport._strScaling = txtCurrentScale2.Text;

                        string strdtPath = _strApplicationPath + "\\summaryPageImage.bmp";
                        // The summary image path is assigned before the file exists; it is written
                        // further down, just before myNewReport.createReport is called.
                        myNewReport.strSummaryPageImagePath = strdtPath;

                        //makes the points appear in circles (to save them)
                        bool blnLabelNotvisible = false;
                        // blnLabelNotvisible records that labels were hidden before the report, so
                        // the original hidden state can be put back after all snapshots are taken.
                        if (!clsStaticOptionsForShapes.revLabelVisible)
                        {
                            blnLabelNotvisible = true;
                            //makes labels visible unless they are turned off for the report
                            if (!StaticReportOptions.blnTurnLabelsOff)
                            {
                                // Labels are switched on for the captures only when the user did
                                // not tick the option to turn them off; the cbTurnLabelsOff box is
                                // only enabled in that same hidden-label case.
                                clsStaticOptionsForShapes.revLabelVisible = true;
                            }
                            //    visibility of labels is changed but still displayed
                            drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);
                        }
                        else drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);

                        //loops through and saves images
                        for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                        {
                            // Only rows with USE true get a map snapshot; false rows fall into the
                            // empty branch, so the message below is reached only if USE is neither
                            // true nor false after conversion.
                            if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                            {
                                // The snapshots are written to the application temp folder as
                                // u0.bmp, u1.bmp and so on, in the order of the used rows.
                                usedSaveMapImage(i, strIMGInput);
                            }
                            else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                            {
                            }
                            else
                            {
                                MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");
                                return;
                            }

                            if (StaticReportOptions.blnCreateImageChips)
                            {
                                if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                {
                                    // The default format takes precedence; if neither format flag
                                    // is set, no chip is saved for the row, although the .bmp
                                    // cleanup still runs.
                                    if (StaticReportOptions.blnICHIPSDefaultFormat)
                                    {
                                        saveImageChips(i, strChunkCandidatePath);
                                    }
                                    else if (StaticReportOptions.blnICHIPSAltFormat)
                                    {
                                        saveImageChips(i, strChunkCandidatePath, true);
                                    }

                                    //Delete old .bmp files in directory
                                    if (Directory.Exists(strChunkCandidatePath))
                                    {
                                        // Each chip is first written as a .bmp and then copied to
                                        // .tif, so this removes the .bmp files and leaves the .tif
                                        // and .tfw pairs. It can only succeed because
                                        // saveImageChips disposes the System.Drawing image that
                                        // holds the .bmp open.
                                        foreach (string file in Directory.GetFiles(strChunkCandidatePath, "*.bmp"))
                                            File.Delete(file);
                                    }
                                }
                            }
                        }

                        #region ("Dummy Fix code")
                        //This is dummyF code to make the data work.
                        //create a used datatable by adding a bool of True and copy over everything.
                        myNewReport._dataTableUsed.Columns.Add("USE", typeof(bool));
                        // The used table keeps Initials and TileID, while the not-used table keeps
                        // the second coordinate pair and the deltas. ImportRow copies only columns
                        // whose names exist in the target table, so each table receives just its
                        // own subset.
                        myNewReport._dataTableUsed.Columns.Add("ID", typeof(string));
                        myNewReport._dataTableUsed.Columns.Add("X1", typeof(double));
                        myNewReport._dataTableUsed.Columns.Add("Y1", typeof(double));
                        myNewReport._dataTableUsed.Columns.Add("Reason", typeof(string));
                        myNewReport._dataTableUsed.Columns.Add("Initials", typeof(string));
                        myNewReport._dataTableUsed.Columns.Add("TileID", typeof(string));

                        myNewReport._dataTableNotUsed.Columns.Add("USE", typeof(bool));
                        myNewReport._dataTableNotUsed.Columns.Add("ID", typeof(string));
                        myNewReport._dataTableNotUsed.Columns.Add("X1", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("Y1", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("X2", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("Y2", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("DeltaX", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("DeltaY", typeof(double));
                        myNewReport._dataTableNotUsed.Columns.Add("Reason", typeof(string));

                        DataRow importRow = null;
                        DataRow importRow2 = null;
                        // These indexes track the row just imported, because ImportRow appends to
                        // the end; e.g. the third used row found is written at index 2 of
                        // _dataTableUsed.
                        int usedRowAddor = 0;
                        int notUsedRowAddor = 0;

                        for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                            {
                                importRow = _globalDataTable.Rows[i];
                                myNewReport._dataTableUsed.ImportRow(importRow);

                                myNewReport._dataTableUsed.Rows[usedRowAddor]["USE"] = true;
                                myNewReport._dataTableUsed.Rows[usedRowAddor]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                myNewReport._dataTableUsed.Rows[usedRowAddor]["Initials"] = _globalDataTable.Rows[i]["Initials"];
                                usedRowAddor++;

                            }
                            else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                            {
                                importRow2 = _globalDataTable.Rows[i];
                                myNewReport._dataTableNotUsed.ImportRow(importRow2);

                                myNewReport._dataTableNotUsed.Rows[notUsedRowAddor]["USE"] = false;
                                myNewReport._dataTableNotUsed.Rows[notUsedRowAddor]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                notUsedRowAddor++;
                            }
                            else MessageBox.Show("Error!: Unknown DataRow", "ERROR!");
                        }

                        // AcceptChanges marks the imported and edited rows as unchanged before the
                        // tables go to the report.
                        myNewReport._dataTableUsed.AcceptChanges();
                        myNewReport._dataTableNotUsed.AcceptChanges();

                        //No labels and circles
                        if (blnLabelNotvisible)
                        {
                            // The original hidden-label state is restored and the circles are
                            // redrawn, so the labels forced on for the captures disappear again.
                            clsStaticOptionsForShapes.revLabelVisible = false;
                            //    visibility of labels is changed but still displayed
                            drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);
                        }
                        else drawCirclesForReport(dataGridView1.CurrentCellAddress.Y);

                        // Everything that is on the map before the summary snapshot is cleared
                        // through clearImage, and the view is then zoomed to the review
                        // shapefile's full extent.
                        clearImage();

                        //add the shapefile and get the summary image
                        axMap1.ZoomToLayer(_intShpLayerHandle);
                        MapWinGIS.Image img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
                        // This writes the file whose path was handed to the report earlier as
                        // strSummaryPageImagePath.
                        img.Save(strdtPath, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
                        img.Close();

                        //load my data into the report and add new folders and paths to  the project file
                        myNewReport.createReport(_strField, _strApplicationTempPath, strTempFilePath);
                        #endregion
                    }
                    //reverts shape layers if they were changed
                    if (StaticReportOptions.blnTurnAncillaryShapesOff)
                    {
                        // This runs even when the user declined to overwrite the chip folder, so
                        // layers cleared earlier are always reloaded in that case.
                        loadAncilaryLayers();
                        StaticReportOptions.blnTurnAncillaryShapesOff = false;
                    }
                }
            }
        }

        /// <summary>
        /// Captures the map around one row's X1/Y1 point and saves it as strPath + "u" + ucount +
        /// ".bmp"; strPath must already end with a separator, as createReport's temp path does. It
        /// returns whether the save succeeded.
        /// </summary>
        private bool usedSaveMapImage(int rowCount, string strPath)
        {
            bool blnSaved = false;
            bool blnLoaded = false;

            DataRow selectedRow = _globalDataTable.Rows[rowCount];
            double dblXPos = Convert.ToDouble(selectedRow["X1"]);
            double dblYPos = Convert.ToDouble(selectedRow["Y1"]);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            string strFile = strPath + "u" + ucount + ".bmp";

            AAMapUtilities mapUtils = new AAMapUtilities();
            // The scale is set from the saved zoom extent and the current slider value before the
            // view is captured, so every snapshot uses the same framing rule.
            mapUtilities.setScaleAccordingToSavedExtent(ref axMap1,dblXPos, dblYPos, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            // When the check is true, loadImageContainingPoint is called; otherwise
            // load3x3ImagesContainingPoint is called for the same point.
            bool blnResult = _zoomingZoomFeature.checkLoadSingleOR3x3(dblXPos, dblYPos, _strField, _SHPfile, axMap1.Extents as MapWinGIS.Extents);

            if (blnResult)
            {
                blnLoaded = loadImageContainingPoint(dblXPos, dblYPos);
            }
            else
            {
                blnLoaded = load3x3ImagesContainingPoint(dblXPos, dblYPos);
            }


            // The snapshot covers the current map extents, so its content depends on the scale
            // step and image loading above.
            img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
            blnSaved = img.Save(strFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            img.Close();
            // ucount advances even when the save fails, so the file numbers stay aligned with the
            // order of used rows.
            ucount++;
            // The circles are redrawn for the grid's current row after the capture.
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnSaved;
        }

        /// <summary>
        /// Follows the same steps as usedSaveMapImage but names files ntu0.bmp, ntu1.bmp and so on,
        /// adds its own backslash after strPath and advances ncount.
        /// </summary>
        private bool notusedSaveMapImage(int rowCount, string strPath)
        {
            bool blnSaved = false;
            bool blnLoaded = false;

            DataRow selectedRow = _globalDataTable.Rows[rowCount];
            double dblXPos = Convert.ToDouble(selectedRow["X1"]);
            double dblYPos = Convert.ToDouble(selectedRow["Y1"]);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            string strFile = strPath + "\\" + "ntu" + ncount + ".bmp";

            AAMapUtilities mapUtils = new AAMapUtilities();
            mapUtilities.setScaleAccordingToSavedExtent(ref axMap1,dblXPos, dblYPos, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            bool blnResult = _zoomingZoomFeature.checkLoadSingleOR3x3(dblXPos, dblYPos, _strField, _SHPfile, axMap1.Extents as MapWinGIS.Extents);

            if (blnResult)
            {
                blnLoaded = loadImageContainingPoint(dblXPos, dblYPos);
            }
            else
            {
                blnLoaded = load3x3ImagesContainingPoint(dblXPos, dblYPos);
            }

            img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
            blnSaved = img.Save(strFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
            img.Close();
            ncount++;
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnSaved;
        }

        //image chip code
        //method when NOT specified, default to _id_x-y save
        private bool saveImageChips(int rowCount, string strPath)
        {
            bool blnSaved = false;
            bool blnLoaded = false;

            DataRow selectedRow = _globalDataTable.Rows[rowCount];
            double dblXPos = Convert.ToDouble(selectedRow["X1"]);
            double dblYPos = Convert.ToDouble(selectedRow["Y1"]);

            // The file name is built after this load, so it uses whatever _strTempShapeID holds
            // once loadImageContainingPoint has run.
            blnLoaded = loadImageContainingPoint(dblXPos, dblYPos);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            string strFile = "";

            if (_strTempShapeID == "")
            {
                strFile = strPath + "\\OUT OF BOUNDS_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }
            else
            {
                strFile = strPath + "\\" + _strTempShapeID + "_" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }

            AAMapUtilities mapUtils = new AAMapUtilities();
            // The scale is applied after the image load and before the snapshot; the extents read
            // further down for the world file come from this same view.
            mapUtilities.setScaleAccordingToSavedExtent(ref axMap1, dblXPos, dblYPos, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnSaved = img.Save(strFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);

            //save a tiff copy of the image and create a world file for it
            string tifFile = Path.ChangeExtension(strFile, ".tif");
            // Image.FromFile keeps the .bmp open until Dispose, which is why convertImg is
            // disposed below before createReport deletes the .bmp files.
            System.Drawing.Image convertImg = System.Drawing.Image.FromFile(strFile);
            convertImg.Save(tifFile, ImageFormat.Tiff);
            axMap1.Refresh();
            MapWinGIS.Extents extents = (Extents)axMap1.Extents;
            // The world file is named from the .bmp path but with a .tfw extension, so it pairs
            // with the .tif just written; its pixel size is taken from the .bmp dimensions.
            createTIFWorldFile(strFile, extents);

            //release the images
            img.Close();
            convertImg.Dispose();

            chunkCount++;
            // _strTempShapeID is cleared after each chip, so the next chip gets the OUT OF BOUNDS
            // prefix unless the ID is set again before naming.
            _strTempShapeID = "";
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnSaved;
        }
        //optional method for Alt saving values
        private bool saveImageChips(int rowCount, string strPath, bool blnValue)
        {
            bool blnSaved = false;
            bool blnLoaded = false;
            DataRow selectedRow = _globalDataTable.Rows[rowCount];

            double dblXPos = Convert.ToDouble(selectedRow["X1"]);
            double dblYPos = Convert.ToDouble(selectedRow["Y1"]);

            blnLoaded = loadImageContainingPoint(dblXPos, dblYPos);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            string strFile = strPath + "\\" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            AAMapUtilities mapUtils = new AAMapUtilities();
            mapUtilities.setScaleAccordingToSavedExtent(ref axMap1, dblXPos, dblYPos, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value, ref txtCurrentScale2, UserInformation.SaveZoomExtent);

            img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnSaved = img.Save(strFile, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);


            //save a tiff copy of the image and create a world file for it
            string tifFile = Path.ChangeExtension(strFile, ".tif");
            // As in the default overload, this image must be disposed before the .bmp can be
            // deleted by createReport.
            System.Drawing.Image convertImg = System.Drawing.Image.FromFile(strFile);
            convertImg.Save(tifFile, ImageFormat.Tiff);
            axMap1.Refresh();
            MapWinGIS.Extents extents = (Extents)axMap1.Extents;
            createTIFWorldFile(strFile, extents);

            //release the images
            img.Close();
            convertImg.Dispose();

            chunkCount++;
            _strTempShapeID = "";
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            return blnSaved;
        }

        //tiff world file method...
        public void createTIFWorldFile(string filename, MapWinGIS.Extents imgExtents)
        {

            // light verification that the paths are appropriate, no exception handling tho
            string tifPath = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".tfw";
            FileInfo tifInfo = new FileInfo(tifPath);
            // CreateText creates or overwrites the .tfw file; it stays open until Close at the end
            // of the method.
            StreamWriter TFWSW = tifInfo.CreateText();

            // Retrieve the HEight and Width of the img input by the filename variable
            Bitmap b = (Bitmap)System.Drawing.Image.FromFile(filename);
            int height = b.Height;
            int width = b.Width;

            // This gives the map units per pixel; e.g. extents from 1000 to 2000 across a
            // 500-pixel-wide image give ewRes = 2.
            double ewRes = (imgExtents.xMax - imgExtents.xMin) / width;
            // The value is negative because image rows run downward while map Y runs upward; e.g.
            // 500 map units over 250 rows gives -2.
            double nsRes = -((imgExtents.yMax - imgExtents.yMin) / height);
            // Half a pixel is added so the world file points at the pixel centre, not its corner;
            // e.g. xMin 1000 with ewRes 2 gives 1001, and yMax 3000 with nsRes -2 gives 2999.
            double fUpperLeftXCenter = imgExtents.xMin + (0.5 * ewRes);
            double fUpperLeftYCenter = imgExtents.yMax + (0.5 * nsRes);

            //Once the values have been determined, write them into the world file.
            TFWSW.WriteLine(ewRes.ToString(CultureInfo.InvariantCulture));
            TFWSW.WriteLine("0.000");
            TFWSW.WriteLine("0.000");
            TFWSW.WriteLine(nsRes.ToString(CultureInfo.InvariantCulture));
            TFWSW.WriteLine(fUpperLeftXCenter.ToString(CultureInfo.InvariantCulture));
            TFWSW.WriteLine(fUpperLeftYCenter.ToString(CultureInfo.InvariantCulture));

            // The writer and the bitmap are released here so that neither file stays locked
            // afterwards.
            TFWSW.Close();
            b.Dispose();
        }

        /// <summary>
        /// Opens the logo and report options dialog modally and returns true only if the dialog set
        /// blnEnd; in every other case the report is not created.
        /// </summary>
        private bool Customize_Report()
        {
            bool blnCreateReport = false;

            LorviTec.Forms.frmCustomLogoSelection myNewForm = new LorviTec.Forms.frmCustomLogoSelection();

            //if a user is allowed to make a label visible
            if (clsStaticOptionsForShapes.revLabelVisible)
            {
                // The turn-labels-off box is only usable when labels are currently hidden,
                // matching createReport, which forces labels on only in that case.
                myNewForm.cbTurnLabelsOff.Enabled = false;
            }
            else
            {
                myNewForm.cbTurnLabelsOff.Enabled = true;
            }

            myNewForm.ShowDialog();

            if (myNewForm.blnEnd)
            {
                blnCreateReport = true;
            }
            myNewForm.Dispose();
            return blnCreateReport;
        }

        #endregion




        /// <summary>
        /// Converts the saved slider value into a pixel count. A slider value of 0 or an unknown
        /// image height gives 50, and heights are capped at 10000. Below 500, e.g. height 2000 and
        /// slider 250: (2000/2)*(250)/500 = 500. At 500 or above, the first formula applies and
        /// gives _intMinPixels exactly at 500.
        /// </summary>
        private int GetSavedPixels()
        {
            double ImgHeight = _imgHeight;
            if (_imgHeight > 10000)
            {
                ImgHeight = 10000;
            }
            double savedPixels = 0;

            if (_intSavedSlideBarValue == 0)
                savedPixels = 50;
            else
            {
                if (ImgHeight > 0)
                {
                    if (_intSavedSlideBarValue >= 500)
                    {
                        savedPixels = ((ImgHeight/ 1000) * (500 - _intSavedSlideBarValue) + _intMinPixels);
                    }
                    else
                    {
                        savedPixels = ((ImgHeight/ 2) * (500 - _intSavedSlideBarValue) / 500);
                    }
                }
                else
                    savedPixels = 50;
            }
            // The value is floored before Convert.ToInt16, and Convert.ToInt16 throws if the
            // result is outside the Int16 range.
            return Convert.ToInt16(Math.Floor(savedPixels));
        }

        #region "Slider + Selection Buttons"
        /// <summary>
        /// Clears the map mode first and sets the clear-selection flag. The selection shapefile is
        /// only cleared if the user confirms the dialog, but the multiple-selection list is cleared
        /// either way.
        /// </summary>
        private void BtnClearSelection_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            BtnClearSelection_Selected();
            AAMapUtilities mapUtils = new AAMapUtilities();
            DialogResult result = ClearAllSelectionDialogMethod();
            if (result == DialogResult.Yes)
            {
                ClearSelectionShapefile(mapUtils, true);
            }
            clsSelectionMultiple.ClearSelectedShapes();
        }

        private void BtnClearSelection_Selected()
        {
            _blnClearSelection = true;
        }


        private void BtnReviewPoint_Click(object sender, EventArgs e)
        {
            toggleToModeSelectPoint();
        }
        /// <summary>
        /// Does nothing unless checkLayers reports usable layers on the map. Each call flips point
        /// selection on or off and keeps the button's checked state in step with _blnSelectPoint.
        /// </summary>
        public void toggleToModeSelectPoint()
        {
            AAMapUtilities mapUtils = new AAMapUtilities();
            if (mapUtils.checkLayers(ref axMap1))
            {
                changeToModeClear();
                RemoveNeighbourLayer();
                _blnSelectPoint = !_blnSelectPoint;

                if (_blnSelectPoint) 
                {
                    // cmNone stops the map's built-in pan and zoom handling, so clicks are left to
                    // the form's own point-selection code, and the cross cursor shows that this
                    // mode is active.
                    this.axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
                    this.axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                    btnSelectPoint_Selected();
                }
                else
                {
                    this.axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
        }
        private void btnSelectPoint_Selected()
        {
            btnSelectPoint.Checked = true;
            _blnSelectPoint = true;
        }
        private void btnSelectPoint_unSelected()
        {
            btnSelectPoint.Checked = false;
            _blnSelectPoint = false;
        }

        #endregion
        #region "Preview Methods"
        /// <summary>
        /// setXYCurrent returns -1 when there is no current point; in that case the slider is reset
        /// to 0 and nothing else changes.
        /// </summary>
        private void btnSvContextExtent_Click(object sender, EventArgs e)
        {
            int intCurrentRow = setXYCurrent();
            if (intCurrentRow != -1)
            {
                // The slider value is saved in both branches; at 0 the tile view is loaded first
                // so the saved zoom has an image to work on.
                if (_intSlideBarValue != 0)
                {
                    _intSavedSlideBarValue = _intSlideBarValue;
                    zoomToPointSavedTrackBar();
                }
                else
                {
                    _intSavedSlideBarValue = _intSlideBarValue;
                    viewZoomTile();
                    zoomToPointSavedTrackBar();
                }

                // The flags mark the saved context extent as the active view, and the context
                // button is highlighted in tan while the zoom-image button is reset.
                _blnSvContextExtent = true;
                BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                btnSvContextExtent.BackColor = System.Drawing.Color.Tan;
                _blnImageLoaded = true;
                _blnScrollLayer = false;
                _blnZoomImage = false;
            }
            else
            {
                BtnSlideBar.Value = 0;
            }
        }


        #endregion
        #region "Slider"
        /// <summary>
        /// Rescales the map around the current grid row's X1/Y1 whenever the slider changes. The
        /// direct cast to double requires those columns to hold doubles. With an empty table, the
        /// slider is set to 1 instead.
        /// </summary>
        private void BtnSlideBar_ValueChanged(object sender, System.EventArgs e)
        {
            _SlideBarValue = BtnSlideBar.Value;
            if (_globalDataTable.Rows.Count > 0)
            {
                double dblXSource = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["X1"];
                double dblYSource = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["Y1"];
                mapUtilities.setScaleAccordingToTrackBar(ref axMap1, dblXSource, dblYSource, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, _SlideBarValue, ref txtCurrentScale2);

                // If a fixed-scale review window is open, its track plot is redrawn and its scale
                // box is copied from this form, keeping both windows on the same scale.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is frmFixedScaleReview)
                    {
                        fixedScaleReview.drawStatusTrackPlot();
                        fixedScaleReview.txtCurrentScale.Text = this.txtCurrentScale2.Text;
                    }
                }

                _blnScrollLayer = true;
            }
            else
                BtnSlideBar.Value = 1;
        }
        /// <summary>
        /// Values 0 to 500 reload the tile view and zoom to the point; only the 1 to 500 range also
        /// sets _blnScrollLayer. With no current point, the slider goes back to 0.
        /// </summary>
        private void BtnSlideBar_Scroll(object sender, System.EventArgs e)
        {
            _intSlideBarValue = BtnSlideBar.Value;
            //get X,Y        
            int intCurrentRow = setXYCurrent();

            if (intCurrentRow != -1)
            {
                if (_intSlideBarValue == 0) //0
                {
                    viewZoomTile();
                    zoomToPointTrackBar();
                }
                else if (1 <= _intSlideBarValue && _intSlideBarValue <= 500) //1-500
                {
                    viewZoomTile();
                    _blnScrollLayer = true;
                    zoomToPointTrackBar();
                }

                BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                _blnImageLoaded = true;
                _blnZoomImage = false;
            }
            else
                BtnSlideBar.Value = 0;
        }
        #endregion
        #region "Export Methods"
        /// <summary>
        /// Exports only when there are rows and a shapefile is loaded; a null path means the save
        /// dialog was cancelled. Focus is returned to the map in every case.
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnShpFileLoaded)
                {
                    LorviTec.clsFileHandler clsFile = new LorviTec.clsFileHandler();
                    string strCSV = clsFile.saveReviewPointsDialog();
                    if (strCSV != null)
                    {
                        clsExportCSV myNewCSV = new clsExportCSV();
                        myNewCSV.savePoints(strCSV, _globalDataTable, dataGridView1);
                    }
                }
            }
            axMap1.Focus();
        }
        private void btnExportPointShapefile_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                string strX = "X1";
                string strY = "Y1";
                string strCol1 = "CALLOUT";
                string strCol2 = "REASON";
                // The points are written using X1/Y1 as coordinates, with CALLOUT and REASON
                // passed as the two attribute names for the shapefile conversion.
                Points2SHP(strX, strY, strCol1, strCol2);
            }
            axMap1.Focus();
        }

        /// <summary>
        /// Needs a loaded shapefile and a non-empty table, and returns without writing if the user
        /// cancels the save dialog.
        /// </summary>
        private void Points2SHP(string strX, string strY, string strReason, string strFullReason)
        {
            if (_blnShpFileLoaded)
            {
                if (_globalDataTable != null)
                {
                    if (_globalDataTable.Rows.Count > 0)
                    {
                        LorviTec.clsFileHandler File = new LorviTec.clsFileHandler();
                        string strNew = File.saveConvertedReviewShapefileDialog();
                        if (strNew != null)
                        {
                            LorviTec.clsPoints2SHP myNewShp = new LorviTec.clsPoints2SHP();
                            myNewShp.ptsToSHPConversion(strNew, _globalDataTable, strX, strY, strReason, strFullReason);
                        }
                    }
                }
            }
        }
        #endregion

        #region "DGV Clear/Delete/Alter Methods"
        /// <summary>
        /// Removes the current drawing layer when one exists and empties the table's rows while
        /// keeping its columns. The point counter goes back to 0, so new points start counting
        /// again.
        /// </summary>
        private void clearData()
        {
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);

            if (_globalDataTable != null)
            {
                _globalDataTable.Clear();
                _intCounterPoints = 0;
            }
            textBoxComment.Text = "";
            dataGridView1.Refresh();
        }

        private void btnClearDataGrid_Click(object sender, EventArgs e)
        {
            makeFSRStopped();

            // The grid handlers are detached so that clearing the table does not fire selection,
            // click or value events on half-cleared data. Removing a new delegate works because
            // delegates for the same method and target compare equal.
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            if (_globalDataTable.Rows.Count != 0)
            {
                // A temporary TopMost owner keeps the confirmation above other topmost windows,
                // such as the fixed-scale review.
                Form frmForm = new Form() { TopMost = true };
                DialogResult result = MessageBox.Show(frmForm, "Are you sure you want to clear all point in the Datagrid? ", "Clear Datagrid", MessageBoxButtons.YesNo);
                frmForm.Dispose();

                switch (result)
                {
                    case DialogResult.Yes:
                        clearData();
                        // Only a Yes answer clears both the grid data and the survey data held in
                        // staticCompleteDataTableWithPaths.
                        staticCompleteDataTableWithPaths.SurveyClear();
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            // Handlers are reattached on every path, including when the table was already empty or
            // the user chose No.
            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            drawCircles();
            axMap1.Focus();
        }

        /// <summary>
        /// Moves the selection to the previous row (index minus one). The selection handler is
        /// called once by hand because the event is detached during the change; nothing happens at
        /// the first row.
        /// </summary>
        private void btnDownNavigateDGV_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

            if (_globalDataTable.Rows.Count != 0)
            {
                int intCounter = dataGridView1.CurrentRow.Index;
                int intSelection = intCounter - 1;

                if (intSelection >= 0 && intSelection < dataGridView1.Rows.Count)
                {
                    // CurrentCell is set before Selected so that CurrentRow, which other methods
                    // read, points at the new row.
                    dataGridView1.CurrentCell = dataGridView1.Rows[intSelection].Cells[0];
                    dataGridView1.Rows[intSelection].Selected = true;
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                    makeFSRStopped();
                }
            }
            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            moveAllImagesAboveShapefile();
            axMap1.Focus();
        }

        /// <summary>
        /// Same as the down button but moves to the next row (index plus one), stopping at the last
        /// row.
        /// </summary>
        private void btnUpNavigateDGV_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

            if (_globalDataTable.Rows.Count != 0)
            {
                int intCounter = dataGridView1.CurrentRow.Index;
                int intSelection = intCounter + 1;

                if (intSelection >= 0 && intSelection < dataGridView1.Rows.Count)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intSelection].Cells[0];
                    dataGridView1.Rows[intSelection].Selected = true;
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                    makeFSRStopped();
                }
            }
            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            moveAllImagesAboveShapefile();
            axMap1.Focus();
        }

        /// <summary>
        /// Deletes the current point with the grid unbound and its handlers detached, so removing
        /// the row cannot fire grid events against a missing index.
        /// </summary>
        private void btnDeletePoint_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellContentClick);

            btnDeletePoint_Selected();
            int intRow = setXYCurrent();
            if (intRow > -1)
            {
                dataGridView1.DataSource = null;
                dataGridView1.Refresh();

                _globalDataTable.Rows[intRow].Delete();
                // AcceptChanges removes the deleted row for good, so later rows shift up one index
                // before the grid is rebound.
                _globalDataTable.AcceptChanges();
                textBoxComment.Text = "";

                dataGridView1.DataSource = _globalDataTable;
                updateDataGridView();

                drawCircles(dataGridView1.CurrentCellAddress.Y);
                if (dataGridView1.CurrentCellAddress.Y > -1)
                {
                    // After the rebind, the comment box shows the row the grid now treats as
                    // current, if any.
                    textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
                }
                dataGridView1.Refresh();
                makeFSRStopped();
            }
            drawStatusTrackPlot();
            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellContentClick);
        }

        private void btnDeletePoint_Selected()
        {
            _blnDeletePoint = true;
        }
        private void btnDeletePoint_unSelected()
        {
            _blnDeletePoint = false;
        }

        /// <summary>
        /// Refreshes the comment box from the current row's Comment column and leaves it unchanged
        /// when no row is current.
        /// </summary>
        private void TextBoxCommentChanged()
        {
            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
            }
        }
        #endregion

        private void propertiesPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The fixed-scale review window is taken out of topmost so the modal options dialog is not
        /// hidden behind it. It is made topmost again afterwards, and the redraw applies any
        /// changed style options.
        /// </summary>
        private void BtnOptions_Click(object sender, EventArgs e)
        {         
            makeFSRnotTopMost();

            frmOptions fOptions = new frmOptions(_strOptionsConfig, 1, _strApplicationTempPath);
            fOptions.ShowDialog();

            makeFSRTopMost();
            axMapRedraw();
        }

        /// <summary>
        /// Styles each shapefile layer found in the ancillary legend's map, using the stored
        /// colours, widths and sizes for its type, and applies them to axMap1 at the same layer
        /// index. Multipoint and other types are left unchanged.
        /// </summary>
        public void axMapRedraw()
        {
            for (int i = 0; i < newLegend.legendAncillary.Map.NumLayers; i++)
            {
                string strKey = newLegend.legendAncillary.Map.get_LayerKey(i);
                // The base, image and transparent layers are skipped because they are not
                // shapefiles and the cast below would fail on them.
                if (strKey.ToString().ToUpper() != "BASELAYER" && strKey.ToString().ToUpper() != "IMAGE" && strKey.ToString().ToUpper() != "TRANSPARENTLAYER")
                {
                    MapWinGIS.Shapefile sf = (MapWinGIS.Shapefile)newLegend.legendAncillary.Map.get_GetObject(i);
                    //For polygons
                    if (sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM)
                    {
                        axMap1.set_ShapeLayerDrawLine(i, true);
                        axMap1.set_ShapeLayerDrawFill(i, true);

                        axMap1.set_ShapeLayerFillColor(i, clsStaticOptionsForShapes.revPGFillColor);
                        axMap1.set_ShapeLayerLineColor(i, clsStaticOptionsForShapes.revPGLineColor);

                        // The colour and width settings are stored as other numeric types and are
                        // cast to float for the map calls.
                        axMap1.set_ShapeLayerFillTransparency(i, (float)clsStaticOptionsForShapes.revPGFillOpacity);
                        axMap1.set_ShapeLayerLineWidth(i, (float)clsStaticOptionsForShapes.revPGLineWidth);
                    }
                    //For Point Shape layers
                    else if (sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINT || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTZ || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTM)
                    {
                        axMap1.set_ShapeLayerPointSize(i, (float)clsStaticOptionsForShapes.revPointShapeSize);
                        axMap1.set_ShapeLayerPointColor(i, clsStaticOptionsForShapes.revPointShapeColor);
                    }
                    //for Polylines
                    else if (sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ || sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM)
                    {
                        axMap1.set_ShapeLayerDrawLine(i, true);
                        axMap1.set_ShapeLayerLineColor(i, clsStaticOptionsForShapes.revPLLineColor);
                        axMap1.set_ShapeLayerLineWidth(i, (float)clsStaticOptionsForShapes.revPLLineWidth);
                    }
                }
            }

            // The review circles are redrawn after the styling so they stay visible over the
            // restyled layers.
            drawCircles(dataGridView1.CurrentCellAddress.Y);

            //has to redraw the highlighted images to zero unless all is already removed.   the update method has an optimizer to not redraw if cleared.
            HighlightImagesDontExist();
        }
    }
}
