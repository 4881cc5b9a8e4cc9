/*
 * A dialog whose three buttons each write one fixed word into the public strReturn field and then
 * close the form. The caller has to read that field after the dialog has closed, because the word
 * is the only record of which button was pressed.
 */
using System;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks, before a trail is loaded over existing points, whether to append the file's points,
    /// replace the current ones or cancel. The choice is left in strReturn ("Append", "Replace" or
    /// "Cancel"; closing the window counts as Cancel).
    /// </summary>
    public class frmFixedScale_AppendOpt : Form
    {
        public string strReturn = "Cancel";

        public frmFixedScale_AppendOpt()
        {
            InitializeComponent();
        }

        private void btnAppend_Click(object sender, EventArgs e)
        {
            strReturn = "Append";
            Close();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            strReturn = "Replace";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            strReturn = "Cancel";
            Close();
        }

        /// <summary>
        /// Lays the three buttons out in one row at x = 12, 93 and 174, each 81 px apart, under the
        /// message. Escape presses btnCancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnAppend = new Button();
            this.btnReplace = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblMessage.Text = "Points are already loaded. Append the file's points to them or replace them?";
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Size = new System.Drawing.Size(260, 30);
            this.btnAppend.Text = "Append";
            this.btnAppend.Location = new System.Drawing.Point(12, 50);
            this.btnAppend.Click += new EventHandler(this.btnAppend_Click);
            this.btnReplace.Text = "Replace";
            this.btnReplace.Location = new System.Drawing.Point(93, 50);
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(174, 50);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 85);
            this.Controls.AddRange(new Control[] { this.lblMessage, this.btnAppend, this.btnReplace, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFixedScale_AppendOpt";
            this.Text = "Load Trail";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblMessage;
        private Button btnAppend;
        private Button btnReplace;
        private Button btnCancel;
    }
}
