/*
 * Loads one raster into the map control and keeps the point grid and the map drawings in step with
 * it. loadImage stores the image's size and cell-size fields, and singleImageExtents and
 * getSingleImageExtents turn those fields into ground bounds. ImageExtentsCheck tests map clicks
 * and imported CSV points against those bounds. An accepted click writes X2/Y2 and deltas into
 * _globalDataTable through updateDataTable, then drawCircles redraws. _globalDataTable,
 * staticCompleteDataTableWithPaths.CompleteDataTable, _intCurrDrawing and the _bln flags are
 * shared across these members. clearCupboard resets all of them and runs before a project is
 * loaded.
 */
#region library
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;
using AxMapWinGIS;
using MapWinGIS;
using System.Xml.Linq;
using System.Xml.XPath;


using nsAccuracyAnalyst;
using LorviTec.Forms;
#endregion

namespace LorviTec
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Returns true only when no image is loaded yet, the file exists and opens, its size and
        /// cell-size values pass the range test, and the layer has been added. If an image is
        /// already loaded it shows a message and returns false without touching any state. A failed
        /// range test throws AccessViolationException so that the catch block below resets the
        /// image fields and closes the image.
        /// </summary>
        private bool loadImage(string strFileName)
        {
            bool retVal = false;
            string errorCheck = null;
            try
            {
                if (_blnImageLoaded)
                {
                    MessageBox.Show("Image already loaded");
                }
                else
                {
                    if ((strFileName != null) && File.Exists(strFileName))
                    {
                        _IMG = new ImageClass();
                        // If the file cannot be opened, the user sees the path and the method
                        // returns false with _blnImageLoaded still false.
                        if (_IMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, null) == true)
                        {
                            _strFileName = strFileName;
                            // The range test below reads _imgHeight, _imgWidth, _imgdx and _imgdy
                            // as they stand after this call.
                            getImageDetails(_strFileName);

                            // error handling if error checking passes proceed as normal, else throw exception
                            if (_imgHeight > 0 && _imgWidth > 0 && _imgdx > 0 && _imgdy > 0 && _imgHeight < staticAccuracyAnalystProperties.MAXHEIGHT && _imgWidth < staticAccuracyAnalystProperties.MAXWIDTH)
                            {
                                // Reached only when height, width and both cell sizes are above
                                // zero and the pixel counts are strictly below the
                                // MAXHEIGHT/MAXWIDTH limits, so an image exactly at either limit
                                // is rejected. The mouse flags let the control raise the move and
                                // up events handled below.
                                _intIMGLayerHandle = axMap1.AddLayer(_IMG, true);
                                extentsMapScreenShot();
                                axMap1.SendMouseMove = true;
                                axMap1.SendMouseUp = true;
                                // In this file only clearCupboard sets this flag back to false, so
                                // a second image can be loaded only after the project is cleared.
                                _blnImageLoaded = true;

                                //disable gps
                                enableGPSDisableImage();

                                retVal = true;
                            }
                            else
                                throw new AccessViolationException();
                        }
                        else
                        {
                            MessageBox.Show("The following image couldn't be opened \n\n" + strFileName);
                        }
                    }
                }
                return retVal;
            }
            catch (AccessViolationException)
            {
                // Zeroing the geometry turns the computed extents into a zero-size box at 0,0, so
                // until another image loads, ImageExtentsCheck accepts only the point (0,0).
                if (errorCheck == null)
                {
                    if (strFileName != null)
                    {
                        string message = "The image: \n\t" + strFileName + "\nseems corrupt. Please check the image";
                        MessageBox.Show(message);
                    }
                    _imgHeight = 0;
                    _imgWidth = 0;
                    _imgdx = 0;
                    _imgdy = 0;
                    _imgXLlCenter = 0;
                    _imgYLlCenter = 0;
                    _IMG.Close();
                    axMap1.Refresh();
                    axMap1.MapCursor = tkCursor.crsrArrow;

                    return retVal;

                }
                else
                    return retVal;
            }
        }

        /// <summary>
        /// Once an image is in, adding another is blocked and the point-loading and planning
        /// controls are enabled. clearCupboard later disables the GPS and planning items again.
        /// </summary>
        private void enableGPSDisableImage()
        {
            addImageToolStripMenuItem.Enabled = false;
            addGPSPointsToolStripMenuItem.Enabled = true;
            BtnPlanSurveyLocations.Enabled = true;
        }

        /// <summary>
        /// Clicks edit point data only in select-point mode. The scale textbox and slider refresh
        /// after every mouse-up in any mode, because zoom and pan can change the scale.
        /// </summary>
        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            if (_blnSelectPoint)
            {
                //Get screen location pixel x and y 
                double xPix, yPix;
                //If on the screen get the projected x and y
                //And compare the screen ids to the current selected id in the datagrid view.
                //and highlight the next circle when the mouse is clicked.
                double projX = _dblNODATA;
                double projY = _dblNODATA;

                xPix = System.Convert.ToDouble(e.x);
                yPix = System.Convert.ToDouble(e.y);

                // Converts the click from screen pixels to the map's projected coordinates, which
                // are the units that the extents and the X1/Y1 columns use.
                axMap1.PixelToProj(xPix, yPix, ref projX, ref projY);

                // The grid row index is used directly as the _globalDataTable row index.
                // updateDataGridView makes every column NotSortable to keep the two orders the
                // same. The index is -1 when there is no current cell.
                int currentRow = Convert.ToInt32(dataGridView1.CurrentCellAddress.Y);

                bool v = ImageExtentsCheck(projX, projY);

                // An in-bounds click with no current row is ignored without a message. Only an
                // out-of-bounds click warns the user.
                if (v == true && currentRow >= 0)
                {
                    // Charts are replotted only after they have been loaded once, with
                    // _blnChrtLoaded set elsewhere.
                    updateDataTable(currentRow, projX, projY);
                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                    dataGridView1.Refresh();

                    if (_blnChrtLoaded == true)
                    {
                        plotCharts(dataGridView1.CurrentCellAddress.Y);
                    }
                }
                else if (v == false) MessageBox.Show("Invalid Selection. You must select a point within the displayed extents of the Map Component.");
            }
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
            BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
            // The handler is detached while the slider is set from the new scale, so
            // BtnSlideBar_ValueChanged does not fire and rescale the map again.
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
            BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
        }

        /// <summary>
        /// Both axes use inclusive bounds. For example, with center X 100, dx 2 and width 10, xMin
        /// is 99 and xMax is 119. An X of 119 passes and 119.01 fails.
        /// </summary>
        public bool ImageExtentsCheck(double projX, double projY)
        {
            Extents tempExt = new Extents();

            // passes in individual image center coords and image dx dy, wd, ht as params to calculate the proj extents of the image.
            tempExt = singleImageExtents();

            if (tempExt.xMin <= projX && projX <= tempExt.xMax)
            {
                if (tempExt.yMin <= projY && projY <= tempExt.yMax)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Treats _imgXLlCenter/_imgYLlCenter as the center of the lower-left cell, so the corner
        /// lies half a cell back. The far corner adds the cell size times the pixel count. Z bounds
        /// are 0. getSingleImageExtents uses the same arithmetic, and the two must stay in step.
        /// </summary>
        private Extents singleImageExtents()
        {
            double xDistance = _imgdx / 2;
            double yDistance = _imgdy / 2;
            double Xllcorner = _imgXLlCenter - xDistance;
            double Yllcorner = _imgYLlCenter - yDistance;
            double xurcorner = Xllcorner + _imgdx * _imgWidth;
            double yurcorner = Yllcorner + _imgdy * _imgHeight;

            Extents ext = new Extents();
            ext.SetBounds(Xllcorner, Yllcorner, 0, xurcorner, yurcorner, 0);

            return ext;
        }

        /// <summary>
        /// Shows the projected position followed by the raw pixel position in parentheses, using
        /// default number formatting, for example "512.25,880.5 (140,62)".
        /// </summary>
        private void axMap1_MouseMoveEvent(object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            double xPix, yPix;
            double projX = _dblNODATA;
            double projY = _dblNODATA;

            xPix = System.Convert.ToDouble(e.x);
            yPix = System.Convert.ToDouble(e.y);

            axMap1.PixelToProj(xPix, yPix, ref projX, ref projY);

            toolStripStatusLabel1.Text = projX.ToString() + "," + projY.ToString() + " (" + xPix.ToString() + "," + yPix.ToString() + ")";
        }

        /// <summary>
        /// Each map-tool button acts only when checkLayers reports a layer on the map. Otherwise
        /// the click does nothing. changeToModeClear runs before the new cursor mode and checked
        /// state are applied.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            AAMapUtilities AAMapTools = new AAMapUtilities();

            if (AAMapTools.checkLayers(ref axMap1) == true)
            {
                changeToModeClear();
                axMap1.CursorMode = tkCursorMode.cmZoomIn;
                axMap1.MapCursor = tkCursor.crsrMapDefault;
                btnZoomIn_Selected();
            }
            else
            {
                //ignore
            }
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            AAMapUtilities AAMapTools = new AAMapUtilities();

            if (AAMapTools.checkLayers(ref axMap1) == true)
            {
                changeToModeClear();
                axMap1.CursorMode = tkCursorMode.cmZoomOut;
                axMap1.MapCursor = tkCursor.crsrMapDefault;
                btnZoomOut_Selected();
            }
            else
            {
                //ignore
            }
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            AAMapUtilities AAMapTools = new AAMapUtilities();

            if (AAMapTools.checkLayers(ref axMap1) == true)
            {
                changeToModeClear();
                axMap1.CursorMode = tkCursorMode.cmPan;
                axMap1.MapCursor = tkCursor.crsrMapDefault;
                btnPan_Selected();
            }
            else
            {
                //ignore
            }
        }

        #region toolbar buttons

        /// <summary>
        /// These helpers only set the toolbar Checked state. The select-point pair also sets
        /// _blnSelectPoint, which axMap1_MouseUpEvent reads.
        /// </summary>
        private void btnZoomIn_Selected()
        {
            btnZoomIn.Checked = true;
        }

        private void btnZoomIn_unSelected()
        {
            btnZoomIn.Checked = false;
        }

        private void btnZoomOut_Selected()
        {
            btnZoomOut.Checked = true;
        }

        private void btnZoomOut_unSelected()
        {
            btnZoomOut.Checked = false;
        }

        private void btnPan_Selected()
        {
            btnPan.Checked = true;
        }

        private void btnPan_unSelected()
        {
            btnPan.Checked = false;
        }

        private void btnFullExtent_Selected()
        {
            
        }

        private void btnFullExtent_unSelected()
        {
            btnFullExtent.Checked = false;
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

        /// <summary>
        /// Full extent is shown as the slider minimum. The handler is detached so that moving the
        /// slider does not trigger another zoom.
        /// </summary>
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            AAMapUtilities AAMapTools = new AAMapUtilities();
            if (AAMapTools.checkLayers(ref axMap1) == true)
            {
                changeToModeClear();
                axMap1.ZoomToMaxExtents();
                axMap1.MapCursor = tkCursor.crsrMapDefault;
                btnFullExtent_Selected();

                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
                BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
                BtnSlideBar.Value = BtnSlideBar.Minimum;
                BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
            }
            else
            {
                //ignore
            }
        }

        #endregion toolbar buttons

        #region File Menu
        /// <summary>
        /// With a project or image open, the user can save, discard or cancel. If saving fails, or
        /// the user cancels, the project stays loaded. closeFrmPhotoBook runs before the question,
        /// so it happens even on cancel.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool retval = false;

            if (_blnProjectLoaded || _blnImageLoaded)
            {
                closeFrmPhotoBook();
                MessageBoxButtons btn = MessageBoxButtons.YesNoCancel;
                DialogResult msg = MessageBox.Show("Do you want to save the current project?", "", btn);
                if (msg == DialogResult.Yes) 
                {
                    if (saveProjectAs())
                    {
                        retval = clearCupboard();
                    }                    
                }
                else if (msg == DialogResult.No)
                {
                    retval = clearCupboard();
                }
                else if (msg == DialogResult.Cancel)
                {
                }
            }
            else
            {
                retval = clearCupboard();
            }
        }

        /// <summary>
        /// Select-point mode can only be toggled once a layer exists and updateDataGridView has set
        /// _blnGRPLoaded. Entering the mode sets cmNone so that clicks do not also zoom or pan.
        /// Leaving it restores the cursor but leaves CursorMode as cmNone.
        /// </summary>
        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            AAMapUtilities AAMapTools = new AAMapUtilities();
            if (AAMapTools.checkLayers(ref axMap1) == true && _blnGRPLoaded == true)
            {
                _blnSelectPoint = !_blnSelectPoint;

                if (_blnSelectPoint == true)
                {
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = tkCursor.crsrCross;
                    btnSelectPoint.Checked = true;
                }
                else
                {
                    axMap1.MapCursor = tkCursor.crsrMapDefault;
                    btnSelectPoint.Checked = false;
                }
            }
            else
            {
                //ignore
                if (AAMapTools.checkLayers(ref axMap1) == false)
                {
                    return;
                }
                else if (_blnGRPLoaded == false)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Follows the same save, discard or cancel rule as the close item. The form closes only
        /// after a successful save or an explicit No.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded || _blnImageLoaded)
            {
                MessageBoxButtons btn = MessageBoxButtons.YesNoCancel;
                DialogResult msg = MessageBox.Show("Do you want to save the current project?", "", btn);
                if (msg == DialogResult.Yes)
                {
                    if (saveProjectAs())
                    {
                        Close();
                    }
                    
                }
                else if (msg == DialogResult.No)
                {
                    Close();
                }
                else if (msg == DialogResult.Cancel)
                {
                }
            }
            else
            {
                Close();
            }
        }
        #endregion File Menu

        #region Data Menu

        /// <summary>
        /// Sets USE for every row from whether its X1/Y1 falls inside the image, whatever the USE
        /// value in CompleteDataTable. Rows outside get Reason "OB". Rows inside keep their
        /// existing Reason but are set usable again. CompleteDataTable is read with the same index,
        /// so it must have at least as many rows. The caller makes both names refer to one table
        /// just before.
        /// </summary>
        private void csvfileLoad_CheckImagePointStatus()
        {
            if (_IMG != null)
            {
                for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["USE"]))
                    {
                        _globalDataTable.Rows[i]["USE"] = ImageExtentsCheck(Convert.ToDouble(_globalDataTable.Rows[i]["X1"]), Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]));

                        if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                        {
                            _globalDataTable.Rows[i]["Reason"] = "OB";
                        }
                    }
                    else
                    {
                        _globalDataTable.Rows[i]["USE"] = ImageExtentsCheck(Convert.ToDouble(_globalDataTable.Rows[i]["X1"]), Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]));


                        if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                        {
                             _globalDataTable.Rows[i]["Reason"] = "OB";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the same bounds as singleImageExtents. csvFileToolStripMenuItem_Click passes them
        /// to the import dialog.
        /// </summary>
        private Extents getSingleImageExtents()
        {
            Extents ext = new Extents();

            double Xllcorner = _imgXLlCenter - _imgdx / 2;
            double Yllcorner = _imgYLlCenter - _imgdy / 2;
            double xurcorner = Xllcorner + _imgdx * _imgWidth;
            double yurcorner = Yllcorner + _imgdy * _imgHeight;

            ext.SetBounds(Xllcorner, Yllcorner, 0, xurcorner, yurcorner, 0);

            return ext;
        }

        /// <summary>
        /// Compares every ID cell with every other one as a string, so the work grows with the
        /// square of the row count. Each duplicate pair is counted from both sides, so IDs A, B, A
        /// give a count of 2. Any count above zero sets _LoadedCSVhasReps.
        /// </summary>
        private void checkRepeatIDS()
        {
            string _strID1 = "";
            string _strID2 = "";
            int _intCount = 0;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {                
                 _strID2 = dataGridView1.Rows[i].Cells["ID"].Value.ToString();

                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (i != x)
                    {
                        _strID1 = dataGridView1.Rows[x].Cells["ID"].Value.ToString();
                        if (_strID1 == _strID2)
                        {
                            _intCount++;                            
                        }
                    }
                }               
            }
            if (_intCount > 0)
            {
                _LoadedCSVhasReps = true;                
            }
            else
            {
               _LoadedCSVhasReps = false;
            }
        }

        /// <summary>
        /// Import runs only with a layer on the map. Any exception in the file read, the dialogs or
        /// the rebinding ends in the corrupt-CSV message.
        /// </summary>
        private void csvFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strCSVFile;
            bool blnIsOk = false;
            clsFileHandler clsFileHandler = new clsFileHandler();
            AAMapUtilities AAMapTools = new AAMapUtilities();

            if (AAMapTools.checkLayers(ref axMap1) == true)
            {
                try
                {
                    strCSVFile = clsFileHandler.csvFileDialog();

                    if (strCSVFile != null)
                    {
                        //sets up data table or dynamic grid view in a default empty one.
                        if (_globalDataTable.Columns.Count < 22)
                        {
                            initializeDataTable(_globalDataTable);
                        }

                        DataTable dtFileTable = new DataTable();
                        // The current row count is passed with the file path. A false result ends
                        // the import quietly.
                        blnIsOk = clsFileHandler.CSVreadMultipleColumns(strCSVFile, ref dtFileTable, _globalDataTable.Rows.Count);

                        if (blnIsOk == true)
                        {
                            Extents ext = new Extents();
                            if (_IMG != null)
                            {
                                //passes in opened image a callback function for after selection has been made.
                                ext = getSingleImageExtents();
                                // The dialog gets a copy of the current table, the file rows and
                                // the image bounds. Its result is read afterwards from
                                // staticCompleteDataTableWithPaths.CompleteDataTable rather than
                                // returned. Without an image, the dialog is skipped.
                                frmSelectionCSV frmImport = new frmSelectionCSV(false, _globalDataTable.Copy(), dtFileTable, null, ext);
                                frmImport.ShowDialog();
                            }
                            //redraw screen/form.
                            this.Refresh();

                            // Selection events are detached while the table is swapped and the
                            // grid is rebound, so dataGridView1_SelectionChanged does not run
                            // against a half-built grid.
                            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                            if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                            {
                                _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                            }

                            if (_globalDataTable.Rows.Count != 0)
                            {
                                csvfileLoad_CheckImagePointStatus();
                                updateDataGridView();
                                rowUnselectable();
                            }

                            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                            checkRepeatIDS();
                            if ( _LoadedCSVhasReps == true )
                            {
                                MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                                frmGlobalID frmGloId = new frmGlobalID();
                                frmGloId.ShowDialog();

                                // blnSuccess is static, so it is reset to false after use.
                                // Otherwise a later import would see a stale success.
                                if (frmGlobalID.blnSuccess == true)
                                {
                                    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                                    string _strErr = "";
                                    frmGloId.assignNewID(ref _globalDataTable, ref _strErr);

                                    dataGridView1.Refresh();
                                    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                                    drawCircles(dataGridView1.CurrentCellAddress.Y);

                                    _LoadedCSVhasReps = false;
                                    frmGlobalID.blnSuccess = false;
                                }                                
                            }
                        }
                    }
                }
                catch
                {
                    //warn the user if the file could not be read.
                    MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                }
            }
            else
            {
                 MessageBox.Show("Please load an image." );
            }
        }

        /// <summary>
        /// Each manual row copies only ID, X1, Y1, USE and Reason, and every other column starts
        /// empty. When dtPaths exists, it gets a matching ID row so the two tables keep the same
        /// number of entries.
        /// </summary>
        private void AddManualGPSCallbackFn(DataTable dataTableManualGPS)
        {
            clsExtentsCheck objClsDataSortByBool;
            foreach (DataRow dr1 in dataTableManualGPS.Rows)
            {
                DataRow dr2 = _globalDataTable.NewRow();
                dr2["ID"] = dr1["ID"];
                dr2["X1"] = dr1["X1"];
                dr2["Y1"] = dr1["Y1"];
                dr2["USE"] = dr1["USE"];
                dr2["Reason"] = dr1["Reason"];

                _globalDataTable.Rows.Add(dr2);

                if (StaticReportOptions.dtPaths != null)
                {
                    DataRow dr3 = StaticReportOptions.dtPaths.NewRow();
                    dr3["ID"] = dr1["ID"];
                    StaticReportOptions.dtPaths.Rows.Add(dr3);
                }
            }
            objClsDataSortByBool = new clsExtentsCheck();
            // The table is rebuilt by SortDataTableOutofBounds from a copy. Any earlier references
            // to _globalDataTable no longer see later changes.
            _globalDataTable = objClsDataSortByBool.SortDataTableOutofBounds(_globalDataTable.Copy()).Copy();

            dataGridView1.DataSource = _globalDataTable;
            staticCompleteDataTableWithPaths.CompleteDataTable = null;
            // A copy is published here, but updateDataGridView below then sets CompleteDataTable
            // to _globalDataTable itself, so both names end up on one table.
            staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
            dataGridView1.Refresh();

            updateDataGridView();
        }
        #endregion

        #region help menu

        #region AboutDialog

        /// <summary>
        /// Reuses an open About form, restoring it if it was minimized or maximized, instead of
        /// opening a second one. Otherwise it shows a new one modally.
        /// </summary>
        private void aboutAccuracyAnalystToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isFormFound = false;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm as frmAbout != null)
                {
                    if (frm.WindowState != FormWindowState.Normal) { frm.WindowState = FormWindowState.Normal; }
                    frm.BringToFront();
                    isFormFound = true;
                    break;
                }
            }
            if (isFormFound == false)
            {
                frmAbout AboutForm = new frmAbout();
                AboutForm.ShowDialog();
            }
        }

        #endregion

        #endregion help menu

        #region Datagridview

        /// <summary>
        /// Stores the clicked position as X2/Y2 and the offset from the reference point X1/Y1. For
        /// example, X1 500.0 and a click at 502.5 give deltaX 2.5. It throws if a row or X1/Y1 is
        /// missing. It always returns true.
        /// </summary>
        private bool updateDataTable(int currentRow, double projX, double projY)
        {
            _globalDataTable.Rows[currentRow]["X2"] = projX;
            _globalDataTable.Rows[currentRow]["Y2"] = projY;

            _globalDataTable.Rows[currentRow]["deltaX"] = projX - Convert.ToDouble(_globalDataTable.Rows[currentRow]["X1"]);
            _globalDataTable.Rows[currentRow]["deltaY"] = projY - Convert.ToDouble(_globalDataTable.Rows[currentRow]["Y1"]);

            return true;
        }

        /// <summary>
        /// Does nothing for a null or empty table, and _blnGRPLoaded stays false. Otherwise it
        /// binds the grid, publishes the same table object to CompleteDataTable, formats it and
        /// draws the points.
        /// </summary>
        private void updateDataGridView()
        {
            string delStr = '\u0394'.ToString();

            if (_globalDataTable != null)
            {
                if (_globalDataTable.Rows.Count > 0)
                {
                    //make the delta intgers white spaced.
                    dataGridView1.DataSource = _globalDataTable;
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable;
                    DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                    dataGridViewCellStyle.Format = "F3";

                    // Columns from index 2 onward show three decimals, for example 2.5 as 2.500,
                    // and are read-only. Columns above index 8 are hidden, so at most nine columns
                    // show.
                    for (int i = 2; i < dataGridView1.Columns.Count ; i++)
                    {
                        dataGridView1.Columns[i].DefaultCellStyle = dataGridViewCellStyle;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;

                        if (dataGridView1.Columns[i].DataPropertyName == "deltaX")
                        {
                            dataGridView1.Columns[i].HeaderText = delStr + " X";
                        }
                        if (dataGridView1.Columns[i].DataPropertyName == "deltaY")
                        {
                            dataGridView1.Columns[i].HeaderText = delStr + " Y";
                        }
                        dataGridView1.Columns[i].ReadOnly = true;

                        if (i > 8)
                        {
                            dataGridView1.Columns[i].Visible = false;
                        }
                    }

                    //auto size the columns
                    dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
                    // Column 0 is the only editable column.
                    dataGridView1.Columns[0].ReadOnly = false;
                    dataGridView1.Columns[1].ReadOnly = true;

                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                    // Setting this flag lets the select-point tool be turned on.
                    _blnGRPLoaded = true;

                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        // Sorting is disabled so that the grid row index stays equal to the table
                        // row index, which the mouse-up handler relies on.
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable; 
                    }

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Rows marked "OB" are grayed out and locked so out-of-bounds points
                        // cannot be edited.
                        if (dataGridView1.Rows[i].Cells["Reason"].Value.ToString() == "OB")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                            dataGridView1.Rows[i].ReadOnly = true;
                        }
                    }
                        

                }
            }
        }

        #endregion Datagridview

        #region GraphicsAndDrawingFromTable

        /// <summary>
        /// Draw circles on first load.
        /// </summary>
        /// <param name="intHighlight">highlighted point</param>
        private void drawCirclesReport(int intHighlight)
        {
            // Draws every row whatever its USE or Reason. X1/Y1 uses the image colour and X2/Y2
            // the SL colour, the reverse of drawCircles. The label is the ID, or the 1-based row
            // number when the ID is empty. The row whose index equals intHighlight gets an extra
            // outer ring.
            double GPSx;
            double GPSy;
            double X;
            double Y;
            string ID;
            utils util = new utils();
            uint color = util.RGB(255, 0, 0);
            uint color2 = util.RGB(0, 255, 0);
            uint color3 = util.RGB(0, 0, 255);

            uint LabelColour = clsStaticOptionsForShapes.aav2LabelColor;
            uint sLColour = clsStaticOptionsForShapes.aav2SLPointColor;
            uint imageColour = clsStaticOptionsForShapes.aav2IDPointColor;

            //Sets the pointsize variables.
            int pointsize = 2;
            int pointborder = 4;
            int pointhighlightborder = 6;

            // The border and highlight rings scale from the configured point size. For example,
            // size 3 gives rings of 5 and 7.
            pointsize = clsStaticOptionsForShapes.aav2SLPointSize;
            pointborder = pointsize + 2;
            pointhighlightborder = pointsize + 4;

            // Only one drawing list is kept: the previous one is cleared before a new spatially
            // referenced one is made. clearCupboard sets the handle to -1 once all drawings are
            // gone.
            if (_intCurrDrawing > -1) axMap1.ClearDrawing(_intCurrDrawing);
            _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                X = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                Y = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                ID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                //Screen data return image colour points
                axMap1.DrawCircle(X, Y, pointsize, imageColour, true);
                axMap1.DrawCircle(X, Y, pointborder, imageColour, false);
                if (ID != "")
                {
                    axMap1.AddDrawingLabel(_intCurrDrawing, ID, LabelColour, X, Y, tkHJustification.hjRight);
                }
                else
                {
                    axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(i + 1), LabelColour, X, Y, tkHJustification.hjRight);
                }

                if (i == intHighlight) axMap1.DrawCircle(X, Y, pointhighlightborder, imageColour, false);

                if (!DBNull.Value.Equals(_globalDataTable.Rows[i]["X2"]) && !DBNull.Value.Equals(_globalDataTable.Rows[i]["Y2"]))
                {
                    GPSx = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                    GPSy = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                    axMap1.DrawCircle(GPSx, GPSy, pointsize, sLColour, true);
                    axMap1.DrawCircle(GPSx, GPSy, pointborder, sLColour, false);
                }
            }
        }

        /// <summary>
        /// Draw circles on first load.
        /// </summary>
        /// <param name="intHighlight">highlighted point</param>
        private void drawCircles(int intHighlight)
        {
            // Skips rows whose Reason is "OB" or whose USE is false. Callers pass the grid's
            // current row as intHighlight, and -1 means no highlight ring. Reference circles
            // appear only while _blnDrawGreenCircles is set. Labels appear only while
            // aav2LabelVisible is set.
            double gpsX;
            double gpsY;
            double X;
            double Y;
            string ID;
            utils util = new utils();
            uint color = util.RGB(255, 0, 0);
            uint color2 = util.RGB(0, 255, 0);
            uint color3 = util.RGB(0, 0, 255);

            uint LabelColour = clsStaticOptionsForShapes.aav2LabelColor;
            uint sLColour = clsStaticOptionsForShapes.aav2SLPointColor;
            uint imageColour = clsStaticOptionsForShapes.aav2IDPointColor;

            //Sets the pointsize variables.
            int pointsize = 2;
            int pointborder = 4;
            int pointhighlightborder = 6;

            // The rings are two and four units larger than the configured point size, for example
            // 4 gives 6 and 8.
            pointsize = clsStaticOptionsForShapes.aav2SLPointSize;
            pointborder = pointsize + 2;
            pointhighlightborder = pointsize + 4;

            if (_intCurrDrawing > -1) axMap1.ClearDrawing(_intCurrDrawing);
            _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                //cheap trick to give a NODATA circle to an invalid SL point
                if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) != "OB")
                    //cheap trick to not show GPS location not with in the bounds of the image.
                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                    {
                        X = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                        Y = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                        ID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                        //Screen data return sLColour points
                        if (_blnDrawGreenCircles)
                        {
                            axMap1.DrawCircle(X, Y, pointsize, sLColour, true);
                            axMap1.DrawCircle(X, Y, pointborder, sLColour, false);
                            if (i == intHighlight) axMap1.DrawCircle(X, Y, pointhighlightborder, sLColour, false);
                        }

                        if (ID != "")
                        {
                            if (clsStaticOptionsForShapes.aav2LabelVisible)
                            {
                                // The label font size is read from the options on every label, so
                                // a size change takes effect on the next redraw.
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.aav2LabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, ID, LabelColour, X, Y, tkHJustification.hjRight);
                            }
                        }
                        else
                        {
                            if (clsStaticOptionsForShapes.aav2LabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.aav2LabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(i + 1), LabelColour, X, Y, tkHJustification.hjRight);
                            }
                        }
                        if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                        {
                            // Clicked positions are drawn only after both X2 and Y2 hold values.
                            // Rows not yet clicked have DBNull there.
                            if (!DBNull.Value.Equals(_globalDataTable.Rows[i]["X2"]) && !DBNull.Value.Equals(_globalDataTable.Rows[i]["Y2"]))
                            {
                                gpsX = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                                gpsY = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                                axMap1.DrawCircle(gpsX, gpsY, pointsize, imageColour, true);
                                axMap1.DrawCircle(gpsX, gpsY, pointborder, imageColour, false);
                            }
                        }
                    }
            }
        }

        #endregion GraphicsAndDrawingFromTable

        #region Project

        #region OpenProject

        /// <summary>
        /// Resets the map, data, plots, controls, flags, report options and temp files. It returns
        /// true once the reset finishes.
        /// </summary>
        private bool clearCupboard()
        {
            bool retVal = false;
            bool blnRemoved = false;
            string dir = _strApplicationTempPath;

            if (_blnImageLoaded == true)
                blnRemoved = _IMG.Close();

            // The slider returns to 1 with its handler detached, so the reset does not trigger a
            // zoom.
            if (BtnSlideBar.Value != 1)
            {
                BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
                BtnSlideBar.Value = 1;
                BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
            }
            //clear the data
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            axMap1.Refresh();
            clearData();

            staticOptionsForComments.DataTablesClear();

            //clear image details but preserver the directory
            
            ScalingFactor.Text = "";
            _blnChrtLoaded = false;
            
            _globalDataTable.Clear();
            dataGridView1.Refresh();             
            _blnGRPLoaded = false;
            // The handle is set to -1 because ClearDrawings removed every drawing. The next
            // drawCircles then starts a new list without clearing one that no longer exists.
            _intCurrDrawing = -1;

            if (_IMG != null) _IMG.Close();
            _blnImageLoaded = false;
            _blnProjectLoaded = false;

            // With these flags off, the control stops raising the mouse events handled above until
            // an image is loaded again.
            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;

            //controls are enabled and disabled based on what is needed for the user to do. Think very carefully about this before making changes

            addProjectInformationToolStripMenuItem.Enabled = true;
            addGPSPointsToolStripMenuItem.Enabled = false;
            addImageToolStripMenuItem.Enabled = false;
            BtnPlanSurveyLocations.Enabled = false;
            toolStripStatusLabel1.Text = "";

            _newPlot.ClearCircularPlot(ref picturebox_circularPlot);
            _newPlot.ClearVectorPlot(ref pictureBox_vectorPlot);


            dataGridView1.DataSource = null;

            _BlnScrollLayer = false;
            _blnVectorPlotSelectedRowNo = false;
            _blnSvContextExtent = false;
            _blnVectorPlotSelectedRowNo = false;

            retVal = true;
            btnSelectPoint.Checked = false;

            btnSvContextExtent.BackColor = System.Drawing.SystemColors.Control;

            CBUnits.SelectedItem = "Meters";

            txtBoxThreshold.Enabled = false;
            CBThreshold.SelectedItem = "CE90";

            UserInformation.Clear();

            //Deletion of temporary files created by the application from temp directory

            if (Directory.Exists(_strApplicationTempPath))
            {
                // Only top-level files are deleted, and failures are ignored. The non-recursive
                // Directory.Delete then fails without notice if anything remains, leaving the
                // folder in place.
                foreach (string d in Directory.GetFiles(_strApplicationTempPath))
                {
                    try
                    {
                        File.Delete(d);
                    }
                    catch
                    {

                    }

                }
                try
                {
                    Directory.Delete(_strApplicationTempPath);
                }
                catch
                {

                }
            }

            StaticReportOptions.Clear();

            // Clearing the project path disables Save until a project with an AAPFilePath is
            // opened.
            _strAAPFilePath = "";
            saveToolStripMenuItem.Enabled = false;
            frmSingleReviewer.blnInitialsAssigned = false;
            frmReviewer.blnInitialsAssigned = false;
            staticAccuracyAnalystProperties._strReviewFilePath = "";
            staticAccuracyAnalystProperties._strPlanningFilePath = "";

            return retVal;
        }

        /// <summary>
        /// Asks whether to save when something is open. The new project is loaded after a
        /// successful save or an explicit No, and nothing happens on cancel. The scale box is
        /// refreshed only if the loaded project brought in an image.
        /// </summary>
        private void projectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded || _blnImageLoaded)
            {
                MessageBoxButtons btn = MessageBoxButtons.YesNoCancel;
                DialogResult msg = MessageBox.Show("Do you want to save the current project?", "", btn);
                if (msg == DialogResult.Yes)
                {
                    if (saveProjectAs())
                    {
                        loadProject();

                        if (_blnImageLoaded)
                        {
                            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
                        }
                    }
                }
                else if (msg == DialogResult.No)
                {
                    loadProject();

                    if (_blnImageLoaded)
                    {
                        mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
                    }
                }
                else if (msg == DialogResult.Cancel)
                {
                }
            }
            else
            {
                loadProject();

                if (_blnImageLoaded)
                {
                    mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
                }
            }
        }

        private void loadProject()
        {
            // The current project is cleared before the file dialog opens, so it is gone even if
            // the user cancels the dialog.
            clearCupboard();

            string strFilePath;
            DataTable dtData = new DataTable();
            clsFileHandler objClsFileHandler = new clsFileHandler();

            strFilePath = objClsFileHandler.openProjectFileDialog();

            try
            {
                if (strFilePath != null)
                {
                    XDocument xDoc = XDocument.Load(strFilePath);
                    // A missing root element or missing TYPE/TYPEID attribute raises
                    // NullReferenceException, which the catch reports as an incorrect project
                    // file.
                    XElement root = xDoc.Element("AccuracyAnalystProjectFile");

                    string strCheckType = root.Attribute("TYPE").Value.ToString();
                    int intCheckTypeID = Convert.ToInt32(root.Attribute("TYPEID").Value);

                    if (xDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                    {
                        _strAAPFilePath = xDoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value;
                    }

                    // _int_FORM_TYPE and TYPEID decide where the file opens. With form type 1,
                    // TYPEID 0 moves to a new frmMain(false) and TYPEID 1 loads nothing. With form
                    // type 0, TYPEID 0 opens in this form and TYPEID 1 moves to frmIndexShape. Any
                    // other form type shows a message.
                    if (_int_FORM_TYPE == 1)
                    {
                        //load
                        //read the AAP
                        if (intCheckTypeID == 1)
                        {
                        }
                        else if (intCheckTypeID == 0)
                        {
                            //load
                            this.Hide();
                            // This form hides while the new window runs modally, then closes when
                            // that window closes. If opening fails, it closes at once without
                            // showing the new window.
                            frmMain frmMain = new frmMain(false);
                            bool blnOpened = frmMain.OpenSingleProject(strFilePath);
                            if (blnOpened)
                                frmMain.ShowDialog();
                            Close();
                        }
                    }
                    else if (_int_FORM_TYPE == 0)
                    {
                        //load
                        //read the AAP
                        if (intCheckTypeID == 0)
                        {
                            // After a successful load or not, options are reloaded into this form.
                            bool blnOpened = this.OpenSingleProject(strFilePath);
                            LoadOptions();
                        }
                        else if (intCheckTypeID == 1)
                        {
                            this.Hide();
                            frmIndexShape frmMain = new frmIndexShape(true);
                            bool blnOpened = frmMain.OpenMultipleProject(strFilePath);
                            if (blnOpened)
                            {
                                frmMain.ShowDialog();
                            }
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Incorrect Project File");
                    }
                    // Save is enabled only when the file supplied a non-empty AAPFilePath element.
                    // clearCupboard already set the path to empty.
                    if (_strAAPFilePath != "")
                    {
                        saveToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        saveToolStripMenuItem.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Incorrect Project File");
            }
        }
        #endregion OpenProject
        #endregion Project
    }
}
