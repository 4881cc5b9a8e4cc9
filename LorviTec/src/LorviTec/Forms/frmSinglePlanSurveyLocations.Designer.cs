namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSinglePlanSurveyLocations));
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
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fixedPlanningToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            layerManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnLoadCSV = new System.Windows.Forms.ToolStripButton();
            ShapefileLoadOptionsToolStripDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            polygonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openPolygonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removePolygonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            polylineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openPolylineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removePolylineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnPlanSurveyReport = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            BtnOptions = new System.Windows.Forms.ToolStripButton();
            GlobalPointIDtoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            snapShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            accuracyAnalystWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toPointShapefileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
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
            contextMenuDataGrid = new System.Windows.Forms.ContextMenuStrip(components);
            ambigiousLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            obscuredLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboveGroundLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            damagedLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            outOfBoundsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuOptionDynamic = new System.Windows.Forms.ContextMenuStrip(components);
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(axMap1)).BeginInit();
            groupBoxDatagridview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            groupBox2.SuspendLayout();
            groupBoxZoomTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(BtnSlideBar)).BeginInit();
            groupBoxExportOptions.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            contextMenuDataGrid.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new System.Drawing.Point(0, 660);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1008, 22);
            statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 49);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(axMap1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(btnExit);
            splitContainer1.Panel2.Controls.Add(groupBoxDatagridview);
            splitContainer1.Panel2.Controls.Add(groupBox2);
            splitContainer1.Panel2.Controls.Add(groupBoxZoomTools);
            splitContainer1.Panel2.Controls.Add(groupBoxExportOptions);
            splitContainer1.Size = new System.Drawing.Size(1008, 611);
            splitContainer1.SplitterDistance = 565;
            splitContainer1.SplitterIncrement = 10;
            splitContainer1.TabIndex = 3;
            // 
            // axMap1
            // 
            axMap1.Dock = System.Windows.Forms.DockStyle.Fill;
            axMap1.Enabled = true;
            axMap1.Location = new System.Drawing.Point(0, 0);
            axMap1.Name = "axMap1";
            axMap1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("axMap1.OcxState");
            axMap1.Size = new System.Drawing.Size(565, 611);
            axMap1.TabIndex = 3;
            axMap1.MouseUpEvent += axMap1_MouseUpEvent;
            axMap1.MouseMoveEvent += axMap1_MouseMoveEvent;
            axMap1.SelectBoxFinal += axMap1_SelectBoxFinal;
            axMap1.PreviewKeyDown += axMap1_PreviewKeyDown;
            // 
            // btnExit
            // 
            btnExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExit.Location = new System.Drawing.Point(12, 576);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(90, 23);
            btnExit.TabIndex = 40;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;
            // 
            // groupBoxDatagridview
            // 
            groupBoxDatagridview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxDatagridview.Controls.Add(btnUpNavigateDGV);
            groupBoxDatagridview.Controls.Add(btnDeletePoint);
            groupBoxDatagridview.Controls.Add(btnDownNavigateDGV);
            groupBoxDatagridview.Controls.Add(dataGridView1);
            groupBoxDatagridview.Controls.Add(btnClearDataGrid);
            groupBoxDatagridview.Controls.Add(lblRealWorldGCP);
            groupBoxDatagridview.Location = new System.Drawing.Point(3, 3);
            groupBoxDatagridview.Name = "groupBoxDatagridview";
            groupBoxDatagridview.Size = new System.Drawing.Size(429, 282);
            groupBoxDatagridview.TabIndex = 29;
            groupBoxDatagridview.TabStop = false;
            groupBoxDatagridview.Text = "Coordinates";
            // 
            // btnUpNavigateDGV
            // 
            btnUpNavigateDGV.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnUpNavigateDGV.Location = new System.Drawing.Point(155, 252);
            btnUpNavigateDGV.Name = "btnUpNavigateDGV";
            btnUpNavigateDGV.Size = new System.Drawing.Size(44, 23);
            btnUpNavigateDGV.TabIndex = 33;
            btnUpNavigateDGV.Text = ">>";
            btnUpNavigateDGV.UseVisualStyleBackColor = false;
            btnUpNavigateDGV.Click += btnUpNavigateDGV_Click;
            // 
            // btnDeletePoint
            // 
            btnDeletePoint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDeletePoint.Location = new System.Drawing.Point(205, 252);
            btnDeletePoint.Name = "btnDeletePoint";
            btnDeletePoint.Size = new System.Drawing.Size(104, 23);
            btnDeletePoint.TabIndex = 34;
            btnDeletePoint.Text = "Delete Point";
            btnDeletePoint.UseVisualStyleBackColor = false;
            btnDeletePoint.Click += btnDeletePoint_Click;
            // 
            // btnDownNavigateDGV
            // 
            btnDownNavigateDGV.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDownNavigateDGV.Location = new System.Drawing.Point(105, 252);
            btnDownNavigateDGV.Name = "btnDownNavigateDGV";
            btnDownNavigateDGV.Size = new System.Drawing.Size(44, 23);
            btnDownNavigateDGV.TabIndex = 32;
            btnDownNavigateDGV.Text = "<<";
            btnDownNavigateDGV.UseVisualStyleBackColor = false;
            btnDownNavigateDGV.Click += btnDownNavigateDGV_Click;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridView1.Location = new System.Drawing.Point(9, 32);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridView1.RowHeadersWidth = 25;
            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.Size = new System.Drawing.Size(414, 214);
            dataGridView1.TabIndex = 10;
            // 
            // btnClearDataGrid
            // 
            btnClearDataGrid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnClearDataGrid.Location = new System.Drawing.Point(9, 252);
            btnClearDataGrid.Name = "btnClearDataGrid";
            btnClearDataGrid.Size = new System.Drawing.Size(90, 23);
            btnClearDataGrid.TabIndex = 31;
            btnClearDataGrid.Text = "Clear Grid";
            btnClearDataGrid.UseVisualStyleBackColor = false;
            btnClearDataGrid.Click += btnClearDataGrid_Click;
            // 
            // lblRealWorldGCP
            // 
            lblRealWorldGCP.AutoSize = true;
            lblRealWorldGCP.Location = new System.Drawing.Point(6, 16);
            lblRealWorldGCP.Name = "lblRealWorldGCP";
            lblRealWorldGCP.Size = new System.Drawing.Size(188, 13);
            lblRealWorldGCP.TabIndex = 2;
            lblRealWorldGCP.Text = "Planned Survey Checkpoint Locations";
            // 
            // groupBox2
            // 
            groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(textBoxComment);
            groupBox2.Location = new System.Drawing.Point(3, 403);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(429, 107);
            groupBox2.TabIndex = 46;
            groupBox2.TabStop = false;
            groupBox2.Text = "Comment";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 16);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(188, 13);
            label2.TabIndex = 32;
            label2.Text = "Edit the comment for the Review Point";
            // 
            // textBoxComment
            // 
            textBoxComment.Location = new System.Drawing.Point(9, 32);
            textBoxComment.MaxLength = 140;
            textBoxComment.Multiline = true;
            textBoxComment.Name = "textBoxComment";
            textBoxComment.Size = new System.Drawing.Size(414, 68);
            textBoxComment.TabIndex = 0;
            textBoxComment.TextChanged += textBoxComment_TextChanged;
            // 
            // groupBoxZoomTools
            // 
            groupBoxZoomTools.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            groupBoxZoomTools.Controls.Add(txtCurrentScale2);
            groupBoxZoomTools.Controls.Add(label3);
            groupBoxZoomTools.Controls.Add(btnSvContextExtent);
            groupBoxZoomTools.Controls.Add(BtnSlideBar);
            groupBoxZoomTools.Controls.Add(label1);
            groupBoxZoomTools.Location = new System.Drawing.Point(3, 291);
            groupBoxZoomTools.Name = "groupBoxZoomTools";
            groupBoxZoomTools.Size = new System.Drawing.Size(429, 106);
            groupBoxZoomTools.TabIndex = 30;
            groupBoxZoomTools.TabStop = false;
            groupBoxZoomTools.Text = "Zoom Tools";
            // 
            // txtCurrentScale2
            // 
            txtCurrentScale2.Location = new System.Drawing.Point(216, 77);
            txtCurrentScale2.Name = "txtCurrentScale2";
            txtCurrentScale2.Size = new System.Drawing.Size(94, 20);
            txtCurrentScale2.TabIndex = 45;
            txtCurrentScale2.KeyDown += txtCurrentScale2_KeyDown;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(124, 80);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(86, 13);
            label3.TabIndex = 44;
            label3.Text = "Current Scale  1:";
            // 
            // btnSvContextExtent
            // 
            btnSvContextExtent.ForeColor = System.Drawing.Color.Black;
            btnSvContextExtent.Location = new System.Drawing.Point(9, 32);
            btnSvContextExtent.Name = "btnSvContextExtent";
            btnSvContextExtent.Size = new System.Drawing.Size(112, 23);
            btnSvContextExtent.TabIndex = 31;
            btnSvContextExtent.Text = "Save Context Extent";
            btnSvContextExtent.UseVisualStyleBackColor = false;
            btnSvContextExtent.Click += btnSvContextExtent_Click;
            // 
            // BtnSlideBar
            // 
            BtnSlideBar.Location = new System.Drawing.Point(124, 32);
            BtnSlideBar.Maximum = 500;
            BtnSlideBar.Minimum = 1;
            BtnSlideBar.Name = "BtnSlideBar";
            BtnSlideBar.Size = new System.Drawing.Size(293, 45);
            BtnSlideBar.TabIndex = 26;
            BtnSlideBar.TickFrequency = 50;
            BtnSlideBar.Value = 1;
            BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(124, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(98, 13);
            label1.TabIndex = 27;
            label1.Text = "Zoom Factor ( ZF) :";
            // 
            // groupBoxExportOptions
            // 
            groupBoxExportOptions.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            groupBoxExportOptions.Controls.Add(btnExportCSV);
            groupBoxExportOptions.Controls.Add(btnExportPointShapefile);
            groupBoxExportOptions.Location = new System.Drawing.Point(3, 516);
            groupBoxExportOptions.Name = "groupBoxExportOptions";
            groupBoxExportOptions.Size = new System.Drawing.Size(429, 54);
            groupBoxExportOptions.TabIndex = 39;
            groupBoxExportOptions.TabStop = false;
            groupBoxExportOptions.Text = "Export Options";
            // 
            // btnExportCSV
            // 
            btnExportCSV.Location = new System.Drawing.Point(56, 19);
            btnExportCSV.Name = "btnExportCSV";
            btnExportCSV.Size = new System.Drawing.Size(124, 23);
            btnExportCSV.TabIndex = 35;
            btnExportCSV.Text = "To CSV...";
            btnExportCSV.UseVisualStyleBackColor = false;
            btnExportCSV.Click += btnExportCSV_Click;
            // 
            // btnExportPointShapefile
            // 
            btnExportPointShapefile.Location = new System.Drawing.Point(186, 19);
            btnExportPointShapefile.Name = "btnExportPointShapefile";
            btnExportPointShapefile.Size = new System.Drawing.Size(124, 23);
            btnExportPointShapefile.TabIndex = 36;
            btnExportPointShapefile.Text = "To point shapefile...";
            btnExportPointShapefile.UseVisualStyleBackColor = false;
            btnExportPointShapefile.Click += btnExportPointShapefile_Click;
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, toolsToolStripMenuItem, exportToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1008, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newToolStripMenuItem, loadToolStripMenuItem, savePlanningFileToolStripMenuItem, toolStripSeparator9, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { planningFileToolStripMenuItem });
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            newToolStripMenuItem.Text = "New";
            // 
            // planningFileToolStripMenuItem
            // 
            planningFileToolStripMenuItem.Enabled = false;
            planningFileToolStripMenuItem.Name = "planningFileToolStripMenuItem";
            planningFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            planningFileToolStripMenuItem.Text = "Planning File";
            planningFileToolStripMenuItem.Click += planningFileToolStripMenuItem_Click;
            // 
            // loadToolStripMenuItem
            // 
            loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { planningFileToolStripMenuItem1 });
            loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            loadToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            loadToolStripMenuItem.Text = "Load";
            // 
            // planningFileToolStripMenuItem1
            // 
            planningFileToolStripMenuItem1.Enabled = false;
            planningFileToolStripMenuItem1.Name = "planningFileToolStripMenuItem1";
            planningFileToolStripMenuItem1.Size = new System.Drawing.Size(142, 22);
            planningFileToolStripMenuItem1.Text = "Planning File";
            planningFileToolStripMenuItem1.Click += planningFileToolStripMenuItem1_Click;
            // 
            // savePlanningFileToolStripMenuItem
            // 
            savePlanningFileToolStripMenuItem.Enabled = false;
            savePlanningFileToolStripMenuItem.Name = "savePlanningFileToolStripMenuItem";
            savePlanningFileToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            savePlanningFileToolStripMenuItem.Text = "Save Planning File";
            savePlanningFileToolStripMenuItem.Click += savePlanningFileToolStripMenuItem_Click;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(166, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click_1;
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { fixedPlanningToolToolStripMenuItem, layerManagerToolStripMenuItem, btnLoadCSV, ShapefileLoadOptionsToolStripDropDown, btnPlanSurveyReport, toolStripSeparator3, BtnOptions, GlobalPointIDtoolStripButton1 });
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            toolsToolStripMenuItem.Text = "Tools";
            // 
            // fixedPlanningToolToolStripMenuItem
            // 
            fixedPlanningToolToolStripMenuItem.Name = "fixedPlanningToolToolStripMenuItem";
            fixedPlanningToolToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            fixedPlanningToolToolStripMenuItem.Text = "Fixed Planning Tool";
            fixedPlanningToolToolStripMenuItem.Click += fixedPlanningToolToolStripMenuItem_Click;
            // 
            // layerManagerToolStripMenuItem
            // 
            layerManagerToolStripMenuItem.Name = "layerManagerToolStripMenuItem";
            layerManagerToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            layerManagerToolStripMenuItem.Text = "Layer Manager";
            layerManagerToolStripMenuItem.Click += layerManagerToolStripMenuItem_Click;
            // 
            // btnLoadCSV
            // 
            btnLoadCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnLoadCSV.Image = (System.Drawing.Image)resources.GetObject("btnLoadCSV.Image");
            btnLoadCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLoadCSV.Name = "btnLoadCSV";
            btnLoadCSV.Size = new System.Drawing.Size(130, 19);
            btnLoadCSV.Text = "Load Survey Point CSV";
            btnLoadCSV.Click += btnLoadCSV_Click;
            // 
            // ShapefileLoadOptionsToolStripDropDown
            // 
            ShapefileLoadOptionsToolStripDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            ShapefileLoadOptionsToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { polygonToolStripMenuItem, polylineToolStripMenuItem, pointToolStripMenuItem });
            ShapefileLoadOptionsToolStripDropDown.Image = (System.Drawing.Image)resources.GetObject("ShapefileLoadOptionsToolStripDropDown.Image");
            ShapefileLoadOptionsToolStripDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            ShapefileLoadOptionsToolStripDropDown.Name = "ShapefileLoadOptionsToolStripDropDown";
            ShapefileLoadOptionsToolStripDropDown.Size = new System.Drawing.Size(97, 19);
            ShapefileLoadOptionsToolStripDropDown.Text = "Load Shapefile";
            ShapefileLoadOptionsToolStripDropDown.Visible = false;
            // 
            // polygonToolStripMenuItem
            // 
            polygonToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openPolygonToolStripMenuItem, removePolygonToolStripMenuItem });
            polygonToolStripMenuItem.Name = "polygonToolStripMenuItem";
            polygonToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            polygonToolStripMenuItem.Text = "Polygon";
            // 
            // openPolygonToolStripMenuItem
            // 
            openPolygonToolStripMenuItem.Name = "openPolygonToolStripMenuItem";
            openPolygonToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            openPolygonToolStripMenuItem.Text = "Open";
            openPolygonToolStripMenuItem.Click += openPolygonToolStripMenuItem_Click_1;
            // 
            // removePolygonToolStripMenuItem
            // 
            removePolygonToolStripMenuItem.Name = "removePolygonToolStripMenuItem";
            removePolygonToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            removePolygonToolStripMenuItem.Text = "Remove";
            removePolygonToolStripMenuItem.Click += removePolygonToolStripMenuItem_Click_1;
            // 
            // polylineToolStripMenuItem
            // 
            polylineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openPolylineToolStripMenuItem, removePolylineToolStripMenuItem });
            polylineToolStripMenuItem.Name = "polylineToolStripMenuItem";
            polylineToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            polylineToolStripMenuItem.Text = "Polyline";
            // 
            // openPolylineToolStripMenuItem
            // 
            openPolylineToolStripMenuItem.Name = "openPolylineToolStripMenuItem";
            openPolylineToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            openPolylineToolStripMenuItem.Text = "Open";
            openPolylineToolStripMenuItem.Click += openPolylineToolStripMenuItem_Click_1;
            // 
            // removePolylineToolStripMenuItem
            // 
            removePolylineToolStripMenuItem.Name = "removePolylineToolStripMenuItem";
            removePolylineToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            removePolylineToolStripMenuItem.Text = "Remove";
            removePolylineToolStripMenuItem.Click += removePolylineToolStripMenuItem_Click_1;
            // 
            // pointToolStripMenuItem
            // 
            pointToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { openPointToolStripMenuItem, removePointToolStripMenuItem });
            pointToolStripMenuItem.Name = "pointToolStripMenuItem";
            pointToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            pointToolStripMenuItem.Text = "Point";
            // 
            // openPointToolStripMenuItem
            // 
            openPointToolStripMenuItem.Name = "openPointToolStripMenuItem";
            openPointToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            openPointToolStripMenuItem.Text = "Open";
            openPointToolStripMenuItem.Click += openPointToolStripMenuItem_Click_1;
            // 
            // removePointToolStripMenuItem
            // 
            removePointToolStripMenuItem.Name = "removePointToolStripMenuItem";
            removePointToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            removePointToolStripMenuItem.Text = "Remove";
            removePointToolStripMenuItem.Click += removePointToolStripMenuItem_Click_1;
            // 
            // btnPlanSurveyReport
            // 
            btnPlanSurveyReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnPlanSurveyReport.Image = (System.Drawing.Image)resources.GetObject("btnPlanSurveyReport.Image");
            btnPlanSurveyReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPlanSurveyReport.Name = "btnPlanSurveyReport";
            btnPlanSurveyReport.Size = new System.Drawing.Size(46, 19);
            btnPlanSurveyReport.Text = "Report";
            btnPlanSurveyReport.Click += btnPlanSurveyReport_Click_1;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // BtnOptions
            // 
            BtnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            BtnOptions.Image = (System.Drawing.Image)resources.GetObject("BtnOptions.Image");
            BtnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            BtnOptions.Name = "BtnOptions";
            BtnOptions.Size = new System.Drawing.Size(53, 19);
            BtnOptions.Text = "Options";
            BtnOptions.Click += BtnOptions_Click;
            // 
            // GlobalPointIDtoolStripButton1
            // 
            GlobalPointIDtoolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            GlobalPointIDtoolStripButton1.Image = (System.Drawing.Image)resources.GetObject("GlobalPointIDtoolStripButton1.Image");
            GlobalPointIDtoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            GlobalPointIDtoolStripButton1.Name = "GlobalPointIDtoolStripButton1";
            GlobalPointIDtoolStripButton1.Size = new System.Drawing.Size(127, 19);
            GlobalPointIDtoolStripButton1.Text = "Create Global Point ID";
            GlobalPointIDtoolStripButton1.Click += GlobalPointIDtoolStripButton1_Click;
            // 
            // exportToolStripMenuItem
            // 
            exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { snapShotToolStripMenuItem, tableToolStripMenuItem });
            exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            exportToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            exportToolStripMenuItem.Text = "Export";
            // 
            // snapShotToolStripMenuItem
            // 
            snapShotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { accuracyAnalystWindowToolStripMenuItem, toolStripSeparator13, mapToolStripMenuItem });
            snapShotToolStripMenuItem.Name = "snapShotToolStripMenuItem";
            snapShotToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            snapShotToolStripMenuItem.Text = "Snap Shot";
            // 
            // accuracyAnalystWindowToolStripMenuItem
            // 
            accuracyAnalystWindowToolStripMenuItem.Name = "accuracyAnalystWindowToolStripMenuItem";
            accuracyAnalystWindowToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            accuracyAnalystWindowToolStripMenuItem.Text = "LorviTec Window";
            accuracyAnalystWindowToolStripMenuItem.Click += accuracyAnalystWindowToolStripMenuItem_Click;
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new System.Drawing.Size(183, 6);
            // 
            // mapToolStripMenuItem
            // 
            mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            mapToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            mapToolStripMenuItem.Text = "Map";
            mapToolStripMenuItem.Click += mapToolStripMenuItem_Click;
            // 
            // tableToolStripMenuItem
            // 
            tableToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toCSVToolStripMenuItem, toPointShapefileToolStripMenuItem });
            tableToolStripMenuItem.Name = "tableToolStripMenuItem";
            tableToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            tableToolStripMenuItem.Text = "Table";
            // 
            // toCSVToolStripMenuItem
            // 
            toCSVToolStripMenuItem.Name = "toCSVToolStripMenuItem";
            toCSVToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            toCSVToolStripMenuItem.Text = "To CSV";
            toCSVToolStripMenuItem.Click += toCSVToolStripMenuItem_Click_1;
            // 
            // toPointShapefileToolStripMenuItem
            // 
            toPointShapefileToolStripMenuItem.Name = "toPointShapefileToolStripMenuItem";
            toPointShapefileToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            toPointShapefileToolStripMenuItem.Text = "To Point Shapefile";
            toPointShapefileToolStripMenuItem.Click += toPointShapefileToolStripMenuItem_Click_1;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { userManualToolStripMenuItem, toolStripSeparator2, aboutAccuracyAnalystToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            // 
            // userManualToolStripMenuItem
            // 
            userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            userManualToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            userManualToolStripMenuItem.Text = "User Manual";
            userManualToolStripMenuItem.Click += userManualToolStripMenuItem_Click_1;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(172, 6);
            // 
            // aboutAccuracyAnalystToolStripMenuItem
            // 
            aboutAccuracyAnalystToolStripMenuItem.Name = "aboutAccuracyAnalystToolStripMenuItem";
            aboutAccuracyAnalystToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            aboutAccuracyAnalystToolStripMenuItem.Text = "About LorviTec";
            aboutAccuracyAnalystToolStripMenuItem.Click += aboutAccuracyAnalystToolStripMenuItem_Click_1;
            // 
            // toolStrip1
            // 
            toolStrip1.AllowMerge = false;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnZoomIn, toolStripSeparator5, btnZoomOut, toolStripSeparator6, btnPan, toolStripSeparator7, btnFullExtent, toolStripSeparator8, btnIdentifier, toolStripSeparator1, btnSelectPoint });
            toolStrip1.Location = new System.Drawing.Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1008, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // btnZoomIn
            // 
            btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomIn.Image = (System.Drawing.Image)resources.GetObject("btnZoomIn.Image");
            btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnZoomIn.Name = "btnZoomIn";
            btnZoomIn.Size = new System.Drawing.Size(23, 22);
            btnZoomIn.Text = "Zoom In";
            btnZoomIn.Click += btnZoomIn_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnZoomOut
            // 
            btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomOut.Image = (System.Drawing.Image)resources.GetObject("btnZoomOut.Image");
            btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnZoomOut.Name = "btnZoomOut";
            btnZoomOut.Size = new System.Drawing.Size(23, 22);
            btnZoomOut.Text = "Zoom Out";
            btnZoomOut.Click += btnZoomOut_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPan
            // 
            btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPan.Image = (System.Drawing.Image)resources.GetObject("btnPan.Image");
            btnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPan.Name = "btnPan";
            btnPan.Size = new System.Drawing.Size(23, 22);
            btnPan.Text = "Pan";
            btnPan.Click += btnPan_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFullExtent
            // 
            btnFullExtent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnFullExtent.Image = (System.Drawing.Image)resources.GetObject("btnFullExtent.Image");
            btnFullExtent.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFullExtent.Name = "btnFullExtent";
            btnFullExtent.Size = new System.Drawing.Size(23, 22);
            btnFullExtent.Text = "Full Extent";
            btnFullExtent.Click += btnFullExtent_Click;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnIdentifier
            // 
            btnIdentifier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnIdentifier.Image = (System.Drawing.Image)resources.GetObject("btnIdentifier.Image");
            btnIdentifier.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnIdentifier.Name = "btnIdentifier";
            btnIdentifier.Size = new System.Drawing.Size(23, 22);
            btnIdentifier.Text = "Identifier";
            btnIdentifier.Click += btnIdentifier_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSelectPoint
            // 
            btnSelectPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnSelectPoint.Image = (System.Drawing.Image)resources.GetObject("btnSelectPoint.Image");
            btnSelectPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSelectPoint.Name = "btnSelectPoint";
            btnSelectPoint.Size = new System.Drawing.Size(74, 22);
            btnSelectPoint.Text = "Add Callout";
            btnSelectPoint.Click += btnSelectPoint_Click;
            // 
            // contextMenuDataGrid
            // 
            contextMenuDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ambigiousLocationToolStripMenuItem, obscuredLocationToolStripMenuItem, aboveGroundLocationToolStripMenuItem, damagedLocationToolStripMenuItem, otherToolStripMenuItem, outOfBoundsToolStripMenuItem });
            contextMenuDataGrid.Name = "contextMenuStrip2";
            contextMenuDataGrid.Size = new System.Drawing.Size(197, 136);
            contextMenuDataGrid.Closing += contextMenuDataGrid_Closing;
            // 
            // ambigiousLocationToolStripMenuItem
            // 
            ambigiousLocationToolStripMenuItem.Name = "ambigiousLocationToolStripMenuItem";
            ambigiousLocationToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            ambigiousLocationToolStripMenuItem.Text = "Ambigious location";
            ambigiousLocationToolStripMenuItem.Click += ambigiousLocationToolStripMenuItem_Click;
            // 
            // obscuredLocationToolStripMenuItem
            // 
            obscuredLocationToolStripMenuItem.Name = "obscuredLocationToolStripMenuItem";
            obscuredLocationToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            obscuredLocationToolStripMenuItem.Text = "Obscured location";
            obscuredLocationToolStripMenuItem.Click += obscuredLocationToolStripMenuItem_Click;
            // 
            // aboveGroundLocationToolStripMenuItem
            // 
            aboveGroundLocationToolStripMenuItem.Name = "aboveGroundLocationToolStripMenuItem";
            aboveGroundLocationToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            aboveGroundLocationToolStripMenuItem.Text = "Above ground location";
            aboveGroundLocationToolStripMenuItem.Click += aboveGroundLocationToolStripMenuItem_Click;
            // 
            // damagedLocationToolStripMenuItem
            // 
            damagedLocationToolStripMenuItem.Name = "damagedLocationToolStripMenuItem";
            damagedLocationToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            damagedLocationToolStripMenuItem.Text = "Damaged Location";
            damagedLocationToolStripMenuItem.Click += damagedLocationToolStripMenuItem_Click;
            // 
            // otherToolStripMenuItem
            // 
            otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            otherToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            otherToolStripMenuItem.Text = "Other";
            otherToolStripMenuItem.Click += otherToolStripMenuItem_Click;
            // 
            // outOfBoundsToolStripMenuItem
            // 
            outOfBoundsToolStripMenuItem.Name = "outOfBoundsToolStripMenuItem";
            outOfBoundsToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            outOfBoundsToolStripMenuItem.Text = "Out of bounds";
            outOfBoundsToolStripMenuItem.Visible = false;
            outOfBoundsToolStripMenuItem.Click += outOfBoundsToolStripMenuItem_Click;
            // 
            // contextMenuOptionDynamic
            // 
            contextMenuOptionDynamic.Name = "contextMenuOptionDynamic";
            contextMenuOptionDynamic.Size = new System.Drawing.Size(61, 4);
            // 
            // frmSinglePlanSurveyLocations
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1008, 682);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(1024, 720);
            Name = "frmSinglePlanSurveyLocations";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Survey Planner";
            FormClosing += frmSinglePlanSurveyLocations_FormClosing;
            Load += frmSinglePlanSurveyLocations_Load;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(axMap1)).EndInit();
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
            contextMenuDataGrid.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
