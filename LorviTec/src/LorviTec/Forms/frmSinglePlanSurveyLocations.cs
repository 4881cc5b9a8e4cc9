/*
 * Shows one georeferenced image, with an optional boundary shapefile, in a MapWinGIS map, lists
 * survey points in a grid, and replays and edits a planning trail of view positions. The Load
 * handler opens the image and adds it through the legend form. It copies the shared survey table
 * into the grid and restores the saved zoom slider. When a planning file path is set, it loads
 * that file, copies it into the default planning file and moves the view to the position on its
 * last line. The zoom and pan buttons each check the map layers, reset tool modes and switch the
 * map cursor mode. Undo and redo rewrite the default planning file line by line, keep
 * _listPlanningPoints and a stack of removed lines in step, and push the resulting position to an
 * open planner form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using LorviTec.Classes;
using OSGeo.GDAL;
using LorviTec.Forms;
using nsAccuracyAnalyst;

namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : Form
    {
        public System.Windows.Forms.ToolStripMenuItem planningFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem planningFileToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem savePlanningFileToolStripMenuItem;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnPan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnFullExtent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnIdentifier;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnUpNavigateDGV;
        private System.Windows.Forms.Button btnDownNavigateDGV;
        private System.Windows.Forms.Button btnClearDataGrid;
        private System.Windows.Forms.GroupBox groupBoxZoomTools;
        private System.Windows.Forms.Button btnSvContextExtent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxDatagridview;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.Button btnDeletePoint;
        private System.Windows.Forms.GroupBox groupBoxExportOptions;
        private System.Windows.Forms.Button btnExportCSV;
        private System.Windows.Forms.Button btnExportPointShapefile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip contextMenuDataGrid;
        private System.Windows.Forms.ToolStripMenuItem ambigiousLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obscuredLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboveGroundLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem damagedLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outOfBoundsToolStripMenuItem;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ContextMenuStrip contextMenuOptionDynamic;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnLoadCSV;
        private System.Windows.Forms.ToolStripDropDownButton ShapefileLoadOptionsToolStripDropDown;
        private System.Windows.Forms.ToolStripMenuItem polygonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPolygonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolygonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polylineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPolylineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolylineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton BtnOptions;
        private System.Windows.Forms.ToolStripButton GlobalPointIDtoolStripButton1;
        private System.Windows.Forms.ToolStripButton btnPlanSurveyReport;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toPointShapefileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem aboutAccuracyAnalystToolStripMenuItem;
        public System.Windows.Forms.TrackBar BtnSlideBar;
        private System.Windows.Forms.ToolStripMenuItem snapShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private AxMapWinGIS.AxMap axMap1;
        private System.Windows.Forms.ToolStripMenuItem fixedPlanningToolToolStripMenuItem;
        public System.Windows.Forms.TextBox txtCurrentScale2;
        private System.Windows.Forms.ToolStripMenuItem layerManagerToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts as the default planning path. Load replaces it with the static planning path when
        /// that path is not empty.
        /// </summary>
        public string _strPlanningFilePath = _strDefaultPlanningFilePath;

        private MapWinGIS.Image _IMG;
        private MapWinGIS.Shapefile _BoundarySHPFile;
        private System.Data.DataTable _globalDataTable = new System.Data.DataTable();
        private MapWinGIS.Extents _IMGFileExtents;
        /// <summary>
        /// Tool and load-state flags. _blnIMGFileLoaded becomes true only after the image layer is
        /// added, and it stops Load from opening the image a second time.
        /// </summary>
        private Boolean _blnIdentifier = false;
        private Boolean _blnIMGFileLoaded = false;
        private Boolean _blnSelectPoint = false;
        private String _strBoundaryShpPath = null;
        /// <summary>
        /// A layer handle of -1 means no boundary layer has been added; loadBoundaryFile sets it
        /// only for polygon or polyline shapefiles.
        /// </summary>
        private System.Int32 _intBoundaryShpLayerHandle = -1;
        private String _strIMGFilename = null;
        /// <summary>
        /// Survey point ID prefix, taken from the shared survey table in Load; getMaxID matches row
        /// IDs against it.
        /// </summary>
        private string _strID = "";
        private bool _blnScrollLayer = false;
        public double _dblPreviousX = 0d;
        public double _dblPreviousY = 0d;
        private bool _blnDataGridRow = false;
        /// <summary>
        /// Holds the highest numeric suffix found among survey point IDs, as returned by getMaxID
        /// when Load finds existing rows.
        /// </summary>
        private int _intCounterPoints = 0;
        public int _intCurrDrawing = -1;
        private Double _dblXcurrent;
        private Double _dblYcurrent;
        private int _intImgLayerHandle = -1;
        private int _imgHeight;
        private int _imgWidth;
        private double _imgdx;
        private double _imgdy;
        private double _imgXLlCenter;
        private double _imgYLlCenter;
        private ProjectInformation _projInfo;
        private nameSpaceZoom.ZoomFeature _zoomingZoomFeature = new nameSpaceZoom.ZoomFeature();
        private Boolean _blnCellValueChanged = false;
        private int _intStatusRowNumber = -1;
        /// <summary>
        /// Zoom slider value restored from the shared survey table; GetSavedPixels turns it into a
        /// pixel count, and 0 means none was saved.
        /// </summary>
        private int _intSavedSlideBarValue = 0;
        private bool _blnSvContextExtent = false;
        private int _intSlideBarValue = 0;
        /// <summary>
        /// Pixel floor added by GetSavedPixels when the saved slider value is 500 or more.
        /// </summary>
        private int _intMinPixels = 10;

        private const int SINGLE_PROJECT_FORM = 0;
        private int ucount, ncount, chunkCount;
        private Double _dblBoundaryImode3 = 0.1;

        private System.Int32 _intShpPolygonLayerHandle = -1;
        private System.Int32 _intShpPolylineLayerHandle = -1;
        private System.Int32 _intShpPointLayerHandle = -1;
        private Boolean _blnShpPolygonLoaded = false;
        private Boolean _blnShpPolylineLoaded = false;
        private Boolean _blnShpPointLoaded = false;
        private Boolean _blnDeletePoint = false;
        /// <summary>
        /// Centre (CX, CY) and lower-left (LLX, LLY) of the current planning view, read from
        /// comma-separated fields 1 to 4 of planning file lines; undo, redo and Load update them
        /// and pass them to moveAxmap.
        /// </summary>
        public double _dblLastLLX = 0;
        public double _dblLastLLY = 0;
        public double _dblLastCX = 0;
        public double _dblLastCY = 0;
        public double _dblXMin = 0;
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        public double _dblZMin = 0;
        public double _dblZMax = 0;
        private MapWinGIS.Extents _axMapExtents = new MapWinGIS.Extents();
        private string _axMapScreenShot = null;
        public double _dblLastLLX_Backup = 0;
        public double _dblLastLLY_Backup = 0;
        public double _dblLastCX_Backup = 0;
        public double _dblLastCY_Backup = 0;
        /// <summary>
        /// Stack of planning file lines removed by undo; redo pops the most recent one, so several
        /// undos are replayed in reverse order.
        /// </summary>
        public List<string> _backupLineofPlannerTrailFile = new List<string>();

        /// <summary>
        /// Set to true only while Load runs loadPlanningFile, then reset to false.
        /// </summary>
        public bool _blnReviewingStarted = false;
        public double _blnReviewingScale = 0;

        private frmFSRSurveyPlannerSingleImage frmFSRPlanner;
        /// <summary>
        /// One entry per planning step, each holding [centre X, centre Y]; undo removes the last
        /// entry and redo appends one.
        /// </summary>
        public List<List<double>> _listPlanningPoints = new List<List<double>>();
        private static string strApplicationTempPath;
        public string _strLastLoadedReviewFile = "";
        public string _strShapeIDComparison = "";
        public int _intSequentialIDCounter=1;
        private AAMapUtilities mapUtils = new AAMapUtilities();
        private frmLegend newLegend;
        private LorviTec.Classes.clsStatusTrackPlot statusTrackPlot=new LorviTec.Classes.clsStatusTrackPlot();
        private int _intLastTrackBarValue = 1;
        /// <summary>
        /// Slider step count and scale increment are copied from the fixed-scale review options
        /// when the form is constructed, and are used whenever the slider is set from a scale.
        /// </summary>
        private int _intSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        private int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        private MapWinGIS.Shapefile _ShpPolygonFile;
        private MapWinGIS.Shapefile _ShpPolylineFile;
        private MapWinGIS.Shapefile _ShpPointFile;
        public bool _blnReviewStarted = false;
        public double[] dblSteps = new double[8];
        public int _intCurrentStep = 0;

        /// <summary>
        /// Static, so one temp path is shared by every instance of this form.
        /// </summary>
        public static string _strApplicationTempPath
        {
            get
            {
                return strApplicationTempPath;
            }

            set
            {
                strApplicationTempPath = value;
            }
        }

        /// <summary>
        /// Only stores the paths and the parent form; the image and boundary are opened later in
        /// the Load handler, not here.
        /// </summary>
        public frmSinglePlanSurveyLocations(String strIMGFilename, String strBoundarySHPFileName, String strApplicationPath, frmMain ParentForm)
        {
            InitializeComponent();
            _strIMGFilename = strIMGFilename;
            _strApplicationPath = strApplicationPath;
            _ParentForm = ParentForm;
            _strBoundaryShpPath = strBoundarySHPFileName;
        }


        /// <summary>
        /// This method is called when the user clicks zoomIn in order to perform the zoomIn 
        /// operation
        /// </summary> 
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Acts only when checkLayers accepts the map. changeToModeClear runs first so that
            // other tool states are reset before the zoom-in cursor mode is set.
            var objZoomUtility = new AAMapUtilities();
            if (objZoomUtility.checkLayers(ref axMap1))
            {
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmZoomIn;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                btnZoomIn_Selected();
                makeFSRStopped();
            }
        }

        /// <summary>
        /// This method is called when the user clicks zoomOut in order to perform the zoomOut 
        /// operation
        /// </summary> 
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            // Same sequence as zoom-in: validate layers, clear modes, then switch the map to
            // zoom-out cursor mode.
            var objZoomUtility = new AAMapUtilities();
            if (objZoomUtility.checkLayers(ref axMap1))
            {
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmZoomOut;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                btnZoomOut_Selected();
                makeFSRStopped();
            }
        }

        /// <summary>
        /// This method is called when the user clicks Pan (move) in order to perform the moving 
        /// (panning) operation
        /// </summary> 
        private void btnPan_Click(object sender, EventArgs e)
        {
            // Same sequence as zoom-in, switching the map to pan cursor mode.
            var objZoomUtility = new AAMapUtilities();
            if (objZoomUtility.checkLayers(ref axMap1))
            {
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmPan;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                btnPan_Selected();
                makeFSRStopped();
            }
        }

        /// <summary>
        /// This method is called when the user clicks full extent in order to perform show all 
        /// the map operation
        /// </summary> 
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            var objZoomUtility = new AAMapUtilities();
            if (objZoomUtility.checkLayers(ref axMap1))
            {
                changeToModeClear();
                // The scale text box is refreshed from the map after zooming, since the full
                // extent changes the scale.
                axMap1.ZoomToMaxExtents();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                btnFullExtent_Selected();
                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);

                // The handler is detached while Value is reset to Minimum, so that this
                // programmatic change does not run BtnSlideBar_ValueChanged and zoom the map
                // again. Removing a newly created EventHandler works because delegates for the
                // same method and target compare equal.
                BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                BtnSlideBar.Value = BtnSlideBar.Minimum;
                BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                makeFSRStopped();

                drawStatusTrackPlot();
            }
        }
       
        public void moveSliderBar()
        {
            BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
        }

        /// <summary>
        /// This method is called when the user clicks the identifier in order to use the 
        /// identifier operation (Identify the values of the images under the place where the 
        /// user clicked)
        /// </summary> 
        private void btnIdentifier_Click(object sender, EventArgs e)
        {
            // Only resets modes and marks the button; no map cursor mode is set here.
            changeToModeClear();
            btnIdentifier_Selected();
        }

        /// <summary>
        /// This method is called when the user clicks clear image in order to clear the image
        /// </summary> 
        private void btnClearImage_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            clearImage();
        }

        /// <summary>
        /// Adds the boundary layer with a gray outline of width 2. A null path, a missing file or a
        /// failed Open adds nothing and leaves the handle at -1. Polygon types also get zero fill
        /// transparency. Shapefiles of any other geometry are opened but never added to the map.
        /// </summary>
        private void loadBoundaryFile(String strBoundarySHPFileName)
        {

            if (strBoundarySHPFileName != null)
            {

                if (File.Exists(strBoundarySHPFileName))
                {

                    _BoundarySHPFile = new MapWinGIS.Shapefile();

                    if (_BoundarySHPFile.Open(strBoundarySHPFileName))
                    {

                        if ((_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGON) || (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONM) || (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYGONZ))
                        {
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);
                            newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, Path.GetFileNameWithoutExtension(this._BoundarySHPFile.Filename));
                            // The key "BoundaryLAYER" lets other code find this layer by key
                            // rather than by handle.
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerFillTransparency(_intBoundaryShpLayerHandle, (System.Single)0);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(Color.Gray)));
                        }
                        else if ((_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEM) || (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINE) || (_BoundarySHPFile.ShapefileType == MapWinGIS.ShpfileType.SHP_POLYLINEZ))
                        {
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);
                            newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, Path.GetFileNameWithoutExtension(this._BoundarySHPFile.Filename));
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(Color.Gray)));
                        }
                    }

                }
            }

        }

        private void clearImage()
        {

        }

        /// <summary>
        /// Shows the logo selection dialog modally. The labels-off checkbox is disabled while shape
        /// labels are visible. Returns the dialog's blnEnd flag and disposes the dialog afterwards.
        /// </summary>
        private bool Customize_Report()
        {
            bool ok = false;
            frmCustomLogoSelection frmCL = new frmCustomLogoSelection();
            if (clsStaticOptionsForShapes.spLabelVisible) { frmCL.cbTurnLabelsOff.Enabled = false; }
            else { frmCL.cbTurnLabelsOff.Enabled = true; };
            frmCL.ShowDialog();
            if (frmCL.blnEnd) { ok = true; }
            frmCL.Dispose();
            return ok;
        }

        /// <summary>
        /// Closes the first open legend form. The break matters: closing a form removes it from
        /// Application.OpenForms, so continuing the foreach would throw an
        /// InvalidOperationException.
        /// </summary>
        public void closeLayerManager()
        {
            foreach (Form child in Application.OpenForms)
            {
                if (child is frmLegend)
                {
                    child.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Converts the saved slider value into a pixel count, using the image height capped at
        /// 10000. A value of 0, or an unknown height, gives 50. Below 500 the count is
        /// (height/2)*(500-v)/500; for example, height 8000 and v 250 give 4000*250/500 = 2000.
        /// From 500 upwards it is (height/1000)*(500-v)+10, so v 500 gives 10.
        /// </summary>
        private int GetSavedPixels()
        {
            double imgHeight = _imgHeight;
            if (_imgHeight > 10000) { imgHeight = 10000; }
            double savedPixels = 0;

            if (_intSavedSlideBarValue == 0) savedPixels = 50;
            else
            {
                if (imgHeight > 0)
                {
                    if (_intSavedSlideBarValue < 500)
                    {
                        savedPixels = (imgHeight / 2) * (500 - _intSavedSlideBarValue) / 500;
                    }
                    else
                    {
                        savedPixels = ((imgHeight) / 1000) * (500 - _intSavedSlideBarValue) + _intMinPixels;
                    }
                }
                else
                {
                    savedPixels = 50;
                }
            }

            return (Convert.ToInt16(Math.Floor(savedPixels)));
        }

        /// <summary>
        /// For each survey row, an ID that starts with the prefix has one separator character
        /// skipped and the rest parsed as a short. For example, prefix "SP" and ID "SP_12" give
        /// Substring(3, 2) = "12", which yields 12. Non-matching IDs, and suffixes above 32767 that
        /// fail the parse, count as 0.
        /// </summary>
        private int getMaxID()
        {
            int maxID;
            int count = staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Count;
            int[] intIDs = new int[count];
            for (int i = 0; i < count; i++)
            {
                string strID = staticCompleteDataTableWithPaths.SurveyDataTable.Rows[i]["ID"].ToString();
                int intLength_strID = strID.Length;
                int intLength__strID = _strID.Length;
                short receiver;
                if (strID.StartsWith(_strID) && short.TryParse(strID.Substring(intLength__strID + 1, intLength_strID - intLength__strID - 1), out receiver))
                {
                    intIDs[i] = receiver;
                }
                else
                {
                    intIDs[i] = 0;
                }
            }

            maxID = FindMax(intIDs);
            return maxID;
        }

        /// <summary>
        /// Needs at least one element, because array[0] is read first; getMaxID is only called from
        /// Load after the table is known to have rows.
        /// </summary>
        private int FindMax(int[] array)
        {
            int max = array[0];

            for (int i = 1; i < array.Length; i++)
            {
                if (array[i] > max)
                    max = array[i];
            }

            return max;
        }

        private void frmSinglePlanSurveyLocations_Load(object sender, EventArgs e)
        {
            try
            {
                // The legend is created first because adding the image and boundary layers below
                // goes through newLegend.
                newLegend = new frmLegend(ref axMap1, "PLAN_SURVEY");

                KeyPreview = true; // Enable form detect event such as key pressed etc.
                TopMost = false;
                Activate();
                this.BringToFront();

                // Guards against reopening the image if Load runs again after a successful load.
                if (!_blnIMGFileLoaded)
                {
                    axMap1.CursorMode = MapWinGIS.tkCursorMode.cmNone;
                    axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                    _IMG = new MapWinGIS.Image();
                    // File.Exists is tested before Open, and && short-circuits, so Open is never
                    // attempted on a missing path.
                    if ((File.Exists(_strIMGFilename)) && (_IMG.Open(_strIMGFilename)))
                    {
                        // getImageExtents builds the bounds from the _img* size and cell-size
                        // fields, so it must follow getImageDetails.
                        getImageDetails(_strIMGFilename);
                        _IMGFileExtents = new MapWinGIS.Extents();
                        _IMGFileExtents = getImageExtents();

                        newLegend.legendBaselayers.Groups.Add("Base Layer");
                        _intImgLayerHandle = newLegend.legendBaselayers.Layers.Add(this._IMG, true);
                        newLegend.legendBaselayers.Map.set_LayerName(_intImgLayerHandle, Path.GetFileNameWithoutExtension(_IMG.Filename));
                        newLegend.legendBaselayers.Map.set_LayerKey(_intImgLayerHandle, "BaseLayer");
                        // The boundary is optional: both an empty and a null path skip it. The
                        // non-short-circuit & is harmless here because neither comparison can
                        // throw.
                        if ((_strBoundaryShpPath != "") & (_strBoundaryShpPath != null))
                        {
                            _BoundarySHPFile = new MapWinGIS.Shapefile();
                            loadBoundaryFile(_strBoundaryShpPath);
                        }
                        // The loaded flag is set only when the layer add returned a real handle.
                        if (_intImgLayerHandle != -1)
                        {
                            _blnIMGFileLoaded = true;
                        }
                        // to be able to activate the events so that the application could work with it
                        axMap1.SendMouseUp = true;
                        axMap1.SendMouseMove = true;

                        // Called once the image and boundary layers are in place and mouse events
                        // are enabled.
                        extentsMapScreenShot();


                        // The grid starts from the empty columns built here. When the shared
                        // survey table has rows, Copy duplicates both its structure and its data,
                        // so edits in this grid do not touch the shared table.
                        initializeDataTable(_globalDataTable);

                        if (staticCompleteDataTableWithPaths.SurveyDataTable != null)
                        {
                            if (staticCompleteDataTableWithPaths.SurveyDataTable.Rows.Count > 0)
                            {
                                _globalDataTable = staticCompleteDataTableWithPaths.SurveyDataTable.Copy();
                                _strID = staticCompleteDataTableWithPaths.strSurveyPointsPrefix;
                                _intCounterPoints = getMaxID();

                                // A positive saved zoom extent restores the slider and highlights
                                // the context-extent button. Otherwise _blnScrollLayer is set
                                // instead.
                                if (staticCompleteDataTableWithPaths.intSurveyZoomExtent > 0)
                                {
                                    _intSavedSlideBarValue = staticCompleteDataTableWithPaths.intSurveyZoomExtent;
                                    _blnSvContextExtent = true;
                                    _intSlideBarValue = _intSavedSlideBarValue;
                                    BtnSlideBar.Value = _intSavedSlideBarValue;
                                    btnSvContextExtent.BackColor = Color.Tan;
                                }
                                else
                                {
                                    _blnScrollLayer = true;
                                }

                            }
                        }
                        drawStatusTrackPlot();
                        mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                        // Handlers are attached after binding, so selection changes raised by the
                        // binding itself do not reach them.
                        dataGridView1.DataSource = _globalDataTable;
                        this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                        this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
                        this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
                        dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView1.MultiSelect = false;

                        // Draw, fill, colour, opacity and width for the image layer handle come
                        // from the static shape options.
                        axMap1.set_ShapeLayerDrawLine(_intImgLayerHandle, true);
                        axMap1.set_ShapeLayerDrawFill(_intImgLayerHandle, true);
                        axMap1.set_ShapeLayerFillColor(_intImgLayerHandle, clsStaticOptionsForShapes.spPGFillColor);
                        axMap1.set_ShapeLayerLineColor(_intImgLayerHandle, clsStaticOptionsForShapes.spPGLineColor);
                        axMap1.set_ShapeLayerFillTransparency(_intImgLayerHandle, (System.Single)clsStaticOptionsForShapes.spPGFillOpacity);
                        axMap1.set_ShapeLayerLineWidth(_intImgLayerHandle, (System.Single)clsStaticOptionsForShapes.spPGLineWidth);

                        // Only the first column is editable. Sorting is turned off for every table
                        // column so grid row positions keep matching table row order.
                        dataGridView1.Columns[0].ReadOnly = false;
                        for (int i = 1; i < dataGridView1.Columns.Count; i++)
                        {
                            dataGridView1.Columns[i].ReadOnly = true;
                        }
                        for (int i = 0; i < _globalDataTable.Columns.Count; i++)
                        {
                            dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                        // The first row is selected so the grid starts with a current row whenever
                        // data exists.
                        if (dataGridView1.Rows.Count > 0)
                        {
                            dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];
                            dataGridView1.Rows[0].Selected = true;
                        }
                        dataGridView1.Font = new Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                        axMap1.ZoomToMaxExtents();
                        axMap1.MapCursor = MapWinGIS.tkCursor.crsrArrow;
                        removePolygonToolStripMenuItem.Enabled = false;
                        removePolylineToolStripMenuItem.Enabled = false;
                        removePointToolStripMenuItem.Enabled = false;

                        // A non-empty static planning path means a previous plan is being resumed.
                        // _blnReviewingStarted is true only for the duration of loadPlanningFile.
                        if (nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath !="")
                        { 
                            _blnReviewingStarted = true;                      

                            loadPlanningFile(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath);                          
                            _blnReviewingStarted = false;
                            _strPlanningFilePath = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPlanningFilePath;

                            // Every line of the chosen planning file is copied into the default
                            // planning file. Undo and redo rewrite only the default file, so the
                            // chosen file stays as it was.
                            StreamWriter W = File.CreateText(_strDefaultPlanningFilePath);                       
                            String[] strArrayPLC = File.ReadAllLines(_strPlanningFilePath);
                            foreach (String A in strArrayPLC)
                            {
                                W.WriteLine(A);
                            }
                            W.Close();
                            string strArrayPLC_Last = "";
                            // Last() throws an InvalidOperationException on an empty planning
                            // file, and that exception ends up in the catch below.
                            strArrayPLC_Last = strArrayPLC.Last();
                            // Fields of the last line are 1 and 2 for the centre X and Y, 3 and 4
                            // for the lower-left X and Y, and 5 for the scale. For example,
                            // "p,100,200,50,150,2500" gives a centre of (100,200), a lower-left of
                            // (50,150) and scale 2500; field 0 is not read.
                            string[] strCoordinates = strArrayPLC_Last.Split(',');
                            _dblLastCX = Convert.ToDouble(strCoordinates[1]);
                            _dblLastCY = Convert.ToDouble(strCoordinates[2]);
                            _dblLastLLX = Convert.ToDouble(strCoordinates[3]);
                            _dblLastLLY = Convert.ToDouble(strCoordinates[4]);
                            Double _scale = Convert.ToDouble(strCoordinates[5]);
                            W.Close();                           
                            drawCircles();
                            // The scale is applied to the map, the text box and then the slider.
                            // The slider handler is detached so this restore does not trigger
                            // another zoom.
                            mapUtils.setCurrentScaleRatio(ref axMap1, _scale);
                            txtCurrentScale2.Text = Convert.ToString(_scale);
                            BtnSlideBar.ValueChanged -= new EventHandler(BtnSlideBar_ValueChanged);
                            mapUtils.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _intSteps, Convert.ToDouble(txtCurrentScale2.Text));
                            BtnSlideBar.ValueChanged += new EventHandler(BtnSlideBar_ValueChanged);
                           


                        }

                        // Runs last, after the table, the selection and any planning state are in
                        // place.
                        updateDataGridView();

                    }
                    else
                    {
                        MessageBox.Show("The Image " + "\n " + _strIMGFilename + "\n couldn't be loaded");
                    }
                }
                else
                    MessageBox.Show("Image already loaded");
            }
            catch (Exception ex)
            {
                // Any failure during loading is only shown as a message, and the form stays open
                // in whatever state was reached.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This method is called to get the extent of the image which will be zoomed into
        /// </summary>         
        private MapWinGIS.Extents getImageExtents()
        {
            MapWinGIS.Extents imgExtents = new MapWinGIS.Extents();
            // The _imgXLlCenter and _imgYLlCenter values are treated as the centre of the
            // lower-left cell, so half a cell is subtracted to reach its edge. For example, a
            // centre of (1000,2000), cell size 0.5, width 400 and height 300 give bounds from
            // (999.75,1999.75) to (1199.75,2149.75), with Z left at 0.
            Double minX = _imgXLlCenter - (_imgdx / 2);
            Double minY = _imgYLlCenter - (_imgdy / 2);
            Double maxX = minX + (_imgdx * _imgWidth);
            Double maxY = minY + (_imgdy * _imgHeight);
            imgExtents.SetBounds(minX, minY, 0, maxX, maxY, 0);
            return imgExtents;
        }
        /// <summary>
        /// Does nothing unless the default planning file exists and at least one planning point is
        /// recorded. The file's last line is pushed onto the redo stack, then the file is deleted
        /// and rewritten without that line. While rewriting, each line is parsed, so the kept
        /// _dblLast* values come from the last parseable remaining line.
        /// </summary>
        public void undoLastStep(ref Button btnUndo,ref Button btnRedo)
        {
            if (File.Exists(_strDefaultPlanningFilePath))
            {
                makeFSRStopped();
                if (_listPlanningPoints.Count > 0)
                {
                    List<string> lines = System.IO.File.ReadAllLines(_strDefaultPlanningFilePath).ToList();
                    // The planning file needs at least one line here, otherwise indexing
                    // lines[Count - 1] throws.
                    _backupLineofPlannerTrailFile.Add(lines[lines.Count - 1]);
                    System.IO.File.Delete(_strDefaultPlanningFilePath);
                    // AppendText after Delete creates a new, empty file.
                    StreamWriter W = File.AppendText(_strDefaultPlanningFilePath);
                    for (int line = 0; line < lines.Count - 1; line++)
                    {                        
                        W.WriteLine(lines[line]);
                        // A line whose fields do not parse as numbers is still written but does
                        // not change the position, because the exception is swallowed.
                        try
                        {
                            String[] _lineCentre = lines[line].Split(',');
                            _dblLastCX = Convert.ToDouble(_lineCentre[1]);
                            _dblLastCY = Convert.ToDouble(_lineCentre[2]);
                            _dblLastLLX = Convert.ToDouble(_lineCentre[3]);
                            _dblLastLLY = Convert.ToDouble(_lineCentre[4]);
                        }
                        catch
                        {
                        }
                    }
                    W.Close();
                    _listPlanningPoints.Remove(_listPlanningPoints[_listPlanningPoints.Count - 1]);
                    // Undo is disabled once one point remains, so the first planning point cannot
                    // be undone from the button.
                    if (_listPlanningPoints.Count == 1) { btnUndo.Enabled = false; }
                    // The map is moved to the restored position before the track plot is redrawn.
                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnRedo.Enabled = true;
                    // When any frmFSRSurveyPlanner is open, the restored position is copied into
                    // frmFSRPlanner so it continues from the same place.
                    foreach (Form child in Application.OpenForms)
                    {
                        if (child is frmFSRSurveyPlanner)
                        {
                            frmFSRPlanner._dblLastCX = _dblLastCX;
                            frmFSRPlanner._dblLastCY = _dblLastCY;
                            frmFSRPlanner._dblLastLLX = _dblLastLLX;
                            frmFSRPlanner._dblLastLLY = _dblLastLLY;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the most recent undo, if any. The last stacked line is popped and appended to
        /// the default planning file, and its centre is added to _listPlanningPoints. For example,
        /// lines A,B,C undone twice leave A with a stack of [C,B]. Redo then restores B first, then
        /// C.
        /// </summary>
        public void redoLastStep(ref Button btnUndo, ref Button btnRedo)
        {
            if (File.Exists(_strDefaultPlanningFilePath))
            {
                makeFSRStopped();
                if (_backupLineofPlannerTrailFile.Count > 0)
                {
                    StreamWriter W = File.AppendText(_strDefaultPlanningFilePath);
                    string _strRedoLine = _backupLineofPlannerTrailFile[_backupLineofPlannerTrailFile.Count - 1];
                    _backupLineofPlannerTrailFile.RemoveAt(_backupLineofPlannerTrailFile.Count - 1);
                    W.WriteLine(_strRedoLine);
                    // If the popped line does not parse, the previous _dblLast* values remain and
                    // those are what get added to the list below.
                    try
                    {
                        String[] _lineCentre = _strRedoLine.Split(',');
                        _dblLastCX = Convert.ToDouble(_lineCentre[1]);
                        _dblLastCY = Convert.ToDouble(_lineCentre[2]);
                        _dblLastLLX = Convert.ToDouble(_lineCentre[3]);
                        _dblLastLLY = Convert.ToDouble(_lineCentre[4]);
                    }
                    catch
                    {
                        
                    }

                    List<double> coordinateslist = new List<double>();
                    coordinateslist.Add(_dblLastCX);
                    coordinateslist.Add(_dblLastCY);
                    _listPlanningPoints.Add(coordinateslist);

                    // Redo is disabled once the stack is empty; the writer is closed before the
                    // map moves.
                    if (_backupLineofPlannerTrailFile.Count == 0) { btnRedo.Enabled = false; }
                    W.Close();
                    moveAxmap(_dblLastLLX, _dblLastLLY, _dblLastCX, _dblLastCY);
                    drawStatusTrackPlot();
                    btnUndo.Enabled = true;
                    // Keeps an open planner form in step with the redone position, as undo does.
                    foreach (Form child in Application.OpenForms)
                    {
                        if (child is frmFSRSurveyPlanner)
                        {
                            frmFSRPlanner._dblLastCX = _dblLastCX;
                            frmFSRPlanner._dblLastCY = _dblLastCY;
                            frmFSRPlanner._dblLastLLX = _dblLastLLX;
                            frmFSRPlanner._dblLastLLY = _dblLastLLY;
                        }
                    }
                }
            }
        }
    }
}
