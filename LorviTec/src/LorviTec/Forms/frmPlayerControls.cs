/*
 * Loads the lines of a review trail file into memory once, when the form is built, and then plays
 * them back. Each step moves the parent reviewer's map and scale box to that line's values. The
 * index of the current step, `_intStep`, is shared by the Back, Next and timer handlers. All three
 * handlers move it only through `showStep`, which ignores any index outside the loaded list.
 * Closing the form stops the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Plays back a review trail file on the reviewer's map: each line of the trail holds a view
    /// (center X/Y in fields 1-2, lower-left X/Y in fields 3-4, scale in field 6); Back and Next
    /// step through them, Play steps on its own once a second until Stop or the last line.
    /// </summary>
    public class frmPlayerControls : Form
    {
        private frmReviewer _parentForm;
        private List<string[]> _listSteps = new List<string[]>();
        /// <summary>
        /// -1 means no step has been shown yet, so the first Next or timer tick shows index 0.
        /// </summary>
        private int _intStep = -1;

        public frmPlayerControls(frmReviewer parentForm, string strReviewFilePath)
        {
            InitializeComponent();
            _parentForm = parentForm;

            // A missing file leaves the list empty, so the label reads "0 / 0" and every button
            // does nothing.
            if (File.Exists(strReviewFilePath))
            {
                foreach (string line in File.ReadAllLines(strReviewFilePath))
                {
                    string[] values = line.Split(',');
                    // Lines with fewer than nine comma-separated fields are dropped, so `showStep`
                    // can index up to `values[6]` without a range check.
                    if (values.Length >= 9)
                    {
                        _listSteps.Add(values);
                    }
                }
            }
            lblStep.Text = "0 / " + _listSteps.Count.ToString();
        }

        private void showStep(int intStep)
        {
            // An out-of-range request leaves `_intStep` unchanged. For example, Back at step 0
            // asks for -1 and is ignored, so Back stops at the first line and Next stops at the
            // last.
            if (intStep < 0 || intStep >= _listSteps.Count)
            {
                return;
            }
            _intStep = intStep;
            string[] values = _listSteps[_intStep];
            _parentForm.moveAxmap(Convert.ToDouble(values[3]), Convert.ToDouble(values[4]), Convert.ToDouble(values[1]), Convert.ToDouble(values[2]));
            _parentForm.txtCurrentScale2.Text = values[6];
            _parentForm.moveSliderBar();
            // The label counts from 1, so index 0 shows "1 / n".
            lblStep.Text = (_intStep + 1).ToString() + " / " + _listSteps.Count.ToString();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            showStep(_intStep - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            showStep(_intStep + 1);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            timerPlay.Start();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            timerPlay.Stop();
        }

        private void timerPlay_Tick(object sender, EventArgs e)
        {
            // The timer stops itself at the last line. Pressing Play there stops it on the first
            // tick, one second later.
            if (_intStep + 1 >= _listSteps.Count)
            {
                timerPlay.Stop();
                return;
            }
            showStep(_intStep + 1);
        }

        private void frmPlayerControls_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks so they don't keep driving the parent's map after this form closes.
            timerPlay.Stop();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerPlay = new Timer(this.components);
            this.btnBack = new Button();
            this.btnPlay = new Button();
            this.btnStop = new Button();
            this.btnNext = new Button();
            this.lblStep = new Label();
            this.SuspendLayout();

            this.timerPlay.Interval = 1000;
            this.timerPlay.Tick += new EventHandler(this.timerPlay_Tick);
            this.btnBack.Text = "<<";
            this.btnBack.Location = new System.Drawing.Point(12, 12);
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.btnPlay.Text = "Play";
            this.btnPlay.Location = new System.Drawing.Point(93, 12);
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            this.btnStop.Text = "Stop";
            this.btnStop.Location = new System.Drawing.Point(174, 12);
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnNext.Text = ">>";
            this.btnNext.Location = new System.Drawing.Point(255, 12);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.lblStep.Location = new System.Drawing.Point(12, 45);
            this.lblStep.AutoSize = true;

            this.ClientSize = new System.Drawing.Size(342, 70);
            this.Controls.AddRange(new Control[] { this.btnBack, this.btnPlay, this.btnStop, this.btnNext, this.lblStep });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPlayerControls";
            this.Text = "Review Trail Player";
            this.FormClosing += new FormClosingEventHandler(this.frmPlayerControls_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Timer timerPlay;
        private Button btnBack;
        private Button btnPlay;
        private Button btnStop;
        private Button btnNext;
        private Label lblStep;
    }
}
