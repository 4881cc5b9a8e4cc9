namespace LorviTec.Forms
{
    partial class frmLoadIndexShape
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadIndexShape));
            this.txtBoxStrIndexShape = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder0 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.m_cmbFields = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.btnGetImageFolderPath = new System.Windows.Forms.Button();
            this.btnGetStrIndexShape = new System.Windows.Forms.Button();
            this.btnViewTable = new System.Windows.Forms.Button();
            this.btnGetImageFolderPath1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder1 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath2 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder2 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath3 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnGetImageFolderPath4 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder4 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath9 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder9 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath8 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder8 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath7 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder7 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath6 = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder6 = new System.Windows.Forms.TextBox();
            this.btnGetImageFolderPath5 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBoxImageFolder5 = new System.Windows.Forms.TextBox();
            this.btnGetStrBoundaryFile = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBoxStrBoundaryFile = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBoxStrIndexShape
            // 
            this.txtBoxStrIndexShape.Location = new System.Drawing.Point(150, 20);
            this.txtBoxStrIndexShape.Name = "txtBoxStrIndexShape";
            this.txtBoxStrIndexShape.Size = new System.Drawing.Size(205, 20);
            this.txtBoxStrIndexShape.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Index File Name *";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Image Folder Path 1 *";
            // 
            // txtBoxImageFolder0
            // 
            this.txtBoxImageFolder0.Location = new System.Drawing.Point(129, 3);
            this.txtBoxImageFolder0.Name = "txtBoxImageFolder0";
            this.txtBoxImageFolder0.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder0.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(367, 267);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_cmbFields
            // 
            this.m_cmbFields.FormattingEnabled = true;
            this.m_cmbFields.Location = new System.Drawing.Point(150, 74);
            this.m_cmbFields.Name = "m_cmbFields";
            this.m_cmbFields.Size = new System.Drawing.Size(163, 21);
            this.m_cmbFields.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Select Field Name *";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(74, 240);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Image Type *";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(150, 237);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(163, 21);
            this.comboBox2.TabIndex = 12;
            // 
            // btnGetImageFolderPath
            // 
            this.btnGetImageFolderPath.Location = new System.Drawing.Point(339, 2);
            this.btnGetImageFolderPath.Name = "btnGetImageFolderPath";
            this.btnGetImageFolderPath.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath.TabIndex = 2;
            this.btnGetImageFolderPath.Text = "...";
            this.btnGetImageFolderPath.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath.Click += new System.EventHandler(this.btnGetImageFolderPath_Click);
            // 
            // btnGetStrIndexShape
            // 
            this.btnGetStrIndexShape.Location = new System.Drawing.Point(360, 18);
            this.btnGetStrIndexShape.Name = "btnGetStrIndexShape";
            this.btnGetStrIndexShape.Size = new System.Drawing.Size(34, 23);
            this.btnGetStrIndexShape.TabIndex = 2;
            this.btnGetStrIndexShape.Text = "...";
            this.btnGetStrIndexShape.UseVisualStyleBackColor = true;
            this.btnGetStrIndexShape.Click += new System.EventHandler(this.btnGetStrIndexShape_Click);
            // 
            // btnViewTable
            // 
            this.btnViewTable.Location = new System.Drawing.Point(319, 72);
            this.btnViewTable.Name = "btnViewTable";
            this.btnViewTable.Size = new System.Drawing.Size(75, 23);
            this.btnViewTable.TabIndex = 8;
            this.btnViewTable.Text = "ViewTable";
            this.btnViewTable.UseVisualStyleBackColor = true;
            this.btnViewTable.Click += new System.EventHandler(this.btnViewTable_Click);
            // 
            // btnGetImageFolderPath1
            // 
            this.btnGetImageFolderPath1.Location = new System.Drawing.Point(339, 28);
            this.btnGetImageFolderPath1.Name = "btnGetImageFolderPath1";
            this.btnGetImageFolderPath1.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath1.TabIndex = 5;
            this.btnGetImageFolderPath1.Text = "...";
            this.btnGetImageFolderPath1.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath1.Click += new System.EventHandler(this.btnGetImageFolderPath1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Image Folder Path 2";
            // 
            // txtBoxImageFolder1
            // 
            this.txtBoxImageFolder1.Location = new System.Drawing.Point(129, 29);
            this.txtBoxImageFolder1.Name = "txtBoxImageFolder1";
            this.txtBoxImageFolder1.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder1.TabIndex = 4;
            // 
            // btnGetImageFolderPath2
            // 
            this.btnGetImageFolderPath2.Location = new System.Drawing.Point(339, 54);
            this.btnGetImageFolderPath2.Name = "btnGetImageFolderPath2";
            this.btnGetImageFolderPath2.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath2.TabIndex = 8;
            this.btnGetImageFolderPath2.Text = "...";
            this.btnGetImageFolderPath2.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath2.Click += new System.EventHandler(this.btnGetImageFolderPath2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Image Folder Path 3";
            // 
            // txtBoxImageFolder2
            // 
            this.txtBoxImageFolder2.Location = new System.Drawing.Point(129, 55);
            this.txtBoxImageFolder2.Name = "txtBoxImageFolder2";
            this.txtBoxImageFolder2.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder2.TabIndex = 7;
            // 
            // btnGetImageFolderPath3
            // 
            this.btnGetImageFolderPath3.Location = new System.Drawing.Point(339, 80);
            this.btnGetImageFolderPath3.Name = "btnGetImageFolderPath3";
            this.btnGetImageFolderPath3.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath3.TabIndex = 11;
            this.btnGetImageFolderPath3.Text = "...";
            this.btnGetImageFolderPath3.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath3.Click += new System.EventHandler(this.btnGetImageFolderPath3_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Image Folder Path 4";
            // 
            // txtBoxImageFolder3
            // 
            this.txtBoxImageFolder3.Location = new System.Drawing.Point(129, 81);
            this.txtBoxImageFolder3.Name = "txtBoxImageFolder3";
            this.txtBoxImageFolder3.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder3.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 277);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Note: * Required";
            // 
            // btnGetImageFolderPath4
            // 
            this.btnGetImageFolderPath4.Location = new System.Drawing.Point(339, 107);
            this.btnGetImageFolderPath4.Name = "btnGetImageFolderPath4";
            this.btnGetImageFolderPath4.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath4.TabIndex = 14;
            this.btnGetImageFolderPath4.Text = "...";
            this.btnGetImageFolderPath4.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath4.Click += new System.EventHandler(this.btnGetImageFolderPath4_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(102, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Image Folder Path 5";
            // 
            // txtBoxImageFolder4
            // 
            this.txtBoxImageFolder4.Location = new System.Drawing.Point(129, 108);
            this.txtBoxImageFolder4.Name = "txtBoxImageFolder4";
            this.txtBoxImageFolder4.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder4.TabIndex = 13;
            // 
            // btnGetImageFolderPath9
            // 
            this.btnGetImageFolderPath9.Location = new System.Drawing.Point(339, 238);
            this.btnGetImageFolderPath9.Name = "btnGetImageFolderPath9";
            this.btnGetImageFolderPath9.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath9.TabIndex = 29;
            this.btnGetImageFolderPath9.Text = "...";
            this.btnGetImageFolderPath9.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath9.Click += new System.EventHandler(this.btnGetImageFolderPath9_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 243);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(108, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Image Folder Path 10";
            // 
            // txtBoxImageFolder9
            // 
            this.txtBoxImageFolder9.Location = new System.Drawing.Point(129, 239);
            this.txtBoxImageFolder9.Name = "txtBoxImageFolder9";
            this.txtBoxImageFolder9.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder9.TabIndex = 28;
            // 
            // btnGetImageFolderPath8
            // 
            this.btnGetImageFolderPath8.Location = new System.Drawing.Point(339, 211);
            this.btnGetImageFolderPath8.Name = "btnGetImageFolderPath8";
            this.btnGetImageFolderPath8.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath8.TabIndex = 26;
            this.btnGetImageFolderPath8.Text = "...";
            this.btnGetImageFolderPath8.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath8.Click += new System.EventHandler(this.btnGetImageFolderPath8_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 216);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Image Folder Path 9";
            // 
            // txtBoxImageFolder8
            // 
            this.txtBoxImageFolder8.Location = new System.Drawing.Point(129, 212);
            this.txtBoxImageFolder8.Name = "txtBoxImageFolder8";
            this.txtBoxImageFolder8.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder8.TabIndex = 25;
            // 
            // btnGetImageFolderPath7
            // 
            this.btnGetImageFolderPath7.Location = new System.Drawing.Point(339, 185);
            this.btnGetImageFolderPath7.Name = "btnGetImageFolderPath7";
            this.btnGetImageFolderPath7.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath7.TabIndex = 23;
            this.btnGetImageFolderPath7.Text = "...";
            this.btnGetImageFolderPath7.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath7.Click += new System.EventHandler(this.btnGetImageFolderPath7_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 190);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(102, 13);
            this.label12.TabIndex = 21;
            this.label12.Text = "Image Folder Path 8";
            // 
            // txtBoxImageFolder7
            // 
            this.txtBoxImageFolder7.Location = new System.Drawing.Point(129, 186);
            this.txtBoxImageFolder7.Name = "txtBoxImageFolder7";
            this.txtBoxImageFolder7.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder7.TabIndex = 22;
            // 
            // btnGetImageFolderPath6
            // 
            this.btnGetImageFolderPath6.Location = new System.Drawing.Point(339, 159);
            this.btnGetImageFolderPath6.Name = "btnGetImageFolderPath6";
            this.btnGetImageFolderPath6.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath6.TabIndex = 20;
            this.btnGetImageFolderPath6.Text = "...";
            this.btnGetImageFolderPath6.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath6.Click += new System.EventHandler(this.btnGetImageFolderPath6_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 164);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(102, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Image Folder Path 7";
            // 
            // txtBoxImageFolder6
            // 
            this.txtBoxImageFolder6.Location = new System.Drawing.Point(129, 160);
            this.txtBoxImageFolder6.Name = "txtBoxImageFolder6";
            this.txtBoxImageFolder6.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder6.TabIndex = 19;
            // 
            // btnGetImageFolderPath5
            // 
            this.btnGetImageFolderPath5.Location = new System.Drawing.Point(339, 133);
            this.btnGetImageFolderPath5.Name = "btnGetImageFolderPath5";
            this.btnGetImageFolderPath5.Size = new System.Drawing.Size(34, 23);
            this.btnGetImageFolderPath5.TabIndex = 17;
            this.btnGetImageFolderPath5.Text = "...";
            this.btnGetImageFolderPath5.UseVisualStyleBackColor = true;
            this.btnGetImageFolderPath5.Click += new System.EventHandler(this.btnGetImageFolderPath5_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 138);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(102, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Image Folder Path 6";
            // 
            // txtBoxImageFolder5
            // 
            this.txtBoxImageFolder5.Location = new System.Drawing.Point(129, 134);
            this.txtBoxImageFolder5.Name = "txtBoxImageFolder5";
            this.txtBoxImageFolder5.Size = new System.Drawing.Size(205, 20);
            this.txtBoxImageFolder5.TabIndex = 1;
            // 
            // btnGetStrBoundaryFile
            // 
            this.btnGetStrBoundaryFile.Location = new System.Drawing.Point(360, 44);
            this.btnGetStrBoundaryFile.Name = "btnGetStrBoundaryFile";
            this.btnGetStrBoundaryFile.Size = new System.Drawing.Size(34, 23);
            this.btnGetStrBoundaryFile.TabIndex = 5;
            this.btnGetStrBoundaryFile.Text = "...";
            this.btnGetStrBoundaryFile.UseVisualStyleBackColor = true;
            this.btnGetStrBoundaryFile.Click += new System.EventHandler(this.btnGetStrBoundaryFile_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(37, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Project Boundary File";
            // 
            // txtBoxStrBoundaryFile
            // 
            this.txtBoxStrBoundaryFile.Location = new System.Drawing.Point(150, 46);
            this.txtBoxStrBoundaryFile.Name = "txtBoxStrBoundaryFile";
            this.txtBoxStrBoundaryFile.Size = new System.Drawing.Size(205, 20);
            this.txtBoxStrBoundaryFile.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtBoxImageFolder0);
            this.panel1.Controls.Add(this.btnGetImageFolderPath);
            this.panel1.Controls.Add(this.txtBoxImageFolder1);
            this.panel1.Controls.Add(this.btnGetImageFolderPath9);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.btnGetImageFolderPath1);
            this.panel1.Controls.Add(this.txtBoxImageFolder9);
            this.panel1.Controls.Add(this.txtBoxImageFolder2);
            this.panel1.Controls.Add(this.btnGetImageFolderPath8);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.btnGetImageFolderPath2);
            this.panel1.Controls.Add(this.txtBoxImageFolder8);
            this.panel1.Controls.Add(this.txtBoxImageFolder3);
            this.panel1.Controls.Add(this.btnGetImageFolderPath7);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.btnGetImageFolderPath3);
            this.panel1.Controls.Add(this.txtBoxImageFolder7);
            this.panel1.Controls.Add(this.txtBoxImageFolder4);
            this.panel1.Controls.Add(this.btnGetImageFolderPath6);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.btnGetImageFolderPath4);
            this.panel1.Controls.Add(this.txtBoxImageFolder6);
            this.panel1.Controls.Add(this.txtBoxImageFolder5);
            this.panel1.Controls.Add(this.btnGetImageFolderPath5);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Location = new System.Drawing.Point(21, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(414, 130);
            this.panel1.TabIndex = 9;
            // 
            // frmLoadIndexShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(454, 302);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnGetStrBoundaryFile);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtBoxStrBoundaryFile);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnViewTable);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cmbFields);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnGetStrIndexShape);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBoxStrIndexShape);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 340);
            this.Name = "frmLoadIndexShape";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Tile Index and Images";
            this.Load += new System.EventHandler(this.frmLoadIndexShape_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtBoxStrIndexShape;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBoxImageFolder0;
        private System.Windows.Forms.Button btnGetStrIndexShape;
        private System.Windows.Forms.Button btnGetImageFolderPath;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox m_cmbFields;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button btnViewTable;
        private System.Windows.Forms.Button btnGetImageFolderPath1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBoxImageFolder1;
        private System.Windows.Forms.Button btnGetImageFolderPath2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBoxImageFolder2;
        private System.Windows.Forms.Button btnGetImageFolderPath3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtBoxImageFolder3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnGetImageFolderPath4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBoxImageFolder4;
        private System.Windows.Forms.Button btnGetImageFolderPath9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtBoxImageFolder9;
        private System.Windows.Forms.Button btnGetImageFolderPath8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBoxImageFolder8;
        private System.Windows.Forms.Button btnGetImageFolderPath7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtBoxImageFolder7;
        private System.Windows.Forms.Button btnGetImageFolderPath6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtBoxImageFolder6;
        private System.Windows.Forms.Button btnGetImageFolderPath5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtBoxImageFolder5;
        private System.Windows.Forms.Button btnGetStrBoundaryFile;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtBoxStrBoundaryFile;
        private System.Windows.Forms.Panel panel1;
    }
}
