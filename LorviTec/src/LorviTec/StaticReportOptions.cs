using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using frmPhotoBook = LorviTec.Forms.frmPhotoBook;

namespace LorviTec
{
    /// <summary>
    /// Static
    /// </summary>
    internal static class StaticReportOptions
    {
        private static bool _includeSummary;
        private static bool _includeAnalyzedPoints;
        private static bool _includeAnalyzedImages;
        private static bool _includeUnanalyzedPoints;
        private static bool _includeUnanalyzedImages;
        private static bool _includeOBPoints;
        private static bool _includeCustomLogo;
        private static string _customLogoPath;
        private static Color colorChoiceText;
        private static Color colorChoiceBorders;
        private static Pen _defaultPen_seperators;
        private static Pen _defaultPen_borders;
        private static string _saveReportPath;
        private static string _saveImagesPath;
        private static System.Data.DataTable _globalTable;
        private static System.Data.DataTable _usedTable;
        private static System.Data.DataTable _notusedTable;
        private static System.Data.DataTable _pathGlobalTable;
        private static bool _useassociatedImages;
        private static string ImagePathExtension;
        private static string[] PhotoPath;
        private static string[] SketchPath;
        private static string strDefaultrow;
        private static string strShapeFile;
        private static bool _blnCreateImageChips;
        private static bool _blnICHIPSDefaultFormat;
        private static bool _blnICHIPSAltFormat;
        private static bool _blnIncludeImagePath;
        private static bool _blnTurnLabelsOff;
        private static bool _blnTurnAncillaryShapesOff;
        private static List<string[]> _listStatsToShow = new List<string[]>();

        /// <summary>
        /// Global variable to tell if the tiledArea show Images is on or off
        /// </summary>
        public static bool TiledAreaShowImages { get; set; } = false;

        /// <summary>
        /// Global Variable to tell if the ancillary shapes are turned off
        /// </summary>
        public static bool blnTurnAncillaryShapesOff
        {
            get
            {
                return _blnTurnAncillaryShapesOff;
            }
            set
            {
                _blnTurnAncillaryShapesOff = value;

            }

        }

        /// <summary>
        /// Global Variable to get user Statistics Options which requires 2 Statistics to compare passed and failed Checks
        /// </summary>
        public static List<string[]> listStatsToShow
        {
            get { return _listStatsToShow; }
            set { _listStatsToShow = value; }
        }


        /// <summary>
        /// Global Variable to tell if user wants to include the image path or not
        /// </summary>
        public static bool blnIncludeImagePath
        {
            get
            {
                return _blnIncludeImagePath;
            }

            set
            {
                _blnIncludeImagePath = value;
            }
        }

        public static bool blnICHIPSDefaultFormat
        {
            get
            {
                return _blnICHIPSDefaultFormat;
            }

            set
            {
                _blnICHIPSDefaultFormat = value;
            }
        }

        public static bool blnICHIPSAltFormat
        {
            get
            {
                return _blnICHIPSAltFormat;
            }

            set
            {
                _blnICHIPSAltFormat = value;
            }
        }

        public static bool blnCreateImageChips
        {
            get
            {
                return _blnCreateImageChips;
            }

            set
            {
                _blnCreateImageChips = value;
            }
        }

        /// <summary>
        /// Global Variable to tell if user wants to include summary or not
        /// </summary>
        public static bool blnSummary
        {
            get
            {
                return _includeSummary;
            }

            set
            {
                _includeSummary = value;
            }
        }
        /// <summary>
        /// Global Variable to tell if user wants to include analyzed points or not
        /// </summary>
        public static bool blnAnalyzedPoints
        {
            get
            {
                return _includeAnalyzedPoints;
            }

            set
            {
                _includeAnalyzedPoints = value;
            }
        }
        /// <summary>
        /// Global Variable to tell if user wants to include analyzed images or not
        /// </summary>
        public static bool blnAnalyzedImages
        {
            get
            {
                return _includeAnalyzedImages;
            }

            set
            {
                _includeAnalyzedImages = value;
            }
        }
        /// <summary>
        /// Global Variable to tell if user wants to include unanalyzed points or not
        /// </summary>
        public static bool blnUnanalyzedPoints
        {
            get
            {
                return _includeUnanalyzedPoints;
            }

            set
            {
                _includeUnanalyzedPoints = value;
            }
        }
        /// <summary>
        /// Global Variable to tell if user wants to include unanalyzed images or not
        /// </summary>
        public static bool blnUnanalyzedImages
        {
            get
            {
                return _includeUnanalyzedImages;
            }

            set
            {
                _includeUnanalyzedImages = value;
            }
        }
        /// <summary>
        /// Global Variable holding the path of the custom logo
        /// </summary>
        public static string customLogoPath
        {
            get
            {
                return _customLogoPath;
            }

            set
            {
                _customLogoPath = value;
            }
        }

        /// <summary>
        /// Global Variable to tell if user wants to include custom logo or not
        /// </summary>
        public static bool blnIncludeCustomLogo
        {
            get
            {
                return _includeCustomLogo;
            }

            set
            {
                _includeCustomLogo = value;
            }
        }

        /// <summary>
        /// Global Variable to give color choise for Text as we are using parameters form settings
        /// As settings files are not allowing classes to be stored, we are dividing it into its respective
        /// form primitives.
        /// First setting form primitives and working with them for algorithm
        /// </summary>
        public static Color clrText
        {
            get
            {
                return colorChoiceText;
            }
            set { colorChoiceText = value; }
        }
        /// <summary>
        /// Global Variable to give color choise for Borders as we are using parameters form settings
        /// As settings files are not allowing classes to be stored, we are dividing it into its respective
        /// form primitives.
        /// First setting form primitives and working with them for algorithm
        /// </summary>
        public static Color clrBorders
        {
            get
            {
                return colorChoiceBorders;
            }
            set { colorChoiceBorders = value; }
        }
        /// <summary>
        /// PDF header/footer pen
        /// </summary>
        public static Pen defaultPen_seperators
        {
            get
            {
                return _defaultPen_seperators;
            }
            set { _defaultPen_seperators = value; }
        }
        /// <summary>
        /// PDF properties page border
        /// </summary>
        public static Pen defaultPen_borders
        {
            get
            {
                return _defaultPen_borders;
            }
            set { _defaultPen_borders = value; }
        }
        /// <summary>
        /// Global Variable to get path to save report
        /// </summary>
        public static string saveReportPath
        {
            get { return _saveReportPath; }
            set { _saveReportPath = value; }
        }
        /// <summary>
        /// Global Variable to get path to save reported images 
        /// </summary>
        public static string saveImagesPath
        {
            get { return _saveImagesPath; }
            set { _saveImagesPath = value; }
        }

        /// <summary>
        /// Global Variable to store complete datatable before it being divided based on passed/failed
        /// </summary>
        public static System.Data.DataTable globalTable
        {
            get { return _globalTable; }
            set { _globalTable = value; }
        }
        /// <summary>
        /// Used datatable
        /// </summary>
        public static System.Data.DataTable usedDataTable
        {
            get { return _usedTable; }
            set { _usedTable = value; }
        }
        /// <summary>
        /// Unused datatable
        /// </summary>
        public static System.Data.DataTable notusedDataTable
        {
            get { return _notusedTable; }
            set { _notusedTable = value; }
        }

        /// <summary>
        /// Global Variable to tell if user wants to go by assoociated images
        /// </summary>
        public static bool blnAssociatedImages
        {
            get
            {
                return _useassociatedImages;
            }

            set
            {
                _useassociatedImages = value;
            }
        }


        /// <summary>
        /// Global Variable to tell if user wants to include object based points
        /// </summary>
        public static bool blnIncludeOBPoints
        {
            get
            {
                return _includeOBPoints;
            }

            set
            {
                _includeOBPoints = value;
            }
        }


        public static System.Data.DataTable dtPaths
        {
            get { return _pathGlobalTable; }
            set { _pathGlobalTable = value; }
        }


        public static string ImageExtension { get => ImagePathExtension; set => ImagePathExtension = value; }
        public static string[] _PhotoPath { get => PhotoPath; set => PhotoPath = value; }
        public static string[] _SketchPath { get => SketchPath; set => SketchPath = value; }
        public static string strDefaultRow { get => strDefaultrow; set => strDefaultrow = value; }
        public static string _strShapeFile { get => strShapeFile; set => strShapeFile = value; }
        public static bool blnTurnLabelsOff { get => _blnTurnLabelsOff; set => _blnTurnLabelsOff = value; }


        /// <summary>
        /// Clears the form variables
        /// </summary>
        public static void Clear()
        {
            blnIncludeCustomLogo = false;
            blnSummary = true;
            blnUnanalyzedImages = true;
            blnUnanalyzedPoints = true;
            blnAnalyzedImages = true;
            blnAnalyzedPoints = true;
            dtPaths = null;
            staticCompleteDataTableWithPaths.CompleteDataTable = null;
            _PhotoPath = null;
            _SketchPath = null;
            saveImagesPath = null;
            saveReportPath = null;
            strShapeFile = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form is frmPhotoBook)
                {
                    form.Close();
                    break;
                }
            }
        }
        public static void ClearDataTables()
        {
            dtPaths = null;
            staticCompleteDataTableWithPaths.CompleteDataTable = null;
            _PhotoPath = null;
            _SketchPath = null;
        }
    }
}
