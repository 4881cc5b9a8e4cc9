/*
 * Runs the main review window, which combines a MapWinGIS map, a grid of surveyed points backed by
 * one shared DataTable, and the offset charts. The constructor can run the load routine at once
 * and mark it as done, so the later Load event skips it. That routine wires up the map and grid
 * events, builds the table columns and configures the zoom slider. Selecting a grid row calls
 * viewSpecificTile and ZoomFocus, checks the row for out-of-bounds or "CI" status, redraws circles
 * and charts, and moves an open photo book to that row. Unchecking a row's USE box opens a menu
 * for choosing a reason, while checking it again clears the reason.
 */
using System;
using System.Data;
using System.Drawing;
using MapWinGIS;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using namespaceToolboxTester;
using nameSpaceZoom;
using nameSpacePlot;
using System.Xml.Linq;
using LorviTec.Forms;

// ReSharper disable once CheckNamespace
namespace LorviTec
{
    public partial class frmIndexShape : System.Windows.Forms.Form, MapWinGIS.ICallback
    {

        //Disable some features when inappropriate
        private const int SINGLE_PROJECT_FORM = 0;
        private const int MULTIPLE_PROJECT_FORM = 1;
        /// <summary>
        /// File-type codes, kept separate from the form codes above; SINGLE_PROJECT_FILE shares the
        /// value 0 with SINGLE_PROJECT_FORM, so the two sets must not be mixed.
        /// </summary>
        private const int SINGLE_PROJECT_FILE = 0;
        private const int MULTIPLE_PROJECT_FILE = 1;
        private const int MULTIPLE_I2I_PROJECT_FILE = 3;

        /// <summary>
        /// Photo book window that dataGridView1_SelectionChanged tells to follow the selected row;
        /// it is used only while a frmPhotoBook is among the open forms.
        /// </summary>
        private Forms.frmPhotoBook pointBook;
        private int _imgHeight;
        private int _imgWidth;
        private double _imgdx;
        private double _imgdy;
        private double _imgXLlCenter;
        private double _imgYLlCenter;
        private MapWinGIS.Image _IMG;
        private MapWinGIS.Shapefile _SHPfile;
        private MapWinGIS.Shapefile _BoundarySHPfile;
        private MapWinGIS.Extents _shpFileExtents;
        /// <summary>
        /// Paths and identifiers of the opened project are public, so other forms can read or set
        /// them directly.
        /// </summary>
        public string _strAAPFilePath = "";
        public string _strImageFolder;
        public string[] _strImageFolders;
        public string _strFieldID;
        public string _strImgType;
        /// <summary>
        /// The shape and point IDs start as empty strings rather than null, so string comparisons
        /// on them do not need a null check.
        /// </summary>
        public string strTempShapeID = "";
        private string _strID = "";
        private double _Xcurrent;
        private double _Ycurrent;
        private int _intVectorPlotSelectedRowNumber;
        private MapWinGIS.Image _ImgNeigbour;
        private double _dblThreshold;

        /// <summary>
        /// Load-state flags all start false, and feature code reads them to decide whether a layer
        /// or chart exists yet.
        /// </summary>
        private bool _blnProjectLoaded = false;
        private bool _blnImageLoaded = false;
        private ProjectInformation _projInfo;
        private bool _blnSelectPoint = false;
        private MapWinGIS.Shapefile _ShpPolygonFile;
        private MapWinGIS.Shapefile _ShpPolylineFile;
        private MapWinGIS.Shapefile _ShpPointFile;


        private bool _blnShiftKeyPressed;
        /// <summary>
        /// When true, a change to a USE checkbox or to the selected row also redraws the charts
        /// through plotCharts.
        /// </summary>
        private bool _blnChrtLoaded = false;
        private bool _blnGRPLoaded = false;

        /// <summary>
        /// A value of -1 means no drawing has been selected yet.
        /// </summary>
        private int _intCurrDrawing = -1;
        private string _strProjInfo = "";


        /// <summary>
        /// Single backing table for the grid; its columns come from initializeDataTable, and the
        /// handlers index its rows with grid row numbers.
        /// </summary>
        private DataTable _globalDataTable = new DataTable();

        private nameSpacePlot.Plot _newPlot = new nameSpacePlot.Plot();

        /// <summary>
        /// Returns a value from 1 to 12344 as text, because Random.Next excludes its upper bound of
        /// 12345. A new Random is created on each call.
        /// </summary>
        private static string getRandomNumber()
        {
            Random randomNumber = new Random();
            return randomNumber.Next(1, 12345).ToString();
        }

        /// <summary>
        /// Multi-selection helper bound to the map; it is created in the load routine with
        /// selecting turned off and a back reference to this form.
        /// </summary>
        private Selection clsSelectionMultiple;
        private frmLegend newLegend;

        private int ucount = 0;
        private int ncount = 0;
        private int chipCount = 0;

        /// <summary>
        /// Layer handles start at -1 until a layer is added to the map; rowUnselectableCorruptImage
        /// passes _intShpLayerHandle to get_ShapeFillColor.
        /// </summary>
        private int _intShpLayerHandle = -1;
        private int _intBoundaryShpLayerHandle = -1;
        private int _intImgLayerHandle = -1;
        private bool _blnShpPolygonLoaded = false;
        private bool _blnShpPolylineLoaded = false;
        private bool _blnShpPointLoaded = false;
        private int _intShpPolygonLayerHandle = -1;
        private int _intShpPolylineLayerHandle = -1;
        private int _intShpPointLayerHandle = -1;

        private bool _blnShpFileLoaded = false;
        public string _strSHPFileName = null;
        public string _strBoundarySHPFileName = null;
        private nameSpaceZoom.ZoomFeature _zooming = new nameSpaceZoom.ZoomFeature();

        /// <summary>
        /// Slider positions: the current value and a saved copy that can be restored later.
        /// </summary>
        private int _SlideBarValue = 0;

        private int _intMinPixels = 10; //x10 = 100 pixels

        private bool _BlnZoomImage = false;
        private bool _BlnScrollLayer = false;
        private bool _blnBrowseImage = false;
        private bool _blnVectorPlotSelectedRowNo = false;

        private bool _blnIdentifier = false;
        private bool _blnZoomIn = false;
        private bool _blnZoomOut = false;
        private bool _blnPan = false;
        private bool _blnFullExtent = false;
        private int _SavedSlideBarValue = 0;
        private bool _blnClearImage = false;

        private bool _blnSvContextExtent = false;

        /// <summary>
        /// Neighbour image layer handle, -1 when none is shown; RemoveNeighbourLayer runs on every
        /// row change.
        /// </summary>
        private int _intImgNeighbourLayer = -1;
        private bool _blnImgNeighbourLayer = false;

        /// <summary>
        /// Text colours, red for the highlighted state and black for the normal state.
        /// </summary>
        private Color _highLightTextColor = System.Drawing.Color.Red;
        private Color _defaultTextColor = System.Drawing.Color.Black;
        private bool _blnDataGridRow = false;
        /// <summary>
        /// Set to -1 at construction and to 1 after the constructor has run the load routine.
        /// frmIndexShape_Load returns early on any positive value.
        /// </summary>
        private int _intLOADED = -1;

        /// <summary>
        /// Holds a map extent and the path or content of a screenshot, both empty until set.
        /// </summary>
        private MapWinGIS.Extents _axMapExtents = new MapWinGIS.ExtentsClass();
        private string _axMapScreenShot = null;

        /// <summary>
        /// Set by dataGridView1_CellValueChanged when a USE box is unchecked; records which row is
        /// waiting for a reason from the context menu.
        /// </summary>
        private bool _blnCellValueChanged = false;
        private int _StatusRowNumber = -1;
        private bool _blnContextMenuDeactivate = false;

        private string _strApplicationTempPath = Path.GetTempPath() + @"\AA_Workspace\";


        /// <summary>
        /// Initial state of cbShowSurveyedLocation, copied into the checkbox during load.
        /// </summary>
        private bool _blnDrawGreenCircles = true;

        private AAMapUtilities mapUtils = new AAMapUtilities();
        //BLUNDER DETECTION
        private int _intLastTrackBarValue = 1;
        /// <summary>
        /// These fields copy the static slider settings when the form is constructed, which happens
        /// before the load routine overwrites those statics, so the load routine copies them again.
        /// </summary>
        private int _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps; //dynamic slidebar
        private int _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements; //dynamic slidebar
        private double _dblBoundaryImode3 = 0.1;

        private int _intTransparentShpLayerHandle = -1;
        private MapWinGIS.Shapefile _TransparentSHPfile = new MapWinGIS.ShapefileClass();
        private bool _blnDragLoadImages = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutAccuracyAnalystToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addGPSPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem csvFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnPan;
        private System.Windows.Forms.ToolStripButton btnFullExtent;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem addShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.Button btnCaclRMSE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Map control that every layer handle, the selection helper and the legend refer to.
        /// </summary>
        private AxMapWinGIS.AxMap m_axmap;
        private System.Windows.Forms.PictureBox pictureBox_vectorPlot;
        private System.Windows.Forms.PictureBox picturebox_circularPlot;
        private System.Windows.Forms.ToolStripMenuItem createOverviewToolStripMenuItem;
        private System.Windows.Forms.TextBox ScalingFactor;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblImageGCP;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Zoom slider; the load routine sets its Maximum to 2500 and LargeChange to 10.
        /// </summary>
        private System.Windows.Forms.TrackBar m_zoomfactorbar;
        private System.Windows.Forms.Button BtnZoomImage;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSvContextExtent;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnClearImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton BtnBrowseImage;
        private System.Windows.Forms.Button btnBulkEdits;
        private System.Windows.Forms.ToolStripMenuItem addProjectInformationToolStripMenuItem;
        private System.Windows.Forms.Button btnDownNavigateDGV;
        private System.Windows.Forms.Button btnUpNavigateDGV;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleImageProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multipleImageProjectToolStripMenuItem;
        /// <summary>
        /// Fixed reason menu, used when staticOptionsForComments.DataTableAAV2 has no rows.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuDataGrid;
        private System.Windows.Forms.ToolStripMenuItem outOfBoundsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ambigiousLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obscuredLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboveGroundLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem damagedLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.TextBox txtBoxThreshold;
        private System.Windows.Forms.ComboBox CBUnits;
        private System.Windows.Forms.ComboBox CBThreshold;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolStripButton btnIdentifier;
        private System.Windows.Forms.CheckBox cbShowSurveyedLocation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblBIAS;
        private System.Windows.Forms.TextBox txtBoxSkewDeltaX;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtBoxBIAS;
        private System.Windows.Forms.TextBox txtBoxNumObservation;
        private System.Windows.Forms.Label lblNoObservation;
        private System.Windows.Forms.TextBox txtBoxSkewDeltaY;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBoxMinDeltaY;
        private System.Windows.Forms.TextBox txtBoxMaxDeltaX;
        private System.Windows.Forms.TextBox txtBoxMaxDeltaY;
        private System.Windows.Forms.TextBox txtBoxAvgDeltaY;
        private System.Windows.Forms.TextBox txtBoxAvgDeltaX;
        private System.Windows.Forms.TextBox txtBoxMinDeltaX;
        private System.Windows.Forms.Label lblCE95;
        private System.Windows.Forms.Label lblCE90;
        private System.Windows.Forms.TextBox ce90;
        private System.Windows.Forms.TextBox ce95;
        private System.Windows.Forms.TextBox tbStandardDevh;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.TextBox rms_y;
        private System.Windows.Forms.Label lblRmseY;
        private System.Windows.Forms.TextBox rms_x;
        private System.Windows.Forms.Label lblRmseX;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snapShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem circularErrorPlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vectorOffsetPlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allUsedPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x2Y2ToShapeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1Y1ToShapeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnReview;
        private System.Windows.Forms.ToolStripButton btnPhotoBook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem imageReViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem outlierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blunderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiProjectAnalysisToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        /// <summary>
        /// Reason menu used instead of contextMenuDataGrid whenever
        /// staticOptionsForComments.DataTableAAV2 holds at least one row.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuOptionDynamic;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton ShapefileLoadOptionsToolStripDropDown;
        private System.Windows.Forms.ToolStripMenuItem polygonStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPolygonStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolygonStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesPolygonStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polylineStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPolylineStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolylineStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesPolylineStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PointStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPointStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePointStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesPointStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createGlobalPointIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btniChip;
        private System.Windows.Forms.TextBox txtCurrentScale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbNSSDA95;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbRMSER;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripMenuItem createSurveyPointsToolStripMenuItem;
        private System.Windows.Forms.TextBox tbStandardDevX;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbStandardDevY;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton dragLoadImages;
        private System.Windows.Forms.ToolStripMenuItem metadataGeneratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photoBookToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuBulkEdits;
        private System.Windows.Forms.ToolStripMenuItem clearGrid_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem removeUnmeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem unselectAll_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem unselectUnmeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem selectAll_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem selectMeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem gdalTIndexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadX1Y1X2Y2DataFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gCPDatabaseToolStripMenuItem;

        /// <summary>
        /// With bload true, the load routine runs here, before the form is shown, and _intLOADED is
        /// set to 1 afterwards. The load routine sees -1 during that first run, so its full setup
        /// branch still executes.
        /// </summary>
        public frmIndexShape(bool bload = false)
        {
            InitializeComponent();
            this.Text = Program.FullTitle;
            if (bload == true)
            {
                frmIndexShape_Load(null, null);
                _intLOADED = 1;
            }
        }
        /// <summary>
        /// One-time setup: wires the wheel, map and grid events, creates the legend, ensures the
        /// AA_Options temp folder exists, builds the table columns and configures the slider and
        /// scale display.
        /// </summary>
        private void frmIndexShape_Load(object sender, System.EventArgs e)
        {
            if (_intLOADED > 0) return; // already run by the constructor (bload): running it again on Show would clear the opened project
            this.MouseWheel += FrmIndexShape_MouseWheel;

            // The legend receives the map by reference together with a tag naming this form.
            newLegend = new frmLegend(ref m_axmap, "FRMINDEX");
            // clearCupboard runs before the options folder check and before any handlers are
            // attached to the grid.
            clearCupboard();

            // Creates the options folder under the user's temp path when it is missing;
            // CreateDirectory does nothing if the folder already exists.
            if (!Directory.Exists(Path.GetTempPath().ToString() + "\\AA_Options"))
            {
                Directory.CreateDirectory(Path.GetTempPath().ToString() + "\\AA_Options");
            }
            // Save stays disabled until something enables it later.
            saveToolStripMenuItem.Enabled = false;

            // Reached only after the early return for positive values, so with the values assigned
            // in this file the setup below runs once.
            if (_intLOADED < 0)
            {
                // Options are loaded before the grid and slider are configured.
                LoadOptions();

                m_axmap.MouseMoveEvent += axMap1_MouseMoveEvent;
                m_axmap.MouseUpEvent += axMap1_MouseUpEvent;

                //initial state of gridview (empty)
                dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                // Full-row, single-row selection means CurrentCellAddress.Y identifies exactly one
                // selected point.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.CellContentClick += dataGridView1_CellContentClick;
                dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
                dataGridView1.MultiSelect = false;
                // Keeps the grid's font family but sets the size to 7 points.
                dataGridView1.Font = new System.Drawing.Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, System.Drawing.FontStyle.Regular);

                // The columns must exist before any row is added or any handler reads the table by
                // column name.
                initializeDataTable(_globalDataTable);


                clsSelectionMultiple = new Selection(m_axmap);
                clsSelectionMultiple.IsSelecting = false;
                clsSelectionMultiple._frmParentIndexShape = this;

                // The offset-plot scale factor starts at 200.
                ScalingFactor.Text = Convert.ToString(200);
                // No map tool is active until the user picks one.
                m_axmap.CursorMode = tkCursorMode.cmNone;

                ToolTip toolTip1 = new ToolTip();

                const string Text = "'Scale' increases the length of all vectors in the offset plot, but preserves direction and origin.";
                toolTip1.SetToolTip(ScalingFactor, Text);

                // Menus for adding shapes, GPS points and survey points start disabled.
                addShapeToolStripMenuItem.Enabled = false;
                addGPSPointsToolStripMenuItem.Enabled = false;
                createSurveyPointsToolStripMenuItem.Enabled = false;

                // Sets up the threshold and unit boxes before the surveyed-location checkbox is
                // set.
                ThresholdandUnits();
                cbShowSurveyedLocation.Checked = _blnDrawGreenCircles;

                //Dynamic Slide Bar
                clsOptionsFixedScaleReview.dblSliderIncrements = 10;
                clsOptionsFixedScaleReview.dblSliderSteps = 2500;
                _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
                _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
                m_zoomfactorbar.Maximum = clsOptionsFixedScaleReview.dblSliderSteps;
                m_zoomfactorbar.LargeChange = clsOptionsFixedScaleReview.dblSliderIncrements;

                // Shows the map's current scale in txtCurrentScale once the slider is ready.
                mapUtils.getCurrentScaleRatio(ref m_axmap, ref txtCurrentScale);

            }
        }

        /// <summary>
        /// Zooms only while Ctrl is held down. The wheel delta is negated, so one notch rolled
        /// forward (Delta +120) passes -120 to ScaleChanged.
        /// </summary>
        private void FrmIndexShape_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != 0)
                ScaleChanged(-e.Delta);
        }


        /// <summary>
        /// Adds the grid's columns in a fixed order: USE at index 0, then ID, the two coordinate
        /// sets, deltas, text fields, six photo and six sketch slots, and defaultReportPhoto.
        /// Calling this a second time on the same table throws, because DataTable rejects duplicate
        /// column names.
        /// </summary>
        private void initializeDataTable(DataTable dblDataTable)
        {
            // USE must stay at index 0, because dataGridView1_CellValueChanged reacts only to
            // changes in column 0.
            dblDataTable.Columns.Add("USE", typeof(bool));
            dblDataTable.Columns.Add("ID", typeof(string));
            // X1/Y1/Z1 hold the surveyed location and X2/Y2 the measured one; the status checks
            // blank X2, Y2 and both deltas, but never X1 or Y1.
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Z1", typeof(double));
            dblDataTable.Columns.Add("X2", typeof(double));
            dblDataTable.Columns.Add("Y2", typeof(double));
            dblDataTable.Columns.Add("deltaX", typeof(double));
            dblDataTable.Columns.Add("deltaY", typeof(double));
            dblDataTable.Columns.Add("DESC", typeof(string));
            // Reason holds short status codes such as "OB" or "CI", or is empty when the row is in
            // use.
            dblDataTable.Columns.Add("Reason", typeof(string));
            dblDataTable.Columns.Add("PHOTO_0", typeof(string));
            dblDataTable.Columns.Add("PHOTO_1", typeof(string));
            dblDataTable.Columns.Add("PHOTO_2", typeof(string));
            dblDataTable.Columns.Add("PHOTO_3", typeof(string));
            dblDataTable.Columns.Add("PHOTO_4", typeof(string));
            dblDataTable.Columns.Add("PHOTO_5", typeof(string));
            dblDataTable.Columns.Add("SKETCH_0", typeof(string));    //17
            dblDataTable.Columns.Add("SKETCH_1", typeof(string));
            dblDataTable.Columns.Add("SKETCH_2", typeof(string));
            dblDataTable.Columns.Add("SKETCH_3", typeof(string));
            dblDataTable.Columns.Add("SKETCH_4", typeof(string));
            dblDataTable.Columns.Add("SKETCH_5", typeof(string));
            // This is the only integer column; it holds an index rather than a path.
            dblDataTable.Columns.Add("defaultReportPhoto", typeof(int));
        }


        /// <summary>
        /// Reacts only to the USE column. Unchecking a box opens a reason menu at the cell, and
        /// checking it again clears the reason. The charts are redrawn in both cases if they are
        /// loaded.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            if (e.ColumnIndex == 0)
            {
                // Skipped when the grid has no data source, because _globalDataTable would then
                // have no row for e.RowIndex.
                if (dataGridView1.DataSource != null)
                {
                    // Ends editing so the USE value read from the table below is the committed
                    // one.
                    dataGridView1.EndEdit();

                    // The table is indexed with the grid's row index, so grid rows must stay in
                    // table order.
                    if (Convert.ToBoolean(_globalDataTable.Rows[e.RowIndex]["USE"]) == false)
                    {
                        _blnCellValueChanged = true;
                        // Stores the row before the menu opens, so the menu's item handlers can
                        // tell which row the reason belongs to.
                        _StatusRowNumber = e.RowIndex;
                        System.Drawing.Point loc = new System.Drawing.Point();
                        // The location is the top-left corner of the USE cell in grid coordinates,
                        // which is the frame that Show(dataGridView1, loc) expects.
                        loc.X = dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).X;
                        loc.Y = dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).Y;
                        PointToScreen(loc);

                        if (staticOptionsForComments.DataTableAAV2.Rows.Count > 0)
                        {
                            contextMenuOptionDynamic.Show(dataGridView1, loc);
                        }
                        else
                        {
                            contextMenuDataGrid.Show(dataGridView1, loc);
                        }
                    }
                    else
                    {
                        // A checked row carries no reason.
                        _globalDataTable.Rows[e.RowIndex]["Reason"] = "";
                        dataGridView1.Refresh();
                    }
                }

                if (_blnChrtLoaded == true)
                { //if charts have not been loaded in the chartt tab, we do not need to redraw them when userchecks are changed
                    // The circles follow the current cell while the charts use the edited row;
                    // these differ when a box is clicked on a row other than the current one.
                    drawCircles(dataGridView1.CurrentCell.RowIndex);
                    plotCharts(e.RowIndex);
                }
            }
        }


        /// <summary>
        /// A checkbox cell raises CellValueChanged only after its edit is committed, so committing
        /// on click makes a toggle take effect at once rather than when the cell loses focus.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView1_RowStateChanged(object sender, System.Windows.Forms.DataGridViewRowStateChangedEventArgs e)
        {
        }


        /// <summary>
        /// Main per-row refresh. It runs viewSpecificTile and ZoomFocus, applies the status checks
        /// to the row, redraws circles and charts, and then updates the photo book, transparency
        /// and layer order.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {


            // this is called when we select by mouse, spacebar,or arrow keys
            if (dataGridView1.CurrentCellAddress.X == -1)
            {
                //off send record not selected error
            }
            else
            {
                // Stays -1 unless viewSpecificTile sets it, in which case the corrupt-image check
                // below does nothing.
                int intShape = -1;
                setXYCurrent();

                // A null-shape index file has no tiles to select.
                if (_SHPfile.ShapefileType != ShpfileType.SHP_NULLSHAPE)
                {
                    //v5.1.9
                    viewSpecificTile(out intShape);
                }

                bool blnFixScale = false;

                // Zooms to the point unless fixed-scale image zoom is on.
                if (_BlnZoomImage == false)
                {
                    ZoomFocus();
                }
                if (blnFixScale == true)
                {
                    _BlnZoomImage = false;
                }
                // The row checks run before drawing, so rows they blank or lock are drawn in their
                // new state.
                rowUnselectable(dataGridView1.CurrentCellAddress.Y);
                rowUnselectableCorruptImage(intShape);

                //draw circles, if dataGrid has been loaded
                if (dataGridView1.DataSource != null)
                {
                    drawCircles(dataGridView1.CurrentCell.RowIndex);
                    if (_blnChrtLoaded == true)
                    {
                        plotCharts(dataGridView1.CurrentCell.RowIndex);
                    }
                }
                // Any neighbour image from the previous row is removed on every selection change.
                RemoveNeighbourLayer();
                // Only checks whether some photo book form is open; the update itself goes to the
                // stored pointBook field, and the loop stops at the first match.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is Forms.frmPhotoBook)
                    {
                        pointBook.changeLook(dataGridView1.CurrentCellAddress.Y);
                        break;
                    }
                }

                // Transparency is refilled from the index shapefile before the images are moved
                // above it, so the images end up drawn over the index.
                FillTransparency((((MapWinGIS.IShapefile)_SHPfile).Filename), ref m_axmap);
                moveAllImagesAboveShapefile();
            }
        }

        /// <summary>
        /// A black fill on the selected index shape marks the row with reason "CI": measured values
        /// are cleared, USE is set to false, and the grid row is locked. Does nothing when intShape
        /// is -1.
        /// </summary>
        private void rowUnselectableCorruptImage(int intShape)
        {
            // The check runs against the current row, not against a row passed in.
            if (intShape > -1)
            {
                if (m_axmap.get_ShapeFillColor(_intShpLayerHandle, intShape) == System.Drawing.Color.Black)
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["X2"] = DBNull.Value;//AA file
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Y2"] = DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["deltaX"] = DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["deltaY"] = DBNull.Value;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["USE"] = false;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "CI";
                    // ReadOnly blocks further edits on that grid row, including re-checking USE.
                    dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].ReadOnly = true;
                    dataGridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Applies the out-of-bounds and "CI" rules to one row. Rows already marked OB are blanked,
        /// locked and reported. Otherwise the measured point and then the surveyed point are tested
        /// with OutOfBoundsDetermination, and any "CI" row is blanked and locked.
        /// </summary>
        private void rowUnselectable(int intCurrentRow)
        {
            // A row index of -1 (no current row) is ignored.
            if (intCurrentRow > -1)
            {
                // A row already marked OB is cleared again and shows a message each time it is
                // selected.
                if (Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "OB")
                {
                    _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;//AA file
                    _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                    // Writes the reason back as "OB" even though it already matched, keeping this
                    // branch the same shape as the locking code below.
                    _globalDataTable.Rows[intCurrentRow]["Reason"] = "OB";
                    dataGridView1.Rows[intCurrentRow].ReadOnly = true;
                    MessageBox.Show("The selected surveyed location is \"out of bounds (OB)\".");
                    dataGridView1.Refresh();
                }
                else
                {
                    // Both measured coordinates must be present before the test; a row with only
                    // one of them is left as it is.
                    if (_globalDataTable.Rows[intCurrentRow]["X2"] != DBNull.Value
                        && _globalDataTable.Rows[intCurrentRow]["Y2"] != DBNull.Value)
                    {

                        double dblX = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X2"]);
                        double dblY = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y2"]);

                        // A false result here clears only the measured point and its deltas. USE,
                        // Reason and ReadOnly are left as they are, so the row stays editable.
                        bool blnOutofBounds = OutOfBoundsDetermination(dblX, dblY);//check if within 

                        if (blnOutofBounds == false)
                        {
                            _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;

                            dataGridView1.Refresh();
                        }

                    }


                    // The surveyed point is tested in the same way but with stronger effect: a
                    // false result marks the row OB, sets USE to false and locks the grid row.
                    if (_globalDataTable.Rows[intCurrentRow]["X1"] != DBNull.Value
                        && _globalDataTable.Rows[intCurrentRow]["Y1"] != DBNull.Value)
                    {

                        double dblX = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X1"]);
                        double dblY = Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y1"]);

                        bool blnOutofBounds = OutOfBoundsDetermination(dblX, dblY);//check if within 

                        // A true result leaves the row untouched.
                        if (blnOutofBounds == true)
                        {
                            //do nothing        
                        }
                        else
                        {
                            // This block runs even when the measured-point block above has already
                            // cleared X2, Y2 and the deltas; clearing them a second time has no
                            // further effect.
                            _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                            _globalDataTable.Rows[intCurrentRow]["Reason"] = "OB";
                            dataGridView1.Rows[intCurrentRow].ReadOnly = true;
                            dataGridView1.Refresh();

                        }


                    }

                    //don't see in Open AA File but only on places in index
                    if (Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "CI") //image reReview shows CI at
                    {
                        // Runs after the OB checks, so a row that was just marked OB has reason
                        // "OB" and is not handled here.
                        _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;//AA file
                        _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                        _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;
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
