/*
 * Handles the menu, keyboard and text-box events of a single-image survey planning window built
 * around the axMap1 map control. Shapefile layers can only be added once an image layer handle
 * exists, and each layer keeps a loaded flag and a map handle that are set and reset together,
 * with -1 meaning no layer. Panning, scale entry and box zoom all recalculate steps or sync the
 * slider, then redraw the track plot; while reviewing is active each pan also writes to the
 * planning trail. A separate planner window may be open: handlers stop its reviewing and drop its
 * TopMost flag before showing dialogs, then restore TopMost afterwards so it does not cover modal
 * prompts.
 */
using System;
using System.Windows.Forms;
using MapWinGIS;
using System.IO;
using nsAccuracyAnalyst;
using ScreenShot;
using System.Diagnostics;

namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : Form
    {
        #region Events, Actions controlling the Menu Strip
        /// <summary>
        /// Shows the About window without bringing the planner window down first; an About window
        /// that is already open is restored and brought to the front instead of opening a second
        /// one.
        /// </summary>
        private void aboutAccuracyAnalystToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stays false unless the loop finds an open frmAbout, which decides whether a new
            // modal About dialog is created.
            bool blnFormOpen = false;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmAbout)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.BringToFront();
                    blnFormOpen = true;
                    break;
                }
            }
            if (blnFormOpen == false)
            {
                frmAbout frmAbout = new frmAbout();
                frmAbout.ShowDialog();
            }
        }
        #endregion
        #region Events Controlling openning, removing, adding layers

        /// <summary>
        /// Adds a polygon shapefile as a map layer, styled from the shared shape options, and swaps
        /// which of the open and remove menu items is enabled so only one polygon layer can be
        /// loaded at a time.
        /// </summary>
        private void openPolygonToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            try
            {
                // Does nothing unless an image layer has been added (handle above -1) and no
                // polygon layer is loaded yet.
                if ((_intImgLayerHandle > -1) && (!_blnShpPolygonLoaded))
                {
                    clsFileHandler myFHandler = new clsFileHandler();
                    string strShpPolygonFilePath = myFHandler.ancShpFileDialog();
                    // A null path means the user cancelled the file dialog, so nothing is loaded.
                    if (strShpPolygonFilePath != null)
                    {
                        bool blnConfirmType = CheckPolygonShapefileType(strShpPolygonFilePath);
                        if (!blnConfirmType) { makeFSRTopMost(); return; }
                        _ShpPolygonFile = new MapWinGIS.Shapefile();

                        // The file must exist and MapWinGIS must open it; if either fails the user
                        // sees the path in a message and the loaded flag stays false.
                        if (File.Exists(strShpPolygonFilePath) && _ShpPolygonFile.Open(strShpPolygonFilePath, null))
                        {
                            // The handle returned here is what every later style call and the
                            // remove handler use to find this layer.
                            _intShpPolygonLayerHandle = axMap1.AddLayer(_ShpPolygonFile, true);
                            // Turns on mouse move and mouse up events from the map control for the
                            // newly added layer.
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolygonLoaded = true;
                            axMap1.set_ShapeLayerDrawLine(_intShpPolygonLayerHandle, true);
                            axMap1.set_ShapeLayerDrawFill(_intShpPolygonLayerHandle, true);
                            axMap1.set_ShapeLayerFillColor(_intShpPolygonLayerHandle, clsStaticOptionsForShapes.revPGFillColor);
                            axMap1.set_ShapeLayerLineColor(_intShpPolygonLayerHandle, clsStaticOptionsForShapes.revPGLineColor);
                            // The opacity and width options are stored as other numeric types and
                            // cast to float for the map control.
                            axMap1.set_ShapeLayerFillTransparency(_intShpPolygonLayerHandle, (float)clsStaticOptionsForShapes.revPGFillOpacity);
                            axMap1.set_ShapeLayerLineWidth(_intShpPolygonLayerHandle, (float)clsStaticOptionsForShapes.revPGLineWidth);
                            openPolygonToolStripMenuItem.Enabled = false;
                            removePolygonToolStripMenuItem.Enabled = true;
                            
                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strShpPolygonFilePath + "\n couldn't be loaded");
                        }
                    }
                    else
                    {
                        //get out
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs after the try/catch, so the planner window gets TopMost back even when loading
            // fails.
            makeFSRTopMost();
        }
        /// <summary>
        /// Removes the polygon layer, closes its shapefile and puts the handle back to -1, so a
        /// later open starts from the same state as a fresh window.
        /// </summary>
        private void removePolygonToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                if ((_intShpPolygonLayerHandle > -1) && (_blnShpPolygonLoaded))
                {
                    axMap1.RemoveLayer(_intShpPolygonLayerHandle);
                    _ShpPolygonFile.Close();
                    _blnShpPolygonLoaded = false;
                    _intShpPolygonLayerHandle = -1;
                    openPolygonToolStripMenuItem.Enabled = true;
                    removePolygonToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same flow as the polygon loader, with the polyline layer's own flag, handle and menu
        /// items, and only line colour and one numeric option applied from the shared shape
        /// options.
        /// </summary>
        private void openPolylineToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            try
            {
                if ((_intImgLayerHandle > -1) && (!_blnShpPolylineLoaded))
                {
                    clsFileHandler myFHandler = new clsFileHandler();
                    string strShpPolylineFilePath = myFHandler.ancShpFileDialog();
                    if (strShpPolylineFilePath != null)
                    {
                        bool blnConfirmType = CheckPolylineShapefileType(strShpPolylineFilePath);
                        if (!blnConfirmType) { makeFSRTopMost(); return; }
                        _ShpPolylineFile = new MapWinGIS.Shapefile();

                        if (File.Exists(strShpPolylineFilePath) && _ShpPolylineFile.Open(strShpPolylineFilePath, null))
                        {
                            _intShpPolylineLayerHandle = axMap1.AddLayer(_ShpPolylineFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPolylineLoaded = true;
                            axMap1.set_ShapeLayerDrawLine(_intShpPolylineLayerHandle, true);
                            axMap1.set_ShapeLayerDrawFill(_intShpPolylineLayerHandle, true);
                            axMap1.set_ShapeLayerLineColor(_intShpPolylineLayerHandle, clsStaticOptionsForShapes.revPLLineColor);
                            axMap1.set_ShapeLayerLineWidth(_intShpPolylineLayerHandle, (float)clsStaticOptionsForShapes.revPLLineWidth);
                            openPolylineToolStripMenuItem.Enabled = false;
                            removePolylineToolStripMenuItem.Enabled = true;

                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strShpPolylineFilePath + "\n couldn't be loaded");
                        }
                    }
                    else
                    {
                        //get out
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            makeFSRTopMost();
        }
        /// <summary>
        /// Mirrors the polygon remove handler for the polyline layer: remove from map, close the
        /// file, reset flag and handle, flip the menu items.
        /// </summary>
        private void removePolylineToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                if ((_intShpPolylineLayerHandle > -1) && (_blnShpPolylineLoaded))
                {
                    axMap1.RemoveLayer(_intShpPolylineLayerHandle);
                    _ShpPolylineFile.Close();
                    _blnShpPolylineLoaded = false;
                    _intShpPolylineLayerHandle = -1;
                    openPolylineToolStripMenuItem.Enabled = true;
                    removePolylineToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the polygon loader for a point layer, styled with point colour and point
        /// size.
        /// </summary>
        private void openPointToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            try
            {
                // since we only want the picture open by itself no questions asked
                if ((_intImgLayerHandle > -1) && (!_blnShpPointLoaded))
                {
                    clsFileHandler myFHandler = new clsFileHandler();
                    string strShpPointFilePath = myFHandler.ancShpFileDialog();
                    if (strShpPointFilePath != null)
                    {
                        bool blnConfirmType = CheckPointShapefileType(strShpPointFilePath);
                        if (!blnConfirmType) { makeFSRTopMost(); return; }
                        _ShpPointFile = new MapWinGIS.Shapefile();

                        if (File.Exists(strShpPointFilePath) && _ShpPointFile.Open(strShpPointFilePath, null))
                        {
                            _intShpPointLayerHandle = axMap1.AddLayer(_ShpPointFile, true);
                            axMap1.SendMouseMove = true;
                            axMap1.SendMouseUp = true;
                            _blnShpPointLoaded = true;
                            axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                            axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                            axMap1.set_ShapeLayerPointColor(_intShpPointLayerHandle, clsStaticOptionsForShapes.revPointShapeColor);
                            axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, (float)clsStaticOptionsForShapes.revPointShapeSize);
                            openPointToolStripMenuItem.Enabled = false;
                            removePointToolStripMenuItem.Enabled = true;

                        }
                        else
                        {
                            MessageBox.Show("The Shapefile \n " + strShpPointFilePath + "\n couldn't be loaded");
                        }
                    }
                    else
                    {
                        //get out
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            makeFSRTopMost();
        }
        /// <summary>
        /// Mirrors the other remove handlers for the point layer, resetting its flag, handle to -1
        /// and menu items.
        /// </summary>
        private void removePointToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                if ((_intShpPointLayerHandle > -1) && (_blnShpPointLoaded))
                {
                    axMap1.RemoveLayer(_intShpPointLayerHandle);
                    _ShpPointFile.Close();
                    _blnShpPointLoaded = false;
                    _intShpPointLayerHandle = -1;
                    openPointToolStripMenuItem.Enabled = true;
                    removePointToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region Events, Actions controlling the Map Controll
        //Event
        private void axMap1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Each arrow key pans by one step from dblSteps; Left and Right read index
            // _intCurrentStep, while Up and Down read the entry four places further on. The last
            // argument is the direction code: 0 for Up, 1 for Left, 2 for Down and 3 for Right.
            if (e.KeyCode == Keys.Up)
            {
                // Need to calculate steps each time since the map scale might have changed
                mapUtils.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 0);
                if (_blnReviewingStarted == true)
                {
                    // While reviewing is active every pan also records the new position to the
                    // planning trail.
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Need to calculate steps each time since the map scale might have changed
                mapUtils.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 2);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }

            }
            else if (e.KeyCode == Keys.Left)
            {
                // Need to calculate steps each time since the map scale might have changed
                mapUtils.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 1);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                // Need to calculate steps each time since the map scale might have changed
                mapUtils.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 3);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            // Runs for every key that reaches this handler, arrow or not, so the track plot is
            // always redrawn after a key press.
            drawStatusTrackPlot();
        }
        //Event 
        private void axMap1_SelectBoxFinal(object sender, AxMapWinGIS._DMapEvents_SelectBoxFinalEvent e)
        {
            // After a box zoom the map scale has changed, so the scale text box is refreshed first
            // and the slider is then set from that text.
            drawStatusTrackPlot();
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
            // The ValueChanged handler is detached while the slider is moved in code, so setting
            // the slider here does not fire BtnSlideBar_ValueChanged a second time; it is
            // reattached right after.
            BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
            // Now we need to reset the slider bar
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
        }

        #region AA Reporting
        //Event 
        private void btnPlanSurveyReport_Click_1(object sender, EventArgs e)
        {
            // Reviewing in the planner window is stopped and it loses TopMost before the report is
            // built, and TopMost is restored once createReport returns.
            makeFSRStopped();
            makeFSRnotTopMost();
            createReport();
            makeFSRTopMost();
        }
        #endregion
        #region User Interphase: Buttons, TextBox,... AND ACTION Handler, CheckBoxes
        /// <summary>
        /// Applies the typed scale when Return is pressed, and in both branches returns focus to
        /// the map so arrow keys keep reaching the map's key handler.
        /// </summary>
        private void txtCurrentScale2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With rows in the grid, only the slider is moved, and its ValueChanged handler
                // stays attached; without rows the map scale is set directly and the slider is
                // synced with that handler detached.
                if (dataGridView1.Rows.Count > 0)
                {
                    // Must have a review file loaded before using any of this
                    double temp;
                    bool result = Double.TryParse(txtCurrentScale2.Text, out temp);
                    if (result == true)
                    {
                        // now set all the maps to the current scale
                        mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        // The planner window is redrawn only if it has been created.
                        if (frmFSRPlanner != null)
                        {
                            frmFSRPlanner.drawStatusTrackPlot();
                        }
                        drawStatusTrackPlot();
                    }
                    else
                    {
                        MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                else
                {
                    // Simple case, we just try to set the map scale to whatever the user requested
                    // but we want to make sure its a number first
                    double temp;
                    bool result = Double.TryParse(txtCurrentScale2.Text, out temp);
                    if (result == true)
                    {
                        mapUtils.setCurrentScaleRatio(ref axMap1, Convert.ToDouble(txtCurrentScale2.Text));
                        // Next we have to reset the slider bar
                        BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                        mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        if (frmFSRPlanner != null)
                        {
                            frmFSRPlanner.drawStatusTrackPlot();
                        }
                        drawStatusTrackPlot();
                        BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                    }
                    else
                    {
                        MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                axMap1.Focus();
            }
        }
        #endregion
        #region Export Calls from Menu Strip
        /// <summary>
        /// Exports grid points to CSV only when the shared data table has rows and an image is
        /// loaded; a null name from the save dialog means the user cancelled.
        /// </summary>
        private void toCSVToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnIMGFileLoaded)
                {
                    clsFileHandler myFHandler = new clsFileHandler();
                    string strCSVFileName = myFHandler.savePointsDialog();
                    if (strCSVFileName != null)
                    {
                        clsExportCSV myCSvHandler = new clsExportCSV();
                        myCSvHandler.savePointsCheckPoint(strCSVFileName, _globalDataTable, dataGridView1);
                    }
                }
            }
            makeFSRTopMost();
        }
        /// <summary>
        /// The point shapefile is built from the table's X1 and Y1 columns; nothing happens when
        /// the table is empty.
        /// </summary>
        private void toPointShapefileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            if (_globalDataTable.Rows.Count > 0)
            {
                // defining my x and y fields
                string XField = "X1";
                string YField = "Y1";

                Points2SHP(XField, YField);
            }
            makeFSRTopMost();
        }
        #endregion
        #region Planning Functionalities
        /// <summary>
        /// Starts a new planning trail. Yes saves the old trail first, No discards it, and Cancel
        /// leaves everything as it was.
        /// </summary>
        private void planningFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            bool blnCreateNewPlanningFile = false;
            DialogResult dlgRes = MessageBox.Show("Would you like to save the previous Planning trail?", "Save Planning Trail", MessageBoxButtons.YesNoCancel);
            if (dlgRes == DialogResult.Yes)
            {
                savePlanningFileDialog();
                blnCreateNewPlanningFile = true;
            }
            else if (dlgRes == DialogResult.No)
            {
                blnCreateNewPlanningFile = true;
            }
            else if (dlgRes == DialogResult.Cancel)
            {

            }
            if (blnCreateNewPlanningFile == true)
            {
                // Reset for a new trail: the default planning file is deleted, the points cleared,
                // reviewing stopped, the shared review path blanked and the sequential ID counter
                // put back to 1.
                if (File.Exists(_strDefaultPlanningFilePath))
                {
                    File.Delete(_strDefaultPlanningFilePath);
                }
                _listPlanningPoints.Clear();
                _blnReviewingStarted = false;
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath = "";
                _intSequentialIDCounter = 1;
                drawStatusTrackPlot(); // always draw after clearing
                // Circles are redrawn for the grid's current row, using the row index of the
                // current cell address.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            makeFSRTopMost();
            axMap1.Focus();
        }
        private void savePlanningFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            savePlanningFileDialog();
            makeFSRTopMost();
        }
        /// <summary>
        /// Loads a planning file. When points already exist the user is asked first: Yes saves
        /// them, No clears them, and Cancel skips the load.
        /// </summary>
        private void planningFileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            bool blnGetReview = false;
            // Check to see if there is a planning file loaded
            if(_listPlanningPoints.Count > 0)
            {
                DialogResult dlgRes = MessageBox.Show("Loading a new File will clear all previous review points. Would you like to save before loading?", "Save Current Points", MessageBoxButtons.YesNoCancel);
                if (dlgRes == DialogResult.Yes)
                {
                    // On Yes the points are saved but the list is not cleared here before loading.
                    savePlanningFileDialog();
                    blnGetReview = true;
                }
                else if (dlgRes == DialogResult.No)
                {
                    _listPlanningPoints.Clear();
                    blnGetReview = true;
                }
                else if (dlgRes == DialogResult.Cancel)
                {

                }
            }
            else
            {
                blnGetReview = true;
            }
            if(blnGetReview == true)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The reviewing flag is true only while loadPlanningFile runs and is always
                    // false afterwards, whatever it was before.
                    _blnReviewingStarted = true; 
                    loadPlanningFile(openFileDialog1.FileName);
                    _blnReviewingStarted = false;
                    // The chosen path is kept only after loading has returned.
                    _strPlanningFilePath = openFileDialog1.FileName;
                }
            }
            makeFSRTopMost();
            axMap1.Focus();
        }
        #endregion
        #region Help
        /// <summary>
        /// Opens the user guide from the DOCS folder under the application's startup path with its
        /// associated program, or shows the path if the file is not there.
        /// </summary>
        private void userManualToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            string myDocFilePath = Application.StartupPath + @"\DOCS\SIS_AAV3_USER_GUIDE.pdf";
            if (File.Exists(myDocFilePath))
            {
                Process.Start(myDocFilePath);
            }
            else
            {
                MessageBox.Show(@"File:" + "\t" + myDocFilePath + @" doesn't exit.");
            }
            makeFSRTopMost();
        }
        //event
        private void aboutAccuracyAnalystToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            // Same single-instance logic as the first About handler, but bracketed by the planner
            // TopMost calls.
            makeFSRnotTopMost();
            bool blnFormOpen = false;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmAbout)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.BringToFront();
                    blnFormOpen = true;
                    break;
                }
            }
            if (blnFormOpen == false)
            {
                frmAbout frmAbout = new frmAbout();
                frmAbout.ShowDialog();
            }
            makeFSRTopMost();
        }
        #endregion
        #region Exit
        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region ScreenCapture
        /// <summary>
        /// Captures this window as an image and saves it as a 300 dpi bitmap file chosen by the
        /// user.
        /// </summary>
        private void accuracyAnalystWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            // The export drop-down is hidden and the form repainted before the capture so the open
            // menu does not appear in the image.
            exportToolStripMenuItem.HideDropDown();
            this.Refresh();
            System.Drawing.Image image = null;

            try
            {
                ScreenCapture sc = new ScreenCapture();
                image = sc.CaptureWindowToFile(this.Handle);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                makeFSRTopMost();
                return;
            }
            clsFileHandler myFHandler = new clsFileHandler();
            System.Drawing.Bitmap b = new System.Drawing.Bitmap(image);
            // SetResolution only changes the stored dpi, not the pixel size.
            b.SetResolution(300, 300);
            string strFileName = myFHandler.saveShapefileFormFileDialog();
            if (strFileName != null)
            {
                // Always written in BMP format, whatever extension the chosen file name has.
                b.Save(strFileName, System.Drawing.Imaging.ImageFormat.Bmp);
                image.Dispose();
            }
            else
            {
                // The captured image is disposed when the user cancels the save dialog.
                image.Dispose();
            }
            b.Dispose();
            makeFSRTopMost();
        }
        #endregion
        #region Save as IMAGE
        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            if (_blnIMGFileLoaded)
            {
                clsFileHandler myfHandler = new clsFileHandler();
                string strMapFileName = myfHandler.saveAxMapFileDialog();
                if (strMapFileName != null)
                {
                    // Snapshots the map at its current extents; USE_FILE_EXTENSION lets MapWinGIS
                    // pick the image format from the chosen file name.
                    MapWinGIS.Image im = axMap1.SnapShot(axMap1.Extents);
                    bool blnSaved = im.Save(strMapFileName, false, ImageType.USE_FILE_EXTENSION, null);
                }
            }
            makeFSRTopMost();
        }
        #endregion

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }
        #endregion

        #region PlanSurveyReport
        #region Calls to the Survey Review Window
        /// <summary>
        /// Opens the planner window, or restores and raises it if already open, after stopping any
        /// review it is running.
        /// </summary>
        private void fixedPlanningToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            bool blnFormOpen = false;
            foreach (Form frm in Application.OpenForms) //searching whether this form wer was already load
            {
                if (frm is frmFSRSurveyPlannerSingleImage)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.BringToFront();
                    blnFormOpen = true;
                    break;
                }
            }
            if (blnFormOpen == false) //not loaded, then load it
            {
                // The planner is handed this form, the map and the slider by reference, so its
                // panning and scaling act on this window's controls.
                frmFSRPlanner = new frmFSRSurveyPlannerSingleImage(this, ref axMap1, ref BtnSlideBar);
                frmFSRPlanner._strApplicationPath = _strApplicationPath;
                // The planner gets its own copy of the data table (DataTable.Copy copies structure
                // and rows), so changes it makes there do not change this form's table.
                frmFSRPlanner._globalDataTable = _globalDataTable.Copy();
                // The grid, slider and scale text box are shared as direct references, unlike the
                // table.
                frmFSRPlanner._parentDataGridView = dataGridView1;
                frmFSRPlanner._parentSlider = BtnSlideBar;
                frmFSRPlanner._parentCurrentScaleTextBox = txtCurrentScale2;
                // The planner also gets the X, Y and Z minimum and maximum values held by this
                // form.
                frmFSRPlanner._dblXMax = this._dblXMax;
                frmFSRPlanner._dblXMin = this._dblXMin;
                frmFSRPlanner._dblYMax = this._dblYMax;
                frmFSRPlanner._dblYMin = this._dblYMin;
                frmFSRPlanner._dblZMax = this._dblZMax;
                frmFSRPlanner._dblZMin = this._dblZMin;
                frmFSRPlanner.Show();
            }
        }
        /// <summary>
        /// If a planner window is open it is restored and raised, and StopReviewing is called on
        /// the instance held in frmFSRPlanner.
        /// </summary>
        private void makeFSRStopped()
        {
            bool blnFormOpen = false;
            foreach (Form frm in Application.OpenForms) //searching whether this form wer was already load
            {
                if (frm is frmFSRSurveyPlannerSingleImage)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                    {
                        frm.WindowState = FormWindowState.Normal;
                    }
                    frm.BringToFront();
                    blnFormOpen = true;
                    break;
                }
            }
            if (blnFormOpen == true)
            {
                frmFSRPlanner.StopReviewing();
            }
        }
        /// <summary>
        /// Static, so it finds the planner through Application.OpenForms rather than a field, and
        /// clears TopMost on every open planner window.
        /// </summary>
        private static void makeFSRnotTopMost()
        {
            foreach (Form frm in Application.OpenForms) //searching whether this form wer was already load
            {
                if (frm is frmFSRSurveyPlannerSingleImage)
                {
                    frm.TopMost = false;
                }
            }
        }
        /// <summary>
        /// Counterpart of makeFSRnotTopMost; callers run it after their dialogs close to put the
        /// planner window back on top.
        /// </summary>
        private static void makeFSRTopMost()
        {
            foreach (Form frm in Application.OpenForms) //searching whether this form wer was already load
            {
                if (frm is frmFSRSurveyPlannerSingleImage)
                {
                    frm.TopMost = true;
                }
            }
        }
        #endregion
        #region Legends and Layers Manager
        private void layerManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the legend and layer manager held in newLegend.
            newLegend.Show();
        }
        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer's component container when disposing managed resources, then lets
        /// the base Form release the rest.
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
