using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;
using AxMapWinGIS;
using System.IO;
using OSGeo.GDAL;
using OSGeo.OSR;
using System.Xml.Linq;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace LorviTec.Forms
{
    public partial class frmReviewer : Form
    {
        /// <summary>
        /// Resets the map to the shapefile plus freshly loaded images: layers above the shapefile
        /// layer are removed, images are loaded for the current selection, the interaction mode is
        /// cleared, and mouse-up and select-box events are switched on so later clicks and box
        /// selections reach this form's handlers.
        /// </summary>
        public void LoadFullModeImages()
        {
            //Added to clear all loaded images (Image Layers in the Map control)
            for (int i = this.axMap1.NumLayers; i > _intShpLayerHandle; --i)
            {
                this.axMap1.RemoveLayer(i);
            }
            //multiple image handler for full mode loading all the images in the shapefile in image type view
            multipleImageVizHandlerForFullMode();
            changeToModeClear();
            // The map raises MouseUp and SelectBoxFinal only when these two flags are true, and
            // the handlers attached next depend on those events.
            this.axMap1.SendMouseUp = true;
            this.axMap1.SendSelectBoxFinal = true;
            this.axMap1.SelectBoxFinal += new AxMapWinGIS._DMapEvents_SelectBoxFinalEventHandler(this.axMap1_SelectBoxFinal);
            this.axMap1.MouseUpEvent += new AxMapWinGIS._DMapEvents_MouseUpEventHandler(this.axMap1_MouseUpEvent);
            
            //Ancilary Layers Draw
            loadAncilaryLayers();
        }
        /// <summary>
        /// Method to handle multiple image depiction when viewing in Context. 
        /// </summary>
        private void multipleImageVizHandler()
        {
            // Takes the layer 0 selection held by clsSelectionMultiple; null means nothing was
            // selected and no image is loaded. The selection is cleared afterwards either way, so
            // each box selection loads its images once.
            List<int> selectedShapes = clsSelectionMultiple.GetSelectedShapes(0);
            utils util = new utils();
            AAMapUtilities mapUtilities = new AAMapUtilities();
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
        /// Loads one image per selected shape and returns true, or false after an exception. The
        /// image name comes from each shape's _strField attribute with directory and extension
        /// stripped, and is searched for in each of _strImageFolders in order with _strImgType
        /// appended. Example: a cell value of tile_07.jp2 with type tif becomes tile_07.tif, and
        /// the first folder holding that file wins.
        /// </summary>
        private bool loadDragImages(List<int> selectedShapes)
        {
            int a = -1;
            int imageIndex = -1;
            string strImage = null;

            // Normalises the extension to start with a dot, so a stored value of tif becomes .tif
            // before it is joined to the file name; the field itself is updated, so later callers
            // see the dotted form.
            if (!_strImgType.StartsWith("."))
            {
                _strImgType = "." + _strImgType;
            }
            try
            {
                AAMapUtilities mapUtilities = new AAMapUtilities();
                int lookupFieldIndex = mapUtilities.getFieldIndex(_strField, _SHPfile.Filename);
                int intLookUpShape = -1;
                // A missing lookup field (index below zero) skips loading entirely but still
                // returns true.
                if (lookupFieldIndex >= 0)
                {
                    for (int i = 0; i < selectedShapes.Count; i++)
                    {
                        intLookUpShape = Convert.ToInt32(selectedShapes[i]);
                        // a keeps the shape being processed so the catch block can highlight the
                        // shape whose image failed; it is still -1 if the failure happens before
                        // the loop starts.
                        a = intLookUpShape;
                        // Reset for every shape so a path found for an earlier shape is never
                        // reused when no folder holds this one; in that case null is passed on.
                        strImage = null;
                        string strShape = Path.GetFileNameWithoutExtension((string)this._SHPfile.get_CellValue(lookupFieldIndex, intLookUpShape));

                        for (int j = 0; j < _strImageFolders.Length; j++)
                        {
                            if (File.Exists(_strImageFolders[j] + @"\" + strShape + _strImgType))
                            {
                                strImage = _strImageFolders[j] + @"\" + strShape + _strImgType;
                                break;
                            }
                        }

                        // Each image is passed with its shape index, so the image is paired with
                        // the shape it belongs to.
                        Load3x3SingleImage(strImage, intLookUpShape);
                    }
                }

                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;

                return true;
            }
            catch (System.Exception ex)
            {
                // On failure the cached image geometry (size, cell size, lower-left centre) is
                // zeroed and _IMG closed so no half-loaded image state is left for the next load;
                // the user is then told and the shape recorded in a is marked as corrupt.
                _imgHeight = 0;
                _imgWidth = 0;
                _imgdx = 0.0d;
                _imgdy = 0.0d;
                _imgXLlCenter = 0.0d;
                _imgYLlCenter = 0.0d;
                _IMG.Close();
                if (imageIndex > -1)
                    axMap1.RemoveLayer(imageIndex);

                axMap1.Refresh();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                string strMessage = "Size / Orienation Differences Between Shape And Image Detected." + "\n\n" + ex.Message;
                MessageBox.Show(strMessage, "Error");
                //Highlight Corrupt Image in the shapefile
                HighlightCorruptImages(a);

                return false;
            }
        }

        /// <summary>
        /// Same flow as multipleImageVizHandler but reads and clears the form's own
        /// m_SelectedShapes instead of the clsSelectionMultiple selection; LoadFullModeImages uses
        /// this one.
        /// </summary>
        private void multipleImageVizHandlerForFullMode()
        {
            
            List<int> selectedShapes = GetSelectedShapes(0);
            utils util = new utils();
            AAMapUtilities mapUtilities = new AAMapUtilities();
            if (selectedShapes != null)
            {
                loadDragImages(selectedShapes);
            }
            else
            {

            }
            ClearSelectedShapes();
        }

        /// <summary>
        /// Minimises every open frmFixedScaleReview found in Application.OpenForms; other forms
        /// keep their window state.
        /// </summary>
        private static void minimizeFSR()
        {
            foreach (Form oForm in Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    oForm.WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Empties the form's per-layer selection store that GetSelectedShapes reads from.
        /// </summary>
        public void ClearSelectedShapes()
        {
            this.m_SelectedShapes.Clear();
        }

        /// <summary>
        /// The entry for the given layer is cast with as, so an entry that is not a List&lt;int&gt;
        /// comes back as null, which the image handlers treat as no selection.
        /// </summary>
        public List<int> GetSelectedShapes(int Layer)
        {
            return this.m_SelectedShapes[Layer] as List<int>;
        }

        /// <summary>
        /// Hands the current _globalDataTable to the fixed-scale review window and has it redraw
        /// its status plot and read its scale. The loop only checks that a frmFixedScaleReview is
        /// open; the calls go through the fixedScaleReview field, once for each open form of that
        /// type.
        /// </summary>
        private void drawStatusTrackPlot()
        {
            //get currente data table handle for the status corners plot
            int currentRow = -1;//Error - show the blue background at all times
            if (_globalDataTable.Rows.Count > 0)
                currentRow = dataGridView1.CurrentCellAddress.Y;
            foreach (Form oForm in Application.OpenForms)
            {
                if (oForm is frmFixedScaleReview)
                {
                    fixedScaleReview._globalDataTable = _globalDataTable;
                    fixedScaleReview.drawStatusTrackPlot();
                    fixedScaleReview.getCurrentScale();
                }
            }
        }

        /// <summary>
        /// Turns a clicked map point into a review-point edit chosen by the user: Yes adds a new
        /// row, No moves the current row to the point, Cancel changes nothing. Whatever the answer,
        /// the comment box, current XY, unselectable rows and the circle drawing are then refreshed
        /// from the grid's current row, and true is returned.
        /// </summary>
        private bool updateDataTable(int currentRow, double projX, double projY)
        {
            dataGridView1.DataSource = _globalDataTable;
            int currIndexRow;
            int intRowCounter = 1;
            double dblProjX = projX;
            double dblProjY = projY ;
            // Rounding to two decimals is for the prompt only; the stored X1 and Y1 keep the
            // unrounded projX and projY.
            dblProjX = Math.Round(dblProjX, 2);
            dblProjY = Math.Round(dblProjY, 2);
            frmReviewExclusiveReasons reasonForm = new frmReviewExclusiveReasons();
            
            DialogResult dialogresult;
            // A temporary top-most form owns the message box so it appears above other windows;
            // the using block disposes that owner as soon as the answer is known.
            using (Form topForm = new Form { TopMost = true })
            {
                dialogresult = MessageBox.Show(topForm, "The point selected is\n\n\t(X, Y) : (" + dblProjX.ToString() + ", " + dblProjY.ToString() + ")\n\nWould you like to \n\t1. Add this as a new point    - Yes\n\n\t2. Modify the existing point  - No", "Review Point Selection", MessageBoxButtons.YesNoCancel);
            }
            if (dialogresult == DialogResult.Yes)
            {
                // The flag stays true while the new row is added and selected, and is reset at the
                // end of the method.
                _blnDataGridRow = true;
                System.Data.DataRow row = null;

                row = _globalDataTable.NewRow();

                row["USE"] = true;

                // An empty _strID means no prefix has been chosen yet, so one is fetched (possibly
                // by prompting) and _intCounterPoints is raised to the highest numeric suffix
                // already in the table. Example: existing IDs SISAA_1 and SISAA_4 give counter 4
                // and a new ID of SISAA_5. Once _strID is set, later points only use the running
                // counter.
                if (_strID == "")
                {//if no ID assigned when loading the layer
                    _strID = getIDValue();
                    getDuplicateID(_strID, ref _intCounterPoints);
                    row["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();
                }
                else row["ID"] = _strID + "_" + (_intCounterPoints + 1).ToString();

                row["X1"] = projX;
                row["Y1"] = projY;

                // The reason dialog is modal and leaves its choices in the static
                // staticAccuracyAnalystProperties fields, so the Reason, FullReason and Comment
                // values below are only valid because this call comes first.
                makeFSRnotTopMost();
                reasonForm.ShowDialog();
                makeFSRTopMost();

                row["Reason"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason;
                row["FullReason"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason;
                row["Comment"] = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment;
                row["Initials"] = strAnalystInitials;
                row["TileID"] = _strTempShapeID;
                // Adding the row to the bound table makes it the last grid row, which is why the
                // last row is selected and made current next.
                _globalDataTable.Rows.Add(row);

                dataGridView1.Refresh();
                dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Selected = true;
                dataGridView1.CurrentCell = dataGridView1.Rows[_globalDataTable.Rows.Count - 1].Cells[0];
                
                //Made changes here regarding the new point counter being used in the topmost grid view
                _intCounterPoints = _intCounterPoints + 1;
                // Only the short reason is emptied so the next point does not inherit it; the full
                // reason and comment keep their values until the dialog sets them again.
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason = "";
            }
            else if (dialogresult == DialogResult.No)
            {
                // No moves the grid's current row rather than creating one; it is skipped when no
                // row is current or the current row has no X1 or Y1, so a row without coordinates
                // is never given some this way.
                currIndexRow = dataGridView1.CurrentCellAddress.Y;

                if (currIndexRow > -1 && _globalDataTable.Rows[currIndexRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[currIndexRow]["Y1"] != System.DBNull.Value)
                {
                    _globalDataTable.Rows[currIndexRow]["X1"] = projX;
                    _globalDataTable.Rows[currIndexRow]["Y1"] = projY;

                    dataGridView1.Refresh();
                    dataGridView1.Rows[currIndexRow].Selected = true;
                    dataGridView1.CurrentCell = dataGridView1.Rows[currIndexRow].Cells[0];
                }
            }
            else if (dialogresult == DialogResult.Cancel)
            {

            }

            // From here on, the grid's current row, whichever branch ran, drives the comment box
            // and the highlighted circle.
            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
            }
            setXYCurrent();

            //Remove unselectable row in the datagridview table and reload selectable row from the top of the datatable
            rowUnselectableCorruptImage(intRowCounter);

            // Redraws every point with the current row ringed; -1 rings none.
            drawCircles(dataGridView1.CurrentCellAddress.Y);
         
            _blnDataGridRow = false;
            return true;
        }

        /// <summary>
        /// Sets _intCounterPoints (passed by ref, so the form field is written) to the highest
        /// numeric suffix among the table's IDs, but only if some ID's prefix before its last
        /// underscore equals strID. The maximum is taken over every row with a parsable suffix,
        /// whatever its prefix. Example: IDs SISAA_2, SISAA_7 and XY_9 with strID SISAA give 9.
        /// With no matching prefix the counter is left unchanged.
        /// </summary>
        private void getDuplicateID(string strID, ref int _intCounterPoints)
        {
            bool blnDuplicateFound = false;
            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                string strKeyValue = _globalDataTable.Rows[i]["ID"].ToString();
                int intSep = strKeyValue.LastIndexOf('_');
                // An ID with no underscore is compared whole, so an ID of exactly SISAA also
                // counts as a match.
                string strPrefix = intSep > -1 ? strKeyValue.Substring(0, intSep) : strKeyValue;
                if (strID == strPrefix)
                {
                    blnDuplicateFound = true;
                    break;
                }
            }

            if (blnDuplicateFound)
            {
                int intCounter = 0;
                int intTempValue = 0;
                for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                {
                    string strKeyValue = _globalDataTable.Rows[i]["ID"].ToString();
                    int intSep = strKeyValue.LastIndexOf('_');
                    short shtValue;
                    // Rows with no underscore, or whose suffix is not a whole number within the
                    // short range (for example A_B or X_40000), are skipped.
                    if (intSep < 0 || !short.TryParse(strKeyValue.Substring(intSep + 1), out shtValue))
                    {
                        continue;
                    }
                    // Row 0 seeds the maximum; if row 0 is skipped the maximum starts from 0, so
                    // any positive suffix still wins.
                    if (i == 0)
                    {
                        intCounter = shtValue;
                    }
                    else
                    {
                        intTempValue  = shtValue;
                        if (intTempValue > intCounter)
                        {
                            intCounter = intTempValue;
                        }
                        else
                        {

                        }
                    }
                }
                _intCounterPoints = intCounter;
            }
        }

        /// <summary>
        /// Returns the ID prefix for new points: the stored strReviewPointsPrefix when it is not
        /// empty, otherwise the user's answer to an input box that defaults to SISAA. The result is
        /// trimmed, cut to at most 20 characters, and replaced by SISAA when empty.
        /// </summary>
        private string getIDValue()
        {
            int intMaxCharacters = 20;
            string strIDValue = "";
            if (staticCompleteDataTableWithPaths.strReviewPointsPrefix != "")
            {
                strIDValue = staticCompleteDataTableWithPaths.strReviewPointsPrefix;
            }
            else
            {
                makeFSRnotTopMost();
                string mess = "Please enter the code for the ID's of the points to be selected." + "The maximum number of characters allowed are " + intMaxCharacters.ToString() + ". If no value is entered then the default is " + "SISAA";
                // Interaction.InputBox returns an empty string when the user cancels, which ends
                // in the SISAA default below.
                strIDValue = Interaction.InputBox(mess, "Enter ID", "SISAA", 640, 400);
                makeFSRTopMost();
            }

            //Trim the value to exclude leading and trailing white spaces
            strIDValue = strIDValue.Trim();
            if (strIDValue.Length > intMaxCharacters)
            {
                //Get a substring of the first intMaxCharacters from the front of the string to make sure the ID field is not overloaded always
                strIDValue = strIDValue.Substring(0, intMaxCharacters);
                MessageBox.Show(new Form { TopMost = true }, "The value has more than "+ intMaxCharacters.ToString() + " characters. The value considered is " + strIDValue);

            }
            else if (strIDValue.Length < 1)
            {
                //Set a default if the value entered is an empty string
                strIDValue = "SISAA";
                MessageBox.Show(new Form { TopMost = true }, "The value is empty and is considered as " + strIDValue);
            }

            return strIDValue;
        }
        /// <summary>
        /// Redraws all review points: clears ancillary layers and the previous drawing, opens a new
        /// spatially referenced drawing whose handle is kept in _intCurrDrawing, draws circles and
        /// labels for used rows, small yellow dots for _listReviewPoints, and reloads ancillary
        /// layers unless they are turned off. intHighlight is the data table row index to ring; -1
        /// or an out-of-range value rings none.
        /// </summary>
        public void drawCircles(int intHighlight)
        {
            clearAncillaryLayers();

            double Projx1, Projy1, a, c;
            string Bool;

            uint uint_due_UserColor = clsStaticOptionsForShapes.revIDPointColor;
            uint uint_due_LabelColorYellow = clsStaticOptionsForShapes.revLabelColor;

            //For IMINT 
            utils util = new utils();
            uint uint_due_Red = util.RGB(255, 0, 0);

            //For SPA
            uint uint_due_Green = util.RGB(0, 255, 0);

            //For OB
            uint uint_due_Blue = util.RGB(0, 0, 255);

            //For OB
            uint uint_due_Yellow = util.RGB(255, 255, 0);

            // Circle sizes grow from the configured point size: a filled circle of that size, an
            // outline 2 larger and, for the highlighted row, an outline 4 larger. Example:
            // revIDPointSize 5 gives 5, 7 and 9.
            int intPointWidth = clsStaticOptionsForShapes.revIDPointSize;// Size of the small red cicles on the horizontal crosshair insisde the map window

            //For larger green circle
            int intCircleWidth = 2 + intPointWidth;

            //For larger outer circle which denotes the currently selected circle
            int intHighlightPointWidth = 4 + intPointWidth;// Size of the large red cicles insisde the map window

            // Only one review drawing is kept: the old one is cleared before the new one is
            // created, so repeated calls do not stack circles.
            if (_intCurrDrawing > -1)
                axMap1.ClearDrawing(_intCurrDrawing);

            _intCurrDrawing = axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            // Rows with reason OB or USE false are not drawn. USE, X1 and Y1 go through Convert,
            // so a DBNull in any of them makes the conversion throw.
            for (int h = 0; h < _globalDataTable.Rows.Count; h++)
            {
                // Circles are turned off for OB images.
                //Note: OBimages points are still plotted in Excel, word and PDF report
                if (Convert.ToString(_globalDataTable.Rows[h]["Reason"]) != "OB")
                    if (Convert.ToBoolean(_globalDataTable.Rows[h]["USE"]))
                    {
                        a = Convert.ToDouble(_globalDataTable.Rows[h]["X1"]);
                        c = Convert.ToDouble(_globalDataTable.Rows[h]["Y1"]);
                        Bool = Convert.ToString(_globalDataTable.Rows[h]["ID"]);
                        // _blnDrawGreenCircles only turns the circles off; labels below are still
                        // drawn when labels are visible.
                        if (_blnDrawGreenCircles)
                        {
                            axMap1.DrawCircle(a, c, intPointWidth, uint_due_UserColor, true); //For Big Green Circle
                            axMap1.DrawCircle(a, c, intCircleWidth, uint_due_UserColor, false);// For Small Inner Circle
                            if (h == intHighlight)
                                axMap1.DrawCircle(a, c, intHighlightPointWidth, uint_due_UserColor, false);
                        }
                        // Labels use the row's ID, or its 1-based row number when the ID is empty;
                        // for example row index 2 with no ID is labelled 3.
                        if (Bool != "")
                        {
                            if (clsStaticOptionsForShapes.revLabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.revLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Bool, uint_due_LabelColorYellow, a, c, MapWinGIS.tkHJustification.hjRight);
                            }

                        }
                        else
                        {
                            if (clsStaticOptionsForShapes.revLabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.revLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(h + 1), uint_due_LabelColorYellow, a, c, MapWinGIS.tkHJustification.hjRight);
                            }
                        }

                    }

            }
            // Each _listReviewPoints entry is read as x at index 0 and y at index 1 and drawn as a
            // filled yellow circle of size 2, which does not follow the point size option.
            if (_listReviewPoints.Count > 0)
            {

                for (int h = 0; h < _listReviewPoints.Count; h++)
                {
                    axMap1.DrawCircle(_listReviewPoints[h][0], _listReviewPoints[h][1], 2, uint_due_Yellow, true);
                    
                }
            }
            // Ancillary layers were cleared at the top, so they come back only when the report
            // option has not turned them off.
            if (StaticReportOptions.blnTurnAncillaryShapesOff == false)
            {
                loadAncilaryLayers();
            }
        }
        //draw small yellow circles on pre-defined review points
        public void drawCircles()
        {
            // Draws only the _listReviewPoints dots into a new drawing; unlike the overload taking
            // a highlight row it clears neither the previous drawing nor ancillary layers, and the
            // review table rows are not drawn.
            double Projx1, Projy1, Projx2, Projy2;
            string Bool;

            uint uint_due_UserColor = clsStaticOptionsForShapes.revIDPointColor;
            uint uint_due_LabelColorYellow = clsStaticOptionsForShapes.revLabelColor;

            //For IMINT 
            utils util = new utils();
            uint uint_due_Red = util.RGB(255, 0, 0);

            //For SPA
            uint uint_due_Green = util.RGB(0, 255, 0);

            //For OB
            uint uint_due_Blue = util.RGB(0, 0, 255);

            //For OB
            uint uint_due_Yellow = util.RGB(255, 255, 0);

            int intPointWidth = clsStaticOptionsForShapes.revIDPointSize;// Size of the small red cicles on the horizontal crosshair insisde the map window

            //For larger green circle
            int intCircleWidth = 2 + intPointWidth;

            //For larger outer circle which denotes the currently selected circle
            int intHighlightPointWidth = 4 + intPointWidth;// Size of the large red cicles insisde the map window

            // The new handle replaces _intCurrDrawing, so the next drawCircles(int) call clears
            // this drawing rather than an earlier one.
            _intCurrDrawing = axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            if (_listReviewPoints.Count > 0)
            {

                for (int h = 0; h < _listReviewPoints.Count; h++)
                {
                    axMap1.DrawCircle(_listReviewPoints[h][0], _listReviewPoints[h][1], 2, uint_due_Yellow, true);
                    
                }
            }
        }

        /// <summary>
        /// Draws the table's review points the same way drawCircles(int) does, but keeps existing
        /// drawings and ancillary layers and skips the _listReviewPoints dots; the new drawing
        /// handle still replaces _intCurrDrawing.
        /// </summary>
        private void drawCirclesForReport(int intHighlight)
        {
            double Projx1, Projy1, a, c;
            string Bool;

            uint uint_due_UserColor = clsStaticOptionsForShapes.revIDPointColor;
            uint uint_due_LabelColorYellow = clsStaticOptionsForShapes.revLabelColor;

            //For IMINT 
            utils util = new utils();
            uint uint_due_Red = util.RGB(255, 0, 0);

            //For SPA
            uint uint_due_Green = util.RGB(0, 255, 0);

            //For OB
            uint uint_due_Blue = util.RGB(0, 0, 255);

            //For OB
            uint uint_due_Yellow = util.RGB(255, 255, 0);

            int intPointWidth = clsStaticOptionsForShapes.revIDPointSize;// Size of the small red cicles on the horizontal crosshair insisde the map window

            //For larger green circle
            int intCircleWidth = 2 + intPointWidth;

            //For larger outer circle which denotes the currently selected circle
            int intHighlightPointWidth = 4 + intPointWidth;// Size of the large red cicles insisde the map window

            _intCurrDrawing = axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);
    
            // Same filter as on screen: rows with reason OB or with USE false are left out.
            for (int h = 0; h < _globalDataTable.Rows.Count; h++)
            {
                // Circles are turned off for OB images.
                //Note: OBimages points are still plotted in Excel, word and PDF report
                if (Convert.ToString(_globalDataTable.Rows[h]["Reason"]) != "OB")
                    if (Convert.ToBoolean(_globalDataTable.Rows[h]["USE"]))
                    {
                        a = Convert.ToDouble(_globalDataTable.Rows[h]["X1"]);
                        c = Convert.ToDouble(_globalDataTable.Rows[h]["Y1"]);
                        Bool = Convert.ToString(_globalDataTable.Rows[h]["ID"]);
                        if (_blnDrawGreenCircles)
                        {
                            axMap1.DrawCircle(a, c, intPointWidth, uint_due_UserColor, true); //For Big Green Circle
                            axMap1.DrawCircle(a, c, intCircleWidth, uint_due_UserColor, false);// For Small Inner Circle
                            if (h == intHighlight)
                                axMap1.DrawCircle(a, c, intHighlightPointWidth, uint_due_UserColor, false);
                        }
                        if (Bool != "")
                        {
                            if (clsStaticOptionsForShapes.revLabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.revLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Bool, uint_due_LabelColorYellow, a, c, MapWinGIS.tkHJustification.hjRight);
                            }

                        }
                        else
                        {
                            if (clsStaticOptionsForShapes.revLabelVisible)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif", clsStaticOptionsForShapes.revLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(h + 1), uint_due_LabelColorYellow, a, c, MapWinGIS.tkHJustification.hjRight);
                            }
                        }

                    }

            }
        }

        /// <summary>
        /// Clears the review status of all shapes after confirmation. 
        /// </summary>
        private void multipleClearSelection(AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            // Confirms clearing of all shapes; on Yes every shape in the shapefile is reset
            // through the whole-file ClearSelectionShapefile overload. The clsSelectionMultiple
            // selection is cleared whatever the answer.
            AAMapUtilities mapUtilities = new AAMapUtilities();
            DialogResult dialogresult = ClearAllSelectionDialogMethod();
            if (dialogresult == DialogResult.Yes)
            {
                ClearSelectionShapefile(mapUtilities, true);
            }

            clsSelectionMultiple.ClearSelectedShapes();
        }
        /// <summary>
        /// Resets the listed shapes to default fill colour, status UnReviewed and empty details,
        /// skipping shapes marked NoImage or CorruptImage. Nothing is changed when blnCheck is
        /// false or the status field is missing.
        /// </summary>
        private void ClearSelectionShapefile(List<int> selectedShapes, AAMapUtilities mapUtils, bool blnCheck)
        {
            bool success = false;

            int lookupFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
            if (lookupFieldIndex >= 0)
            {
                _SHPfile.StartEditingTable();
                utils util = new utils();
                for (int i = 0; i < selectedShapes.Count; i++)
                {
                    // NoImage and CorruptImage shapes keep their status and colour, so clearing
                    // never hides a missing or broken image.
                    if ((int)this._SHPfile.get_CellValue(lookupFieldIndex, selectedShapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage)
                        && (int)this._SHPfile.get_CellValue(lookupFieldIndex, selectedShapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
                    {
                        if (blnCheck)
                        {

                            uint uint_UnReviewedColor = AAMapUtilities.UIntDefaultColor(util);
                            axMap1.set_ShapeFillColor(_intShpLayerHandle, selectedShapes[i], uint_UnReviewedColor);
                            int detailsField = mapUtils.getFieldIndex(_strDetailField, this._SHPfile.Filename);
                            success = this._SHPfile.EditCellValue(lookupFieldIndex, selectedShapes[i], nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.UnReviewed);
                            this._SHPfile.EditCellValue(detailsField, selectedShapes[i], "");

                        }
                    }

                }
                // success holds only the last status edit's result, so the whole edit session is
                // saved or discarded according to the last edited shape; with no editable shape it
                // stays false and nothing is saved.
                if (success)
                {
                    _SHPfile.StopEditingTable(true);
                }
                else
                {
                    _SHPfile.StopEditingTable(false);
                }
            }
        }
        /// <summary>
        /// Whole-shapefile version of the overload above: walks every shape index from 0 to
        /// NumShapes - 1 with the same skip rules and the same save rule.
        /// </summary>
        private void ClearSelectionShapefile(AAMapUtilities mapUtils, bool blnCheck)
        {
            bool success = false;

            int lookupFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
            if (lookupFieldIndex >= 0)
            {
                _SHPfile.StartEditingTable();
                utils util = new utils();
                for (int i = 0; i < _SHPfile.NumShapes; i++)
                {
                    if ((int)this._SHPfile.get_CellValue(lookupFieldIndex, i) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage)
                        && (int)this._SHPfile.get_CellValue(lookupFieldIndex, i) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
                    {
                        if (blnCheck)
                        {
                            {

                                uint uint_UnReviewedColor = AAMapUtilities.UIntDefaultColor(util);
                                axMap1.set_ShapeFillColor(_intShpLayerHandle, i, uint_UnReviewedColor);
                                int detailsField = mapUtils.getFieldIndex(_strDetailField, this._SHPfile.Filename);
                                success = this._SHPfile.EditCellValue(lookupFieldIndex, i, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.UnReviewed);
                                this._SHPfile.EditCellValue(detailsField, i, "");

                            }
                        }
                    }
                }
                // As above, saving depends on the last status edit; if every shape is NoImage or
                // CorruptImage the session is closed without saving.
                if (success)
                {
                    _SHPfile.StopEditingTable(true);
                }
                else
                {
                    _SHPfile.StopEditingTable(false);
                }
            }
        }

        /// <summary>
        /// Accepts or rejects the shapes selected on the map. 
        /// </summary>
        private void multipleAcceptRejectHandler(AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            // With a box selection present the user picks accept (Yes) or reject (No) for all
            // selected shapes at once; with none, the mouse-up point is handled as a single-shape
            // click instead. Both paths end by clearing the selection and map mode and turning off
            // multiple accept/reject.
            List<int> selectedShapes = clsSelectionMultiple.GetSelectedShapes(0);
            utils util = new utils();
            AAMapUtilities mapUtilities = new AAMapUtilities();
            if (selectedShapes != null)
            {
                DialogResult dialogresult = AcceptRejectDialogBoxMethod();
                if (dialogresult == DialogResult.Yes)
                {

                    AcceptReviewShapefile(selectedShapes, mapUtilities, true);
                }
                else if (dialogresult == DialogResult.No)// has two parts
                {
                    // Reject first shows the reason form, which leaves its choice in _strReason;
                    // AcceptReviewShapefile writes that into the details field, and it is emptied
                    // afterwards so the next reject starts blank.
                    makeFSRnotTopMost();
                    frmImageExclusiveReasonsPlanner reasonForm = new frmImageExclusiveReasonsPlanner();
                    reasonForm.ShowDialog();
                    makeFSRTopMost();

                    AcceptReviewShapefile(selectedShapes, mapUtilities, false);
                    nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason = "";
                }

            }
            else
            {
                BtnAcceptRejectMethod(e);
            }

            clsSelectionMultiple.ClearSelectedShapes();
            changeToModeClear();
            _blnMultipleAcceptReject = false;
        }

        /// <summary>
        /// Fires when the user clicks on the Zoom Image Button
        /// Load the image by calling the method viewZOom Tile.
        /// </summary>
        private void BtnZoomImage_Click(object sender, EventArgs e)
        {
            //set flag blnZoom image to true
            _blnZoomImage = true;
            // setXYCurrent returns the grid row whose point becomes current, or -1 when there is
            // none; with -1 nothing is loaded and only focus returns to the map.
            int currentRow = setXYCurrent();
            if (currentRow != -1)
            {
                //First clear the last loaded image
                clearImage();
                // The previous image is cleared before the zoom tile is shown, so only one zoomed
                // image is on the map.
                viewZoomTile();

                BtnZoomImage.BackColor = Color.Tan;
                _blnImageLoaded = true;

                //Make sure the flags are disabled so that the map does not call initial extent view or single click view
                _blnSvContextExtent = false;
                _blnScrollLayer = false;
                //Auto DRaw Ancilary layers based on check value
                loadAncilaryLayers();

                // The current map scale is written to txtCurrentScale2 and then used below to
                // position the slider.
                mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                txtCurrentScale2.Text = txtCurrentScale2.Text;

                //Disable the Event and manually set the Slidebar from the scale
                BtnSlideBar.ValueChanged -= new System.EventHandler(this.BtnSlideBar_ValueChanged);
                mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                //Enable the slide bar event
                BtnSlideBar.ValueChanged += new System.EventHandler(this.BtnSlideBar_ValueChanged);
                // Runs after the slider handler is reattached, with the coordinates setXYCurrent
                // left in _dblXcurrent and _dblYcurrent.
                loadImageContainingPoint(_dblXcurrent, _dblYcurrent);
            }
            axMap1.Focus();
        }

        /// <summary>
        /// Converts the mouse-up pixel position to map coordinates and applies the single-shape
        /// accept, reject or clear flow there. projX and projY start at _dblNODATA and are
        /// overwritten by PixelToProj.
        /// </summary>
        private void BtnAcceptRejectMethod(AxMapWinGIS._DMapEvents_MouseUpEvent e)
        {
            double screenX, screenY;
            double projX = _dblNODATA;
            double projY = _dblNODATA;

            screenX = e.x;
            screenY = e.y;

            axMap1.PixelToProj(screenX, screenY, ref projX, ref projY);
            ChangeColorAndUpdateField(projX, projY);
        }

        /// <summary>
        /// Finds the shape under a map point and runs the accept/reject or clear dialog for it;
        /// points outside the shapefile's extent are ignored.
        /// </summary>
        private void ChangeColorAndUpdateField(double projX, double projY)
        {
            //To check if the projx and projy value lies inside the extent area of this shapefile
            // check if a shape exists in the shape file...Fails only when there is no shape to be read from

            clsExtentsCheck ext = new clsExtentsCheck();
            bool blnOK = ext.methodExtentsCheck(_SHPfile.Filename, projX, projY);
            if (blnOK)
            {
                MapWinGIS.Extents cleanExtent = new MapWinGIS.ExtentsClass();
                // A zero-size extent at the point, with tolerance 0 and INCLUSION mode, selects
                // shapes that contain the point; when several overlap only the first index
                // returned is used.
                cleanExtent.SetBounds(projX, projY, 0, projX, projY, 0);
                object result = new object();
                bool success = _SHPfile.SelectShapes(cleanExtent, 0.0, MapWinGIS.SelectMode.INCLUSION, ref result);
                int columnIndex = -1;
                int intLookUpShape = -1;
                if (success)
                {
                    int[] selectedShapes = result as int[];
                    clsSelectionMultiple.SelectExtents(cleanExtent);

                    intLookUpShape = Convert.ToInt32(selectedShapes[0]);
                    columnIndex = AcceptRejectShapefile(_strField, columnIndex, intLookUpShape);
                }
                // When the direct selection finds nothing, ReCheckExtentsOfShape gets a second try
                // at locating a shape, and its out index is used only if it reports success.
                if (!success)
                {
                    clsExtentsCheck check = new clsExtentsCheck();
                    bool blnOk = check.ReCheckExtentsOfShape(_SHPfile, projX, projY, out intLookUpShape);
                    if (blnOk)
                    {
                        columnIndex = AcceptRejectShapefile(_strField, columnIndex, intLookUpShape);
                    }

                }
            }
        }

        /// <summary>
        /// Finds the strLookupField attribute index and returns it, or a negative value when the
        /// field is missing, in which case no dialog is shown; the incoming intLookupFieldIndex is
        /// overwritten. Normally the user accepts or rejects the shape; when _blnClearSelection is
        /// set the user is asked instead whether to reset it to UnReviewed.
        /// </summary>
        private int AcceptRejectShapefile(string strLookupField, int intLookupFieldIndex, int intLookUpShape)
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            intLookupFieldIndex = mapUtilities.getFieldIndex(strLookupField, _SHPfile.Filename);
            if (intLookupFieldIndex >= 0)
            {
                string strShape = Path.GetFileNameWithoutExtension((string)this._SHPfile.get_CellValue(intLookupFieldIndex, intLookUpShape));
                string strImg = _strImageFolder + @"\" + strShape + _strImgType;

                //check for image if it's not during clear selection
                if (!_blnClearSelection)
                {
                    DialogResult dialogresult = AcceptRejectDialogBoxMethod();
                    if (dialogresult == DialogResult.Yes)
                    {
                        // Yes accepts the shape, No asks for a reason and rejects it, Cancel does
                        // nothing.
                        AcceptReviewShapefile(intLookUpShape, mapUtilities, true);
                    }
                    else if (dialogresult == DialogResult.No)// has two parts
                    {
                        makeFSRnotTopMost();
                        frmImageExclusiveReasonsPlanner reasonForm = new frmImageExclusiveReasonsPlanner();
                        reasonForm.ShowDialog();
                        makeFSRTopMost();

                        AcceptReviewShapefile(intLookUpShape, mapUtilities, false);
                        nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason = "";
                    }
                    else if (dialogresult == DialogResult.Cancel)
                    {

                    }
                }
                else if (_blnClearSelection)
                {
                    DialogResult dialogresult = ClearSelectionDialogBoxMethod();
                    if (dialogresult == DialogResult.Yes)
                    {
                        ClearShapeInShapefile(intLookUpShape, mapUtilities, true);
                    }

                }

            }
            return intLookupFieldIndex;
        }

        /// <summary>
        /// Resets one shape to UnReviewed with default colour and empty details, unless its status
        /// is NoImage or CorruptImage or blnCheck is false. The edit session covers just this shape
        /// and is saved only if the status edit succeeds.
        /// </summary>
        private void ClearShapeInShapefile(int intLookUpShape, AAMapUtilities mapUtils, bool blnCheck)
        {
            AAMapUtilities mapUtilities = new AAMapUtilities();
            int lookupFieldIndex = mapUtilities.getFieldIndex(_strStatField, this._SHPfile.Filename);
            if (lookupFieldIndex >= 0)//Check IF AA FIELDS EXIST IN THE SHAPEFILE OR NOT. AND SEE IF CORRUPT OR NOT
            {
                if (((int)this._SHPfile.get_CellValue(lookupFieldIndex, intLookUpShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage))
                    && ((int)this._SHPfile.get_CellValue(lookupFieldIndex, intLookUpShape) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage)))
                {

                    utils util = new utils();
                    if (blnCheck)
                    {
                        uint uint_UnReviewedColor = AAMapUtilities.UIntDefaultColor(util);
                        // The fill colour is set on the map before the table edit, so the colour
                        // changes even when the edit is then discarded.
                        axMap1.set_ShapeFillColor(_intShpLayerHandle, intLookUpShape, uint_UnReviewedColor);
                        this._SHPfile.StartEditingTable();
                        int detailsField = mapUtils.getFieldIndex(_strDetailField, this._SHPfile.Filename);
                        bool success = this._SHPfile.EditCellValue(lookupFieldIndex, intLookUpShape, nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.UnReviewed);
                        this._SHPfile.EditCellValue(detailsField, intLookUpShape, "");
                        if (success)
                        {
                            _SHPfile.StopEditingTable(true);
                        }
                        else
                        {
                            _SHPfile.StopEditingTable(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the selected shapes in the shapefile as accepted or rejected
        /// </summary>
        /// <param name="selectedShapes"></param>
        /// <param name="mapUtils"></param>
        /// <param name="blnCheck"></param>
        private void AcceptReviewShapefile(List<int> selectedShapes, AAMapUtilities mapUtils, bool blnCheck)
        {
            // blnCheck true accepts: light green fill, status Accept, details emptied and PASS.
            // False rejects: light red fill, status Review and, only when that status edit
            // succeeds, details set to _strReason and FAIL. Shapes marked NoImage or CorruptImage
            // are skipped.
            bool success = false;

            int lookupFieldIndex = mapUtils.getFieldIndex(_strStatField, _SHPfile.Filename);
            int passFailFieldIndex = mapUtils.getFieldIndex(_strStatPassFail, _SHPfile.Filename);//New added. Written to write PASS or FAIL in the shapefile along with the old values
            int FailReasonFieldIndex = mapUtils.getFieldIndex(_strFailFeason, _SHPfile.Filename);
            if (lookupFieldIndex >= 0)
            {
                _SHPfile.StartEditingTable();
                utils util = new utils();
                for (int i = 0; i < selectedShapes.Count; i++)
                {
                    if ((int)this._SHPfile.get_CellValue(lookupFieldIndex, selectedShapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.NoImage)
                        && (int)this._SHPfile.get_CellValue(lookupFieldIndex, selectedShapes[i]) != Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
                    {
                        if (blnCheck)
                        {
                           
                            uint uint_AcceptColor = AAMapUtilities.UIntLightGreen(util);
                            axMap1.set_ShapeFillColor(_intShpLayerHandle, selectedShapes[i], uint_AcceptColor);
                            int detailsField = mapUtils.getFieldIndex(_strDetailField, this._SHPfile.Filename);
                            success = this._SHPfile.EditCellValue(lookupFieldIndex, selectedShapes[i], nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Accept);
                            this._SHPfile.EditCellValue(detailsField, selectedShapes[i], "");
                            this._SHPfile.EditCellValue(passFailFieldIndex, selectedShapes[i], "PASS");

                        }
                        else if (!blnCheck)
                        {
                          
                            uint uint_RejectColor = AAMapUtilities.UIntLightRed(util);
                            axMap1.set_ShapeFillColor(_intShpLayerHandle, selectedShapes[i], uint_RejectColor);
                            bool success1 = this._SHPfile.EditCellValue(lookupFieldIndex, selectedShapes[i], nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.Review);

                            // On reject, success tracks the details edit, so saving depends on
                            // whether the last rejected shape got its reason written.
                            if (success1)
                            {
                                int detailsField = mapUtils.getFieldIndex(_strDetailField, this._SHPfile.Filename);
                                success = this._SHPfile.EditCellValue(detailsField, selectedShapes[i], nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason);
                                this._SHPfile.EditCellValue(passFailFieldIndex, selectedShapes[i], "FAIL");
                            }
                        }
                    }
                }
                // The session is saved or discarded as a whole according to the last recorded
                // success; an empty list, or one where every shape was skipped, saves nothing.
                if (success)
                {
                    _SHPfile.StopEditingTable(true);
                }
                else
                {
                    _SHPfile.StopEditingTable(false);
                }
            }
        }
    }
}
