using System;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks the reason and comment of a new review point (callout). The reasons are the reviewer's
    /// point exclusion options (staticOptionsForComments.DataTableReviewPoint: Comment and its
    /// Abbreviation). On OK the abbreviation goes to _strReviewReason, the full text to
    /// _strFullReviewReason and the typed comment to _strReviewComment, where the caller reads them.
    /// The reason list and OK are those of frmImageExclusiveReasonsPlanner.
    /// </summary>
    public class frmReviewExclusiveReasons : frmImageExclusiveReasonsPlanner
    {
        public frmReviewExclusiveReasons() : base(staticOptionsForComments.DataTableReviewPoint)
        {
            InitializeComponent();
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment = "";
        }

        protected override void SetReason(string strReason, string strFullReason)
        {
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewReason = strReason;
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFullReviewReason = strFullReason;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewComment = txtComment.Text.Replace("\r\n", " ");
            base.btnOK_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lblComment = new Label();
            this.txtComment = new TextBox();
            this.SuspendLayout();

            this.lblComment.Text = "Comment";
            this.lblComment.Location = new System.Drawing.Point(12, 45);
            this.lblComment.AutoSize = true;
            this.txtComment.Location = new System.Drawing.Point(80, 42);
            this.txtComment.Size = new System.Drawing.Size(280, 60);
            this.txtComment.Multiline = true;
            this.txtComment.MaxLength = 140;
            this.btnOK.Location = new System.Drawing.Point(285, 110);
            this.btnOK.TabIndex = 5;

            this.ClientSize = new System.Drawing.Size(372, 145);
            this.Controls.AddRange(new Control[] { this.lblComment, this.txtComment });
            this.Name = "frmReviewExclusiveReasons";
            this.Text = "Review Point Reason";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblComment;
        private TextBox txtComment;
    }
}
