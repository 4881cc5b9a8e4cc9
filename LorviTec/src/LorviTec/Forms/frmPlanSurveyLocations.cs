/*
 * Holds the state of the survey planning form and runs its map tools and its survey report. The
 * fields hold the planning trail state that undoLastStep and redoLastStep change, and the
 * constructor copies the project arguments into them and ties a multiple-selection helper to the
 * map. Each zoom and pan button first checks the map's layers, sets the cursor mode and then calls
 * makeFSRStopped, so an open planner window stops reviewing whenever the map is driven from here.
 * createReport collects customization options and a save path and renders every used point. It can
 * also write a folder of TIFF image chips with world files, then snapshots the whole index layer
 * and splits the grid's table into used and not-used tables for the report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MapWinGIS;
using System.Data;
using System.IO;
using System.ComponentModel;
using Image = MapWinGIS.Image;

namespace LorviTec.Forms
{
    public partial class frmPlanSurveyLocations : Form
    {
        #region Properties
        #region Form Defined Object Properties
        private Shapefile _SHPfile;
        private Shapefile _BoundarySHPFile;
        private Image _IMG;
        private bool _blnIdentifier = false;
        private string[] _strImageFolders;
        private Extents _shpFileExtents;
        private bool _blnShpFileLoaded = false;
        private string _strBoundaryShpPath = null;
        private int _intBoundaryShpLayerHandle = -1;
        private bool _blnSelectPoint = false;
        private string _strImageFolder = null;
        private string _strField = null;
        private string _strImgType = null;
        private double _dblXcurrent;
        private double _dblYcurrent;
        private string _strSHPfilename = null;
        private string _strID = "";
        private bool _blnZoomImage = false;
        private bool _blnScrollLayer = false;
        private bool _blnVectorPlotSelectedRowNo = false;
        private bool _blnDataGridRow = false;
        /// <summary>
        /// Layer handle of the loaded index shapefile; createReport zooms to this layer before
        /// taking the overview snapshot.
        /// </summary>
        private int _intShpLayerHandle = -1;
        private int _intCounterPoints = 0;
        private bool _blnImgNeighbourLayer = false;
        private bool _blnImageLoaded = false;
        public int _intCurrDrawing = -1;
        private DataTable _globalDataTable = new DataTable();
        private int _intImgLayerHandle = -1;
        private int _intImgNeighbourLayer = -1;
        private Image _ImgNeigbour = new ImageClass();
        private int _imgHeight;
        private int _imgWidth;
        private double _imgdx;
        private double _imgdy;
        private double _imgXLlCenter;
        private double _imgYLlCenter;
        private ProjectInformation _projInfo;
        /// <summary>
        /// Reset to zero at the start of each createReport run; chunkCount then goes up by one for
        /// each image chip saved.
        /// </summary>
        private int ucount, ncount, chunkCount;
        private nameSpaceZoom.ZoomFeature _zoomingZoomFeature = new nameSpaceZoom.ZoomFeature();
        private bool _blnImode1 = false;
        private bool _blnImode3 = false;
        private bool _blnCellValueChanged = false;
        private int _intStatusRowNumber = -1;
        /// <summary>
        /// Closed and removed by RemoveTransparentLayer; its handle below stays -1 until a layer is
        /// added, which turns that method into a no-op.
        /// </summary>
        private Shapefile _TransparentSHPfile = new Shapefile();
        private int _intTransparentShpLayerHandle = -1;
        private int _intSavedSlideBarValue = 0;
        private Shapefile _ShpPolygonFile;
        private Shapefile _ShpPolylineFile;
        private Shapefile _ShpPointFile;
        private string _strShapePolygonFileName;
        private string _strShapePolylineFileName;
        private string _strShapePointFileName;
        private int _intShpPolygonLayerHandle = -1;
        private int _intShpPolylineLayerHandle = -1;
        private int _intShpPointLayerHandle = -1;
        private bool _blnShpPolygonLoaded = false;
        private bool _blnShpPolylineLoaded = false;
        private bool _blnShpPointLoaded = false;
        #region Form Defined Object Constants
        private const int MULTIPLE_PROJECT_FORM = 1;
        #endregion

        private bool _blnSvContextExtent = false;
        private int _intSlideBarValue = 0;
        private int _intMinPixels = 10;
        private bool _blnDeletePoint = false;
        private double _dblBoundaryImode3 = 0.1;
        public string strTempShapeID = "";
        /// <summary>
        /// One shared helper for scale work (the scale ratio and setScaleAccordingToSavedExtent);
        /// the tool buttons create their own short-lived instance just to call checkLayers.
        /// </summary>
        AAMapUtilities mapUtils = new AAMapUtilities();
        private int _intLastTrackBarValue = 1;
        #endregion
        #region static form items
        private static string strApplicationTempPath;
        private bool _blnShiftKeyPressed;
        /// <summary>
        /// Built in the constructor around axMap1; dragLoadImages_Click switches its IsSelecting
        /// flag together with _blnDragLoadImages and the menu check mark.
        /// </summary>
        private namespaceToolboxTester.Selection clsSelectionMultiple;
        /// <summary>
        /// Assigned only when the planner menu builds a new planner window; makeFSRStopped calls
        /// StopReviewing on it only after finding an open planner form.
        /// </summary>
        private frmFSRSurveyPlanner frmFSRPlanner;
        private frmLegend newLegend;
        public static frmIndexShape _ParentForm;

        /// <summary>
        /// Static, so every instance of this form reads and writes the same temporary path.
        /// </summary>
        public static string _strApplicationTempPath
        {
            get { return strApplicationTempPath; }
            set { strApplicationTempPath = value; }
        }
        #endregion
        #region Planner Defined Object Properties
        /// <summary>
        /// Static initializers run before instance initializers, so this starts as the default
        /// trail path under the common application data folder.
        /// </summary>
        public string _strPlanningFilePath = _strDefaultPlanningFilePath;
        public double _dblPreviousX = 0, _dblPreviousY = 0;
        public bool _blnReviewingStarted = false;
        public double _blnReviewingScale = 0;
        /// <summary>
        /// One entry per step in the trail file, each a two-element list holding CX then CY; undo
        /// removes the last entry and redo appends one.
        /// </summary>
        public List<List<double>> _listPlanningPoints = new List<List<double>>();
        public string _strLastLoadedReviewFile = "";

        /// <summary>
        /// Both option values are copied once when the form is built, so option changes made later
        /// are not seen by this instance.
        /// </summary>
        int _intSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        public double[] dblSteps = new double[8];
        public int _intCurrentStep = 0;
        public bool _blnReviewStarted = false;
        public string _strShapeIDComparison = "";
        private LorviTec.Classes.clsStatusTrackPlot statusTrackPlot = new LorviTec.Classes.clsStatusTrackPlot();
        private LorviTec.Classes.clsStatusTrackPlot _currWindowPlot = new LorviTec.Classes.clsStatusTrackPlot();

        public int _intSequentialIDCounter = 1;

        /// <summary>
        /// These are the values that contain the current view box values
        /// </summary>
        public double _dblLastLLX = 0, _dblLastLLY = 0, _dblLastCX = 0, _dblLastCY = 0;
        /// <summary>
        /// These are the values that hold the current view box values as a backup
        /// </summary>
        public double _dblLastLLX_Backup = 0, _dblLastLLY_Backup = 0, _dblLastCX_Backup = 0, _dblLastCY_Backup = 0;
        /// <summary>
        /// This is the current list of planner trail lines.
        /// </summary>
        public List<string> _backupLineofPlannerTrailFile = new List<string>();
        /// <summary>
        /// This is the shape value that is currently within the view box
        /// </summary>
        int intShapeForFixedScale = -999;
        /// <summary>
        /// Mirrors the checked state of the dragLoadImages button; true means drag-selection for
        /// loading images is on.
        /// </summary>
        bool _blnDragLoadImages = false;
        #endregion
        #region Generic Defined Object Properties
        #region Form Defined Object Functions
        private static double _dblNODATA = -9999d;
        private static string _strApplicationPath;
        /// <summary>
        /// Static and replaced by every constructor call, so the last form created decides the
        /// options path for all instances.
        /// </summary>
        public static string _strOptionsConfig = string.Concat(System.Windows.Forms.Application.CommonAppDataPath, "\\Options.conf");
        /// <summary>
        /// The trail file read and rewritten by undo and redo; being static, every instance of this
        /// form uses the same file.
        /// </summary>
        public static string _strDefaultPlanningFilePath = string.Concat(System.Windows.Forms.Application.CommonAppDataPath, "\\AA_ProjectPlanner_Temp.txt");
        #endregion

        public double _dblXMin = 0;
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        public double _dblZMin = 0;
        public double _dblZMax = 0;
        private Extents _axMapExtents = new ExtentsClass();
        private string _axMapScreenShot = null;
        #endregion
        #endregion

        #region Form Controls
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
        private System.Windows.Forms.Button BtnZoomImage;
        private System.Windows.Forms.GroupBox groupBoxDatagridview;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.Button btnDeletePoint;
        private System.Windows.Forms.GroupBox groupBoxExportOptions;
        private System.Windows.Forms.Button btnExportCSV;
        private System.Windows.Forms.Button btnExportPointShapefile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton btnClearImage;
        private System.Windows.Forms.ToolStripButton btnIMode1;
        private System.Windows.Forms.ToolStripButton btnIMode3;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip contextMenuDataGrid;
        private System.Windows.Forms.ToolStripMenuItem ambigiousLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obscuredLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboveGroundLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem damagedLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outOfBoundsToolStripMenuItem;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip contextMenuOptionDynamic;
        public System.Windows.Forms.TrackBar BtnSlideBar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnPlanSurveyReport;
        private System.Windows.Forms.ToolStripButton BtnOptions;
        private System.Windows.Forms.ToolStripButton GlobalPointIDtoolStripButton1;
        private System.Windows.Forms.ToolStripButton btnLoadCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toPointShapefileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem aboutAccuracyAnalystToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snapShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private AxMapWinGIS.AxMap axMap1;
        public System.Windows.Forms.ToolStripMenuItem planningFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem planningFileToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem savePlanningFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixedPlanningToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton dragLoadImages;
        public System.Windows.Forms.TextBox txtCurrentScale2;
        private System.Windows.Forms.ToolStripMenuItem layerManagerToolStripMenuItem;
        #endregion

        /// <summary>
        /// Copies the project arguments into fields, some of which (_strApplicationPath,
        /// _strOptionsConfig) are static and so shared by all instances.
        /// </summary>
        public frmPlanSurveyLocations(string shpFilename, string strBoundarySHPFileName, string[] strImageFolders, string strField, string strImgType, string strApplicationPath, ProjectInformation projInfo,string strOptionsConfig, frmIndexShape ParentForm)
        {
            // Runs first so that axMap1 exists before the selection helper is built around it
            // below.
            InitializeComponent();

            // Fresh image objects for each form; the neighbour image was also created by its field
            // initializer and is replaced here.
            _IMG = new ImageClass();
            _ImgNeigbour = new ImageClass();
            _strImageFolders = strImageFolders;
            _strField = strField;
            _strImgType = strImgType;
            _strSHPfilename = shpFilename;
            _strApplicationPath = strApplicationPath;
            _projInfo = projInfo;
            _strOptionsConfig = strOptionsConfig;
            _strBoundaryShpPath = strBoundarySHPFileName;

            // The selection helper starts idle and reports only to this planning form; the
            // reviewer and index-shape parents are set to null.
            clsSelectionMultiple = new namespaceToolboxTester.Selection(this.axMap1);
            clsSelectionMultiple.IsSelecting = false;
            clsSelectionMultiple._frmParentFormReviewer = null;
            clsSelectionMultiple._frmParentIndexShape = null;
            clsSelectionMultiple._frmParentFormPlanner = this;
            
            // Makes the AxMap control raise MouseUp events, which the map's mouse handlers can
            // then use.
            axMap1.SendMouseUp = true;
            _ParentForm = ParentForm;
        }



        /// <summary>
        /// This occurs when the user chooses to zoom in via the main controls
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkLayer = new AAMapUtilities();
            // Nothing changes unless checkLayers accepts the map's current layers, so the button
            // does nothing on a map it rejects.
            if (checkLayer.checkLayers(ref axMap1))
            {
                // Earlier modes are cleared before the zoom-in cursor is set, so two map modes are
                // never active together.
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmZoomIn;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                this._blnImgNeighbourLayer = false;
                btnZoomIn_Selected();

                // Called after the new mode is set, so an open planner window stops reviewing and
                // comes to the front whenever the user takes over the map.
                makeFSRStopped();
                
            }
        }
        /// <summary>
        /// This occurs when the user chooses to zoom out via the main controls
        /// </summary>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkLayer = new AAMapUtilities();
            // Same guard and order as zoom in: clear the mode, set the cursor, mark the button,
            // then stop the planner.
            if (checkLayer.checkLayers(ref axMap1))
            {
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmZoomOut;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                this._blnImgNeighbourLayer = false;
                btnZoomOut_Selected();

                makeFSRStopped();
            }
        }
        /// <summary>
        /// This occurs when the user chooses to pan via the main controls
        /// </summary>
        private void btnPan_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkLayer = new AAMapUtilities();
            // Same guard and order as zoom in, with the pan cursor mode.
            if (checkLayer.checkLayers(ref axMap1))
            {
                changeToModeClear();
                axMap1.CursorMode = MapWinGIS.tkCursorMode.cmPan;
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                this._blnImgNeighbourLayer = false;
                btnPan_Selected();

                makeFSRStopped();
            }
        }
        /// <summary>
        /// This occurs when the user chooses to zoom to the full extent via the main controls
        /// </summary>
        private void btnFullExtent_Click(object sender, EventArgs e)
        {
            AAMapUtilities checkLayer = new AAMapUtilities();
            if (checkLayer.checkLayers(ref axMap1))
            {
                changeToModeClear();
                // Zooms to the full extent of all layers and then refreshes the scale text from
                // the new view.
                axMap1.ZoomToMaxExtents();
                axMap1.MapCursor = MapWinGIS.tkCursor.crsrMapDefault;
                this._blnImgNeighbourLayer = false;
                btnFullExtent_Selected();
                mapUtils.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                // The handler is detached while the slider is reset to its minimum, so the
                // programmatic change does not run BtnSlideBar_ValueChanged and rescale the map;
                // it is reattached straight after.
                BtnSlideBar.ValueChanged -= BtnSlideBar_ValueChanged;
                BtnSlideBar.Value = BtnSlideBar.Minimum;
                BtnSlideBar.ValueChanged += BtnSlideBar_ValueChanged;
                // The track plot is redrawn after the zoom so it matches the new full-extent view.
                drawStatusTrackPlot();
                makeFSRStopped();
            }
        }
        /// <summary>
        /// This occurs when the user chooses to interrogate the shapefile
        /// </summary>
        private void btnIdentifier_Click(object sender, EventArgs e)
        {
            // Unlike the map tools, this has no layer check and does not stop the planner.
            changeToModeClear();
            btnIdentifier_Selected();
        }
        /// <summary>
        /// This occurs when the user chooses to clear the image
        /// </summary>
        private void btnClearImage_Click(object sender, EventArgs e)
        {
            changeToModeClear();
            // Uses ALTclearImage, which keeps the current shape selection and does not redraw the
            // map, unlike clearImage.
            ALTclearImage();
        }
        /// <summary>
        /// This function removes all map layers apart from the base and ancillary layers
        /// </summary>
        private void clearImage()
        {
            // The selection is cleared first, so no selected shape is left pointing at a layer
            // about to be removed.
            clsSelectionMultiple.ClearSelectedShapes();

            int intNumLayers = axMap1.NumLayers;
            // The whole pass over layer positions is repeated once per starting layer; each pass
            // reads handles by position again, so it sees the layer order as it is after earlier
            // removals.
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    int intHandle = axMap1.get_LayerHandle(j);
                    // Positions with no layer object are skipped before the key is read.
                    if (axMap1.get_GetObject(intHandle) != null)
                    {
                        string strLayerKey = axMap1.get_LayerKey(intHandle);
                        // Keys are compared in upper case, so "BaseLayer" and "BASELAYER" both
                        // survive; the base, ancillary, boundary and transparent layers are always
                        // kept.
                        if (strLayerKey.ToUpper() != "BASELAYER" && strLayerKey.ToUpper() != "ANCILLARY" && strLayerKey.ToUpper() != "BOUNDARYLAYER" && strLayerKey.ToUpper() != "TRANSPARENTLAYER")
                        {
                            axMap1.RemoveLayer(intHandle);
                        }
                    }
                }
            }
            // A single redraw after all removals instead of one per layer.
            axMap1.Redraw();
        }
        /// <summary>
        /// This function is used in various instances and removes all layers apart from the base, boundary and ancillary layers
        /// </summary>
        private void ALTclearImage()
        {
            // Same kept layer keys and repeated passes as clearImage, but the selection is left
            // alone and the map is not redrawn here.
            int intNumLayers = axMap1.NumLayers;
            for (int i = 0; i < intNumLayers; i++)
            {
                for (int j = 0; j < intNumLayers; j++)
                {
                    int intHandle = axMap1.get_LayerHandle(j);
                    if (axMap1.get_GetObject(intHandle) != null)
                    {
                        string strLayerKey = axMap1.get_LayerKey(intHandle);
                        if (strLayerKey.ToUpper() != "BASELAYER" && strLayerKey.ToUpper() != "ANCILLARY" && strLayerKey.ToUpper() != "BOUNDARYLAYER" && strLayerKey.ToUpper() != "TRANSPARENTLAYER")
                        {
                            axMap1.RemoveLayer(intHandle);
                        }
                    }
                }
            }
        }
        private void clearAncillaryLayers()
        {
        }
        /// <summary>
        /// This function removes the transparent layer from the map
        /// </summary>
        private void RemoveTransparentLayer()
        {
            // A handle of -1 means no transparent layer was added, so nothing is closed or
            // removed.
            if (_intTransparentShpLayerHandle > -1)
            {
                // The shapefile is closed before its layer is taken off the map.
                _TransparentSHPfile.Close();
                axMap1.RemoveLayer(_intTransparentShpLayerHandle);
            }
        }


        #region Reporting
        /// <summary>
        /// This occurs when the user chooses to create the survey report
        /// </summary>
        private void btnPlanSurveyReport_Click(object sender, EventArgs e)
        {
            // The planner's review is stopped and its top-most state dropped before createReport,
            // which opens the customization form, a save dialog and message boxes; top-most is
            // restored afterwards.
            makeFSRStopped();
            makeFSRnotTopMost();
            createReport();
            makeFSRTopMost();
            // Circles are redrawn for the grid's current row because report generation redraws and
            // clears the map layers.
            drawCircles(dataGridView1.CurrentCellAddress.Y);
        }
        /// <summary>
        /// This is the main report generator function.
        /// </summary>
        private void createReport()
        {
            ucount = 0;
            ncount = 0;
            chunkCount = 0;
            // Nothing happens with an empty table or, below, when no index shapefile has been
            // loaded.
            if (_globalDataTable.Rows.Count > 0)
            {
                string strApplicationTempPath = _strApplicationPath;
                validate cls = new validate();
                string strLocalPath = strApplicationTempPath + "\\";
                if (_blnShpFileLoaded)
                {
                    //This copies the data in the DataGridView to the staticCompleteDataTableWithPaths static class
                    //so that the information on the form can be accessed from a separate form
                    staticCompleteDataTableWithPaths.CompleteDataTable = _globalDataTable.Copy();
                    // True only when the customization dialog set blnEnd; otherwise the report
                    // stops here.
                    bool blnCont = Customize_Report();

                    if (blnCont == true)
                    {
                        clsFileHandler clsFH = new clsFileHandler();
                        string strFileReportPath = clsFH.saveReportFileDialog();
                        // A null path from the save dialog stops the report with nothing written.
                        if (strFileReportPath != null)
                        {
                            if (StaticReportOptions.blnTurnAncillaryShapesOff)
                            {
                                clearAncillaryLayers();
                            }
                            // For a report saved as D:\reports\survey.pdf the chips go to
                            // D:\reports\survey_iChips.
                            string strChipsFileName = Path.GetFileNameWithoutExtension(strFileReportPath) + "_iChips";
                            string strChipsSaveDir = Path.GetDirectoryName(strFileReportPath) + "\\" + strChipsFileName;
                            bool blnContinue = true;
                            if (StaticReportOptions.blnCreateImageChips)
                            {
                                if (!Directory.Exists(strChipsSaveDir))
                                {
                                    // The chips folder is created only when the report's folder
                                    // exists; otherwise blnContinue stays true and the chips are
                                    // saved to a path that may not exist.
                                    if (Directory.Exists(Path.GetDirectoryName(strFileReportPath)))
                                    {
                                        DirectoryInfo path = new DirectoryInfo(Path.GetDirectoryName(strFileReportPath));

                                        path.CreateSubdirectory(strChipsFileName);
                                    }
                                }
                                else
                                {
                                    // Answering No sets blnContinue to false and starts
                                    // createReport again from the beginning, so the user goes back
                                    // through customization and the save dialog; this call then
                                    // skips straight to the ancillary restore.
                                    DialogResult dlgRes = MessageBox.Show(new Form() { TopMost = true }, "Image Chip Directory Already Exists, would you like to replace it with newly generated Image Chips?", "Replace Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dlgRes == System.Windows.Forms.DialogResult.No)
                                    {
                                        blnContinue = false;
                                        createReport();
                                    }
                                    else
                                    {
                                        blnContinue = true;
                                    }
                                }
                            }
                            if (blnContinue)
                            {
                                // The selection handler is detached while AcceptChanges commits
                                // the table, so committing does not run
                                // dataGridView1_SelectionChanged; it is reattached straight after.
                                dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                                _globalDataTable.AcceptChanges();
                                dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
                                // The overview snapshot is written into the application path
                                // folder, the same folder later passed to createReport_Survey.
                                string strImagepath = strLocalPath + "axMap2.bmp";
                                bool blnCircleSelection = false;
                                // blnCircleSelection records that labels were hidden before the
                                // report, so they can be hidden again at the end; they are shown
                                // for the report unless the user asked to keep them off.
                                if (clsStaticOptionsForShapes.spLabelVisible == false)
                                {
                                    blnCircleSelection = true;
                                    if (StaticReportOptions.blnTurnLabelsOff == false)
                                    {
                                        clsStaticOptionsForShapes.spLabelVisible = true;
                                    }
                                    this.drawCirclesForReport(this.dataGridView1.CurrentCellAddress.Y);
                                }
                                else
                                    this.drawCirclesForReport(this.dataGridView1.CurrentCellAddress.Y);

                                // Per row: a used point gets a map image, and, when chips are
                                // enabled, a chip in the format chosen in the report options.
                                for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                                {
                                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                    {
                                        usedSaveMapImage(i, strLocalPath);
                                    }
                                    else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                    {
                                        //not used or false
                                    }
                                    else
                                    {
                                        MessageBox.Show("ERROR! Unknown issue with saving point.", "ERROR!");
                                    }


                                    if (StaticReportOptions.blnCreateImageChips)
                                    {
                                        if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                        {
                                            if (StaticReportOptions.blnICHIPSDefaultFormat)
                                            {
                                                // Default format names the chip from the shape ID
                                                // and the row ID; the three-argument overload names
                                                // it from the row ID alone.
                                                saveImageChips(i, strChipsSaveDir);
                                            }
                                            else if (StaticReportOptions.blnICHIPSAltFormat)
                                            {
                                                saveImageChips(i, strChipsSaveDir, true);
                                            }
                                            // After each chip, every .bmp in the chips folder is
                                            // deleted, leaving the .tif and .tfw; the bitmap has
                                            // to exist until saveImageChips has written the world
                                            // file, which is why deletion comes afterwards.
                                            if (Directory.Exists(strChipsSaveDir))
                                            {
                                                foreach (string file in System.IO.Directory.GetFiles(strChipsSaveDir, "*.bmp"))
                                                {
                                                    File.Delete(file);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Labels go back to hidden only when they were hidden before the
                                // report, and the normal circles are drawn again.
                                if (blnCircleSelection)
                                {
                                    clsStaticOptionsForShapes.spLabelVisible = false;
                                    this.drawCircles(this.dataGridView1.CurrentCellAddress.Y);
                                }
                                else
                                    this.drawCirclesForReport(this.dataGridView1.CurrentCellAddress.Y);


                                // Report layers are cleared and the map zoomed to the index
                                // shapefile, so the overview snapshot shows the whole layer.
                                clearImage();
                                axMap1.ZoomToLayer(_intShpLayerHandle);

                                // The snapshot covers the current map extents and is saved as a
                                // bitmap whose type follows the file extension.
                                Image img1 = (Image)axMap1.SnapShot(axMap1.Extents);
                                bool blnBmpSaved = img1.Save(strImagepath, false, MapWinGIS.ImageType.USE_FILE_EXTENSION);
                                LorviTec.Classes.rptSurveyReport clsReport = new LorviTec.Classes.rptSurveyReport();
                                // The used table gets six columns and the not-used table ten,
                                // adding X2, Y2 and the two deltas.
                                clsReport._dataTableUsed.Columns.Add("USE", typeof(bool));
                                clsReport._dataTableUsed.Columns.Add("ID", typeof(string));
                                clsReport._dataTableUsed.Columns.Add("X1", typeof(double));
                                clsReport._dataTableUsed.Columns.Add("Y1", typeof(double));
                                clsReport._dataTableUsed.Columns.Add("Reason", typeof(string));
                                clsReport._dataTableUsed.Columns.Add("Comment", typeof(string));

                                clsReport._dataTableNotUsed.Columns.Add("USE", typeof(bool));
                                clsReport._dataTableNotUsed.Columns.Add("ID", typeof(string));
                                clsReport._dataTableNotUsed.Columns.Add("X1", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("Y1", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("X2", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("Y2", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("DeltaX", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("DeltaY", typeof(double));
                                clsReport._dataTableNotUsed.Columns.Add("Reason", typeof(string));
                                clsReport._dataTableNotUsed.Columns.Add("Comment", typeof(string));

                                DataRow drUsed = null;
                                DataRow drNotUsed = null;
                                int intCountUsed = 0;
                                int intCountNotUsed = 0;
                                // ImportRow copies the values of columns with matching names; the
                                // counters give the index of the row just imported, and USE and
                                // Reason are then set on that row.
                                for (int i = 0; i < _globalDataTable.Rows.Count; i++)
                                {
                                    if (Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                    {
                                        drUsed = _globalDataTable.Rows[i];
                                        clsReport._dataTableUsed.ImportRow(drUsed);
                                        clsReport._dataTableUsed.Rows[intCountUsed]["USE"] = true;
                                        clsReport._dataTableUsed.Rows[intCountUsed]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                        intCountUsed++;
                                    }
                                    else if (!Convert.ToBoolean(_globalDataTable.Rows[i]["USE"]))
                                    {
                                        //not used or false
                                        drNotUsed = _globalDataTable.Rows[i];
                                        clsReport._dataTableNotUsed.ImportRow(drNotUsed);
                                        clsReport._dataTableNotUsed.Rows[intCountNotUsed]["USE"] = false;
                                        clsReport._dataTableNotUsed.Rows[intCountNotUsed]["Reason"] = _globalDataTable.Rows[i]["Reason"];
                                        intCountNotUsed++;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Error!: Unknown DataRow", "ERROR!");
                                    }
                                }
                                // The report gets the live global table, not a copy.
                                clsReport._dataTableUsed.AcceptChanges();
                                clsReport._dataTableUsed.AcceptChanges();
                                clsReport._dataTableGlobal = _globalDataTable;

                                clsReport._strScaleFactor = "";
                                clsReport._dblThresh = 0;
                                // The scale shown in the report is the text in the current scale
                                // box.
                                clsReport._strScaling = txtCurrentScale2.Text ;

                                clsConsistencyCheck clsCons = new clsConsistencyCheck(_strSHPfilename, _strImageFolders, _strImgType);
                                // When the folder check passes, the image list is read once here
                                // and read again below, where it is always stored.
                                if (clsCons.checkFileConsistancy(_strField, false, _strImageFolders))
                                {
                                    clsCons.getFileListInIndexShp(_strField);
                                }
                                // A new ProjectInformation replaces the form's _projInfo, holding
                                // the index file's image list and the images found on disk.
                                ProjectInformation projInfo = new ProjectInformation();
                                projInfo.Images = clsCons.getFileListInIndexShp(_strField);
                                projInfo.Images_Exist = clsCons.Imgs_Exist;

                                clsReport._strImageFold_Path = _strImageFolder;
                                clsReport._strIndexPath = _strSHPfilename;
                                clsReport._strPolyID = _strField;
                                clsReport._intNumPoly = projInfo.No_of_Polys;
                                clsReport._intNumMatchIMG = projInfo.Images_Exist.Count;
                                _projInfo = projInfo;
                                clsReport.createReport_Survey(strLocalPath, strFileReportPath);
                            }
                            // Runs even when the user declined to replace the chips folder; the
                            // ancillary layers are reloaded and the option reset, so the next
                            // report starts with ancillary shapes on.
                            if (StaticReportOptions.blnTurnAncillaryShapesOff)
                            {
                                loadAncilaryLayers();
                                StaticReportOptions.blnTurnAncillaryShapesOff = false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the main steps require for image chip creation
        /// </summary>
        private bool saveImageChips(int rowCount, string strPath)
        {
            bool blnImageSaveResult = false;
            bool blnImageLoaded = false;
            double dblCurrLLX;
            double dblCurrLLY;

            // The chip is centred on the row's X1 and Y1, and the image containing that point is
            // loaded first.
            DataRow workingRow = _globalDataTable.Rows[rowCount];
            dblCurrLLX = Convert.ToDouble(workingRow["X1"]);
            dblCurrLLY = Convert.ToDouble(workingRow["Y1"]);
            blnImageLoaded = loadImageContainingPoint(dblCurrLLX, dblCurrLLY);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            string strImagepath = "";
            // strTempShapeID is read after loadImageContainingPoint; empty gives a name such as
            // "OUT OF BOUNDS_7.bmp", and a shape ID "S12" with row ID "7" gives "S12_7.bmp".
            if (strTempShapeID == "")
            {
                 strImagepath = strPath + "\\OUT OF BOUNDS_"
                    + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }
            else
            {
                 strImagepath =  strPath + "\\" + strTempShapeID + "_"
                + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";
            }
            AAMapUtilities clsMap = new AAMapUtilities();
            // Sets the map view around the point, starting from the scale parsed out of
            // txtCurrentScale2 and using the slider position and step settings.
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblCurrLLX, dblCurrLLY,
                    Convert.ToDouble(this.txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value,
                    ref txtCurrentScale2, UserInformation.SaveZoomExtent);


            // The snapshot is saved as a bitmap, then loaded again through System.Drawing and
            // saved as a TIFF with the same base name.
            img = (Image)axMap1.SnapShot(axMap1.Extents);
            blnImageSaveResult = img.Save(strImagepath, false, MapWinGIS.ImageType.USE_FILE_EXTENSION);
            string strTifFilePath = Path.ChangeExtension(strImagepath, ".tif");
            System.Drawing.Image imgSave = System.Drawing.Image.FromFile(strImagepath.Replace('\\', System.IO.Path.DirectorySeparatorChar));

            imgSave.Save(strTifFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Tiff);
            // The extents are read after the refresh, and the world file describes exactly that
            // view.
            this.axMap1.Refresh();
            Extents imgWindowExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(strImagepath, imgWindowExtents);
            // Both images are released here; System.Drawing keeps the bitmap file locked until
            // Dispose, and createReport deletes the bitmaps after this returns.
            img.Close();
            imgSave.Dispose();
            chunkCount++;
            // Reset so the next row does not inherit this row's shape ID when naming its chip.
            strTempShapeID = "";

            // The chip view replaced the map's view, so the circles for the grid's current row are
            // drawn again.
            drawCircles(this.dataGridView1.CurrentCellAddress.Y);

            return blnImageSaveResult;
        }
        private bool saveImageChips(int rowCount, string strPath, bool blnValue)
         {
            bool blnImageSaveResult = false;
            bool blnImageLoaded = false;
            double dblCurrLLX;
            double dblCurrLLY;

            DataRow workingRow = _globalDataTable.Rows[rowCount];
            dblCurrLLX = Convert.ToDouble(workingRow["X1"]);
            dblCurrLLY = Convert.ToDouble(workingRow["Y1"]);
            blnImageLoaded = loadImageContainingPoint(dblCurrLLX, dblCurrLLY);

            MapWinGIS.Image img = new MapWinGIS.ImageClass();
            // File names use only the row ID, with no shape prefix and no out-of-bounds marker; a
            // row with ID "7" gives "7.bmp". The rest matches the two-argument overload.
            string strImagepath = strPath + "\\" + _globalDataTable.Rows[rowCount]["ID"].ToString() + ".bmp";

            AAMapUtilities clsMap = new AAMapUtilities();
            mapUtils.setScaleAccordingToSavedExtent(ref axMap1, dblCurrLLX, dblCurrLLY,
                    Convert.ToDouble(this.txtCurrentScale2.Text), _intScaleIncrements, _intSteps, BtnSlideBar.Value,
                    ref txtCurrentScale2, UserInformation.SaveZoomExtent);


            img = (Image)axMap1.SnapShot(axMap1.Extents);
            blnImageSaveResult = img.Save(strImagepath, false, MapWinGIS.ImageType.USE_FILE_EXTENSION);
            string strTifFilePath = Path.ChangeExtension(strImagepath, ".tif");
            System.Drawing.Image imgSave = System.Drawing.Image.FromFile(strImagepath.Replace('\\', System.IO.Path.DirectorySeparatorChar));

            imgSave.Save(strTifFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Tiff);
            this.axMap1.Refresh();
            Extents imgWindowExtents = (Extents)axMap1.Extents;
            createTIFWorldFile(strImagepath, imgWindowExtents);
            img.Close();
            imgSave.Dispose();
            chunkCount++;
            strTempShapeID = "";

            drawCircles(this.dataGridView1.CurrentCellAddress.Y);

            return blnImageSaveResult;
        }
        /// <summary>
        /// This function will create a TIF world file that is used for georeferencing
        /// </summary>
        public void createTIFWorldFile(string filename, Extents imgExtents)
        {
            // Create the world file's filename by replacing the extension with .tfw
            string tfw = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".tfw";

            // Create the world file
            FileInfo fi = new FileInfo(tfw);
            // CreateText overwrites any world file already there; the .tfw shares the base name of
            // the .bmp and so also matches the .tif beside it.
            StreamWriter sw = fi.CreateText();

            // The image is loaded only to read its pixel size and is disposed at the end, which
            // releases the file lock so the bitmap can be deleted later.
            System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(filename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            // Get the image dimensions
            int imageHeight = bmp.Height;
            int imageWidth = bmp.Width;

            // Pixel size in the x-direction = map width in x-direction / pixels wide
            double pixelSize = (imgExtents.xMax - imgExtents.xMin) / (double)imageWidth;

            // Pixel size in the y-direction = negative map height in y-direction / pixels high
            double tfwPixelSizeY = -((imgExtents.yMax - imgExtents.yMin) / (double)imageHeight);

            // The world file contains the following six lines, in this order:
            //		pixel size in the x-direction in map units/pixel
            //		rotation about y-axis
            //		rotation about x-axis
            //		pixel size in the y-direction in map units, almost always negative[3]
            //		x-coordinate of the center of the upper left pixel
            //		y-coordinate of the center of the upper left pixel
            double tfwTopLeft_X = imgExtents.xMin + (0.5f * pixelSize);
            // Example: extents x 1000 to 1200 and y 500 to 700 over a 400 by 400 image give pixel
            // sizes 0.5 and -0.5, so the upper-left pixel centre is (1000.25, 699.75).
            double tfwTopLeft_Y = imgExtents.yMax + (0.5f * tfwPixelSizeY);
            // Invariant culture keeps a dot as the decimal separator whatever the system locale,
            // as world files need.
            sw.WriteLine(pixelSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Both rotation terms are zero, so the chip is georeferenced north-up with no skew.
            sw.WriteLine("0.000");
            sw.WriteLine("0.000");
            sw.WriteLine(tfwPixelSizeY.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sw.WriteLine(tfwTopLeft_X.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sw.WriteLine(tfwTopLeft_Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sw.Close();
            bmp.Dispose();


        }

        /// <summary>
        /// This function opens the form to customize the report information
        /// </summary>
        private bool Customize_Report()
        {
            bool blnCont = false;
            frmCustomLogoSelection frmCustReport = new frmCustomLogoSelection();
            // The labels-off option is offered only while labels are hidden; createReport reads it
            // only in that same case.
            if (clsStaticOptionsForShapes.spLabelVisible)
            {
                frmCustReport.cbTurnLabelsOff.Enabled = false;
            }
            else
            {
                frmCustReport.cbTurnLabelsOff.Enabled = true;
            }
            // Shown modally, so blnEnd is read only after the user closes the dialog, and the form
            // is disposed once it has been read.
            frmCustReport.ShowDialog();
            if (frmCustReport.blnEnd)
            {
                blnCont = true;
            }
            frmCustReport.Dispose();
            return blnCont;
        }
        #endregion
    }
}
