/*
 * Image-chip viewer of the image-to-image mode. frmI2IMode shows it modeless for the current grid
 * row and calls changeLook when the grid selection moves. A row names its chip in the iChips
 * column; the chip is <iChips>.tif with its world file <iChips>.tfw in
 * staticCompleteDataTableWithPaths._strIChipsPath. The point's X2/Y2 (chip coordinates) is marked
 * with a red cross on the chip.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    public partial class frmICHIPS : Form
    {
        private DataTable _globalDataTable;
        private System.Windows.Forms.PictureBox pictureBoxChip;
        private System.Windows.Forms.Label lblChip;

        public frmICHIPS(int intRowSelected, DataTable globalDataTable, frmI2IMode parentForm)
        {
            InitializeComponent();
            _globalDataTable = globalDataTable;
            Owner = parentForm;
            changeLook(intRowSelected);
        }

        private void InitializeComponent()
        {
            this.pictureBoxChip = new System.Windows.Forms.PictureBox();
            this.lblChip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.pictureBoxChip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxChip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxChip.Name = "pictureBoxChip";
            this.lblChip.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblChip.Height = 24;
            this.lblChip.Name = "lblChip";
            this.ClientSize = new System.Drawing.Size(520, 540);
            this.Controls.Add(this.pictureBoxChip);
            this.Controls.Add(this.lblChip);
            this.Name = "frmICHIPS";
            this.Text = "iChip";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the chip of row intRowSelected with its point marked.
        /// </summary>
        public void changeLook(int intRowSelected)
        {
            if (pictureBoxChip.Image != null)
            {
                pictureBoxChip.Image.Dispose();
                pictureBoxChip.Image = null;
            }

            if (intRowSelected < 0 || intRowSelected >= _globalDataTable.Rows.Count)
                return;

            DataRow row = _globalDataTable.Rows[intRowSelected];
            string strChip = Convert.ToString(row["iChips"]);
            lblChip.Text = "ID: " + Convert.ToString(row["ID"]) + "    iChip: " + strChip;

            string strChipFile = Path.Combine(staticCompleteDataTableWithPaths._strIChipsPath, strChip + ".tif");
            if (strChip == "" || !File.Exists(strChipFile))
            {
                lblChip.Text += "  (not found)";
                return;
            }

            Bitmap chip;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(strChipFile)))
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
            {
                chip = new Bitmap(img);
            }

            // world file lines: pixel size X, rotation, rotation, pixel size Y, upper-left X, upper-left Y
            string strWorldFile = Path.Combine(staticCompleteDataTableWithPaths._strIChipsPath, strChip + ".tfw");
            if (File.Exists(strWorldFile) && row["X2"] != DBNull.Value && row["Y2"] != DBNull.Value)
            {
                string[] lines = File.ReadAllLines(strWorldFile);
                double dX = Convert.ToDouble(lines[0], System.Globalization.CultureInfo.InvariantCulture);
                double dY = Convert.ToDouble(lines[3], System.Globalization.CultureInfo.InvariantCulture);
                double xMin = Convert.ToDouble(lines[4], System.Globalization.CultureInfo.InvariantCulture);
                double yMax = Convert.ToDouble(lines[5], System.Globalization.CultureInfo.InvariantCulture);

                float px = (float)((Convert.ToDouble(row["X2"]) - xMin) / dX);
                float py = (float)((Convert.ToDouble(row["Y2"]) - yMax) / dY);
                using (Graphics g = Graphics.FromImage(chip))
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    g.DrawLine(pen, px - 10, py, px + 10, py);
                    g.DrawLine(pen, px, py - 10, px, py + 10);
                }
            }

            pictureBoxChip.Image = chip;
        }
    }
}
