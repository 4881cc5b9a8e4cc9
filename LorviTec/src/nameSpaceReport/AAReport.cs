/*
 * Builds a multi-section PDF report from two DataTables of analyzed and unanalyzed points, from
 * shared static option and path state, and from bitmaps already saved in a working folder.
 * createReport is the only entry point: it optionally drops out-of-bounds rows, makes sure the
 * static path table exists, fills the associated-image path arrays, then calls the page builders
 * in a fixed order (summary, analyzed table, analyzed snapshots, unanalyzed table, unanalyzed
 * snapshots) and hands the document to saveReport. All builders share the fonts, the pens created
 * in createReport and the running _intPageNumber. The caller must fill the public fields, above
 * all _dblErrorData with at least 22 statistics, before calling createReport.
 */
using System ;
using System.Collections.Generic;
using System.Data ;
using System.Diagnostics ;
using System.Drawing;
using System.IO;
using System.Linq ;
using System.Text;
using System.Windows.Forms;

using LorviTec;

using PdfSharp ;
using PdfSharp.Drawing ;
using PdfSharp.Pdf ;

using Pen = System.Drawing.Pen;
using PointF = System.Drawing.PointF;

namespace nameSpaceReport {
    /// <summary>
    /// The caller fills the report inputs through public fields and then calls createReport once.
    /// IDisposable releases only the two logo images.
    /// </summary>
    internal class AAreport : IDisposable {
        /// <summary>
        /// A static constructor runs once, before the first instance is built, so the resolver is
        /// in place before any instance XFont field below is created. The static
        /// _dftFont_UnicodeOptions initializer runs even earlier.
        /// </summary>
        static AAreport() { PdfSharp.Fonts.DebianFontResolver.Install(); } // fonts for PDFsharp under Mono (see stubs/PdfSharp)
        /// <summary>
        /// Rows drawn on the analyzed pages. The code reads both "X2" and "x2" style names from
        /// these rows; DataTable column lookup falls back to a case-insensitive match, so one
        /// column can serve both spellings.
        /// </summary>
        public DataTable _dataTableUsed = new DataTable() ;
        /// <summary>
        /// Rows drawn on the unanalyzed pages. createReport deletes rows from this same table when
        /// out-of-bounds points are excluded, so the caller's table is changed in place.
        /// </summary>
        public DataTable _dataTableNotUsed = new DataTable() ;
        /// <summary>
        /// Statistics read by fixed index 0 to 21 on the summary pages. It must hold at least 22
        /// values when blnSummary is set, or indexing throws IndexOutOfRangeException. getError
        /// returns an array of that length.
        /// </summary>
        public double[] _dblErrorData ;
        /// <summary>
        /// Captured once at construction, so every footer and formatDate use the same moment,
        /// however long the report takes to build.
        /// </summary>
        private DateTime _datetimeCurrentTime = DateTime.Now ;
        /// <summary>
        /// Printed in every footer after the program title, using the current culture's default
        /// date and time format.
        /// </summary>
        private string _strCurrentTime = Convert.ToString(DateTime.Now) ;
        public DataTable _dataTableGlobal ;

        /// <summary>
        /// Colour for titles, footers and the two pens created in createReport. The table pages
        /// build their row background from the same RGB triple.
        /// </summary>
        private Color _defaultColor = Color.FromArgb(30 , 90 , 51) ;
        /// <summary>
        /// Trebuchet MS fonts for headings and footer text. m_dftFont_CG14 is used for section
        /// titles, _dftFont_CG12 for first-page details and _dftFont_CG10 for footers and paths.
        /// </summary>
        private XFont _dftFont_CG20 = new XFont("Trebuchet MS" , 20 , XFontStyle.Bold) ;
        private XFont _dftFont_CG18 = new XFont("Trebuchet MS" , 18 , XFontStyle.Bold) ;
        private XFont _dftFont_CG16 = new XFont("Trebuchet MS" , 16 , XFontStyle.Regular) ;
        private XFont m_dftFont_CG14 = new XFont("Trebuchet MS" , 14 , XFontStyle.Regular) ;
        private XFont _dftFont_CG12 = new XFont("Trebuchet MS" , 12 , XFontStyle.Regular) ;
        private XFont _dftFont_CG10 = new XFont("Trebuchet MS" , 10 , XFontStyle.Regular) ;
        /// <summary>
        /// Bold Times fonts: the 14-point one is used for "Point N:" titles and the 12-point one
        /// for grid column headings.
        /// </summary>
        private XFont _dftFont_Times14 = new XFont("Times" , 14 , XFontStyle.Bold) ;
        private XFont _dftFont_Times12 = new XFont("Times" , 12 , XFontStyle.Bold) ;
        /// <summary>
        /// This font and the next one take the Unicode encoding options because they draw text
        /// containing Δ. The static options field is declared further down but is initialized
        /// before any instance field.
        /// </summary>
        private XFont _dftFont_Times10 = new XFont("Times" , 10 , XFontStyle.Bold , _dftFont_UnicodeOptions) ;
        private XFont _dftFont_TimeUnicode12 = new XFont("Times" , 12 , XFontStyle.Bold , _dftFont_UnicodeOptions) ;
        /// <summary>
        /// Both logo resources are converted to XImage once per instance, drawn by DrawHeader on
        /// every headed page and released in Dispose.
        /// </summary>
        private XImage _ximage_VELTEVIKLogo = LorviTec.Properties.Resources._logo.ToXImage() ;
        private XImage _ximage_VELTEVIKDetailedLogo = LorviTec.Properties.Resources._company_info_logo.ToXImage() ;
        private Pen _dftPen_Black = new Pen(Color.Black) ;
        /// <summary>
        /// Used only for the border around the error statistics block on the second summary page.
        /// </summary>
        private Color _dftColor_Black = Color.Black ;
        /// <summary>
        /// Both pens stay null until createReport assigns them. Any method that draws with
        /// _dftPen_Skinny, such as the grid header helpers, must therefore run after that point.
        /// </summary>
        private Pen _dftPen ;
        private Pen _dftPen_Skinny ;
        /// <summary>
        /// Running page number. Each footer increments it before printing, so the first page reads
        /// 1. It is never reset, so a second createReport call on the same instance continues the
        /// count.
        /// </summary>
        private int _intPageNumber ;

        public bool _blUSEYN = false ;
        /// <summary>
        /// Printed after "Scaling Factor: " under the vector image on the second summary page.
        /// </summary>
        public string _strScaleFactor ;
        /// <summary>
        /// Threshold used by CheckHighlightThreshold for red rows in the point tables. The snapshot
        /// pages compare against UserInformation.ThresholdValue instead. If the caller never sets
        /// this, it stays 0 and any non-zero offset is highlighted.
        /// </summary>
        public double _dblThresh ;
        /// <summary>
        /// Read from UserInformation when the instance is built, so later changes to that setting
        /// are not picked up by this report.
        /// </summary>
        public string _strUnits = UserInformation.Units ;
        private string _strThresHeader = "" ;
        /// <summary>
        /// When non-null, the first page shows the file name of this index path. Otherwise it shows
        /// the file name of _strSingleImageFold_Path.
        /// </summary>
        public string _strIndexPath ;
        /// <summary>
        /// Only element 0 is printed, in the polygon layout of the first page. A null array is
        /// replaced there with one empty string.
        /// </summary>
        public string[] _strImageFold_Path ;
        /// <summary>
        /// File name shown as "Image File Name" when there is no index path, and printed in full as
        /// the image folder path in the non-polygon layout.
        /// </summary>
        public string _strSingleImageFold_Path ;
        /// <summary>
        /// Static, so it is initialized before the instance font fields at 40 and 41 that pass it
        /// to XFont.
        /// </summary>
        private static PdfSharp.Drawing.XPdfFontOptions _dftFont_UnicodeOptions = new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode , PdfSharp.Pdf.PdfFontEmbedding.Default) ;

        /// <summary>
        /// A positive value switches the first page to polygon and matching-image counts instead of
        /// point count and units.
        /// </summary>
        public int _intNumPoly ;
        public int _intNumMatchIMG ;
        /// <summary>
        /// A non-null value selects the polygon layout of the first page, which moves the units,
        /// image folder, threshold and scaling lines to other heights.
        /// </summary>
        public string _strPolyID ;
        /// <summary>
        /// Printed after "Scaling Used:  1:" on the first page.
        /// </summary>
        public string _strScaling ;
        /// <summary>
        /// Copies the array reference from the static holder at construction. Later element changes
        /// are visible here, but replacing the static array afterwards is not. Indexes 0 to 5 are
        /// read when building photo paths.
        /// </summary>
        private string[] _PhotoPath = staticCompleteDataTableWithPaths.PhotoPath ;
        /// <summary>
        /// Same reference copy for the sketch folders. Sketch slots are addressed as 0 to 5, and
        /// stored in path columns 6 to 11.
        /// </summary>
        private string[] _SketchPath = staticCompleteDataTableWithPaths.SketchPath ;
        /// <summary>
        /// Allocated in createReport with one slot per USE row of the complete table and filled in
        /// that table's order. Index i is then read as the i-th row of _dataTableUsed, so both must
        /// list used rows in the same order.
        /// </summary>
        private string[] _strAssociatedImagePaths_Used ; //Is an array of strings of the a specific image path. If available and requested on the report, the associated image will also be displayed. For instance, if the .tif photo is shown, the associated .vrtfor that .tif will also be displayed.
        /// <summary>
        /// A slot is filled only when dtPaths has a non-empty USED_IMAGE2 value for that row;
        /// otherwise it stays null.
        /// </summary>
        private string[] _strAssociatedImagePaths_Used2 ; //This is to see if there are more sheets and images added at once
        private string[] _strAssociatedImagePaths_NotUsed ; //Same as the above except these are the ones that were not included in the AA. The Reason for Exclusion will be marked in the report so the analyst knows why this image didn't work.
        private string[] _strAssociatedImagePaths_NotUsed2 ; //This is to see if there are more sheets and images added at once
        /// <summary>
        /// Extension added to file names that have none. setImageExtension and
        /// defaultPhotoPathTableCreation set it, and createReport appends it when building fallback
        /// photo paths. A single field holds it, so whichever value was set last applies to every
        /// later path.
        /// </summary>
        private string ImagePathExtension = "" ;
        private string strDefaultRowSelected = StaticReportOptions.strDefaultRow ;

        private utils _clsUtils = new utils() ;


        /// <summary>
        /// strPath is the folder that holds the pre-rendered bitmaps (axMap2.bmp,
        /// picturebox_vector.bmp, picturebox_circular.bmp, u{i}.bmp, ntu{i}.bmp) and filename is
        /// the PDF to write. Returns whatever saveReport returns, so it is false when no page was
        /// produced or saving failed.
        /// </summary>
        public bool createReport(string strPath , string filename) {
            // The count is taken before any row is removed. That is correct here because the scan
            // finishes before the first deletion.
            var nonUsedCount = _dataTableNotUsed.Rows.Count ;
            var delIndexes = new List<int>() ;

            // With out-of-bounds points excluded, OB rows are removed from _dataTableNotUsed
            // itself. This changes the point count on the first page and which rows get unanalyzed
            // pages.
            if (!StaticReportOptions.blnIncludeOBPoints) {
                // remove all non used points marked as out of bounds
                for (var z = 0 ; z < nonUsedCount ; z++) {
                    // An exact, case-sensitive match on the reason code, so "ob" or "OB " are
                    // kept.
                    if (_dataTableNotUsed.Rows[z]["Reason"].ToString() == "OB") {
                        delIndexes.Add(z) ;
                    }
                }

                // sort delete index descending, will allow for correct removal
                // (when sort lowest to highest, the row deletion would change the indexes once rows are deleted.  Reverse makes deletion without need for refreshing index.)
                for (var t = delIndexes.Count - 1 ; t >= 0 ; t--) {
                    // Example: with OB rows at 1 and 3, row 3 is removed first and then row 1. In
                    // ascending order the old row 3 would have shifted to 2 after the first
                    // deletion. The index passes through Convert.ToInt16, so it must not exceed
                    // 32767, or an OverflowException is thrown.
                    var rindex = Convert.ToInt16(delIndexes[t]) ;

                    // Rows.Remove detaches the row at once, so later indexes move down
                    // immediately.
                    _dataTableNotUsed.Rows.Remove(_dataTableNotUsed.Rows[rindex]) ;
                }

                // Commits the deletions so the table carries no pending row states into the page
                // builders.
                _dataTableNotUsed.AcceptChanges() ;
            }


            // only apply default row if photo path or sketch path is available
            // only apply default row if default row is not null, else overrides user selected option
            if (staticCompleteDataTableWithPaths.PhotoPath[0] != null || staticCompleteDataTableWithPaths.SketchPath[0] != null) {
                // A default row already chosen by the user is kept. One is filled in only while it
                // is still null.
                if (StaticReportOptions.strDefaultRow == null) {
                    // The photo folder is preferred. The sketch folder is used only when the photo
                    // folder is an empty string, and if both are empty the default row stays null.
                    if (staticCompleteDataTableWithPaths.PhotoPath[0] != "") {
                        StaticReportOptions.strDefaultRow = "PHOTO_0" ;
                    } else if (staticCompleteDataTableWithPaths.SketchPath[0] != "") {
                        StaticReportOptions.strDefaultRow = "SKETCH_0" ;
                    }
                }


                // The path table is rebuilt only when it lacks either USED_IMAGE or
                // defaultReportPhoto, so an existing table that has both is used as it is.
                if (StaticReportOptions.dtPaths != null) {
                    if (!StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE") || !StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto")) {
                        defaultPhotoPathTableCreation() ;
                    }
                } else if (StaticReportOptions.dtPaths == null) {
                    // With no table at all, defaultPhotoPathTableCreation creates one row per row
                    // of the complete data table.
                    defaultPhotoPathTableCreation() ;
                }
            }


            // Stays false unless saveReport confirms the save.
            bool bSaved = false ;
            // A new in-memory document each call. Every page builder below appends pages to it in
            // call order.
            var document = new PdfDocument() ;


            // One brush is made per call and passed to every builder for titles and footer text.
            var _defaultBrush = new SolidBrush(_defaultColor) ;

            // These pens must exist before any builder runs, because the grid-drawing code draws
            // with _dftPen_Skinny.
            _dftPen = new Pen(_defaultColor , 2.0f) ;
            _dftPen_Skinny = new Pen(_defaultColor , 1.0f) ;

            // Local copies of the static folder arrays used for the fallback image paths below.
            var _strPhotoPath = staticCompleteDataTableWithPaths.PhotoPath ;
            var _strSketchPath = staticCompleteDataTableWithPaths.SketchPath ;
            // The associated-image arrays are filled only when this option is set. The snapshot
            // builders read them only in the same option branch.
            if (StaticReportOptions.blnAssociatedImages) {
                // First pass: count used and unused rows so the path arrays can be sized exactly.
                var numUsedImages = 0 ;
                var numUsedNotImages = 0 ;
                for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {
                    // Convert.ToBoolean accepts a bool or a string such as "True"; a DBNull USE
                    // cell throws InvalidCastException.
                    if (Convert.ToBoolean(staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["USE"])) numUsedImages++ ;
                    else if (!Convert.ToBoolean(staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["USE"])) numUsedNotImages++ ;
                }

                // An array is allocated only when its count is positive, so with no used rows the
                // used arrays stay null.
                if (numUsedImages > 0) {
                    _strAssociatedImagePaths_Used = new string[numUsedImages] ;
                    _strAssociatedImagePaths_Used2 = new string[numUsedImages] ;
                }

                // Same sizing rule for rows not used in the analysis.
                if (numUsedNotImages > 0) {
                    _strAssociatedImagePaths_NotUsed = new string[numUsedNotImages] ;
                    _strAssociatedImagePaths_NotUsed2 = new string[numUsedNotImages] ;
                }

                // Separate write positions keep each array compact: the n-th used row goes to slot
                // n-1, whatever its position in the complete table.
                var intIndexCounter = 0 ;
                var intIndexCounter2 = 0 ;
                // Second pass. dtPaths.Rows[i] is read with the same i as the complete table, so
                // the two tables must have matching row counts and order, which is how
                // defaultPhotoPathTableCreation builds them.
                for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {
                    if (Convert.ToBoolean(staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["USE"])) {
                        // Declared per branch because the assignment inside the condition stores
                        // the cell text for reuse in the body.
                        string indivVal ;

                        // The column check runs first, so a missing USED_IMAGE column never
                        // reaches the row read. Otherwise the path is built from the first photo
                        // folder, a backslash, the PHOTO_0 name and ImagePathExtension; for
                        // example folder "D:\ph", name "p7" and extension ".jpg" give
                        // "D:\ph\p7.jpg".
                        if (StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE") && (indivVal = StaticReportOptions.dtPaths.Rows[i]["USED_IMAGE"].ToString()).isnotempty()) {
                            _strAssociatedImagePaths_Used[intIndexCounter] = indivVal ;
                        } else _strAssociatedImagePaths_Used[intIndexCounter] = _strPhotoPath[0] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_0"].ToString() + ImagePathExtension ;

                        // A second associated image exists only where dtPaths has a non-empty
                        // USED_IMAGE2 cell.
                        if (StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE2") && (indivVal = StaticReportOptions.dtPaths.Rows[i]["USED_IMAGE2"].ToString()).isnotempty()) {
                            _strAssociatedImagePaths_Used2[intIndexCounter] = indivVal ;
                        }

                        // Advanced only for used rows, so it never passes numUsedImages.
                        intIndexCounter++ ;
                    } else if (!Convert.ToBoolean(staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["USE"])) {
                        string indivVal ;

                        // Unused rows follow the same USED_IMAGE lookup and PHOTO_0 fallback as
                        // used rows.
                        if (StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE") && (indivVal = StaticReportOptions.dtPaths.Rows[i]["USED_IMAGE"].ToString()).isnotempty()) {
                            _strAssociatedImagePaths_NotUsed[intIndexCounter2] = indivVal ;
                        } else _strAssociatedImagePaths_NotUsed[intIndexCounter2] = _strPhotoPath[0] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_0"].ToString() + ImagePathExtension ;

                        if (StaticReportOptions.dtPaths.Columns.Contains("USED_IMAGE2") && (indivVal = StaticReportOptions.dtPaths.Rows[i]["USED_IMAGE2"].ToString()).isnotempty()) {
                            _strAssociatedImagePaths_NotUsed2[intIndexCounter2] = indivVal ;
                        }

                        // Advanced only for unused rows, up to numUsedNotImages.
                        intIndexCounter2++ ;
                    }
                }
            }

            //-------------------------------------------------------------------------------------------------------
            //-------------------------------First Page of the AA Report-----------------------------------------------------------
            //-------------------------------------------------------------------------------------------------------
            if (StaticReportOptions.blnSummary) {
                // The first page must be added before the second so the summary pages come first
                // in the document and take page numbers 1 and 2.
                var m_page = _rptClass_FirstPage(strPath , document , _defaultBrush) ;

                // Reads _dblErrorData up to index 21 and StaticReportOptions.listStatsToShow to
                // place each statistic.
                _rptClass_SecondPage(strPath , document , _defaultBrush , m_page) ;
            }

            //---------------------------Analyzed Points Details Page----------------------------------------------
            //-------------------------------------------------------------------------------------------------------
            if (StaticReportOptions.blnAnalyzedPoints) {
                // One or more table pages listing the analyzed points, 14 rows per page.
                _rptClass_UsedPointPages(document , _defaultBrush) ;
            }


            //-------------------------------------------------------------------------------------------------------
            //---------------------------Analyzed Snap Shots Details Page------------------------------------------
            //-------------------------------------------------------------------------------------------------------    
            if (StaticReportOptions.blnAnalyzedImages) {
                // Snapshot pages, either one point per page with associated images or two points
                // per page without them.
                _rptClass_UsedSnapShotPages(strPath , document , _defaultBrush) ;
            }


            //-------------------------------------------------------------------------------------------------------
            //---------------------------Unanalyzed Points Details Page----------------------------------------------
            //-------------------------------------------------------------------------------------------------------

            var nrows = _dataTableNotUsed.Rows.Count ;
            // Counted after out-of-bounds removal, so if every unanalyzed row was OB, both
            // unanalyzed sections are skipped.
            if (nrows != 0) {
                // A table of unanalyzed points, 14 rows per page.
                if (StaticReportOptions.blnUnanalyzedPoints) {
                    _rptClass_UnusedPointPages(document , _defaultBrush) ;
                }

                // Snapshot pages for unanalyzed points, built from the ntu{i}.bmp files.
                if (StaticReportOptions.blnUnanalyzedImages) {
                    _rptClass_NotUsedSnapshotPages(strPath , document , _defaultBrush) ;
                }
            }

            // saveReport shows its own message boxes, so createReport only passes on the flag.
            bSaved = saveReport(document , filename) ;


            return bSaved ;
        }


        /// <summary>
        /// Draws the small logo at the top right, then the detailed or custom logo at the top left,
        /// a separator at y 70 and an optional title at y 75. A brush is required only when a title
        /// is given.
        /// </summary>
        private void DrawHeader(PdfPage pg , XGraphics xg , XBrush _defaultBrush = null , string stitle = null) {
            // The small logo is 170 wide, so its left edge at Width - 170 puts its right edge on
            // the page edge. The y of -10 lets it start above the drawing origin.
            xg.DrawImage(_ximage_VELTEVIKLogo , pg.Width - 170 , -10 , 170 , 65) ;
            // independent of existance, always ensure that default logo is drawn, as it is preferred logo.
            if (!StaticReportOptions.blnIncludeCustomLogo) xg.DrawImage(_ximage_VELTEVIKDetailedLogo , 0 , -10 , 290 , 65) ;
            else {
                // ScaleImage reports false when the custom logo cannot be drawn, and the built-in
                // detailed logo is drawn in the same box instead.
                if (!xg.ScaleImage(StaticReportOptions.customLogoPath , 0 , -10 , 290 , 65)) xg.DrawImage(_ximage_VELTEVIKDetailedLogo , 0 , -10 , 290 , 65) ;
            }

            // The separator spans the full page width at y 70, just below the 65-high logo box
            // that starts at -10.
            xg.DrawLine(StaticReportOptions.defaultPen_seperators , new Point(0 , 70) , new Point((int)pg.Width , 70)) ;
            // The throw expression is evaluated only when a title is present, so callers that pass
            // no title may also leave the brush null.
            if (stringext.isnotempty(stitle)) xg.DrawString(stitle , m_dftFont_CG14 , _defaultBrush ?? throw new ArgumentNullException("_defaultBrush") , new XRect(0 , 75 , pg.Width - 10 , pg.Height - 10) , XStringFormats.TopLeft) ;
        }

        /// <summary>
        /// Prints the project line at y equal to the page height, then the page number at the right
        /// and the program title with time 10 points lower. It then disposes the graphics, so the
        /// caller must not draw on xg afterwards.
        /// </summary>
        private void DrawFooter(PdfPage pg , XGraphics xg , XBrush _defaultBrush) {
            // The 10-point inset from the page width keeps the text rectangle inside the page
            // edge.
            xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , pg.Height.Value , pg.Width - 10 , pg.Height - 10) , XStringFormats.TopLeft) ;
            // Incremented before printing, so this page shows the new value.
            _intPageNumber++ ;
            // Anchored 10 points from the right edge with top-left alignment, so a long number
            // extends to the right.
            xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(pg.Width.Value - 10 , pg.Height.Value + 10 , pg.Width - 10 , pg.Height) , XStringFormats.TopLeft) ;
            xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , pg.Height.Value + 10 , pg.Width - 10 , pg.Height - 10) , XStringFormats.TopLeft) ;

            // Only the table page builders close their graphics through this call.
            xg.Dispose() ;
        }

        #region Report Definitely Used

        #region notused image page(s)
        /// <summary>
        /// Two layouts. With associated images, each unanalyzed row gets its own page: its ntu
        /// bitmap on top and up to two associated images side by side below. Without them, rows are
        /// paired two per page, each with its own bitmap and exclusion line. The footer is drawn
        /// inline rather than through DrawFooter, so the graphics object is not disposed here.
        /// </summary>
        private void _rptClass_NotUsedSnapshotPages(string strPath , PdfDocument document , SolidBrush _defaultBrush) {
            #region page body

            // This branch reads _strAssociatedImagePaths_NotUsed and its partner array, which
            // createReport fills only under the same option.
            if (StaticReportOptions.blnAssociatedImages) {
                // snap shot pages

                for (var i = 0 ; i < _dataTableNotUsed.Rows.Count ; i++) {
                    var j = i + 1 ;
                    // One page per unanalyzed row in this layout.
                    var page = document.AddPage() ;

                    // Letter size with a 30-point trim margin, the page set-up every builder in
                    // this class uses.
                    page.Size = PageSize.Letter ;
                    // Set after the size so both take effect on the new page.
                    page.TrimMargins.All = XUnit.FromPoint(30) ;

                    // Get an XGraphics object for drawing
                    var xg = XGraphics.FromPdfPage(page) ;

                    // draw header
                    DrawHeader(page , xg) ;

                    // Rows in this table are expected to have USE false. A row with USE true gets
                    // no top block on its page.
                    if (!Convert.ToBoolean(_dataTableNotUsed.Rows[i]["USE"])) {
                        var strFootnote = "";
                        // The ID cell is concatenated as it is, so a DBNull ID prints as an empty
                        // string.
                        strFootnote = "Point " + _dataTableNotUsed.Rows[i]["ID"] + ":";
                        xg.DrawString(strFootnote , _dftFont_Times14 , XBrushes.Black , new XRect(0 , 75 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                        // The bitmap name comes from the row index in the table as it stands now,
                        // after any OB removal; for example row 3 reads ntu3.bmp from strPath. It
                        // is scaled into a 563 by 314 box at (20, 105).
                        xg.ScaleImage(Path.Combine(strPath , stringext.format("ntu{0}.bmp" , i)) , 20 , 105 , 563 , 314) ;
                        // Non-numeric text falls back to 0 before rounding with precision 3.
                        var dblX1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[i]["x1"].ToString() , 0) , 3) ;
                        var dblY1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[i]["y1"].ToString() , 0) , 3) ;


                        // Maps the two-letter exclusion code to the label shown on the page. A
                        // code that matches none of the branches leaves the label empty.
                        var strReason = "" ;
                        if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OB") {
                            strReason = "Out of Bounds" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AL") {
                            strReason = "Ambigious Location" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OL") {
                            strReason = "Obscure Location" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AG") {
                            strReason = "Above Ground Location" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "DL") {
                            strReason = "Damaged Location" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OT") {
                            strReason = "Other" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "CI") {
                            strReason = "Possibly Corrupt Image" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "BL") {
                            strReason = "Blunder" ;
                        } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OU") {
                            strReason = "Outlier" ;
                        }

                        // The seven-space gaps separate the three fields on one line.
                        var message = "X1: " + dblX1 + "       Y1: " + dblY1 + "       Reason For Exclusion: " + strReason;
                        // Placed at y 89, between the "Point N:" title at 75 and the bitmap that
                        // starts at 105.
                        xg.DrawString(message , _dftFont_Times10 , XBrushes.Black , new XRect(100 , 89 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    }


                    if (i < _dataTableNotUsed.Rows.Count) {
                        // The bottom half repeats the point title and shows the associated images
                        // instead of a second point.
                        if (!Convert.ToBoolean(_dataTableNotUsed.Rows[i]["USE"])) {
                            // photo number
                            var strOffset = "Point " + _dataTableNotUsed.Rows[i]["ID"] + ":";
                            // The title sits 45 points below mid-page. On a 792-point letter page
                            // that is 396 + 45 = 441.
                            xg.DrawString(strOffset , _dftFont_Times14 , XBrushes.Black , new XRect(0 , page.Height.Value / 2 + 45 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                            // The two associated images sit side by side, each 280 wide, at x 20
                            // and x 300, starting 75 below mid-page. The cast truncates, so 396 +
                            // 75 gives 471.
                            if (_strAssociatedImagePaths_NotUsed[i].isnotempty()) xg.ScaleImage(_strAssociatedImagePaths_NotUsed[i] , 20 , (int)(page.Height / 2) + 75 , 280 , 314) ;
                            // The second image comes from USED_IMAGE2 when dtPaths supplied one.
                            if (_strAssociatedImagePaths_NotUsed2[i].isnotempty()) xg.ScaleImage(_strAssociatedImagePaths_NotUsed2[i] , 300 , (int)(page.Height / 2) + 75 , 280 , 314) ;
                        }
                    }

                    // Draw page Number and project information
                    xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    // Incremented once per page here, sharing the counter with every other
                    // builder.
                    _intPageNumber++ ;
                    xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page.Width.Value - 10 , page.Height.Value + 10 , page.Width - 10 , page.Height) , XStringFormats.TopLeft) ;
                    xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value + 10 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                }
            }
            //-------------------------------------------------------
            //-------------Sketch And Photo Combined Pages----------------------
            else if (!StaticReportOptions.blnAssociatedImages) {
                // Steps by two so row i fills the top half and row j = i + 1 the bottom half. Five
                // rows give three pages: (0,1), (2,3) and (4).
                for (var i = 0 ; i < _dataTableNotUsed.Rows.Count ; i = i + 2) {
                    var j = i + 1 ;
                    // The page is added before checking whether j exists, so an odd last row still
                    // gets its own page.
                    var page = document.AddPage() ;

                    page.Size = PageSize.Letter ;
                    page.TrimMargins.All = XUnit.FromPoint(30) ;

                    // Get an XGraphics object for drawing
                    var xg = XGraphics.FromPdfPage(page) ;

                    // draw header
                    DrawHeader(page , xg) ;

                    // The top half uses the same title, bitmap and exclusion line layout as the
                    // one-per-page branch.
                    if (!Convert.ToBoolean(_dataTableNotUsed.Rows[i]["USE"])) {
                        var strFootnote = "";
                        strFootnote = "Point " + _dataTableNotUsed.Rows[i]["ID"] + ":";
                        xg.DrawString(strFootnote , _dftFont_Times14 , XBrushes.Black , new XRect(0 , 75 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;


                        // The ntu bitmap for row i is scaled into the full-width top box.
                        xg.ScaleImage(Path.Combine(strPath , stringext.format("ntu{0}.bmp" , i)) , 20 , 105 , 563 , 314) ;
                        {
                            // The braces only scope these locals so the bottom half can reuse the
                            // same names.
                            var X1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[i]["x1"].ToString() , 0) , 3) ;
                            var Y1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[i]["y1"].ToString() , 0) , 3) ;

                            // Same code-to-label mapping as above. An unmatched code prints an
                            // empty reason.
                            var strReason = "" ;
                            if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OB") {
                                strReason = "Out of Bounds" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AL") {
                                strReason = "Ambigious Location" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OL") {
                                strReason = "Obscure Location" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AG") {
                                strReason = "Above Ground Location" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "DL") {
                                strReason = "Damaged Location" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OT") {
                                strReason = "Other" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "BL") {
                                strReason = "Blunder" ;
                            } else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OU") {
                                strReason = "Outlier" ;
                            }

                            // The layout and spacing of this exclusion line match the other
                            // branch.
                            var message = "X1: " + X1 + "       Y1: " + Y1 + "       Reason For Exclusion: " + strReason;
                            xg.DrawString(message , _dftFont_Times10 , XBrushes.Black , new XRect(100 , 89 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                        }
                    }


                    // Guards the second slot when the row count is odd.
                    if (j < _dataTableNotUsed.Rows.Count) {
                        // The second row is shown only if its USE flag is false.
                        if (!Convert.ToBoolean(_dataTableNotUsed.Rows[j]["USE"])) {
                            // draw info

                            var strFootnote = "Point " + _dataTableNotUsed.Rows[j]["ID"] + ":";
                            // The bottom title sits 45 below mid-page, like the associated-image
                            // layout.
                            xg.DrawString(strFootnote , _dftFont_Times14 , XBrushes.Black , new XRect(0 , page.Height.Value / 2 + 45 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                            // Built with plain concatenation; for j = 4 this gives ntu4.bmp in
                            // strPath.
                            var strImagePath = Path.Combine(strPath , "ntu" + j + ".bmp") ;
                            // A missing bitmap is skipped silently, so the point text still
                            // appears with an empty image area.
                            if (File.Exists(strImagePath)) {
                                // Loaded through GdiAdapter rather than ScaleImage, so it is drawn
                                // at its own size.
                                var img = GdiAdapter.FromFile(strImagePath) ;
                                // DrawImage without a width and height uses the image's natural
                                // size, so a large bitmap can overrun the page bottom.
                                xg.DrawImage(img , 20 , page.Height.Value / 2 + 75) ;
                                // Disposed straight after drawing to release the file handle on
                                // the bitmap.
                                img.Dispose() ;
                            }
                            {
                                var X1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[j]["x1"].ToString() , 0) , 3) ;
                                var Y1 = stringext.round(stringext.todouble(_dataTableNotUsed.Rows[j]["y1"].ToString() , 0) , 3) ;

                                var strReason = "" ;
                                if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "OB") {
                                    strReason = "Out of Bounds" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "AL") {
                                    strReason = "Ambigious Location" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "OL") {
                                    strReason = "Obscure Location" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "AG") {
                                    strReason = "Above Ground Location" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "DL") {
                                    strReason = "Damaged Location" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "OT") {
                                    strReason = "Other" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "BL") {
                                    strReason = "Blunder" ;
                                } else if (_dataTableNotUsed.Rows[j]["Reason"].ToString() == "OU") {
                                    strReason = "Outlier" ;
                                }

                                var message = "X1: " + X1 + "       Y1: " + Y1 + "       Reason For Exclusion: " + strReason;
                                // The exclusion line for the bottom row sits 58 below mid-page,
                                // between its title at +45 and its image at +75.
                                xg.DrawString(message , _dftFont_Times10 , XBrushes.Black , new XRect(100 , page.Height.Value / 2 + 58 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                            }
                        }

                        // Draw page Number and project information
                        xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                        // The footer and the counter increment sit inside the j guard.
                        _intPageNumber++ ;
                        xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page.Width.Value - 10 , page.Height.Value + 10 , page.Width - 10 , page.Height) , XStringFormats.TopLeft) ;
                        xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value + 10 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    }
                }
            }

            #endregion
        }
        #endregion 
       
        #region all notused point(s) page
        /// <summary>
        /// Draws unanalyzed rows as a hand-lined grid with ten rows per page, delegating each row
        /// to drawTable. All pages and graphics are created first, then headers, rows and footers
        /// are drawn per page. It needs at least one row, because with none _pageCount is 0 and
        /// page[0] throws IndexOutOfRangeException.
        /// </summary>
        private void _rptClass_NotUsedPointsPages(PdfDocument document , SolidBrush _defaultBrush) {
            // The drawRow_* helpers receive the whole page and graphics arrays and draw rows onto
            // them.
            var table = new drawTable() ;

            #region page structure / declaration

            // Dividing by 10.0 keeps the fraction so Ceiling can round up; for example 23 rows
            // give 2.3 and so 3 pages.
            var pageCount = _dataTableNotUsed.Rows.Count / 10.0 ;
            // Ceiling on the fraction adds a page for any leftover rows.
            var _pageCount = (int)Math.Ceiling(pageCount) ;
            // The arrays are parallel: page[k] is drawn through xg[k].
            var page = new PdfPage[_pageCount] ;
            var xg = new XGraphics[_pageCount] ;
            // Pages are added in order, so this grid's pages stay together in the document.
            for (var i = 0 ; i < _pageCount ; i++) {
                page[i] = document.AddPage() ;
                page[i].TrimMargins.All = XUnit.FromPoint(30) ;
                page[i].Size = PageSize.Letter ;
                page[i].TrimMargins.All = XUnit.FromPoint(30) ;
                xg[i] = XGraphics.FromPdfPage(page[i]) ;
            }

            // The header is drawn without a brush or title; the section title is drawn separately
            // just below.
            DrawHeader(page[0] , xg[0]) ;

            // The title at y 75 sits right under the header separator at 70.
            xg[0].DrawString("Coordinates and Offsets of Unanalyzed Locations" , m_dftFont_CG14 , _defaultBrush , new XRect(0 , 75 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
            // The grid frame starts at x 20, and its top line runs at y 128 to the page's right
            // edge.
            xg[0].DrawLine(_dftPen_Skinny , new PointF(20 , 128) , new PointF((float)page[0].Width.Value , 128)) ;
            xg[0].DrawLine(_dftPen_Skinny , new PointF(20 , 128) , new PointF(20 , 173)) ;
            xg[0].DrawLine(_dftPen_Skinny , new PointF((float)page[0].Width.Value , 128) , new PointF((float)page[0].Width.Value , 153)) ;
            xg[0].DrawString("ID" , _dftFont_Times12 , XBrushes.Black , new XRect(60 , 133 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
            // The vertical at x 45 closes the ID cell on the left.
            xg[0].DrawLine(_dftPen_Skinny , new PointF(45 , 128) , new PointF(45 , 163)) ;

            xg[0].DrawLine(_dftPen_Skinny , new PointF(300 , 128) , new PointF(300 , 148)) ;
            xg[0].DrawLine(_dftPen_Skinny , new PointF(125 , 148) , new PointF(125 , 173)) ;
            xg[0].DrawLine(_dftPen_Skinny , new PointF(20 , 148) , new PointF((float)page[0].Width.Value , 148)) ;

            // Second heading band at y 153, below the horizontal at 148.
            xg[0].DrawString("Survey X" , _dftFont_Times12 , XBrushes.Black , new XRect(145 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;

            xg[0].DrawLine(_dftPen_Skinny , new PointF(210 , 148) , new PointF(210 , 173)) ;
            xg[0].DrawString("Survey Y" , _dftFont_Times12 , XBrushes.Black , new XRect(230 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
            xg[0].DrawLine(_dftPen_Skinny , new PointF(300 , 148) , new PointF(300 , 173)) ;
            xg[0].DrawString("Reason For Exclusion" , _dftFont_Times12 , XBrushes.Black , new XRect(400 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;

            // Commits any pending row states before the rows are read.
            _dataTableNotUsed.AcceptChanges() ;

            #endregion

            #region page number, 1

            #region row numbers, 0 to 10
            // i + 1 < 11 limits the first page to indexes 0 to 9, which is ten rows, whatever the
            // table size.
            for (var i = 0 ; i < _dataTableNotUsed.Rows.Count ; i++) {
                // drawRow_First_Page_unused receives the whole arrays and the row index.
                if (i+1 < 11) table.drawRow_First_Page_unused(i , xg , page , _dataTableNotUsed) ;
            }
            #endregion

            // Inline footer for the first page. Its graphics object is not disposed here.
            xg[0].DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page[0].Height.Value , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
            _intPageNumber++ ;
            xg[0].DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page[0].Width.Value - 10 , page[0].Height.Value + 10 , page[0].Width - 10 , page[0].Height) , XStringFormats.TopLeft) ;
            xg[0].DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page[0].Height.Value + 10 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;

            #endregion

            #region page number, 2+
            // The later pages are drawn only when the table needs more than one page.
            if (_pageCount > 1) {
                // j runs from the second page to the last. Each page gets the same header grid as
                // the first.
                for (var j = 1 ; j < _pageCount ; j++) {
                    DrawHeader(page[j] , xg[j]) ;

                    // page[0] sizes are used for every page, which only works because every page
                    // is the same letter size.
                    xg[j].DrawString("Coordinates and Offsets of Unanalyzed Locations" , m_dftFont_CG14 , _defaultBrush , new XRect(0 , 75 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(20 , 128) , new PointF((float)page[0].Width.Value , 128)) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(20 , 128) , new PointF(20 , 173)) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF((float)page[0].Width.Value , 128) , new PointF((float)page[0].Width.Value , 153)) ;
                    xg[j].DrawString("ID" , _dftFont_Times12 , XBrushes.Black , new XRect(60 , 133 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(45 , 128) , new PointF(45 , 163)) ;

                    xg[j].DrawLine(_dftPen_Skinny , new PointF(300 , 128) , new PointF(300 , 148)) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(125 , 148) , new PointF(125 , 173)) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(20 , 148) , new PointF((float)page[0].Width.Value , 148)) ;

                    xg[j].DrawString("Survey X" , _dftFont_Times12 , XBrushes.Black , new XRect(145 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;

                    xg[j].DrawLine(_dftPen_Skinny , new PointF(210 , 148) , new PointF(210 , 173)) ;
                    xg[j].DrawString("Survey Y" , _dftFont_Times12 , XBrushes.Black , new XRect(230 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;
                    xg[j].DrawLine(_dftPen_Skinny , new PointF(300 , 148) , new PointF(300 , 173)) ;
                    xg[j].DrawString("Reason For Exclusion" , _dftFont_Times12 , XBrushes.Black , new XRect(400 , 153 , page[0].Width - 10 , page[0].Height - 10) , XStringFormats.TopLeft) ;

                    // The table index of the first row on the last page, counted from 1; for
                    // example 23 rows give 3 pages and 10 × 2 + 1 = 21.
                    var num = 10 * (_pageCount - 1) + 1;

                    #region row numbers, < n
                    // Every page before the last is full, with ten rows.
                    if (j < _pageCount-1) {
                        // i + 1 < 11 again keeps indexes 0 to 9. The helper receives j to locate
                        // the rows for this page.
                        for (var i = 0 ; i < 11 ; i++) {
                            // drawRow_RestOf_Pages_unused draws row i on page j.
                            if (i+1 < 11) table.drawRow_RestOf_Pages_unused(i , xg , page , _dataTableNotUsed , j) ;
                        }
                    }

                    #endregion

                    #region row numbers, =n

                    else if (j == _pageCount-1) {
                        // The last page holds what remains after the full pages; for example 23 −
                        // 2 × 10 = 3.
                        var numLeft = _dataTableNotUsed.Rows.Count - (j)* 10;
                        // One call per remaining row.
                        for (var i = 0 ; i < numLeft ; i++) {
                            // num advances after each call until it reaches the row count. With 23
                            // rows the calls receive 21, 22 and 23, and num then stops at 23.
                            if (num == _dataTableNotUsed.Rows.Count) table.drawRow_Last_Page_unused(i , xg , page , _dataTableNotUsed , j , num) ;
                            else {
                                // Increment after drawing, so the next call gets the following row
                                // number.
                                table.drawRow_Last_Page_unused(i , xg , page , _dataTableNotUsed , j , num) ; num = num + 1 ;
                            }
                        }
                    }
                    #endregion

                    // Inline footer for the later pages, drawn after that page's rows.
                    xg[j].DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page[j].Height.Value , page[j].Width - 10 , page[j].Height - 10) , XStringFormats.TopLeft) ;
                    _intPageNumber++ ;
                    xg[j].DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page[j].Width.Value - 10 , page[j].Height.Value + 10 , page[j].Width - 10 , page[j].Height) , XStringFormats.TopLeft) ;
                    xg[j].DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page[j].Height.Value + 10 , page[j].Width - 10 , page[j].Height - 10) , XStringFormats.TopLeft) ;
                }
            }
            #endregion
        }
        #endregion      
       
        #region used points
        /// <summary>
        /// Builds the one-line coordinate summary for a used point: X1 and Y1, Z1 only when that
        /// cell has text, then X2, Y2, ΔX and ΔY. Each value is parsed with a fallback of 0 and
        /// rounded with precision 3, for example 12.34567 becomes 12.346. The separator is placed
        /// between fields.
        /// </summary>
        private string PointDescription(DataRow r , string sseparator = "       ")
        {
            // StringBuilder avoids building a new string for each of the up to seven appended
            // fields.
            var desc = new StringBuilder();

            // Interpolation formats the rounded double in the current culture, so the decimal
            // separator follows the machine settings.
            desc.Append($"X1: {stringext.round(stringext.todouble(r["x1"], 0), 3)}");
            desc.Append(sseparator);
            desc.Append($"Y1: {stringext.round(stringext.todouble(r["y1"], 0), 3)}");
            desc.Append(sseparator);

            // Blank or DBNull Z1 cells leave out both the Z1 field and its separator.
            if (stringext.isnotempty(stringext.str(r["z1"])))
            {
                // Z1 is included only for points that carry a height.
                desc.Append($"Z1: {stringext.round(stringext.todouble(r["z1"], 0), 3)}");
                desc.Append(sseparator);
            }

            // X2 and Y2 are read by lower-case names. The table's column names may differ in case,
            // because lookup falls back to a case-insensitive match.
            desc.Append($"X2: {stringext.round(stringext.todouble(r["x2"], 0), 3)}");
            desc.Append(sseparator);
            desc.Append($"Y2: {stringext.round(stringext.todouble(r["y2"], 0), 3)}");
            desc.Append(sseparator);
            // Δ needs a Unicode font, which is why callers draw this text with _dftFont_Times10.
            desc.Append($"ΔX: {stringext.round(stringext.todouble(r["deltaX"], 0), 3)}");
            desc.Append(sseparator);
            desc.Append($"ΔY: {stringext.round(stringext.todouble(r["deltaY"], 0), 3)}");

            // No separator follows ΔY, so the line ends without trailing spaces.
            return desc.str();
        }

        /// <summary>
        /// Same two layouts as the unanalyzed snapshots, but for analyzed rows and u{i}.bmp
        /// bitmaps. The point title turns red when the planar offset exceeds
        /// UserInformation.ThresholdValue. With associated images, one point goes on each page with
        /// its associated images below; otherwise two points share a page.
        /// </summary>
        private void _rptClass_UsedSnapShotPages(string strPath , PdfDocument document , SolidBrush _defaultBrush) {
            #region page body

            #region snap shot pages
            // This branch reads _strAssociatedImagePaths_Used, which createReport fills only under
            // the same option.
            if (StaticReportOptions.blnAssociatedImages) {
                // snap shot pages
                for (var i = 0 ; i < _dataTableUsed.Rows.Count ; i++) {
                    var j = i + 1 ;
                    // The row is cached once and read many times below.
                    var drRow = _dataTableUsed.Rows[i] ;

                    var page = document.AddPage() ;

                    page.Size = PageSize.Letter ;
                    page.TrimMargins.All = XUnit.FromPoint(30) ;

                    // Get an XGraphics object for drawing
                    var xg = XGraphics.FromPdfPage(page) ;

                    // draw header
                    DrawHeader(page, xg);

                    //-----------------------------------------
                    //---------Draw First of Multiple Rows-------
                    if (Convert.ToBoolean(drRow["USE"])) {
                        // define error percentage color
                        XBrush xbrush ;
                        // The (double) casts unbox directly, so these four columns must hold
                        // doubles; an int or DBNull cell throws InvalidCastException.
                        var dblOffset = Math.Abs((double)drRow["X2"] - (double)drRow["X1"]) ;
                        var dblOffsetY = Math.Abs((double)drRow["Y2"] - (double)drRow["Y1"]) ;
                        // Planar distance between survey and photo positions; for example offsets
                        // of 3 and 4 give 5.
                        var dblError = Math.Sqrt(dblOffset * dblOffset + dblOffsetY * dblOffsetY) ;

                        // Strictly greater, so with a threshold of 5 a distance of exactly 5 stays
                        // black.
                        if (dblError > UserInformation.ThresholdValue)
                        {
                            // The colour applies only to the "Point N:" title. The coordinate text
                            // below is drawn in black.
                            xbrush = Brushes.Red.ToXBrush();
                        }
                        else
                        {
                            xbrush = Brushes.Black.ToXBrush();
                        }

                        // point number
                        var FN1 = "Point " + drRow["ID"] + ":";
                        // The title at y 75 is drawn in the threshold colour chosen above.
                        xg.DrawString(FN1, _dftFont_Times14, xbrush, new XRect(0, 75, page.Width - 10, page.Height - 10), XStringFormats.TopLeft);

                        // The bitmap name uses the row index, so row 0 reads u0.bmp from strPath.
                        var strImagePath = Path.Combine(strPath, stringext.format("u{0}.bmp", i));

                        // Scaled into the full-width 563 by 314 box at (20, 105), the same box
                        // used for the map on the first page.
                        xg.ScaleImage(strImagePath, 20, 105, 563, 314);

                        // Drawn at y 89, between the title and the image.
                        xg.DrawString(PointDescription(drRow, "       "), _dftFont_Times10, XBrushes.Black, new XRect(20, 89, page.Width - 10, page.Height - 10), XStringFormats.TopLeft);

                        // The description line goes at y 100, squeezed above the image that starts
                        // at 105.
                        var desc = stringext.str(drRow["DESC"]);
                        // If the point has a description then draw it on the page.
                        if (stringext.isnotempty(desc)) xg.DrawString("Description: " + desc , _dftFont_Times10 , XBrushes.Black , new XRect(20 , 100 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    }

                    //----------------------------------------------
                    //---------Draw Associated Images-----------
                    if (i < _dataTableUsed.Rows.Count) {
                        // This cast requires a real bool in USE, while the check above accepts
                        // anything Convert.ToBoolean can read.
                        if ((bool)drRow["USE"]) {
                            // draw info
                            var FN1 = "Point " + drRow["ID"] + ":";
                            // The bottom title is always black, whatever the threshold result.
                            xg.DrawString(FN1 , _dftFont_Times14 , XBrushes.Black , new XRect(0 , page.Height.Value / 2 + 45 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                            // Associated images sit side by side, each 280 wide, starting 75 below
                            // mid-page.
                            if (_strAssociatedImagePaths_Used[i].isnotempty()) xg.ScaleImage(_strAssociatedImagePaths_Used[i] , 20 , (int)(page.Height / 2) + 75 , 280 , 314) ;
                            // The second image comes only from USED_IMAGE2 entries in dtPaths.
                            if (_strAssociatedImagePaths_Used2[i].isnotempty()) xg.ScaleImage(_strAssociatedImagePaths_Used2[i] , 300 , (int)(page.Height / 2) + 75 , 280 , 314) ;
                        }
                    }

                    // Draw page Number and project information
                    xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    // Inline footer. The graphics object for this page is not disposed here.
                    _intPageNumber++ ;
                    xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page.Width.Value - 10 , page.Height.Value + 10 , page.Width - 10 , page.Height) , XStringFormats.TopLeft) ;
                    xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value + 10 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                }

            }
            //--------------------------If not to show any images, The Options Combined But Do Not Include Images-----------
            else if (!StaticReportOptions.blnAssociatedImages) {

                // snap shot pages
                for (var i = 0 ; i < _dataTableUsed.Rows.Count ; i = i + 2) {
                    // The partner row index. It may equal the row count when the count is odd.
                    var j = i + 1 ;
                    // drRow is replaced with the partner row further down, before the bottom half
                    // is drawn.
                    var drRow = _dataTableUsed.Rows[i] ;
                    var page = document.AddPage() ;

                    page.Size = PageSize.Letter ;
                    page.TrimMargins.All = XUnit.FromPoint(30) ;

                    // Get an XGraphics object for drawing
                    var xg = XGraphics.FromPdfPage(page) ;

                    // draw header
                    DrawHeader(page, xg);

                    if (Convert.ToBoolean(drRow["USE"])) {
                        // define error percentage color
                        XBrush xbrushText ;
                        // Same threshold test as in the associated layout, with the same (double)
                        // unboxing rule.
                        var dblOffset = Math.Abs((double)drRow["X2"] - (double)drRow["X1"]) ;
                        var dblOffsetY = Math.Abs((double)drRow["Y2"] - (double)drRow["Y1"]) ;
                        // For example a dx of 0.6 and a dy of 0.8 give 1.0, which is red only if
                        // the threshold is below 1.0.
                        var dblError = Math.Sqrt(dblOffset * dblOffset + dblOffsetY * dblOffsetY) ;

                        if (dblError > UserInformation.ThresholdValue)
                        {
                            xbrushText = Brushes.Red.ToXBrush();
                        }
                        else
                        {
                            xbrushText = Brushes.Black.ToXBrush();
                        }

                        // point number
                        var FN1 = "Point " + drRow["ID"] + ":";
                        // The title is coloured by the threshold result.
                        xg.DrawString(FN1, _dftFont_Times14, xbrushText, new XRect(0, 75, page.Width - 10, page.Height - 10), XStringFormats.TopLeft);

                        // image
                        var strImagePath = Path.Combine(strPath, stringext.format("u{0}.bmp", i));
                        // u{i}.bmp scaled into the top box.
                        xg.ScaleImage(strImagePath, 20, 105, 563, 314);

                        // The coordinate line at y 89 above the image.
                        xg.DrawString(PointDescription(drRow, "       "), _dftFont_Times10, XBrushes.Black, new XRect(20, 89, page.Width - 10, page.Height - 10), XStringFormats.TopLeft);

                        // footnote
                        var desc = stringext.str(drRow["DESC"]);
                        if (stringext.isnotempty(desc)) xg.DrawString("Description: " + desc , _dftFont_Times10 , XBrushes.Black , new XRect(20 , 100 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    }


                    // Guards the partner slot when the row count is odd.
                    if (j < _dataTableUsed.Rows.Count) {
                        // The partner row is drawn only when its own USE flag converts to true.
                        if (Convert.ToBoolean(_dataTableUsed.Rows[j]["USE"])) {
                            // define error percentage color
                            XBrush xbrush ;
                            // The colour for the bottom point is computed from its own offsets.
                            var dblOffset = Math.Abs((double)_dataTableUsed.Rows[j]["X2"] - (double)_dataTableUsed.Rows[j]["X1"]) ;
                            var dblOffsetY = Math.Abs((double)_dataTableUsed.Rows[j]["Y2"] - (double)_dataTableUsed.Rows[j]["Y1"]) ;
                            var dblError = Math.Sqrt(dblOffset * dblOffset + dblOffsetY * dblOffsetY) ;
                            if (dblError > UserInformation.ThresholdValue) {
                                xbrush = Brushes.Red.ToXBrush() ;
                            } else {
                                xbrush = Brushes.Black.ToXBrush() ;
                            }

                            // From here on drRow refers to the bottom point, so PointDescription
                            // and DESC read that row.
                            drRow = _dataTableUsed.Rows[j];

                            // draw info
                            var FN1 = "Point " + drRow["ID"] + ":";
                            // The bottom title 45 below mid-page, in the partner's threshold
                            // colour.
                            xg.DrawString(FN1 , _dftFont_Times14 , xbrush , new XRect(0 , page.Height.Value / 2 + 45 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                            // image
                            var strImagePath = Path.Combine(strPath , stringext.format("u{0}.bmp" , j));
                            // The bottom bitmap uses the full 563 width here, unlike the 280-wide
                            // associated images.
                            xg.ScaleImage(strImagePath , 20 , (int)(page.Height / 2) + 75 , 563 , 314) ;

                            xg.DrawString(PointDescription(drRow , "       ") , _dftFont_Times10 , XBrushes.Black , new XRect(20 , page.Height.Value / 2 + 58 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

                            var desc = stringext.str(drRow["DESC"]);
                            if (stringext.isnotempty(desc)) xg.DrawString("Description: " + desc , _dftFont_Times10 , XBrushes.Black , new XRect(20 , 100 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                        }
                    }

                    // Draw page Number and project information
                    xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                    _intPageNumber++ ;
                    xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page.Width.Value - 10 , page.Height.Value + 10 , page.Width - 10 , page.Height) , XStringFormats.TopLeft) ;
                    xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value + 10 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
                }
            }

            #endregion

            #endregion
        }


        /// <summary>
        /// Draws the heading grid for a hand-lined analyzed-points table. The verticals at x 20,
        /// 45, 125, 300, 390, 480, 550 and the page width bound the columns, with two heading bands
        /// split at y 148. _dftPen_Skinny must already be set by createReport.
        /// </summary>
        private void _rptClass_UsedPointPages_TableHeader(XGraphics g, PdfPage p)
        {
            // DrawHLine and DrawVLine take a fixed coordinate and a start and end, so this line
            // runs from x 20 to the page width at y 128.
            g.DrawHLine(_dftPen_Skinny, 20d, 128d, p.Width);
            // The outer left edge spans both heading bands, 128 to 173.
            g.DrawVLine(_dftPen_Skinny, 20d, 128d, 173d);
            // The outer right edge at the page width over the same height.
            g.DrawVLine(_dftPen_Skinny, p.Width, 128d, 173d);

            // The ID divider stops at 163, short of the lower band's bottom.
            g.DrawVLine(_dftPen_Skinny, 45d, 128d, 163d);
            g.DrawString("ID", _dftFont_Times12, XBrushes.Black, new XRect(60d, 133d, p.Width - 10d, p.Height - 10d), XStringFormats.TopLeft);

            // Splits the upper band at x 300.
            g.DrawVLine(_dftPen_Skinny, 300d, 128d, 148d);
            // The line between the two heading bands.
            g.DrawHLine(_dftPen_Skinny, 20d, 148d, p.Width);

            g.DrawVLine(_dftPen_Skinny, 125d, 148d, 173d);
            g.DrawString("Survey X/Y/Z", _dftFont_Times12, XBrushes.Black, new XRect(145d, 153d, p.Width - 10, p.Height - 10), XStringFormats.TopLeft);

            g.DrawVLine(_dftPen_Skinny, 300d, 148d, 173d);
            // Lower-band headings sit at y 153, about 20 points right of their column's left line.
            g.DrawString("Photo X", _dftFont_Times12, XBrushes.Black, new XRect(320d, 153d, p.Width - 10d, p.Height - 10d), XStringFormats.TopLeft);

            g.DrawVLine(_dftPen_Skinny, 390d, 148d, 173d);
            g.DrawString("Photo Y", _dftFont_Times12, XBrushes.Black, new XRect(410d, 153d, p.Width - 10d, p.Height - 10d), XStringFormats.TopLeft);

            g.DrawVLine(_dftPen_Skinny, 480d, 148d, 173d);
            // Δ needs the Unicode font; a plain Times font would not encode it.
            g.DrawString("ΔX", _dftFont_TimeUnicode12, XBrushes.Black, new XRect(510d, 153d, p.Width - 10d, p.Height - 10d), XStringFormats.TopLeft);

            g.DrawVLine(_dftPen_Skinny, 550d, 148d, 173d);
            g.DrawString("ΔY", _dftFont_TimeUnicode12, XBrushes.Black, new XRect(580d, 153d, p.Width - 10d, p.Height - 10d), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Reports whether a row's planar offset exceeds _dblThresh. If any of X1, Y1, X2 or Y2 is
        /// DBNull, the answer is false. The row must have all four columns, and non-null cells must
        /// hold doubles for the casts.
        /// </summary>
        private bool CheckHighlightThreshold(DataRow r) {
            // All four must be present; one missing coordinate means no highlight.
            if (r["X2"] != DBNull.Value && r["X1"] != DBNull.Value && r["Y2"] != DBNull.Value && r["Y1"] != DBNull.Value) {
                var dx2 = Math.Abs((double)r["X2"] - (double)r["X1"]) ;
                var dy2 = Math.Abs((double)r["Y2"] - (double)r["Y1"]) ;

                // Example: X1 0, Y1 0, X2 3, Y2 4 give 5. With _dblThresh 5 the result is false,
                // and with 4.9 it is true.
                var dblError = Math.Sqrt((dx2 * dx2) + (dy2 * dy2)) ;
                // Strictly greater, so an offset equal to the threshold is not highlighted.
                if (dblError > _dblThresh)
                    return true;
            } else return false;
            // Reached when the coordinates are present but within the threshold.
            return false;
        }

        #region page body
        /// <summary>
        /// Lists unanalyzed points as pairs of XTables, 14 points per page. Each point is a
        /// 4-column upper row (number, checkbox, ID, description) over a 6-column lower row (survey
        /// X, Y, Z and reason). The outer loop adds pages and the inner loop advances the shared
        /// index, so each page resumes where the last stopped. With no rows, no page is added.
        /// </summary>
        private void _rptClass_UnusedPointPages(PdfDocument doc , SolidBrush _defaultBrush) {
            // These fonts and this brush are created once per call and shared by every table on
            // every page.
            var fontItalic10 = new XFont("Trebuchet MS" , 10 , XFontStyle.Regular) ;
            // Bold Unicode font for the column headings.
            var fontBoldUni10 = new XFont("Trebuchet MS" , 10 , XFontStyle.Bold , _dftFont_UnicodeOptions) ;
            // Same RGB as _defaultColor, passed to XTable as the item background.
            var itemBackground = new XSolidBrush(XColor.FromArgb(30 , 90 , 51)) ;
            // Commits pending row changes before the rows are read.
            _dataTableNotUsed.AcceptChanges() ;

            // There is no increment here; the inner loop advances i. For example 30 rows give
            // pages with 14, 14 and 2 points.
            for (var i = 0 ; i < _dataTableNotUsed.Rows.Count ;) {
                // A new page only while rows remain, so there is never an empty trailing page.
                var page = doc.AddPage() ;

                page.Size = PageSize.Letter;
                page.TrimMargins.All = XUnit.FromPoint(30) ;

                var xg = XGraphics.FromPdfPage(page) ;

                // The title is drawn by DrawHeader, so the brush must be non-null.
                DrawHeader(page , xg , _defaultBrush.ToXBrush() , "Coordinates and Offsets of Unanalyzed Locations") ;
                // The heading table starts at y 128 below the title and spans the page width. The
                // -1 is passed on as XTable's height argument.
                var tTop = new XTable(0 , 128 , page.Width, -1 , 4, fontItalic10, itemBackground, XPens.Gray, XStringFormats.TopLeft);
                // The number and checkbox columns are fixed at 25 wide in every table, so they
                // line up between rows.
                tTop.SetColumnWidth(0 , 25) ;
                tTop.SetColumnWidth(1 , 25) ;
                // The heading row overrides the brush and font to black bold Unicode.
                tTop.AddRow(new XRow("#" , "" , "ID" , "Description") {Brush = XBrushes.Black, Font = fontBoldUni10});

                // Built from the table above it with 6 columns for the lower heading row.
                var tBottom = new XTable(tTop, 6) ;
                tBottom.SetColumnWidth(0 , 25) ;
                tBottom.SetColumnWidth(1 , 25) ;
                // The Reason column takes the width of the upper Description column so the two
                // line up.
                tBottom.SetColumnWidth(5, tTop.GetColumnWidth(3));
                tBottom.AddRow(new XRow("" , "" , "Survey X" , "Survey Y" , "Survey Z", "Reason For Exclusion") {Brush = XBrushes.Black, Font = fontBoldUni10});

                // The ID column is widened to cover Survey X and Survey Y below it. The column
                // widths must be set before drawing.
                tTop.SetColumnWidth(2, tBottom.GetColumnWidth(2) + tBottom.GetColumnWidth(3));

                // Upper table first, then lower, so the lower one draws below it.
                tTop.DrawTable(xg);
                tBottom.DrawTable(xg);

                // The underscore counts rows on this page up to 14, while i keeps the position in
                // the whole table.
                for (var _ = 0; i < _dataTableNotUsed.Rows.Count && _ < 14; _++, i++) {
                    var r = _dataTableNotUsed.Rows[i] ;

                    // Uses _dblThresh, not UserInformation.ThresholdValue, to decide red rows.
                    var highlighted = CheckHighlightThreshold(r);

                    var reason = "";

                    // Maps the exclusion code to its label. Unlisted codes leave the reason blank.
                    switch (stringext.str(r["Reason"])) {
                        case "OB":
                            reason = "Out of Bounds";
                            break;
                        case "AL":
                            reason = "Ambigious Location";
                            break;
                        case "OL":
                            reason = "Obscure Location";
                            break;
                        case "AG":
                            reason = "Above Ground Location";
                            break;
                        case "DL":
                            reason = "Damaged Location";
                            break;
                        case "OT":
                            reason = "Other";
                            break;
                        case "CI":
                            reason = "Possibly Corrupt Image";
                            break;
                        case "BL":
                            reason = "Blunder";
                            break;
                        case "OU":
                            reason = "Outlier";
                            break;
                    }

                    // Each point's upper table is built from the previous lower table, so rows
                    // stack down the page.
                    tTop = new XTable(tBottom, 4);
                    tTop.SetColumnWidth(0, 25d);
                    tTop.SetColumnWidth(1, 25d);

                    // The number is i + 1, so numbering continues across pages, starting at 1. The
                    // checkbox image follows USE, and an empty description prints "n/a".
                    var row = new XRow(i + 1, new XCell((stringext.tobool(r["USE"]) ? LorviTec.Properties.Resources._checked : LorviTec.Properties.Resources._unchecked).ToXImage()), r["ID"], stringext.ifempty(stringext.str(r["DESC"]), "n/a"));

                    // Red applies to the whole upper row when the offset passes the threshold.
                    if (highlighted) row.Brush = XBrushes.Red;

                    tTop.AddRow(row);

                    tBottom = new XTable(tTop, 6);
                    tBottom.SetColumnWidth(0 , 25) ;
                    tBottom.SetColumnWidth(1 , 25) ;
                    tBottom.SetColumnWidth(5, tTop.GetColumnWidth(3));

                    // F3 always shows three decimals, for example 2 becomes "2.000", with the
                    // current culture's decimal separator. A blank Z1 stays empty rather than
                    // becoming 0.000.
                    row = new XRow("" , "" , stringext.round(stringext.todouble(r["X1"], 0), 3).ToString("F3"), stringext.round(stringext.todouble(r["Y1"], 0), 3).ToString("F3"), 
                        stringext.isempty(stringext.str(r["Z1"])) ? "" : stringext.round(stringext.todouble(r["Z1"], 0), 3).ToString("F3"),
                        reason);
                    // The lower row takes the same highlight as the upper.
                    if (highlighted) row.Brush = XBrushes.Red;
                    tBottom.AddRow(row);

                    // The ID column is re-widened per point to match the survey columns below it.
                    tTop.SetColumnWidth(2, tBottom.GetColumnWidth(2) + tBottom.GetColumnWidth(3));

                    // Each point's two tables are drawn at once, before the next point is built
                    // from them.
                    tTop.DrawTable(xg);
                    tBottom.DrawTable(xg);
                }

                // DrawFooter disposes xg, so this is the last drawing call on the page.
                DrawFooter(page , xg , _defaultBrush.ToXBrush()) ;
            }
        }
        #endregion

        #region _rptClass_UsedPointPages
        /// <summary>
        /// Same stacked-XTable layout as the unanalyzed table, 14 points per page, but the lower
        /// row has 9 columns: survey X, Y, Z, photo X and Y, ΔX and ΔY. The header title names
        /// analyzed locations.
        /// </summary>
        private void _rptClass_UsedPointPages(PdfDocument doc , SolidBrush _defaultBrush) {
            var fontItalic10 = new XFont("Trebuchet MS" , 10 , XFontStyle.Regular) ;
            var fontBoldUni10 = new XFont("Trebuchet MS" , 10 , XFontStyle.Bold , _dftFont_UnicodeOptions) ;
            var itemBackground = new XSolidBrush(XColor.FromArgb(30 , 90 , 51)) ;
            // Commits pending row states before the rows are read.
            _dataTableUsed.AcceptChanges() ;

            // No increment here; the inner loop advances i across pages.
            for (var i = 0 ; i < _dataTableUsed.Rows.Count;) {
                var page = doc.AddPage() ;

                page.Size = PageSize.Letter;
                page.TrimMargins.All = XUnit.FromPoint(30) ;

                var xg = XGraphics.FromPdfPage(page) ;

                DrawHeader(page , xg , _defaultBrush.ToXBrush() , "Coordinates and Offsets of Analyzed Locations") ;
                // Starts at y 128 below the header title and spans the page width.
                var tTop = new XTable(0 , 128 , page.Width, -1 , 4, fontItalic10, itemBackground, XPens.Gray, XStringFormats.TopLeft);
                tTop.SetColumnWidth(0, 25) ;
                tTop.SetColumnWidth(1, 25) ;
                tTop.AddRow(new XRow("#" , "" , "ID" , "Description") {Brush = XBrushes.Black, Font = fontBoldUni10});

                // Nine columns in the lower table, against six in the unanalyzed variant.
                var tBottom = new XTable(tTop, 9) ;
                tBottom.SetColumnWidth(0, 25) ;
                tBottom.SetColumnWidth(1, 25) ;
                // Δ headings rely on the Unicode bold font set on this row.
                tBottom.AddRow(new XRow("" , "" , "Survey X" , "Survey Y" , "Survey Z", "Photo X", "Photo Y", "ΔX", "ΔY") { Brush = XBrushes.Black, Font = fontBoldUni10 });

                // The ID heading spans Survey X and Survey Y below it.
                tTop.SetColumnWidth(2, tBottom.GetColumnWidth(2) + tBottom.GetColumnWidth(3));

                tTop.DrawTable(xg);
                tBottom.DrawTable(xg);

                // Fourteen points per page, with i continuing from the previous page.
                for (var _ = 0; i < _dataTableUsed.Rows.Count && _ < 14; _++, i++) {
                    var r = _dataTableUsed.Rows[i] ;

                    var highlighted = CheckHighlightThreshold(r);

                    // Stacked under the previous point's lower table.
                    tTop = new XTable(tBottom, 4);
                    tTop.SetColumnWidth(0 , 25) ;
                    tTop.SetColumnWidth(1 , 25) ;

                    // The numbering is 1-based across the whole table. The checkbox reflects USE,
                    // and an empty description prints "n/a".
                    var row = new XRow(i + 1, new XCell((stringext.tobool(r["USE"]) ? LorviTec.Properties.Resources._checked : LorviTec.Properties.Resources._unchecked).ToXImage()), r["ID"], stringext.ifempty(stringext.str(r["DESC"]), "n/a"));

                    if (highlighted) row.Brush = XBrushes.Red;

                    tTop.AddRow(row);

                    tBottom = new XTable(tTop, 9);
                    tBottom.SetColumnWidth(0 , 25) ;
                    tBottom.SetColumnWidth(1 , 25) ;

                    // Every numeric cell is parsed with a 0 fallback, rounded with precision 3 and
                    // shown with three decimals. Only Z1 is left blank when empty.
                    row = new XRow("" , "" , stringext.round(stringext.todouble(r["X1"], 0), 3).ToString("F3"), stringext.round(stringext.todouble(r["Y1"], 0), 3).ToString("F3"), 
                        stringext.isempty(stringext.str(r["Z1"])) ? "" : stringext.round(stringext.todouble(r["Z1"], 0), 3).ToString("F3"),
                        stringext.round(stringext.todouble(r["x2"] , 0) , 3).ToString("F3") , stringext.round(stringext.todouble(r["y2"] , 0) , 3).ToString("F3") ,
                        stringext.round(stringext.todouble(r["deltaX"] , 0) , 3).ToString("F3") , stringext.round(stringext.todouble(r["deltaY"] , 0) , 3).ToString("F3"));

                    // The same red highlight as the upper row.
                    if (highlighted) row.Brush = XBrushes.Red;
                    tBottom.AddRow(row);

                    tTop.SetColumnWidth(2, tBottom.GetColumnWidth(2) + tBottom.GetColumnWidth(3));

                    tTop.DrawTable(xg);
                    tBottom.DrawTable(xg);
                }

                // Closes this page's graphics after the last row.
                DrawFooter(page, xg, _defaultBrush.ToXBrush());
            }
        }
        #endregion

        #endregion

        #region _rptClass_SecondPage
        /// <summary>
        /// Second summary page: the vector image and scaling factor at the top, the circular-error
        /// image at lower left, and a boxed block of statistics at lower right. Each statistic is
        /// drawn only when listStatsToShow gives it a position. The firstPage argument is accepted
        /// but not read.
        /// </summary>
        private void _rptClass_SecondPage(string strPath , PdfDocument document , SolidBrush _defaultBrush , PdfPage firstPage) {
            // Appended right after the first summary page by createReport.
            var page3 = document.AddPage() ;

            page3.Size = PageSize.Letter ;
            page3.TrimMargins.All = XUnit.FromPoint(30) ;

            // Get an XGraphics object for drawing
            var xg = XGraphics.FromPdfPage(page3) ;

            // Create the font with encoding hack, somehow works
            var options = new XPdfFontOptions(PdfFontEncoding.Unicode , PdfFontEmbedding.Default) ;
            // Unicode encoding lets the Δ labels in the statistics render.
            var dftFontUni18 = new XFont("Times New Roman" , 18 , XFontStyle.Regular , options) ;

            // draw header
            DrawHeader(page3, xg);

            // Data files message, title
            xg.DrawString("Vector Offset" , m_dftFont_CG14 , _defaultBrush , new XRect(0 , 90 , 20 , 20) , XStringFormats.TopLeft) ;

            // The border is 5 points larger than the image on each side: the image covers 95 to
            // 467 and 115 to 335, the border 90 to 472 and 110 to 340.
            var xr = new Rectangle(90 , 110 , 382 , 230) ;
            // The border colour comes from the report options. A new pen is made per call.
            var dftPenRectWht = new Pen(StaticReportOptions.clrBorders , 1.0f) ;

            // Draw the border around the picturebox
            xg.DrawRectangle(dftPenRectWht , xr) ;

            // The vector image is drawn over the border's interior.
            xg.ScaleImage(Path.Combine(strPath , "picturebox_vector.bmp") , 95 , 115 , 372 , 220) ;

            // Top-left alignment with a 20-wide rectangle only fixes the start point; the text
            // runs past it.
            xg.DrawString("Scaling Factor: " + _strScaleFactor , _dftFont_CG10 , _defaultBrush , new XRect(330 , 350 , 20 , 20) , XStringFormats.TopLeft) ;

            // A full-width separator between the vector section and the circular error section.
            xg.DrawLine(StaticReportOptions.defaultPen_seperators , new Point(0 , 380) , new Point((int)page3.Width , 380)) ;

            // Title for the circular error image placed below it.
            xg.DrawString("Circular Error" , m_dftFont_CG14 , _defaultBrush , new XRect(90 , 410 , 20 , 20) , XStringFormats.TopLeft) ;

            // The x of -10 lets the image start slightly left of the drawing origin.
            xg.ScaleImage(Path.Combine(strPath , "picturebox_circular.bmp") , -10 , 440 , 240 , 220) ;

            // Error statistics word
            xg.DrawString("Error Statistics" , m_dftFont_CG14 , _defaultBrush , new XRect(390 , 410 , 20 , 20) , XStringFormats.TopLeft) ;

            // Error statistics Border
            var xr2 = new Rectangle(290 , 440 , 325 , 325) ;
            // Black border for the statistics area at (290, 440), 325 square.
            var myPen_Black = new Pen(_dftColor_Black , 1.0f) ;

            // Draw the border around the picturebox
            xg.DrawRectangle(myPen_Black , xr2) ;

            // The array must hold at least 22 values; indexes up to 21 are read below.
            var errStat = _dblErrorData;
            // Each index is read into a named local in the same order as val_error builds the
            // array.
            var minDX = errStat[0];
            var minDY = errStat[1];
            var maxDX = errStat[2];
            var maxDY = errStat[3];
            var meanDX = errStat[4];
            var meanDY = errStat[5];
            var Rmse_X = errStat[6];
            var Rmse_Y = errStat[7];
            var Rmse_H = errStat[8];
            var CE90 = errStat[9];
            var CE95 = errStat[10];
            var SkewDx = errStat[11];
            var SkewDy = errStat[12];
            var Horiz_Bias = errStat[13];
            var nObs = errStat[14];
            var SX = errStat[15];
            var SY = errStat[16];
            var SH = errStat[17];
            var SRMSEH = errStat[18];
            var CI = errStat[19];
            var NSSDA = errStat[20];
            // Index 21 is the last one read, which sets the minimum length of 22.
            var ninetyFivepct_confidence_value = errStat[21];

            #region step3
            // Each PT array holds an x and y for one statistic. Both start at 0, which the drawing
            // checks below treat as "not selected".
            var PT1 = new double[2] ;
            var PT2 = new double[2] ;
            var PT3 = new double[2] ;
            var PT4 = new double[2] ;
            var PT5 = new double[2] ;
            var PT6 = new double[2] ;
            var PT7 = new double[2] ;
            var PT8 = new double[2] ;
            var PT9 = new double[2] ;
            var PT10 = new double[2] ;
            var PT11 = new double[2] ;
            var PT12 = new double[2] ;
            var PT13 = new double[2] ;
            var PT14 = new double[2] ;
            var PT15 = new double[2] ;
            var PT16 = new double[2] ;
            var PT17 = new double[2] ;
            var PT18 = new double[2] ;
            var PT20 = new double[2] ;
            var PT21 = new double[2] ;
            var PT22 = new double[2] ;
            
            // Each entry gives a statistic name, an x offset from the page centre and a y
            // position. A later entry with the same name overwrites an earlier one, and unknown
            // names are ignored.
            foreach (var st in StaticReportOptions.listStatsToShow)
            {
                // Names match exactly, including case, so "rmsex" would be ignored.
                switch (st[0])
                {
                    case "minDX":
                        PT1[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        // The y value is taken as given, with no offset.
                        PT1[1] = Convert.ToDouble(st[2]);
                        break;
                    case "minDY":
                        PT2[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT2[1] = Convert.ToDouble(st[2]);
                        break;
                    case "SX":
                        PT3[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT3[1] = Convert.ToDouble(st[2]);
                        break;
                    case "maxDX":
                        PT4[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT4[1] = Convert.ToDouble(st[2]);
                        break;
                    case "maxDY":
                        PT5[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT5[1] = Convert.ToDouble(st[2]);
                        break;
                    case "SY":
                        PT6[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT6[1] = Convert.ToDouble(st[2]);
                        break;
                    case "meanDX":
                        PT7[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT7[1] = Convert.ToDouble(st[2]);
                        break;
                    case "meanDY":
                        PT8[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT8[1] = Convert.ToDouble(st[2]);
                        break;
                    case "SH":
                        PT9[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT9[1] = Convert.ToDouble(st[2]);
                        break;
                    case "skewDX":
                        PT10[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT10[1] = Convert.ToDouble(st[2]);
                        break;
                    case "skewDY":
                        PT11[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT11[1] = Convert.ToDouble(st[2]);
                        break;
                    case "rmseX":
                        PT12[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT12[1] = Convert.ToDouble(st[2]);
                        break;
                    case "rmseY":
                        PT13[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT13[1] = Convert.ToDouble(st[2]);
                        break;
                    case "rmseH":
                        PT14[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT14[1] = Convert.ToDouble(st[2]);
                        break;
                    case "srmseH":
                        PT15[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT15[1] = Convert.ToDouble(st[2]);
                        break;
                    case "CE90":
                        PT16[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT16[1] = Convert.ToDouble(st[2]);
                        break;
                    case "CE95":
                        PT17[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT17[1] = Convert.ToDouble(st[2]);
                        break;
                    case "CI":
                        PT18[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT18[1] = Convert.ToDouble(st[2]);
                        break;
                    case "NoObservations":
                        PT20[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT20[1] = Convert.ToDouble(st[2]);
                        break;
                    case "HorizBias":
                        PT21[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT21[1] = Convert.ToDouble(st[2]);
                        break;
                    case "NSSDA":
                        PT22[0] = page3.Width / 2 + Convert.ToDouble(st[1]);
                        PT22[1] = Convert.ToDouble(st[2]);
                        break;
                }
            }
            #endregion
            // A statistic is drawn only when both coordinates are non-zero. A y of 0, or an x
            // offset of exactly minus half the page width, hides it.
            if (PT1[0] != 0 && PT1[1] != 0) {
                var outMsg1 = "Min ΔX:";
                // Twenty leading spaces push the value to the right of the label in the same
                // rectangle. Rounding is midpoint-away-from-zero, so 1.0625 becomes 1.063.
                var xoutMsg1 = "                    " + Math.Round(minDX, 3, MidpointRounding.AwayFromZero).ToString();
                // Label in black, then the value over the same rectangle in light slate grey.
                // Top-left alignment means the narrow 20-wide rectangle does not clip either
                // string.
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT1[0] , PT1[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT1[0] , PT1[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT2[0] != 0 && PT2[1] != 0) {
                var outMsg1 = "Min ΔY:";
                var xoutMsg1 = "                    " + Math.Round(minDY, 3, MidpointRounding.AwayFromZero).ToString();
                // The wider 430 rectangle does not change the position, because alignment is
                // top-left.
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT2[0] , PT2[1] , 430 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT2[0] , PT2[1] , 430 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT3[0] != 0 && PT3[1] != 0) {
                var outMsg1 = "SX: ";
                var xoutMsg1 = "                    " + Math.Round(SY, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT3[0] , PT3[1] , 430 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT3[0] , PT3[1] , 430 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT4[0] != 0 && PT4[1] != 0) {
                var outMsg1 = "Max ΔX:";
                var xoutMsg1 = "                    " + Math.Round(maxDX, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT4[0] , PT4[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT4[0] , PT4[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT5[0] != 0 && PT5[1] != 0) {
                var outMsg1 = "Max ΔY:";
                var xoutMsg1 = "                    " + Math.Round(maxDY, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT5[0] , PT5[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT5[0] , PT5[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT6[0] != 0 && PT6[1] != 0) {
                var outMsg1 = "SY:";
                var xoutMsg1 = "                    " + Math.Round(SH, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT6[0] , PT6[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT6[0] , PT6[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT7[0] != 0 && PT7[1] != 0) {
                var outMsg1 = "Mean ΔX:";
                var xoutMsg1 = "                    " + Math.Round(meanDX, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT7[0] , PT7[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT7[0] , PT7[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT8[0] != 0 && PT8[1] != 0) {
                var outMsg1 = "Mean ΔY:";
                var xoutMsg1 = "                    " + Math.Round(meanDY, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT8[0] , PT8[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT8[0] , PT8[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT9[0] != 0 && PT9[1] != 0) {
                var outMsg1 = "SH: ";
                var xoutMsg1 = "                    " + Math.Round(CI, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT9[0] , PT9[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT9[0] , PT9[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT10[0] != 0 && PT10[1] != 0) {
                var outMsg1 = "Skew ΔX:";
                var xoutMsg1 = "                    " + Math.Round(SkewDx, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT10[0] , PT10[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT10[0] , PT10[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT11[0] != 0 && PT11[1] != 0) {
                var outMsg1 = "Skew ΔY:";
                var xoutMsg1 = "                    " + Math.Round(SkewDy, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT11[0] , PT11[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT11[0] , PT11[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT12[0] != 0 && PT12[1] != 0) {
                var outMsg1 = "RmseX:";
                var xoutMsg1 = "                    " + Math.Round(Rmse_X, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT12[0] , PT12[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT12[0] , PT12[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT13[0] != 0 && PT13[1] != 0) {
                var outMsg1 = "RmseY:";
                var xoutMsg1 = "                    " + Math.Round(Rmse_Y, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT13[0] , PT13[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT13[0] , PT13[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT14[0] != 0 && PT14[1] != 0) {
                var outMsg1 = "RmseH:";
                var xoutMsg1 = "                    " + Math.Round(SX, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg1 , dftFontUni18 , XBrushes.Black , new XRect(PT14[0] , PT14[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg1 , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT14[0] , PT14[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT15[0] != 0 && PT15[1] != 0) {
                var outMsg = "SRMSE H:";
                var xoutMsg = "                    " + Math.Round(SRMSEH, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT15[0] , PT15[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT15[0] , PT15[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT16[0] != 0 && PT16[1] != 0) {
                var outMsg = "CE 90:";
                var xoutMsg = "                    " + Math.Round(CE90, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT16[0] , PT16[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT16[0] , PT16[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT17[0] != 0 && PT17[1] != 0) {
                var outMsg = "CE 95:";
                var xoutMsg = "                    " + Math.Round(CE95, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT17[0] , PT17[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT17[0] , PT17[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT18[0] != 0 && PT18[1] != 0) {
                var outMsg = "CI:";
                var xoutMsg = "                    " + Math.Round(NSSDA, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT18[0] , PT18[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT18[0] , PT18[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT20[0] != 0 && PT20[1] != 0) {
                var outMsg = "No. Obs.:";
                var xoutMsg = "                    " + Math.Round(nObs, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT20[0] , PT20[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT20[0] , PT20[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            if (PT21[0] != 0 && PT21[1] != 0) {
                var outMsg = "Horiz. Bias:";
                var xoutMsg = "                    " + Math.Round(Horiz_Bias, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT21[0] , PT21[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT21[0] , PT21[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }
            // The value drawn here is the last entry of the statistics array.
            if (PT22[0] != 0 && PT22[1] != 0) {
                var outMsg = "NSSDA:";
                var xoutMsg = "                    " + Math.Round(ninetyFivepct_confidence_value, 3, MidpointRounding.AwayFromZero).ToString();
                xg.DrawString(outMsg , dftFontUni18 , XBrushes.Black , new XRect(PT22[0] , PT22[1] , 20 , 20) , XStringFormats.TopLeft) ;
                xg.DrawString(xoutMsg , dftFontUni18 , XBrushes.LightSlateGray , new XRect(PT22[0] , PT22[1] , 20 , 20) , XStringFormats.TopLeft) ;
            }

            // Draw page Number and project information
            xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page3.Height.Value , page3.Width - 10 , page3.Height - 10) , XStringFormats.TopLeft) ;
            // This page's number comes after the first page's, since both share the counter.
            _intPageNumber++ ;
            xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page3.Width.Value - 10 , page3.Height.Value + 10 , page3.Width - 10 , page3.Height) , XStringFormats.TopLeft) ;
            xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page3.Height.Value + 10 , page3.Width - 10 , page3.Height - 10) , XStringFormats.TopLeft) ;

            // Closes this page's graphics.
            xg.Dispose() ;
        }
        #endregion

        #region _rptClass_FirstPage
        /// <summary>
        /// First summary page: project information, metadata (file name, counts, units, image path,
        /// threshold and scaling) and the tiled map image. The metadata line heights shift
        /// depending on whether a polygon ID is set and whether the image path is included. Returns
        /// the page to createReport.
        /// </summary>
        private PdfPage _rptClass_FirstPage(string strPath , PdfDocument document , SolidBrush _defaultBrush) {
            // Appended first when the summary option is set, so it gets page number 1.
            var page = document.AddPage() ;

            page.Size = PageSize.Letter ;
            page.TrimMargins.All = XUnit.FromPoint(30) ;

            // The graphics object is disposed at the end of this method.
            var xg = XGraphics.FromPdfPage(page) ;

            // draw header
            DrawHeader(page, xg);

            // Indexes 9 and 10 of the statistics are compared with the user threshold below.
            var arr = _dblErrorData;
            // Formatting with "0.000" and parsing back rounds to three decimals in the current
            // culture, for example 1.23449 becomes 1.234. Format and parse use the same culture,
            // so they agree.
            var one = System.Convert.ToDouble(string.Format("{0:0.000}" , arr[9]));
            var ninety = System.Convert.ToDouble(string.Format("{0:0.000}" , arr[10]));

            // An exact double comparison, so the threshold has to equal the three-decimal value to
            // match.
            if (UserInformation.ThresholdValue == one) {
                _strThresHeader = " CE90:  ";
            } else if (UserInformation.ThresholdValue == ninety) {
                _strThresHeader = " CE95:  ";
            } else {
                // Any threshold that matches neither statistic gets this header.
                _strThresHeader = " OTHER:  ";
            }

            // Data files message, title
            xg.DrawString("Project Information" , _dftFont_CG16 , _defaultBrush , new XRect(0 , 80 , 20 , 20) , XStringFormats.TopLeft) ;

            // Project lines are spaced 15 points apart from y 110 down to 185.
            xg.DrawString("Prepared By: " + UserInformation.UserName , _dftFont_CG12 , _defaultBrush , new XRect(0 , 110 , 210 , 220) , XStringFormats.TopLeft) ;
            xg.DrawString("Project Name: " + UserInformation.ProjectName , _dftFont_CG12 , _defaultBrush , new XRect(0 , 125 , 210 , 220) , XStringFormats.TopLeft) ;
            xg.DrawString("Sensor Info: " + UserInformation.SensorInfo , _dftFont_CG12 , _defaultBrush , new XRect(0 , 140 , 210 , 220) , XStringFormats.TopLeft) ;
            xg.DrawString("Sensor Resolution: " + UserInformation.GSDresolution , _dftFont_CG12 , _defaultBrush , new XRect(0 , 155 , 210 , 220) , XStringFormats.TopLeft) ;
            xg.DrawString("Vendor Name: " + UserInformation.VendorName , _dftFont_CG12 , _defaultBrush , new XRect(0 , 170 , 220 , 220) , XStringFormats.TopLeft) ;
            // ToShortDateString follows the current culture's short date pattern.
            xg.DrawString("Date of Aquisition:      Start: " + UserInformation.DataAquisitionStart.ToShortDateString() + "      Finish: " + UserInformation.DataAquisitionFinish.ToShortDateString() , _dftFont_CG12 , _defaultBrush , new XRect(0 , 185 , 210 , 220) , XStringFormats.TopLeft) ;

            // A full-width separator between the project and metadata sections.
            xg.DrawLine(StaticReportOptions.defaultPen_seperators , new Point(0 , 205) , new Point((int)page.Width , 205)) ;

            xg.DrawString("Metadata Information" , _dftFont_CG16 , _defaultBrush , new XRect(0 , 215 , 20 , 20) , XStringFormats.TopLeft) ;
            // An index path takes priority over the single image path for the file name line.
            if (_strIndexPath != null) {
                xg.DrawString("Index File Name: " , _dftFont_CG12 , _defaultBrush , new XRect(0 , 245 , 20 , 20) , XStringFormats.TopLeft) ;
                // Only the file name is shown, not its folder.
                var strIndex = Path.GetFileName(_strIndexPath);
                xg.DrawString(strIndex , _dftFont_CG12 , _defaultBrush , new XRect(110 , 245 , 20 , 20) , XStringFormats.TopLeft) ;
            } else {
                // Used when there is no index path.
                xg.DrawString("Image File Name: " , _dftFont_CG12 , _defaultBrush , new XRect(0 , 245 , 20 , 20) , XStringFormats.TopLeft) ;
                // Shows only the last part of the single image path.
                var strImageName = Path.GetFileName(_strSingleImageFold_Path);
                xg.DrawString(strImageName , _dftFont_CG12 , _defaultBrush , new XRect(110 , 245 , 20 , 20) , XStringFormats.TopLeft) ;
            }

            // Polygon mode replaces the point count with the polygon count.
            if (_intNumPoly > 0) {
                xg.DrawString("# of Polygons: " + _intNumPoly , _dftFont_CG12 , _defaultBrush , new XRect(0 , 260 , 20 , 0) , XStringFormats.TopLeft) ;
            } else {
                // The point count adds both tables after out-of-bounds removal, so excluded OB
                // points are not counted.
                xg.DrawString("# of GPS Points: " + (_dataTableNotUsed.Rows.Count + _dataTableUsed.Rows.Count) , _dftFont_CG12 , _defaultBrush , new XRect(0 , 260 , 20 , 0) , XStringFormats.TopLeft) ;
            }
            // Polygon mode shows matching images here; otherwise this line holds the units.
            if (_intNumPoly > 0) {
                xg.DrawString("# of Matching Images: " + _intNumMatchIMG , _dftFont_CG12 , _defaultBrush , new XRect(0 , 275 , 20 , 0) , XStringFormats.TopLeft) ;
            } else {
                xg.DrawString("Units: " + _strUnits , _dftFont_CG12 , _defaultBrush , new XRect(0 , 274 , 20 , 0) , XStringFormats.TopLeft) ;
            }

            // Heights with a polygon ID: ID 290, units 305, image folder 320 when included,
            // threshold 335 or 318, scaling 350 or 333. Without one: folder 289 when included,
            // threshold 305 or 290, scaling 320 or 305.
            if (_strPolyID != null) {
                xg.DrawString("Polygon ID: " + _strPolyID , _dftFont_CG12 , _defaultBrush , new XRect(0 , 290 , 20 , 0) , XStringFormats.TopLeft) ;
            } else if (StaticReportOptions.blnIncludeImagePath) {
                xg.DrawString("Image Folder Path: " + _strSingleImageFold_Path , _dftFont_CG10 , _defaultBrush , new XRect(0 , 289 , 20 , 0) , XStringFormats.TopLeft) ;
            }

            // Units move to 305 in polygon mode, because 275 holds the matching image count.
            if (_strPolyID != null) {
                xg.DrawString("Units: " + _strUnits , _dftFont_CG12 , _defaultBrush , new XRect(0 , 305 , 20 , 0) , XStringFormats.TopLeft) ;
            }

            // Polygon mode prints the label and the first folder path as separate strings.
            if (_strPolyID != null) {
                if (StaticReportOptions.blnIncludeImagePath) {
                    xg.DrawString("Image Folder Path: " , _dftFont_CG12 , _defaultBrush , new XRect(0 , 320 , 20 , 0) , XStringFormats.TopLeft) ;
                    // Replacing a null array with one empty string lets element 0 be read below.
                    if (_strImageFold_Path == null) _strImageFold_Path = new[] { "" };
                    // Starts at x 120, to the right of the label.
                    xg.DrawString(_strImageFold_Path[0] , _dftFont_CG10 , _defaultBrush , new XRect(120 , 320 , 20 , 0) , XStringFormats.TopLeft) ;
                }
            } else {
                // Without a polygon ID, the threshold line moves down when the image path line is
                // included.
                if (StaticReportOptions.blnIncludeImagePath) {
                    // The threshold name and value both come from UserInformation.
                    xg.DrawString("Threshold: " + UserInformation.Threshold + ": " + UserInformation.ThresholdValue , _dftFont_CG12 , _defaultBrush , new XRect(0 , 305 , 20 , 0) , XStringFormats.TopLeft) ;
                } else {
                    xg.DrawString("Threshold: " + UserInformation.Threshold + ": " + UserInformation.ThresholdValue , _dftFont_CG12 , _defaultBrush , new XRect(0 , 290 , 20 , 0) , XStringFormats.TopLeft) ;
                }
            }

            // In polygon mode the threshold sits below the optional folder line.
            if (_strPolyID != null) {
                if (StaticReportOptions.blnIncludeImagePath) {
                    xg.DrawString("Threshold: " + UserInformation.Threshold + ": " + UserInformation.ThresholdValue , _dftFont_CG12 , _defaultBrush , new XRect(0 , 335 , 20 , 0) , XStringFormats.TopLeft) ;
                } else {
                    xg.DrawString("Threshold: " + UserInformation.Threshold + ": " + UserInformation.ThresholdValue , _dftFont_CG12 , _defaultBrush , new XRect(0 , 318 , 20 , 0) , XStringFormats.TopLeft) ;
                }
            }

            // The scaling line is the last metadata item, so its height depends on both layout
            // choices.
            if (_strPolyID != null) {
                if (StaticReportOptions.blnIncludeImagePath) {
                    xg.DrawString("Scaling Used:  1:" + _strScaling , _dftFont_CG12 , _defaultBrush , new XRect(0 , 350 , 20 , 0) , XStringFormats.TopLeft) ;
                } else {
                    xg.DrawString("Scaling Used:  1:" + _strScaling , _dftFont_CG12 , _defaultBrush , new XRect(0 , 333 , 20 , 0) , XStringFormats.TopLeft) ;
                }
            } else {
                // The non-polygon scaling line sits 15 below the threshold line.
                if (StaticReportOptions.blnIncludeImagePath) {
                    xg.DrawString("Scaling Used:  1:" + _strScaling , _dftFont_CG12 , _defaultBrush , new XRect(0 , 320 , 20 , 0) , XStringFormats.TopLeft) ;
                } else {
                    xg.DrawString("Scaling Used:  1:" + _strScaling , _dftFont_CG12 , _defaultBrush , new XRect(0 , 305 , 20 , 0) , XStringFormats.TopLeft) ;
                }
            }

            // Draw the line to group these sections
            xg.DrawLine(StaticReportOptions.defaultPen_seperators , new Point(0 , 370) , new Point((int)page.Width , 370)) ;

            // Draw the Picture Box image of Map window
            xg.DrawString("Tiled-Image Area" , m_dftFont_CG14 , _defaultBrush , new XRect(0 , 375 , 20 , 20) , XStringFormats.TopLeft) ;
            // The map bitmap prepared in strPath, scaled into a 563 by 314 box at y 400.
            xg.ScaleImage(Path.Combine(strPath , "axMap2.bmp") , 20 , 400 , 563 , 314) ;

            // Draw page Number and project information
            xg.DrawString("Report for " + UserInformation.ProjectName , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;
            _intPageNumber++ ;
            xg.DrawString(_intPageNumber.ToString() , _dftFont_CG10 , _defaultBrush , new XRect(page.Width.Value - 10 , page.Height.Value + 10 , page.Width - 10 , page.Height) , XStringFormats.TopLeft) ;
            xg.DrawString(Program.FullTitle + " - " + _strCurrentTime , _dftFont_CG10 , _defaultBrush , new XRect(0 , page.Height.Value + 10 , page.Width - 10 , page.Height - 10) , XStringFormats.TopLeft) ;

            // Disposed after the footer; the page itself stays in the document.
            xg.Dispose() ;


            // Returned so createReport can pass it on to the second page.
            return page;
        }
        #endregion

        #endregion

        /// <summary>
        /// Adds a leading zero to each given string when the matching part of the stored
        /// construction time is below 10. For example with March and month "3", month becomes "03".
        /// The test reads _datetimeCurrentTime, not the strings, so the caller must pass that
        /// time's parts.
        /// </summary>
        private void formatDate(ref string month , ref string day , ref string hour , ref string minute , ref string second) {
            // Each part is checked on its own, so a time of 09:05:30 pads hour and minute but not
            // second.
            if (_datetimeCurrentTime.Month < 10) {
                month = "0" + month;
            }
            if (_datetimeCurrentTime.Day < 10) {
                day = "0" + day;
            }
            if (_datetimeCurrentTime.Hour < 10) {
                hour = "0" + hour;
            }
            if (_datetimeCurrentTime.Minute < 10) {
                minute = "0" + minute;
            }
            if (_datetimeCurrentTime.Second < 10) {
                second = "0" + second;
            }
        }

        /// <summary>
        /// Writes the PDF only when a file name exists and at least one page was added; otherwise
        /// it shows a message and returns false. After a successful save it tries to open the file
        /// with the shell's associated program.
        /// </summary>
        private bool saveReport(PdfDocument document , string filename) {
            var bSaved = false ;
            // An empty document means every report section was turned off or had no rows.
            if (filename != null && document.PageCount > 0) {
                try {
                    // Any IOException raised while writing lands in the handler below.
                    document.Save(filename) ;
                    // A Win32Exception from launching, for example when no program is registered
                    // for PDF, is ignored, so the report still counts as saved.
                    try { Process.Start(filename) ; } catch (System.ComponentModel.Win32Exception) { }
                    // Set only after the save call returned, so the return value reflects the
                    // write, not the launch.
                    bSaved = true ;
                } catch (IOException ex) {
                    var sError = ex.Message.ToString();
                    // Detects a locked file by its message text.
                    if (sError.Contains("it is being used by another process")) {
                        MessageBox.Show("Cannot save file because it is already open" , "ERROR" , MessageBoxButtons.OK , MessageBoxIcon.Hand) ;
                        // After the user dismisses the box it tries again. A file that stays
                        // locked keeps prompting.
                        saveReport(document , filename) ;
                    } else {
                        MessageBox.Show(sError , "ERROR" , MessageBoxButtons.OK , MessageBoxIcon.Hand) ;
                    }
                }
            } else {
                // No file name or no pages leads here.
                MessageBox.Show("Report cannot be generated. Please check the options selected for report customization.");
            }

            // False unless the save in this call completed.
            return bSaved ;
        }

        #region error collection
        /// <summary>
        /// Copies the form's statistics into a new 22-element array for _dblErrorData. The form's
        /// array must hold at least 22 values.
        /// </summary>
        public double[] getError(frmIndexShape myParent) {
            // A null Error array leads to a NullReferenceException inside val_error.
            var arrErrors = myParent.Error;
            return val_error(arrErrors);
        }

        /// <summary>
        /// Same copy for the image-to-image form.
        /// </summary>
        public double[] getError(frmI2IMode myParent) {
            var arrErrors = myParent.Error;
            return val_error(arrErrors);
        }

        /// <summary>
        /// Copies indexes 0 to 21 into a new array in the same order, so later changes to the
        /// source do not reach the report. Elements past 21 are dropped, and fewer than 22 throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static double[] val_error(double[] errorStat) {
            var minDX = errorStat[0];
            var minDY = errorStat[1];
            var maxDX = errorStat[2];
            var maxDY = errorStat[3];
            var meanDX = errorStat[4];
            var meanDY = errorStat[5];
            var Rmse_X = errorStat[6];
            var Rmse_Y = errorStat[7];
            var Rmse_H = errorStat[8];
            var CE90 = errorStat[9];
            var CE95 = errorStat[10];
            var SkewDx = errorStat[11];
            var SkewDy = errorStat[12];
            var Horiz_Bias = errorStat[13];
            var nObs = errorStat[14];
            var SX = errorStat[15];
            var SY = errorStat[16];
            var SH = errorStat[17];
            var SRMSEH = errorStat[18];
            var CI = errorStat[19];
            var NSSDA = errorStat[20];
            var ninetyFivepct_condidence_value = errorStat[21];
            // The order here is the layout the summary pages read by index.
            double[] result = { minDX, minDY, maxDX, maxDY, meanDX, meanDY, Rmse_X, Rmse_Y, Rmse_H, CE90, CE95, SkewDx, SkewDy, Horiz_Bias, nObs, SX, SY, SH, SRMSEH, CI, NSSDA, ninetyFivepct_condidence_value };
            return result;
        }

        /// <summary>
        /// Same copy from the main form.
        /// </summary>
        internal double[] getError2(frmMain myParent) {
            var arrErrors = myParent.Error;
            return val_error(arrErrors);
        }
        #endregion
        /// <summary>
        /// Creates or completes StaticReportOptions.dtPaths, whose row i describes row i of the
        /// complete data table. It records existing photo and sketch files in Path_0 to Path_11, a
        /// USED_IMAGE path per row, and the default column index in defaultReportPhoto. It does
        /// nothing if the complete data table is null.
        /// </summary>
        private void defaultPhotoPathTableCreation() {
            // Without the complete data table there is nothing to mirror.
            if (staticCompleteDataTableWithPaths.CompleteDataTable != null) {
                // A new table gets ID, defaultReportPhoto, USED_IMAGE and six photo and six sketch
                // columns, plus one row per complete-table row.
                if (StaticReportOptions.dtPaths == null) {
                    StaticReportOptions.dtPaths = new DataTable() ;
                    // The ID is stored as a string even if the source column holds numbers.
                    StaticReportOptions.dtPaths.Columns.Add("ID" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("defaultReportPhoto" , typeof(int)) ;
                    StaticReportOptions.dtPaths.Columns.Add("USED_IMAGE" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_0" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_1" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_2" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_3" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_4" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("PHOTO_5" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_0" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_1" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_2" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_3" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_4" , typeof(string)) ;
                    StaticReportOptions.dtPaths.Columns.Add("SKETCH_5" , typeof(string)) ;

                    // Rows are added in the complete table's order, which the rest of the code
                    // relies on when indexing both tables with the same i.
                    for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {
                        var indexRow = StaticReportOptions.dtPaths.NewRow() ;
                        indexRow["ID"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["ID"] ;
                        // A missing choice becomes 0, which later selects photo column 0.
                        if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] == DBNull.Value) indexRow["defaultReportPhoto"] = 0 ;
                        else indexRow["defaultReportPhoto"] = (int)staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] ;
                        StaticReportOptions.dtPaths.Rows.Add(indexRow) ;
                    }
                }

                // This tests element 0 of the photo folders but the sketch folder array itself.
                if (staticCompleteDataTableWithPaths.PhotoPath[0] != null || staticCompleteDataTableWithPaths.SketchPath != null) {
                    // An existing table without ID gets the column before IDs are copied.
                    if (!StaticReportOptions.dtPaths.Columns.Contains("ID")) {
                        StaticReportOptions.dtPaths.Columns.Add("ID" , typeof(string)) ;
                    }

                    // dtPaths must have at least as many rows as the complete table, or Rows[i]
                    // throws IndexOutOfRangeException.
                    for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {
                        StaticReportOptions.dtPaths.Rows[i]["ID"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["ID"] ;
                    }

                    // File columns are filled only when the complete table has more than nine
                    // columns.
                    if (staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Count > 9) {
                        var photoPath = "" ;
                        var photoPath2 = "" ;
                        // k runs over slots 0 to 5. For each slot every row gets a photo entry and
                        // a sketch entry.
                        for (var k = 0 ; k < 6 ; k++) {
                            for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {

                                // The path is folder + backslash + name + extension; folder
                                // "D:\ph" and name "p7" with no extension give "D:\ph\p7".
                                photoPath = _PhotoPath[k] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_" + k] + ImagePathExtension ;
                                // Photo slot k goes into column Path_k, so slot 2 fills Path_2.
                                photoPath2 = "Path_" + k ;
                                if (!StaticReportOptions.dtPaths.Columns.Contains(photoPath2)) {
                                    StaticReportOptions.dtPaths.Columns.Add(photoPath2 , typeof(string)) ;
                                }

                                // Only paths that exist on disk are stored; others become empty
                                // strings.
                                if (File.Exists(photoPath)) {
                                    StaticReportOptions.dtPaths.Rows[i][photoPath2] = photoPath ;
                                } else {
                                    StaticReportOptions.dtPaths.Rows[i][photoPath2] = "" ;
                                }

                                // The same build for sketches, using the sketch folder of the same
                                // slot.
                                photoPath = _SketchPath[k] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["SKETCH_" + k] + ImagePathExtension ;
                                // Sketch slots are offset by six, so slot 1 goes into Path_7.
                                photoPath2 = "Path_" + (k + 6) ;
                                if (!StaticReportOptions.dtPaths.Columns.Contains(photoPath2)) {
                                    StaticReportOptions.dtPaths.Columns.Add(photoPath2 , typeof(string)) ;
                                }

                                if (File.Exists(photoPath)) {
                                    StaticReportOptions.dtPaths.Rows[i][photoPath2] = photoPath ;
                                } else {
                                    StaticReportOptions.dtPaths.Rows[i][photoPath2] = "" ;
                                }
                            }
                        }
                    }

                    var defPath = "" ;
                    // Works out USED_IMAGE for every row of dtPaths.
                    for (var i = 0 ; i < StaticReportOptions.dtPaths.Rows.Count ; i++) {

                        // This branch picks the image by the name in strDefaultRow; the else
                        // branch uses the row's numeric index.
                        if (StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"] == null) {

                            for (var j = 0 ; j < 6 ; j++) {
                                // "PHOTO_2" selects photo folder 2 and the PHOTO_2 cell.
                                if (StaticReportOptions.strDefaultRow == "PHOTO_" + j) {
                                    var path = _PhotoPath[j] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_" + j];
                                    // A name without an extension makes setImageExtension look for
                                    // one on disk. A name with one clears the shared extension.
                                    if (!Path.HasExtension(path)) {
                                        setImageExtension(j , true) ;
                                    } else ImagePathExtension = "" ;
                                    // The extension just chosen is appended to form this row's
                                    // path.
                                    defPath = _PhotoPath[j] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_" + j] + ImagePathExtension ;
                                }

                                if (StaticReportOptions.strDefaultRow == "SKETCH_" + j) {
                                    var path = _SketchPath[j] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["SKETCH_" + j];
                                    if (!Path.HasExtension(path)) {
                                        setImageExtension(j , false) ;
                                    } else ImagePathExtension = "" ;

                                    defPath = _SketchPath[j] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["SKETCH_" + j] + ImagePathExtension ;
                                }
                            }
                        } else {
                            // Values 0 to 5 are photo slots and 6 and above are sketch slots.
                            var value = (int)StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"];
                            // A value below 6 is a photo slot.
                            if (value < 6) {
                                // The photo slot's folder and name, before the extension check.
                                var path = _PhotoPath[value] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_" + value];
                                if (!Path.HasExtension(path)) {
                                    setImageExtension(value , true) ;
                                } else ImagePathExtension = "" ;

                                // The resulting photo path, including any extension found.
                                defPath = _PhotoPath[value] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["PHOTO_" + value] + ImagePathExtension ;
                            } else {
                                // Example: value 8 becomes 2, selecting the third sketch folder
                                // and the SKETCH_2 cell.
                                value = value - 6 ;
                                // The sketch path is checked for an extension in the same way.
                                var path = _SketchPath[value] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["SKETCH_" + value];
                                if (!Path.HasExtension(path)) {
                                    setImageExtension(value , false) ;
                                } else ImagePathExtension = "" ;

                                defPath = _SketchPath[value] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["SKETCH_" + value] + ImagePathExtension ;
                            }
                        }

                        // Stores the chosen path. createReport then reads USED_IMAGE first when
                        // filling the associated-image arrays.
                        StaticReportOptions.dtPaths.Rows[i]["USED_IMAGE"] = defPath ;
                    }

                    // Runs only for a table that did not have this column yet.
                    if (!StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto")) {
                        StaticReportOptions.dtPaths.Columns.Add("defaultReportPhoto" , typeof(int)) ;
                        // Copies the stored choice where the complete table has one.
                        for (var i = 0 ; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count ; i++) {
                            if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] != DBNull.Value) {
                                StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] ;
                            }
                        }

                        // Initialized once, outside the row loop, so its value carries from row to
                        // row.
                        var colIndex = 0;
                        for (var i = 0 ; i < StaticReportOptions.dtPaths.Rows.Count ; i++) {
                            // After all six checks colIndex holds the index named by
                            // strDefaultRow, for example "SKETCH_1" gives 7. With no match it
                            // keeps its previous value.
                            for (var j = 0 ; j < 6 ; j++) {
                                if (StaticReportOptions.strDefaultRow == "PHOTO_" + j) {
                                    colIndex = j ;
                                }

                                if (StaticReportOptions.strDefaultRow == "SKETCH_" + j) {
                                    colIndex = j + 6 ;
                                }

                                // The same index is written to every row, replacing the values
                                // copied above.
                                StaticReportOptions.dtPaths.Rows[i]["defaultReportPhoto"] = colIndex ;
                                // The choice is also written back into the complete data table.
                                staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["defaultReportPhoto"] = colIndex ;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first extension, in the order .jpg, .jpeg, .bmp, .tif, .tiff, .png, for which
        /// a file exists, and stores it in ImagePathExtension. If none exists, the field keeps its
        /// previous value.
        /// </summary>
        public void setImageExtension(int RowNumber , bool blnIsPhoto) {
            if (blnIsPhoto) {
                var sPath = "";
                // For photos, RowNumber picks the folder, and the file name is always the PHOTO_0
                // cell of row 0.
                sPath = _PhotoPath[RowNumber] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[0]["PHOTO_0"].ToString();
                // Example: if "name.jpg" is absent but "name.bmp" exists, the extension becomes
                // ".bmp".
                if (File.Exists(sPath + ".jpg")) {
                    ImagePathExtension = ".jpg" ;
                } else if (File.Exists(sPath + ".jpeg")) {
                    ImagePathExtension = ".jpeg" ;
                } else if (File.Exists(sPath + ".bmp")) {
                    ImagePathExtension = ".bmp" ;
                } else if (File.Exists(sPath + ".tif")) {
                    ImagePathExtension = ".tif" ;
                } else if (File.Exists(sPath + ".tiff")) {
                    ImagePathExtension = ".tiff" ;
                } else if (File.Exists(sPath + ".png")) {
                    ImagePathExtension = ".png" ;
                }
            } else if (!blnIsPhoto) {
                // For sketches the folder is always sketch folder 0, and RowNumber picks the row
                // whose SKETCH_0 name is tested.
                var sPath = "";
                // The same extension order applies to sketches.
                sPath = _SketchPath[0] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[RowNumber]["SKETCH_0"].ToString();
                if (File.Exists(sPath + ".jpg")) {
                    ImagePathExtension = ".jpg" ;
                } else if (File.Exists(sPath + ".jpeg")) {
                    ImagePathExtension = ".jpeg" ;
                } else if (File.Exists(sPath + ".bmp")) {
                    ImagePathExtension = ".bmp" ;
                } else if (File.Exists(sPath + ".tif")) {
                    ImagePathExtension = ".tif" ;
                } else if (File.Exists(sPath + ".tiff")) {
                    ImagePathExtension = ".tiff" ;
                } else if (File.Exists(sPath + ".png")) {
                    ImagePathExtension = ".png" ;
                }
            }
        }

        /// <summary>
        /// Releases only the two logo images created at construction. Any exception during disposal
        /// is ignored.
        /// </summary>
        public void Dispose() {
            try {
                // The null-conditional call skips a logo that was never created.
                _ximage_VELTEVIKLogo?.Dispose() ;
                _ximage_VELTEVIKDetailedLogo?.Dispose() ;
            } catch { }
        }
    }
}
