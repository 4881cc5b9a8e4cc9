/*
 * The user picks or types an image path, and nothing is read until Generate is clicked. Generate
 * opens the image read-only through DataAbstraction and gathers its size, projection fields and
 * three GDAL metadata lists into one text. That text is shown in the read-only box and also saved
 * beside the image, and the status line names the file written.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using nameSpaceProjection;

namespace LorviTec.Forms
{
    /// <summary>
    /// Metadata Generator: reads an image's size, projection and GDAL metadata through
    /// DataAbstraction, shows them and writes them to "&lt;image name&gt;_metadata.txt" beside the image.
    /// </summary>
    public class frmMetaDataGenerator : Form
    {
        public frmMetaDataGenerator()
        {
            InitializeComponent();
        }

        private void btnBrowseImage_Click(object sender, EventArgs e)
        {
            clsFileHandler objClsFileHandler = new clsFileHandler();
            // A null result leaves the path box as it was, so a typed path is kept.
            string strImage = objClsFileHandler.imgFileDialog();
            if (strImage != null)
            {
                txtImage.Text = strImage;
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string strImage = txtImage.Text;
            // File.Exists is false for an empty or malformed path as well, so an empty box ends
            // here with the message and nothing is opened.
            if (!File.Exists(strImage))
            {
                MessageBox.Show("File:\t" + strImage + " doesn't exist.");
                return;
            }

            StringBuilder sbMetaData = new StringBuilder();
            using (DataAbstraction da = new DataAbstraction(strImage, OSGeo.GDAL.Access.GA_ReadOnly))
            {
                // Zero width and zero height together count as unreadable. Returning inside the
                // using block still disposes da, and no text is shown or written.
                if (da.Img_Width == 0 && da.Img_Height == 0)
                {
                    MessageBox.Show("The image " + strImage + " could not be read.");
                    return;
                }
                sbMetaData.AppendLine("Image: " + strImage);
                sbMetaData.AppendLine("Width: " + da.Img_Width);
                sbMetaData.AppendLine("Height: " + da.Img_Height);
                sbMetaData.AppendLine("Projected coordinate system: " + da.ProjCS);
                sbMetaData.AppendLine("Datum: " + da.Datum);
                sbMetaData.AppendLine("Spheroid: " + da.Spheroid);
                sbMetaData.AppendLine("Units: " + da.Units);
                sbMetaData.AppendLine("Projection (WKT): " + da.Wkt);
                // The three blocks always appear in the same order with their titles, so every
                // output file has the same headings.
                appendMetaDataBlock(sbMetaData, "Metadata", da.MetaData);
                appendMetaDataBlock(sbMetaData, "Image structure", da.Img_Structure);
                appendMetaDataBlock(sbMetaData, "Geolocation", da.GeoLocation);
            }

            txtMetaData.Text = sbMetaData.ToString();
            // For C:\data\tile.tif this gives C:\data\tile_metadata.txt. File.WriteAllText
            // replaces any file already there.
            string strMetaDataFile = Path.Combine(Path.GetDirectoryName(strImage), Path.GetFileNameWithoutExtension(strImage) + "_metadata.txt");
            File.WriteAllText(strMetaDataFile, txtMetaData.Text);
            lblStatus.Text = "Written: " + strMetaDataFile;
        }

        private void appendMetaDataBlock(StringBuilder sbMetaData, string strTitle, string[] strItems)
        {
            sbMetaData.AppendLine(strTitle + ":");
            // A null list still leaves its title line, with no entries under it.
            if (strItems != null)
            {
                foreach (string strItem in strItems)
                {
                    sbMetaData.AppendLine("  " + strItem);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.lblImage = new Label();
            this.txtImage = new TextBox();
            this.btnBrowseImage = new Button();
            this.btnGenerate = new Button();
            this.txtMetaData = new TextBox();
            this.panelBottom = new Panel();
            this.lblStatus = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.lblImage.Text = "Image";
            this.lblImage.AutoSize = true;
            this.lblImage.Location = new System.Drawing.Point(8, 12);
            this.txtImage.Location = new System.Drawing.Point(60, 9);
            this.txtImage.Size = new System.Drawing.Size(380, 20);
            this.txtImage.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.btnBrowseImage.Text = "Browse...";
            this.btnBrowseImage.Location = new System.Drawing.Point(446, 7);
            this.btnBrowseImage.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.btnBrowseImage.Click += new EventHandler(this.btnBrowseImage_Click);
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Location = new System.Drawing.Point(527, 7);
            this.btnGenerate.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.btnGenerate.Click += new EventHandler(this.btnGenerate_Click);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Size = new System.Drawing.Size(610, 38);
            this.panelTop.Controls.AddRange(new Control[] { this.lblImage, this.txtImage, this.btnBrowseImage, this.btnGenerate });

            this.txtMetaData.Multiline = true;
            this.txtMetaData.ReadOnly = true;
            this.txtMetaData.ScrollBars = ScrollBars.Both;
            this.txtMetaData.WordWrap = false;
            this.txtMetaData.Dock = DockStyle.Fill;

            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(8, 12);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(527, 7);
            this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Size = new System.Drawing.Size(610, 38);
            this.panelBottom.Controls.AddRange(new Control[] { this.lblStatus, this.btnClose });

            this.ClientSize = new System.Drawing.Size(610, 420);
            this.Controls.Add(this.txtMetaData);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Name = "frmMetaDataGenerator";
            this.Text = "Metadata Generator";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel panelTop;
        private Label lblImage;
        private TextBox txtImage;
        private Button btnBrowseImage;
        private Button btnGenerate;
        private TextBox txtMetaData;
        private Panel panelBottom;
        private Label lblStatus;
        private Button btnClose;
    }
}
