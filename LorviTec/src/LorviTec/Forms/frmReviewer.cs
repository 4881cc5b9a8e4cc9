using LorviTec;
#if!ALT
using LorviTec.Classes;
using nsAccuracyAnalyst;
#endif
using LorviTec.Forms;
using nameSpaceZoom;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MapWinGIS;

namespace LorviTec.Forms
{
    public partial class frmReviewer : System.Windows.Forms.Form
    {
        #region Members
        private bool _blnIdentifier = false;

        private bool _blnShpFileLoaded = false;
        private MapWinGIS.Shapefile _SHPfile;
        private MapWinGIS.Shapefile _BoundarySHPFile;
        private MapWinGIS.Image _IMG;
        private bool _blnScrollLayer = false;
        private bool _blnClearSelection = false;
        private int _intStatusRowNumber = -1;
        private string[] _strImageFolders = null;
        private string _strImageFolder = null;
        private string _strField = null;
        private string _strImgType = null;
        private string _strOriginalPath = null;
        private string _strBoundaryShpPath = null;
        private string _strSavedShpFileCopyPath = null;

        private bool _blnCellValueChanged = false;
        private Extents _shpFileExtents;

        private double _dblXcurrent;
        private double _dblYcurrent;
        private int _imgHeight;
        private int _imgWidth;
        private double _imgdx;
        private double _imgdy;

        public int _intCurrDrawing = -1;
        private int _intShpLayerHandle = -1;
        private int _intBoundaryShpLayerHandle = -1;
        private bool _blnImgNeighbourLayer = false;
        private bool _blnImageLoaded = false;
        private double _imgXLlCenter;
        private double _imgYLlCenter;
        private nameSpaceZoom.ZoomFeature _zoomingZoomFeature = new nameSpaceZoom.ZoomFeature();
        private int _intImgLayerHandle = -1;
        private int _intImgNeighbourLayer = -1;
        private namespaceToolboxTester.Selection clsSelectionMultiple;
        private AAMapUtilities mapUtilities = new AAMapUtilities();
        private LorviTec.Classes.clsStatusTrackPlot statusTrackPlot = new LorviTec.Classes.clsStatusTrackPlot();
        private LorviTec.Classes.clsStatusTrackPlot _currWindowPlot = new LorviTec.Classes.clsStatusTrackPlot();

        #region New Magenta Dots
        private string _strID = "";
        private MapWinGIS.Image _ImgNeigbour = new MapWinGIS.ImageClass();
        private nameSpaceZoom.ZoomFeature _zooming = new nameSpaceZoom.ZoomFeature();
        #endregion New Magenta Dots
        #region Data Grid Stats Testing
        private bool _blnDataGridRow = false;
        private bool _blnZoomImage = false;
        private bool _blnDrawGreenCircles = true;
        private int _intCounterPoints = 1;
        #endregion Data Grid Stats Testing
        #region Imagemodes
        private bool _blnImode1 = false;
        private bool _blnImode3 = false;
        private double _dblBoundaryImode3 = 0.1;
        private MapWinGIS.Shapefile _TransparentSHPfile = new MapWinGIS.ShapefileClass();
        private int _intTransparentShpLayerHandle = -1;
        #endregion Imagemodes
        private System.Data.DataTable _globalDataTable = new System.Data.DataTable();
        public string _strStatField = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strStatField;
        public string _strDetailField = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strDetailField;
        public string _strStatPassFail = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strPassFail;
        public string _strFailFeason = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strFailReason;

        private bool _blnSelectPoint = false;
        private int _intSavedSlideBarValue = 0;

        private bool _blnSvContextExtent = false;
        #region Widgets
        private int _intSlideBarValue = 0;
        private int _intMinPixels = 10;
        #endregion Widgets
        private bool _blnDeletePoint = false;
        private int _intShpPolygonLayerHandle = -1;
        private int _intShpPolylineLayerHandle = -1;
        private int _intShpPointLayerHandle = -1;
        private bool _blnShpPolygonLoaded = false;
        private bool _blnShpPolylineLoaded = false;
        private bool _blnShpPointLoaded = false;
        private MapWinGIS.Shapefile _ShpPolygonFile;
        private MapWinGIS.Shapefile _ShpPolylineFile;
        private MapWinGIS.Shapefile _ShpPointFile;
        private string _strShapePolygonFileName;
        private string _strShapePolylineFileName;
        private string _strShapePointFileName;
        public double _dblXMin = 0;
        public double _dblXMax = 0;
        public double _dblYMin = 0;
        public double _dblYMax = 0;
        public double _dblZMin = 0;
        public double _dblZMax = 0;
        private Extents _axMapExtents = new ExtentsClass();
        private string _axMapScreenShot = null;
        private int m_CurrentLayer = -1;
        //Added for multiple selection:
        private System.Collections.Hashtable m_SelectedShapes = new System.Collections.Hashtable();
        private frmFixedScaleReview fixedScaleReview;
        private int _SlideBarValue = 0;
        private int _SavedSlideBarValue = 0;
        private bool _blnGRPLoaded = false;
        public string _strTempShapeID = "";
        public double[] dblSteps = new double[8];
        public int _intCurrentStep = 0;
        public bool _blnReviewStarted = false;

        public string _strReviewFilePath = _strDefaultReviewFilePath;

        public double _dblPreviousX = 0;
        public double _dblPreviousY = 0;
        public bool _blnReviewingStarted = false;
        public double _blnReviewingScale = 0;
        public List<List<double>> _listReviewPoints = new List<List<double>>();
        public string _strLastLoadedReviewFile = "";
        public string _strShapeIDComparison = "";
        public int _intSequentialIDCounter = 1;
        public double _dblLastLLX = 0;
        public double _dblLastLLY = 0;
        public double _dblLastCX = 0;
        public double _dblLastCY = 0;
        public double _dblLastLLX_Backup = 0;
        public double _dblLastLLY_Backup = 0;
        public double _dblLastCX_Backup = 0;
        public double _dblLastCY_Backup = 0;
        public List<string> _backupLineofReviewTrailFile = new List<string>();
        public int _intNewInstanceTrailcount = 0;
        private frmLegend newLegend;
        #region Track Plot Testing
        private int _intLastTrackBarValue = 1;
        #endregion Track Plot Testing
        private int _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
        private int _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;
        private const int MULTIPLE_PROJECT_FORM = 1;
        private int intShapeForFixedScale = -999;
        private bool _blnDragLoadImages = false;
        private List<string> listAncillaryShapes = new List<string>();
        private static string strApplicationTempPath;

        private bool _blnShiftKeyPressed;
        private bool _blnrightArrowKeyPressed;
        public static frmIndexShape _ParentForm;

        private int ucount;
        private int ncount;
        private int chunkCount;

        public static string _strApplicationTempPath
        {
            get { return strApplicationTempPath; }
            set { strApplicationTempPath = value; }
        }

        private static string _strApplicationPath;

        #endregion Members

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnPan;
        private System.Windows.Forms.ToolStripButton btnFullExtent;
        private System.Windows.Forms.ToolStripButton btnIdentifier;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton btnSelectPoint;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnSaveReview;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClearDataGrid;
        private System.Windows.Forms.GroupBox groupBoxExportOptions;
        private System.Windows.Forms.Button btnExportCSV;
        private System.Windows.Forms.Button btnExportPointShapefile;
        private System.Windows.Forms.Button btnUpNavigateDGV;
        private System.Windows.Forms.Button btnDeletePoint;
        private System.Windows.Forms.Button btnDownNavigateDGV;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblRealWorldGCP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnIMode1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnIMode3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton btnClearImage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxZoomTools;
        private System.Windows.Forms.Button btnSvContextExtent;
        private System.Windows.Forms.Button BtnZoomImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar BtnSlideBar;
        private System.Windows.Forms.ToolStripButton btnSortDataView;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnLoadCSVFile;
        private System.Windows.Forms.ToolStripMenuItem openPolygonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolygonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPolylineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePolylineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton BtnOptions;
        private System.Windows.Forms.ToolStripButton GlobalPointIDtoolStripButton1;
        private System.Windows.Forms.ToolStripButton btnImageReviewReport;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calloutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toPointShapefileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem aboutAccuracyAnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snapShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accuracyAnalystWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem reviewTrailToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem saveReviewTrailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixedScaleReviewToolStripMenuItem;
        private AxMapWinGIS.AxMap axMap1;
        public System.Windows.Forms.ToolStripMenuItem reviewTrailToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton dragLoadImages;
        public System.Windows.Forms.TextBox txtCurrentScale2;
        private System.Windows.Forms.ToolStripMenuItem layerManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_MarkUpTiles;
        private System.Windows.Forms.ToolStripMenuItem selectTilesToPassFailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem failAllTilesWithPointCalloutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markAllTilesCheckedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllMarkupsToolStripMenuItem;
        #endregion Controls

        #region Constructor
        public frmReviewer(string shpFilename, string strBoundaryShpFileName, string[] strImageFolders, string strField, string strImgType, string strApplicationPath, string strOptionsConfig, frmIndexShape ParentForm)
        {
            InitializeComponent();

            _IMG = new MapWinGIS.ImageClass();
            _ImgNeigbour = new MapWinGIS.ImageClass();
            _strImageFolders = strImageFolders;
            _strField = strField;
            _strImgType = strImgType;
            _strOriginalPath = shpFilename;

            _strApplicationPath = strApplicationPath;

            _strOptionsConfig = strOptionsConfig;

            if (!System.IO.File.Exists(_strApplicationPath + "\\" + System.IO.Path.GetFileNameWithoutExtension(_strOriginalPath) + "_rev.shp"))
            {
                AAMapUtilities CreatedFileCopy = new AAMapUtilities();
                _strSavedShpFileCopyPath = CreatedFileCopy.AddField(_strOriginalPath, _strApplicationPath, _strStatField, _strDetailField, _strStatPassFail, _strFailFeason);
            }
            else
            {
                _strSavedShpFileCopyPath = _strApplicationPath + "\\" + System.IO.Path.GetFileNameWithoutExtension(_strOriginalPath) + "_rev.shp";
            }
            clsSelectionMultiple = new namespaceToolboxTester.Selection(axMap1);
            clsSelectionMultiple.IsSelecting = false;
            clsSelectionMultiple._frmParentFormReviewer = this;
            clsSelectionMultiple._frmParentIndexShape = null;
            axMap1.SendMouseUp = true;
            _strBoundaryShpPath = strBoundaryShpFileName;

            axMap1.SendSelectBoxFinal = true;

            _ParentForm = ParentForm;
        }
        #endregion Constructor

        private void frmReviewer_Load(object sender, EventArgs e)
        {
            newLegend = new LorviTec.Forms.frmLegend(ref axMap1, "REVIEWER");

            menuStrip1.Visible = true;
            KeyPreview = true;

            TopMost = false;
            Activate();
            this.BringToFront();

            try
            {
                if (!_blnShpFileLoaded)
                {
                    // Setting the map's default cursor mode
                    axMap1.CursorMode = tkCursorMode.cmNone;
                    axMap1.MapCursor = tkCursor.crsrArrow;
                    _SHPfile = new Shapefile();

                    if (System.IO.File.Exists(_strSavedShpFileCopyPath) && _SHPfile.Open(_strSavedShpFileCopyPath, null))
                    {
                        _shpFileExtents = new Extents();
                        _shpFileExtents = _SHPfile.Extents;

                        newLegend.legendBaselayers.Groups.Add("Base Layer");
                        _intShpLayerHandle = newLegend.legendBaselayers.Layers.Add(_SHPfile, true);
                        newLegend.legendBaselayers.Map.set_LayerKey(_intShpLayerHandle, "BaseLayer");
                        newLegend.legendBaselayers.Map.set_LayerName(_intShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_SHPfile.Filename));

                        if ((_strBoundaryShpPath != "") && (_strBoundaryShpPath != null))
                        {
                            _BoundarySHPFile = new Shapefile();
                            loadBoundaryFile(_strBoundaryShpPath);
                        }

                        if (!(_intShpLayerHandle == -1))
                        {
                            _blnShpFileLoaded = true;
                        }

                        LoadOptions();

                        HighlightImagesDontExist_OnlyCorruptAbsent();

                        extentsMapScreenShot();

                        #region Updated on 15th SEPt 2016

                        AAMapUtilities Util = new AAMapUtilities();
                        bool blnStats = Util.LoadShapeColors(_SHPfile.Filename, ref this.axMap1, ref _intShpLayerHandle, _strApplicationPath);

                        #endregion Updated on 15th SEPT 2016

                        axMap1.SendMouseMove = true;

                        initializeDataTable(_globalDataTable);

                        if (LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable != null)
                        {
                            if (LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Count > 0)
                            {
                                _globalDataTable = LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.Copy();
                                _strID = LorviTec.staticCompleteDataTableWithPaths.strReviewPointsPrefix;

                                _intCounterPoints = getMaxID();
                                dataGridView1.DataSource = _globalDataTable;
                            }
                        }

                        dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView1.MultiSelect = false;
                        dataGridView1.Font = new System.Drawing.Font(dataGridView1.DefaultCellStyle.Font.FontFamily, 7, FontStyle.Regular);
                        dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        dataGridView1.DataSource = _globalDataTable;
                        /// <remarks>Position the cursor on the first row, </remarks>  /// This row unselectable becuase the color is black [for corrupted files]

                        if (dataGridView1.Rows.Count > 0)
                        {
                            dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[0];
                            dataGridView1.Rows[0].Selected = true;
                        }
                        dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
                        dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
                        dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
                        axMap1.MapCursor = tkCursor.crsrArrow;

                        removePolygonToolStripMenuItem.Enabled = false;
                        removePolylineToolStripMenuItem.Enabled = false;
                        removePointToolStripMenuItem.Enabled = false;

                        #region Track Plot Testing
                        getInitials();
                        #endregion Track Plot Testing

                        #region Review Trail

                        drawStatusTrackPlot();
                        // DATA GRID
                        updateDataGridView();

                        mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                        if (clsOptionsFixedScaleReview.dblSliderIncrements == 0)
                        {
                            clsOptionsFixedScaleReview.dblSliderIncrements = 50;
                        }
                        if (clsOptionsFixedScaleReview.dblSliderSteps == 0)
                        {
                            clsOptionsFixedScaleReview.dblSliderSteps = 500;
                        }
                        _dblSteps = clsOptionsFixedScaleReview.dblSliderSteps;
                        _intScaleIncrements = clsOptionsFixedScaleReview.dblSliderIncrements;

                        BtnSlideBar.Maximum = clsOptionsFixedScaleReview.dblSliderSteps;
                        BtnSlideBar.LargeChange = clsOptionsFixedScaleReview.dblSliderIncrements;

                        mapUtilities.getCurrentScaleRatio(ref axMap1, ref txtCurrentScale2);
                        if (nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath != "")
                        {

                            _blnReviewingStarted = true;
                            try
                            {
                                loadReviewFile(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath);
                                _blnReviewingStarted = false;
                                _strReviewFilePath = nsAccuracyAnalyst.staticAccuracyAnalystProperties._strReviewFilePath;

                                StreamWriter sw = File.CreateText(_strDefaultReviewFilePath);
                                string[] lines = File.ReadAllLines(_strReviewFilePath);
                                foreach (string line in lines)
                                {
                                    sw.WriteLine(line);
                                }

                                string strLastLine = "";
                                strLastLine = lines.Last();

                                string[] _strLastline = strLastLine.Split(',');

                                _dblLastCX = Convert.ToDouble(_strLastline[1]);
                                _dblLastCY = Convert.ToDouble(_strLastline[2]);
                                _dblLastLLX = Convert.ToDouble(_strLastline[3]);
                                _dblLastLLY = Convert.ToDouble(_strLastline[4]);
                                double dblScale = Convert.ToDouble(_strLastline[6]);

                                sw.Close();

                                mapUtilities.setCurrentScaleRatio(ref axMap1, dblScale);
                                txtCurrentScale2.Text = Convert.ToString(dblScale);
                                BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
                                mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
                                BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
                            }
                            catch (Exception exx)
                            {
                                System.Windows.Forms.MessageBox.Show(exx.Message.ToString());

                            }
                            drawCircles();
                        }

                        #endregion Review Trail

                        FillTransparency(_SHPfile.Filename, ref axMap1);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The Shapefile \n " + _strSavedShpFileCopyPath + "\n couldn't be loaded");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("ShapeFile already loaded");
                }
            }
            catch (Exception x)
            {
                System.Windows.Forms.MessageBox.Show(x.Message);
            }

        }

        public void closeLayerManager()
        {
            foreach (var f in System.Windows.Forms.Application.OpenForms)
            {
                if (f is LorviTec.Forms.frmLegend)
                {
                    (f as LorviTec.Forms.frmLegend).Close();
                    break;
                }

            }
        }

        private void loadBoundaryFile(string strBoundarySHPFileName)
        {
            if (strBoundarySHPFileName != null)
            {
                if (System.IO.File.Exists(strBoundarySHPFileName))
                {
                    _BoundarySHPFile = new Shapefile();
                    if (_BoundarySHPFile.Open(strBoundarySHPFileName, null))
                    {
                        if ((_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYGON) || (_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYGONM) || (_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYGONZ))
                        {
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);
                            newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_BoundarySHPFile.Filename));
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerFillTransparency(_intBoundaryShpLayerHandle, (float)0);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray)));
                        }
                        else if ((_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYLINE) || (_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYLINEM) || (_BoundarySHPFile.ShapefileType == ShpfileType.SHP_POLYLINEZ))
                        {
                            _intBoundaryShpLayerHandle = axMap1.AddLayer(_BoundarySHPFile, true);
                            newLegend.legendBaselayers.Map.set_LayerName(_intBoundaryShpLayerHandle, System.IO.Path.GetFileNameWithoutExtension(_BoundarySHPFile.Filename));
                            newLegend.legendBaselayers.Map.set_LayerKey(_intBoundaryShpLayerHandle, "BoundaryLAYER");
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineWidth(_intBoundaryShpLayerHandle, 2);
                            newLegend.legendBaselayers.Map.set_ShapeLayerLineColor(_intBoundaryShpLayerHandle, Convert.ToUInt32(ColorTranslator.ToOle(Color.Gray)));
                        }

                    }

                }
            }

        }

        private void extentsMapScreenShot()
        {
            // make the image                        
            bool blnChk = false;

            _strApplicationTempPath = _strApplicationPath;
            if (!System.IO.Directory.Exists(_strApplicationTempPath))
            {
                System.IO.DirectoryInfo _DirInfo = new System.IO.DirectoryInfo(Application.UserAppDataPath + "\\AA_Workspace\\");
                _DirInfo.CreateSubdirectory(System.IO.Path.GetFileName(_strApplicationTempPath));
            }

            axMap1.ZoomToMaxVisibleExtents();

            _axMapExtents = (Extents)axMap1.Extents;

            _axMapExtents.GetBounds(out _dblXMin, out _dblYMin, out _dblZMin, out _dblXMax, out _dblYMax, out _dblZMax);

            _axMapScreenShot = _strApplicationTempPath + "\\StatusTrackPlot.bmp";
            MapWinGIS.Image img = (MapWinGIS.Image)axMap1.SnapShot(axMap1.Extents);

            blnChk = img.Save(_axMapScreenShot, false, MapWinGIS.ImageType.USE_FILE_EXTENSION, null);
        }
        public void moveSliderBar()
        {
            BtnSlideBar.ValueChanged -= this.BtnSlideBar_ValueChanged;
            mapUtilities.setSliderBarFromScale(ref BtnSlideBar, _intScaleIncrements, _dblSteps, Convert.ToDouble(txtCurrentScale2.Text));
            BtnSlideBar.ValueChanged += this.BtnSlideBar_ValueChanged;
        }


        private int getMaxID()
        {
            int intMax;

            int count = LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.Rows.Count;
            int[] intIDs = new int[count];

            for (int i = 0; i < count; i++)
            {
                string strID = LorviTec.staticCompleteDataTableWithPaths.ReviewDataTable.Rows[i]["ID"].ToString();

                int Length = strID.Length;
                int _LengthID = _strID.Length;

                Int16 snum;
                if (strID.StartsWith(_strID + "_") && Int16.TryParse(strID.Substring(_LengthID + 1, (Length - (_LengthID + 1))), out snum))
                {
                    intIDs[i] = snum;
                }
                else
                {
                    intIDs[i] = 0;
                }
            }

            intMax = FindMax(intIDs);
            return intMax;
        }

        private int FindMax(int[] array)
        {
            // Initialize maximum element
            int max = array[0];

            // Traverse array elements from second 
            // and compare every element with 
            // current max 
            for (int i = 1; i < array.Length; i++)
            {
                if (array[i] > max)
                    max = array[i];
            }
            return max;
        }

        #region DataGridView Functionalities
        internal static void initializeDataTable(DataTable dblDataTable)
        {
            dblDataTable.Columns.Add("USE", typeof(bool));
            dblDataTable.Columns.Add("ID", typeof(string));
            dblDataTable.Columns.Add("X1", typeof(double));
            dblDataTable.Columns.Add("Y1", typeof(double));
            dblDataTable.Columns.Add("Reason", typeof(string));
            dblDataTable.Columns.Add("FullReason", typeof(string));
            dblDataTable.Columns.Add("Comment", typeof(string));
            dblDataTable.Columns.Add("Initials", typeof(string));
            dblDataTable.Columns.Add("TileID", typeof(string));
        }

        #region ButtonClicks
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// When Row Chnaged OR USe column change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            {
                if (!(setXYCurrent() == -1))
                {

                    if (e.ColumnIndex == 0)
                    {
                        if (dataGridView1.DataSource != null)
                        {
                            dataGridView1.EndEdit();
                            drawCircles(dataGridView1.CurrentCellAddress.Y);

                        }
                    }
                }
            }
            _globalDataTable.AcceptChanges();
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            {
                makeFSRStopped();

                if (dataGridView1.CurrentCellAddress.X != -1)
                {
                    int X = setXYCurrent();
                    int intShape = -1;
                    if (X > -1)
                    {
                        if ((System.Math.Abs(_dblXcurrent) > -1) && (System.Math.Abs(_dblYcurrent) > -1))
                        {
                            ALTclearImage();

                            if ((uint)_SHPfile.ShapefileType > 0)
                            {
                                viewSpecificTile(out intShape);
                            }


                            ZoomFocus();

                            rowUnselectableCorruptImage(intShape);
                            if (dataGridView1.DataSource != null)
                            {
                                drawCircles(dataGridView1.CurrentCell.RowIndex);
                            }
                            TextBoxCommentChanged();
                        }
                    }

                    RemoveNeighbourLayer();
                }

            }
            updateDataGridView();
        }


        /// <summary>
        /// Method to fail Images that have black fills
        /// </summary>
        /// <param name="intShape"></param>
        private void rowUnselectableCorruptImage(int intShape)
        {
            if (intShape > -1)
            {
                if (axMap1.get_ShapeFillColor(_intShpLayerHandle, intShape) == System.Drawing.Color.Black)
                {
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["USE"] = false;
                    _globalDataTable.Rows[dataGridView1.CurrentCellAddress.Y]["Reason"] = "CI";
                    dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].ReadOnly = true;

                    dataGridView1.Refresh();
                }
            }
        }
        #endregion ButtonClicks
        #endregion DataGridView Functionalities
    }
}
