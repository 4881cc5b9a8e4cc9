using System;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Large circular error plot of the used points (three times the size of the plot in the main
    /// window), with the highlighted row and threshold of the caller; Save writes it to a BMP file.
    /// </summary>
    public class frmCircularPlot : Form
    {
        private DataTable _dtPoints;
        private int _intHighlight;
        private double _dblThreshold;

        public frmCircularPlot(DataTable globalTable, int intCurrentRow, double dblThreshold)
        {
            InitializeComponent();
            _dtPoints = globalTable;
            _intHighlight = intCurrentRow;
            _dblThreshold = dblThreshold;
        }

        private void frmCircularPlot_Load(object sender, EventArgs e)
        {
            nameSpacePlot.Plot newPlot = new nameSpacePlot.Plot();
            newPlot.DrawCircularPlot(ref pictureBoxCircularPlot, _dtPoints, _intHighlight, _dblThreshold);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            clsFileHandler fh = new clsFileHandler();
            string strFileName = fh.saveCircularErrorPlotFileDialog();
            if (strFileName != null)
            {
                pictureBoxCircularPlot.Image.Save(strFileName, ImageFormat.Bmp);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pictureBoxCircularPlot = new PictureBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.pictureBoxCircularPlot.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxCircularPlot.Size = new System.Drawing.Size(720, 660);
            this.btnSave.Text = "Save...";
            this.btnSave.Location = new System.Drawing.Point(576, 684);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(657, 684);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(744, 719);
            this.Controls.AddRange(new Control[] { this.pictureBoxCircularPlot, this.btnSave, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCircularPlot";
            this.Text = "Circular Error Plot";
            this.Load += new EventHandler(this.frmCircularPlot_Load);
            this.ResumeLayout(false);
        }

        private PictureBox pictureBoxCircularPlot;
        private Button btnSave;
        private Button btnClose;
    }
}
