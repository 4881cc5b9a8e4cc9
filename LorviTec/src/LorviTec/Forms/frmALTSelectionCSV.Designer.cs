namespace LorviTec.Forms
{
    partial class frmALTSelectionCSV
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorviTec.Forms.frmALTSelectionCSV));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioBtnID = new System.Windows.Forms.RadioButton();
            this.radioBtnX1 = new System.Windows.Forms.RadioButton();
            this.radioBtnY1 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radiobtnCallout = new System.Windows.Forms.RadioButton();
            this.radioBtnTileID = new System.Windows.Forms.RadioButton();
            this.radioBtnInitials = new System.Windows.Forms.RadioButton();
            this.radioBtnComment = new System.Windows.Forms.RadioButton();
            this.radioBtnReason = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIgnoreFirstRow = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioBtnREJECT = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(12, 104);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(933, 528);
            this.dataGridView1.TabIndex = 111;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(789, 638);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 122;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(870, 638);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 123;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioBtnID
            // 
            this.radioBtnID.AutoSize = true;
            this.radioBtnID.Location = new System.Drawing.Point(183, 41);
            this.radioBtnID.Name = "radioBtnID";
            this.radioBtnID.Size = new System.Drawing.Size(36, 17);
            this.radioBtnID.TabIndex = 128;
            this.radioBtnID.TabStop = true;
            this.radioBtnID.Text = "ID";
            this.radioBtnID.UseVisualStyleBackColor = true;
            this.radioBtnID.Click += new System.EventHandler(this.radioBtnID_CheckedChanged);
            // 
            // radioBtnX1
            // 
            this.radioBtnX1.AutoSize = true;
            this.radioBtnX1.Location = new System.Drawing.Point(225, 41);
            this.radioBtnX1.Name = "radioBtnX1";
            this.radioBtnX1.Size = new System.Drawing.Size(38, 17);
            this.radioBtnX1.TabIndex = 129;
            this.radioBtnX1.TabStop = true;
            this.radioBtnX1.Text = "X1";
            this.radioBtnX1.UseVisualStyleBackColor = true;
            this.radioBtnX1.Click += new System.EventHandler(this.radioBtnX1_CheckedChanged);
            // 
            // radioBtnY1
            // 
            this.radioBtnY1.AutoSize = true;
            this.radioBtnY1.Location = new System.Drawing.Point(269, 41);
            this.radioBtnY1.Name = "radioBtnY1";
            this.radioBtnY1.Size = new System.Drawing.Size(38, 17);
            this.radioBtnY1.TabIndex = 130;
            this.radioBtnY1.TabStop = true;
            this.radioBtnY1.Text = "Y1";
            this.radioBtnY1.UseVisualStyleBackColor = true;
            this.radioBtnY1.Click += new System.EventHandler(this.radioBtnY1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBtnREJECT);
            this.groupBox1.Controls.Add(this.radiobtnCallout);
            this.groupBox1.Controls.Add(this.radioBtnTileID);
            this.groupBox1.Controls.Add(this.radioBtnInitials);
            this.groupBox1.Controls.Add(this.radioBtnComment);
            this.groupBox1.Controls.Add(this.radioBtnReason);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbIgnoreFirstRow);
            this.groupBox1.Controls.Add(this.radioBtnY1);
            this.groupBox1.Controls.Add(this.radioBtnX1);
            this.groupBox1.Controls.Add(this.radioBtnID);
            this.groupBox1.Location = new System.Drawing.Point(12, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(932, 94);
            this.groupBox1.TabIndex = 136;
            this.groupBox1.TabStop = false;
            // 
            // radiobtnCallout
            // 
            this.radiobtnCallout.AutoSize = true;
            this.radiobtnCallout.Location = new System.Drawing.Point(475, 41);
            this.radiobtnCallout.Name = "radiobtnCallout";
            this.radiobtnCallout.Size = new System.Drawing.Size(74, 17);
            this.radiobtnCallout.TabIndex = 219;
            this.radiobtnCallout.TabStop = true;
            this.radiobtnCallout.Text = "CALLOUT";
            this.radiobtnCallout.UseVisualStyleBackColor = true;
            this.radiobtnCallout.CheckedChanged += new System.EventHandler(this.radiobtnCallout_CheckedChanged);
            // 
            // radioBtnTileID
            // 
            this.radioBtnTileID.AutoSize = true;
            this.radioBtnTileID.Location = new System.Drawing.Point(717, 41);
            this.radioBtnTileID.Name = "radioBtnTileID";
            this.radioBtnTileID.Size = new System.Drawing.Size(53, 17);
            this.radioBtnTileID.TabIndex = 218;
            this.radioBtnTileID.TabStop = true;
            this.radioBtnTileID.Text = "TileID";
            this.radioBtnTileID.UseVisualStyleBackColor = true;
            this.radioBtnTileID.CheckedChanged += new System.EventHandler(this.radioBtnTileID_CheckedChanged);
            // 
            // radioBtnInitials
            // 
            this.radioBtnInitials.AutoSize = true;
            this.radioBtnInitials.Location = new System.Drawing.Point(641, 41);
            this.radioBtnInitials.Name = "radioBtnInitials";
            this.radioBtnInitials.Size = new System.Drawing.Size(69, 17);
            this.radioBtnInitials.TabIndex = 217;
            this.radioBtnInitials.TabStop = true;
            this.radioBtnInitials.Text = "INITIALS";
            this.radioBtnInitials.UseVisualStyleBackColor = true;
            this.radioBtnInitials.CheckedChanged += new System.EventHandler(this.radioBtnInitials_CheckedChanged);
            // 
            // radioBtnComment
            // 
            this.radioBtnComment.AutoSize = true;
            this.radioBtnComment.Location = new System.Drawing.Point(555, 41);
            this.radioBtnComment.Name = "radioBtnComment";
            this.radioBtnComment.Size = new System.Drawing.Size(80, 17);
            this.radioBtnComment.TabIndex = 216;
            this.radioBtnComment.TabStop = true;
            this.radioBtnComment.Text = "COMMENT";
            this.radioBtnComment.UseVisualStyleBackColor = true;
            this.radioBtnComment.CheckedChanged += new System.EventHandler(this.radioBtnComment_CheckedChanged);
            // 
            // radioBtnReason
            // 
            this.radioBtnReason.AutoSize = true;
            this.radioBtnReason.Location = new System.Drawing.Point(313, 41);
            this.radioBtnReason.Name = "radioBtnReason";
            this.radioBtnReason.Size = new System.Drawing.Size(156, 17);
            this.radioBtnReason.TabIndex = 215;
            this.radioBtnReason.TabStop = true;
            this.radioBtnReason.Text = "CALLOUT ABBREVIATION";
            this.radioBtnReason.UseVisualStyleBackColor = true;
            this.radioBtnReason.CheckedChanged += new System.EventHandler(this.radioBtnReason_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 214;
            this.label1.Text = "Please Assign Columns:";
            // 
            // cbIgnoreFirstRow
            // 
            this.cbIgnoreFirstRow.AutoSize = true;
            this.cbIgnoreFirstRow.Location = new System.Drawing.Point(111, 64);
            this.cbIgnoreFirstRow.Name = "cbIgnoreFirstRow";
            this.cbIgnoreFirstRow.Size = new System.Drawing.Size(103, 17);
            this.cbIgnoreFirstRow.TabIndex = 213;
            this.cbIgnoreFirstRow.Text = "Ignore First Row";
            this.cbIgnoreFirstRow.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 641);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(324, 13);
            this.label3.TabIndex = 137;
            this.label3.Text = "Note. Select a column and then select an appropriate radio button. ";
            // 
            // radioBtnREJECT
            // 
            this.radioBtnREJECT.AutoSize = true;
            this.radioBtnREJECT.Location = new System.Drawing.Point(111, 41);
            this.radioBtnREJECT.Name = "radioBtnREJECT";
            this.radioBtnREJECT.Size = new System.Drawing.Size(66, 17);
            this.radioBtnREJECT.TabIndex = 220;
            this.radioBtnREJECT.TabStop = true;
            this.radioBtnREJECT.Text = "REJECT";
            this.radioBtnREJECT.UseVisualStyleBackColor = true;
            this.radioBtnREJECT.CheckedChanged += new System.EventHandler(this.radioBtnREJECT_CheckedChanged);
            // 
            // frmALTSelectionCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(957, 669);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmALTSelectionCSV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Column Identifier Form";
            this.Load += new System.EventHandler(this.frmALTSelectionCSV_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioBtnID;
        private System.Windows.Forms.RadioButton radioBtnX1;
        private System.Windows.Forms.RadioButton radioBtnY1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbIgnoreFirstRow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioBtnComment;
        private System.Windows.Forms.RadioButton radioBtnReason;
        private System.Windows.Forms.RadioButton radioBtnInitials;
        private System.Windows.Forms.RadioButton radioBtnTileID;
        private System.Windows.Forms.RadioButton radiobtnCallout;
        private System.Windows.Forms.RadioButton radioBtnREJECT;
    }
}
