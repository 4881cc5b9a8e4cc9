using System;
using System.Data;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Asks for the prefix of a global point ID. On OK the static blnSuccess is set; the caller then
    /// calls assignNewID, which renumbers the points as &lt;prefix&gt;_1 .. &lt;prefix&gt;_n in row order,
    /// so repeated IDs become unique, and hands the prefix back.
    /// </summary>
    public class frmGlobalID : Form
    {
        /// <summary>
        /// True after OK; static, so the caller resets it after use.
        /// </summary>
        public static bool blnSuccess = false;

        private string _strPrefix = "";

        public frmGlobalID()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strPrefix = txtPrefix.Text.Trim();
            if (strPrefix.Length < 1)
            {
                MessageBox.Show("Please enter a prefix for the global point ID.");
                return;
            }
            _strPrefix = strPrefix;
            blnSuccess = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            blnSuccess = false;
            Close();
        }

        /// <summary>
        /// Writes &lt;prefix&gt;_&lt;n&gt; into the ID column of every row (n = 1 .. row count) and returns the
        /// prefix in strGlobalID.
        /// </summary>
        public void assignNewID(ref DataTable dtTable, ref string strGlobalID)
        {
            for (int i = 0; i < dtTable.Rows.Count; i++)
            {
                dtTable.Rows[i]["ID"] = _strPrefix + "_" + (i + 1).ToString();
            }
            strGlobalID = _strPrefix;
        }

        private void InitializeComponent()
        {
            this.lblPrefix = new Label();
            this.txtPrefix = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblPrefix.Text = "Prefix of the global point ID (the points become <prefix>_1, <prefix>_2, ...):";
            this.lblPrefix.Location = new System.Drawing.Point(12, 12);
            this.lblPrefix.Size = new System.Drawing.Size(300, 30);
            this.txtPrefix.Location = new System.Drawing.Point(12, 45);
            this.txtPrefix.Size = new System.Drawing.Size(300, 20);
            this.txtPrefix.MaxLength = 20;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(156, 75);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(237, 75);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 110);
            this.Controls.AddRange(new Control[] { this.lblPrefix, this.txtPrefix, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmGlobalID";
            this.Text = "Create Global Point ID";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblPrefix;
        private TextBox txtPrefix;
        private Button btnOK;
        private Button btnCancel;
    }
}
