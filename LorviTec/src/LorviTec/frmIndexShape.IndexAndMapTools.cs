/*
 * Drives the main map form's work with an index shapefile of image footprints and a grid of point
 * records. It loads the index shapefile and an optional boundary shapefile. Map mouse clicks go to
 * whichever tool flag is set: select point, browse image, identifier or drag-load. Toolbar check
 * states, cursor modes and the zoom slider are kept in step. Points in _globalDataTable are tested
 * against the index shapes with a point query plus a clsExtentsCheck fallback, and rows whose
 * points fall on no shape are blanked and locked. The *_Selected/_unSelected helpers set the flags
 * that axMap1_MouseUpEvent reads, and closing, opening and exiting a project share one
 * Yes/No/Cancel save prompt.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using AxMapWinGIS;
using LorviTec.Forms;
using MapWinGIS;
using System.Diagnostics.Eventing;
using System.Xml.Linq;
using System.Xml.Serialization;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace LorviTec
{
    #region Main Form
    public partial class frmIndexShape : Form, ICallback
    {
        /// <summary>
        /// Walks the grid and the shared table together, assuming grid row i is table row i. Rows
        /// already marked "OB" are blanked and made read-only again, so repeat calls after a reload
        /// keep them locked. For other rows, the X2/Y2 point is dropped when it lies on no index
        /// shape. If the X1/Y1 point lies on no shape, the whole row is marked "OB", set unused and
        /// made read-only. Rows marked "CI" are blanked and locked the same way.
        /// </summary>
        private void rowUnselectable()
        {
            if (dataGridView1.Rows.Count != 0)
            {
                for (int CopiedRows = 0; CopiedRows < dataGridView1.Rows.Count; CopiedRows++)
                {
                    // Reason is read with Convert.ToString, so a DBNull reason becomes an empty
                    // string and the row falls into the else branch.
                    if (Convert.ToString(_globalDataTable.Rows[CopiedRows]["Reason"]) == "OB")
                    {
                        _globalDataTable.Rows[CopiedRows]["X2"] = DBNull.Value;
                        _globalDataTable.Rows[CopiedRows]["Y2"] = DBNull.Value;
                        _globalDataTable.Rows[CopiedRows]["deltaX"] = DBNull.Value;
                        _globalDataTable.Rows[CopiedRows]["deltaY"] = DBNull.Value;
                        _globalDataTable.Rows[CopiedRows]["USE"] = false;
                        _globalDataTable.Rows[CopiedRows]["Reason"] = "OB";
                        dataGridView1.Rows[CopiedRows].ReadOnly = true;
                        dataGridView1.Refresh();
                    }
                    else
                    {
                        // Both coordinates must be present; a half-filled pair is left as it is.
                        if (_globalDataTable.Rows[CopiedRows]["X2"] != DBNull.Value && _globalDataTable.Rows[CopiedRows]["Y2"] != DBNull.Value)
                        {
                            double X = Convert.ToDouble(_globalDataTable.Rows[CopiedRows]["X2"]);
                            double Y = Convert.ToDouble(_globalDataTable.Rows[CopiedRows]["Y2"]);
                            // OutOfBoundsDetermination returns true when a shape contains the
                            // point. A false here means the second point lies outside every index
                            // shape, so only that point and its deltas are cleared; USE and Reason
                            // are kept.
                            bool OutOfBounds = OutOfBoundsDetermination(X, Y);
                            if (!OutOfBounds)
                            {
                                _globalDataTable.Rows[CopiedRows]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["deltaY"] = DBNull.Value;
                                dataGridView1.Refresh();
                            }
                        }
                        // The first point decides whether the row is usable at all. When it lies
                        // on no shape, the row gets "OB", USE false and a read-only lock, which
                        // also drops any second point the step above kept.
                        if (_globalDataTable.Rows[CopiedRows]["X1"] != DBNull.Value && _globalDataTable.Rows[CopiedRows]["Y1"] != DBNull.Value)
                        {
                            double X = Convert.ToDouble(_globalDataTable.Rows[CopiedRows]["X1"]);
                            double Y = Convert.ToDouble(_globalDataTable.Rows[CopiedRows]["Y1"]);
                            bool OutOfBounds = OutOfBoundsDetermination(X, Y);
                            if (OutOfBounds)
                            {
                                //do nothing
                            }
                            else
                            {
                                _globalDataTable.Rows[CopiedRows]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["deltaY"] = DBNull.Value;
                                _globalDataTable.Rows[CopiedRows]["USE"] = false;
                                _globalDataTable.Rows[CopiedRows]["Reason"] = "OB";
                                dataGridView1.Rows[CopiedRows].ReadOnly = true;
                                dataGridView1.Refresh();
                            }
                        }
                        // Checked after the bounds tests, so a row that just became "OB" is not
                        // touched here. A "CI" row keeps its reason but loses its second point and
                        // deltas.
                        if (Convert.ToString(_globalDataTable.Rows[CopiedRows]["Reason"]) == "CI")
                        {
                            _globalDataTable.Rows[CopiedRows]["X2"] = DBNull.Value;
                            _globalDataTable.Rows[CopiedRows]["Y2"] = DBNull.Value;
                            _globalDataTable.Rows[CopiedRows]["deltaX"] = DBNull.Value;
                            _globalDataTable.Rows[CopiedRows]["deltaY"] = DBNull.Value;
                            _globalDataTable.Rows[CopiedRows]["USE"] = false;
                            _globalDataTable.Rows[CopiedRows]["Reason"] = "CI";
                            dataGridView1.Rows[CopiedRows].ReadOnly = true;
                            dataGridView1.Refresh();
                        }
                    }
                }//end for
            }
        }
        /// <summary>
        /// A true result means a shape of _SHPfile was found at the point. MapWinGIS is asked
        /// first, using a zero-size search box and zero tolerance. Only when that finds nothing
        /// does clsExtentsCheck.ReCheckExtentsOfShape decide, and the shape index it returns is
        /// discarded.
        /// </summary>
        private bool OutOfBoundsDetermination(double X2, double Y2)
        {
            Extents tmpExtents = new ExtentsClass();
            // Min and max corners are both (X2, Y2), so the search box is a single point with no
            // height or depth.
            tmpExtents.SetBounds(X2, Y2, 0.0, X2, Y2, 0.0);
            // objSelectedShapes receives the found handles by ref; only the bool result is used
            // here.
            object objSelectedShapes = new object();
            bool shapesFound = _SHPfile.SelectShapes(tmpExtents, 0.0, SelectMode.INCLUSION, ref objSelectedShapes); // don't use Shapefile.SelectShapes(Extent)
            if (!shapesFound)
            {
                int it;
                clsExtentsCheck def = new clsExtentsCheck();
                shapesFound = def.ReCheckExtentsOfShape(_SHPfile, X2, Y2, out it);
            }
            return shapesFound;
        }//end funciton
        /// <summary>
        /// setXYCurrent returns -1 when there's no usable current row, and then nothing on the map
        /// changes. Otherwise the map goes to the row's tile, zooms and redraws the circles and
        /// charts for the changed cell's row. The neighbour image layer is dropped last.
        /// </summary>
        private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            int intShapeHandle = -1;
            int intIndex = setXYCurrent();
            if (intIndex != -1)
            {
                // viewSpecificTile is skipped for a shapefile of type SHP_NULLSHAPE; the zoom
                // still runs.
                if (_SHPfile.ShapefileType != ShpfileType.SHP_NULLSHAPE)
                {
                    viewSpecificTile(out intShapeHandle);
                }

                ZoomFocus();

                // Circles and charts need bound data; with no DataSource only the view moves.
                if (dataGridView1.DataSource != null)
                {
                    drawCircles(e.Cell.RowIndex);
                    if (_blnChrtLoaded)
                    {
                        plotCharts(e.Cell.RowIndex);
                    }
                }
                RemoveNeighbourLayer();
            }
        }
        private void addShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addShapefile();
        }
        /// <summary>
        /// Keeps one frmLoadIndexShape: an open one is restored and brought forward instead of
        /// opening a second. A new one is shown modally and hands its choices back through
        /// GetSetShpFileImgFolder.
        /// </summary>
        private void addShapefile()
        {
            bool blnIsafrmLoadIndexShapeOpen = false;

            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmLoadIndexShape)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                        frm.WindowState = FormWindowState.Normal; //Change the state as required
                    frm.BringToFront();
                    blnIsafrmLoadIndexShapeOpen = true;
                    break;
                }
            }
            if (!blnIsafrmLoadIndexShapeOpen)
            {
                frmLoadIndexShape indexShapeLoadForm = new frmLoadIndexShape(_int_FORM_TYPE, this);
                indexShapeLoadForm.AddItemCallback = new getIndexShape_ImgFolder(GetSetShpFileImgFolder);
                indexShapeLoadForm.ShowDialog();// kill this dialog before main form
            }

            // The scale box is refreshed whichever branch ran.
            mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);//addShapeFile
        }
        /// <summary>
        /// A null field ID only warns, and loading still goes on with the previous _strFieldID.
        /// Loading needs both a shapefile name and a first image folder. The image type is stored
        /// lower-case with a leading dot, e.g. "TIF" becomes ".tif"; an empty type keeps the
        /// previous _strImgType.
        /// </summary>
        private void GetSetShpFileImgFolder(string strSHPFileName, string strBoundarySHPFileName, string[] strArrayImageFolder, string strFieldID, string strImgType, ProjectInformation projInfo)
        {
            _projInfo = projInfo;
            if (strFieldID != null)
            {
                _strFieldID = strFieldID;
            }
            else
            {
                MessageBox.Show("Plese select a Field Name that points to the images.");
            }
            if (strSHPFileName != "" && strArrayImageFolder[0] != "")
            {
                if (strImgType != "")
                {
                    _strImgType = "." + strImgType.ToLower();
                }
                loadShapeFile(strSHPFileName, strBoundarySHPFileName, strArrayImageFolder);
            }
            else
            {
                MessageBox.Show("Plese select Index Shape File and Image Folder.");
            }
        }//end getSetshapefileimgavalues
        #region MouseUp
        /// <summary>
        /// Handles a map mouse-up by button (1 left, 2 right) and by the tool flags set in the
        /// *_Selected helpers. The left-click blocks are separate ifs, so more than one can run on
        /// one click. The one exception is browse-image, which returns early. Every path that
        /// doesn't return ends by syncing the scale box and the slider.
        /// </summary>
        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            //-----------------Main tools and buttons:-----------------//
            clsExtentsCheck Chk = new clsExtentsCheck();
            //start of main MouseUp
            if (e.button == 1)
            {//start of left click if statements loaded Images or selectPoint in index
                //**********************update coordinates****************************//
                if (_blnSelectPoint)
                {
                    // In select-point mode a left click becomes the current row's coordinates.
                    double projX, projY;
                    double workingProjX = _dblNODATA;
                    double workingProjY = _dblNODATA;
                    int intRowIndex = -1;
                    projX = e.x;
                    projY = e.y;
                    m_axmap.PixelToProj(projX, projY, ref workingProjX, ref workingProjY);
                    //***************Before droping and working out extents check if catch is in bounds
                    bool blnChecked = Chk.methodExtentsCheck(_SHPfile, workingProjX, workingProjY);
                    // A click outside the index shapes does nothing: no message, and
                    // changeToModeSelectPoint is not called.
                    if (blnChecked)
                    {
                        //***************Check if off Extents
                        bool extentsDrop = Chk.displayExtents(m_axmap.Extents, workingProjX, workingProjY);
                        // displayExtents is false for a point outside the visible map extents, and
                        // only that case shows the message. A click with no current row (Y is -1)
                        // passes silently.
                        if (extentsDrop && dataGridView1.CurrentCellAddress.Y >= 0)
                        {
                            intRowIndex = (Convert.ToInt32(dataGridView1.CurrentCellAddress.Y));
                            // The coordinates are written into the row before the circles and
                            // charts redraw, so those show the new point.
                            updateDataTable(intRowIndex, workingProjX, workingProjY);
                            drawCircles(dataGridView1.CurrentCellAddress.Y);

                            dataGridView1.Refresh();
                            if (_blnChrtLoaded)
                            {
                                plotCharts(dataGridView1.CurrentCellAddress.Y);
                            }
                        }
                        else if (!extentsDrop)
                            MessageBox.Show("Invalid Selection. You must select a point within the displayed extents of the Map Component.");
                        // Called after every in-bounds click, valid or not, to put the map back
                        // into select-point mode.
                        changeToModeSelectPoint();//SelectPointEnd
                    }//end if blnExtents Checked
                }//end if form type catch MODE 0 index
                //**********************update coordinates END************************//
                //**********************Browse images*********************************//
                if (_blnBrowseImage)
                {
                    int x = e.x;//
                    int y = e.y;//
                    double projX = _dblNODATA, projY = _dblNODATA;//
                    bool blnImageLoaded = false;
                    m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;//changeToModeBrowseImages
                    m_axmap.PixelToProj(x, y, ref projX, ref projY);//

                    //ensure point is in bounds first:
                    bool blnChecked = Chk.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnChecked)
                    {
                        // Order matters here. The neighbour layer, the transparent layer and the
                        // current image are removed before loadImageContainingPoint adds the image
                        // under the click. moveAllImagesAboveShapefile then lifts that image above
                        // the index layer.
                        LoadNeighbourRemoveLayer();
                        RemoveTransparentLayer();
                        clearImage();
                        blnImageLoaded = loadImageContainingPoint(projX, projY);
                        moveAllImagesAboveShapefile();
                        // This return skips the identifier and drag-load checks and the
                        // scale/slider sync at the end of the handler.
                        return;
                    }//end if in bounds
                }//end if BrowsedImages;
                //**********************Browse images END*****************************//
                //***********************Data Identifier******************************//
                if (_blnIdentifier)
                {

                    // In identifier mode a left click shows the image name stored on the shape
                    // under the cursor.
                    double projX, projY, nativeProjX, nativeProjY;
                    string fieldToLookUp = _strFieldID;
                    int intLookupFieldIndex = -1;
                    bool blnIndex = false;
                    bool blnChecked = false;
                    nativeProjX = _dblNODATA;
                    nativeProjY = _dblNODATA;
                    projX = e.x;
                    projY = e.y;
                    m_axmap.PixelToProj(projX, projY, ref nativeProjX, ref nativeProjY);
                    //ensure point is in bounds first:
                    blnChecked = Chk.methodExtentsCheck(_SHPfile, nativeProjX, nativeProjY);
                    if (blnChecked)
                    {
                        // The same single-point search as in OutOfBoundsDetermination, except that
                        // here the shape handle is needed, not just the bool.
                        Extents tmpExtents = new ExtentsClass();
                        tmpExtents.SetBounds(nativeProjX, nativeProjY, 0.0, nativeProjX, nativeProjY, 0.0);
                        // find a shape in the shapefile where the mouse up occured
                        object objSelectedShapes = new object();
                        blnIndex = _SHPfile.SelectShapes(tmpExtents, 0.0, SelectMode.INCLUSION, ref objSelectedShapes); // don't use Shapefile.SelectShapes(Extent)
                        int LookUpShape = -1;
                        if (blnIndex)
                        {
                            /* cast the returnval as an int array - the 
                            contents are the indexes that were found as "the shapes intersecting the search rectangle"*/
                            int[] shpHnd = objSelectedShapes as int[];
                            // Only the first handle is used; any other shapes found at the point
                            // are ignored.
                            LookUpShape = Convert.ToInt32(shpHnd[0]);
                            intLookupFieldIndex = axMap1_MouseBlnIdentifier2(fieldToLookUp, intLookupFieldIndex, LookUpShape);
                        }
                        else
                        {
                            clsExtentsCheck obj1 = new clsExtentsCheck();
                            // Fallback when the point search finds nothing; LookUpShape receives
                            // the handle from clsExtentsCheck.
                            bool blnReCheck = obj1.ReCheckExtentsOfShape(_SHPfile, nativeProjX, nativeProjY, out LookUpShape);
                            if (blnReCheck)
                            {
                                intLookupFieldIndex = axMap1_MouseBlnIdentifier2(fieldToLookUp, intLookupFieldIndex, LookUpShape);
                            }
                        }

                    }//end blnChecked
                }
                //***********************Data identifier End**************************//
                if (_blnDragLoadImages)
                {
                    // Runs on any left click while drag-load mode is on, wherever the click lands.
                    LoadDraggedImages();
                }
            }//if ClickLeft end
            else if (e.button == 2)
            {//Right click start
                //**********************Zoom image covering full screen***************//
                if (!_blnShiftKeyPressed)
                {
                    m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;//changeToModeBrowseImages
                    MapWinGIS.Extents clickedExtents = new MapWinGIS.ExtentsClass();
                    m_axmap.ZoomToLayer(_intImgLayerHandle);
                }//end if no shift key
                else
                {//then reset image to NO transperancy
                    m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;//changeToModeBrowseImages
                    // With Shift, neighbouring images around the click are loaded, but only when
                    // an image is loaded and its file still exists on disk.
                    if (_IMG != null && File.Exists(((MapWinGIS.Image)_IMG).Filename))
                    {
                        double projX, projY, workingProjX, workingProjY;
                        workingProjX = _dblNODATA;
                        workingProjY = _dblNODATA;
                        projX = e.x;//
                        projY = e.y;//
                        m_axmap.PixelToProj(projX, projY, ref workingProjX, ref workingProjY);//
                        //change variable and basically turn on neighbouring images.
                        _blnImgNeighbourLayer = true;
                        RemoveTransparentLayer();
                        loadNeighbour(workingProjX, workingProjY);
                        //reset transparency / transparency
                        FillTransparency(_SHPfile.Filename, ref m_axmap);
                        // Cursor mode becomes cmNone and the cursor matches the active tool: a
                        // cross in select-point mode, an arrow otherwise.
                        m_axmap.CursorMode = MapWinGIS.tkCursorMode.cmNone;
                        if (_blnSelectPoint)
                        {
                            m_axmap.MapCursor = MapWinGIS.tkCursor.crsrCross;
                        }
                        else
                        {
                            m_axmap.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                        }

                    }
                    // Cleared even when no image was loaded, so each Shift flag is used for one
                    // right click.
                    _blnShiftKeyPressed = false;
                }//end if shiftkey is pressed
            }//else if end (right click)

            // The scale box is updated first, and the slider is then set from the text just
            // written there.
            mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);//axMap1_MouseUp2
            //set slider bar too.
            m_zoomfactorbar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
            mapUtils.setSliderBarFromScale(ref m_zoomfactorbar, _dblScaleIncrements, _dblSteps,  Convert.ToDouble(txtCurrentScale.Text));
            m_zoomfactorbar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
        }//end function

        /// <summary>
        /// The passed-in intLookupFieldIndex is overwritten by the lookup on strLookupField, and
        /// that result is returned. When the result is below 0, no message appears. Otherwise the
        /// field's value for shape LookUpShape is cast to string and stripped of folder and
        /// extension. getImageFileNameFromShapeFile turns that into a full path, whose name and
        /// folder are shown. Example: a cell "photos\tile_07.tif" gives "tile_07" to look up.
        /// </summary>
        private int axMap1_MouseBlnIdentifier2(string strLookupField, int intLookupFieldIndex, int LookUpShape)
        {
            string strImagePath = "";
            AAMapUtilities utils = new AAMapUtilities();
            intLookupFieldIndex = utils.getFieldIndex(strLookupField, _SHPfile.Filename);
            if (intLookupFieldIndex > -1)
            {
                string imgName = Path.GetFileNameWithoutExtension((string)_SHPfile.get_CellValue(intLookupFieldIndex, LookUpShape));
                strImagePath = getImageFileNameFromShapeFile(imgName);

                MessageBox.Show("Image name:\t" + Path.GetFileName(strImagePath) + "\nPath:\t\t" + Path.GetDirectoryName(strImagePath), "Image Identifier", MessageBoxButtons.OK);
            }//end intfield is not -1
            return intLookupFieldIndex;
        }//end function
        #endregion//event mouseup functions End
        #region MouseMove

        /// <summary>
        /// The status bar shows the cursor's map coordinates first, then its pixel position in
        /// parentheses. screenPixX/Y receive the map coordinates from PixelToProj, while projX/Y
        /// keep the raw pixel values.
        /// </summary>
        private void axMap1_MouseMoveEvent(object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            double projX = _dblNODATA, projY = _dblNODATA, screenPixX = _dblNODATA, screenPixY = _dblNODATA;

            // where did we go in the world?
            projX = e.x;
            projY = e.y;
            m_axmap.PixelToProj(projX, projY, ref screenPixX, ref screenPixY);//
            // show results in labels
            toolStripStatusLabel1.Text = (screenPixX).ToString()  + "," + (screenPixY).ToString() + " (" + projX.ToString() + "," + projY.ToString() + ")";
        }//end mousemoveevents
        #endregion
        #region Tools and Button Controls
        //**********************DYnamic Button Control****************************//
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Each tool button follows the same pattern. checkLayers must find a loaded layer, and
            // changeToModeClear resets the other tools. Then the map cursor mode is set,
            // neighbour-image mode is turned off and the button is shown checked.
            AAMapUtilities checkMapLayers = new AAMapUtilities();
            if (checkMapLayers.checkLayers(ref m_axmap)) //check image loaded before tool clicked
            {
                changeToModeClear();//start selectionControl
                m_axmap.CursorMode = tkCursorMode.cmZoomIn;
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnZoomIn_Selected();
            }
            else
            {
                //do nothing. check Layer method will issue popup "please load an image"
            }
        }
        /// <summary>
        /// The zoom, pan and clear helpers only change the button's checked look. The map's
        /// CursorMode is set by the click handlers.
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
            // Nothing to do, no show-state toggle on Full extent.
        }
        private void btnFullExtent_unSelected()
        {
            btnFullExtent.Checked = false;
        }
        /// <summary>
        /// Unlike the zoom and pan helpers, this pair also sets _blnBrowseImage, which decides
        /// whether a left click loads an image.
        /// </summary>
        private void btnBrowseImage_Selected()
        {
            BtnBrowseImage.Checked = true;
            _blnBrowseImage = true;
        }
        private void btnBrowseImage_unSelected()
        {
            BtnBrowseImage.Checked = false;
            _blnBrowseImage = false;
        }
        private void btnClearImage_Selected()
        {
            btnClearImage.Checked = true;
        }
        private void btnClearImage_unSelected()
        {
            btnClearImage.Checked = false;
        }
        /// <summary>
        /// _blnSelectPoint makes left clicks write coordinates into the current row. It also picks
        /// the cross cursor after a Shift+right click.
        /// </summary>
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
        /// _blnIdentifier makes left clicks show the image name of the shape under the cursor.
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
        //**********************Tool Button Control*******************************//
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkMapLayers = new AAMapUtilities();
            if (checkMapLayers.checkLayers(ref m_axmap)) //check image loaded before tool clicked
            {
                changeToModeClear();
                m_axmap.CursorMode = MapWinGIS.tkCursorMode.cmZoomOut;
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnZoomOut_Selected();
            }
            else
            {
                //do nothing. check Layer method will issue popup "please load an image"
            }
        }
        private void btnPan_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkMapLayers = new AAMapUtilities();
            if (checkMapLayers.checkLayers(ref m_axmap)) //check image loaded before tool clicked
            {
                changeToModeClear();
                m_axmap.CursorMode = MapWinGIS.tkCursorMode.cmPan;
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnPan_Selected();
            }
            else
            {
                //do nothing. check Layer method will issue popup "please load an image"
            }
        }
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkMapLayers = new AAMapUtilities();
            if (checkMapLayers.checkLayers(ref m_axmap)) //check image loaded before tool clicked
            {
                changeToModeClear();
                // Full extent has no cursor mode of its own; the map is zoomed out right away and
                // the slider jumps to its minimum.
                m_axmap.ZoomToMaxExtents();
                m_axmap.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                _blnImgNeighbourLayer = false;
                btnFullExtent_Selected();
                mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);
                m_zoomfactorbar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                // With the handler detached, the jump to Minimum doesn't run
                // BtnSlideBar_ValueChanged.
                m_zoomfactorbar.Value = m_zoomfactorbar.Minimum;
                m_zoomfactorbar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
            }
            else
            {
                //do nothing. check Layer method will issue popup "please load an image"
            }
        }
        /// <summary>
        /// When anything is loaded, frmPhotoBook is closed before the prompt, even if the user then
        /// cancels. Yes saves to the known project path, or asks for one when there's none. The
        /// project is cleared only when saving succeeds. No clears without saving. With nothing
        /// loaded, the project is simply cleared.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnCloseProject = false;

            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                closeFrmPhotoBook();

                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;

                //  Displays the MessageBox.
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (_strAAPFilePath != "")
                    {
                        if (saveProject())
                        {
                            blnCloseProject = clearCupboard();
                        }
                    }
                    else
                    {
                        if (saveProjectAs())
                        {
                            blnCloseProject = clearCupboard();
                        }
                    }
                }
                else if (result == DialogResult.No)
                {

                    blnCloseProject = clearCupboard();

                }
                else if (result == DialogResult.Cancel)
                {
                    // Do Nothing
                }
            }
            else
            {
                blnCloseProject = clearCupboard();
            }//

        }
        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            toggleToModeSelectPoint();
        }
        //**********************Menu Item Control*********************************//
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No save prompt is shown here before Close.
            this.Close();
        }
        /// <summary>
        /// Unlike the close handler, Yes always goes through saveProjectAs, and the form closes
        /// only when that returns true. Cancel leaves the form open.
        /// </summary>
        private void exitButtonMethod()
        {
            //close application
            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                //  Configure the message box to be displayed
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;

                //  Displays the MessageBox.
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (saveProjectAs())
                        this.Close();
                }
                else if (result == DialogResult.No)
                {
                    this.Close();//application closes
                }
                else if (result == DialogResult.Cancel)
                {
                    // Do Nothing
                }
            }
            else
            {
                this.Close();//application closes
            }
        }
        #endregion//Tools and Menu Item Contorls End
        /// <summary>
        /// Importing needs a loaded layer. The file is read into its own table, and frmSelectionCSV
        /// works on a copy of the shared table. The result replaces _globalDataTable only if the
        /// dialog leaves one in staticCompleteDataTableWithPaths. Any exception in the block is
        /// reported as a possibly corrupt CSV.
        /// </summary>
        private void csvFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strFilePath;
            bool blnComplete = false;
            clsFileHandler obj1 = new clsFileHandler();
            AAMapUtilities checkMapLayers = new AAMapUtilities();
            if (checkMapLayers.checkLayers(ref m_axmap)) //check image loaded before tool clicked
            {
                try
                {
                    strFilePath = obj1.csvFileDialog();
                    // A null path ends the import without a message.
                    if (strFilePath != null)
                    {
                        // initializeDataTable is called only when the table has fewer than 22
                        // columns, so a table that already has them keeps its columns.
                        if (_globalDataTable.Columns.Count < 22)
                        {
                            initializeDataTable(_globalDataTable);
                        }
                        DataTable data_FileData = new DataTable();
                        blnComplete = obj1.CSVreadMultipleColumns(strFilePath, ref data_FileData, _globalDataTable.Rows.Count);//have to take count cus of sample set

                        if (blnComplete)
                        {
                            // The dialog gets a Copy, so the shared table stays unchanged unless a
                            // completed table is handed back.
                            frmSelectionCSV frmSC = new frmSelectionCSV(false, _globalDataTable.Copy(), data_FileData, _SHPfile, null);

                            frmSC.ShowDialog();
                            this.Refresh();

                            // Detached while the grid is rebound and rows are locked, so
                            // dataGridView1_SelectionChanged doesn't run for each selection change
                            // along the way.
                            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);

                            if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                            {
                                _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                            }
                            if (_globalDataTable.Rows.Count != 0)
                            {
                                updateDataGridView();
                            }
                            // Runs even on an empty table; its loop then has nothing to do.
                            rowUnselectable();
                            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

                            // Duplicate IDs are checked on the rebound grid, not on the raw file
                            // data.
                            checkRepeatIDS();
                            if (_LoadedCSVhasReps)
                            {
                                MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                                frmGlobalID newCat = new frmGlobalID();
                                newCat.ShowDialog();
                                if (frmGlobalID.blnSuccess)
                                {
                                    dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                                    string strstrNewID = "";
                                    // assignNewID rewrites IDs in the shared table by ref;
                                    // strstrNewID isn't read afterwards.
                                    newCat.assignNewID(ref _globalDataTable, ref strstrNewID);
                                    dataGridView1.Refresh();
                                    dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

                                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                                    _LoadedCSVhasReps = false;
                                    // Both flags are reset only on success, so a cancelled dialog
                                    // leaves _LoadedCSVhasReps true until the next check.
                                    frmGlobalID.blnSuccess = false;
                                }//end if blnSuccess
                            }//end if _LoadedCSVhasReps
                        }//end if blnComplete
                    }//end if file exists
                }//end try
                catch (Exception)
                {
                    MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                }//end catch
            }//end if layerload image load before doing this, its to pass it to Directory dialog path, but check may change.
            else
            {
                MessageBox.Show("Please load an image.");
            }//end else
        }//end btnClikc

        /// <summary>
        /// Compares the ID cell of every grid row with every other row as text and counts matching
        /// ordered pairs. Any count above zero flags duplicates. Example: IDs A, B, A match at
        /// (0,2) and (2,0), giving a count of 2, so _LoadedCSVhasReps becomes true.
        /// </summary>
        private void checkRepeatIDS()
        {
            //check same ID
            string strName = "";
            string nName = "";
            int nRowCount = 0;

            for (int n = 0; n < dataGridView1.Rows.Count; n++)
            {
                nName = dataGridView1.Rows[n].Cells["ID"].Value.ToString();
                for (int s = 0; s < dataGridView1.Rows.Count; s++)
                {
                    if (n != s)
                    {
                        strName = dataGridView1.Rows[s].Cells["ID"].Value.ToString();

                        if (strName == nName)
                        {
                            nRowCount++;
                        }
                    }
                    else {/*Do nothing*/}

                }
            }
            //notice user to create global ID
            if (nRowCount > 0)
            {
                _LoadedCSVhasReps = true;
            }
            else
            {
                _LoadedCSVhasReps = false;
            }
        }

        /// <summary>
        /// Keeps one frmAbout: an open one is restored and brought forward, otherwise a new one is
        /// shown modally.
        /// </summary>
        private void aboutAccuracyAnalystToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnfrmAboutOpen = false;

            foreach (Form frm in Application.OpenForms)
            {
                if (frm is frmAbout)
                {
                    if (frm.WindowState != FormWindowState.Normal)
                        frm.WindowState = FormWindowState.Normal; //Change the state as required
                    frm.BringToFront();
                    blnfrmAboutOpen = true;
                    break;
                }
            }
            if (!blnfrmAboutOpen)
            {
                frmAbout AboutACH = new frmAbout();
                AboutACH.ShowDialog();
            }

        }

        /// <summary>
        /// Uses the same prompt as closing, but each branch ends in loadProject. The scale box is
        /// refreshed only when _blnProjectLoaded is set afterwards. A failed save on Yes cancels
        /// the open.
        /// </summary>
        private void projectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded || _blnImageLoaded || _blnShpFileLoaded)
            {
                // Display "DO YOU WANT TO SAVE"m and Configure the message box to be displayed
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                //  Displays the MessageBox.
                DialogResult result = MessageBox.Show("Do you want to save the current project?", "", buttons);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (_strAAPFilePath != "")
                    {
                        if (saveProject())
                        {
                            loadProject();
                            if (_blnProjectLoaded)
                            {
                                mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);// open project successfull
                            }
                        }
                    }//end if
                    else//else didn't have save path so saveAs
                    {
                        if (saveProjectAs())
                        {
                            loadProject();
                            if (_blnProjectLoaded)
                            {
                                mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);// open project successfull
                            }
                        }
                    }//end else
                }
                else if (result == DialogResult.No)
                {
                    loadProject();
                    if (_blnProjectLoaded)//Normal branch
                    {
                        mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);// open project successfull
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    // Do Nothing
                }
            }
            else
            {
                loadProject();//this function first clears cupboard, so no need to clear cupboardbefore hand
                if (_blnProjectLoaded)//Normal branch
                {
                    mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);// open project successfull
                }
            }
        }

        /// <summary>
        /// Builds overviews for the loaded image with gdaladdo, using nearest-neighbour resampling
        /// and -ro. With -ro the dataset is opened read-only, so the overviews go to an external
        /// file.
        /// </summary>
        private void createOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_IMG == null)
            {
                MessageBox.Show("Please load an image.");
                return;
            }
            // gdaladdo is resolved four folders above the startup folder.
            string exePath = Path.Combine(Application.StartupPath, @"..\..\..\..\Gdal\gdalwin32-1.6\bin\gdaladdo.exe");

            // The file name is quoted so a path with spaces stays one argument. Levels 2 4 8 16
            // halve the size each step: a 4096-pixel-wide image gets overviews 2048, 1024, 512 and
            // 256 pixels wide.
            string commandArgs = @" -r nearest -ro """ + _IMG.Filename + @"""";
            commandArgs +=  @" 2 4 8 16";

            // WorkingDirectory is unset and UseShellExecute is false, so gdaladdo starts in the
            // current directory, which is set to the startup folder here.
            System.IO.Directory.SetCurrentDirectory(Application.StartupPath) ;

            ProcessStartInfo gdalInfo = new ProcessStartInfo(exePath, commandArgs);
            // Redirecting standard output requires UseShellExecute to be false.
            gdalInfo.RedirectStandardOutput = true;
            gdalInfo.WindowStyle = ProcessWindowStyle.Hidden;
            gdalInfo.UseShellExecute = false;

            Process gdal = System.Diagnostics.Process.Start(gdalInfo);
            StreamReader reader = gdal.StandardOutput;

            // The UI thread waits at most two seconds. A pool thread then reads the rest of the
            // output, waits for exit, writes the output to the console and disposes the process
            // and reader.
            gdal.WaitForExit(2000);

            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                using (gdal)
                using (reader)
                {
                    string output = reader.ReadToEnd();
                    gdal.WaitForExit();
                    Console.WriteLine(output);
                }
            });
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            calculateTable();
        }
        /// <summary>
        /// The USE fields of the current row are copied before the row check. Validation and
        /// charting run only when a row is current, and a table that fails validation shows a
        /// message instead of charts.
        /// </summary>
        private void calculateTable()
        {
            validate fromVal = new validate();
            DataTable works_SystemCalRef;//
            copyDataTableUseFields(out works_SystemCalRef, dataGridView1.CurrentCellAddress.Y);

            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                bool blnValid = fromVal.validateDataTable4Cols(ref works_SystemCalRef);
                if (blnValid)
                {
                    plotCharts(dataGridView1.CurrentCellAddress.Y);
                }
                else MessageBox.Show("Please complete the checked Grid Data.");
            }
        }//end calculate table
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // With cmNone, no built-in zoom or pan acts on map clicks.
            m_axmap.CursorMode = MapWinGIS.tkCursorMode.cmNone;
        }

        /// <summary>
        /// Map mouse events are turned off while reviewSelectionPoints runs, so map clicks don't
        /// reach the mouse handlers. The finally block turns them back on whether the review
        /// finishes or throws. An AccessViolationException is swallowed; any other exception still
        /// propagates after the flags are restored.
        /// </summary>
        private void btnReview_Click(object sender, EventArgs e)
        {
            try
            {
                m_axmap.SendMouseDown = false;
                m_axmap.SendMouseMove = false;
                m_axmap.SendMouseUp = false;
                reviewSelectionPoints();

            }
            catch (AccessViolationException)
            { }
            finally
            {
                m_axmap.SendMouseDown = true;
                m_axmap.SendMouseMove = true;
                m_axmap.SendMouseUp = true;
            }
        } //end function btnReview

        //method for updating GPS features:
        private void enableGPSDiableShapefileButtons()
        {
            // Called once the index shapefile opens, enabling the GPS point menu items.
            addGPSPointsToolStripMenuItem.Enabled = true;
            createSurveyPointsToolStripMenuItem.Enabled = true;
        }

        #region Load SHP and images
        #endregion
        /// <summary>
        /// Only one index shapefile can be loaded: calling this while _blnShpFileLoaded is set just
        /// shows a message. After a successful Open, the layer is added through the legend with key
        /// "BaseLayer", which moveAllImagesAboveShapefile finds in any case. The image folders are
        /// stored before HighlightImagesDontExist runs. Any exception is shown in a message box.
        /// </summary>
        private void loadShapeFile(string strShapeFileName, string strBoundaryShapeFileName, string[] strArrayImagePath)
        {
            string strProjAsWKT = null;
            try
            {
                if (!_blnShpFileLoaded)
                {
                    // Both shapefile objects are replaced up front; loadBoundaryFile replaces the
                    // boundary one again when a boundary path is given.
                    _SHPfile = new ShapefileClass();
                    _BoundarySHPfile = new ShapefileClass();
                    if (_SHPfile.Open(strShapeFileName))
                    {
                        _strSHPFileName = strShapeFileName;  //NEW
                        _shpFileExtents = new ExtentsClass();
                        // The new ExtentsClass is replaced by the shapefile's own extents on the
                        // next line.
                        _shpFileExtents = _SHPfile.Extents;
                        newLegend.legendBaselayers.Groups.Add("Base Layer");
                        _intShpLayerHandle = newLegend.legendBaselayers.Layers.Add(_SHPfile, true);
                        newLegend.legendBaselayers.Map.set_LayerKey(_intShpLayerHandle, "BaseLayer");
                        // An empty boundary name skips the boundary layer; a null name still
                        // reaches loadBoundaryFile, which ignores it.
                        if (strBoundaryShapeFileName != "")
                        {
                            _strBoundarySHPFileName = strBoundaryShapeFileName;  //NEW
                            loadBoundaryFile(strBoundaryShapeFileName);
                        }
                        //
                        LoadOptions();//load defaults
                        //
                        //enable GPS ((ImportGPSDataToolStripMenuItem))
                        enableGPSDiableShapefileButtons();
                        //

                        m_axmap.SendMouseMove = true;//for identifier functions
                        m_axmap.SendMouseUp = true;
                        // Set only after Open succeeds, so a failed Open leaves the form free to
                        // try again.
                        _blnShpFileLoaded = true;
                        _strImageFolders = strArrayImagePath;
                        HighlightImagesDontExist();
                        strProjAsWKT = _SHPfile.Projection;
                    }
                    // extentsMapScreenShot runs even when Open fails.
                    extentsMapScreenShot();
                }
                else
                {
                    MessageBox.Show("ShapeFile already loaded");
                }
            }//end try
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }//end function new shapefile for new dataset

        /// <summary>
        /// Adds the boundary as a gray outline, 2 wide, keyed "BoundaryLAYER". Polygon types get
        /// fill transparency 0 so only the edges show, while polyline types get just width and
        /// color. Any other shape type is opened but never added to the map.
        /// </summary>
        private void loadBoundaryFile(string strBoundarySHPFileName)
        {
            if (strBoundarySHPFileName != null)
            {
                if (File.Exists(strBoundarySHPFileName))
                {
                    _BoundarySHPfile = new ShapefileClass();

                    if (_BoundarySHPfile.Open(strBoundarySHPFileName))
                    {
                        //if poly
                        if (_BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYGON ||
                            _BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYGONZ ||
                            _BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYGONM)
                        {
                            _intBoundaryShpLayerHandle = m_axmap.AddLayer(_BoundarySHPfile, true);
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerFillTransparency(_intBoundaryShpLayerHandle, 0.0f);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2.0f);
                            // ColorTranslator.ToOle packs the color as an OLE color integer, which
                            // is converted to uint for MapWinGIS.
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray)));
                        }
                        //if polyline
                        else if (_BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYLINE ||
                                 _BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYLINEZ ||
                                 _BoundarySHPfile.ShapefileType == ShpfileType.SHP_POLYLINEM)
                        {
                            _intBoundaryShpLayerHandle = m_axmap.AddLayer(_BoundarySHPfile, true);
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2.0f);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, System.Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray)));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves each layer keyed "IMAGE" (any case) to the position just after the layer keyed
        /// "BASELAYER". When no base layer exists, nothing moves. Example: with the base layer at
        /// position 0 and an image at 3, the image moves to position 1.
        /// </summary>
        public void moveAllImagesAboveShapefile()
        {
            for (int i = 0; i < m_axmap.NumLayers; i++)
            {
                int intLayerHandle = m_axmap.get_LayerHandle(i);
                string strLayerKey = m_axmap.get_LayerKey(intLayerHandle);
                if (strLayerKey.ToUpper() == "IMAGE")
                {
                    int intCurrenImagePos = m_axmap.get_LayerPosition(intLayerHandle);
                    for (int j = 0; j < m_axmap.NumLayers; j++)
                    {
                        int intBaseLayerHandle = m_axmap.get_LayerHandle(j);
                        string strBaseLayerKey = m_axmap.get_LayerKey(intBaseLayerHandle);
                        if (strBaseLayerKey.ToUpper() == "BASELAYER")
                        {
                            // Recomputed for each image, so the base layer's position after
                            // earlier moves is used.
                            int intBaseLayerPosition = m_axmap.get_LayerPosition(intBaseLayerHandle) + 1;
                            m_axmap.MoveLayer(intCurrenImagePos, intBaseLayerPosition);
                            break;
                        }
                    }//end loop to find base layer
                }
            }//end if image
        }//end move image above shpfile
    }//class End

    #endregion//Main form end
}
