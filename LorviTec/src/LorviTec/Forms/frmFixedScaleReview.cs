/*
 * Runs a fixed-scale review session on the parent reviewer's map. It sets the map scale, pans by a
 * chosen fraction of a step, and, once reviewing has started, asks the parent to write a trail
 * record after every pan. State is shared with the parent form: each form keeps its own list of
 * review points, the parent writes records and holds the undo backup, and the last center and
 * lower-left coordinates are copied back here after each write. Saving copies the temporary trail
 * file in the common application data folder to a chosen path. Loading rebuilds that temporary
 * file and both point lists from a saved trail, and Resume returns the map to the last recorded
 * position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MapWinGIS;
using nsAccuracyAnalyst;

namespace LorviTec.Forms
    {
    public partial class frmFixedScaleReview : Form
        {
         /// <summary>
         /// Static, so every instance of this form shares the parent and map passed to the most
         /// recent constructor call.
         /// </summary>
         private static frmReviewer _parentForm;
         private static AxMapWinGIS.AxMap _parentAxmap;
         /// <summary>
         /// These public references are never assigned here and must be set by the caller before
         /// the form loads, because drawStatusTrackPlot reads CurrentCellAddress from the grid on
         /// Load.
         /// </summary>
         public DataGridView _parentDataGridView;
         public TrackBar _parentSlider;
         public TextBox _parentCurrentScaleTextBox;

         public string _strApplicationPath;

         /// <summary>
         /// Must be non-null before Load, since drawStatusTrackPlot calls Copy on it and would
         /// throw a NullReferenceException otherwise.
         /// </summary>
         public DataTable _globalDataTable;

         /// <summary>
         /// Index 0 to 3 for the 1/4, 1/2, 3/4 and Full step radios, set by checkRadioBtnSteps and
         /// passed to the parent on Start and Resume.
         /// </summary>
         private int _intCurrentStep = 0;
         public bool _boolReviewingStarted = false;

        public double[] dblSteps = new double[8];
        /// <summary>
        /// Filled by AxmapCalcStep before each pan; the handlers read entries 0 to 3 for left and
        /// right pans and entries 4 to 7 for up and down pans, offset by _intCurrentStep.
        /// </summary>
        private static double[] _dblSteps = new double[8];

        /// <summary>
        /// Starts as the temporary trail path, which is already set because static fields are
        /// initialized before any instance; a load replaces it with the loaded file's path.
        /// </summary>
        public string _strReviewFilePath = _strDefaultReviewFilePath;


        /// <summary>
        /// Temporary trail file that saveReviewFile copies from and loadReviewFile rebuilds; New
        /// deletes it.
        /// </summary>
        public static string _strDefaultReviewFilePath = System.Windows.Forms.Application.CommonAppDataPath + "\\" + "AA_FixedReview_Temp.txt";

        public double _dblPreviousX = 0;
        public double _dblPreviousY = 0;

        public bool _blnReviewingStarted = false;
        public double _blnReviewingScale = 0;
        /// <summary>
        /// Each entry holds two values, x then y. loadReviewFile adds the same list objects here
        /// and to the parent's list, so an entry changed through one list is seen through the
        /// other.
        /// </summary>
        public List<List<double>> _listReviewPoints = new List<List<double>>();

        public string _strLastLoadedReviewFile = "";

         public string _strShapeIDComparison = "";
         public int _intSequentialIDCounter = 1;

        /// <summary>
        /// Last recorded lower-left and center coordinates, copied from the parent after each write
        /// or taken from the last line of a loaded file; ResumeTrail moves the map back to them.
        /// </summary>
        public double _dblLastLLX = 0;
        public double _dblLastLLY = 0;

        public double _dblLastCX = 0;
        public double _dblLastCY = 0;

        /// <summary>
        /// Plot range values that Load copies into the status plot, so the caller must set them
        /// before the form is shown; left at zero, the plot gets a zero range.
        /// </summary>
        public double _dblXMin = 0;
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        //Status Track Plot range values
        public double _dblZMin = 0;
        public double _dblZMax = 0;

        private int _intLastTrackBarValue = 1;
        private int _intScaleSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        private int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        private AAMapUtilities _mapUtils = new AAMapUtilities();

        private LorviTec.Classes.clsStatusTrackPlot statusTrackPlot = new LorviTec.Classes.clsStatusTrackPlot();
        /// <summary>
        /// Only keeps the parent form and map; the slider argument is not stored.
        /// </summary>
        public frmFixedScaleReview(frmReviewer parentForm, ref AxMapWinGIS.AxMap parentAxmap, ref TrackBar parentSlider)
            {
            _parentForm = parentForm;

            _parentAxmap = parentAxmap;

            InitializeComponent();
            }
        /// <summary>
        /// Shows the map's current scale, enables the parent's review trail menu items (FormClosing
        /// disables them again), sets up and draws the status plot, and disables Undo and Redo when
        /// the parent has no review points.
        /// </summary>
        private void frmFixedScaleReview_Load(object sender, EventArgs e)
            {
            getCurrentScale();
            //Set the Full Step button to true
            btnFullStep.Checked = true;

            // Lets the form's KeyUp handler receive arrow keys even while a child control has
            // focus, which is how keyboard panning works.
            this.KeyPreview = true;

            _parentForm.reviewTrailToolStripMenuItem.Enabled = true;
            _parentForm.reviewTrailToolStripMenuItem1.Enabled = true;
            _parentForm.saveReviewTrailToolStripMenuItem.Enabled = true;


            //Status Track Plot Declarations
            statusTrackPlot._dblXMax = _dblXMax;
            statusTrackPlot._dblXMin = _dblXMin;
            statusTrackPlot._dblYMax = _dblYMax;
            statusTrackPlot._dblYMin = _dblYMin;
            statusTrackPlot._dblzmax = _dblZMax;
            statusTrackPlot._dblzmin = _dblZMin;

            drawStatusTrackPlot();

            // With no review points in the parent there is no step to undo or redo.
            if (!(_parentForm._listReviewPoints.Count > 0))
                {
                btnUndo.Enabled = false;
                btnRedo.Enabled = false;
                }
            }

        /// <summary>
        /// Redraws the plot into the picture box. It passes a copy of the global table, the grid's
        /// current row index and the parent's review points, with black and gray as the two drawing
        /// colors, and returns the plot class's success flag.
        /// </summary>
        public bool drawStatusTrackPlot()
            {
            bool boolSuccess = true;
            boolSuccess = statusTrackPlot.drawStatusTrackPlot(ref _parentAxmap,
                                     _strApplicationPath,
                                ref pictureBox_StatusTrack,
                                     _globalDataTable.Copy(),
                                     _parentDataGridView.CurrentCellAddress.Y,
                                     _blnReviewingStarted,
                                     _parentForm._listReviewPoints,
                                     Color.Black,
                                     Color.Gray);
            return boolSuccess;
            }

         /// <summary>
         /// The map utility writes the map's scale into txtCurrentScale through the ref parameter.
         /// </summary>
         public void getCurrentScale()
             {
             _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
             }

         public void setCurrentScale()
             {
             _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
             }

        private void txtReviewScale_KeyDown(object sender, KeyEventArgs e)
         {
         if (e.KeyCode == Keys.Enter)
             {
             double result;
             bool success = double.TryParse(txtReviewScale.Text, out result);


             if (success)
                 {
                 // The new scale is applied first, so the parent's box and slider receive the
                 // scale of this entry.
                 setCurrentScale();
                 getCurrentScale();
                 _parentCurrentScaleTextBox.Text = txtCurrentScale.Text;
                 _parentForm.moveSliderBar();

                 drawStatusTrackPlot();

                 // Both this form's current-scale box and the parent's second scale box show the
                 // value as typed, not a value read back from the map.
                 txtCurrentScale.Text = txtReviewScale.Text;

                 _parentForm.txtCurrentScale2.Text = txtReviewScale.Text;
                 }
             else

                 MessageBox.Show("Please enter a number for setting scale.");
             }
         }

        /// <summary>
        /// Clears the parent's backup lines used by undo and redo. Start, New and every file load
        /// call it, so undo never reaches back across those actions.
        /// </summary>
        public void clearUndoRedoVariable()
            {
            _parentForm._backupLineofReviewTrailFile.Clear();
            }

        /// <summary>
        /// Maps the checked step radio to index 0 (1/4), 1 (1/2), 2 (3/4) or 3 (Full).
        /// </summary>
        public void checkRadioBtnSteps()
            {
            if (btnFourthStep.Checked == true)
                _intCurrentStep = 0;
            else if (btnHalfStep.Checked == true)
                _intCurrentStep = 1;
            else if (btnThreeFourthStep.Checked == true)
                _intCurrentStep = 2;
            else if (btnFullStep.Checked == true)
                _intCurrentStep = 3;
            else
                {
                // If no radio is checked, 3/4 is selected and used, so the index is always in the
                // range 0 to 3.
                btnThreeFourthStep.Checked = true;
                _intCurrentStep = 2;
                }
            }


        /// <summary>
        /// Pan direction code 0 is used for up, 2 for down, 1 for left and 3 for right, both here
        /// and in the KeyUp handler.
        /// </summary>
        private void btnPanUp_Click(object sender, EventArgs e)
            {
            checkRadioBtnSteps();

            // Step sizes are recomputed from the map on every pan rather than cached, so a scale
            // change made between pans is picked up.
            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            // For Full, _intCurrentStep is 3 and entry 7 is used; for 1/4 it is 0 and entry 4 is
            // used.
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 0);

            drawStatusTrackPlot();
            //write to file here, if started yes
            if (_blnReviewingStarted)
                {
                // A record is written only while reviewing, and the parent's updated last
                // positions are then copied here so Resume and a later save match the newest
                // record.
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

            // Same as the up pan, with direction code 2 and the vertical entries 4 to 7.
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep + 4], 2);

            //write to file here, if started yes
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

        private void btnPanLeft_Click(object sender, EventArgs e)
            {
            checkRadioBtnSteps();

            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            // Horizontal pans use entries 0 to 3 directly; Full uses entry 3.
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 1);

            //write to file here, if started yes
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

        private void btnPanRight_Click(object sender, EventArgs e)
            {
            checkRadioBtnSteps();

            _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

            // Direction code 3, using the same horizontal entries as the left pan.
            _mapUtils.AxmapPan(ref _parentAxmap, _dblSteps[_intCurrentStep], 3);

            //write to file here, if started yes

            if (_blnReviewingStarted)
                {
                _parentForm.writeToFile();

                _dblLastCX = _parentForm._dblLastCX;
                _dblLastCY = _parentForm._dblLastCY;
                _dblLastLLX = _parentForm._dblLastLLX;
                _dblLastLLY = _parentForm._dblLastLLY;

                }

            // Unlike the other pan handlers, this one redraws the plot after the record is
            // written.
            drawStatusTrackPlot();

            }

        /// <summary>
        /// Begins a new recording: it clears the undo backup and the parent's trail count, switches
        /// the parent into point-selection mode and writes the first record at the current
        /// position.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
            {
            _parentForm._backupLineofReviewTrailFile.Clear();
            _parentForm._intNewInstanceTrailcount = 0;
            // The step index is the one last computed by checkRadioBtnSteps.
            checkRadioBtnSteps();
            _parentForm._intCurrentStep = _intCurrentStep;

            _parentForm.toggleToModeSelectPoint();

            _parentForm.writeToFile();
            // Runs before _blnReviewingStarted is set below, so the plot receives false for this
            // draw.
            statusTrackPlot.drawStatusTrackPlot(ref _parentAxmap,
                                     _strApplicationPath,
                                ref pictureBox_StatusTrack,
                                     _globalDataTable.Copy(),
                                     _parentDataGridView.CurrentCellAddress.Y,
                                     _blnReviewingStarted,
                                     _parentForm._listReviewPoints,
                                     Color.Black,
                                     Color.Gray);

                // Scale, step and file controls stay locked while recording so that every record
                // in one trail shares a scale and step; StopReviewing re-enables them.
                txtReviewScale.Enabled = false;
                btnFourthStep.Enabled = false;
                btnHalfStep.Enabled = false;
                btnThreeFourthStep.Enabled = false;
                btnFullStep.Enabled = false;

                btnStart.Enabled = false;
                btnResume.Enabled = false;
                btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;
            // From here on, pans and arrow keys ask the parent to write records.
            _blnReviewingStarted = true;

            btnRedo.Enabled = false;
            }

        private void btnStop_Click(object sender, EventArgs e)
            {
            StopReviewing();
            }

        /// <summary>
        /// Re-enables the controls that Start and ResumeTrail lock and ends recording; it leaves
        /// the trail file and both point lists untouched, so Resume can continue the trail.
        /// FormClosing also calls it.
        /// </summary>
        public void StopReviewing()
            {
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
        /// Asks whether to save first. Yes and No both reset the trail, and Cancel leaves
        /// everything as it was.
        /// </summary>
        public void newFixedScaleReview()
            {
            bool newReviewStarted = false;
            DialogResult dr = MessageBox.Show("Would you like to save the previous review trail?", "Save Review", MessageBoxButtons.YesNoCancel);

            if (dr == DialogResult.Yes)
                {
                saveReviewFileDialog();
                // The reset follows even if the save dialog is cancelled or saveReviewFileDialog
                // only shows its no-trail message.
                newReviewStarted = true;
                }
            else if (dr == DialogResult.No)
                newReviewStarted = true;
            else if (dr == DialogResult.Cancel)
                {
                //Do nothing
                }

            if (newReviewStarted)
                {
                clearUndoRedoVariable();
                // Deleting the temporary file means a later save has nothing to copy until new
                // records are written.
                if (System.IO.File.Exists(_strDefaultReviewFilePath))
                    System.IO.File.Delete(_strDefaultReviewFilePath);

                // Both lists are cleared together because saving requires both to be non-empty.
                _listReviewPoints.Clear();
                _parentForm._listReviewPoints.Clear();
                _blnReviewingStarted = false;
                staticAccuracyAnalystProperties._strReviewFilePath = "";

                btnRedo.Enabled = false;
                btnUndo.Enabled = false;

                drawStatusTrackPlot();

                // The parent redraws its circles for the current grid row after the points are
                // cleared; Resume is disabled because the trail has been cleared.
                _parentForm.drawCircles(_parentDataGridView.CurrentCellAddress.Y);
                btnResume.Enabled = false;
                }
            }

        /// <summary>
        /// Offers a save dialog only when both point lists have entries. The default file name is
        /// the prefix followed by a time stamp built from the day, month, four-digit year, 24-hour
        /// hour, minute and second.
        /// </summary>
        public void saveReviewFileDialog()
            {
            if (_parentForm._listReviewPoints.Count > 0 && _listReviewPoints.Count > 0)
                {
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                //set the dialog for the DateTime save
                DateTime localDate = DateTime.Now;
                string month = localDate.Month.ToString();
                string day = localDate.Day.ToString();
                string hour = localDate.Hour.ToString();
                string min = localDate.Minute.ToString();
                string sec = localDate.Second.ToString();

                // Each part except the year is padded to two digits, so month 3 becomes 03 and a
                // time of 9:05:07 gives 090507, keeping the stamp at a fixed fourteen characters.
                if (localDate.Month < 10)
                    month = "0" + month;
                if (localDate.Day < 10)
                    day = "0" + day;
                if (localDate.Hour < 10)
                    hour = "0" + hour;
                if (localDate.Minute < 10)
                    min = "0" + min;
                if (localDate.Second < 10)
                    sec = "0" + sec;

                string strTimeStamp = day + month + localDate.Year + hour + min + sec;

                dlg.Filter = "Text Files (*.txt)|*.TXT";
                dlg.FileName = "TA_FixedScaleReview_" + strTimeStamp + "";

                //Set default directory of AA Project File
                if ((staticGeneralProjectOptions.UseInitialDir)
                    && ((staticGeneralProjectOptions.strAAProjectPath).isnotempty()))
                    dlg.InitialDirectory = staticGeneralProjectOptions.strAAProjectPath;

                // The actual copy happens only when the user confirms a file name.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                    saveReviewFile(dlg.FileName);
                    }
                }
            else
                {
                // A new TopMost form is passed as the owner so the message box appears above this
                // TopMost window.
                MessageBox.Show(new Form() { TopMost = true }, "Create review trail prior to save.", "Review Trail", MessageBoxButtons.OKCancel);
                }
            }

        /// <summary>
        /// Copies the temporary trail file line by line into the chosen file and records that path
        /// in the shared properties as the current review file.
        /// </summary>
        public void saveReviewFile(string strFileName)
            {
            if (_parentForm._listReviewPoints.Count > 0 && _listReviewPoints.Count > 0)
                {
                // File.CreateText overwrites an existing file at that path.
                System.IO.StreamWriter w = System.IO.File.CreateText(strFileName);

                // Copy the temporary review trail into the file.
                string[] lines = System.IO.File.ReadAllLines(_strDefaultReviewFilePath);
                foreach (string s in lines)
                    {
                    w.WriteLine(s);
                    }

                // Close stream.
                w.Close();

                staticAccuracyAnalystProperties._strReviewFilePath = strFileName;
                }
            else
                {
                MessageBox.Show(new Form() { TopMost = true }, "Create review trail prior to save.", "Review Trail", MessageBoxButtons.OKCancel);
                }
            }

        private void btnReviewFileSave_Click(object sender, EventArgs e)
            {
            saveReviewFileDialog();
            }

        private void btnReviewFileLoad_Click(object sender, EventArgs e)
            {
            loadReviewFile();
            }

        /// <summary>
        /// Chooses how a saved trail is merged. With existing points the user picks Append, Replace
        /// or Cancel; with none, the lists are cleared and a file is opened directly.
        /// </summary>
        public void loadReviewFile()
            {
            if (_listReviewPoints.Count > 0)
                {
                // The option form reports the choice through strReturn; any value other than
                // Append or Replace does nothing.
                frmFixedScale_AppendOpt cp = new frmFixedScale_AppendOpt();

                cp.StartPosition = FormStartPosition.CenterParent;
                cp.TopMost = true;
                cp.ShowDialog();

                // Append keeps the current points, and loadReviewFile adds the file's points after
                // them.
                if (cp.strReturn == "Append")
                    {

                    System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "Text Files (*.txt)|*.TXT";

                    if (dlg.ShowDialog() == DialogResult.OK)
                        {
                        // Each successful load leaves reviewing started, resumes at the file's
                        // last position and makes that file the current review path.
                        _blnReviewingStarted = true;
                        loadReviewFile(dlg.FileName);
                        ResumeTrail();

                        _strReviewFilePath = dlg.FileName;
                        }
                    }
                else if (cp.strReturn == "Replace")
                    {
                    // Replace clears both lists only once a file is chosen, so cancelling the
                    // file dialog keeps them.
                    System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "Text Files (*.txt)|*.TXT";

                    if (dlg.ShowDialog() == DialogResult.OK)
                        {
                        _parentForm._listReviewPoints.Clear();
                        _listReviewPoints.Clear();
                        _blnReviewingStarted = true;
                        loadReviewFile(dlg.FileName);
                        ResumeTrail();

                        _strReviewFilePath = dlg.FileName;
                        }

                    }
                else if (cp.strReturn == "Cancel") { }

                }
            else
                {
                System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Text Files (*.txt)|*.TXT";

                if (dlg.ShowDialog() == DialogResult.OK)
                    {
                    _parentForm._listReviewPoints.Clear();
                    _listReviewPoints.Clear();
                    _blnReviewingStarted = true;
                    loadReviewFile(dlg.FileName);
                    ResumeTrail();

                    _strReviewFilePath = dlg.FileName;
                    }
                }
            }

        /// <summary>
        /// Rebuilds the trail from a saved file. It rewrites the temporary trail with the file's
        /// well-formed lines, restores the review scale and step, adds one point per line to both
        /// lists, draws a circle for each point with non-zero coordinates and moves the map to the
        /// last line's position.
        /// </summary>
        public void loadReviewFile(string strFileName)
            {
            clearUndoRedoVariable();

            string[] values;

            //Read the review file.
            string[] g = System.IO.File.ReadAllLines(strFileName);

            // An empty file only shows a message; nothing is cleared except the undo backup.
            if (g.Length != 0)
                {
                string first = g[0];

                values = first.Split(',');

                // Only the first line is checked for exactly nine comma-separated fields; any
                // other count is rejected with a message.
                if (values.Length == 9)
                    {

                    // The temporary file is recreated, so after a load it holds only this file's
                    // lines.
                    if (System.IO.File.Exists(_strDefaultReviewFilePath))
                        System.IO.File.Delete(_strDefaultReviewFilePath);

                    System.IO.StreamWriter test = System.IO.File.AppendText(_strDefaultReviewFilePath);
                    try
                    {

                    // Field 6 holds the review scale; it is applied to the map, and the scale the
                    // map then reports is shown as the current scale.
                    txtReviewScale.Text = values[6].Trim();
                    
                    _mapUtils.setCurrentScaleRatio(ref _parentAxmap, Convert.ToDouble(txtReviewScale.Text));
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);

                    // The step value is compared with its leading space because fields are split
                    // on the comma alone; a value matching none of the four leaves the current
                    // radio selection unchanged.
                    if (values[7] == " 0.25")
                        btnFourthStep.Checked = true;
                    else if (values[7] == " 0.50")
                        btnHalfStep.Checked = true;
                    else if (values[7] == " 0.75")
                        btnThreeFourthStep.Checked = true;
                    else if (values[7] == " 1.00")
                        btnFullStep.Checked = true;


                    // These keep the values from the last line that has them, so after the loop
                    // they hold the final recorded position.
                    double lastLeftX = 0;
                    double lastLeftY = 0;
                    double lastCenterX = 0;
                    double lastCenterY = 0;

                    // Every line, including the first, is parsed. For example, a line whose fields
                    // 1 to 4 are 100, 200, 90 and 180 gives the point (100, 200), a last center of
                    // (100, 200) and a last lower-left of (90, 180).
                    foreach (string v in g)
                        {
                        values = v.Split(',');

                        double x = 0;
                        double y = 0;

                        for (int intCounter = 0; intCounter < values.Length; intCounter++)
                            {
                            if (intCounter == 1)
                                {
                                x = Convert.ToDouble(values[1]);
                                lastCenterX = Convert.ToDouble(values[1]);
                                }
                            else if (intCounter == 2)
                                {
                                y = Convert.ToDouble(values[2]);
                                lastCenterY = Convert.ToDouble(values[2]);
                                }
                            else if (intCounter == 3)
                                {
                                lastLeftX = Convert.ToDouble(values[3]);
                                }
                            else if (intCounter == 4)
                                {
                                lastLeftY = Convert.ToDouble(values[4]);
                                }
                            }

                        // A point with x or y equal to zero is not drawn, but it is still added to
                        // both lists below.
                        if (x != 0 && y != 0)
                            {
                            // A fresh spatially referenced drawing layer replaces the parent's
                            // current one only while reviewing has not started.
                            if (!_blnReviewingStarted)
                                {
                                if (_parentForm._intCurrDrawing > -1)
                                    _parentAxmap.ClearDrawing(_parentForm._intCurrDrawing);

                                _parentForm._intCurrDrawing = _parentAxmap.NewDrawing(tkDrawReferenceList.dlSpatiallyReferencedList);
                                }

                            utils objUtils = new utils();
                            uint clrRed = (uint)objUtils.RGB(253, 0, 126);
                            _parentAxmap.DrawCircle(x, y, 4, clrRed, true);
                            }

                        // One list object per line is added to both lists.
                        List<double> tempList = new List<double>();

                        tempList.Add(x);
                        tempList.Add(y);
                        _listReviewPoints.Add(tempList);

                        _parentForm._listReviewPoints.Add(tempList);

                        // Only lines with at least nine fields are copied into the temporary file,
                        // rebuilt from their first nine fields so any further fields are dropped.
                        if (values.Length >= 9)
                            {
                            test.WriteLine(values[0] + "," + values[1] + "," + values[2] + 
                                "," + values[3] + "," + values[4] + "," + values[5] + 
                                "," + values[6] + "," + values[7] + "," + values[8]);
                            }
                        _blnReviewingStarted = true;
                        }


                    test.Close();

                    // Stored so that ResumeTrail, which every load path calls next, moves back to
                    // the same place.
                    _dblLastLLX = lastLeftX;
                    _dblLastLLY = lastLeftY;
                    _dblLastCX = lastCenterX;
                    _dblLastCY = lastCenterY;

                    // The map is moved before the scale is read back and the slider updated, so
                    // both reflect the restored view.
                    _parentForm.moveAxmap(lastLeftX, lastLeftY, lastCenterX, lastCenterY);
                    _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);
                    _parentForm.moveSliderBar();

                    _parentForm.drawCircles();
                    }
                    finally
                    {
                    test.Close();
                    }
                    }
                else
                    MessageBox.Show("File is associated with Project Planning tool, please load a Fixed Scale Review File.", "Review File");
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
        /// Returns the map to the last stored lower-left and center position, all zeros if nothing
        /// has been recorded or loaded, and locks the controls as Start does. Stop and Resume stay
        /// enabled, and recording continues without writing a new first record.
        /// </summary>
        private void ResumeTrail()
        {
            _parentForm.moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
            _mapUtils.getCurrentScaleRatio(ref _parentAxmap, ref txtCurrentScale);

            txtReviewScale.Enabled = false;
            btnFourthStep.Enabled = false;
            btnHalfStep.Enabled = false;
            btnThreeFourthStep.Enabled = false;
            btnFullStep.Enabled = false;
            btnStart.Enabled = false;
            btnNew.Enabled = false;
            btnReviewFileSave.Enabled = false;
            btnReviewFileLoad.Enabled = false;
            _parentForm.moveSliderBar();

            // Later pans write records again, using the step index passed to the parent here.
            _blnReviewingStarted = true;
            _parentForm._intCurrentStep = _intCurrentStep;
        }

        /// <summary>
        /// Arrow keys pan exactly like the four pan buttons, with the same direction codes and step
        /// entries, and record while reviewing.
        /// </summary>
        private void frmFixedScaleReview_KeyUp(object sender, KeyEventArgs e)
            {
            // Runs for every released key, so the step index is refreshed even when the key is not
            // an arrow.
            checkRadioBtnSteps();

            if (e.KeyCode == Keys.Up)
                {
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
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
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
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
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);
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
                _mapUtils.AxmapCalcStep(ref _parentAxmap, ref _dblSteps);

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

            // The plot is redrawn after every key release, whether or not the map moved.
            drawStatusTrackPlot();

            }

        /// <summary>
        /// Undoes what Load enabled on the parent and ends recording, without deleting the
        /// temporary trail.
        /// </summary>
        private void frmFixedScaleReview_FormClosing(object sender, FormClosingEventArgs e)
            {

            _parentForm.reviewTrailToolStripMenuItem.Enabled = false;
            _parentForm.reviewTrailToolStripMenuItem1.Enabled = false;
            _parentForm.saveReviewTrailToolStripMenuItem.Enabled = false;

            StopReviewing();
            }

        /// <summary>
        /// The parent performs the undo and redo; the buttons are passed by reference so it can
        /// enable or disable them itself.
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
