/*
 * Writes the current accuracy-analysis project to an XML file and refreshes the statistics and
 * plots for the selected ground-control row. saveProject writes to the path already held in
 * _strAAPFilePath. saveProjectAs first gets a path from clsFileHandler, then adopts it as the new
 * _strAAPFilePath and enables the Save menu item. Both methods build the same XML from
 * _globalDataTable, UserInformation and staticCompleteDataTableWithPaths. plotCharts copies the
 * rows flagged USE into a scratch table through copyDataTableUseFields and validates it, then
 * redraws the circular and vector plots and copies the values held by _newPlot into the form's
 * text boxes. The remaining handlers run GDAL's gdaladdo to build image overviews, replot the
 * current row, or start a report.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MapWinGIS;

namespace LorviTec
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Writes the project to the current _strAAPFilePath and returns true, or returns false
        /// without writing when any required state is missing. The path must already be set, for
        /// example by an earlier saveProjectAs.
        /// </summary>
        public bool saveProject()
        {
            string strAAPFilePath = _strAAPFilePath;
            int zooomval;

            // Normalises the scaling factor before anything is written. Empty text, non-integers
            // and values of zero or less become 200, so "abc" or "-3" is stored as 200 while "150"
            // is kept, and the empty branch leaves valid text untouched. This runs even when the
            // guard below refuses to save, so the text box can change on a failed save.
            if (!string.IsNullOrEmpty(ScalingFactor.Text) && int.TryParse(ScalingFactor.Text, out zooomval) && zooomval > 0)
            {

            }
            else
            {
                ScalingFactor.Text = 200.ToString();
            }


            // All five conditions must hold before anything is written: a target path, a loaded
            // image name, projection info, at least one row in _globalDataTable, and a selected
            // unit. An empty table blocks the save even when everything else is set.
            if (strAAPFilePath != null && _strFileName != null && _strProjInfo != null && _globalDataTable.Rows.Count != 0 && CBUnits.SelectedItem != null)
            {
                

                // The root element carries TYPE="SINGLE" and TYPEID=0. Under it come the path
                // itself, the Project metadata, the image name, the projection, the GCP points,
                // the six photo and six sketch paths, and the Survey and Review sections. Each GCP
                // row becomes one Point element, and its STATUS attribute is filled from the
                // Reason column, so attribute and column names differ. Every column named here
                // must exist in its table, or the DataRow indexer throws and nothing is saved.
                // PhotoPath and SketchPath are read at indices 0 to 5, so each needs at least six
                // entries.
                XDocument doc = new XDocument(
                   
                    new XElement("AccuracyAnalystProjectFile",
                     new XAttribute("TYPE","SINGLE"),
                    new XAttribute("TYPEID", 0),
                        new XElement("AAPFilePath", strAAPFilePath),
                        new XElement("Project",
                            new XElement("UserName", UserInformation.UserName),
                            new XElement("ProjectName", UserInformation.ProjectName),
                            new XElement("CompanyName", UserInformation.CompanyName),
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            new XElement("VendorName", UserInformation.VendorName),
                            new XElement("DataLocation", UserInformation.DataLocation),
                            new XElement("DataAquisitionDateStart", UserInformation.DataAquisitionStart),
                            new XElement("DataAquisitionDateFinish", UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)
                        ),
                        new XElement("imageFileName", _strFileName),
                        new XElement("ProjectionInfo", _strProjInfo),
                        new XElement("GCP", _globalDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("X2", rows["X2"]),
                                                                                    new XAttribute("Y2", rows["Y2"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("PHOTO_0", rows["PHOTO_0"]),
                                                                                    new XAttribute("PHOTO_1", rows["PHOTO_1"]),
                                                                                    new XAttribute("PHOTO_2", rows["PHOTO_2"]),
                                                                                    new XAttribute("PHOTO_3", rows["PHOTO_3"]),
                                                                                    new XAttribute("PHOTO_4", rows["PHOTO_4"]),
                                                                                    new XAttribute("PHOTO_5", rows["PHOTO_5"]),
                                                                                    new XAttribute("SKETCH_0", rows["SKETCH_0"]),
                                                                                    new XAttribute("SKETCH_1", rows["SKETCH_1"]),
                                                                                    new XAttribute("SKETCH_2", rows["SKETCH_2"]),
                                                                                    new XAttribute("SKETCH_3", rows["SKETCH_3"]),
                                                                                    new XAttribute("SKETCH_4", rows["SKETCH_4"]),
                                                                                    new XAttribute("SKETCH_5", rows["SKETCH_5"]),
                                                                                    new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"])
                                                                            ))
                          ),
                          new XElement("Path",
                                new XElement("PHOTOS",
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[0]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[1]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[2]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[3]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[4]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[5])),
                                new XElement("SKETCH",
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[0]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[1]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[2]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[3]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[4]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[5]))
                        ),
                        new XElement("Survey",
                                new XElement("SurveyZoomExtent", staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                                new XElement("SurveyPointsPrefix", staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                                new XElement("PlanningFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath),
                                new XElement("SurveyGCP", staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("Comment", rows["Comment"])
                                                                            )))

                        ),
                        new XElement("Review",
                                new XElement("ReviewZoomExtent", staticCompleteDataTableWithPaths.intReviewZoomExtent),
                                new XElement("ReviewPointsPrefix", staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                                new XElement("ReviewFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath),
                                new XElement("ReviewGCP", staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("FullReason", rows["FullReason"]),
                                                                                    new XAttribute("Comment", rows["Comment"]),
                                                                                    new XAttribute("Initials", rows["Initials"])
                                                                            )))

                        )
                    )

                );
                // XDocument.Save overwrites any existing file at this path. An I/O exception
                // propagates to the caller rather than turning into a false return.
                doc.Save(strAAPFilePath);
                return true;
            }
            else
            {
                // The warning depends only on the path. A null path returns false silently, while
                // a set path with missing project data shows the message first.
                if (strAAPFilePath != null) //File Not Opened
                    MessageBox.Show(@"You have tried to save a empty project.
                        Please load a project or create a project, then select save project");

                return false;
            }

        }



        /// <summary>
        /// Gets a target file, writes the same XML as saveProject to it, and makes that file the
        /// project's current path. Returns true only when a path comes back and the project data
        /// passes the same guard as saveProject.
        /// </summary>
        public bool saveProjectAs()
        {
            string strSavePath = "";
            // An empty or null current path is passed to saveProjectFileDialog as null, so the
            // helper sees a single value meaning there is no current file.
            if (_strAAPFilePath != null && _strAAPFilePath != "")
                strSavePath = _strAAPFilePath;
            else
                strSavePath = null;
            
            //This section allows the user to select a location to save to if appropriate

            clsFileHandler fileHandler = new clsFileHandler();
            // Save new project
            string strAAPFilePath = fileHandler.saveProjectFileDialog(strSavePath);


            int zooomval;

            // Uses the same scaling-factor normalisation as saveProject: empty, non-integer or
            // non-positive text becomes 200 before the guard runs.
            if (!string.IsNullOrEmpty(ScalingFactor.Text) && int.TryParse(ScalingFactor.Text, out zooomval) && zooomval > 0)
            {

            }
            else
            {
                ScalingFactor.Text = 200.ToString();
            }


            // The guard tests the path returned by the helper, not the stored one. A null result
            // fails the guard and, because the path is null, returns false without the warning.
            if (strAAPFilePath != null && _strFileName != null && _strProjInfo != null && _globalDataTable.Rows.Count != 0 && CBUnits.SelectedItem != null)
            {


                // Builds the same tree as saveProject, element for element, except that
                // AAPFilePath holds the newly chosen path. Any change to the file layout must be
                // repeated in both methods to keep them consistent.
                XDocument doc = new XDocument(

                    new XElement("AccuracyAnalystProjectFile",
                     new XAttribute("TYPE", "SINGLE"),
                    new XAttribute("TYPEID", 0),
                        new XElement("AAPFilePath", strAAPFilePath),
                        new XElement("Project",
                            new XElement("UserName", UserInformation.UserName),
                            new XElement("ProjectName", UserInformation.ProjectName),
                            new XElement("CompanyName", UserInformation.CompanyName),
                            new XElement("SensorInfo", UserInformation.SensorInfo),
                            new XElement("SensorResolution", UserInformation.GSDresolution),
                            new XElement("VendorName", UserInformation.VendorName),
                            new XElement("DataLocation", UserInformation.DataLocation),
                            new XElement("DataAquisitionDateStart", UserInformation.DataAquisitionStart),
                            new XElement("DataAquisitionDateFinish", UserInformation.DataAquisitionFinish),
                            new XElement("strThreshold", UserInformation.Threshold),
                            new XElement("Threshold", UserInformation.ThresholdValue),
                            new XElement("Units", UserInformation.Units),
                            new XElement("ZoomExtent", UserInformation.SaveZoomExtent),
                            new XElement("ScalingFactor", ScalingFactor.Text)
                        ),
                        new XElement("imageFileName", _strFileName),
                        new XElement("ProjectionInfo", _strProjInfo),
                        new XElement("GCP", _globalDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("X2", rows["X2"]),
                                                                                    new XAttribute("Y2", rows["Y2"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("PHOTO_0", rows["PHOTO_0"]),
                                                                                    new XAttribute("PHOTO_1", rows["PHOTO_1"]),
                                                                                    new XAttribute("PHOTO_2", rows["PHOTO_2"]),
                                                                                    new XAttribute("PHOTO_3", rows["PHOTO_3"]),
                                                                                    new XAttribute("PHOTO_4", rows["PHOTO_4"]),
                                                                                    new XAttribute("PHOTO_5", rows["PHOTO_5"]),
                                                                                    new XAttribute("SKETCH_0", rows["SKETCH_0"]),
                                                                                    new XAttribute("SKETCH_1", rows["SKETCH_1"]),
                                                                                    new XAttribute("SKETCH_2", rows["SKETCH_2"]),
                                                                                    new XAttribute("SKETCH_3", rows["SKETCH_3"]),
                                                                                    new XAttribute("SKETCH_4", rows["SKETCH_4"]),
                                                                                    new XAttribute("SKETCH_5", rows["SKETCH_5"]),
                                                                                    new XAttribute("defaultReportPhoto", rows["defaultReportPhoto"])
                                                                            ))
                          ),
                          new XElement("Path",
                                new XElement("PHOTOS",
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[0]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[1]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[2]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[3]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[4]),
                                    new XElement("Photo_Path", staticCompleteDataTableWithPaths.PhotoPath[5])),
                                new XElement("SKETCH",
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[0]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[1]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[2]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[3]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[4]),
                                    new XElement("Sketch_Path", staticCompleteDataTableWithPaths.SketchPath[5]))
                        ),
                        new XElement("Survey",
                                new XElement("SurveyZoomExtent", staticCompleteDataTableWithPaths.intSurveyZoomExtent),
                                new XElement("SurveyPointsPrefix", staticCompleteDataTableWithPaths.strSurveyPointsPrefix),
                                new XElement("PlanningFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath),
                                new XElement("SurveyGCP", staticCompleteDataTableWithPaths.SurveyDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("Comment", rows["Comment"])
                                                                            )))

                        ),
                        new XElement("Review",
                                new XElement("ReviewZoomExtent", staticCompleteDataTableWithPaths.intReviewZoomExtent),
                                new XElement("ReviewPointsPrefix", staticCompleteDataTableWithPaths.strReviewPointsPrefix),
                                new XElement("ReviewFilePath", nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath),
                                new XElement("ReviewGCP", staticCompleteDataTableWithPaths.ReviewDataTable.AsEnumerable().Select(rows => new XElement("Point",
                                                                                    new XAttribute("X1", rows["X1"]),
                                                                                    new XAttribute("Y1", rows["Y1"]),
                                                                                    new XAttribute("USE", rows["USE"]),
                                                                                    new XAttribute("ID", rows["ID"]),
                                                                                    new XAttribute("STATUS", rows["Reason"]),
                                                                                    new XAttribute("FullReason", rows["FullReason"]),
                                                                                    new XAttribute("Comment", rows["Comment"]),
                                                                                    new XAttribute("Initials", rows["Initials"])
                                                                            )))

                        )
                    )


                );

                // The AAPFilePath element was added just above, so this lookup finds it and sets
                // _strAAPFilePath to the chosen path. Later calls to saveProject then write to
                // that file.
                if (doc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath") != null)
                    _strAAPFilePath = doc.Element("AccuracyAnalystProjectFile").Element("AAPFilePath").Value.ToString();
                // The Save menu item is enabled only while a non-empty path is held. The field and
                // the menu state change before doc.Save, so if the save throws they already refer
                // to the new file.
                if (_strAAPFilePath != "")
                    this.saveToolStripMenuItem.Enabled = true;
                else
                    this.saveToolStripMenuItem.Enabled = false;



                doc.Save(strAAPFilePath);
                return true;
            }
            else
            {
                // As in saveProject, the warning appears only when a path exists; a null path
                // returns false with no message.
                if (strAAPFilePath != null) //File Not Opened
                    MessageBox.Show(@"You have tried to save a empty project.
                        Please load a project or create a project, then select save project");

                return false;
            }
        }

        /// <summary>
        /// Recomputes and shows the accuracy statistics, with intRow marking the selected row of
        /// _globalDataTable. Nothing is drawn when the grid has no current cell. When validation of
        /// the copied USE rows fails, only the grid is refreshed.
        /// </summary>
        private void plotCharts(int intRow)
        {
            validate valid = new validate();
            System.Data.DataTable newDataTable;
            // Builds a table holding only the USE rows for validation. The remapped highlight
            // index it returns is discarded, and the drawing calls below still receive the full
            // _globalDataTable and the original intRow.
            copyDataTableUseFields(out newDataTable, intRow);
            

            //validate first
            if (dataGridView1.CurrentCellAddress.Y > -1)
            {
                // The copied table is passed by ref, so the validator may edit or replace it. Its
                // result only decides whether drawing happens; the copy is never handed to
                // _newPlot.
                Boolean blnValidated = valid.validateDataTable4Cols(ref newDataTable);
                if (blnValidated)
                {

                    // Fills the four image-boundary fields through out parameters before either
                    // plot is cleared or drawn.
                    imageBoundaries(out _dblXmin, out _dblYmin, out _dblXmax, out _dblYmax);
                    _newPlot.ClearCircularPlot(ref this.picturebox_circularPlot);
                    _newPlot.ClearVectorPlot(ref this.pictureBox_vectorPlot);
                    // The statistics below are read from _newPlot's fields after this call. They
                    // therefore reflect whatever state the circular-plot draw leaves on _newPlot.
                    _newPlot.DrawCircularPlot(ref this.picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);

                    // Each value uses the 0.000 pattern, so 1.23456 shows as 1.235 and 2 shows as
                    // 2.000.
                    this.rms_x.Text = String.Format("{0:0.000}", _newPlot._RootErrorX);
                    this.rms_y.Text = String.Format("{0:0.000}", _newPlot._RootErrorY);
                    this.ce90.Text = String.Format("{0:0.000}", _newPlot._radiusCE90);
                    this.ce95.Text = String.Format("{0:0.000}", _newPlot._radiusCE95);

                    this.txtBoxMinDeltaX.Text = String.Format("{0:0.000}", _newPlot._dblMinDeltaX);
                    this.txtBoxMaxDeltaX.Text = String.Format("{0:0.000}", _newPlot._dblMaxDeltaX);
                    this.txtBoxAvgDeltaX.Text = String.Format("{0:0.000}", _newPlot._dblMeanDeltaX);
                    this.txtBoxSkewDeltaX.Text = String.Format("{0:0.000}", _newPlot._dblSkewDeltaX);

                    this.txtBoxMinDeltaY.Text = String.Format("{0:0.000}", _newPlot._dblMinDeltaY);
                    this.txtBoxMaxDeltaY.Text = String.Format("{0:0.000}", _newPlot._dblMaxDeltaY);
                    this.txtBoxAvgDeltaY.Text = String.Format("{0:0.000}", _newPlot._dblMeanDeltaY);
                    this.txtBoxSkewDeltaY.Text = String.Format("{0:0.000}", _newPlot._dblSkewDeltaY);

                    txtBoxNumObservation.TextAlign = HorizontalAlignment.Right;
                    txtBoxNumObservation.Text = _newPlot._intObservations.ToString();

                    txtBoxBIAS.Text = String.Format("{0:0.000}", _newPlot._dblBIAS);
                    tbRMSER.Text = String.Format("{0:0.000}", _newPlot._dblRMSER);
                    this.tbNSSDA95.Text = String.Format("{0:0.000}", _newPlot._dblNSSDA95);
                    this.tbStandardDevX.Text = String.Format("{0:0.000}", _newPlot._dblSDX);
                    this.tbStandardDevY.Text = String.Format("{0:0.000}", _newPlot._dblSDY);
                    this.tbStandardDevh.Text = String.Format("{0:0.000}", _newPlot._dblSdH);

                    // The observation count and BIAS are set a second time. BIAS ends with the
                    // two-decimal 0.00 format, so 0.12345 finally shows as 0.12 rather than the
                    // 0.123 written above.
                    txtBoxNumObservation.TextAlign = HorizontalAlignment.Right;
                    txtBoxNumObservation.Text = _newPlot._intObservations.ToString();

                    txtBoxBIAS.Text = String.Format("{0:0.00}", _newPlot._dblBIAS);

                    // The circular plot is drawn again after getThresholdValue. Any change that
                    // call makes to _dblThreshold therefore reaches this draw, the vector plot and
                    // the row highlighting.
                    getThresholdValue();

                    _newPlot.DrawCircularPlot(ref this.picturebox_circularPlot, _globalDataTable, intRow, _dblThreshold);
                    int zoomval;
                    string zoom = this.ScalingFactor.Text.ToString();
                    // The vector-plot scale must parse as an integer from 1 to 10000. Text such as
                    // "20000" shows a warning and falls back to 200, while empty text,
                    // non-numbers, 0 and negatives fall back to 200 silently. The fallback is
                    // written back to the text box, so the next save stores it.
                    if (!string.IsNullOrEmpty(zoom) && int.TryParse(zoom, out zoomval) && zoomval > 0 && zoomval <= 10000)
                    {
                        _newPlot.DrawVectorPlot(ref this.pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, zoomval, _dblThreshold, _axMapScreenShot);
                    }
                    else
                    {
                        if (int.TryParse(zoom, out zoomval) && zoomval > 10000)
                        {
                            System.Windows.Forms.MessageBox.Show("Invalid Scaling factor. Maximum is 10000. Using default value = 200");
                        }
                        this.ScalingFactor.Text = 200.ToString();
                        _newPlot.DrawVectorPlot(ref this.pictureBox_vectorPlot, _globalDataTable, intRow, _axMapExtents, 200, _dblThreshold, _axMapScreenShot);
                    }
                    // _blnChrtLoaded is set only after both plots are drawn. The grid rows are
                    // then highlighted against the same threshold and selected row.
                    _blnChrtLoaded = true;
                    highLightRowsDataGrid(_dblThreshold, intRow);

                }
                // The grid is refreshed whenever the grid has a current cell, even when validation
                // failed and no chart was drawn.
                updateDataGridView();
            }
        }

        /// <summary>
        /// Copies the X1, Y1, X2, Y2, deltaX, deltaY, ID and USE columns of each row whose USE flag
        /// is true into a fresh table. It also maps intHighlight from a _globalDataTable index to
        /// its index in the copy. Returns -1 when the highlighted row is excluded, and the value
        /// unchanged when it lies outside the table's index range.
        /// </summary>
        private int copyDataTableUseFields(out System.Data.DataTable newDataTable, int intHighlight)
        {
            // Counts the excluded rows seen so far; subtracting this count converts a source index
            // into the copy's index.
            int intOffset = 0;
            newDataTable = new System.Data.DataTable();
            // The columns assigned below must exist once initializeDataTable has run, or the
            // DataRow indexer throws.
            initializeDataTable(newDataTable);

            for (int i = 0; i < _globalDataTable.Rows.Count; i++)
            {
                // The cast requires USE to hold a bool; a DBNull value there throws
                // InvalidCastException.
                if ((bool)_globalDataTable.Rows[i]["USE"] == true)
                {
                    System.Data.DataRow newRow = newDataTable.NewRow();
                    newRow["X1"] = _globalDataTable.Rows[i]["X1"];
                    newRow["Y1"] = _globalDataTable.Rows[i]["Y1"];
                    newRow["X2"] = _globalDataTable.Rows[i]["X2"];
                    newRow["Y2"] = _globalDataTable.Rows[i]["Y2"];
                    newRow["deltaX"] = _globalDataTable.Rows[i]["deltaX"];
                    newRow["deltaY"] = _globalDataTable.Rows[i]["deltaY"];
                    newRow["ID"] = _globalDataTable.Rows[i]["ID"];
                    newRow["USE"] = _globalDataTable.Rows[i]["USE"];
                    // Example: with USE flags true, false, true and intHighlight 2, one row has
                    // been skipped by the time i reaches 2, so the result is 2 - 1 = 1. The new
                    // value is never greater than i, so no later iteration can match it again.
                    if (intHighlight == i)
                        intHighlight = intHighlight - intOffset;

                    newDataTable.Rows.Add(newRow);
                }
                else
                {
                    intOffset++;
                    // The highlighted row is excluded, so -1 tells the caller it has no place in
                    // the copy. No later i can equal -1, so this value survives the loop.
                    if (intHighlight == i)
                        intHighlight = -1;
                }
            }

            return intHighlight;
        }

        /// <summary>
        /// Runs GDAL's gdaladdo on the loaded image to build overview levels 2, 4, 8 and 16 with
        /// nearest-neighbour resampling. The -ro option opens the image read-only, so gdaladdo
        /// writes the overviews to an external .ovr file instead of into the image.
        /// </summary>
        private void createOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Locates the executable four directories above the application's startup folder. The
            // program must therefore run from a folder at that depth relative to the Gdal
            // directory.
            string strCmdRoot = System.IO.Path.Combine(Application.StartupPath, @"..\..\..\..\Gdal\gdalwin32-1.6\bin\gdaladdo.exe");
            // Wraps the image path in double quotes so that a path containing spaces stays a
            // single argument.
            string strCmdArgs = @" -r nearest -ro """ + _strFileName + @"""";
            strCmdArgs += " 2 4 8 16";

            // Changes the working directory for the whole process, not only for this launch.
            System.IO.Directory.SetCurrentDirectory(Application.StartupPath);

            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(strCmdRoot, strCmdArgs);
            // Redirecting standard output requires UseShellExecute to be false, which is set
            // below. The hidden window style keeps a console from appearing.
            start.RedirectStandardOutput = true;
            start.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            start.UseShellExecute = false;

            // Process.Start throws if no executable exists at the computed path, and the exception
            // escapes this handler.
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(start);
            System.IO.StreamReader sOut = proc.StandardOutput;
            // Blocks the UI thread for at most two seconds; after that the handler returns and the
            // rest of the work continues in the background.
            proc.WaitForExit(2000);
            // A thread-pool work item reads all of the output, waits for the process to end and
            // writes the output to the console. The using blocks then dispose the reader and the
            // process.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                using (proc)
                using (sOut)
                {
                    string output = sOut.ReadToEnd();
                    proc.WaitForExit();
                    System.Console.WriteLine(output);
                }
            });
        }
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replots for the grid's current row. Y is -1 when there is no current cell, and in that
        /// case plotCharts draws nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            plotCharts(dataGridView1.CurrentCellAddress.Y);
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The toolbar button starts report generation through createReport.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            createReport();
        }
    }
}
