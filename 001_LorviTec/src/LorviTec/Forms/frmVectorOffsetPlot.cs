using System;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Large vector offset plot: the offsets of the used points drawn as arrows (times the scaling
    /// factor) over the map snapshot of the caller; Save writes it to a BMP file.
    /// </summary>
    public class frmVectorOffsetPlot : Form
    {
        private DataTable _dtPoints;
        private int _intHighlight;
        private MapWinGIS.Extents _mapExtents;
        private int _intScalingFactor;
        private double _dblThreshold;
        private string _strMapScreenShot;

        public frmVectorOffsetPlot(DataTable globalTable, int intCurrentRow, MapWinGIS.Extents mapExtents, int intScalingFactor, double dblThreshold, string strMapScreenShot)
        {
            InitializeComponent();
            _dtPoints = globalTable;
            _intHighlight = intCurrentRow;
            _mapExtents = mapExtents;
            _intScalingFactor = intScalingFactor;
            _dblThreshold = dblThreshold;
            _strMapScreenShot = strMapScreenShot;
        }

        private void frmVectorOffsetPlot_Load(object sender, EventArgs e)
        {
            nameSpacePlot.Plot newPlot = new nameSpacePlot.Plot();
            newPlot.DrawVectorPlot(ref pictureBoxVectorPlot, _dtPoints, _intHighlight, _mapExtents, _intScalingFactor, _dblThreshold, _strMapScreenShot);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            clsFileHandler fh = new clsFileHandler();
            string strFileName = fh.saveVectorOffsetPlotFileDialog();
            if (strFileName != null)
            {
                pictureBoxVectorPlot.Image.Save(strFileName, ImageFormat.Bmp);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pictureBoxVectorPlot = new PictureBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.pictureBoxVectorPlot.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxVectorPlot.Size = new System.Drawing.Size(720, 660);
            this.btnSave.Text = "Save...";
            this.btnSave.Location = new System.Drawing.Point(576, 684);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(657, 684);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(744, 719);
            this.Controls.AddRange(new Control[] { this.pictureBoxVectorPlot, this.btnSave, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmVectorOffsetPlot";
            this.Text = "Vector Offset Plot";
            this.Load += new EventHandler(this.frmVectorOffsetPlot_Load);
            this.ResumeLayout(false);
        }

        private PictureBox pictureBoxVectorPlot;
        private Button btnSave;
        private Button btnClose;
    }
}
