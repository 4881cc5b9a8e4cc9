/*
 * Loads the main tile image and a neighbour image onto axMap1, orders the map layers by their
 * keys, shows identifier details, switches tool modes, marks absent or corrupt tiles, and resets
 * the whole session. The main image lives in _IMG, _intImgLayerHandle and _blnImageLoaded, with
 * its geometry cached by getImageDetails. loadImage refuses to run while _blnImageLoaded is set,
 * so the previous image must be removed first. The neighbour image uses _ImgNeigbour under the key
 * IMAGE_NEIGHBOR, and it is loaded only while a main image is loaded. Every mode button first
 * calls changeToModeClear, so only one tool stays active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nsAccuracyAnalyst;
using MapWinGIS;
using namespaceToolboxTester;
using nameSpaceZoom;
using System.IO;

namespace LorviTec.Forms
{
    public partial class frmReviewer : Form
    {
        /// <summary>
        /// Returns true only when the image opened, passed the 80%–120% size check and was added as
        /// the main image layer. A missing file shows an error and zeroes the cached geometry. A
        /// failed Open returns false silently. Only AccessViolationException, thrown by the size
        /// check, is caught here; any other exception reaches the caller.
        /// </summary>
        private bool loadImage(string strFileName, int intShape)
        {
            bool blnLoaded = false;
            try
            {
                if (_blnImageLoaded)
                {
                    MessageBox.Show("Image already loaded");
                }
                else if (strFileName != null && File.Exists(strFileName))
                {
                    _IMG = new MapWinGIS.Image();
                    Shape shape = _SHPfile.get_Shape(intShape);
                    if (_IMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, null))
                    {
                        getImageDetails(strFileName);
                        Extents shapeExtents = shape.Extents;
                        double dblShapeHeight = shapeExtents.yMax - shapeExtents.yMin;
                        double dblShapeWidth = shapeExtents.xMax - shapeExtents.xMin;
                        // Worked case: a shape 1000×800 and an image of 1000×800 px at 1.0 give
                        // 1000 in (800, 1200) and 800 in (640, 960), so it passes. The same image
                        // at 0.5 gives 500, which is at most 800, so it fails. The width lower
                        // bound is tested separately, on the next line.
                        bool blnSizeMatches = _imgHeight > 0 && _imgWidth > 0
                            && !(_imgdx <= 0d) && !(_imgdy <= 0d)
                            && !(_imgHeight * _imgdy >= 1.2 * dblShapeHeight)
                            && !(_imgWidth * _imgdx >= 1.2 * dblShapeWidth)
                            && !(_imgHeight * _imgdy <= 0.8 * dblShapeHeight);
                        if (!blnSizeMatches || _imgWidth * _imgdx <= 0.8 * dblShapeWidth)
                        {
                            throw new AccessViolationException();
                        }
                        _IMG.TransparencyColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
                        _intImgLayerHandle = axMap1.AddLayer(_IMG, true);
                        axMap1.set_LayerKey(_intImgLayerHandle, "IMAGE");
                        axMap1.Refresh();
                        axMap1.SendMouseMove = true;
                        axMap1.SendMouseUp = true;
                        // This flag is what loadImage, LoadImageContainingPointPart2 and
                        // LoadNeighbourPart2 test, and it stays set until the layer is removed and
                        // the image closed.
                        _blnImageLoaded = true;
                        blnLoaded = true;
                    }
                }
                else
                {
                    string strMessage = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(strMessage, "Error");
                    _imgHeight = 0;
                    _imgWidth = 0;
                    _imgdx = 0d;
                    _imgdy = 0d;
                    _imgXLlCenter = 0d;
                    _imgYLlCenter = 0d;
                }
                return blnLoaded;
            }
            catch (AccessViolationException)
            {
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0d;
                _imgdy = 0d;
                _imgXLlCenter = 0d;
                _imgYLlCenter = 0d;
                _IMG.Close();
                if (_intImgLayerHandle > -1) axMap1.RemoveLayer(_intImgLayerHandle);
                axMap1.Refresh();
                axMap1.MapCursor = tkCursor.crsrArrow;
                string strMessage = "Size / Orienation Differences Between Shape And Image Detected.";
                MessageBox.Show(strMessage, "Error");
                HighlightCorruptImages(intShape);
                return blnLoaded;
            }
        }

        /// <summary>
        /// Acts only when the point lies in a window built from the cached main-image geometry,
        /// with w = _imgdx × _imgWidth. For example, with _imgXLlCenter 5000 and w 1000, x must lie
        /// in [4000, 7000], and y is checked the same way. After a failed load zeroes the geometry,
        /// the window shrinks to the single point _imgXLlCenter, _imgYLlCenter.
        /// </summary>
        private void loadNeighbour(double projX, double projY)
        {
            if (_imgXLlCenter - _imgdx * _imgWidth <= projX && projX <= _imgXLlCenter + 2d * (_imgdx * _imgWidth))
            {
                if (_imgYLlCenter - _imgdy * _imgHeight <= projY && projY <= _imgYLlCenter + 2d * (_imgdy * _imgHeight))
                {
                    string strLookupField = _strField;
                    int intLookupFieldIndex = -1;
                    Extents pointExtents = new Extents();
                    pointExtents.SetBounds(projX, projY, 0d, projX, projY, 0d);
                    object objResult = new object();
                    bool blnFound = _SHPfile.SelectShapes(pointExtents, 0d, SelectMode.INCLUSION, ref objResult);
                    int intLookUpShape = -1;
                    if (blnFound)
                    {
                        int[] shapes = objResult as int[];
                        intLookUpShape = Convert.ToInt32(shapes[0]);
                        // The shape is found as in loadImageContainingPoint: first by INCLUSION
                        // selection, then through clsExtentsCheck.
                        intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnFound, intLookUpShape);
                    }
                    if (!blnFound)
                    {
                        clsExtentsCheck extentsCheck = new clsExtentsCheck();
                        bool blnRecheckFound = extentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);
                        if (blnRecheckFound)
                        {
                            intLookupFieldIndex = LoadNeighbourPart2(strLookupField, intLookupFieldIndex, blnRecheckFound, intLookUpShape);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops any earlier neighbour layer, then opens the shape's image into _ImgNeigbour. The
        /// image is added only if a main image is loaded and the 80%–120% size check passes. Both
        /// callers pass true for blnNeigbourSuccess. strImagePath starts as "" rather than null, so
        /// any exception always reaches HighlightCorruptImages. Returns the lookup field index it
        /// found.
        /// </summary>
        private int LoadNeighbourPart2(string strLookupField, int intLookupFieldIndex, bool blnNeigbourSuccess, int intLookUpShape)
        {
            _ImgNeigbour = new MapWinGIS.Image();
            Shape shape = _SHPfile.get_Shape(intLookUpShape);
            AAMapUtilities mapUtilities = new AAMapUtilities();
            intLookupFieldIndex = mapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
            string strImageName = Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
            string strImagePath = "";
            for (int i = 0; i < _strImageFolders.Length; i++)
            {
                if (File.Exists(string.Concat(_strImageFolders[i], "\\", strImageName, _strImgType)))
                {
                    strImagePath = string.Concat(_strImageFolders[i], "\\", strImageName, _strImgType);
                    break;
                }
            }
            RemoveNeighbourLayer();
            if (_blnImageLoaded)
            {
                if (blnNeigbourSuccess)
                {
                    try
                    {
                        if (_ImgNeigbour.Open(strImagePath, ImageType.USE_FILE_EXTENSION, true, null))
                        {
                            Extents shapeExtents = shape.Extents;
                            double dblShapeHeight = shapeExtents.yMax - shapeExtents.yMin;
                            double dblShapeWidth = shapeExtents.xMax - shapeExtents.xMin;
                            bool blnSizeMatches = _ImgNeigbour.Height > 0 && _ImgNeigbour.Width > 0
                                && !(_ImgNeigbour.dX <= 0d) && !(_ImgNeigbour.dY <= 0d)
                                && !(_ImgNeigbour.Height * _ImgNeigbour.dY >= 1.2 * dblShapeHeight)
                                && !(_ImgNeigbour.Width * _ImgNeigbour.dX >= 1.2 * dblShapeWidth)
                                && !(_ImgNeigbour.Height * _ImgNeigbour.dY <= 0.8 * dblShapeHeight);
                            if (!blnSizeMatches || _ImgNeigbour.Width * _ImgNeigbour.dX <= 0.8 * dblShapeWidth)
                            {
                                throw new AccessViolationException();
                            }
                            _intImgNeighbourLayer = axMap1.AddLayer(_ImgNeigbour, true);
                            axMap1.set_LayerKey(_intImgNeighbourLayer, "IMAGE_NEIGHBOR");
                            axMap1.Refresh();
                            _blnImgNeighbourLayer = true;
                        }
                    }
                    catch (Exception)
                    {
                        _ImgNeigbour.Close();
                        axMap1.Refresh();
                        axMap1.MapCursor = tkCursor.crsrArrow;
                        _blnImgNeighbourLayer = false;
                        if (strImagePath != null)
                        {
                            if (axMap1.get_ShapeFillColor(0, intLookUpShape) != Color.Black)
                            {
                                string strMessage = "Size / Orienation Differences Between Shape And Image Detected.";
                                MessageBox.Show(strMessage, "Error");
                            }
                            HighlightCorruptImages(intLookUpShape);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("There is no image present to enable the neighbour image view");
            }
            return intLookupFieldIndex;
        }

        /// <summary>
        /// Moves the layer at intInputLayerPos to just above the first layer keyed BASELAYER
        /// (compared in upper case). Nothing moves when no such layer exists. The loop index is
        /// passed to get_LayerKey and get_LayerPosition as a layer handle.
        /// </summary>
        public void moveImageAboveShapefile(int intInputLayerPos)
        {
            for (int i = 0; i < axMap1.NumLayers; i++)
            {
                string strLayerKey = axMap1.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "BASELAYER")
                {
                    int intTargetPos = axMap1.get_LayerPosition(i) + 1;
                    axMap1.MoveLayer(intInputLayerPos, intTargetPos);
                    return;
                }
            }
        }

        /// <summary>
        /// Moves each IMAGE-keyed layer just above the BASELAYER layer, using the same handle and
        /// position lookups as moveImageAboveShapefile.
        /// </summary>
        public void moveAllImagesAboveShapefile()
        {
            for (int i = 0; i < axMap1.NumLayers; i++)
            {
                string strLayerKey = axMap1.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "IMAGE")
                {
                    int intImagePos = axMap1.get_LayerPosition(i);
                    for (int j = 0; j < axMap1.NumLayers; j++)
                    {
                        string strOtherKey = axMap1.get_LayerKey(j);
                        if (strOtherKey.ToUpper() == "BASELAYER")
                        {
                            int intTargetPos = axMap1.get_LayerPosition(j) + 1;
                            axMap1.MoveLayer(intImagePos, intTargetPos);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first BOUNDARYLAYER found goes to the last position, NumLayers - 1.
        /// </summary>
        public void moveBoundaryLayerToTop()
        {
            for (int i = 0; i < axMap1.NumLayers; i++)
            {
                string strLayerKey = axMap1.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "BOUNDARYLAYER")
                {
                    axMap1.MoveLayer(i, axMap1.NumLayers - 1);
                    return;
                }
            }
        }

        /// <summary>
        /// Must run after _IMG is opened, since it reads from _IMG. The six values are stored as
        /// height, width, dx, dy, then the X and Y fields _imgXLlCenter and _imgYLlCenter. Height
        /// and width are truncated to int.
        /// </summary>
        private void getImageDetails(string strFileName)
        {
            double[] details = _zooming.ImageDetails(_IMG, strFileName);
            _imgHeight = (int)details[0];
            _imgWidth = (int)details[1];
            _imgdx = details[2];
            _imgdy = details[3];
            _imgXLlCenter = details[4];
            _imgYLlCenter = details[5];
        }

        /// <summary>
        /// Shows the tile's image name, folder, status text and, when it is not empty, the detail
        /// text. Status codes map 0 Unreviewed, 1 Accepted, 2 Further review, 3 Image missing, 4
        /// Possibly corrupt; any other value leaves the status blank. When the lookup field is
        /// missing, nothing is shown and the negative index is returned.
        /// </summary>
        private int axMap1_MouseBlnIdentifier2(string strLookupField, int intLookupFieldIndex, int LookUpShape)
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            intLookupFieldIndex = mapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
            string strStatus = "";
            if (!(intLookupFieldIndex < 0))
            {
                string strImageName = Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, LookUpShape));
                string strImagePath = getImageFileNameFromShapeFile(strImageName);
                int intStatFieldIndex = mapUtilities.getFieldIndex(staticAccuracyAnalystProperties._strStatField, _SHPfile.Filename);
                switch ((int)_SHPfile.get_CellValue(intStatFieldIndex, LookUpShape))
                {
                    case 1:
                        strStatus = "Accepted";
                        break;
                    case 3:
                        strStatus = "Image doesn't exist";
                        break;
                    case 2:
                        strStatus = "Further review required";
                        break;
                    case 0:
                        strStatus = "Unreviewed";
                        break;
                    case 4:
                        strStatus = "Possibly Corrupt Image";
                        break;
                }
                int intDetailFieldIndex = mapUtilities.getFieldIndex(staticAccuracyAnalystProperties._strDetailField, _SHPfile.Filename);
                string strDetail = _SHPfile.get_CellValue(intDetailFieldIndex, LookUpShape).ToString();
                string strStatusText;
                if (strDetail != "")
                {
                    strStatusText = string.Concat("\nStatus:\t\t", strStatus, "\nStatus Description:\t", strDetail);
                }
                else
                {
                    strStatusText = string.Concat("\nStatus:\t\t", strStatus);
                }
                using (Form frmOwner = new Form() { TopMost = true })
                {
                    MessageBox.Show(frmOwner,
                        string.Concat("Image name:\t", Path.GetFileName(strImagePath), "\nPath:\t\t", Path.GetDirectoryName(strImagePath), strStatusText),
                        "Image Identifier", MessageBoxButtons.OK);
                }
            }
            return intLookupFieldIndex;
        }

        private void axMap1_MouseMoveEvent(object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            double pixelX, pixelY;
            double projX = _dblNODATA;
            double projY = _dblNODATA;
            pixelX = e.x;
            pixelY = e.y;
            axMap1.PixelToProj(pixelX, pixelY, ref projX, ref projY);
            // The status bar shows the projected coordinates first and the pixel coordinates in
            // parentheses, for example "512000.5,4100000 (320,240)".
            toolStripStatusLabel1.Text = projX.ToString() + "," + projY.ToString() + " (" + pixelX.ToString() + "," + pixelY.ToString() + ")";
        }

        /// <summary>
        /// Resets the cursor mode and every tool button, turns off multiple selection and
        /// drag-loading, and leaves mouse-up events on. btnMultipleAcceptReject_unSelected also
        /// detaches clsSelectionMultiple's mouse-up handler.
        /// </summary>
        private void changeToModeClear()
        {
            axMap1.CursorMode = tkCursorMode.cmNone;
            axMap1.MapCursor = tkCursor.crsrArrow;
            btnIdentifier_unSelected();
            btnZoomIn_unSelected();
            btnZoomOut_unSelected();
            btnPan_unSelected();
            btnFullExtent_unSelected();
            btnMultipleAcceptReject_unSelected();
            btnSelectPoint_unSelected();
            btnIMode1_unSelected();
            btnIMode3_unSelected();
            btnDeletePoint_unSelected();
            clsSelectionMultiple.IsSelecting = false;
            dragLoadImages.Checked = false;
            _blnDragLoadImages = false;
            axMap1.SendMouseUp = true;
        }

        /// <summary>
        /// Returns "" when no folder has the file. Callers pass the name without its extension.
        /// </summary>
        private string getImageFileNameFromShapeFile(string imgFileName)
        {
            string strImagePath = "";
            for (int i = 0; i < _strImageFolders.Length; i++)
            {
                if (File.Exists(_strImageFolders[i] + "\\" + imgFileName + _strImgType))
                {
                    strImagePath = _strImageFolders[i] + "\\" + imgFileName + _strImgType;
                    break;
                }
            }
            return strImagePath;
        }

        /// <summary>
        /// Runs only when checkLayers reports the needed layers. The cross cursor is used when
        /// _blnSelectPoint is set after btnSelectPoint_Selected; otherwise the button is unselected
        /// again.
        /// </summary>
        private void changeToModeSelectPoint()
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            if (mapUtilities.checkLayers(ref axMap1))
            {
                btnIMode1_unSelected();
                btnSelectPoint_Selected();
                if (_blnSelectPoint)
                {
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = tkCursor.crsrCross;
                }
                else
                {
                    axMap1.MapCursor = tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
        }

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

        /// <summary>
        /// _blnIdentifier and the button's checked state are always set together.
        /// </summary>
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

        /// <summary>
        /// Removes every layer keyed IMAGE_NEIGHBOR and clears the flag. The loop index is used as
        /// a layer handle. _ImgNeigbour itself is not closed here.
        /// </summary>
        private void RemoveNeighbourLayer()
        {
            if (_blnImgNeighbourLayer)
            {
                for (int i = 0; i < axMap1.NumLayers; i++)
                {
                    string strLayerKey = axMap1.get_LayerKey(i);
                    if (strLayerKey.ToUpper() == "IMAGE_NEIGHBOR")
                    {
                        axMap1.RemoveLayer(i);
                        axMap1.Refresh();
                        _blnImgNeighbourLayer = false;
                    }
                }
            }
        }

        /// <summary>
        /// Tears down the session in order: mode reset, shapefile close, option tables, map layers
        /// and drawings, images, mouse events, temporary "*_flat.*" files in _strApplicationPath,
        /// clearData, UI controls, the default review file and the review point list. Always
        /// returns true.
        /// </summary>
        private bool clearCupboard()
        {
            changeToModeClear();
            bool blnClosed = _SHPfile.Close();
            staticOptionsForComments.DataTablesClear();
            axMap1.RemoveAllLayers();
            axMap1.ClearDrawings();
            axMap1.Refresh();
            _blnShpFileLoaded = false;
            blnClosed = _IMG.Close();
            _blnImageLoaded = false;
            if (_ImgNeigbour != null) _ImgNeigbour.Close();
            _blnImgNeighbourLayer = false;
            axMap1.SendMouseDown = false;
            axMap1.SendMouseMove = false;
            axMap1.SendMouseUp = false;
            toolStripStatusLabel1.Text = "";
            _blnIdentifier = false;
            if (Directory.Exists(_strApplicationPath))
            {
                foreach (string strFlatFile in Directory.GetFiles(_strApplicationPath, "*_flat.*"))
                {
                    File.Delete(strFlatFile);
                }
            }
            clearData();
            _intCurrDrawing = -1;
            _blnShpFileLoaded = false;
            if (_IMG != null) _IMG.Close();
            _blnImageLoaded = false;
            toolStripStatusLabel1.Text = "";
            BtnSlideBar.Value = 0;
            _blnZoomImage = false;
            _blnScrollLayer = false;
            _blnIdentifier = false;
            BtnZoomImage.BackColor = SystemColors.Control;
            _blnSvContextExtent = false;
            // The handler is detached while DataSource is set to null, so
            // dataGridView1_SelectionChanged does not run while the grid is emptied, and it is
            // attached again afterwards.
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            dataGridView1.DataSource = null;
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
            btnSvContextExtent.BackColor = SystemColors.Control;
            File.Delete(_strDefaultReviewFilePath);
            _listReviewPoints.Clear();
            return true;
        }

        /// <summary>
        /// Entering an IMode clears any shapes picked by clsSelectionMultiple.
        /// </summary>
        private void btnIMode1_Selected()
        {
            btnIMode1.Checked = true;
            clsSelectionMultiple.ClearSelectedShapes();
            _blnImode1 = true;
        }

        private void btnIMode1_unSelected()
        {
            btnIMode1.Checked = false;
            _blnImode1 = false;
        }

        private void btnIMode3_Selected()
        {
            btnIMode3.Checked = true;
            clsSelectionMultiple.ClearSelectedShapes();
            _blnImode3 = true;
        }

        private void btnIMode3_unSelected()
        {
            btnIMode3.Checked = false;
            _blnImode3 = false;
        }

        /// <summary>
        /// Order matters: the flag is flipped first, changeToModeClear then sets _blnImode1 false
        /// through btnIMode1_unSelected, and btnIMode1_Selected sets it true again when turning on.
        /// btnIMode3_Click below works the same way.
        /// </summary>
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

        private void btnSelectMultipleShapes_Click(object sender, EventArgs e)
        {
            toggleMultipleSelection();
        }

        /// <summary>
        /// Same ordering as the IMode toggles: changeToModeClear clears _blnMultipleAcceptReject
        /// through btnMultipleAcceptReject_unSelected, and btnMultipleAcceptReject_Selected
        /// restores it.
        /// </summary>
        private void toggleMultipleSelection()
        {
            _blnMultipleAcceptReject = !_blnMultipleAcceptReject;
            if (_blnMultipleAcceptReject)
            {
                changeToModeClear();
                btnMultipleAcceptReject_Selected();
            }
            else
            {
                changeToModeClear();
            }
        }

        private void btnMultipleAcceptReject_unSelected()
        {
            clsSelectionMultiple.IsSelecting = false;
            // A new delegate for the same static method compares equal, so this removes the
            // handler if it was attached. Removing one that is not attached does nothing.
            axMap1.MouseUpEvent -= new AxMapWinGIS._DMapEvents_MouseUpEventHandler(clsSelectionMultiple.m_Map_MouseUpEvent);
            axMap1.SendMouseUp = true;
            _blnMultipleAcceptReject = false;
        }

        private void btnMultipleAcceptReject_Selected()
        {
            clsSelectionMultiple.IsSelecting = true;
            _blnMultipleAcceptReject = true;
        }

        /// <summary>
        /// Colors the shapes whose image is missing from every folder, then the shapes whose status
        /// is corrupt, then applies LoadShapeColors to the whole shapefile. _strImageFolders must
        /// hold at least one folder, since index 0 goes to the constructor.
        /// </summary>
        private void HighlightImagesDontExist()
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            clsConsistencyCheck consistencyCheck = new clsConsistencyCheck(_strSavedShpFileCopyPath, _strImageFolders[0], _strImgType);
            List<int> nonExistingShapes = consistencyCheck.getNonExistingFileListInIndexShp(_strField, _strSavedShpFileCopyPath, _strImageFolders, _strImgType);
            if (nonExistingShapes.Count != 0)
            {
                mapUtilities.LoadNonExistantImagesColors(nonExistingShapes, ref axMap1, ref _intShpLayerHandle);
            }
            List<int> corruptShapes = consistencyCheck.getCorruptImagesListinIndexShape(staticAccuracyAnalystProperties._strStatField, _strSavedShpFileCopyPath);
            if (corruptShapes.Count != 0)
            {
                for (int i = 0; i < corruptShapes.Count; i++)
                {
                    mapUtilities.LoadCorruptImagesColors(corruptShapes[i], ref axMap1, ref _intShpLayerHandle);
                }
            }
            AAMapUtilities shapeColorUtilities = new AAMapUtilities();
            shapeColorUtilities.LoadShapeColors(_SHPfile.Filename, ref axMap1, ref _intShpLayerHandle, _strApplicationTempPath);
        }

        /// <summary>
        /// Same as HighlightImagesDontExist, without the final LoadShapeColors pass.
        /// </summary>
        private void HighlightImagesDontExist_OnlyCorruptAbsent()
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            clsConsistencyCheck consistencyCheck = new clsConsistencyCheck(_strSavedShpFileCopyPath, _strImageFolders[0], _strImgType);
            List<int> nonExistingShapes = consistencyCheck.getNonExistingFileListInIndexShp(_strField, _strSavedShpFileCopyPath, _strImageFolders, _strImgType);
            if (nonExistingShapes.Count != 0)
            {
                mapUtilities.LoadNonExistantImagesColors(nonExistingShapes, ref axMap1, ref _intShpLayerHandle);
            }
            List<int> corruptShapes = consistencyCheck.getCorruptImagesListinIndexShape(staticAccuracyAnalystProperties._strStatField, _strSavedShpFileCopyPath);
            if (corruptShapes.Count != 0)
            {
                for (int i = 0; i < corruptShapes.Count; i++)
                {
                    mapUtilities.LoadCorruptImagesColors(corruptShapes[i], ref axMap1, ref _intShpLayerHandle);
                }
            }
        }

        /// <summary>
        /// Writes NoImage status to every listed shape in one committed session. _strAbsentField
        /// goes into the detail field only for shapes whose status edit succeeded, and only when
        /// that field exists.
        /// </summary>
        private void AddNonExistingImageAttributes(List<int> SHPfileList, string _strSavedShpFileCopyPath, string _strStatField, string _strDetailField)
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            int intStatFieldIndex = mapUtilities.getFieldIndex(_strStatField, _SHPfile.Filename);
            if (!(intStatFieldIndex < 0))
            {
                _SHPfile.StartEditingTable(null);
                for (int i = 0; i < SHPfileList.Count; i++)
                {
                    bool blnEdited = _SHPfile.EditCellValue(intStatFieldIndex, SHPfileList[i], staticAccuracyAnalystProperties.StatFieldDefinition.NoImage);
                    if (blnEdited)
                    {
                        int intDetailFieldIndex = mapUtilities.getFieldIndex(_strDetailField, _SHPfile.Filename);
                        if (intDetailFieldIndex >= 0)
                        {
                            _SHPfile.EditCellValue(intDetailFieldIndex, SHPfileList[i], staticAccuracyAnalystProperties._strAbsentField);
                        }
                    }
                }
                _SHPfile.StopEditingTable(true, null);
            }
            else
            {
                _SHPfile.StopEditingTable(false, null);
            }
        }

        /// <summary>
        /// The axMap1 parameter shadows the form field. The shapefile is added as a layer keyed
        /// TransparentLayer with fill transparency 0.
        /// </summary>
        private void FillTransparency(string strShpFileName, ref AxMapWinGIS.AxMap axMap1)
        {
            if (File.Exists(strShpFileName) && strShpFileName != "")
            {
                bool blnOpened = _TransparentSHPfile.Open(strShpFileName, null);
                if (blnOpened)
                {
                    _TransparentSHPfile.Key = "TransparentLayer";
                    _intTransparentShpLayerHandle = axMap1.AddLayer(_TransparentSHPfile, true);
                    axMap1.set_LayerKey(_intTransparentShpLayerHandle, "TransparentLayer");
                    axMap1.set_ShapeLayerFillTransparency(_intTransparentShpLayerHandle, 0f);
                }
            }
        }

        /// <summary>
        /// Matches keys in upper case, closes _TransparentSHPfile and removes each such layer,
        /// using the loop index as the handle.
        /// </summary>
        private void RemoveTransparentLayer()
        {
            for (int i = 0; i < axMap1.NumLayers; i++)
            {
                string strLayerKey = axMap1.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "TRANSPARENTLAYER")
                {
                    _TransparentSHPfile.Close();
                    axMap1.RemoveLayer(i);
                }
            }
        }

        /// <summary>
        /// createReport runs between makeFSRnotTopMost and makeFSRTopMost. Afterwards the circles
        /// are redrawn for the grid's current row.
        /// </summary>
        private void btnImageReviewReport_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            createReport();
            makeFSRTopMost();
            drawCircles(dataGridView1.CurrentCellAddress.Y);
        }
    }
}
