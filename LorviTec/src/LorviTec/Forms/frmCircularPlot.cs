using System;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// The window of a large plot (frmCircularPlot, frmVectorOffsetPlot): the plot box the form draws
    /// on when it loads, Save (writes the plot to the BMP file the given save dialog names) and Close.
    /// </summary>
    public class frmLargePlot : Form
    {
        private Func<string> _saveFileDialog;

        protected frmLargePlot(string strName, string strText, Func<string> saveFileDialog)
        {
            InitializeComponent();
            Name = strName;
            Text = strText;
            _saveFileDialog = saveFileDialog;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string strFileName = _saveFileDialog();
            if (strFileName != null)
            {
                pictureBoxPlot.Image.Save(strFileName, ImageFormat.Bmp);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pictureBoxPlot = new PictureBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.pictureBoxPlot.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxPlot.Size = new System.Drawing.Size(720, 660);
            this.btnSave.Text = "Save...";
            this.btnSave.Location = new System.Drawing.Point(576, 684);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(657, 684);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(744, 719);
            this.Controls.AddRange(new Control[] { this.pictureBoxPlot, this.btnSave, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        protected PictureBox pictureBoxPlot;
        private Button btnSave;
        private Button btnClose;
    }

    /// <summary>
    /// Large circular error plot of the used points (three times the size of the plot in the main
    /// window), with the highlighted row and threshold of the caller; Save writes it to a BMP file.
    /// </summary>
    public class frmCircularPlot : frmLargePlot
    {
        private DataTable _dtPoints;
        private int _intHighlight;
        private double _dblThreshold;

        public frmCircularPlot(DataTable globalTable, int intCurrentRow, double dblThreshold)
            : base("frmCircularPlot", "Circular Error Plot", new clsFileHandler().saveCircularErrorPlotFileDialog)
        {
            _dtPoints = globalTable;
            _intHighlight = intCurrentRow;
            _dblThreshold = dblThreshold;
            this.Load += new EventHandler(this.frmCircularPlot_Load);
        }

        private void frmCircularPlot_Load(object sender, EventArgs e)
        {
            nameSpacePlot.Plot newPlot = new nameSpacePlot.Plot();
            newPlot.DrawCircularPlot(ref pictureBoxPlot, _dtPoints, _intHighlight, _dblThreshold);
        }
    }
}
