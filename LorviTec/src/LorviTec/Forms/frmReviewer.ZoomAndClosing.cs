/*
 * Drives the reviewer form's map for the point chosen in the review grid: it zooms to or loads
 * imagery around that point, configures the grid, handles toolbar tools and map mouse clicks, and
 * walks the user through save prompts when the form closes. setXYCurrent copies the selected row's
 * X1/Y1 into _dblXcurrent/_dblYcurrent, which the zoom methods then pass to _zoomingZoomFeature.
 * After a zoom, the image geometry fields (_imgHeight, _imgWidth, _imgdx, _imgdy, _imgXLlCenter,
 * _imgYLlCenter) are filled from that object or reset to zero, and the right-click handler later
 * reads them to build a 3x3 image extent. Whenever code moves the slider to match the map scale,
 * BtnSlideBar_ValueChanged is detached first and reattached after, so the sync does not re-zoom
 * the map.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MapWinGIS;
using nsAccuracyAnalyst;
using LorviTec;
using LorviTec.Forms;
using System.Drawing;

namespace LorviTec.Forms
{
    #region Helper Methods

    public partial class frmReviewer : Form
    {
        #region ZoomImages

        /// <summary>
        /// Loads the tile for the current point and reports through intShape the shape the feature
        /// object found. intShape stays -1 when no grid row is current or the row's Reason is "OB".
        /// Unlike viewZoomTile, a successful call does not refresh the image geometry fields; it
        /// only zeroes them on failure.
        /// </summary>
        private bool viewSpecificTile(out int intShape)
        {
            bool blnResult=false;
            intShape = -1;
            // A grid row must be current, because its Reason cell is read by row index in the next
            // test.
            if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1 && dataGridView1.CurrentCellAddress.Y != -1)
            {
                // Rows whose Reason is "OB" are not zoomed to, and the method returns false for
                // them.
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // The map, image layer handle and _IMG are passed by ref, so the feature
                    // object can replace the loaded image and its layer in place.
                    blnResult =_zoomingZoomFeature.ViewSpecificTile(_strField, _strImgType, _strImageFolders, _dblXcurrent, _dblYcurrent,_SHPfile, ref axMap1, ref _intImgLayerHandle, ref _IMG, out intShape);
                    // On failure all six geometry fields go to zero, so a later right-click 3x3
                    // extent collapses to a single point instead of using values left over from an
                    // earlier image.
                    if (blnResult==false)
                    {
                        _imgHeight = 0;
                        _imgWidth = 0;
                        _imgdx = 0;
                        _imgdy = 0;
                        _imgXLlCenter = 0;
                        _imgYLlCenter = 0;
                    }
                }
            } 
            return blnResult;
        }

        /// <summary>
        /// Refocuses the map on the current point in whichever zoom modes are active. Nothing
        /// happens while _blnDataGridRow is true. The zoom-image block clears _blnScrollLayer, so
        /// after it runs the scroll-layer block is skipped, both in this call and in later calls
        /// until that flag is set again. The saved-context block is tested on its own and can run
        /// after either of the other two.
        /// </summary>
        private void ZoomFocus()
        {
            if (_blnDataGridRow == false)
            {
                _blnImageLoaded = true;
                
                if (_blnZoomImage)
                {
                    viewZoomTile();
                    mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                    // The handler is detached so that setting the slider to match the scale does
                    // not fire BtnSlideBar_ValueChanged and zoom the map a second time.
                    BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                    mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                    _blnScrollLayer = false;
                }

                if (_blnScrollLayer)
                {
                    // Recenters on the current point at a scale derived from the slider value and
                    // the saved zoom extent setting, and updates txtCurrentScale2, which the
                    // slider sync on the following lines then reads.
                    mapUtilities.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value,ref txtCurrentScale2, UserInformation.SaveZoomExtent);
                    BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                    mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                }

                if (_blnSvContextExtent)
                {
                    // The same recentering and slider sync as the scroll-layer branch; this branch
                    // also marks the saved-context button as the active one in tan and resets the
                    // zoom-image button's colour.
                    mapUtilities.setScaleAccordingToSavedExtent(ref axMap1, _dblXcurrent, _dblYcurrent, Convert.ToDouble(txtCurrentScale2.Text), _intScaleIncrements, _dblSteps, BtnSlideBar.Value,ref txtCurrentScale2, UserInformation.SaveZoomExtent);
                    BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                    mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                    BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                    btnSvContextExtent.BackColor = Color.Tan;
                }
            }
        }

        /// <summary>
        /// Zooms to the image tile that holds the current point, using the single folder
        /// _strImageFolder. On success with an image loaded, it copies that image's geometry into
        /// the form's fields; otherwise it zeroes them. It returns false when no row is current or
        /// the row's Reason is "OB".
        /// </summary>
        private bool viewZoomTile()
        {
            bool blnResult=false;
            if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1 && dataGridView1.CurrentCellAddress.Y != -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    int intShape;
                    blnResult =_zoomingZoomFeature.ViewZoomTile(_strField, _strImgType, _strImageFolder, _dblXcurrent, _dblYcurrent, _SHPfile, ref axMap1, ref _intImgLayerHandle, ref _IMG,out intShape);
                    // Both conditions must hold before geometry is read, because _dblImgDetails
                    // describes the image that _IMG refers to.
                    if (_IMG != null & blnResult)
                    {
                        getImageValues();
                    }
                    else
                    {
                        _imgHeight = 0;
                        _imgWidth = 0;
                        _imgdx = 0;
                        _imgdy = 0;
                        _imgXLlCenter = 0;
                        _imgYLlCenter = 0;
                    }
                }
            }
            return blnResult;
        }

        /// <summary>
        /// Unpacks the six-value array kept by _zoomingZoomFeature in a fixed order: 0 height, 1
        /// width, 2 dx, 3 dy, 4 X, 5 Y. Height and width are truncated to int. For example, a
        /// detail array of {512.0, 640.0, 0.5, 0.5, 1000, 2000} gives a 640-by-512 image with
        /// 0.5-unit cells.
        /// </summary>
        private void getImageValues()
        {
            double[] _imgDetails = new double[6];
            _imgDetails = _zoomingZoomFeature._dblImgDetails;
            _imgHeight = (int)_imgDetails[0];
            _imgWidth = (int)_imgDetails[1];
            _imgdx = _imgDetails[2];
            _imgdy = _imgDetails[3];
            _imgXLlCenter = _imgDetails[4];
            _imgYLlCenter = _imgDetails[5];
        }

        /// <summary>
        /// Zooms to the current point using the slider value saved in _intSavedSlideBarValue, with
        /// _intMinPixels passed as the lower bound to the feature object. The gating and geometry
        /// handling are the same as in zoomToPointTrackBar; only the slider value differs.
        /// </summary>
        private bool zoomToPointSavedTrackBar()
        {
            bool blnResult=false;
            if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1 && dataGridView1.CurrentCellAddress.Y != -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    // The geometry is refreshed below only if an image is already loaded in _IMG,
                    // because this call zooms the map but is not given the image.
                    blnResult =_zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSavedSlideBarValue, _intMinPixels);
                    if (_IMG != null & blnResult)
                    {
                        getImageValues();
                    }
                    else
                    {
                        _imgHeight = 0;
                        _imgWidth = 0;
                        _imgdx = 0;
                        _imgdy = 0;
                        _imgXLlCenter = 0;
                        _imgYLlCenter = 0;
                    }
                }
            }
            return blnResult;
        }

        /// <summary>
        /// Zooms to the current point using the live slider value _intSlideBarValue rather than the
        /// saved one.
        /// </summary>
        private bool zoomToPointTrackBar()
        {
            bool blnResult=false;
            if (Math.Abs(_dblXcurrent) > -1 && Math.Abs(_dblYcurrent) > -1 && dataGridView1.CurrentCellAddress.Y != -1)
            {
                if (Convert.ToString(_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"]) != "OB")
                {
                    blnResult =_zoomingZoomFeature.ZoomToPointUsingTrackBar(_dblXcurrent, _dblYcurrent, ref axMap1, _intSlideBarValue, _intMinPixels);
                    if (_IMG != null & blnResult)
                    {
                        getImageValues();
                    }
                    else
                    {
                        _imgHeight = 0;
                        _imgWidth = 0;
                        _imgdx = 0;
                        _imgdy = 0;
                        _imgXLlCenter = 0;
                        _imgYLlCenter = 0;
                    }
                }
            }
            return blnResult;
        }

        #endregion

        #region General

        /// <summary>
        /// Takes the selected grid row's X1/Y1 as the current point and returns that row index. For
        /// example, if row 3 holds X1=512000.0 and Y1=4100000.0, both fields take those values and
        /// 3 is returned. With no current row, or a null X1 or Y1, both coordinates become -1 and
        /// -1 is returned, so callers must test the return value and not the coordinates.
        /// </summary>
        private int setXYCurrent()
        {
            int intRow = dataGridView1.CurrentCellAddress.Y;
            if (intRow != -1)
            {
                if (_globalDataTable.Rows[intRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intRow]["Y1"] != System.DBNull.Value)
                {
                    _dblXcurrent = Convert.ToDouble(_globalDataTable.Rows[intRow]["X1"]);
                    _dblYcurrent = Convert.ToDouble(_globalDataTable.Rows[intRow]["Y1"]);
                    return intRow;
                }
                else
                {
                    _dblXcurrent = -1;
                    _dblYcurrent = -1;
                    return -1;
                }
            }
            else
            {
                _dblXcurrent = -1;
                _dblYcurrent = -1;
                return -1;
            }
        }

        /// <summary>
        /// Binds _globalDataTable to the grid and sets up its columns: three-decimal number format,
        /// centred cells and headers, no sorting, only column 0 (shown as REJECT) editable, and
        /// readable header names. Nothing happens when the table is null. An empty table is not
        /// bound, but the columns already in the grid are still styled, and drawCircles is only
        /// called when there are rows.
        /// </summary>
        private void updateDataGridView()
        {
            if (_globalDataTable != null)
            {
                if (_globalDataTable.Rows.Count > 0)
                {
                    // The table is bound before the columns are configured, because the columns
                    // indexed below are the ones generated from the table.
                    dataGridView1.DataSource = _globalDataTable;

                    // --- default cell style for datagrid ---
                    DataGridViewCellStyle dataGridDefaultCellStlye = new DataGridViewCellStyle();
                    // "F3" shows numbers with three decimals; 12.34567 is displayed as 12.346.
                    dataGridDefaultCellStlye.Format = "F3";

                    //second row displays the shapes full reason
                    dataGridView1.Columns["FullReason"].DisplayIndex = 4 ;
                    
                    //remove sort, make read only, center datatable and headers
                    for (int i = 0; i < _globalDataTable.Columns.Count; i++)
                    {
                        // Every column shares one style object, so the alignment set on the next
                        // line applies to all of them.
                        dataGridView1.Columns[i].DefaultCellStyle = dataGridDefaultCellStlye;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        // Detaching on every pass and attaching once after the loop leaves exactly
                        // one handler subscription, whether zero or one was attached before this
                        // method ran.
                        dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                        if (i > 0)
                            dataGridView1.Columns[i].ReadOnly = true;
                        else
                            dataGridView1.Columns[i].ReadOnly = false;
                        // Only headers that still carry the raw column names are renamed; a header
                        // that is already renamed does not match and keeps its text.
                        if (dataGridView1.Columns[i].HeaderText == "Reason")
                        {
                            dataGridView1.Columns[i].HeaderText = "CALLOUT ABBREVIATION";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "FullReason")
                        {
                            dataGridView1.Columns[i].HeaderText = "CALLOUT";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "TileID")
                        {
                            dataGridView1.Columns[i].HeaderText = "TILE ID";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "Comment")
                        {
                            dataGridView1.Columns[i].HeaderText = "COMMENT";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "Initials")
                        {
                            dataGridView1.Columns[i].HeaderText = "INITIALS";
                        }
                    }
                    // Column 0 gets its header set after the loop, whatever its column name is.
                    dataGridView1.Columns[0].HeaderText = "REJECT";
                    dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView1.MultiSelect = false;
                    dataGridView1.Columns[0].ReadOnly = false;
                    for (int i = 1; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].ReadOnly = true;
                    }
                    
                    for (int i = 0; i < _globalDataTable.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Circles are redrawn for the grid's current row so the map stays in step with
                    // the rebuilt grid.
                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                }
                else
                {
                    // --- default cell style for datagrid ---
                    DataGridViewCellStyle dataGridDefaultCellStlye = new DataGridViewCellStyle();
                    dataGridDefaultCellStlye.Format = "F3";

                    //second row displays the shapes full reason
                    dataGridView1.Columns["FullReason"].DisplayIndex = 4;

                    //remove sort, make read only, center datatable and headers
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].DefaultCellStyle = dataGridDefaultCellStlye;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (i > 0)
                            dataGridView1.Columns[i].ReadOnly = true;
                        else
                            dataGridView1.Columns[i].ReadOnly = false;
                        if (dataGridView1.Columns[i].HeaderText == "Reason")
                        {
                            dataGridView1.Columns[i].HeaderText = "CALLOUT ABBREVIATION";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "FullReason")
                        {
                            dataGridView1.Columns[i].HeaderText = "CALLOUT";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "TileID")
                        {
                            dataGridView1.Columns[i].HeaderText = "TILE ID";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "Comment")
                        {
                            dataGridView1.Columns[i].HeaderText = "COMMENT";
                        }
                        if (dataGridView1.Columns[i].HeaderText == "Initials")
                        {
                            dataGridView1.Columns[i].HeaderText = "INITIALS";
                        }
                    }
                    dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView1.MultiSelect = false;
                    dataGridView1.Columns[0].ReadOnly = false;
                    dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    dataGridView1.Columns[0].HeaderText = "REJECT";
                    dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
                    for (int i = 1; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the helper windows, saves a copy of the review table into
        /// staticCompleteDataTableWithPaths, and, if a shapefile is loaded, asks whether to save
        /// edited shapes and the review trail. Choosing Cancel on the shapefile prompt reopens the
        /// working copy and cancels the close. Any exception shows a message, saves the table copy
        /// again, and ends the shapefile edit sessions, so the form still closes.
        /// </summary>
        private void frmReviewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                closeLayerManager();
                closeFSR();
                
                if (_globalDataTable != null)
                {
                    // DataTable.Copy copies the structure and data, so the stored table is not
                    // affected by later changes to _globalDataTable.
                    staticCompleteDataTableWithPaths.ReviewDataTable = _globalDataTable.Copy();
                    staticCompleteDataTableWithPaths.strReviewPointsPrefix = _strID;
                    staticCompleteDataTableWithPaths.intReviewZoomExtent = _intSavedSlideBarValue;
                }
                
                if (_blnShpFileLoaded)
                {

                    // Finds the status field by the configured name in the shapefile's attribute
                    // table; a status of 1 or 2 on any shape counts as an edit.
                    int intStatusField = mapUtilities.getFieldIndex(staticAccuracyAnalystProperties._strStatField, _SHPfile.Filename);
                    bool blnShapefileEdited = false;

                    //check if any shape has been edited
                    for (int i = 0; i < _SHPfile.NumShapes; i++)
                    {
                        // The loop stops at the first edited shape and closes the shapefile there.
                        // With three shapes whose status values are 0, 2, 0, it stops at index 1.
                        if (_SHPfile.get_CellValue(intStatusField, i).ToString() == (1).ToString())
                        {
                            blnShapefileEdited = true;
                            _SHPfile.Close();
                            break;
                        }
                        else if (_SHPfile.get_CellValue(intStatusField, i).ToString() == (2).ToString())
                        {
                            blnShapefileEdited = true;
                            _SHPfile.Close();
                            break;
                        }
                    }

                    if (blnShapefileEdited)
                    {
                        MessageBoxButtons messageButtons = MessageBoxButtons.YesNoCancel;
                        // The owner is a new TopMost form so that the prompt appears above the map
                        // windows while the form is closing.
                        DialogResult result = MessageBox.Show(new Form { TopMost = true }, "Do you want to save the current ReView Shapefile?", "", messageButtons);

                        if (result == DialogResult.Yes)
                        {
                            saveShpfile();
                        }
                        else if (result == DialogResult.No)
                        {
                            _SHPfile.StopEditingTable(true, null);
                            _SHPfile.StopEditingShapes(true, true, null);
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            // Cancel reopens the working copy that was closed during the scan and
                            // sets e.Cancel, which keeps the form open.
                            _SHPfile.Open(_strSavedShpFileCopyPath, null);
                            e.Cancel = true;
                            return;
                        }
                    }


                    // blnDidLoad is never set to true in this method, so clearCupboard runs
                    // whenever a shapefile was loaded and the close was not cancelled.
                    bool blnDidLoad = false;
                    // check the review trail to see if it needs to be saved
                    if (_listReviewPoints.Count != 0)
                    {
                        DialogResult answer = MessageBox.Show(new Form { TopMost = true }, "Would you like to save this Review Trail along with\nthe rest of your project?", "Save Review Trail?", System.Windows.Forms.MessageBoxButtons.YesNo);

                        if (answer == DialogResult.Yes)
                        {
                            // check if the user loaded this review path off of a preexisting review file
                            if (staticAccuracyAnalystProperties._strReviewFilePath == "")
                            {
                                // launch dialog box to save the review file
                                saveReviewFileDialog();
                            }
                            else
                            {
                                // no need to open a dialog box to save the review path
                                saveReviewFile(staticAccuracyAnalystProperties._strReviewFilePath);
                            }

                            // save the current FGDB into AAP
                            if (_ParentForm._strAAPFilePath != "")
                            {
                                // save the FGDB to pre-existing .aap
                                _ParentForm.saveProject();
                            }
                            else
                            {
                                // this allows user to save the .aap file in a different location
                                _ParentForm.saveProjectAs();
                            }

                            // once the review path file had been saved delete the current one in the default location
                            File.Delete(_strDefaultReviewFilePath);
                            // The default-location review file is deleted only after the trail and
                            // the project have been saved.
                            _listReviewPoints.Clear();
                        }
                        // if 'No' is selected the current review file will not be saved and it will be deleted
                        else if (answer == DialogResult.No)
                        {
                            // Answering No discards the trail: the default review file is deleted
                            // and the in-memory points are cleared.
                            File.Delete(_strDefaultReviewFilePath);
                            _listReviewPoints.Clear();
                        }
                    }

                    if (!blnDidLoad)
                    {
                        //also, delete the review points shapefile
                        clearCupboard();
                    }
                }

            }
            catch (Exception ex)
            {
                // The error message is shown before the table snapshot below, so the snapshot is
                // still taken after the user dismisses it.
                MessageBox.Show("An error occurred while closing:\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                if (_globalDataTable != null)
                {
                    staticCompleteDataTableWithPaths.ReviewDataTable = _globalDataTable.Copy();
                    staticCompleteDataTableWithPaths.strReviewPointsPrefix = _strID;
                    staticCompleteDataTableWithPaths.intReviewZoomExtent = _intSavedSlideBarValue;
                }

                if (_SHPfile != null)
                {
                    // Ends the table and shape edit sessions so the shapefile is no longer in edit
                    // mode, then removes the review points through clearCupboard.
                    _SHPfile.StopEditingTable(true, null);
                    _SHPfile.StopEditingShapes(true, true, null);
                    clearCupboard();
                }
            }

        }

        /// <summary>
        /// Closes the first open fixed-scale review window. The loop breaks right after Close
        /// because closing a form removes it from Application.OpenForms, and going on with the
        /// enumeration after the collection changes would throw.
        /// </summary>
        private static void closeFSR()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFixedScaleReview)
                {
                    f.Close();
                    break;
                }
            }
        }

        public void SaveProjectFile()
        {
        }

        #endregion

        #region Toolstrip buttons

        /// <summary>
        /// Saves the edited shapefile only when one is loaded, then gives focus back to the map.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_blnShpFileLoaded == true)
            {
                saveShpfile();
            }
            axMap1.Focus();

        }

        /// <summary>
        /// Asks for a save path; a null return (dialog cancelled) does nothing. Any file in the
        /// target folder with the chosen base name is deleted, whatever its extension. Then each
        /// part of the working copy is copied there under the chosen name, and the "_rev" files
        /// beside the original shapefile are deleted. For example, saving as C:\out\roads.shp with
        /// working copy work.shp copies work.shp, work.dbf and work.shx to roads.shp, roads.dbf and
        /// roads.shx.
        /// </summary>
        private void saveShpfile()
        {
            clsFileHandler fileHandler = new clsFileHandler();
            string strSavePath = fileHandler.saveEditedShapefileDialog();
            if (strSavePath != null)
            {
                try
                {
                    //remove any files that already carry the chosen name
                    string[] strTargetFiles = Directory.GetFiles(Path.GetDirectoryName(strSavePath));
                    foreach (string strTargetFile in strTargetFiles)
                    {
                        // Matching is on the base name only, so roads.shp, roads.dbf and roads.prj
                        // are all deleted when "roads" is chosen.
                        if (Path.GetFileNameWithoutExtension(strTargetFile) == Path.GetFileNameWithoutExtension(strSavePath))
                        {
                            File.Delete(strTargetFile);
                        }
                    }

                    //copy every part of the working shapefile to the chosen location
                    string[] strCopyFiles = Directory.GetFiles(Path.GetDirectoryName(_strSavedShpFileCopyPath));
                    foreach (string strCopyFile in strCopyFiles)
                    {
                        string strExtension = Path.GetExtension(strCopyFile);
                        // Files are found in the working copy's folder, but each is copied from
                        // _strApplicationPath under the same base name and extension, so the
                        // copies must also exist there.
                        if (Path.GetFileNameWithoutExtension(strCopyFile) == Path.GetFileNameWithoutExtension(_strSavedShpFileCopyPath))
                        {
                            // overwrite is true, so files with the chosen name that the deletion
                            // above missed are replaced instead of causing an exception.
                            File.Copy(_strApplicationPath + "\\" + Path.GetFileNameWithoutExtension(_strSavedShpFileCopyPath) + strExtension,
                                      Path.GetDirectoryName(strSavePath) + "\\" + Path.GetFileNameWithoutExtension(strSavePath) + strExtension, true);
                        }
                    }

                    //delete the review copy beside the original shapefile
                    string[] strOriginalFiles = Directory.GetFiles(Path.GetDirectoryName(_strOriginalPath));
                    foreach (string strOriginalFile in strOriginalFiles)
                    {
                        // With an original path of D:\data\roads.shp, every file named roads_rev
                        // with any extension in D:\data is deleted.
                        if (Path.GetFileNameWithoutExtension(strOriginalFile) == Path.GetFileNameWithoutExtension(_strOriginalPath) + "_rev")
                        {
                            File.Delete(strOriginalFile);
                        }
                    }
                }
                catch (IOException ioError)
                {
                    string strMessage = ioError.Message.ToString();
                    // The locked-file case is recognised only by this phrase in the exception
                    // message text; any other IOException shows its own message.
                    if (strMessage.Contains("it is being used by another process"))
                    {
                        MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(strMessage, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Closing goes through frmReviewer_FormClosing, so the save prompts there still run.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Changes only if checkLayers accepts the map's layers: the tool state is cleared, the map
        /// is put into zoom-in mode, the neighbour-layer flag is reset, the button is highlighted,
        /// and any fixed-scale review is stopped. The zoom-out and pan handlers follow the same
        /// sequence.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            AAMapUtilities aaMapUtilities = new AAMapUtilities();
            if (aaMapUtilities.checkLayers(ref axMap1))
            {
                changeToModeClear();

                this.axMap1.CursorMode = tkCursorMode.cmZoomIn;
                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnZoomIn_Selected();
                
                makeFSRStopped();
            }
        }

        /// <summary>
        /// Restores and raises the first fixed-scale review window if one is open; only then is
        /// StopReviewing called on fixedScaleReview, so nothing is stopped when that window is
        /// closed.
        /// </summary>
        private void makeFSRStopped()
        {
            bool blnhaveFSROpen = false;
            foreach (Form menuForm in Application.OpenForms)
            {
                if (menuForm is frmFixedScaleReview)
                {
                    // Any window state other than Normal, minimized or maximized, is set back to
                    // Normal before the window is raised.
                    if (menuForm.WindowState.ToString() != "Normal")
                    {
                        menuForm.WindowState = FormWindowState.Normal;
                    }
                    menuForm.BringToFront();
                    blnhaveFSROpen = true;
                    break;
                }
            }

            if (blnhaveFSROpen == true)
            {
                fixedScaleReview.StopReviewing();
            }
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            AAMapUtilities aaMapUtilities = new AAMapUtilities();
            if (aaMapUtilities.checkLayers(ref axMap1))
            {
                changeToModeClear();

                this.axMap1.CursorMode = tkCursorMode.cmZoomOut;
                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnZoomOut_Selected();

                makeFSRStopped();
            }
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            AAMapUtilities aaMapUtilities = new AAMapUtilities();
            if (aaMapUtilities.checkLayers(ref axMap1))
            {
                changeToModeClear();

                this.axMap1.CursorMode = tkCursorMode.cmPan;
                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnPan_Selected();

                makeFSRStopped();
            }
        }

        /// <summary>
        /// Zooms to the full extent and sets the slider to its minimum with the handler detached,
        /// so the slider moves without zooming the map back in.
        /// </summary>
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            AAMapUtilities aaMapUtilities = new AAMapUtilities();
            if (aaMapUtilities.checkLayers(ref axMap1))
            {
                changeToModeClear();

                axMap1.ZoomToMaxExtents();
                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnFullExtent_Selected();
                drawStatusTrackPlot();
                mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                BtnSlideBar.Value = BtnSlideBar.Minimum;
                BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                drawStatusTrackPlot();
                makeFSRStopped();
            }
        }


        private void btnIdentifier_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            btnIdentifier_Selected();
        }


        private void btnClearImage_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            ALTclearImage();
        }

        /// <summary>
        /// Clears the multi-select accept/reject set and removes every map layer except those keyed
        /// BASELAYER, ANCILLARY, BOUNDARYLAYER or TRANSPARENTLAYER, compared without case, then
        /// redraws. The outer loop runs the inner sweep once for each layer counted at the start,
        /// and j is passed as the layer identifier to every map call.
        /// </summary>
        private void clearImage()
        {
            clsSelectionMultiple.ClearSelectedShapes(); //clear the multiselect AcceptReject set
            int intNumLayers = axMap1.NumLayers;
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    if (axMap1.get_GetObject(j) != null)
                    {
                        string strLayerKey = axMap1.get_LayerKey(j);
                        if (strLayerKey.ToUpper() != "BASELAYER" &&
                            strLayerKey.ToUpper() != "ANCILLARY" &&
                            strLayerKey.ToUpper() != "BOUNDARYLAYER" &&
                            strLayerKey.ToUpper() != "TRANSPARENTLAYER")
                        {
                            axMap1.RemoveLayer(j);
                        }
                    }
                }
            }
            axMap1.Redraw();
        }

        /// <summary>
        /// Removes the same layers as clearImage but leaves the multi-select set alone and does not
        /// call Redraw.
        /// </summary>
        private void ALTclearImage()
        {
            int intNumLayers = axMap1.NumLayers;
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    if (axMap1.get_GetObject(j) != null)
                    {
                        string strLayerKey = axMap1.get_LayerKey(j);
                        if (strLayerKey.ToUpper() != "BASELAYER" &&
                            strLayerKey.ToUpper() != "ANCILLARY" &&
                            strLayerKey.ToUpper() != "BOUNDARYLAYER" &&
                            strLayerKey.ToUpper() != "TRANSPARENTLAYER")
                        {
                            axMap1.RemoveLayer(j);
                        }
                    }
                }
            }
        }

        private void clearAncillaryLayers()
        {
            newLegend.turnOffAllAncillary();
        }

        #endregion

        #region Cursor events

        /// <summary>
        /// Handles mouse release on the map: button 1 is left and 2 is right. A left click acts on
        /// the first matching mode: identify and multi accept/reject return at once, while image,
        /// 3x3, select-point and drag-load modes go on to the shared scale sync at the end. A right
        /// click stops the fixed-scale review and refits the map to the image, or with Shift held
        /// in single-image mode it loads neighbouring images.
        /// </summary>
        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            clsExtentsCheck extentsCheck = new clsExtentsCheck();
            if (e.button == 1) //left mouse click... Select shape option
            {
                if (_blnIdentifier == true)
                {
                    //check to see if current point exists in selected shapefile
                    double dblPixelX;
                    double dblPixelY;
                    string strStatusField = _strField;
                    int intShpFoundIndex = -1;
                    bool shpIsFound = false;
                    bool blnFromUnselectedColleciton = false;

                    double dblCursorX = _dblNODATA;
                    double dblCursorY = _dblNODATA;
                    

                    dblPixelX = e.x; //gets the x cord. of current map position in proj units
                    dblPixelY = e.y; // gets the y cord. of current map position in proj units
                    // Converts the click from screen pixels to map projection units, which the
                    // extent checks and selection calls expect.
                    axMap1.PixelToProj(dblPixelX, dblPixelY, ref dblCursorX, ref dblCursorY);


                    // Clicks outside the shapefile's extents select nothing.
                    shpIsFound = extentsCheck.methodExtentsCheck(_SHPfile, dblCursorX, dblCursorY);

                    if (shpIsFound)
                    {
                        //SELECTION BY RECTANGLE
                        Extents selectBox = new Extents();
                        // A zero-size box at the cursor selects the shapes that contain that
                        // point.
                        selectBox.SetBounds(dblCursorX, dblCursorY, 0, dblCursorX, dblCursorY, 0);
                        object result = new object();
                        blnFromUnselectedColleciton = _SHPfile.SelectShapes(selectBox, 0, SelectMode.INCLUSION, ref result);


                        int intShapeIndex = -1;
                        if (blnFromUnselectedColleciton)
                        {
                            int[] intReturned = result as int[];
                            // Only the first selected shape is used when several overlap the
                            // click.
                            intShapeIndex = Convert.ToInt32(intReturned[0]);
                            intShpFoundIndex = axMap1_MouseBlnIdentifier2(strStatusField, intShpFoundIndex, intShapeIndex);
                        }

                        //SELECTION BY POINT
                        if (!blnFromUnselectedColleciton) //too many points, rarely happens.
                        {
                            // When the box selection finds nothing, a second, extent-based check
                            // looks for a shape and returns its index through intShapeIndex.
                            bool ReCheck = extentsCheck.ReCheckExtentsOfShape(_SHPfile, dblCursorX, dblCursorY,out intShapeIndex);
                            if (ReCheck)
                            {
                                intShpFoundIndex = axMap1_MouseBlnIdentifier2(strStatusField, intShpFoundIndex, intShapeIndex);
                            }
                        }
                    }
                    // Returning here skips the slider sync at the end of the method, so identify
                    // clicks leave the scale display as it is.
                    return;
                }
                
                if(_blnMultipleAcceptReject == true)
                {
                    multipleAcceptRejectHandler(e);
                    return;
                }

                if (_blnImode1 == true)
                {
                    // Single-image mode clears the non-base layers, loads the one image under the
                    // click if it falls inside the shapefile extents, then restores the ancillary
                    // layers and lifts all images above the shapefile.
                    clearImage();
                    int intPixelX;
                    int intPixelY;
                    double dblCursorX = _dblNODATA;
                    double dblCursorY = _dblNODATA;
                    bool blnImageLoaded=false;
                    
                    this.axMap1.MapCursor = tkCursor.crsrMapDefault;

                    intPixelX = e.x;
                    intPixelY = e.y;

                    this.axMap1.PixelToProj((double)intPixelX, (double)intPixelY, ref dblCursorX, ref dblCursorY);


                    bool blnFromUnselectedColleciton = extentsCheck.methodExtentsCheck(_SHPfile, dblCursorX, dblCursorY);

                    if (blnFromUnselectedColleciton == true)
                    {
                        blnImageLoaded = loadImageContainingPoint(dblCursorX, dblCursorY);
                    }
                    loadAncilaryLayers();
                    moveAllImagesAboveShapefile();
                }
                if (_blnImode3)
                {
                    // 3x3 mode clears the non-base layers and loads the nine images around the
                    // click; unlike single-image mode it does not reload the ancillary layers.
                    clearImage();
                    int intPixelX;
                    int intPixelY;
                    double dblCursorX = _dblNODATA;
                    double dblCursorY = _dblNODATA;
                    bool blnImagesLoaded = false;

                    
                    this.axMap1.MapCursor = tkCursor.crsrMapDefault;

                    intPixelX = (int)e.x;
                    intPixelY = (int)e.y;

                    this.axMap1.PixelToProj((double)intPixelX, (double)intPixelY, ref dblCursorX, ref dblCursorY);


                    bool blnFromUnselectedColleciton = extentsCheck.methodExtentsCheck(_SHPfile, dblCursorX, dblCursorY);
                    
                    if(blnFromUnselectedColleciton == true )
                    {
                        blnImagesLoaded = load3x3ImagesContainingPoint(dblCursorX, dblCursorY);
                    }
                    
                    moveAllImagesAboveShapefile();
                }

                if (_blnSelectPoint == true)
                {
                    // Initials are requested once; if the user still has none after getInitials,
                    // the click is ignored.
                    if (blnInitialsAssigned == false)
                    {
                        getInitials();
                    }
                    if (blnInitialsAssigned == true)
                    {
                        double dblPixelX;
                        double dblPixelY;
                        double dblCursorX = _dblNODATA;
                        double dblCursorY = _dblNODATA;

                        dblPixelX = e.x; //gets the x cord. of current map position in proj units
                        dblPixelY = e.y; // gets the y cord. of current map position in proj units
                        axMap1.PixelToProj(dblPixelX, dblPixelY, ref dblCursorX, ref dblCursorY);

                        bool zzz = extentsCheck.methodExtentsCheck(_SHPfile, dblCursorX, dblCursorY);

                        if (zzz)
                        {
                            // The point must lie both inside the shapefile extents and inside the
                            // map's current visible extents before it is written to the table.
                            bool intInside = extentsCheck.displayExtents((Extents)axMap1.Extents, dblCursorX, dblCursorY);
                            if (intInside == true)
                            {
                                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);

                                int intRow = Convert.ToInt32(dataGridView1.CurrentCellAddress.Y);
                                // Writes the clicked point into the current row, redraws circles
                                // for that row, rebuilds the grid from the table, and refreshes
                                // it.
                                updateDataTable(intRow, dblCursorX, dblCursorY);
                                drawCircles(dataGridView1.CurrentCellAddress.Y);
                                updateDataGridView();
                                dataGridView1.Refresh();

                                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                            }
                            else
                                MessageBox.Show("Invalid Selection. You must select a point within the displayed extents of the Map Component.");
                            changeToModeSelectPoint();
                            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                            // Detaching before attaching leaves exactly one SelectionChanged
                            // subscription after a select-point click.
                            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
                            drawStatusTrackPlot();
                        }
                    }
                }
                if (_blnDragLoadImages)
                {
                    LoadDraggedImages();
                }

            }
            else if (e.button == 2 && _blnShiftKeyPressed == false)
            {
                makeFSRStopped();

                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                if (_blnImode1 == true)
                {
                    Extents extentsFixingMap = new Extents();
                    // Single-image mode fits the map to the loaded image layer.
                    axMap1.ZoomToLayer(_intImgLayerHandle);
                }
                if (_blnImode3 == true)
                {
                    Extents extentsFixingMap = new Extents();
                    // Builds a window three image widths and three heights wide: from one image
                    // size before the stored X/Y to two sizes after. With X=1000, dx=0.5 and
                    // width=200 (100 units), x runs from 900 to 1200.
                    extentsFixingMap.SetBounds(_imgXLlCenter - (_imgdx * _imgWidth), _imgYLlCenter - (_imgdy * _imgHeight), 0,
                                    _imgXLlCenter + (2 * (_imgdx * _imgWidth)), _imgYLlCenter + (2 * (_imgdy * _imgHeight)), 0);
                    axMap1.Extents = (Extents)(extentsFixingMap);
                }
            }

            else if (e.button == 2 && _blnShiftKeyPressed == true)
            {
                this.axMap1.MapCursor = tkCursor.crsrMapDefault;
                if (_blnImode1 == true)
                {
                    // Ancillary layers are turned off while the neighbouring images load, and
                    // loadAncilaryLayers below brings them back.
                    clearAncillaryLayers();

                    // Neighbours are only loaded when a current image exists and its file is still
                    // on disk.
                    if (_IMG != null && System.IO.File.Exists(_IMG.Filename))
                    {
                        double dblPixelX;
                        double dblPixelY;
                        double dblCursorX = _dblNODATA;
                        double dblCursorY = _dblNODATA;

                        dblPixelX = e.x;
                        dblPixelY = e.y;
                        axMap1.PixelToProj(dblPixelX, dblPixelY, ref dblCursorX, ref dblCursorY);

                        //load the neighbouring images around the clicked point
                        _blnImgNeighbourLayer = true;
                        loadNeighbour(dblCursorX, dblCursorY);

                        FillTransparency(_SHPfile.Filename, ref axMap1);
                        axMap1.CursorMode = tkCursorMode.cmNone;

                        // The cursor shows the active tool: a cross in select-point mode,
                        // otherwise an arrow.
                        if (_blnSelectPoint)
                        {
                            this.axMap1.MapCursor = tkCursor.crsrCross;
                        }
                        else
                        {
                            this.axMap1.MapCursor = tkCursor.crsrArrow;
                        }
                    }
                    loadAncilaryLayers();
                }
                // The Shift flag is cleared after each Shift+right-click, so one press affects one
                // click.
                _blnShiftKeyPressed = false;
            }
            // All paths that reach this point redraw the status plot and resync the slider from
            // the map's new scale without triggering its handler.
            drawStatusTrackPlot();
            mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
            BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
            mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
        }

        /// <summary>
        /// Replaces the displayed imagery with the dragged selection: it removes every non-base
        /// layer as clearImage does, loads images through multipleImageVizHandler, clears the tool
        /// mode, and turns on the map's MouseUp and SelectBoxFinal events so later clicks and box
        /// drags are still reported. Ancillary layers are then reloaded and images moved above the
        /// shapefile.
        /// </summary>
        public void LoadDraggedImages()
        {
            int intNumLayers = axMap1.NumLayers;
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    if (axMap1.get_GetObject(j) != null)
                    {
                        string strLayerKey = axMap1.get_LayerKey(j);
                        if (strLayerKey.ToUpper() != "BASELAYER" &&
                            strLayerKey.ToUpper() != "ANCILLARY" &&
                            strLayerKey.ToUpper() != "BOUNDARYLAYER" &&
                            strLayerKey.ToUpper() != "TRANSPARENTLAYER")
                        {
                            axMap1.RemoveLayer(j);
                        }
                    }
                }
            }

            multipleImageVizHandler();

            changeToModeClear();

            // These are set after changeToModeClear, so whatever that method sets for them, the
            // map still raises both events afterwards.
            axMap1.SendMouseUp = true;
            axMap1.SendSelectBoxFinal = true;
            loadAncilaryLayers();
            moveAllImagesAboveShapefile();
        }

        #endregion

    }

    #endregion
}
