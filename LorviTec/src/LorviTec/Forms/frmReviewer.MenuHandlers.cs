/*
 * Event handlers and helpers for the reviewer form drive a map accuracy review: applying a typed
 * scale, starting, loading and saving the review trail, exporting points, map snapshots and window
 * screenshots, and marking tiles passed or failed. The review trail is kept in two places: in
 * memory as _listReviewPoints, and on disk at the shared static path _strDefaultReviewFilePath as
 * one comma-separated line per step. Undo moves the file's last line onto
 * _backupLineofReviewTrailFile and redo appends it back, so the file, the point list and the
 * backup list must change together. When a frmFixedScaleReview window is open it is kept in step:
 * its track plot is redrawn, and its last-position fields and point list mirror this form's. It is
 * also stopped, or taken off topmost, around actions that would clash with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;
using AxMapWinGIS;
using namespaceToolboxTester;
using System.Diagnostics;
using ScreenShot;
using System.Drawing.Imaging;

namespace LorviTec.Forms
{
    public partial class frmReviewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the scale typed into txtCurrentScale2 when Return is pressed. When
        /// _globalDataTable has rows, only the slider is positioned, and its ValueChanged handler
        /// stays attached. With no rows, the map scale is set directly and the handler is detached
        /// while the slider is synced. In both branches the status track plot of both windows is
        /// redrawn and the ancillary layers are reloaded.
        /// </summary>
        private void txtCurrentScale2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (_globalDataTable.Rows.Count > 0)
                {
                    double dblThisValueIsAScaleValue;
                    bool blnIsItANumber = double.TryParse(txtCurrentScale2.Text, out dblThisValueIsAScaleValue);
                    if (blnIsItANumber)
                    {
                        mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        // fixedScaleReview stays null until the fixed-scale window has been opened
                        // once, so its redraw is guarded.
                        if (fixedScaleReview != null)
                        {
                            fixedScaleReview.drawStatusTrackPlot();
                        }
                        drawStatusTrackPlot();
                        loadAncilaryLayers();
                    }
                    else
                    {
                        MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                else
                {
                    double dblThisValueIsAScaleValue;
                    bool blnIsItANumber = double.TryParse(txtCurrentScale2.Text, out dblThisValueIsAScaleValue);
                    if (blnIsItANumber)
                    {
                        mapUtilities.setCurrentScaleRatio(ref axMap1, Convert.ToDouble(txtCurrentScale2.Text));
                        // Detaching before moving the slider keeps BtnSlideBar_ValueChanged from
                        // reacting to this sync after the scale was already set on the map; it is
                        // reattached at once so later slider drags still work.
                        BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
                        mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
                        if (fixedScaleReview != null)
                        {
                            fixedScaleReview.drawStatusTrackPlot();
                        }
                        drawStatusTrackPlot();
                        loadAncilaryLayers();
                    }
                    else
                    {
                        MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                // Focus goes back to the map whether or not the scale was accepted, so map
                // interaction resumes without another click.
                axMap1.Focus();
            }
        }

        /// <summary>
        /// Starts a new review trail. Yes saves the current trail first, No discards it, and Cancel
        /// returns with nothing changed.
        /// </summary>
        private void reviewTrailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnProceedWithProcess = false;
            DialogResult result;
            result = MessageBox.Show("Would you like to save the previous review trail?", "Save Review", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                saveReviewFileDialog();
                blnProceedWithProcess = true;
            }
            else if (result == DialogResult.No)
            {
                //Go ahead and erase it, so..
                blnProceedWithProcess = true;
            }
            else if (result == DialogResult.Cancel)
            {
                return;
            }
            if (blnProceedWithProcess)
            {
                // Once the working trail file is gone, undoLastStep and redoLastStep both do
                // nothing, because each checks that the file exists first.
                if (File.Exists(_strDefaultReviewFilePath))
                {
                    File.Delete(_strDefaultReviewFilePath);
                }
                _listReviewPoints.Clear();
                _blnReviewingStarted = false;
                // The review path in the shared staticAccuracyAnalystProperties is blanked along
                // with this form's state.
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath = "";
            }
        }

        /// <summary>
        /// Loads a review trail from a file the user picks. The save prompt appears only when
        /// review points exist; otherwise the file dialog opens directly. Yes saves through
        /// saveReviewFileDialog, No clears _listReviewPoints, and Cancel returns before any dialog
        /// opens.
        /// </summary>
        private void reviewTrailToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool blnProceedWithProcess = false;
            if (_listReviewPoints.Count > 0)
            {
                DialogResult result;
                result = MessageBox.Show("Loading a new File will clear all previous review points. Would you like to save before loading?", "Save Current Points", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    saveReviewFileDialog();
                    blnProceedWithProcess = true;
                }
                else if (result == DialogResult.No)
                {
                    _listReviewPoints.Clear();//Clear the points to before loading.
                    blnProceedWithProcess = true;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                blnProceedWithProcess = true;
            }
            if (blnProceedWithProcess)
            {
                var fileDialog = new OpenFileDialog();
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // _blnReviewingStarted is true only while loadReviewFile runs and is reset
                    // right after it.
                    _blnReviewingStarted = true;
                    loadReviewFile(fileDialog.FileName);
                    _blnReviewingStarted = false;
                    // The chosen path is recorded only after loadReviewFile returns without
                    // throwing.
                    _strReviewFilePath = fileDialog.FileName;
                }
            }
        }

        private void saveReviewTrailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveReviewFileDialog();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CSV export needs table rows and a loaded shapefile; a null path from
        /// saveReviewPointsDialog skips the export.
        /// </summary>
        private void toCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnShpFileLoaded)
                {
                    clsFileHandler clsFileHandler = new clsFileHandler();
                    string strSaveFilePath = clsFileHandler.saveReviewPointsDialog();
                    if (strSaveFilePath != null)
                    {
                        clsExportCSV clsExportCSV = new clsExportCSV();
                        // savePoints is handed both the data table and the grid that shows it.
                        clsExportCSV.savePoints(strSaveFilePath, _globalDataTable, dataGridView1);
                    }
                }
            }
        }

        /// <summary>
        /// Point shapefile export: X1 and Y1 name the coordinate columns, and CALLOUT and REASON
        /// name the attribute columns passed to Points2SHP.
        /// </summary>
        private void toPointShapefileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                String XCOORD = "X1";
                String YCOORD = "Y1";
                String calloutColumn = "CALLOUT";
                string failedReasonColumn = "REASON";
                Points2SHP(XCOORD, YCOORD, calloutColumn, failedReasonColumn);
            }
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide is looked up in a DOCS folder beside the executable and opened with the
            // shell's default handler for PDF files.
            string programPath = Application.StartupPath + @"\DOCS\SIS_AAV2_USERGUIDE.pdf";
            if (File.Exists(programPath))
            {
                Process.Start(programPath);
            }
            else
            {
                MessageBox.Show("File:\t" + programPath + " doesn't exit.");
            }
        }

        /// <summary>
        /// Keeps a single About window: an open one is restored if minimized or maximized and
        /// brought to front; otherwise a new one is shown modally.
        /// </summary>
        private void aboutAccuracyAnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnFormExists = false;
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmAbout)
                {
                    if (oForm.WindowState != FormWindowState.Normal)
                    {
                        oForm.WindowState = FormWindowState.Normal;
                    }
                    oForm.BringToFront();
                    blnFormExists = true;
                    break;
                }
            }
            if (!blnFormExists)
            {
                frmAbout newfrm = new frmAbout();
                newfrm.ShowDialog();
            }
        }

        /// <summary>
        /// Closes the form, the same as exitToolStripMenuItem_Click.
        /// </summary>
        private void exitToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same guard and flow as toCSVToolStripMenuItem_Click: rows and a loaded shapefile are
        /// both required, and a null save path skips the export.
        /// </summary>
        private void toCSVToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnShpFileLoaded)
                {
                    clsFileHandler clsFileHandler = new clsFileHandler();
                    string strSaveFilePath = clsFileHandler.saveReviewPointsDialog();
                    if (strSaveFilePath != null)
                    {
                        clsExportCSV clsExportCSV = new clsExportCSV();
                        clsExportCSV.savePoints(strSaveFilePath, _globalDataTable, dataGridView1);
                    }
                }
            }
        }

        /// <summary>
        /// Same column names and call as toPointShapefileToolStripMenuItem_Click.
        /// </summary>
        private void toPointShapefileToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                String XCOORD = "X1";
                String YCOORD = "Y1";
                String calloutColumn = "CALLOUT";
                string failedReasonColumn = "REASON";
                Points2SHP(XCOORD, YCOORD, calloutColumn, failedReasonColumn);
            }
        }

        /// <summary>
        /// Only moves focus back to the map after an image-load choice so the map keeps keyboard
        /// input.
        /// </summary>
        private void comboImageLoad_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            axMap1.Focus();
        }

        private void userManualToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Opens the SIS_AAV3_USER_GUIDE.pdf guide, with the same missing-file message as the
            // other manual handler.
            string programPath = Application.StartupPath + @"\DOCS\SIS_AAV3_USER_GUIDE.pdf";
            if (File.Exists(programPath))
            {
                Process.Start(programPath);
            }
            else
            {
                MessageBox.Show("File:\t" + programPath + " doesn't exit.");
            }
        }

        /// <summary>
        /// The fixed-scale review window is taken off topmost so the About dialog can appear above
        /// it. Because ShowDialog blocks, makeFSRTopMost runs only after a new About dialog closes;
        /// when an existing About form is just brought to front, topmost is restored at once.
        /// </summary>
        private void aboutAccuracyAnToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            makeFSRnotTopMost();

            bool blnFormExists = false;
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmAbout)
                {
                    if (oForm.WindowState != FormWindowState.Normal)
                    {
                        oForm.WindowState = FormWindowState.Normal;
                    }
                    oForm.BringToFront();
                    blnFormExists = true;
                    break;
                }
            }
            if (!blnFormExists)
            {
                frmAbout newfrm = new frmAbout();
                newfrm.ShowDialog();
            }

            makeFSRTopMost();
        }

        /// <summary>
        /// Saves a screenshot of this window as a BMP file. The export drop-down is hidden and the
        /// form repainted first so the open menu does not appear in the capture.
        /// </summary>
        private void accuracyAnalystWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exportToolStripMenuItem.HideDropDown();
            this.Refresh();

            System.Drawing.Image img = null;

            try
            {
                // Capture errors are reported in a message box and execution continues to the save
                // step.
                ScreenCapture sc = new ScreenCapture();

                // capture this window, and save it
                img = sc.CaptureWindowToFile(this.Handle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            //Pick the file and save the screenshot as a bmp file.
            clsFileHandler fhandler = new clsFileHandler();

            // The capture is copied into a Bitmap tagged with 300 DPI; SetResolution changes only
            // that metadata, not the pixel size.
            Bitmap oldBitmap = new Bitmap(img);
            oldBitmap.SetResolution(300, 300);
            // The path comes from saveShapefileFormFileDialog; a null path skips the save.
            string screenShotFile = fhandler.saveShapefileFormFileDialog();

            if (screenShotFile != null)
            {
                oldBitmap.Save(screenShotFile, ImageFormat.Bmp);
                img.Dispose();
            }
            else
            {
                img.Dispose();
            }
            oldBitmap.Dispose();
        }

        /// <summary>
        /// Saves the map's current view as an image; this needs a loaded shapefile or image, and a
        /// null save path skips it.
        /// </summary>
        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._blnShpFileLoaded || this._blnImageLoaded)
            {
                clsFileHandler clsFileHandler = new clsFileHandler();
                string strSaveFilePath = clsFileHandler.saveAxMapFileDialog();
                if (strSaveFilePath != null)
                {
                    MapWinGIS.Image snapshot = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);
                    // USE_FILE_EXTENSION makes MapWinGIS pick the image format from the extension
                    // of the chosen path.
                    Boolean blnSaved = snapshot.Save(strSaveFilePath, false, ImageType.USE_FILE_EXTENSION, null);
                }
            }
        }

        /// <summary>
        /// Opens or brings forward the fixed-scale review window, with makeFSRStopped run first in
        /// either case. A new window gets the map and slider by ref, plus references to this form's
        /// grid, slider and scale text box, the application path and the X, Y and Z data extents.
        /// </summary>
        private void fixedScaleReviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRStopped();

            bool blnFormExists = false;
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    if (oForm.WindowState != FormWindowState.Normal)
                    {
                        oForm.WindowState = FormWindowState.Normal;
                    }
                    oForm.BringToFront();
                    blnFormExists = true;
                    break;
                }
            }
            if (!blnFormExists)
            {
                fixedScaleReview = new frmFixedScaleReview(this, ref axMap1, ref BtnSlideBar);
                fixedScaleReview._strApplicationPath = _strApplicationPath;
                // Copy() gives the child window its own DataTable, so row edits there do not
                // change _globalDataTable, while the grid is shared by reference.
                fixedScaleReview._globalDataTable = _globalDataTable.Copy();
                fixedScaleReview._parentDataGridView = dataGridView1;
                fixedScaleReview._parentSlider = BtnSlideBar;
                fixedScaleReview._parentCurrentScaleTextBox = txtCurrentScale2;
                fixedScaleReview._dblXMax = _dblXMax;
                fixedScaleReview._dblXMin = _dblXMin;
                fixedScaleReview._dblYMax = _dblYMax;
                fixedScaleReview._dblYMin = _dblYMin;
                fixedScaleReview._dblZMax = _dblZMax;
                fixedScaleReview._dblZMin = _dblZMin;
                fixedScaleReview.Show();
            }
        }

        /// <summary>
        /// Undo rewrites the trail file without its last line and pushes that line onto
        /// _backupLineofReviewTrailFile, which redoLastStep reads last-in, first-out. Each kept
        /// line is re-parsed as it is written, and the last line that parses sets _dblLast*. With
        /// lines A, B, C in the file, C is backed up, A and B are written, and the map moves to B's
        /// position. Lines that fail to parse are skipped by the empty catch and keep the previous
        /// values.
        /// </summary>
        public void undoLastStep(ref Button btnUndo, ref Button btnRedo)
        {
            if (File.Exists(_strDefaultReviewFilePath))
            {
                // makeFSRStopped runs before the trail file is read and rewritten.
                makeFSRStopped();
                if (_listReviewPoints.Count > 0)
                {
                    List<string> linesofReviewTrailFile = File.ReadAllLines(_strDefaultReviewFilePath).ToList();
                    // The removed step is saved before the file is deleted, so redo can append it
                    // back unchanged.
                    _backupLineofReviewTrailFile.Add(linesofReviewTrailFile[(linesofReviewTrailFile.Count - 1)]);
                    File.Delete(_strDefaultReviewFilePath);
                    // AppendText on the just-deleted path creates a new file, so the loop writes
                    // the trail from scratch.
                    StreamWriter reviewWriter = File.AppendText(_strDefaultReviewFilePath);
                    for (int reviewIndex = 0; reviewIndex < (linesofReviewTrailFile.Count - 1); reviewIndex++)
                    {
                        reviewWriter.WriteLine(linesofReviewTrailFile[reviewIndex]);
                        try
                        {
                            string[] tokenizedReviewPoints = linesofReviewTrailFile[reviewIndex].Split(',');
                            // Field 1 and 2 are the step's center X and Y; fields 3 and 4 are its
                            // lower-left X and Y, the same layout redoLastStep reads.
                            _dblLastCX = Convert.ToDouble(tokenizedReviewPoints[1]);
                            _dblLastCY = Convert.ToDouble(tokenizedReviewPoints[2]);
                            _dblLastLLX = Convert.ToDouble(tokenizedReviewPoints[3]);
                            _dblLastLLY = Convert.ToDouble(tokenizedReviewPoints[4]);
                        }
                        catch
                        {
                        }
                    }
                    reviewWriter.Close();
                    var undonePoint = _listReviewPoints[_listReviewPoints.Count - 1];
                    _listReviewPoints.Remove(undonePoint);

                    // Undo is disabled once one point remains, so the button never removes the
                    // first step.
                    if (_listReviewPoints.Count == 1)
                    {
                        btnUndo.Enabled = false;
                    }
                    // The map moves to the restored step and the track plot is redrawn; redo is
                    // enabled because the backup list now holds at least one line.
                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnRedo.Enabled = true;

                    // Only if a frmFixedScaleReview is open are its last-position fields updated
                    // to match this form.
                    foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
                    {
                        if (oForm is frmFixedScaleReview)
                        {
                            fixedScaleReview._dblLastCX = _dblLastCX;
                            fixedScaleReview._dblLastCY = _dblLastCY;
                            fixedScaleReview._dblLastLLX = _dblLastLLX;
                            fixedScaleReview._dblLastLLY = _dblLastLLY;
                            fixedScaleReview._listReviewPoints.Remove(undonePoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redo appends the most recent backed-up line to the trail file, re-reads its center and
        /// lower-left, and adds the center to both forms' point lists. It then pops that line from
        /// the backup list, disables redo when none remain, moves the map there and enables undo.
        /// An exception inside the try skips the rest of that block, but the writer is still
        /// closed.
        /// </summary>
        public void redoLastStep(ref Button btnUndo, ref Button btnRedo)
        {
            if (File.Exists(_strDefaultReviewFilePath))
            {
                if (_backupLineofReviewTrailFile.Count > 0)
                {
                    StreamWriter reviewWriter = File.AppendText(_strDefaultReviewFilePath);
                    try
                    {
                        reviewWriter.WriteLine(_backupLineofReviewTrailFile[_backupLineofReviewTrailFile.Count - 1]);

                        string[] tokenizedReviewPoints = _backupLineofReviewTrailFile[_backupLineofReviewTrailFile.Count - 1].Split(',');
                        _dblLastCX = Convert.ToDouble(tokenizedReviewPoints[1]);
                        _dblLastCY = Convert.ToDouble(tokenizedReviewPoints[2]);
                        _dblLastLLX = Convert.ToDouble(tokenizedReviewPoints[3]);
                        _dblLastLLY = Convert.ToDouble(tokenizedReviewPoints[4]);

                        //Add the redone point to the points list
                        List<double> dblPoints = new List<double>();
                        // Only the center X and Y are stored, as a two-element list per review
                        // point.
                        dblPoints.Add(_dblLastCX);
                        dblPoints.Add(_dblLastCY);

                        // The same list instance is added to both forms' point lists.
                        if (fixedScaleReview != null)
                        {
                            fixedScaleReview._listReviewPoints.Add(dblPoints);
                        }
                        _listReviewPoints.Add(dblPoints);

                        _backupLineofReviewTrailFile.Remove(_backupLineofReviewTrailFile[_backupLineofReviewTrailFile.Count - 1]);
                        if (_backupLineofReviewTrailFile.Count == 0)
                        {
                            btnRedo.Enabled = false;
                        }
                    }
                    catch
                    {
                    }
                    reviewWriter.Close();

                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnUndo.Enabled = true;
                    foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
                    {
                        if (oForm is frmFixedScaleReview)
                        {
                            fixedScaleReview._dblLastCX = _dblLastCX;
                            fixedScaleReview._dblLastCY = _dblLastCY;
                            fixedScaleReview._dblLastLLX = _dblLastLLX;
                            fixedScaleReview._dblLastLLY = _dblLastLLY;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a new review in the fixed-scale window: makeFSRStopped runs first, then
        /// newFixedScaleReview is called only when that window is open.
        /// </summary>
        private void reviewTrailToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
            makeFSRStopped();
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    fixedScaleReview.newFixedScaleReview();
                    break;
                }
            }
        }

        /// <summary>
        /// Sets TopMost on every open frmFixedScaleReview; makeFSRTopMost reverses this, and the
        /// two bracket modal dialogs.
        /// </summary>
        private static void makeFSRnotTopMost()
        {
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    oForm.TopMost = false;
                }
            }
        }

        private static void makeFSRTopMost()
        {
            foreach (Form oForm in System.Windows.Forms.Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    oForm.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Toggles drag-to-load mode. changeToModeClear runs in both directions, and the
        /// clsSelectionMultiple selecting flag, _blnDragLoadImages and the menu check mark are
        /// always set to the same state.
        /// </summary>
        private void dragLoadImages_Click(object sender, System.EventArgs e)
        {
            if (_blnDragLoadImages == false)
            {
                changeToModeClear();
                clsSelectionMultiple.IsSelecting = true;
                _blnDragLoadImages = true;
                dragLoadImages.Checked = true;
            }
            else
            {
                changeToModeClear();
                dragLoadImages.Checked = false;
                _blnDragLoadImages = false;
                clsSelectionMultiple.IsSelecting = false;
            }
        }

        private void layerManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the existing newLegend window.
            newLegend.Show();
        }

        /// <summary>
        /// Clears the tool mode and selection, then asks for confirmation. Only Yes clears the
        /// selection shapefile, but the selected shapes are cleared whatever the answer, and
        /// HighlightImagesDontExist runs last.
        /// </summary>
        private void clearAllMarkupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            this.BtnClearSelection_Selected();
            AAMapUtilities aamapUtilities2 = new AAMapUtilities();
            DialogResult result = ClearAllSelectionDialogMethod();
            if (result == DialogResult.Yes)
            {
                this.ClearSelectionShapefile(aamapUtilities2, true);
            }
            this.clsSelectionMultiple.ClearSelectedShapes();
            HighlightImagesDontExist();
        }

        private void selectTilesToPassFailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleMultipleSelection();
        }

        /// <summary>
        /// Passes every shape index to AcceptAllNonFailed; with 4 shapes the list is [0, 1, 2, 3].
        /// </summary>
        private void markAllTilesCheckedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<int> intPoints2AddtoPoints = new List<int>();
            for (int intTempIndex = 0; intTempIndex < _SHPfile.NumShapes; intTempIndex++)
            {
                int intPoint = intTempIndex;
                intPoints2AddtoPoints.Add(intPoint);
            }

            AAMapUtilities aamap = new AAMapUtilities();

            this.AcceptAllNonFailed(intPoints2AddtoPoints, this.mapUtilities);
            HighlightImagesDontExist();
        }

        /// <summary>
        /// Marks each grid point's tile through AcceptReviewShapefile_SingleShape with false. Each
        /// point becomes a zero-area extent, and the shapes that contain it are selected by
        /// inclusion. Only the first returned shape index is used, so where tiles overlap just one
        /// is marked, and points outside every tile select nothing and are skipped.
        /// </summary>
        private void failAllTilesWithPointCalloutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AAMapUtilities aamap = new AAMapUtilities();

            //first, get all the points we need. build list
            List<double[]> allPoints = new List<double[]>();
            for (int x = 0; x < dataGridView1.Rows.Count; x++)
            {
                // Grid cells 2 and 3 are read as the point's X and Y, in that order.
                double xcoord = Convert.ToDouble(dataGridView1.Rows[x].Cells[2].Value);
                double ycoord = Convert.ToDouble(dataGridView1.Rows[x].Cells[3].Value);
                double[] arr = { xcoord, ycoord };
                allPoints.Add(arr);
            }

            for (int x = 0; x < allPoints.Count; x++)
            {
                double xcoord = allPoints[x][0];
                double ycoord = allPoints[x][1];
                double XMin2 = -999;
                double YMin2 = -999;
                MapWinGIS.Extents extentTest = new MapWinGIS.Extents();
                // Min and max corners are the same point, with Z set to 0.
                extentTest.SetBounds(xcoord, ycoord, 0, xcoord, ycoord, 0);

                object objSFCallback = new object();
                // SelectShapes returns true when at least one shape matched and fills
                // objSFCallback with an int array of shape indices.
                bool blnSHPFileSelected = _SHPfile.SelectShapes(extentTest, 0, MapWinGIS.SelectMode.INCLUSION, ref objSFCallback);

                int shapesSelected = -1;
                if (blnSHPFileSelected)
                {
                    int[] shapeIDs = objSFCallback as int[];
                    shapesSelected = Convert.ToInt32(shapeIDs[0]);
                    AcceptReviewShapefile_SingleShape(shapesSelected, aamap, false);
                }
            }
        }

        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            // Removes the ancillary layers; the button beside it calls loadAncilaryLayers to
            // reload them.
            clearAncillaryLayers();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            loadAncilaryLayers();
        }

        private void toolStripContainer1_ContentPanel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, not during finalization, then
        /// defers to the base Form.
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
