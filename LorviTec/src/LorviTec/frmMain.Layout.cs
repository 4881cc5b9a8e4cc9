/*
 * Builds the main window: menus, toolbar, status bar, context menus, map, grid and five group
 * boxes nested in two split containers, with each control event wired to a handler of the partial
 * class. Each group box gets its size before its placeRows call, because placeRows derives column
 * width from the box width.
 */
using System;

namespace LorviTec
{
    public partial class frmMain
    {
        /// <summary>
        /// Creates and places the controls declared in frmMain.cs and attaches their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutAccuracyAnalystToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addGPSPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csvFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnPan = new System.Windows.Forms.ToolStripButton();
            this.btnFullExtent = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelectPoint = new System.Windows.Forms.ToolStripButton();
            this.axMap1 = new AxMapWinGIS.AxMap();
            this.createOverviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblImageGCP = new System.Windows.Forms.Label();
            this.lblRealWorldGCP = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCaclRMSE = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSvContextExtent = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnSlideBar = new System.Windows.Forms.TrackBar();
            this.btnUpNavigateDGV = new System.Windows.Forms.Button();
            this.btnDownNavigateDGV = new System.Windows.Forms.Button();
            this.btnBulkEdits = new System.Windows.Forms.Button();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleImageProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleImageProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnRegraph = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox_vectorPlot = new System.Windows.Forms.PictureBox();
            this.picturebox_circularPlot = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ScalingFactor = new System.Windows.Forms.TextBox();
            this.addProjectInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBoxThreshold = new System.Windows.Forms.TextBox();
            this.CBUnits = new System.Windows.Forms.ComboBox();
            this.CBThreshold = new System.Windows.Forms.ComboBox();
            this.contextMenuDataGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.outOfBoundsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ambigiousLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obscuredLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboveGroundLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.damagedLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbShowSurveyedLocation = new System.Windows.Forms.CheckBox();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accuracyAnalystWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.circularErrorPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vectorOffsetPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allUsedPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x1Y1ToShapeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x2Y2ToShapeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPhotoBook = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.photoBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.outlierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blunderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOptionDynamic = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createGlobalPointIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbStandardDevX = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbStandardDevY = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbNSSDA95 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbRMSER = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBIAS = new System.Windows.Forms.Label();
            this.txtBoxSkewDeltaX = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtBoxBIAS = new System.Windows.Forms.TextBox();
            this.txtBoxNumObservation = new System.Windows.Forms.TextBox();
            this.lblNoObservation = new System.Windows.Forms.Label();
            this.txtBoxSkewDeltaY = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtBoxMinDeltaY = new System.Windows.Forms.TextBox();
            this.txtBoxMaxDeltaX = new System.Windows.Forms.TextBox();
            this.txtBoxMaxDeltaY = new System.Windows.Forms.TextBox();
            this.txtBoxAvgDeltaY = new System.Windows.Forms.TextBox();
            this.txtBoxAvgDeltaX = new System.Windows.Forms.TextBox();
            this.txtBoxMinDeltaX = new System.Windows.Forms.TextBox();
            this.lblCE95 = new System.Windows.Forms.Label();
            this.lblCE90 = new System.Windows.Forms.Label();
            this.ce90 = new System.Windows.Forms.TextBox();
            this.ce95 = new System.Windows.Forms.TextBox();
            this.tbStandardDevh = new System.Windows.Forms.TextBox();
            this.lblRatio = new System.Windows.Forms.Label();
            this.rms_y = new System.Windows.Forms.TextBox();
            this.lblRmseY = new System.Windows.Forms.Label();
            this.rms_x = new System.Windows.Forms.TextBox();
            this.lblRmseX = new System.Windows.Forms.Label();
            this.txtCurrentScale = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnReviewer = new System.Windows.Forms.ToolStripButton();
            this.BtnPlanSurveyLocations = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.metadataGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBulkEdits = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearGrid_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.removeUnmeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAll_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectUnmeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAll_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMeasured_BulkEditsContext = new System.Windows.Forms.ToolStripMenuItem();
            this.loadBoundaryFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.fToolStripMenuItem.Text = "&File";
            this.newToolStripMenuItem.Text = "&New";
            this.singleImageProjectToolStripMenuItem.Text = "Single Image Project";
            this.multipleImageProjectToolStripMenuItem.Text = "Multiple Image Project";
            this.openToolStripMenuItem.Text = "&Open";
            this.projectToolStripMenuItem1.Text = "Project";
            this.addProjectInformationToolStripMenuItem.Text = "Add Project Information";
            this.addImageToolStripMenuItem.Text = "Add Image";
            this.loadBoundaryFileToolStripMenuItem.Text = "Load Boundary File";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.exportToolStripMenuItem.Text = "Export";
            this.snapShotToolStripMenuItem.Text = "Snap Shot";
            this.accuracyAnalystWindowToolStripMenuItem.Text = "Accuracy Analyst Window";
            this.mapToolStripMenuItem.Text = "Map";
            this.circularErrorPlotToolStripMenuItem.Text = "Circular Error Plot";
            this.vectorOffsetPlotToolStripMenuItem.Text = "Vector Offset Plot";
            this.dataToolStripMenuItem.Text = "Data";
            this.allUsedPointsToolStripMenuItem.Text = "All Used Points (CSV)";
            this.x1Y1ToShapeFileToolStripMenuItem.Text = "X1Y1 To Shape File";
            this.x2Y2ToShapeFileToolStripMenuItem.Text = "X2Y2 To Shape File";
            this.closeToolStripMenuItem.Text = "&Close";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.toolsToolStripMenuItem.Text = "&Tools";
            this.addGPSPointsToolStripMenuItem.Text = "Add GPS Points";
            this.csvFileToolStripMenuItem.Text = "CSV File";
            this.createGlobalPointIDToolStripMenuItem.Text = "Create Global Point ID";
            this.createOverviewToolStripMenuItem.Text = "Create Overview";
            this.BtnPlanSurveyLocations.Text = "Plan Survey Locations";
            this.metadataGeneratorToolStripMenuItem.Text = "Metadata Generator";
            this.optionsToolStripMenuItem.Text = "Options";
            this.tToolStripMenuItem.Text = "&Report";
            this.photoBookToolStripMenuItem.Text = "Photo Book";
            this.reportToolStripMenuItem.Text = "Report";
            this.helpToolStripMenuItem.Text = "&Help";
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.aboutAccuracyAnalystToolStripMenuItem.Text = "About";
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleImageProjectToolStripMenuItem, this.multipleImageProjectToolStripMenuItem});
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem1});
            this.snapShotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.accuracyAnalystWindowToolStripMenuItem, this.mapToolStripMenuItem, this.circularErrorPlotToolStripMenuItem, this.vectorOffsetPlotToolStripMenuItem});
            this.dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allUsedPointsToolStripMenuItem, this.x1Y1ToShapeFileToolStripMenuItem, this.x2Y2ToShapeFileToolStripMenuItem});
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.snapShotToolStripMenuItem, this.dataToolStripMenuItem});
            this.fToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem, this.openToolStripMenuItem, this.toolStripSeparator1,
            this.addProjectInformationToolStripMenuItem, this.addImageToolStripMenuItem, this.loadBoundaryFileToolStripMenuItem, this.toolStripSeparator3,
            this.saveToolStripMenuItem, this.saveAsToolStripMenuItem, this.toolStripSeparator7,
            this.exportToolStripMenuItem, this.toolStripSeparator8,
            this.closeToolStripMenuItem, this.toolStripSeparator2, this.exitToolStripMenuItem});
            this.addGPSPointsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csvFileToolStripMenuItem});
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGPSPointsToolStripMenuItem, this.createGlobalPointIDToolStripMenuItem, this.toolStripSeparator9,
            this.createOverviewToolStripMenuItem, this.BtnPlanSurveyLocations, this.metadataGeneratorToolStripMenuItem, this.toolStripSeparator21,
            this.optionsToolStripMenuItem});
            this.tToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.photoBookToolStripMenuItem, this.toolStripSeparator17, this.reportToolStripMenuItem});
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem, this.toolStripSeparator18, this.aboutAccuracyAnalystToolStripMenuItem});
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fToolStripMenuItem, this.toolsToolStripMenuItem, this.tToolStripMenuItem, this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            //
            // toolStrip1
            //
            this.btnZoomIn.Text = "Zoom In";
            this.btnZoomOut.Text = "Zoom Out";
            this.btnPan.Text = "Pan";
            this.btnFullExtent.Text = "Full Extent";
            this.btnSelectPoint.Text = "Select Point";
            this.btnPhotoBook.Text = "Photo Book";
            this.BtnReviewer.Text = "Image Review";
            this.ShapefileLoadOptionsToolStripDropDown.Text = "Layers";
            this.polygonStripMenuItem.Text = "Polygon";
            this.openPolygonStripMenuItem.Text = "Open";
            this.removePolygonStripMenuItem.Text = "Remove";
            this.propertiesPolygonStripMenuItem.Text = "Properties";
            this.polylineStripMenuItem.Text = "Polyline";
            this.openPolylineStripMenuItem.Text = "Open";
            this.removePolylineStripMenuItem.Text = "Remove";
            this.propertiesPolylineStripMenuItem.Text = "Properties";
            this.PointStripMenuItem.Text = "Point";
            this.openPointStripMenuItem.Text = "Open";
            this.removePointStripMenuItem.Text = "Remove";
            this.propertiesPointStripMenuItem.Text = "Properties";
            this.polygonStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPolygonStripMenuItem, this.removePolygonStripMenuItem, this.propertiesPolygonStripMenuItem});
            this.polylineStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPolylineStripMenuItem, this.removePolylineStripMenuItem, this.propertiesPolylineStripMenuItem});
            this.PointStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPointStripMenuItem, this.removePointStripMenuItem, this.propertiesPointStripMenuItem});
            this.ShapefileLoadOptionsToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.polygonStripMenuItem, this.polylineStripMenuItem, this.PointStripMenuItem});
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnZoomIn, this.toolStripSeparator4, this.btnZoomOut, this.toolStripSeparator5,
            this.btnPan, this.toolStripSeparator10, this.btnFullExtent, this.toolStripSeparator11,
            this.btnSelectPoint, this.toolStripSeparator12, this.btnPhotoBook, this.toolStripSeparator13,
            this.BtnReviewer, this.toolStripSeparator14, this.ShapefileLoadOptionsToolStripDropDown, this.toolStripSeparator15});
            this.toolStrip1.Name = "toolStrip1";
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            //
            // contextMenuDataGrid
            //
            this.outOfBoundsToolStripMenuItem.Text = "Out Of Bounds";
            this.ambigiousLocationToolStripMenuItem.Text = "Ambiguous Location";
            this.obscuredLocationToolStripMenuItem.Text = "Obscured Location";
            this.aboveGroundLocationToolStripMenuItem.Text = "Above Ground Location";
            this.damagedLocationToolStripMenuItem.Text = "Damaged Location";
            this.otherToolStripMenuItem.Text = "Other";
            this.outlierToolStripMenuItem.Text = "Outlier";
            this.blunderToolStripMenuItem.Text = "Blunder";
            this.contextMenuDataGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outOfBoundsToolStripMenuItem, this.ambigiousLocationToolStripMenuItem, this.obscuredLocationToolStripMenuItem,
            this.aboveGroundLocationToolStripMenuItem, this.damagedLocationToolStripMenuItem, this.otherToolStripMenuItem,
            this.toolStripSeparator20, this.outlierToolStripMenuItem, this.blunderToolStripMenuItem});
            this.contextMenuDataGrid.Name = "contextMenuDataGrid";
            this.contextMenuOptionDynamic.Name = "contextMenuOptionDynamic";
            //
            // contextMenuBulkEdits
            //
            this.clearGrid_BulkEditsContext.Text = "Clear Grid";
            this.removeUnmeasured_BulkEditsContext.Text = "Remove Unmeasured";
            this.unselectAll_BulkEditsContext.Text = "Unselect All";
            this.unselectUnmeasured_BulkEditsContext.Text = "Unselect Unmeasured";
            this.selectAll_BulkEditsContext.Text = "Select All";
            this.selectMeasured_BulkEditsContext.Text = "Select Measured";
            this.contextMenuBulkEdits.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearGrid_BulkEditsContext, this.removeUnmeasured_BulkEditsContext, this.toolStripSeparator16,
            this.unselectAll_BulkEditsContext, this.unselectUnmeasured_BulkEditsContext,
            this.selectAll_BulkEditsContext, this.selectMeasured_BulkEditsContext});
            this.contextMenuBulkEdits.Name = "contextMenuBulkEdits";
            //
            // axMap1
            //
            this.axMap1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMap1.Name = "axMap1";
            //
            // dataGridView1
            //
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.AllowUserToAddRows = false;
            //
            // groupBox4: navigation
            //
            this.groupBox4.Text = "Navigation";
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Size = new System.Drawing.Size(400, 160);
            this.label3.Text = "Scale 1:";
            this.label1.Text = "Zoom";
            this.BtnSlideBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.btnSvContextExtent.Text = "Context Extent";
            this.btnUpNavigateDGV.Text = "Up";
            this.btnDownNavigateDGV.Text = "Down";
            this.btnBulkEdits.Text = "Bulk Edits";
            placeRows(this.groupBox4, 2, this.label3, this.txtCurrentScale, this.label1, this.BtnSlideBar,
                this.btnSvContextExtent, this.btnBulkEdits, this.btnUpNavigateDGV, this.btnDownNavigateDGV);
            //
            // groupBox2: statistics
            //
            this.groupBox2.Text = "Statistics";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Width = 440;
            this.lblNoObservation.Text = "Observations";
            this.lblBIAS.Text = "BIAS";
            this.lblRmseX.Text = "RMSE X";
            this.lblRmseY.Text = "RMSE Y";
            this.label6.Text = "RMSE R";
            this.lblCE90.Text = "CE90";
            this.lblCE95.Text = "CE95";
            this.label20.Text = "NSSDA 95%";
            this.label23.Text = "Std Dev X";
            this.label24.Text = "Std Dev Y";
            this.lblRatio.Text = "Std Dev H";
            this.label12.Text = "Min \u0394X";
            this.label13.Text = "Max \u0394X";
            this.label14.Text = "Mean \u0394X";
            this.label17.Text = "Skew \u0394X";
            this.label15.Text = "Min \u0394Y";
            this.label16.Text = "Max \u0394Y";
            this.label7.Text = "Mean \u0394Y";
            this.label25.Text = "Skew \u0394Y";
            this.btnCaclRMSE.Text = "Calculate";
            placeRows(this.groupBox2, 4, this.lblNoObservation, this.txtBoxNumObservation, this.lblBIAS, this.txtBoxBIAS,
                this.lblRmseX, this.rms_x, this.lblRmseY, this.rms_y, this.label6, this.tbRMSER, this.label20, this.tbNSSDA95,
                this.lblCE90, this.ce90, this.lblCE95, this.ce95, this.label23, this.tbStandardDevX, this.label24, this.tbStandardDevY,
                this.lblRatio, this.tbStandardDevh, this.btnCaclRMSE, null,
                this.label12, this.txtBoxMinDeltaX, this.label15, this.txtBoxMinDeltaY, this.label13, this.txtBoxMaxDeltaX, this.label16, this.txtBoxMaxDeltaY,
                this.label14, this.txtBoxAvgDeltaX, this.label7, this.txtBoxAvgDeltaY, this.label17, this.txtBoxSkewDeltaX, this.label25, this.txtBoxSkewDeltaY);
            //
            // groupBox1: plot settings
            //
            this.groupBox1.Text = "Plot Settings";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Size = new System.Drawing.Size(440, 110);
            this.label4.Text = "Scaling Factor";
            this.label5.Text = "Units";
            this.label19.Text = "Threshold";
            this.label18.Text = "Threshold Value";
            this.cbShowSurveyedLocation.Text = "Show Surveyed Location";
            placeRows(this.groupBox1, 2, this.label4, this.ScalingFactor, this.label5, this.CBUnits,
                this.label19, this.CBThreshold, this.label18, this.txtBoxThreshold, this.cbShowSurveyedLocation, null);
            //
            // groupBox3: current point
            //
            this.groupBox3.Text = "Point";
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Size = new System.Drawing.Size(440, 50);
            this.label2.Text = "Image / Real World:";
            placeRows(this.groupBox3, 3, this.label2, this.lblImageGCP, this.lblRealWorldGCP);
            //
            // groupBox5: plots
            //
            this.groupBox5.Text = "Plots";
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Width = 460;
            this.label10.Text = "Circular Error Plot";
            this.label11.Text = "Vector Offset Plot";
            this.label8.Text = "";
            this.btnRegraph.Text = "Regraph";
            this.picturebox_circularPlot.Size = new System.Drawing.Size(240, 220);
            this.pictureBox_vectorPlot.Size = new System.Drawing.Size(240, 220);
            placeRows(this.groupBox5, 2, this.label10, this.label11, this.picturebox_circularPlot, this.pictureBox_vectorPlot, this.btnRegraph, this.label8);
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Size = new System.Drawing.Size(896, 820);
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox5);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Size = new System.Drawing.Size(1400, 820);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.axMap1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(1400, 900);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "LorviTec";
            this.splitContainer1.SplitterDistance = 500;
            this.splitContainer2.SplitterDistance = 380;
            //
            // handlers
            //
            this.saveToolStripMenuItem.Click += this.saveToolStripMenuItem_Click;
            this.saveAsToolStripMenuItem.Click += this.saveAsToolStripMenuItem_Click_1;
            this.openPolygonStripMenuItem.Click += this.openPolygonStripMenuItem_Click;
            this.removePolygonStripMenuItem.Click += this.removePolygonStripMenuItem_Click;
            this.openPolylineStripMenuItem.Click += this.openPolylineStripMenuItem_Click;
            this.removePolylineStripMenuItem.Click += this.removePolylineStripMenuItem_Click;
            this.openPointStripMenuItem.Click += this.openPointStripMenuItem_Click;
            this.removePointStripMenuItem.Click += this.removePointStripMenuItem_Click;
            this.optionsToolStripMenuItem.Click += this.optionsToolStripMenuItem_Click;
            this.contextMenuOptionDynamic.Closing += this.contextMenuOptionDynamic_Closing;
            this.btnZoomIn.Click += this.btnZoomIn_Click;
            this.btnZoomOut.Click += this.btnZoomOut_Click;
            this.btnPan.Click += this.btnPan_Click;
            this.btnFullExtent.Click += this.btnFullExtent_Click;
            this.closeToolStripMenuItem.Click += this.closeToolStripMenuItem_Click;
            this.btnSelectPoint.Click += this.btnSelectPoint_Click;
            this.exitToolStripMenuItem.Click += this.exitToolStripMenuItem_Click;
            this.csvFileToolStripMenuItem.Click += this.csvFileToolStripMenuItem_Click;
            this.aboutAccuracyAnalystToolStripMenuItem.Click += this.aboutAccuracyAnalystToolStripMenuItem_Click;
            this.projectToolStripMenuItem1.Click += this.projectToolStripMenuItem1_Click;
            this.createOverviewToolStripMenuItem.Click += this.createOverviewToolStripMenuItem_Click;
            this.btnCaclRMSE.Click += this.btnCaclRMSE_Click;
            this.btnSvContextExtent.Click += this.btnSvContextExtent_Click;
            this.BtnSlideBar.Scroll += this.BtnSlideBar_Scroll;
            this.dataGridView1.RowStateChanged += this.dataGridView1_RowStateChanged;
            this.pictureBox_vectorPlot.MouseMove += this.pictureBox_VectorPlot_MouseMove;
            this.pictureBox_vectorPlot.MouseUp += this.pictureBox_VectorPlot_MouseUp;
            this.ScalingFactor.KeyDown += this.ScalingFactor_KeyDown;
            this.vectorOffsetPlotToolStripMenuItem.Click += this.vectorOffsetPlotToolStripMenuItem_Click;
            this.x1Y1ToShapeFileToolStripMenuItem.Click += this.x1Y1ToShapeFileToolStripMenuItem_Click;
            this.x2Y2ToShapeFileToolStripMenuItem.Click += this.x2Y2ToShapeFileToolStripMenuItem_Click;
            this.allUsedPointsToolStripMenuItem.Click += this.allUsedPointsToolStripMenuItem_Click;
            this.photoBookToolStripMenuItem.Click += this.photoBookToolStripMenuItem_Click;
            this.reportToolStripMenuItem.Click += this.reportToolStripMenuItem_Click;
            this.BtnReviewer.Click += this.BtnReviewer_Click;
            this.BtnPlanSurveyLocations.Click += this.BtnPlanSurveyLocations_Click;
            this.createGlobalPointIDToolStripMenuItem.Click += this.createGlobalPointIDToolStripMenuItem_Click;
            this.txtCurrentScale.KeyDown += this.txtCurrentScale_KeyDown;
            this.axMap1.SelectBoxFinal += this.axMap1_SelectBoxFinal;
            this.metadataGeneratorToolStripMenuItem.Click += this.metadataGeneratorToolStripMenuItem_Click;
            this.btnBulkEdits.Click += this.btnBulkEdits_Click;
            this.clearGrid_BulkEditsContext.Click += this.clearGrid_BulkEditsContext_Click;
            this.removeUnmeasured_BulkEditsContext.Click += this.removeUnmeasured_BulkEditsContext_Click;
            this.unselectAll_BulkEditsContext.Click += this.unselectAll_BulkEditsContext_Click;
            this.unselectUnmeasured_BulkEditsContext.Click += this.unselectUnmeasured_BulkEditsContext_Click;
            this.selectAll_BulkEditsContext.Click += this.selectAll_BulkEditsContext_Click;
            this.selectMeasured_BulkEditsContext.Click += this.selectMeasured_BulkEditsContext_Click;
            this.contextMenuBulkEdits.Opened += this.contextMenuBulkEdits_Opened;
            this.loadBoundaryFileToolStripMenuItem.Click += this.loadBoundaryFileToolStripMenuItem_Click;
            this.btnUpNavigateDGV.Click += this.btnUpNavigateDGV_Click;
            this.btnDownNavigateDGV.Click += this.btnDownNavigateDGV_Click;
            this.singleImageProjectToolStripMenuItem.Click += this.singleImageProjectToolStripMenuItem_Click;
            this.multipleImageProjectToolStripMenuItem.Click += this.multipleImageProjectToolStripMenuItem_Click;
            this.addProjectInformationToolStripMenuItem.Click += this.addProjectInformationToolStripMenuItem_Click;
            this.txtBoxThreshold.KeyDown += this.txtBoxThreshold_KeyDown;
            this.CBUnits.SelectedIndexChanged += this.CBUnits_SelectedIndexChanged;
            this.CBThreshold.SelectedIndexChanged += this.CBThreshold_SelectedIndexChanged;
            this.outOfBoundsToolStripMenuItem.Click += this.outOfBoundsToolStripMenuItem_Click;
            this.ambigiousLocationToolStripMenuItem.Click += this.ambigiousLocationToolStripMenuItem_Click;
            this.obscuredLocationToolStripMenuItem.Click += this.obscuredLocationToolStripMenuItem_Click;
            this.aboveGroundLocationToolStripMenuItem.Click += this.aboveGroundLocationToolStripMenuItem_Click;
            this.damagedLocationToolStripMenuItem.Click += this.damagedLocationToolStripMenuItem_Click;
            this.otherToolStripMenuItem.Click += this.otherToolStripMenuItem_Click;
            this.outlierToolStripMenuItem.Click += this.outlierToolStripMenuItem_Click;
            this.blunderToolStripMenuItem.Click += this.blunderToolStripMenuItem_Click;
            this.FormClosing += this.frmMain_FormClosing;
            this.contextMenuDataGrid.Closing += this.contextMenuDataGrid_Closing;
            this.userManualToolStripMenuItem.Click += this.userManualToolStripMenuItem_Click;
            this.cbShowSurveyedLocation.CheckedChanged += this.cbShowSurveyedLocation_CheckedChanged;
            this.btnPhotoBook.Click += this.btnPhotoBook_Click;
            this.accuracyAnalystWindowToolStripMenuItem.Click += this.accuracyAnalystWindowToolStripMenuItem_Click;
            this.mapToolStripMenuItem.Click += this.mapToolStripMenuItem_Click;
            this.circularErrorPlotToolStripMenuItem.Click += this.circularErrorPlotToolStripMenuItem_Click;
            this.Load += this.frmMain_Load;
            this.addImageToolStripMenuItem.Click += this.addImageToolStripMenuItem_Click;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places the given controls row by row in a group box, <paramref name="columns"/> to a row
        /// (a null leaves its cell empty).
        /// </summary>
        private static void placeRows(System.Windows.Forms.Control box, int columns, params System.Windows.Forms.Control[] controls)
        {
            int x = 8, y = 20, rowHeight = 0;
            // A box without a width yet counts as 400 wide; for example, 440 with 4 columns gives
            // 110-pixel cells and 98-pixel text boxes.
            int width = (box.Width > 0 ? box.Width : 400) / columns;
            for (int i = 0; i < controls.Length; i++)
            {
                // A new row starts after every columns-th entry, 4 pixels below the previous row's
                // tallest control.
                if (i > 0 && i % columns == 0)
                {
                    x = 8;
                    y += rowHeight + 4;
                    rowHeight = 0;
                }
                if (controls[i] != null)
                {
                    controls[i].Location = new System.Drawing.Point(x, y);
                    // Labels and check boxes size to their text, and picture boxes keep their
                    // preset size.
                    if (controls[i] is System.Windows.Forms.Label || controls[i] is System.Windows.Forms.CheckBox)
                        controls[i].AutoSize = true;
                    else if (!(controls[i] is System.Windows.Forms.PictureBox))
                        controls[i].Width = width - 12;
                    box.Controls.Add(controls[i]);
                    rowHeight = Math.Max(rowHeight, controls[i].Height);
                }
                // A null entry still advances x here, so its cell stays empty.
                x += width;
            }
        }
    }
}
