/*
 * Loads survey points from a CSV into the grid, records planning points while the user pans the
 * map, and saves or reloads planning files. A CSV load reads columns, lets a selection dialog
 * build the final table, then rebinds dataGridView1 to _globalDataTable and forces a global ID
 * when IDs repeat. Once reviewing has started, each arrow-key pan calls writeToFile, which loads
 * imagery for the screen centre, appends one line to the default planning file and mirrors the
 * last extents onto frmFSRPlanner. loadPlanningFile rebuilds that default file from a chosen file
 * and moves the map to its last entry. Grid and slider handlers are detached around programmatic
 * changes, and the planner window's TopMost is dropped around dialogs.
 */
using AxMapWinGIS;
using LorviTec.Properties;
using MapWinGIS;
using namespaceToolboxTester;
using nsAccuracyAnalyst;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    public partial class frmPlanSurveyLocations : Form
    {
        /// <summary>
        /// Redraws the circles for the current grid row, re-reads the shapefile extents and applies
        /// the polygon layer's line and fill styling from clsStaticOptionsForShapes. It then flags
        /// the shapefile as loaded and highlights missing images.
        /// </summary>
        public void updateAxmap()
        {
            drawCircles(dataGridView1.CurrentCellAddress.Y);
            string shpFile = null;
            
            _shpFileExtents = new ExtentsClass();
            _shpFileExtents = _SHPfile.Extents;

            axMap1.set_ShapeLayerDrawLine(_intShpLayerHandle, true);
            axMap1.set_ShapeLayerDrawFill(_intShpLayerHandle, true);
            axMap1.set_ShapeLayerFillColor(_intShpLayerHandle, clsStaticOptionsForShapes.revPGFillColor);
            axMap1.set_ShapeLayerLineColor(_intShpLayerHandle, clsStaticOptionsForShapes.revPGLineColor);
            axMap1.set_ShapeLayerFillTransparency(_intShpLayerHandle, Convert.ToSingle(clsStaticOptionsForShapes.revPGFillOpacity));
            axMap1.set_ShapeLayerLineWidth(_intShpLayerHandle, Convert.ToSingle(clsStaticOptionsForShapes.revPGLineWidth));

            // This flag gates the CSV export and the map snapshot export further down.
            _blnShpFileLoaded = true;

            HighlightImagesDontExist();
        }

        /// <summary>
        /// Tracks whether Shift is the key just pressed. Pressing any other key clears the flag, so
        /// holding Shift and then pressing A leaves it false.
        /// </summary>
        private void frmPlanSurveyLocations_KeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Releasing any key clears the flag, not only releasing Shift.
        /// </summary>
        private void frmPlanSurveyLocations_KeyUp(object sender, KeyEventArgs e)
        {
            _blnShiftKeyPressed = false;
        }

        /// <summary>
        /// Lowers the planner window so the modal ID dialog is not hidden behind it, then restores
        /// it. The table is changed only when the dialog's static success flag is set.
        /// </summary>
        private void GlobalPointIDtoolStripButton1_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            frmGlobalID gloIDForm = new frmGlobalID();

            gloIDForm.ShowDialog();
            makeFSRTopMost();
            if (frmGlobalID.blnSuccess == true)
            {
                // Detached so that refreshing the grid after the IDs change does not run the
                // selection handler.
                dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                string strGlobalID = "";
                gloIDForm.assignNewID(ref _globalDataTable, ref strGlobalID);

                dataGridView1.Refresh();
                dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                // The success flag is static, so it is reset here so that the next dialog starts
                // unset.
                frmGlobalID.blnSuccess = false;
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of the form. checkRepeatIDS sets it and a
        /// successful global ID assignment clears it.
        /// </summary>
        public static bool _LoadedCSVhasReps = false;
        /// <summary>
        /// Checked after the CSV selection dialog closes. Only when it is true is the completed
        /// table taken over, and it is reset after every load attempt.
        /// </summary>
        public static bool blnDoneLoadCSV = false;
        
        /// <summary>
        /// Works only when checkLayers reports a loaded layer. Any exception raised anywhere in the
        /// load, including a bad cast of a coordinate cell, ends in the corrupt-CSV message.
        /// </summary>
        private void btnLoadCSV_Click(System.Object sender, System.EventArgs e)
        {
            string strCSVFileName;
            bool blnBuildDataGridSuccess = false;
            clsFileHandler fileHandler = new clsFileHandler();
            AAMapUtilities mapUtils = new AAMapUtilities();

            if (mapUtils.checkLayers(ref axMap1))
            {
                try
                {
                    strCSVFileName = fileHandler.csvFileDialog();
                    if (strCSVFileName != null)
                    {

                        // READ IN THE CSV COLUMNS //
                        DataTable _dataTableAltitudes = new DataTable();
                        blnBuildDataGridSuccess = fileHandler.CSVreadMultipleColumns(strCSVFileName, ref _dataTableAltitudes, _globalDataTable.Rows.Count);


                        if (blnBuildDataGridSuccess == true)
                        {
                            // The dialog gets a copy of the global table, so its edits reach the
                            // bound table only through staticCompleteDataTableWithPaths.
                            frmALTSelectionCSV_Planner frmALT = new frmALTSelectionCSV_Planner(_globalDataTable.Copy(), _dataTableAltitudes, _SHPfile, null);

                            makeFSRnotTopMost();
                            frmALT.ShowDialog();
                            makeFSRTopMost();

                            this.Refresh();

                            // Detached before the DataSource is swapped, so the handler cannot run
                            // against a half-rebound grid.
                            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;

                            if (blnDoneLoadCSV == true)
                            {
                                if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                                {
                                    _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                                }
                                // With an empty table the handler stays detached until the
                                // remove-then-add pair at the end.
                                if (_globalDataTable.Rows.Count != 0)
                                {
                                    dataGridView1.DataSource = _globalDataTable;

                                    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

                                    rowUnselectable();
                                    updateDataGridView();

                                    // Cells 2 and 3 are unboxed straight to double. Any other
                                    // stored type throws, and the catch reports it as a corrupt
                                    // CSV.
                                    double dblUTMX = (double)dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[2].Value;
                                    double dblUTMY = (double)dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[3].Value;
                                    loadImageContainingPoint(dblUTMX, dblUTMY);
                                    drawCircles(dataGridView1.CurrentCellAddress.Y);
                                }
                                // Runs on the freshly bound grid. A repeated ID forces a modal
                                // global ID dialog before the user can continue.
                                checkRepeatIDS();
                                if (_LoadedCSVhasReps == true)
                                {
                                    System.Windows.Forms.MessageBox.Show("Because of repetition of IDS a Global ID must be created.");
                                    frmGlobalID gloID = new frmGlobalID();
                                    gloID.ShowDialog();
                                    if (frmGlobalID.blnSuccess == true)
                                    {
                                        dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                                        string strGlobalID = "";
                                        gloID.assignNewID(ref _globalDataTable, ref strGlobalID);
                                        dataGridView1.Refresh();
                                        dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                                        drawCircles(dataGridView1.CurrentCellAddress.Y);
                                        _LoadedCSVhasReps = false;
                                        frmGlobalID.blnSuccess = false;
                                    }
                                }
                                // Uses the grid's current row index as the table row index. An
                                // empty comment leaves the textbox unchanged.
                                if (_globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString() != "")
                                {
                                    textBoxComment.Text = _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"].ToString();
                                }
                                dataGridView1.Refresh();
                            }
                            blnDoneLoadCSV = false;
                            // Removing before adding leaves exactly one subscription whether the
                            // handler was attached or detached at this point. Removing a handler
                            // that is not attached does nothing.
                            dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                    dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                    dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Please load an image.");
            }
        }

        /// <summary>
        /// Compares each row's ID with every other row's ID. Each duplicate pair is counted twice,
        /// but only a count above zero matters: for IDs A, B, A, rows 0 and 2 match each other,
        /// intReps becomes 2 and the flag is set.
        /// </summary>
        private void checkRepeatIDS()
        {
            string strID = "";
            string strReviewID = "";
            int intReps = 0;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                strReviewID = dataGridView1.Rows[i].Cells["ID"].Value.ToString();

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (i != j)
                    {
                        strID = dataGridView1.Rows[j].Cells["ID"].Value.ToString();

                        if (strID == strReviewID)
                        {
                            intReps += 1;
                        }
                    }
                    else
                    {

                    }
                }
            }
            
            if(intReps > 0)
            {
                _LoadedCSVhasReps = true;
            }
            else
            {
                _LoadedCSVhasReps = false;
            }
        }

        /// <summary>
        /// For each grid row index it reads the table row at the same index. Rows whose Reason is
        /// "OB" get USE set to false and become read-only in the grid.
        /// </summary>
        private void rowUnselectable()
        {
            if (dataGridView1.Rows.Count != 0)
            {
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToString(_globalDataTable.Rows[i]["Reason"]) == "OB")
                    {
                        _globalDataTable.Rows[i]["USE"] = false;
                        _globalDataTable.Rows[i]["Reason"] = "OB";
                        dataGridView1.Rows[i].ReadOnly = true;
                        dataGridView1.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Every text change is written straight into the Comment column of the current row.
        /// </summary>
        private void textBoxComment_TextChanged(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            if (dataGridView1.Rows.Count > 0)
            {
                string strComment = textBoxComment.Text;
                // Only CRLF pairs become spaces, so "a\r\nb" is stored as "a b", while a lone "\n"
                // is kept.
                string strSingleLineComment = strComment.Replace("\r\n", " ");

                _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"] = strSingleLineComment;
            }
        }

        /// <summary>
        /// Applies a typed scale only when Return is pressed and the text parses as a double;
        /// anything else shows a prompt. Focus then goes back to the map.
        /// </summary>
        private void txtCurrentScale_KeyDown(System.Object sender, KeyEventArgs e)
        {
            makeFSRStopped();
            if (e.KeyCode == Keys.Return)
            {
                if (_globalDataTable.Rows.Count > 0)
                {
                    double i;
                    bool isNumeric = double.TryParse(txtCurrentScale2.Text, out i);
                    if (isNumeric == true)
                    {
                        // With rows loaded, only the slider is moved and its ValueChanged handler
                        // stays attached, so the slider handler runs too.
                        mapUtils.setSliderBarFromScale(ref this.BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        drawStatusTrackPlot();
                        if (frmFSRPlanner != null)
                        {
                            frmFSRPlanner.drawStatusTrackPlot();
                        }
                        loadAncilaryLayers();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                else
                {
                    double i;
                    bool isNumeric = double.TryParse(txtCurrentScale2.Text, out i);
                    if (isNumeric == true)
                    {
                        // With no rows, the scale is set directly on the map and the slider is
                        // moved with its handler detached.
                        mapUtils.setCurrentScaleRatio(ref this.axMap1, Convert.ToDouble(txtCurrentScale2.Text));

                        this.BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
                        mapUtils.setSliderBarFromScale(ref this.BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                        drawStatusTrackPlot();
                        if (frmFSRPlanner != null)
                        {
                            frmFSRPlanner.drawStatusTrackPlot();
                        }
                        this.BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
                        loadAncilaryLayers();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter a number for setting scale.");
                    }
                }
                this.axMap1.Focus();
            }
        }

        /// <summary>
        /// Records the current view as one planning point and loads the imagery that view needs. It
        /// is called after every arrow-key pan once reviewing has started.
        /// </summary>
        public void writeToFile()
        {
            clearAncillaryLayers();

            DateTime date = DateTime.Now;

            _dblLastCX = 0.0;
            _dblLastCY = 0.0;

            _dblLastLLX = 0.0;
            _dblLastLLY = 0.0;
            // A non-empty temporary shape ID becomes the prefix used for the written line.
            if (strTempShapeID != "")
            {
                _strShapeIDComparison = strTempShapeID;
            }

            frmFSRPlanner.checkRadioBtnSteps();

            _blnReviewStarted = true;

            Extents axMapExt = (Extents)axMap1.Extents;

            // Screen centre is the midpoint of the map extents, for example xMin 1000 and xMax
            // 1400 give (400 / 2) + 1000 = 1200.
            double _dblCenterX = ((axMapExt.xMax - axMapExt.xMin) / 2) + axMapExt.xMin;
            double _dblCenterY = ((axMapExt.yMax - axMapExt.yMin) / 2) + axMapExt.yMin;

            double dblProportion = -999;

            // Maps the current step to a proportion: 0 gives 0.25, 1 gives 0.5, 2 gives 0.75 and 3
            // gives 1. Any other step leaves -999 in the written line.
            if (_intCurrentStep == 0)
            {
                dblProportion = 0.25;
            }
            else if (_intCurrentStep == 1)
            {
                dblProportion = 0.5;
            }
            else if (_intCurrentStep == 2)
            {
                dblProportion = 0.75;
            }
            else if (_intCurrentStep == 3)
            {
                dblProportion = 1;
            }


            // Single-image mode selects the shape under the centre point. It clears and reloads
            // only when that shape differs from intShapeForFixedScale, or when none is recorded
            // yet (-999), so panning inside one tile does not reload.
            if (frmFSRPlanner.rbImode1.Checked == true)
            {
                //Set up the selection extents
                MapWinGIS.Extents selExtents = new MapWinGIS.ExtentsClass();
                //Set the selection envelope to be the centre point of the screen.
                selExtents.SetBounds(_dblCenterX, _dblCenterY, 0, _dblCenterX, _dblCenterY, 0);

                object searchResult = new object();
                // The hits come back through the ref object. A result that is not an int array
                // becomes null and nothing loads.
                bool blnIsSelected = _SHPfile.SelectShapes(selExtents, 0, SelectMode.INTERSECTION, ref searchResult);
                int[] selections = searchResult as int[];

                if (selections != null && selections.Length != 0)
                {
                    int intShape = Convert.ToInt32(selections[0]);

                    if (intShapeForFixedScale != -999)
                    {
                        if (intShape != intShapeForFixedScale)
                        {
                            clearImage();
                            intShapeForFixedScale = intShape;
                            loadImageContainingPoint(_dblCenterX, _dblCenterY);
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = intShape;
                        loadImageContainingPoint(_dblCenterX, _dblCenterY);
                    }
                }
            }
            else if (frmFSRPlanner.rbImode3.Checked == true)
            {
                //Set up the selection extents
                MapWinGIS.Extents selExtents = new MapWinGIS.ExtentsClass();
                //Set the selection envelope to be the centre point of the screen.
                selExtents.SetBounds(_dblCenterX, _dblCenterY, 0, _dblCenterX, _dblCenterY, 0);

                object searchResult = new object();
                bool blnIsSelected = _SHPfile.SelectShapes(selExtents, 0, SelectMode.INTERSECTION, ref searchResult);
                int[] selections = searchResult as int[];

                if (selections != null && selections.Length != 0)
                {
                    int intShape = Convert.ToInt32(selections[0]);

                    if (intShapeForFixedScale != -999)
                    {
                        if (intShape != intShapeForFixedScale)
                        {
                            clearImage();
                            intShapeForFixedScale = intShape;
                            load3x3ImagesContainingPoint(_dblCenterX, _dblCenterY);
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = intShape;
                        load3x3ImagesContainingPoint(_dblCenterX, _dblCenterY);
                    }
                }


            }
            else if (frmFSRPlanner.rbFull.Checked == true)
            {

                Extents axMap1Ext = new MapWinGIS.ExtentsClass();
                axMap1Ext = (Extents)axMap1.Extents;

                object axSearchResult = new object();
                bool axIsSelected;


                object searchResult;

                MapWinGIS.Extents selExtents = new MapWinGIS.ExtentsClass();
                //Set the selection envelope to be the centre point of the screen.
                selExtents.SetBounds(_dblCenterX, _dblCenterY, 0, _dblCenterX, _dblCenterY, 0);

                searchResult = new object();
                bool blnIsSelected2 = _SHPfile.SelectShapes(selExtents, 0, SelectMode.INTERSECTION, ref searchResult);
                int[] selections2 = searchResult as int[];

                // Uses INCLUSION against the whole view, unlike the point INTERSECTION used for
                // the centre.
                axIsSelected = _SHPfile.SelectShapes(axMap1Ext, 0, SelectMode.INCLUSION, ref axSearchResult);
                int[] selections = axSearchResult as int[];

                if (selections != null && selections.Length != 0)
                {
                    int intCenterShp = -999;

                    if (selections2 != null && selections2.Length != 0)
                    {
                        intCenterShp = Convert.ToInt32(selections2[0]);
                    }

                    // If a shape was already recorded but the centre now hits no shape, nothing is
                    // reloaded. If none was recorded yet, the centre result is stored as it is,
                    // even -999, and all shapes in view are loaded.
                    if (intShapeForFixedScale != -999)
                    {
                        if (intCenterShp != -999)
                        {
                            // Reloads when the centre shape changed or when several shapes are in
                            // view. For example, centre on shape 12 as before but with shapes 12
                            // and 13 in view gives a length of 2, so both are reloaded.
                            if (intCenterShp != intShapeForFixedScale || selections.Length > 1)
                            {
                                clearImage();
                                intShapeForFixedScale = intCenterShp;
                                for (int i = 0; i < selections.Length; i++)
                                {
                                    int intShape = selections[i];
                                    loadSingleTileImage(intShape);
                                }
                            }
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = intCenterShp;
                        for (int i = 0; i < selections.Length; i++)
                        {
                            int intShape = selections[i];
                            loadSingleTileImage(intShape);
                        }
                    }
                }
            }

            // Runs after every image mode, including when nothing was reloaded.
            moveAllImagesAboveShapefile();



            // A non-empty strTempShapeID was already copied into the comparison ID above. So this
            // reset can only fire when strTempShapeID is empty and the comparison ID is not.
            if (strTempShapeID != _strShapeIDComparison)
            {
                _intSequentialIDCounter = 1;
            }

            double dblLowerLeftX = axMapExt.xMin;
            double dblLowerLeftY = axMapExt.yMin;

            // The same list object is added to both the planner's review list and this form's
            // planning list, so both hold one shared reference.
            List<double> listReviewPoints = new List<double>();
            listReviewPoints.Add(_dblCenterX);
            listReviewPoints.Add(_dblCenterY);

            frmFSRPlanner._listReviewPoints.Add(listReviewPoints);
            _listPlanningPoints.Add(listReviewPoints);

            frmFSRPlanner.drawStatusTrackPlot();

            // Appends eight comma-separated fields: prefix_counter, centre X, centre Y, lower-left
            // X, lower-left Y, scale text, proportion and a timestamp. loadPlanningFile checks for
            // this eight-field shape.
            StreamWriter sw = File.AppendText(_strDefaultPlanningFilePath);
            sw.WriteLine(_strShapeIDComparison + "_" + _intSequentialIDCounter.ToString() + ", " + _dblCenterX.ToString() + ", " + _dblCenterY.ToString() + ", " + dblLowerLeftX.ToString() + ", " + dblLowerLeftY.ToString() + ", " + txtCurrentScale2.Text + ", " + dblProportion.ToString() + ", " + date.ToString("M/d/y") + "  " + date.ToString("H:m:s"));
            sw.Close();


            _intSequentialIDCounter++;


            // The last lower-left and centre are kept on both forms, and loadPlanningFile updates
            // the same fields.
            _dblLastLLX = dblLowerLeftX;
            _dblLastLLY = dblLowerLeftY;
            _dblLastCX = _dblCenterX;
            _dblLastCY = _dblCenterY;

            frmFSRPlanner._dblLastLLX = _dblLastLLX;
            frmFSRPlanner._dblLastLLY = _dblLastLLY;
            frmFSRPlanner._dblLastCX = _dblLastCX;
            frmFSRPlanner._dblLastCY = _dblLastCY;

            // Uses the row-less drawCircles overload when the grid is empty.
            if (dataGridView1.Rows.Count > 0)
            {
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            else
            {
                drawCircles();
            }

            // The Add above makes Count at least one, so the undo button is enabled on every call.
            if (_listPlanningPoints.Count > 0)
            {
                frmFSRPlanner.btnUndo.Enabled = true;
            }

            _blnReviewingStarted = true;

        }

        /// <summary>
        /// Puts the value of the _strField attribute of the shape under the point into
        /// strTempShapeID. If SelectShapes reports no hit, it stores "OB" instead.
        /// </summary>
        private void getShapeName(double dblCenterX, double dblCenterY)
        {
            bool blnIsSelected = false;
            string strFieldName = _strField;
            int intFieldIndex = -1;

            Extents selExtents = new ExtentsClass();
            selExtents.SetBounds(dblCenterX, dblCenterY, 0, dblCenterX, dblCenterY, 0);

            object searchResult = new object();
            blnIsSelected = _SHPfile.SelectShapes(selExtents, 0, SelectMode.INTERSECTION, ref searchResult);

            int intSelShape = -1;
            if (blnIsSelected == true)
            {
                int[] selections = searchResult as int[];
                intSelShape = Convert.ToInt32(selections[0]);

                AAMapUtilities mapUtils = new AAMapUtilities();
                // The field index is looked up by name from the shapefile's file on every call.
                intFieldIndex = mapUtils.getFieldIndex(strFieldName, _SHPfile.Filename);

                strTempShapeID = _SHPfile.get_CellValue(intFieldIndex, intSelShape).ToString();
            }
            else
            {
                strTempShapeID = "OB";
            }
        }

        /// <summary>
        /// Builds extents whose lower-left is the given point and whose centre is the given centre,
        /// by reflecting the lower-left through the centre. For example, LLX 1000 and CX 1200 give
        /// a maximum of 1400, and LLY 600 and CY 800 give 1000.
        /// </summary>
        public void moveAxmap(double dblLLX, double dblLLY, double dblCX, double dblCY)
        {
            double ydist = dblCX - dblLLX;
            double xdist = dblCY - dblLLY;

            double _dblMaxlat = ydist * 2 + dblLLX;
            double _dblMinlat = dblLLX;

            double _dblMaxlong = xdist * 2 + dblLLY;
            double _dblMinlong = dblLLY;

            MapWinGIS.Extents extent = (MapWinGIS.Extents)axMap1.Extents;
            // Keeps the current z range and changes only the x and y bounds.
            extent.SetBounds(_dblMinlat, _dblMinlong, extent.zMin, _dblMaxlat, _dblMaxlong, extent.zMax);
            axMap1.Extents = extent;

            _blnReviewingStarted = true;
            drawStatusTrackPlot();
        }
        /// <summary>
        /// The open-forms loop only decides whether the save runs. The call goes to the
        /// frmFSRPlanner field, not to the form f that was found.
        /// </summary>
        private void btnReviewFileSave_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    frmFSRPlanner.savePlanningFileDialog();
                }
            }
            makeFSRTopMost();
        }

        /// <summary>
        /// Offers a default file name of AA_ProjectPlanner_ plus day, month, year, hour, minute and
        /// second. Single-digit parts get a leading zero, for example 7 becomes "07"; the year is
        /// left as it is.
        /// </summary>
        private void savePlanningFileDialog()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            DateTime date = DateTime.Now;
            string month = date.Month.ToString();
            string day = date.Day.ToString();
            string hour = date.Hour.ToString();
            string minute = date.Minute.ToString();
            string second = date.Second.ToString();

            if (date.Month < 10)
            {
                month = "0" + month;
            } 
            if (date.Day < 10)
            {
                day = "0" + day;
            }
            if (date.Hour < 10)
            {
                hour = "0" + hour;
            }
            if (date.Minute < 10)
            {
                minute = "0" + minute;
            }
            if (date.Second < 10)
            {
                second = "0" + second;
            }

            string strDate = day + month + date.Year + hour + minute + second;

            saveFileDialog1.Filter = "Text Files (*.txt)|*.TXT";
            saveFileDialog1.FileName = "AA_ProjectPlanner_" + strDate;

            // The project folder is used as the start folder only when the option is on and the
            // path is not empty.
            if (staticGeneralProjectOptions.UseInitialDir)
                if(stringext.isnotempty(staticGeneralProjectOptions.strAAProjectPath))
                    saveFileDialog1.InitialDirectory= staticGeneralProjectOptions.strAAProjectPath;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                savePlanningFile(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Copies the working planning file line by line to the chosen name. The working file is
        /// left in place, and the chosen path is stored as the current planning file path.
        /// </summary>
        public void savePlanningFile(string strFileName)
        {
            string[] lines = File.ReadAllLines(_strDefaultPlanningFilePath);
            StreamWriter sw = File.CreateText(strFileName);

            foreach (string line in lines)
            {
                sw.WriteLine(line);
            }
            sw.Close();

            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath = strFileName;
        }

        /// <summary>
        /// Same pattern as the save button: the load is forwarded to the frmFSRPlanner field.
        /// </summary>
        private void btnReviewFileLoad_Click(object sender, System.EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    frmFSRPlanner.loadPlanningFile();
                }
            }
            makeFSRTopMost();
        }

        /// <summary>
        /// Accepts a file only when its first line splits into exactly eight comma fields;
        /// otherwise it shows a message. The working file is deleted and reopened before that
        /// check, so after a rejected file it exists but is empty.
        /// </summary>
        public void loadPlanningFile(string strFileName)
        {
            string[] lines = File.ReadAllLines(strFileName);

            if (lines.Length != 0)
            {
                if (File.Exists(_strDefaultPlanningFilePath))
                {
                    File.Delete(_strDefaultPlanningFilePath);
                }

                StreamWriter sw = File.AppendText(_strDefaultPlanningFilePath);
                string strTester = lines[0];
                string[] valuesTester = strTester.Split(',');
                if (valuesTester.Length == 8)
                {
                    mapUtils.getCurrentScaleRatio(ref this.axMap1, ref this.txtCurrentScale2);

                    double dblCenX = 0.0;
                    double dblCenY = 0.0;

                    double dblLLX = 0.0;
                    double dblLLY = 0.0;


                    try
                    {
                    foreach (string line in lines)
                    {
                        string[] values = line.Split(',');
                        double dblPtX = 0.0;
                        double dblPtY = 0.0;

                        // Only fields 1 to 4 are parsed, as centre X, centre Y, lower-left X and
                        // lower-left Y. A value that fails to convert throws, and the finally
                        // still closes the writer.
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (i == 1)
                            {
                                dblPtX = Convert.ToDouble(values[1]);
                                dblCenX = Convert.ToDouble(values[1]);
                            }
                            else if (i == 2)
                            {
                                dblPtY = Convert.ToDouble(values[2]);
                                dblCenY = Convert.ToDouble(values[2]);
                            }
                            else if (i == 3)
                            {
                                dblLLX = Convert.ToDouble(values[3]);
                            }
                            else if (i == 4)
                            {
                                dblLLY = Convert.ToDouble(values[4]);
                            }
                        }

                        // A point with X or Y equal to zero is not drawn but is still added to the
                        // planning list.
                        if (dblPtX != 0.0 && dblPtY != 0.0)
                        {
                            // Because _blnReviewingStarted is set on every line, a fresh drawing
                            // layer is created at most once, for the first line. That happens only
                            // when that line's point is non-zero and reviewing had not already
                            // started.
                            if (_blnReviewingStarted == false)
                            {
                                if (_intCurrDrawing > -1) axMap1.ClearDrawing(_intCurrDrawing);
                                _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
                            }
                            utils colorUtils = new utils();
                            uint intColor = colorUtils.RGB(255, 255, 0);
                            // Draws a filled yellow circle of radius 2 at the point, in map units.
                            axMap1.DrawCircle(dblPtX, dblPtY, 2, intColor, true);
                        }

                        _dblLastLLX = dblLLX;
                        _dblLastLLY = dblLLY;
                        _dblLastCX = dblCenX;
                        _dblLastCY = dblCenY;

                        List<double> listReviewPoints = new List<double>();
                        listReviewPoints.Add(dblPtX);
                        listReviewPoints.Add(dblPtY);
                        _listPlanningPoints.Add(listReviewPoints);

                        // Writes back the first eight fields joined by commas. Split does not
                        // trim, so the spaces after the original commas stay inside the values.
                        if (values.Length >= 8)
                        {
                            sw.WriteLine(values[0] + "," + values[1] + "," + values[2] + "," + values[3] + "," + values[4] + "," + values[5] + "," + values[6] + "," + values[7]);
                        }

                        _blnReviewingStarted = true;

                    }
                    }
                    finally
                    {
                        sw.Close();
                    }

                    // Moves the map to the last line's lower-left and centre.
                    moveAxmap(_dblLastLLX, _dblLastLLY, dblCenX, dblCenY);

                    mapUtils.getCurrentScaleRatio(ref this.axMap1, ref this.txtCurrentScale2);
                    this.txtCurrentScale2.Text = txtCurrentScale2.Text;
                    // The scale is re-read from the moved map, and the slider is synced with its
                    // handler detached.
                    this.BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
                    mapUtils.setSliderBarFromScale(ref this.BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    this.BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
                }
                else
                {
                    sw.Close();
                    System.Windows.Forms.MessageBox.Show("File is associated with Fixed Scale Review, please load a Project Planner File.", "Project Planner File");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File is Empty");
            }
        }

        /// <summary>
        /// Same forwarding pattern as save and load, this time starting a new review on the planner
        /// form.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            makeFSRStopped();
            makeFSRnotTopMost();
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    frmFSRPlanner.newFixedScaleReview();
                }
            }
            makeFSRTopMost();
        }

        /// <summary>
        /// Minimizes every open survey planner window.
        /// </summary>
        private static void minimizeFSR()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    f.WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Lowered around dialogs so a modal window is not hidden behind the always-on-top planner.
        /// </summary>
        private static void makeFSRnotTopMost()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    f.TopMost = false;
                }
            }
        }

        /// <summary>
        /// Puts every open planner window back on top after a dialog closes.
        /// </summary>
        private static void makeFSRTopMost()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmFSRSurveyPlanner)
                {
                    f.TopMost = true;
                }
            }
        }

        /// <summary>
        /// Syncs the slider to the scale textbox without running its ValueChanged handler. Text
        /// that is not numeric throws here.
        /// </summary>
        public void moveSliderBar()
        {
            this.BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
            mapUtils.setSliderBarFromScale(ref this.BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            this.BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Exports only when rows exist and a shapefile is loaded; otherwise it does nothing.
        /// </summary>
        private void toCSVToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            if (_globalDataTable.Rows.Count > 0)
            {
                if (_blnShpFileLoaded)
                {
                    clsFileHandler fileHandler = new clsFileHandler();
                    string strSavePath = fileHandler.savePointsDialog();

                    if (strSavePath != null)
                    {
                        clsExportCSV clsCSV = new clsExportCSV();

                        clsCSV.savePointsCheckPoint(strSavePath, _globalDataTable, dataGridView1);
                    }
                }
            }
            makeFSRTopMost();
        }

        /// <summary>
        /// Builds a point shapefile from the X1 and Y1 columns of the global table.
        /// </summary>
        private void toPointShapefileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            if (_globalDataTable.Rows.Count > 0)
            {
                string strField_X = "X1";
                string strField_Y = "Y1";
                Points2SHP(strField_X, strField_Y);
            }
            makeFSRTopMost();
        }

        #region "Help Menu Items"
        /// <summary>
        /// Looks for the guide under the DOCS folder of the startup path and opens it with its
        /// associated application.
        /// </summary>
        private void userManualToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            string strTopoPath = Application.StartupPath + "\\DOCS\\SIS_AAV3_USER_GUIDE.pdf";

            if (File.Exists(strTopoPath))
            {
                Process.Start(strTopoPath);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("File:\t" + strTopoPath + " doesn't exit.");
            }
        }

        /// <summary>
        /// Reuses an open About window by restoring it and bringing it to the front. Only when none
        /// is open is a new modal one shown.
        /// </summary>
        private void aboutAccuracyAnalystToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            bool aboutOpen = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmAbout)
                {
                    if (f.WindowState != FormWindowState.Normal)
                    {
                        f.WindowState = FormWindowState.Normal;
                    }
                    f.BringToFront();
                    aboutOpen = true;
                    break;
                }
            }

            if (!aboutOpen)
            {
                frmAbout About = new frmAbout();
                About.ShowDialog();
            }
            makeFSRTopMost();
        }
        #endregion

        #region "Axmap subroutines"
        /// <summary>
        /// Tries each image folder in order and returns the first folder that holds the file with
        /// _strImgType appended. It returns an empty string when none do.
        /// </summary>
        private string getImageFileNameFromShapeFile(string imgFileName)
        {
            string strFileName = "";

            for (int i = 0; i < _strImageFolders.Length; i++)
            {
                if (File.Exists(_strImageFolders[i] + "\\" + imgFileName + _strImgType))
                {
                    strFileName = _strImageFolders[i] + "\\" + imgFileName + _strImgType;
                    break;
                }
            }
            return strFileName;
        }

        /// <summary>
        /// Each arrow key refreshes the step table and pans. Up and Down read index _intCurrentStep
        /// + 4, and Left and Right read _intCurrentStep; at step 1 that is index 5 vertically and 1
        /// horizontally. Direction codes 0 to 3 go to AxmapPan.
        /// </summary>
        private void axMap1_PreviewKeyDown(System.Object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                mapUtils.AxmapCalcStep(ref this.axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref this.axMap1, dblSteps[_intCurrentStep + 4], 0);
                // After reviewing has started, each pan records the new view as a planning point.
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                mapUtils.AxmapCalcStep(ref this.axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref this.axMap1, dblSteps[_intCurrentStep + 4], 2);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                mapUtils.AxmapCalcStep(ref this.axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref this.axMap1, dblSteps[_intCurrentStep], 1);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                mapUtils.AxmapCalcStep(ref this.axMap1, ref dblSteps);
                mapUtils.AxmapPan(ref this.axMap1, dblSteps[_intCurrentStep], 3);
                if (_blnReviewingStarted == true)
                {
                    writeToFile();
                }
            }
            // The track plot is redrawn after any key, arrow or not.
            drawStatusTrackPlot();

        }

        /// <summary>
        /// After a box selection, multi-select is turned off unless drag-loading is checked. The
        /// new scale is then shown and the slider is synced without firing its handler.
        /// </summary>
        private void axMap1_SelectBoxFinal(object sender, _DMapEvents_SelectBoxFinalEvent e)
        {
            drawStatusTrackPlot();
            if (dragLoadImages.Checked == false)
            {
                clsSelectionMultiple.IsSelecting = false;
                _blnDragLoadImages = false;
            }
            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);


            mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);

            this.BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
            mapUtils.setSliderBarFromScale(ref this.BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            this.BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
        }


        #endregion

        #region "Axmap Toolstrip/Menustrip Subroutines"

        /// <summary>
        /// Returns focus to the map so arrow keys reach its key handler.
        /// </summary>
        private void comboImageLoad_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            axMap1.Focus();
        }

        #endregion

        /// <summary>
        /// Captures this window after closing the export menu and refreshing. If the capture fails,
        /// the error is shown and nothing is saved.
        /// </summary>
        private void accuracyAnalystWindowToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();
            exportToolStripMenuItem.HideDropDown();
            this.Refresh();
            System.Drawing.Image img = null;
            try
            {
                ScreenShot.ScreenCapture sc = new ScreenShot.ScreenCapture();
                img = sc.CaptureWindowToFile(this.Handle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            clsFileHandler fileHandler = new clsFileHandler();

            if (img == null)
            {
                makeFSRTopMost();
                return;
            }
            // Saves a 300 dpi BMP copy to the chosen path. The captured image and the copy are
            // disposed whether or not a path was chosen.
            Bitmap bmp = new Bitmap(img);
            bmp.SetResolution(300, 300);
            string saveImgPath = fileHandler.saveShapefileFormFileDialog();

            if (saveImgPath != null)
            {
                bmp.Save(saveImgPath, System.Drawing.Imaging.ImageFormat.Bmp);
                img.Dispose();
            }
            else
            {
                img.Dispose();
            }
            bmp.Dispose();
            makeFSRTopMost();
        }

        /// <summary>
        /// Saves a snapshot of the current map extents when a shapefile or an image is loaded. The
        /// image format comes from the chosen file's extension.
        /// </summary>
        private void mapToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            makeFSRnotTopMost();

            if (_blnShpFileLoaded == true | _blnImageLoaded == true)
            {
                clsFileHandler fileHandler = new clsFileHandler();

                string strSavePath = fileHandler.saveAxMapFileDialog();
                if (strSavePath != null)
                {
                    MapWinGIS.Image img = (axMap1.SnapShot(axMap1.Extents) as MapWinGIS.Image);
                    bool blnSavedSnaphot = img.Save(strSavePath, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
                }
            }

            makeFSRTopMost();
        }
    }
}
