/*
 * Draws survey and planning points on the map, sets reason codes on grid rows from a fixed menu
 * and from a menu built from options, loads and removes polygon, polyline and point shapefile
 * layers, and stores state when the form closes. Every reason handler writes into the "Reason"
 * column of _globalDataTable at row _intStatusRowNumber, but only while _blnCellValueChanged is
 * set, and then clears that flag. LoadOptions rebuilds four comment tables from the XML options
 * file and then builds the dynamic menu from the survey table, so the menu reflects the file it
 * has just read. On closing, the grid table, ID prefix and zoom value are copied into
 * staticCompleteDataTableWithPaths, and the user can save, discard or keep the planning points.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MapWinGIS;
using Microsoft.VisualBasic;
using nsAccuracyAnalyst;

namespace LorviTec.Forms
{
    public partial class frmPlanSurveyLocations : Form
    {
        /// <summary>
        /// Rebuilds the map drawing from _globalDataTable. Rows marked "OB", rows with USE false
        /// and rows with no X1/Y1 are skipped. Each remaining row gets a filled dot and a wider
        /// ring, and the row whose index equals intHighlight gets a third, wider ring. Passing -1
        /// draws no highlight ring, because row indices start at 0. Labels show the row's ID, or
        /// its 1-based row number when the ID is empty, and are drawn only when spLabelVisible is
        /// set.
        /// </summary>
        private void drawCirclesForReport(int intHighlight)
        {
            double x, y;
            string strDisplayID;

            utils ut = new utils();
            uint RED = ut.RGB(255, 0, 0);
            uint GREEN = ut.RGB(0, 255, 0);
            uint BLUE = ut.RGB(0, 0, 255);
            uint BLACK = clsStaticOptionsForShapes.spLabelColor;
            uint IDPointColor = clsStaticOptionsForShapes.spIDPointColor;

            uint RGBYellow = ut.RGB(255, 255, 0);

            int IDPointSize = clsStaticOptionsForShapes.spIDPointSize;
            // The ring radii grow from the base dot size. For example, with IDPointSize 5 the
            // ordinary ring has radius 7 and the highlight ring radius 9, so the highlight sits
            // just outside the ordinary ring.
            int intOuterCircleSize = 2 + IDPointSize;
            int intInnerCircleSize = 4 + IDPointSize;

            // Only one drawing handle is kept, in _intCurrDrawing, and -1 means none exists yet.
            // Clearing the old drawing first stops circles from earlier calls from piling up on
            // the map.
            if (_intCurrDrawing > -1) axMap1.ClearDrawing(_intCurrDrawing);

            // A spatially referenced list takes x and y in map coordinates, so the circles stay on
            // their points when the map is panned or zoomed.
            _intCurrDrawing =
                axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            for (int intCounter = 0; intCounter < _globalDataTable.Rows.Count; intCounter++)
            {
                // An out-of-bounds row is left off the map whatever its USE value is, so setting
                // "OB" from the grid menu hides the point.
                if (Convert.ToString(_globalDataTable.Rows[intCounter]["Reason"]) == "OB") continue;

                if (Convert.ToBoolean(_globalDataTable.Rows[intCounter]["USE"]) == true)
                {
                    if (_globalDataTable.Rows[intCounter]["X1"] != DBNull.Value &&
                        _globalDataTable.Rows[intCounter]["Y1"] != DBNull.Value)
                    {

                        x = Convert.ToDouble(_globalDataTable.Rows[intCounter]["X1"]);
                        y = Convert.ToDouble(_globalDataTable.Rows[intCounter]["Y1"]);
                        strDisplayID = Convert.ToString(_globalDataTable.Rows[intCounter]["ID"]);

                        axMap1.DrawCircle(x, y, IDPointSize, IDPointColor, true);
                        axMap1.DrawCircle(x, y, intOuterCircleSize, IDPointColor, false);
                        // intHighlight is compared with the table row index intCounter, not with
                        // the row's ID.
                        if (intCounter == intHighlight)
                            axMap1.DrawCircle(x, y, intInnerCircleSize, IDPointColor, false);

                        // A non-empty ID is used as the label. Otherwise the else branch falls
                        // back to the row's position in the table.
                        if (strDisplayID != "")
                        {
                            if (clsStaticOptionsForShapes.spLabelVisible == true)
                            {
                                // The font is set on the drawing just before each label is added,
                                // so a changed spLabelSize option applies to every label drawn in
                                // this pass.
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif",
                                clsStaticOptionsForShapes.spLabelSize);
                                axMap1.AddDrawingLabel(_intCurrDrawing, strDisplayID, BLACK, x, y,
                                    MapWinGIS.tkHJustification.hjCenter);
                            }
                        }
                        else
                        {
                            if (clsStaticOptionsForShapes.spLabelVisible == true)
                            {
                                axMap1.DrawingFont(_intCurrDrawing, "Microsoft Sans Serif",
                                    clsStaticOptionsForShapes.spLabelSize);
                                // Example: the third row in the table (intCounter 2) with an empty
                                // ID is labelled "3".
                                axMap1.AddDrawingLabel(_intCurrDrawing, Convert.ToString(intCounter + 1), BLACK, x, y,
                                    MapWinGIS.tkHJustification.hjCenter);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the current drawing with one small filled yellow circle per entry in
        /// _listPlanningPoints, reading element [0] as x and [1] as y. It does not read
        /// _globalDataTable and adds no labels. When the list is empty, the drawing is left empty.
        /// </summary>
        public void drawCircles()
        {
            double x, y;
            string strDisplayID;

            utils ut = new utils();
            uint RED = ut.RGB(255, 0, 0);
            uint GREEN = ut.RGB(0, 255, 0);
            uint BLUE = ut.RGB(0, 0, 255);
            uint BLACK = clsStaticOptionsForShapes.spLabelColor;
            uint IDPointColor = clsStaticOptionsForShapes.spIDPointColor;

            uint RGBYellow = ut.RGB(255, 255, 0);

            int IDPointSize = clsStaticOptionsForShapes.spIDPointSize;
            int intOuterCircleSize = 2 + IDPointSize;
            int intInnerCircleSize = 4 + IDPointSize;

            // This is the same drawing handle that drawCirclesForReport uses, so calling either
            // method clears what the other one drew.
            if (_intCurrDrawing > -1) axMap1.ClearDrawing(_intCurrDrawing);

            _intCurrDrawing =
                axMap1.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);

            if (_listPlanningPoints.Count > 0)
            {
                for (int i = 0; i < _listPlanningPoints.Count; i++)
                {
                    axMap1.DrawCircle(_listPlanningPoints[i][0], _listPlanningPoints[i][1],
                    2, RGBYellow, true);
                }
            }
        }

        /// <summary>
        /// Returns the prefix used for point IDs. A non-empty stored strSurveyPointsPrefix is used
        /// as it is; otherwise the user is asked, with "SISAA" filled in. The result is then
        /// trimmed. If it is longer than 20 characters it is cut to 20 with a notice, and if it is
        /// empty it becomes "SISAA" with a notice, so the returned value is never empty and never
        /// longer than 20 characters.
        /// </summary>
        private string getIDValue()
        {
            int intMaxStrLengh = 20;
            string strDisplayID = string.Empty;

            if (staticCompleteDataTableWithPaths.strSurveyPointsPrefix != "")
            {
                strDisplayID = staticCompleteDataTableWithPaths.strSurveyPointsPrefix;
            }
            else
            {
                // The FSR window is lowered while the input box is shown and raised again
                // afterwards, so the prompt can appear above it.
                makeFSRnotTopMost();

                string strPromptMessage = "Please enter the code for the ID's of the points to be selected." +
                    "The maximum number of characters allowed are " + intMaxStrLengh.ToString() +
                    ". If no value is entered then the default is SISAA";

                // InputBox returns an empty string when the user presses Cancel, and that empty
                // value falls into the "empty" case below. The last two arguments are the screen
                // position of the box.
                strDisplayID = Interaction.InputBox(strPromptMessage, "Enter ID", "SISAA", 640, 400);

                makeFSRTopMost();
            }

            // A stored prefix is trimmed and length-checked here as well, not only text the user
            // typed.
            strDisplayID = strDisplayID.Trim();

            // Example: a 25-character entry keeps its first 20 characters, and the message shows
            // the shortened value.
            if (strDisplayID.Length > intMaxStrLengh)
            {
                strDisplayID = strDisplayID.Substring(0, intMaxStrLengh);
                // A new TopMost form is passed as the owner so the message box appears above other
                // top-most windows such as the FSR window.
                MessageBox.Show(new Form { TopMost = true }, "The value has more than " + intMaxStrLengh.ToString() +
                    " characters. The value considered is " + strDisplayID);
            }
            else if (strDisplayID.Length < 1)
            {
                strDisplayID = "SISAA";
                MessageBox.Show(new Form { TopMost = true }, "The value is empty and is considered as " + strDisplayID);
            }

            return strDisplayID;
        }

        /// <summary>
        /// Commits a pending edit as soon as a cell's content, such as a check box, is clicked.
        /// Without this, the bound table would only receive the new value when the cell loses
        /// focus, and code that reads the table in the meantime would see the old value.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                // Commit the edit
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        #region DataGridReasons

        /// <summary>
        /// Marks the pending row as out of bounds. It acts only when _blnCellValueChanged is set
        /// and _intStatusRowNumber is not negative. Clearing the flag means a second click does
        /// nothing until another cell change sets it again. Unlike the other fixed reasons, this
        /// handler also redraws the map, passing the current grid row for highlighting.
        /// </summary>
        private void outOfBoundsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "OB";
                    _blnCellValueChanged = false;

                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                    axMap1.Refresh();
                    dataGridView1.Refresh();
                }
            }

            // The menu is closed whether or not anything was written. Closing raises
            // contextMenuDataGrid_Closing, which fills in "OT" if the current row still has no
            // reason.
            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// Same rule as the out-of-bounds item, but writes "AL" and only refreshes the grid; the
        /// map is not redrawn.
        /// </summary>
        private void ambigiousLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "AL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// Same rule, writing "OL"; only the grid is refreshed.
        /// </summary>
        private void obscuredLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "OL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// Same rule, writing "AG"; only the grid is refreshed.
        /// </summary>
        private void aboveGroundLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "AG";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// Same rule, writing "DL"; only the grid is refreshed.
        /// </summary>
        private void damagedLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "DL";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// Same rule, writing "OT", the same code the Closing handlers use as a default.
        /// </summary>
        private void otherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_blnCellValueChanged)
            {
                if (_intStatusRowNumber >= 0)
                {
                    _globalDataTable.Rows[_intStatusRowNumber]["Reason"] = "OT";
                    _blnCellValueChanged = false;
                    dataGridView1.Refresh();
                }
            }

            contextMenuDataGrid.Close();
        }

        /// <summary>
        /// When the fixed menu closes and the grid's current row still has an empty Reason, that
        /// row is given "OT", so dismissing the menu without a choice does not leave the row blank.
        /// It indexes the table by the grid's current row (CurrentCellAddress.Y), not by
        /// _intStatusRowNumber.
        /// </summary>
        private void contextMenuDataGrid_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // With no rows, indexing by the current row would throw, so an empty table is left
            // alone.
            if (_globalDataTable.Rows.Count != 0)
            {
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                    dataGridView1.Refresh();
                    contextMenuDataGrid.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Closes the layer manager and FSR windows, then copies the grid table, ID prefix and zoom
        /// slider value into staticCompleteDataTableWithPaths so they remain after the form is
        /// gone. If planning points exist, it asks whether to save them. Yes saves the planning
        /// file and the project, then deletes the default planning file and clears the list. No
        /// deletes the file and clears the list without saving. Cancel keeps the form open. Any
        /// exception is shown, the table state is stored again, and clearCupboard is called.
        /// </summary>
        private void frmPlanSurveyLocations_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                closeLayerManager();
                closeFSR();

                if (_globalDataTable != null)
                {
                    // Copy stores a separate table holding the same structure and data, so later
                    // changes to _globalDataTable do not alter what was stored.
                    staticCompleteDataTableWithPaths.SurveyDataTable = _globalDataTable.Copy();
                    staticCompleteDataTableWithPaths.strSurveyPointsPrefix = _strID;
                    staticCompleteDataTableWithPaths.intSurveyZoomExtent = _intSavedSlideBarValue;
                }

                if (_listPlanningPoints.Count > 0)
                {
                    if (_listPlanningPoints.Count != 0)
                    {
                        DialogResult dialogResult = MessageBox.Show(new Form { TopMost = true },
                            "Would you like to save this Planning File along with\n" +
                            "the rest of your project?",
                            "Save Planning File?", MessageBoxButtons.YesNoCancel);

                        if (dialogResult == DialogResult.Yes)
                        {
                            // An empty stored path means the planning file has no location yet, so
                            // the user picks one in a dialog. Otherwise the file is written to the
                            // stored path.
                            if (nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath == "")
                            {
                                savePlanningFileDialog();
                            }
                            else
                            {
                                savePlanningFile(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath);
                            }

                            // The project is saved to its existing path when there is one; a
                            // project with no path goes through Save As.
                            if (_ParentForm._strAAPFilePath != "")
                            {
                                _ParentForm.saveProject();
                            }
                            else
                            {
                                _ParentForm.saveProjectAs();
                            }

                            // The default planning file is deleted only after both saves have
                            // returned. If either save throws, control jumps to the catch block
                            // and the file and the list are kept.
                            File.Delete(_strDefaultPlanningFilePath);
                            _listPlanningPoints.Clear();
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            File.Delete(_strDefaultPlanningFilePath);
                            _listPlanningPoints.Clear();
                        }
                        else if (dialogResult == DialogResult.Cancel)
                        {
                            // Cancelling the close keeps the form, the planning points and the
                            // default planning file as they are. The table state has already been
                            // copied to the static holder above.
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // On any failure the error is shown and the table state is stored again, so the
                // data is still kept when closing goes wrong. e.Cancel is not set on this path.
                MessageBox.Show(new Form { TopMost = true }, exp.Message);

                if (_globalDataTable != null)
                {
                    staticCompleteDataTableWithPaths.SurveyDataTable = _globalDataTable.Copy();
                    staticCompleteDataTableWithPaths.strSurveyPointsPrefix = _strID;
                    staticCompleteDataTableWithPaths.intSurveyZoomExtent = _intSavedSlideBarValue;
                }

                clearCupboard();
            }
        }

        /// <summary>
        /// Closes the first open frmFSRSurveyPlanner it finds. The loop stops right after Close,
        /// because closing a form changes Application.OpenForms, and continuing a foreach over a
        /// changed collection throws.
        /// </summary>
        private static void closeFSR()
        {
            foreach (Form objForm in Application.OpenForms)
            {
                if (objForm is frmFSRSurveyPlanner)
                {
                    objForm.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Goes through Close so that FormClosing runs its save prompt, which can still cancel the
        /// exit.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Open Polygon

        /// <summary>
        /// Opens a polygon shapefile only when the main shape layer exists (_intShpLayerHandle
        /// above -1) and no polygon layer is loaded yet, so this handler never adds a second
        /// polygon overlay. A null name from the file dialog means the user cancelled, and nothing
        /// changes. Errors are shown in a message box.
        /// </summary>
        private void openPolygonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPolygonLoaded == false)
                {
                    clsFileHandler objfilehandler = new clsFileHandler();
                    string strSHPFileName = objfilehandler.ancShpFileDialog();
                    if (strSHPFileName != null)
                    {
                        loadPolygonShapeFile(strSHPFileName);
                    }
                    else
                    {
                        // Operation cancelled.
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Checks the file's shape type first, then opens the file again for display, adds it as a
        /// map layer and styles it with the revPG polygon options. The handle, file name and
        /// _blnShpPolygonLoaded are set only after a successful open, and these are the values
        /// removePolygonToolStripMenuItem_Click checks.
        /// </summary>
        private void loadPolygonShapeFile(string strSHPFileName)
        {
            bool blnCheckShapefileType = CheckPolygonShapefileType(strSHPFileName);
            if (blnCheckShapefileType == true)
            {
                _ShpPolygonFile = new Shapefile();
                // File.Exists is tested first, so Open is not attempted on a path that is not
                // there. Either failure shows the "couldn't be loaded" message and leaves the
                // loaded flag false.
                if (File.Exists(strSHPFileName) && _ShpPolygonFile.Open(strSHPFileName, null))
                {
                    _strShapePolygonFileName = strSHPFileName;
                    _intShpPolygonLayerHandle = axMap1.AddLayer(_ShpPolygonFile, true);
                    // Once a layer is added, the map is set to raise mouse-move and mouse-up
                    // events.
                    axMap1.SendMouseMove = true;
                    axMap1.SendMouseUp = true;
                    _blnShpPolygonLoaded = true;

                    axMap1.set_ShapeLayerDrawLine(_intShpPolygonLayerHandle, true);
                    axMap1.set_ShapeLayerDrawFill(_intShpPolygonLayerHandle, true);

                    axMap1.set_ShapeLayerFillColor(_intShpPolygonLayerHandle, clsStaticOptionsForShapes.revPGFillColor);
                    axMap1.set_ShapeLayerLineColor(_intShpPolygonLayerHandle, clsStaticOptionsForShapes.revPGLineColor);
                    axMap1.set_ShapeLayerFillTransparency(_intShpPolygonLayerHandle, (float)clsStaticOptionsForShapes.revPGFillOpacity);
                    axMap1.set_ShapeLayerLineWidth(_intShpPolygonLayerHandle, (float)clsStaticOptionsForShapes.revPGLineWidth);
                    axMap1.Refresh();
                }
                else
                {
                    MessageBox.Show("The Shapefile \n " + strSHPFileName + "\n couldn't be loaded");
                }
            }
        }

        /// <summary>
        /// Opens the file only to read its shape type, then closes it. Polygon, PolygonZ and
        /// PolygonM return true; any other type shows a message naming that type and returns false.
        /// </summary>
        private bool CheckPolygonShapefileType(string strSHPFileName)
        {
            Shapefile SFp = new MapWinGIS.Shapefile();
            SFp.Open(strSHPFileName, null);

            if ((SFp.ShapefileType == ShpfileType.SHP_POLYGON) || (SFp.ShapefileType == ShpfileType.SHP_POLYGONZ) ||
                        SFp.ShapefileType == ShpfileType.SHP_POLYGONM)
            {
                SFp.Close();
                return true;
            }
            else
            {
                SFp.Close();
                MessageBox.Show("Shapefile is of type " + SFp.ShapefileType + ". \n" +
                    " Select a Shapefile of Polygon / PolygonZ / PolygonM format.");
                return false;
            }
        }

        /// <summary>
        /// Removes the polygon layer from the map and closes its shapefile. It then resets the
        /// handle to -1 and the loaded flag to false, which lets the open handler accept a new
        /// polygon file.
        /// </summary>
        private void removePolygonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpPolygonLayerHandle > -1 && _blnShpPolygonLoaded == true)
                {
                    axMap1.RemoveLayer(_intShpPolygonLayerHandle);
                    _ShpPolygonFile.Close();
                    _blnShpPolygonLoaded = false;
                    _intShpPolygonLayerHandle = -1;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        private void propertiesPolygonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Not relevant to Accuracy Analyst Software.
        }

        #endregion Open Polygon
        #region Open Polyline

        /// <summary>
        /// Same gate as the polygon handler: a main shape layer must exist and no polyline layer
        /// may be loaded yet.
        /// </summary>
        private void openPolylineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPolylineLoaded == false)
                {
                    clsFileHandler objfilehandler = new clsFileHandler();
                    string strSHPFileName = objfilehandler.ancShpFileDialog();
                    if (strSHPFileName != null)
                    {
                        loadPolylineShapeFile(strSHPFileName);
                    }
                    else
                    {
                        // Operation cancelled.
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Checks the shape type, then opens the file, adds it as a layer and styles it for lines
        /// only, with no fill, using the spPL colour and width options.
        /// </summary>
        private void loadPolylineShapeFile(string strSHPFileName)
        {
            bool blnCheckShapefileType = CheckPolylineShapefileType(strSHPFileName);
            if (blnCheckShapefileType == true)
            {
                _strShapePolylineFileName = strSHPFileName;
                _ShpPolylineFile = new Shapefile();
                if (File.Exists(strSHPFileName) && _ShpPolylineFile.Open(strSHPFileName, null))
                {
                    _intShpPolylineLayerHandle = axMap1.AddLayer(_ShpPolylineFile, true);
                    axMap1.SendMouseMove = true;
                    axMap1.SendMouseUp = true;
                    _blnShpPolylineLoaded = true;

                    axMap1.set_ShapeLayerDrawLine(_intShpPolylineLayerHandle, true);
                    axMap1.set_ShapeLayerLineColor(_intShpPolylineLayerHandle, clsStaticOptionsForShapes.spPLLineColor);
                    axMap1.set_ShapeLayerLineWidth(_intShpPolylineLayerHandle, (float)clsStaticOptionsForShapes.spPLLineWidth);

                }
                else
                {
                    MessageBox.Show("The Shapefile \n " + strSHPFileName + "\n couldn't be loaded");
                }
            }
        }

        /// <summary>
        /// Same check as the polygon version, accepting Polyline, PolylineZ and PolylineM.
        /// </summary>
        private bool CheckPolylineShapefileType(string strSHPFileName)
        {
            Shapefile SFp = new MapWinGIS.Shapefile();
            SFp.Open(strSHPFileName, null);

            if ((SFp.ShapefileType == ShpfileType.SHP_POLYLINE) || (SFp.ShapefileType == ShpfileType.SHP_POLYLINEZ) ||
                        SFp.ShapefileType == ShpfileType.SHP_POLYLINEM)
            {
                SFp.Close();
                return true;
            }
            else
            {
                SFp.Close();
                MessageBox.Show("Shapefile is of type " + SFp.ShapefileType + ". \n" +
                    " Select a Shapefile of Polyline / PolylineZ / PolylineM format.");
                return false;
            }
        }

        /// <summary>
        /// Removes the polyline layer and resets its handle and flag so another polyline file can
        /// be opened.
        /// </summary>
        private void removePolylineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpPolylineLayerHandle > -1 && _blnShpPolylineLoaded == true)
                {
                    axMap1.RemoveLayer(_intShpPolylineLayerHandle);
                    _ShpPolylineFile.Close();
                    _blnShpPolylineLoaded = false;
                    _intShpPolylineLayerHandle = -1;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        private void propertiesPolylineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Not relevant to Accuracy Analyst Software.
        }

        #endregion Open Polyline

        #region Open Point

        /// <summary>
        /// Unlike the polygon and polyline handlers, this one lowers the FSR window while the file
        /// dialog is open. makeFSRTopMost sits after the try/catch, so the window is raised again
        /// even when loading throws and the error is shown.
        /// </summary>
        private void openPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            makeFSRnotTopMost();
            try
            {
                if (_intShpLayerHandle > -1 && _blnShpPointLoaded == false)
                {
                    clsFileHandler objfilehandler = new clsFileHandler();
                    string strSHPFileName = objfilehandler.ancShpFileDialog();
                    if (strSHPFileName != null)
                    {
                        loadPointShapeFile(strSHPFileName);
                    }
                    else
                    {
                        // Operation cancelled.
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            makeFSRTopMost();
        }

        /// <summary>
        /// Same sequence as the other loaders. Point layers are styled with the point colour and
        /// size from the options.
        /// </summary>
        private void loadPointShapeFile(string strSHPFileName)
        {
            bool blnCheckShapefileType = CheckPointShapefileType(strSHPFileName);
            if (blnCheckShapefileType == true)
            {
                _ShpPointFile = new Shapefile();
                if (File.Exists(strSHPFileName) && _ShpPointFile.Open(strSHPFileName, null))
                {
                    _intShpPointLayerHandle = axMap1.AddLayer(_ShpPointFile, true);
                    _strShapePointFileName = strSHPFileName;
                    axMap1.SendMouseMove = true;
                    axMap1.SendMouseUp = true;
                    _blnShpPointLoaded = true;

                    axMap1.set_ShapeLayerDrawLine(_intShpPointLayerHandle, true);
                    axMap1.set_ShapeLayerDrawFill(_intShpPointLayerHandle, true);

                    axMap1.set_ShapeLayerPointColor(_intShpPointLayerHandle, clsStaticOptionsForShapes.spPointShapeColor);
                    axMap1.set_ShapeLayerPointSize(_intShpPointLayerHandle, (float)clsStaticOptionsForShapes.spPointShapeSize);
                }
                else
                {
                    MessageBox.Show("The Shapefile \n " + strSHPFileName + "\n couldn't be loaded");
                }
            }
        }

        /// <summary>
        /// Same check as the polygon version, accepting Point, PointZ and PointM.
        /// </summary>
        private bool CheckPointShapefileType(string strSHPFileName)
        {
            Shapefile SFp = new MapWinGIS.Shapefile();
            SFp.Open(strSHPFileName, null);

            if ((SFp.ShapefileType == ShpfileType.SHP_POINT) || (SFp.ShapefileType == ShpfileType.SHP_POINTZ) ||
                        SFp.ShapefileType == ShpfileType.SHP_POINTM)
            {
                SFp.Close();
                return true;
            }
            else
            {
                SFp.Close();
                MessageBox.Show("Shapefile is of type " + SFp.ShapefileType + ". \n" +
                    " Select a Shapefile of Point / PointZ / PointM format.");
                return false;
            }
        }

        /// <summary>
        /// Removes the point layer and resets its handle and flag so another point file can be
        /// opened.
        /// </summary>
        private void removePointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_intShpPointLayerHandle > -1 && _blnShpPointLoaded == true)
                {
                    axMap1.RemoveLayer(_intShpPointLayerHandle);
                    _ShpPointFile.Close();
                    _blnShpPointLoaded = false;
                    _intShpPointLayerHandle = -1;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        private void propertiesPointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Not relevant to Accuracy Analyst Software.
        }

        #endregion Open Point

        /// <summary>
        /// Shows the options dialog modally, then reads the options file again and reapplies
        /// styles. The reload runs after ShowDialog returns whichever way the dialog was closed, so
        /// any changes saved in the dialog take effect at once.
        /// </summary>
        private void BtnOptions_Click(object sender, EventArgs e)
        {
            makeFSRnotTopMost();

            frmOptions objFrmOptions = new frmOptions(_strOptionsConfig, 1,
                _strApplicationPath);
            objFrmOptions.ShowDialog();

            makeFSRTopMost();

            LoadOptions();
            axMapRedraw();
        }

        /// <summary>
        /// Goes through every layer of the legend's map and skips those whose key is BASELAYER,
        /// IMAGE or TRANSPARENTLAYER. Every other layer is treated as a shapefile and restyled from
        /// the sp options by type: polygon, point or polyline. The loop index serves both as the
        /// position in the legend map and as the layer handle given to axMap1, so the code relies
        /// on these being the same number. Polygons here take the spPG options, whereas
        /// loadPolygonShapeFile uses revPG. Finally, the survey circles are redrawn for the current
        /// grid row and HighlightImagesDontExist runs.
        /// </summary>
        public void axMapRedraw()
        {
            for (int intCounter = 0; intCounter < ((MapWinGIS._DMap)newLegend.legendAncillary.Map).NumLayers;
                intCounter++)
            {
                var MapLayer = ((MapWinGIS._DMap)newLegend.legendAncillary.Map).get_LayerKey(intCounter);
                // Keys are upper-cased before comparing, so "Image" and "image" are skipped just
                // like "IMAGE".
                if (MapLayer.ToString().ToUpper() != "BASELAYER" && MapLayer.ToString().ToUpper() != "IMAGE" &&
                    MapLayer.ToString().ToUpper() != "TRANSPARENTLAYER")
                {
                    // Every layer not skipped above is expected to be a Shapefile for this cast to
                    // succeed.
                    MapWinGIS.Shapefile sf = (MapWinGIS.Shapefile)
                        ((MapWinGIS._DMap)newLegend.legendAncillary.Map).get_GetObject(intCounter);

                    if ((sf.ShapefileType == ShpfileType.SHP_POLYGON) || (sf.ShapefileType == ShpfileType.SHP_POLYGONZ) ||
                                sf.ShapefileType == ShpfileType.SHP_POLYGONM)
                    {
                        axMap1.set_ShapeLayerDrawLine(intCounter, true);
                        axMap1.set_ShapeLayerDrawFill(intCounter, true);
                        axMap1.set_ShapeLayerFillColor(intCounter, clsStaticOptionsForShapes.spPGFillColor);
                        axMap1.set_ShapeLayerLineColor(intCounter, clsStaticOptionsForShapes.spPGLineColor);
                        axMap1.set_ShapeLayerFillTransparency(intCounter, (float)clsStaticOptionsForShapes.spPGFillOpacity);
                        axMap1.set_ShapeLayerLineWidth(intCounter, (float)clsStaticOptionsForShapes.spPGLineWidth);
                    }
                    else if ((sf.ShapefileType == ShpfileType.SHP_POINT) || (sf.ShapefileType == ShpfileType.SHP_POINTZ) ||
                                sf.ShapefileType == ShpfileType.SHP_POINTM)
                    {
                        axMap1.set_ShapeLayerPointSize(intCounter, (float)clsStaticOptionsForShapes.spPointShapeSize);
                        axMap1.set_ShapeLayerPointColor(intCounter, clsStaticOptionsForShapes.spPointShapeColor);
                    }
                    else if ((sf.ShapefileType == ShpfileType.SHP_POLYLINE) || (sf.ShapefileType == ShpfileType.SHP_POLYLINEZ) ||
                                sf.ShapefileType == ShpfileType.SHP_POLYLINEM)
                    {
                        axMap1.set_ShapeLayerDrawLine(intCounter, true);
                        axMap1.set_ShapeLayerLineColor(intCounter, clsStaticOptionsForShapes.spPLLineColor);
                        axMap1.set_ShapeLayerLineWidth(intCounter, (float)clsStaticOptionsForShapes.spPLLineWidth);
                    }
                }
            }

            drawCircles(dataGridView1.CurrentCellAddress.Y);
            HighlightImagesDontExist();
        }

        /// <summary>
        /// Reads the XML options file and appends one row per element under Comments/AAV2,
        /// Comments/Reviewer/ImageExclusion, Comments/Reviewer/PointExclusion and
        /// Comments/SurveyPlanner to the matching static table. Each row copies the Reason
        /// attribute into Comment and the Abbreviation attribute into Abbreviation; an empty
        /// attribute leaves that column DBNull. Nothing is read when _strOptionsConfig is empty,
        /// and rows are only ever appended, never replaced.
        /// </summary>
        private void loadMultipleFormOptions()
        {
            DataRow drow = null;
            if (_strOptionsConfig != string.Empty)
            {
                XDocument loadedConfigData = XDocument.Load(_strOptionsConfig);

                XElement root = loadedConfigData.Element("AccuracyAnalystProjectFile");
                // First throws when the element is missing. The file must therefore contain
                // Options and Comments, and below them AAV2, Reviewer with ImageExclusion and
                // PointExclusion, and SurveyPlanner.
                XElement xeOption = loadedConfigData.Descendants("Options").First();
                XElement xeComment = loadedConfigData.Descendants("Comments").First();
                XElement aav2 = xeComment.Descendants("AAV2").First();
                // Descendants yields nested elements at every depth, not only direct children, so
                // each element anywhere below AAV2 becomes a row. Each one needs both a Reason and
                // an Abbreviation attribute, because Attribute returns null for a missing one and
                // reading .Value then throws.
                foreach (XElement xeOp in aav2.Descendants())
                {
                    drow = staticOptionsForComments.DataTableAAV2.NewRow();

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Reason").Value))
                        drow["Comment"] = Convert.ToString(xeOp.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Abbreviation").Value))
                        drow["Abbreviation"] = Convert.ToString(xeOp.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableAAV2.Rows.Add(drow);
                }

                XElement xeReviewer = xeComment.Descendants("Reviewer").First();
                XElement xeImageExclusion = xeReviewer.Descendants("ImageExclusion").First();
                foreach (XElement xeOp in xeImageExclusion.Descendants())
                {
                    drow = staticOptionsForComments.DataTableReviewImage.NewRow();

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Reason").Value))
                        drow["Comment"] = Convert.ToString(xeOp.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Abbreviation").Value))
                        drow["Abbreviation"] = Convert.ToString(xeOp.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewImage.Rows.Add(drow);
                }

                XElement xePointExclusion = xeReviewer.Descendants("PointExclusion").First();
                foreach (XElement xeOp in xePointExclusion.Descendants())
                {
                    drow = staticOptionsForComments.DataTableReviewPoint.NewRow();

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Reason").Value))
                        drow["Comment"] = Convert.ToString(xeOp.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Abbreviation").Value))
                        drow["Abbreviation"] = Convert.ToString(xeOp.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewPoint.Rows.Add(drow);
                }

                XElement xeSurvey = xeComment.Descendants("SurveyPlanner").First();
                foreach (XElement xeOp in xeSurvey.Descendants())
                {
                    drow = staticOptionsForComments.DataTableSurvey.NewRow();

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Reason").Value))
                        drow["Comment"] = Convert.ToString(xeOp.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xeOp.Attribute("Abbreviation").Value))
                        drow["Abbreviation"] = Convert.ToString(xeOp.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableSurvey.Rows.Add(drow);
                }
            }
        }

        /// <summary>
        /// The order matters. DataTablesClear runs first, then the columns are added if missing,
        /// then the tables are filled from the file, and only then is the dynamic menu built from
        /// DataTableSurvey. If _strOptionsConfig is empty, the tables get no rows and the menu no
        /// items.
        /// </summary>
        private void LoadOptions()
        {
            staticOptionsForComments.DataTablesClear();

            initializeOptionsDataTable(staticOptionsForComments.DataTableAAV2);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewImage);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewPoint);
            initializeOptionsDataTable(staticOptionsForComments.DataTableSurvey);

            loadMultipleFormOptions();
            LoadContextMenu();
        }

        /// <summary>
        /// Creates a new strip on each call, with one item per survey comment row whose text is the
        /// row's Comment value, so items from earlier loads are not kept. Each item routes to
        /// mnuItem_Click, which matches the text back to an abbreviation.
        /// </summary>
        private void LoadContextMenu()
        {
            contextMenuOptionDynamic = new ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem item;
            for (int intCounter = 0;
                intCounter < staticOptionsForComments.DataTableSurvey.Rows.Count; intCounter++)
            {
                item = new System.Windows.Forms.ToolStripMenuItem();
                item.Text = staticOptionsForComments.DataTableSurvey.Rows[intCounter]["Comment"].ToString();
                item.Click += new EventHandler(mnuItem_Click);
                contextMenuOptionDynamic.Items.Add(item);
            }
        }

        /// <summary>
        /// Finds the first survey row whose Comment equals the clicked item's text and writes that
        /// row's Abbreviation into the pending row's Reason. The same rule as the fixed menu
        /// applies: it writes only while _blnCellValueChanged is set and _intStatusRowNumber is not
        /// negative. Because matching is by text, when two rows share a comment the first row's
        /// abbreviation is used. If no row matches, nothing is written and the menu is not closed
        /// here.
        /// </summary>
        private void mnuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
            item = ((System.Windows.Forms.ToolStripMenuItem)(sender));

            for (int intCounter = 0;
                intCounter < staticOptionsForComments.DataTableSurvey.Rows.Count; intCounter++)
            {
                if (item.Text == staticOptionsForComments.DataTableSurvey.Rows[intCounter]["Comment"].ToString())
                {
                    if (_blnCellValueChanged)
                    {
                        if (_intStatusRowNumber >= 0)
                        {
                            _globalDataTable.Rows[_intStatusRowNumber]["Reason"] =
                            staticOptionsForComments.DataTableSurvey.Rows[intCounter]["Abbreviation"].ToString();
                            _blnCellValueChanged = false;
                            dataGridView1.Refresh();
                        }
                    }

                    // The menu closes after a match even when nothing was written because the flag
                    // was already cleared; break stops at the first match.
                    contextMenuOptionDynamic.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Adds the string columns Comment and Abbreviation unless the table already has exactly
        /// two columns, so repeated LoadOptions calls do not add them twice. A table with any other
        /// column count that already holds a column of either name throws, because column names in
        /// a DataTable must be unique.
        /// </summary>
        private void initializeOptionsDataTable(DataTable dblDataTable)
        {
            if (dblDataTable.Columns.Count != 2)
            {
                dblDataTable.Columns.Add("Comment", typeof(string));
                dblDataTable.Columns.Add("Abbreviation", typeof(string));
            }
        }

        /// <summary>
        /// Same default as the fixed menu's Closing handler: if the grid's current row still has an
        /// empty Reason, it becomes "OT" and the grid is refreshed. An empty table is left alone.
        /// </summary>
        private void contextMenuOptionDynamic_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (_globalDataTable.Rows.Count != 0)
            {
                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"].ToString() == "")
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "OT";
                    dataGridView1.Refresh();
                    contextMenuDataGrid.Close();
                }
            }
        }
    }
}
