/*
 * The dialog checks the typed comment and abbreviation against length limits and against the
 * abbreviations already in the table given to the constructor. It then packs the accepted pair
 * into a new one-row table and passes it to the owner through the callback before closing with OK.
 * The given table is only read here, and adding the row is left to whoever set the callback. Any
 * failed check shows a message and keeps the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Adds one exclusion reason (Comment and its two-letter Abbreviation) to an options comment
    /// table; the new row is handed back through AddItemCallback.
    /// </summary>
    public class frmOptionsConfigurationManualEntry : Form
    {
        /// <summary>
        /// Set by the caller before showing the dialog; if it is null, a valid entry still closes
        /// the dialog with OK, but no row is handed on.
        /// </summary>
        public frmOptions.AddManualOptionConfigurationAddDelegate AddItemCallback;

        private DataTable _DataTableExisting;

        public frmOptionsConfigurationManualEntry(DataTable existing)
        {
            InitializeComponent();
            // Stored by reference, so the duplicate check at OK time sees the owner's table as it
            // is then, not a copy.
            _DataTableExisting = existing;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string comment = txtComment.Text;
            string abbreviation = txtAbbreviation.Text;

            // A comment of 1 to 35 characters passes; the text box's MaxLength of 35 normally
            // keeps the upper check from firing.
            if (comment.Length < 1) { MessageBox.Show("Comment: '" + comment + "' should be at least 1 character"); return; }
            if (comment.Length > 35) { MessageBox.Show("Comment: '" + comment + "' should be less than 35 characters"); return; }
            // With MaxLength 2 on the text box, only an empty or one-character abbreviation can
            // fail here.
            if (abbreviation.Length != 2) { MessageBox.Show("Abbreviation: '" + abbreviation + "' should be equal two characters"); return; }
            foreach (DataRow row in _DataTableExisting.Rows)
            {
                // Deleted rows are skipped because reading their fields throws. The comparison is
                // case-sensitive, so "ab" does not clash with "AB".
                if (row.RowState != DataRowState.Deleted && Convert.ToString(row["Abbreviation"]) == abbreviation)
                {
                    MessageBox.Show("Comment Abbreviations can not be repeated. Please make each Abbrevation unique.");
                    return;
                }
            }

            // Uses the same two column names the duplicate check reads, so the receiver finds the
            // values under the names it already uses.
            DataTable dataTableNew = new DataTable();
            dataTableNew.Columns.Add("Comment", typeof(string));
            dataTableNew.Columns.Add("Abbreviation", typeof(string));
            dataTableNew.Rows.Add(comment, abbreviation);

            if (AddItemCallback != null)
            {
                AddItemCallback(dataTableNew);
            }
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblComment = new Label();
            this.txtComment = new TextBox();
            this.lblAbbreviation = new Label();
            this.txtAbbreviation = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblComment.Text = "Comment";
            this.lblComment.Location = new System.Drawing.Point(12, 15);
            this.lblComment.AutoSize = true;
            this.txtComment.Location = new System.Drawing.Point(100, 12);
            this.txtComment.Size = new System.Drawing.Size(260, 20);
            this.txtComment.MaxLength = 35;
            this.lblAbbreviation.Text = "Abbreviation";
            this.lblAbbreviation.Location = new System.Drawing.Point(12, 45);
            this.lblAbbreviation.AutoSize = true;
            this.txtAbbreviation.Location = new System.Drawing.Point(100, 42);
            this.txtAbbreviation.Size = new System.Drawing.Size(40, 20);
            this.txtAbbreviation.MaxLength = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(204, 75);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(285, 75);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 110);
            this.Controls.AddRange(new Control[] { this.lblComment, this.txtComment, this.lblAbbreviation, this.txtAbbreviation, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmOptionsConfigurationManualEntry";
            this.Text = "Add Exclusion Reason";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblComment;
        private TextBox txtComment;
        private Label lblAbbreviation;
        private TextBox txtAbbreviation;
        private Button btnOK;
        private Button btnCancel;
    }
}
