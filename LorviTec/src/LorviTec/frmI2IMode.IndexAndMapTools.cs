/*
 * Drives the map side of the image-to-image form. It loads an index shapefile and its tile images
 * into the MapWinGIS control, and it routes mouse clicks to point selection, neighbour browsing or
 * image identification according to mode flags that the toolbar handlers set. It also imports CSV
 * point tables into _globalDataTable. Shared state lives in form fields: _SHPfile, _IMG, the layer
 * handles, the mode flags and the loaded flags, which the close, exit and project handlers read
 * before offering to save. After a CSV import, rows whose points fall outside the index polygons,
 * or that the CSV dialog listed, are cleared and locked in the grid.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MapWinGIS;
using System.Diagnostics;
using LorviTec.Forms;
using System.Runtime.CompilerServices;

namespace LorviTec
{
    public partial class frmI2IMode : Form, MapWinGIS.ICallback
    {
        /// <summary>
        /// Walks every grid row and uses the same index in _globalDataTable, so it relies on the
        /// grid rows being in table order; an empty grid changes nothing. A row already marked "OB"
        /// has its second point and deltas cleared, USE set false and its grid row made read-only.
        /// Otherwise, a second point outside the index polygons loses X2, Y2 and the deltas but
        /// keeps USE and Reason. A first point outside them turns the row into an "OB" row. A "CI"
        /// row is cleared and locked the same way but keeps "CI".
        /// </summary>
        private void rowUnselectable()
        {
            if (dataGridView1.Rows.Count != 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) == "OB")
                    {
                        _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                        _globalDataTable.Rows[i]["USE"] = false;
                        _globalDataTable.Rows[i]["Reason"] = "OB";

                        dataGridView1.Rows[i].ReadOnly = true;
                        dataGridView1.Refresh();
                    }
                    else
                    {
                        // OutOfBoundsDetermination returns true when the point is inside, so false
                        // here means X2,Y2 lies outside every polygon and the fallback check also
                        // failed.
                        if (_globalDataTable.Rows[i]["X2"] != DBNull.Value && _globalDataTable.Rows[i]["Y2"] != DBNull.Value)
                        {
                            double X2 = Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                            double Y2 = Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);

                            bool blnOut = OutOfBoundsDetermination(X2, Y2);

                            if (blnOut == false)
                            {
                                _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;

                                dataGridView1.Refresh();
                            }
                        }

                        // The first point decides the whole row: when it lies outside, the row is
                        // excluded even if X2,Y2 passed the check above.
                        if (_globalDataTable.Rows[i]["X1"] != DBNull.Value && _globalDataTable.Rows[i]["Y1"] != DBNull.Value)
                        {
                            double X1 = Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                            double Y1 = Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);

                            bool blnOut = OutOfBoundsDetermination(X1, Y1);

                            if (blnOut)
                            {
                                // do nothing
                            }
                            else
                            {
                                _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                                _globalDataTable.Rows[i]["USE"] = false;
                                _globalDataTable.Rows[i]["Reason"] = "OB";

                                dataGridView1.Rows[i].ReadOnly = true;
                                dataGridView1.Refresh();
                            }
                        }

                        // Tested after the bounds checks, so a "CI" row is cleared and locked even
                        // when both of its points lie inside the polygons.
                        if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) == "CI")
                        {

                            _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                            _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                            _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                            _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                            _globalDataTable.Rows[i]["USE"] = false;
                            _globalDataTable.Rows[i]["Reason"] = "CI";

                            dataGridView1.Rows[i].ReadOnly = true;
                            dataGridView1.Refresh();

                            continue; // do nothing
                        }
                    }
                }



            } // if (dataGridView1.Rows.Count != 0)
        }
        /// <summary>
        /// Returns true when (X2, Y2) lies inside the shapefile, whatever the name suggests. The
        /// point becomes a zero-size extent at z 0, and SelectShapes with INCLUSION and zero
        /// tolerance reports whether any shape contains it. Only when that finds nothing is
        /// clsExtentsCheck.ReCheckExtentsOfShape asked, and its answer is returned instead. The
        /// matching shape indices in vRes and aShapeFile are discarded; callers only need the
        /// yes/no result.
        /// </summary>
        private bool OutOfBoundsDetermination(double X2, double Y2)
        {
            MapWinGIS.Extents ext = new MapWinGIS.Extents();
            double x2 = X2;
            double y2 = Y2;
            double z2 = 0.0;
            ext.SetBounds(x2, y2, z2, x2, y2, z2);
            object vRes = new object();
            bool blnRet2 = ((IShapefile)_SHPfile).SelectShapes(ext, 0, SelectMode.INCLUSION, ref vRes);
            if (blnRet2 == false) // point is not in in shape file polygons
            {
                int aShapeFile;
                clsExtentsCheck clsExtChk = new clsExtentsCheck();
                blnRet2 = clsExtChk.ReCheckExtentsOfShape(_SHPfile, X2, Y2, out aShapeFile);
            }

            return blnRet2;
        }

        private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            int aShapeFile = -1;
            int intIndex = -1;

            if (intIndex != -1)
            {
                if (_SHPfile.ShapefileType != ShpfileType.SHP_NULLSHAPE)
                {
                    // show shapefile tile based on current point selected
                    viewSpecificTile(out aShapeFile);
                }


                // zoom to selected point
                ZoomFocus();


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
        /// If a frmLoadIndexShape window is already open, it is restored from a minimized or
        /// maximized state and brought to the front.
        /// </summary>
        private void addShapefile()
        {
            bool exists = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmLoadIndexShape)
                {
                    if (f.WindowState != FormWindowState.Normal)
                        f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    f.BringToFront();
                    exists = true;
                    break;
                }
            }
            if (exists == false)
            {
            }

        }
        /// <summary>
        /// Receives the choices made for the index shapefile. It stores the project info, the field
        /// name that ties shapes to image files and the image extension, then loads the shapefile
        /// together with the image folder. A null field name only triggers a warning and does not
        /// stop the load. Empty shapefile or folder paths stop the load with a message.
        /// </summary>
        private void GetSetShpFileImgFolder(string strSHPFileName,
                                            string strImageFolder,
                                            string strFieldID,
                                            string strImgType,
                                            ProjectInformation projInfo)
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

            if (strSHPFileName != "" && strImageFolder != "")
            {
                // The type is lowercased and prefixed with a dot, so "TIF" becomes ".tif", the
                // form axMap1_MouseBlnIdentifier2 appends to image names; an empty type keeps the
                // previous _strImgType.
                if(strImgType != "")
                    _strImgType = "." + strImgType.ToLower();
                loadShapeFile(strSHPFileName,strImageFolder);    
            }
            else
            {
                MessageBox.Show("Plese select Index Shape File and Image Folder.");
            }
        }

        /// <summary>
        /// Handles mouse-up according to the mode flags. For button 1, the select-point,
        /// browse-image and identifier branches are tested one after another as separate ifs, not
        /// as alternatives. The browse branch returns early, which also skips the scale refresh at
        /// the end. Button 2 loads neighbour images around the click once an image is on the map.
        /// Every branch first turns the pixel position into map coordinates with PixelToProj.
        /// </summary>
        private void axMap1_MouseUpEvent(object sender, AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            clsExtentsCheck clsExtnChk = new clsExtentsCheck();
            
            // Select point
            if (e.button == 1)
            {
                // Select-point mode: the clicked map position is written to the current grid row
                // through updateDataTable, and circles and charts are redrawn for that row.
                if (_blnSelectPoint == true)
                {
                    double dummyX, dummyY;
                    double projX = _dblNODATA;
                    double projY = _dblNODATA;

                    dummyX = e.x;
                    dummyY = e.y;
                    axMap1.PixelToProj(dummyX, dummyY, ref projX, ref projY);

                    int aShapeFile;
                    
                    // Clicks outside the shapefile's extents are ignored silently in this mode,
                    // and changeToModeSelectPoint is not called for them.
                    bool blnPointIsInMap = clsExtnChk.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnPointIsInMap)
                    {
                        bool blnClickedInsideDisplayedExtent = clsExtnChk.displayExtents((MapWinGIS.Extents)axMap1.Extents, projX, projY);
                        // A point is stored only when it lies inside the part of the map currently
                        // shown and a grid row is current; CurrentCellAddress.Y is -1 when no cell
                        // is current. No message appears when the click was inside the displayed
                        // extent but no row was current.
                        if (blnClickedInsideDisplayedExtent && dataGridView1.CurrentCellAddress.Y >= 0)
                        {
                            aShapeFile = Convert.ToInt32(dataGridView1.CurrentCellAddress.Y);
                            // this is where datagridview points gets the new values.
                            updateDataTable(aShapeFile, projX, projY);
                            drawCircles(dataGridView1.CurrentCellAddress.Y);
                            dataGridView1.Refresh();
                            if (_blnChrtLoaded)
                            {
                                plotCharts(dataGridView1.CurrentCellAddress.Y);
                            }
                        } // blnClickedInsideDisplayedExtent
                        else if (!blnClickedInsideDisplayedExtent)
                            MessageBox.Show("Invalid Selection. You must select a point within the displayed extents of the Map Component.");

                        // Runs for any click inside the shapefile extents, whether or not a point
                        // was stored.
                        changeToModeSelectPoint();
                    } // blnPointIsInMap

                } // if (blnSelectPoint = true

                // Browse mode: a click inside the shapefile extents drops the current neighbour
                // layer and then hands the point to loadImageContainingPoint.
                if (_blnBrowseImage == true)
                {
                    int x = e.x;
                    int y = e.y;
                    double projX = _dblNODATA;
                    double projY = _dblNODATA;
                    bool blnImageLoaded = false;
                    axMap1.MapCursor = tkCursor.crsrMapDefault;
                    axMap1.PixelToProj(Convert.ToDouble(x), Convert.ToDouble(y), ref projX, ref projY);

                    // is point in is in the shape file extents
                    bool blnPointIsInMap = clsExtnChk.methodExtentsCheck(_SHPfile, projX, projY);

                    if (blnPointIsInMap)
                    {
                        LoadNeighbourRemoveLayer();
                        blnImageLoaded = loadImageContainingPoint(projX, projY);
                        // Returning here skips the identifier branch and the scale refresh at the
                        // end of the handler.
                        return;
                    } // blnPointIsInMap
                } // blnBrowseImage == true

                // if a point is loaded make an image identification.
                if (_blnIdentifier == true)
                {
                    double dummyX, dummyY;
                    string strLookupField = _strFieldID; //for ichip this is ignored.required for index.
                    int intLookupFieldIndex = -1;
                    
                    bool blnOut = false;
                    bool blnPointIsInMap = false;
                    

                    double projX = _dblNODATA;
                    double projY = _dblNODATA;

                    dummyX = e.x;
                    dummyY = e.y;
                    axMap1.PixelToProj(dummyX, dummyY, ref projX, ref projY);

                    // is point in is in the shape file extents
                    blnPointIsInMap = clsExtnChk.methodExtentsCheck(_SHPfile, projX, projY);
                    if (blnPointIsInMap)
                    {
                        // check to see if you can select images only from selected photograph
                        MapWinGIS.Extents ext = new MapWinGIS.Extents();
                        double x2 = projX;
                        double y2 = projY;
                        double z2 = 0.0;
                        // A zero-size extent at the click finds the polygon containing it, as in
                        // OutOfBoundsDetermination; when several shapes match, only the first
                        // index in vRes is used.
                        ext.SetBounds(x2, y2, z2, x2, y2, z2);
                        object vRes = new object();
                        blnOut = ((IShapefile)_SHPfile).SelectShapes(ext, 0, SelectMode.INCLUSION, ref vRes);

                        int shpRecno = -1;
                        if (blnOut == true)
                        {
                            int[] rec = vRes as int[];
                            shpRecno = Convert.ToInt32(rec[0]);
                            intLookupFieldIndex = axMap1_MouseBlnIdentifier2(strLookupField, intLookupFieldIndex, shpRecno);
                        }
                        // The fallback reports its own shape index through shpRecno; the
                        // identifier message appears only when one of the two lookups succeeds.
                        if (blnOut == false)// point is not in in shape file polygons
                        {
                            clsExtentsCheck clsExtChk = new clsExtentsCheck();
                            blnOut = clsExtChk.ReCheckExtentsOfShape(_SHPfile, projX, projY, out shpRecno);
                            if (blnOut == true)
                            {
                                intLookupFieldIndex = axMap1_MouseBlnIdentifier2(strLookupField, intLookupFieldIndex, shpRecno);
                            }
                        }
                        
                    } // if (blnPointIsInMap
                } // blnIdentifier == true
            } // e.btn = 1
            else
            if (e.button == 2)
            {
                 //Set cursor to default (no pan or zoom).
                axMap1.MapCursor = tkCursor.crsrMapDefault;

                 //Remove neighbour image.
                if (!(_blnSelectPoint == true || _blnBrowseImage == true) && !_blnDataGridRow)
                {
                    // don't remove layers when in identifier mode
                }
                else
                {
                    // Neighbour loading happens only in select-point or browse mode or when
                    // _blnDataGridRow is set, and only once an image is on the map.
                    if (_IMG != null) //if image is loaded
                    {
                        LoadNeighbourRemoveLayer();

                         //Declare variables.
                        double dummyX, dummyY;
                        double projX = _dblNODATA;
                        double projY = _dblNODATA;
                        dummyX = e.x;
                        dummyY = e.y;

                        //Convert coordinates to TWorld.
                        axMap1.PixelToProj(dummyX, dummyY, ref projX, ref projY);

                        //Add neighbour images from working folder.
                        _blnImgNeighbourLayer = true;
                        // _blnImgNeighbourLayer is raised just before loadNeighbour; the zoom, pan
                        // and full-extent buttons lower it again.
                        loadNeighbour(projX, projY);

                        //Change mode in dependance of the one we're working in.
                        axMap1.CursorMode = tkCursorMode.cmNone;
                        // With cmNone the control no longer zooms or pans on its own; the cross
                        // cursor marks select-point mode and the arrow marks every other mode.
                        if (_blnSelectPoint == true) //if blnSelectPoint then change cursor
                        {
                            axMap1.MapCursor = tkCursor.crsrCross;
                        }
                        else
                        {
                            axMap1.MapCursor = tkCursor.crsrArrow;
                        }
                    }
                }
            }
            // Refreshes the scale text box after every mouse-up except the browse-image path,
            // which returns earlier.
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
        }
        /// <summary>
        /// Resolves the image for shape LookUpShape. It finds the column index of strLookupField in
        /// the shapefile's attribute table, reads that cell and strips any directory and extension.
        /// It then rebuilds the path from _strImageFolder and _strImgType: a cell "tiles\A12.jpg"
        /// with folder "img" and type ".tif" gives "img\A12.tif". The incoming intLookupFieldIndex
        /// is overwritten. When the returned index is below zero, no message is shown.
        /// </summary>
        private int axMap1_MouseBlnIdentifier2(string strLookupField, int intLookupFieldIndex, int LookUpShape)
        {
            AAMapUtilities mapUtils = new AAMapUtilities();
            intLookupFieldIndex = mapUtils.getFieldIndex(strLookupField, ((IShapefile)_SHPfile).Filename);
            if (intLookupFieldIndex >= 0)
            {
                string strImgName;
                string strImagePath;

                strImgName = Path.GetFileNameWithoutExtension((string)((IShapefile)_SHPfile).get_CellValue(intLookupFieldIndex, LookUpShape));
                strImagePath = _strImageFolder + "\\" + strImgName + _strImgType;

                MessageBox.Show("Image name:\t" + Path.GetFileName(strImagePath) + "\nPath:\t\t" + Path.GetDirectoryName(strImagePath), "Image Identifier", MessageBoxButtons.OK);
            }
            return intLookupFieldIndex;
        }

        /// <summary>
        /// Shows the projected coordinates and then the pixel position in the status bar, for
        /// example "512300.5,6120400.2 (240,118)"; numbers use the current culture's format.
        /// </summary>
        private void axMap1_MouseMoveEvent(object sender, AxMapWinGIS._DMapEvents_MouseMoveEvent e)
        {
            //converts x and y coordinates from the map control to projected coords0
            double dummyX, dummyY;

            //now make sure we have initialized our coordinates to an out-of-band value
            double projX = _dblNODATA;
            double projY = _dblNODATA;

            dummyX = e.x;
            dummyY = e.y;

            axMap1.PixelToProj(dummyX, dummyY, ref projX, ref projY);
            toolStripStatusLabel1.Text = projX.ToString() + "," + projY.ToString() + " (" + dummyX.ToString() + "," + dummyY.ToString() + ")";
        }

        /// <summary>
        /// Like the zoom-out, pan and full-extent handlers, this does nothing until
        /// mapUtils.checkLayers accepts the map. It then clears the current mode before setting the
        /// control's cursor mode and checking its own button.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            AAMapUtilities mapUtils = new AAMapUtilities();

            if (!mapUtils.checkLayers(ref axMap1))
            {
                return;
            }
            changeToModeClear();
            axMap1.CursorMode = tkCursorMode.cmZoomIn;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
            // Lowers the neighbour-layer flag that a button-2 click raises.
            _blnImgNeighbourLayer = false;

            btnZoomIn_Selected();
            
        }

        /// <summary>
        /// The _Selected/_unSelected pairs set a toolbar button's checked state. The browse-image,
        /// select-point and identifier pairs also set the mode flags that axMap1_MouseUpEvent
        /// reads, so the button state and the behaviour change together.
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
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            AAMapUtilities mapUtils = new AAMapUtilities();

            if (!mapUtils.checkLayers(ref axMap1))
            {
                return;
            }
            changeToModeClear();
            axMap1.CursorMode = tkCursorMode.cmZoomOut;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
            _blnImgNeighbourLayer = false;

            btnZoomOut_Selected();
        }
        private void btnPan_Click(object sender, EventArgs e)
        {
            AAMapUtilities mapUtils = new AAMapUtilities();

            if (!mapUtils.checkLayers(ref axMap1))
            {
                return;
            }
            changeToModeClear();
            axMap1.CursorMode = tkCursorMode.cmPan;
            axMap1.MapCursor = tkCursor.crsrMapDefault;
            _blnImgNeighbourLayer = false;

            btnPan_Selected();
        }
        /// <summary>
        /// Zooms to the maximum extents of all layers, refreshes the scale text and puts the slider
        /// back to its minimum.
        /// </summary>
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            AAMapUtilities mapUtils = new AAMapUtilities();

            if (!mapUtils.checkLayers(ref axMap1))
            {
                return;
            }
            changeToModeClear();

            axMap1.ZoomToMaxExtents();
            axMap1.MapCursor = tkCursor.crsrMapDefault;
            _blnImgNeighbourLayer = false;

            btnFullExtent_Selected();

            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);

            // The ValueChanged handler is detached while the slider is reset, so setting Minimum
            // does not run BtnSlideBar_ValueChanged; it is reattached straight after.
            BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
            BtnSlideBar.Value = BtnSlideBar.Minimum;
            BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);

        }
        /// <summary>
        /// When a project, image or shapefile is loaded, the photo book form is closed and the user
        /// is asked whether to save. Yes clears only if saveProjectAs reports success, No clears
        /// without saving, and Cancel leaves everything as it is. With nothing loaded,
        /// clearCupboard runs straight away.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blnCleanRet = false;

            if (_blnProjectLoaded == true || _blnImageLoaded == true || _blnShpFileLoaded == true)
            {
                closeFrmPhotoBook();
                MessageBoxButtons btnYesNo = MessageBoxButtons.YesNoCancel;
                DialogResult dlgRes = MessageBox.Show("Do you want to save the current project?", "", btnYesNo);
                if (dlgRes == DialogResult.Yes)
                {
                    if (saveProjectAs())
                    {
                        blnCleanRet = clearCupboard();
                    }
                }
                else
                    if (dlgRes == DialogResult.No)
                    {
                        blnCleanRet = clearCupboard();
                    }
                    else
                        if (dlgRes == DialogResult.Cancel)
                        {
                            ///// do nothing
                        }

            }
            else
            {
                blnCleanRet = clearCupboard();
            }

        }
        private void btnSelectPoint_Click(object sender, EventArgs e)
        {
            toggleToModeSelectPoint();
        }
        /// <summary>
        /// Closes the form directly, without the save prompt that exitButtonMethod shows.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Uses the same save prompt as the close handler but ends by closing the form; a failed
        /// save or Cancel keeps the form open.
        /// </summary>
        private void exitButtonMethod()
        {
            if (_blnProjectLoaded == true || _blnImageLoaded == true || _blnShpFileLoaded == true)
            {
                MessageBoxButtons btnYesNo = MessageBoxButtons.YesNoCancel;
                DialogResult dlgRes = MessageBox.Show("Do you want to save the current project?", "", btnYesNo);
                if (dlgRes == DialogResult.Yes)
                {
                    if (saveProjectAs())
                    {
                        this.Close();
                    }
                }
                else
                    if (dlgRes == DialogResult.No)
                    {
                        this.Close();
                    }
                    else
                        if (dlgRes == DialogResult.Cancel)
                        {
                            ///// do nothing
                        }

            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Imports a CSV of point pairs. The chosen file's columns are read into a separate table,
        /// and frmSelectionCSV_i2iMode works on a copy of _globalDataTable; its result comes back
        /// through staticCompleteDataTableWithPaths. The grid is then rebuilt, and rows outside the
        /// index polygons are locked. Repeated IDs force a global ID to be created, and rows the
        /// dialog listed are cleared.
        /// </summary>
        private void csvFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strFileName;
            bool blnRet = false;
            clsFileHandler flHandler = new clsFileHandler();
            AAMapUtilities mapUtils = new AAMapUtilities();

            // Needs layers on the map; cancelling the file dialog, which gives a null name, ends
            // the import without changes.
            if (!mapUtils.checkLayers(ref axMap1))
            {
                MessageBox.Show("Please load an image.");
                return;
            }
            //sets the current _globalDataTable.
            strFileName = flHandler.csvFileDialog();
            if ((string)strFileName != null)
            {
                // A table with fewer than 22 columns is given its full column layout by
                // initializeDataTable before its row count is passed to the reader.
                if (_globalDataTable.Columns.Count < 22)
                {
                    initializeDataTable(ref _globalDataTable);
                }
                DataTable dtCSVread = new DataTable();
                // The dialog receives a copy, so _globalDataTable itself is not changed unless the
                // dialog publishes a completed table.
                blnRet = flHandler.CSVreadMultipleColumns(strFileName, ref dtCSVread, _globalDataTable.Rows.Count);
                if (blnRet)
                {
                    frmSelectionCSV_i2iMode frmSlcCSV = new frmSelectionCSV_i2iMode(_globalDataTable.Copy(), dtCSVread,_SHPfile,null);
                    frmSlcCSV.ShowDialog();
                    this.Refresh();
                    // keeps the form from being opened with each selection change
                    dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

                    // When the dialog produced no table, the previous _globalDataTable stays in
                    // place.
                    if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                    {
                        _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;

                    }
                    if (_globalDataTable.Rows.Count != 0)
                    {
                        updateDataGridView();
                    }

                    // rowUnselectable runs after updateDataGridView because it sets ReadOnly on
                    // grid rows by index.
                    rowUnselectable();

                    dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);

                    // Duplicates are detected from the grid's ID column. If the global ID dialog
                    // does not report success, _LoadedCSVhasReps stays true.
                    checkRepeatIDS();
                    if (_LoadedCSVhasReps)
                    {
                        MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                        frmGlobalID frmGIDs = new frmGlobalID();
                        frmGIDs.ShowDialog();
                        if (frmGlobalID.blnSuccess)
                        {
                            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

                            string newGID = "";
                            // assignNewID rewrites IDs in _globalDataTable while selection events
                            // are detached, as they were during the rebuild above.
                            frmGIDs.assignNewID(ref _globalDataTable, ref newGID);
                            dataGridView1.Refresh();

                            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                            _LoadedCSVhasReps = false;
                            // The static success flag is reset so that the next import starts
                            // without it.
                            frmGlobalID.blnSuccess = false;
                        }
                    }

                    // Select-point mode stays disabled after an import.
                    btnSelectPoint.Enabled = false;

                    // Every grid row is checked against the row indices that
                    // frmSelectionCSV_i2iMode recorded in _intRowIchipWorldfileNotExist.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        bool blnRet2 = rowUnselectable_NoTfwFile(i);
                        if (blnRet2 == false) // means the worldifle for the image is invalid
                        {
                            continue; // do nothing
                        }
                        else // the world file of the ichip seems to be valid now check if x2,y2 are out of bounds
                        {

                        }
                    }

                    // drawCircles runs last for the current grid row, after all clearing and
                    // locking is done.
                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                }
            }
        }
        /// <summary>
        /// When intRowSelected appears in frmSelectionCSV_i2iMode._intRowIchipWorldfileNotExist,
        /// clears the second point, deltas and USE, locks the grid row and returns false. Otherwise
        /// it returns true, including when the list is empty. Unlike rowUnselectable, it leaves
        /// Reason unchanged, and a duplicate entry in the list only repeats the same clearing.
        /// </summary>
        private bool rowUnselectable_NoTfwFile(int intRowSelected)
        {
            int i = intRowSelected;

            bool blnRet = true;

            if (frmSelectionCSV_i2iMode._intRowIchipWorldfileNotExist.Count > 0)
            {
                for (int j = 0; j < frmSelectionCSV_i2iMode._intRowIchipWorldfileNotExist.Count; j++)
                {
                    if (i == frmSelectionCSV_i2iMode._intRowIchipWorldfileNotExist[j])
                    {
                        _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                        _globalDataTable.Rows[i]["USE"] = false;

                        dataGridView1.Rows[i].ReadOnly = true;
                        dataGridView1.Refresh();
                        blnRet = false;
                    }
                }
            }
            return blnRet;
        }
        /// <summary>
        /// Compares the text of every grid row's ID cell with that of every other row. Each
        /// matching pair is counted twice, once from each side, but only whether the count is above
        /// zero matters. For IDs A, B, A the count is 2 and _LoadedCSVhasReps becomes true; for A,
        /// B, C the count stays 0 and the flag is false. The work grows with the square of the row
        /// count.
        /// </summary>
        private void checkRepeatIDS()
        {
            string id1 = "";
            string id2 = "";
            int count = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                id2 = dataGridView1.Rows[i].Cells["ID"].Value.ToString();

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (i != j)
                    {
                        id1 = dataGridView1.Rows[j].Cells["ID"].Value.ToString();
                        if (id1 == id2)
                        {
                            count++;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            if (count > 0)
            {
                _LoadedCSVhasReps = true;
            }
            else
            {
                _LoadedCSVhasReps = false;
            }

        }
        /// <summary>
        /// Restores an open About form to normal size and brings it to the front; otherwise opens a
        /// new one modally.
        /// </summary>
        private void aboutAccuracyAnalystToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool exists = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmAbout)
                {
                    if (f.WindowState != FormWindowState.Normal)
                        f.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    f.BringToFront();
                    exists = true;
                    break;
                }
            }
            if (exists == false)
            {
                frmAbout frmAboutform = new frmAbout();
                frmAboutform.ShowDialog();
            }
        }
        /// <summary>
        /// Uses the same save prompt as closing but loads a project afterwards; Cancel or a failed
        /// save keeps the current state.
        /// </summary>
        private void projectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (_blnProjectLoaded == true || _blnImageLoaded == true || _blnShpFileLoaded == true)
            {
                MessageBoxButtons btnYesNo = MessageBoxButtons.YesNoCancel;
                DialogResult dlgRes = MessageBox.Show("Do you want to save the current project?", "", btnYesNo);
                if (dlgRes == DialogResult.Yes)
                {
                    if (saveProjectAs())
                    {
                        loadProject();
                    }
                }
                else
                    if (dlgRes == DialogResult.No)
                    {
                        loadProject();
                    }
                    else
                        if (dlgRes == DialogResult.Cancel)
                        {
                            ///// do nothing
                        }

            }
            else
            {
                loadProject();
            }
        }
        /// <summary>
        /// Runs GDAL's gdaladdo on the file named by _strSHPFileName. It uses nearest-neighbour
        /// resampling, the read-only -ro switch, which builds external overviews, and levels 2, 4,
        /// 8 and 16. The executable path is relative, so the working directory is first set to the
        /// application's startup folder.
        /// </summary>
        private void createOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string executable = @"..\..\..\..\Gdal\gdalwin32-1.6\bin\gdaladdo.exe";
            string args = " -r nearest -ro \"" + _strSHPFileName + "\"";
            args = args + " 2 4 8 16";
            // this is the current working directory:
            Directory.SetCurrentDirectory(Application.StartupPath);
            ProcessStartInfo psi = new ProcessStartInfo(executable, args);
            psi.RedirectStandardOutput = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            // UseShellExecute must be false for standard output to be redirected.
            psi.UseShellExecute = false;
            Process p = Process.Start(psi);
            StreamReader sReader = p.StandardOutput;
            // Blocks the UI thread for at most two seconds; the process may still be running after
            // that.
            p.WaitForExit(2000);
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                using (p)
                using (sReader)
                {
                    // Reading to the end and the unlimited wait happen on a thread-pool thread,
                    // and the using blocks dispose the process and the reader once the output has
                    // been written to the console.
                    string buffer = sReader.ReadToEnd();
                    p.WaitForExit();
                    Console.WriteLine(buffer);
                }
            });
        }
        /// <summary>
        /// Copies the USE fields for the current row into tbl and plots charts only when
        /// validateDataTable4Cols accepts tbl. With no current row (-1), nothing is validated or
        /// plotted.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            validate val = new validate();
            DataTable tbl;

            copyDataTableUseFields(out tbl, dataGridView1.CurrentCellAddress.Y);

            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                bool blnFilled = val.validateDataTable4Cols(ref tbl);
                if (blnFilled)
                {
                    plotCharts(dataGridView1.CurrentCellAddress.Y);
                }
                else
                    MessageBox.Show(" Please complete the checked Grid Data.");
            }
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            axMap1.CursorMode = tkCursorMode.cmNone;
        }
        /// <summary>
        /// Map mouse events are switched off while reviewSelectionPoints runs and switched back on
        /// in finally, so they come back even if it throws. An AccessViolationException is
        /// swallowed; any other exception still propagates after the events are restored.
        /// </summary>
        private void btnReview_Click(object sender, EventArgs e)
        {
            try
            {
                axMap1.SendMouseDown = false;
                axMap1.SendMouseMove = false;
                axMap1.SendMouseUp = false;

                reviewSelectionPoints();
            }
            catch (AccessViolationException)
            {
                // do nothing
            }
            finally
            {
                axMap1.SendMouseDown = true;
                axMap1.SendMouseMove = true;
                axMap1.SendMouseUp = true;
            }
        }

        /// <summary>
        /// Once a shapefile is loaded, its menu entry is disabled and the GPS-point and
        /// survey-point entries are enabled.
        /// </summary>
        private void enableGPSDiableShapefileButtons()
        {
            addShapeToolStripMenuItem.Enabled = false;
            addGPSPointsToolStripMenuItem.Enabled = true;
            createSurveyPointsToolStripMenuItem.Enabled = true;
        }
        /// <summary>
        /// Loads an index shapefile and then asks the user for the image folder. It refuses a
        /// second load and opens the file only if it exists. It then records the name and extents,
        /// adds the shapefile as a layer and assigns the chosen folder before
        /// HighlightImagesDontExist runs. Any exception is only reported in a message box.
        /// </summary>
        private void loadShapeFile(string strShapeFileName)
        {
            string strProj = null;
            try
            {
                if (_blnShpFileLoaded == false)
                {
                    _SHPfile = new MapWinGIS.Shapefile();

                    if (File.Exists(strShapeFileName) && ((IShapefile)_SHPfile).Open(strShapeFileName,null))
                    {
                        _strSHPFileName = strShapeFileName;
                        _shpFileExtents = new MapWinGIS.ExtentsClass();
                        _shpFileExtents = ((IShapefile)_SHPfile).Extents;
                        _intShpLayerHandle = axMap1.AddLayer(_SHPfile, true);

                        LoadOptions();
                        enableGPSDiableShapefileButtons();
                        extentsMapScreenShot();

                        //allow callback events to be fired...
                        axMap1.SendMouseMove = true;
                        axMap1.SendMouseUp = true;


                        // _blnShpFileLoaded is set only after a successful open, so a failed open
                        // allows another attempt; the two-argument overload behaves the same way.
                        _blnShpFileLoaded = true;

                        clsFileHandler flHan = new clsFileHandler();
                        _strImageFolder = flHan.imgFolderDialog();
                        HighlightImagesDontExist();

                        //Remove open shapefile button
                        addShapeToolStripMenuItem.Enabled = false;

                        strProj = ((IShapefile)_SHPfile).Projection;
                        if (strProj == "")
                        {
                        }
                    }
                    else
                    {
                        MessageBox.Show("The Shapefile \n " + strShapeFileName + "\n couldn't be loaded");
                    }
                }
                else
                {
                    MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Follows the same sequence as the single-argument overload, but the image folder comes
        /// from the caller. There is no File.Exists check before Open, and extentsMapScreenShot
        /// runs whether or not Open succeeded.
        /// </summary>
        private void loadShapeFile(string strShapeFileName, string strImagePath)
        {
            string strProj = null;
            try
            {
                if (_blnShpFileLoaded == false)
                {
                    _SHPfile = new MapWinGIS.Shapefile();

                    if (((IShapefile)_SHPfile).Open(strShapeFileName, null))
                    {
                        _strSHPFileName = strShapeFileName;
                        _shpFileExtents = new MapWinGIS.ExtentsClass();
                        _shpFileExtents = ((IShapefile)_SHPfile).Extents;
                        _intShpLayerHandle = axMap1.AddLayer(_SHPfile, true);
                        
                        LoadOptions();
                        enableGPSDiableShapefileButtons();
                        //allow callback events to be fired...
                        axMap1.SendMouseMove = true;
                        axMap1.SendMouseUp = true;

                        _blnShpFileLoaded = true;
                        _strImageFolder = strImagePath;

                        HighlightImagesDontExist();

                        //Remove open shapefile button
                        addShapeToolStripMenuItem.Enabled = false;

                        strProj = ((IShapefile)_SHPfile).Projection;
                        if (strProj == "")
                        {
                        }
                    }
                    extentsMapScreenShot();
                }
                else
                {
                    MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens strFileName as the image tile for shape intShape and adds it as a map layer.
        /// Returns false when an image is already loaded, the file is missing (the stored image
        /// metrics are then zeroed), Open fails, or the tile fails the size check. In that last
        /// case the catch block unloads the tile and passes the shape to HighlightCorruptImages.
        /// Returns true only after the layer is added and _blnImageLoaded is set.
        /// </summary>
        private bool loadImage(string strFileName, int intShape)
        {
            bool blnRet = false;
            string strProj = null;

            try
            {

                if (_blnImageLoaded == true)
                {
                    MessageBox.Show("Image already loaded");
                    return blnRet;
                }
                if (strFileName != null && File.Exists(strFileName))
                {
                    _IMG = new MapWinGIS.Image();
                    MapWinGIS.Shape shp = new MapWinGIS.Shape();
                    shp = (MapWinGIS.Shape)((IShapefile)_SHPfile).get_Shape(intShape);

                    nameSpaceCallback_I2IMode.mapCallback cb = new nameSpaceCallback_I2IMode.mapCallback();

                    // After getImageDetails, the tile passes only if its pixel counts and cell
                    // sizes are positive and its ground size (pixels times cell size) is strictly
                    // between 80% and 120% of the shape's extent on both axes. For a shape 1000
                    // units wide, 2000 columns at 0.55 give 1100 and pass. At 0.4 they give 800,
                    // which is not above 800, so the tile fails. A failing tile throws
                    // AccessViolationException, which the catch below handles like any other
                    // failure.
                    if (((IImage)_IMG).Open(strFileName, MapWinGIS.ImageType.USE_FILE_EXTENSION, true, cb))
                    {
                        //Get the image details.
                        getImageDetails(strFileName);

                        // Exception handling for corrputed tiles/size and orientation differences (if needed)
                        if (!(_imgHeight > 0 && _imgWidth > 0 &&
                            (_imgdx > 0) && (_imgdy > 0) && 
                            _imgHeight * _imgdy < 1.2 * (shp.Extents.yMax - shp.Extents.yMin) &&
                            _imgWidth * _imgdx < 1.2 * (shp.Extents.xMax - shp.Extents.xMin) &&
                            _imgHeight * _imgdy > 0.8 * (shp.Extents.yMax - shp.Extents.yMin) &&
                            _imgWidth * _imgdx > 0.8 * (shp.Extents.xMax - shp.Extents.xMin) 
                            )
                           )
                        {
                            // this is not a valid tile, probably blank/corrupted image
                            throw new AccessViolationException();
                        }


                        // The catch block removes the image layer through this stored handle.
                        _intImgLayerHandle = axMap1.AddLayer(_IMG, true);
                       
                        //allow callback events to be fired...
                        axMap1.SendMouseMove = true;
                        axMap1.SendMouseUp = true;
                        this.axMap1.Refresh();

                        // Set appropriate cursor for selected mode
                        axMap1.MapCursor = tkCursor.crsrArrow;

                        _blnImageLoaded = true;

                        if (strProj == "")
                        {
                        }
                        blnRet = true;
                    }
                }
                else
                {
                    // A null or missing file name zeroes the image metrics and returns false
                    // without a message.
                    _imgHeight = 0; _imgWidth = 0; _imgdx = 0; _imgdy = 0; _imgXLlCenter = 0; _imgYLlCenter = 0;
                }

                return blnRet;
            }
            catch (Exception) // something irregular ocurred with the tile, most common distorted image, try load a "valid" one
            {
                // Any failure resets the image metrics, closes _IMG and removes the layer stored
                // in _intImgLayerHandle before restoring the arrow cursor.
                _imgHeight = 0; _imgWidth = 0; _imgdx = 0; _imgdy = 0; _imgXLlCenter = 0; _imgYLlCenter = 0;
                ((IImage)_IMG).Close();
                axMap1.RemoveLayer(_intImgLayerHandle);
                this.axMap1.Refresh();
                // Set appropriate cursor for selected mode
                axMap1.MapCursor = tkCursor.crsrArrow;
                if (strFileName != null)
                {
                    // The size warning is skipped when shape intShape in layer handle 0 already
                    // has a black fill; the shape goes to HighlightCorruptImages in both cases.
                    if (axMap1.get_ShapeFillColor(0, intShape) != Color.Black)
                    {
                        string emessage = "Size / Orienation Differences Between Shape And Image Detected.";
                        MessageBox.Show(emessage, "Error");
                    }
                    HighlightCorruptImages(intShape);
                }


                if (strProj == "")
                {
                }
                return blnRet;
            }
        }

        /// <summary>
        /// Hands the shape index, the map and the shapefile layer handle to
        /// AAMapUtilities.LoadCorruptImagesColors.
        /// </summary>
        private void HighlightCorruptImages(int intShapeCorruptImage)
        {
            AAMapUtilities mapUtil = new AAMapUtilities();
            mapUtil.LoadCorruptImagesColors(intShapeCorruptImage, ref axMap1,ref _intShpLayerHandle);
        }
        
    }



}
