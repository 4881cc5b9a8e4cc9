/*
 * Ties a shapefile of footprints to preview images and to a grid of survey points on a MapWinGIS
 * map. A map click is matched to a shape through a point selection. The shape's lookup field gives
 * an image ID, and that image is added as a layer only if its ground size is within 20% of the
 * shape's extents. The shared _globalDataTable holds reference X1/Y1 and measured X2/Y2 with their
 * deltas; it feeds the grid, the circles drawn on the map and the helpers that set the check
 * column and Reason cell. The clearing routines reset layers, drawings, tables, static state, temp
 * files and flags, and loadProject runs a full clear before opening a project file chosen by its
 * TYPEID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using MapWinGIS;
using PdfSharp;
using System.Data.OleDb;
using LorviTec.Forms;
using nameSpaceCallback;

using System.Reflection.Emit;

using nsAccuracyAnalyst;

namespace LorviTec
{
    public partial class frmIndexShape : Form, MapWinGIS.ICallback
    {

        #region VariableDeclarations
        #region BooleanVariables
        #endregion
        #region szVariables

        #endregion
        #region objectDeclarations
        #endregion
        #endregion
        #region FileHandling
        /* This region has code for file handle operations for 
         * opening and saving files with the windows file manager
         */

        #endregion
        /*
         * Event Handlers
         */
        #region EventHandler
        #endregion
        #region MapModeControl
        private void moveBoundaryFile()
        {
            /// this moves the boundary layer to the top of the layer stack
            /// and stores its layer handle.
            for (int i = 0; i < m_axmap.NumLayers; i++)
            {
                // The key match ignores case. The matching layer is moved to position NumLayers -
                // 1, the top of the draw order. If no layer has this key, nothing moves and
                // _intBoundaryShpLayerHandle keeps its old value.
                string strLayerKey = m_axmap.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "BOUNDARYLAYER")
                {
                    m_axmap.MoveLayer(i, m_axmap.NumLayers - 1);
                    m_axmap.Redraw();
                    m_axmap.Refresh();
                    break;
                }
            }
            // A second pass is needed because the move changed the layer's index, so i from the
            // first loop no longer points at it; the handle is read at the layer's new position.
            for (int i = 0; i < m_axmap.NumLayers; i++)
            {
                string strLayerKey = m_axmap.get_LayerKey(i);
                if (strLayerKey.ToUpper() == "BOUNDARYLAYER")
                {
                    _intBoundaryShpLayerHandle = m_axmap.get_LayerHandle(i);
                    break;
                }
            }
        }
        private bool loadImage(string strFileName, int intShape)
        {
            // Set to true only when the file opens, passes the size check and is added as a layer;
            // every other path returns false.
            bool blnSucess = false;
            /// Following part is used to open the image file required to check with a particular shape... 
            
            try
            {
                // A second image is refused while one is loaded, so callers must remove and close
                // the current image first, as LoadImageContainingPointPart2 does.
                if (_blnImageLoaded)
                {
                    MessageBox.Show("Image already loaded");
                }
                else if (strFileName != null && File.Exists(strFileName))
                {
                    _IMG = new ImageClass();
                    Shape shp = new Shape();
                    // The fresh Shape is replaced at once by the shapefile's shape at index
                    // intShape; only its Extents are used below.
                    shp = _SHPfile.Shape[intShape];
                    mapCallback callback = new mapCallback();
                    /// Open the image and if required rebuild the metadata to continue
                    if (_IMG.Open(strFileName, ImageType.USE_FILE_EXTENSION, true, callback))
                    {
                        getImageDetails(strFileName);

                        // The image's ground size (pixels times pixel size) must lie strictly
                        // between 0.8 and 1.2 times the shape's extent on each axis. For a shape
                        // 100 units wide, 1000 px at dx 0.1 gives 100 and passes, while dx 0.13
                        // gives 130 ≥ 120 and is rejected. Zero or negative metadata is also
                        // rejected.
                        if (_imgHeight <= 0 || _imgWidth <= 0 || _imgdx <= 0 ||
                      _imgdy <= 0 || _imgHeight * _imgdy >= 1.2 * (shp.Extents.yMax - shp.Extents.yMin) ||
                      _imgWidth * _imgdx >= 1.2 * (shp.Extents.xMax - shp.Extents.xMin) ||
                      _imgHeight * _imgdy <= 0.8 * (shp.Extents.yMax - shp.Extents.yMin) ||
                      _imgWidth * _imgdx <= 0.8 * (shp.Extents.xMax - shp.Extents.xMin))
                        {
                            // Throwing sends control to the catch block, which zeroes the image
                            // details, removes the layer and highlights the shape.
                            throw new AccessViolationException();
                        }

                        // Black pixels of the image are drawn transparent, so shapes underneath
                        // show through them.
                        _IMG.TransparencyColor = Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                        // The handle is kept in _intImgLayerHandle so later calls can find, move
                        // and remove this layer; the "IMAGE" key labels it in the layer list.
                        _intImgLayerHandle = m_axmap.AddLayer(_IMG, true);
                        m_axmap.set_LayerKey(_intImgLayerHandle, "IMAGE");

                        // The layer's current position is passed in so the image can be placed
                        // relative to the shapefile layer.
                        moveImageAboveShapefile(m_axmap.get_LayerPosition(_intImgLayerHandle));
                        // Mouse-move and mouse-up events are switched on for the map while an
                        // image is shown.
                        m_axmap.SendMouseMove = true;
                        m_axmap.SendMouseUp = true;
                        m_axmap.Refresh();
                        m_axmap.MapCursor = tkCursor.crsrArrow;
                        _blnImageLoaded = true;


                        blnSucess = true;
                    }
                }
                else
                {
                    // Reached when the file name is null or the file does not exist. The same size
                    // message is shown, the shape is highlighted and the stored image details are
                    // zeroed.
                    string message = "Size / Orienation Differences Between Shape And Image Detected.";
                    MessageBox.Show(message, "Error");
                    HighlightCorruptImages(intShape);
                    _imgHeight = 0;
                    _imgWidth = 0;
                    _imgdx = 0;
                    _imgdy = 0;
                    _imgXLlCenter = 0;
                    _imgYLlCenter = 0;
                }
                return blnSucess;
            }
            catch (Exception E)
            {
                /// reset the image details and remove the image layer

                _imgHeight = 0;
                // Also catches the size-check throw and any failure from opening or adding the
                // layer. The image details are zeroed so later extent calculations do not use
                // stale sizes.
                _imgWidth = 0;
                _imgdx = 0;
                _imgdy = 0;
                _imgXLlCenter = 0;
                _imgYLlCenter = 0;
                _IMG.Close();
                // Removes the layer by the handle stored in _intImgLayerHandle.
                m_axmap.RemoveLayer(_intImgLayerHandle);
                m_axmap.Refresh();
                m_axmap.MapCursor = tkCursor.crsrArrow;
                if (strFileName != null)
                {
                    // The message is skipped when the shape's fill colour in layer 0 is already
                    // black. The highlight call below still runs either way.
                    if (m_axmap.get_ShapeFillColor(0, intShape) != Color.Black)
                    {
                        string message = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(message, "Error");
                    }
                    HighlightCorruptImages(intShape);
                }
                return blnSucess;
            }

        }
        /// <summary>
        /// Passes the map and the shapefile layer handle by reference to AAMapUtilities, which
        /// recolours the shape at the given index.
        /// </summary>
        private void HighlightCorruptImages(int intShapeCorruptImage)
        {
            AAMapUtilities aAMapUtilities = new AAMapUtilities();
            aAMapUtilities.LoadCorruptImagesColors(intShapeCorruptImage, ref m_axmap, ref _intShpLayerHandle);
        }
        /// <summary>
        /// Copies six metadata values into the fields in this order: height, width (both truncated
        /// to int), dx, dy, and the lower-left x and y centre. The array allocated first is
        /// replaced by the returned one.
        /// </summary>
        private void getImageDetails(string strFileName)
        {
            double[] imgdMetadata = new double[6];
            imgdMetadata = _zooming.ImageDetails(_IMG, strFileName);

            _imgHeight = (int)imgdMetadata[0];
            _imgWidth = (int)imgdMetadata[1];
            _imgdx = imgdMetadata[2];
            _imgdy = imgdMetadata[3];
            _imgXLlCenter = imgdMetadata[4];
            _imgYLlCenter = imgdMetadata[5];

        }
        /// <summary>
        /// Removes the transparent layer first and calls FillTransparency at the end on every path,
        /// whether or not a shape was found. The returned flag is whatever
        /// LoadImageContainingPointPart2 writes into blnStatus, which is the result of closing a
        /// previously loaded image; it stays false when no image was loaded before.
        /// </summary>
        private bool loadImageContainingPoint(double projX, double projY)
        {
            RemoveTransparentLayer();
            /// loads the preview image containing the pixel depicted by the co-ordinates
            /// Selects shape in the available shapefile which contains this point


            bool blnStatus = false;
            bool blnLayerPresent = false;

            string strLookupField = _strFieldID;
            int intLookupFieldIndex = -1;
            Extents selectExtent = new Extents();
            // Equal minimum and maximum corners make a zero-size extent, so the selection tests
            // the single clicked point.
            selectExtent.SetBounds(projX, projY, 0, projX, projY, 0);

            object shpIndex = new object();
            // With tolerance 0 and intersection mode, the method returns true when at least one
            // shape contains the point and fills shpIndex with an int array of shape indices.
            blnLayerPresent = _SHPfile.SelectShapes(selectExtent, 0.0, SelectMode.INTERSECTION, ref shpIndex);

            int intSelectedShape = -1;
           
            if (blnLayerPresent)
            {
                /// the blnLayerPresent indicates the possibilty of multiple shapes
                /// containing the point which has been clicked and selected as out extent.

                int[] shapesBeingClicked = shpIndex as int[];
                // When several shapes overlap the point, only the first index returned is used.
                intSelectedShape = Convert.ToInt32(shapesBeingClicked[0]);
                LoadImageContainingPointPart2(ref blnStatus, strLookupField, ref intLookupFieldIndex, intSelectedShape);
            }

            if (!blnLayerPresent)
            {
                clsExtentsCheck clsSelectedEx = new clsExtentsCheck();
                // When the shapefile selection finds nothing, this second extent check is tried
                // and gives a shape index through its out parameter.
                bool blnIdFound = clsSelectedEx.ReCheckExtentsOfShape(_SHPfile, projX, projY, out int intSelectedEx);
                intSelectedShape = intSelectedEx;
                if (blnIdFound)
                {
                    LoadImageContainingPointPart2(ref blnStatus, strLookupField, ref intLookupFieldIndex, intSelectedShape);
                }
            }
            // Runs after any image change, so the shapefile transparency is applied on top of the
            // new layer stack.
            FillTransparency(_SHPfile.Filename, ref m_axmap);
            return (blnStatus);
        }
        /// <summary>
        /// Finds the lookup field by name in the shapefile's attribute table; if the field is
        /// missing (index below 0), nothing is removed or loaded. The cell's path part and
        /// extension are dropped to form the image ID: "tiles/T12.tif" becomes "T12".
        /// strTempShapeID keeps the raw cell text.
        /// </summary>
        private void LoadImageContainingPointPart2(ref bool blnSuccess, string strLookupField, ref int intLookupFieldIndex, int intLookUpShape)
        {
            AAMapUtilities aAMapUtilities = new AAMapUtilities();
            intLookupFieldIndex = aAMapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
            if (intLookupFieldIndex >= 0)
            {
                string strImgID = Path.GetFileNameWithoutExtension(Convert.ToString(_SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape)));
                strTempShapeID = _SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape).ToString();
                string strImagePath = "";
                strImagePath = getImageFileNameFromShapeFile(strImgID);
                string strOldImageFileName = "";
                if (_IMG != null) strOldImageFileName = _IMG.Filename;

                // The current image is removed and closed first because loadImage refuses while
                // _blnImageLoaded is true. If Close fails, the flag stays set and the following
                // loadImage only shows "Image already loaded".
                if (_blnImageLoaded)
                {
                    m_axmap.RemoveLayer(_intImgLayerHandle);
                    blnSuccess = _IMG.Close();
                    if (blnSuccess)
                    {
                        m_axmap.Refresh();
                        m_axmap.Redraw();
                        _blnImageLoaded = false;
                    }
                }

                // The result of loadImage is not passed back; failure shows up only through its
                // own messages and highlight.
                loadImage(strImagePath, intLookUpShape);

            }
        }

        /// <summary>
        /// Builds an extent from the open image's lower-left corner and its ground size, padded
        /// outward by percentExtend times the ground width. With width 1000, dx 0.1 and
        /// percentExtend 0.1, x runs from XllCenter - 10 to XllCenter + 110. It needs
        /// getImageDetails to have filled the size fields.
        /// </summary>
        private Extents getImageExtents(double percentExtend)
        {
            /// gives the extents by considering the imageHeight,width,dx,dy and center location.
            /// this will be extented in outward direction with percent Extent
            Extents bounds = new Extents();
            double x1 = _IMG.XllCenter - (percentExtend * (_imgdx * _imgWidth));
            double y1 = _IMG.YllCenter - (percentExtend * (_imgdx * _imgWidth));
            double x2 = _IMG.XllCenter + (_imgdx * _imgWidth) + (percentExtend * (_imgdx * _imgWidth));
            double y2 = _IMG.YllCenter + (_imgdy * _imgHeight) + (percentExtend * (_imgdx * _imgWidth));


            bounds.SetBounds(x1, y1, 0, x2, y2, 0);
            return bounds;


        }
        /// <summary>
        /// The map ends on the padded image extents and is then refreshed and redrawn; an image
        /// must be open, or _IMG is read without one.
        /// </summary>
        private void setImageExtents(double percentExtend)
        {
            m_axmap.Extents = _SHPfile.Extents;
            m_axmap.Extents = getImageExtents(percentExtend);
            m_axmap.Refresh();
            m_axmap.Redraw();
        }
        #endregion
        #region toggleModes
        /// <summary>
        /// Drops the map tool and resets only the select-point and identifier buttons; the other
        /// toolbar buttons keep their state.
        /// </summary>
        private void changeToModeDefault()
        {
            m_axmap.CursorMode = tkCursorMode.cmNone;
            m_axmap.MapCursor = tkCursor.crsrArrow;
            btnSelectPoint_unSelected();
            btnIdentifier_unSelected();
        }
        /// <summary>
        /// Resets every toolbar button, ends multiple selection and turns drag-loading off in both
        /// the menu check and its flag. Mouse-up events stay on for the map.
        /// </summary>
        private void changeToModeClear()
        {
            m_axmap.CursorMode = tkCursorMode.cmNone;
            m_axmap.MapCursor = tkCursor.crsrArrow;
            btnSelectPoint_unSelected();
            btnIdentifier_unSelected();
            btnBrowseImage_unSelected();
            btnZoomIn_unSelected();
            btnZoomOut_unSelected();
            btnPan_unSelected();
            btnClearImage_unSelected();
            btnFullExtent_unSelected();
            clsSelectionMultiple.IsSelecting = false;
            m_axmap.SendMouseUp = true;
            dragLoadImages.Checked = false;
            _blnDragLoadImages = false;
        }
        /// <summary>
        /// Only acts when AAMapUtilities.checkLayers passes and the grid has been loaded
        /// (_blnGRPLoaded, set in updateDataGridView). It does not flip _blnSelectPoint; it only
        /// shows the cross cursor if the mode is already on.
        /// </summary>
        private void changeToModeSelectPoint()
        {
            AAMapUtilities aAMapUtilities = new AAMapUtilities();
            if (aAMapUtilities.checkLayers(ref m_axmap) && _blnGRPLoaded)
            {
                btnBrowseImage_unSelected();
                btnSelectPoint_Selected();
                if (_blnSelectPoint == true)
                {
                    
                    m_axmap.CursorMode = tkCursorMode.cmNone;
                    m_axmap.MapCursor = tkCursor.crsrCross;
                }
                else
                {
                    m_axmap.MapCursor = tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
            else
            {
                if (!aAMapUtilities.checkLayers(ref m_axmap))
                {
                }
                else if (!_blnGRPLoaded)
                {
                }
            }
        }
        /// <summary>
        /// changeToModeClear does not touch _blnSelectPoint, so the flip below toggles from the
        /// previous state. Turning the mode on sets the cross cursor; turning it off restores the
        /// default map cursor.
        /// </summary>
        private void toggleToModeSelectPoint()
        {
            AAMapUtilities aAMapUtilities = new AAMapUtilities();
            /// Turns on the select mode for selection of a point and the corresponding image of that point.
            /// Displaying that point together.
            if (aAMapUtilities.checkLayers(ref m_axmap) && _blnGRPLoaded)
            {
                changeToModeClear();
                RemoveNeighbourLayer();
                _blnSelectPoint = !_blnSelectPoint;
                if (_blnSelectPoint == true)
                {

                    m_axmap.CursorMode = tkCursorMode.cmNone;
                    m_axmap.MapCursor = tkCursor.crsrCross;
                    btnSelectPoint_Selected();
                }
                else
                {
                    m_axmap.MapCursor = tkCursor.crsrMapDefault;
                    btnSelectPoint_unSelected();
                }
            }
            else
            {
                if (!aAMapUtilities.checkLayers(ref m_axmap))
                {
                }
                else if (!_blnGRPLoaded)
                {
                }
            }
        }
        #endregion
        #region Datatable
        /* This following part is a group of functions dealing with data table content its access.
         * Update datatable: 
         * Update datagrid View:
         */
        private bool updateDataTable(int currentRow, double projX, double projY)
        {
            // Writes the measured point into the row, with each delta equal to measured minus
            // reference: X1 = 500 and projX = 500.4 give deltaX 0.4. currentRow must be a valid
            // row index, and X1/Y1 must convert to double. The method always returns true.
            _globalDataTable.Rows[currentRow]["X2"] = projX;
            _globalDataTable.Rows[currentRow]["Y2"] = projY;
            _globalDataTable.Rows[currentRow]["deltaX"] = projX - Convert.ToDouble(_globalDataTable.Rows[currentRow]["X1"]);
            _globalDataTable.Rows[currentRow]["deltaY"] = projY - Convert.ToDouble(_globalDataTable.Rows[currentRow]["Y1"]);

            return true;
        }
        private void updateDataGridView()
        {
            // Does nothing when the table is null or has no rows, so _blnGRPLoaded is not set in
            // that case.
            string strAAPlusDelta = "Δ";
            if (_globalDataTable != null && _globalDataTable.Rows.Count > 0)
            {
                dataGridView1.DataSource = _globalDataTable;
                staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable;
                DataGridViewCellStyle stFloat3 = new DataGridViewCellStyle();
                stFloat3.Format = "F3";
                // Columns from index 2 onward get three-decimal formatting (1.23456 shows as
                // 1.235), centred text and read-only cells; columns past index 8 are hidden.
                // Columns 0 and 1 keep the default style.
                for (int i = 2; i < _globalDataTable.Columns.Count; i++)
                {
                    dataGridView1.Columns[i].DefaultCellStyle = stFloat3;
                    dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;

                    if (dataGridView1.Columns[i].DataPropertyName == "deltaX")
                    {
                        dataGridView1.Columns[i].HeaderText = strAAPlusDelta + " X";
                    }
                    if (dataGridView1.Columns[i].DataPropertyName == "deltaY")
                    {
                        dataGridView1.Columns[i].HeaderText = strAAPlusDelta + " Y";
                    }

                    dataGridView1.Columns[i].ReadOnly = true;

                    if (i > 8)
                    {
                        //hide additional data table columns
                        dataGridView1.Columns[i].Visible = false;

                    }
                }
                dataGridView1.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode.AllCells);
                // Column 0 is the editable check column that the select and unselect helpers write
                // to.
                dataGridView1.Columns[0].ReadOnly = false;
                dataGridView1.Columns[1].ReadOnly = true;
                // CurrentCellAddress.Y is -1 when there is no current cell, and no row has index
                // -1, so no point gets the extra highlight ring.
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                // This flag gates both select-point mode methods.
                _blnGRPLoaded = true;
                for (int i = 0; i < _globalDataTable.Columns.Count; i++)
                {
                    // Sorting is disabled so grid row i stays table row i; the helpers below index
                    // both with the same i.
                    dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Rows whose Reason is "OB" are greyed and locked. drawCircles also skips
                    // these rows.
                    if(dataGridView1.Rows[i].Cells["Reason"].Value.ToString() == "OB")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Gray;
                        dataGridView1.Rows[i].ReadOnly = true;
                    }
                }



            }

        }
        /// <summary>
        /// Unlike drawCircles, this draws every row without checking Reason or USE. Reference
        /// points use the ID colour and measured points use the SL colour, the reverse of
        /// drawCircles. Labels are always drawn, centred by default.
        /// </summary>
        private void drawCirclesReport(int intHighlight)
        {

            double x1, y1, x2, y2;
            string pointID;
            //Loading Global Options
            //Default Values to be considered when options unchanged -> overridden when options are changed
            uint aav2DrawColorChoiceLabels = clsStaticOptionsForShapes.aav2LabelColor;
            uint aav2SLPointColorLabels = clsStaticOptionsForShapes.aav2SLPointColor;
            uint aav2IDPointColorLabels = clsStaticOptionsForShapes.aav2IDPointColor;

            #region Settings for multiple colors related to reason code
            utils u = new utils();
            uint CE95RGB = u.RGB(255, 0, 0);
            uint CE90RGB = u.RGB(0, 255, 0);
            uint MedianRGB = u.RGB(0, 0, 255);
            #endregion
            #region Settings for the default Point Sizes
            // Default radii are 2, 4 and 6. When colour options are on and a point size is set,
            // they become size, size + 2 and size + 4; size 3 gives 3, 5 and 7.
            int background_Circle_Radius = 2;

            int foreground_Circle_outer_Radius = background_Circle_Radius + 2;

            int foreground_Circle_inner_Radius = background_Circle_Radius + 4;
            if (clsStaticOptionsForShapes.blnnaav2UseColorOptions && clsStaticOptionsForShapes.aav2SLPointSize > 0)
            {
                background_Circle_Radius = clsStaticOptionsForShapes.aav2SLPointSize;
                foreground_Circle_outer_Radius = 2 + background_Circle_Radius;

                foreground_Circle_inner_Radius = 4 + background_Circle_Radius;
            }
            #endregion            
            // The previous drawing layer is cleared and replaced, so each call redraws from
            // scratch. A spatially referenced list keeps the circles at map coordinates while
            // panning and zooming.
            if (_intCurrDrawing > -1) m_axmap.ClearDrawing(_intCurrDrawing); //Clear if any previous circles
            _intCurrDrawing = m_axmap.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList); //Create N new layer of drawings on the new map

            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {

                //Original Survey Point - Reference Survey Point
                x1 = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                y1 = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                pointID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                //Draw the circle 
                m_axmap.DrawCircle(x1, y1, background_Circle_Radius, aav2IDPointColorLabels, true);
                m_axmap.DrawCircle(x1, y1, foreground_Circle_outer_Radius, aav2IDPointColorLabels, false);


                tkHJustification textJust = tkHJustification.hjCenter;
                Extents extents = m_axmap.Extents;
                // The label side depends on which third of the visible map holds x1. In the left
                // third the text is right-justified, in the right third left-justified, and in
                // between it keeps the default.
                double oneThirdMapWidth = (extents.xMax - extents.xMin) / 3;
                double oneThirdXDistanceFromLeft = x1 - extents.xMin;
                if (oneThirdXDistanceFromLeft < oneThirdMapWidth) textJust = tkHJustification.hjRight;
                else if (oneThirdXDistanceFromLeft > 2 * oneThirdMapWidth) textJust = tkHJustification.hjLeft;

                // Labels that are not right-justified are lowered by one map unit.
                double yLabelPoint = y1 - (textJust != tkHJustification.hjRight ? 1 : 0);
                // An empty ID is replaced by the one-based row number, and that label is drawn in
                // the ID colour instead of the label colour.
                m_axmap.AddDrawingLabel(_intCurrDrawing, pointID.ifempty(string.Format("{0}", i + 1)), pointID.isempty() ? aav2IDPointColorLabels : aav2DrawColorChoiceLabels, x1, yLabelPoint, textJust);
               
                if (i == intHighlight) m_axmap.DrawCircle(x1, y1, foreground_Circle_inner_Radius, aav2IDPointColorLabels, false);

                // Only rows with both measured coordinates get the second pair of circles.
                if (_globalDataTable.Rows[i]["X2"] != System.DBNull.Value && _globalDataTable.Rows[i]["Y2"] != System.DBNull.Value)
                {
                    x2 = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                    y2 = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                    m_axmap.DrawCircle(x2, y2, background_Circle_Radius, aav2SLPointColorLabels, true);
                    m_axmap.DrawCircle(x2, y2, foreground_Circle_outer_Radius, aav2SLPointColorLabels, false);
                }
            }
        }
        /// <summary>
        /// Draws only rows whose Reason is not "OB" and whose USE is true, so unchecked or excluded
        /// points vanish from the map. Reference circles appear only when _blnDrawGreenCircles is
        /// set, and labels only when the label option is visible. Measured points are drawn in the
        /// ID colour.
        /// </summary>
        private void drawCircles(int intHighlight)
        {

            //intHighlight is the row which has been highlighted to show which position needs to be highlighted additionally

            double x1, y1, x2, y2;
            string pointID;
            //Loading Global Options
            //Default Values to be considered when options unchanged -> overridden when options are changed
            uint aav2DrawColorChoiceLabels = clsStaticOptionsForShapes.aav2LabelColor;
            uint aav2SLPointColorLabels = clsStaticOptionsForShapes.aav2SLPointColor;
            uint aav2IDPointColorLabels = clsStaticOptionsForShapes.aav2IDPointColor;

            #region Settings for multiple colors related to reason code
            utils u = new utils();
            uint CE95RGB = u.RGB(255, 0, 0);
            uint CE90RGB = u.RGB(0, 255, 0);
            uint MedianRGB = u.RGB(0, 0, 255);
            #endregion
            #region Settings for the default Point Sizes
            int background_Circle_Radius = 2;

            int foreground_Circle_outer_Radius = background_Circle_Radius + 2;

            int foreground_Circle_inner_Radius = background_Circle_Radius + 4;
            if (clsStaticOptionsForShapes.blnnaav2UseColorOptions && clsStaticOptionsForShapes.aav2SLPointSize > 0)
            {
                background_Circle_Radius = clsStaticOptionsForShapes.aav2SLPointSize;
                foreground_Circle_outer_Radius = 2 + background_Circle_Radius;

                foreground_Circle_inner_Radius = 4 + background_Circle_Radius;
            }
            #endregion
            if (_intCurrDrawing > -1) m_axmap.ClearDrawing(_intCurrDrawing); //Clear if any previous circles
            _intCurrDrawing = m_axmap.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList); //Create N new layer of drawings on the new map

            // Turns on multiline labels for the map before the labels are added.
            m_axmap.MultilineLabels = true;

            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                // USE must convert to a boolean; a row that is not drawn here still keeps its
                // index i, so the highlight still matches grid rows.
                if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) != "OB" && Convert.ToBoolean(_globalDataTable.Rows[i]["USE"])== true)
                {
                //Original Survey Point - Reference Survey Point
                x1 = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                y1 = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);
                pointID = Convert.ToString(_globalDataTable.Rows[i]["ID"]);
                //Draw the circle 
                if (_blnDrawGreenCircles)
                {
                    m_axmap.DrawCircle(x1, y1, background_Circle_Radius, aav2SLPointColorLabels, true);
                    m_axmap.DrawCircle(x1, y1, foreground_Circle_outer_Radius, aav2SLPointColorLabels, false);

                    if (i == intHighlight) m_axmap.DrawCircle(x1, y1, foreground_Circle_inner_Radius, aav2SLPointColorLabels, false);
                }
                if (clsStaticOptionsForShapes.aav2LabelVisible)
                {

                    // The font is set on the current drawing before each label, using the
                    // configured label size.
                    m_axmap.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.aav2LabelSize);
                    // The default here is right-justified, so points in the middle third are
                    // labelled the same way as points in the left third.
                    tkHJustification textJust = tkHJustification.hjRight;
                    Extents extents = m_axmap.Extents;
                    double oneThirdMapWidth = (extents.xMax - extents.xMin) / 3;
                    double oneThirdXDistanceFromLeft = x1 - extents.xMin;
                    if (oneThirdXDistanceFromLeft < oneThirdMapWidth) textJust = tkHJustification.hjRight;
                    else if (oneThirdXDistanceFromLeft > 2 * oneThirdMapWidth) textJust = tkHJustification.hjLeft;

                    double yLabelPoint = y1 - (textJust != tkHJustification.hjRight ? 1 : 0);
                    m_axmap.AddDrawingLabel(_intCurrDrawing, pointID.ifempty(string.Format("{0}", i + 1)), pointID.isempty() ? aav2IDPointColorLabels : aav2DrawColorChoiceLabels, x1, yLabelPoint, textJust);
                }
                if (_globalDataTable.Rows[i]["X2"] != System.DBNull.Value && _globalDataTable.Rows[i]["Y2"] != System.DBNull.Value)
                {
                    x2 = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                    y2 = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                    m_axmap.DrawCircle(x2, y2, background_Circle_Radius, aav2IDPointColorLabels, true);
                    m_axmap.DrawCircle(x2, y2, foreground_Circle_outer_Radius, aav2IDPointColorLabels, false);
                }
                }
            }
        }
        #endregion
        #region Cleaning

        /// <summary>
        /// Brings the form back to its empty start state and always returns true. Shapefiles are
        /// closed before all layers are removed, and clearData runs before _intCurrDrawing is
        /// reset, because it uses that handle to clear the current drawing.
        /// </summary>
        private bool clearCupboard()
        {
            bool blnRem = false;
            bool blnRemShp = false;
            closeFrmPhotoBook();
            if (_blnShpFileLoaded && _SHPfile != null) blnRemShp = _SHPfile.Close();
            if (_BoundarySHPfile != null) blnRemShp = _BoundarySHPfile.Close();
            m_axmap.RemoveAllLayers();
            m_axmap.ClearDrawings();
            m_axmap.Refresh();
            clearData();
            staticOptionsForComments.DataTablesClear();
            ScalingFactor.Text = "";
            // Set to -1 so the next draw does not try to clear a drawing handle that
            // RemoveAllLayers and ClearDrawings have already discarded.
            _intCurrDrawing = -1;
            _blnShpFileLoaded = false;
            _blnProjectLoaded = false;
            if (_IMG != null) _IMG.Close();
            _blnImageLoaded = false;
            if (_ImgNeigbour != null) _ImgNeigbour.Close();
            _blnImgNeighbourLayer = false;
            // Mouse events are switched off until a new image or mode turns them on again.
            m_axmap.SendMouseDown = false;
            m_axmap.SendMouseMove = false;
            m_axmap.SendMouseUp = false;
            addGPSPointsToolStripMenuItem.Enabled = false;
          
            addShapeToolStripMenuItem.Enabled = false;
            addProjectInformationToolStripMenuItem.Enabled = true;
            createSurveyPointsToolStripMenuItem.Enabled = false;

            toolStripStatusLabel1.Text = "";
            // The zoom bar is reset to 1 together with the zoom and scroll flags below.
            m_zoomfactorbar.Value = 1;
            //Reset data that does not get reset by the storage container close routine
            _BlnZoomImage = false;
            _BlnScrollLayer = false;
            _blnBrowseImage = false;
            _blnIdentifier = false;
            _blnVectorPlotSelectedRowNo = false;
            BtnZoomImage.BackColor = SystemColors.Control;
            _blnSvContextExtent = false;
            dataGridView1.DataSource = null;
            blnRem = true;
            btnSelectPoint.Checked = false;
            BtnBrowseImage.Checked = false;
            btnClearImage.Checked = false;
            btnSvContextExtent.BackColor = SystemColors.Control;
            CBUnits.SelectedItem = "Meters";
            txtBoxThreshold.Enabled = false;
            CBThreshold.SelectedItem = "CE90";
            UserInformation.Clear();
            // Each temp file is deleted on its own, and failures are ignored. The directory delete
            // then fails silently if any file is still there.
            if (Directory.Exists(_strApplicationTempPath))
            {
                string[] files = Directory.GetFiles(_strApplicationTempPath);
                
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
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
            _strAAPFilePath = "";
            saveToolStripMenuItem.Enabled = false;
            //resetting static variables
            frmSingleReviewer.blnInitialsAssigned = false;
            frmReviewer.blnInitialsAssigned = false;
            staticAccuracyAnalystProperties._strReviewFilePath = "";
            staticAccuracyAnalystProperties._strPlanningFilePath = "";
            _strSHPFileName = null;
            _strImageFolder = null;
            _strImageFolders = null;
            _strFieldID = null;
            _strImgType = null;
            _strBoundarySHPFileName = "";
            // The boundary shapefile reference is dropped after it was closed above, so the next
            // project starts without it.
            _BoundarySHPfile = null;
            return blnRem;
        }
        /// <summary>
        /// Clears the current drawing, the table rows (the columns stay), both plots and every
        /// TextBox in groupBox2. Clearing _blnGRPLoaded blocks select-point mode until the grid is
        /// loaded again.
        /// </summary>
        private void clearData()
        {
            if (_intCurrDrawing > -1) m_axmap.ClearDrawing(_intCurrDrawing);
            if (_globalDataTable != null)
            {
                // The static tables are cleared only when the global table exists.
                _globalDataTable.Clear();
                staticCompleteDataTableWithPaths.clear();
                StaticReportOptions.ClearDataTables();
            }
            dataGridView1.DefaultCellStyle.SelectionForeColor = _defaultTextColor;
            dataGridView1.Refresh();
            _blnChrtLoaded = false;
            _blnGRPLoaded = false;
            _newPlot.ClearCircularPlot(ref picturebox_circularPlot);
            _newPlot.ClearVectorPlot(ref pictureBox_vectorPlot);
            for (int i = 0; i < groupBox2.Controls.Count; i++)
            {
                if (groupBox2.Controls[i] is TextBox)
                {
                    groupBox2.Controls[i].Text = "";
                }
            }
            staticOptionsForComments.DataTablesClear();
            staticCompleteDataTableWithPaths.ReviewDataTable.Clear();
            staticCompleteDataTableWithPaths.SurveyDataTable.Clear();
        }
        #endregion


        #region providetextOptions

        #endregion
        #region groupingOptions

        #endregion
        #region SelectRemove
        public void removeUnmeasured()
        {
            // A row is kept only when X2, Y2, deltaX and deltaY are all non-null. Copy keeps the
            // rows and Clone keeps only the schema, so the filtered rows are built into an empty
            // table of the same shape.
            DataTable dataTableMeasuredVals = _globalDataTable.Copy();
            DataTable dataTableFilteredVals = _globalDataTable.Clone();           
            for (int i = 0; i < dataTableMeasuredVals.Rows.Count; i++)
            {
                if (dataTableMeasuredVals.Rows[i]["X2"] != System.DBNull.Value && dataTableMeasuredVals.Rows[i]["Y2"] != System.DBNull.Value && dataTableMeasuredVals.Rows[i]["deltaX"] != System.DBNull.Value && dataTableMeasuredVals.Rows[i]["deltaY"] != System.DBNull.Value)
                {
                    dataTableFilteredVals.Rows.Add(dataTableMeasuredVals.Rows[i].ItemArray);
                }
            }
            if(dataTableFilteredVals.Rows.Count > 0)
            {
                // SelectionChanged is detached while the grid is unbound and rebound, so the
                // handler does not run on the temporary empty state.
                dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                dataGridView1.DataSource = null;
                dataGridView1.Rows.Clear();
                dataGridView1.Refresh();
                _globalDataTable.Clear();
                _globalDataTable.AcceptChanges();
                // _globalDataTable now points to a new table object that holds only the measured
                // rows.
                _globalDataTable = dataTableFilteredVals.Copy();
                dataGridView1.DataSource = _globalDataTable;
                dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                dataGridView1.Refresh();
            }
            else
            {
                // When no row is measured: an empty table causes an early return, otherwise
                // clearData empties everything.
                if(dataTableFilteredVals.Rows.Count == dataTableMeasuredVals.Rows.Count) { return; }
                else
                {
                    clearData();
                }
            }
        }
        /// <summary>
        /// Only rows with all four measured fields null are unchecked and given Reason "B".
        /// CellValueChanged is detached around each edit so its handler does not run for these
        /// programmatic changes. The charts are then redrawn for the current grid row.
        /// </summary>
        public void unselectUnmeasured()
        {
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                if (_globalDataTable.Rows[i]["X2"] == System.DBNull.Value && _globalDataTable.Rows[i]["Y2"] == System.DBNull.Value && _globalDataTable.Rows[i]["deltaX"] == System.DBNull.Value && _globalDataTable.Rows[i]["deltaY"] == System.DBNull.Value)
                {
                    dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
                    dataGridView1.Rows[i].Cells[0].Value = false;
                    dataGridView1.Rows[i].Cells["Reason"].Value = "B";
                    dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
                }
            }
            plotCharts(dataGridView1.CurrentRow.Index);
        }
        /// <summary>
        /// Unchecks every row and sets its Reason to "B", with CellValueChanged detached around
        /// each edit, then redraws the charts.
        /// </summary>
        public void unselectAll()
        {
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
                dataGridView1.Rows[i].Cells[0].Value = false;
                dataGridView1.Rows[i].Cells["Reason"].Value = "B";
                dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
            }
            plotCharts(dataGridView1.CurrentRow.Index);
        }
        /// <summary>
        /// The handler stays attached here, so CellValueChanged runs for each row. Reason is left
        /// as it is.
        /// </summary>
        public void selectAll()
        {
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[0].Value = true;
            }
            plotCharts(dataGridView1.CurrentRow.Index);
        }
        /// <summary>
        /// Checks only rows whose four measured fields are all set; other rows keep their current
        /// check state.
        /// </summary>
        public void selectMeasured()
        {
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                if (_globalDataTable.Rows[i]["X2"] != System.DBNull.Value && _globalDataTable.Rows[i]["Y2"] != System.DBNull.Value && _globalDataTable.Rows[i]["deltaX"] != System.DBNull.Value && _globalDataTable.Rows[i]["deltaY"] != System.DBNull.Value)
                {
                    dataGridView1.Rows[i].Cells[0].Value = true;
                }
            }
            plotCharts(dataGridView1.CurrentRow.Index);
        }
        #endregion
        #region HelpAndWebLinks

        #endregion
        #region apr_numeric

        #endregion

        #region clickEvents

        /// <summary>
        /// The form is cleared before the dialog opens, so cancelling leaves an empty form. The XML
        /// root is AccuracyAnalystProjectFile with TYPE and TYPEID attributes and an optional
        /// AAPFilePath element. A missing root, a missing attribute or a non-numeric TYPEID throws
        /// and is reported as an incorrect project file.
        /// </summary>
        private void loadProject()
        {
            clearCupboard();
            string strDocumentFileLocation;
            DataTable dt = new DataTable();
            clsFileHandler fileHandler = new clsFileHandler();
            strDocumentFileLocation = fileHandler.openProjectFileDialog();
            try
            {
                if (strDocumentFileLocation != null)
                {
                    XDocument xdoc = XDocument.Load(strDocumentFileLocation);
                    XElement xProjectFile = xdoc.Element("AccuracyAnalystProjectFile");
                    string typeOfProject = xProjectFile.Attribute("TYPE").Value.ToString();
                    int TypeIDPolicy = Convert.ToInt32(xProjectFile.Attribute("TYPEID").Value);
                    if (xdoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                    {
                        _strAAPFilePath = xdoc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value.ToString();
                    }
                    // This form type accepts TYPEID 1 (multiple project) and TYPEID 0 (single
                    // project). For TYPEID 0 it hides itself, shows a new frmMain modally if that
                    // form opened the project, then closes.
                    if (_int_FORM_TYPE == 1)
                    {
                        if (TypeIDPolicy == 1)
                        {
                            bool blnResult = OpenMultipleProject(strDocumentFileLocation);
                            addShapeToolStripMenuItem.Enabled = true;
                        }
                        else if (TypeIDPolicy == 0)
                        {
                            this.Hide();
                            frmMain frmSMX = new frmMain(true);
                            bool blnResult = frmSMX.OpenSingleProject(strDocumentFileLocation);
                            if (blnResult)
                                frmSMX.ShowDialog();
                            // Close runs whether or not the single project opened.
                            Close();
                        }
                        else if (TypeIDPolicy == 3)
                        {
                            MessageBox.Show("I2I mode is not supportedin this version of LorviTec.", "Mode not supported");
                        }
                    }
                    else if (_int_FORM_TYPE == 0)
                    {
                        if (TypeIDPolicy == 0)
                        {
                            bool blnResult = OpenSingleProject(strDocumentFileLocation);
                        }

                    }
                    else
                    {
                        MessageBox.Show("Incorrect Project File");
                    }
                    // Save is enabled only when the file gave a non-empty AAPFilePath.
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
        #endregion
    }
}
