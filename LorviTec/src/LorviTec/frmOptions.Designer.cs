using System.Windows.Forms;

namespace LorviTec
{
    public partial class frmOptions
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tabOptions = new TabControl();
            this.tabGeneral = new TabPage();
            this.tabMainWindow = new TabPage();
            this.tabReviewer = new TabPage();
            this.tabSurveyPlanner = new TabPage();
            this.tabComments = new TabPage();
            this.tabFixedScale = new TabPage();
            this.tableGeneral = new TableLayoutPanel();
            this.tableMainWindow = new TableLayoutPanel();
            this.tableReviewer = new TableLayoutPanel();
            this.tableSurveyPlanner = new TableLayoutPanel();
            this.tableComments = new TableLayoutPanel();
            this.flowButtons = new FlowLayoutPanel();

            this.txtAAHomePath = new TextBox();
            this.txtOptionsCFGPath = new TextBox();
            this.txtAAProjectPath = new TextBox();
            this.txtShapesPath = new TextBox();
            this.txtImagesPath = new TextBox();
            this.txtReportsPath = new TextBox();
            this.txtChunkImagePath = new TextBox();
            this.txtGraphicExportPath = new TextBox();
            this.txtGeneralAncillaryShapePath = new TextBox();
            this.btnAAHomePath_browse = new Button();
            this.btnOptionsCFGPath_browse = new Button();
            this.btnAAProjectPath_browse = new Button();
            this.btnShapesPath_browse = new Button();
            this.btnImagesPath_browse = new Button();
            this.btnReportsPath_browse = new Button();
            this.btnChunkImagePath_browse = new Button();
            this.btnGraphicExportPath_browse = new Button();
            this.btnGeneralAncillaryShapePath_browse = new Button();
            this.groupSDMethod = new GroupBox();
            this.rbSDMethod1 = new RadioButton();
            this.rbSDMethod2 = new RadioButton();
            this.txtCorruptImageShapeColor = new TextBox();
            this.txtAbsentImageShapeColor = new TextBox();

            this.txtAAV2SLPointColor = new TextBox();
            this.cbAAV2SLPointSize = new ComboBox();
            this.txtAAV2IDPointColor = new TextBox();
            this.cbAAV2IDPointSize = new ComboBox();
            this.txtAAV2LabelColor = new TextBox();
            this.cbAAV3LabelVisible = new CheckBox();
            this.cbAAV3LabelSize = new ComboBox();

            this.txtrevPointShapeColor = new TextBox();
            this.cbrevPointShapeSize = new ComboBox();
            this.txtREVIDPointColor = new TextBox();
            this.cbREVIDPointSize = new ComboBox();
            this.txtRevLabelColor = new TextBox();
            this.cbReviewLabelVisible = new CheckBox();
            this.cbRevLabelSize = new ComboBox();
            this.txtREVPLLineColor = new TextBox();
            this.cbREVPLLineWidth = new ComboBox();
            this.txtREVPGLineColor = new TextBox();
            this.cbREVPGLineWidth = new ComboBox();
            this.txtREVPGFillColor = new TextBox();
            this.cbREVPGFillOpacity = new ComboBox();

            this.txtspPointShapeColor = new TextBox();
            this.cbspPointShapeSize = new ComboBox();
            this.txtSPIDPointColor = new TextBox();
            this.cbSPIDPointSize = new ComboBox();
            this.txtSPLabelColor = new TextBox();
            this.cbSPLabelVisible = new CheckBox();
            this.cbSPLabelSize = new ComboBox();
            this.txtSPPLLineColor = new TextBox();
            this.cbSPPLLineWidth = new ComboBox();
            this.txtSPPGLineColor = new TextBox();
            this.cbSPPGLineWidth = new ComboBox();
            this.txtSPPGFillColor = new TextBox();
            this.cbSPPGFillOpacity = new ComboBox();

            this.dataGridViewSurveyPlanner = new DataGridView();
            this.dataGridViewAAV2 = new DataGridView();
            this.dataGridViewReviewImage = new DataGridView();
            this.dataGridViewReviewPoint = new DataGridView();
            this.btnAddSurvey = new Button();
            this.btnEditSurvey = new Button();
            this.btnDeleteSurvey = new Button();
            this.btnAddAAV2 = new Button();
            this.btnEditAAV2 = new Button();
            this.btnDeleteAAV2 = new Button();
            this.btnAddReviewImage = new Button();
            this.btnEditReviewImage = new Button();
            this.btnDeleteReviewImage = new Button();
            this.btnAddReviewPoint = new Button();
            this.btnEditReviewPoint = new Button();
            this.btnDeleteReviewPoint = new Button();

            this.groupSliderIncrement = new GroupBox();
            this.groupSliderSteps = new GroupBox();
            this.btnSliderIncrement10 = new RadioButton();
            this.btnSliderIncrement20 = new RadioButton();
            this.btnSliderIncrement25 = new RadioButton();
            this.btnSliderIncrement50 = new RadioButton();
            this.btnSliderIncrement100 = new RadioButton();
            this.btnSliderSteps100 = new RadioButton();
            this.btnSliderSteps250 = new RadioButton();
            this.btnSliderSteps500 = new RadioButton();

            this.btnLoad = new Button();
            this.btnSave = new Button();
            this.btnSaveDefault = new Button();
            this.btnDefaults = new Button();
            this.btnExit = new Button();

            this.SuspendLayout();

            // tabOptions
            this.tabOptions.Dock = DockStyle.Fill;
            this.tabOptions.TabPages.AddRange(new TabPage[] { this.tabGeneral, this.tabMainWindow, this.tabReviewer, this.tabSurveyPlanner, this.tabComments, this.tabFixedScale });
            this.tabGeneral.Text = "General";
            this.tabMainWindow.Text = "Main Window";
            this.tabReviewer.Text = "Reviewer";
            this.tabSurveyPlanner.Text = "Survey Planner";
            this.tabComments.Text = "Exclusion Reasons";
            this.tabFixedScale.Text = "Fixed Scale Review";

            // General
            setupOptionTable(this.tableGeneral, this.tabGeneral);
            addOptionRow(this.tableGeneral, "Home folder", this.txtAAHomePath, this.btnAAHomePath_browse);
            addOptionRow(this.tableGeneral, "Options configuration file", this.txtOptionsCFGPath, this.btnOptionsCFGPath_browse);
            addOptionRow(this.tableGeneral, "Projects folder", this.txtAAProjectPath, this.btnAAProjectPath_browse);
            addOptionRow(this.tableGeneral, "Shapefiles folder", this.txtShapesPath, this.btnShapesPath_browse);
            addOptionRow(this.tableGeneral, "Images folder", this.txtImagesPath, this.btnImagesPath_browse);
            addOptionRow(this.tableGeneral, "Reports folder", this.txtReportsPath, this.btnReportsPath_browse);
            addOptionRow(this.tableGeneral, "Image chips folder", this.txtChunkImagePath, this.btnChunkImagePath_browse);
            addOptionRow(this.tableGeneral, "Graphic export folder", this.txtGraphicExportPath, this.btnGraphicExportPath_browse);
            addOptionRow(this.tableGeneral, "Ancillary shapefiles folder", this.txtGeneralAncillaryShapePath, this.btnGeneralAncillaryShapePath_browse);
            this.rbSDMethod1.Text = "SD method 1";
            this.rbSDMethod1.AutoSize = true;
            this.rbSDMethod1.Location = new System.Drawing.Point(10, 20);
            this.rbSDMethod2.Text = "SD method 3";
            this.rbSDMethod2.AutoSize = true;
            this.rbSDMethod2.Location = new System.Drawing.Point(150, 20);
            this.groupSDMethod.Text = "Standard deviation method";
            this.groupSDMethod.Size = new System.Drawing.Size(300, 50);
            this.groupSDMethod.Controls.Add(this.rbSDMethod1);
            this.groupSDMethod.Controls.Add(this.rbSDMethod2);
            addOptionRow(this.tableGeneral, "", this.groupSDMethod, null);
            addOptionRow(this.tableGeneral, "Corrupt image tile colour", this.txtCorruptImageShapeColor, null);
            addOptionRow(this.tableGeneral, "Absent image tile colour", this.txtAbsentImageShapeColor, null);

            // Main window (AAV2)
            setupOptionTable(this.tableMainWindow, this.tabMainWindow);
            addOptionRow(this.tableMainWindow, "Surveyed point colour", this.txtAAV2SLPointColor, null);
            addOptionRow(this.tableMainWindow, "Surveyed point size", this.cbAAV2SLPointSize, null);
            addOptionRow(this.tableMainWindow, "Image point colour", this.txtAAV2IDPointColor, null);
            addOptionRow(this.tableMainWindow, "Image point size", this.cbAAV2IDPointSize, null);
            addOptionRow(this.tableMainWindow, "Label colour", this.txtAAV2LabelColor, null);
            addOptionRow(this.tableMainWindow, "Label size", this.cbAAV3LabelSize, null);
            addOptionRow(this.tableMainWindow, "", this.cbAAV3LabelVisible, null);

            // Reviewer
            setupOptionTable(this.tableReviewer, this.tabReviewer);
            addOptionRow(this.tableReviewer, "Point shape colour", this.txtrevPointShapeColor, null);
            addOptionRow(this.tableReviewer, "Point shape size", this.cbrevPointShapeSize, null);
            addOptionRow(this.tableReviewer, "ID point colour", this.txtREVIDPointColor, null);
            addOptionRow(this.tableReviewer, "ID point size", this.cbREVIDPointSize, null);
            addOptionRow(this.tableReviewer, "Label colour", this.txtRevLabelColor, null);
            addOptionRow(this.tableReviewer, "Label size", this.cbRevLabelSize, null);
            addOptionRow(this.tableReviewer, "", this.cbReviewLabelVisible, null);
            addOptionRow(this.tableReviewer, "Polyline colour", this.txtREVPLLineColor, null);
            addOptionRow(this.tableReviewer, "Polyline width", this.cbREVPLLineWidth, null);
            addOptionRow(this.tableReviewer, "Polygon line colour", this.txtREVPGLineColor, null);
            addOptionRow(this.tableReviewer, "Polygon line width", this.cbREVPGLineWidth, null);
            addOptionRow(this.tableReviewer, "Polygon fill colour", this.txtREVPGFillColor, null);
            addOptionRow(this.tableReviewer, "Polygon fill opacity (%)", this.cbREVPGFillOpacity, null);

            // Survey planner
            setupOptionTable(this.tableSurveyPlanner, this.tabSurveyPlanner);
            addOptionRow(this.tableSurveyPlanner, "Point shape colour", this.txtspPointShapeColor, null);
            addOptionRow(this.tableSurveyPlanner, "Point shape size", this.cbspPointShapeSize, null);
            addOptionRow(this.tableSurveyPlanner, "ID point colour", this.txtSPIDPointColor, null);
            addOptionRow(this.tableSurveyPlanner, "ID point size", this.cbSPIDPointSize, null);
            addOptionRow(this.tableSurveyPlanner, "Label colour", this.txtSPLabelColor, null);
            addOptionRow(this.tableSurveyPlanner, "Label size", this.cbSPLabelSize, null);
            addOptionRow(this.tableSurveyPlanner, "", this.cbSPLabelVisible, null);
            addOptionRow(this.tableSurveyPlanner, "Polyline colour", this.txtSPPLLineColor, null);
            addOptionRow(this.tableSurveyPlanner, "Polyline width", this.cbSPPLLineWidth, null);
            addOptionRow(this.tableSurveyPlanner, "Polygon line colour", this.txtSPPGLineColor, null);
            addOptionRow(this.tableSurveyPlanner, "Polygon line width", this.cbSPPGLineWidth, null);
            addOptionRow(this.tableSurveyPlanner, "Polygon fill colour", this.txtSPPGFillColor, null);
            addOptionRow(this.tableSurveyPlanner, "Polygon fill opacity (%)", this.cbSPPGFillOpacity, null);

            this.cbAAV3LabelVisible.Text = "Label visible";
            this.cbReviewLabelVisible.Text = "Label visible";
            this.cbSPLabelVisible.Text = "Label visible";
            for (int i = 1; i <= 20; i++)
            {
                string strSize = i.ToString();
                this.cbAAV2SLPointSize.Items.Add(strSize);
                this.cbAAV2IDPointSize.Items.Add(strSize);
                this.cbrevPointShapeSize.Items.Add(strSize);
                this.cbREVIDPointSize.Items.Add(strSize);
                this.cbspPointShapeSize.Items.Add(strSize);
                this.cbSPIDPointSize.Items.Add(strSize);
                this.cbAAV3LabelSize.Items.Add(strSize);
                this.cbRevLabelSize.Items.Add(strSize);
                this.cbSPLabelSize.Items.Add(strSize);
                if (i <= 10)
                {
                    this.cbREVPLLineWidth.Items.Add(strSize);
                    this.cbREVPGLineWidth.Items.Add(strSize);
                    this.cbSPPLLineWidth.Items.Add(strSize);
                    this.cbSPPGLineWidth.Items.Add(strSize);
                }
            }
            for (int i = 0; i <= 100; i += 10)
            {
                this.cbREVPGFillOpacity.Items.Add(i.ToString());
                this.cbSPPGFillOpacity.Items.Add(i.ToString());
            }

            // Exclusion reasons
            this.tableComments.Dock = DockStyle.Fill;
            this.tableComments.ColumnCount = 2;
            this.tableComments.RowCount = 2;
            this.tableComments.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableComments.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableComments.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableComments.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tabComments.Controls.Add(this.tableComments);
            addReasonGroup("Survey planner", this.dataGridViewSurveyPlanner, this.btnAddSurvey, this.btnEditSurvey, this.btnDeleteSurvey, 0, 0);
            addReasonGroup("Main window points", this.dataGridViewAAV2, this.btnAddAAV2, this.btnEditAAV2, this.btnDeleteAAV2, 1, 0);
            addReasonGroup("Reviewer images", this.dataGridViewReviewImage, this.btnAddReviewImage, this.btnEditReviewImage, this.btnDeleteReviewImage, 0, 1);
            addReasonGroup("Reviewer points", this.dataGridViewReviewPoint, this.btnAddReviewPoint, this.btnEditReviewPoint, this.btnDeleteReviewPoint, 1, 1);

            // Fixed scale review
            this.btnSliderIncrement10.Text = "10";
            this.btnSliderIncrement20.Text = "20";
            this.btnSliderIncrement25.Text = "25";
            this.btnSliderIncrement50.Text = "50";
            this.btnSliderIncrement100.Text = "100";
            this.btnSliderSteps100.Text = "100";
            this.btnSliderSteps250.Text = "250";
            this.btnSliderSteps500.Text = "500";
            this.groupSliderIncrement.Text = "Slider increment";
            this.groupSliderIncrement.Location = new System.Drawing.Point(10, 10);
            this.groupSliderIncrement.Size = new System.Drawing.Size(150, 190);
            this.groupSliderSteps.Text = "Slider steps";
            this.groupSliderSteps.Location = new System.Drawing.Point(180, 10);
            this.groupSliderSteps.Size = new System.Drawing.Size(150, 190);
            RadioButton[] increments = { this.btnSliderIncrement10, this.btnSliderIncrement20, this.btnSliderIncrement25, this.btnSliderIncrement50, this.btnSliderIncrement100 };
            for (int i = 0; i < increments.Length; i++)
            {
                increments[i].Location = new System.Drawing.Point(10, 20 + 30 * i);
                this.groupSliderIncrement.Controls.Add(increments[i]);
            }
            RadioButton[] steps = { this.btnSliderSteps100, this.btnSliderSteps250, this.btnSliderSteps500 };
            for (int i = 0; i < steps.Length; i++)
            {
                steps[i].Location = new System.Drawing.Point(10, 20 + 30 * i);
                this.groupSliderSteps.Controls.Add(steps[i]);
            }
            this.tabFixedScale.Controls.Add(this.groupSliderIncrement);
            this.tabFixedScale.Controls.Add(this.groupSliderSteps);

            // buttons
            this.btnLoad.Text = "Load...";
            this.btnSave.Text = "Save...";
            this.btnSaveDefault.Text = "Save as Default";
            this.btnDefaults.Text = "Restore Defaults";
            this.btnExit.Text = "Exit";
            this.flowButtons.Dock = DockStyle.Bottom;
            this.flowButtons.AutoSize = true;
            this.flowButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flowButtons.Controls.AddRange(new Control[] { this.btnExit, this.btnDefaults, this.btnSaveDefault, this.btnSave, this.btnLoad });
            foreach (Control c in this.flowButtons.Controls)
            {
                c.AutoSize = true;
            }

            // handlers
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSaveDefault.Click += new System.EventHandler(this.btnSaveDefault_Click);
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnAddSurvey.Click += new System.EventHandler(this.btnAddSurvey_Click);
            this.btnEditSurvey.Click += new System.EventHandler(this.btnEditSurvey_Click);
            this.btnDeleteSurvey.Click += new System.EventHandler(this.btnDeleteSurvey_Click);
            this.btnAddAAV2.Click += new System.EventHandler(this.btnAddAAV2_Click);
            this.btnEditAAV2.Click += new System.EventHandler(this.btnEditAAV2_Click);
            this.btnDeleteAAV2.Click += new System.EventHandler(this.btnDeleteAAV2_Click);
            this.btnAddReviewImage.Click += new System.EventHandler(this.btnAddReviewImage_Click);
            this.btnEditReviewImage.Click += new System.EventHandler(this.btnEditReviewImage_Click);
            this.btnDeleteReviewImage.Click += new System.EventHandler(this.btnDeleteReviewImage_Click);
            this.btnAddReviewPoint.Click += new System.EventHandler(this.btnAddReviewPoint_Click);
            this.btnEditReviewPoint.Click += new System.EventHandler(this.btnEditReviewPoint_Click);
            this.btnDeleteReviewPoint.Click += new System.EventHandler(this.btnDeleteReviewPoint_Click);
            this.btnAAHomePath_browse.Click += new System.EventHandler(this.btnAAHomePath_browse_Click);
            this.btnOptionsCFGPath_browse.Click += new System.EventHandler(this.btnOptionsCFGPath_browse_Click);
            this.btnAAProjectPath_browse.Click += new System.EventHandler(this.btnAAProjectPath_browse_Click);
            this.btnShapesPath_browse.Click += new System.EventHandler(this.btnShapesPath_browse_Click);
            this.btnImagesPath_browse.Click += new System.EventHandler(this.btnImagesPath_browse_Click);
            this.btnReportsPath_browse.Click += new System.EventHandler(this.btnReportsPath_browse_Click);
            this.btnChunkImagePath_browse.Click += new System.EventHandler(this.btnChunkImagePath_browse_Click);
            this.btnGraphicExportPath_browse.Click += new System.EventHandler(this.btnGraphicExportPath_browse_Click);
            this.btnGeneralAncillaryShapePath_browse.Click += new System.EventHandler(this.btnGeneralAncillaryShapePath_browse_Click);
            this.txtAAHomePath.MouseClick += new MouseEventHandler(this.txtAAHomePath_MouseClick);
            this.txtOptionsCFGPath.MouseClick += new MouseEventHandler(this.txtOptionsCFGPath_MouseClick);
            this.txtAAProjectPath.MouseClick += new MouseEventHandler(this.txtAAProjectPath_MouseClick);
            this.txtShapesPath.MouseClick += new MouseEventHandler(this.txtShapesPath_MouseClick);
            this.txtImagesPath.MouseClick += new MouseEventHandler(this.txtImagesPath_MouseClick);
            this.txtReportsPath.MouseClick += new MouseEventHandler(this.txtReportsPath_MouseClick);
            this.txtGraphicExportPath.MouseClick += new MouseEventHandler(this.txtGraphicExportPath_MouseClick);
            this.txtGeneralAncillaryShapePath.MouseClick += new MouseEventHandler(this.txtGeneralAncillaryShapePath_MouseClick);
            this.txtCorruptImageShapeColor.MouseClick += new MouseEventHandler(this.txtCorruptImageShapeColor_MouseClick);
            this.txtAbsentImageShapeColor.MouseClick += new MouseEventHandler(this.txtAbsentImageShapeColor_MouseClick);
            this.txtAAV2SLPointColor.MouseClick += new MouseEventHandler(this.txtAAV2SLPointColor_MouseClick);
            this.txtAAV2IDPointColor.MouseClick += new MouseEventHandler(this.txtAAV2IDPointColor_MouseClick);
            this.txtAAV2LabelColor.MouseClick += new MouseEventHandler(this.txtAAV2LabelColor_MouseClick);
            this.txtrevPointShapeColor.MouseClick += new MouseEventHandler(this.txtrevPointShapeColor_MouseClick);
            this.txtREVIDPointColor.MouseClick += new MouseEventHandler(this.txtREVIDPointColor_MouseClick);
            this.txtRevLabelColor.MouseClick += new MouseEventHandler(this.txtRevLabelColor_MouseClick);
            this.txtREVPLLineColor.MouseClick += new MouseEventHandler(this.txtREVPLLineColor_MouseClick);
            this.txtREVPGLineColor.MouseClick += new MouseEventHandler(this.txtREVPGLineColor_MouseClick);
            this.txtREVPGFillColor.MouseClick += new MouseEventHandler(this.txtREVPGFillColor_MouseClick);
            this.txtspPointShapeColor.MouseClick += new MouseEventHandler(this.txtspPointShapeColor_MouseClick);
            this.txtSPIDPointColor.MouseClick += new MouseEventHandler(this.txtSPIDPointColor_MouseClick);
            this.txtSPLabelColor.MouseClick += new MouseEventHandler(this.tbSPLabelColor_MouseClick);
            this.txtSPPLLineColor.MouseClick += new MouseEventHandler(this.txtSPPLLineColor_MouseClick);
            this.txtSPPGLineColor.MouseClick += new MouseEventHandler(this.txtSPPGLineColor_MouseClick);
            this.txtSPPGFillColor.MouseClick += new MouseEventHandler(this.txtSPPGFillColor_MouseClick);

            // frmOptions
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.flowButtons);
            this.Name = "frmOptions";
            this.Text = "Options";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void setupOptionTable(TableLayoutPanel table, TabPage page)
        {
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            page.Controls.Add(table);
        }

        private void addOptionRow(TableLayoutPanel table, string caption, Control control, Button browse)
        {
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            if (control is ComboBox)
            {
                ((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            table.Controls.Add(control, 1, row);
            if (browse != null)
            {
                browse.Text = "Browse...";
                browse.AutoSize = true;
                table.Controls.Add(browse, 2, row);
            }
        }

        private void addReasonGroup(string caption, DataGridView grid, Button add, Button edit, Button delete, int column, int row)
        {
            GroupBox group = new GroupBox { Text = caption, Dock = DockStyle.Fill };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            add.Text = "Add";
            edit.Text = "Edit";
            delete.Text = "Delete";
            buttons.Controls.AddRange(new Control[] { add, edit, delete });
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            group.Controls.Add(grid);
            group.Controls.Add(buttons);
            this.tableComments.Controls.Add(group, column, row);
        }

        private TabControl tabOptions;
        private TabPage tabGeneral;
        private TabPage tabMainWindow;
        private TabPage tabReviewer;
        private TabPage tabSurveyPlanner;
        private TabPage tabComments;
        private TabPage tabFixedScale;
        private TableLayoutPanel tableGeneral;
        private TableLayoutPanel tableMainWindow;
        private TableLayoutPanel tableReviewer;
        private TableLayoutPanel tableSurveyPlanner;
        private TableLayoutPanel tableComments;
        private FlowLayoutPanel flowButtons;

        private TextBox txtAAHomePath;
        private TextBox txtOptionsCFGPath;
        private TextBox txtAAProjectPath;
        private TextBox txtShapesPath;
        private TextBox txtImagesPath;
        private TextBox txtReportsPath;
        private TextBox txtChunkImagePath;
        private TextBox txtGraphicExportPath;
        private TextBox txtGeneralAncillaryShapePath;
        private Button btnAAHomePath_browse;
        private Button btnOptionsCFGPath_browse;
        private Button btnAAProjectPath_browse;
        private Button btnShapesPath_browse;
        private Button btnImagesPath_browse;
        private Button btnReportsPath_browse;
        private Button btnChunkImagePath_browse;
        private Button btnGraphicExportPath_browse;
        private Button btnGeneralAncillaryShapePath_browse;
        private GroupBox groupSDMethod;
        private RadioButton rbSDMethod1;
        private RadioButton rbSDMethod2;
        private TextBox txtCorruptImageShapeColor;
        private TextBox txtAbsentImageShapeColor;

        private TextBox txtAAV2SLPointColor;
        private ComboBox cbAAV2SLPointSize;
        private TextBox txtAAV2IDPointColor;
        private ComboBox cbAAV2IDPointSize;
        private TextBox txtAAV2LabelColor;
        private CheckBox cbAAV3LabelVisible;
        private ComboBox cbAAV3LabelSize;

        private TextBox txtrevPointShapeColor;
        private ComboBox cbrevPointShapeSize;
        private TextBox txtREVIDPointColor;
        private ComboBox cbREVIDPointSize;
        private TextBox txtRevLabelColor;
        private CheckBox cbReviewLabelVisible;
        private ComboBox cbRevLabelSize;
        private TextBox txtREVPLLineColor;
        private ComboBox cbREVPLLineWidth;
        private TextBox txtREVPGLineColor;
        private ComboBox cbREVPGLineWidth;
        private TextBox txtREVPGFillColor;
        private ComboBox cbREVPGFillOpacity;

        private TextBox txtspPointShapeColor;
        private ComboBox cbspPointShapeSize;
        private TextBox txtSPIDPointColor;
        private ComboBox cbSPIDPointSize;
        private TextBox txtSPLabelColor;
        private CheckBox cbSPLabelVisible;
        private ComboBox cbSPLabelSize;
        private TextBox txtSPPLLineColor;
        private ComboBox cbSPPLLineWidth;
        private TextBox txtSPPGLineColor;
        private ComboBox cbSPPGLineWidth;
        private TextBox txtSPPGFillColor;
        private ComboBox cbSPPGFillOpacity;

        private DataGridView dataGridViewSurveyPlanner;
        private DataGridView dataGridViewAAV2;
        private DataGridView dataGridViewReviewImage;
        private DataGridView dataGridViewReviewPoint;
        private Button btnAddSurvey;
        private Button btnEditSurvey;
        private Button btnDeleteSurvey;
        private Button btnAddAAV2;
        private Button btnEditAAV2;
        private Button btnDeleteAAV2;
        private Button btnAddReviewImage;
        private Button btnEditReviewImage;
        private Button btnDeleteReviewImage;
        private Button btnAddReviewPoint;
        private Button btnEditReviewPoint;
        private Button btnDeleteReviewPoint;

        private GroupBox groupSliderIncrement;
        private GroupBox groupSliderSteps;
        private RadioButton btnSliderIncrement10;
        private RadioButton btnSliderIncrement20;
        private RadioButton btnSliderIncrement25;
        private RadioButton btnSliderIncrement50;
        private RadioButton btnSliderIncrement100;
        private RadioButton btnSliderSteps100;
        private RadioButton btnSliderSteps250;
        private RadioButton btnSliderSteps500;

        private Button btnLoad;
        private Button btnSave;
        private Button btnSaveDefault;
        private Button btnDefaults;
        private Button btnExit;
    }
}
