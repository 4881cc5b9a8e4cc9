/*
 * Runs the main window, which keeps a grid of surveyed points bound to one shared DataTable beside
 * a MapWinGIS map control and chart picture boxes. The constructor can run frmMain_Load itself.
 * frmMain_Load builds the table schema, wires the grid and map events and sets the zoom-slider
 * defaults, but only while _intLOADED is negative. Selecting a grid row sets the current
 * coordinates, focuses the map, checks that row against the image extents through rowUnselectable,
 * then redraws circles, charts and any open photo book. Clearing a row's USE box opens a context
 * menu of reasons. Rechecking it empties the Reason cell. getAndLoadImage picks an image file
 * through clsFileHandler and either loads it or calls clearCupboard.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.IO;
using LorviTec.Forms;
using System.Runtime.InteropServices;
using System.Data.OleDb;

using Microsoft.SqlServer.Server;
using MapWinGIS;

namespace LorviTec
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent must run before anything else here, because frmMain_Load touches
        /// designer controls such as axMap1 and dataGridView1. Passing bload true runs the load
        /// handler from inside the constructor, so the form is set up before it is shown.
        /// </summary>
        public frmMain(bool bload = false) 
        {
            InitializeComponent();
            this.Text = Program.FullTitle;
            if (bload == true)
            {
                // Null sender and args are fine here because frmMain_Load reads neither parameter.
                frmMain_Load(null, null);
                // This is set only after the call. That call still sees the initial -1 and runs
                // its setup, and any later call to frmMain_Load finds a non-negative value and
                // skips it.
                _intLOADED = 1;
            }
        }
        private const int SINGLE_PROJECT_FORM = 0;
        private const int MULTIPLE_PROJECT_FORM = 1;

        private const int SINGLE_PROJECT_FILE = 0;
        private const int MULTIPLE_PROJECT_FILE = 1;

        public string _strAAPFilePath = "";
        public bool _LoadedCSVhasReps = false;// check if there is a grid column: Reps in the loaded csv file
        /// <summary>
        /// This is the instance that dataGridView1_SelectionChanged moves to the selected row. The
        /// update happens only when Application.OpenForms contains a frmPhotoBook.
        /// </summary>
        LorviTec.Forms.frmPhotoBook pointBook = new LorviTec.Forms.frmPhotoBook();// Photo Book form

        private bool _blnImageLoaded = false;
        private bool _blnSelectPoint = false; //Sets the mode for click actions on the map (i.e - Zoom In , Pan)
        /// <summary>
        /// When true, a change to a USE cell also redraws circles and replots charts, and a
        /// selection change also replots charts. Nothing in this file sets it.
        /// </summary>
        private bool _blnChrtLoaded = false;
        private int _intCurrDrawing = -1;

        private bool _blnGRPLoaded = false;
        /// <summary>
        /// getAndLoadImage reads this flag. If the image dialog returns an empty path while this is
        /// true, clearCupboard runs instead of loadImage.
        /// </summary>
        private bool _blnProjectLoaded = false;


        private string _strFileName = null;
        private string _strProjInfo = "";

        private int _intBoundaryShpLayerHandle = -1;
        private string _strBoundaryShpPath = null;
        private ProjectInformation _projInfo;

        /// <summary>
        /// The schema is added once by initializeDataTable during load. Rows are addressed with
        /// dataGridView1 row indices throughout, so the code relies on grid rows and table rows
        /// staying in the same order and count.
        /// </summary>
        DataTable _globalDataTable = new DataTable();



        nameSpacePlot.Plot _newPlot = new nameSpacePlot.Plot();
        nameSpaceZoom.ZoomFeature _zooming = new nameSpaceZoom.ZoomFeature();
        private int _imgHeight;
        private int _imgWidth;

        private double _imgdx;

        private double _imgdy;
        private double _imgXLlCenter;
        private double _imgYLlCenter;

        private MapWinGIS.Image _IMG;

        private double _Xcurrent = -1;
        private double _Ycurrent = -1;

        private double _dblXmin;
        private double _dblYmin;
        private double _dblXmax;
        private double _dblYmax;

        private bool _BlnScrollLayer = false;

        private int _SlideBarValue = 0;

        private int _intMinPixels = 10;


        private int _intVectorPlotSelectedRowNumber;
        private bool _blnVectorPlotSelectedRowNo = false;

        private int _SavedSlideBarValue = 0;

        private bool _blnSvContextExtent = false;

        private MapWinGIS.Extents _axMapExtents = new MapWinGIS.Extents();
        private string _axMapScreenShot = null;
        private Color _highLightTextColor = Color.Red;
        private Color _defaultTextColor = Color.Black;

        /// <summary>
        /// Random.Next excludes its upper bound, so the result is a whole number from 1 to 12344,
        /// returned as text.
        /// </summary>
        private static string getRandomNumber()
        {
            Random random = new Random();
            return random.Next(1, 12345).ToString();
        }

        /// <summary>
        /// A value of -1 means frmMain_Load has not yet done its one-time setup. The constructor
        /// sets it to 1 after calling the load handler.
        /// </summary>
        private int _intLOADED = -1;


        private double _dblThreshold = double.MinValue;

        /// <summary>
        /// This flag and _StatusRowNumber are set together when a USE cell changes to false. They
        /// record that the change happened and which row it was on, just before a reason menu is
        /// shown.
        /// </summary>
        private Boolean _blnCellValueChanged = false;
        private int _StatusRowNumber = -1;

        private string _strApplicationTempPath = System.IO.Path.GetTempPath() + "\\" + "AA_Workspace" + "\\";

        /// <summary>
        /// This value is copied into cbShowSurveyedLocation during load.
        /// </summary>
        bool _blnDrawGreenCircles = true;

        int _intIMGLayerHandle = -1;

        int _intShpPolygonLayerHandle = -1;
        int _intShpPolylineLayerHandle = -1;
        int _intShpPointLayerHandle = -1;

        private MapWinGIS.Shapefile _BoundarySHPfile;
        MapWinGIS.Shapefile _ShpPolygonFile = null;
        MapWinGIS.Shapefile _ShpPolylineFile = null;
        MapWinGIS.Shapefile _ShpPointFile = null;

        bool _blnShpPolygonLoaded = false;
        bool _blnShpPolylineLoaded = false;
        bool _blnShpPointLoaded = false;

        AAMapUtilities mapUtils = new AAMapUtilities();
        int _intLastTrackBarValue = 1;
        int ucount;
        int ncount;

        /// <summary>
        /// Field initializers run before the constructor body, so these two values come from
        /// clsOptionsFixedScaleReview before LoadOptions or the zero defaults. frmMain_Load
        /// reassigns both afterwards.
        /// </summary>
        int _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        int _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        int chipCount;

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
        private System.Windows.Forms.ToolStripMenuItem addImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private AxMapWinGIS.AxMap axMap1;
        private System.Windows.Forms.ToolStripMenuItem createOverviewToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblImageGCP;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Button btnCaclRMSE;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnSvContextExtent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar BtnSlideBar;
        private System.Windows.Forms.Button btnUpNavigateDGV;
        private System.Windows.Forms.Button btnDownNavigateDGV;
        private System.Windows.Forms.Button btnBulkEdits;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleImageProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multipleImageProjectToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnRegraph;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox_vectorPlot;
        private System.Windows.Forms.PictureBox picturebox_circularPlot;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ScalingFactor;
        private System.Windows.Forms.ToolStripMenuItem addProjectInformationToolStripMenuItem;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtBoxThreshold;
        private System.Windows.Forms.ComboBox CBUnits;
        private System.Windows.Forms.ComboBox CBThreshold;
        private System.Windows.Forms.ContextMenuStrip contextMenuDataGrid;
        private System.Windows.Forms.ToolStripMenuItem outOfBoundsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ambigiousLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obscuredLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboveGroundLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem damagedLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbShowSurveyedLocation;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snapShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem circularErrorPlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vectorOffsetPlotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allUsedPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x1Y1ToShapeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x2Y2ToShapeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnPhotoBook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem tToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photoBookToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem outlierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blunderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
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
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuOptionDynamic;
        private System.Windows.Forms.ToolStripMenuItem createGlobalPointIDToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbStandardDevX;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbStandardDevY;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbNSSDA95;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbRMSER;
        private System.Windows.Forms.Label label6;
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
        private System.Windows.Forms.Label label25;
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
        private System.Windows.Forms.TextBox txtCurrentScale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton BtnReviewer;
        private System.Windows.Forms.ToolStripMenuItem BtnPlanSurveyLocations;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem metadataGeneratorToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuBulkEdits;
        private System.Windows.Forms.ToolStripMenuItem clearGrid_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem removeUnmeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem unselectAll_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem unselectUnmeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem selectAll_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem selectMeasured_BulkEditsContext;
        private System.Windows.Forms.ToolStripMenuItem loadBoundaryFileToolStripMenuItem;

        #region "Private methods"
        /// <summary>
        /// This is public so the constructor can call it directly. Everything except disabling Save
        /// sits behind the _intLOADED guard, because running the setup twice would attach every
        /// event handler twice and add the table columns again.
        /// </summary>
        public void frmMain_Load(object sender, System.EventArgs e)
        {
            // Save is disabled on every call, including calls where the guarded setup is skipped.
            saveToolStripMenuItem.Enabled = false;
            if (_intLOADED < 0)
            {
                // Directory.CreateDirectory does not fail when the folder already exists. The
                // Exists test only skips a needless call, and the folder is in place before
                // LoadOptions runs.
                if (!System.IO.Directory.Exists(System.IO.Path.GetTempPath().ToString() + "\\AA_Options"))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetTempPath().ToString() + "\\AA_Options");
                }
                LoadOptions();
                // The scaling factor starts at 200 each time setup runs.
                ScalingFactor.Text = System.Convert.ToString(200);

                //Sets up event handlers.

                axMap1.MouseMoveEvent += new AxMapWinGIS._DMapEvents_MouseMoveEventHandler(axMap1_MouseMoveEvent);
                // This handler and the ones below are attached only inside the guard. A second
                // attach would make each event fire its handler twice.
                axMap1.MouseUpEvent += new AxMapWinGIS._DMapEvents_MouseUpEventHandler(axMap1_MouseUpEvent);
                dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
                // Full-row selection together with MultiSelect false keeps exactly one current
                // row. dataGridView1_SelectionChanged depends on that when it reads
                // CurrentCellAddress and CurrentCell.RowIndex as the same row.
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellContentClick);
                dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);



                dataGridView1.MultiSelect = false;


                // Clicks on a row header are routed to dataGridSingleImage_RowHeaderMouseClick.
                dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dataGridSingleImage_RowHeaderMouseClick);

                // DataColumnCollection.Add throws DuplicateNameException when a name already
                // exists, so this must run exactly once per table. The _intLOADED guard keeps it
                // that way.
                initializeDataTable(_globalDataTable);

                // This keeps the grid's current font family and fixes the size at 8 points.
                dataGridView1.Font = new System.Drawing.Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 8, FontStyle.Regular);

                //Currently no Data loaded
                addImageToolStripMenuItem.Enabled = false;
                addGPSPointsToolStripMenuItem.Enabled = false;


                // Planning of survey locations starts disabled, along with the image and GPS menu
                // items above.
                BtnPlanSurveyLocations.Enabled = false;


                //Sets threshold drop down options.
                ThresholdandUnits();

                cbShowSurveyedLocation.Checked = _blnDrawGreenCircles;

                // A zero in the shared options is treated as unset, so defaults of 50 increments
                // and 500 steps are written back into the static clsOptionsFixedScaleReview. Other
                // readers of those statics then see the defaults too.
                if (clsOptionsFixedScaleReview.dblSliderIncrements == 0)
                {
                    clsOptionsFixedScaleReview.dblSliderIncrements = 50;
                }
                if (clsOptionsFixedScaleReview.dblSliderSteps == 0)
                {
                    clsOptionsFixedScaleReview.dblSliderSteps = 500;
                }

                // These are re-read here because the field initializers captured the values before
                // LoadOptions and the zero defaults ran.
                _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
                _dblScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;

                // With the defaults, Maximum is 500 and LargeChange is 50. A page step or a click
                // on the track then moves the slider one tenth of its range, for example from 0 to
                // 50.
                BtnSlideBar.Maximum = clsOptionsFixedScaleReview.dblSliderSteps;
                BtnSlideBar.LargeChange = clsOptionsFixedScaleReview.dblSliderIncrements;

                // Zooming Slider
                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale);

            }
        }
        /// <summary>
        /// CurrentCellAddress.X is -1 when the grid has no current cell, such as after its rows are
        /// cleared. In that case nothing is updated.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            if (dataGridView1.CurrentCellAddress.X != -1)
            {
                setXYCurrent();
                ZoomFocus();

                // The row is checked before drawCircles and plotCharts, so circles and charts are
                // drawn from values that have already had any out-of-extent coordinates cleared.
                rowUnselectable(dataGridView1.CurrentCellAddress.Y);



                if (dataGridView1.DataSource != null)
                {
                    // Circles are drawn whenever the grid is bound. Charts are replotted only once
                    // _blnChrtLoaded is true.
                    drawCircles(dataGridView1.CurrentCell.RowIndex);

                    if (_blnChrtLoaded == true)
                    {

                        plotCharts(dataGridView1.CurrentCell.RowIndex);

                    }

                }

                // pointBook is updated only while some open form is a frmPhotoBook. changeLook
                // receives the same row index that was checked above.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is LorviTec.Forms.frmPhotoBook) // Check if the photo book is open
                    {
                        pointBook.changeLook(dataGridView1.CurrentCellAddress.Y);
                        pointBook.Refresh();
                    }
                }

            }

        }

        /// <summary>
        /// A negative index, as when no row is current, changes nothing. An "OB" row is emptied and
        /// locked, and a message appears every time it is selected. Otherwise, measured X2/Y2
        /// outside the image are cleared, a design X1/Y1 outside the image turns the row into "OB",
        /// and a "CI" row is emptied and locked. For example, a row whose X1,Y1 lies off the image
        /// becomes "OB" and read-only without a message. The next time that row is selected, the
        /// first branch runs and the message is shown.
        /// </summary>
        private void rowUnselectable(int intCurrentRow)
        {

            if (intCurrentRow > -1)
            {
                if (System.Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "OB")
                {

                    // The measured coordinates and both deltas are set to DBNull and USE is set to
                    // false. Making the grid row read-only then stops the row from being edited
                    // back in.
                    _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;
                    _globalDataTable.Rows[intCurrentRow]["USE"] = false;
                    _globalDataTable.Rows[intCurrentRow]["Reason"] = "OB";
                    dataGridView1.Rows[intCurrentRow].ReadOnly = true;
                    MessageBox.Show("The selected surveyed location is \"out of bounds (OB)\".");
                    dataGridView1.Refresh();
                }
                else
                {
                    // DBNull.Value is a singleton, so reference inequality is enough to test that
                    // both cells hold values. Both must be filled before the extent test runs.
                    if (_globalDataTable.Rows[intCurrentRow]["X2"] != DBNull.Value && _globalDataTable.Rows[intCurrentRow]["Y2"] != DBNull.Value)
                    {

                        double dblX2 = System.Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X2"]);
                        double dblY2 = System.Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y2"]);


                        Boolean blnCaresult2 = ImageExtentsCheck(dblX2, dblY2);

                        // When the measured point falls outside the image, only the measurement
                        // and its deltas are cleared. USE and Reason stay as they were, so the row
                        // stays editable and can be measured again.
                        if (!blnCaresult2)
                        {
                            _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["Y2"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaX"] = DBNull.Value;
                            _globalDataTable.Rows[intCurrentRow]["deltaY"] = DBNull.Value;
                            dataGridView1.Refresh();
                        }
                    }
                    //Check if design point is on the IMG.


                    if (_globalDataTable.Rows[intCurrentRow]["X1"] != DBNull.Value && _globalDataTable.Rows[intCurrentRow]["Y1"] != DBNull.Value)
                    {

                        // The design coordinates are tested separately. When they fall outside the
                        // image, the whole row is marked "OB" and locked the same way as the first
                        // branch, but no message box is shown.
                        double dblX6 = System.Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["X1"]);
                        double dblY6 = System.Convert.ToDouble(_globalDataTable.Rows[intCurrentRow]["Y1"]);


                        Boolean blnCaresult6 = ImageExtentsCheck(dblX6, dblY6);


                        if (blnCaresult6)
                        {
                            //all OK
                        }
                        else
                        {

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

                    // This test runs after the extent checks, so a row just set to "OB" above will
                    // not match. A "CI" row is cleared and locked the same way as an "OB" row,
                    // without a message.
                    if (System.Convert.ToString(_globalDataTable.Rows[intCurrentRow]["Reason"]) == "CI")
                    {

                        _globalDataTable.Rows[intCurrentRow]["X2"] = DBNull.Value;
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
        /// <summary>
        /// This overload applies the "OB" and image-extent rules of the one-row overload to every
        /// grid row. It shows no message box and has no "CI" step. Each table row is reached
        /// through its grid row index.
        /// </summary>
        private void rowUnselectable()
        {

            if (dataGridView1.Rows.Count != 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToString(_globalDataTable.Rows[i]["Reason"]) == "OB")
                    {

                        _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                        _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                        _globalDataTable.Rows[i]["USE"] = false;
                        _globalDataTable.Rows[i]["Reason"] = "OB";
                        dataGridView1.Rows[i].ReadOnly = true;
                        // The grid is refreshed inside the loop, once for every row that gets
                        // changed.
                        dataGridView1.Refresh();
                    }
                    else
                    {
                        if (_globalDataTable.Rows[i]["X2"] != DBNull.Value && _globalDataTable.Rows[i]["Y2"] != DBNull.Value)
                        {

                            double dblX2 = System.Convert.ToDouble(_globalDataTable.Rows[i]["X2"]);
                            double dblY2 = System.Convert.ToDouble(_globalDataTable.Rows[i]["Y2"]);


                            Boolean blnCaresult2 = ImageExtentsCheck(dblX2, dblY2);

                            if (!blnCaresult2)
                            {
                                _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                                dataGridView1.Refresh();
                            }
                        }
                        //Check if design point is on the IMG.


                        if (_globalDataTable.Rows[i]["X1"] != DBNull.Value && _globalDataTable.Rows[i]["Y1"] != DBNull.Value)
                        {

                            double dblX6 = System.Convert.ToDouble(_globalDataTable.Rows[i]["X1"]);
                            double dblY6 = System.Convert.ToDouble(_globalDataTable.Rows[i]["Y1"]);


                            Boolean blnCaresult6 = ImageExtentsCheck(dblX6, dblY6);


                            if (blnCaresult6)
                            {
                                //all OK
                            }
                            else
                            {

                                _globalDataTable.Rows[i]["X2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["Y2"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaX"] = DBNull.Value;
                                _globalDataTable.Rows[i]["deltaY"] = DBNull.Value;
                                _globalDataTable.Rows[i]["USE"] = false;
                                _globalDataTable.Rows[i]["Reason"] = "OB";
                                dataGridView1.Rows[i].ReadOnly = true;
                                dataGridView1.Refresh();

                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Column index 0 is USE because initializeDataTable adds that column first. Any change to
        /// the column order would point this test at a different column.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)// USE column changes
            {
                //USE column
                if (dataGridView1.DataSource != null)
                {
                    // EndEdit is called before _globalDataTable is read, so the USE value tested
                    // below is the one just entered.
                    dataGridView1.EndEdit();
                    if (System.Convert.ToBoolean(_globalDataTable.Rows[e.RowIndex]["USE"]) == false)
                    {
                        _blnCellValueChanged = true;
                        _StatusRowNumber = e.RowIndex;
                        //Sets up the context menu with options for unselecting a point.
                        //Display the context menu at the USE cell of the row.


                        System.Drawing.Point p = new System.Drawing.Point();
                        // The menu is placed at the top-left of the row's USE cell. That position
                        // comes from the grid-relative cell rectangle and is passed to Show
                        // together with the grid as the owning control.
                        p.X = this.dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).X;
                        p.Y = this.dataGridView1.GetCellDisplayRectangle(0, e.RowIndex, false).Y;
                        System.Drawing.Point pp = this.PointToScreen(p);
                        // When staticOptionsForComments.DataTableAAV2 holds any rows,
                        // contextMenuOptionDynamic is shown. Otherwise the fixed
                        // contextMenuDataGrid appears, with its out-of-bounds, ambiguous,
                        // obscured, above-ground, damaged and other items.
                        if (staticOptionsForComments.DataTableAAV2.Rows.Count > 0)
                        {
                            contextMenuOptionDynamic.Show(this.dataGridView1, p);
                        }
                        else
                        {
                            contextMenuDataGrid.Show(this.dataGridView1, p);
                        }
                    }
                    else
                    {
                        // Checking USE again empties the row's Reason.
                        _globalDataTable.Rows[e.RowIndex]["Reason"] = "";
                        dataGridView1.Refresh();
                    }

                }
                // Circles are redrawn for the current row, while charts are replotted using the
                // edited row's index.
                if (_blnChrtLoaded == true)
                {

                    //Draw circles relevant row, then replot charts.
                   
                    drawCircles(dataGridView1.CurrentCell.RowIndex);

                    plotCharts(e.RowIndex);


                }

            }

        }

        /// <summary>
        /// A DataGridView check box stays dirty until the cell loses focus, and CellValueChanged
        /// fires only after the edit is committed. Committing here makes
        /// dataGridView1_CellValueChanged run on the click itself.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The column names are used as string keys across this form. Reason holds "OB", "CI" or an
        /// empty string. There are six photo and six sketch slots, numbered 0 to 5.
        /// </summary>
        private void initializeDataTable(DataTable dblDataTable)
        {
            dblDataTable.Columns.Add("USE", typeof(bool));
            dblDataTable.Columns.Add("ID", typeof(string));
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Z1", typeof(double));
            dblDataTable.Columns.Add("X2", typeof(double));
            dblDataTable.Columns.Add("Y2", typeof(double));
            dblDataTable.Columns.Add("deltaX", typeof(double));
            dblDataTable.Columns.Add("deltaY", typeof(double));
            dblDataTable.Columns.Add("DESC", typeof(string));
            dblDataTable.Columns.Add("Reason", typeof(string));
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
            // This is the only integer column in the schema.
            dblDataTable.Columns.Add("defaultReportPhoto", typeof(int));
        }

        /// <summary>
        /// The success flag returned by getAndLoadImage is discarded here.
        /// </summary>
        private void addImageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            getAndLoadImage();
        }

        /// <summary>
        /// The method returns true only when loadImage returns true. If the dialog yields an empty
        /// path while a project is loaded, clearCupboard runs and the result is false. If no
        /// project is loaded, the empty path still goes to loadImage. Any exception, including one
        /// thrown by loadImage, is shown in a message box and leaves the result false.
        /// </summary>
        private bool getAndLoadImage()
        {
            bool blnLoadSuccess = false;
            try
            {
                //Loads the img
                string strImgPath;
                clsFileHandler obj_fileHandler = new clsFileHandler();
                strImgPath = obj_fileHandler.imgFileDialog();
                if (strImgPath == "" && _blnProjectLoaded == true)
                {
                    clearCupboard();
                }
                else
                {
                    blnLoadSuccess = loadImage(strImgPath);
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message);
            }
            return blnLoadSuccess;

        }
        #endregion
    }
}
