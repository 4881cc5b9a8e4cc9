using System.Drawing;
using System.Windows.Forms;

namespace LorviTec.Forms
    {
    partial class frmFixedScaleReview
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixedScaleReview));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbFull = new System.Windows.Forms.RadioButton();
            this.rbImode1 = new System.Windows.Forms.RadioButton();
            this.rbImode3 = new System.Windows.Forms.RadioButton();
            this.rbOff = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnRedo = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnReviewFileSave = new System.Windows.Forms.Button();
            this.btnReviewFileLoad = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCurrentScale = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnResume = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFullStep = new System.Windows.Forms.RadioButton();
            this.btnHalfStep = new System.Windows.Forms.RadioButton();
            this.btnThreeFourthStep = new System.Windows.Forms.RadioButton();
            this.btnFourthStep = new System.Windows.Forms.RadioButton();
            this.btnPanDown = new System.Windows.Forms.Button();
            this.btnPanLeft = new System.Windows.Forms.Button();
            this.btnPanRight = new System.Windows.Forms.Button();
            this.btnPanUp = new System.Windows.Forms.Button();
            this.txtReviewScale = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.GroupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox_StatusTrack = new System.Windows.Forms.PictureBox();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_StatusTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.GroupBox);
            this.groupBox3.Location = new System.Drawing.Point(8, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(837, 526);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data Review Tools";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel2);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.btnUndo);
            this.groupBox4.Controls.Add(this.btnRedo);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.btnNew);
            this.groupBox4.Controls.Add(this.btnReviewFileSave);
            this.groupBox4.Controls.Add(this.btnReviewFileLoad);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtCurrentScale);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.btnResume);
            this.groupBox4.Controls.Add(this.btnStop);
            this.groupBox4.Controls.Add(this.btnStart);
            this.groupBox4.Controls.Add(this.panel1);
            this.groupBox4.Controls.Add(this.btnPanDown);
            this.groupBox4.Controls.Add(this.btnPanLeft);
            this.groupBox4.Controls.Add(this.btnPanRight);
            this.groupBox4.Controls.Add(this.btnPanUp);
            this.groupBox4.Controls.Add(this.txtReviewScale);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(6, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(297, 503);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Fixed Scale Review Tool";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbFull);
            this.panel2.Controls.Add(this.rbImode1);
            this.panel2.Controls.Add(this.rbImode3);
            this.panel2.Controls.Add(this.rbOff);
            this.panel2.Location = new System.Drawing.Point(30, 176);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(237, 29);
            this.panel2.TabIndex = 31;
            // 
            // rbFull
            // 
            this.rbFull.AutoSize = true;
            this.rbFull.Location = new System.Drawing.Point(183, 1);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new System.Drawing.Size(41, 17);
            this.rbFull.TabIndex = 2;
            this.rbFull.Text = "Full";
            this.rbFull.UseVisualStyleBackColor = true;
            // 
            // rbImode1
            // 
            this.rbImode1.AutoSize = true;
            this.rbImode1.Location = new System.Drawing.Point(52, 1);
            this.rbImode1.Name = "rbImode1";
            this.rbImode1.Size = new System.Drawing.Size(63, 17);
            this.rbImode1.TabIndex = 6;
            this.rbImode1.Text = "Imode 1";
            this.rbImode1.UseVisualStyleBackColor = true;
            // 
            // rbImode3
            // 
            this.rbImode3.AutoSize = true;
            this.rbImode3.Checked = true;
            this.rbImode3.Location = new System.Drawing.Point(119, 1);
            this.rbImode3.Name = "rbImode3";
            this.rbImode3.Size = new System.Drawing.Size(63, 17);
            this.rbImode3.TabIndex = 5;
            this.rbImode3.TabStop = true;
            this.rbImode3.Text = "Imode 3";
            this.rbImode3.UseVisualStyleBackColor = true;
            // 
            // rbOff
            // 
            this.rbOff.AutoSize = true;
            this.rbOff.Location = new System.Drawing.Point(4, 1);
            this.rbOff.Name = "rbOff";
            this.rbOff.Size = new System.Drawing.Size(39, 17);
            this.rbOff.TabIndex = 4;
            this.rbOff.Text = "Off";
            this.rbOff.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(14, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Image Load Option:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(184, 326);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "Undo / Redo:";
            // 
            // btnUndo
            // 
            this.btnUndo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnUndo.FlatAppearance.BorderSize = 0;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.Image = global::LorviTec.Properties.Resources.Undo_Arrow_small_blue;
            this.btnUndo.Location = new System.Drawing.Point(203, 339);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(32, 30);
            this.btnUndo.TabIndex = 28;
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRedo.FlatAppearance.BorderSize = 0;
            this.btnRedo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedo.Image = global::LorviTec.Properties.Resources.Redo_Arrow_small_blue;
            this.btnRedo.Location = new System.Drawing.Point(241, 339);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(32, 30);
            this.btnRedo.TabIndex = 27;
            this.btnRedo.UseVisualStyleBackColor = true;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(31, 427);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(163, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Fixed Scale Review Status:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 370);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Tracking File:";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(192, 388);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 24;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnReviewFileSave
            // 
            this.btnReviewFileSave.Location = new System.Drawing.Point(111, 388);
            this.btnReviewFileSave.Name = "btnReviewFileSave";
            this.btnReviewFileSave.Size = new System.Drawing.Size(75, 23);
            this.btnReviewFileSave.TabIndex = 23;
            this.btnReviewFileSave.Text = "Save";
            this.btnReviewFileSave.UseVisualStyleBackColor = true;
            this.btnReviewFileSave.Click += new System.EventHandler(this.btnReviewFileSave_Click);
            // 
            // btnReviewFileLoad
            // 
            this.btnReviewFileLoad.Location = new System.Drawing.Point(30, 388);
            this.btnReviewFileLoad.Name = "btnReviewFileLoad";
            this.btnReviewFileLoad.Size = new System.Drawing.Size(75, 23);
            this.btnReviewFileLoad.TabIndex = 22;
            this.btnReviewFileLoad.Text = "Load";
            this.btnReviewFileLoad.UseVisualStyleBackColor = true;
            this.btnReviewFileLoad.Click += new System.EventHandler(this.btnReviewFileLoad_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(167, 61);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 13);
            this.label14.TabIndex = 21;
            this.label14.Text = "1:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(167, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 13);
            this.label13.TabIndex = 20;
            this.label13.Text = "1:";
            // 
            // txtCurrentScale
            // 
            this.txtCurrentScale.BackColor = System.Drawing.Color.White;
            this.txtCurrentScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrentScale.Enabled = false;
            this.txtCurrentScale.Location = new System.Drawing.Point(192, 29);
            this.txtCurrentScale.Name = "txtCurrentScale";
            this.txtCurrentScale.Size = new System.Drawing.Size(89, 20);
            this.txtCurrentScale.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(14, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Current Scale:";
            // 
            // btnResume
            // 
            this.btnResume.Location = new System.Drawing.Point(192, 448);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(75, 23);
            this.btnResume.TabIndex = 16;
            this.btnResume.Text = "Resume";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(111, 448);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 15;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(30, 448);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 14;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFullStep);
            this.panel1.Controls.Add(this.btnHalfStep);
            this.panel1.Controls.Add(this.btnThreeFourthStep);
            this.panel1.Controls.Add(this.btnFourthStep);
            this.panel1.Location = new System.Drawing.Point(30, 115);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 29);
            this.panel1.TabIndex = 13;
            // 
            // btnFullStep
            // 
            this.btnFullStep.AutoSize = true;
            this.btnFullStep.Checked = true;
            this.btnFullStep.Location = new System.Drawing.Point(151, 1);
            this.btnFullStep.Name = "btnFullStep";
            this.btnFullStep.Size = new System.Drawing.Size(41, 17);
            this.btnFullStep.TabIndex = 2;
            this.btnFullStep.TabStop = true;
            this.btnFullStep.Text = "Full";
            this.btnFullStep.UseVisualStyleBackColor = true;
            // 
            // btnHalfStep
            // 
            this.btnHalfStep.AutoSize = true;
            this.btnHalfStep.Location = new System.Drawing.Point(52, 1);
            this.btnHalfStep.Name = "btnHalfStep";
            this.btnHalfStep.Size = new System.Drawing.Size(45, 17);
            this.btnHalfStep.TabIndex = 6;
            this.btnHalfStep.Text = "1/2 ";
            this.btnHalfStep.UseVisualStyleBackColor = true;
            // 
            // btnThreeFourthStep
            // 
            this.btnThreeFourthStep.AutoSize = true;
            this.btnThreeFourthStep.Location = new System.Drawing.Point(103, 1);
            this.btnThreeFourthStep.Name = "btnThreeFourthStep";
            this.btnThreeFourthStep.Size = new System.Drawing.Size(42, 17);
            this.btnThreeFourthStep.TabIndex = 5;
            this.btnThreeFourthStep.Text = "3/4";
            this.btnThreeFourthStep.UseVisualStyleBackColor = true;
            // 
            // btnFourthStep
            // 
            this.btnFourthStep.AutoSize = true;
            this.btnFourthStep.Location = new System.Drawing.Point(4, 1);
            this.btnFourthStep.Name = "btnFourthStep";
            this.btnFourthStep.Size = new System.Drawing.Size(42, 17);
            this.btnFourthStep.TabIndex = 4;
            this.btnFourthStep.Text = "1/4";
            this.btnFourthStep.UseVisualStyleBackColor = true;
            // 
            // btnPanDown
            // 
            this.btnPanDown.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPanDown.FlatAppearance.BorderSize = 0;
            this.btnPanDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPanDown.Image = global::LorviTec.Properties.Resources.Down_Arrow_Blue;
            this.btnPanDown.Location = new System.Drawing.Point(112, 318);
            this.btnPanDown.Name = "btnPanDown";
            this.btnPanDown.Size = new System.Drawing.Size(32, 31);
            this.btnPanDown.TabIndex = 12;
            this.btnPanDown.UseVisualStyleBackColor = true;
            this.btnPanDown.Click += new System.EventHandler(this.btnPanDown_Click);
            // 
            // btnPanLeft
            // 
            this.btnPanLeft.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPanLeft.FlatAppearance.BorderSize = 0;
            this.btnPanLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPanLeft.Image = global::LorviTec.Properties.Resources.Left_Arrow_Blue;
            this.btnPanLeft.Location = new System.Drawing.Point(70, 278);
            this.btnPanLeft.Name = "btnPanLeft";
            this.btnPanLeft.Size = new System.Drawing.Size(32, 30);
            this.btnPanLeft.TabIndex = 11;
            this.btnPanLeft.UseVisualStyleBackColor = true;
            this.btnPanLeft.Click += new System.EventHandler(this.btnPanLeft_Click);
            // 
            // btnPanRight
            // 
            this.btnPanRight.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPanRight.FlatAppearance.BorderSize = 0;
            this.btnPanRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPanRight.Image = global::LorviTec.Properties.Resources.Right_Arrow_Blue;
            this.btnPanRight.Location = new System.Drawing.Point(151, 278);
            this.btnPanRight.Name = "btnPanRight";
            this.btnPanRight.Size = new System.Drawing.Size(32, 30);
            this.btnPanRight.TabIndex = 10;
            this.btnPanRight.UseVisualStyleBackColor = true;
            this.btnPanRight.Click += new System.EventHandler(this.btnPanRight_Click);
            // 
            // btnPanUp
            // 
            this.btnPanUp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPanUp.FlatAppearance.BorderSize = 0;
            this.btnPanUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPanUp.Image = global::LorviTec.Properties.Resources.Up_Arrow_Blue;
            this.btnPanUp.Location = new System.Drawing.Point(114, 235);
            this.btnPanUp.Name = "btnPanUp";
            this.btnPanUp.Size = new System.Drawing.Size(32, 34);
            this.btnPanUp.TabIndex = 9;
            this.btnPanUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPanUp.UseVisualStyleBackColor = false;
            this.btnPanUp.Click += new System.EventHandler(this.btnPanUp_Click);
            // 
            // txtReviewScale
            // 
            this.txtReviewScale.BackColor = System.Drawing.Color.White;
            this.txtReviewScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReviewScale.Location = new System.Drawing.Point(192, 59);
            this.txtReviewScale.Name = "txtReviewScale";
            this.txtReviewScale.Size = new System.Drawing.Size(89, 20);
            this.txtReviewScale.TabIndex = 8;
            this.txtReviewScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReviewScale_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(18, 214);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Panning Controls:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(14, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Set Pan Stepping:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Set Review Scale:";
            // 
            // GroupBox
            // 
            this.GroupBox.Controls.Add(this.pictureBox_StatusTrack);
            this.GroupBox.Location = new System.Drawing.Point(309, 17);
            this.GroupBox.Name = "GroupBox";
            this.GroupBox.Size = new System.Drawing.Size(522, 503);
            this.GroupBox.TabIndex = 1;
            this.GroupBox.TabStop = false;
            this.GroupBox.Text = "Status and Tracking Overview";
            // 
            // pictureBox_StatusTrack
            // 
            this.pictureBox_StatusTrack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_StatusTrack.Location = new System.Drawing.Point(12, 29);
            this.pictureBox_StatusTrack.Name = "pictureBox_StatusTrack";
            this.pictureBox_StatusTrack.Size = new System.Drawing.Size(500, 458);
            this.pictureBox_StatusTrack.TabIndex = 5;
            this.pictureBox_StatusTrack.TabStop = false;
            // 
            // frmFixedScaleReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(857, 541);
            this.Controls.Add(this.groupBox3);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(865, 575);
            this.MinimumSize = new System.Drawing.Size(865, 575);
            this.Name = "frmFixedScaleReview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fixed Scale Review";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmFixedScaleReview_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmFixedScaleReview_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFixedScaleReview_FormClosing);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.GroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_StatusTrack)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private GroupBox groupBox3;
        private GroupBox groupBox4;
        public Button btnUndo;
        public Button btnRedo;
        private Button btnNew;
        private Button btnReviewFileSave;
        private Button btnReviewFileLoad;
        private Label label14;
        private Label label13;
        private Label label12;
        private Button btnResume;
        private Button btnStop;
        private Button btnStart;
        private Panel panel1;
        private RadioButton btnFullStep;
        private RadioButton btnHalfStep;
        private RadioButton btnThreeFourthStep;
        private RadioButton btnFourthStep;
        private Button btnPanDown;
        private Button btnPanLeft;
        private Button btnPanRight;
        private Button btnPanUp;
        private Label label5;
        private Label label4;
        private Label label3;
        private GroupBox GroupBox;
        private PictureBox pictureBox_StatusTrack;
        public TextBox txtReviewScale;
        public TextBox txtCurrentScale;
        private Label label2;
        private Label label1;
        private Label label7;
        private Panel panel2;
        public RadioButton rbFull;
        public RadioButton rbImode1;
        public RadioButton rbImode3;
        public RadioButton rbOff;
        private Label label6;
        }
    }
