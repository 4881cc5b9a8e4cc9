namespace LorviTec
{
    partial class frmIndexShape
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleImageProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleImageProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addProjectInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addGPSPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csvFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadX1Y1X2Y2DataFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.createGlobalPointIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.createOverviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accuracyAnalystWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.circularErrorPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vectorOffsetPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allUsedPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1Y1ToShapeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x2Y2ToShapeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageReViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createSurveyPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.photoBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.multiProjectAnalysisToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metadataGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gdalTIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gCPDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutAccuracyAnalystToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnPan = new System.Windows.Forms.ToolStripButton();
            this.btnFullExtent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIdentifier = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnSelectPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClearImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnBrowseImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.dragLoadImages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnReview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPhotoBook = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.btniChip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ShapefileLoadOptionsToolStripDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.polygonStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPolygonStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePolygonStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesPolygonStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polylineStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPolylineStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePolylineStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesPolylineStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesPointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuDataGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.outOfBoundsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ambigiousLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obscuredLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboveGroundLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.damagedLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.outlierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blunderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOptionDynamic = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuBulkEdits = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearGrid_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.removeUnmeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAll_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectUnmeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAll_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_axmap = new AxMapWinGIS.AxMap();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_zoomfactorbar = new System.Windows.Forms.TrackBar();
            this.BtnZoomImage = new System.Windows.Forms.Button();
            this.btnSvContextExtent = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCurrentScale = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnUpNavigateDGV = new System.Windows.Forms.Button();
            this.btnDownNavigateDGV = new System.Windows.Forms.Button();
            this.btnBulkEdits = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblImageGCP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRealWorldGCP = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblRmseX = new System.Windows.Forms.Label();
            this.rms_x = new System.Windows.Forms.TextBox();
            this.lblRmseY = new System.Windows.Forms.Label();
            this.rms_y = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbRMSER = new System.Windows.Forms.TextBox();
            this.lblCE90 = new System.Windows.Forms.Label();
            this.ce90 = new System.Windows.Forms.TextBox();
            this.lblCE95 = new System.Windows.Forms.Label();
            this.ce95 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbNSSDA95 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbStandardDevX = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbStandardDevY = new System.Windows.Forms.TextBox();
            this.lblRatio = new System.Windows.Forms.Label();
            this.tbStandardDevh = new System.Windows.Forms.TextBox();
            this.lblBIAS = new System.Windows.Forms.Label();
            this.txtBoxBIAS = new System.Windows.Forms.TextBox();
            this.lblNoObservation = new System.Windows.Forms.Label();
            this.txtBoxNumObservation = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBoxMinDeltaX = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBoxMinDeltaY = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBoxMaxDeltaX = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtBoxMaxDeltaY = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBoxAvgDeltaX = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtBoxAvgDeltaY = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtBoxSkewDeltaX = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBoxSkewDeltaY = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.CBThreshold = new System.Windows.Forms.ComboBox();
            this.txtBoxThreshold = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.CBUnits = new System.Windows.Forms.ComboBox();
            this.btnCaclRMSE = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.picturebox_circularPlot = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox_vectorPlot = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ScalingFactor = new System.Windows.Forms.TextBox();
            this.cbShowSurveyedLocation = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuDataGrid.SuspendLayout();
            this.contextMenuBulkEdits.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolsToolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // fToolStripMenuItem
            // 
            this.fToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator16,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fToolStripMenuItem.Name = "fToolStripMenuItem";
            this.fToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleImageProjectToolStripMenuItem,
            this.multipleImageProjectToolStripMenuItem});
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "&New";
            this.singleImageProjectToolStripMenuItem.Name = "singleImageProjectToolStripMenuItem";
            this.singleImageProjectToolStripMenuItem.Text = "Single Image Project";
            this.singleImageProjectToolStripMenuItem.Click += new System.EventHandler(this.singleImageProjectToolStripMenuItem_Click);
            this.multipleImageProjectToolStripMenuItem.Name = "multipleImageProjectToolStripMenuItem";
            this.multipleImageProjectToolStripMenuItem.Text = "Multiple Image Project";
            this.multipleImageProjectToolStripMenuItem.Click += new System.EventHandler(this.multipleImageProjectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem1});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open";
            this.projectToolStripMenuItem1.Name = "projectToolStripMenuItem1";
            this.projectToolStripMenuItem1.Text = "Project...";
            this.projectToolStripMenuItem1.Click += new System.EventHandler(this.projectToolStripMenuItem1_Click);
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addProjectInformationToolStripMenuItem,
            this.addShapeToolStripMenuItem,
            this.addGPSPointsToolStripMenuItem,
            this.toolStripSeparator3,
            this.createGlobalPointIDToolStripMenuItem,
            this.toolStripSeparator17,
            this.createOverviewToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.addProjectInformationToolStripMenuItem.Name = "addProjectInformationToolStripMenuItem";
            this.addProjectInformationToolStripMenuItem.Text = "Add Project Information...";
            this.addProjectInformationToolStripMenuItem.Click += new System.EventHandler(this.addProjectInformationToolStripMenuItem_Click);
            this.addShapeToolStripMenuItem.Name = "addShapeToolStripMenuItem";
            this.addShapeToolStripMenuItem.Text = "Add Shape...";
            this.addShapeToolStripMenuItem.Click += new System.EventHandler(this.addShapeToolStripMenuItem_Click);
            this.addGPSPointsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csvFileToolStripMenuItem,
            this.loadX1Y1X2Y2DataFileToolStripMenuItem});
            this.addGPSPointsToolStripMenuItem.Name = "addGPSPointsToolStripMenuItem";
            this.addGPSPointsToolStripMenuItem.Text = "Add GPS Points";
            this.csvFileToolStripMenuItem.Name = "csvFileToolStripMenuItem";
            this.csvFileToolStripMenuItem.Text = "CSV File...";
            this.csvFileToolStripMenuItem.Click += new System.EventHandler(this.csvFileToolStripMenuItem_Click);
            this.loadX1Y1X2Y2DataFileToolStripMenuItem.Name = "loadX1Y1X2Y2DataFileToolStripMenuItem";
            this.loadX1Y1X2Y2DataFileToolStripMenuItem.Text = "X1 Y1 X2 Y2 Data File...";
            this.loadX1Y1X2Y2DataFileToolStripMenuItem.Click += new System.EventHandler(this.loadX1Y1X2Y2DataFileToolStripMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.createGlobalPointIDToolStripMenuItem.Name = "createGlobalPointIDToolStripMenuItem";
            this.createGlobalPointIDToolStripMenuItem.Text = "Create Global Point ID...";
            this.createGlobalPointIDToolStripMenuItem.Click += new System.EventHandler(this.createGlobalPointIDToolStripMenuItem_Click);
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.createOverviewToolStripMenuItem.Name = "createOverviewToolStripMenuItem";
            this.createOverviewToolStripMenuItem.Text = "Create Overview";
            this.createOverviewToolStripMenuItem.Click += new System.EventHandler(this.createOverviewToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.snapShotToolStripMenuItem,
            this.toolStripSeparator18,
            this.dataToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export";
            this.snapShotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.accuracyAnalystWindowToolStripMenuItem,
            this.mapToolStripMenuItem,
            this.circularErrorPlotToolStripMenuItem,
            this.vectorOffsetPlotToolStripMenuItem});
            this.snapShotToolStripMenuItem.Name = "snapShotToolStripMenuItem";
            this.snapShotToolStripMenuItem.Text = "SnapShot";
            this.accuracyAnalystWindowToolStripMenuItem.Name = "accuracyAnalystWindowToolStripMenuItem";
            this.accuracyAnalystWindowToolStripMenuItem.Text = "Window...";
            this.accuracyAnalystWindowToolStripMenuItem.Click += new System.EventHandler(this.accuracyAnalystWindowToolStripMenuItem_Click);
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Text = "Map...";
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            this.circularErrorPlotToolStripMenuItem.Name = "circularErrorPlotToolStripMenuItem";
            this.circularErrorPlotToolStripMenuItem.Text = "Circular Error Plot...";
            this.circularErrorPlotToolStripMenuItem.Click += new System.EventHandler(this.circularErrorPlotToolStripMenuItem_Click);
            this.vectorOffsetPlotToolStripMenuItem.Name = "vectorOffsetPlotToolStripMenuItem";
            this.vectorOffsetPlotToolStripMenuItem.Text = "Vector Offset Plot...";
            this.vectorOffsetPlotToolStripMenuItem.Click += new System.EventHandler(this.vectorOffsetPlotToolStripMenuItem_Click);
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allUsedPointsToolStripMenuItem,
            this.x1Y1ToShapeFileToolStripMenuItem,
            this.x2Y2ToShapeFileToolStripMenuItem});
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Text = "Data";
            this.allUsedPointsToolStripMenuItem.Name = "allUsedPointsToolStripMenuItem";
            this.allUsedPointsToolStripMenuItem.Text = "All Used Points...";
            this.allUsedPointsToolStripMenuItem.Click += new System.EventHandler(this.allUsedPointsToolStripMenuItem_Click);
            this.x1Y1ToShapeFileToolStripMenuItem.Name = "x1Y1ToShapeFileToolStripMenuItem";
            this.x1Y1ToShapeFileToolStripMenuItem.Text = "X1 Y1 to Shapefile...";
            this.x1Y1ToShapeFileToolStripMenuItem.Click += new System.EventHandler(this.x1Y1ToShapeFileToolStripMenuItem_Click);
            this.x2Y2ToShapeFileToolStripMenuItem.Name = "x2Y2ToShapeFileToolStripMenuItem";
            this.x2Y2ToShapeFileToolStripMenuItem.Text = "X2 Y2 to Shapefile...";
            this.x2Y2ToShapeFileToolStripMenuItem.Click += new System.EventHandler(this.x2Y2ToShapeFileToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem1
            // 
            this.toolsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageReViewToolStripMenuItem,
            this.createSurveyPointsToolStripMenuItem,
            this.toolStripSeparator20,
            this.photoBookToolStripMenuItem,
            this.reportToolStripMenuItem,
            this.toolStripSeparator21,
            this.multiProjectAnalysisToolToolStripMenuItem,
            this.metadataGeneratorToolStripMenuItem,
            this.gdalTIndexToolStripMenuItem,
            this.gCPDatabaseToolStripMenuItem,
            this.toolStripSeparator22,
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem1.Name = "toolsToolStripMenuItem1";
            this.toolsToolStripMenuItem1.Text = "&Modules";
            this.imageReViewToolStripMenuItem.Name = "imageReViewToolStripMenuItem";
            this.imageReViewToolStripMenuItem.Text = "Image ReView";
            this.imageReViewToolStripMenuItem.Click += new System.EventHandler(this.imageReViewToolStripMenuItem_Click);
            this.createSurveyPointsToolStripMenuItem.Name = "createSurveyPointsToolStripMenuItem";
            this.createSurveyPointsToolStripMenuItem.Text = "Create Survey Points";
            this.createSurveyPointsToolStripMenuItem.Click += new System.EventHandler(this.createSurveyPointsToolStripMenuItem_Click_1);
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.photoBookToolStripMenuItem.Name = "photoBookToolStripMenuItem";
            this.photoBookToolStripMenuItem.Text = "Photo Book";
            this.photoBookToolStripMenuItem.Click += new System.EventHandler(this.photoBookToolStripMenuItem_Click);
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Text = "Report...";
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.multiProjectAnalysisToolToolStripMenuItem.Name = "multiProjectAnalysisToolToolStripMenuItem";
            this.multiProjectAnalysisToolToolStripMenuItem.Text = "Multi Project Analysis Tool";
            this.multiProjectAnalysisToolToolStripMenuItem.Click += new System.EventHandler(this.multiProjectAnalysisToolToolStripMenuItem_Click);
            this.metadataGeneratorToolStripMenuItem.Name = "metadataGeneratorToolStripMenuItem";
            this.metadataGeneratorToolStripMenuItem.Text = "Metadata Generator";
            this.metadataGeneratorToolStripMenuItem.Click += new System.EventHandler(this.metadataGeneratorToolStripMenuItem_Click);
            this.gdalTIndexToolStripMenuItem.Name = "gdalTIndexToolStripMenuItem";
            this.gdalTIndexToolStripMenuItem.Text = "GDAL TIndex";
            this.gdalTIndexToolStripMenuItem.Click += new System.EventHandler(this.gdalTIndexToolStripMenuItem_Click);
            this.gCPDatabaseToolStripMenuItem.Name = "gCPDatabaseToolStripMenuItem";
            this.gCPDatabaseToolStripMenuItem.Text = "GCP Database";
            this.gCPDatabaseToolStripMenuItem.Click += new System.EventHandler(this.gCPDatabaseToolStripMenuItem_Click);
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem,
            this.aboutAccuracyAnalystToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            this.aboutAccuracyAnalystToolStripMenuItem.Name = "aboutAccuracyAnalystToolStripMenuItem";
            this.aboutAccuracyAnalystToolStripMenuItem.Text = "About...";
            this.aboutAccuracyAnalystToolStripMenuItem.Click += new System.EventHandler(this.aboutAccuracyAnalystToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnPan,
            this.btnFullExtent,
            this.toolStripSeparator8,
            this.btnIdentifier,
            this.toolStripSeparator9});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 1;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Text = "Zoom In";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Text = "Zoom Out";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            this.btnPan.Name = "btnPan";
            this.btnPan.Text = "Pan";
            this.btnPan.Click += new System.EventHandler(this.btnPan_Click);
            this.btnFullExtent.Name = "btnFullExtent";
            this.btnFullExtent.Text = "Full Extent";
            this.btnFullExtent.Click += new System.EventHandler(this.btnFullExtent_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.btnIdentifier.Name = "btnIdentifier";
            this.btnIdentifier.Text = "Identify";
            this.btnIdentifier.Click += new System.EventHandler(this.btnIdentifier_Click);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectPoint,
            this.toolStripSeparator6,
            this.btnClearImage,
            this.toolStripSeparator4,
            this.BtnBrowseImage,
            this.toolStripSeparator5,
            this.dragLoadImages,
            this.toolStripSeparator10});
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.TabIndex = 2;
            this.btnSelectPoint.Name = "btnSelectPoint";
            this.btnSelectPoint.Text = "Select Point";
            this.btnSelectPoint.Click += new System.EventHandler(this.btnSelectPoint_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.btnClearImage.Name = "btnClearImage";
            this.btnClearImage.Text = "Clear Image";
            this.btnClearImage.Click += new System.EventHandler(this.btnClearImage_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.BtnBrowseImage.Name = "BtnBrowseImage";
            this.BtnBrowseImage.Text = "Browse Image";
            this.BtnBrowseImage.Click += new System.EventHandler(this.BtnBrowseImage_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.dragLoadImages.Name = "dragLoadImages";
            this.dragLoadImages.Text = "Drag Load Images";
            this.dragLoadImages.Click += new System.EventHandler(this.dragLoadImages_Click);
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnReview,
            this.toolStripSeparator13,
            this.btnPhotoBook,
            this.toolStripSeparator14,
            this.btniChip,
            this.toolStripSeparator11,
            this.ShapefileLoadOptionsToolStripDropDown,
            this.toolStripSeparator12});
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.TabIndex = 3;
            this.btnReview.Name = "btnReview";
            this.btnReview.Text = "Review Points";
            this.btnReview.Click += new System.EventHandler(this.btnReview_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.btnPhotoBook.Name = "btnPhotoBook";
            this.btnPhotoBook.Text = "Photo Book";
            this.btnPhotoBook.Click += new System.EventHandler(this.btnPhotoBook_Click);
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.btniChip.Name = "btniChip";
            this.btniChip.Text = "iChip";
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.ShapefileLoadOptionsToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.polygonStripMenuItem,
            this.polylineStripMenuItem,
            this.PointStripMenuItem});
            this.ShapefileLoadOptionsToolStripDropDown.Name = "ShapefileLoadOptionsToolStripDropDown";
            this.ShapefileLoadOptionsToolStripDropDown.Text = "Ancillary Layers";
            this.polygonStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPolygonStripMenuItem,
            this.removePolygonStripMenuItem,
            this.propertiesPolygonStripMenuItem});
            this.polygonStripMenuItem.Name = "polygonStripMenuItem";
            this.polygonStripMenuItem.Text = "Polygon";
            this.openPolygonStripMenuItem.Name = "openPolygonStripMenuItem";
            this.openPolygonStripMenuItem.Text = "Open...";
            this.openPolygonStripMenuItem.Click += new System.EventHandler(this.openPolygonStripMenuItem_Click);
            this.removePolygonStripMenuItem.Name = "removePolygonStripMenuItem";
            this.removePolygonStripMenuItem.Text = "Remove";
            this.removePolygonStripMenuItem.Click += new System.EventHandler(this.removePolygonStripMenuItem_Click);
            this.propertiesPolygonStripMenuItem.Name = "propertiesPolygonStripMenuItem";
            this.propertiesPolygonStripMenuItem.Text = "Properties";
            this.polylineStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPolylineStripMenuItem,
            this.removePolylineStripMenuItem,
            this.propertiesPolylineStripMenuItem});
            this.polylineStripMenuItem.Name = "polylineStripMenuItem";
            this.polylineStripMenuItem.Text = "Polyline";
            this.openPolylineStripMenuItem.Name = "openPolylineStripMenuItem";
            this.openPolylineStripMenuItem.Text = "Open...";
            this.openPolylineStripMenuItem.Click += new System.EventHandler(this.openPolylineStripMenuItem_Click);
            this.removePolylineStripMenuItem.Name = "removePolylineStripMenuItem";
            this.removePolylineStripMenuItem.Text = "Remove";
            this.removePolylineStripMenuItem.Click += new System.EventHandler(this.removePolylineStripMenuItem_Click);
            this.propertiesPolylineStripMenuItem.Name = "propertiesPolylineStripMenuItem";
            this.propertiesPolylineStripMenuItem.Text = "Properties";
            this.PointStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPointStripMenuItem,
            this.removePointStripMenuItem,
            this.propertiesPointStripMenuItem});
            this.PointStripMenuItem.Name = "PointStripMenuItem";
            this.PointStripMenuItem.Text = "Point";
            this.openPointStripMenuItem.Name = "openPointStripMenuItem";
            this.openPointStripMenuItem.Text = "Open...";
            this.openPointStripMenuItem.Click += new System.EventHandler(this.openPointStripMenuItem_Click);
            this.removePointStripMenuItem.Name = "removePointStripMenuItem";
            this.removePointStripMenuItem.Text = "Remove";
            this.removePointStripMenuItem.Click += new System.EventHandler(this.removePointStripMenuItem_Click);
            this.propertiesPointStripMenuItem.Name = "propertiesPointStripMenuItem";
            this.propertiesPointStripMenuItem.Text = "Properties";
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 5;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // contextMenuDataGrid
            // 
            this.contextMenuDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outOfBoundsToolStripMenuItem,
            this.ambigiousLocationToolStripMenuItem,
            this.obscuredLocationToolStripMenuItem,
            this.aboveGroundLocationToolStripMenuItem,
            this.damagedLocationToolStripMenuItem,
            this.otherToolStripMenuItem,
            this.toolStripSeparator15,
            this.outlierToolStripMenuItem,
            this.blunderToolStripMenuItem});
            this.contextMenuDataGrid.Name = "contextMenuDataGrid";
            this.contextMenuDataGrid.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuDataGrid_Closing);
            this.outOfBoundsToolStripMenuItem.Name = "outOfBoundsToolStripMenuItem";
            this.outOfBoundsToolStripMenuItem.Text = "Out of Bounds";
            this.outOfBoundsToolStripMenuItem.Click += new System.EventHandler(this.outOfBoundsToolStripMenuItem_Click);
            this.ambigiousLocationToolStripMenuItem.Name = "ambigiousLocationToolStripMenuItem";
            this.ambigiousLocationToolStripMenuItem.Text = "Ambiguous Location";
            this.ambigiousLocationToolStripMenuItem.Click += new System.EventHandler(this.ambigiousLocationToolStripMenuItem_Click);
            this.obscuredLocationToolStripMenuItem.Name = "obscuredLocationToolStripMenuItem";
            this.obscuredLocationToolStripMenuItem.Text = "Obscured Location";
            this.obscuredLocationToolStripMenuItem.Click += new System.EventHandler(this.obscuredLocationToolStripMenuItem_Click);
            this.aboveGroundLocationToolStripMenuItem.Name = "aboveGroundLocationToolStripMenuItem";
            this.aboveGroundLocationToolStripMenuItem.Text = "Above Ground Location";
            this.aboveGroundLocationToolStripMenuItem.Click += new System.EventHandler(this.aboveGroundLocationToolStripMenuItem_Click);
            this.damagedLocationToolStripMenuItem.Name = "damagedLocationToolStripMenuItem";
            this.damagedLocationToolStripMenuItem.Text = "Damaged Location";
            this.damagedLocationToolStripMenuItem.Click += new System.EventHandler(this.damagedLocationToolStripMenuItem_Click);
            this.otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            this.otherToolStripMenuItem.Text = "Other";
            this.otherToolStripMenuItem.Click += new System.EventHandler(this.otherToolStripMenuItem_Click);
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.outlierToolStripMenuItem.Name = "outlierToolStripMenuItem";
            this.outlierToolStripMenuItem.Text = "Outlier";
            this.outlierToolStripMenuItem.Click += new System.EventHandler(this.outlierToolStripMenuItem_Click);
            this.blunderToolStripMenuItem.Name = "blunderToolStripMenuItem";
            this.blunderToolStripMenuItem.Text = "Blunder";
            this.blunderToolStripMenuItem.Click += new System.EventHandler(this.blunderToolStripMenuItem_Click);
            // 
            // contextMenuOptionDynamic
            // 
            this.contextMenuOptionDynamic.Name = "contextMenuOptionDynamic";
            this.contextMenuOptionDynamic.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuOptionDynamic_Closing);
            // 
            // contextMenuBulkEdits
            // 
            this.contextMenuBulkEdits.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearGrid_BulkEditsContext,
            this.removeUnmeasured_BulkEditsContext,
            this.unselectAll_BulkEditsContext,
            this.unselectUnmeasured_BulkEditsContext,
            this.selectAll_BulkEditsContext,
            this.selectMeasured_BulkEditsContext});
            this.contextMenuBulkEdits.Name = "contextMenuBulkEdits";
            this.contextMenuBulkEdits.Opened += new System.EventHandler(this.contextMenuBulkEdits_Opened);
            this.clearGrid_BulkEditsContext.Name = "clearGrid_BulkEditsContext";
            this.clearGrid_BulkEditsContext.Text = "Clear Grid";
            this.clearGrid_BulkEditsContext.Click += new System.EventHandler(this.clearGrid_BulkEditsContext_Click);
            this.removeUnmeasured_BulkEditsContext.Name = "removeUnmeasured_BulkEditsContext";
            this.removeUnmeasured_BulkEditsContext.Text = "Remove Unmeasured";
            this.removeUnmeasured_BulkEditsContext.Click += new System.EventHandler(this.removeUnmeasured_BulkEditsContext_Click);
            this.unselectAll_BulkEditsContext.Name = "unselectAll_BulkEditsContext";
            this.unselectAll_BulkEditsContext.Text = "Unselect All";
            this.unselectAll_BulkEditsContext.Click += new System.EventHandler(this.unselectAll_BulkEditsContext_Click);
            this.unselectUnmeasured_BulkEditsContext.Name = "unselectUnmeasured_BulkEditsContext";
            this.unselectUnmeasured_BulkEditsContext.Text = "Unselect Unmeasured";
            this.unselectUnmeasured_BulkEditsContext.Click += new System.EventHandler(this.unselectUnmeasured_BulkEditsContext_Click);
            this.selectAll_BulkEditsContext.Name = "selectAll_BulkEditsContext";
            this.selectAll_BulkEditsContext.Text = "Select All";
            this.selectAll_BulkEditsContext.Click += new System.EventHandler(this.selectAll_BulkEditsContext_Click);
            this.selectMeasured_BulkEditsContext.Name = "selectMeasured_BulkEditsContext";
            this.selectMeasured_BulkEditsContext.Text = "Select Measured";
            this.selectMeasured_BulkEditsContext.Click += new System.EventHandler(this.selectMeasured_BulkEditsContext_Click);
            // 
            // splitContainer1: map on the left, grid, statistics and plots on the right
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.m_axmap);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox5);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1384, 760);
            this.splitContainer1.SplitterDistance = 550;
            this.splitContainer1.TabIndex = 4;
            // 
            // m_axmap
            // 
            this.m_axmap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_axmap.Name = "m_axmap";
            this.m_axmap.TabIndex = 0;
            this.m_axmap.SelectBoxFinal += new AxMapWinGIS._DMapEvents_SelectBoxFinalEventHandler(this.axMap1_SelectBoxFinal);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.m_zoomfactorbar);
            this.groupBox4.Controls.Add(this.BtnZoomImage);
            this.groupBox4.Controls.Add(this.btnSvContextExtent);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(550, 70);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Zoom";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 28);
            this.label10.Name = "label10";
            this.label10.Text = "Zoom factor";
            this.m_zoomfactorbar.Location = new System.Drawing.Point(80, 18);
            this.m_zoomfactorbar.Name = "m_zoomfactorbar";
            this.m_zoomfactorbar.Size = new System.Drawing.Size(250, 45);
            this.m_zoomfactorbar.TabIndex = 0;
            this.m_zoomfactorbar.MouseCaptureChanged += new System.EventHandler(this.BtnSlideBar_MouseCaptureChanged);
            this.m_zoomfactorbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnSlideBar_MouseUp);
            this.m_zoomfactorbar.Scroll += new System.EventHandler(this.BtnSlideBar_Scroll);
            this.BtnZoomImage.Location = new System.Drawing.Point(340, 24);
            this.BtnZoomImage.Name = "BtnZoomImage";
            this.BtnZoomImage.Size = new System.Drawing.Size(100, 25);
            this.BtnZoomImage.TabIndex = 1;
            this.BtnZoomImage.Text = "Zoom Image";
            this.BtnZoomImage.Click += new System.EventHandler(this.BtnZoomImage_Click);
            this.btnSvContextExtent.Location = new System.Drawing.Point(446, 24);
            this.btnSvContextExtent.Name = "btnSvContextExtent";
            this.btnSvContextExtent.Size = new System.Drawing.Size(100, 25);
            this.btnSvContextExtent.TabIndex = 2;
            this.btnSvContextExtent.Text = "Context Extent";
            this.btnSvContextExtent.Click += new System.EventHandler(this.btnSvContextExtent_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.txtCurrentScale);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(550, 50);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Map Scale";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Text = "1 :";
            this.txtCurrentScale.Location = new System.Drawing.Point(30, 19);
            this.txtCurrentScale.Name = "txtCurrentScale";
            this.txtCurrentScale.Size = new System.Drawing.Size(120, 20);
            this.txtCurrentScale.TabIndex = 0;
            this.txtCurrentScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentScale_KeyDown);
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(160, 22);
            this.label11.Name = "label11";
            this.label11.Text = "Type a scale and press Enter";
            // 
            // splitContainer2: grid above, statistics and plots below
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Size = new System.Drawing.Size(830, 760);
            this.splitContainer2.SplitterDistance = 440;
            this.splitContainer2.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridView1_CellStateChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseClick);
            this.dataGridView1.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGridView1_RowStateChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnUpNavigateDGV);
            this.groupBox3.Controls.Add(this.btnDownNavigateDGV);
            this.groupBox3.Controls.Add(this.btnBulkEdits);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.lblImageGCP);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lblRealWorldGCP);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(830, 50);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Points";
            this.btnUpNavigateDGV.Location = new System.Drawing.Point(6, 17);
            this.btnUpNavigateDGV.Name = "btnUpNavigateDGV";
            this.btnUpNavigateDGV.Size = new System.Drawing.Size(75, 25);
            this.btnUpNavigateDGV.TabIndex = 0;
            this.btnUpNavigateDGV.Text = "Up";
            this.btnUpNavigateDGV.Click += new System.EventHandler(this.btnUpNavigateDGV_Click);
            this.btnDownNavigateDGV.Location = new System.Drawing.Point(87, 17);
            this.btnDownNavigateDGV.Name = "btnDownNavigateDGV";
            this.btnDownNavigateDGV.Size = new System.Drawing.Size(75, 25);
            this.btnDownNavigateDGV.TabIndex = 1;
            this.btnDownNavigateDGV.Text = "Down";
            this.btnDownNavigateDGV.Click += new System.EventHandler(this.btnDownNavigateDGV_Click);
            this.btnBulkEdits.Location = new System.Drawing.Point(168, 17);
            this.btnBulkEdits.Name = "btnBulkEdits";
            this.btnBulkEdits.Size = new System.Drawing.Size(90, 25);
            this.btnBulkEdits.TabIndex = 2;
            this.btnBulkEdits.Text = "Bulk Edits";
            this.btnBulkEdits.Click += new System.EventHandler(this.btnBulkEdits_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 23);
            this.label2.Name = "label2";
            this.label2.Text = "X1, Y1:";
            this.lblImageGCP.AutoSize = true;
            this.lblImageGCP.Location = new System.Drawing.Point(325, 23);
            this.lblImageGCP.Name = "lblImageGCP";
            this.lblImageGCP.Text = "Image GCP";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(420, 23);
            this.label1.Name = "label1";
            this.label1.Text = "X2, Y2:";
            this.lblRealWorldGCP.AutoSize = true;
            this.lblRealWorldGCP.Location = new System.Drawing.Point(465, 23);
            this.lblRealWorldGCP.Name = "lblRealWorldGCP";
            this.lblRealWorldGCP.Text = "Real World GCP";
            // 
            // groupBox2: statistics
            // 
            this.groupBox2.Controls.Add(this.lblRmseX);
            this.groupBox2.Controls.Add(this.rms_x);
            this.groupBox2.Controls.Add(this.lblRmseY);
            this.groupBox2.Controls.Add(this.rms_y);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.tbRMSER);
            this.groupBox2.Controls.Add(this.lblCE90);
            this.groupBox2.Controls.Add(this.ce90);
            this.groupBox2.Controls.Add(this.lblCE95);
            this.groupBox2.Controls.Add(this.ce95);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.tbNSSDA95);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.tbStandardDevX);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.tbStandardDevY);
            this.groupBox2.Controls.Add(this.lblRatio);
            this.groupBox2.Controls.Add(this.tbStandardDevh);
            this.groupBox2.Controls.Add(this.lblBIAS);
            this.groupBox2.Controls.Add(this.txtBoxBIAS);
            this.groupBox2.Controls.Add(this.lblNoObservation);
            this.groupBox2.Controls.Add(this.txtBoxNumObservation);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtBoxMinDeltaX);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtBoxMinDeltaY);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtBoxMaxDeltaX);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtBoxMaxDeltaY);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtBoxAvgDeltaX);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtBoxAvgDeltaY);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.txtBoxSkewDeltaX);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.txtBoxSkewDeltaY);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.CBThreshold);
            this.groupBox2.Controls.Add(this.txtBoxThreshold);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.CBUnits);
            this.groupBox2.Controls.Add(this.btnCaclRMSE);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 316);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Statistics";
            this.StatisticsRow(this.lblRmseX, "lblRmseX", "RMSE X", this.rms_x, "rms_x", 0, 0);
            this.StatisticsRow(this.lblRmseY, "lblRmseY", "RMSE Y", this.rms_y, "rms_y", 0, 1);
            this.StatisticsRow(this.label9, "label9", "RMSE R", this.tbRMSER, "tbRMSER", 0, 2);
            this.StatisticsRow(this.lblCE90, "lblCE90", "CE90", this.ce90, "ce90", 0, 3);
            this.StatisticsRow(this.lblCE95, "lblCE95", "CE95", this.ce95, "ce95", 0, 4);
            this.StatisticsRow(this.label20, "label20", "NSSDA 95%", this.tbNSSDA95, "tbNSSDA95", 0, 5);
            this.StatisticsRow(this.label23, "label23", "Std Dev X", this.tbStandardDevX, "tbStandardDevX", 0, 6);
            this.StatisticsRow(this.label24, "label24", "Std Dev Y", this.tbStandardDevY, "tbStandardDevY", 0, 7);
            this.StatisticsRow(this.lblRatio, "lblRatio", "Std Dev H", this.tbStandardDevh, "tbStandardDevh", 0, 8);
            this.StatisticsRow(this.lblBIAS, "lblBIAS", "Bias", this.txtBoxBIAS, "txtBoxBIAS", 0, 9);
            this.StatisticsRow(this.lblNoObservation, "lblNoObservation", "Observations", this.txtBoxNumObservation, "txtBoxNumObservation", 0, 10);
            this.StatisticsRow(this.label6, "label6", "Min dX", this.txtBoxMinDeltaX, "txtBoxMinDeltaX", 1, 0);
            this.StatisticsRow(this.label7, "label7", "Min dY", this.txtBoxMinDeltaY, "txtBoxMinDeltaY", 1, 1);
            this.StatisticsRow(this.label12, "label12", "Max dX", this.txtBoxMaxDeltaX, "txtBoxMaxDeltaX", 1, 2);
            this.StatisticsRow(this.label13, "label13", "Max dY", this.txtBoxMaxDeltaY, "txtBoxMaxDeltaY", 1, 3);
            this.StatisticsRow(this.label14, "label14", "Mean dX", this.txtBoxAvgDeltaX, "txtBoxAvgDeltaX", 1, 4);
            this.StatisticsRow(this.label15, "label15", "Mean dY", this.txtBoxAvgDeltaY, "txtBoxAvgDeltaY", 1, 5);
            this.StatisticsRow(this.label17, "label17", "Skew dX", this.txtBoxSkewDeltaX, "txtBoxSkewDeltaX", 1, 6);
            this.StatisticsRow(this.label16, "label16", "Skew dY", this.txtBoxSkewDeltaY, "txtBoxSkewDeltaY", 1, 7);
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(168, 222);
            this.label19.Name = "label19";
            this.label19.Text = "Units";
            this.CBUnits.Location = new System.Drawing.Point(208, 219);
            this.CBUnits.Name = "CBUnits";
            this.CBUnits.Size = new System.Drawing.Size(113, 21);
            this.CBUnits.TabIndex = 40;
            this.CBUnits.SelectedIndexChanged += new System.EventHandler(this.CBUnits_SelectedIndexChanged);
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(168, 247);
            this.label18.Name = "label18";
            this.label18.Text = "Threshold";
            this.CBThreshold.Location = new System.Drawing.Point(228, 244);
            this.CBThreshold.Name = "CBThreshold";
            this.CBThreshold.Size = new System.Drawing.Size(93, 21);
            this.CBThreshold.TabIndex = 41;
            this.CBThreshold.SelectedIndexChanged += new System.EventHandler(this.CBThreshold_SelectedIndexChanged);
            this.txtBoxThreshold.Location = new System.Drawing.Point(168, 269);
            this.txtBoxThreshold.Name = "txtBoxThreshold";
            this.txtBoxThreshold.Size = new System.Drawing.Size(60, 20);
            this.txtBoxThreshold.TabIndex = 42;
            this.txtBoxThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxThreshold_KeyDown);
            this.btnCaclRMSE.Location = new System.Drawing.Point(232, 267);
            this.btnCaclRMSE.Name = "btnCaclRMSE";
            this.btnCaclRMSE.Size = new System.Drawing.Size(89, 24);
            this.btnCaclRMSE.TabIndex = 43;
            this.btnCaclRMSE.Text = "Calc RMSE";
            this.btnCaclRMSE.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1: circular error and vector offset plots
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.picturebox_circularPlot);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.pictureBox_vectorPlot);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ScalingFactor);
            this.groupBox1.Controls.Add(this.cbShowSurveyedLocation);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 316);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Plots";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Text = "Circular Error Plot";
            this.picturebox_circularPlot.BackColor = System.Drawing.Color.White;
            this.picturebox_circularPlot.Location = new System.Drawing.Point(6, 36);
            this.picturebox_circularPlot.Name = "picturebox_circularPlot";
            this.picturebox_circularPlot.Size = new System.Drawing.Size(240, 220);
            this.picturebox_circularPlot.TabStop = false;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(250, 18);
            this.label5.Name = "label5";
            this.label5.Text = "Vector Offset Plot";
            this.pictureBox_vectorPlot.BackColor = System.Drawing.Color.White;
            this.pictureBox_vectorPlot.Location = new System.Drawing.Point(250, 36);
            this.pictureBox_vectorPlot.Name = "pictureBox_vectorPlot";
            this.pictureBox_vectorPlot.Size = new System.Drawing.Size(240, 220);
            this.pictureBox_vectorPlot.TabStop = false;
            this.pictureBox_vectorPlot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_VectorPlot_MouseMove);
            this.pictureBox_vectorPlot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_VectorPlot_MouseUp);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(250, 267);
            this.label8.Name = "label8";
            this.label8.Text = "Scale";
            this.ScalingFactor.Location = new System.Drawing.Point(290, 264);
            this.ScalingFactor.Name = "ScalingFactor";
            this.ScalingFactor.Size = new System.Drawing.Size(60, 20);
            this.ScalingFactor.TabIndex = 0;
            this.ScalingFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scalingFactor_KeyDown);
            this.cbShowSurveyedLocation.AutoSize = true;
            this.cbShowSurveyedLocation.Location = new System.Drawing.Point(6, 266);
            this.cbShowSurveyedLocation.Name = "cbShowSurveyedLocation";
            this.cbShowSurveyedLocation.TabIndex = 1;
            this.cbShowSurveyedLocation.Text = "Show surveyed locations";
            this.cbShowSurveyedLocation.CheckedChanged += new System.EventHandler(this.cbShowSurveyedLocation_CheckedChanged);
            // 
            // frmIndexShape
            // 
            this.ClientSize = new System.Drawing.Size(1384, 861);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmIndexShape";
            this.Text = "LorviTec";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIndexShape_FormClosing);
            this.Load += new System.EventHandler(this.frmIndexShape_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmIndexShape_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmIndexShape_KeyUp);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuDataGrid.ResumeLayout(false);
            this.contextMenuBulkEdits.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places one label/text box pair of the statistics group: two columns, one row every 25 pixels.
        /// </summary>
        private void StatisticsRow(System.Windows.Forms.Label label, string labelName, string text, System.Windows.Forms.TextBox textBox, string textBoxName, int column, int row)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(6 + column * 162, 22 + row * 25);
            label.Name = labelName;
            label.Text = text;
            textBox.Location = new System.Drawing.Point(84 + column * 162, 19 + row * 25);
            textBox.Name = textBoxName;
            textBox.Size = new System.Drawing.Size(75, 20);
        }

        #endregion
    }
}
