/*
 * Runs a fixed-scale panning session on the parent planning form's map. The user fixes a scale and
 * a pan step. Each arrow button or arrow key then moves the shared map by a precomputed step and,
 * while reviewing is on, asks the parent to log the new view and copies back the parent's last
 * lower-left and center coordinates. The parent owns the planning point list, the undo backup
 * list, the drawing handle and the trail writer; this form keeps the review point list, the review
 * flag and a working trail file. Start, Resume or a load lock the scale, step and file controls
 * until Stop or closing frees them. Save copies the working file out, load rebuilds it and both
 * point lists from a chosen trail, and moves redraw the status overview image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorviTec.Classes;

using MapWinGIS;
using Microsoft.VisualBasic;
using AxMapWinGIS;
using LorviTec.Properties;
using nsAccuracyAnalyst;

namespace LorviTec.Forms
{
    public partial class frmFSRSurveyPlannerSingleImage : Form
    {
        // This form is designed to plan the sub-sets of sample locations that will be reviewed.

        // Instance variables

        private static frmSinglePlanSurveyLocations _parentForm;        // This is the originating form that created this form.
        /// <summary>
        /// Static, like _parentForm, so every instance of this form shares the map of whichever
        /// parent was passed to the most recent constructor.
        /// </summary>
        private static AxMap _parentAxmap;                     // Map control of the originating form.
        public DataGridView _parentDataGridView;                   // This form only uses this dataGridView to retrieve data.
        public TrackBar _parentSlider;
        public TextBox _parentCurrentScaleTextBox;
        public string _strApplicationPath;
        public DataTable _globalDataTable;


        // Variables

        private int _intCurrentStep = 0;
        private int _intLastTrackBarValue = 1;

        /// <summary>
        /// Only this flag is passed to the status plot, while _blnReviewingStarted is the one that
        /// gates logging and the control locks in the shown code.
        /// </summary>
        public bool _boolReviewingStarted = false;

        public double[] dblSteps = new double[8];
        /// <summary>
        /// Static pan distances filled by AxmapCalcStep before every pan. Indices 0 to 3 serve left
        /// and right moves and indices 4 to 7 serve up and down moves, selected by _intCurrentStep.
        /// </summary>
        private static double[] _dblSteps = new double[8];

        private int _intScaleSteps = clsOptionsFixedScaleReview.dblSliderSteps;               // local variable to hold the configuration setting for the number of steps in the scale slider
        private int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;

        // Re-wrote below on 11/14
        public static string _strDefaultPlanningFilePath = System.Windows.Forms.Application.CommonAppDataPath + "\\AA_ProjectPlanner_Temp.txt";
        /// <summary>
        /// Working trail file in the common application data folder. Save copies it line by line,
        /// load deletes and rebuilds it, and New deletes it.
        /// </summary>
        public string _strPlanningFilePath = _strDefaultPlanningFilePath;

        public double _dblPreviousX = 0.0;
        public double _dblPreviousY = 0.0;

        // 3/24
        public bool _blnReviewingStarted = false;

        // Stores the scale number
        public double _blnReviewingScale = 0.0;

        /// <summary>
        /// Each entry is a two-element list holding X then Y. Entries added by the loader are the
        /// same list instances that go into the parent's _listPlanningPoints, so editing one point
        /// edits it in both lists.
        /// </summary>
        public List<List<double>> _listReviewPoints = new List<List<double>>();
        public string _strLastLoadedReviewFile = "";
        public string _strShapeIDComparison = "";

        // 11/8
        private AAMapUtilities _mapUtils = new AAMapUtilities();

        public int _intSequentialIDCounter = 1;

        /// <summary>
        /// Last lower-left and center of the trail, refreshed from the parent after every logged
        /// pan and from the loaded file. ResumeTrail moves the map back to these values.
        /// </summary>
        public double _dblLastLLX = 0.0;
        public double _dblLastLLY = 0.0;

        public double _dblLastCX = 0.0;
        public double _dblLastCY = 0.0;

        // 11/20

        public double _dblXMin = 0;
        /// <summary>
        /// Data extents handed to the status plot once, when the form loads; changing them later
        /// has no effect on the plot until the form is loaded again.
        /// </summary>
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        public double _dblZMin = 0;
        public double _dblZMax = 0;

        // 11/20
        clsStatusTrackPlot statusTrackPlot = new clsStatusTrackPlot();

        // Constructor

        public frmFSRSurveyPlannerSingleImage(frmSinglePlanSurveyLocations parentForm, ref AxMapWinGIS.AxMap parentAxmap, ref System.Windows.Forms.TrackBar parentSlider)
        {
            // The constructor stores both values in static fields, so a second instance redirects
            // the first one's parent and map as well.
            _parentForm = parentForm;
            _parentAxmap = parentAxmap;
            InitializeComponent();
        }

        // Form event handlers

        private void frmFSRSurveyPlannerSingleImage_Load(object sender, EventArgs e)
        {
            // Fills txtCurrentScale from the map before anything else reads it.
            getCurrentScale();

            // 10/28
            btnFullStep.Checked = true;

            // detect key up events for panning
            this.KeyPreview = true;

            // Enable PlanningFile Menu
            _parentForm.planningFileToolStripMenuItem.Enabled = true;
            // These parent menus stay enabled only while this form is open; FormClosing disables
            // them again.
            _parentForm.planningFileToolStripMenuItem1.Enabled = true;
            _parentForm.savePlanningFileToolStripMenuItem.Enabled = true;

            // 11/20
            statusTrackPlot._dblXMax = _dblXMax;
            // Copies the extents into the plot before the first draw, since drawStatusTrackPlot
            // passes no extents of its own.
            statusTrackPlot._dblXMin = _dblXMin;
            statusTrackPlot._dblYMax = _dblYMax;
            statusTrackPlot._dblYMin = _dblYMin;
            statusTrackPlot._dblzmax = _dblZMax;
            statusTrackPlot._dblzmin = _dblZMin;
            drawStatusTrackPlot();

            // With no planning points yet, there is nothing to undo or redo.
            if (!(_parentForm._listPlanningPoints.Count > 0))
            {
                btnUndo.Enabled = false;
                btnRedo.Enabled = false;
            }
        }

        // 11/20 
        public void drawStatusTrackPlot()
        {
            // Needs _globalDataTable and _parentDataGridView to be assigned before the first call,
            // which happens in Load. Copy hands the plot a separate table so drawing cannot change
            // the shared one. The row index is the grid's current row.
            statusTrackPlot.drawStatusTrackPlot(ref _parentAxmap, _strApplicationPath, 
                ref pictureBox_StatusTrack, _globalDataTable.Copy(), 
                _parentDataGridView.CurrentCellAddress.Y, _boolReviewingStarted, 
                _parentForm._listPlanningPoints, Color.Yellow, Color.Orange);
        }

        public void getCurrentScale()
        {
            // Writes the map's current ratio into txtCurrentScale.
            _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
        }

        public void setCurrentScale()
        {
            _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
        }

        // Event handler for when keystroke events
        private void txtReviewScale_KeyDown(object sender, KeyEventArgs e)
        {
            // When use pushes the Enter/Return key
            if (e.KeyCode == Keys.Return)
            {
                // Convert text box value to a double to use to calc a valid scale
                double dblTemp;
                // TryParse guards the Enter path, so typing "abc" shows the message instead of
                // throwing.
                bool blnCanConvert = double.TryParse(txtReviewScale.Text, out dblTemp);

                if (blnCanConvert == true)
                {
                    // The map scale is changed first, so the parent's box and slider receive the
                    // scale of this entry.
                    setCurrentScale();
                    getCurrentScale();
                    this._parentCurrentScaleTextBox.Text = this.txtCurrentScale.Text; // Update the scale box on the previous form with the current ratio.
                    _parentForm.moveSliderBar();

                    // 11/20
                    drawStatusTrackPlot();

                    // Shows the typed value directly rather than reading it back from the map.
                    txtCurrentScale.Text = txtReviewScale.Text; // Added for fixed scale review

                    // SYNC SCALE BOX WITH NO REVIEW
                    _parentForm.txtCurrentScale2.Text = txtReviewScale.Text;
                }
                else
                {
                    MessageBox.Show("Please enter a number for setting scale.");
                }
            }
        }

        // Determines the current pan step from the selected radio button
        public void checkRadioBtnSteps()
        {
            // Maps the checked radio button to a step index: 1/4 gives 0, 1/2 gives 1, 3/4 gives 2
            // and Full gives 3. For example, with 1/2 checked a left pan uses _dblSteps[1] and an
            // up pan uses _dblSteps[5].
            if (btnFourthStep.Checked == true) { _intCurrentStep = 0; }
            else if (btnHalfStep.Checked == true) { _intCurrentStep = 1; }
            else if (btnThreeFourthStep.Checked == true) { _intCurrentStep = 2; }
            else if (btnFullStep.Checked == true) { _intCurrentStep = 3; }
            else
            {
                // When no button is checked, 3/4 is selected so the index always lands in 0 to 3.
                btnThreeFourthStep.Checked = true;
                _intCurrentStep = 2;
            }
        }

        private void btnPanUp_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            // Steps are recomputed on every move so that they follow the map's current extent and
            // scale.
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
            // Direction code 0 is up. Down uses 2, left 1 and right 3, and vertical moves add 4 to
            // pick from the upper half of the step array.
            _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[(_intCurrentStep + 4)]), 0);
            drawStatusTrackPlot();

            // 12/12
            if (_blnReviewingStarted)
            {
                // Logging happens only in reviewing mode. The parent's last coordinates are copied
                // right after writeToFile so that Resume returns to the view just logged.
                _parentForm.writeToFile();

                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
        }

        private void btnPanDown_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
            _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[(_intCurrentStep + 4)]), 2);
            drawStatusTrackPlot();

            // 12/12
            if (_blnReviewingStarted)
            {
                _parentForm.writeToFile();

                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
        }

        private void btnPanLeft_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
            _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[_intCurrentStep]), 1);
            drawStatusTrackPlot();

            // 12/12
            if (_blnReviewingStarted)
            {
                _parentForm.writeToFile();

                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
        }

        private void btnPanRight_Click(object sender, EventArgs e)
        {
            checkRadioBtnSteps();
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
            // Unlike the other pan handlers, this one redraws the overview after logging instead
            // of before.
            _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[_intCurrentStep]), 3);

            // 12/12
            if (_blnReviewingStarted)
            {
                _parentForm.writeToFile();

                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }

            drawStatusTrackPlot();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Starting a trail empties the parent's undo backup, so earlier undo history cannot be
            // replayed into the new trail.
            _parentForm._backupLineofPlannerTrailFile.Clear();
            // Reads the radio buttons again so the parent receives the currently checked step.
            checkRadioBtnSteps();
            _parentForm._intCurrentStep = _intCurrentStep;

            _parentForm.toggleToModeSelectPoint();

            // Logs the starting view before any pan happens, so the trail's first entry is where
            // Start was pressed.
            _parentForm.writeToFile();
            drawStatusTrackPlot();

            // Disable the portions of the form that are not for Preview mode.
            txtReviewScale.Enabled = false;
            // Scale, step and file controls are locked while reviewing so that every logged view
            // shares one scale and step size.
            btnFourthStep.Enabled = false;
            btnHalfStep.Enabled = false;
            btnThreeFourthStep.Enabled = false;
            btnFullStep.Enabled = false;
            btnStart.Enabled = false;

            // 2/24
            btnResume.Enabled = false;

            btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;

            // 3/24
            _blnReviewingStarted = true;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopReviewing();
        }

        public void StopReviewing()
        {
            // Enable the controls
            
            txtReviewScale.Enabled = true;
            // Undoes the locks set by Start and ResumeTrail. The point lists and working file are
            // kept, so Resume can continue the same trail.
            btnStart.Enabled = true;
            btnFourthStep.Enabled = true;
            btnHalfStep.Enabled = true;
            btnThreeFourthStep.Enabled = true;
            btnFullStep.Enabled = true;
            btnResume.Enabled = true;
            btnNew.Enabled = true;
            btnReviewFileSave.Enabled = true;
            btnReviewFileLoad.Enabled = true;

            // 3/24
            _blnReviewingStarted = false;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            newFixedScaleReview();
        }

        public void newFixedScaleReview()
        {
            // Stays false on Cancel or on closing the box, in which case nothing is cleared.
            bool boolContinue = false;
            // Always clears the file 02/12/2016
            DialogResult dr = MessageBox.Show("Would you like to save the previous planning trail?", "Save Planning Trail", MessageBoxButtons.YesNoCancel);
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                // Save file to where they want to save it at.
                savePlanningFileDialog();
                // The reset goes ahead even when the save dialog is cancelled or refuses to save
                // because there is no trail yet.
                boolContinue = true;
            }
            else if (dr == System.Windows.Forms.DialogResult.No)
            {
                boolContinue = true;
            }
            else if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
            }

            if (boolContinue)
            {
                clearUndoRedoVariable();

                // Deleting the working file makes the next logged view begin a fresh trail.
                if (File.Exists(_strDefaultPlanningFilePath))
                {
                    File.Delete(_strDefaultPlanningFilePath);
                }

                // Also clear members for _listReviewPoints List.
                _listReviewPoints.Clear();
                // Both lists are cleared because loaded points are shared between them.
                _parentForm._listPlanningPoints.Clear();
                _blnReviewingStarted = false;

                // Clears the global planning file path along with the local state.
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath = "";
                drawStatusTrackPlot();
                _parentForm.drawCircles(_parentDataGridView.CurrentCellAddress.Y);
                btnResume.Enabled = false;
            }
        }

        public void savePlanningFileDialog()
        {
            // Both lists must hold points; otherwise only the message box appears and no dialog
            // opens.
            if (_parentForm._listPlanningPoints.Count > 0 && _listReviewPoints.Count > 0)
            {
                SaveFileDialog Save1 = new SaveFileDialog();

                DateTime dtLastQA = DateTime.Now;
                string strMonth = dtLastQA.Month.ToString();
                string strDay = dtLastQA.Day.ToString();
                string strHour = dtLastQA.Hour.ToString();
                string strMin = dtLastQA.Minute.ToString();
                string strSec = dtLastQA.Second.ToString();
                // Each part below 10 gets a leading zero so the name has a fixed width; for
                // example a day of 5 becomes "05". The order is day, month, year, hour, minute,
                // second.
                if (dtLastQA.Month < 10)
                {
                    strMonth = "0" + strMonth;
                }
                if (dtLastQA.Day < 10)
                {
                    strDay = "0" + strDay;
                }
                if (dtLastQA.Hour < 10)
                {
                    strHour = "0" + strHour;
                }
                if (dtLastQA.Minute < 10)
                {
                    strMin = "0" + strMin;
                }
                if (dtLastQA.Second < 10)
                {
                    strSec = "0" + strSec;
                }
                string strFileTimeStamp = strDay + strMonth + dtLastQA.Year + strHour + strMin + strSec;

                Save1.Filter = "Text Files (*.txt)|*.TXT";
                Save1.FileName = "AA_ProjectPlanner_" + strFileTimeStamp;

                // Set initial directory for file loading to user's saved project management folder.
                if (staticGeneralProjectOptions.UseInitialDir && staticGeneralProjectOptions.strAAProjectPath.isnotempty())
                    Save1.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;

                // The file is written only when the user confirms the dialog.
                if (Save1.ShowDialog() == DialogResult.OK)
                {
                    savePlanningFile(Save1.FileName);
                }
            }
            else
            {
                // DATA TRAIL
                MessageBox.Show(new Form { TopMost = true }, "Create planning trail prior to save.",
                               "Planning Trail", MessageBoxButtons.OKCancel);
            }
        }

        public void savePlanningFile(string strFileName)
        {
            // It's a bug if we ever want to write this empty file - it deleletes things
            if (_parentForm._listPlanningPoints.Count > 0 && _listReviewPoints.Count > 0)
            {
                // File.CreateText overwrites any existing file at that path.
                StreamWriter w1 = File.CreateText(strFileName);

                // read default original planning file
                string[] stringArrayDefaultFile = System.IO.File.ReadAllLines(_strDefaultPlanningFilePath);

                // Copies the working file verbatim, so the saved trail is exactly what the parent
                // has logged so far. ReadAllLines throws if the working file does not exist.
                foreach (string lineOfWord in stringArrayDefaultFile)
                {
                    w1.WriteLine(lineOfWord);
                }

                w1.Close();

                // Only a successful save updates the global planning file path.
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath = strFileName;
            }
            else
            {
                // DATA TRAIL
                MessageBox.Show(new Form { TopMost = true }, "Create planning trail prior to save.",
                               "Planning Trail", MessageBoxButtons.OKCancel);
            }
        }

        private void btnReviewFileSave_Click(object sender, EventArgs e)
        {
            // Taken care of here by function below 02/12/2016
            savePlanningFileDialog();
        }

        private void btnReviewFileLoad_Click(object sender, EventArgs e)
        {
            loadPlanningFile();
        }

        // Clears the variable used for Redo and Undo
        public void clearUndoRedoVariable()
        {
            _parentForm._backupLineofPlannerTrailFile.Clear();    // Clear the Line list when touching the Form ctl buttons with mouse
            // clearing this list is only for when you click on the circle buttons to go to previous or interest points 
        }

        public void loadPlanningFile()
        {
            bool boolContinue = false;

            // Only prompt the user to append if there is already a review loaded.
            if (_listReviewPoints.Count > 0)
            {
                // A modal prompt; its strReturn value selects Append, Replace or Cancel.
                frmFixedScale_AppendOpt prmAppend = new frmFixedScale_AppendOpt();
                prmAppend.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                prmAppend.TopMost = true;
                prmAppend.ShowDialog();

                // Append keeps the current lists, so the loaded points follow the existing ones in
                // memory. The working file is still rebuilt from the loaded file alone.
                if (prmAppend.strReturn == "Append")
                {
                    OpenFileDialog Open1 = new OpenFileDialog();

                    Open1.Filter = "Text Files (*.txt)|*.TXT";

                    if (Open1.ShowDialog() == DialogResult.OK)
                    {
                        // Setting the flag before loading stops the loader from clearing the
                        // parent's current drawing.
                        _blnReviewingStarted = true;
                        loadPlanningFile(Open1.FileName);
                        ResumeTrail();

                        // Store the path but don't set the global because the user inadvertently has another project planner file open.
                        _strPlanningFilePath = Open1.FileName;
                    }
                }
                else if (prmAppend.strReturn == "Replace")
                {
                    // The lists are cleared only once a file is chosen, so cancelling the dialog
                    // after choosing Replace keeps them.
                    OpenFileDialog Open1 = new OpenFileDialog();

                    Open1.Filter = "Text Files (*.txt)|*.TXT";

                    if (Open1.ShowDialog() == DialogResult.OK)
                    {
                        _parentForm._listPlanningPoints.Clear();
                        _listReviewPoints.Clear();
                        _blnReviewingStarted = true;
                        loadPlanningFile(Open1.FileName);
                        ResumeTrail();

                        // Store the path but don't set the global because the user inadvertently has another project planner file open.
                        _strPlanningFilePath = Open1.FileName;
                    }
                }
                else if (prmAppend.strReturn == "Cancel")
                {
                    // Do nothing
                }
            }
            else // This is a new review so they cannot append
            {
                // With no review loaded there is nothing to append to, so a file is chosen
                // directly and the lists are cleared once it is confirmed.
                OpenFileDialog Open1 = new OpenFileDialog();

                Open1.Filter = "Text Files (*.txt)|*.TXT";

                if (Open1.ShowDialog() == DialogResult.OK)
                {
                    _parentForm._listPlanningPoints.Clear();
                    _listReviewPoints.Clear();
                    _blnReviewingStarted = true;
                    loadPlanningFile(Open1.FileName);
                    ResumeTrail();

                    // Store the path but don't set the global because the user inadvertently has another project planner file open.
                    _strPlanningFilePath = Open1.FileName;
                }
            }
        }

        public void loadPlanningFile(string strFileName)
        {
            // A loaded trail discards the parent's undo backup so that undo cannot reach into the
            // previous trail.
            clearUndoRedoVariable();

            // Each individual line in text file we will use as an array
            // 0 = lower left x, 1 = lower left y, 2 = center x, 3 = center y
            string[] stringArray;

            // Stores the entirety of the Text File in an array
            string[] stringArrayFile = System.IO.File.ReadAllLines(strFileName);

            // If the File is not empty
            if (stringArrayFile.Length != 0)
            {
                // Gets the first line of the file
                string firstLineOfFile = stringArrayFile[0];

                // Converts the first line of the file into an Array
                stringArray = firstLineOfFile.Split(',');

                // Assuming that each line has 8 values
                if (stringArray.Length == 8)
                {
                    // The working file is removed only after the first line has passed the
                    // eight-field check, so a rejected file leaves the current working file
                    // untouched.
                    if (File.Exists(_strDefaultPlanningFilePath))
                    {
                        File.Delete(_strDefaultPlanningFilePath);
                    }

                    // Gets the last line of the review file, and ensures appending to file
                    // rather than wiping out the file and then starting a new one.
                    StreamWriter w1 = File.AppendText(_strDefaultPlanningFilePath);
                    try
                    {

                    // Set the scale for the review in FSR form
                    this.txtReviewScale.Text = stringArray[5].Trim();
                    _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);

                    // Check for the panning size
                    if (stringArray[6] == " 0.25")
                        btnFourthStep.Checked = true;
                    else if (stringArray[6] == " 0.50")
                        btnHalfStep.Checked = true;
                    else if (stringArray[6] == " 0.75")
                        btnThreeFourthStep.Checked = true;
                    else if (stringArray[6] == " 1.00")
                        btnFullStep.Checked = true;

                    // lower left (x,y) and center (x,y)

                    double dblLowerLeft_X = 0;
                    double dblLowerLeft_Y = 0;

                    // These keep the values of the last line that carried the fields, since every
                    // line overwrites them. The final line therefore decides where the map is
                    // moved.
                    double dblCenter_X = 0;
                    double dblCenter_Y = 0;

                    // Lets go through the file and find the lowest (x,y) & 
                    // highest (x,y) for lower left and center to set the Axmap's
                    // extents
                    foreach (string line in stringArrayFile)
                    {
                        // Split the line on the commas into a string
                        stringArray = line.Split(',');
                        
                        // Center point coordinate of this data
                        double dblCoordX = 0;
                        // A field missing from a short line leaves its value at zero, and such a
                        // line still adds a point.
                        double dblCoordY = 0;

                        // For loop to find the center of the data set to verify it is real on the scroll bars.
                        for (int i = 0; i < stringArray.Length; i++)
                        {
                            // Fields 1 and 2 are the center X and Y, and fields 3 and 4 are the
                            // lower-left X and Y. For example, "a, 10.5, 20.0, 9, 19, 5000, 0.50,
                            // b" gives center (10.5, 20.0) and lower-left (9, 19). Splitting on
                            // commas keeps each field's leading space, which is why the step
                            // checks compare against " 0.50".
                            if (i == 1)
                            {
                                dblCoordX = Convert.ToDouble(stringArray[1]);
                                dblCenter_X = Convert.ToDouble(stringArray[1]);
                            }
                            else if (i == 2)
                            {
                                dblCoordY = Convert.ToDouble(stringArray[2]);
                                dblCenter_Y = Convert.ToDouble(stringArray[2]);
                            }
                            else if (i == 3)
                            {
                                dblLowerLeft_X = Convert.ToDouble(stringArray[3]);
                            }
                            else if (i == 4)
                            {
                                dblLowerLeft_Y = Convert.ToDouble(stringArray[4]);
                            }
                        }

                        // The if statements set the initial x and y coordinates to be
                        // drawn on the axmap so that the map is positioned to the right spot.
                        if (dblCoordX != 0 && dblCoordY != 0)
                        {
                            if (!_blnReviewingStarted)
                            {
                                // Start a new drawing
                                if (_parentForm._intCurrDrawing > -1) _parentAxmap.ClearDrawing(_parentForm._intCurrDrawing);
                                _parentForm._intCurrDrawing = _parentAxmap.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);  //give it a new drawing layer
                            }

                            // Draw the point in pink
                            utils x = new utils();
                            // Points are drawn as filled circles of radius 4 in the spatially
                            // referenced drawing.
                            uint pink = x.RGB(253, 0, 126);

                            _parentAxmap.DrawCircle(dblCoordX, dblCoordY, 4, pink, true);
                        }

                        // Create new sublist to contain X and Y coordinate
                        List<double> point = new List<double>();
                        // Zero coordinates are still stored, even though they are not drawn.
                        point.Add(dblCoordX);   // Add X
                        point.Add(dblCoordY);   // Add Y

                        // Store the coordinates into a list so that we can
                        // Use this list to continue or save into the same file
                        _listReviewPoints.Add(point);
                        _parentForm._listPlanningPoints.Add(point);

                        // Only lines with at least eight fields are written back to the working
                        // file, so it holds the same eight-field form the save copies out.
                        if (stringArray.Length >= 8)
                        {
                            // Write a long the loaded text file
                            w1.WriteLine(stringArray[0] + "," + stringArray[1] + "," + stringArray[2] + "," + stringArray[3] + "," + stringArray[4] +
                                         "," + stringArray[5] + "," + stringArray[6] + "," + stringArray[7]);
                        }

                        _blnReviewingStarted = true;
                    }

                    // Close the current file and then close the file to free it up to be used again
                    w1.Close();

                    // Populate lower and center point data to be used when not
                    // sensitive to Reviewing state
                    _dblLastLLX = dblLowerLeft_X;
                    // These become the position ResumeTrail returns to and are kept even after
                    // reviewing stops.
                    _dblLastLLY = dblLowerLeft_Y;

                    _dblLastCX = dblCenter_X;
                    _dblLastCY = dblCenter_Y;

                    // Ask the parent to move the extents
                    _parentForm.moveAxmap(dblLowerLeft_X, dblLowerLeft_Y, dblCenter_X, dblCenter_Y);
                    // Moving the extents can change the ratio, so the scale box is read back from
                    // the map before the slider is synced.
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
                    // Ask the parent to move the scroll bar so it is correct
                    _parentForm.moveSliderBar();
                    // Draw circles and line on the previous location
                    _parentForm.drawCircles();

                    // Resume is enabled only after a successful load; New disables it again.
                    btnResume.Enabled = true;
                    }
                    finally
                    {
                        w1.Close();
                    }
                }
                else
                {
                    // Shown when the first line does not split into exactly eight fields. Nothing
                    // is cleared or written in that case.
                    MessageBox.Show("File is associated with Fixed Scale Review, please load a Project Planner File.", "Project Planner File");
                }
            }
            else
            {
                MessageBox.Show("File is Empty");
            }
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            ResumeTrail();
        }

        private void ResumeTrail()
        {
            // Returns the map to the stored last view before the controls are locked, so the trail
            // continues from its last logged point.
            _parentForm.moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
            _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);


            // Disable the controls
            txtReviewScale.Enabled = false;
            btnFourthStep.Enabled = false;
            btnHalfStep.Enabled = false;
            btnThreeFourthStep.Enabled = false;
            btnFullStep.Enabled = false;
            btnStart.Enabled = false;
            btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;

            // Make sure the slider bar matches the current scale
            _parentForm.moveSliderBar();

            // Sets the same flag as Start, which enables logging on every following pan.
            _blnReviewingStarted = true;

            // Hands the parent the step index last computed by checkRadioBtnSteps.
            _parentForm._intCurrentStep = _intCurrentStep;
        }

        private void frmFixedScaleReview_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs for every key release because KeyPreview is on. Non-arrow keys only update the
            // step index and redraw the overview.
            checkRadioBtnSteps();
            if (e.KeyCode == Keys.Up)
            {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
                // The arrow keys repeat the pan buttons' logic, using the same direction codes and
                // step indices.
                _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[(_intCurrentStep + 4)]), 0);

                // 12/12
                if (_blnReviewingStarted)
                {
                    _parentForm.writeToFile();

                    _dblLastCX = _parentForm._dblLastCX;
                    _dblLastCY = _parentForm._dblLastCY;
                    _dblLastLLX = _parentForm._dblLastLLX;
                    _dblLastLLY = _parentForm._dblLastLLY;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
                _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[(_intCurrentStep + 4)]), 2);

                // 12/12
                if (_blnReviewingStarted)
                {
                    _parentForm.writeToFile();

                    _dblLastCX = _parentForm._dblLastCX;
                    _dblLastCY = _parentForm._dblLastCY;
                    _dblLastLLX = _parentForm._dblLastLLX;
                    _dblLastLLY = _parentForm._dblLastLLY;
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
                _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[_intCurrentStep]), 1);

                // 12/12
                if (_blnReviewingStarted)
                {
                    _parentForm.writeToFile();

                    _dblLastCX = _parentForm._dblLastCX;
                    _dblLastCY = _parentForm._dblLastCY;
                    _dblLastLLX = _parentForm._dblLastLLX;
                    _dblLastLLY = _parentForm._dblLastLLY;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
                _mapUtils.AxmapPan(ref _parentAxmap, (_dblSteps[_intCurrentStep]), 3);

                // 12/12
                if (_blnReviewingStarted)
                {
                    _parentForm.writeToFile();

                    _dblLastCX = _parentForm._dblLastCX;
                    _dblLastCY = _parentForm._dblLastCY;
                    _dblLastLLX = _parentForm._dblLastLLX;
                    _dblLastLLY = _parentForm._dblLastLLY;
                }
            }

            // Redraws after every key release, including keys that moved nothing.
            drawStatusTrackPlot();
        }

        private void frmFixedScaleReview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disable planning File Menu
            _parentForm.planningFileToolStripMenuItem.Enabled = false;
            _parentForm.planningFileToolStripMenuItem1.Enabled = false;
            _parentForm.savePlanningFileToolStripMenuItem.Enabled = false;

            // Closing ends reviewing the same way Stop does. The working file and lists are left
            // as they are.
            StopReviewing();
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            // The buttons are passed by reference so the parent can enable or disable them as its
            // undo and redo history changes.
            _parentForm.undoLastStep(ref btnUndo, ref btnRedo);
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            _parentForm.redoLastStep(ref btnUndo, ref btnRedo);
        }
    }
}
