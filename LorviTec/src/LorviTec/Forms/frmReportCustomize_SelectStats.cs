/*
 * Builds the list of statistics the report's summary page prints, from ticks in a checked list.
 * The ticks come from a fixed table of report keys and display names. The list box is filled in
 * table order, so item index i always matches table row i, and both `btnDefaults_Click` and
 * `btnOK_Click` rely on that. OK replaces `StaticReportOptions.listStatsToShow` with a freshly
 * laid-out list. Cancel closes without touching it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Lets the user tick the error statistics printed on the report's summary page. OK writes
    /// StaticReportOptions.listStatsToShow: one entry {key, x offset from the page centre, y} per
    /// ticked statistic, laid out in two columns inside the report's "Error Statistics" box.
    /// The ticks start from the current list, or from a default set when the list is empty.
    /// </summary>
    public class frmReportCustomize_SelectStats : Form
    {
        /// <summary>
        /// Set by frmReportCustomize once this dialog has been shown.
        /// </summary>
        public static bool blnSuccess = false;

        // report keys (as AAReport reads them) and the names shown to the user
        private static readonly string[,] _stats = new string[,]
        {
            { "NoObservations", "No. Obs." },
            { "minDX", "Min ΔX" },
            { "minDY", "Min ΔY" },
            { "maxDX", "Max ΔX" },
            { "maxDY", "Max ΔY" },
            { "meanDX", "Mean ΔX" },
            { "meanDY", "Mean ΔY" },
            { "skewDX", "Skew ΔX" },
            { "skewDY", "Skew ΔY" },
            { "SX", "SX" },
            { "SY", "SY" },
            { "SH", "SH" },
            { "rmseX", "RmseX" },
            { "rmseY", "RmseY" },
            { "rmseH", "RmseH" },
            { "srmseH", "SRMSE H" },
            { "HorizBias", "Horiz. Bias" },
            { "CE90", "CE 90" },
            { "CE95", "CE 95" },
            { "CI", "CI" },
            { "NSSDA", "NSSDA" }
        };

        /// <summary>
        /// Keys ticked when the stored list is empty, and when Defaults is pressed.
        /// </summary>
        private static readonly string[] _defaultStats = { "NoObservations", "meanDX", "meanDY", "rmseX", "rmseY", "rmseH", "CE90", "CE95", "NSSDA" };

        // layout of the entries on the report page (points)
        private const int intColumnOffset1 = -10;
        private const int intColumnOffset2 = 150;
        private const int intFirstRowY = 450;
        private const int intRowHeight = 28;
        /// <summary>
        /// Entries at positions 0-10 go in the first column and positions 11 and up in the second.
        /// With the 21 table rows, the second column holds at most 10 entries.
        /// </summary>
        private const int intRowsPerColumn = 11;

        public frmReportCustomize_SelectStats()
        {
            InitializeComponent();
            List<string> listChosen = new List<string>();
            foreach (string[] st in StaticReportOptions.listStatsToShow)
            {
                // Only the key, element 0, is read back. Stored keys not in `_stats` are skipped
                // because no table row matches them.
                listChosen.Add(st[0]);
            }
            if (listChosen.Count == 0)
            {
                listChosen.AddRange(_defaultStats);
            }
            for (int i = 0; i < _stats.GetLength(0); i++)
            {
                checkedListBoxStats.Items.Add(_stats[i, 1], listChosen.Contains(_stats[i, 0]));
            }
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            List<string> listDefaults = new List<string>(_defaultStats);
            for (int i = 0; i < _stats.GetLength(0); i++)
            {
                checkedListBoxStats.SetItemChecked(i, listDefaults.Contains(_stats[i, 0]));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string[]> listStats = new List<string[]>();
            // `CheckedIndices` is in ascending index order, so entries keep table order no matter
            // what order the ticks were made in.
            foreach (int i in checkedListBoxStats.CheckedIndices)
            {
                // The position counts ticked items only, not table rows. For example, the 11th
                // ticked item (position 10) gets offset -10 and y 450 + 10·28 = 730. The 12th
                // (position 11) gets offset 150 and y 450.
                int intPosition = listStats.Count;
                int intOffset = intPosition < intRowsPerColumn ? intColumnOffset1 : intColumnOffset2;
                int intY = intFirstRowY + (intPosition % intRowsPerColumn) * intRowHeight;
                listStats.Add(new string[] { _stats[i, 0], intOffset.ToString(), intY.ToString() });
            }
            // With nothing ticked this stores an empty list, so the next time the dialog opens it
            // shows the default ticks.
            StaticReportOptions.listStatsToShow = listStats;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.checkedListBoxStats = new CheckedListBox();
            this.btnDefaults = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblInfo.Text = "Statistics on the report summary page:";
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Size = new System.Drawing.Size(280, 20);
            this.checkedListBoxStats.Location = new System.Drawing.Point(12, 32);
            this.checkedListBoxStats.Size = new System.Drawing.Size(280, 334);
            this.checkedListBoxStats.CheckOnClick = true;
            this.btnDefaults.Text = "Defaults";
            this.btnDefaults.Location = new System.Drawing.Point(12, 375);
            this.btnDefaults.Click += new EventHandler(this.btnDefaults_Click);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(136, 375);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(217, 375);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 410);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.checkedListBoxStats, this.btnDefaults, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmReportCustomize_SelectStats";
            this.Text = "Select Statistics";
            this.ResumeLayout(false);
        }

        private Label lblInfo;
        private CheckedListBox checkedListBoxStats;
        private Button btnDefaults;
        private Button btnOK;
        private Button btnCancel;
    }
}
