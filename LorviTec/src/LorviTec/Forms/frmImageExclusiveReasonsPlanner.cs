using System;
using System.Data;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks why an image tile fails the review. The reasons are the reviewer's image exclusion
    /// options (staticOptionsForComments.DataTableReviewImage: Comment and its Abbreviation). On OK
    /// the abbreviation goes to _strReason and the full text to _strFullReviewReason, which the
    /// caller writes into the tile's detail and fail-reason fields. frmReviewExclusiveReasons builds on it.
    /// </summary>
    public class frmImageExclusiveReasonsPlanner : Form
    {
        private DataTable _dtReasons;

        public frmImageExclusiveReasonsPlanner() : this(staticOptionsForComments.DataTableReviewImage)
        {
        }

        protected frmImageExclusiveReasonsPlanner(DataTable dtReasons)
        {
            InitializeComponent();
            _dtReasons = dtReasons;

            SetReason("", "");

            foreach (DataRow row in _dtReasons.Rows)
            {
                cboReason.Items.Add(Convert.ToString(row["Comment"]));
            }
            if (cboReason.Items.Count > 0)
            {
                cboReason.SelectedIndex = 0;
            }
        }

        // Where the abbreviation and the full text of the chosen reason go.
        protected virtual void SetReason(string strReason, string strFullReason)
        {
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReason = strReason;
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = strFullReason;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            if (cboReason.SelectedIndex > -1)
            {
                DataRow row = _dtReasons.Rows[cboReason.SelectedIndex];
                SetReason(Convert.ToString(row["Abbreviation"]), Convert.ToString(row["Comment"]));
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblReason = new Label();
            this.cboReason = new ComboBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.lblReason.Text = "Reason";
            this.lblReason.Location = new System.Drawing.Point(12, 15);
            this.lblReason.AutoSize = true;
            this.cboReason.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReason.Location = new System.Drawing.Point(80, 12);
            this.cboReason.Size = new System.Drawing.Size(280, 21);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(285, 45);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(372, 80);
            this.Controls.AddRange(new Control[] { this.lblReason, this.cboReason, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Name = "frmImageExclusiveReasonsPlanner";
            this.Text = "Tile Fail Reason";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblReason;
        private ComboBox cboReason;
        protected Button btnOK;
    }
}
