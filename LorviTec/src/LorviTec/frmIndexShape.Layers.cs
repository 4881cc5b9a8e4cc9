/*
 * Manages the map's layers on the main form. Menu handlers open polygon, polyline and point
 * shapefiles as overlay layers after checking their geometry type, and remove them again; menu
 * items are switched so that each overlay type can be loaded only once at a time. Image loading
 * reads a file name from an attribute field of the index shapefile (_SHPfile) and looks for that
 * file in the image folders. An image is accepted only if its ground size is within 80–120% of the
 * shape's extents, and it is then added as an "IMAGE" layer just above the layer keyed
 * "BASELAYER". State is shared through form fields: layer handles where -1 means none, loaded
 * flags, the current image metrics, and the transparent overlay shapefile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using MapWinGIS;
using System.Data.SqlClient;
using System.Resources;
using AxMapWinGIS;
using LorviTec.Forms;
using System.Security.AccessControl;

namespace LorviTec
{
    public partial class frmIndexShape : Form, ICallback
    {
        /// <summary>
        /// Opens the polygon overlay. It needs the index shapefile layer to exist
        /// (_intShpLayerHandle &gt; -1) and no polygon overlay to be loaded yet; otherwise the
        /// click does nothing. The type check opens and closes the file once before the real open.
        /// When the type is rejected, the method returns after that check has already shown its own
        /// message.
        /// </summary>
        private void openPolygonStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPolygonLoaded == false)
                {
                    clsFileHandler filehandler = new clsFileHandler();
                    // A null name from the dialog is treated as nothing to open, and the handler
                    // ends quietly.
                    string strShpFileName = filehandler.shpFileDialog();
                    if (strShpFileName != null)
                    {
                        bool blnFileTypeAccepted = CheckPolygonShapefileType(strShpFileName);
                        if (!blnFileTypeAccepted) return;
                        _ShpPolygonFile = new MapWinGIS.Shapefile();
                        // File.Exists is evaluated first, so Open runs only on a path that exists.
                        // If either check fails, the message below is shown and the flags and menu
                        // items are left as they were.
                        if (System.IO.File.Exists(strShpFileName) && _ShpPolygonFile.Open(strShpFileName, null) == true)
                        {
                            // Adding the SHP file layer
                            _intShpPolygonLayerHandle = m_axmap.AddLayer(_ShpPolygonFile, true);
                            // Turns on mouse-move and mouse-up events from the map control now
                            // that the overlay is shown.
                            m_axmap.SendMouseMove = true;
                            m_axmap.SendMouseUp = true;
                            _blnShpPolygonLoaded = true;
                            // The menu state mirrors _blnShpPolygonLoaded: open is disabled while
                            // remove and properties are enabled. removePolygonLayerShapefile
                            // reverses all three.
                            openPolygonStripMenuItem.Enabled = false;
                            removePolygonStripMenuItem.Enabled = true;
                            propertiesPolygonStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strShpFileName + "\n couldn't be loaded");
                        }
                    }
                }

            }
            catch (Exception r22)
            {
                // Any exception from the dialog, the type check or adding the layer ends up here.
                // The loaded flag is set only after the layer is added, so a failure leaves the
                // overlay counted as not loaded.
                System.Windows.Forms.MessageBox.Show(r22.Message);
            }
        }

        /// <summary>
        /// Undoes openPolygonStripMenuItem_Click. It removes the layer by its stored handle, closes
        /// the file, resets the handle and the flag, and restores the menu items. When no polygon
        /// overlay is loaded it does nothing, so a second call has no effect.
        /// </summary>
        private void removePolygonLayerShapefile()
        {
            // We first check if we have any shape file loaded
            if (_intShpPolygonLayerHandle > -1 && _blnShpPolygonLoaded == true)
            {
                m_axmap.RemoveLayer(_intShpPolygonLayerHandle);
                _ShpPolygonFile.Close();
                _blnShpPolygonLoaded = false;
                // -1 is the "no layer" value that both the open guard and this guard test.
                _intShpPolygonLayerHandle = -1;
                openPolygonStripMenuItem.Enabled = true;
                removePolygonStripMenuItem.Enabled = false;
                propertiesPolygonStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Interaction mode flags; LoadDraggedImages sets all four back to false after a drag-load.
        /// </summary>
        private bool _blnArrowModeOn = false;
        private bool _blnDrawCircle = false;
        private bool _blnMovePoint = false;
        private bool _blnHighlightSquareBlue = false;

        /// <summary>
        /// Puts the map back in the mode it starts in: no cursor tool and the default map cursor.
        /// </summary>
        private void InitializeMode()
        {
            m_axmap.CursorMode = tkCursorMode.cmNone;
            m_axmap.MapCursor = tkCursor.crsrMapDefault;
        }

        /// <summary>
        /// Finishes a drag-load. It removes every layer whose key is not BASELAYER, ANCILLARY or
        /// BOUNDARYLAYER, loads the images for the current multiple selection, and then resets the
        /// mode flags, the cursor mode and the map events. The layer count is read once, before
        /// anything is removed.
        /// </summary>
        public void LoadDraggedImages()
        {
            // Clear any image stuff
            int intNumLayers = m_axmap.NumLayers;
            // The inner sweep is repeated as many times as there were layers at the start.
            // Removing a layer changes which index refers to which layer, so repeated sweeps let
            // later passes reach layers that an earlier sweep passed over.
            for (int j = 0; j < intNumLayers; j++)
            {
                for (int i = 0; i < intNumLayers; i++)
                {
                    // Indices with no object are skipped, so later passes do not act on slots that
                    // are already empty.
                    if (m_axmap.get_GetObject(i) != null)
                    {
                        string strLayerKey;
                        strLayerKey = m_axmap.get_LayerKey(i);

                        // The keys are upper-cased before comparing, so "BaseLayer" survives as
                        // well as "BASELAYER". Layers keyed "IMAGE" and "TransparentLayer", which
                        // this file adds, do not match and are removed.
                        if (strLayerKey.ToUpper() != "BASELAYER" && strLayerKey.ToUpper() != "ANCILLARY" && strLayerKey.ToUpper() != "BOUNDARYLAYER")
                        {
                            m_axmap.RemoveLayer(i);
                        }
                    }


                }

            }


            // The images for the selection are loaded before changeToModeClear runs;
            // multipleImageVizHandler clears the selection itself.
            multipleImageVizHandler();
            changeToModeClear();

            _blnArrowModeOn = false;
            InitializeMode();
            m_axmap.SendMouseUp = true;
            // Re-enables the select-box-final event, which drives axMap1_SelectBoxFinal for the
            // next drag.
            m_axmap.SendSelectBoxFinal = true;
            _blnDrawCircle = false;
            _blnMovePoint = false;
            _blnHighlightSquareBlue = false;
        }

        /// <summary>
        /// Removes every layer keyed TransparentLayer (in any letter case), closing the shared
        /// _TransparentSHPfile before the layer goes, so that FillTransparency can open it again
        /// later.
        /// </summary>
        private void RemoveTransparentLayer()
        {
            for (int i = 0; i < m_axmap.NumLayers; i++)
            {
                string strLayerKey = m_axmap.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "TRANSPARENTLAYER")
                {
                    _TransparentSHPfile.Close();
                    m_axmap.RemoveLayer(i);
                }
            }
        }

        /// <summary>
        /// Hands the current multiple selection, as shapefile shape indices, to loadDragImages. The
        /// selection is cleared afterwards whether or not anything was selected, so the next drag
        /// starts empty; a null list skips loading.
        /// </summary>
        private void multipleImageVizHandler()
        {
            // Get the selected shapes from the map - returns the actual shapefile indices of selected shape.
            List<int> selectedShapes = clsSelectionMultiple.GetSelectedShapes(0);
            utils aavutils = new utils();
            AAMapUtilities maputils = new AAMapUtilities();
            if (selectedShapes != null)
            {
                loadDragImages(selectedShapes);
            }
            else
            {

            }

            clsSelectionMultiple.ClearSelectedShapes();
        }

        /// <summary>
        /// Loads one image per selected shape and then adds the transparent overlay. For each index
        /// it reads the field _strFieldID, strips the directory and extension, resolves the image
        /// path and hands it to Load3x3SingleImage. It returns true unless an exception escapes; if
        /// the field is not found (index below 0), nothing loads and it still returns true. On
        /// failure the shared image metrics are zeroed and the shape may be highlighted as corrupt.
        /// </summary>
        private bool loadDragImages(List<int> selectedShapes)
        {
            int intShape = -1;
            int layer_index = -1;
            string strFileName = null;
            try
            {
                AAMapUtilities utils = new AAMapUtilities();
                int intIndexLocationFieldToPopulate = utils.getFieldIndex(_strFieldID, _SHPfile.Filename);
                int intLocationID = -1;

                if (intIndexLocationFieldToPopulate >= 0)
                {
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        // Each selected value is a shape index, so it serves both as the attribute
                        // row for get_CellValue and as the shape to load.
                        intLocationID = Convert.ToInt32(selectedShapes[i]);
                        intShape = intLocationID;

                        // Example: a cell value of "scans\\T12.tif" becomes "T12". A cell that is
                        // not a string makes the cast throw, which is handled by the catch below.
                        string imgFileName1 = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intIndexLocationFieldToPopulate, intLocationID));

                        strFileName = getImageFileNameFromShapeFile(imgFileName1);

                        // Load3x3SingleImage catches its own exceptions, so one bad image does not
                        // stop the rest of the loop.
                        Load3x3SingleImage(strFileName, intLocationID);
                    }

                    // The transparent overlay is added only after every image has been added and
                    // moved into place.
                    FillTransparency(_SHPfile.Filename, ref m_axmap);
                }

                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                return true;
            }
            catch (Exception err)
            {
                // Zeroes the image metrics that getImageDetails fills, so sizes from a failed
                // image are not reused later.
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;
                _IMG.Close();
                if (layer_index > -1) m_axmap.RemoveLayer(layer_index);
                m_axmap.Refresh();
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                if (strFileName != null) // if the problem is actually due to an image file
                {
                    // The size and orientation message is shown only when the shape's fill colour
                    // on layer 0 is not black. Black-filled shapes are still highlighted below,
                    // but without the message.
                    if (m_axmap.get_ShapeFillColor(0, intShape) != Color.Black) // if not a normal point / shape
                    {
                        string strError = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strError, "Error");
                    }
                    HighlightCorruptImages(intShape);
                }
                return false;
            }
        }
        /// <summary>
        /// Opens the index shapefile a second time into _TransparentSHPfile, adds it as a layer
        /// keyed "TransparentLayer" and sets its fill transparency to 0. It then marks shapes whose
        /// images are missing. An empty or nonexistent path skips the layer, but
        /// HighlightImagesDontExist runs in every case.
        /// </summary>
        private void FillTransparency(string strShpFileName, ref AxMapWinGIS.AxMap axMap1)
        {
            //Add Transparency layer for images that don't exist.
            int layer_index = -1;

            float dblTransparent = 0;
            if (File.Exists(strShpFileName) && strShpFileName != "")
            {
                bool blnFileOpen = _TransparentSHPfile.Open(strShpFileName, null);
                if (blnFileOpen == true) // If the file is valid and opens in the Map object
                {
                    // Add the Shp file on top of the image.
                    _intTransparentShpLayerHandle = axMap1.AddLayer(_TransparentSHPfile, true);

                    // The key set here is the one RemoveTransparentLayer searches for when it
                    // removes this layer.
                    axMap1.set_LayerKey(_intTransparentShpLayerHandle, "TransparentLayer");
                    layer_index = axMap1.get_LayerHandle(_intTransparentShpLayerHandle);
                    dblTransparent = (axMap1.get_ShapeLayerFillTransparency(layer_index)) * 100;
                    // MapWinGIS uses a 0-to-1 fill transparency where 0 is fully transparent, so
                    // the images below show through and only the shape outlines are drawn.
                    axMap1.set_ShapeLayerFillTransparency(_intTransparentShpLayerHandle, 0);
                }
            }
            HighlightImagesDontExist();
        }

        /// <summary>
        /// Moves the layer at position intInputLayerPos to the position just above the first layer
        /// keyed BASELAYER, scanning positions from the bottom. If no BASELAYER exists, nothing
        /// moves. Example: with BASELAYER at position 0 and a new image at position 3, the call is
        /// MoveLayer(3, 1).
        /// </summary>
        public void moveImageAboveShapefile(int intInputLayerPos)
        {

            for (int i = 0; i < m_axmap.NumLayers; i++)
            {
                // The position is converted to a handle first, because get_LayerKey takes a
                // handle.
                string strLayerKey = m_axmap.get_LayerKey(m_axmap.get_LayerHandle(i));
                if (strLayerKey.ToUpper() == "BASELAYER")
                {
                    int new_position;
                    new_position = i + 1;
                    m_axmap.MoveLayer(intInputLayerPos, new_position);

                    break;
                }
            }
        }

        /// <summary>
        /// Returns the same constant every time, whatever layers the map holds.
        /// </summary>
        private int getTransparentLayerHandle()
        {
            return 2;
        }

        /// <summary>
        /// Sends removal through removePolygonLayerShapefile and shows any exception message in a
        /// message box.
        /// </summary>
        private void removePolygonStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                removePolygonLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the file only to read its geometry type. Plain, M and Z polylines are accepted;
        /// any other type is rejected with a message naming the actual type. The file is closed on
        /// both paths before returning.
        /// </summary>
        private bool CheckPolylineShapefileType(string strSHPFileName)
        {
            Shapefile sf = new Shapefile();
            sf.Open(strSHPFileName, null);
            if (sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE ||
                sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM ||
                sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ)
            {
                sf.Close();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Shapefile is of type " + sf.ShapefileType.ToString()
                    + ". \n Select a Shapefile of Polyline / PolylineZ / PolylineM format.");
                sf.Close();
                return false;
            }
        }

        /// <summary>
        /// Same flow as the polygon handler, with the polyline fields and menu items. It needs the
        /// index shapefile layer and no polyline overlay already loaded.
        /// </summary>
        private void openPolylineStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPolylineLoaded == false)
                {
                    clsFileHandler filehandler = new clsFileHandler();
                    string strShpFileName = filehandler.shpFileDialog();
                    if (strShpFileName != null)
                    {
                        bool blnFileTypeAccepted = CheckPolylineShapefileType(strShpFileName);
                        if (!blnFileTypeAccepted) return;
                        _ShpPolylineFile = new MapWinGIS.Shapefile();
                        // File.Exists is checked before Open; if either fails, the message below
                        // is shown and the loaded flag stays false.
                        if (System.IO.File.Exists(strShpFileName) && _ShpPolylineFile.Open(strShpFileName, null) == true)
                        {
                            // Adding the SHP file layer
                            _intShpPolylineLayerHandle = m_axmap.AddLayer(_ShpPolylineFile, true);
                            m_axmap.SendMouseMove = true;
                            m_axmap.SendMouseUp = true;
                            _blnShpPolylineLoaded = true;
                            // Menu state mirrors _blnShpPolylineLoaded;
                            // removePolylineLayerShapefile reverses it.
                            openPolylineStripMenuItem.Enabled = false;
                            removePolylineStripMenuItem.Enabled = true;
                            propertiesPolylineStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strShpFileName + "\n couldn't be loaded");
                        }
                    }
                }

            }
            catch (Exception r22)
            {
                System.Windows.Forms.MessageBox.Show(r22.Message);
            }
        }

        /// <summary>
        /// Undoes the polyline open: removes the layer, closes the file, resets the handle to -1
        /// and the flag, and restores the menu items. It does nothing when no polyline overlay is
        /// loaded.
        /// </summary>
        private void removePolylineLayerShapefile()
        {
            // We first check if we have any shape file loaded
            if (_intShpPolylineLayerHandle > -1 && _blnShpPolylineLoaded == true)
            {
                m_axmap.RemoveLayer(_intShpPolylineLayerHandle);
                _ShpPolylineFile.Close();
                _blnShpPolylineLoaded = false;
                _intShpPolylineLayerHandle = -1;
                openPolylineStripMenuItem.Enabled = true;
                removePolylineStripMenuItem.Enabled = false;
                propertiesPolylineStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Sends removal through removePolylineLayerShapefile and shows any exception message.
        /// </summary>
        private void removePolylineStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                removePolylineLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Accepts Point, PointZ and PointM shapefiles, and closes the file on both paths before
        /// returning.
        /// </summary>
        private bool CheckPointShapefileType(string strSHPFileName)
        {
            Shapefile sf = new Shapefile();
            sf.Open(strSHPFileName, null);
            if (sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINT ||
                sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTZ ||
                sf.ShapefileType == MapWinGIS.ShpfileType.SHP_POINTM
                )
            {
                sf.Close();
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Shapefile is of type " + sf.ShapefileType.ToString()
                    + ". \n Select a Shapefile of Point / PointZ / PointM format.");
                sf.Close();
                return false;
            }
        }

        /// <summary>
        /// Same open flow as the other overlay types, plus styling. Line and fill drawing are
        /// always turned on and the point size always comes from clsStaticOptionsForShapes. The
        /// point colour is applied only when blnrevUseColorOptions is set; otherwise the layer
        /// keeps the colour the map gave it.
        /// </summary>
        private void openPointStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPointLoaded == false)
                {
                    clsFileHandler filehandler = new clsFileHandler();
                    string strShpFileName = filehandler.shpFileDialog();
                    if (strShpFileName != null)
                    {
                        bool blnFileTypeAccepted = CheckPointShapefileType(strShpFileName);
                        if (!blnFileTypeAccepted) return;
                        _ShpPointFile = new MapWinGIS.Shapefile();
                        if (System.IO.File.Exists(strShpFileName) && _ShpPointFile.Open(strShpFileName, null) == true)
                        {
                            // Adding the SHP file layer
                            _intShpPointLayerHandle = m_axmap.AddLayer(_ShpPointFile, true);
                            m_axmap.SendMouseMove = true;
                            m_axmap.SendMouseUp = true;
                            _blnShpPointLoaded = true;
                            if (clsStaticOptionsForShapes.blnrevUseColorOptions)
                            {
                                m_axmap.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                m_axmap.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                m_axmap.set_ShapeLayerPointColor(_intShpPointLayerHandle, clsStaticOptionsForShapes.aav2SLPointColor);
                                // Convert.ToSingle turns the stored option into the float the
                                // point-size setter takes.
                                m_axmap.set_ShapeLayerPointSize(_intShpPointLayerHandle, Convert.ToSingle(clsStaticOptionsForShapes.aav2SLPointSize));
                            }
                            else
                            {
                                m_axmap.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                                m_axmap.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);
                                m_axmap.set_ShapeLayerPointSize(_intShpPointLayerHandle, Convert.ToSingle(clsStaticOptionsForShapes.aav2SLPointSize));
                            }
                            openPointStripMenuItem.Enabled = false;
                            removePointStripMenuItem.Enabled = true;
                            propertiesPointStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("The Shapefile \n " + strShpFileName + "\n couldn't be loaded");
                        }
                    }
                }
            }
            catch (Exception r22)
            {
                System.Windows.Forms.MessageBox.Show(r22.Message);
            }
        }

        /// <summary>
        /// Undoes the point open: removes the layer, closes the file, resets the handle to -1 and
        /// the flag, and restores the menu items. It does nothing when no point overlay is loaded.
        /// </summary>
        private void removePointLayerShapefile()
        {
            // We first check if we have any shape file loaded
            if (_intShpPointLayerHandle > -1 && _blnShpPointLoaded == true)
            {
                m_axmap.RemoveLayer(_intShpPointLayerHandle);
                _ShpPointFile.Close();
                _blnShpPointLoaded = false;
                _intShpPointLayerHandle = -1;
                openPointStripMenuItem.Enabled = true;
                removePointStripMenuItem.Enabled = false;
                propertiesPointStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Sends removal through removePointLayerShapefile and shows any exception message.
        /// </summary>
        private void removePointStripMenuItem_Click(object sender, System.EventArgs e)

        {
            try
            {
                removePointLayerShapefile();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the global ID dialog modally and acts only when its static success flag is set.
        /// New IDs are written into _globalDataTable while the grid's selection handler is
        /// detached. Afterwards it redraws the circles for the current row, recalculates the table
        /// and clears the static flag, so the next use of the dialog starts out unsuccessful.
        /// </summary>
        private void createGlobalPointIDToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmGlobalID formGlobalID = new frmGlobalID();
            formGlobalID.ShowDialog();

            if (frmGlobalID.blnSuccess)
            {
                // Unsubscribing here and subscribing again after Refresh keeps
                // dataGridView1_SelectionChanged from running while the rows change.
                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                string location = "";
                formGlobalID.assignNewID(ref _globalDataTable, ref location);
                dataGridView1.Refresh();
                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
                // CurrentCellAddress.Y is the row index of the current cell, which is -1 when the
                // grid has no current cell.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                calculateTable();
                frmGlobalID.blnSuccess = false;
            }
        }

        /// <summary>
        /// Finds the shape that contains a projected point and loads its image into the shared
        /// _IMG, subject to the size check. It then selects every shape that intersects that
        /// shape's extents widened by image-sized margins, and loads an image for each one. It
        /// returns true unless an exception is caught; if the point falls in no shape, nothing
        /// loads and it still returns true.
        /// </summary>
        private bool load3x3ImagesContainingPoint(double projX, double projY)
        {
            // Find the shape to which the points belongs and loads the image from folder.
            int intShape = -1;
            int layer_index = -1;
            string strFileName = null;
            clsExtentsCheck clsExtCheck = new clsExtentsCheck();
            // Runs before the try block, so exceptions from the extents check reach the caller
            // instead of the cleanup below.
            bool blnExtents = clsExtCheck.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intShape);
            try
            {
                if (blnExtents)
                {
                    AAMapUtilities utils = new AAMapUtilities();
                    int intIndexLocationFieldToPopulate = utils.getFieldIndex(_strFieldID, _SHPfile.Filename);

                    if (intIndexLocationFieldToPopulate >= 0)
                    {
                        //Load the Image First, and then zoom to the image, not the shapefile
                        MapWinGIS.Shape shp = new Shape();
                        shp = _SHPfile.get_Shape(intShape);

                        string imgFileName = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intIndexLocationFieldToPopulate, intShape));
                        strFileName = "";
                        // getImageFileNameFromShapeFile returns "" when no folder holds the file.
                        // File.Exists("") is false, so a missing image skips this block while the
                        // neighbours are still processed.
                        strFileName = getImageFileNameFromShapeFile(imgFileName);
                        if (strFileName != null && System.IO.File.Exists(strFileName))
                        {
                            _IMG = new MapWinGIS.Image();
                            if (_IMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, null))
                            {

                                // The size check below reads the _img* fields, so getImageDetails
                                // must run first for this file.
                                getImageDetails(strFileName);

                                // The image's ground size (pixels times cell size) must be within
                                // 80% to 120% of the shape's bounding box on both axes, and every
                                // metric must be positive. Example: for a shape 100 wide, 1000
                                // pixels at 0.11 gives 110, which is accepted; at 0.13 it gives
                                // 130, which is rejected.
                                if (_imgHeight > 0 && _imgWidth > 0 && _imgdx > 0 && _imgdy > 0
                                    && _imgHeight * _imgdy < 1.2 * (shp.Extents.yMax - shp.Extents.yMin)
                                    && _imgWidth * _imgdx < 1.2 * (shp.Extents.xMax - shp.Extents.xMin)
                                    && _imgHeight * _imgdy > 0.8 * (shp.Extents.yMax - shp.Extents.yMin)
                                    && _imgWidth * _imgdx > 0.8 * (shp.Extents.xMax - shp.Extents.xMin)
                                    )
                                {
                                    layer_index = m_axmap.AddLayer(_IMG, true);
                                    m_axmap.set_LayerKey(layer_index, "IMAGE");
                                    // The handle is turned into a position, because
                                    // moveImageAboveShapefile works on positions.
                                    moveImageAboveShapefile(m_axmap.get_LayerPosition(layer_index));
                                    m_axmap.SendMouseUp = true;
                                    m_axmap.SendMouseMove = true;
                                    m_axmap.Refresh();
                                }
                                else // Images too large produces arithmetic errors in Mapwindow, hence throwing an access violation error
                                {
                                    // Throwing here sends a rejected image into the catch block,
                                    // which removes any added layer and highlights the shape.
                                    throw new AccessViolationException();
                                }
                            }
                        }

                        // Widens the shape's box on each side by _dblBoundaryImode3 times the
                        // image's ground width and height. Example: with a factor of 1 and an
                        // image 110 wide, xMin-110 to xMax+110 reaches the adjacent shapes, which
                        // gives the 3x3 block. If the metrics are zero, the box is just the
                        // shape's own extents.
                        MapWinGIS.Extents ext = new ExtentsClass();
                        ext.SetBounds(
                        shp.Extents.xMin - _dblBoundaryImode3 * _imgdx * _imgWidth, shp.Extents.yMin - _dblBoundaryImode3 * _imgdy * _imgHeight,
                        0, shp.Extents.xMax + _dblBoundaryImode3 * _imgdx * _imgWidth, shp.Extents.yMax + _dblBoundaryImode3 * _imgdy * _imgHeight, 0);
                        object objShp = new object();

                        // Fills objShp with the indices of the shapes that intersect the box,
                        // using a tolerance of 0. The central shape also intersects the box, so it
                        // goes through Load3x3SingleImage as well.
                        _SHPfile.SelectShapes(ext, 0, SelectMode.INTERSECTION, ref objShp);

                        int[] shpNeighbourIndexArray = objShp as int[];
                        int currneighshp = -1;
                        for (int neighshdrawloopvar1 = 0; neighshdrawloopvar1 < shpNeighbourIndexArray.Length; neighshdrawloopvar1++)
                        {
                            currneighshp = Convert.ToInt32(shpNeighbourIndexArray[neighshdrawloopvar1]);

                            imgFileName = System.IO.Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intIndexLocationFieldToPopulate, currneighshp));
                            strFileName = "";
                            strFileName = getImageFileNameFromShapeFile(imgFileName);
                            // Each neighbour is loaded through Load3x3SingleImage, which catches
                            // its own errors, so one failing neighbour does not stop the loop.
                            Load3x3SingleImage(strFileName, currneighshp);

                        }
                    }
                }
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                return true;
            }
            catch (Exception err)
            {
                // Zeroes the shared metrics so that a failed image does not size a later boundary
                // box.
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;
                _IMG.Close();
                if (layer_index > -1) m_axmap.RemoveLayer(layer_index);
                m_axmap.Refresh();
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                // strFileName is still null only if the failure happened before the image path was
                // looked up, that is, while reading the field index, the shape or the cell. In
                // that case only the layer and cursor cleanup runs.
                if (strFileName != null) // if the problem is actually due to an image file
                {
                    if (m_axmap.get_ShapeFillColor(0, intShape) != Color.Black) // if not a normal point / shape
                    {
                        string strError = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(strError, "Error");
                    }
                    HighlightCorruptImages(intShape);
                }
                return false;
            }

        }

        /// <summary>
        /// Loads one shape's image into its own local Image instead of _IMG. It applies the same
        /// 80–120% test directly to the image's Height, Width, dX and dY, and an accepted image
        /// becomes an "IMAGE" layer moved above BASELAYER. A missing or unopenable file is skipped
        /// without a message. Unlike the two callers' handlers, the corrupt highlight here runs
        /// only for shapes whose fill is not black.
        /// </summary>
        private void Load3x3SingleImage(string strFileName, int intShape)
        {
            // show the images in the selected shape of interest.
            MapWinGIS.Shape shp = new Shape();
            // Runs before the try block, so an invalid shape index throws to the caller;
            // loadDragImages catches it.
            shp = _SHPfile.get_Shape(intShape);
            int layer_index = -1;

            MapWinGIS.Image aaImage = new MapWinGIS.Image();
            try
            {
                if (strFileName != null && System.IO.File.Exists(strFileName))
                {
                    aaImage = new MapWinGIS.Image();
                    if (aaImage.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, null))
                    {
                        if (aaImage.Height > 0 && aaImage.Width > 0 && aaImage.dX > 0 && aaImage.dY > 0
                            && aaImage.Height * aaImage.dY < 1.2 * (shp.Extents.yMax - shp.Extents.yMin)
                            && aaImage.Width * aaImage.dX < 1.2 * (shp.Extents.xMax - shp.Extents.xMin)
                            && aaImage.Height * aaImage.dY > 0.8 * (shp.Extents.yMax - shp.Extents.yMin)
                            && aaImage.Width * aaImage.dX > 0.8 * (shp.Extents.xMax - shp.Extents.xMin)
                            )
                        {
                            layer_index = m_axmap.AddLayer(aaImage, true);
                            m_axmap.set_LayerKey(layer_index, "IMAGE");
                            moveImageAboveShapefile(m_axmap.get_LayerPosition(layer_index));
                            m_axmap.Refresh();
                        }
                        else // Images too large produces arithmetic errors in Mapwindow, hence throwing an access violation error
                        {
                            // Sends a rejected size into the catch block below.
                            throw new AccessViolationException();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                aaImage.Close();
                m_axmap.RemoveLayer(layer_index);
                m_axmap.Refresh();
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                if (m_axmap.get_ShapeFillColor(0, intShape) != Color.Black) // if not a normal point / shape
                {
                    string strError = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(strError, "Error");
                    HighlightCorruptImages(intShape);
                }
            }
        }

        private void clearImage3x3()
        {
        }

        /// <summary>
        /// Asks whether to save before switching to i2i mode. Both answers hide this form and open
        /// frmI2IMode modally, handing over the shapefile, image folder, field ID and image type
        /// when a shapefile is loaded. This form is closed once that dialog returns. Answering Yes
        /// also runs saveProjectAs first.
        /// </summary>
        private void i2IRelativeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult msgResult = MessageBox.Show("This p2i project will be cleared of data. Do you wish to save " +
                    "this project before \nchanging to an i2i mode project?", "i2i Mode", MessageBoxButtons.YesNo);

            if (msgResult == DialogResult.Yes)
            {
                // If user wants to convert the program to an i2i mode, this projet should be cleared.
                // save the project first in text file format for later use.
                // delete all fields / shapes and load a new shape or even use the old one.
                saveProjectAs();
                this.Hide();
                frmI2IMode _frmI2IMode = new frmI2IMode();
                // Add-shape is enabled when a project name exists, and disabled again below when a
                // shapefile is handed over, so the shapefile case wins.
                if (UserInformation.ProjectName != null)
                {
                    _frmI2IMode.addShapeToolStripMenuItem.Enabled = true;
                }

                if (_SHPfile != null)
                {
                    // _ShapeFile is assigned through the type name, while the other values go to
                    // the instance.
                    frmI2IMode._ShapeFile = this._SHPfile;
                    _frmI2IMode._strSHPFileName = this._strSHPFileName;
                    _frmI2IMode._strImageFolder = this._strImageFolders[0];
                    _frmI2IMode._strFieldID = this._strFieldID;
                    _frmI2IMode._strImgType = _strImgType;
                    _frmI2IMode.addShapeToolStripMenuItem.Enabled = false;
                }
                _frmI2IMode.ShowDialog();
                // Close runs only after ShowDialog returns, so this form stays hidden but open
                // while the i2i form is in use.
                this.Close();
            }
            else
            {
                this.Hide();
                frmI2IMode _frmI2IMode = new frmI2IMode();
                if (UserInformation.ProjectName != null)
                {
                    _frmI2IMode.addShapeToolStripMenuItem.Enabled = true;
                }

                if (_SHPfile != null)
                {
                    frmI2IMode._ShapeFile = this._SHPfile;
                    _frmI2IMode._strSHPFileName = this._strSHPFileName;
                    _frmI2IMode._strImageFolder = this._strImageFolder;
                    _frmI2IMode._strFieldID = this._strFieldID;
                    _frmI2IMode._strImgType = this._strImgType;
                    _frmI2IMode.addShapeToolStripMenuItem.Enabled = false;
                }
                _frmI2IMode.ShowDialog();
                this.Close();
            }
        }

        /// <summary>
        /// Reads the typed scale, halves it for a negative step or doubles it for a positive one,
        /// rounds it to a whole number and moves the slider to match. Example: 5000 with -1 gives
        /// 2500, and with +1 gives 10000. It returns false only when the text yields 0 or less, and
        /// returns true without doing anything when the table has no rows.
        /// </summary>
        private bool ScaleChanged(int dzoominout = 0)
        {
            // Reads the scale entered by the operator, applies a zoom step
            // and updates the slider bar.
            if (_globalDataTable.Rows.Count > 0)
            {
                double dblCurrentScale = stringext.todouble(txtCurrentScale.Text, 0);
                if (dblCurrentScale <= 0) return false;
                if (dzoominout < 0) dblCurrentScale = dblCurrentScale * 0.5;
                if (dzoominout > 0) dblCurrentScale = dblCurrentScale * 2;
                dblCurrentScale = stringext.round(dblCurrentScale, 0);
                mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps, dblCurrentScale);
            }
            return true;
        }

        private void txtCurrentScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // A step of 0 applies the typed scale without zooming in or out.
                if (!ScaleChanged(0))
                {
                    MessageBox.Show("Please enter a number for setting scale.");
                }
            }
        }

        private void createSurveyPointsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            PlanSurveyLocationsButton();
            // Shapes without images are marked again after the survey locations are planned.
            HighlightImagesDontExist();
        }

        /// <summary>
        /// Searches _strImageFolders in order and returns the first folder + "\" + name +
        /// _strImgType that exists. _strImgType is appended directly, so it must carry its own dot.
        /// Example: with folders A and B, name T12 and type ".tif", if A\T12.tif is missing and
        /// B\T12.tif exists, the result is B\T12.tif. It returns "" when no folder matches.
        /// </summary>
        private string getImageFileNameFromShapeFile(string imgFileName)
        {
            string strFileName1 = "";
            for (int i = 0; i < _strImageFolders.Length; i++)
            {
                if (System.IO.File.Exists(_strImageFolders[i] + "\\" + imgFileName + _strImgType))
                {
                    strFileName1 = _strImageFolders[i] + "\\" + imgFileName + _strImgType;
                    break;
                }
            }

            return strFileName1;
        }
        /// <summary>
        /// Ends multiple-selection mode if drag-load is unchecked. It then writes the current scale
        /// into the text box and moves the slider to match.
        /// </summary>
        private void axMap1_SelectBoxFinal(object sender, AxMapWinGIS._DMapEvents_SelectBoxFinalEvent e)
        {
            if (dragLoadImages.Checked == false)
            {
                clsSelectionMultiple.IsSelecting = false;
                _blnDragLoadImages = false;
            }

            mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);
            // Detaching BtnSlideBar_ValueChanged while the slider is set keeps that handler from
            // running for this programmatic change.
            m_zoomfactorbar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
            mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale.Text));
            m_zoomfactorbar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
        }

        /// <summary>
        /// The shift flag is true only while the most recent key pressed is Shift; pressing any
        /// other key clears it, and so does any key release.
        /// </summary>
        private void frmIndexShape_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                _blnShiftKeyPressed = true;
            }
            else
            {
                _blnShiftKeyPressed = false;
            }
        }

        private void frmIndexShape_KeyUp(object sender, KeyEventArgs e)
        {
            _blnShiftKeyPressed = false;
        }

        /// <summary>
        /// Toggles drag-load mode, clearing the current mode in both directions. Turning it on sets
        /// clsSelectionMultiple.IsSelecting. Turning it off only unchecks the item;
        /// axMap1_SelectBoxFinal resets IsSelecting when it sees the item unchecked.
        /// </summary>
        private void dragLoadImages_Click(object sender, EventArgs e)
        {
            // A manual option to drag and load images.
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
            }

        }

        private void metadataGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMetaDataGenerator formMetaDataGenerator = new frmMetaDataGenerator();
            formMetaDataGenerator.ShowDialog();
        }

        private void btnBulkEdits_Click(object sender, EventArgs e)
        {
            // Shows the bulk-edit menu at the cursor's screen coordinates.
            contextMenuBulkEdits.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Every bulk-edit handler follows the same steps. It does nothing when the table is empty,
        /// asks for confirmation, and on Yes closes the photo book before changing the grid data.
        /// </summary>
        private void clearGrid_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to clear all points in the Datagrid? "
                    , "Clear Datagrid"
                    , MessageBoxButtons.YesNo);

                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        clearData();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the unmeasured points after confirmation, closing the photo book first.
        /// </summary>
        private void removeUnmeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to remove all unmeasured points in the Datagrid? ",
                    "Remove Unmeasured Points", MessageBoxButtons.YesNo);
                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        removeUnmeasured();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the selection of every point after confirmation.
        /// </summary>
        private void unselectAll_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to unselect all points in the Datagrid? ",
                    "Unselect All Points", MessageBoxButtons.YesNo);
                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        unselectAll();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the selection of the unmeasured points only.
        /// </summary>
        private void unselectUnmeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to unselect all unmeasured points in the Datagrid? ",
                    "Unselect Unmeasured Points", MessageBoxButtons.YesNo);
                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        unselectUnmeasured();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Selects every point after confirmation.
        /// </summary>
        private void selectAll_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to select all points in the Datagrid? ",
                    "Select All Points", MessageBoxButtons.YesNo);
                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        selectAll();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Selects the measured points only.
        /// </summary>
        private void selectMeasured_BulkEditsContext_Click(object sender, EventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                DialogResult msgResult = MessageBox.Show("Are you sure you want to select all measured in the Datagrid? ",
                    "Select Measured Points", MessageBoxButtons.YesNo);
                switch (msgResult)
                {
                    case DialogResult.Yes:
                        closeFrmPhotoBook();
                        selectMeasured();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
        }

        /// <summary>
        /// Enables all six bulk-edit items only when the grid has rows, so an empty grid offers no
        /// bulk actions.
        /// </summary>
        private void contextMenuBulkEdits_Opened(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count <= 0)
            {
                clearGrid_BulkEditsContext.Enabled = false;
                removeUnmeasured_BulkEditsContext.Enabled = false;
                unselectAll_BulkEditsContext.Enabled = false;
                unselectUnmeasured_BulkEditsContext.Enabled = false;
                selectAll_BulkEditsContext.Enabled = false;
                selectMeasured_BulkEditsContext.Enabled = false;
            }
            else
            {
                clearGrid_BulkEditsContext.Enabled = true;
                removeUnmeasured_BulkEditsContext.Enabled = true;
                unselectAll_BulkEditsContext.Enabled = true;
                unselectUnmeasured_BulkEditsContext.Enabled = true;
                selectAll_BulkEditsContext.Enabled = true;
                selectMeasured_BulkEditsContext.Enabled = true;
            }
        }

        /// <summary>
        /// Opened with Show rather than ShowDialog, so the main form stays usable while this tool
        /// is open.
        /// </summary>
        private void gdalTIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmGdalTIndex clsGdal = new frmGdalTIndex();
            clsGdal.Show();
        }
    }
}
