namespace LorviTec.Forms
{
    partial class frmPhotoBook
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhotoBook));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDefault = new System.Windows.Forms.Label();
            this.picturePreview = new System.Windows.Forms.PictureBox();
            this.pointIDlabel = new System.Windows.Forms.Label();
            this.btnPreviousImage = new System.Windows.Forms.Button();
            this.btnNextImage = new System.Windows.Forms.Button();
            this.ImagesAddListView = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSavePoint = new System.Windows.Forms.Button();
            this.btnDefaultRowSelection = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.m_btnSetDefPhoto2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtDefault);
            this.groupBox1.Controls.Add(this.picturePreview);
            this.groupBox1.Controls.Add(this.pointIDlabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 512);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Survey Checkpoint Photo:";
            // 
            // txtDefault
            // 
            this.txtDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDefault.Location = new System.Drawing.Point(450, 19);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.Size = new System.Drawing.Size(120, 13);
            this.txtDefault.TabIndex = 1;
            this.txtDefault.Text = "Bottom-Left Photo";
            this.txtDefault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picturePreview
            // 
            this.picturePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picturePreview.Location = new System.Drawing.Point(6, 35);
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.Size = new System.Drawing.Size(564, 471);
            this.picturePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturePreview.TabIndex = 0;
            this.picturePreview.TabStop = false;
            // 
            // pointIDlabel
            // 
            this.pointIDlabel.AutoSize = true;
            this.pointIDlabel.Location = new System.Drawing.Point(6, 19);
            this.pointIDlabel.Name = "pointIDlabel";
            this.pointIDlabel.Size = new System.Drawing.Size(40, 13);
            this.pointIDlabel.TabIndex = 1;
            this.pointIDlabel.Text = "Point 1";
            // 
            // btnPreviousImage
            // 
            this.btnPreviousImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousImage.Location = new System.Drawing.Point(597, 527);
            this.btnPreviousImage.Name = "btnPreviousImage";
            this.btnPreviousImage.Size = new System.Drawing.Size(35, 23);
            this.btnPreviousImage.TabIndex = 2;
            this.btnPreviousImage.Text = "<<";
            this.btnPreviousImage.UseVisualStyleBackColor = true;
            this.btnPreviousImage.Click += new System.EventHandler(this.btnPreviousImage_Click);
            // 
            // btnNextImage
            // 
            this.btnNextImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextImage.Location = new System.Drawing.Point(638, 527);
            this.btnNextImage.Name = "btnNextImage";
            this.btnNextImage.Size = new System.Drawing.Size(35, 23);
            this.btnNextImage.TabIndex = 3;
            this.btnNextImage.Text = ">>";
            this.btnNextImage.UseVisualStyleBackColor = true;
            this.btnNextImage.Click += new System.EventHandler(this.btnNextImage_Click);
            // 
            // ImagesAddListView
            // 
            this.ImagesAddListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImagesAddListView.Location = new System.Drawing.Point(597, 25);
            this.ImagesAddListView.Name = "ImagesAddListView";
            this.ImagesAddListView.Size = new System.Drawing.Size(171, 496);
            this.ImagesAddListView.TabIndex = 6;
            this.ImagesAddListView.UseCompatibleStateImageBehavior = false;
            this.ImagesAddListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ImagesAddListView_ItemSelectionChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(594, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Associated images:";
            // 
            // btnSavePoint
            // 
            this.btnSavePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSavePoint.Location = new System.Drawing.Point(164, 527);
            this.btnSavePoint.Name = "btnSavePoint";
            this.btnSavePoint.Size = new System.Drawing.Size(149, 23);
            this.btnSavePoint.TabIndex = 9;
            this.btnSavePoint.Text = "Set as bottom-left photo";
            this.btnSavePoint.UseVisualStyleBackColor = true;
            this.btnSavePoint.Click += new System.EventHandler(this.btnSavePoint_Click);
            // 
            // btnDefaultRowSelection
            // 
            this.btnDefaultRowSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefaultRowSelection.Location = new System.Drawing.Point(12, 527);
            this.btnDefaultRowSelection.Name = "btnDefaultRowSelection";
            this.btnDefaultRowSelection.Size = new System.Drawing.Size(146, 23);
            this.btnDefaultRowSelection.TabIndex = 10;
            this.btnDefaultRowSelection.Text = "Select default column";
            this.btnDefaultRowSelection.UseVisualStyleBackColor = true;
            this.btnDefaultRowSelection.Click += new System.EventHandler(this.btnDefaultRowSelection_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(693, 527);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // m_btnSetDefPhoto2
            // 
            this.m_btnSetDefPhoto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnSetDefPhoto2.Location = new System.Drawing.Point(319, 527);
            this.m_btnSetDefPhoto2.Name = "m_btnSetDefPhoto2";
            this.m_btnSetDefPhoto2.Size = new System.Drawing.Size(149, 23);
            this.m_btnSetDefPhoto2.TabIndex = 12;
            this.m_btnSetDefPhoto2.Text = "Set as bottom-right photo";
            this.m_btnSetDefPhoto2.UseVisualStyleBackColor = true;
            this.m_btnSetDefPhoto2.Click += new System.EventHandler(this.m_btnSetDefPhoto2_Click);
            // 
            // frmPhotoBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.m_btnSetDefPhoto2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnDefaultRowSelection);
            this.Controls.Add(this.btnNextImage);
            this.Controls.Add(this.btnPreviousImage);
            this.Controls.Add(this.btnSavePoint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ImagesAddListView);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 350);
            this.Name = "frmPhotoBook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LorviTec - Photo Book";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPhotoBook_FormClosing);
            this.Load += new System.EventHandler(this.frmPointBook_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label pointIDlabel;
        private System.Windows.Forms.Button btnPreviousImage;
        private System.Windows.Forms.Button btnNextImage;
        private System.Windows.Forms.ListView ImagesAddListView;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox picturePreview;
        private System.Windows.Forms.Button btnSavePoint;
        private System.Windows.Forms.Button btnDefaultRowSelection;
        private System.Windows.Forms.Label txtDefault;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button m_btnSetDefPhoto2;
    }
}
