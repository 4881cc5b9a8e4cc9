namespace LorviTec.Forms
{
    partial class frmPlanSurveyLocations
    {
        /// <summary>
        /// Creates and places the controls declared in frmPlanSurveyLocations.cs and wires their handlers.
        /// Events the code attaches itself at run time (BtnSlideBar.ValueChanged and the
        /// dataGridView1 SelectionChanged/CellContentClick/CellValueChanged) are not attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            axMap1 = new AxMapWinGIS.AxMap();
            btnExit = new System.Windows.Forms.Button();
            groupBoxDatagridview = new System.Windows.Forms.GroupBox();
            btnUpNavigateDGV = new System.Windows.Forms.Button();
            btnDeletePoint = new System.Windows.Forms.Button();
            btnDownNavigateDGV = new System.Windows.Forms.Button();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            btnClearDataGrid = new System.Windows.Forms.Button();
            lblRealWorldGCP = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            textBoxComment = new System.Windows.Forms.TextBox();
            groupBoxZoomTools = new System.Windows.Forms.GroupBox();
            txtCurrentScale2 = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            btnSvContextExtent = new System.Windows.Forms.Button();
            BtnZoomImage = new System.Windows.Forms.Button();
            BtnSlideBar = new System.Windows.Forms.TrackBar();
            label1 = new System.Windows.Forms.Label();
            groupBoxExportOptions = new System.Windows.Forms.GroupBox();
            btnExportCSV = new System.Windows.Forms.Button();
            btnExportPointShapefile = new System.Windows.Forms.Button();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            planningFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            planningFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            savePlanningFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fixedPlanningToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            layerManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            btnLoadCSV = new System.Windows.Forms.ToolStripButton();
            btnPlanSurveyReport = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            BtnOptions = new System.Windows.Forms.ToolStripButton();
            GlobalPointIDtoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            snapShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            accuracyAnalystWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toPointShapefileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            aboutAccuracyAnalystToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            btnZoomIn = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            btnZoomOut = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            btnPan = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            btnFullExtent = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            btnIdentifier = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            btnSelectPoint = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            btnIMode1 = new System.Windows.Forms.ToolStripButton();
            btnIMode3 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            btnClearImage = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            dragLoadImages = new System.Windows.Forms.ToolStripButton();
            contextMenuDataGrid = new System.Windows.Forms.ContextMenuStrip(components);
            ambigiousLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            obscuredLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboveGroundLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            damagedLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            outOfBoundsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuOptionDynamic = new System.Windows.Forms.ContextMenuStrip(components);
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBoxDatagridview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            groupBox2.SuspendLayout();
            groupBoxZoomTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(BtnSlideBar)).BeginInit();
            groupBoxExportOptions.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1 });
            // 
            // splitContainer1: map left, planned points and tools right
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Size = new System.Drawing.Size(1008, 611);
            splitContainer1.SplitterDistance = 565;
            splitContainer1.Panel1.Controls.Add(axMap1);
            splitContainer1.Panel2.Controls.Add(groupBoxDatagridview);
            splitContainer1.Panel2.Controls.Add(groupBoxZoomTools);
            splitContainer1.Panel2.Controls.Add(groupBox2);
            splitContainer1.Panel2.Controls.Add(groupBoxExportOptions);
            splitContainer1.Panel2.Controls.Add(btnExit);
            // 
            // axMap1
            // 
            axMap1.Dock = System.Windows.Forms.DockStyle.Fill;
            axMap1.Name = "axMap1";
            axMap1.MouseUpEvent += axMap1_MouseUpEvent;
            axMap1.MouseMoveEvent += axMap1_MouseMoveEvent;
            axMap1.SelectBoxFinal += axMap1_SelectBoxFinal;
            axMap1.PreviewKeyDown += axMap1_PreviewKeyDown;
            // 
            // groupBoxDatagridview
            // 
            groupBoxDatagridview.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxDatagridview.Text = "Coordinates";
            groupBoxDatagridview.Controls.Add(dataGridView1);
            groupBoxDatagridview.Controls.Add(lblRealWorldGCP);
            groupBoxDatagridview.Controls.Add(btnClearDataGrid);
            groupBoxDatagridview.Controls.Add(btnDownNavigateDGV);
            groupBoxDatagridview.Controls.Add(btnUpNavigateDGV);
            groupBoxDatagridview.Controls.Add(btnDeletePoint);
            groupBoxDatagridview.Size = new System.Drawing.Size(429, 282);
            lblRealWorldGCP.AutoSize = true;
            lblRealWorldGCP.Location = new System.Drawing.Point(6, 16);
            lblRealWorldGCP.Text = "Planned Survey Checkpoint Locations";
            dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridView1.Location = new System.Drawing.Point(9, 32);
            dataGridView1.Size = new System.Drawing.Size(414, 214);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersWidth = 25;
            btnClearDataGrid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnClearDataGrid.Location = new System.Drawing.Point(9, 252);
            btnClearDataGrid.Size = new System.Drawing.Size(90, 23);
            btnClearDataGrid.Text = "Clear Grid";
            btnClearDataGrid.Click += btnClearDataGrid_Click;
            btnDownNavigateDGV.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDownNavigateDGV.Location = new System.Drawing.Point(105, 252);
            btnDownNavigateDGV.Size = new System.Drawing.Size(44, 23);
            btnDownNavigateDGV.Text = "<<";
            btnDownNavigateDGV.Click += btnDownNavigateDGV_Click;
            btnUpNavigateDGV.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnUpNavigateDGV.Location = new System.Drawing.Point(155, 252);
            btnUpNavigateDGV.Size = new System.Drawing.Size(44, 23);
            btnUpNavigateDGV.Text = ">>";
            btnUpNavigateDGV.Click += btnUpNavigateDGV_Click;
            btnDeletePoint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDeletePoint.Location = new System.Drawing.Point(205, 252);
            btnDeletePoint.Size = new System.Drawing.Size(104, 23);
            btnDeletePoint.Text = "Delete Point";
            btnDeletePoint.Click += btnDeletePoint_Click;
            // 
            // groupBoxZoomTools
            // 
            groupBoxZoomTools.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBoxZoomTools.Size = new System.Drawing.Size(429, 106);
            groupBoxZoomTools.Text = "Zoom Tools";
            groupBoxZoomTools.Controls.Add(btnSvContextExtent);
            groupBoxZoomTools.Controls.Add(BtnZoomImage);
            groupBoxZoomTools.Controls.Add(label1);
            groupBoxZoomTools.Controls.Add(BtnSlideBar);
            groupBoxZoomTools.Controls.Add(label3);
            groupBoxZoomTools.Controls.Add(txtCurrentScale2);
            btnSvContextExtent.Location = new System.Drawing.Point(9, 32);
            btnSvContextExtent.Size = new System.Drawing.Size(112, 23);
            btnSvContextExtent.Text = "Save Context Extent";
            btnSvContextExtent.Click += btnSvContextExtent_Click;
            BtnZoomImage.Location = new System.Drawing.Point(9, 61);
            BtnZoomImage.Size = new System.Drawing.Size(112, 23);
            BtnZoomImage.Text = "Zoom Image";
            BtnZoomImage.Click += BtnZoomImage_Click;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(124, 16);
            label1.Text = "Zoom Factor ( ZF) :";
            BtnSlideBar.Location = new System.Drawing.Point(124, 32);
            BtnSlideBar.Size = new System.Drawing.Size(293, 45);
            BtnSlideBar.Maximum = 500;
            BtnSlideBar.Minimum = 1;
            BtnSlideBar.TickFrequency = 50;
            BtnSlideBar.Value = 1;
            BtnSlideBar.Scroll += BtnSlideBar_Scroll;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(124, 80);
            label3.Text = "Current Scale  1:";
            txtCurrentScale2.Location = new System.Drawing.Point(216, 77);
            txtCurrentScale2.Size = new System.Drawing.Size(94, 20);
            // 
            // groupBox2
            // 
            groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBox2.Size = new System.Drawing.Size(429, 107);
            groupBox2.Text = "Comment";
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(textBoxComment);
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 16);
            label2.Text = "Edit the comment for the Survey Point";
            textBoxComment.Location = new System.Drawing.Point(9, 32);
            textBoxComment.Size = new System.Drawing.Size(414, 68);
            textBoxComment.MaxLength = 140;
            textBoxComment.Multiline = true;
            textBoxComment.TextChanged += textBoxComment_TextChanged;
            // 
            // groupBoxExportOptions
            // 
            groupBoxExportOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBoxExportOptions.Size = new System.Drawing.Size(429, 54);
            groupBoxExportOptions.Text = "Export Options";
            groupBoxExportOptions.Controls.Add(btnExportCSV);
            groupBoxExportOptions.Controls.Add(btnExportPointShapefile);
            btnExportCSV.Location = new System.Drawing.Point(56, 19);
            btnExportCSV.Size = new System.Drawing.Size(124, 23);
            btnExportCSV.Text = "To CSV...";
            btnExportCSV.Click += btnExportCSV_Click;
            btnExportPointShapefile.Location = new System.Drawing.Point(186, 19);
            btnExportPointShapefile.Size = new System.Drawing.Size(124, 23);
            btnExportPointShapefile.Text = "To point shapefile...";
            btnExportPointShapefile.Click += btnExportPointShapefile_Click;
            // 
            // btnExit
            // 
            btnExit.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnExit.Text = "Exit";
            btnExit.Click += btnExit_Click;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, toolsToolStripMenuItem, exportToolStripMenuItem, helpToolStripMenuItem });
            fileToolStripMenuItem.Text = "File";
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newToolStripMenuItem, loadToolStripMenuItem, savePlanningFileToolStripMenuItem, toolStripSeparator13, exitToolStripMenuItem });
            newToolStripMenuItem.Text = "New";
            newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { planningFileToolStripMenuItem });
            planningFileToolStripMenuItem.Text = "Planning File";
            planningFileToolStripMenuItem.Enabled = false;
            loadToolStripMenuItem.Text = "Load";
            loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { planningFileToolStripMenuItem1 });
            planningFileToolStripMenuItem1.Text = "Planning File";
            planningFileToolStripMenuItem1.Enabled = false;
            savePlanningFileToolStripMenuItem.Text = "Save Planning File";
            savePlanningFileToolStripMenuItem.Enabled = false;
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            toolsToolStripMenuItem.Text = "Tools";
            toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { fixedPlanningToolToolStripMenuItem, layerManagerToolStripMenuItem, toolStripSeparator12, btnLoadCSV, btnPlanSurveyReport, toolStripSeparator9, BtnOptions, GlobalPointIDtoolStripButton1 });
            fixedPlanningToolToolStripMenuItem.Text = "Fixed Planning Tool";
            fixedPlanningToolToolStripMenuItem.Click += fixedPlanningToolToolStripMenuItem_Click;
            layerManagerToolStripMenuItem.Text = "Layer Manager";
            layerManagerToolStripMenuItem.Click += layerManagerToolStripMenuItem_Click;
            btnLoadCSV.Text = "Load Survey Point CSV";
            btnLoadCSV.Click += btnLoadCSV_Click;
            btnPlanSurveyReport.Text = "Report";
            btnPlanSurveyReport.Click += btnPlanSurveyReport_Click;
            BtnOptions.Text = "Options";
            BtnOptions.Click += BtnOptions_Click;
            GlobalPointIDtoolStripButton1.Text = "Create Global Point ID";
            GlobalPointIDtoolStripButton1.Click += GlobalPointIDtoolStripButton1_Click;
            exportToolStripMenuItem.Text = "Export";
            exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { snapShotToolStripMenuItem, tableToolStripMenuItem });
            snapShotToolStripMenuItem.Text = "Snap Shot";
            snapShotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { accuracyAnalystWindowToolStripMenuItem, toolStripSeparator11, mapToolStripMenuItem });
            accuracyAnalystWindowToolStripMenuItem.Text = "LorviTec Window";
            accuracyAnalystWindowToolStripMenuItem.Click += accuracyAnalystWindowToolStripMenuItem_Click;
            mapToolStripMenuItem.Text = "Map";
            mapToolStripMenuItem.Click += mapToolStripMenuItem_Click;
            tableToolStripMenuItem.Text = "Table";
            tableToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toCSVToolStripMenuItem, toPointShapefileToolStripMenuItem });
            toCSVToolStripMenuItem.Text = "To CSV";
            toCSVToolStripMenuItem.Click += toCSVToolStripMenuItem_Click;
            toPointShapefileToolStripMenuItem.Text = "To Point Shapefile";
            toPointShapefileToolStripMenuItem.Click += toPointShapefileToolStripMenuItem_Click;
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { userManualToolStripMenuItem, toolStripSeparator10, aboutAccuracyAnalystToolStripMenuItem });
            userManualToolStripMenuItem.Text = "User Manual";
            userManualToolStripMenuItem.Click += userManualToolStripMenuItem_Click;
            aboutAccuracyAnalystToolStripMenuItem.Text = "About LorviTec";
            aboutAccuracyAnalystToolStripMenuItem.Click += aboutAccuracyAnalystToolStripMenuItem_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnZoomIn, toolStripSeparator5, btnZoomOut, toolStripSeparator6, btnPan, toolStripSeparator7, btnFullExtent, toolStripSeparator8, btnIdentifier, toolStripSeparator1, btnSelectPoint, toolStripSeparator2, btnIMode1, btnIMode3, toolStripSeparator3, btnClearImage, toolStripSeparator4, dragLoadImages });
            btnZoomIn.Text = "Zoom In";
            btnZoomIn.Click += btnZoomIn_Click;
            btnZoomOut.Text = "Zoom Out";
            btnZoomOut.Click += btnZoomOut_Click;
            btnPan.Text = "Pan";
            btnPan.Click += btnPan_Click;
            btnFullExtent.Text = "Full Extent";
            btnFullExtent.Click += btnFullExtent_Click;
            btnIdentifier.Text = "Identifier";
            btnIdentifier.Click += btnIdentifier_Click;
            btnSelectPoint.Text = "Add Callout";
            btnSelectPoint.Click += btnSelectPoint_Click;
            btnIMode1.Text = "Image Mode 1";
            btnIMode1.Click += btnIMode1_Click;
            btnIMode3.Text = "Image Mode 3";
            btnIMode3.Click += btnIMode3_Click;
            btnClearImage.Text = "Clear Image";
            btnClearImage.Click += btnClearImage_Click;
            dragLoadImages.Text = "Drag Load Images";
            dragLoadImages.Click += dragLoadImages_Click;
            // 
            // contextMenuDataGrid
            // 
            contextMenuDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ambigiousLocationToolStripMenuItem, obscuredLocationToolStripMenuItem, aboveGroundLocationToolStripMenuItem, damagedLocationToolStripMenuItem, otherToolStripMenuItem, outOfBoundsToolStripMenuItem });
            contextMenuDataGrid.Closing += contextMenuDataGrid_Closing;
            ambigiousLocationToolStripMenuItem.Text = "Ambigious location";
            ambigiousLocationToolStripMenuItem.Click += ambigiousLocationToolStripMenuItem_Click;
            obscuredLocationToolStripMenuItem.Text = "Obscured location";
            obscuredLocationToolStripMenuItem.Click += obscuredLocationToolStripMenuItem_Click;
            aboveGroundLocationToolStripMenuItem.Text = "Above ground location";
            aboveGroundLocationToolStripMenuItem.Click += aboveGroundLocationToolStripMenuItem_Click;
            damagedLocationToolStripMenuItem.Text = "Damaged Location";
            damagedLocationToolStripMenuItem.Click += damagedLocationToolStripMenuItem_Click;
            otherToolStripMenuItem.Text = "Other";
            otherToolStripMenuItem.Click += otherToolStripMenuItem_Click;
            outOfBoundsToolStripMenuItem.Text = "Out of bounds";
            outOfBoundsToolStripMenuItem.Visible = false;
            outOfBoundsToolStripMenuItem.Click += outOfBoundsToolStripMenuItem_Click;
            contextMenuOptionDynamic.Closing += contextMenuOptionDynamic_Closing;
            // 
            // frmPlanSurveyLocations
            // 
            ClientSize = new System.Drawing.Size(1008, 682);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Controls.Add(statusStrip1);
            MainMenuStrip = menuStrip1;
            KeyPreview = true;
            Name = "frmPlanSurveyLocations";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Survey Planner";
            Load += frmPlanSurveyLocations_Load;
            FormClosing += frmPlanSurveyLocations_FormClosing;
            KeyDown += frmPlanSurveyLocations_KeyDown;
            KeyUp += frmPlanSurveyLocations_KeyUp;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            groupBoxDatagridview.ResumeLayout(false);
            groupBoxDatagridview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBoxZoomTools.ResumeLayout(false);
            groupBoxZoomTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(BtnSlideBar)).EndInit();
            groupBoxExportOptions.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
