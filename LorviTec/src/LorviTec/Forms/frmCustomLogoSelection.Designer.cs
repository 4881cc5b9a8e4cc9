using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorviTec.Forms;

public class frmCustomLogoSelection : Form
{
	public frmCustomLogoSelection()
	{
		this.InitializeComponent();
	}

	private void cbLogoInclude_CheckedChanged(object sender, EventArgs e)
	{
		if (this.cbLogoInclude.Checked && this.txtBoxCustomLogo.Text == "")
		{
			StaticReportOptions.customLogoPath = this.imgFileDialog();
			this.txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
		}
	}

	private void btnBrowseCustomLogo_Click(object sender, EventArgs e)
	{
		string text = this.imgFileDialog();
		if (text != null)
		{
			StaticReportOptions.customLogoPath = text;
			this.txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
		}
	}

	public string imgFileDialog()
	{
		MapWinGIS.Image image = new MapWinGIS.Image();
		string cdlgFilter = image.CdlgFilter;
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Title = "Open Image File";
		openFileDialog.Filter = "Image Files (JPEG,BMP)|*.jpg;*.jpeg;*.bmp|JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP Files(*.bmp)|*.bmp";
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			return openFileDialog.FileName;
		}
		return null;
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		if (this.cbLogoInclude.Checked && this.txtBoxCustomLogo.Text == string.Empty)
		{
			MessageBox.Show("Please choose an image for the custom logo.", "Custom Logo");
			this.blnEnd = false;
			return;
		}
		if (this.cbLogoInclude.Checked)
		{
			StaticReportOptions.blnIncludeCustomLogo = true;
			StaticReportOptions.customLogoPath = this.txtBoxCustomLogo.Text;
		}
		else
		{
			StaticReportOptions.blnIncludeCustomLogo = false;
		}
		if (this.cbChunkImages.Checked)
		{
			StaticReportOptions.blnCreateImageChips = true;
		}
		else
		{
			StaticReportOptions.blnCreateImageChips = false;
		}
		if (this.cbichipsDefaultFormat.Checked)
		{
			StaticReportOptions.blnICHIPSDefaultFormat = true;
			StaticReportOptions.blnICHIPSAltFormat = false;
		}
		else if (this.cbichipsAltFormat.Checked)
		{
			StaticReportOptions.blnICHIPSAltFormat = true;
			StaticReportOptions.blnICHIPSDefaultFormat = false;
		}
		if (this.cbTurnLabelsOff.Checked)
		{
			StaticReportOptions.blnTurnLabelsOff = true;
		}
		else
		{
			StaticReportOptions.blnTurnLabelsOff = false;
		}
		if (this.cbTurnAncillaryShapesOff.Checked)
		{
			StaticReportOptions.blnTurnAncillaryShapesOff = true;
		}
		else
		{
			StaticReportOptions.blnTurnAncillaryShapesOff = false;
		}
		this.blnEnd = true;
		base.Close();
	}

	private void frmCustomLogoSelection_Load(object sender, EventArgs e)
	{
		if (!string.IsNullOrEmpty(StaticReportOptions.customLogoPath))
		{
			this.txtBoxCustomLogo.Text = StaticReportOptions.customLogoPath;
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		this.blnEnd = false;
		base.Close();
	}

	private void cbChunkImages_CheckedChanged(object sender, EventArgs e)
	{
		if (this.cbChunkImages.Checked)
		{
			this.cbichipsDefaultFormat.Enabled = true;
			this.cbichipsAltFormat.Enabled = true;
		}
		else
		{
			this.cbichipsDefaultFormat.Enabled = false;
			this.cbichipsAltFormat.Enabled = false;
		}
	}

	private void cbichipsDefaultFormat_CheckedChanged(object sender, EventArgs e)
	{
		if (this.cbichipsDefaultFormat.Checked)
		{
			this.cbichipsAltFormat.Checked = false;
			return;
		}
		if (!this.cbichipsDefaultFormat.Checked && !this.cbichipsAltFormat.Checked)
		{
			this.cbichipsDefaultFormat.Checked = true;
		}
	}

	private void cbichipsAltFormat_CheckedChanged(object sender, EventArgs e)
	{
		if (this.cbichipsAltFormat.Checked)
		{
			this.cbichipsDefaultFormat.Checked = false;
			return;
		}
		if (!this.cbichipsAltFormat.Checked && !this.cbichipsDefaultFormat.Checked)
		{
			this.cbichipsAltFormat.Checked = true;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomLogoSelection));
		this.groupBox2 = new GroupBox();
		this.txtBoxCustomLogo = new TextBox();
		this.btnBrowseCustomLogo = new Button();
		this.label3 = new Label();
		this.cbLogoInclude = new CheckBox();
		this.btnCancel = new Button();
		this.btnSave = new Button();
		this.groupBox1 = new GroupBox();
		this.cbichipsAltFormat = new CheckBox();
		this.cbichipsDefaultFormat = new CheckBox();
		this.label1 = new Label();
		this.cbChunkImages = new CheckBox();
		this.cbTurnOffAllLabels = new GroupBox();
		this.cbTurnLabelsOff = new CheckBox();
		this.groupBox3 = new GroupBox();
		this.cbTurnAncillaryShapesOff = new CheckBox();
		this.groupBox2.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.cbTurnOffAllLabels.SuspendLayout();
		this.groupBox3.SuspendLayout();
		base.SuspendLayout();
		this.groupBox2.Controls.Add(this.txtBoxCustomLogo);
		this.groupBox2.Controls.Add(this.btnBrowseCustomLogo);
		this.groupBox2.Controls.Add(this.label3);
		this.groupBox2.Controls.Add(this.cbLogoInclude);
		this.groupBox2.Location = new System.Drawing.Point(12, 7);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(349, 108);
		this.groupBox2.TabIndex = 11;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Custom Logo";
		this.txtBoxCustomLogo.Location = new System.Drawing.Point(103, 70);
		this.txtBoxCustomLogo.Name = "txtBoxCustomLogo";
		this.txtBoxCustomLogo.Size = new System.Drawing.Size(212, 20);
		this.txtBoxCustomLogo.TabIndex = 3;
		this.btnBrowseCustomLogo.Location = new System.Drawing.Point(37, 65);
		this.btnBrowseCustomLogo.Name = "btnBrowseCustomLogo";
		this.btnBrowseCustomLogo.Size = new System.Drawing.Size(54, 29);
		this.btnBrowseCustomLogo.TabIndex = 2;
		this.btnBrowseCustomLogo.Text = "Browse";
		this.btnBrowseCustomLogo.UseVisualStyleBackColor = true;
		this.btnBrowseCustomLogo.Click += new EventHandler(this.btnBrowseCustomLogo_Click);
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(100, 16);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(229, 39);
		this.label3.TabIndex = 1;
		this.label3.Text = "If dimensions of custom image are greater than \r\n290 x 65 in either width or height, image will be\r\n resized";
		this.cbLogoInclude.AutoSize = true;
		this.cbLogoInclude.Location = new System.Drawing.Point(30, 19);
		this.cbLogoInclude.Name = "cbLogoInclude";
		this.cbLogoInclude.Size = new System.Drawing.Size(61, 17);
		this.cbLogoInclude.TabIndex = 0;
		this.cbLogoInclude.Text = "Include";
		this.cbLogoInclude.UseVisualStyleBackColor = true;
		this.cbLogoInclude.CheckedChanged += new EventHandler(this.cbLogoInclude_CheckedChanged);
		this.btnCancel.Location = new System.Drawing.Point(199, 233);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(74, 31);
		this.btnCancel.TabIndex = 13;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
		this.btnSave.Location = new System.Drawing.Point(279, 233);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new System.Drawing.Size(82, 31);
		this.btnSave.TabIndex = 12;
		this.btnSave.Text = "Save";
		this.btnSave.UseVisualStyleBackColor = true;
		this.btnSave.Click += new EventHandler(this.btnSave_Click);
		this.groupBox1.Controls.Add(this.cbichipsAltFormat);
		this.groupBox1.Controls.Add(this.cbichipsDefaultFormat);
		this.groupBox1.Controls.Add(this.label1);
		this.groupBox1.Controls.Add(this.cbChunkImages);
		this.groupBox1.Location = new System.Drawing.Point(12, 121);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(160, 106);
		this.groupBox1.TabIndex = 14;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Save Image Chips";
		this.cbichipsAltFormat.AutoSize = true;
		this.cbichipsAltFormat.Enabled = false;
		this.cbichipsAltFormat.Location = new System.Drawing.Point(30, 79);
		this.cbichipsAltFormat.Name = "cbichipsAltFormat";
		this.cbichipsAltFormat.Size = new System.Drawing.Size(49, 17);
		this.cbichipsAltFormat.TabIndex = 3;
		this.cbichipsAltFormat.Text = "<ID>";
		this.cbichipsAltFormat.UseVisualStyleBackColor = true;
		this.cbichipsAltFormat.CheckedChanged += new EventHandler(this.cbichipsAltFormat_CheckedChanged);
		this.cbichipsDefaultFormat.AutoSize = true;
		this.cbichipsDefaultFormat.Checked = true;
		this.cbichipsDefaultFormat.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbichipsDefaultFormat.Enabled = false;
		this.cbichipsDefaultFormat.Location = new System.Drawing.Point(30, 56);
		this.cbichipsDefaultFormat.Name = "cbichipsDefaultFormat";
		this.cbichipsDefaultFormat.Size = new System.Drawing.Size(112, 17);
		this.cbichipsDefaultFormat.TabIndex = 2;
		this.cbichipsDefaultFormat.Text = "<TileName>_<ID>";
		this.cbichipsDefaultFormat.UseVisualStyleBackColor = true;
		this.cbichipsDefaultFormat.CheckedChanged += new EventHandler(this.cbichipsDefaultFormat_CheckedChanged);
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(4, 40);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(42, 13);
		this.label1.TabIndex = 1;
		this.label1.Text = "Format:";
		this.cbChunkImages.AutoSize = true;
		this.cbChunkImages.Location = new System.Drawing.Point(7, 20);
		this.cbChunkImages.Name = "cbChunkImages";
		this.cbChunkImages.Size = new System.Drawing.Size(65, 17);
		this.cbChunkImages.TabIndex = 0;
		this.cbChunkImages.Text = "Enabled";
		this.cbChunkImages.UseVisualStyleBackColor = true;
		this.cbChunkImages.CheckedChanged += new EventHandler(this.cbChunkImages_CheckedChanged);
		this.cbTurnOffAllLabels.Controls.Add(this.cbTurnLabelsOff);
		this.cbTurnOffAllLabels.Location = new System.Drawing.Point(178, 121);
		this.cbTurnOffAllLabels.Name = "cbTurnOffAllLabels";
		this.cbTurnOffAllLabels.Size = new System.Drawing.Size(183, 47);
		this.cbTurnOffAllLabels.TabIndex = 15;
		this.cbTurnOffAllLabels.TabStop = false;
		this.cbTurnOffAllLabels.Text = "Control Point Labels";
		this.cbTurnLabelsOff.AutoSize = true;
		this.cbTurnLabelsOff.Location = new System.Drawing.Point(6, 20);
		this.cbTurnLabelsOff.Name = "cbTurnLabelsOff";
		this.cbTurnLabelsOff.Size = new System.Drawing.Size(113, 17);
		this.cbTurnLabelsOff.TabIndex = 5;
		this.cbTurnLabelsOff.Text = "Turn Off All Labels";
		this.cbTurnLabelsOff.UseVisualStyleBackColor = true;
		this.groupBox3.Controls.Add(this.cbTurnAncillaryShapesOff);
		this.groupBox3.Location = new System.Drawing.Point(178, 174);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(183, 53);
		this.groupBox3.TabIndex = 16;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Ancillary Shapes";
		this.cbTurnAncillaryShapesOff.AutoSize = true;
		this.cbTurnAncillaryShapesOff.Location = new System.Drawing.Point(6, 20);
		this.cbTurnAncillaryShapesOff.Name = "cbTurnAncillaryShapesOff";
		this.cbTurnAncillaryShapesOff.Size = new System.Drawing.Size(160, 17);
		this.cbTurnAncillaryShapesOff.TabIndex = 5;
		this.cbTurnAncillaryShapesOff.Text = "Turn Off All Ancillary Shapes";
		this.cbTurnAncillaryShapesOff.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.ClientSize = new System.Drawing.Size(367, 276);
		base.Controls.Add(this.groupBox3);
		base.Controls.Add(this.cbTurnOffAllLabels);
		base.Controls.Add(this.groupBox1);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.btnSave);
		base.Controls.Add(this.groupBox2);
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.Name = "frmCustomLogoSelection";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Review Report Customize";
		base.Load += new EventHandler(this.frmCustomLogoSelection_Load);
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.cbTurnOffAllLabels.ResumeLayout(false);
		this.cbTurnOffAllLabels.PerformLayout();
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		base.ResumeLayout(false);
	}

	public bool blnEnd = false;

	private IContainer components = null;

	private GroupBox groupBox2;

	private TextBox txtBoxCustomLogo;

	private Button btnBrowseCustomLogo;

	private Label label3;

	private CheckBox cbLogoInclude;

	private Button btnCancel;

	private Button btnSave;

	private GroupBox groupBox1;

	public CheckBox cbChunkImages;

	private CheckBox cbichipsAltFormat;

	public CheckBox cbichipsDefaultFormat;

	private Label label1;

	private GroupBox cbTurnOffAllLabels;

	public CheckBox cbTurnLabelsOff;

	private GroupBox groupBox3;

	public CheckBox cbTurnAncillaryShapesOff;
}
