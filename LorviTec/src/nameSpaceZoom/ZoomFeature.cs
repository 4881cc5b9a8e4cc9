/*
 * Shows the raster tile for a map point. The point is looked up in a tile-index shapefile, the
 * lookup field of the hit shape names the image file, and the image is opened, checked against the
 * shape's size and added to the AxMap control. The calls share state through fields: getImageTile
 * stores the point and the shapefile, and GetImageTilePart2 stores the image's pixel counts, cell
 * sizes, origin and whether the file existed. ZoomToPointUsingTrackBar reads these fields later,
 * so ViewSpecificTile or ViewZoomTile must run first. The string[] overloads search several
 * folders and place the layer above the base layer, while the string overloads use one folder.
 */
using System;
using System.IO;
using AxMapWinGIS;
using MapWinGIS;
using LorviTec;


namespace nameSpaceZoom
{
    public class ZoomFeature
    {
        /// <summary>
        /// A zero-size box at the last point passed to getImageTile, which PointInImageCheck tests.
        /// </summary>
        private Extents _PointExtents = new Extents();
        /// <summary>
        /// These six fields hold the pixel counts, cell sizes and lower-left centre of the last
        /// image, filled by getImageDimensionsMapWin. They are reset to zero when a tile fails,
        /// which sends the trackbar zoom to its shape-based branch.
        /// </summary>
        private int _imageHeight = 0;
        private int _imageWidth = 0;
        private double _imgdx = 0;
        private double _imgdy = 0;
        private double _imgXLlCenter = 0;
        private double _imgYLlCenter = 0;
        private Extents _MaxExtents;
        private Extents _MinExtents;
        /// <summary>
        /// Order: height, width, dx, dy, then x and y of the lower-left cell centre, as built by
        /// ImageDetails.
        /// </summary>
        public double[] _dblImgDetails = new double[6];
        /// <summary>
        /// True only when the image file for the last looked-up shape existed, even if the image
        /// was then rejected; ZoomToPointUsingTrackBar branches on it.
        /// </summary>
        private bool blnShapeAccess = false;
        /// <summary>
        /// The shapefile of the last lookup, reused by the trackbar zoom.
        /// </summary>
        private Shapefile _ZoomShapefile = new Shapefile();
        
        /// <summary>
        /// Loads the tile under the point into IMG and onto the map. Once a shape has been found,
        /// IMG is non-null afterwards because GetImageTilePart2 replaces it first, so both bounding
        /// boxes are refreshed.
        /// </summary>
        public bool ViewSpecificTile(string strFieldID, string strImgType, string imgPath, double dblXcurrent, double dblYcurrent, MapWinGIS.Shapefile myWorldShape, ref AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, out int intLookUpShape)
        {
            bool blnImages = false;
            blnImages = getImageTile(strFieldID, strImgType, imgPath, dblXcurrent, dblYcurrent, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, out intLookUpShape);
            if (IMG != null)
            {
                _MaxExtents = MaximumExtents(myWorldShape, intLookUpShape);
                _MinExtents = MinimumExtents(dblXcurrent, dblYcurrent);
            }
            return blnImages;
        }

        /// <summary>
        /// Same as the overload above, but with a list of folders tried in order.
        /// </summary>
        public bool ViewSpecificTile(string strFieldID, string strImgType, string[] imgPath, double dblXcurrent, double dblYcurrent, MapWinGIS.Shapefile myWorldShape, ref AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, out int intLookUpShape)
        {
            bool blnImages = false;
            blnImages = getImageTile(strFieldID, strImgType, imgPath, dblXcurrent, dblYcurrent, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, out intLookUpShape);
            if (IMG != null)
            {
                _MaxExtents = MaximumExtents(myWorldShape, intLookUpShape);
                _MinExtents = MinimumExtents(dblXcurrent, dblYcurrent);
            }
            return blnImages;
        }

        /// <summary>
        /// Pads the shape's box by 5 % of its size on each side, so x from 1000 to 2000 becomes 950
        /// to 2050. An index of -1 returns a new Extents with no bounds set.
        /// </summary>
        private Extents MaximumExtents(Shapefile myWorldShape, int intLookUpShape)
        {
            double dblPadding = .05;

            Extents outMaxExtents = new Extents();
            Shape tempShape = new Shape();
            if (intLookUpShape > -1)
            {
                tempShape = myWorldShape.get_Shape(intLookUpShape);
                double dblLeft = tempShape.Extents.xMin - (dblPadding * (tempShape.Extents.xMax - tempShape.Extents.xMin));
                double dblBottom = tempShape.Extents.yMin - (dblPadding * (tempShape.Extents.yMax - tempShape.Extents.yMin));
                double dblRight = (tempShape.Extents.xMax) + (dblPadding * (tempShape.Extents.xMax - tempShape.Extents.xMin));
                double dblTop = (tempShape.Extents.yMax) + (dblPadding * (tempShape.Extents.yMax - tempShape.Extents.yMin));

                outMaxExtents.SetBounds(dblLeft, dblBottom, 0, dblRight, dblTop, 0);
            }
            
            return outMaxExtents;
        }

        private bool getImageTile(string strFieldID, string strImgType, string[] imgPath, double dblXcurrent, double dblYcurrent,
            Shapefile myWorldShape, AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, out int intLookUpShape)
        {
            bool blnSuccess = false;
            string LOOKUP_FIELD = strFieldID;
            int intLookupFieldIndex = -1;
            intLookUpShape = -1;
            
            // The point becomes a zero-size box, so SelectShapes with tolerance 0 and INTERSECTION
            // picks the shapes that touch it.
            _PointExtents.SetBounds(dblXcurrent, dblYcurrent, 0, dblXcurrent, dblYcurrent, 0);

            object _Array = new object();
            // Kept for the later trackbar zoom.
            _ZoomShapefile = myWorldShape;
            bool blnSelect = myWorldShape.SelectShapes(_PointExtents, .0, SelectMode.INTERSECTION, ref _Array);

            if (blnSelect)
            {
                int[] SelectedShapes = _Array as int[];
                // _Array comes back as an int[] of indices, and when shapes overlap at the point
                // the first one is used.
                intLookUpShape = System.Convert.ToInt32(SelectedShapes[0]);
                blnSuccess = GetImageTilePart2(strImgType, imgPath, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, LOOKUP_FIELD, ref intLookupFieldIndex, intLookUpShape);
            }

            if (!blnSelect)
            {
                clsExtentsCheck _extChk = new clsExtentsCheck();
                // If the selection finds nothing, clsExtentsCheck.ReCheckExtentsOfShape is tried
                // as a second lookup. If that also fails, the user is told and false is returned.
                bool blnRecheck = _extChk.ReCheckExtentsOfShape(myWorldShape, dblXcurrent, dblYcurrent, out intLookUpShape);

                if (blnRecheck)
                {
                    blnSuccess = GetImageTilePart2(strImgType, imgPath, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, LOOKUP_FIELD, ref intLookupFieldIndex, intLookUpShape);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("There is no Image Present.");
                }
            }

            return blnSuccess;
        }

        /// <summary>
        /// Same lookup as the overload above, handing a single folder to GetImageTilePart2.
        /// </summary>
        private bool getImageTile(string strFieldID, string strImgType, string imgPath, double dblXcurrent, double dblYcurrent,
    Shapefile myWorldShape, AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, out int intLookUpShape)
        {
            bool blnSuccess = false;
            string LOOKUP_FIELD = strFieldID;
            int intLookupFieldIndex = -1;
            intLookUpShape = -1;

            _PointExtents.SetBounds(dblXcurrent, dblYcurrent, 0, dblXcurrent, dblYcurrent, 0);

            object _Array = new object();
            _ZoomShapefile = myWorldShape;
            bool blnSelect = myWorldShape.SelectShapes(_PointExtents, .0, SelectMode.INTERSECTION, ref _Array);

            if (blnSelect)
            {
                int[] SelectedShapes = _Array as int[];
                intLookUpShape = System.Convert.ToInt32(SelectedShapes[0]);
                blnSuccess = GetImageTilePart2(strImgType, imgPath, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, LOOKUP_FIELD, ref intLookupFieldIndex, intLookUpShape);
            }

            if (!blnSelect)
            {
                clsExtentsCheck _extChk = new clsExtentsCheck();
                bool blnRecheck = _extChk.ReCheckExtentsOfShape(myWorldShape, dblXcurrent, dblYcurrent, out intLookUpShape);

                if (blnRecheck)
                {
                    blnSuccess = GetImageTilePart2(strImgType, imgPath, myWorldShape, axMap1, ref _intImgLayerHandle, ref IMG, LOOKUP_FIELD, ref intLookupFieldIndex, intLookUpShape);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("There is no Image Present.");
                }
            }

            return blnSuccess;
        }

        private bool GetImageTilePart2(string strImgType, string[] imgPath, Shapefile myWorldShape, AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, string strLookupField, ref int intLookupFieldIndex, int LookUpShape)
        {
            bool blnSuccess = false;
            string strImageName = "";
            // The old tile layer is removed first, so a failure below leaves no tile on the map.
            // IMG is replaced by a new object that the caller then holds.
            axMap1.RemoveLayer(_intImgLayerHandle);
            axMap1.Refresh();
            IMG = new ImageClass();

            AAMapUtilities _aa = new AAMapUtilities();
            // The image name is the shape's value in the lookup field with its extension dropped,
            // then strImgType appended, which must carry its own dot: cell "tile07.jpg" with
            // ".tif" looks for "tile07.tif".
            intLookupFieldIndex = _aa.getFieldIndex(strLookupField, myWorldShape.Filename);
            string strImageNameNoExt = Path.GetFileNameWithoutExtension((string)myWorldShape.get_CellValue(intLookupFieldIndex, LookUpShape));

            try
            {
                // Folders are tried in order and the first one holding the file wins. If none
                // does, strImageName stays "" and the method returns false with blnShapeAccess
                // false.
                for (int i = 0; i < imgPath.Length; i++)
                {
                    if (File.Exists(imgPath[i] + "\\" + strImageNameNoExt + strImgType))
                    {
                        strImageName = imgPath[i] + "\\" + strImageNameNoExt + strImgType;
                        break;
                    }
                }

                blnShapeAccess = false;
                if (File.Exists(strImageName))
                {
                    blnShapeAccess = true;

                    IMG.Open(strImageName, ImageType.USE_FILE_EXTENSION, true, null);

                    if (IMG != null)
                    {
                        MapWinGIS.Shape shpRef = new MapWinGIS.ShapeClass();
                        shpRef = myWorldShape.get_Shape(LookUpShape);
                        _dblImgDetails = ImageDetails(IMG, strImageName);

                        // The image's ground size (pixels times cell size) must lie strictly
                        // between 80 % and 120 % of the shape's extent on both axes, and zero or
                        // negative metrics are rejected. A shape 1000 units wide with 2000 pixels
                        // at dx 0.5 gives 1000 and passes, while at dx 0.6 it gives 1200 and is
                        // rejected. The AccessViolationException thrown here is caught below and
                        // routed to the tile-highlighting path instead of a plain error box.
                        if (_imageHeight <= 0 || _imageWidth <= 0 || _imgdx <= 0 || _imgdy <= 0
                            || _imageHeight * _imgdy >= 1.2 * (shpRef.Extents.yMax - shpRef.Extents.yMin) 
                            || _imageWidth * _imgdx >= 1.2 * (shpRef.Extents.xMax - shpRef.Extents.xMin) 
                            || _imageHeight * _imgdy <= .8 * (shpRef.Extents.yMax - shpRef.Extents.yMin) 
                            || _imageWidth * _imgdx <= .8 * (shpRef.Extents.xMax - shpRef.Extents.xMin))
                            throw new System.AccessViolationException();

                        // A tile that fits but does not contain the point is opened but not added,
                        // and false is returned.
                        bool blnPtinImage = PointInImageCheck(IMG);

                        if (blnPtinImage)
                        {
                            _intImgLayerHandle = axMap1.AddLayer(IMG, true);
                            // The IMAGE key tags the tile layer, and the move then puts it just
                            // above the layer keyed BASELAYER.
                            axMap1.set_LayerKey(_intImgLayerHandle, "IMAGE");
                            moveImageAboveShapefile(axMap1.get_LayerPosition(_intImgLayerHandle), axMap1);
                            blnSuccess = true;
                        }
                        else
                        {
                            //Do nothing  issue is with Identify Function
                        }
                    }
                }

                return blnSuccess;
            }
            catch (Exception ex)  //File Access Error
            {
                // Metrics are cleared so later zooms don't use sizes from a rejected or unreadable
                // image.
                _imageHeight = 0;
                _imageWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;

                IMG.Close();
                axMap1.Refresh();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

                // Other exceptions, such as a failed open, show their own message.
                if (!(ex is System.AccessViolationException))
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
                }
                else if (strImageName != null)
                {
                    // The size warning is skipped when shape LookUpShape already has a black fill
                    // in layer 0, and the tile is then marked through HighlightCorruptImages.
                    if (axMap1.get_ShapeFillColor(0, LookUpShape) != System.Drawing.Color.Black)
                    {
                        string msg = "Size / Orienation Differences Between Shape And Image Detected.";
                        System.Windows.Forms.MessageBox.Show(msg, "Error");
                    }

                    HighlightCorruptImages(LookUpShape, ref axMap1);
                }

                return blnSuccess;
            }
        }

        /// <summary>
        /// Finds the first layer keyed BASELAYER in any case and moves the given layer to the
        /// position after it, so a base layer at 0 puts the image at 1. With no such layer nothing
        /// moves.
        /// </summary>
        public void moveImageAboveShapefile(int intInputLayerPos, AxMap axMap1)
        {
            for (int i = 0; i < axMap1.NumLayers; i++)
            {
                string strKey = axMap1.get_LayerKey(axMap1.get_LayerHandle(i));
                if (strKey.ToUpper() == "BASELAYER")
                {
                    int intNewPosition = i + 1;
                    axMap1.MoveLayer(intInputLayerPos, intNewPosition);
                    break;
                }
            }
        }

        /// <summary>
        /// Single-folder form of the method above: the path is built directly, and a successful
        /// tile is added without the IMAGE key or the move above BASELAYER.
        /// </summary>
        private bool GetImageTilePart2(string strImgType, string imgPath, Shapefile myWorldShape, AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image IMG, string strLookupField, ref int intLookupFieldIndex, int LookUpShape)
        {
            bool blnSuccess = false;
            string strImageName = "";
            axMap1.RemoveLayer(_intImgLayerHandle);
            axMap1.Refresh();
            IMG = new ImageClass();

            AAMapUtilities _aa = new AAMapUtilities();
            intLookupFieldIndex = _aa.getFieldIndex(strLookupField, myWorldShape.Filename);
            string strImageNameNoExt = Path.GetFileNameWithoutExtension((string)myWorldShape.get_CellValue(intLookupFieldIndex, LookUpShape));

            try
            {
                strImageName = imgPath + "\\" + strImageNameNoExt + strImgType;

                blnShapeAccess = false;
                if (File.Exists(strImageName))
                {
                    blnShapeAccess = true;
                    
                    IMG.Open(strImageName, ImageType.USE_FILE_EXTENSION, true, null);
                  

                    if (IMG != null)
                    {
                        MapWinGIS.Shape shpRef = new MapWinGIS.ShapeClass();
                        shpRef = myWorldShape.get_Shape(LookUpShape);
                        _dblImgDetails = ImageDetails(IMG, strImageName);

                        if (_imageHeight <= 0 || _imageWidth <= 0 || _imgdx <= 0 || _imgdy <= 0
                            || _imageHeight * _imgdy >= 1.2 * (shpRef.Extents.yMax - shpRef.Extents.yMin)
                            || _imageWidth * _imgdx >= 1.2 * (shpRef.Extents.xMax - shpRef.Extents.xMin)
                            || _imageHeight * _imgdy <= .8 * (shpRef.Extents.yMax - shpRef.Extents.yMin)
                            || _imageWidth * _imgdx <= .8 * (shpRef.Extents.xMax - shpRef.Extents.xMin))
                            throw new System.AccessViolationException();

                        bool blnPtinImage = PointInImageCheck(IMG);

                        if (blnPtinImage)
                        {
                            _intImgLayerHandle = axMap1.AddLayer(IMG, true);
                            blnSuccess = true;
                        }
                        else
                        {
                            //Do nothing  issue is with Identify Function
                        }
                    }
                }

                return blnSuccess;
            }
            catch (Exception ex)  //File Access Error
            {
                _imageHeight = 0;
                _imageWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;

                IMG.Close();
                axMap1.Refresh();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

                if (!(ex is System.AccessViolationException))
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
                }
                else if (strImageName != null)
                {
                    if (axMap1.get_ShapeFillColor(0, LookUpShape) != System.Drawing.Color.Black)
                    {
                        string msg = "Size / Orienation Differences Between Shape And Image Detected.";
                        System.Windows.Forms.MessageBox.Show(msg, "Error");
                    }

                    HighlightCorruptImages(LookUpShape, ref axMap1);
                }

                return blnSuccess;
            }
        }

        private void HighlightCorruptImages(int intShapeCorruptImage, ref AxMap axMap1)
        {
            AAMapUtilities _aa = new AAMapUtilities();
            int intDummyShape = 0; //Used to Place Shape Outside of Project Area
            _aa.LoadCorruptImagesColors(intShapeCorruptImage, ref axMap1, ref intDummyShape);
        }

        /// <summary>
        /// Edges count as inside. The point tested is the box stored by the latest getImageTile.
        /// </summary>
        private bool PointInImageCheck(MapWinGIS.Image IMG)
        {
            bool blnSuccess = false;
            clsExtentsCheck _extChk = new clsExtentsCheck();
            Extents _imgExtents = new Extents();

            _imgExtents = _extChk.singleImageExtentsCheck(IMG);

            if (_imgExtents.xMin <= _PointExtents.xMin && _PointExtents.xMax <= _imgExtents.xMax )
            {
                if ( _imgExtents.yMin <= _PointExtents.yMin && _PointExtents.yMax <= _imgExtents.yMax)
                {
                    blnSuccess = true;
                }
            }

            return blnSuccess;
        }
           
        /// <summary>
        /// Reads only the pixel counts, through GDAL rather than MapWinGIS, and leaves the cell
        /// sizes and origin as they were.
        /// </summary>
        private void imgHeightWidthUsingGDAL(string strFile)
        {
            nameSpaceProjection.DataAbstraction IMG = new nameSpaceProjection.DataAbstraction(strFile, OSGeo.GDAL.Access.GA_ReadOnly);
             _imageHeight = (int)IMG.Img_Height;
             _imageWidth = (int)IMG.Img_Width;
        }

        /// <summary>
        /// Loads the tile and zooms to it. If no tile layer resulted, the shape under the point is
        /// looked up again and the map zooms to that shape instead, which also overwrites
        /// intLookUpShape.
        /// </summary>
        public bool ViewZoomTile(string strFieldID, string strImgType, string[] imgPath, double dblXcurrent, double dblYcurrent,
             Shapefile myWorldShape, ref AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image _IMG, out int intLookUpShape)
        {
            intLookUpShape = -1;
            bool blnSuccess = getImageTile(strFieldID, strImgType, imgPath, dblXcurrent, dblYcurrent, myWorldShape, axMap1, ref _intImgLayerHandle, ref _IMG, out intLookUpShape);
            
            if (_intImgLayerHandle != -1 & blnSuccess)
            {
                axMap1.ZoomToLayer(_intImgLayerHandle);
            }
            else
            {
                clsExtentsCheck _extChk = new clsExtentsCheck();
                bool blnRecheck = _extChk.ReCheckExtentsOfShape(myWorldShape, dblXcurrent, dblYcurrent, out intLookUpShape);
                if (blnRecheck)
                {
                    axMap1.ZoomToShape(0, intLookUpShape);
                }

            }
            return blnSuccess;
        }

        /// <summary>
        /// Single-folder form of the ViewZoomTile above.
        /// </summary>
        public bool ViewZoomTile(string strFieldID, string strImgType, string imgPath, double dblXcurrent, double dblYcurrent,
               Shapefile myWorldShape, ref AxMap axMap1, ref int _intImgLayerHandle, ref MapWinGIS.Image _IMG, out int intLookUpShape)
        {
            intLookUpShape = -1;
            bool blnSuccess = getImageTile(strFieldID, strImgType, imgPath, dblXcurrent, dblYcurrent, myWorldShape, axMap1, ref _intImgLayerHandle, ref _IMG, out intLookUpShape);
            
            if (_intImgLayerHandle != -1 & blnSuccess)
            {
                axMap1.ZoomToLayer(_intImgLayerHandle);
            }
            else
            {
                clsExtentsCheck _extChk = new clsExtentsCheck();
                bool blnRecheck = _extChk.ReCheckExtentsOfShape(myWorldShape, dblXcurrent, dblYcurrent, out intLookUpShape);
                if (blnRecheck)
                {
                    axMap1.ZoomToShape(0, intLookUpShape);
                }

            }
            return blnSuccess;
        }

        /// <summary>
        /// Sets the map view around the point, with the slider controlling how much of the tile
        /// shows: 0 gives the widest window and 500 leaves only the intMinPixels margin. Returns
        /// true only when an image file existed and the stored pixel counts give a positive window
        /// size.
        /// </summary>
        public bool ZoomToPointUsingTrackBar(double dblXcurrent, double dblYcurrent, ref AxMap axMap1, int SlideBarValue, int intMinPixels)
        {
            bool blnSuccess = false;

            if (blnShapeAccess)
            {
                Extents _ext = new Extents();
                _MinExtents = MinimumExtents(dblXcurrent, dblYcurrent);
                double dblZoomSlideHeight, dblZoomSlideWidth;
                HeightWidthReassigned(out dblZoomSlideWidth, out dblZoomSlideHeight);

                if (dblZoomSlideWidth > 0 && dblZoomSlideHeight > 0)
                {

                    // Below 10, intMinPixels is ignored and the fixed box from MinimumExtents is
                    // used.
                    if (intMinPixels < 10)
                    {
                        _ext = MinimumExtents(dblXcurrent, dblYcurrent);
                    }
                    else
                    {
                        // Half-width = dx × (slide width / 2) × (500 − slider) / 500 + dx ×
                        // intMinPixels. With dx 0.5, slide width 4000, slider 250 and margin 20,
                        // that is 0.5 × 2000 × 0.5 + 10 = 510, so the window spans x ± 510.
                        double dblXmin = dblXcurrent - _imgdx * (dblZoomSlideWidth / 2) * (500 - SlideBarValue) / 500 - _imgdx * intMinPixels;
                        double dblYmin = dblYcurrent - _imgdy * (dblZoomSlideHeight / 2) * (500 - SlideBarValue) / 500 - _imgdy * intMinPixels;
                        double dblXmax = dblXcurrent + _imgdx * (dblZoomSlideWidth / 2) * (500 - SlideBarValue) / 500 + _imgdx * intMinPixels;
                        double dblYmax = dblYcurrent + _imgdy * (dblZoomSlideHeight / 2) * (500 - SlideBarValue) / 500 + _imgdy * intMinPixels;

                        _ext.SetBounds(dblXmin, dblYmin, 0, dblXmax, dblYmax, 0);
                    }

                    blnSuccess = true;
                }
                else  // it uses shape extents if image details are unavailable
                {
                    // Here the window comes from the shape's own size, and intMinPixels is added
                    // in map units rather than scaled by a cell size.
                    if (intMinPixels < 10)
                    {
                        _ext = MinimumExtents(dblXcurrent, dblYcurrent);
                    }
                    else
                    {
                        int intLookUpShape = -1;
                        clsExtentsCheck _extChk = new clsExtentsCheck();
                        bool blnRecheck = _extChk.ReCheckExtentsOfShape(_ZoomShapefile, dblXcurrent, dblYcurrent, out intLookUpShape);

                        if (blnRecheck)
                        {
                            MapWinGIS.Shape shpRef = new MapWinGIS.ShapeClass();
                            shpRef = _ZoomShapefile.get_Shape(intLookUpShape);

                            // A shape 1000 units wide with slider 0 and margin 20 gives x ± 520.
                            double dblXmin = dblXcurrent - ((shpRef.Extents.xMax - shpRef.Extents.xMin) / 2) * (500 - SlideBarValue) / 500 - intMinPixels;
                            double dblYmin = dblYcurrent - ((shpRef.Extents.yMax - shpRef.Extents.yMin) / 2) * (500 - SlideBarValue) / 500 - intMinPixels;
                            double dblXmax = dblXcurrent + ((shpRef.Extents.xMax - shpRef.Extents.xMin) / 2) * (500 - SlideBarValue) / 500 + intMinPixels;
                            double dblYmax = dblYcurrent + ((shpRef.Extents.yMax - shpRef.Extents.yMin) / 2) * (500 - SlideBarValue) / 500 + intMinPixels;

                            _ext.SetBounds(dblXmin, dblYmin, 0, dblXmax, dblYmax, 0);
                        }
                    }
                }

                axMap1.Extents = _ext;

            }
            else
            {
                // With no image file for the last lookup, the map zooms to the shape under the
                // point and tells the user, and false is returned.
                int intLookUpShape = -1;
                clsExtentsCheck _extChk = new clsExtentsCheck();
                bool blnRecheck = _extChk.ReCheckExtentsOfShape(_ZoomShapefile, dblXcurrent, dblYcurrent, out intLookUpShape);
                if (blnRecheck)
                {
                    axMap1.ZoomToShape(0, intLookUpShape);
                    System.Windows.Forms.MessageBox.Show("There is no tile image for the point selected.");
                }
            }

            return blnSuccess;
        }

        /// <summary>
        /// Width receives the image height and height receives the width. Above 10000 pixels of
        /// height, height is set to 10000 and width to imageWidth × 10000 / imageHeight in integer
        /// arithmetic, so 20000 high by 8000 wide gives 10000 and 4000.
        /// </summary>
        private void HeightWidthReassigned(out double dblZoomSlideWidth, out double dblZoomSlideHeight)
        {
            dblZoomSlideWidth = _imageHeight;  //it is [height] instead of [width] for a reason - shoulbe be upgraded
            dblZoomSlideHeight = _imageWidth;
            if (_imageHeight > 10000)
            {
                dblZoomSlideHeight = 10000;
                dblZoomSlideWidth = _imageWidth * 10000 / _imageHeight;
            }
        }

        /// <summary>
        /// Pads the image's ground box by 5 % per side from its lower-left centre: origin 0, dx 2
        /// and width 100 give 200 units, so left is -10 and right 210.
        /// </summary>
        private Extents MaximumExtents(ref MapWinGIS.Image _IMG)
        {
            double dblPadding = .05;

            Extents outMaxExtents = new Extents();

            if (_IMG != null)
            {
                double dblLeft = _IMG.XllCenter - (dblPadding * (_imgdx * _imageWidth));
                double dblBottom = _IMG.YllCenter - (dblPadding * (_imgdx * _imageHeight));
                double dblRight = (_IMG.XllCenter + _imgdx * _imageWidth) + (dblPadding * (_imgdx * _imageWidth));
                double dblTop = (_IMG.YllCenter + _imgdy * _imageHeight) + (dblPadding * (_imgdx * _imageHeight));

                outMaxExtents.SetBounds(dblLeft, dblBottom, 0, dblRight, dblTop, 0);
            }

            return outMaxExtents;
        }

        private Extents MinimumExtents(double dblXcurrent, double dblYcurrent)
        {
            // Point (500, 300) gives the box 490 to 510 by 290 to 310, in map units.
            int dblBorder = 10; // 10 Meters - or whatever is inputed
            Extents outMinExtents = new Extents();

            double dblLeft = dblXcurrent - dblBorder;
            double dblBottom = dblYcurrent - dblBorder;
            double dblRight = dblXcurrent + dblBorder;
            double dblTop = dblYcurrent + dblBorder;

            outMinExtents.SetBounds(dblLeft, dblBottom, 0, dblRight, dblTop, 0);

            return outMinExtents;
        }

        /// <summary>
        /// Refreshes the metric fields from the image, then returns them in _dblImgDetails order. A
        /// null image returns six zeros and leaves the fields unchanged.
        /// </summary>
        public double[] ImageDetails(MapWinGIS.Image _IMAGE, string strFile)
        {
            SingleImageDimensions(_IMAGE, strFile);

            double[] dblImageDetails = new double[6];

            if (_IMAGE != null)
            {
                dblImageDetails[0] = _imageHeight;
                dblImageDetails[1] = _imageWidth;
                dblImageDetails[2] = _imgdx;
                dblImageDetails[3] = _imgdy;
                dblImageDetails[4] = _imgXLlCenter;
                dblImageDetails[5] = _imgYLlCenter;
            }


            return dblImageDetails;
        }

        /// <summary>
        /// Same window formula as the image branch of ZoomToPointUsingTrackBar, without its checks.
        /// With zero metrics and intMinPixels of 10 or more, the window collapses to the point
        /// itself.
        /// </summary>
        public void SingleImageZoomToPointUsingTrackBar(double dblXcurrent, double dblYcurrent, ref AxMap axMap1, int SlideBarValue, int intMinPixels)
        {
            Extents _ext = new Extents();
            _MinExtents = MinimumExtents(dblXcurrent, dblYcurrent);
            double dblZoomSlideHeight, dblZoomSlideWidth;
            HeightWidthReassigned(out dblZoomSlideWidth, out dblZoomSlideHeight);

            if (intMinPixels < 10)
            {
                _ext = MinimumExtents(dblXcurrent, dblYcurrent);
            }
            else
            {
                double dblXmin = dblXcurrent - _imgdx * (dblZoomSlideWidth / 2) * (500 - SlideBarValue) / 500 - _imgdx * intMinPixels;
                double dblYmin = dblYcurrent - _imgdy * (dblZoomSlideHeight / 2) * (500 - SlideBarValue) / 500 - _imgdy * intMinPixels;
                double dblXmax = dblXcurrent + _imgdx * (dblZoomSlideWidth / 2) * (500 - SlideBarValue) / 500 + _imgdx * intMinPixels;
                double dblYmax = dblYcurrent + _imgdy * (dblZoomSlideHeight / 2) * (500 - SlideBarValue) / 500 + _imgdy * intMinPixels;

                _ext.SetBounds(dblXmin, dblYmin, 0, dblXmax, dblYmax, 0);
            }
            axMap1.Extents = _ext;
        }

        public void SingleImageDimensions(MapWinGIS.Image _IMAGE, string strFile)
        {
            if (_IMAGE != null)
            {
                // A null image leaves the stored metrics from the previous tile in place.
                getImageDimensionsMapWin(_IMAGE, ref _imageHeight, ref _imageWidth, ref _imgdx, ref _imgdy, ref _imgXLlCenter, ref _imgYLlCenter);
            }
        }

        private void getImageDimensionsMapWin(MapWinGIS.Image InputImage, ref int intImageHeight, ref int intImageWidth, ref double dblDx, ref double dblDy, ref double dblXLlCenter, ref double dblYLlCenter)
        {
            intImageHeight = InputImage.Height;
            intImageWidth = InputImage.Width;
            // dX and dY are the cell sizes in map units that the size check and the zoom windows
            // multiply by pixel counts.
            dblDx = InputImage.dX;
            dblDy = InputImage.dY;
            dblXLlCenter = InputImage.XllCenter;
            dblYLlCenter = InputImage.YllCenter;
        }

        /// <summary>
        /// Returns true only when the current view lies entirely inside the box of the shape under
        /// the point, edges included, and false when the point is outside every shape. The local
        /// _PointExtents hides the field, so the point stored for PointInImageCheck is left
        /// untouched.
        /// </summary>
        public bool checkLoadSingleOR3x3(double projX, double projY, string strField, Shapefile SHPfile, Extents currExtents)
        {
            bool blnLoad = false;
            bool blnSelect = false;
            string LOOKUP_FIELD = strField;
            Extents _PointExtents = new Extents();
            _PointExtents.SetBounds(projX, projY, 0, projX, projY, 0);
            object _Array = new object();
            blnSelect = SHPfile.SelectShapes(_PointExtents, .0, SelectMode.INTERSECTION, ref _Array);
            int intLookUpShape = -1;

            if (blnSelect)
            {
                int[] SelectedShapes = _Array as int[];
                intLookUpShape = System.Convert.ToInt32(SelectedShapes[0]);
                MapWinGIS.Shape shpShape = SHPfile.get_Shape(intLookUpShape);
                MapWinGIS.Extents ext = shpShape.Extents;

                if ((currExtents.xMax > ext.xMax) || (currExtents.yMax > ext.yMax) || (currExtents.xMin < ext.xMin) || (currExtents.yMin < ext.yMin))
                {
                    blnLoad = false;
                }
                else
                {
                    blnLoad = true;
                }

            }

            return blnLoad;
        }

    }

}
