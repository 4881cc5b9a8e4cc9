/*
 * Loads raster tiles that belong to shapes of the open shapefile (_SHPfile) onto the axMap1 map
 * control, and holds a few data-grid button handlers. Each loader finds the shape under or near a
 * map point, reads the file name from the shape's lookup field, takes the first image folder
 * holding that name plus _strImgType, and opens it as a MapWinGIS image. It then checks that the
 * image's ground size is close to the shape's extent, adds it as a layer keyed "IMAGE" and moves
 * image layers above the one keyed "BASELAYER". The single-image path keeps one image in _IMG,
 * tracked by _blnImageLoaded and _intImgLayerHandle, and the neighbour and 3x3 paths add further
 * image layers around it. A failed size check resets the shared image geometry fields, removes the
 * new layer and passes the shape to HighlightCorruptImages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.Odbc;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmPlanSurveyLocations : Form
    {
        #region "Image 3x3"

        /// <summary>
        /// Loads the tile of the shape at the given point and then every tile whose shape meets an
        /// extent grown around it. It returns true when no exception escapes, even when no shape or
        /// image was found, and false after a failed check.
        /// </summary>
        private bool load3x3ImagesContainingPoint(double projX, double projY)
        {
            int lngShapeFieldIDExtVwr = -1;
            int intLayerHandle = -1;
            string strImage = null;

            clsExtentsCheck objExtentsCheck = new clsExtentsCheck();
            // Fallback lookup that returns success as a bool and puts the shape index in
            // lngShapeFieldIDExtVwr; when it fails, nothing is loaded and the method still returns
            // true.
            bool blnSuccess = objExtentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out lngShapeFieldIDExtVwr);

            try
            {
                if (blnSuccess)
                {
                    MapWinGIS.Shape pShape = new Shape();
                    pShape = _SHPfile.get_Shape(lngShapeFieldIDExtVwr);

                    AAMapUtilities obj = new AAMapUtilities();
                    // A negative index means the lookup field named by _strField is missing, and
                    // then no image is searched for at all.
                    int intLookupFieldIndex = obj.getFieldIndex(_strField, _SHPfile.Filename);
                    if (intLookupFieldIndex >= 0)
                    {
                        string strFileName = Path.GetFileNameWithoutExtension((String)_SHPfile.get_CellValue(intLookupFieldIndex, lngShapeFieldIDExtVwr));

                        // Folders are tried in array order and the first match wins, so if two
                        // folders both hold the same tile name, the copy in the earlier folder is
                        // used.
                        for (int i = 0; i <= _strImageFolders.Length - 1; i++)
                        {
                            if (File.Exists(_strImageFolders[i] + @"\" + strFileName + _strImgType))
                            {
                                strImage = _strImageFolders[i] + @"\" + strFileName + _strImgType;
                                break;
                            }
                        }



                        if (strImage != null && File.Exists(strImage))
                        {
                            _IMG = new MapWinGIS.Image();
                            if (_IMG.Open(strImage, MapWinGIS.ImageType.USE_FILE_EXTENSION, true))
                            {
                                getImageDetails(strImage);

                                // The image's ground size (pixels times cell size) must lie within
                                // 80% to 120% of the shape's extent on both axes. For example, a
                                // shape 100 units wide passes a 1000-pixel image with dX 0.1
                                // (width 100) but fails one with dX 0.15 (width 150). The
                                // exception thrown here only moves control to the catch below.
                                if (!(_imgHeight > 0 && _imgWidth > 0 && _imgdx > 0 && _imgdy > 0 && _imgHeight * _imgdy < (1.2 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx < (1.2 * (pShape.Extents.xMax - pShape.Extents.xMin)) && _imgHeight * _imgdy > (0.8 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx > (0.8 * (pShape.Extents.xMax - pShape.Extents.xMin))))
                                    throw new System.AccessViolationException();
                               
                                // Black pixels are drawn as transparent, so black margins do not
                                // cover the tiles next to this one.
                                _IMG.TransparencyColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
                                _IMG.Key = "IMAGE";
                                intLayerHandle = axMap1.AddLayer(_IMG, true);
                                axMap1.set_LayerKey(intLayerHandle, "IMAGE");
                                // Must run after AddLayer, because the new layer is only reordered
                                // if it already carries the "IMAGE" key.
                                moveAllImagesAboveShapefile();

                                // Turns on mouse-up and mouse-move events from the map control
                                // after the first tile is shown.
                                axMap1.SendMouseUp = true;
                                axMap1.SendMouseMove = true;
                                axMap1.Refresh();
                            }
                        }
                        else
                        {
                            // Reached when no folder holds the tile file; the shared
                            // size/orientation message is shown and the neighbour loading below
                            // still runs.
                            string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                            MessageBox.Show(strFixIt, "Error");
                        }

                        Extents pNewExtent = new Extents();
                        // Grows the shape's extent by _dblBoundaryImode3 tile widths and heights
                        // on each side. For example, with a factor of 1 and a tile 100 units wide
                        // and high, a shape spanning x 0..100 gives a search box from -100 to 200,
                        // which covers the ring of eight surrounding tiles. If the catch ran
                        // earlier, the _img fields are zero and the box is just the shape's
                        // extent.
                        pNewExtent.SetBounds(pShape.Extents.xMin - (_dblBoundaryImode3 * _imgdx * _imgWidth), pShape.Extents.yMin - (_dblBoundaryImode3 * _imgdy * _imgHeight), 0, (pShape.Extents.xMax + (_dblBoundaryImode3 * _imgdx * _imgWidth)), (pShape.Extents.yMax + (_dblBoundaryImode3 * _imgdy * _imgHeight)), 0);

                        object objResult = new object();
                        // Every shape that touches the box is returned, and that includes the
                        // central shape itself.
                        _SHPfile.SelectShapes(pNewExtent, 0, SelectMode.INTERSECTION, ref objResult);
                        int[] shpResult = objResult as int[];
                        int intShp = -1;
                        // If the folder search below fails, strImage stays null for that shape,
                        // and Load3x3SingleImage then shows the message instead of loading.
                        for (int i = 0; i <= shpResult.Length - 1; i++)
                        {
                            intShp = Convert.ToInt32(shpResult[i]);
                            strImage = null;
                            strFileName = Path.GetFileNameWithoutExtension((String)_SHPfile.get_CellValue(intLookupFieldIndex, intShp));
                            for (int intOutterLoop = 0; intOutterLoop <= _strImageFolders.Length - 1; intOutterLoop++)
                            {
                                if (File.Exists(_strImageFolders[intOutterLoop] + @"\" + strFileName + _strImgType))
                                {
                                    strImage = _strImageFolders[intOutterLoop] + @"\" + strFileName + _strImgType;
                                    break;
                                }
                            }
                            // Each neighbour gets its own layer and image object; _IMG and the
                            // _img geometry fields keep describing the central tile.
                            Load3x3SingleImage(strImage, intShp);
                        }
                    }

                    
                }
                // On success the cursor is set back to the arrow.
                axMap1.MapCursor = tkCursor.crsrArrow;
                return true;
            }
            catch (Exception)
            {
                // Clears the geometry fields that loadNeighbour and the 3x3 extent rely on, so
                // later window tests collapse to the point 0,0.
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;

                _IMG.Close();

                // The layer is removed only if AddLayer had already returned a handle before the
                // failure.
                if (intLayerHandle > -1)
                    axMap1.RemoveLayer(intLayerHandle);
                axMap1.Refresh();
                axMap1.MapCursor = tkCursor.crsrArrow;

                if ((strImage != null))
                {

                    // A shape whose fill is already black skips the pop-up, which keeps repeated
                    // failures on such a shape quiet. HighlightCorruptImages still runs.
                    if (axMap1.get_ShapeFillColor(0, lngShapeFieldIDExtVwr) != System.Drawing.Color.Black)
                    {
                        string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strFixIt, "Error");
                    }

                    HighlightCorruptImages(lngShapeFieldIDExtVwr);
                }

                return false;
            }
        }

        /// <summary>
        /// Moves the layer at the given position to one slot past the first layer keyed
        /// "BASELAYER"; if no layer has that key, nothing moves.
        /// </summary>
        public void moveImageAboveShapefile(int intInputLayerPos)
        {
            for (int intOutterLoop = 0; intOutterLoop <= axMap1.NumLayers - 1; intOutterLoop++)
            {
                String strFirstLayerName = axMap1.get_LayerKey(intOutterLoop);
                if (strFirstLayerName.ToUpper() == "BASELAYER")
                {
                    // Layer keys are compared in upper case, so "BaseLayer" also matches.
                    int intCorrectIndex = axMap1.get_LayerPosition(intOutterLoop) + 1;
                    axMap1.MoveLayer(intInputLayerPos, intCorrectIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the six values from ImageDetails into the shared fields in this fixed order:
        /// height, width, dx, dy, then the two centre coordinates; the height and width are cut to
        /// whole numbers.
        /// </summary>
        private void getImageDetails(string strFileName)
        {
            double[] imgDetails = new double[6];
            imgDetails = _zoomingZoomFeature.ImageDetails(_IMG, strFileName);
            _imgHeight = (int)imgDetails[0];
            _imgWidth = (int)imgDetails[1];
            _imgdx = imgDetails[2];
            _imgdy = imgDetails[3];
            _imgXLlCenter = imgDetails[4];
            _imgYLlCenter = imgDetails[5];

        }

        /// <summary>
        /// Adds one surrounding 3x3 tile as its own layer. It uses the image object's own size
        /// properties for the check and does not change _IMG or the _img fields.
        /// </summary>
        private void Load3x3SingleImage(string strFileName, int intShape)
        {
            MapWinGIS.Shape pShape = new Shape();
            pShape = _SHPfile.get_Shape(intShape);

            int intLayerHandle = -1;
            MapWinGIS.Image objIMG = new MapWinGIS.Image();

            try {
                // A null name or a missing file shows the error message and adds nothing.
                if ((strFileName != null) && File.Exists(strFileName)) {
                    objIMG = new MapWinGIS.Image();
                    if (objIMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true)) {
                        // This is the same 80% to 120% ground-size test as for the central tile,
                        // read directly from the image.
                        if (!((objIMG.Height > 0 && objIMG.Width > 0 && objIMG.dX > 0 && objIMG.dY > 0 && objIMG.Height * objIMG.dY < (1.2 * (pShape.Extents.yMax - pShape.Extents.yMin)) && objIMG.Width * objIMG.dX < (1.2 * (pShape.Extents.xMax - pShape.Extents.xMin)) && objIMG.Height * objIMG.dY > (0.8 * (pShape.Extents.yMax - pShape.Extents.yMin)) && objIMG.Width * objIMG.dX > (0.8 * (pShape.Extents.xMax - pShape.Extents.xMin)))))
                            throw new AccessViolationException();
                        objIMG.TransparencyColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));
                        objIMG.Key = "IMAGE";
                        // This layer is not moved above BASELAYER here.
                        intLayerHandle = axMap1.AddLayer(objIMG, true);
                        axMap1.set_LayerKey(intLayerHandle, "IMAGE");
                        axMap1.Refresh();
                    }
                    else {
                        // Reached when the map library cannot open the file.
                        string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strFixIt, "Error");
                    }
                }
                else {
                    string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(strFixIt, "Error");
                }
            }
            catch (Exception)
            {
                // Closes the image and removes the layer slot, then shows the message and
                // highlights the shape.
                objIMG.Close();
                axMap1.RemoveLayer(intLayerHandle);
                axMap1.Refresh();
                axMap1.MapCursor = tkCursor.crsrArrow;

                AAMapUtilities obj = new AAMapUtilities();
                int intLookupFieldIndex = obj.getFieldIndex(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strStatField, _SHPfile.Filename);
                string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                MessageBox.Show(strFixIt, "Error");
                HighlightCorruptImages(intShape);

            }

        }

        /// <summary>
        /// Loads the tile of a shape whose index is already known. It uses looser size limits than
        /// the other loaders and returns false only when the catch runs.
        /// </summary>
        private bool loadSingleTileImage(int intLookUpShape)
        {
            int intLayerHandle = -1;
            string strImage = null;

            clsExtentsCheck objExtentsCheck = new clsExtentsCheck();

            try
            {
                AAMapUtilities obj = new AAMapUtilities();
                int intLookupFieldIndex = obj.getFieldIndex(_strField, _SHPfile.Filename);
                if (intLookupFieldIndex >= 0)
                {
                    MapWinGIS.Shape pShape = new Shape();
                    // The shape is read only when the lookup field exists, because its extent is
                    // needed solely for the size check.
                    pShape = _SHPfile.get_Shape(intLookUpShape);

                    string strFileName = Path.GetFileNameWithoutExtension((String)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));

                    // Changes the shared _strImgType for good. For example, "tif" becomes ".tif",
                    // so later searches in the other loaders also use the dotted form.
                    if (!(_strImgType.StartsWith(".")))
                    {
                        _strImgType = "." + _strImgType;
                    }
                    for (int i = 0; i <= _strImageFolders.Length - 1; i++)
                    {
                        if (File.Exists(_strImageFolders[i] + @"\" + strFileName + _strImgType))
                        {
                            strImage = _strImageFolders[i] + @"\" + strFileName + _strImgType;
                            break;
                        }
                    }



                    if (strImage != null && File.Exists(strImage))
                    {
                        _IMG = new MapWinGIS.Image();
                        if (_IMG.Open(strImage, ImageType.USE_FILE_EXTENSION, true))
                        {
                            // Here the limits are 40% to 160% of the shape's extent; for a shape
                            // 100 units wide, ground widths from just over 40 up to just under 160
                            // pass.
                            getImageDetails(strImage);

                            //Need to check the size, width and height
                            if (!(_imgHeight > 0 && _imgWidth > 0 && _imgdx > 0 && _imgdy > 0 && _imgHeight * _imgdy < (1.6 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx < (1.6 * (pShape.Extents.xMax - pShape.Extents.xMin)) && _imgHeight * _imgdy > (0.4 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx > (0.4 * (pShape.Extents.xMax - pShape.Extents.xMin))))
                                throw new System.AccessViolationException();

                            // No transparency colour is set on this path, so black pixels are
                            // drawn.
                            intLayerHandle = axMap1.AddLayer(_IMG, true);
                            axMap1.set_LayerKey(intLayerHandle, "IMAGE");
                            moveAllImagesAboveShapefile();

                            axMap1.SendMouseUp = true;
                            axMap1.SendMouseMove = true;

                            axMap1.Refresh();
                        }
                    }
                }

                // A missing field or file still leads to true.
                axMap1.MapCursor = tkCursor.crsrArrow;
                return true;
            }
            catch (Exception)
            {
                // Same reset as in load3x3ImagesContainingPoint: the geometry fields are zeroed,
                // the layer is removed and the shape is highlighted. Its message text is spelled
                // differently from the others.
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;

                _IMG.Close();

                if (intLayerHandle > -1)
                    axMap1.RemoveLayer(intLayerHandle);
                axMap1.Refresh();
                axMap1.MapCursor = tkCursor.crsrArrow;

                if ((strImage != null))
                {
                    if (axMap1.get_ShapeFillColor(0, intLookUpShape) != System.Drawing.Color.Black)
                    {
                        string strFixIt = "Size / Orientation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strFixIt, "Error");
                    }

                    HighlightCorruptImages(intLookUpShape);
                }

                return false;
            }
        }

        /// <summary>
        /// Passes the shape index with the map and the shapefile layer handle by reference to
        /// LoadCorruptImagesColors.
        /// </summary>
        private void HighlightCorruptImages(int intShapeCorruptImage)
        {
            AAMapUtilities obj = new AAMapUtilities();
            obj.LoadCorruptImagesColors(intShapeCorruptImage, ref axMap1, ref _intShpLayerHandle);
        }
        #endregion 
      

        #region "RE-CENTER IMAGES UPON SHAPE SELECTION"
          
        //This method is to make sure the image is above the shapefile
        public void moveAllImagesAboveShapefile()
        {
            // Reads each layer's key, treating each loop value from 0 to NumLayers-1 as a handle,
            // and moves every "IMAGE" layer to one slot past the first "BASELAYER" layer.
            for (int intOutterLoop = 0; intOutterLoop <= axMap1.NumLayers - 1; intOutterLoop++)
            {
                String strFirstLayerName = axMap1.get_LayerKey(intOutterLoop);
                if (strFirstLayerName.ToUpper() == "IMAGE")
                {
                    // Takes the position of the image layer before the inner search, because
                    // MoveLayer works on positions.
                    int intLayerHandle = axMap1.get_LayerPosition(intOutterLoop);
                    for (int intOutterLoopIMG = 0; intOutterLoopIMG <= axMap1.NumLayers - 1; intOutterLoopIMG++)
                    {
                        String strIMG_LayerName = axMap1.get_LayerKey(intOutterLoopIMG);
                        if (strIMG_LayerName.ToUpper() == "BASELAYER")
                        {
                            // The target is one past the base layer's position at this moment, so
                            // each image moved in turn ends up next to the base layer.
                            int intCorrectIndex = axMap1.get_LayerPosition(intOutterLoopIMG) + 1;
                            axMap1.MoveLayer(intLayerHandle, intCorrectIndex);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the single tile under the point, replacing any image loaded before, and returns
        /// the result of loadImage. It returns false when no shape is found.
        /// </summary>
        private bool loadImageContainingPoint(double projX, double projY)
        {
            bool blnSuccess = false;
            bool blnSHPSelectTF = false;
            string strField = _strField;

            int intLookupFieldIndex = -1;
            //Initialization
            Extents pNewExtent = new Extents();
            // A zero-size extent at the point, so the selection works as a point-in-shape test.
            pNewExtent.SetBounds(projX, projY, 0, projX, projY, 0);

            object objResult = new object();
            // INCLUSION selects only shapes that hold the point; the bool result says whether any
            // were found.
            blnSHPSelectTF = _SHPfile.SelectShapes(pNewExtent, 0, SelectMode.INCLUSION, ref objResult);
            int intLookUpShape = -1;
            if (blnSHPSelectTF)
            {
                var shpResult = objResult as int[];

                // If shapes overlap, only the first one returned is used.
                intLookUpShape = Convert.ToInt32(shpResult[0]);

                LoadImageContainingPointPart2(ref blnSuccess, strField, ref intLookupFieldIndex, intLookUpShape);
            }
            // When the direct selection finds nothing, ReCheckExtentsOfShape gives a second chance
            // to find a shape.
            if (!blnSHPSelectTF) {
                clsExtentsCheck objExtentsCheck = new clsExtentsCheck();
                bool blnSuccess2 = objExtentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);

                if (blnSuccess2)
                {
                    LoadImageContainingPointPart2(ref blnSuccess, strField, ref intLookupFieldIndex, intLookUpShape);
                }
            }

            axMap1.MapCursor = tkCursor.crsrArrow;
            return blnSuccess;
        }

        /// <summary>
        /// Unloads the current single image if one is loaded and then loads the tile of the given
        /// shape. The result and the field index go back through the ref parameters.
        /// </summary>
        private void LoadImageContainingPointPart2(ref bool blnSuccess, string strLookupField, ref int intLookupFieldIndex, int intLookUpShape)
        {
            AAMapUtilities obj = new AAMapUtilities();
            intLookupFieldIndex = obj.getFieldIndex(strLookupField, _SHPfile.Filename);

            if (intLookupFieldIndex >= 0)
            {
                string strFileName = Path.GetFileNameWithoutExtension((String)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));


                // The raw cell value is kept in strTempShapeID for the rest of the form.
                strTempShapeID = _SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape).ToString();

                string strImage = "";

                strImage = getImageFileNameFromShapeFile(strFileName);

                //Load Image here
                string strTemp = "";
                if ((_IMG != null))
                {
                    strTemp = _IMG.Filename;
                }

                // The loaded flag is cleared only if Close succeeds. If it fails, the flag stays
                // set and loadImage below refuses with "Image already loaded".
                if (_blnImageLoaded)
                {
                    axMap1.RemoveLayer(_intImgLayerHandle);
                    blnSuccess = _IMG.Close();
                    if (blnSuccess)
                    {
                        axMap1.Refresh();
                        axMap1.Redraw();
                        _blnImageLoaded = false;
                    }
                }

                // Replaces the Close result with the load result.
                blnSuccess = loadImage(strImage, intLookUpShape);
            }
        }

        /// <summary>
        /// Opens one tile as the form's single current image and records its layer handle in
        /// _intImgLayerHandle. It returns true only when the image was added.
        /// </summary>
        private bool loadImage(string strFileName, int intShape)
        {
            bool blnSuccess = false;
            string strFixIt = null;
            try
            {

                // Only one image can be loaded at a time on this path; callers must unload first.
                if (_blnImageLoaded)
                {
                    MessageBox.Show("Image already loaded");
                    return blnSuccess;
                }
                // A null or missing file shows the message and returns false.
                if ((strFileName != null) && File.Exists(strFileName))
                {
                    _IMG = new MapWinGIS.Image();
                    MapWinGIS.Shape pShape = new Shape();
                    pShape = _SHPfile.get_Shape(intShape);

                    if (_IMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true))
                    {

                        getImageDetails(strFileName);

                        //Need to check the size, width and height
                        if (!(_imgHeight > 0 && _imgWidth > 0 && _imgdx > 0 && _imgdy > 0 && _imgHeight * _imgdy < (1.2 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx < (1.2 * (pShape.Extents.xMax - pShape.Extents.xMin)) && _imgHeight * _imgdy > (0.8 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _imgWidth * _imgdx > (0.8 * (pShape.Extents.xMax - pShape.Extents.xMin))))
                            throw new System.AccessViolationException();

                        _IMG.TransparencyColor = Convert.ToUInt32(ColorTranslator.ToOle(Color.Black));

                        // The stored handle lets LoadImageContainingPointPart2 remove this exact
                        // layer before the next load.
                        _intImgLayerHandle = axMap1.AddLayer(_IMG, true);
                        axMap1.set_LayerKey(_intImgLayerHandle, "IMAGE");
                        moveAllImagesAboveShapefile();

                        axMap1.Refresh();
                        axMap1.SendMouseMove = true;
                        axMap1.SendMouseUp = true;
                        
                        // Set last, so the flag is true only when the layer is really on the map.
                        _blnImageLoaded = true;

                        blnSuccess = true;
                    }
                    else
                    {
                        strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strFixIt, "Error");
                    }
                }
                else
                {
                    strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(strFixIt, "Error");
                }

                return blnSuccess;
            }
            catch (System.AccessViolationException)
            {
                // The size check throws before any message text is set, so this branch handles
                // that case. It clears the geometry fields, drops the layer, shows the message and
                // highlights the shape.
                if ((strFixIt == null))
                {
                    _imgHeight = 0;
                    _imgWidth = 0;
                    _imgdx = 0;
                    _imgdy = 0;
                    _imgXLlCenter = 0;
                    _imgYLlCenter = 0;

                    _IMG.Close();

                    if (_intImgLayerHandle > -1)
                        axMap1.RemoveLayer(_intImgLayerHandle);
                    axMap1.Refresh();
                    axMap1.MapCursor = tkCursor.crsrArrow;

                    strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(strFixIt, "Error");
                    HighlightCorruptImages(intShape);

                    return blnSuccess;
                }

                return blnSuccess;
            }
        }

        /// <summary>
        /// Loads the tile under the point as an extra "neighbour" layer, but only if the point lies
        /// in a window around the current image.
        /// </summary>
        private void loadNeighbour(double projX, double projY)
        {
            // The window runs from one image width before the stored X centre value to two widths
            // after it. For example, a centre of 500 and a width of 100 accepts X from 400 to 700.
            // The Y test below works the same way with heights.
            if ((_imgXLlCenter - _imgdx * _imgWidth) <= projX && projX <= (_imgXLlCenter + 2 * (_imgdx * _imgWidth)))
            {
                if ((_imgYLlCenter - _imgdy * _imgHeight) <= projY && projY <= (_imgYLlCenter + 2 * (_imgdy * _imgHeight)))
                {
                    string strField = _strField;

                    int intLookupFieldIndex = -1;

                    //Initialization
                    Extents pNewExtent = new Extents();
                    pNewExtent.SetBounds(projX, projY, 0, projX, projY, 0);
                    object objResult = new object();
                    bool intSHPSelectTF = _SHPfile.SelectShapes(pNewExtent, 0, SelectMode.INCLUSION, ref objResult);
                    int intLookUpShape = -1;
                    if (intSHPSelectTF)
                    {
                        var shpResult = objResult as int[];
                        intLookUpShape = Convert.ToInt32(shpResult[0]);
                        // The updated field index is handed back but is not read afterwards.
                        intLookupFieldIndex = LoadNeighbourPart2(strField, intLookupFieldIndex, intSHPSelectTF, intLookUpShape);
                    }
                    if (!intSHPSelectTF)
                    {
                        clsExtentsCheck objExtentsCheck = new clsExtentsCheck();
                        bool blnSuccess2 = objExtentsCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);

                        if (blnSuccess2)
                        {
                            intLookupFieldIndex = LoadNeighbourPart2(strField, intLookupFieldIndex, blnSuccess2, intLookUpShape);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the neighbour image with the tile of the given shape, but only while a main
        /// image is loaded. It returns the field index it looked up.
        /// </summary>
        private int LoadNeighbourPart2(string strLookupField, int intLookupFieldIndex, bool blnNeigbourSuccess, int intLookUpShape)
        {
            // A new image object is created on every call, before the old neighbour layer is
            // removed.
            _ImgNeigbour = new MapWinGIS.Image();
            MapWinGIS.Shape pShape = new Shape();
            pShape = _SHPfile.get_Shape(intLookUpShape);

            AAMapUtilities obj = new AAMapUtilities();
            intLookupFieldIndex = obj.getFieldIndex(strLookupField, _SHPfile.Filename);
            string strFileName = Path.GetFileNameWithoutExtension((String)_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));

            string strImage = "";
            strImage = getImageFileNameFromShapeFile(strFileName);

            // The old neighbour layer is removed even when no new one is loaded, for example when
            // no main image is present.
            RemoveNeighbourLayer();

            // A neighbour needs a main image; if none is loaded, the message is shown and nothing
            // opens.
            if (_blnImageLoaded)
            {
                if (blnNeigbourSuccess)
                {
                    try
                    {
                        if (_ImgNeigbour.Open(strImage, ImageType.USE_FILE_EXTENSION, true))
                        {
                            if (!(_ImgNeigbour.Height > 0 && _ImgNeigbour.Width > 0 && _ImgNeigbour.dX > 0 && _ImgNeigbour.dY > 0 && _ImgNeigbour.Height * _ImgNeigbour.dY < (1.2 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _ImgNeigbour.Width * _ImgNeigbour.dX < (1.2 * (pShape.Extents.xMax - pShape.Extents.xMin)) && _ImgNeigbour.Height * _ImgNeigbour.dY > (0.8 * (pShape.Extents.yMax - pShape.Extents.yMin)) && _ImgNeigbour.Width * _ImgNeigbour.dX > (0.8 * (pShape.Extents.xMax - pShape.Extents.xMin))))
                                throw new System.AccessViolationException();

                            // The neighbour layer keeps no key and is not reordered, so it stays
                            // where AddLayer put it.
                            _intImgNeighbourLayer = axMap1.AddLayer(_ImgNeigbour, true);
                            axMap1.Refresh();
                            _blnImgNeighbourLayer = true;
                        }
                    }
                    catch (Exception)
                    {
                        // On a failed size check the neighbour image is closed, its layer removed
                        // and the flag cleared, then the shape is highlighted.
                        _ImgNeigbour.Close();
                        if (_intImgNeighbourLayer > -1)
                            axMap1.RemoveLayer(_intImgNeighbourLayer);
                        axMap1.Refresh();
                        axMap1.MapCursor = tkCursor.crsrArrow;
                        _blnImgNeighbourLayer = false;

                        if ((strImage != null))
                        {
                            if (axMap1.get_ShapeFillColor(0, intLookUpShape) != System.Drawing.Color.Black)
                            {
                                string strFixIt = "Size / Orienation Differences Between Shape And Image Detected.";
                                MessageBox.Show(strFixIt, "Error");
                            }

                            HighlightCorruptImages(intLookUpShape);
                        }
                    }
                }
            }
            else {
                MessageBox.Show("There is no image present to enable the neighbour image view");
            }
            return intLookupFieldIndex;
        }
      #endregion

        #region "TRANSPARENCY IMAGE"

        /// <summary>
        /// Adds a shapefile as a layer keyed "TransparentLayer" and sets its fill transparency to
        /// zero. The ref parameter axMap1 hides the form field of the same name, so the map passed
        /// in is the one used.
        /// </summary>
        private void FillTransparency(string strShpFileName, ref AxMapWinGIS.AxMap axMap1)
        {
            int intLayerHandle = -1;
            float fltLayerTransparency = 0;


            // The file name is checked for existence before it is compared with the empty string.
            if (File.Exists(strShpFileName) && strShpFileName != "")
            {
                bool isLoadedShapeFile = _TransparentSHPfile.Open(strShpFileName);
                if (isLoadedShapeFile)
                {
                    _TransparentSHPfile.Key = "TransparentLayer";
                    _intTransparentShpLayerHandle = axMap1.AddLayer(_TransparentSHPfile, true);
                    axMap1.set_LayerKey(_intTransparentShpLayerHandle, "TransparentLayer");
                    // Converts the stored value to a layer handle in order to read the current
                    // fill transparency, scaled by 100.
                    intLayerHandle = axMap1.get_LayerHandle(_intTransparentShpLayerHandle);
                    fltLayerTransparency = axMap1.get_ShapeLayerFillTransparency(intLayerHandle) * 100;
                    // Zero fill transparency is set on the stored handle, whatever value was read
                    // before.
                    axMap1.set_ShapeLayerFillTransparency(_intTransparentShpLayerHandle, 0);
                }

            }
        }
        #endregion 
 
        #region "MISCELLANEOUS"
      
        /// <summary>
        /// After asking for confirmation, clears all survey points from the grid and the shared
        /// table, then redraws the circles.
        /// </summary>
        private void btnClearDataGrid_Click(object sender, EventArgs e)
        {
            makeFSRStopped();
            // These three grid handlers are detached so that clearing rows does not fire them.
            // They are attached again below on every path.
            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            dataGridView1.CellContentClick -= dataGridView1_CellContentClick;
            dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
            if (_globalDataTable.Rows.Count != 0)
            {
                // A hidden TopMost form is used as the owner so the Yes/No box shows in front; the
                // using block disposes of it after the answer.
                using (Form frmClearDataGrid = new Form
                {
                    TopMost = true
                })
                switch (MessageBox.Show(frmClearDataGrid, "Are you sure you want to clear all point in the Datagrid? ", "Clear Datagrid", MessageBoxButtons.YesNo))
                {
                    case DialogResult.Yes:
                        clearData();
                        // Clears the matching data held in staticCompleteDataTableWithPaths, so it
                        // stays in step with the grid.
                        staticCompleteDataTableWithPaths.SurveyClear();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;

            // Runs whatever the answer was, so the map redraws from the current data.
            drawCircles();

            axMap1.Focus();
        }

        /// <summary>
        /// Moves the grid selection to the previous row (index minus one) and runs the selection
        /// handler once for it.
        /// </summary>
        private void btnDownNavigateDGV_Click(object sender, EventArgs e)
        {
            makeFSRStopped();

            // Detached so that setting CurrentCell and Selected does not call the handler twice.
            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            if (_globalDataTable.Rows.Count != 0)
            {
                int intCurrIndex = dataGridView1.CurrentRow.Index;
                // On the first row the new index is -1, so the range check skips it and nothing
                // moves.
                int intNewIndex = intCurrIndex - 1;

                if (intNewIndex >= 0 && intNewIndex < dataGridView1.Rows.Count)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNewIndex].Cells[0];
                    dataGridView1.Rows[intNewIndex].Selected = true;
                    // The handler is called directly with null arguments to load the new row's
                    // point while its event is detached.
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                }
            }
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            // The selection handler may have added image layers, so they are moved back above the
            // base layer.
            moveAllImagesAboveShapefile();
            axMap1.Focus();
        }
      
        /// <summary>
        /// Same as the previous-row button, but moves to the next row.
        /// </summary>
        private void btnUpNavigateDGV_Click(object sender, EventArgs e)
        {
            makeFSRStopped();

            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
            if (_globalDataTable.Rows.Count != 0)
            {
                int intCurrIndex = dataGridView1.CurrentRow.Index;
                // On the last row the new index equals Rows.Count and is skipped.
                int intNewIndex = intCurrIndex + 1;
                if (intNewIndex >= 0 && intNewIndex < dataGridView1.Rows.Count)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[intNewIndex].Cells[0];
                    dataGridView1.Rows[intNewIndex].Selected = true;
                    dataGridView1_SelectionChanged(null, null);
                    dataGridView1.Refresh();
                }
            }
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            moveAllImagesAboveShapefile();
            axMap1.Focus();
        }
      
        #endregion
    }
}
