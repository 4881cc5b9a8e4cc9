/*
 * For each of six photo and six sketch slots, the constructor adds a row only when the matching
 * column exists and holds at least one non-null value, prefilled from the shared static path
 * arrays. Each row's text box is kept at its slot index, so OK writes back only the slots that
 * were shown, and unused slots keep their stored value. Text turns red whenever its folder does
 * not exist, and is rechecked on every edit, including edits made through Browse. Cancel closes
 * without writing anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Shown while a project opens when a stored photo or sketch folder does not exist. One line per
    /// PHOTO_n / SKETCH_n column the points use, with the stored folder (missing ones in red) and a
    /// Browse button; OK writes the folders to staticCompleteDataTableWithPaths.PhotoPath / SketchPath.
    /// </summary>
    public class frmPhotoSketchPathSelection : Form
    {
        /// <summary>
        /// Indexed by slot number 0 to 5; null means no row was built for that slot.
        /// </summary>
        private TextBox[] _txtPhotoPath = new TextBox[6];
        private TextBox[] _txtSketchPath = new TextBox[6];
        /// <summary>
        /// Count of rows added so far, used to stack rows 30 pixels apart.
        /// </summary>
        private int _intRows = 0;

        public frmPhotoSketchPathSelection(DataTable globalTable)
        {
            InitializeComponent();
            // Photo slots are handled first, so photo rows sit above sketch rows; with PHOTO_0,
            // PHOTO_2 and SKETCH_0 used, rows land at y 8, 38 and 68.
            for (int j = 0; j < 6; j++)
            {
                if (columnUsed(globalTable, "PHOTO_" + j.ToString()))
                {
                    _txtPhotoPath[j] = addPathRow("Photo folder " + (j + 1).ToString() + " (PHOTO_" + j.ToString() + "):", staticCompleteDataTableWithPaths.PhotoPath[j]);
                }
            }
            for (int j = 0; j < 6; j++)
            {
                if (columnUsed(globalTable, "SKETCH_" + j.ToString()))
                {
                    _txtSketchPath[j] = addPathRow("Sketch folder " + (j + 1).ToString() + " (SKETCH_" + j.ToString() + "):", staticCompleteDataTableWithPaths.SketchPath[j]);
                }
            }
        }

        private static bool columnUsed(DataTable dtTable, string strColumn)
        {
            // A missing column and a column holding only DBNull are both treated as unused, and so
            // is any column of an empty table.
            if (!dtTable.Columns.Contains(strColumn)) return false;
            foreach (DataRow row in dtTable.Rows)
            {
                if (row[strColumn] != DBNull.Value) return true;
            }
            return false;
        }

        private TextBox addPathRow(string strLabel, string strPath)
        {
            int intTop = 8 + _intRows * 30;
            _intRows++;
            Label lbl = new Label();
            lbl.Text = strLabel;
            lbl.Location = new Point(6, intTop + 3);
            lbl.Size = new Size(170, 20);
            TextBox txt = new TextBox();
            txt.Text = strPath;
            txt.Location = new Point(180, intTop);
            // Width is taken from the panel at creation time and leaves room for the Browse
            // button; the Right anchor keeps that gap when the form is resized.
            txt.Size = new Size(panelPaths.ClientSize.Width - 270, 20);
            txt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txt.TextChanged += new EventHandler(this.txtPath_TextChanged);
            // Setting Text above fires TextChanged before the handler is attached, so the colour
            // is set here once.
            markMissing(txt);
            Button btn = new Button();
            btn.Text = "Browse...";
            btn.Location = new Point(panelPaths.ClientSize.Width - 84, intTop - 1);
            btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The Tag links each button to its own text box, so one click handler serves every
            // row.
            btn.Tag = txt;
            btn.Click += new EventHandler(this.btnBrowse_Click);
            panelPaths.Controls.AddRange(new Control[] { lbl, txt, btn });
            return txt;
        }

        private static void markMissing(TextBox txt)
        {
            txt.ForeColor = Directory.Exists(txt.Text) ? SystemColors.WindowText : Color.Red;
        }

        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            markMissing((TextBox)sender);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)((Button)sender).Tag;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Select the folder of the photos / sketches";
            // Only an existing folder is preselected; otherwise the dialog opens at its default
            // location.
            if (Directory.Exists(txt.Text)) fbd.SelectedPath = txt.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which recolours the row.
                txt.Text = fbd.SelectedPath;
            }
            fbd.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int j = 0; j < 6; j++)
            {
                // Writes whatever is typed, even a path that is still shown in red.
                if (_txtPhotoPath[j] != null) staticCompleteDataTableWithPaths.PhotoPath[j] = _txtPhotoPath[j].Text;
                if (_txtSketchPath[j] != null) staticCompleteDataTableWithPaths.SketchPath[j] = _txtSketchPath[j].Text;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.panelPaths = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblInfo.Text = "Some photo or sketch folders of this project were not found (shown in red). Please select their new location.";
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Size = new Size(580, 30);
            this.panelPaths.Location = new Point(6, 42);
            this.panelPaths.Size = new Size(592, 270);
            this.panelPaths.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelPaths.AutoScroll = true;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(436, 322);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(517, 322);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(604, 357);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.panelPaths, this.btnOK, this.btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPhotoSketchPathSelection";
            this.Text = "Photo and Sketch Folders";
            this.ResumeLayout(false);
        }

        private Label lblInfo;
        private Panel panelPaths;
        private Button btnOK;
        private Button btnCancel;
    }
}
