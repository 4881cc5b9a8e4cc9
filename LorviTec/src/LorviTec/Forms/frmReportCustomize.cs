/*
 * Collects report settings into the shared static StaticReportOptions fields, which outlive this
 * form, so a new instance starts from the previous logo path and colours. Colour and logo pickers
 * write to those fields at once, while section, label, tiled-area and chip checkboxes are copied
 * only when Save passes its checks. Save asks for statistics when Summary is ticked and none were
 * chosen, requires at least one section, fills default colours, then asks for a report path
 * through clsFileHandler. The two chip-name format boxes are kept mutually exclusive by their
 * change handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace LorviTec.Forms
{
    public partial class frmReportCustomize : Form
    {
        /// <summary>
        /// Set true only in btnSave_Click when a report path came back; it stays false after Cancel
        /// or closing the window.
        /// </summary>
        public bool blnEnd = false;
        public frmReportCustomize()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With Summary ticked and no statistics yet chosen, this click only offers the statistics
        /// dialog and saves nothing, so the user must press Save again. blnSuccess becomes true
        /// once that dialog closes, whatever it returned, so the second click goes on to save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!frmReportCustomize_SelectStats.blnSuccess && cbSummary.Checked)
            {
                DialogResult result = MessageBox.Show("Please select desired statistics or use defaults.\nClick OK to select statistics or use defaults.\nClick Cancel to go back", "Select Statistics", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    frmReportCustomize_SelectStats ss = new frmReportCustomize_SelectStats();
                    ss.ShowDialog();
                    frmReportCustomize_SelectStats.blnSuccess = true;
                }
                else
                {
                    frmReportCustomize_SelectStats.blnSuccess = false;
                }
            }
            else
            {
                // cbOBPoints is not one of these, so ticking only Out Of Bound Points still gives
                // the "at least one section" message.
                if (cbSummary.Checked || cbAnalyzedPoints.Checked || cbAnalyzedImages.Checked || cbUnanalyzedPoints.Checked || cbUnanalyzedImages.Checked)
                {
                    StaticReportOptions.blnCreateImageChips = cbChunkImages.Checked;
                    // If neither format box is checked, both flags keep their earlier values; the
                    // change handlers normally keep one checked.
                    if (cbichipsDefaultFormat.Checked)
                    {
                        StaticReportOptions.blnICHIPSDefaultFormat = true;
                        StaticReportOptions.blnICHIPSAltFormat = false;
                    }
                    else if (cbichipsALTFormat.Checked)
                    {
                        StaticReportOptions.blnICHIPSAltFormat = true;
                        StaticReportOptions.blnICHIPSDefaultFormat = false;
                    }
                    
                    // An empty colour means no colour was picked this session, so defaults fill
                    // only that gap and keep colours chosen with the buttons; separators use a 2
                    // px pen, borders the pen's default width.
                    if (StaticReportOptions.clrText.IsEmpty)
                    {
                        StaticReportOptions.clrText = System.Drawing.Color.FromArgb(30, 90, 51);
                        StaticReportOptions.defaultPen_seperators = new System.Drawing.Pen(StaticReportOptions.clrText, 2);
                    }
                    if (StaticReportOptions.clrBorders.IsEmpty)
                    {
                        StaticReportOptions.clrBorders = System.Drawing.Color.Black;
                        StaticReportOptions.defaultPen_borders = new System.Drawing.Pen(StaticReportOptions.clrBorders);
                    }

                    StaticReportOptions.TiledAreaShowImages = m_chkTiledAreaImages.Checked;

                    StaticReportOptions.blnSummary = cbSummary.Checked;
                    StaticReportOptions.blnAnalyzedImages = cbAnalyzedImages.Checked;
                    StaticReportOptions.blnAnalyzedPoints = cbAnalyzedPoints.Checked;
                    StaticReportOptions.blnUnanalyzedImages = cbUnanalyzedImages.Checked;
                    StaticReportOptions.blnUnanalyzedPoints = cbUnanalyzedPoints.Checked;
                    StaticReportOptions.blnIncludeCustomLogo = cbLogoInclude.Checked;
                    if (cbLogoInclude.Checked)
                        StaticReportOptions.customLogoPath = txtBoxCustomLogo.Text;
                    StaticReportOptions.blnIncludeOBPoints = cbOBPoints.Checked;
                    StaticReportOptions.blnAssociatedImages = cbAssociateImages.Checked;
                    StaticReportOptions.blnIncludeImagePath = cbIncludeImagePath.Checked;
                    StaticReportOptions.blnTurnLabelsOff = cbTurnLabelsOff.Checked;

                    clsFileHandler fc = new clsFileHandler();

                    // The path and blnEnd are set before the logo check; blnEnd is cleared again
                    // when the form stays open for the logo message.
                    StaticReportOptions.saveReportPath = fc.saveReportFileDialog();

                    blnEnd = StaticReportOptions.saveReportPath != null;

                    if (cbLogoInclude.Checked && txtBoxCustomLogo.Text == string.Empty)
                    {
                        blnEnd = false;
                        MessageBox.Show("Please choose an image for the custom logo.", "Custom Logo");
                    }
                    else { this.Close(); }
                }
                else
                {
                    MessageBox.Show("Must include at least one section to create a report.", "Sections Included");
                }
            }
        }

        /// <summary>
        /// Takes effect at once in the static options, so Cancel does not undo a chosen text
        /// colour.
        /// </summary>
        private void btnChoicetxt_Click(object sender, EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();
            if (MyDialog.ShowDialog() == DialogResult.OK)
            {
                StaticReportOptions.clrText = MyDialog.Color;
                StaticReportOptions.defaultPen_seperators = new Pen(MyDialog.Color, 2);

                
            }
        }

        /// <summary>
        /// Border pen is 1 px, matching the default one created in Save.
        /// </summary>
        private void btnChoiceBorders_Click_1(object sender, EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();

            if (MyDialog.ShowDialog() == DialogResult.OK)
            {
                StaticReportOptions.clrBorders = MyDialog.Color;
                StaticReportOptions.defaultPen_borders = new Pen(StaticReportOptions.clrBorders, 1);
            }
        }

        /// <summary>
        /// Accepts any file type, unlike imgFileDialog, which limits the choice to JPEG and BMP.
        /// </summary>
        private void btnBrowseCustomLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                StaticReportOptions.customLogoPath = fd.FileName;
                txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
            }
        }

        private void frmReportCustomize_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancelling the picker returns null, which leaves the stored logo path and the text box
        /// unchanged.
        /// </summary>
        private void btnBrowseCustomLogo_Click_1(object sender, EventArgs e)
        {
            string strLogoPath = imgFileDialog();
            if (strLogoPath != null)
            {
                StaticReportOptions.customLogoPath = strLogoPath;
                txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
            }

        }

        /// <summary>
        /// Returns the chosen file's full path, or null when the dialog is cancelled.
        /// </summary>
        public string imgFileDialog()
        {
            MapWinGIS.Image localImage = new MapWinGIS.Image();

            string existingFilter = localImage.CdlgFilter;
            OpenFileDialog fd = new OpenFileDialog();
            fd.Title = "Open Image File";
            fd.Filter = "Image Files (JPEG,BMP)|*.jpg;*.jpeg;*.bmp|JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP Files(*.bmp)|*.bmp";
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string theImageFile = fd.FileName;
                return theImageFile;
            }
            else
                return null;
        }

        /// <summary>
        /// Shows a logo path kept from an earlier use of the dialog.
        /// </summary>
        private void frmReportCustomize_Load(object sender, EventArgs e)
        {
            if (stringext.isnotempty(StaticReportOptions.customLogoPath))
                txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
            // When the first entries of both PhotoPath and SketchPath are empty, associated images
            // are switched off and locked.
            if (stringext.isempty(staticCompleteDataTableWithPaths.PhotoPath[0]) && stringext.isempty(staticCompleteDataTableWithPaths.SketchPath[0]))
            {
                cbAssociateImages.Checked = false;
                cbAssociateImages.Enabled = false;
            }
        }

        /// <summary>
        /// Ticking Include with no path opens the picker at once; cancelling it leaves the box
        /// ticked with an empty path, which Save then reports.
        /// </summary>
        private void cbLogoInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLogoInclude.Checked && stringext.isempty(txtBoxCustomLogo.Text))
            {
                
                StaticReportOptions.customLogoPath = imgFileDialog();
                txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
            }
        }

        /// <summary>
        /// Enables the format boxes while chips are ticked and disables them when unticked.
        /// </summary>
        private void cbChunkImages_CheckedChanged(object sender, EventArgs e)
        {
            if (cbChunkImages.Checked)
            {
                cbichipsDefaultFormat.Enabled = true;
                cbichipsALTFormat.Enabled = true;
            }
            else
            {
                cbichipsDefaultFormat.Enabled = false;
                cbichipsALTFormat.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps exactly one format checked. Example: the user ticks &lt;ID&gt;, whose handler
        /// unticks this box; this handler then sees &lt;ID&gt; checked and does nothing. Unticking
        /// this box while &lt;ID&gt; is unticked ticks it again.
        /// </summary>
        private void cbichipsDefaultFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (cbichipsDefaultFormat.Checked)
            {
                cbichipsALTFormat.Checked = false;
            }
            else if (!cbichipsDefaultFormat.Checked && !cbichipsALTFormat.Checked)
            {
                cbichipsDefaultFormat.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the default-format handler. Unticking &lt;ID&gt; while the default box is
        /// unticked ticks &lt;ID&gt; again, so the pair never ends with both unchecked.
        /// </summary>
        private void cbichipsALTFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (cbichipsALTFormat.Checked)
            {
                cbichipsDefaultFormat.Checked = false;
            }
            else if (!cbichipsDefaultFormat.Checked && !cbichipsALTFormat.Checked)
            {
                cbichipsALTFormat.Checked = true;
            }
        }

        /// <summary>
        /// Opens the statistics dialog without changing blnSuccess, so Save may still ask for
        /// statistics after this.
        /// </summary>
        private void btnViewStatistics_Click(object sender, EventArgs e)
        {
            frmReportCustomize_SelectStats ss = new frmReportCustomize_SelectStats();
            ss.ShowDialog();
        }
    }
}
