/*
 * Fills four two-column comment tables from the project XML, imports review points from CSV into
 * the grid's shared _globalDataTable, pans the map by buttons and arrow keys, and keeps a
 * fixed-scale review trail as comma-separated records in the file at _strDefaultReviewFilePath.
 * writeToFile appends one record for the current map view and loads tile imagery according to the
 * selected image mode. loadReviewFile replays such a file: it rewrites the default file, draws
 * each point and moves the map to the last recorded view. saveReviewFile copies the default file
 * to a chosen path. State is shared through _globalDataTable, _listReviewPoints, the _dblLast*
 * fields, _blnReviewingStarted and intShapeForFixedScale, and much of it is mirrored onto the
 * fixedScaleReview form instance. Handlers that rebind or edit the grid detach
 * dataGridView1_SelectionChanged first and attach it again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using LorviTec.Classes;
using MapWinGIS;
using AxMapWinGIS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using nsAccuracyAnalyst;
using SearchOption = System.IO.SearchOption;

namespace LorviTec.Forms
{
    public partial class frmReviewer : Form
    {        
        /// <summary>
        /// Reads four sections of the options XML and appends one row per element: Comments/AAV2,
        /// Comments/Reviewer/ImageExclusion, Comments/Reviewer/PointExclusion and
        /// Comments/SurveyPlanner. Each element's Reason attribute goes to the Comment column and
        /// its Abbreviation attribute to the Abbreviation column. Rows are only appended, never
        /// cleared here, so LoadOptions must clear the tables and set up their columns first. An
        /// empty config path skips loading altogether.
        /// </summary>
        private void loadMultipleFormOptions()
        {
            // One row variable is reused by all four loops, and each NewRow call replaces it with
            // a fresh row.
            DataRow drMultipleComment = null;
            if (_strOptionsConfig != "")
            {
                XDocument xmlDoc = XDocument.Load(_strOptionsConfig);

                XElement xrootElement = xmlDoc.Element("AccuracyAnalystProjectFile");
                XElement xOptionElement = xmlDoc.Descendants("Options").First();
                // First throws InvalidOperationException when the document has no Comments
                // element. The same applies to each section looked up below, so every section must
                // be present.
                XElement xCommentsElement = xmlDoc.Descendants("Comments").First();
                XElement xAAV2Element = xCommentsElement.Descendants("AAV2").First();

                // Descendants walks every nested level in document order, so any grandchild
                // elements would also become rows. Each element reached must carry both
                // attributes, because Attribute returns null when one is missing and reading
                // .Value then throws.
                foreach (var xElement in xAAV2Element.Descendants())
                {
                    drMultipleComment = staticOptionsForComments.DataTableAAV2.NewRow();

                    // An empty Reason leaves the Comment cell as DBNull instead of an empty
                    // string. An empty Abbreviation below is treated the same way.
                    if (!string.IsNullOrEmpty(xElement.Attribute("Reason").Value))
                        drMultipleComment["Comment"] = Convert.ToString(xElement.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xElement.Attribute("Abbreviation").Value))
                        drMultipleComment["Abbreviation"] = Convert.ToString(xElement.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableAAV2.Rows.Add(drMultipleComment);
                }

                // ImageExclusion and PointExclusion are both looked up under the first Reviewer
                // element inside Comments.
                XElement xReviewerElement = xCommentsElement.Descendants("Reviewer").First();
                XElement xImageExclusionElement = xReviewerElement.Descendants("ImageExclusion").First();

                foreach (var xElement in xImageExclusionElement.Descendants())
                {
                    drMultipleComment = staticOptionsForComments.DataTableReviewImage.NewRow();

                    if (!string.IsNullOrEmpty(xElement.Attribute("Reason").Value))
                        drMultipleComment["Comment"] = Convert.ToString(xElement.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xElement.Attribute("Abbreviation").Value))
                        drMultipleComment["Abbreviation"] = Convert.ToString(xElement.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewImage.Rows.Add(drMultipleComment);
                }

                XElement xPointExclusionElement = xReviewerElement.Descendants("PointExclusion").First();

                foreach (var xElement in xPointExclusionElement.Descendants())
                {
                    drMultipleComment = staticOptionsForComments.DataTableReviewPoint.NewRow();

                    if (!string.IsNullOrEmpty(xElement.Attribute("Reason").Value))
                        drMultipleComment["Comment"] = Convert.ToString(xElement.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xElement.Attribute("Abbreviation").Value))
                        drMultipleComment["Abbreviation"] = Convert.ToString(xElement.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableReviewPoint.Rows.Add(drMultipleComment);
                }

                // SurveyPlanner is searched inside Comments, not inside Reviewer.
                XElement xSurveyPlannerElement = xCommentsElement.Descendants("SurveyPlanner").First();

                foreach (var xElement in xSurveyPlannerElement.Descendants())
                {
                    drMultipleComment = staticOptionsForComments.DataTableSurvey.NewRow();

                    if (!string.IsNullOrEmpty(xElement.Attribute("Reason").Value))
                        drMultipleComment["Comment"] = Convert.ToString(xElement.Attribute("Reason").Value);

                    if (!string.IsNullOrEmpty(xElement.Attribute("Abbreviation").Value))
                        drMultipleComment["Abbreviation"] = Convert.ToString(xElement.Attribute("Abbreviation").Value);

                    staticOptionsForComments.DataTableSurvey.Rows.Add(drMultipleComment);
                }
            }
        }

        /// <summary>
        /// Clearing comes first because loadMultipleFormOptions only appends rows. The columns must
        /// exist before it runs, because it indexes rows by the column names "Comment" and
        /// "Abbreviation".
        /// </summary>
        private void LoadOptions()
        {
            staticOptionsForComments.DataTablesClear();
            initializeOptionsDataTable(staticOptionsForComments.DataTableAAV2);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewImage);
            initializeOptionsDataTable(staticOptionsForComments.DataTableReviewPoint);
            initializeOptionsDataTable(staticOptionsForComments.DataTableSurvey);
            loadMultipleFormOptions();
        }

        /// <summary>
        /// Adds the two string columns only when the table does not already have exactly two
        /// columns. This keeps LoadOptions repeatable without creating duplicate columns on later
        /// calls.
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
        /// Stores the current slide bar value as the context extent, in both _intSavedSlideBarValue
        /// and UserInformation.SaveZoomExtent. Both branches store the same value. Only when the
        /// value is 1 does the handler also call viewZoomTile.
        /// </summary>
        private void btnSvContextExtent_Click_1(object sender, EventArgs e)
        {            
            int intStatus = setXYCurrent(); // center of view is entire dataset

            // process if going to AA or another tool
            int intLastViewedExtent = _SlideBarValue; // last viewed review scale extent

            // if this tool is being called from accuracy analyst
            // then the context extent will used the last SlideBarValue  
            if (intLastViewedExtent != 1)
            {
                // the value for the button click is equal to the last viewed extent calculated from the scale
                _intSavedSlideBarValue = _SlideBarValue;
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue;               
            }
            // if not called from AA, then the initial value is set at loading the AA project file
            else
            {
                _intSavedSlideBarValue = _SlideBarValue; // initially set to the values in the variable = 1
                UserInformation.SaveZoomExtent = _intSavedSlideBarValue;
                // This zoom runs only in the branch where _SlideBarValue equals 1.
                viewZoomTile();
            }
            // Switches into context-extent mode. The zoom-image and scroll-layer flags are
            // cleared, and the context button is highlighted while the zoom button is reset to the
            // default color.
            _blnSvContextExtent = true;
            BtnZoomImage.BackColor = Control.DefaultBackColor;
            btnSvContextExtent.BackColor = System.Drawing.Color.Tan; // Context button press is tan
            _blnImageLoaded = true;
            _blnScrollLayer = false;
            _blnZoomImage = false;
            axMap1.Focus();  // must return the focus to the map for key events
        }


        // AA Modification - move Layer draw to different method
        private void loadAncilaryLayers()
        {
             // Delegates entirely to the legend, which turns on every ancillary layer.
             newLegend.turnOnAllAncillary();
        }

        /// <summary>
        /// Imports review points from a CSV file, but only after checkLayers accepts the map;
        /// otherwise the user is asked to load an image. The CSV is read into a temporary table and
        /// handed to frmALTSelectionCSV together with a copy of _globalDataTable. The handler then
        /// checks blnDoneLoadCSV and staticCompleteDataTableWithPaths.CompleteDataTable to decide
        /// what to show. Any exception anywhere in the try block, including the grid steps after
        /// the dialog, ends up in the "corrupt CSV" message.
        /// </summary>
        private void btnLoadCSVFile_Click(object sender, EventArgs e)
        {
            string strPathReviewCSVFilename;
            bool blnLoadedCSV = false;
            var clsReviewerSaveHandler = new clsFileHandler();
            AAMapUtilities mapUtilities = new AAMapUtilities();
            if (mapUtilities.checkLayers(ref axMap1))
            {
                try
                {
                    strPathReviewCSVFilename = clsReviewerSaveHandler.csvFileDialog();

                    // A null path from the file dialog skips the import.
                    if (strPathReviewCSVFilename != null)
                    {
                        DataTable dtblNewTemp = new DataTable();
                        // The current row count of _globalDataTable is passed to the reader as its
                        // third argument.
                        blnLoadedCSV = clsReviewerSaveHandler.CSVreadMultipleColumns(strPathReviewCSVFilename, ref dtblNewTemp, _globalDataTable.Rows.Count);

                        if (blnLoadedCSV)
                        {
                            // DataTable.Copy gives the dialog its own copy of the rows and
                            // structure, so nothing it does touches _globalDataTable directly.
                            frmALTSelectionCSV fselect = new frmALTSelectionCSV(_globalDataTable.Copy(), dtblNewTemp, _SHPfile, null);
                            fselect.ShowDialog();
                            this.Refresh();

                            // Detached while the data source is swapped, so that rebinding does
                            // not fire the selection handler. Each branch below attaches it again
                            // exactly once.
                            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);

                            if (blnDoneLoadCSV)
                            {
                                if (_globalDataTable.Rows.Count != 0)
                                {
                                    updateDataGridView();
                                }
                                dataGridView1.DataSource = _globalDataTable;
                                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

                                // When a complete table is available, _globalDataTable is switched
                                // over to it before repeated IDs are checked and OB rows are
                                // locked.
                                if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
                                {
                                    _globalDataTable = staticCompleteDataTableWithPaths.CompleteDataTable;
                                }
                                if (_globalDataTable.Rows.Count != 0)
                                {
                                    updateDataGridView();
                                }
                                // Sets _LoadedCSVhasReps by comparing the IDs of every pair of
                                // grid rows.
                                checkRepeatIDS();
                                if (_LoadedCSVhasReps)
                                {
                                    MessageBox.Show("Because of repetition of IDS a Global ID must be created.");

                                    // Assign Global ID for csv repeats
                                    frmGlobalID formGlobalID = new frmGlobalID();
                                    formGlobalID.ShowDialog();

                                    // blnSuccess is static, so it is reset to false after use to
                                    // keep a later dialog from seeing a stale success.
                                    if (frmGlobalID.blnSuccess == true)
                                    {
                                        dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                                        string strToID = "";
                                        // assignNewID rewrites the IDs in _globalDataTable by
                                        // reference, while the selection handler is detached.
                                        formGlobalID.assignNewID(ref _globalDataTable, ref strToID);
                                        dataGridView1.Refresh();
                                        dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
                                        // CurrentCellAddress.Y is the row index of the current
                                        // cell, so the circles are redrawn for the row the user is
                                        // on.
                                        drawCircles(dataGridView1.CurrentCellAddress.Y);
                                        _LoadedCSVhasReps = false;
                                        frmGlobalID.blnSuccess = false;
                                    }
                                }
                                // Makes every row whose Reason is "OB" read-only after the import.
                                rowUnselectable();
                            }
                            else
                            {
                                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
                            }
                            // Reset on every path through this block, so the next import starts
                            // from false.
                            blnDoneLoadCSV = false;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Possibly corrupt CSV File. Please check the file and retry.", "Corrupt CSV");
                }
            }
            else
            {
                MessageBox.Show("Please load an image.");
            }
        }

        /// <summary>
        /// Compares the ID cell text of every grid row with that of every other row, which takes n²
        /// comparisons. Each matching pair is counted twice. For example, IDs A, B, A give the
        /// matches (0,2) and (2,0), so intoccurrences is 2. Only whether the count is above zero
        /// matters, and that sets _LoadedCSVhasReps.
        /// </summary>
        private void checkRepeatIDS()
        {
            string strIDdt = "";
            string strIDdg = "";
            int intoccurrences = 0;

            for(int i = 0; i < dataGridView1.Rows.Count; ++i)
            {
                strIDdg = dataGridView1.Rows[i].Cells["ID"].Value.ToString();
                for(int j = 0; j < dataGridView1.Rows.Count; ++j)
                {
                    if(i != j)
                    {
                        strIDdt = dataGridView1.Rows[j].Cells["ID"].Value.ToString();
                        if(strIDdt == strIDdg)
                        {
                            ++intoccurrences;
                        }
                    }
                    else
                    {
                        // A row is never compared with itself, otherwise every ID would count as a
                        // repeat.
                        continue;
                    }
                }
            }
            if(intoccurrences > 0)
            {
                _LoadedCSVhasReps = true;
            }
            else
            {
                _LoadedCSVhasReps = false;
            }
        }


        /// <summary>
        /// Walks the rows by index and reads _globalDataTable at the same index, so this relies on
        /// the grid rows being in the same order as the table rows. Each row whose Reason is "OB"
        /// gets USE set to false and its grid row made read-only.
        /// </summary>
        private void rowUnselectable()
        {
            if (dataGridView1.Rows.Count != 0)
            {
                for (int intIndex = 0; intIndex < dataGridView1.Rows.Count; intIndex++)
                {
                    if (Convert.ToString(_globalDataTable.Rows[intIndex]["Reason"]) == "OB")
                    {
                        _globalDataTable.Rows[intIndex]["USE"] = false;
                        _globalDataTable.Rows[intIndex]["Reason"] = "OB";
                        dataGridView1.Rows[intIndex].ReadOnly = true;
                        dataGridView1.Refresh();
                    }
                    else
                        continue;
                }
            }
        }

        // these deal with the temp data table for the main app
        private void btnSortDataView_Click(object sender, EventArgs e)
        {
            // Unbinds the grid, sorts the default view by ID and replaces _globalDataTable with
            // the sorted copy made by ToTable. The new table is a different object, so anything
            // still holding the old table will not see the new order. If ID is a string column the
            // sort is textual, so "10" comes before "9".
            dataGridView1.DataSource = null;
            DataView sortedView = _globalDataTable.DefaultView;

            sortedView.Sort = "ID asc";

            _globalDataTable = sortedView.ToTable();
            dataGridView1.DataSource = _globalDataTable;

        }

        /// <summary>
        /// The flag is true only while the most recent key pressed is Shift. Pressing any other key
        /// clears it.
        /// </summary>
        private void frmReviewer_KeyDown(object sender, KeyEventArgs e)
        {
            // set shiftkey press for going to next row 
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
        /// Releasing any key, not only Shift, clears the flag.
        /// </summary>
        private void frmReviewer_KeyUp(object sender, KeyEventArgs e)
        {
            // keyUp event resets shiftkey press for going to next row
            _blnShiftKeyPressed = false;
        }

        /// <summary>
        /// Prompts until the trimmed initials are 1 to 5 characters long, retrying through a
        /// recursive call. The default shown is the previous initials when they exist, otherwise a
        /// fixed default string. For example, "  ab  " becomes "ab" and is accepted, while "ABCDEF"
        /// is rejected. An empty result, which InputBox also returns on Cancel, fails the check and
        /// prompts again.
        /// </summary>
        private void getInitials()
        {
            string strDefaultInitials = "BELRALIO";

            if (strAnalystInitials != "" && strAnalystInitials != null)
            {
                strDefaultInitials = strAnalystInitials;
            }

            string initialsPrompt = "Please enter the Initials for the current Analyst:";
            string strIntials = Microsoft.VisualBasic.Interaction.InputBox(initialsPrompt, "Enter Initials", strDefaultInitials, 640, 400);

            strIntials = strIntials.Trim();
            if (strIntials.Length > 5 || strIntials.Length < 1)
            {
                MessageBox.Show("Please enter initials that are greater than or equal to 1 character and no \nmore than 5 character long.", "Initials Length", MessageBoxButtons.OK);
                getInitials();
            }
            else
            {
                blnInitialsAssigned = true;
                strAnalystInitials = strIntials;
            }
        }

        private void createGlobalPointIDToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The review window is taken out of topmost state while the modal ID dialog is shown, so
        /// that the dialog is not covered by it.
        /// </summary>
        private void GlobalPointIDtoolStripButton1_Click(object sender, EventArgs e)
        {
             makeFSRnotTopMost(); // moves Point Review window to non TopMost

            // works with reviewpointID
            // init id global form
            frmGlobalID idFrm = new frmGlobalID();
            idFrm.ShowDialog();

             makeFSRTopMost(); // makes Point Review window TopMost

            if (frmGlobalID.blnSuccess == true)
            {
                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
                string strToID = "";
                // strToID receives the new global ID, and the grid refresh happens with selection
                // events detached.
                idFrm.assignNewID(ref _globalDataTable, ref strToID);
                dataGridView1.Refresh();
                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
                drawCircles(dataGridView1.CurrentCellAddress.Y);
                // Loading a review file requires a global variable assignment for _strID to use the GID
                _strID = strToID;
                // The point counter is reset to the number of grid rows after the IDs have been
                // renumbered.
                _intCounterPoints = dataGridView1.Rows.Count;
                frmGlobalID.blnSuccess = false;
            }
        }

        public void clearSavedShapeFile()
        {
        } 
       
         private void checkRadioBtnSteps()
        {
       }

        // this method is called when AA form is maximized or restored
        private void pictureBox_StatusTrack_Resize(object sender, EventArgs e)
        {
            int intTester = 1;
        }

        /// <summary>
        /// Every pan first recomputes dblSteps from the current map, then moves by one entry and
        /// redraws the status plot. Vertical pans read the entry four places after the horizontal
        /// one, so dblSteps needs at least _intCurrentStep + 5 entries. Direction codes as used
        /// here are 0 up, 1 left, 2 down and 3 right. Unlike the arrow keys, the buttons never
        /// append a trail record.
        /// </summary>
        private void btnPanUp_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
            mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 0);

            // referenced method
            drawStatusTrackPlot();
        }

        private void btnPanRight_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
            mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 3);

            // referenced method
            drawStatusTrackPlot();
        }

        private void btnPanLeft_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
            mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 1);

            // referenced method
            drawStatusTrackPlot();
        }

        private void btnPanDown_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
            mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 2);

            // referenced method
            drawStatusTrackPlot();
        }

        // copied from AccuracyAnalyst 
        private void axMap1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Arrow keys pan exactly as the buttons do. Once reviewing has started, each pan also
            // appends a record for the new view through writeToFile. All other keys are ignored
            // here.
            checkRadioBtnSteps();
            if (e.KeyCode == Keys.Up)
            {
                mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 0);
                // refer to method, if reviewing has started
                if (_blnReviewingStarted)
                {
                    writeToFile();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep + 4], 2);
                // refer to method, if reviewing has started
                if (_blnReviewingStarted)
                {
                    writeToFile();
                }

            }
            else if (e.KeyCode == Keys.Left)
            {
                mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 1);
                // refer to method, if reviewing has started
                if (_blnReviewingStarted)
                {
                    writeToFile();
                }

            }
            else if (e.KeyCode == Keys.Right)
            {
                mapUtilities.AxmapCalcStep(ref axMap1, ref dblSteps);
                mapUtilities.AxmapPan(ref axMap1, dblSteps[_intCurrentStep], 3);
                // refer to method, if reviewing has started
                if (_blnReviewingStarted)
                {
                    writeToFile();
                }
            }
        }

        // AA Modification - activate BoxFinal Event
        // this event is used for determining which shapes to draw
        private void axMap1_SelectBoxFinal(object sender, _DMapEvents_SelectBoxFinalEvent e)
        {
            // When drag-loading is off, the selection, drag-load and multiple accept/reject flags
            // are all cleared.
            if (!dragLoadImages.Checked)
            {
                clsSelectionMultiple.IsSelecting = false;
                _blnDragLoadImages = false;
                _blnMultipleAcceptReject = false;
            }

            // AA Modification - set CurrentScale.Text property
            mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
            // end

            // AA Modification - set the trackbar slider location using a scale (equal parts quasub)
            BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
            mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
            // end

            drawStatusTrackPlot();  // referenced method

        }

        /// <summary>
        /// The loop only checks whether a frmFixedScaleReview is open. The call itself always goes
        /// to the fixedScaleReview field, once for each open instance.
        /// </summary>
        private void btnReviewFileLoad_Click(object sender, EventArgs e)
        { makeFSRStopped(); // sets blnStop to true for the worker threads that proces images for the plot

            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is frmFixedScaleReview)
                {                    
                    fixedScaleReview.loadReviewFile();
                }
            }
        }

        /// <summary>
        /// Replays a fixed-scale review file. The first line must split into exactly nine
        /// comma-separated fields, the same count writeToFile writes: ID_seq, center X, center Y,
        /// lower-left X, lower-left Y, initials, scale, step, and date and time. For example,
        /// "T1_1, 500, 200, 400, 100, AB, 1200, 0.5, &lt;date&gt;  &lt;time&gt;" splits into nine
        /// parts. Any other count is treated as a project planning file, and an empty file only
        /// shows a message.
        /// </summary>
        public void loadReviewFile(string strFileName)
        {
            string[] lines = System.IO.File.ReadAllLines(strFileName);
            string[] strOutput;
            if (lines.Length != 0)
            {
                string str = lines[0];

                strOutput = str.Split(new char[] { ',' });

                if (strOutput.Length == 9)
                {
                    // file is an AAV2 review file -- proceed normally
                    if (System.IO.File.Exists(_strDefaultReviewFilePath))
                    {
                        // Deleting the default file first means the replayed lines replace the
                        // trail instead of being appended to it.
                        System.IO.File.Delete(_strDefaultReviewFilePath);
                    }

                    double dblLLX = 0, dblLLY = 0, dblCX = 0, dblCY = 0;
                    StreamWriter w = File.AppendText(_strDefaultReviewFilePath);
                    try
                    {

                    txtCurrentScale2.Text = strOutput[6];
                    mapUtilities.setCurrentScaleRatio(ref axMap1, Convert.ToDouble(txtCurrentScale2.Text));

                    foreach (string line in lines)
                    {
                        strOutput = line.Split(new char[] { ',' });


                        // used to fix the problem for viewing ancillary layers during review sessions minX and minY are bottom left of image
                        double dblCenterX = 0;
                        double dblCenterY = 0;

                        // Fields 1 to 4 are picked by index. The center values are reset to 0 for
                        // every line, but the lower-left values and dblCX/dblCY keep the last
                        // value read. After the loop they therefore describe the last line that
                        // had those fields.
                        for (int i = 0; i < strOutput.Length; i++)
                        {
                            if (i == 1)
                            {
                                dblCenterX = Convert.ToDouble(strOutput[1]);
                                dblCX = Convert.ToDouble(strOutput[1]);
                            }
                            else if (i == 2)
                            {
                                dblCenterY = Convert.ToDouble(strOutput[2]);
                                dblCY = Convert.ToDouble(strOutput[2]);
                            }
                            else if (i == 3)
                            {
                                dblLLX = Convert.ToDouble(strOutput[3]);
                            }
                            else if (i == 4)
                            {
                                dblLLY = Convert.ToDouble(strOutput[4]);
                            }
                        }
                        // A circle is drawn only when both center coordinates are non-zero. A line
                        // with a zero coordinate, or one too short to have them, is still stored
                        // below as a point.
                        if (dblCenterX != 0 && dblCenterY != 0)
                        {
                            // The first drawn point clears the previous drawing layer and opens a
                            // new spatially referenced one. Once _blnReviewingStarted is true, all
                            // later circles go into that same layer.
                            if (_blnReviewingStarted == false)
                            {
                                 if (_intCurrDrawing  > -1) axMap1.ClearDrawing(_intCurrDrawing  );
                                 _intCurrDrawing = axMap1.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
                            }
                                
                            utils x = new utils();
                            uint clrBlue = x.RGB(255, 255, 0);
                            // Draws a filled circle of size 2 at the recorded center.
                            axMap1.DrawCircle(dblCenterX, dblCenterY, 2, clrBlue, true);
                        }

                        List<double> doubles1 = new List<double>();
                        doubles1.Add(dblCenterX);
                        doubles1.Add(dblCenterY);
                        _listReviewPoints.Add(doubles1);
                        // Only lines with at least nine fields are copied into the default file,
                        // and only their first nine fields.
                        if (strOutput.Length >= 9)
                        {
                            w.WriteLine(strOutput[0] + "," + strOutput[1] + "," + strOutput[2] + "," + strOutput[3] + "," + strOutput[4] + "," + strOutput[5] + "," + strOutput[6] + "," + strOutput[7] + "," + strOutput[8]);                            
                        }
                        _blnReviewingStarted = true;
                    }
                    }
                    finally
                    {
                        // The finally block closes the writer even when a number fails to parse.
                        // The exception still propagates to the caller.
                        w.Close();
                    }

                    _dblLastLLX = dblLLX;
                    _dblLastLLY = dblLLY;
                    _dblLastCX = dblCX;
                    _dblLastCY = dblCY;

                    // Moves the map to the view of the last record, using its lower-left corner
                    // and center.
                    moveAxmap(dblLLX, dblLLY, dblCX, dblCY);

                    // AA Modification - tie the trackbar to the scale (equal parts quasub)
                    mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                    // The slider is repositioned from the restored scale, with its handler
                    // detached as in axMap1_SelectBoxFinal.
                    BtnSlideBar.ValueChanged -= new System.EventHandler(BtnSlideBar_ValueChanged);
                    mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                    BtnSlideBar.ValueChanged += new System.EventHandler(BtnSlideBar_ValueChanged);
                    // end
                }
                else
                {
                    MessageBox.Show("File is associated with Project Planning tool, please load a Fixed Scale Review File.", "Review File");
                }
            }
            else
                MessageBox.Show("File is Empty");

        }

        /// <summary>
        /// Rebuilds a view from a lower-left corner and a center point. Each maximum is the corner
        /// mirrored through the center: max = LL + 2 × (C − LL). For example, LL (100, 200) and C
        /// (150, 260) give x from 100 to 200 and y from 200 to 320, centered on (150, 260). The z
        /// bounds are kept from the current extents.
        /// </summary>
        public void moveAxmap(double dblLLX, double dblLLY, double dblCX, double dblCY)
        {
            // find the distance between the x and y values
            double diffX = dblCX - dblLLX;
            double diffY = dblCY - dblLLY;
            // add the x and y distance to the y value so that the max and min make the center point fixed
            double xmax = ((diffX * 2) + dblLLX);
            double xmin = dblLLX;
            double ymax = ((diffY * 2) + dblLLY);
            double ymin = dblLLY;


            Extents ext = (Extents)axMap1.Extents;
            ext.SetBounds(xmin, ymin, ext.zMin, xmax, ymax, ext.zMax);
            axMap1.Extents = ext;
            _blnReviewingStarted = true;
            drawStatusTrackPlot();  // referenced method
        }

        /// <summary>
        /// Copies the default review file line by line to strFileName, overwriting any existing
        /// file, and records that path in the static project properties. ReadAllLines throws if the
        /// default file does not exist yet.
        /// </summary>
        public void saveReviewFile(string strFileName)
        {
            string[] lines = System.IO.File.ReadAllLines(_strDefaultReviewFilePath);
            System.IO.StreamWriter w = System.IO.File.CreateText(strFileName);
            foreach (string line in lines)
            {
                w.WriteLine(line);
            }
            w.Close();

            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath = strFileName;
        }

        /// <summary>
        /// The suggested file name ends in a timestamp laid out as day, month, year, hour, minute
        /// and second, each part except the year padded to two digits. For example, day 5 and month
        /// 3 become "0503", and 9:07:04 becomes "090704". The project folder is used as the
        /// starting directory only when that option is on and the path is not empty.
        /// </summary>
        private void saveReviewFileDialog()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            DateTime localDate = DateTime.Now;

            string strMonth = localDate.Month.ToString();
            string strDay = localDate.Day.ToString();
            string strHour = localDate.Hour.ToString();
            string strMinute = localDate.Minute.ToString();
            string strSecond = localDate.Second.ToString();

            if (localDate.Month < 10)
            {
                strMonth = "0" + strMonth;
            }
            if(localDate.Day < 10)
            {
                strDay = "0" + strDay;
            }
            if(localDate.Hour < 10)
            {
                strHour = "0" + strHour;
            }
            if(localDate.Minute < 10)
            {
                strMinute = "0" + strMinute;
            }
            if(localDate.Second < 10)
            {
                strSecond = "0" + strSecond;
            }

            string strDateamp = strDay + strMonth + localDate.Year + strHour + strMinute + strSecond;
            saveFileDialog1.Filter = "Text Files (*.txt)|*.TXT";
            saveFileDialog1.FileName = "AA_FixedScaleReview_" + strDateamp;
            if ((staticGeneralProjectOptions.UseInitialDir) && (stringext.isnotempty(staticGeneralProjectOptions.strAAProjectPath)))
                saveFileDialog1.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                saveReviewFile(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Records the current view as one trail line. It takes the center of the map extents, maps
        /// the current step index to a fraction, and loads tile imagery for the chosen image mode.
        /// It then appends a nine-field record to the default file and updates both forms'
        /// last-view fields and point lists. Finally it redraws the circles and enables Undo.
        /// </summary>
        public void writeToFile()
        {
            clearAncillaryLayers();
            DateTime localDate = DateTime.Now;
            // The last-view values are zeroed here and set again at the end from this record.
            _dblLastCX = 0;
            _dblLastCY = 0;
            _dblLastLLX = 0;
            _dblLastLLY = 0;

            // The comparison ID takes the current shape ID before the sequence check below uses
            // it.
            if (_strTempShapeID != "")
            {
                _strShapeIDComparison = _strTempShapeID;
            }

            fixedScaleReview.checkRadioBtnSteps();

            _blnReviewStarted = true;

            Extents ext = (Extents)axMap1.Extents;

            // The center is the midpoint of the extents. For example, xMin 100 and xMax 300 give
            // 200.
            double dblCenterX = ((ext.xMax - ext.xMin) / 2) + ext.xMin;
            double dblCenterY = ((ext.yMax - ext.yMin) / 2) + ext.yMin;

            // Step indices 0 to 3 become 0.25, 0.5, 0.75 and 1. Any other index is written as
            // -999.
            double dblStep = -999;
            if (_intCurrentStep == 0)
                dblStep = 0.25;
            else if (_intCurrentStep == 1)
                dblStep = 0.5;
            else if (_intCurrentStep == 2)
                dblStep = 0.75;
            else if (_intCurrentStep == 3)
                dblStep = 1;

            // Selects the shapes whose bounds include the center point, using a zero-size box, and
            // takes the first index. The image is reloaded only on the first call, when
            // intShapeForFixedScale is still -999, or when the tile under the center has changed.
            // If no shape contains the center, nothing is loaded and the last tile stays.
            if (fixedScaleReview.rbImode1.Checked) // single image mode checkbox
            {
                Extents ext2 = new Extents();
                ext2.SetBounds(dblCenterX, dblCenterY, 0, dblCenterX, dblCenterY, 0);
                object minSHpFileIndex = new object();
                bool blnSelected;
                blnSelected = _SHPfile.SelectShapes(ext2, 0.0, SelectMode.INCLUSION, out minSHpFileIndex);
                int[] selectedsIdx = (int[])minSHpFileIndex;

                if (selectedsIdx.Length > 0)
                {
                    int minFileIndex = Convert.ToInt32(selectedsIdx[0]);

                    if (intShapeForFixedScale != -999)
                    {
                        if (minFileIndex != intShapeForFixedScale)
                        {
                            clearImage();
                            intShapeForFixedScale = minFileIndex;
                            loadImageContainingPoint(dblCenterX, dblCenterY);
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = minFileIndex;
                        loadImageContainingPoint(dblCenterX, dblCenterY);
                    }
                }
            }
            else if (fixedScaleReview.rbImode3.Checked) // 3x3 image mode checkbox
            {
                Extents ext2 = new Extents();
                ext2.SetBounds(dblCenterX, dblCenterY, 0, dblCenterX, dblCenterY, 0);
                object minSHpFileIndex = new object();
                bool blnSelected;
                blnSelected = _SHPfile.SelectShapes(ext2, 0.0, SelectMode.INCLUSION, out minSHpFileIndex);
                int[] selectedsIdx = (int[])minSHpFileIndex;

                if (selectedsIdx.Length > 0)
                {
                    int minFileIndex = Convert.ToInt32(selectedsIdx[0]);

                    if (intShapeForFixedScale != -999)
                    {
                        if (minFileIndex != intShapeForFixedScale)
                        {
                            clearImage();
                            intShapeForFixedScale = minFileIndex;
                            load3x3ImagesContainingPoint(dblCenterX, dblCenterY);
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = minFileIndex;
                        load3x3ImagesContainingPoint(dblCenterX, dblCenterY);
                    }
                }
            }
            else if (fixedScaleReview.rbFull.Checked) // Full scale image mode checkbox
            {
                Extents ext3 = new Extents();
                ext3 = (Extents)axMap1.Extents;

                object objSHpFileIndex1 = new object();

                bool blnSelected1;

                blnSelected1 = ((IShapefile)_SHPfile).SelectShapes(ext3, 0.0, SelectMode.INTERSECTION, out objSHpFileIndex1);

                Extents ext2 = new Extents();
                ext2.SetBounds(dblCenterX, dblCenterY, 0, dblCenterX, dblCenterY, 0);
                object objSHpFileIndex2 = new object();
                bool blnSelected2;

                blnSelected2 = ((IShapefile)_SHPfile).SelectShapes(ext2, 0.0, SelectMode.INCLUSION, out objSHpFileIndex2);

                int[] selectedsFileIdx1 = (int[])objSHpFileIndex1;
                int[] selectedsFileIdx2 = (int[])objSHpFileIndex2;

                if (selectedsFileIdx1.Length > 0)
                {
                    int minFileIndex = -999;
                    if (selectedsFileIdx2.Length > 0)
                    {
                        minFileIndex = Convert.ToInt32(selectedsFileIdx2[0]);
                    }
                    if (intShapeForFixedScale != -999)
                    {
                        if(minFileIndex != -999)
                        {
                            if (minFileIndex != intShapeForFixedScale || selectedsFileIdx1.Length > 1)
                            {
                                clearImage();
                                intShapeForFixedScale = minFileIndex;
                                for(int c = 0; c < selectedsFileIdx1.Length; ++c)
                                {
                                    int k = selectedsFileIdx1[c];
                                    loadSingleTileImage(k);
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        intShapeForFixedScale = minFileIndex;
                        for (int c = 0; c < selectedsFileIdx1.Length; ++c)
                        {
                            int k = selectedsFileIdx1[c];
                            loadSingleTileImage(k);
                        }
                    }
                }
            }
            // Runs after any tile loading, so the images end up stacked above the shapefile.
            moveAllImagesAboveShapefile();
            // _strShapeIDComparison holds the previously written id before the new one being recorded, then is compared with the current one, if they are different then the AA_SeqID resets to 1
            if (_strTempShapeID != _strShapeIDComparison)
            {
                _intSequentialIDCounter = 1;
            }

            // lower left corner convert to doubles for writing
            double dblLLX = ext.xMin;
            double dblLLY = ext.yMin;
            // The same list instance is added to both forms' point lists.
            List<double> doubles = new List<double>();
            doubles.Add(dblCenterX);
            doubles.Add(dblCenterY);
            fixedScaleReview._listReviewPoints.Add(doubles);
            _listReviewPoints.Add(doubles);
            fixedScaleReview.drawStatusTrackPlot();
            // Writes nine comma-separated fields in the order loadReviewFile reads them back. The
            // scale is taken from fixedScaleReview's text box, and the date ("M/d/y") and time
            // ("H:m:s") share the last field, separated by two spaces. An example record is "T7_3,
            // 250, 410, 150, 300, AB, 1200, 0.5, <date>  <time>".
            System.IO.StreamWriter w = File.AppendText(_strDefaultReviewFilePath);
            w.WriteLine(_strTempShapeID + "_" + _intSequentialIDCounter.ToString() + ", " + dblCenterX.ToString() + ", " + dblCenterY.ToString() + ", " + dblLLX.ToString() + ", " + dblLLY.ToString() + ", " + strAnalystInitials + ", " + fixedScaleReview.txtCurrentScale.Text + ", " + dblStep.ToString() + ", " + localDate.ToString("M/d/y") + "  " + localDate.ToString("H:m:s"));
            w.Close();
            // The counter moves on after each record, so records after a reset end in _1, then _2,
            // and so on.
            _intSequentialIDCounter++;

            _dblLastLLX = dblLLX;
            _dblLastLLY = dblLLY;
            _dblLastCX = dblCenterX;
            _dblLastCY = dblCenterY;

            // The last view is mirrored onto fixedScaleReview, so both forms agree on where the
            // trail ends.
            fixedScaleReview._dblLastLLX = _dblLastLLX;
            fixedScaleReview._dblLastLLY = _dblLastLLY;
            fixedScaleReview._dblLastCX = _dblLastCX;
            fixedScaleReview._dblLastCY = _dblLastCY;

            // With rows present, the circles are drawn for the current grid row; otherwise the
            // overload without arguments is used.
            if (dataGridView1.Rows.Count > 0)
            {
                drawCircles(dataGridView1.CurrentCellAddress.Y);
            }
            else
            {
                drawCircles();
            }

            if (_listReviewPoints.Count > 1)
            {
                fixedScaleReview.btnUndo.Enabled = true;
            }
            else
            {
                fixedScaleReview.btnUndo.Enabled = false;
            }

            _blnReviewingStarted = true;
            _intNewInstanceTrailcount++;

            // A point was added to _listReviewPoints above, so this check always holds and Undo
            // always ends up enabled.
            if (_listReviewPoints.Count > 0)
            {
                fixedScaleReview.btnUndo.Enabled = true;
            }
        }

        /// <summary>
        /// Finds the first shape intersecting the given point and stores the value of the field
        /// named by _strField in _strTempShapeID. The field index is looked up by the shapefile's
        /// file name. When no shape intersects the point, the ID becomes "OB".
        /// </summary>
        private void getShapeID(double dblCenterX, double dblCenterY)
        {     
            bool blnSelected = false;
            string strIDField = _strField;
            int intIndexField = -1;
            Extents ext = new Extents();
            Debug.Print(dblCenterX.ToString() + "  " + dblCenterY.ToString());
            ext.SetBounds(dblCenterX, dblCenterY, 0, dblCenterX, dblCenterY, 0);
            object minSHpFileIndex = new object();
            blnSelected = ((IShapefile)_SHPfile).SelectShapes(ext, 0.0, SelectMode.INTERSECTION, out minSHpFileIndex);

            int minFileIndex = -1;

            if(blnSelected)
            {
                int[] selectedsIdx = (int[])minSHpFileIndex;
                minFileIndex = Convert.ToInt32(selectedsIdx[0]);

                AAMapUtilities mapTest = new AAMapUtilities();
                intIndexField = mapTest.getFieldIndex(strIDField, ((IShapefile)_SHPfile).Filename);

                _strTempShapeID = ((IShapefile)_SHPfile).get_CellValue(intIndexField, minFileIndex).ToString();
            }
            else
            {
                _strTempShapeID = "OB";
            }
        }


        /// <summary>
        /// Works like the load button: background image workers are stopped, then the dialog runs
        /// on fixedScaleReview once for each open frmFixedScaleReview.
        /// </summary>
        private void btnReviewFileSave_Click(object sender, EventArgs e)
        {
            makeFSRStopped(); // sets blnStop to true for the worker threads that process images for the plot
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is frmFixedScaleReview)
                {               
                    fixedScaleReview.saveReviewFileDialog();
                }
            }
        }

        /// <summary>
        /// Writes the first trail record for the current view. writeToFile clears the ancillary
        /// layers before that, and they are cleared again and then all turned back on.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            writeToFile();  // referenced method
            clearAncillaryLayers();
            LorviTec.Classes.clsStatusTrackPlot statusTrackPlot = new LorviTec.Classes.clsStatusTrackPlot();
            loadAncilaryLayers();
            axMap1.Focus();  // must return the focus to the map for key events
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The player form is modal and receives this form together with the review file path.
            frmPlayerControls pc = new frmPlayerControls(this, _strReviewFilePath);
            pc.ShowDialog();
            axMap1.Focus();  // must return the focus to the map for key events
        }

        /// <summary>
        /// Copies the comment into the table row at the current grid row index, which relies on the
        /// grid and table having the same row order. Each "\r\n" pair becomes a space, so "a\r\nb"
        /// is stored as "a b". A lone "\n" is left as it is.
        /// </summary>
        private void textBoxComment_TextChanged(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                string txt = textBoxComment.Text;
                string replaced = txt.Replace("\r\n", " ");
                _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Comment"] = replaced;
            }
        }
    }
}
