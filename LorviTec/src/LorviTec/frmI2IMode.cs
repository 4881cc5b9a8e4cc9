/*
 * Runs the image-to-image review window: a grid whose row indexes are used directly as indexes
 * into one shared DataTable of points (a first location X1/Y1/Z1, a second location X2/Y2, and
 * their deltas), a MapWinGIS map showing image tiles, and charts drawn by plotCharts. Setup in
 * frmI2IMode_Load runs once, guarded by _intLOADED, and attaches the map and grid event handlers.
 * Changing the grid selection drives the rest: it checks the row's world file, zooms the map to
 * the point, redraws the charts and tells any open photo book or image chip window to show the
 * same row. Unticking a row's USE box opens a menu for choosing a reason. The rowUnselectable
 * methods clear a row's second coordinates and deltas, untick it and lock it with the code "OB" or
 * "CI"; because grid and table share row indexes, both must stay in the same order.
 */
using System;
using System.Windows.Forms;
using MapWinGIS;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Data;
using nameSpacePlot;
using OSGeo.GDAL;
using OSGeo.OSR;
using System.Security.AccessControl;
using nameSpaceZoom;
using LorviTec.Forms;

namespace LorviTec
{
    public partial class frmI2IMode : Form, ICallback
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls created by the form designer code; the handlers below reach them by these
        /// names.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem userManualToolStripMenuItem;
        private ToolStripMenuItem aboutAccuracyAnalystToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem addGPSPointsToolStripMenuItem;
        private ToolStripMenuItem csvFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnZoomIn;
        private ToolStripButton btnZoomOut;
        private ToolStripButton btnPan;
        private ToolStripButton btnFullExtent;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private Button btnCaclRMSE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private GroupBox groupBox1;
        private AxMapWinGIS.AxMap axMap1;
        private PictureBox pictureBox_vectorPlot;
        private PictureBox picturebox_circularPlot;
        private ToolStripMenuItem createOverviewToolStripMenuItem;
        private TextBox ScalingFactor;
        private System.Windows.Forms.Label label8;
        private DataGridView dataGridView1;
        private GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblImageGCP;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.Label label1;
        private Button BtnZoomImage;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private Button btnSvContextExtent;
        private ToolStrip toolStrip2;
        private ToolStripButton btnSelectPoint;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnClearImage;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton BtnBrowseImage;
        private Button btnClearDataGrid;
        private ToolStripMenuItem addProjectInformationToolStripMenuItem;
        private Button btnDownNavigateDGV;
        private Button btnUpNavigateDGV;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem singleImageProjectToolStripMenuItem;
        private ToolStripMenuItem multipleImageProjectToolStripMenuItem;
        private ContextMenuStrip contextMenuDataGrid;
        private ToolStripMenuItem outOfBoundsToolStripMenuItem;
        private ToolStripMenuItem ambigiousLocationToolStripMenuItem;
        private ToolStripMenuItem obscuredLocationToolStripMenuItem;
        private ToolStripMenuItem aboveGroundLocationToolStripMenuItem;
        private ToolStripMenuItem damagedLocationToolStripMenuItem;
        private ToolStripMenuItem otherToolStripMenuItem;
        private TextBox txtBoxThreshold;
        private ComboBox CBUnits;
        private ComboBox CBThreshold;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private ToolStripButton btnIdentifier;
        private CheckBox cbShowSurveyedLocation;
        private GroupBox groupBox2;
        private System.Windows.Forms.Label lblBIAS;
        private TextBox txtBoxSkewDeltaX;
        private System.Windows.Forms.Label label17;
        private TextBox txtBoxBIAS;
        private TextBox txtBoxNumObservation;
        private System.Windows.Forms.Label lblNoObservation;
        private TextBox txtBoxSkewDeltaY;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private TextBox txtBoxMinDeltaY;
        private TextBox txtBoxMaxDeltaX;
        private TextBox txtBoxMaxDeltaY;
        private TextBox txtBoxAvgDeltaY;
        private TextBox txtBoxAvgDeltaX;
        private TextBox txtBoxMinDeltaX;
        private System.Windows.Forms.Label lblCE95;
        private System.Windows.Forms.Label lblCE90;
        private TextBox ce90;
        private TextBox ce95;
        private TextBox ratio;
        private System.Windows.Forms.Label lblRatio;
        private TextBox rms_y;
        private System.Windows.Forms.Label lblRmseY;
        private TextBox rms_x;
        private System.Windows.Forms.Label lblRmseX;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem snapShotToolStripMenuItem;
        private ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private ToolStripMenuItem mapToolStripMenuItem;
        private ToolStripMenuItem circularErrorPlotToolStripMenuItem;
        private ToolStripMenuItem vectorOffsetPlotToolStripMenuItem;
        private ToolStripMenuItem dataToolStripMenuItem;
        private ToolStripMenuItem allUsedPointsToolStripMenuItem;
        private ToolStripMenuItem x2Y2ToShapeFileToolStripMenuItem;
        private ToolStripMenuItem x1Y1ToShapeFileToolStripMenuItem;
        private ToolStrip toolStrip3;
        private ToolStripButton BtnReport;
        private ToolStripButton btnReview;
        private ToolStripButton btnPhotoBook;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem createSurveyPointsToolStripMenuItem;
        private ToolStripButton BtnImageReview;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolsToolStripMenuItem1;
        private ToolStripMenuItem photoBookToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem imageReViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem reportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem outlierToolStripMenuItem;
        private ToolStripMenuItem blunderToolStripMenuItem;
        private ToolStripMenuItem multiProjectAnalysisToolToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripDropDownButton ShapefileLoadOptionsToolStripDropDown;
        private ToolStripMenuItem polygonStripMenuItem;
        private ToolStripMenuItem openPolygonStripMenuItem;
        private ToolStripMenuItem removePolygonStripMenuItem;
        private ToolStripMenuItem propertiesPolygonStripMenuItem;
        private ToolStripMenuItem polylineStripMenuItem;
        private ToolStripMenuItem openPolylineStripMenuItem;
        private ToolStripMenuItem removePolylineStripMenuItem;
        private ToolStripMenuItem propertiesPolylineStripMenuItem;
        private ToolStripMenuItem PointStripMenuItem;
        private ToolStripMenuItem openPointStripMenuItem;
        private ToolStripMenuItem removePointStripMenuItem;
        private ToolStripMenuItem propertiesPointStripMenuItem;
        private ToolStripMenuItem createGlobalPointIDToolStripMenuItem;
        private ToolStripMenuItem modesToolStripMenuItem;
        private ToolStripMenuItem p2IAbsoluteToolStripMenuItem;
        private ToolStripMenuItem i2IRelativeToolStripMenuItem;
        private ToolStripMenuItem p2zTopoToolStripMenuItem;
        private ToolStripButton btniChip;
        private ToolStripSeparator toolStripSeparator23;
        public ToolStripMenuItem addShapeToolStripMenuItem;
        private TrackBar BtnSlideBar;
        private TextBox txtCurrentScale;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Builds a new Random on every call and returns a value from 1 to 12344 as text, because
        /// the upper bound passed to Next is exclusive; it supplies the folder suffix in
        /// _strApplicationTempPath.
        /// </summary>
        private static string getRandomNumber()
        {
            Random rnd = new Random();
            return rnd.Next(1, 12345).ToString();
        }

        /// <summary>
        /// Creates the controls only; the one-time setup in frmI2IMode_Load still has to run before
        /// the grid handlers, map events and slider settings are in place.
        /// </summary>
        public frmI2IMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the setup straight away by calling frmI2IMode_Load with a null sender and null
        /// arguments, which that method never reads.
        /// </summary>
        public frmI2IMode(int intLoadCall)
        {
            InitializeComponent();

            //Set loaded
            frmI2IMode_Load(null, null);
            // Set only after the load call: the load body runs its setup only while _intLOADED is
            // below zero, so swapping these two lines would skip all setup, and any later Load
            // call now skips it and does not attach the event handlers a second time.
            _intLOADED = 1;
        }

        //Define CONSTANTS
        private const int SINGLE_PROJECT_FORM = 0;
        private const int MULTIPLE_PROJECT_FORM = 1;
        private const int I2IMODE_PROJECT_FORM = 2;

        private const int SINGLE_PROJECT_FILE = 0;
        private const int MULTIPLE_PROJECT_FILE = 1;
        private const int I2IMODE_PROJECT_FILE = 2;
        private const int MULTIPLE_I2I_PROJECT_FILE = 3;


        /// <summary>
        /// The selection handler calls changeLook on these fields whenever any open form of the
        /// matching type exists, passing the current grid row so those windows follow the
        /// selection.
        /// </summary>
        private LorviTec.Forms.frmPhotoBook pointBook;
        private LorviTec.Forms.frmICHIPS iChipViewer;

        private string _strAAPFilePath = "";
        public string strTempShapeID = "";

        private string _strID = "";

        private bool _blnProjectLoaded = false;
        private bool _blnImageLoaded = false;
        private bool _blnSelectPoint = false;
        /// <summary>
        /// While false, neither grid handler calls drawCircles or plotCharts, so edits and
        /// selection changes leave the charts as they are.
        /// </summary>
        private bool _blnChrtLoaded = false;
        private bool _blnGRPLoaded = false;

        private int _intCurrDrawing = -1;

        private int _imgHeight;
        private int _imgWidth;
        private double _imgdx;
        private double _imgdy;
        private double _imgXLlCenter;
        private double _imgYLlCenter;

        private MapWinGIS.Image _IMG;
        private MapWinGIS.Shapefile _SHPfile;

        private string _strProjInfo = "";

        /// <summary>
        /// One row per surveyed point, with the columns from initializeDataTable; rows are
        /// addressed by grid row index, and the Reason column carries codes such as "OB" (out of
        /// bounds) and "CI" written by the rowUnselectable methods.
        /// </summary>
        private DataTable _globalDataTable = new DataTable();
        private nameSpacePlot.Plot _newPlot = new nameSpacePlot.Plot();

        /// <summary>
        /// Map layer handles where -1 means no layer; _intShpLayerHandle is the layer whose shape
        /// fill colour rowUnselectableCorruptImage reads.
        /// </summary>
        private int _intShpLayerHandle = -1;
        private int _intImgLayerHandle = -1;

        private bool _blnShpFileLoaded = false;
        private MapWinGIS.Extents _shpFileExtents;

        public string _strSHPFileName = null;
        public string _strImageFolder;
        private string[] _strImageFolders;

        private ZoomFeature _zooming = new ZoomFeature();

        public string _strFieldID;
        public string _strImgType;

        //Added for Slide Bar
        private int _SlideBarValue = 0; 

        private double _Xcurrent;
        private double _Ycurrent;

        private int _intMinPixels = 10;

        private bool _BlnZoomImage = false;
        private bool _BlnScrollLayer = false;
        private bool _blnBrowseImage = false;

        private int _intVectorPlotSelectedRowNumber;
        private bool _blnVectorPlotSelectedRowNo = false;

        private bool _blnIdentifier = false;
        private bool _blnZoomIn = false;
        private bool _blnZoomOut = false;
        private bool _blnPan = false;
        private bool _blnFullExtent = false;
        private bool _blnClearImage = false;

        private int _SavedSlideBarValue = 0;

        private bool _blnSvContextExtent = false;

        private int _intImgNeighbourLayer = -1;
        private bool _blnImgNeighbourLayer = false;
        private MapWinGIS.Image _ImgNeigbour;

        private Color _highLightTextColor = Color.Red;
        private Color _defaultTextColor = Color.Black;

        private bool _blnDataGridRow = false;

        /// <summary>
        /// -1 means setup has not run; frmI2IMode_Load runs its setup only while this is below
        /// zero, and the int constructor sets it to 1 after calling that method.
        /// </summary>
        private int _intLOADED = -1;

        private MapWinGIS.Extents _axMapExtents = new ExtentsClass();
        private string _axMapScreenShot = null;
        
        //declare a Global Shape File 
        public static Shapefile _ShapeFile;

        /// <summary>
        /// Set when the user unticks USE; together with _StatusRowNumber it records the row the
        /// reason menu was opened for.
        /// </summary>
        private bool _blnCellValueChanged = false;

        private int _StatusRowNumber = -1;

        private double _dblThreshold;

        private bool _blnContextMenuDeactivate = false;

        private ProjectInformation _projInfo;

        /// <summary>
        /// Evaluated once per instance when the form object is created, giving for example a folder
        /// ending in "AA_Workspace\4821" under the user's application data path.
        /// </summary>
        private string _strApplicationTempPath =  Application.UserAppDataPath + @"\AA_Workspace\" + getRandomNumber();

        /// <summary>
        /// Shown instead of contextMenuDataGrid when staticOptionsForComments.DataTableAAV2 holds
        /// rows.
        /// </summary>
        private ContextMenuStrip contextMenuOptionDynamic;

        /// <summary>
        /// Copied into cbShowSurveyedLocation during setup, so the box starts ticked.
        /// </summary>
        private bool _blnDrawGreenCircles = true;

        private Shapefile _ShpPolygonFile;
        private Shapefile _ShpPolylineFile;
        private Shapefile _ShpPointFile;

        private int _intShpPolygonLayerHandle = -1;
        private int _intShpPolylineLayerHandle = -1;
        private int _intShpPointLayerHandle = -1;

        private bool _blnShpPolygonLoaded = false;
        private bool _blnShpPolylineLoaded = false;
        private bool _blnShpPointLoaded = false;

        private double _dblBoundaryImode3 = 0.1;

        /// <summary>
        /// Fills txtCurrentScale with the map's scale ratio at the end of setup.
        /// </summary>
        private AAMapUtilities mapUtils = new AAMapUtilities();

        private int _intLastTrackBarValue = 1;
        /// <summary>
        /// These initializers read the static options when the form object is built, before setup;
        /// if an option is still zero then, setup writes 500 steps or 50 increments back into the
        /// options and reassigns both fields.
        /// </summary>
        private int _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        private int _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;

        private frmIndexShape _TempParentForm = new frmIndexShape(false);





        private int ucount, ncount, chipCount;


        /// <summary>
        /// Every call disables the Save menu item; everything else happens on the first call only,
        /// while _intLOADED is still negative.
        /// </summary>
        private void frmI2IMode_Load(object sender, EventArgs e)
        {
            //Disable Save Menu Strip
            saveToolStripMenuItem.Enabled = false;

            if (_intLOADED < 0)
            {
                LoadOptions();

                // Attached inside the guard, so a second pass cannot add a duplicate handler that
                // would fire twice per mouse event.
                axMap1.MouseMoveEvent += new AxMapWinGIS._DMapEvents_MouseMoveEventHandler(axMap1_MouseMoveEvent);
                axMap1.MouseUpEvent += new AxMapWinGIS._DMapEvents_MouseUpEventHandler(axMap1_MouseUpEvent);

                // Selection changes drive zooming, chart plotting and syncing of the other windows
                // for the current row.
                this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                //Multiple row background selection                  
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                //Register CellContentClick event handler to start editing the cell
                this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);

                // Reacts to ticking or unticking the USE column; CellContentClick commits the
                // checkbox edit at once, so this fires on the click itself.
                this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

                // The handlers act on CurrentCellAddress and CurrentRow alone, so only one row may
                // be selected at a time.
                dataGridView1.MultiSelect = false;

                // Keeps the cell font family and sets the size to 7 points.
                dataGridView1.Font = new System.Drawing.Font(this.dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);

                // A new DataTable has no columns and receives all 25 from initializeDataTable; a
                // table that already has its schema is left unchanged.
                if (_globalDataTable.Columns.Count < 23)
                {
                    initializeDataTable(ref _globalDataTable);
                }
                // Default vector scale for the offset plot, kept as text so the user can edit it.
                ScalingFactor.Text = Convert.ToString(200);
                // No built-in map tool such as zoom or pan is active at first.
                axMap1.CursorMode = tkCursorMode.cmNone;

                ToolTip ToolTip1 = new ToolTip();
                string Messege = "'Scale' increases the length of all vectors in the offset plot\n plot, but preserves direction and origin";
                ToolTip1.SetToolTip(ScalingFactor, Messege);

                addShapeToolStripMenuItem.Enabled = false;
                createSurveyPointsToolStripMenuItem.Enabled = false;

                ThresholdandUnits();

                cbShowSurveyedLocation.Checked = _blnDrawGreenCircles;

                loadMultipleFormOptions();

                btniChip.Visible = true;

                // This form is the I2I mode, so only the switches to the other two modes are
                // offered.
                p2IAbsoluteToolStripMenuItem.Enabled = true;
                p2zTopoToolStripMenuItem.Enabled = true;
                i2IRelativeToolStripMenuItem.Enabled = false;

                if (_ShapeFile != null)
                {
                    loadShapeFile(_strSHPFileName, _strImageFolder);
                }

                // Zero is treated as unset and replaced with a default; the value is written back
                // to the static options, so every other reader of clsOptionsFixedScaleReview sees
                // it too.
                if (clsOptionsFixedScaleReview.dblSliderIncrements == 0)
                {
                    clsOptionsFixedScaleReview.dblSliderIncrements = 50;
                }
                if (clsOptionsFixedScaleReview.dblSliderSteps == 0)
                {
                    clsOptionsFixedScaleReview.dblSliderSteps = 500;
                }
                _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
                _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
                // With the defaults, Maximum 500 and LargeChange 50 give ten page-sized jumps
                // across the slider.
                BtnSlideBar.Maximum = clsOptionsFixedScaleReview.dblSliderSteps;
                BtnSlideBar.LargeChange = clsOptionsFixedScaleReview.dblSliderIncrements;

                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);
            }
        }

        //initialize the global data frame

        private void initializeDataTable(ref DataTable dblDataTable)
        {
            // USE must stay at index 0 because dataGridView1_CellValueChanged tests e.ColumnIndex
            // == 0, and the other columns are read by name, so renaming one breaks those lookups.
            dblDataTable.Columns.Add("USE", typeof(bool));
            dblDataTable.Columns.Add("ID", typeof(string));
            // X1/Y1/Z1 is the first location and X2/Y2 the second; rowUnselectable bounds-checks
            // both pairs.
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Z1", typeof(double));
            dblDataTable.Columns.Add("X2", typeof(double));
            dblDataTable.Columns.Add("Y2", typeof(double));
            // The deltas are nulled together with X2 and Y2 whenever a row's second location is
            // ruled out.
            dblDataTable.Columns.Add("deltaX", typeof(double));
            dblDataTable.Columns.Add("deltaY", typeof(double));
            dblDataTable.Columns.Add("DESC", typeof(string));
            // Short code for why a row is not used; it is set back to "" when USE is ticked again.
            dblDataTable.Columns.Add("Reason", typeof(string));
            // Six photo and six sketch slots, numbered 0 to 5.
            dblDataTable.Columns.Add("PHOTO_0", typeof(string));
            dblDataTable.Columns.Add("PHOTO_1", typeof(string));
            dblDataTable.Columns.Add("PHOTO_2", typeof(string));
            dblDataTable.Columns.Add("PHOTO_3", typeof(string));
            dblDataTable.Columns.Add("PHOTO_4", typeof(string));
            dblDataTable.Columns.Add("PHOTO_5", typeof(string));
            dblDataTable.Columns.Add("SKETCH_0", typeof(string));
            dblDataTable.Columns.Add("SKETCH_1", typeof(string));
            dblDataTable.Columns.Add("SKETCH_2", typeof(string));
            dblDataTable.Columns.Add("SKETCH_3", typeof(string));
            dblDataTable.Columns.Add("SKETCH_4", typeof(string));
            dblDataTable.Columns.Add("SKETCH_5", typeof(string));
            dblDataTable.Columns.Add("defaultReportPhoto", typeof(int));
            dblDataTable.Columns.Add("iChips", typeof(string));
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Only edits to the USE column (index 0) are handled.
            if (e.ColumnIndex == 0)
            {
                if (dataGridView1.DataSource != null)
                {
                    // Ends the edit so the checkbox value is in the table before it is read below.
                    dataGridView1.EndEdit();
                    // USE now false: remember the row and ask for a reason through a context menu
                    // placed at the cell's top-left corner.
                    if (!Convert.ToBoolean(_globalDataTable.Rows[e.RowIndex]["USE"]))
                    {
                        _blnCellValueChanged = true;

                        _StatusRowNumber = e.RowIndex;

                        System.Drawing.Point ptCM;
                        ptCM = new System.Drawing.Point();
                        // GetCellDisplayRectangle gives coordinates relative to the grid.
                        ptCM.X = this.dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).X;
                        ptCM.Y = this.dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).Y;

                        // The converted point is not assigned, so ptCM stays relative to the grid,
                        // which matches the Show(dataGridView1, ptCM) calls below.
                        this.PointToScreen(ptCM);

                        // A user-defined reason list is offered when one exists; otherwise the
                        // fixed reason menu is shown.
                        if (staticOptionsForComments.DataTableAAV2.Rows.Count > 0)
                        {
                            contextMenuOptionDynamic.Show(dataGridView1, ptCM);
                        }
                        else
                        {
                            contextMenuDataGrid.Show(dataGridView1, ptCM);
                        }

                    }
                    else
                    {
                        // Ticking USE again clears any stored reason.
                        _globalDataTable.Rows[e.RowIndex]["Reason"] = "";
                        dataGridView1.Refresh();
                    }
                }

                // drawCircles takes the current cell's row and plotCharts takes the edited row.
                if (_blnChrtLoaded)
                {
                    drawCircles(dataGridView1.CurrentCell.RowIndex);
                    plotCharts(e.RowIndex);
                }
            }
            
        }

        /// <summary>
        /// A checkbox edit stays pending until the cell loses focus; committing it as soon as the
        /// content is clicked makes CellValueChanged fire right away.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
        }

        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Y is -1 when there is no current cell, for example while the grid has no rows.
            if (dataGridView1.CurrentCellAddress.Y != -1)
            {
                // Anything but true means no world file for this row's image, so only a message is
                // shown and the map, charts and button are not updated.
                if (rowUnselectable_NoTfwFile(dataGridView1.CurrentCellAddress.Y) == true)
                {
                    // Stays -1 unless a tile shape is found, which turns
                    // rowUnselectableCorruptImage into a no-op.
                    int intShape = -1;

                    setXYCurrent();

                    //Shape Check:  Shape or GIRD
                    if (_SHPfile.ShapefileType != MapWinGIS.ShpfileType.SHP_NULLSHAPE)
                    {
                        // Only shapefiles with real shapes are searched; for a SHP_NULLSHAPE file
                        // intShape stays -1.
                        viewSpecificTile(out intShape);
                    }

                    ZoomFocus();

                    // Runs after viewSpecificTile so it can test the fill colour of the tile shape
                    // just found.
                    rowUnselectableCorruptImage(intShape);

                    if (dataGridView1.DataSource != null)
                    {
                        if (_blnChrtLoaded)
                        {
                            plotCharts(dataGridView1.CurrentCell.RowIndex);
                        }
                    }

                    RemoveNeighbourLayer();

                    foreach (Form f in Application.OpenForms)
                        if (f is LorviTec.Forms.frmPhotoBook)
                        {
                            // Keeps the photo book on the same row index as the grid.
                            pointBook.changeLook(dataGridView1.CurrentCellAddress.Y);
                            break;
                        }



                    foreach (Form f in Application.OpenForms)
                        if (f is LorviTec.Forms.frmICHIPS)
                        {
                            int rIndex;
                            rIndex = dataGridView1.CurrentRow.Index;
                            iChipViewer.changeLook(rIndex);
                            break;
                        }





                    // Grid row index, used as the table row index below.
                    int istrPtindex = dataGridView1.CurrentRow.Index;

                    // Point selection needs a first location, so a row lacking X1 or Y1 disables
                    // the button.
                    if (_globalDataTable.Rows[istrPtindex]["X1"] != System.DBNull.Value && _globalDataTable.Rows[istrPtindex]["Y1"] != System.DBNull.Value)
                    {
                        //Enable
                        btnSelectPoint.Enabled = true;
                    }
                    else
                    {
                        //Disable
                        btnSelectPoint.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show("No Tiff World File (TFW) exists.");
                }

            }

        }

        private void rowUnselectableCorruptImage(int intShape)
        {
            // -1 means no tile shape was found, so nothing is changed.
            if (intShape > -1)
            {
                // A tile drawn with black fill marks a corrupt image: the current row loses its
                // second location and deltas, is unticked with reason "CI" and becomes read-only.
                if (axMap1.get_ShapeFillColor(_intShpLayerHandle, intShape) == System.Drawing.Color.Black)
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["X2"] = System.DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Y2"] = System.DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["deltaX"] = System.DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["deltaY"] = System.DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["USE"] = false;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "CI";
                    dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].ReadOnly = true;

                    dataGridView1.Refresh();
                }
            }
        }

        private void rowUnselectable(int intCurrentRow)
        {
            // -1 (no row) does nothing.
            if (intCurrentRow > -1)
            {
                // A row already marked "OB" is cleared and locked again and the user is told; the
                // bounds checks below are skipped for it.
                if (Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "OB")
                {

                    _globalDataTable.Rows[intCurrentRow]["X2"] = System.DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["Y2"] = System.DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaX"] = System.DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaY"] = System.DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                    _globalDataTable.Rows[intCurrentRow]["Reason"] = "OB";
                    dataGridView1.Rows[intCurrentRow].ReadOnly = true;

                    MessageBox.Show("The selected surveyed location is \"out of bounds (OB)\".");

                    dataGridView1.Refresh();
                }
                else
                {


                    // A second location outside the bounds clears X2, Y2 and the deltas but keeps
                    // USE and Reason, so the row stays editable.
                    if (_globalDataTable.Rows[intCurrentRow]["X2"] != System.DBNull.Value && _globalDataTable.Rows[intCurrentRow]["Y2"] != System.DBNull.Value)
                    {
                        double dblXsourceChip = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X2"]);
                        double dblYsourceChip = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y2"]);

                        // Going by how the result is used, false means the point lies outside the
                        // bounds.
                        bool blnInBoundsSecondary = OutOfBoundsDetermination(dblXsourceChip, dblYsourceChip);

                        if (blnInBoundsSecondary == false)
                        {
                            _globalDataTable.Rows[intCurrentRow]["X2"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["Y2"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaX"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaY"] = System.DBNull.Value;

                            dataGridView1.Refresh();
                        }
                    }

                    // A first location outside the bounds rules the whole row out as "OB", and the
                    // return skips the "CI" check; for example, X1/Y1 inside and X2/Y2 outside
                    // clears only the second pair, while X1/Y1 outside gives USE false, Reason
                    // "OB" and a read-only row.
                    if (_globalDataTable.Rows[intCurrentRow]["X1"] != System.DBNull.Value && _globalDataTable.Rows[intCurrentRow]["Y1"] != System.DBNull.Value)
                    {
                        double dblXsource = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X1"]);
                        double dblYsource = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y1"]);

                        bool blnInBounds = OutOfBoundsDetermination(dblXsource, dblYsource);

                        if (blnInBounds == false)
                        {
                            _globalDataTable.Rows[intCurrentRow]["X2"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["Y2"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaX"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaY"] = System.DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                            _globalDataTable.Rows[intCurrentRow]["Reason"] = "OB";
                            dataGridView1.Rows[intCurrentRow].ReadOnly = true;

                            dataGridView1.Refresh();
                            return;
                        }
                    }


                    //for corrupt source images
                    if (Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "CI")
                    {
                        // A row marked "CI" is cleared and locked again even when both locations
                        // are in bounds.
                        _globalDataTable.Rows[intCurrentRow]["X2"] = System.DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["Y2"] = System.DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["deltaX"] = System.DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["deltaY"] = System.DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                        _globalDataTable.Rows[intCurrentRow]["Reason"] = "CI";
                        dataGridView1.Rows[intCurrentRow].ReadOnly = true;

                        dataGridView1.Refresh();
                    }
                }
            }
        }

    }
}
