/*
 * Runs a step-by-step panning trail on a map owned by a parent planning form. Pan buttons and
 * arrow keys compute step sizes from the current map view and pan by the chosen fraction. Once a
 * trail is started, each pan asks the parent to append the new position to the shared temporary
 * trail file, then copies back the parent's last CX/CY and LLX/LLY values. Start and Resume lock
 * the scale and step controls, while Stop and closing the form unlock them. Load reads a saved
 * trail into that same temporary file and redraws its points, and Save copies the temporary file
 * out. Undo, redo and circle drawing are handled by the parent form, and the status plot is
 * redrawn after most actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxMapWinGIS;
using LorviTec.Classes;
using nsAccuracyAnalyst;

namespace LorviTec.Forms
{
    public partial class frmFSRSurveyPlanner : Form
    {
        /// <summary>
        /// Keeps the parent form and map in static fields, so every instance of this form shares
        /// the most recently passed parent and map. The caller must assign the public fields
        /// _parentDataGridView, _globalDataTable, _parentCurrentScaleTextBox, _strApplicationPath
        /// and the extents before the form loads, because Load and drawStatusTrackPlot read them.
        /// </summary>
        public frmFSRSurveyPlanner(frmPlanSurveyLocations parentForm, ref AxMap parentAxmap, ref TrackBar parentSlider)
        {
            _parentForm = parentForm;
            _parentAxmap = parentAxmap;
            InitializeComponent();
        }

        private static frmPlanSurveyLocations _parentForm;
        private static AxMap _parentAxmap;

        public DataGridView _parentDataGridView;
        public TrackBar _parentSlider;
        public TextBox _parentCurrentScaleTextBox;

        public string _strApplicationPath;

        /// <summary>
        /// Every load, save and reset in this form works on this one fixed path under the common
        /// application data folder, so all instances share a single temporary trail file.
        /// </summary>
        public static string _strDefaultPlanningFilePath = Application.CommonAppDataPath + "\\AA_ProjectPlanner_Temp.txt";

        /// <summary>
        /// Filled by AxmapCalcStep before every pan. Indexes 0-3 give the left/right step and
        /// indexes 4-7 give the up/down step for the fractions 1/4, 1/2, 3/4 and full. For example,
        /// a half step uses index 1 horizontally and index 5 vertically. The array is static, so it
        /// is shared across instances.
        /// </summary>
        private static double[] _dblSteps = new double[8];
        public double[] dblSteps = new double[8];
        /// <summary>
        /// Step index from 0 to 3, set by checkRadioBtnSteps and copied to the parent by Start and
        /// ResumeTrail.
        /// </summary>
        private int _intCurrentStep = 0;
        public string _strPlanningFilePath = _strDefaultPlanningFilePath;

        public double _dblPreviousX = 0;
        public double _dblPreviousY = 0;

        public DataTable _globalDataTable;

         public bool _boolReviewingStarted = false;

         public bool _blnReviewingStarted = false;

         public double _blnReviewingScale = 0;

        /// <summary>
        /// Each entry is a two-element [x, y] list. loadPlanningFile adds the same list object to
        /// the parent's _listPlanningPoints, so both collections reference identical entries.
        /// </summary>
        public List<List<double>> _listReviewPoints = new List<List<double>>();

        public string _strLastLoadedReviewFile = "";
        public string _strShapeIDComparison = "";
        public int _intSequentialIDCounter = 1;

        /// <summary>
        /// Last CX/CY and LLX/LLY values. They are refreshed from the parent after each written
        /// pan, or taken from the final line of a loaded file, and ResumeTrail moves the map back
        /// to them.
        /// </summary>
        public double _dblLastLLX = 0;
        public double _dblLastLLY = 0;
        public double _dblLastCX = 0;
        public double _dblLastCY = 0;

        /// <summary>
        /// Extents for the status plot. Load copies them to the plot only once, so they must be set
        /// before the form is shown.
        /// </summary>
        public double _dblXMin = 0;
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        public double _dblZMin = 0;
        public double _dblZMax = 0;

        private int _intLastTrackBarValue = 1;

        private int _intScaleSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        private int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        private AAMapUtilities _mapUtils = new AAMapUtilities();
        private clsStatusTrackPlot statusTrackPlot = new clsStatusTrackPlot();

        /// <summary>
        /// Order matters here. The scale box is filled from the map first, then the step defaults
        /// to Full, and KeyPreview is turned on so arrow keys reach frmFixedScaleReview_KeyUp even
        /// when a child control has focus.
        /// </summary>
        private void frmFSRSurveyPlanner_Load(object sender, EventArgs e)
        {
            getCurrentScale();

            btnFullStep.Checked = true;
            KeyPreview = true;

            // Enable file save/load
            _parentForm.planningFileToolStripMenuItem.Enabled = true;
            _parentForm.planningFileToolStripMenuItem1.Enabled = true;
            _parentForm.savePlanningFileToolStripMenuItem.Enabled = true;


            // The plot receives the extents only here, so later changes to _dblXMin and the other
            // extent fields do not reach it.
            statusTrackPlot._dblXMax = _dblXMax;
            statusTrackPlot._dblXMin = _dblXMin;
            statusTrackPlot._dblYMax = _dblYMax;
            statusTrackPlot._dblYMin = _dblYMin;
            statusTrackPlot._dblzmax = _dblZMax;
            statusTrackPlot._dblzmin = _dblZMin;

            drawStatusTrackPlot();

            // With no planning points in the parent, there is nothing to undo or redo yet.
            if (_parentForm._listPlanningPoints.Count <= 0)
            {
                btnUndo.Enabled = false;
                btnRedo.Enabled = false;
            }
        }


        /// <summary>
        /// Passes a copy of the data table, so the plot cannot change the caller's table. It also
        /// passes the grid's current row index and the parent's planning points. The flag passed is
        /// _boolReviewingStarted, which this file never assigns, so it stays at its initial false
        /// unless set from outside.
        /// </summary>
        public void drawStatusTrackPlot()
        {
            statusTrackPlot.drawStatusTrackPlot(ref _parentAxmap,
                _strApplicationPath,
                ref pictureBox_StatusTrack,
                _globalDataTable.Copy(),
                _parentDataGridView.CurrentCellAddress.Y,
                _boolReviewingStarted,
                _parentForm._listPlanningPoints,
                Color.Black,
                Color.Gray);
        }

        public void getCurrentScale()
        {
            _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
        }
        public void setCurrentScale()
        {
            _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
        }

        /// <summary>
        /// Only Enter acts. On a valid number, the new scale is applied first, then the parent's
        /// scale box and slider receive it. Both current-scale boxes then show the typed value.
        /// For example, typing 2500 while the box shows 5000 sets the map to 1:2500, moves the
        /// parent slider to 1:2500 and shows 2500 in both boxes.
        /// </summary>
        private void txtReviewScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                double result;
                bool success = double.TryParse(txtReviewScale.Text, out result);

                if (success)
                {
                    setCurrentScale();
                    getCurrentScale();
                    _parentCurrentScaleTextBox.Text = txtCurrentScale.Text;
                    _parentForm.moveSliderBar();
                    drawStatusTrackPlot();
                    txtCurrentScale.Text = txtReviewScale.Text;
                    _parentForm.txtCurrentScale2.Text = txtReviewScale.Text;
                }
                else
                {
                    MessageBox.Show("Please enter a number for setting scale.");
                }
            }
        }

        //checks the radio button for the steps
        public void checkRadioBtnSteps()
        {
            if (btnFourthStep.Checked)
                _intCurrentStep = 0;
            else if (btnHalfStep.Checked)
                _intCurrentStep = 1;
            else if (btnThreeFourthStep.Checked)
                _intCurrentStep = 2;
            else if (btnFullStep.Checked)
                _intCurrentStep = 3;
            else
            {
                btnThreeFourthStep.Checked = true;
                _intCurrentStep = 2;
            }
        }

        /// <summary>
        /// The step is recalculated on every click, so it always reflects the map's current view.
        /// Vertical pans read the upper half of _dblSteps, and this handler passes direction code
        /// 0. A line is written to the trail only after Start, Resume or a load has set
        /// _blnReviewingStarted.
        /// </summary>
        private void btnPanUp_Click(object sender, EventArgs e)
        {
            //Checks radialbutton of steps
            checkRadioBtnSteps();

            //calculates the steps for panning
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
            
            //Pans the map
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 0);
            drawStatusTrackPlot();
            if (_blnReviewingStarted)
            {
                // writeToFile updates the parent's last-position fields, and they are mirrored
                // here so that Resume can return to this spot.
                _parentForm.writeToFile();
                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
        }

        /// <summary>
        /// Same flow as pan up, but with direction code 2 and the vertical step.
        /// </summary>
        private void btnPanDown_Click(object sender, EventArgs e)
        {
            //Checks radialbutton of steps
            checkRadioBtnSteps();

            //calculates the steps for panning
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            //Pans the map
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 2);
            drawStatusTrackPlot();
            
            if (_blnReviewingStarted)
            {
                _parentForm.writeToFile();
                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
           
        }

        /// <summary>
        /// Horizontal pans read indexes 0-3 of _dblSteps, and this handler uses direction code 1.
        /// </summary>
        private void btnPanLeft_Click(object sender, EventArgs e)
        {
            //Checks radialbutton of steps
            checkRadioBtnSteps();

            //calculates the steps for panning
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            //Pans the map
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 1);
            drawStatusTrackPlot();
            
            if (_blnReviewingStarted)
            {
                _parentForm.writeToFile();
                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;
            }
           
        }

        /// <summary>
        /// Uses direction code 3. Unlike the other pan buttons, this handler redraws the plot after
        /// the trail line is written rather than before.
        /// </summary>
        private void btnPanRight_Click(object sender, EventArgs e)
        {
            //Checks radialbutton of steps
            checkRadioBtnSteps();

            //calculates the steps for panning
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            //Pans the map
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 3);
            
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
             

        /// <summary>
        /// Begins a trail at the current position. The step index is handed to the parent before it
        /// enters point-select mode and writes the first line.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            //Clear the back up log of past operations
            _parentForm._backupLineofPlannerTrailFile.Clear();

            // Set step to current settings
            checkRadioBtnSteps();
            _parentForm._intCurrentStep = _intCurrentStep;

           // Select map point to start planning
           _parentForm.toggleToModeSelectPoint();

            //Write current settings to file
            _parentForm.writeToFile();

            drawStatusTrackPlot();
            // Change UI settings
            txtReviewScale.Enabled = false;
            // Scale, step, file and start controls stay locked while the trail runs, so every
            // recorded line uses one scale and step. Stop remains enabled.
            btnFourthStep.Enabled = false;
            btnHalfStep.Enabled = false;
            btnThreeFourthStep.Enabled = false;
            btnFullStep.Enabled = false;
            btnStart.Enabled = false;
            btnResume.Enabled = false;
            btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;

            //Mark the planning trail as started
            _blnReviewingStarted = true;
           
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopReviewing();
        }

        /// <summary>
        /// Only unlocks the controls and clears the trail flag. The temporary file and the point
        /// lists are kept, so Resume can continue the same trail.
        /// </summary>
        public void StopReviewing()
        {
            // Reset back the UI
            txtReviewScale.Enabled = true;
            btnStart.Enabled = true;
            btnFourthStep.Enabled = true;
            btnHalfStep.Enabled = true;
            btnThreeFourthStep.Enabled = true;
            btnFullStep.Enabled = true;
            btnResume.Enabled = true;
            btnNew.Enabled = true;
            btnReviewFileSave.Enabled = true;
            btnReviewFileLoad.Enabled = true;

            _blnReviewingStarted = false;

            
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            newFixedScaleReview();
        }

        /// <summary>
        /// Starts a new planning trail
        /// 
        /// Optionally saves the previous trail; clears the undo log, the temporary tracking file and the planning points,
        /// and redraws the status plot and the map circles.
        /// 
        /// </summary>
        public void newFixedScaleReview()
        {
            //Bool check of whether user would like to start new review
            bool boolNewStart = false;

            //Opens up the message box to prompt users of the decision to start a new review
            DialogResult dialogResult = MessageBox.Show("Would you like to save the previous planning trail?", "Save Planning Trail", MessageBoxButtons.YesNoCancel);

            //If user selects yes, open up the file save dialog
            if (dialogResult == DialogResult.Yes)
            {
                // The reset below runs after Yes even if the save dialog is cancelled or the save
                // is refused because the trail is empty.
                savePlanningFileDialog();
                //New start is set to true
                boolNewStart = true;
            }
            else if (dialogResult == DialogResult.No)
            {
                //new start is set to true
                boolNewStart = true;
            }
            else if (dialogResult == DialogResult.Cancel)
            {
            }

            //if user is ready for new start, reset all values and clear file paths
            if (boolNewStart)
            {
                //Clear all undo and redo variables
                clearUndoRedoVariable();
                

                // Removes the temporary trail so the next trail starts from an empty file.
                if (File.Exists(_strDefaultPlanningFilePath))
                {
                    File.Delete(_strDefaultPlanningFilePath);
                }
                _listReviewPoints.Clear();
                _parentForm._listPlanningPoints.Clear();

                _blnReviewingStarted = false;
                staticAccuracyAnalystProperties._strPlanningFilePath = "";
                
                // clear the drawings
                drawStatusTrackPlot();
                // Redraws with the lists already cleared, so the map and plot show no trail
                // points.
                _parentForm.drawCircles(_parentDataGridView.CurrentCellAddress.Y);
                // There is no stored trail left to resume.
                btnResume.Enabled = false;
            }
        }

        /// <summary>
        /// Saves only when both the parent's planning points and this form's review points are
        /// non-empty. The suggested file name is "AA_ProjectPlanner_" followed by a timestamp.
        /// </summary>
        public void savePlanningFileDialog()
        {
            if (_parentForm._listPlanningPoints.Count > 0 && _listReviewPoints.Count >0) 
            { 
                //Creates a new dialog box to save review trail
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                DateTime date = DateTime.Now;
                string strMonth = date.Month.ToString();
                string strDay = date.Day.ToString();
                string strHour = date.Hour.ToString();
                string strMinute = date.Minute.ToString();
                string strSecond = date.Second.ToString();

                // Each time part below 10 gets a leading zero, so every part has a fixed width.
                // For example, day 5 becomes "05" and second 7 becomes "07".
                if (date.Month < 10)
                {
                    strMonth = "0" + strMonth;
                }
                if (date.Day < 10)
                {
                    strDay = "0" + strDay;
                }
                if (date.Hour < 10)
                {
                    strHour = "0" + strHour;
                }
                if (date.Minute < 10)
                {
                    strMinute = "0" + strMinute;
                }
                if (date.Second < 10)
                {
                    strSecond = "0" + strSecond;
                }
                // Parts are joined as day, month, four-digit year, hour, minute, second, with no
                // separators.
                string strCurrentTime1 = (strDay + strMonth + date.Year + strHour + strMinute + strSecond);

                saveFileDialog1.Filter = "Text Files (*.txt)|*.TXT";
                saveFileDialog1.FileName = "AA_ProjectPlanner_" + strCurrentTime1;
                // The project folder is used as the starting directory only when that option is on
                // and the path is non-empty.
                if (staticGeneralProjectOptions.UseInitialDir)
                    if (staticGeneralProjectOptions.strAAProjectPath.isnotempty())
                        saveFileDialog1.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Save the project plan
                    savePlanningFile(saveFileDialog1.FileName);
                }
            }
            else
            {
                // A new topmost Form is used as the owner, so the message appears above this
                // topmost window. Which button the user picks is not read.
                System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, "Create planning trail prior to save.", "Planning Trail", System.Windows.Forms.MessageBoxButtons.OKCancel);
            }
        }

        /// <summary>
        /// Copies the temporary trail file line by line to strFileName, replacing any existing file
        /// because File.CreateText truncates. It then records the chosen path in
        /// staticAccuracyAnalystProperties.
        /// </summary>
        public void savePlanningFile(string strFileName)
        {
            if (_parentForm._listPlanningPoints.Count > 0 && _listReviewPoints.Count>0) 
            { 
                //Writes the contents of the tracking file to the file destination
                StreamWriter savingFile = File.CreateText(strFileName);
               
                // Save the tracking file
                string[] contents = System.IO.File.ReadAllLines(_strDefaultPlanningFilePath);
                foreach (string content in contents)
                {
                    savingFile.WriteLine(content);
                }

                savingFile.Close();

                // Save the file path
                staticAccuracyAnalystProperties._strPlanningFilePath = strFileName;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(new Form { TopMost = true }, "Create planning trail prior to save.", "Planning Trail", System.Windows.Forms.MessageBoxButtons.OKCancel);
            }
        }
       
        private void btnReviewFileSave_Click(object sender, EventArgs e)
        {
            savePlanningFileDialog();
        }

        private void btnReviewFileLoad_Click(object sender, EventArgs e)
        {
            loadPlanningFile();
 
           
        }
        /// <summary>
        /// When a trail is already in memory, the user chooses Append, Replace or Cancel. Append
        /// keeps the current points, so the loaded points are added after them. Replace, and the
        /// branch with no points in memory, clear both lists before the file dialog opens, so
        /// cancelling that dialog still leaves them empty. In every branch, the one-argument
        /// overload rewrites the temporary trail file with the loaded file's lines only.
        /// </summary>
        public void loadPlanningFile()
        {
            bool boolNewStart = false;

            if (_listReviewPoints.Count > 0)
            {
                frmFixedScale_AppendOpt newOption = new frmFixedScale_AppendOpt();
                newOption.StartPosition = FormStartPosition.CenterParent;
                newOption.TopMost = true;
                newOption.ShowDialog();

                if (newOption.strReturn == "Append")
                {
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = "Text Files (*.txt)|*.TXT";

                    //Once OpenFileDialog box opens up, provide users the options to open up the file and load the points
                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Because the flag is set before loading, the overload skips its
                        // clear-and-new-drawing step, so the loaded circles are added to the
                        // parent's existing drawing.
                        _blnReviewingStarted = true;
                        loadPlanningFile(openFileDialog1.FileName);

                        ResumeTrail();
                        _strPlanningFilePath = openFileDialog1.FileName;
                    }
                }
                else if(newOption.strReturn == "Replace")
                {
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = "Text Files (*.txt)|*.TXT";

                    //Once OpenFileDialog box opens up, provide users the options to open up the file and load the points
                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _parentForm._listPlanningPoints.Clear();
                        _listReviewPoints.Clear();
                        _blnReviewingStarted = false;
                        loadPlanningFile(openFileDialog1.FileName);

                        ResumeTrail();
                        _strPlanningFilePath = openFileDialog1.FileName;
                    }
                }
                else if (newOption.strReturn == "Cancel")
                {

                }

            }
            else
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Text Files (*.txt)|*.TXT";

                //Once OpenFileDialog box opens up, provide users the options to open up the file and load the points
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _parentForm._listPlanningPoints.Clear();
                    _listReviewPoints.Clear();
                    _blnReviewingStarted = false;
                    loadPlanningFile(openFileDialog1.FileName);

                    ResumeTrail();
                    _strPlanningFilePath = openFileDialog1.FileName;
                }

            }
        }

        public void clearUndoRedoVariable()
        {
            //Clear the back up log of past operations
            _parentForm._backupLineofPlannerTrailFile.Clear();
        }

        /// <summary>
        /// Only the first line is validated, and it must split into exactly 8 comma-separated
        /// fields. That line supplies the scale from field 5 and the step fraction from field 6.
        /// Every line then supplies x and y as fields 1 and 2, which also become the last CX/CY
        /// values, and fields 3 and 4 as the last LLX/LLY values. The values from the final line
        /// decide where the map is moved.
        /// </summary>
        public void loadPlanningFile(string strFileName)
        {
            // Undo history from the previous trail no longer matches the lines loaded here.
            clearUndoRedoVariable();
           
            string[] readText = File.ReadAllLines(strFileName);

            //Delete the old tracking file and recreate a new one using the lines from the opened file

            //parse values
            string[] strFilepathValues;
            string strFileLine = "";

            if (readText.Length > 0)
            {
                strFileLine = readText[0];

                //split value to check if correct number of parameters are in here
                strFilepathValues = strFileLine.Split(',');

                if (strFilepathValues.Length == 8)
                {
                    // The old temporary file is deleted first, so AppendText creates a fresh file
                    // that holds only this file's valid lines.
                    if (File.Exists(_strDefaultPlanningFilePath))
                    {
                        File.Delete(_strDefaultPlanningFilePath);
                    }
                    StreamWriter savingFile = File.AppendText(_strDefaultPlanningFilePath);
                    // These are overwritten on every line, so after the loop they hold the last
                    // line's values.
                    double dblLastLLX = 0;
                    double dblLastLLY = 0;
                    double dblLastCX = 0;
                    double dblLastCY = 0;
                    try
                    {
                    txtReviewScale.Text = strFilepathValues[5].Trim();

                    _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);

                    // Matching is by exact string, including the leading space that follows the
                    // comma. For example, ", 0.50" selects 1/2, but "0.5" or " 0.5" leaves the
                    // current radio button unchanged.
                    if (strFilepathValues[6] == " 0.25")
                        btnFourthStep.Checked = true;
                    else if (strFilepathValues[6] == " 0.50")
                        btnHalfStep.Checked = true;
                    else if (strFilepathValues[6] == " 0.75")
                        btnThreeFourthStep.Checked = true;
                    else if (strFilepathValues[6] == " 1.00")
                        btnFullStep.Checked = true;

                    //Checks every single line in text file to find the points that were clicked
                    foreach (string currentLine in readText)
                    {
                        strFilepathValues = currentLine.Split(',');

                        double x = 0;
                        double y = 0;
                        // Only fields 1 to 4 are read. A line with fewer fields keeps 0 for
                        // whichever values it lacks.
                        for (int i = 0; i < strFilepathValues.Length; i++)
                        {
                            //Converts string values into double values
                            if (i == 1)
                            {
                                x = Convert.ToDouble(strFilepathValues[1]);
                                dblLastCX = Convert.ToDouble(strFilepathValues[1]);
                            }
                            else if (i == 2)
                            {
                                y = Convert.ToDouble(strFilepathValues[2]);
                                dblLastCY = Convert.ToDouble(strFilepathValues[2]);
                            }
                            else if (i == 3)
                            {
                                dblLastLLX = Convert.ToDouble(strFilepathValues[3]);
                            }
                            else if (i == 4)
                            {
                                dblLastLLY = Convert.ToDouble(strFilepathValues[4]);
                            }
                        }

                        //Draws a point to where the user clicked on the map
                        if (x != 0 && y != 0)
                        {
                            // On a fresh load with the flag false, the parent's previous drawing
                            // is cleared and a new map-referenced drawing is created for the first
                            // point. The flag is set true at the end of that iteration, so later
                            // points reuse the same drawing.
                            if (!_blnReviewingStarted)
                            {
                                if (_parentForm._intCurrDrawing > -1)
                                    _parentAxmap.ClearDrawing(_parentForm._intCurrDrawing);

                                _parentForm._intCurrDrawing = _parentAxmap.NewDrawing(MapWinGIS.tkDrawReferenceList.dlSpatiallyReferencedList);
                            }

                            utils axUtils = new utils();

                            // Each point is drawn as a filled circle of radius 4 in a fixed
                            // colour.
                            uint uintPointColor1 = axUtils.RGB(253, 0, 126);
                            _parentAxmap.DrawCircle(x, y, 4, uintPointColor1, true);
                        }
                        List<double> reviewDoubleList = new List<double>();
                        reviewDoubleList.Add(x);
                        reviewDoubleList.Add(y);
                        _listReviewPoints.Add(reviewDoubleList);
                        _parentForm._listPlanningPoints.Add(reviewDoubleList);

                        //Writes the line to the planning tool file if the read value has at least 8 parameters
                        if (strFilepathValues.Length >= 8)
                        {
                            savingFile.WriteLine(strFilepathValues[0] + "," +
                            strFilepathValues[1] + "," +
                            strFilepathValues[2] + "," +
                            strFilepathValues[3] + "," +
                            strFilepathValues[4] + "," +
                            strFilepathValues[5] + "," +
                            strFilepathValues[6] + "," +
                            strFilepathValues[7]);
                        }
                        //once a planning tool trail line has been loaded, mark the trail as started
                        _blnReviewingStarted = true;
                    }
                    }
                    finally
                    {
                    // Closes the writter
                    savingFile.Close();
                    }

                    // Stored so that ResumeTrail, called right after a load, returns to the
                    // trail's final position.
                    _dblLastLLX = dblLastLLX;
                    _dblLastLLY = dblLastLLY;
                    _dblLastCX = dblLastCX;
                    _dblLastCY = dblLastCY;

                    _parentForm.moveAxmap(dblLastLLX, dblLastLLY, dblLastCX, dblLastCY);

                    // moveAxmap can change the view, so the scale box is read again afterwards.
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
                    // Refresh the chart
                    checkRadioBtnSteps();
                    _parentForm.moveSliderBar();
                    // Called without a row index here, unlike in newFixedScaleReview.
                    _parentForm.drawCircles();

                    btnResume.Enabled = true;
                }
                else
                {
                    // Show error message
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

        /// <summary>
        /// Moves the map back to the stored last position and refreshes the scale box. It locks the
        /// same controls as Start, except that btnResume stays enabled. Unlike Start, it writes no
        /// line and keeps the undo history.
        /// </summary>
        private void ResumeTrail()
        {
            _parentForm.moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
            _mapUtils.getCurrentScaleRatio( ref _parentAxmap, ref txtCurrentScale);

            // Change the UI
            txtReviewScale.Enabled = false;
            btnFourthStep.Enabled = false;
            btnHalfStep.Enabled = false;
            btnThreeFourthStep.Enabled = false;
            btnFullStep.Enabled = false;
            btnStart.Enabled = false;
            btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;

            // Move slider bar and set chart colors.
            _parentForm.moveSliderBar();
            _blnReviewingStarted = true;
            // Hands the step index to the parent so that later writes use this form's setting.
            _parentForm._intCurrentStep = _intCurrentStep;
        }

        /// <summary>
        /// Runs checkRadioBtnSteps on every key release, including keys other than arrows. Each
        /// arrow key repeats its pan button's step index and direction code, and the plot is
        /// redrawn after any key.
        /// </summary>
        private void frmFixedScaleReview_KeyUp(object sender, KeyEventArgs e)
        {
           

            checkRadioBtnSteps();
            if (e.KeyCode == Keys.Up)
            {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
                //Pans the map
                _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 0);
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
                //calculates the steps for panning
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

                //Pans the map
                _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 2);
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
                //calculates the steps for panning
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

                //Pans the map
                _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 1);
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
                //calculates the steps for panning
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

                //Pans the map
                _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 3);

                if (_blnReviewingStarted)
                {
                    _parentForm.writeToFile();
                    _dblLastCX = _parentForm._dblLastCX;
                    _dblLastCY = _parentForm._dblLastCY;
                    _dblLastLLX = _parentForm._dblLastLLX;
                    _dblLastLLY = _parentForm._dblLastLLY;
                }
            }
            drawStatusTrackPlot();
        }

        /// <summary>
        /// Disables the parent's planning-file menus and stops the trail. The temporary trail file
        /// and the point lists are left in place.
        /// </summary>
        private void frmFixedScaleReview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disable file save/load
            _parentForm.planningFileToolStripMenuItem.Enabled = false;
            _parentForm.planningFileToolStripMenuItem1.Enabled = false;
            _parentForm.savePlanningFileToolStripMenuItem.Enabled = false;
            
            StopReviewing();
        }

        /// <summary>
        /// The buttons are passed by reference so that the parent can enable or disable them after
        /// each undo or redo.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            _parentForm.undoLastStep(ref btnUndo, ref btnRedo);
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            _parentForm.redoLastStep(ref btnUndo, ref btnRedo);
        }
    }
}
