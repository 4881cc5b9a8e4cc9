/*
 * Collects an image folder, an image extension, an index field name and a shapefile path. From
 * these it builds one gdaltindex command line and runs it through GDALutil.Execute, then reports
 * the outcome in lblStatus. The browse buttons only fill the text boxes. btnCreate_Click reads the
 * boxes when it is clicked, so paths typed by hand are used as well.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    /// <summary>
    /// Tile index tool: writes a polygon shapefile with one footprint per image of a folder,
    /// through GDAL's gdaltindex run by GDALutil.Execute.
    /// </summary>
    public class frmGdalTIndex : Form
    {
        public frmGdalTIndex()
        {
            InitializeComponent();
        }

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            clsFileHandler objClsFileHandler = new clsFileHandler();
            string strFolder = objClsFileHandler.imgFolderDialog();
            // A null result from the folder dialog leaves whatever path is already in the box.
            if (strFolder != null)
            {
                txtImageFolder.Text = strFolder;
            }
        }

        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Save Tile Index Shapefile";
                saveFileDialog.Filter = "Shapefile (*.shp)|*.shp";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtOutputShapefile.Text = saveFileDialog.FileName;
                }
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string strFolder = txtImageFolder.Text;
            string strShapefile = txtOutputShapefile.Text;
            // The checks run in order, and each one stops at its first failure with a message,
            // before any file is listed or any process is started.
            if (!Directory.Exists(strFolder))
            {
                MessageBox.Show("Please select an existing image folder.");
                return;
            }
            if (strShapefile == "")
            {
                MessageBox.Show("Please select the index shapefile to create.");
                return;
            }

            // The pattern is built from the combo text, so "tif" gives "*.tif". GetFiles searches
            // only the top folder, not its subfolders.
            string[] strImages = Directory.GetFiles(strFolder, "*." + cbImageType.Text);
            if (strImages.Length == 0)
            {
                MessageBox.Show("No *." + cbImageType.Text + " image in " + strFolder);
                return;
            }
            // Sorting fixes the order in which the image paths appear on the command line.
            Array.Sort(strImages);

            // Example: field "location", output D:\out\idx.shp and two images give -tileindex
            // "location" "D:\out\idx.shp" "D:\img\a.tif" "D:\img\b.tif". Each value is quoted, so
            // paths with spaces stay single arguments.
            string strArguments = "-tileindex \"" + txtFieldName.Text + "\" \"" + strShapefile + "\"";
            foreach (string strImage in strImages)
            {
                strArguments += " \"" + strImage + "\"";
            }

            // Only an exit code of 0 counts as success; any other code is shown as it is in the
            // status label.
            int intResult = GDALutil.Execute("gdaltindex.exe", strArguments);
            if (intResult == 0)
            {
                lblStatus.Text = strImages.Length + " image(s) indexed in " + strShapefile;
            }
            else
            {
                lblStatus.Text = "gdaltindex failed (" + intResult + ")";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A three-column grid: the labels and browse buttons size to their content, and the middle
        /// column takes the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.txtImageFolder = new TextBox();
            this.btnBrowseFolder = new Button();
            this.cbImageType = new ComboBox();
            this.txtFieldName = new TextBox();
            this.txtOutputShapefile = new TextBox();
            this.btnBrowseOutput = new Button();
            this.flowButtons = new FlowLayoutPanel();
            this.btnCreate = new Button();
            this.btnClose = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();

            this.table.Dock = DockStyle.Fill;
            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.table.Controls.Add(new Label { Text = "Image folder", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            this.table.Controls.Add(this.txtImageFolder, 1, 0);
            this.table.Controls.Add(this.btnBrowseFolder, 2, 0);
            this.table.Controls.Add(new Label { Text = "Image type", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            this.table.Controls.Add(this.cbImageType, 1, 1);
            this.table.Controls.Add(new Label { Text = "Index field name", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            this.table.Controls.Add(this.txtFieldName, 1, 2);
            this.table.Controls.Add(new Label { Text = "Index shapefile", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            this.table.Controls.Add(this.txtOutputShapefile, 1, 3);
            this.table.Controls.Add(this.btnBrowseOutput, 2, 3);
            this.table.Controls.Add(this.lblStatus, 1, 4);
            this.txtImageFolder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtOutputShapefile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.AutoSize = true;
            this.btnBrowseFolder.Text = "Browse...";
            this.btnBrowseFolder.Click += new EventHandler(this.btnBrowseFolder_Click);
            this.btnBrowseOutput.Text = "Browse...";
            this.btnBrowseOutput.Click += new EventHandler(this.btnBrowseOutput_Click);
            this.cbImageType.Items.AddRange(new object[] { "tif", "tiff", "jpg", "img", "png", "ecw", "sid" });
            this.cbImageType.Text = "tif";
            this.txtFieldName.Text = "location";

            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.flowButtons.Dock = DockStyle.Bottom;
            this.flowButtons.AutoSize = true;
            this.flowButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowButtons.Controls.AddRange(new Control[] { this.btnClose, this.btnCreate });

            this.ClientSize = new System.Drawing.Size(560, 190);
            this.Controls.Add(this.table);
            this.Controls.Add(this.flowButtons);
            this.Name = "frmGdalTIndex";
            this.Text = "Raster Tile Index (gdaltindex)";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TableLayoutPanel table;
        private TextBox txtImageFolder;
        private Button btnBrowseFolder;
        private ComboBox cbImageType;
        private TextBox txtFieldName;
        private TextBox txtOutputShapefile;
        private Button btnBrowseOutput;
        private FlowLayoutPanel flowButtons;
        private Button btnCreate;
        private Button btnClose;
        private Label lblStatus;
    }
}
