/*
 * Builds a multi-page letter-size PDF survey report with PDFsharp and saves it to disk. A caller
 * fills the public fields first: the used and not-used point tables, the paths, the polygon counts
 * and the scaling. It then calls createReport_Survey, which adds pages in a fixed order: a summary
 * page, the used-point table pages at four points per page, and the used-point snapshot pages at
 * two points per page. Every page builder draws the same logo header and footer, and each one
 * advances the shared _intPageNumber counter before printing it, so page numbers follow the order
 * of the calls. The row helpers draw one point block each onto XGraphics objects that the page
 * builders create and hold in arrays indexed by page. The error-array accessors and the photo-path
 * table builder stand apart from the drawing path and work on form data and static report options.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using LorviTec.Classes;
using System.Diagnostics;
using nameSpaceReport;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using AxMapWinGIS;
using System.Data;
using MapWinGIS;
using LorviTec.Forms;

namespace LorviTec.Classes
{
    /// <summary>
    /// An instance serves a single createReport_Survey call. The logo images held in its fields are
    /// disposed at the end of that call, and its page counter and timestamp are never reset.
    /// </summary>
    internal class rptSurveyReport
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is created. The font resolver
        /// is therefore installed before the XFont field initializers below build any fonts.
        /// </summary>
        static rptSurveyReport() { PdfSharp.Fonts.DebianFontResolver.Install(); } // fonts for PDFsharp under Mono (see stubs/PdfSharp)
        #region Variables

        //Variable for constructing the Report  
        public string _strScaling;
        /// <summary>
        /// Captured once, when the instance is constructed. Only formatDate reads it, when it
        /// decides which date parts need a leading zero.
        /// </summary>
        private DateTime _datetimeCurrentTime = DateTime.Now;
        /// <summary>
        /// This timestamp is printed in every page footer. Because it is taken at construction,
        /// every page shows the same time: the moment the report object was created, not the moment
        /// the file was saved.
        /// </summary>
        private string _strCurrentTime = Convert.ToString(DateTime.Now);
        /// <summary>
        /// Dark green house colour. createReport_Survey turns it into the brush for headings and
        /// footers and the 2-point pen for the header rules.
        /// </summary>
        private Color _defaultColor = System.Drawing.Color.FromArgb(30, 90, 51);
        /// <summary>
        /// Fonts shared by all pages. The Century Gothic sizes serve titles, project details and
        /// footers; the bold Times sizes serve table header cells and the per-point captions on
        /// snapshot pages.
        /// </summary>
        private XFont _dftFont_CG20 = new XFont("Century Gothic", 20, XFontStyle.Bold);
        private XFont _dftFont_CG18 = new XFont("Century Gothic", 18, XFontStyle.Bold);
        private XFont _dftFont_CG16 = new XFont("Century Gothic", 16, XFontStyle.Regular);
        private XFont _dftFont_CG14 = new XFont("Century Gothic", 14, XFontStyle.Regular);
        private XFont _dftFont_CG12 = new XFont("Century Gothic", 12, XFontStyle.Regular);
        private XFont _dftFont_CG10 = new XFont("Century Gothic", 10, XFontStyle.Regular);
        private XFont _dftFont_Times14 = new XFont("Times", 14, XFontStyle.Bold);
        private XFont _dftFont_Times12 = new XFont("Times", 12, XFontStyle.Bold);
        private XFont _dftFont_Times10 = new XFont("Times", 10, XFontStyle.Bold);
        /// <summary>
        /// This is static, so it already exists when the instance initializer on the next line
        /// passes it to the XFont constructor. That font is the only one built with Unicode
        /// encoding.
        /// </summary>
        private static XPdfFontOptions _dftFont_UnicodeOptions = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfFontEmbedding.Default);
        private XFont _dftFont_TimeUnicode12 = new XFont("Times", 12, XFontStyle.Bold, _dftFont_UnicodeOptions);
        /// <summary>
        /// Both logos are converted from embedded resources once per instance and drawn on every
        /// page header. createReport_Survey disposes them after the document is saved.
        /// </summary>
        private XImage _ximage_VELTEVIKLogo = Properties.Resources._logo.ToXImage();
        private XImage _ximage_VELTEVIKDetailedLogo = Properties.Resources._company_info_logo.ToXImage();
        /// <summary>
        /// These two pens are assigned only inside createReport_Survey. The page builders must
        /// therefore run after that assignment, because they use the pens for the header rules and
        /// table grid lines.
        /// </summary>
        private Pen _dftPen;
        private Pen _dftPen_Skinny;
        private Pen _dftPen_Black = new Pen(System.Drawing.Color.Black);
        /// <summary>
        /// Running page number, starting at 0. Each page builder adds one just before drawing it in
        /// the footer, so the summary page, drawn first, shows 1.
        /// </summary>
        private int _intPageNumber;
        private Color _dftColor_Black = System.Drawing.Color.Black;

        //Variables for taking in certain controls' values
        public double[] _dblErrorData;
        public string _strScaleFactor;
        public double _dblThresh;
        public bool _blUSEYN = false;
        public string _strIndexPath;
        /// <summary>
        /// Read from UserInformation at construction. The summary page prints it in the Units line,
        /// whose position depends on whether a polygon ID is set.
        /// </summary>
        public string _strUnits = UserInformation.Units;
        public string _strImageFold_Path;
        public string _strSingleImageFold_Path;
        public int _intNumPoly;
        public int _intNumMatchIMG;
        public string _strPolyID;
        private string _strThresHeader = "";
        /// <summary>
        /// Folder lists for photos and sketches, copied from the static table holder at
        /// construction. defaultPhotoPathTableCreation indexes both arrays with 0 to 5.
        /// </summary>
        private string[] _PhotoPath = staticCompleteDataTableWithPaths.PhotoPath;
        private string[] _SketchPath = staticCompleteDataTableWithPaths.SketchPath;
        /// <summary>
        /// Appended to each photo or sketch file name stored in the data table when the full path
        /// is built.
        /// </summary>
        private string ImagePathExtension = ".jpg";
        //Variables for taking in all of the generated tables, and photos
        private string[] _strAssociatetdImagePaths_Used;
        private string[] _strAssociatedImagePaths_NotUsed;
        /// <summary>
        /// Table of used points, filled by the caller. The drawing code reads the columns ID, x1,
        /// y1, USE, Reason and Comment from every row, so each must be present. x1 and y1 must
        /// parse as doubles, and USE must convert to a boolean.
        /// </summary>
        public DataTable _dataTableUsed = new DataTable();
        /// <summary>
        /// Table of points left out. The summary page adds its row count to the used count when it
        /// reports the number of GPS points.
        /// </summary>
        public DataTable _dataTableNotUsed = new DataTable();
        public DataTable _dataTableGlobal;
        private string strDefaultRowSelected = StaticReportOptions.strDefaultRow;

        //Utility Module for Format Row/Cell
        utils _clsUtils = new utils();

        #endregion

        /// <summary>
        /// strPath is a folder prefix joined directly to the file names axMap2.bmp and u{row}.bmp,
        /// so it must end with a separator. filename is the output PDF path. The method always
        /// returns true; save problems are reported through message boxes inside saveReport, not
        /// through the return value.
        /// </summary>
        public bool createReport_Survey(string strPath, string filename)
        {
            //Create the document
            PdfDocument document = new PdfDocument();
            // The brush and pens are built per call and handed to, or read by, every page builder.
            // The brush colours headings and footers.
            SolidBrush _defaultBrush = new SolidBrush(_defaultColor);
            _dftPen = new Pen(_defaultColor, 2);
            _dftPen_Skinny = new Pen(System.Drawing.Color.Black, 1);

            //Generate Report
            PdfPage page_SummaryPage = _rptSurvey_SummaryPage(strPath, document, _defaultBrush);

            //Used Points
            _rptSurvey_UsedPointPages(document, _defaultBrush);

            //Used Images
            _rptSurvey_UsedSnapShotPages(strPath, document, _defaultBrush);

            //Attempt to save the file
            saveReport(document, filename);
            // Disposed only after the save. Every page that draws these logos has already been
            // written by then.
            _ximage_VELTEVIKLogo.Dispose();
            _ximage_VELTEVIKDetailedLogo.Dispose();

            return true;
        }

        #region USED PAGES

        /// <summary>
        /// Lays out the used points as a table of four point blocks per page. Every page is added
        /// up front, then page 0 is filled, then each later page. Nothing at all is added when the
        /// used table has no rows.
        /// </summary>
        private void _rptSurvey_UsedPointPages(PdfDocument document, SolidBrush _defaultBrush)
        {
            if (_dataTableUsed.Rows.Count != 0)
            {
                //For creating all point tables
                double pages_needed = ((double)_dataTableUsed.Rows.Count) / 4;
                // Rounds up to whole pages. Example: 10 rows give 10 / 4 = 2.5, so 3 pages; 8 rows
                // give exactly 2.
                int round_up_pages = (int)Math.Ceiling(pages_needed);

                // Pages and their graphics contexts are kept in parallel arrays, so the row
                // helpers can address any page by its index. Adding them all first keeps the table
                // pages contiguous, ahead of anything later builders add.
                PdfPage[] tablePage = new PdfPage[round_up_pages];
                XGraphics[] gfx_table = new XGraphics[round_up_pages];


                for (int j = 0; j < round_up_pages; j++)
                {
                    tablePage[j] = document.AddPage();
                    tablePage[j].TrimMargins.All = XUnit.FromPoint(30);
                    tablePage[j].Size = PageSize.Letter;
                    tablePage[j].TrimMargins.All = XUnit.FromPoint(30);
                    gfx_table[j] = XGraphics.FromPdfPage(tablePage[j]);
                }

                //Header of Page
                gfx_table[0].DrawImage(_ximage_VELTEVIKLogo, tablePage[0].Width - 170, -10, 170, 65);

                // When no custom logo is chosen, the built-in detailed logo fills the 290 by 65
                // header box at the top left.
                if (StaticReportOptions.blnIncludeCustomLogo == false)
                {
                    gfx_table[0].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                }
                else
                {
                    // The custom logo is read from disk again for each page. An image that fits
                    // within 290 by 65 pixels is drawn at its natural size. A larger one is scaled
                    // to the size getLogoResizeDimension returns, and the built-in logo is drawn
                    // instead when that size is not positive.
                    XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                    if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                    {
                        gfx_table[0].DrawImage(ximageLogo, 0, -10);
                        ximageLogo.Dispose();
                    }
                    else
                    {
                        int finalWidth;
                        int finalHeight;
                        _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                        if (finalWidth > 0 && finalHeight > 0)
                        {
                            gfx_table[0].DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                        }
                        else
                        {
                            gfx_table[0].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                        }
                        ximageLogo.Dispose();
                    }
                }

                // The green rule at y 70 separates the logo header from the page titles at y 75
                // and 95.
                gfx_table[0].DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)tablePage[0].Width.Value, 70));
                gfx_table[0].DrawString("Coordinates For Planned Survey Locations", _dftFont_CG14, _defaultBrush, new XRect(0, 75, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                gfx_table[0].DrawString("Points Surveyed", _dftFont_CG14, _defaultBrush, new XRect(0, 95, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                //Adding in the gridlines to table outlinin
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(560, 128));
                // The header box spans x 20 to 560, starting at y 128. The outer edges drop only
                // to 153 here, which bounds the upper header row that holds the ID label.
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(20, 153));
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(560, 128), new PointF(560, 153));
                gfx_table[0].DrawString("ID", _dftFont_Times12, XBrushes.Black, new XRect(60, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                // The divider at x 45 runs through both header rows, 128 to 173. The dividers at
                // 125 and 240 run only through the lower row, 153 to 173, so X1 and Y1 sit under
                // the ID heading. Point Type begins after the full-height divider at 355.
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(45, 128), new PointF(45, 173));
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(125, 153), new PointF(125, 173));
                gfx_table[0].DrawString("X1", _dftFont_Times12, XBrushes.Black, new XRect(145, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(240, 153), new PointF(240, 173));
                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(20, 173), new PointF(560, 173));
                gfx_table[0].DrawString("Y1", _dftFont_Times12, XBrushes.Black, new XRect(260, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(355, 128), new PointF(355, 173));
                gfx_table[0].DrawString("Point Type", _dftFont_Times12, XBrushes.Black, new XRect(365, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                // AcceptChanges commits pending edits and sets every row to Unchanged, removing
                // any rows marked Deleted. The cell values read below are not altered.
                _dataTableUsed.AcceptChanges();
                //Place rows in each of the table pages come from points
                for (int i = 0; i < _dataTableUsed.Rows.Count; i++)
                {
                    // Only rows 0 to 3 go on the first page: i + 1 < 5 holds for i up to 3.
                    // Reaching row 4 ends the loop, and the later pages take over from there.
                    if (i + 1 < 5)
                    {
                        rptSurveyDrawRowFirstPage_USED(i, gfx_table, tablePage, _dataTableUsed);
                    }
                    else
                        break;
                }

                //Footer
                gfx_table[0].DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[0].Height.Value, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                // The counter is incremented before printing, so this page shows one more than the
                // page drawn before it.
                _intPageNumber = _intPageNumber + 1;
                gfx_table[0].DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(tablePage[0].Width.Value - 10, tablePage[0].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height), XStringFormats.TopLeft);
                gfx_table[0].DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[0].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                // The first page's graphics context is released here, once its rows and footer are
                // complete.
                gfx_table[0].Dispose();
                // pages_needed is fractional, so this test is true whenever there are more than
                // four rows. The loop bound i < pages_needed visits the same indexes as i <
                // round_up_pages. Example: 10 rows give 2.5, so i takes 1 and 2; 5 rows give 1.25,
                // so i takes only 1.
                if (pages_needed > 1)
                {
                    for (int i = 1; i < pages_needed; i++)
                    {
                        //Header of Page
                        gfx_table[i].DrawImage(_ximage_VELTEVIKLogo, tablePage[i].Width - 170, -10, 170, 65);

                        if (StaticReportOptions.blnIncludeCustomLogo == false)
                        {
                            gfx_table[i].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                        }
                        else
                        {
                            XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                            if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                            {
                                gfx_table[i].DrawImage(ximageLogo, 0, -10);
                                ximageLogo.Dispose();
                            }
                            else
                            {
                                int finalWidth;
                                int finalHeight;
                                _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                                if (finalWidth > 0 && finalHeight > 0)
                                {
                                    gfx_table[i].DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                                }
                                else
                                {
                                    gfx_table[i].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                                }
                                ximageLogo.Dispose();
                            }
                        }

                        gfx_table[i].DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)tablePage[i].Width.Value, 70));
                        // Later pages position their titles using page 0's size. Every page is set
                        // to Letter, so the rectangles match.
                        gfx_table[i].DrawString("Coordinates For Planned Survey Locations", _dftFont_CG14, _defaultBrush, new XRect(0, 75, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                        gfx_table[i].DrawString("Points Surveyed", _dftFont_CG14, _defaultBrush, new XRect(0, 95, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                        //Adding in the gridlines to table outlining
                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(560, 128));
                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(20, 153));
                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(560, 128), new PointF(560, 153));
                        gfx_table[i].DrawString("ID", _dftFont_Times12, XBrushes.Black, new XRect(60, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(45, 128), new PointF(45, 173));
                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(125, 153), new PointF(125, 173));
                        gfx_table[i].DrawString("X1", _dftFont_Times12, XBrushes.Black, new XRect(145, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(240, 153), new PointF(240, 173));
                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(20, 173), new PointF(560, 173));
                        gfx_table[i].DrawString("Y1", _dftFont_Times12, XBrushes.Black, new XRect(260, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                        gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(355, 128), new PointF(355, 173));
                        gfx_table[i].DrawString("Point Type", _dftFont_Times12, XBrushes.Black, new XRect(365, 158, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                        //Place rows in each of the table pages   
                        int cur_Point = (round_up_pages - 1) * 4 + 1;
                        // cur_Point, computed just above, is the 1-based number of the first row
                        // on the last page. Example: with 10 rows and 3 pages it is 2 * 4 + 1 = 9,
                        // pointing at row index 8. Pages before the last each take a full set of
                        // four rows through the rest-of-pages helper.
                        if (i < round_up_pages - 1)
                        {
                            // j runs from 0 to 3 in effect. The j + 1 < 5 test breaks at 4, so
                            // each middle page gets exactly four blocks.
                            for (int j = 0; j < 5; j++)
                            {
                                if (j + 1 < 5)
                                {
                                    rptSurveyDrawRowRestOfPages_USED(j, gfx_table, tablePage, _dataTableUsed, i);
                                }
                                else
                                    break;
                            }
                        }
                        else if (i == round_up_pages - 1)//last page
                        {
                            // Draws the rows left over after the full pages. Example: 10 rows on
                            // page i = 2 leave 10 - 8 = 2, so j takes 0 and 1 with cur_Point 9,
                            // then 10.
                            for (int j = 0; j < _dataTableUsed.Rows.Count - (i * 4); j++)
                            {
                                // Once cur_Point reaches the row count it stops advancing, so it
                                // never points past the last row.
                                if (cur_Point == _dataTableUsed.Rows.Count)
                                {
                                    rptSurveyDrawRowLastPage_USED(j, gfx_table, tablePage, _dataTableUsed, i, cur_Point);
                                }
                                else
                                {
                                    rptSurveyDrawRowLastPage_USED(j, gfx_table, tablePage, _dataTableUsed, i, cur_Point);
                                    cur_Point = cur_Point + 1;
                                }
                            }
                        }

                        //Footer
                        gfx_table[i].DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[i].Height.Value, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                        _intPageNumber = _intPageNumber + 1;
                        gfx_table[i].DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(tablePage[i].Width.Value - 10, tablePage[i].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height), XStringFormats.TopLeft);
                        gfx_table[i].DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[i].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                    }
                }
            }
        }


        /// <summary>
        /// Adds one page per pair of used rows: row i fills the top half and row i + 1 the bottom
        /// half. Each half shows the point label, the coordinates and type on one line, and the
        /// bitmap u{row}.bmp from strPath. A half whose row has USE false gets only the shared
        /// header and footer.
        /// </summary>
        private void _rptSurvey_UsedSnapShotPages(string strPath, PdfDocument document, SolidBrush _defaultBrush)
        {
            //Two photos per page
            for (int i = 0; i < _dataTableUsed.Rows.Count; i += 2)
            {
                // Index of the second point on this page. Example: with 5 rows, the last page has
                // i = 4 and cur_Row = 5, which fails the bounds test below, so its bottom half
                // stays empty.
                int cur_Row = i + 1; //for two photos per page

                PdfPage imagePage = document.AddPage();
                imagePage.Size = PageSize.Letter;
                imagePage.TrimMargins.All = XUnit.FromPoint(30);

                // One graphics context per snapshot page, disposed at the end of the iteration
                // after both halves are drawn.
                XGraphics gfx_imagePage = XGraphics.FromPdfPage(imagePage);

                //Header of Page
                gfx_imagePage.DrawImage(_ximage_VELTEVIKLogo, imagePage.Width - 170, -10, 170, 65);
                if (StaticReportOptions.blnIncludeCustomLogo == false)
                {
                    gfx_imagePage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                }
                else
                {
                    XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                    if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                    {
                        gfx_imagePage.DrawImage(ximageLogo, 0, -10);
                        ximageLogo.Dispose();
                    }
                    else
                    {
                        int finalWidth;
                        int finalHeight;
                        _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                        if (finalWidth > 0 && finalHeight > 0)
                        {
                            gfx_imagePage.DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                        }
                        else
                        {
                            gfx_imagePage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                        }
                        ximageLogo.Dispose();
                    }
                }
                gfx_imagePage.DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)imagePage.Width.Value, 70));

                // Convert.ToBoolean reads the USE cell. A DBNull or a non-boolean text in that
                // column throws and ends the whole report.
                if (Convert.ToBoolean(_dataTableUsed.Rows[i]["USE"]) == true)
                {
                    XBrush _columnTextBrush = XBrushes.Black;
                    string _columnText = "Point " + _dataTableUsed.Rows[i]["ID"].ToString() + ":";
                    gfx_imagePage.DrawString(_columnText, _dftFont_Times14, _columnTextBrush, new XRect(0, 75, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                    //insert image into the template
                    string imagePath = strPath + "u" + i + ".bmp";
                    // A missing bitmap is skipped without any message. The label and coordinate
                    // line for the point are still drawn.
                    if (File.Exists(imagePath))
                    {
                        XImage image = GdiAdapter.FromFile(imagePath);
                        XRect Targetframe = new XRect(60, 105, imagePage.Width - 140, imagePage.Height / 2 - 75);
                        // A bitmap within 563 by 314 pixels is drawn at its natural size at (20,
                        // 105). A larger one is scaled to getLogoResizeDimension's result, or
                        // drawn at natural size if that result is not positive.
                        if (image.PixelWidth <= 563 && image.PixelHeight <= 314)
                        {
                            gfx_imagePage.DrawImage(image, 20, 105);
                        }
                        else
                        {
                            int finalWidth;
                            int finalHeight;
                            _clsUtils.getLogoResizeDimension(563, 314, image.PixelWidth, image.PixelHeight, out finalWidth, out finalHeight);

                            if (finalWidth > 0 && finalHeight > 0)
                            {
                                gfx_imagePage.DrawImage(image, 20, 105, finalWidth, finalHeight);
                            }
                            else
                            {
                                gfx_imagePage.DrawImage(image, 20, 105);
                            }
                        }
                        image.Dispose();
                    }

                    //inserts data to edit fields regarding the point
                    string _strX1 = _dataTableUsed.Rows[i]["x1"].ToString();
                    // Double.Parse uses the current culture. Text that does not parse throws
                    // FormatException out of createReport_Survey. Rounding to 3 decimals away from
                    // zero turns 1.2346 into 1.235.
                    double _dblX1 = Double.Parse(_strX1);
                    double _dblX1_rounded = Math.Round(_dblX1, 3, MidpointRounding.AwayFromZero);
                    string _strY1 = _dataTableUsed.Rows[i]["y1"].ToString();
                    double _dblY1 = Double.Parse(_strY1);
                    double _dblY1_rounded = Math.Round(_dblY1, 3, MidpointRounding.AwayFromZero);
                    string _strComment = "";
                    string _strPointType = _dataTableUsed.Rows[i]["Reason"].ToString();
                    // Looks up the row's Reason code in the survey comment table. The loop does
                    // not stop at a match, so the last row with an equal Abbreviation supplies the
                    // text. With no match the Point Type text stays empty.
                    for (int r = 0; r < staticOptionsForComments.DataTableSurvey.Rows.Count; r++)
                        if (staticOptionsForComments.DataTableSurvey.Rows[r]["Abbreviation"].ToString() == _strPointType)
                        {
                            _strComment = staticOptionsForComments.DataTableSurvey.Rows[r]["Comment"].ToString();
                        }
                    string _strToWrite = "X1: " + _dblX1_rounded + "       Y1: " + _dblY1_rounded + "       Point Type: " + _strComment;
                    // The coordinate line sits at y 89, between the point label at 75 and the
                    // image at 105.
                    gfx_imagePage.DrawString(_strToWrite, _dftFont_Times10, XBrushes.Black, new XRect(100, 89, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);
                }


                //Footer
                gfx_imagePage.DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, imagePage.Height.Value, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);
                _intPageNumber = _intPageNumber + 1;
                gfx_imagePage.DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(imagePage.Width.Value - 10, imagePage.Height.Value + 10, imagePage.Width - 10, imagePage.Height), XStringFormats.TopLeft);
                gfx_imagePage.DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, imagePage.Height.Value + 10, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);


                // The bottom half exists only when a second row remains for this page.
                if (cur_Row < _dataTableUsed.Rows.Count)
                {
                    if (Convert.ToBoolean(_dataTableUsed.Rows[cur_Row]["USE"]) == true)
                    {
                        XBrush _columnTextBrush = XBrushes.Black;
                        string _columnText = "Point " + _dataTableUsed.Rows[cur_Row]["ID"].ToString() + ":";
                        // Bottom-half items are offset from the page midpoint: the label at +45,
                        // the coordinate line at +58 and the image at +75.
                        gfx_imagePage.DrawString(_columnText, _dftFont_Times14, _columnTextBrush, new XRect(0, (imagePage.Height.Value / 2) + 45, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                        //insert image into the template
                        string imagePath = strPath + "u" + cur_Row + ".bmp";
                        if (File.Exists(imagePath))
                        {
                            XImage image = GdiAdapter.FromFile(imagePath);
                            XRect Targetframe = new XRect(60, imagePage.Height / 2 + 75, imagePage.Width - 140, imagePage.Height / 2 - 75);
                            if (image.PixelWidth <= 563 && image.PixelHeight <= 314)
                            {
                                gfx_imagePage.DrawImage(image, 20, imagePage.Height / 2 + 75);
                            }
                            else
                            {
                                int finalWidth;
                                int finalHeight;
                                _clsUtils.getLogoResizeDimension(563, 314, image.PixelWidth, image.PixelHeight, out finalWidth, out finalHeight);

                                if (finalWidth > 0 && finalHeight > 0)
                                {
                                    gfx_imagePage.DrawImage(image, 20, imagePage.Height / 2 + 75, finalWidth, finalHeight);
                                }
                                else
                                {
                                    gfx_imagePage.DrawImage(image, 20, imagePage.Height / 2 + 75);
                                }
                            }
                            image.Dispose();
                        }

                        //inserts data to edit fields regarding the point
                        string _strX1 = _dataTableUsed.Rows[cur_Row]["x1"].ToString();
                        double _dblX1 = Double.Parse(_strX1);
                        double _dblX1_rounded = Math.Round(_dblX1, 3, MidpointRounding.AwayFromZero);
                        string _strY1 = _dataTableUsed.Rows[cur_Row]["y1"].ToString();
                        double _dblY1 = Double.Parse(_strY1);
                        double _dblY1_rounded = Math.Round(_dblY1, 3, MidpointRounding.AwayFromZero);
                        string _strComment = "";
                        string _strPointType = _dataTableUsed.Rows[cur_Row]["Reason"].ToString();
                        for (int r = 0; r < staticOptionsForComments.DataTableSurvey.Rows.Count; r++)
                            if (staticOptionsForComments.DataTableSurvey.Rows[r]["Abbreviation"].ToString() == _strPointType)
                            {
                                _strComment = staticOptionsForComments.DataTableSurvey.Rows[r]["Comment"].ToString();
                            }
                        string _strToWrite = "X1: " + _dblX1_rounded + "       Y1: " + _dblY1_rounded + "       Point Type: " + _strComment;
                        gfx_imagePage.DrawString(_strToWrite, _dftFont_Times10, XBrushes.Black, new XRect(100, imagePage.Height.Value / 2 + 58, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                    }

                }
                gfx_imagePage.Dispose();
            }
        }

        /// <summary>
        /// Always returns black, whatever row or table it is given. It is the single place that
        /// sets the text colour of the used-point cells drawn by the row helpers.
        /// </summary>
        private XBrush brushHighlight(int i, DataTable dbTable)
        {
            XBrush _columnTextBrush = XBrushes.Black;
            return _columnTextBrush;
        }

        #endregion

        #region NOT USED PAGES

        /// <summary>
        /// Builds not-used snapshot pages with the same two-per-page layout as the used version. It
        /// reads _dataTableNotUsed and the bitmaps ntu{row}.bmp, fits each image into a fixed
        /// frame, rounds coordinates to 2 decimals, and spells out the exclusion reason from a
        /// fixed code list.
        /// </summary>
        private void _rptSurvey_NotUsedSnapShotPages(string strPath, PdfDocument document, SolidBrush _defaultBrush)
        {
            //Two photos per page
            for (int i = 0; i < _dataTableNotUsed.Rows.Count; i += 2)
            {
                int cur_Row = i + 1; //for two photos per page

                PdfPage imagePage = document.AddPage();
                imagePage.Size = PageSize.Letter;
                imagePage.TrimMargins.All = XUnit.FromPoint(30);

                XGraphics gfx_imagePage = XGraphics.FromPdfPage(imagePage);

                //Header of Page
                gfx_imagePage.DrawImage(_ximage_VELTEVIKLogo, imagePage.Width - 170, -10, 170, 65);
                if (StaticReportOptions.blnIncludeCustomLogo == false)
                {
                    gfx_imagePage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                }
                else
                {
                    XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                    if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                    {
                        gfx_imagePage.DrawImage(ximageLogo, 0, -10);
                        ximageLogo.Dispose();
                    }
                    else
                    {
                        int finalWidth;
                        int finalHeight;
                        _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                        if (finalWidth > 0 && finalHeight > 0)
                        {
                            gfx_imagePage.DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                        }
                        else
                        {
                            gfx_imagePage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                        }
                        ximageLogo.Dispose();
                    }
                }
                gfx_imagePage.DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)imagePage.Width.Value, 70));

                // A half is filled only when its row's USE value converts to false.
                if (Convert.ToBoolean(_dataTableNotUsed.Rows[i]["USE"]) == false)
                {
                    string _columnText = "Point " + _dataTableNotUsed.Rows[i]["ID"].ToString() + ":";
                    gfx_imagePage.DrawString(_columnText, _dftFont_Times14, XBrushes.Black, new XRect(0, 75, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                    //insert image into the template
                    string imagePath = strPath + "ntu" + i + ".bmp";
                    if (File.Exists(imagePath))
                    {
                        XImage image = GdiAdapter.FromFile(imagePath);
                        // Unlike the used pages, the image is stretched into this frame: x 60, y
                        // 105, page width minus 140 wide, half the page height minus 75 tall.
                        XRect Targetframe = new XRect(60, 105, imagePage.Width - 140, imagePage.Height / 2 - 75);
                        gfx_imagePage.DrawImage(image, Targetframe);
                        image.Dispose();
                    }

                    //inserts data to edit fields regarding the point
                    string _strX1 = _dataTableNotUsed.Rows[i]["x1"].ToString();
                    double _dblX1 = Double.Parse(_strX1);
                    // Coordinates on the not-used pages are rounded to 2 decimals, away from zero.
                    // Example: 4.567 becomes 4.57.
                    double _dblX1_rounded = Math.Round(_dblX1, 2, MidpointRounding.AwayFromZero);
                    string _strY1 = _dataTableNotUsed.Rows[i]["y1"].ToString();
                    double _dblY1 = Double.Parse(_strY1);
                    double _dblY1_rounded = Math.Round(_dblY1, 2, MidpointRounding.AwayFromZero);
                    string _strReason = "";
                    // Maps the two-letter exclusion codes to display text. Any other code,
                    // including CI, leaves the reason empty on these pages.
                    if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OB") { _strReason = "Out of Bounds"; }
                    else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AL") { _strReason = "Ambigious Location"; }
                    else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OL") { _strReason = "Obscure Location"; }
                    else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "AG") { _strReason = "Above Ground Location"; }
                    else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "DL") { _strReason = "Damaged Location"; }
                    else if (_dataTableNotUsed.Rows[i]["Reason"].ToString() == "OT") { _strReason = "Other"; }
                    string _strToWrite = "X1: " + _dblX1_rounded + "       Y1: " + _dblY1_rounded + "       Reason For Exclusion: " + _strReason;
                    gfx_imagePage.DrawString(_strToWrite, _dftFont_Times10, XBrushes.Black, new XRect(100, 89, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);
                }


                //Footer
                gfx_imagePage.DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, imagePage.Height.Value, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);
                _intPageNumber = _intPageNumber + 1;
                gfx_imagePage.DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(imagePage.Width.Value - 10, imagePage.Height.Value + 10, imagePage.Width - 10, imagePage.Height), XStringFormats.TopLeft);
                gfx_imagePage.DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, imagePage.Height.Value + 10, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);


                // The second point of the pair is drawn only if a row exists at cur_Row.
                if (cur_Row < _dataTableNotUsed.Rows.Count)
                {
                    if (Convert.ToBoolean(_dataTableNotUsed.Rows[cur_Row]["USE"]) == false)
                    {
                        string _columnText = "Point " + _dataTableNotUsed.Rows[cur_Row]["ID"].ToString() + ":";
                        gfx_imagePage.DrawString(_columnText, _dftFont_Times14, XBrushes.Black, new XRect(0, (imagePage.Height.Value / 2) + 45, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                        //insert image into the template
                        string imagePath = strPath + "ntu" + cur_Row + ".bmp";
                        if (File.Exists(imagePath))
                        {
                            XImage image = GdiAdapter.FromFile(imagePath);
                            XRect Targetframe = new XRect(60, imagePage.Height / 2 + 75, imagePage.Width - 140, imagePage.Height / 2 - 75);
                            gfx_imagePage.DrawImage(image, Targetframe);
                            image.Dispose();
                        }

                        //inserts data to edit fields regarding the point
                        string _strX1 = _dataTableNotUsed.Rows[cur_Row]["x1"].ToString();
                        double _dblX1 = Double.Parse(_strX1);
                        double _dblX1_rounded = Math.Round(_dblX1, 2, MidpointRounding.AwayFromZero);
                        string _strY1 = _dataTableNotUsed.Rows[cur_Row]["y1"].ToString();
                        double _dblY1 = Double.Parse(_strY1);
                        double _dblY1_rounded = Math.Round(_dblY1, 2, MidpointRounding.AwayFromZero);
                        string _strReason = "";
                        if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "OB") { _strReason = "Out of Bounds"; }
                        else if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "AL") { _strReason = "Ambigious Location"; }
                        else if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "OL") { _strReason = "Obscure Location"; }
                        else if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "AG") { _strReason = "Above Ground Location"; }
                        else if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "DL") { _strReason = "Damaged Location"; }
                        else if (_dataTableNotUsed.Rows[cur_Row]["Reason"].ToString() == "OT") { _strReason = "Other"; }
                        string _strToWrite = "X1: " + _dblX1_rounded + "       Y1: " + _dblY1_rounded + "       Reason For Exclusion: " + _strReason;
                        gfx_imagePage.DrawString(_strToWrite, _dftFont_Times10, XBrushes.Black, new XRect(100, imagePage.Height.Value / 2 + 58, imagePage.Width - 10, imagePage.Height - 10), XStringFormats.TopLeft);

                        gfx_imagePage.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Tabulates the not-used points at 21 rows per page in a single-line-per-point grid. The
        /// columns are the check box, ID, Survey X, Survey Y and Reason For Exclusion. As in the
        /// used version, every page is added first, then page 0 is filled, then the later pages.
        /// </summary>
        private void _rptSurvey_NotUsedPointsPages(PdfDocument document, SolidBrush _defaultBrush)
        {
            //Beginning Pages For Use Points
            drawTable clsdrawTable = new drawTable();

            //For creating all point tables
            double pages_needed = ((double)_dataTableNotUsed.Rows.Count) / 21;
            // Example: 45 rows give 45 / 21 ≈ 2.14, rounded up to 3 pages.
            int round_up_pages = (int)Math.Ceiling(pages_needed);

            PdfPage[] tablePage = new PdfPage[round_up_pages];
            XGraphics[] gfx_table = new XGraphics[round_up_pages];


            for (int j = 0; j < round_up_pages; j++)
            {
                tablePage[j] = document.AddPage();
                tablePage[j].TrimMargins.All = XUnit.FromPoint(30);
                tablePage[j].Size = PageSize.Letter;
                tablePage[j].TrimMargins.All = XUnit.FromPoint(30);
                gfx_table[j] = XGraphics.FromPdfPage(tablePage[j]);
            }

            //Header of Page
            gfx_table[0].DrawImage(_ximage_VELTEVIKLogo, tablePage[0].Width - 170, -10, 170, 65);
            if (StaticReportOptions.blnIncludeCustomLogo == false)
            {
                gfx_table[0].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
            }
            else
            {
                XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                {
                    gfx_table[0].DrawImage(ximageLogo, 0, -10);
                    ximageLogo.Dispose();
                }
                else
                {
                    int finalWidth;
                    int finalHeight;
                    _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                    if (finalWidth > 0 && finalHeight > 0)
                    {
                        gfx_table[0].DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                    }
                    else
                    {
                        gfx_table[0].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                    }
                    ximageLogo.Dispose();
                }
            }
            // The header grid on these pages runs to the full page width instead of stopping at x
            // 560.
            gfx_table[0].DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)tablePage[0].Width.Value, 70));
            gfx_table[0].DrawString("Coordinates For Planned Survey Locations", _dftFont_CG14, _defaultBrush, new XRect(0, 75, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
            gfx_table[0].DrawString("Points Not Surveyed", _dftFont_CG14, _defaultBrush, new XRect(0, 95, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            //Adding in the gridlines to table outlining
            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF((float)tablePage[0].Width.Value, 128));
            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(20, 153));
            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF((float)tablePage[0].Width.Value, 128), new PointF((float)tablePage[0].Width.Value, 153));
            gfx_table[0].DrawString("ID", _dftFont_Times12, XBrushes.Black, new XRect(60, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(45, 128), new PointF(45, 153));
            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(125, 128), new PointF(125, 153));
            gfx_table[0].DrawString("Survey X", _dftFont_Times12, XBrushes.Black, new XRect(145, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(210, 128), new PointF(210, 153));
            gfx_table[0].DrawString("Survey Y", _dftFont_Times12, XBrushes.Black, new XRect(230, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(_dftPen_Skinny, new PointF(300, 128), new PointF(300, 153));
            gfx_table[0].DrawString("Reason For Exclusion", _dftFont_Times12, XBrushes.Black, new XRect(400, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            // Commits pending changes first, so later row reads see a table with no pending edits.
            _dataTableNotUsed.AcceptChanges();
            //Place rows in each of the Use table pages
            for (int i = 0; i < _dataTableNotUsed.Rows.Count; i++)
            {
                // Rows 0 to 20 go on the first page; i + 1 < 22 fails from row 21 onward, which
                // ends the loop.
                if (i + 1 < 22)
                {
                    rptSurveyDrawRowFirstPage_NOTUSED(i, gfx_table, tablePage, _dataTableNotUsed);
                }
                else
                    break;
            }


            //Footer
            gfx_table[0].DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[0].Height.Value, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
            _intPageNumber = _intPageNumber + 1;
            gfx_table[0].DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(tablePage[0].Width.Value - 10, tablePage[0].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height), XStringFormats.TopLeft);
            gfx_table[0].DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[0].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

            // Later pages exist only when there are more than 21 rows.
            if (pages_needed > 1)
            {
                for (int i = 1; i < pages_needed; i++)
                {
                    //Header of PDF Page
                    gfx_table[i].DrawImage(_ximage_VELTEVIKLogo, tablePage[i].Width - 170, -10, 170, 65);
                    if (StaticReportOptions.blnIncludeCustomLogo == false)
                    {
                        gfx_table[i].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                    }
                    else
                    {
                        XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                        if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                        {
                            gfx_table[i].DrawImage(ximageLogo, 0, -10);
                            ximageLogo.Dispose();
                        }
                        else
                        {
                            int finalWidth;
                            int finalHeight;
                            _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                            if (finalWidth > 0 && finalHeight > 0)
                            {
                                gfx_table[i].DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                            }
                            else
                            {
                                gfx_table[i].DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                            }
                            ximageLogo.Dispose();
                        }
                    }

                    gfx_table[i].DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)tablePage[i].Width.Value, 70));
                    gfx_table[i].DrawString("Coordinates For Planned Survey Locations", _dftFont_CG14, _defaultBrush, new XRect(0, 75, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                    gfx_table[i].DrawString("Points Not Surveyed", _dftFont_CG14, _defaultBrush, new XRect(0, 95, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                    //Adding in the gridlines to table outlining
                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF((float)tablePage[0].Width.Value, 128));
                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(20, 128), new PointF(20, 153));
                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF((float)tablePage[0].Width.Value, 128), new PointF((float)tablePage[0].Width.Value, 153));
                    gfx_table[i].DrawString("ID", _dftFont_Times12, XBrushes.Black, new XRect(60, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(45, 128), new PointF(45, 153));
                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(125, 128), new PointF(125, 153));
                    gfx_table[i].DrawString("Survey X", _dftFont_Times12, XBrushes.Black, new XRect(145, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(210, 128), new PointF(210, 153));
                    gfx_table[i].DrawString("Survey Y", _dftFont_Times12, XBrushes.Black, new XRect(230, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                    gfx_table[i].DrawLine(_dftPen_Skinny, new PointF(300, 128), new PointF(300, 153));
                    gfx_table[i].DrawString("Reason For Exclusion", _dftFont_Times12, XBrushes.Black, new XRect(400, 133, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);

                    //Place rows in each of the table pages
                    int cur_Point = (round_up_pages - 1) * 21 + 1;
                    // cur_Point, computed just above, is the 1-based number of the first row on
                    // the last page. Example: 45 rows over 3 pages give 2 * 21 + 1 = 43, so the
                    // last page starts at row index 42.
                    if (i < round_up_pages - 1)
                    {
                        // j runs from 0 to 21, but the j + 1 < 22 test lets only 0 to 20 through,
                        // so a middle page gets 21 rows.
                        for (int j = 0; j < 22; j++)
                        {
                            if (j + 1 < 22)
                            {
                                rptSurveyDrawRowRestofPages_NOTUSED(j, gfx_table, tablePage, _dataTableNotUsed, i);
                            }
                        }
                    }
                    else if (i == round_up_pages - 1)//last page
                    {
                        // Example: 45 rows on page i = 2 leave 45 - 42 = 3, so j takes 0 to 2
                        // while cur_Point goes 43, 44, 45.
                        for (int j = 0; j < _dataTableNotUsed.Rows.Count - (i * 21); j++)
                        {
                            // Stops advancing cur_Point once it equals the row count, so cur_Point
                            // - 1 stays a valid row index.
                            if (cur_Point == _dataTableNotUsed.Rows.Count)
                            {
                                rptSurveyDrawrowLastPage_NOTUSED(j, gfx_table, tablePage, _dataTableNotUsed, i, cur_Point);
                            }
                            else
                            {
                                rptSurveyDrawrowLastPage_NOTUSED(j, gfx_table, tablePage, _dataTableNotUsed, i, cur_Point);
                                cur_Point = cur_Point + 1;
                            }
                        }
                    }
                    //Footer
                    gfx_table[i].DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[i].Height.Value, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                    _intPageNumber = _intPageNumber + 1;
                    gfx_table[i].DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(tablePage[i].Width.Value - 10, tablePage[i].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height), XStringFormats.TopLeft);
                    gfx_table[i].DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, tablePage[i].Height.Value + 10, tablePage[0].Width - 10, tablePage[0].Height - 10), XStringFormats.TopLeft);
                }
            }
        }

        #endregion

        #region SUMMARY PAGES

        /// <summary>
        /// Draws the opening page: the logo header, the project details from UserInformation, a
        /// metadata block whose lines depend on the index path, polygon count and polygon ID, and
        /// the bitmap axMap2.bmp. Returns the page it added.
        /// </summary>
        private PdfPage _rptSurvey_SummaryPage(string strPath, PdfDocument document, SolidBrush _defaultBrush)
        {
            PdfPage page_SummaryPage = document.AddPage();
            page_SummaryPage.Size = PageSize.Letter;
            page_SummaryPage.TrimMargins.All = XUnit.FromPoint(30);
            XGraphics gfx_SummaryPage = XGraphics.FromPdfPage(page_SummaryPage);

            //Header of Page
            gfx_SummaryPage.DrawImage(_ximage_VELTEVIKLogo, page_SummaryPage.Width - 170, -10, 170, 65);
            if (StaticReportOptions.blnIncludeCustomLogo == false)
            {
                gfx_SummaryPage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
            }
            else
            {
                XImage ximageLogo = GdiAdapter.FromFile(StaticReportOptions.customLogoPath);
                if (ximageLogo.PixelWidth <= 290 && ximageLogo.PixelHeight <= 65)
                {
                    gfx_SummaryPage.DrawImage(ximageLogo, 0, -10);
                    ximageLogo.Dispose();
                }
                else
                {
                    int finalWidth;
                    int finalHeight;
                    _clsUtils.getLogoResizeDimension(290, 65, ximageLogo.PixelWidth, ximageLogo.PixelHeight, out finalWidth, out finalHeight);

                    if (finalWidth > 0 && finalHeight > 0)
                    {
                        gfx_SummaryPage.DrawImage(ximageLogo, 0, -10, finalWidth, finalHeight);
                    }
                    else
                    {
                        gfx_SummaryPage.DrawImage(_ximage_VELTEVIKDetailedLogo, 0, -10, 290, 65);
                    }
                    ximageLogo.Dispose();
                }
            }
            gfx_SummaryPage.DrawLine(_dftPen, new System.Drawing.Point(0, 70), new System.Drawing.Point((int)page_SummaryPage.Width.Value, 70));

            double[] _error = _dblErrorData;
            gfx_SummaryPage.DrawString("Survey Location Planning Project", _dftFont_CG16, _defaultBrush, new XRect(150, 80, 20, 20), XStringFormats.TopLeft);

            // The project lines step down 15 points each, from y 110 to 185. A green rule at 205
            // closes them off.
            gfx_SummaryPage.DrawString("Prepared By: " + UserInformation.UserName, _dftFont_CG12, _defaultBrush, new XRect(0, 110, 210, 220), XStringFormats.TopLeft);
            gfx_SummaryPage.DrawString("Project Name: " + UserInformation.ProjectName, _dftFont_CG12, _defaultBrush, new XRect(0, 125, 210, 220), XStringFormats.TopLeft);
            gfx_SummaryPage.DrawString("Sensor Info: " + UserInformation.SensorInfo, _dftFont_CG12, _defaultBrush, new XRect(0, 140, 210, 220), XStringFormats.TopLeft);
            gfx_SummaryPage.DrawString("Sensor Resolution: " + UserInformation.GSDresolution.ToString(), _dftFont_CG12, _defaultBrush, new XRect(0, 155, 210, 220), XStringFormats.TopLeft);
            gfx_SummaryPage.DrawString("Vendor Name: " + UserInformation.VendorName, _dftFont_CG12, _defaultBrush, new XRect(0, 170, 220, 220), XStringFormats.TopLeft);
            // Dates appear in the short date format of the current culture.
            gfx_SummaryPage.DrawString("Date of Aquisition:      Start: " + UserInformation.DataAquisitionStart.ToShortDateString() + "      Finish: " + UserInformation.DataAquisitionFinish.ToShortDateString(), _dftFont_CG12, _defaultBrush, new XRect(0, 185, 210, 220), XStringFormats.TopLeft);

            gfx_SummaryPage.DrawLine(_dftPen, new System.Drawing.Point(0, 205), new System.Drawing.Point((int)page_SummaryPage.Width.Value, 205));
            gfx_SummaryPage.DrawString("Metadata Information", _dftFont_CG16, _defaultBrush, new XRect(190, 215, 20, 20), XStringFormats.TopLeft);

            // A non-null index path shows the index file name. Otherwise the name comes from the
            // single-image path. Path.GetFileName keeps only the last path segment.
            if (_strIndexPath != null)
            {
                gfx_SummaryPage.DrawString("Index File Name: ", _dftFont_CG12, _defaultBrush, new XRect(0, 245, 20, 20), XStringFormats.TopLeft);
                string temp = Path.GetFileName(_strIndexPath);
                gfx_SummaryPage.DrawString(temp, _dftFont_CG12, _defaultBrush, new XRect(110, 245, 20, 20), XStringFormats.TopLeft);
            }
            else
            {
                gfx_SummaryPage.DrawString("Image File Name: ", _dftFont_CG12, _defaultBrush, new XRect(0, 245, 20, 20), XStringFormats.TopLeft);
                string temp = Path.GetFileName(_strSingleImageFold_Path);
                gfx_SummaryPage.DrawString(temp, _dftFont_CG12, _defaultBrush, new XRect(110, 245, 20, 20), XStringFormats.TopLeft);
            }
            // With polygons, the count of polygons is shown. Without them, the GPS point count,
            // which is the used and not-used row counts added together.
            if (_intNumPoly > 0)
            {
                gfx_SummaryPage.DrawString("# of Polygons: " + _intNumPoly, _dftFont_CG12, _defaultBrush, new XRect(0, 260, 20, 0), XStringFormats.TopLeft);
            }
            else
            {
                gfx_SummaryPage.DrawString("# of GPS Points: " + (_dataTableNotUsed.Rows.Count + _dataTableUsed.Rows.Count).ToString(), _dftFont_CG12, _defaultBrush, new XRect(0, 260, 20, 0), XStringFormats.TopLeft);
            }
            // The y 275 slot holds the matching-image count in polygon mode and the Units line
            // otherwise.
            if (_intNumPoly > 0)
            {
                gfx_SummaryPage.DrawString("# of Matching Images: " + _intNumMatchIMG.ToString(), _dftFont_CG12, _defaultBrush, new XRect(0, 275, 20, 0), XStringFormats.TopLeft);
            }
            else
            {
                gfx_SummaryPage.DrawString("Units: " + _strUnits, _dftFont_CG12, _defaultBrush, new XRect(0, 275, 20, 0), XStringFormats.TopLeft);
            }
            // The three _strPolyID tests share one layout. With an ID, the lines go Polygon ID at
            // 290, Units at 305 and Scaling at 318. Without one, Scaling moves up to 288, just
            // under the Units line drawn at 275.
            if (_strPolyID != null)
            {
                gfx_SummaryPage.DrawString("Polygon ID: " + _strPolyID, _dftFont_CG12, _defaultBrush, new XRect(0, 290, 20, 0), XStringFormats.TopLeft);
            }
            if (_strPolyID != null)
            {

                gfx_SummaryPage.DrawString("Units: " + _strUnits, _dftFont_CG12, _defaultBrush, new XRect(0, 305, 20, 0), XStringFormats.TopLeft);
            }
            if (_strPolyID != null)
            {
                // The text is prefixed with "1:", so _strScaling holds only the denominator of the
                // scale.
                gfx_SummaryPage.DrawString("Scaling Used:  1:" + _strScaling, _dftFont_CG12, _defaultBrush, new XRect(0, 318, 20, 0), XStringFormats.TopLeft);
            }
            else
            {
                gfx_SummaryPage.DrawString("Scaling Used:  1:" + _strScaling, _dftFont_CG12, _defaultBrush, new XRect(0, 288, 20, 0), XStringFormats.TopLeft);
            }

            gfx_SummaryPage.DrawLine(_dftPen, new System.Drawing.Point(0, 360), new System.Drawing.Point((int)page_SummaryPage.Width.Value, 360));
            gfx_SummaryPage.DrawString("Tiled-Image Area", _dftFont_CG14, _defaultBrush, new XRect(0, 370, 20, 20), XStringFormats.TopLeft);

            XImage axMap;
            // The map snapshot is read from strPath and scaled to fit a 700 by 400 box. Nothing is
            // drawn when the resize gives a non-positive size.
            axMap = GdiAdapter.FromFile(strPath + "axMap2.bmp");
            int finalWidth_axMap;
            int finalHeight_axMap;
            _clsUtils.getLogoResizeDimension(700, 400, axMap.PixelWidth, axMap.PixelHeight, out finalWidth_axMap, out finalHeight_axMap);

            if (finalWidth_axMap > 0 && finalHeight_axMap > 0)
            {
                gfx_SummaryPage.DrawImage(axMap, 60, 390, finalWidth_axMap, finalHeight_axMap);
            }
            axMap.Dispose();


            axMap.Dispose();

            //Footer
            gfx_SummaryPage.DrawString("Report for " + UserInformation.ProjectName, _dftFont_CG10, _defaultBrush, new XRect(0, page_SummaryPage.Height.Value, page_SummaryPage.Width - 10, page_SummaryPage.Height - 10), XStringFormats.TopLeft);
            // This first increment makes the summary page number 1.
            _intPageNumber = _intPageNumber + 1;
            gfx_SummaryPage.DrawString(_intPageNumber.ToString(), _dftFont_CG10, _defaultBrush, new XRect(page_SummaryPage.Width.Value - 10, page_SummaryPage.Height.Value + 10, page_SummaryPage.Width - 10, page_SummaryPage.Height), XStringFormats.TopLeft);
            gfx_SummaryPage.DrawString(Program.FullTitle + " - " + _strCurrentTime, _dftFont_CG10, _defaultBrush, new XRect(0, page_SummaryPage.Height.Value + 10, page_SummaryPage.Width - 10, page_SummaryPage.Height - 10), XStringFormats.TopLeft);

            gfx_SummaryPage.Dispose();

            return page_SummaryPage;
        }

        #endregion

        #region GENERAL
        //Method for speccing out where the page breaks are on the points
        public void rptSurveyDrawRowFirstPage_USED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dataTable)
        {
            // Draws one used point block on the first table page. Each block is 157 points tall,
            // starting at y 190, so row 0 sits at 190, row 1 at 347, row 2 at 504 and row 3 at
            // 661. Inside a block the label, check box and ID come first, then X1, Y1 and Point
            // Type 20 points lower, then the comment lines.
            XBrush _columnTextBrush = brushHighlight(i, dataTable);
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            string _columnText;

            double y_pos_row;
            //Page 1 everything is normal
            if (i == 0)
            {
                // Row 0 is a separate case, but the general formula gives the same values: 0 * 157
                // + 190 = 190 and the label "1)".
                _columnText = "1)";
                y_pos_row = 190; //same as table header for point page
            }

            else
            {
                _columnText = (i + 1).ToString() + ")";
                y_pos_row = (i * 157) + 190;
            }

            //write id number to point
            gfx_table[0].DrawString(_columnText, _textFont_Common, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Check use checkbox, and ID 
            double inPageRowTotal1 = y_pos_row + 45;
            // Inner row bottoms, relative to the block start: the ID section closes at +45, and
            // the comment section at +132.5. Example: row 1 at y 347 closes at 392 and 479.5.
            double inPageRowTotal_ToComment1 = y_pos_row + 132.5;
            //Adding in the gridlines to table outlining
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, 153), new PointF(20, (float)inPageRowTotal_ToComment1)); //left vertical line (commmon)
            gfx_table[0].DrawLine(rowPen_Black, new PointF(355, 153), new PointF(355, 153));
            // The line under the table header at y 153 is redrawn for every row; it is identical
            // each time.
            gfx_table[0].DrawLine(rowPen_Black, new System.Drawing.Point(20, 153), new System.Drawing.Point(560, 153)); //Header Bottom Line
            string _idText = dataTable.Rows[i]["ID"].ToString();
            // The ID is written 10 points above the block start, in bold blue, beside the check
            // box at x 30.
            gfx_table[0].DrawString(_idText, _textFontBold, XBrushes.Blue, new XRect(50, y_pos_row - 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            dataTable.AcceptChanges();
            
            // A true USE value draws the checked box image, and any other value draws the
            // unchecked one. DBNull in USE makes Convert.ToBoolean throw.
            if (Convert.ToBoolean(dataTable.Rows[i]["USE"]) == true)
            {
                gfx_table[0].DrawImage(image_Checked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            else
            {
                gfx_table[0].DrawImage(image_UnChecked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            image_UnChecked.Dispose();
            // Horizontal lines at +15 and +45 bound the coordinate row. Example: row 0 at y 190
            // gets lines at 205 and 235.
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, (float)(inPageRowTotal1 - 30)), new PointF(560, (float)(inPageRowTotal1 - 30))); //Bottom Line of Middle portion
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, (float)inPageRowTotal1), new PointF(560, (float)inPageRowTotal1)); //Bottom Line of ID row
            gfx_table[0].DrawLine(rowPen_Black, new PointF(240, (float)inPageRowTotal1), new PointF(240, (float)inPageRowTotal1 - 30)); //Top Line of Middle portion
            // The dividers at x 45 and 355 rise 69 points and the ones at 125 and 240 rise 30.
            // Example: row 0 at y 190 has the first pair spanning 166 to 235 and the second pair
            // spanning 205 to 235.
            gfx_table[0].DrawLine(rowPen_Black, new PointF(45, (float)inPageRowTotal1), new PointF(45, (float)inPageRowTotal1 - 69)); //First Column Divider
            gfx_table[0].DrawLine(rowPen_Black, new PointF(125, (float)inPageRowTotal1), new PointF(125, (float)inPageRowTotal1 - 30)); //2nd Column Divder
            gfx_table[0].DrawLine(rowPen_Black, new PointF(355, (float)inPageRowTotal1), new PointF(355, (float)inPageRowTotal1 - 69)); //Tbble RIGHT Middle
            gfx_table[0].DrawLine(rowPen_Black, new PointF(560, 153), new PointF(560, (float)inPageRowTotal_ToComment1)); //Table RIGHT UPPER

            //Grid lines for X1
            string x1_new = dataTable.Rows[i]["x1"].ToString();
            // Parsed with the current culture and rounded to 3 decimals away from zero. Example:
            // 10.0005 in text becomes about 10.001. Unparsable text throws FormatException.
            double x1_double_new = Double.Parse(x1_new);
            double x1_rounded_new = Math.Round(x1_double_new, 3, MidpointRounding.AwayFromZero);
            gfx_table[0].DrawString(x1_rounded_new.ToString(), _textFont, _columnTextBrush, new XRect(130, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);


            //Grid Lines for y1
            string y1_new = dataTable.Rows[i]["y1"].ToString();
            double y1_double_new = Double.Parse(y1_new);
            double y1_rounded_new = Math.Round(y1_double_new, 3, MidpointRounding.AwayFromZero);
            gfx_table[0].DrawString(y1_rounded_new.ToString(), _textFont, _columnTextBrush, new XRect(250, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);


            //Grid Lines for reason for exclusion
            string _strReason_new = "";
            // Reason is read from the _dataTableUsed field, while the other cells come from the
            // dataTable argument. The caller passes _dataTableUsed itself, so both point to the
            // same row.
            string _strPointType_new = _dataTableUsed.Rows[i]["Reason"].ToString();
            for (int l = 0; l < staticOptionsForComments.DataTableSurvey.Rows.Count; l++)
                if (staticOptionsForComments.DataTableSurvey.Rows[l]["Abbreviation"].ToString() == _strPointType_new)
                {
                    _strReason_new = staticOptionsForComments.DataTableSurvey.Rows[l]["Comment"].ToString();
                }
            gfx_table[0].DrawString(_strReason_new, _textFont, _columnTextBrush, new XRect(365, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // Condionat Formatting the length of the comment saves to 2 lines

            //save Title and Comment APPROPRIATELY
            string _strComments;
            // A comment of 88 characters or more is split: the first 88 characters follow
            // "Comment: " on one line, and the rest go on a second line at x 84, 10 points lower.
            // Example: a 100-character comment gives lines of 88 and 12 characters. Shorter
            // comments use one line and leave the second empty.
            string _strComments_extra;
            //check to see if more than 88 char and split up
            if (dataTable.Rows[i]["Comment"].ToString().Length >= 88)
            {
                char[] separator = dataTable.Rows[i]["Comment"].ToString().ToCharArray();
                _strComments = null;
                _strComments_extra = null;

                for (int r = 0; r < 88; r++)//88 is about as long a line as possible
                {
                    _strComments = _strComments + separator[r].ToString();
                }

                for (int r = 88; r < separator.Length; r++)
                {
                    _strComments_extra = _strComments_extra + separator[r].ToString();
                }
            }
            else
            {
                _strComments = dataTable.Rows[i]["Comment"].ToString();
                _strComments_extra = "";
            }
            // Comment lines start 10 points below the ID section's bottom line. The separator at
            // +132.5 then closes the block.
            gfx_table[0].DrawString("Comment: " + _strComments, _textFont, _columnTextBrush, new XRect(30, inPageRowTotal1 + 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawString(_strComments_extra, _textFont, _columnTextBrush, new XRect(84, inPageRowTotal1 + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, (float)inPageRowTotal_ToComment1), new PointF(560, (float)inPageRowTotal_ToComment1)); //Draw the Comment/Use Line
            // This pen is created per row and released once the block is drawn.
            rowPen_Black.Dispose();

        }

        //row set up for used photos
        public void rptSurveyDrawRowRestOfPages_USED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dataTable, int page) // draw out rows for the rest of the pages in the table
        {
            string _columnText;
            double row_height = 28.5;
            double in_page_row = row_height * (double)i;
            //for usage in multiple pages, instead of page++
            int _curPoint_Start = 4 * page + 1;
            // Maps the position on the page to a table row. _curPoint_Start is the 1-based number
            // of the page's first point, and _curPoint is its 0-based index. Example: page 1, i =
            // 2 gives start 5, index 6 and label "7)".
            int _curPoint = i + _curPoint_Start - 1;
            _columnText = (i + (_curPoint_Start)).ToString() + ")";
            // Blocks use the same 157-point spacing from y 190 as the first page, so the grid
            // lines up across pages.
            double y_pos_row = (i) * 157 + 190;
            XBrush _columnTextBrush = brushHighlight(i, dataTable);
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);

            XFont _textFont1 = new XFont("Times", 12, XFontStyle.Regular);

            XFont _textFontBold1 = new XFont("Times", 10, XFontStyle.Bold);

            XFont _textFont_Common1 = new XFont("Times", 10, XFontStyle.Regular);

            System.Drawing.Pen rowPen_Black1 = new System.Drawing.Pen(System.Drawing.Color.Black);

            // The red running number sits at the left margin. Unlike the first page, the ID below
            // is drawn level with the block start rather than 10 points above it.
            gfx_table[page].DrawString(_columnText, _textFont_Common1, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);

            double num = y_pos_row + 45.0;
            double num2 = y_pos_row + 132.5;


            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20f, 153f), new PointF(20f, (float)num2));//Left line
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(355f, 153f), new PointF(355f, 153f));
            gfx_table[page].DrawLine(rowPen_Black1, new System.Drawing.Point(20, 153), new System.Drawing.Point(560, 153)); // header line below table titles same as page 1

            string _idText = dataTable.Rows[_curPoint]["ID"].ToString();
            //start table with pake point data
            gfx_table[page].DrawString(_idText, _textFontBold1, XBrushes.Blue, new XRect(50, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            dataTable.AcceptChanges();
            // checks & unchecks data point leftside
            if (Convert.ToBoolean(dataTable.Rows[_curPoint]["USE"]) == true)
            {
                gfx_table[page].DrawImage(image_Checked, 30.0, y_pos_row);
                image_Checked.Dispose();

            }
            else
            {
                gfx_table[page].DrawImage(image_UnChecked, 30.0, y_pos_row);
                image_Checked.Dispose();

            }
            image_UnChecked.Dispose();
            // The same inner grid as the first page: horizontal lines at +15 and +45, and dividers
            // rising 30 or 69 points.
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20f, (float)(num - 30.0)), new PointF(560f, (float)(num - 30.0)));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20f, (float)num), new PointF(560f, (float)num));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(240f, (float)num), new PointF(240f, (float)num - 30f));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(45f, (float)num), new PointF(45f, (float)num - 69f));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(125f, (float)num), new PointF(125f, (float)num - 30f));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(355f, (float)num), new PointF(355f, (float)num - 69f));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(560f, 153f), new PointF(560f, (float)num2));

            string text = dataTable.Rows[_curPoint]["x1"].ToString();
            double value = double.Parse(text);
            double value2 = Math.Round(value, 3, MidpointRounding.AwayFromZero);
            // Coordinates are rounded to 3 decimals, away from zero, exactly as on the first page.
            gfx_table[page].DrawString(value2.ToString(), _textFont1, _columnTextBrush, new XRect(130.0, y_pos_row + 20.0, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20f, (float)num), new PointF(355f, (float)num));

            string text2 = dataTable.Rows[_curPoint]["y1"].ToString();
            double value3 = double.Parse(text2);
            double value4 = Math.Round(value3, 3, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(value4.ToString(), _textFont1, _columnTextBrush, new XRect(250.0, y_pos_row + 20.0, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);

            string text3 = "";
            // The point type is looked up by Reason in the survey comment table. The last matching
            // Abbreviation wins, and no match leaves the cell empty.
            string strPointType = _dataTableUsed.Rows[_curPoint]["Reason"].ToString();
            for (int r = 0; r < staticOptionsForComments.DataTableSurvey.Rows.Count; r++)
                if (staticOptionsForComments.DataTableSurvey.Rows[r]["Abbreviation"].ToString() == strPointType)
                {
                    text3 = staticOptionsForComments.DataTableSurvey.Rows[r]["Comment"].ToString();
                }
            gfx_table[page].DrawString(text3, _textFont1, _columnTextBrush, new XRect(365.0, y_pos_row + 20.0, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);
            //save Title and Comment APPROPRIATELY
            string text4;
            // Splits the comment at 88 characters, as on the first page. text4 carries the first
            // line and text5 the remainder.
            string text5;
            if (dataTable.Rows[_curPoint]["Comment"].ToString().Length >= 88)
            {
                char[] array = dataTable.Rows[_curPoint]["Comment"].ToString().ToCharArray();
                text4 = null;
                text5 = null;
                for (int j = 0; j < 88; j++)
                {
                    text4 += array[j];

                }
                for (int k = 88; k < array.Length; k++)
                {
                    text5 += array[k];

                }
            }
            else
            {
                text4 = dataTable.Rows[_curPoint]["Comment"].ToString();
                text5 = "";
            }
            gfx_table[page].DrawString("Comment: " + text4, _textFont1, _columnTextBrush, new XRect(30.0, num + 10.0, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);
            gfx_table[page].DrawString(text5, _textFont1, _columnTextBrush, new XRect(84.0, num + 20.0, tablePage[0].Width - 10, tablePage[0].Height - 70.0), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20f, (float)num2), new PointF(560f, (float)num2));
        }
        //row set up for last page of USEd photos
        public void rptSurveyDrawRowLastPage_USED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dataTable, int page, int cur_point)
        {
            // Draws one block on the last used page. The ID, coordinates, USE, Reason and Comment
            // come from row cur_point - 1. The label number comes from the page and the block
            // position. Example: 10 rows, page 2, i = 1 with cur_point 10 reads row 9 and prints
            // "10)".
            string _columnText;
            double row_height = 28.5;
            double in_page_row = row_height * (double)i;
            int _curPoint_Start = 4 * (page) + 1;
            int _curPoint = (4) * page + i;
            _columnText = (i + (_curPoint_Start)).ToString() + ")";
            // The vertical position follows the block index on the page with the same 157-point
            // spacing, so the last page matches the earlier ones.
            double y_pos_row = (i) * 157 + 190;
            XBrush _columnTextBrush = brushHighlight(i, dataTable);
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);

            XFont _textFont1 = new XFont("Times", 12, XFontStyle.Regular);
            XFont _textFontBold1 = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common1 = new XFont("Times", 10, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black1 = new System.Drawing.Pen(System.Drawing.Color.Black);
            //Common Code
            gfx_table[page].DrawString(_columnText, _textFont_Common1, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            //Check use checkbox, and ID 
            double inPageRowTotal1 = y_pos_row + 45;
            double inPageRowTotal_ToComment1 = y_pos_row + 132.5;
            //Adding in the gridlines to table outlining
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20, 153), new PointF(20, (float)inPageRowTotal_ToComment1)); //left vertical line Common
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(355, 153), new PointF(355, 153));
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20, 153), new PointF(560, 153)); //Header Bottom Line UPPER, specific data point side - section 1
            // cur_point is 1-based, hence the - 1 when the row is indexed.
            string _idText = dataTable.Rows[cur_point - 1]["ID"].ToString();
            //start table with pake point data
            gfx_table[page].DrawString(_idText, _textFontBold1, XBrushes.Blue, new XRect(50, y_pos_row - 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            dataTable.AcceptChanges();
            // checks & unchecks data point leftside
            if (Convert.ToBoolean(dataTable.Rows[cur_point - 1]["USE"]) == true)
            {
                gfx_table[page].DrawImage(image_Checked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            else
            {
                gfx_table[page].DrawImage(image_UnChecked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            image_UnChecked.Dispose();
            //starts to close before comment section 
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20, (float)(inPageRowTotal1 - 30)), new PointF(560, (float)(inPageRowTotal1 - 30))); //Bottom Line of Middle portion
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20, (float)inPageRowTotal1), new PointF(560, (float)inPageRowTotal1)); //Bottom Line of ID row
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(240, (float)inPageRowTotal1), new PointF(240, (float)inPageRowTotal1 - 30)); //Top Line of Middle portion
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(45, (float)inPageRowTotal1), new PointF(45, (float)inPageRowTotal1 - 69)); //First Column Divider
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(125, (float)inPageRowTotal1), new PointF(125, (float)inPageRowTotal1 - 30)); //2nd Column Divder
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(355, (float)inPageRowTotal1), new PointF(355, (float)inPageRowTotal1 - 69)); //Tbble RIGHT Middle
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(560, 153), new PointF(560, (float)inPageRowTotal_ToComment1)); //Table RIGHT UPPER
            //Grid lines for X1
            string x1_new = dataTable.Rows[cur_point - 1]["x1"].ToString();
            double x1_double_new = Double.Parse(x1_new);
            double x1_rounded_new = Math.Round(x1_double_new, 3, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(x1_rounded_new.ToString(), _textFont1, _columnTextBrush, new XRect(130, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            //Grid Lines for y1
            string y1_new = dataTable.Rows[cur_point - 1]["y1"].ToString();
            double y1_double_new = Double.Parse(y1_new);
            double y1_rounded_new = Math.Round(y1_double_new, 3, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(y1_rounded_new.ToString(), _textFont1, _columnTextBrush, new XRect(250, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            //Grid Lines for reason for exclusion
            string _strReason_new = "";
            // Like the other helpers, this reads Reason from _dataTableUsed at the same index as
            // the argument table's rows.
            string _strPointType_new = _dataTableUsed.Rows[cur_point - 1]["Reason"].ToString();
            for (int r = 0; r < staticOptionsForComments.DataTableSurvey.Rows.Count; r++)
                if (staticOptionsForComments.DataTableSurvey.Rows[r]["Abbreviation"].ToString() == _strPointType_new)
                {
                    _strReason_new = staticOptionsForComments.DataTableSurvey.Rows[r]["Comment"].ToString();
                }
            gfx_table[page].DrawString(_strReason_new, _textFont1, _columnTextBrush, new XRect(365, y_pos_row + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            //save Title and Comment APPROPRIATELY
            string _strComments;
            // Comments of 88 characters or more continue on a second line, following the same rule
            // as the other used-point helpers.
            string _strComments_extra;
            //check to see if more than 88 char and split up
            if (dataTable.Rows[cur_point - 1]["Comment"].ToString().Length >= 88)
            {
                char[] separator = dataTable.Rows[cur_point - 1]["Comment"].ToString().ToCharArray();
                _strComments = null;
                _strComments_extra = null;

                for (int r = 0; r < 88; r++)
                {
                    _strComments = _strComments + separator[r].ToString();
                }

                for (int r = 88; r < separator.Length; r++)
                {
                    _strComments_extra = _strComments_extra + separator[r].ToString();
                }
            }
            else
            {
                _strComments = dataTable.Rows[cur_point - 1]["Comment"].ToString();
                _strComments_extra = "";
            }
            //Draws in the comment and then the rest of the comments if needed
            gfx_table[page].DrawString("Comment: " + _strComments, _textFont1, _columnTextBrush, new XRect(30, inPageRowTotal1 + 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawString(_strComments_extra, _textFont1, _columnTextBrush, new XRect(84, inPageRowTotal1 + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[page].DrawLine(rowPen_Black1, new PointF(20, (float)inPageRowTotal_ToComment1), new PointF(560, (float)inPageRowTotal_ToComment1));

        }

        //row titles for not used page 1
        public void rptSurveyDrawRowFirstPage_NOTUSED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable)
        {
            // Draws one not-used row on the first not-used page. Rows step down 90 points from y
            // 153, with the check box, ID, Survey X, Survey Y and reason on one line, and the
            // comment underneath.
            string _strOriginalID = dbTable.Rows[i]["ID"].ToString();
            XBrush _columnTextBrush = XBrushes.Black;
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);

            string _columnText;

            double row_height = 28.5;
            double in_page_row = row_height * (double)i;
            double y_pos_row;//Page 1 everything is normal
            if (i == 0)
            {
                _columnText = "1)";
                y_pos_row = 153; //same as table header for point page
            }

            else
            {
                _columnText = (i + 1).ToString() + ")";
                // Example: row 2 lands at 2 * 90 + 153 = 333.
                y_pos_row = (i * 90) + 153;//height for the page - used 90 instead of 28.5
            }

            //Check use checkbox, and ID lines
            gfx_table[0].DrawString(_columnText, _textFont_Common, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            //Adding in images for checkbox values
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            // Commits pending changes before USE is read.
            dbTable.AcceptChanges();
            if (Convert.ToBoolean(dbTable.Rows[i]["USE"]) == true)
            {
                gfx_table[0].DrawImage(image_Checked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            else
            {
                gfx_table[0].DrawImage(image_UnChecked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            image_UnChecked.Dispose();
            gfx_table[0].DrawString(_strOriginalID, _textFontBold, XBrushes.Blue, new XRect(50, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Grid lines for X1

            string x1_not = dbTable.Rows[i]["x1"].ToString();
            double x1_double_not = Double.Parse(x1_not);
            // Not-used coordinates are rounded to 2 decimals, away from zero.
            double x1_rounded_not = Math.Round(x1_double_not, 2, MidpointRounding.AwayFromZero);
            gfx_table[0].DrawString(x1_rounded_not.ToString(), _textFont, _columnTextBrush, new XRect(130, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // The row's grid closes 28.5 points below its top. The comment separator is drawn 89
            // points down, just short of the next row at 90.
            double inPageRowTotal1 = y_pos_row + 28.5;
            double inPageRowTotal_ToComment1 = y_pos_row + 89;
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, (float)inPageRowTotal1), new PointF((float)(int)tablePage[0].Width.Value, (float)inPageRowTotal1));
            // Each column divider is drawn from the header line at 153 down to this row's bottom,
            // so later rows overdraw the earlier stretches.
            gfx_table[0].DrawLine(rowPen_Black, new PointF(210, 153), new PointF(210, (float)inPageRowTotal1)); //N.S
            gfx_table[0].DrawLine(rowPen_Black, new PointF(45, 153), new PointF(45, (float)inPageRowTotal1));
            gfx_table[0].DrawLine(rowPen_Black, new PointF(125, 153), new PointF(125, (float)inPageRowTotal1));
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, 153), new PointF(20, (float)inPageRowTotal1));
            gfx_table[0].DrawLine(rowPen_Black, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)inPageRowTotal1)); //Right side of Survey X
            gfx_table[0].DrawLine(rowPen_Black, new System.Drawing.Point(20, 153), new System.Drawing.Point((int)tablePage[0].Width.Value, 153));

            string y1_not = dbTable.Rows[i]["y1"].ToString();
            double _dblY1 = Double.Parse(y1_not);
            double _dblY1_rounded = Math.Round(_dblY1, 2, MidpointRounding.AwayFromZero);
            gfx_table[0].DrawString(_dblY1_rounded.ToString(), _textFont, _columnTextBrush, new XRect(230, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[0].DrawLine(rowPen_Black, new PointF(300, 153), new PointF(300, (float)inPageRowTotal1));
            string _strReason = "";

            // Same code list as the not-used snapshot pages, plus CI. An unknown code leaves the
            // reason cell empty.
            if (dbTable.Rows[i]["Reason"].ToString() == "OB") { _strReason = "Out of Bounds"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "AL") { _strReason = "Ambigious Location"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "OL") { _strReason = "Obscure Location"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "AG") { _strReason = "Above Ground Location"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "DL") { _strReason = "Damaged Location"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "OT") { _strReason = "Other"; }
            else if (dbTable.Rows[i]["Reason"].ToString() == "CI") { _strReason = "Possibly Corrupt Image"; }
            gfx_table[0].DrawString(_strReason, _textFont, _columnTextBrush, new XRect(330, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // Condionat Formatting the length of the comment saves to 2 lines

            //save Title and Comment APPROPRIATELY
            string _strComments;
            // Not-used comments split at 98 characters rather than 88. Example: 120 characters
            // give lines of 98 and 22.
            string _strComments_extra;
            //check to see if more than 98 char and split up
            if (dbTable.Rows[i]["Comment"].ToString().Length >= 98)
            {
                char[] separator = dbTable.Rows[i]["Comment"].ToString().ToCharArray();
                _strComments = null;
                _strComments_extra = null;

                for (int r = 0; r < 98; r++)
                {
                    _strComments = _strComments + separator[r].ToString();
                }

                for (int r = 98; r < separator.Length; r++)
                {
                    _strComments_extra = _strComments_extra + separator[r].ToString();
                }
            }
            else
            {
                _strComments = dbTable.Rows[i]["Comment"].ToString();
                _strComments_extra = "";
            }
            gfx_table[0].DrawString("Comment: " + _strComments, _textFont, _columnTextBrush, new XRect(30, inPageRowTotal1 + 10, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawString(_strComments_extra, _textFont, _columnTextBrush, new XRect(84, inPageRowTotal1 + 20, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
            gfx_table[0].DrawLine(rowPen_Black, new PointF(20, (float)inPageRowTotal_ToComment1), new PointF(560, (float)inPageRowTotal_ToComment1));
        }

        //row set up for not used photos
        public void rptSurveyDrawRowRestofPages_NOTUSED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable, int page)
        {
            // Draws one not-used row on a middle page. Rows step down 30 points from y 153,
            // without a comment line. The row index is 21 * page + i. Example: page 1, i = 0 reads
            // index 21 and labels it "22)".
            XBrush _columnTextBrush = XBrushes.Black;
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);

            string _columnText;

            double row_height = 28.5;
            double in_page_row = row_height * (double)i;
            //for usage in multiple pages, instead of page++
            int _curPoint_Start = 21 * (page) + 1;
            int _curPoint = (21) * page + i;
            _columnText = (i + (_curPoint_Start)).ToString() + ")";
            // Example: i = 20 lands at 20 * 30 + 153 = 753.
            double y_pos_row = (i) * 30 + 153;//height for the page - used 30 instead of 28.5
            string _strOriginalID = dbTable.Rows[_curPoint]["ID"].ToString();

            gfx_table[page].DrawString(_columnText, _textFont_Common, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Check use checkbox, and ID lines
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            dbTable.AcceptChanges();
            if (Convert.ToBoolean(dbTable.Rows[i]["USE"]) == true)
            {
                gfx_table[page].DrawImage(image_Checked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            else
            {
                gfx_table[page].DrawImage(image_UnChecked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            image_UnChecked.Dispose();
            //Adding in the gridlines to table outlining (Same for all pages)
            double inPageRowTotal1 = y_pos_row + 28.5;

            gfx_table[page].DrawLine(rowPen_Black, new PointF(20, 153), new PointF(20, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new System.Drawing.Point(20, 153), new System.Drawing.Point((int)tablePage[0].Width.Value, 153));
            gfx_table[page].DrawString(_strOriginalID, _textFontBold, XBrushes.Blue, new XRect(50, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Grid lines for X1


            string x1_not = dbTable.Rows[_curPoint]["x1"].ToString();
            double x1_double_not = Double.Parse(x1_not);
            double x1_rounded_not = Math.Round(x1_double_not, 2, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(x1_rounded_not.ToString(), _textFont, _columnTextBrush, new XRect(130, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            // Bottom line of this row, drawn 28.5 points below its top across the full page width.
            gfx_table[page].DrawLine(rowPen_Black, new System.Drawing.Point(20, (int)inPageRowTotal1), new System.Drawing.Point((int)tablePage[0].Width.Value, (int)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF(210, 153), new PointF(210, (float)inPageRowTotal1)); //N.S
            gfx_table[page].DrawLine(rowPen_Black, new PointF(45, 153), new PointF(45, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF(125, 153), new PointF(125, (float)inPageRowTotal1));

            string y1_not = dbTable.Rows[_curPoint]["y1"].ToString();
            double _dblY1 = Double.Parse(y1_not);
            double _dblY1_rounded = Math.Round(_dblY1, 2, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(_dblY1_rounded.ToString(), _textFont, _columnTextBrush, new XRect(230, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(rowPen_Black, new PointF(300, 153), new PointF(300, (float)inPageRowTotal1));
            string _strReason = "";

            // Exclusion codes map to display text; an unrecognized code prints nothing.
            if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OB") { _strReason = "Out of Bounds"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "AL") { _strReason = "Ambigious Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OL") { _strReason = "Obscure Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "AG") { _strReason = "Above Ground Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "DL") { _strReason = "Damaged Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OT") { _strReason = "Other"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "CI") { _strReason = "Possibly Corrupt Image"; }
            gfx_table[page].DrawString(_strReason, _textFont, _columnTextBrush, new XRect(330, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
        }
        //row setup for last page of photos
        public void rptSurveyDrawrowLastPage_NOTUSED(int i, XGraphics[] gfx_table, PdfPage[] tablePage, DataTable dbTable, int page, int cur_point)
        {
            // Draws one row on the last not-used page with the 30-point spacing. The ID and
            // coordinates come from row cur_point - 1, and the reason from _curPoint. Because the
            // caller steps cur_point alongside i, both name the same row. Example: 45 rows, page
            // 2, i = 1 with cur_point 44 reads index 43 either way.
            XBrush _columnTextBrush = XBrushes.Black;
            XFont _textFont = new XFont("Times", 12, XFontStyle.Regular);
            System.Drawing.Pen rowPen_Black = new System.Drawing.Pen(System.Drawing.Color.Black);
            XFont _textFontBold = new XFont("Times", 10, XFontStyle.Bold);
            XFont _textFont_Common = new XFont("Times", 10, XFontStyle.Regular);

            string _strOriginalID = dbTable.Rows[cur_point - 1]["ID"].ToString();
            string _columnText;

            double row_height = 28.5;
            double in_page_row = row_height * (double)i;
            //for usage in multiple pages, instead of page++
            int _curPoint_Start = 21 * (page) + 1;
            int _curPoint = (page) * 21 + i;
            _columnText = (i + (_curPoint_Start)).ToString() + ")";
            // The label numbers carry on from earlier pages. Example: page 2, i = 0 prints "43)".
            double y_pos_row = (i) * 30 + 153;//height for the page - used 30 instead of 28.5

            gfx_table[page].DrawString(_columnText, _textFont_Common, XBrushes.Red, new XRect(0, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Check use checkbox, and ID lines
            XImage image_Checked = Properties.Resources._checked.ToXImage();
            XImage image_UnChecked = Properties.Resources._unchecked.ToXImage();
            dbTable.AcceptChanges();
            if (Convert.ToBoolean(dbTable.Rows[i]["USE"]) == true)
            {
                gfx_table[page].DrawImage(image_Checked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            else
            {
                gfx_table[page].DrawImage(image_UnChecked, 30, y_pos_row);
                image_Checked.Dispose();
            }
            image_UnChecked.Dispose();
            //Adding in the gridlines to table outlining (Same for all pages)
            double inPageRowTotal1 = y_pos_row + 28.5;

            gfx_table[page].DrawLine(rowPen_Black, new PointF(20, 153), new PointF(20, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF((float)tablePage[0].Width.Value, 153), new PointF((float)tablePage[0].Width.Value, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new System.Drawing.Point(20, 153), new System.Drawing.Point((int)tablePage[0].Width.Value, 153));
            gfx_table[page].DrawString(_strOriginalID, _textFontBold, XBrushes.Blue, new XRect(50, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            //Grid lines for X1
            string x1_not = dbTable.Rows[cur_point - 1]["x1"].ToString();
            double x1_double_not = Double.Parse(x1_not);
            double x1_rounded_not = Math.Round(x1_double_not, 2, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(x1_rounded_not.ToString(), _textFont, _columnTextBrush, new XRect(130, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(rowPen_Black, new System.Drawing.Point(20, (int)inPageRowTotal1), new System.Drawing.Point((int)tablePage[0].Width.Value, (int)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF(210, 153), new PointF(210, (float)inPageRowTotal1)); //N.S
            gfx_table[page].DrawLine(rowPen_Black, new PointF(45, 153), new PointF(45, (float)inPageRowTotal1));
            gfx_table[page].DrawLine(rowPen_Black, new PointF(125, 153), new PointF(125, (float)inPageRowTotal1));

            string y1_not = dbTable.Rows[cur_point - 1]["y1"].ToString();
            double _dblY1 = Double.Parse(y1_not);
            double _dblY1_rounded = Math.Round(_dblY1, 2, MidpointRounding.AwayFromZero);
            gfx_table[page].DrawString(_dblY1_rounded.ToString(), _textFont, _columnTextBrush, new XRect(230, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);

            gfx_table[page].DrawLine(rowPen_Black, new PointF(300, 153), new PointF(300, (float)inPageRowTotal1));
            string _strReason = "";

            // The reason lookup uses _curPoint, which equals cur_point - 1 under the caller's
            // stepping.
            if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OB") { _strReason = "Out of Bounds"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "AL") { _strReason = "Ambigious Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OL") { _strReason = "Obscure Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "AG") { _strReason = "Above Ground Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "DL") { _strReason = "Damaged Location"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "OT") { _strReason = "Other"; }
            else if (dbTable.Rows[_curPoint]["Reason"].ToString() == "CI") { _strReason = "Possibly Corrupt Image"; }
            gfx_table[page].DrawString(_strReason, _textFont, _columnTextBrush, new XRect(330, y_pos_row, tablePage[0].Width - 10, tablePage[0].Height - 70), XStringFormats.TopLeft);
        }

        /// <summary>
        /// Adds a leading "0" to a date-part string passed by ref when the matching field of
        /// _datetimeCurrentTime is below 10. It tests month, day, hour, minute and second in that
        /// order, within one else-if chain.
        /// </summary>
        private void formatDate(ref string month, ref string day, ref string hour, ref string minute, ref string second)
        {
            if (_datetimeCurrentTime.Month < 10)
            {
                month = "0" + month;
            }
            else if (_datetimeCurrentTime.Day < 10)
            {
                day = "0" + day;
            }
            else if (_datetimeCurrentTime.Hour < 10)
            {
                hour = "0" + hour;
            }
            else if (_datetimeCurrentTime.Minute < 10)
            {
                minute = "0" + minute;
            }
            else if (_datetimeCurrentTime.Second < 10)
            {
                second = "0" + second;
            }

        }
        #endregion
        //Methods for Saving and Analyze According to the Type of Project
        private void saveReport(PdfDocument document, string filename)
        {
            // A null filename skips saving entirely and shows no message.
            if (null != filename)
            {
                try
                {
                    // Saves the whole document to the path. A Win32Exception from starting the
                    // viewer on the next line is ignored, so a missing PDF viewer does not stop
                    // the report.
                    document.Save(filename);
                    //Start the Saved file so the user can see it and verify it
                    try { Process.Start(filename); } catch (System.ComponentModel.Win32Exception) { }
                }
                catch (IOException ex)
                {
                    // An IOException whose message contains the sharing-violation text makes the
                    // user close the file, then tries again. Any other I/O error is shown once and
                    // the save is abandoned.
                    string strError = ex.Message.ToString();
                    string strMatch = "it is being used by another process";
                    if (strError.Contains(strMatch))
                    {
                        MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Retries by calling itself after the message box is dismissed. This
                        // repeats for as long as the file stays locked.
                        saveReport(document, filename);
                    }
                    else
                    {
                        MessageBox.Show(strError, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the Error array from the index-shape form and returns a fresh 15-element copy
        /// built by val_error.
        /// </summary>
        public double[] getError(frmIndexShape myParent)
        {
            double[] error = myParent.Error;
            return val_error(error);

        }

        /// <summary>
        /// Builds a new array from the first 15 entries, in the same order. Longer input is cut to
        /// 15, and shorter input throws IndexOutOfRangeException. Because the result is a new
        /// array, changes to it do not reach the form's own array.
        /// </summary>
        private static double[] val_error(double[] errorStat)
        {
            double _dblValue = errorStat[0];
            double x_rmse = errorStat[1];
            double y_rmse = errorStat[2];
            double x_95 = errorStat[3];
            double y_95 = errorStat[4];
            double x_max = errorStat[5];
            double x_min = errorStat[6];
            double x_max_y = errorStat[7];
            double x_min_y = errorStat[8];
            double y_max = errorStat[9];
            double y_min = errorStat[10];
            double usercount = errorStat[11];
            double abovecount = errorStat[12];
            double total_count = errorStat[13];
            double rms = errorStat[14];

            double[] error2 = { _dblValue, x_rmse, y_rmse, x_95, y_95, x_max, x_min, x_max_y, x_min_y, y_max, y_min, usercount, abovecount, total_count, rms };
            return error2;
        }

        /// <summary>
        /// Same copy as getError, but taken from the main form's Error array.
        /// </summary>
        internal double[] getError2(frmMain myParent)
        {
            double[] error = myParent.Error;
            return val_error(error);

        }

        /// <summary>
        /// Fills StaticReportOptions.dtPaths with one row per row of the complete data table. It
        /// holds an ID column, Path_0 to Path_5 for the PHOTO_0 to PHOTO_5 files and Path_6 to
        /// Path_11 for the SKETCH_0 to SKETCH_5 files. Each cell holds the full file path when that
        /// file exists and an empty string otherwise.
        /// </summary>
        private void defaultPhotoPathTableCreation()
        {
            if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
            {
                // Rows are created only when dtPaths is null. An existing table is reused, and it
                // must already have at least as many rows as the complete table.
                if (StaticReportOptions.dtPaths == null)
                {
                    StaticReportOptions.dtPaths = new DataTable();
                    //Create the rows...
                    for (int i = 0; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; i++)
                    {
                        DataRow dr = StaticReportOptions.dtPaths.NewRow();
                        StaticReportOptions.dtPaths.Rows.Add(dr);
                    }
                }
                // Paths are filled when the first photo folder entry is set or the sketch folder
                // array itself is non-null.
                if (staticCompleteDataTableWithPaths.PhotoPath[0] != null || staticCompleteDataTableWithPaths.SketchPath != null)
                {
                    //populate all the rows initially
                    if (!StaticReportOptions.dtPaths.Columns.Contains("ID"))
                    {
                        StaticReportOptions.dtPaths.Columns.Add("ID", typeof(string));
                    }
                    for (int i = 0; i < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; i++)
                    {
                        StaticReportOptions.dtPaths.Rows[i]["ID"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[i]["ID"];
                    }

                    // More than 9 columns is taken to mean the photo and sketch name columns are
                    // present. The loops below then read PHOTO_0 to PHOTO_5 and SKETCH_0 to
                    // SKETCH_5 by name.
                    if (staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Count > 9)
                    {//are there photo and sketch paths?
                        //Populate all the columns after
                        string pathImage = "";
                        string pathColumn = "";
                        // i runs from 0 to 5, so _PhotoPath and _SketchPath must each hold at
                        // least six folders.
                        for (int i = 0; i < 6; i++)
                        {
                            for (int j = 0; j < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; j++)
                            {
                                // Example: folder C:\pics in _PhotoPath[2] and a PHOTO_2 value of
                                // A12 give C:\pics\A12.jpg, which goes into Path_2 for that row if
                                // the file exists.
                                pathImage = _PhotoPath[i] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j]["PHOTO_" + i] + ImagePathExtension;
                                pathColumn = "Path_" + i;

                                // Columns are added the first time each is needed and reused on
                                // later rows and later calls.
                                if (!StaticReportOptions.dtPaths.Columns.Contains(pathColumn))
                                {
                                    StaticReportOptions.dtPaths.Columns.Add(pathColumn, typeof(string));
                                }
                                if (File.Exists(pathImage))
                                {
                                    StaticReportOptions.dtPaths.Rows[j][pathColumn] = pathImage;
                                }
                                else
                                {
                                    StaticReportOptions.dtPaths.Rows[j][pathColumn] = "";
                                }

                                pathImage = _SketchPath[i] + "\\" + staticCompleteDataTableWithPaths.CompleteDataTable.Rows[j]["SKETCH_" + i] + ImagePathExtension;
                                // Sketch columns sit six after the photo columns, so SKETCH_0 goes
                                // to Path_6 and SKETCH_5 to Path_11.
                                pathColumn = "Path_" + (i + 6).ToString();
                                if (!StaticReportOptions.dtPaths.Columns.Contains(pathColumn))
                                {
                                    StaticReportOptions.dtPaths.Columns.Add(pathColumn, typeof(string));
                                }
                                if (File.Exists(pathImage))
                                {
                                    StaticReportOptions.dtPaths.Rows[j][pathColumn] = pathImage;
                                }
                                else
                                {
                                    StaticReportOptions.dtPaths.Rows[j][pathColumn] = "";
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
