using System;
using System.Data;
using System.Windows.Forms;
using MapWinGIS;
namespace LorviTec.Forms
{
    partial class frmPlanSurveyLocations
    {
        private void btnDeletePoint_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);

            btnDeletePoint_Selected();
            int intPoint2Delete = setXYCurrent();
            // Manage Deleted Points
            if (intPoint2Delete > -1)
            {
                this.dataGridView1.DataSource = null;
                this.dataGridView1.Refresh();

                _globalDataTable.Rows[intPoint2Delete].Delete();
                _globalDataTable.AcceptChanges();
                textBoxComment.Text = "";

                setXYCurrent();
                this.dataGridView1.DataSource = _globalDataTable;
                updateDataGridView();
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                if (dataGridView1.CurrentCellAddress.Y > -1)
                {
                    textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
                }
                this.dataGridView1.Refresh();
            }
            drawStatusTrackPlot();

            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            dataGridView1.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
          
        }

        private void BtnZoomImage_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            _blnZoomImage = true;
            int selectedpointindex = setXYCurrent();
            if (!(selectedpointindex == -1))
            {
                clearImage();
                viewZoomTile();

                BtnZoomImage.BackColor = System.Drawing.Color.Tan; ;
                _blnImageLoaded = true;
                _blnSvContextExtent = false;

                _blnScrollLayer = false;

                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                txtCurrentScale2.Text = txtCurrentScale2.Text.ToString();
                // Change Trackbar Value Accordingly
                BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
                mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);

                // Load SV Image containing Point              
                loadImageContainingPoint(_dblXcurrent, _dblYcurrent);
                loadAncilaryLayers();
            }
            ((System.Windows.Forms.Control)axMap1).Focus();
        }

        private void btnSvContextExtent_Click(object sender, EventArgs e)
        {
            int selectedpointindex = setXYCurrent();

            if (_intSlideBarValue != 0)
            {
                _intSavedSlideBarValue = _intSlideBarValue;
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue; 
            }
            else
            {
                _intSavedSlideBarValue = _intSlideBarValue;
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue; 
                viewZoomTile();
            }
            // Set Explicit Flags
            _blnSvContextExtent = true;
            BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
            btnSvContextExtent.BackColor = System.Drawing.Color.Tan;
            _blnImageLoaded = true;
            _blnScrollLayer = false;
            _blnZoomImage = false;

            ((System.Windows.Forms.Control)axMap1).Focus();
        }

        private void BtnSlideBar_ValueChanged(object sender, EventArgs e)
        {
            makeFSRStopped();
            _intSlideBarValue = BtnSlideBar.Value;
            if (_globalDataTable.Rows.Count > 0)
            {
                double currentx = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["X1"];
                double currenty = (double)_globalDataTable.Rows[dataGridView1.CurrentRow.Index]["Y1"];

                mapUtils.setScaleAccordingToTrackBar(
                    ref axMap1,
                    currentx, currenty, Convert.ToDouble(txtCurrentScale2.Text),
                    _intScaleIncrements, _intSteps,
                    _intSlideBarValue,
                    ref txtCurrentScale2
                    );

                txtCurrentScale2.Text = txtCurrentScale2.Text.ToString();

                drawStatusTrackPlot();

                _blnScrollLayer = true;
            }
            else
            {
                BtnSlideBar.Value = 1;   
            }
        }

        private void BtnSlideBar_Scroll(object sender, EventArgs e)
        {
            _intSlideBarValue = BtnSlideBar.Value;

            int selectedpointindex = setXYCurrent();
            if (!(selectedpointindex == -1))
            {
                if (_intSlideBarValue == 0)
                {
                    viewZoomTile();
                    zoomToPointTrackBar();
                }
                else if (1 <= _intSlideBarValue && !(_intSlideBarValue > 500))
                {
                    _blnScrollLayer = true;
                    zoomToPointTrackBar();
                }
                BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
                _blnImageLoaded = true;
                _blnZoomImage = false;
            }
            else BtnSlideBar.Value = 0;
        }

        private void BtnZFMaxImage_Click(object sender, EventArgs e)
        {
            int selectedpointindex = setXYCurrent();
            if (!(selectedpointindex == -1))
            {
                _intSlideBarValue = 1;
                BtnSlideBar.Value = _intSlideBarValue;
                zoomToPointTrackBar();
            }
        }

        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnShpFileLoaded)
                {
                    clsFileHandler fileHandler = new clsFileHandler();
                    string filePath = fileHandler.savePointsDialog();
                    if (filePath != null)
                    {
                        clsExportCSV myExport = new clsExportCSV();
                        myExport.savePointsCheckPoint(filePath, _globalDataTable, this.dataGridView1);
                    }
                }
            }
            ((System.Windows.Forms.Control)axMap1).Focus();
        }
        private void changeToModeClear()
        {
            axMap1.CursorMode = tkCursorMode.cmNone;
            axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

            btnIdentifier_unSelected();
            btnZoomIn_unSelected();
            btnZoomOut_unSelected();
            btnPan_unSelected();
            btnFullExtent_unSelected();
            btnSelectPoint_unSelected();
            btnIMode1_unSelected();
            btnIMode3_unSelected();
            btnDeletePoint_unSelected();
            clsSelectionMultiple.IsSelecting = false;

            dragLoadImages.Checked = false;
            _blnDragLoadImages = false;

            axMap1.SendMouseUp = true;
        }

        private void btnZoomIn_Selected()
        {
            this.btnZoomIn.Checked = true;
        }

        private void btnZoomIn_unSelected()
        {
            this.btnZoomIn.Checked = false;
        }

        private void btnZoomOut_Selected()
        {
            this.btnZoomOut.Checked = true;
        }

        private void btnZoomOut_unSelected()
        {
            this.btnZoomOut.Checked = false;
        }

        private void btnPan_Selected()
        {
            this.btnPan.Checked = true;
        }

        private void btnPan_unSelected()
        {
            this.btnPan.Checked = false;
        }

        private void btnFullExtent_Selected()
        {
        }

        private void btnFullExtent_unSelected()
        {
            this.btnFullExtent.Checked = false;
        }

        private void btnIdentifier_Selected()
        {
            _blnIdentifier = true;
            btnIdentifier.Checked = true;
        }

        private void btnIdentifier_unSelected()
        {
            _blnIdentifier = false;
            btnIdentifier.Checked = false;
        }

        private void btnDeletePoint_Selected()
        {
            _blnDeletePoint = true;
        }

        private void btnDeletePoint_unSelected()
        {
            _blnDeletePoint = false;
        }

        private void RemoveNeighbourLayer()
        {
            if (_blnImgNeighbourLayer == true)
            {
                if (_intImgNeighbourLayer > -1)
                {
                    axMap1.RemoveLayer(_intImgNeighbourLayer);
                    ((System.Windows.Forms.Control)axMap1).Refresh();
                    _blnImgNeighbourLayer = false;
                }
            }
        }

        private bool clearCupboard()
        {

            changeToModeClear();
            bool blnclose = false;

            if (_blnShpFileLoaded == true && _SHPfile != null)
                blnclose = _SHPfile.Close();
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();

            ((System.Windows.Forms.Control)axMap1).Refresh();
            // Reset Explicit Flags
            _blnShpFileLoaded = false;

            blnclose = _IMG.Close();
            _blnImageLoaded = false;

            if (_ImgNeigbour != null)
                _ImgNeigbour.Close();
            _blnImgNeighbourLayer = false;

            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;
            toolStripStatusLabel1.Text = "";

            _blnIdentifier = false;

            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            ((System.Windows.Forms.Control)axMap1).Refresh();
            // Reset Data
            clearData();
            _intCurrDrawing = -1;
            // Reset Explicit Flags
            _blnShpFileLoaded = false;

            // Close LastLoaded Image
            if (_IMG != null)
                _IMG.Close();
            _blnImageLoaded = false;

            // Close Neighbour
            if (_ImgNeigbour != null)
                _ImgNeigbour.Close();
            _blnImgNeighbourLayer = false;


            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;
            toolStripStatusLabel1.Text = "";

            BtnSlideBar.Value = 0;
            _blnZoomImage = false;
            _blnScrollLayer = false;
            _blnIdentifier = false;
            _blnVectorPlotSelectedRowNo = false;

            BtnZoomImage.BackColor = System.Drawing.SystemColors.Control;
            _blnSvContextExtent = false;
            dataGridView1.DataSource = null;
            btnSvContextExtent.BackColor = System.Drawing.SystemColors.Control;

            return true;
        }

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

        private void btnIMode1_Selected()
        {
            this.btnIMode1.Checked = true;
            _blnImode1 = true;
        }

        private void btnIMode1_unSelected()
        {
            this.btnIMode1.Checked = false;
            _blnImode1 = false;
        }

        private void btnIMode3_Selected()
        {
            this.btnIMode3.Checked = true;
            _blnImode3 = true;
        }

        private void btnIMode3_unSelected()
        {
            this.btnIMode3.Checked = false;
            _blnImode3 = false;
        }

        private void btnIMode1_Click(object sender, EventArgs e)
        {
            _blnImode1 = !_blnImode1;
            if (_blnImode1)
            {
                changeToModeClear();
                btnIMode1_Selected();
            }
            else
            {
                changeToModeClear();
                btnIMode1_unSelected();
            }
        }
        private void btnIMode3_Click(object sender, EventArgs e)
        {
            _blnImode3 = !_blnImode3;
            if (_blnImode3)
            {
                changeToModeClear();
                btnIMode3_Selected();
            }
            else
            {
                changeToModeClear();
                btnIMode3_unSelected();
            }
        }

        private void axMap1_MouseMoveEvent(object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            double x, y;
            double projX = _dblNODATA;
            double projY = _dblNODATA;

            x = e.x;
            y = e.y;

            axMap1.PixelToProj(x, y, ref projX, ref projY);

            // String in toolstrip
            toolStripStatusLabel1.Text = projX.ToString() + "," + projY.ToString() + " (" + x.ToString() + "," + y.ToString() + ")";
        }

        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            clsExtentsCheck clsCheckExtent = new clsExtentsCheck();

            if (e.button == 1)
            {
                if (_blnIdentifier == true)
                {
                    // converts mouse loc to proj loc
                    double x, y, projX, projY;
                    string strLookupField = _strField;
                    int intLookupFieldIndex = -1;
                    bool blnCheckExtents = false;
                    bool blnShapeFound = false;

                    projX = _dblNODATA;
                    projY = _dblNODATA;
                    x = e.x;
                    y = e.y;
                    axMap1.PixelToProj(x, y, ref projX, ref projY);

                    blnCheckExtents = clsCheckExtent.methodExtentsCheck(_SHPfile, projX, projY);
                    // checkShpPlotExtents
                    if (blnCheckExtents == true)
                    {
                        Extents PointShpExtents = new ExtentsClass();
                        PointShpExtents.SetBounds(projX, projY, 0, projX, projY, 0);
                        object objShapeIndex = new object();
                        blnShapeFound = _SHPfile.SelectShapes(PointShpExtents, 0, SelectMode.INTERSECTION, ref objShapeIndex);

                        int m = -1;
                        if (blnShapeFound == true)
                        {
                            int[] indices;
                            indices = (int[])objShapeIndex;
                            m = Convert.ToInt32(indices[0]);
                            intLookupFieldIndex = axMap1_MouseBlnIdentifier2(strLookupField, intLookupFieldIndex, m);
                        }

                        if (blnShapeFound == false)
                        {
                            // Some midpoints are not found by SelectShapes; a recheck is needed
                            clsExtentsCheck myTempCheck = new clsExtentsCheck();
                            bool blnCheckAgain = myTempCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out m);
                            if (blnCheckAgain == true)
                            {
                                intLookupFieldIndex = axMap1_MouseBlnIdentifier2(strLookupField, intLookupFieldIndex, m);
                            }
                        }
                    }
                    return;
                }

                if (_blnImode1)
                {
                    clearImage();
                    int x = e.x;
                    int y = e.y;

                    double projX = -9999d;
                    double projY = -9999d;
                    bool blnImageContainsPoint = false;

                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;

                    axMap1.PixelToProj(x, y, ref projX, ref projY);
                    bool blnCheckExtents = clsCheckExtent.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnCheckExtents == true)
                    {
                        blnImageContainsPoint = loadImageContainingPoint(projX, projY);
                    }

                    loadAncilaryLayers();
                    moveAllImagesAboveShapefile();
                }
                if (_blnImode3)
                {
                    clearImage();
                    int x = e.x;
                    int y = e.y;

                    double projX = -9999d;
                    double projY = -9999d;
                    bool blnImageContainsPoint = false;

                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;

                    axMap1.PixelToProj(x, y, ref projX, ref projY);

                    bool blnCheckExtents = clsCheckExtent.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnCheckExtents == true)
                    {
                        blnImageContainsPoint = load3x3ImagesContainingPoint(projX, projY);
                    }

                    moveAllImagesAboveShapefile();
                }

                if (_blnSelectPoint == true)
                {
                    double x, y;
                    double projX = _dblNODATA;
                    double projY = _dblNODATA;

                    x = e.x;
                    y = e.y;
                    axMap1.PixelToProj(x, y, ref projX, ref projY);

                    bool blnCheckExtents = clsCheckExtent.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnCheckExtents == true)
                    {
                        bool blnSelectPointOK = clsCheckExtent.displayExtents((Extents)axMap1.Extents, projX, projY);
                        if (blnSelectPointOK)
                        {
                            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
                            updateDataTable(projX, projY);

                            drawCircles(dataGridView1.CurrentCellAddress.Y);
                            updateDataGridView();
                            dataGridView1.Refresh();

                            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
                        }
                        else MessageBox.Show("Invalid Selection. You must select a point within the displayed extents of the Map Component.");

                        changeToModeSelectPoint();
                        dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
                        dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                    }
                }

                if (_blnDragLoadImages == true)
                {
                    LoadDraggedImages();
                }
            }

            else if (e.button == 2 && _blnShiftKeyPressed == false)
            {
                makeFSRStopped();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                if (_blnImode1)
                {
                    Extents argExt = new ExtentsClass();

                    axMap1.ZoomToLayer(_intImgLayerHandle);
                }
                if (_blnImode3)
                {
                    Extents reExt = new ExtentsClass();
                    reExt.SetBounds(_imgXLlCenter - _imgdx * _imgWidth, _imgYLlCenter - _imgdy * _imgHeight, 0, _imgXLlCenter + 2 * (_imgdx * _imgWidth), _imgYLlCenter + 2 * (_imgdy * _imgHeight), 0);
                    axMap1.Extents = reExt;

                }
            }

            else if (e.button == 2 && _blnShiftKeyPressed == true)
            {
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;

                if (_blnImode1)
                {
                    clearAncillaryLayers(); // So multi-image viewing only views single image + neighbour
                    if (_IMG != null && System.IO.File.Exists(_IMG.Filename) == true)
                    {
                        double x, y, projX, projY;
                        projX = _dblNODATA;
                        projY = _dblNODATA;
                        x = e.x;
                        y = e.y;

                        axMap1.PixelToProj(x, y, ref projX, ref projY);
                        _blnImgNeighbourLayer = true;
                        loadNeighbour(projX, projY);
                        axMap1.CursorMode = tkCursorMode.cmNone;

                        if (_blnSelectPoint)
                        {
                            axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                        }
                        else
                        {
                            axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                        }
                    }
                    loadAncilaryLayers();
                }
                _blnShiftKeyPressed = false;
            }

            // UpdateStatus after MouseUp
            drawStatusTrackPlot();
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
            txtCurrentScale2.Text = txtCurrentScale2.Text.ToString();

            // Unlock Trackbar
            BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);

        }
        private void changeToModeSelectPoint()
        {
            AAMapUtilities myMapUtil = new AAMapUtilities();

            if (myMapUtil.checkLayers(ref axMap1) == true)

            {
                btnIMode1_unSelected();
               
                btnSelectPoint_Selected();
                if (_blnSelectPoint)
                {
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                }
                else
                {
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }

        }

        private void loadAncilaryLayers()
        {
            // Load Transparent layers here.
            newLegend.turnOnAllAncillary();
        }

        public void LoadDraggedImages()
        {
            int intNumLyrs = axMap1.NumLayers;
            for (int j = 0; j < intNumLyrs; j++)
            {
                for (int i = 0; i < intNumLyrs; i++)
                {
                    if (axMap1.get_GetObject(i) != null)
                    {
                        string strLyrKey = axMap1.get_LayerKey(i);
                        if ((strLyrKey.ToUpper() != "BASELAYER") && (strLyrKey.ToUpper() != "ANCILLARY") && (strLyrKey.ToUpper() != "BOUNDARYLAYER") && (strLyrKey.ToUpper() != "TRANSPARENTLAYER"))
                        {
                            axMap1.RemoveLayer(i);
                        }
                    }
                }
            }
            multipleImageVizHandler();

            changeToModeClear();
            axMap1.SendMouseUp = true;
            axMap1.SendSelectBoxFinal = true;

            loadAncilaryLayers();
            moveAllImagesAboveShapefile();

        }
        private void multipleImageVizHandler()
        {
            System.Collections.Generic.List<int> selectedShapes = clsSelectionMultiple.GetSelectedShapes(0);
            utils clsUtils = new utils();
            AAMapUtilities myMapUtil = new AAMapUtilities();
            if (selectedShapes != null)
            {
                loadDragImages(selectedShapes);
            }

            // make Selected Shapes Available to any future Computations.
            clsSelectionMultiple.ClearSelectedShapes();
        }
        private bool loadDragImages(System.Collections.Generic.List<int> selectedShapes)
        {
            int intLookUpField = -1, intAID = -1;
            string strImgResult = null;

            if (!_strImgType.StartsWith("."))
            {
                _strImgType = "." + _strImgType;
            }

            try
            {
                AAMapUtilities myMapUtil = new AAMapUtilities();
                int intIDIndex = myMapUtil.getFieldIndex(_strField, _SHPfile.Filename);

                int intShape = -1;

                if (intIDIndex >= 0)
                {
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        intShape = Convert.ToInt32(selectedShapes[i]);
                        intAID = intShape;
                        strImgResult = null;
                        // Need to retrieve the respective image because its path is unknown.
                        string strImgFileName = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intIDIndex, intShape));

                        // Retrieving the Image Path
                        for (int j = 0; j < _strImageFolders.Length; j++)
                        {
                            if (System.IO.File.Exists(_strImageFolders[j] + @"\" + strImgFileName + _strImgType))
                            {
                                strImgResult = _strImageFolders[j] + @"\" + strImgFileName + _strImgType;
                                break;
                            }
                        }
                        if (strImgResult != null)
                            Load3x3SingleImage(strImgResult, intShape);
                    }
                }
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                return true;
            }
            catch (Exception)
            {
                // This operation failed
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;
                _IMG.Close();
                if (intLookUpField > -1) axMap1.RemoveLayer(intLookUpField);
                ((System.Windows.Forms.Control)axMap1).Refresh();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

                if (strImgResult != null)
                {
                    if (axMap1.get_ShapeFillColor(0, intAID) != System.Drawing.Color.Black)
                    {
                        string emsg;
                        emsg = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(emsg, "Error");
                    }
                    HighlightCorruptImages(intAID);
                }
                return false;
            }
        }

        private int axMap1_MouseBlnIdentifier2(string strLookupField, int intLookupFieldIndex, int LookUpShape)
        {
            AAMapUtilities myMapUtil = new AAMapUtilities();
            intLookupFieldIndex = myMapUtil.getFieldIndex(strLookupField, _SHPfile.Filename);
            if (intLookupFieldIndex >= 0)
            {
                string strImgFileName = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, LookUpShape));
                // Need to retrieve the respective image because its path is unknown.
                string strAbsImgPath = "";

                strAbsImgPath = getImageFileNameFromShapeFile(strImgFileName);

                string imgSearch = "";

                using (Form ownerForm = new Form() { TopMost = true })
                MessageBox.Show(
                    ownerForm, // Trick to open the Msg box above the screen
                    "Image name:\t" + System.IO.Path.GetFileName(strAbsImgPath) +
                    "\nPath:\t\t" + System.IO.Path.GetDirectoryName(strAbsImgPath) +
                    imgSearch,
                    "Image Identifier", MessageBoxButtons.OK);
            }
            return intLookupFieldIndex;
        }

        private void btnExportPointShapefile_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            if (_globalDataTable.Rows.Count > 0)
            {
                string strX = "X1";
                string strY = "Y1";

                Points2SHP(strX, strY);
            }
            ((System.Windows.Forms.Control)axMap1).Focus();
        }

        private void Points2SHP(string strX, string strY)
        {
            if (_blnShpFileLoaded)
            {
                if (_globalDataTable != null)
                {
                    if (_globalDataTable.Rows.Count > 0)
                    {
                        clsFileHandler fileHandler = new clsFileHandler();
                        string filePath = fileHandler.saveConvertedShapefileDialog();
                        if (filePath != null)
                        {
                            clsPoints2SHP myPoint2SHP = new clsPoints2SHP();
                            myPoint2SHP.ptsToSHPConversion(filePath, _globalDataTable, strX, strY);
                        }
                    }
                }
            }
        }

        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            toggleToModeSelectPoint();
        }

        public void toggleToModeSelectPoint()
        {
            _blnSelectPoint = !_blnSelectPoint;

            AAMapUtilities myMapUtil = new AAMapUtilities();

            if (myMapUtil.checkLayers(ref axMap1) == true)
            {
                RemoveNeighbourLayer();
                if (_blnSelectPoint)
                {
                    changeToModeClear();
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrCross;
                    btnSelectPoint_Selected();
                }
                else
                {
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                    changeToModeClear();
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


        private bool updateDataTable(double projX, double projY)
        {
            int intActiveRow;

            int intCheckBoxColumnIndex = 1;
            double X = projX;
            double Y = projY;

            X = Math.Round(X, 2);
            Y = Math.Round(Y, 2);

            frmExclusiveReasonsPlanner myReasons = new frmExclusiveReasonsPlanner();
            Form ownerForm = new Form() { TopMost = true };
            DialogResult dr = MessageBox.Show(ownerForm,
                 "The point selected is\n\n" +
                 "\t(X, Y) : (" + X.ToString() + ", " + Y.ToString() + ")" +
                 "\n\nWould you like to " +
                 "\n\t1. Add this as a new point    - Yes" +
                 "\n\n\t2. Modify the existing point  - No",
                 "Survey Point Selection",
                 MessageBoxButtons.YesNoCancel);
            ownerForm.Dispose();

            if (dr == DialogResult.Yes) // Creates a new Data Row
            {
                _blnDataGridRow = true;
                DataRow tableRow = null;
                tableRow = _globalDataTable.NewRow();
                tableRow["USE"] = true;
                if (_strID == "")
                {
                    _strID = getIDValue();
                    tableRow["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
                }
                else tableRow["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
                tableRow["X1"] = projX;
                tableRow["Y1"] = projY;

                makeFSRnotTopMost();
                myReasons.ShowDialog();
                makeFSRTopMost();
                tableRow["Reason"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlannerPointType;

                _globalDataTable.Rows.Add(tableRow);

                dataGridView1.Refresh();

                dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Selected = true;
                dataGridView1.CurrentCell = dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Cells[0];
                _intCounterPoints++;
            }
            else if (dr == DialogResult.No) // Assumes this is an update to existing Values
            {
                intActiveRow = dataGridView1.CurrentCellAddress.Y;
                if (intActiveRow > -1 && _globalDataTable.Rows[intActiveRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intActiveRow]["Y1"] != System.DBNull.Value)
                {
                    _globalDataTable.Rows[intActiveRow]["X1"] = projX;
                    _globalDataTable.Rows[intActiveRow]["Y1"] = projY;

                    dataGridView1.Refresh();
                    dataGridView1.Rows[intActiveRow].Selected = true;
                    dataGridView1.CurrentCell = dataGridView1.Rows[intActiveRow].Cells[0];
                }
            }
            setXYCurrent();
            myReasons.Dispose();

            // Necessary to Check for Corrupt Image where shape Fillcolor == black
            if (dr != DialogResult.Cancel)
            {
                int intShapeIndex = -1;
                Extents ptExtents = new ExtentsClass();
                ptExtents.SetBounds(projX, projY, 0, projX, projY, 0);
                object objShapeIndex = new object();
                if (_SHPfile.SelectShapes(ptExtents, 0, SelectMode.INTERSECTION, ref objShapeIndex))
                    intShapeIndex = ((int[])objShapeIndex)[0];
                else if (!new clsExtentsCheck().ReCheckExtentsOfShape(_SHPfile, projX, projY, out intShapeIndex))
                    intShapeIndex = -1;
                rowUnselectableCorruptImage(intShapeIndex);
            }

            // update bmp if necessary
            drawCircles(dataGridView1.CurrentCellAddress.Y);

            _blnDataGridRow = false;
            return true;
        }

        private void rowUnselectableCorruptImage(int intShape)
        {
            // Necessary to Check for Corrupt Image where shape Fillcolor == black
            if (intShape > -1)
            {
                if (axMap1.get_ShapeFillColor(_intShpLayerHandle, intShape) == System.Drawing.Color.Black)
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["USE"] = false;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "CI";

                    dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].ReadOnly = true;

                    dataGridView1.Refresh();
                }
            }
        }

        public void drawCircles(int intHighlight)
        {
            clearAncillaryLayers();

            // query state
            double myX, myY;
            string myID;

            utils clsUtils = new utils();
            uint RGBRedColor = clsUtils.RGB(255, 0, 0);
            uint RGBGreenColor = clsUtils.RGB(0, 255, 0);
            uint RGBBlueColor = clsUtils.RGB(0, 0, 255);
            uint RGBIDPointColor = clsStaticOptionsForShapes.spLabelColor;
            uint RGBPointColor = clsStaticOptionsForShapes.spIDPointColor;
            uint RGBYellowColor = clsUtils.RGB(255, 255, 0);

            int intDotSize = clsStaticOptionsForShapes.spIDPointSize;
            int intCircleSize = 2 + intDotSize;
            int intPointSize = 4 + intDotSize;

            // Clear Drawing of Circles if they exist
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);

            _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);

            // If Table entry present, then will allow circle

            for (int j = 0; j < _globalDataTable.Rows.Count; j++)
            {
                // Add in Winsor Criterion for OB Reason
                if (Convert.ToString(_globalDataTable.Rows[j]["Reason"]) != "OB")
                    if (Convert.ToBoolean(_globalDataTable.Rows[j]["USE"]) == true)
                    {
                        if (_globalDataTable.Rows[j]["X1"] != System.DBNull.Value && _globalDataTable.Rows[j]["Y1"] != System.DBNull.Value)
                        {
                            myX = Convert.ToDouble(_globalDataTable.Rows[j]["X1"]);
                            myY = Convert.ToDouble(_globalDataTable.Rows[j]["Y1"]);
                            myID = Convert.ToString(_globalDataTable.Rows[j]["ID"]);

                            axMap1.DrawCircle(myX, myY, intDotSize, RGBPointColor, true);
                            axMap1.DrawCircle(myX, myY, intCircleSize, RGBPointColor, false);
                            if (j == intHighlight)
                                axMap1.DrawCircle(myX, myY, intPointSize, RGBPointColor, false);

                            if (myID != "") // if string is non empty.
                            {
                                if (clsStaticOptionsForShapes.spLabelVisible)
                                {
                                    axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.spLabelSize);
                                    axMap1.AddDrawingLabel(_intCurrDrawing, myID, RGBIDPointColor, myX, myY, tkHJustification.hjRight);
                                }
                            }
                            else
                            {
                                if (clsStaticOptionsForShapes.spLabelVisible)
                                {
                                    axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.spLabelSize);
                                    axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(j + 1), RGBIDPointColor, myX, myY, tkHJustification.hjRight);

                                }
                            }
                        }
                    }
            }

            if (_listPlanningPoints.Count > 0)
            {
                for (int i = 0; i < _listPlanningPoints.Count; i++)
                {
                    axMap1.DrawCircle(_listPlanningPoints[i][0], _listPlanningPoints[i][1], 2, RGBYellowColor, true);
                }
            }

            int intSpatialExtentLayerHandle;
            if (_SHPfile.ShapefileType != ShpfileType.SHP_NULLSHAPE)
            {
                viewSpecificTile(out intSpatialExtentLayerHandle);
            }

            if (!StaticReportOptions.blnTurnAncillaryShapesOff)
            {
                loadAncilaryLayers();
            }
        }
    }
}
