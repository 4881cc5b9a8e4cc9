namespace LorviTec.Forms
{
    partial class frmReportCustomize
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportCustomize));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cbAssociateImages = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtBoxCustomLogo = new System.Windows.Forms.TextBox();
            this.btnBrowseCustomLogo = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbLogoInclude = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbIncludeImagePath = new System.Windows.Forms.CheckBox();
            this.cbOBPoints = new System.Windows.Forms.CheckBox();
            this.cbUnanalyzedImages = new System.Windows.Forms.CheckBox();
            this.cbUnanalyzedPoints = new System.Windows.Forms.CheckBox();
            this.cbAnalyzedImages = new System.Windows.Forms.CheckBox();
            this.cbAnalyzedPoints = new System.Windows.Forms.CheckBox();
            this.cbSummary = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbichipsALTFormat = new System.Windows.Forms.CheckBox();
            this.cbichipsDefaultFormat = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbChunkImages = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbTurnLabelsOff = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.btnViewStatistics = new System.Windows.Forms.Button();
            this.m_chkTiledAreaImages = new System.Windows.Forms.CheckBox();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(371, 275);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(82, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(455, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cbAssociateImages);
            this.groupBox5.Location = new System.Drawing.Point(188, 126);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(170, 79);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Photo Book Images";
            // 
            // cbAssociateImages
            // 
            this.cbAssociateImages.AutoSize = true;
            this.cbAssociateImages.Checked = true;
            this.cbAssociateImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAssociateImages.Location = new System.Drawing.Point(7, 19);
            this.cbAssociateImages.Name = "cbAssociateImages";
            this.cbAssociateImages.Size = new System.Drawing.Size(65, 17);
            this.cbAssociateImages.TabIndex = 3;
            this.cbAssociateImages.Text = "Enabled";
            this.cbAssociateImages.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBoxCustomLogo);
            this.groupBox2.Controls.Add(this.btnBrowseCustomLogo);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cbLogoInclude);
            this.groupBox2.Location = new System.Drawing.Point(188, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(349, 108);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Custom Logo";
            // 
            // txtBoxCustomLogo
            // 
            this.txtBoxCustomLogo.Location = new System.Drawing.Point(6, 71);
            this.txtBoxCustomLogo.Name = "txtBoxCustomLogo";
            this.txtBoxCustomLogo.Size = new System.Drawing.Size(266, 20);
            this.txtBoxCustomLogo.TabIndex = 3;
            // 
            // btnBrowseCustomLogo
            // 
            this.btnBrowseCustomLogo.Location = new System.Drawing.Point(278, 69);
            this.btnBrowseCustomLogo.Name = "btnBrowseCustomLogo";
            this.btnBrowseCustomLogo.Size = new System.Drawing.Size(65, 23);
            this.btnBrowseCustomLogo.TabIndex = 2;
            this.btnBrowseCustomLogo.Text = "Browse";
            this.btnBrowseCustomLogo.UseVisualStyleBackColor = true;
            this.btnBrowseCustomLogo.Click += new System.EventHandler(this.btnBrowseCustomLogo_Click_1);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(336, 29);
            this.label3.TabIndex = 1;
            this.label3.Text = "If dimensions of custom image are greater than 290 x 65 in either width or height, image will be resized";
            // 
            // cbLogoInclude
            // 
            this.cbLogoInclude.AutoSize = true;
            this.cbLogoInclude.Location = new System.Drawing.Point(7, 19);
            this.cbLogoInclude.Name = "cbLogoInclude";
            this.cbLogoInclude.Size = new System.Drawing.Size(61, 17);
            this.cbLogoInclude.TabIndex = 0;
            this.cbLogoInclude.Text = "Include";
            this.cbLogoInclude.UseVisualStyleBackColor = true;
            this.cbLogoInclude.CheckedChanged += new System.EventHandler(this.cbLogoInclude_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbIncludeImagePath);
            this.groupBox1.Controls.Add(this.cbOBPoints);
            this.groupBox1.Controls.Add(this.cbUnanalyzedImages);
            this.groupBox1.Controls.Add(this.cbUnanalyzedPoints);
            this.groupBox1.Controls.Add(this.cbAnalyzedImages);
            this.groupBox1.Controls.Add(this.cbAnalyzedPoints);
            this.groupBox1.Controls.Add(this.cbSummary);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 193);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Include";
            // 
            // cbIncludeImagePath
            // 
            this.cbIncludeImagePath.AutoSize = true;
            this.cbIncludeImagePath.Checked = true;
            this.cbIncludeImagePath.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeImagePath.Location = new System.Drawing.Point(22, 38);
            this.cbIncludeImagePath.Name = "cbIncludeImagePath";
            this.cbIncludeImagePath.Size = new System.Drawing.Size(132, 30);
            this.cbIncludeImagePath.TabIndex = 6;
            this.cbIncludeImagePath.Text = "Include Image path In \r\nThe Summary Page";
            this.cbIncludeImagePath.UseVisualStyleBackColor = true;
            // 
            // cbOBPoints
            // 
            this.cbOBPoints.AutoSize = true;
            this.cbOBPoints.Location = new System.Drawing.Point(6, 167);
            this.cbOBPoints.Name = "cbOBPoints";
            this.cbOBPoints.Size = new System.Drawing.Size(123, 17);
            this.cbOBPoints.TabIndex = 5;
            this.cbOBPoints.Text = "Out Of Bound Points";
            this.cbOBPoints.UseVisualStyleBackColor = true;
            // 
            // cbUnanalyzedImages
            // 
            this.cbUnanalyzedImages.AutoSize = true;
            this.cbUnanalyzedImages.Checked = true;
            this.cbUnanalyzedImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUnanalyzedImages.Location = new System.Drawing.Point(6, 141);
            this.cbUnanalyzedImages.Name = "cbUnanalyzedImages";
            this.cbUnanalyzedImages.Size = new System.Drawing.Size(119, 17);
            this.cbUnanalyzedImages.TabIndex = 4;
            this.cbUnanalyzedImages.Text = "Unanalyzed Images";
            this.cbUnanalyzedImages.UseVisualStyleBackColor = true;
            // 
            // cbUnanalyzedPoints
            // 
            this.cbUnanalyzedPoints.AutoSize = true;
            this.cbUnanalyzedPoints.Checked = true;
            this.cbUnanalyzedPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUnanalyzedPoints.Location = new System.Drawing.Point(7, 117);
            this.cbUnanalyzedPoints.Name = "cbUnanalyzedPoints";
            this.cbUnanalyzedPoints.Size = new System.Drawing.Size(114, 17);
            this.cbUnanalyzedPoints.TabIndex = 3;
            this.cbUnanalyzedPoints.Text = "Unanalyzed Points";
            this.cbUnanalyzedPoints.UseVisualStyleBackColor = true;
            // 
            // cbAnalyzedImages
            // 
            this.cbAnalyzedImages.AutoSize = true;
            this.cbAnalyzedImages.Checked = true;
            this.cbAnalyzedImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnalyzedImages.Location = new System.Drawing.Point(7, 93);
            this.cbAnalyzedImages.Name = "cbAnalyzedImages";
            this.cbAnalyzedImages.Size = new System.Drawing.Size(106, 17);
            this.cbAnalyzedImages.TabIndex = 2;
            this.cbAnalyzedImages.Text = "Analyzed Images";
            this.cbAnalyzedImages.UseVisualStyleBackColor = true;
            // 
            // cbAnalyzedPoints
            // 
            this.cbAnalyzedPoints.AutoSize = true;
            this.cbAnalyzedPoints.Checked = true;
            this.cbAnalyzedPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnalyzedPoints.Location = new System.Drawing.Point(6, 69);
            this.cbAnalyzedPoints.Name = "cbAnalyzedPoints";
            this.cbAnalyzedPoints.Size = new System.Drawing.Size(101, 17);
            this.cbAnalyzedPoints.TabIndex = 1;
            this.cbAnalyzedPoints.Text = "Analyzed Points";
            this.cbAnalyzedPoints.UseVisualStyleBackColor = true;
            // 
            // cbSummary
            // 
            this.cbSummary.AutoSize = true;
            this.cbSummary.Checked = true;
            this.cbSummary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSummary.Location = new System.Drawing.Point(6, 19);
            this.cbSummary.Name = "cbSummary";
            this.cbSummary.Size = new System.Drawing.Size(69, 17);
            this.cbSummary.TabIndex = 0;
            this.cbSummary.Text = "Summary";
            this.cbSummary.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbichipsALTFormat);
            this.groupBox3.Controls.Add(this.cbichipsDefaultFormat);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbChunkImages);
            this.groupBox3.Location = new System.Drawing.Point(364, 127);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(173, 141);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Save Image Chips";
            // 
            // cbichipsALTFormat
            // 
            this.cbichipsALTFormat.AutoSize = true;
            this.cbichipsALTFormat.Enabled = false;
            this.cbichipsALTFormat.Location = new System.Drawing.Point(7, 85);
            this.cbichipsALTFormat.Name = "cbichipsALTFormat";
            this.cbichipsALTFormat.Size = new System.Drawing.Size(49, 17);
            this.cbichipsALTFormat.TabIndex = 3;
            this.cbichipsALTFormat.Text = "<ID>";
            this.cbichipsALTFormat.UseVisualStyleBackColor = true;
            this.cbichipsALTFormat.CheckedChanged += new System.EventHandler(this.cbichipsALTFormat_CheckedChanged);
            // 
            // cbichipsDefaultFormat
            // 
            this.cbichipsDefaultFormat.AutoSize = true;
            this.cbichipsDefaultFormat.Checked = true;
            this.cbichipsDefaultFormat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbichipsDefaultFormat.Enabled = false;
            this.cbichipsDefaultFormat.Location = new System.Drawing.Point(7, 61);
            this.cbichipsDefaultFormat.Name = "cbichipsDefaultFormat";
            this.cbichipsDefaultFormat.Size = new System.Drawing.Size(112, 17);
            this.cbichipsDefaultFormat.TabIndex = 2;
            this.cbichipsDefaultFormat.Text = "<TileName>_<ID>";
            this.cbichipsDefaultFormat.UseVisualStyleBackColor = true;
            this.cbichipsDefaultFormat.CheckedChanged += new System.EventHandler(this.cbichipsDefaultFormat_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Format:";
            // 
            // cbChunkImages
            // 
            this.cbChunkImages.AutoSize = true;
            this.cbChunkImages.Location = new System.Drawing.Point(7, 20);
            this.cbChunkImages.Name = "cbChunkImages";
            this.cbChunkImages.Size = new System.Drawing.Size(65, 17);
            this.cbChunkImages.TabIndex = 0;
            this.cbChunkImages.Text = "Enabled";
            this.cbChunkImages.UseVisualStyleBackColor = true;
            this.cbChunkImages.CheckedChanged += new System.EventHandler(this.cbChunkImages_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbTurnLabelsOff);
            this.groupBox4.Location = new System.Drawing.Point(188, 211);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(170, 57);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Control Point Labels";
            // 
            // cbTurnLabelsOff
            // 
            this.cbTurnLabelsOff.AutoSize = true;
            this.cbTurnLabelsOff.Location = new System.Drawing.Point(7, 23);
            this.cbTurnLabelsOff.Name = "cbTurnLabelsOff";
            this.cbTurnLabelsOff.Size = new System.Drawing.Size(113, 17);
            this.cbTurnLabelsOff.TabIndex = 4;
            this.cbTurnLabelsOff.Text = "Turn Off All Labels";
            this.cbTurnLabelsOff.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnViewStatistics);
            this.groupBox6.Location = new System.Drawing.Point(12, 211);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(170, 57);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Select Statistics";
            // 
            // btnViewStatistics
            // 
            this.btnViewStatistics.Location = new System.Drawing.Point(32, 23);
            this.btnViewStatistics.Name = "btnViewStatistics";
            this.btnViewStatistics.Size = new System.Drawing.Size(81, 23);
            this.btnViewStatistics.TabIndex = 0;
            this.btnViewStatistics.Text = "View";
            this.btnViewStatistics.UseVisualStyleBackColor = true;
            this.btnViewStatistics.Click += new System.EventHandler(this.btnViewStatistics_Click);
            // 
            // m_chkTiledAreaImages
            // 
            this.m_chkTiledAreaImages.AutoSize = true;
            this.m_chkTiledAreaImages.Location = new System.Drawing.Point(12, 279);
            this.m_chkTiledAreaImages.Name = "m_chkTiledAreaImages";
            this.m_chkTiledAreaImages.Size = new System.Drawing.Size(218, 17);
            this.m_chkTiledAreaImages.TabIndex = 18;
            this.m_chkTiledAreaImages.Text = "Show already-loaded images in tiled area";
            this.m_chkTiledAreaImages.UseVisualStyleBackColor = true;
            // 
            // frmReportCustomize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(551, 308);
            this.Controls.Add(this.m_chkTiledAreaImages);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmReportCustomize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Customization";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReportCustomize_FormClosing);
            this.Load += new System.EventHandler(this.frmReportCustomize_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox cbAssociateImages;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtBoxCustomLogo;
        private System.Windows.Forms.Button btnBrowseCustomLogo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbLogoInclude;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbUnanalyzedImages;
        private System.Windows.Forms.CheckBox cbUnanalyzedPoints;
        private System.Windows.Forms.CheckBox cbAnalyzedImages;
        private System.Windows.Forms.CheckBox cbAnalyzedPoints;
        private System.Windows.Forms.CheckBox cbSummary;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.CheckBox cbChunkImages;
        private System.Windows.Forms.CheckBox cbOBPoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbichipsALTFormat;
        public System.Windows.Forms.CheckBox cbichipsDefaultFormat;
        private System.Windows.Forms.CheckBox cbIncludeImagePath;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.CheckBox cbTurnLabelsOff;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button btnViewStatistics;
        private System.Windows.Forms.CheckBox m_chkTiledAreaImages;
    }
}
