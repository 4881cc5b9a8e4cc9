/*
 * Builds a multi-page A3 PDF report of an image review with PDFsharp, then opens it once it is
 * saved. createReport loads the reason abbreviations and draws four parts in order: a summary page
 * built from the shapefile's status field, a table of shapes marked for review at 21 rows per
 * page, a table of points from _dataTableUsed at 4 per page, and snapshot pages holding two points
 * each. The summary pass fills the parallel review lists that the shape table reads.
 * _intPageNumber is shared, so pages are numbered in drawing order. The caller sets
 * _dataTableUsed, _dataTableGlobal, strSummaryPageImagePath, strImageType and _strScaling first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using LorviTec;
using LorviTec.Properties;

namespace LorviTec.Classes
{
    /// <summary>
    /// Holds the state of one report. The caller sets up an instance and createReport draws from it
    /// once. Afterwards its shape lists are nulled and its logo images disposed, so each report
    /// needs a new instance.
    /// </summary>
    class rptImageReview
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is built. The resolver is
        /// therefore installed before the XFont field initializers below create their fonts.
        /// </summary>
        static rptImageReview() { PdfSharp.Fonts.DebianFontResolver.Install(); } // fonts for PDFsharp under Mono (see stubs/PdfSharp)
        public double[] _dblErrorData;

        /// <summary>
        /// Supplies the rows for the points table and the snapshot pages. The drawing code reads
        /// the columns x1, y1, ID, Reason, Initials, TileID and USE, and x1 and y1 must parse as
        /// double.
        /// </summary>
        public DataTable _dataTableUsed = new DataTable();
        public DataTable _dataTableNotUsed = new DataTable();
        /// <summary>
        /// Read only for its Comment column, using the same row index as _dataTableUsed. Its rows
        /// must line up one-for-one with _dataTableUsed, and it needs at least as many rows.
        /// </summary>
        public DataTable _dataTableGlobal;

        private DateTime _datetimeCurrentTime = DateTime.Now;
        /// <summary>
        /// Captured once when the instance is built. Every footer prints this same text, so all
        /// pages of one report show the same time.
        /// </summary>
        private string _strCurrentTime = (Convert.ToString(DateTime.Now));

        /// <summary>
        /// Dark green used for the header brush and the thick separator pen. createReport also
        /// writes the same value into StaticReportOptions.clrText.
        /// </summary>
        private Color _defaultColor = Color.FromArgb(30, 90, 51);
        private XFont _dftFont_CG20 = new XFont(@"Century Gothic", 20, XFontStyle.Bold);
        private XFont _dftFont_CG18 = new XFont(@"Century Gothic", 18, XFontStyle.Bold);
        private XFont _dftFont_CG16 = new XFont(@"Century Gothic", 16, XFontStyle.Regular);
        private XFont _dftFont_CG14 = new XFont(@"Century Gothic", 14, XFontStyle.Regular);
        private XFont _dftFont_CG12 = new XFont(@"Century Gothic", 12, XFontStyle.Regular);
        private XFont _dftFont_CG10 = new XFont(@"Century Gothic", 10, XFontStyle.Regular);

        private XFont _dftFont_Times14 = new XFont(@"Times", 14, XFontStyle.Bold);
        private XFont _dftFont_Times12 = new XFont(@"Times", 12, XFontStyle.Bold);
        private XFont _dftFont_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);

        /// <summary>
        /// Both logos are converted from resources when the instance is built and disposed at the
        /// end of createReport. They cannot be drawn again after a report has been produced.
        /// </summary>
        private XImage _ximage_SISLogo = Resources._logo.ToXImage();
        private XImage _ximage_SISDetailedLogo = Resources._company_info_logo.ToXImage();

        private Pen _dftPen_Black = new Pen(Color.Black);
        private Color _dftColor_Black = Color.Black;
        /// <summary>
        /// _dftPen and _dftPenSkinny stay null until createReport assigns them. The page-building
        /// methods that draw with them must therefore run from inside createReport.
        /// </summary>
        private Pen _dftPen;
        private Pen _dftPenSkinny;

        /// <summary>
        /// Running page counter shared by every page-building method. Each method increments it
        /// just before printing a footer number, so the call order in createReport decides the
        /// numbering.
        /// </summary>
        private int _intPageNumber = 0;

        private string[] _PhotoPath = staticCompleteDataTableWithPaths.PhotoPath;
        private string[] _SketchPath = staticCompleteDataTableWithPaths.SketchPath;

        //Array that will hold paths for the assocaited images that were used/were accepted
        private string[] _strAssociatetdImagePaths_Used;
        //Array that will hold paths for the associated images that were not used/were not accetped
        private string[] _strAssociatedImagePaths_NotUsed;

        private string strDefaultRowSelected = StaticReportOptions.strDefaultRow;

        //Path of the image that will appear on the summary page of the report. (i.e. snapshot of the layout of points used in the test)
        public string strSummaryPageImagePath;

        //Declare shapefile
        private MapWinGIS.Shapefile _SHPfile;

        /// <summary>
        /// The backing field is static, so the value is shared by every instance of the report
        /// class.
        /// </summary>
        private static bool _blnSortTable;
        public static bool blnSortTable
        {
            get { return _blnSortTable; }
            set { _blnSortTable = value; }
        }


        //Types of images
        private List<int> _listAcceptedImages = new List<int>();
        /// <summary>
        /// _listReviewImages, _listReviewImages_Reasons and _listReviewImages_ImageNames are
        /// parallel lists: entry k of each describes the same shape. The shape table rows index all
        /// three with one number, so the lists must grow together.
        /// </summary>
        private List<int> _listReviewImages = new List<int>();
        private List<string> _listReviewImages_Reasons = new List<string>();
        private List<int> _listUnReviewedImages = new List<int>();
        private List<int> _listNoImages = new List<int>();
        /// <summary>
        /// Corrupt shapes are recorded here and also added to _listReviewImages, so they appear in
        /// the review table as well.
        /// </summary>
        private List<int> _listCorruptImages = new List<int>();

        /// <summary>
        /// Abbreviation and comment lists are filled in pairs from the option tables, so index k of
        /// an abbreviation list matches index k of its comment list. The row drawing maps a stored
        /// abbreviation to the comment at the same index.
        /// </summary>
        private List<string> strExclusiveReasons_Comments_Shapes = new List<string>();
        private List<string> strExclusiveReasons_Abbreviation_Shapes = new List<string>();
        private List<string> strExclusiveReasons_Comments_Points = new List<string>();
        private List<string> strExclusiveReasons_Abbreviation_Points = new List<string>();
        private List<string> _listReviewImages_ImageNames = new List<string>();
        private List<string> strExclusiveComments_Points = new List<string>();

        /// <summary>
        /// Appended as-is to every image name drawn in the shape review table.
        /// </summary>
        public string strImageType = "";

        /// <summary>
        /// Printed after "1:" on the summary page, so a value of 2500 shows as 1:2500.
        /// </summary>
        public string _strScaling;

        //Vairable that holds the number of Photo Points/number of images
        private int _intNumPolys = 0;

        /// <summary>
        /// Supplies getLogoResizeDimension, which fits an image into a box given as maximum width
        /// and height. Every caller treats a result with a non-positive width or height as a failed
        /// fit.
        /// </summary>
        private utils _clsUtils = new utils();

        /// <summary>
        /// Runs the whole report in a fixed order. The reason lists come first because every row
        /// lookup needs them. The summary page comes next because it fills the review lists the
        /// shape table reads. Then come the shape table, the points table (only when _dataTableUsed
        /// has rows), the snapshot pages and the save. The logos are disposed and the shape lists
        /// nulled only after saving.
        /// </summary>
        public bool createReport(string strField, string strPath, string filename)
        {
            bool blnRptCreated = false;

            // Both reason lists must be filled before any page is drawn. If the option tables are
            // empty, the lists stay empty and every reason cell is drawn blank.
            populateExclusionShapeReasons();
            populateExclusionPointReasons();

            if (blnSortTable == true)
            {
            }

            //Create a PDF document.
            PdfDocument document = new PdfDocument();
            // The brush is created once per report and passed to each page method for header and
            // footer text.
            SolidBrush _defaultBrush = new SolidBrush(_defaultColor);
            _dftPen = new Pen(this._defaultColor, 2);
            _dftPenSkinny = new Pen(Brushes.Black, 1);

            // Sets shared static drawing options. The snapshot pages draw their header separator
            // with StaticReportOptions.defaultPen_seperators instead of _dftPen, so that pen must
            // be set here before they run.
            StaticReportOptions.clrText = Color.FromArgb(30, 90, 51);
            StaticReportOptions.defaultPen_seperators = new Pen(StaticReportOptions.clrText, 2);


            //Create the Summary page
            rptImageReviewSummaryPage(document, _defaultBrush, strField);
            // Must run after the summary page because it reads the review lists filled there. It
            // draws nothing when no shape is marked for review.
            rptImageReview_NeedReviewTablePage(document, _defaultBrush);
            // The points table divides the row count by 4 and then draws on page 0. With zero rows
            // the page array would have length zero and gfxTables[0] would be out of range, so the
            // call is guarded.
            if (_dataTableUsed.Rows.Count > 0)
            {
                rptImageReview_ReviewPointsTablePage(document, _defaultBrush);
            }

            // Adds one page per pair of rows in _dataTableUsed. With no rows it adds nothing.
            rptImageReview_UsedSnapShotPages(strPath, document, _defaultBrush);

            // The save happens before the logos are disposed; nothing is drawn after this point.
            saveReport(document, filename);
            _ximage_SISLogo.Dispose();
            _ximage_SISDetailedLogo.Dispose();

            //Clear list objects
            clearData();

            return blnRptCreated;
        }

        //Summary Page
        private void rptImageReviewSummaryPage(PdfDocument document, SolidBrush _defaultBrush, string strField)
        {
            // Reads the shapefile named in StaticReportOptions and sorts each shape index by its
            // status value, then draws the summary page. If the file is missing or fails to open,
            // every list stays empty, _intNumPolys keeps its earlier value, and the page still
            // prints with those counts.
            _SHPfile = new MapWinGIS.Shapefile();

            if (File.Exists(StaticReportOptions._strShapeFile))
            {
                if (this._SHPfile.Open(StaticReportOptions._strShapeFile, null))
                { 
                    // This local variable hides the _clsUtils field inside this block; here it is
                    // only used to look up field indexes by name.
                    AAMapUtilities _clsUtils = new AAMapUtilities();

                    // Field indexes are looked up once by name. The status field decides the
                    // category, the detail field holds the reason abbreviation, and strField names
                    // the field that holds each shape's image name.
                    int _intStatFieldIndex = _clsUtils.getFieldIndex(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strStatField, _SHPfile.Filename);
                    int _intDetailFieldIndex = _clsUtils.getFieldIndex(nsAccuracyAnalyst.staticAccuracyAnalystProperties._strDetailField, _SHPfile.Filename);
                    int _intImageNameFieldIndex = _clsUtils.getFieldIndex(strField, _SHPfile.Filename);

                    //Point reason is the reason why the image was selected for review.
                    string _strPointReason = "";
                    string _strImageName = "";

                    //Total number of images
                    _intNumPolys = _SHPfile.NumShapes;

                    //Cycle through all of the shapefile's images to check which ones were reviewed, accepted, empty etc.
                    for (int i = 0; i < _SHPfile.NumShapes; i++)
                    {
                        //Check to see if they are accepted
                        if (_SHPfile.get_CellValue(_intStatFieldIndex, i).ToString() == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.imageReviewStatus.imageReview_Accepted).ToString())
                        {
                            // The status cell is compared as text against the integer value of
                            // each imageReviewStatus member, so the cell must hold the member's
                            // number, not its name. A value that matches no member leaves the
                            // shape out of every list, though it still counts in _intNumPolys.
                            _listAcceptedImages.Add(i);
                        }

                        //Check to see if they are unreviewed
                        else if (_SHPfile.get_CellValue(_intStatFieldIndex, i).ToString() == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.imageReviewStatus.imageReview_Unreviewed).ToString())
                        {
                            // Unreviewed shapes are only counted; no reason or name is kept for
                            // them.
                            _listUnReviewedImages.Add(i);
                        }
                        //Check to see if they are for review
                        else if (_SHPfile.get_CellValue(_intStatFieldIndex, i).ToString() == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.imageReviewStatus.imageReview_For_Review).ToString())
                        {
                            // The index and the detail value are added together, which keeps the
                            // index list and the reason list in step.
                            _listReviewImages.Add(i);
                            _strPointReason = _SHPfile.get_CellValue(_intDetailFieldIndex, i).ToString();
                            _listReviewImages_Reasons.Add(_strPointReason);
                        }
                        //Check to see if there are no images associated with the shapes
                        else if (_SHPfile.get_CellValue(_intStatFieldIndex, i).ToString() == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.imageReviewStatus.imageReview_Empty).ToString())
                        {
                            // Shapes with no image are only counted, like unreviewed ones.
                            _listNoImages.Add(i);
                        }
                        //Check to see if the images where corrupt
                        else if (_SHPfile.get_CellValue(_intStatFieldIndex, i).ToString() == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.imageReviewStatus.imageReview_Corrupt).ToString())
                        {
                            // A corrupt shape lands in both lists. The summary's for-review count
                            // subtracts the corrupt count so the shape is not counted twice.
                            _listCorruptImages.Add(i);
                            //If they are corrupt they're automatically considered as for review
                            _listReviewImages.Add(i);
                            _strPointReason = _SHPfile.get_CellValue(_intDetailFieldIndex, i).ToString();
                            _listReviewImages_Reasons.Add(_strPointReason);
                        }
                    }

                    _strImageName = "";

                    //Used to store the names of the images for review so that they will be easier extracted/assigned to the table rows
                    for (int i = 0; i < _listReviewImages.Count; i++)
                    {
                        // Names are read in a second pass over the finished review list.
                        // _listReviewImages_ImageNames therefore ends in the same order as
                        // _listReviewImages, with corrupt shapes at the positions where they were
                        // found.
                        _strImageName = _SHPfile.get_CellValue(_intImageNameFieldIndex, _listReviewImages[i]).ToString();
                        _listReviewImages_ImageNames.Add(_strImageName);
                    }

                    // The shapefile is closed before any drawing; the pages after this use only
                    // the lists.
                    _SHPfile.Close();

                }    
            }           

            //Summary Page
            PdfPage pageSummaryPage;
            // The summary page is added first, so it becomes the first page of the document and
            // prints page number 1.
            pageSummaryPage = document.AddPage();
            pageSummaryPage.Size = PdfSharp.PageSize.A3;
            pageSummaryPage.TrimMargins.All = XUnit.FromPoint(30);
            
            XGraphics gfxSummaryPage = XGraphics.FromPdfPage(pageSummaryPage);
            // The fixed logo sits in a 170 by 65 box at the right edge; its x is the page width
            // minus 170.
            gfxSummaryPage.DrawImage(this._ximage_SISLogo, pageSummaryPage.Width - 170, -10, 170, 65);

            // Logo choice, repeated on every page type. Without a custom logo, the built-in
            // detailed logo fills a 290 by 65 box at the left. A custom logo larger than 290 by 65
            // pixels is scaled down, and if scaling gives no usable size the built-in logo is
            // drawn instead. A smaller custom logo is drawn at its own size.
            if (StaticReportOptions.blnIncludeCustomLogo == false)
            {
                gfxSummaryPage.DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
            }
            else
            {
                // The custom logo is loaded from disk each time a page draws it and disposed right
                // after drawing.
                XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                {
                    int intNewImageWidth;
                    int intNewImageHeight;

                    // The box is 290 by 65, the same size used for the built-in logo. A logo
                    // exceeding only one of the limits is still sent through the resize.
                    _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                    if (intNewImageWidth > 0 && intNewImageHeight > 0)
                    {
                        gfxSummaryPage.DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                    }
                    else
                    {
                        gfxSummaryPage.DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                    }

                    ximageCustomLogo.Dispose();
                }
                else
                {
                    // Drawn without a size, so PDFsharp takes the size from the image itself.
                    gfxSummaryPage.DrawImage(ximageCustomLogo, 0, -10);
                    ximageCustomLogo.Dispose();
                }
            }

            // Thick green separator under the header band, across the full page width.
            gfxSummaryPage.DrawLine(this._dftPen, new Point(0, 70), new Point((int)pageSummaryPage.Width.Value, 70));

            gfxSummaryPage.DrawString(@"ReViewer Report", this._dftFont_CG16, _defaultBrush, new XRect(240, 80, 20, 20), XStringFormats.TopLeft);

            // Project details come from UserInformation. Each line sits 15 points below the one
            // before, starting at y 110.
            gfxSummaryPage.DrawString(@"Prepared By: " + UserInformation.UserName, this._dftFont_CG12, _defaultBrush, new XRect(0, 110, 210, 220), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"Project Name: " + UserInformation.ProjectName, this._dftFont_CG12, _defaultBrush, new XRect(0, 125, 210, 220), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"Sensor Info: " + UserInformation.SensorInfo, this._dftFont_CG12, _defaultBrush, new XRect(0, 140, 210, 220), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"Sensor Resolution: " + UserInformation.GSDresolution.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 155, 210, 220), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"Vendor Name: " + UserInformation.VendorName, this._dftFont_CG12, _defaultBrush, new XRect(0, 170, 220, 220), XStringFormats.TopLeft);
            // The dates are printed with ToShortDateString, so their form follows the current
            // culture.
            gfxSummaryPage.DrawString(@"Date of Aquisition:      Start: " + UserInformation.DataAquisitionStart.ToShortDateString() + "      Finish: " + UserInformation.DataAquisitionFinish.ToShortDateString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 185, 210, 220), XStringFormats.TopLeft);
            gfxSummaryPage.DrawLine(this._dftPen, new Point(0, 205), new Point((int)pageSummaryPage.Width.Value, 205));

            gfxSummaryPage.DrawString(@"Metadata Information", this._dftFont_CG16, _defaultBrush, new XRect(220, 215, 20, 20), XStringFormats.TopLeft);

            gfxSummaryPage.DrawString(@"Index File Name: ", this._dftFont_CG12, _defaultBrush, new XRect(0, 245, 20, 20), XStringFormats.TopLeft);
            string strFilename = Path.GetFileName(StaticReportOptions._strShapeFile);
            gfxSummaryPage.DrawString(strFilename, this._dftFont_CG12, _defaultBrush, new XRect(110, 245, 20, 20), XStringFormats.TopLeft);
            // The counts sit on fixed rows 15 points apart, from 260 to 350. Adding a line means
            // shifting the section below, which starts at 370.
            gfxSummaryPage.DrawString(@"# of Polygons: " + _intNumPolys.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 260, 20, 0), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"# of Accepted Images (green): " + _listAcceptedImages.Count.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 275, 20, 0), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"# of UnReviewed Images (tan): " + _listUnReviewedImages.Count.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 290, 20, 0), XStringFormats.TopLeft);
            // Corrupt shapes are also in _listReviewImages, so they are subtracted here. For
            // example, 5 review entries of which 2 are corrupt print as 3 for review here and 2
            // possibly corrupt two lines down.
            gfxSummaryPage.DrawString(@"# of For Review Images (red): " + (_listReviewImages.Count - _listCorruptImages.Count).ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 305, 20, 0), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"# of Absent Images: " + _listNoImages.Count.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 320, 20, 0), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"# of Possibly Corrupt Images: " + _listCorruptImages.Count.ToString(), this._dftFont_CG12, _defaultBrush, new XRect(0, 335, 20, 0), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"Scaling Used:  1:" + _strScaling, this._dftFont_CG12, _defaultBrush, new XRect(0, 350, 20, 0), XStringFormats.TopLeft);


            //Tiled Image
            gfxSummaryPage.DrawLine(this._dftPen, new Point(0, 370), new Point((int)pageSummaryPage.Width.Value, 370));
            // The section title sits just under the separator at y 370; the image is drawn from y
            // 390.
            gfxSummaryPage.DrawString("Tiled-Image Area", this._dftFont_CG14, _defaultBrush, new XRect(0, 370, 20, 20), XStringFormats.TopLeft);
            // strSummaryPageImagePath must name a readable image by this point. It is loaded here
            // and disposed after drawing.
            XImage _ximage = GdiAdapter.FromFile(strSummaryPageImagePath);

            int intNewImageWidth_;
            int intNewImageHeight_;
            // The tiled image is fitted into a 700 by 400 box placed at (60, 390). The fit runs
            // even when the image is already smaller than the box.
            _clsUtils.getLogoResizeDimension(700, 400, _ximage.PixelWidth, _ximage.PixelHeight, out intNewImageWidth_, out intNewImageHeight_);

            // If the fit gives no usable size, the tiled area is left empty instead of drawing the
            // image at its own size.
            if (intNewImageWidth_ > 0 && intNewImageHeight_ > 0)
            {
                gfxSummaryPage.DrawImage(_ximage, 60, 390, intNewImageWidth_, intNewImageHeight_);
            }
            else
            {

            }
            _ximage.Dispose();

            //Footer stuff
            gfxSummaryPage.DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageSummaryPage.Height.Value, pageSummaryPage.Width - 10, pageSummaryPage.Height - 10), XStringFormats.TopLeft);
            // Footer pattern, repeated on every page: the project line at y equal to the page
            // height, the page number near the right edge 10 points lower, and the program title
            // with the creation time beside it. The counter is bumped first, so the summary page
            // prints 1.
            this._intPageNumber++;
            gfxSummaryPage.DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageSummaryPage.Width.Value - 10, pageSummaryPage.Height.Value + 10, pageSummaryPage.Width - 10, pageSummaryPage.Height), XStringFormats.TopLeft);
            gfxSummaryPage.DrawString(@"" + Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageSummaryPage.Height.Value + 10, pageSummaryPage.Width - 10, pageSummaryPage.Height - 10), XStringFormats.TopLeft);
            // Disposing the graphics object ends drawing on this page, so it must come after the
            // last draw.
            gfxSummaryPage.Dispose();

        }

        /// <summary>
        /// Draws the shapes-for-review table at 21 rows per page. All pages are created first. Page
        /// 0 gets the header and entries 0 to 20, each later page gets the same header and its own
        /// slice, and the last page draws only what remains. With an empty list, no page is added.
        /// </summary>
        private void rptImageReview_NeedReviewTablePage(PdfDocument document, SolidBrush _defaultBrush)
        {
            if (_listReviewImages.Count != 0)
            {
                //If the number of points for review exceeds more than 21 points then the table will have to span for more than one page.
                double dbl2 = _listReviewImages.Count / 21.0;

                // The page count is the ceiling of count/21: 21 entries need 1 page, 22 need 2,
                // and 45 need 3.
                int intTablesNumber = (int)Math.Ceiling(dbl2);

                //Create arrays of pages/graphics objects consisting of the number of pages needed for the table
                PdfPage[] pageTables = new PdfPage[intTablesNumber];
                XGraphics[] gfxTables = new XGraphics[intTablesNumber];

                //Initialize page objects
                for (int n = 0; n < intTablesNumber; n++)
                {
                    // All table pages are added together, so they sit in order in the document,
                    // right after the summary page.
                    pageTables[n] = document.AddPage();
                    pageTables[n].TrimMargins.All = XUnit.FromPoint(30);

                    // The margin is assigned again after the A3 size is set, so 30 points is the
                    // last value written.
                    pageTables[n].Size = PdfSharp.PageSize.A3;
                    pageTables[n].TrimMargins.All = XUnit.FromPoint(30);
                    gfxTables[n] = XGraphics.FromPdfPage(pageTables[n]);
                }

                ////Create the first page of the report
                gfxTables[0].DrawImage(this._ximage_SISLogo, pageTables[0].Width - 170, -10, 170, 65);

                if (StaticReportOptions.blnIncludeCustomLogo == false)
                {
                    gfxTables[0].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                }
                else
                {
                    XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                    if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                    {
                        int intNewImageWidth;
                        int intNewImageHeight;

                        _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                        if (intNewImageWidth > 0 && intNewImageHeight > 0)
                        {
                            gfxTables[0].DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                        }
                        else
                        {
                            gfxTables[0].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                        }

                        ximageCustomLogo.Dispose();
                    }
                    else
                    {
                        gfxTables[0].DrawImage(ximageCustomLogo, 0, -10);
                        ximageCustomLogo.Dispose();
                    }
                }

                // The header box runs from x 20 to the page width between y 128 and 153. Its
                // column dividers at 125 and 240 match those the row methods draw, so moving a
                // column here means moving it there too.
                gfxTables[0].DrawLine(this._dftPen, new Point(0, 70), new Point((int)pageTables[0].Width.Value, 70));
                gfxTables[0].DrawString(@"Image Review: Shapes Up For Review", this._dftFont_CG14, _defaultBrush, new XRect(0, 75, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF((float)pageTables[0].Width.Value, 128f));
                gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF(20f, 153f));
                gfxTables[0].DrawLine(this._dftPenSkinny, new PointF((float)pageTables[0].Width.Value, 128f), new PointF((float)pageTables[0].Width.Value, 153f));

                gfxTables[0].DrawString(@"Shape Index", this._dftFont_Times12, XBrushes.Black, new XRect(40, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(125f, 128f), new PointF(125f, 153f));

                gfxTables[0].DrawString(@"Image Name", this._dftFont_Times12, XBrushes.Black, new XRect(145, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(240f, 128f), new PointF(240f, 153f));

                gfxTables[0].DrawString(@"Reason For Review", this._dftFont_Times12, XBrushes.Black, new XRect(340, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);

                //Display each row
                for (int i = 0; i < _listReviewImages.Count; i++)
                {
                    // Only indexes 0 to 20 go on page 0; the loop breaks at index 21, whose entry
                    // belongs to a later page.
                    if ((i + 1) < 22)//First 21 images are drawn on the first page
                    {
                        rptImageReviewDrawRowFirstPage(i, gfxTables, pageTables);
                    }
                    else
                    {
                        break;
                    }
                }

                gfxTables[0].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                this._intPageNumber++;
                gfxTables[0].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
                gfxTables[0].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                // Page 0 is finished and disposed before the later pages are drawn, which keeps
                // the page numbers in document order.
                gfxTables[0].Dispose();

                //If there are more than one pages that need to be drawn for the table
                if (intTablesNumber > 1)
                {
                    // Each later page repeats the logo, title and column header of page 0. Some
                    // sizes are read from pageTables[0], which gives the same values here because
                    // every table page is A3.
                    for (int n = 1; n < intTablesNumber; n++)
                    {
                        gfxTables[n].DrawImage(this._ximage_SISLogo, pageTables[n].Width - 170, -10, 170, 65);

                        if (StaticReportOptions.blnIncludeCustomLogo == false)
                        {
                            gfxTables[n].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                        }
                        else
                        {
                            XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                            if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                            {
                                int intNewImageWidth;
                                int intNewImageHeight;

                                _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                                if (intNewImageWidth > 0 && intNewImageHeight > 0)
                                {
                                    gfxTables[n].DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                                }
                                else
                                {
                                    gfxTables[n].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                                }

                                ximageCustomLogo.Dispose();
                            }
                            else
                            {
                                gfxTables[n].DrawImage(ximageCustomLogo, 0, -10);
                                ximageCustomLogo.Dispose();
                            }
                        }

                        gfxTables[n].DrawLine(this._dftPen, new Point(0, 70), new Point((int)pageTables[n].Width.Value, 70));
                        // Title, header frame and column names repeat those of page 0 at the same
                        // positions.
                        gfxTables[n].DrawString(@"Image Review: Shapes Up For Review", this._dftFont_CG14, _defaultBrush, new XRect(0, 75, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF((float)pageTables[0].Width.Value, 128f));
                        gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF(20f, 153f));
                        gfxTables[n].DrawLine(this._dftPenSkinny, new PointF((float)pageTables[0].Width.Value, 128f), new PointF((float)pageTables[0].Width.Value, 153f));

                        gfxTables[n].DrawString(@"Shape Index", this._dftFont_Times12, XBrushes.Black, new XRect(40, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(125f, 128f), new PointF(125f, 153f));
                        gfxTables[n].DrawString(@"Image Name", this._dftFont_Times12, XBrushes.Black, new XRect(145, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(240f, 128f), new PointF(240f, 153f));
                        gfxTables[n].DrawString(@"Reason For Review", this._dftFont_Times12, XBrushes.Black, new XRect(340, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        //Display each row

                        int intCuttentAcceptedRowNumber_From = (intTablesNumber - 1) * 21 + 1;
                        // intCuttentAcceptedRowNumber_From equals n*21+1 on the last page. It is
                        // the one-based position of that page's first entry: with 45 entries and 3
                        // pages, it is 2*21+1 = 43. Middle pages ignore it and draw through
                        // rptImageReviewDrawRowRestOfPages.
                        if (n < intTablesNumber - 1)
                        {
                            //For all pages except the last one
                            for (int i = 0; i < 22; i++)
                            {
                                // The i+1 < 22 test lets i run from 0 to 20 and breaks at 21,
                                // giving exactly 21 rows per middle page.
                                if ((i + 1) < 22)//21 images are drawn on each page
                                {
                                    rptImageReviewDrawRowRestOfPages(i, gfxTables, pageTables, (n));
                                }
                                else
                                {
                                    break;
                                }
                            }
                            gfxTables[n].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                            this._intPageNumber++;
                            gfxTables[n].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
                            gfxTables[n].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                            gfxTables[n].Dispose();
                        }
                        else if (n == intTablesNumber - 1)//For the last page where the number of rows will be the reamining images
                        {
                            // The row count on the last page is the remainder after the full
                            // pages: with 45 entries, 45 - 2*21 = 3 rows.
                            for (int i = 0; i < _listReviewImages.Count - (n * 21); i++)
                            {
                                // The position advances after each row and stops once it equals
                                // the list count. With 45 entries, row 0 draws position 43 (index
                                // 42), row 1 position 44, and row 2 position 45 (index 44), the
                                // last entry.
                                if (intCuttentAcceptedRowNumber_From == _listReviewImages.Count)
                                {
                                    rptImageReviewDrawLastPage(i, gfxTables, pageTables, (n), intCuttentAcceptedRowNumber_From);
                                }
                                else
                                {
                                    rptImageReviewDrawLastPage(i, gfxTables, pageTables, (n), intCuttentAcceptedRowNumber_From);
                                    intCuttentAcceptedRowNumber_From++;
                                }
                            }
                            gfxTables[n].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                            this._intPageNumber++;
                            gfxTables[n].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
                            gfxTables[n].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                            gfxTables[n].Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the points table from _dataTableUsed at 4 points per page, following the same
        /// scheme as the shape table: pages created first, page 0 with rows 0 to 3, middle pages
        /// with four rows each, and the last page with the remainder. Each point takes a tall block
        /// holding its coordinates, reason, initials, tile ID and comment.
        /// </summary>
        private void rptImageReview_ReviewPointsTablePage(PdfDocument document, SolidBrush _defaultBrush)
        {
            #region Points Table

            //If the number of points for review exceeds more than 4 points then the table will have to span for more than one page.
            double dbl2 = this._dataTableUsed.Rows.Count / 4.0;

            // The page count is the ceiling of rows/4: 4 rows need 1 page, 5 need 2, and 9 need 3.
            // createReport calls this only when there is at least one row, so page 0 exists.
            int intUsedTablesNumber = (int)Math.Ceiling(dbl2);

            //Create arrays of pages/graphics objects consisting of the number of pages needed for the table
            PdfPage[] pageTables = new PdfPage[intUsedTablesNumber];
            XGraphics[] gfxTables = new XGraphics[intUsedTablesNumber];

            //Initialize page objects
            for (int n = 0; n < intUsedTablesNumber; n++)
            {
                pageTables[n] = document.AddPage();
                pageTables[n].TrimMargins.All = XUnit.FromPoint(30);

                pageTables[n].Size = PdfSharp.PageSize.A3;
                pageTables[n].TrimMargins.All = XUnit.FromPoint(30);
                gfxTables[n] = XGraphics.FromPdfPage(pageTables[n]);
            }

            //Create the first page of the report
            gfxTables[0].DrawImage(this._ximage_SISLogo, pageTables[0].Width - 170, -10, 170, 65);

            if (StaticReportOptions.blnIncludeCustomLogo == false)
            {
                gfxTables[0].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
            }
            else
            {
                XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                {
                    int intNewImageWidth;
                    int intNewImageHeight;

                    _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                    if (intNewImageWidth > 0 && intNewImageHeight > 0)
                    {
                        gfxTables[0].DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                    }
                    else
                    {
                        gfxTables[0].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                    }

                    ximageCustomLogo.Dispose();
                }
                else
                {
                    gfxTables[0].DrawImage(ximageCustomLogo, 0, -10);
                    ximageCustomLogo.Dispose();
                }
            }

            gfxTables[0].DrawLine(this._dftPen, new Point(0, 70), new Point((int)pageTables[0].Width.Value, 70));
            // Same header band as the shape table, with a two-level column header below it.
            gfxTables[0].DrawString(@"Image Review: Points Up For Review", this._dftFont_CG14, _defaultBrush, new XRect(0, 75, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF((float)pageTables[0].Width.Value, 128f));
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF(20f, 153f));
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF((float)pageTables[0].Width.Value, 128f), new PointF((float)pageTables[0].Width.Value, 153f));

            // ID sits on the upper band. X1, Y1, Reason and Initials sit on the lower band at y
            // 153. The dividers at x 115, 230, 345 and 555 line up with those the point row
            // methods draw.
            gfxTables[0].DrawString(@"ID", this._dftFont_Times12, XBrushes.Black, new XRect(40, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(115f, 149f), new PointF(115f, 173f));
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(345f, 128f), new PointF(345f, 150f));

            gfxTables[0].DrawString(@"X1", this._dftFont_Times12, XBrushes.Black, new XRect(145, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(230f, 149f), new PointF(230f, 173f));
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(20f, 173f), new PointF((float)pageTables[0].Width.Value, 173f));

            gfxTables[0].DrawString(@"Y1", this._dftFont_Times12, XBrushes.Black, new XRect(260, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(345f, 149f), new PointF(345f, 173f));

            gfxTables[0].DrawString(@"Reason", this._dftFont_Times12, XBrushes.Black, new XRect(375, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].DrawLine(this._dftPenSkinny, new PointF(555f, 149f), new PointF(555f, 173f));

            gfxTables[0].DrawString(@"Initials", this._dftFont_Times12, XBrushes.Black, new XRect(565, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);

            //Pages drawing
            for (int i = 0; i < this._dataTableUsed.Rows.Count; i++)
            {
                // Only rows 0 to 3 go on page 0.
                if ((i + 1) < 5)//First 4 points are drawn on the first page
                {
                    rptImageReviewPointsDrawRowFirstPage(i, gfxTables, pageTables);
                }
                else
                {
                    break;
                }
            }

            gfxTables[0].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            this._intPageNumber++;
            gfxTables[0].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
            gfxTables[0].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
            gfxTables[0].Dispose();

            //If there are more than one pages that need to be drawn for the table
            if (intUsedTablesNumber > 1)
            {
                for (int n = 1; n < intUsedTablesNumber; n++)
                {
                    gfxTables[n].DrawImage(this._ximage_SISLogo, pageTables[n].Width - 170, -10, 170, 65);

                    if (StaticReportOptions.blnIncludeCustomLogo == false)
                    {
                        gfxTables[n].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                    }
                    else
                    {
                        XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                        if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                        {
                            int intNewImageWidth;
                            int intNewImageHeight;

                            _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                            if (intNewImageWidth > 0 && intNewImageHeight > 0)
                            {
                                gfxTables[n].DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                            }
                            else
                            {
                                gfxTables[n].DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                            }

                            ximageCustomLogo.Dispose();
                        }
                        else
                        {
                            gfxTables[n].DrawImage(ximageCustomLogo, 0, -10);
                            ximageCustomLogo.Dispose();
                        }
                    }

                    gfxTables[n].DrawLine(this._dftPen, new Point(0, 70), new Point((int)pageTables[n].Width.Value, 70));
                    gfxTables[n].DrawString(@"Image Review: Points Up For Review", this._dftFont_CG14, _defaultBrush, new XRect(0, 75, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF((float)pageTables[0].Width.Value, 128f));
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(20f, 128f), new PointF(20f, 153f));
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF((float)pageTables[0].Width.Value, 128f), new PointF((float)pageTables[0].Width.Value, 153f));

                    gfxTables[n].DrawString(@"ID", this._dftFont_Times12, XBrushes.Black, new XRect(40, 133, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(115f, 149f), new PointF(115f, 173f));
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(345f, 128f), new PointF(345f, 150f));

                    gfxTables[n].DrawString(@"X1", this._dftFont_Times12, XBrushes.Black, new XRect(145, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(230f, 149f), new PointF(230f, 173f));
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(20f, 173f), new PointF((float)pageTables[0].Width.Value, 173f));

                    gfxTables[n].DrawString(@"Y1", this._dftFont_Times12, XBrushes.Black, new XRect(260, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(345f, 149f), new PointF(345f, 173f));

                    gfxTables[n].DrawString(@"Reason", this._dftFont_Times12, XBrushes.Black, new XRect(375, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                    gfxTables[n].DrawLine(this._dftPenSkinny, new PointF(555f, 149f), new PointF(555f, 173f));

                    gfxTables[n].DrawString(@"Initials", this._dftFont_Times12, XBrushes.Black, new XRect(565, 153, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);

                    // One-based position of the first row on the last page: with 9 rows and 3
                    // pages, it is 2*4+1 = 9.
                    int intCuttentPointNumber_From = (intUsedTablesNumber - 1) * 4 + 1;
                    if (n < intUsedTablesNumber - 1)
                    {
                        //For all pages except the last one
                        for (int i = 0; i < 5; i++)
                        {
                            // Breaks at i = 4, so each middle page draws exactly 4 rows.
                            if ((i + 1) < 5)//Next 4 points are drawn on another page
                            {
                                rptImageReviewPointsDrawRowRestOfPages(i, gfxTables, pageTables, (n));
                            }
                            else
                            {
                                break;
                            }
                        }
                        gfxTables[n].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        this._intPageNumber++;
                        gfxTables[n].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
                        gfxTables[n].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        gfxTables[n].Dispose();
                    }
                    else if (n == intUsedTablesNumber - 1)//For the last page where the number of rows will be the reamining images
                    {
                        // The last page draws the rows left over: 9 - 2*4 = 1. The position
                        // advances after each row until it equals the row count, and
                        // rptImageReviewPointsDrawLastPage subtracts 1 to get the row index.
                        for (int i = 0; i < this._dataTableUsed.Rows.Count - (n * 4); i++)
                        {
                            if (intCuttentPointNumber_From == this._dataTableUsed.Rows.Count)
                            {
                                rptImageReviewPointsDrawLastPage(i, gfxTables, pageTables, (n), intCuttentPointNumber_From);
                            }
                            else
                            {
                                rptImageReviewPointsDrawLastPage(i, gfxTables, pageTables, (n), intCuttentPointNumber_From);
                                intCuttentPointNumber_From++;
                            }
                        }
                        gfxTables[n].DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        this._intPageNumber++;
                        gfxTables[n].DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageTables[0].Width.Value - 10, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height), XStringFormats.TopLeft);
                        gfxTables[n].DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageTables[0].Height.Value + 10, pageTables[0].Width - 10, pageTables[0].Height - 10), XStringFormats.TopLeft);
                        gfxTables[n].Dispose();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Draws row i of the shape table on page 0. The row holds a red one-based row number, the
        /// shape index in blue, the image name with strImageType appended, and the reason comment
        /// looked up from its abbreviation. Each row sits 30 points below the one before, starting
        /// at y 153.
        /// </summary>
        public void rptImageReviewDrawRowFirstPage(int i, XGraphics[] gfx_table, PdfPage[] tablePage)
        {

            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            //row number
            string row_num;
            double Top;
            // The i == 0 branch gives the same values as the general case: 0*30+153 = 153 and
            // "1)". For example, i = 2 gives "3)" at y 213.
            if (i == 0)
            {
                row_num = "1)";
                Top = 153;
            }
            else
            {
                row_num = (i + 1).ToString() + ")";
                Top = (i * 30) + 153;
            }
            gfx_table[0].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // Each row is 28.5 points tall on a 30-point pitch. The side lines always start at
            // 153, so each row redraws the frame edges down to its own bottom.
            double bottom = Top + 28.5;
            //Number line
            gfx_table[0].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[0].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            gfx_table[0].DrawLine(black_Pen1, new Point(20, 153), new Point((int)tablePage[0].Width.Value, 153));

            //Image ID
            string ID_num = this._listReviewImages[i].ToString();
            gfx_table[0].DrawString(ID_num, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // Column dividers at 125 and 240 line up with the header drawn on the page.
            gfx_table[0].DrawLine(black_Pen1, new PointF(20, (float)bottom), new PointF((int)tablePage[0].Width.Value, (float)bottom));
            gfx_table[0].DrawLine(black_Pen1, new PointF(240, 153), new PointF(240, (float)bottom));
            gfx_table[0].DrawLine(black_Pen1, new PointF(125, 153), new PointF(125, (float)bottom));
            
            //New Image Name
            gfx_table[0].DrawString(this._listReviewImages_ImageNames[i] + this.strImageType, lgnd_1Font_Times12, brush, new XRect(130, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Reason
            string strTempExReason = "";
            // Linear scan with no break: if an abbreviation appears more than once, the last match
            // wins. An abbreviation with no match leaves the reason blank. The list ends with the
            // OT/Other pair added by populateExclusionShapeReasons.
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Shapes.Count; k++)
            {
                if (_listReviewImages_Reasons[i] == strExclusiveReasons_Abbreviation_Shapes[k])
                {
                    strTempExReason = strExclusiveReasons_Comments_Shapes[k];
                }
            }
            gfx_table[0].DrawString(strTempExReason, lgnd_1Font_Times12, brush, new XRect(250, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Draws row i of a middle page of the shape table. intAcceptedImagesCntStart is the
        /// one-based position of the page's first entry (21*page+1), so on page 1, row 0 is entry
        /// index 21 and is labelled "22)". The layout matches the first-page row method.
        /// </summary>
        public void rptImageReviewDrawRowRestOfPages(int i, XGraphics[] gfx_table, PdfPage[] tablePage, int page)
        {
            string row_num;
            double temp_y = 28.5;
            double top = (i * temp_y);
            int intAcceptedImagesCntStart = (21 * page) + 1;
            // cur_point is the zero-based index into the parallel lists, i + 21*page; for example,
            // page 2, row 5 gives 47.
            int cur_point = i + intAcceptedImagesCntStart - 1;

            row_num = (i + intAcceptedImagesCntStart).ToString() + ")";

            // The vertical position depends only on i, so every page starts its rows at 153.
            double Top = (i * 30) + 153; ;
            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            XFont lgnd_2Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_2Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_2Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen2 = new Pen(Color.Black);


            // Rectangle sizes come from tablePage[0]. All table pages are A3, so the values match
            // this page.
            gfx_table[page].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Number line
            double bottom = Top + 28.5;
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            gfx_table[page].DrawLine(black_Pen1, new Point(20, 153), new Point((int)tablePage[0].Width.Value, 153));

            //Image ID
            string ID_num2 = _listReviewImages[cur_point].ToString();
            gfx_table[page].DrawString(ID_num2, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // The bottom line's coordinates are cast to int here, unlike the first-page method, so
            // the line lands on a whole point: row 1 has bottom 153+30+28.5 = 211.5, drawn at 211.
            gfx_table[page].DrawLine(black_Pen1, new Point(20, (int)bottom), new Point((int)tablePage[0].Width.Value, (int)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF(240, 153), new PointF(240, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF(125, 153), new PointF(125, (float)bottom));

            //New Image Name
            gfx_table[page].DrawString(_listReviewImages_ImageNames[cur_point] + this.strImageType, lgnd_1Font_Times12, brush, new XRect(130, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Reason
            string strTempExReason = "";
            // Same last-match lookup as on page 0, keyed by cur_point.
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Shapes.Count; k++)
            {
                if (_listReviewImages_Reasons[cur_point] == strExclusiveReasons_Abbreviation_Shapes[k])
                {
                    strTempExReason = strExclusiveReasons_Comments_Shapes[k];
                }
            }
            gfx_table[page].DrawString(strTempExReason, lgnd_1Font_Times12, brush, new XRect(250, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Draws row i of the final shape page. The entry comes from cur_point, a one-based
        /// position supplied by the caller, so index cur_point-1 is read from each parallel list.
        /// The row label is still computed from page and i.
        /// </summary>
        public void rptImageReviewDrawLastPage(int i, XGraphics[] gfx_table, PdfPage[] tablePage, int page, int cur_point)
        {
            string row_num;
            double temp_y = 28.5;
            double top = (i * temp_y);
            int intAcceptedImagesCntStart = (21 * page) + 1;
            int intAcceptedImagesCntEnd = 21 * page + i;

            // The label is i + 21*page + 1: page 2, row 0 is "43)", which matches the position 43
            // the caller passes for that row.
            row_num = (i + intAcceptedImagesCntStart).ToString() + ")";

            double Top = (i * 30) + 153; ;
            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            XFont lgnd_2Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_2Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_2Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen2 = new Pen(Color.Black);


            gfx_table[page].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Number line
            double bottom = Top + 28.5;
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            gfx_table[page].DrawLine(black_Pen1, new Point(20, 153), new Point((int)tablePage[0].Width.Value, 153));

            //Image ID
            string ID_num2 = _listReviewImages[cur_point - 1].ToString();
            // cur_point is one-based, hence the -1 when it was used to index the list.
            gfx_table[page].DrawString(ID_num2, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new Point(20, (int)bottom), new Point((int)tablePage[0].Width.Value, (int)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF(240, 153), new PointF(240, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF(125, 153), new PointF(125, (float)bottom));

            //New Image Name
            gfx_table[page].DrawString(_listReviewImages_ImageNames[cur_point - 1] + this.strImageType, lgnd_1Font_Times12, brush, new XRect(130, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Reason
            string strTempExReason = "";
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Shapes.Count; k++)
            {
                if (_listReviewImages_Reasons[cur_point - 1] == strExclusiveReasons_Abbreviation_Shapes[k])
                {
                    strTempExReason = strExclusiveReasons_Comments_Shapes[k];
                }
            }
            gfx_table[page].DrawString(strTempExReason, lgnd_1Font_Times12, brush, new XRect(250, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Draws point row i of _dataTableUsed on page 0 as a 157-point block starting at y 190.
        /// The block holds an ID line, an X1/Y1/Reason/Initials line, a tile ID line, and a comment
        /// of up to two text rows.
        /// </summary>
        public void rptImageReviewPointsDrawRowFirstPage(int i, XGraphics[] gfx_table, PdfPage[] tablePage)
        {

            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            //row number
            string row_num;
            double Top;
            // Row i starts at 190 + 157*i: row 1 at 347 and row 3 at 661, whose bottom is
            // 661+132.5 = 793.5.
            if (i == 0)
            {
                row_num = "1)";
                Top = 190;
            }
            else
            {
                row_num = (i + 1).ToString() + ")";
                Top = (i * 157) + 190;
            }
            gfx_table[0].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // halfMark (Top+45) separates the data line from the tile ID line. The column dividers
            // run up from it: 35 points at x 115, 230 and 555, and 69 points at x 345.
            double halfMark = Top + 45;
            double bottom = Top + 132.5;
            //Number line
            gfx_table[0].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[0].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            // Every row draws this line at y 148 across the table, so rows after the first redraw
            // it over the header.
            gfx_table[0].DrawLine(black_Pen1, new Point(20, 148), new Point((int)tablePage[0].Width.Value, 148));

            //Image ID
            string point_temp_x1 = this._dataTableUsed.Rows[i]["x1"].ToString();
            // Double.Parse uses the current culture, so the stored text must use that culture's
            // decimal separator; text it cannot parse throws FormatException. The value is rounded
            // to 3 decimals with midpoints away from zero, so 12.3456 prints as 12.346.
            double x1 = Double.Parse(point_temp_x1);
            double d_x1 = Math.Round(x1, 3, MidpointRounding.AwayFromZero);

            string point_temp_y1 = this._dataTableUsed.Rows[i]["y1"].ToString();
            double y1 = Double.Parse(point_temp_y1);
            double d_y1 = Math.Round(y1, 3, MidpointRounding.AwayFromZero);

            string strIDFieldValue = this._dataTableUsed.Rows[i]["ID"].ToString();
            // The ID is drawn 10 points above Top, in the band above the line drawn at Top+10.
            gfx_table[0].DrawString(strIDFieldValue, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top - 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(black_Pen1, new PointF(20, (float)(Top + 10)), new PointF((float)tablePage[0].Width.Value, (float)(Top + 10)));
            gfx_table[0].DrawLine(black_Pen1, new PointF(230, (float)halfMark), new PointF(230, (float)(halfMark - 35)));
            gfx_table[0].DrawLine(black_Pen1, new PointF(115, (float)halfMark), new PointF(115, (float)(halfMark - 35)));
            gfx_table[0].DrawLine(black_Pen1, new PointF(345, (float)halfMark), new PointF(345, (float)(halfMark - 69)));

            gfx_table[0].DrawString(d_x1.ToString(), lgnd_1Font_Times12, brush, new XRect(130, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawString(d_y1.ToString(), lgnd_1Font_Times12, brush, new XRect(240, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormat.TopLeft);

            string strPointReason = "";
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Points.Count; k++)
            {
                // Same last-match lookup as the shape rows, against the point reason lists.
                if (_dataTableUsed.Rows[i]["Reason"].ToString() == strExclusiveReasons_Abbreviation_Points[k])
                {
                    strPointReason = strExclusiveReasons_Comments_Points[k];
                }
            }
            gfx_table[0].DrawString(strPointReason, lgnd_1Font_Times12, brush, new XRect(355, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(black_Pen1, new PointF(555, (float)halfMark), new PointF(555, (float)(halfMark - 35)));

            string strInitials = this._dataTableUsed.Rows[i]["Initials"].ToString();
            // Initials are drawn right of the divider at x 555.
            gfx_table[0].DrawString(strInitials, lgnd_1Font_Times12, brush, new XRect(565, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Tile ID
            gfx_table[0].DrawLine(black_Pen1, new PointF(20, (float)halfMark), new PointF((int)tablePage[0].Width.Value, (float)halfMark));
            string tileID = this._dataTableUsed.Rows[i]["TileID"].ToString();
            // The tile ID has its own band, between halfMark and halfMark+28.5.
            gfx_table[0].DrawString(@"Tile ID:    " + tileID, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 5, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Comments
            gfx_table[0].DrawLine(black_Pen1, new PointF(20, (float)halfMark + 28.5f), new PointF((int)tablePage[0].Width.Value, (float)halfMark + 28.5f));
            string strCommentLine1;
            string strCommentLine2;
            // Comments of 98 characters or more are split by character count, with no word
            // wrapping: the first 98 go on line one and the rest, of any length, on line two. A
            // 120-character comment gives 98 and 22. At exactly 98, the second loop never runs and
            // strCommentLine2 stays null; the concatenation above treats the null start as empty.
            if (_dataTableGlobal.Rows[i]["Comment"].ToString().Length >= 98)
            {
                char[] chrComment = _dataTableGlobal.Rows[i]["Comment"].ToString().ToCharArray();
                strCommentLine1 = null;
                strCommentLine2 = null;
                for (int j = 0; j < 98; j++)
                {
                    strCommentLine1 = (strCommentLine1 + chrComment[j].ToString());
                }
                for (int j = 98; j < chrComment.Length; j++)
                {
                    strCommentLine2 = strCommentLine2 + chrComment[j].ToString();
                }
            }
            else
            {
                // Shorter comments fit on one line, and the second line is drawn empty.
                strCommentLine1 = this._dataTableGlobal.Rows[i]["Comment"].ToString();
                strCommentLine2 = "";
            }

            gfx_table[0].DrawString(@"Comment: " + strCommentLine1, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 35, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            // The second line starts at x 84, under the text after "Comment: ". On this first page
            // the two lines sit 35 and 45 below halfMark; the other pages use 40 and 50.
            gfx_table[0].DrawString(strCommentLine2, lgnd_1Font_Times12, brush, new XRect(84, halfMark + 45, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(black_Pen1, new PointF(20, (float)bottom), new PointF((int)tablePage[0].Width.Value, (float)bottom));
        }

        /// <summary>
        /// Middle-page version of the point row. cur_point = i + 4*page selects the row of both
        /// _dataTableUsed and _dataTableGlobal; for example, page 1, row 2 reads index 6 and is
        /// labelled "7)". The layout matches the first-page method except for the comment line
        /// offsets.
        /// </summary>
        public void rptImageReviewPointsDrawRowRestOfPages(int i, XGraphics[] gfx_table, PdfPage[] tablePage, int page)
        {
            string row_num;
            double temp_y = 28.5;
            double top = (i * temp_y);
            int intUsedPagesCntStart = (4 * page) + 1;
            int cur_point = i + intUsedPagesCntStart - 1;

            row_num = (i + intUsedPagesCntStart).ToString() + ")";

            // The vertical layout depends only on i, so each page restarts its rows at 190.
            double Top = (i * 157) + 190;
            double bottom = Top + 132.5;
            double halfMark = Top + 45;


            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            XFont lgnd_2Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_2Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_2Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen2 = new Pen(Color.Black);


            gfx_table[page].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Number line
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            gfx_table[page].DrawLine(black_Pen1, new Point(20, 148), new Point((int)tablePage[0].Width.Value, 148));

            //Image ID
            string point_temp_x12 = this._dataTableUsed.Rows[cur_point]["x1"].ToString();
            double x12 = Double.Parse(point_temp_x12);
            double d_x12 = Math.Round(x12, 3, MidpointRounding.AwayFromZero);

            string point_temp_y12 = this._dataTableUsed.Rows[cur_point]["y1"].ToString();
            double y12 = Double.Parse(point_temp_y12);
            double d_y12 = Math.Round(y12, 3, MidpointRounding.AwayFromZero);

            string strIDFieldValue = this._dataTableUsed.Rows[cur_point]["ID"].ToString();
            gfx_table[page].DrawString(strIDFieldValue, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top - 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)(Top + 10)), new PointF((float)tablePage[0].Width.Value, (float)(Top + 10)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(230, (float)halfMark), new PointF(230, (float)(halfMark - 35)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(115, (float)halfMark), new PointF(115, (float)(halfMark - 35)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(345, (float)halfMark), new PointF(345, (float)(halfMark - 69)));

            gfx_table[page].DrawString(d_x12.ToString(), lgnd_1Font_Times12, brush, new XRect(130, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawString(d_y12.ToString(), lgnd_1Font_Times12, brush, new XRect(240, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormat.TopLeft);

            string strPointReason = "";
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Points.Count; k++)
            {
                if (_dataTableUsed.Rows[cur_point]["Reason"].ToString() == strExclusiveReasons_Abbreviation_Points[k])
                {
                    strPointReason = strExclusiveReasons_Comments_Points[k];
                }
            }
            gfx_table[page].DrawString(strPointReason, lgnd_1Font_Times12, brush, new XRect(355, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new PointF(555, (float)halfMark), new PointF(555, (float)(halfMark - 35)));

            string strInitials = this._dataTableUsed.Rows[cur_point]["Initials"].ToString();
            gfx_table[page].DrawString(strInitials, lgnd_1Font_Times12, brush, new XRect(565, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Tile ID
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)halfMark), new PointF((int)tablePage[0].Width.Value, (float)halfMark));
            string tileID = this._dataTableUsed.Rows[cur_point]["TileID"].ToString();
            gfx_table[page].DrawString(@"Tile ID:    " + tileID, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 5, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Comments
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)halfMark + 28.5f), new PointF((int)tablePage[0].Width.Value, (float)halfMark + 28.5f));
            string strCommentLine1;
            string strCommentLine2;
            // Same 98-character split as on the first page, reading _dataTableGlobal at cur_point.
            if (_dataTableGlobal.Rows[cur_point]["Comment"].ToString().Length >= 98)
            {
                char[] chrComment = _dataTableGlobal.Rows[cur_point]["Comment"].ToString().ToCharArray();
                strCommentLine1 = null;
                strCommentLine2 = null;
                for (int j = 0; j < 98; j++)
                {
                    strCommentLine1 = (strCommentLine1 + chrComment[j].ToString());
                }
                for (int j = 98; j < chrComment.Length; j++)
                {
                    strCommentLine2 = strCommentLine2 + chrComment[j].ToString();
                }
            }
            else
            {
                strCommentLine1 = this._dataTableGlobal.Rows[cur_point]["Comment"].ToString();
                strCommentLine2 = "";
            }

            gfx_table[page].DrawString(@"Comment: " + strCommentLine1, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 40, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawString(strCommentLine2, lgnd_1Font_Times12, brush, new XRect(84, halfMark + 50, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)bottom), new PointF((int)tablePage[0].Width.Value, (float)bottom));
        }


        /// <summary>
        /// Final-page version of the point row. It reads row cur_point-1, a one-based position from
        /// the caller, while the label comes from page and i. For 9 rows the last page gets
        /// cur_point 9, reads index 8 and labels it "9)".
        /// </summary>
        public void rptImageReviewPointsDrawLastPage(int i, XGraphics[] gfx_table, PdfPage[] tablePage, int page, int cur_point)
        {
            string row_num;
            double temp_y = 28.5;
            double top = (i * temp_y);
            int intUsedPagesCntStart = (4 * page) + 1;
            int intUsedPagesCntEnd = 4 * page + i;

            row_num = (i + intUsedPagesCntStart).ToString() + ")";

            double Top = (i * 157) + 190;
            double bottom = Top + 132.5;
            double halfMark = Top + 45;


            XBrush brush = Brushes.Gray.ToXBrush();
            XFont lgnd_1Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            Pen black_Pen1 = new Pen(Color.Black);
            XFont lgnd_1Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_1Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            XFont lgnd_2Font_Times12 = new XFont(@"Times", 12, XFontStyle.Regular);
            XFont lgnd_2Font_Times10 = new XFont(@"Times", 10, XFontStyle.Bold);
            XFont lgnd_2Font_Times10_2 = new XFont(@"Times", 10, XFontStyle.Regular);
            Pen black_Pen2 = new Pen(Color.Black);


            gfx_table[page].DrawString(row_num, lgnd_1Font_Times10_2, XBrushes.Red, new XRect(0, Top, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Number line
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, 153), new PointF(20, (float)bottom));
            gfx_table[page].DrawLine(black_Pen1, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)bottom));

            gfx_table[page].DrawLine(black_Pen1, new Point(20, 148), new Point((int)tablePage[0].Width.Value, 148));

            //Image ID
            string point_temp_x12 = this._dataTableUsed.Rows[cur_point - 1]["x1"].ToString();
            double x12 = Double.Parse(point_temp_x12);
            double d_x12 = Math.Round(x12, 3, MidpointRounding.AwayFromZero);

            string point_temp_y12 = this._dataTableUsed.Rows[cur_point - 1]["y1"].ToString();
            double y12 = Double.Parse(point_temp_y12);
            double d_y12 = Math.Round(y12, 3, MidpointRounding.AwayFromZero);

            string strIDFieldValue = this._dataTableUsed.Rows[cur_point - 1]["ID"].ToString();
            gfx_table[page].DrawString(strIDFieldValue, lgnd_1Font_Times10, XBrushes.Blue, new XRect(30, Top - 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // This line takes its width from tablePage[page] while the others use tablePage[0].
            // Every table page is A3, so the result is the same.
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)(Top + 10)), new PointF((float)tablePage[page].Width.Value, (float)(Top + 10)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(230, (float)halfMark), new PointF(230, (float)(halfMark - 35)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(115, (float)halfMark), new PointF(115, (float)(halfMark - 35)));
            gfx_table[page].DrawLine(black_Pen1, new PointF(345, (float)halfMark), new PointF(345, (float)(halfMark - 69)));

            gfx_table[page].DrawString(d_x12.ToString(), lgnd_1Font_Times12, brush, new XRect(130, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawString(d_y12.ToString(), lgnd_1Font_Times12, brush, new XRect(240, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormat.TopLeft);

            string strPointReason = "";
            for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Points.Count; k++)
            {
                if (_dataTableUsed.Rows[cur_point - 1]["Reason"].ToString() == strExclusiveReasons_Abbreviation_Points[k])
                {
                    strPointReason = strExclusiveReasons_Comments_Points[k];
                }
            }
            gfx_table[page].DrawString(strPointReason, lgnd_1Font_Times12, brush, new XRect(355, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new PointF(555, (float)halfMark), new PointF(555, (float)(halfMark - 35)));

            string strInitials = this._dataTableUsed.Rows[cur_point - 1]["Initials"].ToString();
            gfx_table[page].DrawString(strInitials, lgnd_1Font_Times12, brush, new XRect(565, Top + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Tile ID
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)halfMark), new PointF((int)tablePage[0].Width.Value, (float)halfMark));
            string tileID = this._dataTableUsed.Rows[cur_point - 1]["TileID"].ToString();
            gfx_table[page].DrawString(@"Tile ID:    " + tileID, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 5, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Comments
            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)halfMark + 28.5f), new PointF((int)tablePage[0].Width.Value, (float)halfMark + 28.5f));
            string strCommentLine1;
            string strCommentLine2;
            // Same 98-character split, reading _dataTableGlobal at cur_point-1.
            if (_dataTableGlobal.Rows[cur_point - 1]["Comment"].ToString().Length >= 98)
            {
                char[] chrComment = _dataTableGlobal.Rows[cur_point - 1]["Comment"].ToString().ToCharArray();
                strCommentLine1 = null;
                strCommentLine2 = null;
                for (int j = 0; j < 98; j++)
                {
                    strCommentLine1 = (strCommentLine1 + chrComment[j].ToString());
                }
                for (int j = 98; j < chrComment.Length; j++)
                {
                    strCommentLine2 = strCommentLine2 + chrComment[j].ToString();
                }
            }
            else
            {
                strCommentLine1 = this._dataTableGlobal.Rows[cur_point - 1]["Comment"].ToString();
                strCommentLine2 = "";
            }

            gfx_table[page].DrawString(@"Comment: " + strCommentLine1, lgnd_1Font_Times12, brush, new XRect(30, halfMark + 40, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawString(strCommentLine2, lgnd_1Font_Times12, brush, new XRect(84, halfMark + 50, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(black_Pen1, new PointF(20, (float)bottom), new PointF((int)tablePage[0].Width.Value, (float)bottom));
        }

        /// <summary>
        /// Adds one page per pair of rows in _dataTableUsed, with row i in the top half and row i+1
        /// in the bottom half. A row whose USE value is false leaves its half blank, but the page
        /// header and footer are still drawn. Photos are read from strPath as u followed by the
        /// row's index in _dataTableUsed and .bmp.
        /// </summary>
        private void rptImageReview_UsedSnapShotPages(string strPath, PdfDocument document, SolidBrush _defaultBrush)
        {

            #region Used Points Snapshot Pages

            //Create the individual snapshot pages that are used
            for (int i = 0; i < this._dataTableUsed.Rows.Count; i = i + 2)
            {
                #region UsedFor Loop
                //Create the first snapshot page
                int j = i + 1;  //Will handle the drawing of the second point, if it exists.

                PdfPage pageFirstMiniPage;
                // With 5 rows the loop runs for i = 0, 2 and 4, giving 3 pages; the last page has
                // only its top half filled.
                pageFirstMiniPage = document.AddPage();

                pageFirstMiniPage.Size = PdfSharp.PageSize.A3;
                pageFirstMiniPage.TrimMargins.All = XUnit.FromPoint(30);

                XGraphics gfxFirstMiniPage = XGraphics.FromPdfPage(pageFirstMiniPage);
                gfxFirstMiniPage.DrawImage(this._ximage_SISLogo, pageFirstMiniPage.Width - 170, -10, 170, 65);

                if (StaticReportOptions.blnIncludeCustomLogo == false)
                {
                    gfxFirstMiniPage.DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                }
                else
                {
                    XImage ximageCustomLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);

                    if (ximageCustomLogo.PixelWidth > 290 || ximageCustomLogo.PixelHeight > 65)
                    {
                        int intNewImageWidth;
                        int intNewImageHeight;

                        _clsUtils.getLogoResizeDimension(290, 65, ximageCustomLogo.PixelWidth, ximageCustomLogo.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                        if (intNewImageWidth > 0 && intNewImageHeight > 0)
                        {
                            gfxFirstMiniPage.DrawImage(ximageCustomLogo, 0, -10, intNewImageWidth, intNewImageHeight);
                        }
                        else
                        {
                            gfxFirstMiniPage.DrawImage(this._ximage_SISDetailedLogo, 0, -10, 290, 65);
                        }

                        ximageCustomLogo.Dispose();
                    }
                    else
                    {
                        gfxFirstMiniPage.DrawImage(ximageCustomLogo, 0, -10);
                        ximageCustomLogo.Dispose();
                    }
                }

                // This separator uses the static pen set in createReport, not _dftPen.
                gfxFirstMiniPage.DrawLine(StaticReportOptions.defaultPen_seperators, new Point(0, 70), new Point((int)pageFirstMiniPage.Width.Value, 70));

                //Used
                if (Convert.ToBoolean(this._dataTableUsed.Rows[i]["USE"]) == true)
                {
                    // Convert.ToBoolean throws for a USE value it cannot convert, such as DBNull,
                    // so every row needs a USE value.
                    XBrush brush = Brushes.Black.ToXBrush();
                    string idFieldValue = "Point " + this._dataTableUsed.Rows[i]["ID"].ToString() + ":";

                    gfxFirstMiniPage.DrawString(idFieldValue, this._dftFont_Times14, brush, new XRect(0, 75, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                    #region Used/Have Photo

                    //Used/Has Photo
                    if (File.Exists(strPath + @"\" + "u" + i + ".bmp"))
                    {
                        // The path joins strPath, a backslash and the zero-based row index, so row
                        // 3 reads u3.bmp in that folder. A missing file is skipped without notice,
                        // and only the text lines are drawn.
                        XImage _ximage = GdiAdapter.FromFile(strPath + @"\" + "u" + i + ".bmp");

                        // A photo larger than 563 by 314 pixels is scaled into that box at (20,
                        // 105); if scaling gives no usable size, it is drawn at its own size. A
                        // smaller photo is drawn at its own size.
                        if (_ximage.PixelWidth > 563 || _ximage.PixelHeight > 314)
                        {
                            int intNewImageWidth;
                            int intNewImageHeight;
                            _clsUtils.getLogoResizeDimension(563, 314, _ximage.PixelWidth, _ximage.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                            if (intNewImageWidth > 0 && intNewImageHeight > 0)
                            {
                                gfxFirstMiniPage.DrawImage(_ximage, 20, 105, intNewImageWidth, intNewImageHeight);
                            }
                            else
                            {
                                gfxFirstMiniPage.DrawImage(_ximage, 20, 105);
                            }
                        }
                        else
                        {
                            gfxFirstMiniPage.DrawImage(_ximage, 20, 105);
                        }
                        _ximage.Dispose();
                    }

                    // Coordinates are parsed and rounded to 3 decimals, as in the points table.
                    string strX1 = _dataTableUsed.Rows[i]["x1"].ToString();
                    double dblX1 = Double.Parse(strX1);
                    double rdblX1 = Math.Round(dblX1, 3, MidpointRounding.AwayFromZero);

                    string strY1 = _dataTableUsed.Rows[i]["y1"].ToString();
                    double dblY1 = Double.Parse(strY1);
                    double dblY1_Rounded = Math.Round(dblY1, 3, MidpointRounding.AwayFromZero);

                    //X,Y
                    string strUsedXY = "X1: " + rdblX1 + "       Y1: " + dblY1_Rounded;
                    // Coordinates, reason and tile ID share one line at y 89, at x 100, 275 and
                    // 470.
                    gfxFirstMiniPage.DrawString(strUsedXY, this._dftFont_Times10, XBrushes.Black, new XRect(100, 89, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                    //Reason:
                    string strPointReason = string.Empty;
                    for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Points.Count; k++)
                    {
                        if (_dataTableUsed.Rows[i]["Reason"].ToString() == strExclusiveReasons_Abbreviation_Points[k])
                        {
                            strPointReason = strExclusiveReasons_Comments_Points[k];
                        }
                    }
                    gfxFirstMiniPage.DrawString("Reason: " + strPointReason, this._dftFont_Times10, XBrushes.Black, new XRect(275, 89, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                    //Tile ID
                    string tileID = _dataTableUsed.Rows[i]["TileID"].ToString();
                    gfxFirstMiniPage.DrawString("Tile ID: " + tileID, this._dftFont_Times10, XBrushes.Black, new XRect(470, 89, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                    #endregion
                }
                else
                {
                    #region Not Used

                    #endregion
                }
                #endregion

                //If there is a second point
                if (j < this._dataTableUsed.Rows.Count)
                {
                    //Create the second snapshot page
                    if (Convert.ToBoolean(this._dataTableUsed.Rows[j]["USE"]) == true)
                    {
                        #region Used Photo 2

                        // The bottom half repeats the top-half steps for row j, with the same
                        // photo size limits.
                        XBrush brush = Brushes.Black.ToXBrush();
                        string idFieldValue2 = "Point " + this._dataTableUsed.Rows[j]["ID"].ToString() + ":";

                        // The bottom half is placed relative to half the page height: the title at
                        // +45, the text line at +58, and the photo at +75.
                        gfxFirstMiniPage.DrawString(idFieldValue2, this._dftFont_Times14, brush, new XRect(0, pageFirstMiniPage.Height.Value / 2 + 45, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                        #region Used/Has Photo

                        //Used/Has Photo
                        if (File.Exists(strPath + @"\" + "u" + j + ".bmp"))
                        {
                            XImage _ximage = GdiAdapter.FromFile(strPath + @"\" + "u" + j + ".bmp");

                            if (_ximage.PixelWidth > 563 || _ximage.PixelHeight > 314)
                            {
                                int intNewImageWidth;
                                int intNewImageHeight;
                                _clsUtils.getLogoResizeDimension(563, 314, _ximage.PixelWidth, _ximage.PixelHeight, out intNewImageWidth, out intNewImageHeight);

                                if (intNewImageWidth > 0 && intNewImageHeight > 0)
                                {
                                    gfxFirstMiniPage.DrawImage(_ximage, 20, (double)pageFirstMiniPage.Height / 2 + 75, intNewImageWidth, intNewImageHeight);
                                }
                                else
                                {
                                    gfxFirstMiniPage.DrawImage(_ximage, 20, (double)pageFirstMiniPage.Height / 2 + 75);
                                }
                            }
                            else
                            {
                                gfxFirstMiniPage.DrawImage(_ximage, 20, (double)pageFirstMiniPage.Height / 2 + 75);
                            }

                            _ximage.Dispose();
                        }

                        string strX12 = _dataTableUsed.Rows[j]["x1"].ToString();
                        double dblX12 = Double.Parse(strX12);
                        double rdblX12 = Math.Round(dblX12, 3, MidpointRounding.AwayFromZero);

                        string strY12 = _dataTableUsed.Rows[j]["y1"].ToString();
                        double dblY12 = Double.Parse(strY12);
                        double dblY1_Rounded2 = Math.Round(dblY12, 3, MidpointRounding.AwayFromZero);

                        //X,Y
                        string strUsedXY = "X1: " + rdblX12 + "       Y1: " + dblY1_Rounded2;
                        gfxFirstMiniPage.DrawString(strUsedXY, this._dftFont_Times10, XBrushes.Black, new XRect(100, (double)pageFirstMiniPage.Height.Value / 2 + 58, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                        //Reason:
                        string strPointReason = string.Empty;
                        for (int k = 0; k < this.strExclusiveReasons_Abbreviation_Points.Count; k++)
                        {
                            if (_dataTableUsed.Rows[j]["Reason"].ToString() == strExclusiveReasons_Abbreviation_Points[k])
                            {
                                strPointReason = strExclusiveReasons_Comments_Points[k];
                            }
                        }
                        gfxFirstMiniPage.DrawString("Reason: " + strPointReason, this._dftFont_Times10, XBrushes.Black, new XRect(275, (double)pageFirstMiniPage.Height.Value / 2 + 58, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                        //Tile ID
                        string tileID = _dataTableUsed.Rows[j]["TileID"].ToString();
                        gfxFirstMiniPage.DrawString("Tile ID: " + tileID, this._dftFont_Times10, XBrushes.Black, new XRect(470, (double)pageFirstMiniPage.Height.Value / 2 + 58, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);

                        #endregion

                        #endregion
                    }
                }
                // Each snapshot page gets the footer and the next page number, whether or not
                // either half was drawn.
                gfxFirstMiniPage.DrawString(@"Report for " + UserInformation.ProjectName, this._dftFont_CG10, _defaultBrush, new XRect(0, pageFirstMiniPage.Height.Value, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);
                this._intPageNumber++;
                gfxFirstMiniPage.DrawString(this._intPageNumber.ToString(), this._dftFont_CG10, _defaultBrush, new XRect(pageFirstMiniPage.Width.Value - 10, pageFirstMiniPage.Height.Value + 10, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height), XStringFormats.TopLeft);
                gfxFirstMiniPage.DrawString(Program.FullTitle + " - " + this._strCurrentTime, this._dftFont_CG10, _defaultBrush, new XRect(0, pageFirstMiniPage.Height.Value + 10, pageFirstMiniPage.Width - 10, pageFirstMiniPage.Height - 10), XStringFormats.TopLeft);
            }
            #endregion
        }

        /// <summary>
        /// Writes the document to filename and asks the shell to open it; a null filename saves
        /// nothing. If saving fails because the file is open elsewhere, the user is told and the
        /// save is retried by recursion once the message box closes. The retries repeat until the
        /// save succeeds or fails another way. Other IO errors are only shown.
        /// </summary>
        private void saveReport(PdfDocument document, string filename)
        {
            if (filename != null)
            {
                string strError;
                try
                {
                    document.Save(filename);
                    // Opening the file is best effort: a Win32Exception, such as when no program
                    // is set for the file type, is ignored, and the saved file stays in place.
                    try { Process.Start(filename); } catch (System.ComponentModel.Win32Exception) { }
                }
                catch (IOException ex)
                {
                    strError = ex.Message.ToString();
                    // The in-use case is recognised by this phrase in the exception message; any
                    // other message goes to the generic error box.
                    if (strError.Contains("it is being used by another process"))
                    {
                        MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        saveReport(document, filename);
                    }
                    else
                    {
                        MessageBox.Show(strError, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the shape lists to null after the report is saved, leaving the reason lists and
        /// data tables as they are. Any method that reads the shape lists after this would find
        /// them null, so this must stay the last step of createReport.
        /// </summary>
        private void clearData()
        {
            _listAcceptedImages = null;
            _listReviewImages = null;
            _listReviewImages_Reasons = null;
            _listUnReviewedImages = null;
            _listNoImages = null;
            _listReviewImages_ImageNames = null;
            _listCorruptImages = null;
        }

        /// <summary>
        /// Copies the image review option table into the shape abbreviation and comment lists row
        /// by row, then appends the OT/Other pair. An empty option table adds nothing, not even OT,
        /// so every shape reason prints blank. The lists are appended to, so each call adds another
        /// full set.
        /// </summary>
        private void populateExclusionShapeReasons()
        {
            if (staticOptionsForComments.DataTableReviewImage.Rows.Count > 0)
            {
                for (int i = 0; i < staticOptionsForComments.DataTableReviewImage.Rows.Count; i++)
                {
                    strExclusiveReasons_Abbreviation_Shapes.Add(staticOptionsForComments.DataTableReviewImage.Rows[i]["Abbreviation"].ToString());
                    strExclusiveReasons_Comments_Shapes.Add(staticOptionsForComments.DataTableReviewImage.Rows[i]["Comment"].ToString());
                }
                strExclusiveReasons_Abbreviation_Shapes.Add("OT");
                strExclusiveReasons_Comments_Shapes.Add("Other");

            }
        }

        /// <summary>
        /// Same as the shape version, for the point reason table. Because the lookups keep the last
        /// match, an option row using OT is overridden by the appended Other.
        /// </summary>
        private void populateExclusionPointReasons()
        {
            if (staticOptionsForComments.DataTableReviewPoint.Rows.Count > 0)
            {
                for (int i = 0; i < staticOptionsForComments.DataTableReviewPoint.Rows.Count; i++)
                {
                    strExclusiveReasons_Abbreviation_Points.Add(staticOptionsForComments.DataTableReviewPoint.Rows[i]["Abbreviation"].ToString());
                    strExclusiveReasons_Comments_Points.Add(staticOptionsForComments.DataTableReviewPoint.Rows[i]["Comment"].ToString());
                }
                strExclusiveReasons_Abbreviation_Points.Add("OT");
                strExclusiveReasons_Comments_Points.Add("Other");
            }
        }
    }
}
