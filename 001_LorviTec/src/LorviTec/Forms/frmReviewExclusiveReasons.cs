using System;
using System.Data;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks the reason and comment of a new review point (callout). The reasons are the reviewer's
    /// point exclusion options (staticOptionsForComments.DataTableReviewPoint: Comment and its
    /// Abbreviation). On OK the abbreviation goes to _strReviewReason, the full text to
    /// _strFullReviewReason and the typed comment to _strReviewComment, where the caller reads them.
    /// </summary>
    public class frmReviewExclusiveReasons : Form
    {
        public frmReviewExclusiveReasons()
        {
            InitializeComponent();

            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason = "";
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = "";
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment = "";

            foreach (DataRow row in staticOptionsForComments.DataTableReviewPoint.Rows)
            {
                cboReason.Items.Add(Convert.ToString(row["Comment"]));
            }
            if (cboReason.Items.Count > 0)
            {
                cboReason.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboReason.SelectedIndex > -1)
            {
                DataRow row = staticOptionsForComments.DataTableReviewPoint.Rows[cboReason.SelectedIndex];
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason = Convert.ToString(row["Abbreviation"]);
                nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = Convert.ToString(row["Comment"]);
            }
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment = txtComment.Text.Replace("\r\n", " ");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblReason = new Label();
            this.cboReason = new ComboBox();
            this.lblComment = new Label();
            this.txtComment = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.lblReason.Text = "Reason";
            this.lblReason.Location = new System.Drawing.Point(12, 15);
            this.lblReason.AutoSize = true;
            this.cboReason.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReason.Location = new System.Drawing.Point(80, 12);
            this.cboReason.Size = new System.Drawing.Size(280, 21);
            this.lblComment.Text = "Comment";
            this.lblComment.Location = new System.Drawing.Point(12, 45);
            this.lblComment.AutoSize = true;
            this.txtComment.Location = new System.Drawing.Point(80, 42);
            this.txtComment.Size = new System.Drawing.Size(280, 60);
            this.txtComment.Multiline = true;
            this.txtComment.MaxLength = 140;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(285, 110);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(372, 145);
            this.Controls.AddRange(new Control[] { this.lblReason, this.cboReason, this.lblComment, this.txtComment, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Name = "frmReviewExclusiveReasons";
            this.Text = "Review Point Reason";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblReason;
        private ComboBox cboReason;
        private Label lblComment;
        private TextBox txtComment;
        private Button btnOK;
    }
}
