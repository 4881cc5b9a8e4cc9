/*
 * Tests write a project file describing a 2 × 2 tile index, measured and unmeasured points and
 * JPEG photos. They open it with OpenMultipleProject and drive the report dialog, the photo book
 * and the photo-folder prompt through Dialogs callbacks. The PDF is checked with Poppler's
 * pdftotext and pdfimages, alongside the image-chip files and the static report tables read by
 * reflection. Report nests two Dialogs scopes: the outer one catches the report dialog, and the
 * inner one answers the statistics, save and logo dialogs opened by its Save button. Open clears a
 * static success flag before each project opens, and every test closes the window in finally,
 * answering No.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorviTec.Forms;
using Xunit;

namespace LorviTec.Tests
{
    // The accuracy report (with image chips) and the photo book, from the started main window on an
    // opened project of tiles, three measured points, one unused point and photos on disk.
    public class ReportTests
    {
        /// <summary>
        /// Static is left out, so Field finds only instance fields, private ones included.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The loop climbs base types until one declares the field, because private fields of a
        /// base class are not returned for the derived type.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            var t = o.GetType();
            while (t.GetField(name, Any) == null) t = t.BaseType;
            return (T)t.GetField(name, Any).GetValue(o);
        }
        /// <summary>
        /// Click is used for button fields and Menu for ToolStripItem fields, which include
        /// tool-strip buttons such as btnPhotoBook.
        /// </summary>
        private static void Click(object o, string name) { Field<Button>(o, name).PerformClick(); }
        private static void Menu(object o, string name) { Field<ToolStripItem>(o, name).PerformClick(); }

        // tiles T1..T4; P1..P3 measured (one per tile), P4 unused ("AL") and `more` unused points after it; P1 has two photos, P2 one.
        private static string Project(string dir, string photoFolder, int more = 0)
        {
            // The tile shapefile is written as tiles.shp in dir, the name the project file refers
            // to.
            TestData.TileIndex(dir);
            string photos = Path.Combine(dir, "photos");
            Directory.CreateDirectory(photos);
            foreach (string name in new[] { "IMG_1", "IMG_1b", "IMG_2" })
                using (var bmp = new Bitmap(name == "IMG_1b" ? 80 : 64, 48)) bmp.Save(Path.Combine(photos, name + ".jpg"), ImageFormat.Jpeg);
            // With more = 3, Range(4, 4) writes the unused points P4 to P7. The first photo folder
            // is photoFolder when given, the second is always the real photos folder, and four
            // empty folder entries and six empty sketch entries follow.
            return TestData.Text(dir, "demo.aap",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
                "<AccuracyAnalystProjectFile TYPE=\"MULTIPLE\" TYPEID=\"1\"><Project>",
                "<UserName>Tester</UserName><ProjectName>Demo</ProjectName><CompanyName>ACME</CompanyName><SensorInfo>Cam</SensorInfo>",
                "<SensorResolution>0.5</SensorResolution><VendorName>Vendor</VendorName><DataLocation>Here</DataLocation>",
                "<DataAquisitionDateStart>2020-01-01T00:00:00</DataAquisitionDateStart><DataAquisitionDateFinish>2020-01-02T00:00:00</DataAquisitionDateFinish>",
                "<strThreshold>NSSDA</strThreshold><Threshold>1.0</Threshold><Units>Meters</Units><ScalingFactor>200</ScalingFactor></Project>",
                "<IndexShapeFile><IndexShapeFileName>" + Path.Combine(dir, "tiles.shp") + "</IndexShapeFileName><IndexShapeFieldName>location</IndexShapeFieldName><ImageType>tif</ImageType></IndexShapeFile>",
                "<ImagePaths><ImagePath>" + dir + "</ImagePath></ImagePaths><GCP>",
                "<Point ID=\"P1\" X1=\"500500\" Y1=\"4001500\" X2=\"500500.3\" Y2=\"4001500.4\" USE=\"true\" STATUS=\"\" PHOTO_0=\"IMG_1\" PHOTO_1=\"IMG_1b\" />",
                "<Point ID=\"P2\" X1=\"501500\" Y1=\"4001500\" X2=\"501499.8\" Y2=\"4001500.1\" USE=\"true\" STATUS=\"\" PHOTO_0=\"IMG_2\" />",
                "<Point ID=\"P3\" X1=\"500500\" Y1=\"4000500\" X2=\"500500.1\" Y2=\"4000499.5\" USE=\"true\" STATUS=\"\" />",
                string.Concat(Enumerable.Range(4, more + 1).Select(i => "<Point ID=\"P" + i + "\" X1=\"501500\" Y1=\"4000500\" USE=\"false\" STATUS=\"AL\" />")) + "</GCP>",
                "<Path><PHOTOS><Photo_Path>" + (photoFolder ?? photos) + "</Photo_Path><Photo_Path>" + photos + "</Photo_Path>" + string.Concat(Enumerable.Repeat("<Photo_Path/>", 4)) + "</PHOTOS>",
                "<SKETCH>" + string.Concat(Enumerable.Repeat("<Sketch_Path/>", 6)) + "</SKETCH></Path></AccuracyAnalystProjectFile>");
        }

        private static frmIndexShape Open(string aap, Func<Form, DialogResult> answer = null)
        {
            // The static flag keeps its value across windows and tests, so it is reset before each
            // project opens.
            frmReportCustomize_SelectStats.blnSuccess = false;
            var main = new frmIndexShape(false);
            main.Show();
            using (new Dialogs(answer)) Assert.True(main.OpenMultipleProject(aap));
            return main;
        }

        // closes the window, answering No to "save the current project?"
        private static void Close(frmIndexShape main)
        {
            using (new Dialogs(f => DialogResult.No)) main.Close();
        }

        // Answers the dialogs of the report dialog: statistics prompt and picker, the save dialog (`pdf`), the logo picker.
        private static DialogResult SaveAs(Form g, string pdf, string logo)
        {
            // The statistics picker is accepted with OK. A save dialog gets the PDF path and an
            // open dialog gets the logo path, and OK is returned in every case.
            if (g is frmReportCustomize_SelectStats) Click(g, "btnOK");
            var owner = g.GetType().GetField("owner", Any)?.GetValue(g) as FileDialog;
            if (owner != null)
            {
                Field<ComboBox>(owner, "fileNameComboBox").Text = owner is SaveFileDialog ? pdf : logo;
                Field<Button>(owner, "openSaveButton").PerformClick();
            }
            return DialogResult.OK;
        }

        // Tools > Report: `customize` sets the dialog's boxes, then Save is pressed (again after the statistics prompt).
        private static List<string> Report(frmIndexShape main, string pdf, Action<frmReportCustomize> customize = null, string logo = null)
        {
            var seen = new List<string>();
            using (var d = new Dialogs(f =>
            {
                var c = f as frmReportCustomize;
                // Only the report dialog is driven here, and every other form at this level is
                // answered OK.
                if (c == null) return DialogResult.OK;
                using (var inner = new Dialogs(g => SaveAs(g, pdf, logo)))
                {
                    customize?.Invoke(c);
                    Click(c, "btnSave");
                    // A second press is needed only when the first one left the dialog open.
                    if (c.Visible) Click(c, "btnSave");
                    // Messages from the inner and outer scopes are returned so a failing
                    // File.Exists assertion can show them.
                    seen.AddRange(inner.Seen);
                }
                return DialogResult.None;
            }))
            {
                Menu(main, "reportToolStripMenuItem");
                seen.AddRange(d.Seen);
            }
            return seen;
        }

        // a static property of one of the program's internal classes
        private static object Static(string type, string name)
        {
            // The property is static, so it is read with a null target from the named type in the
            // program's assembly.
            return typeof(frmIndexShape).Assembly.GetType("LorviTec." + type).GetProperty(name).GetValue(null);
        }

        private static string Poppler(string tool, string args)
        {
            var info = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true };
            // Standard output is read to the end before WaitForExit, so a full pipe cannot block
            // the tool. The tool is started by name without the shell.
            using (var p = Process.Start(info)) { string s = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return s; }
        }

        [Fact]
        public void ReportPdfHoldsThePointsAndTheRmseShownInTheWindow()
        {
            string dir = TestData.NewDir(), pdf = Path.Combine(dir, "report.pdf");
            var main = Open(Project(dir, null));
            try
            {
                // The RMSE is read before the report so the PDF can be checked against the same
                // text.
                string rmse = Field<TextBox>(main, "tbRMSER").Text;
                var seen = Report(main, pdf);
                Assert.True(File.Exists(pdf), string.Join(" | ", seen));
                string text = Poppler("pdftotext", "-layout \"" + pdf + "\" -");
                foreach (string id in new[] { "P1", "P2", "P3", "P4" }) Assert.Contains("Point " + id, text);
                Assert.Contains("Ambigious Location", text);
                // The RMSE is reparsed and written with the default double format, with dots
                // escaped for the regex.
                Assert.Matches(@"RmseH:\s+" + double.Parse(rmse).ToString().Replace(".", @"\."), text);
                // page 2 shows the vector offset plot and the circular error plot the window drew (beside blank 16 px logos)
                Assert.Equal(2, Poppler("pdfimages", "-list -f 2 -l 2 \"" + pdf + "\"").Split('\n')
                    .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Count(c => c.Length > 3 && c[2] == "image" && c[3] != "16"));
                // The chip folder is made only when chips are requested.
                Assert.False(Directory.Exists(Path.Combine(dir, "report_iChips")));
            }
            finally { Close(main); }
        }

        [Fact]
        public void ImageChipsGiveOneTifAndWorldFilePerUsedPointAndTheLogoIsShown()
        {
            string dir = TestData.NewDir(), pdf = Path.Combine(dir, "report.pdf");
            var main = Open(Project(dir, null));
            try
            {
                // with a custom logo (120 x 40) in the header of every page
                string logo = Path.Combine(dir, "logo.bmp");
                using (var bmp = new Bitmap(120, 40)) bmp.Save(logo, ImageFormat.Bmp);
                // cbChunkImages is reached directly on the dialog, while cbLogoInclude is set
                // through reflection.
                var seen = Report(main, pdf, c => { c.cbChunkImages.Checked = true; Field<CheckBox>(c, "cbLogoInclude").Checked = true; }, logo);
                Assert.True(File.Exists(pdf), string.Join(" | ", seen));
                // A list row with width 120 and height 40 shows that the custom logo is on page 1.
                Assert.Contains(" 120    40 ", Poppler("pdfimages", "-list -f 1 -l 1 \"" + pdf + "\""));
                string chips = Path.Combine(dir, "report_iChips");
                string[] files = Directory.GetFiles(chips).Select(Path.GetFileName).ToArray();
                // Six files means a tif and a tfw for each of the three used points, and none for
                // the unused ones.
                Assert.Equal(6, files.Length);
                foreach (string id in new[] { "P1", "P2", "P3" })
                {
                    Assert.Single(files, n => n.EndsWith("_" + id + ".tif"));
                    Assert.Single(files, n => n.EndsWith("_" + id + ".tfw"));
                }
                // the world file puts the chip's centre on the point (P1 at 500500, 4001500)
                string tif = Directory.GetFiles(chips, "*_P1.tif").Single();
                double[] w = File.ReadAllLines(Path.ChangeExtension(tif, ".tfw")).Select(double.Parse).ToArray();
                using (var bmp = new Bitmap(tif))
                {
                    // The world file's A (w[0]) is the pixel width and C (w[4]) the centre of the
                    // top-left pixel, so C − A/2 is the left edge and adding width·A/2 gives the
                    // centre. For example, A = 0.5, width 100 and C = 500475.25 give 500475 + 25 =
                    // 500500.
                    Assert.Equal(500500, w[4] - w[0] / 2 + bmp.Width * w[0] / 2, 1);
                    // Y uses E (w[3]) and F (w[5]) the same way. E is negative for north-up
                    // images, so adding height·E/2 moves down from the top edge.
                    Assert.Equal(4001500, w[5] - w[3] / 2 + bmp.Height * w[3] / 2, 1);
                }
            }
            finally { Close(main); }
        }

        [Fact]
        public void PhotoBookPickedPhotoIsTheOneTheReportShows()
        {
            string dir = TestData.NewDir(), pdf = Path.Combine(dir, "report.pdf");
            var main = Open(Project(dir, null, 3));   // 7 points: the report once looked up photo folder i for row i
            try
            {
                Menu(main, "btnPhotoBook");
                var book = Application.OpenForms.OfType<frmPhotoBook>().Single();
                Assert.Equal("Point P1", Field<Label>(book, "pointIDlabel").Text);
                // The photo list starts at IMG_1, so one step forward reaches P1's 80 px photo.
                Click(book, "btnNextImage");                       // IMG_1 -> IMG_1b
                Click(book, "btnSavePoint");                       // set as bottom-left photo
                Assert.Equal("Bottom-Left Photo", Field<Label>(book, "txtDefault").Text);
                Click(book, "button1");
                Report(main, pdf);
                var paths = (System.Data.DataTable)Static("StaticReportOptions", "dtPaths");
                // Row 0 is P1, and its picked photo index 1 is also stored in the main table's
                // defaultReportPhoto.
                Assert.Equal("IMG_1b.jpg", Path.GetFileName((string)paths.Rows[0]["USED_IMAGE"]));
                Assert.Equal(1, Field<System.Data.DataTable>(main, "_globalDataTable").Rows[0]["defaultReportPhoto"]);
                // P1's snapshot page (page 4) shows the 80 x 48 photo, not the 64 x 48 one
                Assert.Contains(" 80    48 ", Poppler("pdfimages", "-list -f 4 -l 4 \"" + pdf + "\""));
            }
            finally { Close(main); }
        }

        [Fact]
        public void DefaultColumnSetsTheReportPhotoOfEveryPoint()
        {
            string dir = TestData.NewDir();
            var main = Open(Project(dir, null));
            try
            {
                Menu(main, "photoBookToolStripMenuItem");
                var book = Application.OpenForms.OfType<frmPhotoBook>().Single();
                using (new Dialogs(f =>
                {
                    // Selecting the PHOTO_1 column and pressing set-default gives index 1 to every
                    // point.
                    Field<DataGridView>(f, "dataGridView1").Columns["PHOTO_1"].Selected = true;
                    Click(f, "btnSetDefault");
                    return DialogResult.OK;
                }))
                    Click(book, "btnDefaultRowSelection");
                Click(book, "button1");
                var paths = (System.Data.DataTable)Static("StaticReportOptions", "dtPaths");
                Assert.Equal(new object[] { 1, 1, 1, 1 }, paths.Rows.Cast<System.Data.DataRow>().Select(r => r["defaultReportPhoto"]));
                Assert.Equal("IMG_1b.jpg", Path.GetFileName((string)paths.Rows[0]["USED_IMAGE"]));
                // P2 has only PHOTO_0, so it keeps index 1 but gets an empty USED_IMAGE.
                Assert.Equal("", paths.Rows[1]["USED_IMAGE"]);   // P2 has no PHOTO_1
            }
            finally { Close(main); }
        }

        [Fact]
        public void MissingPhotoFolderIsPickedAgainWhenTheProjectOpens()
        {
            string dir = TestData.NewDir(), photos = Path.Combine(dir, "photos");
            var seen = new List<string>();
            var main = Open(Project(dir, Path.Combine(dir, "moved")), f =>
            {
                if (!(f is frmPhotoSketchPathSelection)) return DialogResult.OK;
                TextBox[] boxes = Field<TextBox[]>(f, "_txtPhotoPath");
                // Only the folder form is recorded, by its title and the colour of its first path
                // box.
                seen.Add(f.Text + ": " + boxes[0].ForeColor.Name);   // the missing folder is shown in red
                boxes[0].Text = photos;
                Click(f, "btnOK");
                return DialogResult.OK;
            });
            try
            {
                Assert.Equal(new[] { "Photo and Sketch Folders: Red" }, seen);
                // The path typed into the form replaces the missing folder as photo folder 0.
                Assert.Equal(photos, ((string[])Static("staticCompleteDataTableWithPaths", "PhotoPath"))[0]);
                Menu(main, "photoBookToolStripMenuItem");
                var book = Application.OpenForms.OfType<frmPhotoBook>().Single();
                // P1's two photos are found in the re-picked folder.
                Assert.Equal(2, Field<ListView>(book, "ImagesAddListView").Items.Count);
                Click(book, "button1");
            }
            finally { Close(main); }
        }

        [Fact]
        public void ReportDialogNeedsASectionAndALogoImage()
        {
            string dir = TestData.NewDir();
            var main = Open(Project(dir, null));
            var seen = new List<string>();
            try
            {
                using (new Dialogs(f =>
                {
                    var c = f as frmReportCustomize;
                    if (c == null) return DialogResult.OK;
                    // Forms with an owner field, the file dialogs, are cancelled, and message
                    // boxes and other forms get OK.
                    using (var inner = new Dialogs(g => g.GetType().GetField("owner", Any) != null ? DialogResult.Cancel : DialogResult.OK))
                    {
                        foreach (string box in new[] { "cbSummary", "cbAnalyzedPoints", "cbAnalyzedImages", "cbUnanalyzedPoints", "cbUnanalyzedImages" })
                            Field<CheckBox>(c, box).Checked = false;
                        Click(c, "btnSave");
                        seen.Add(string.Join(" | ", inner.Seen) + " | open: " + c.Visible);
                        Field<CheckBox>(c, "cbAnalyzedPoints").Checked = true;
                        Field<TextBox>(c, "txtBoxCustomLogo").Text = "";       // no logo kept from an earlier report
                        Field<CheckBox>(c, "cbLogoInclude").Checked = true;   // its picker is cancelled
                        Click(c, "btnSave");                                  // so is the save dialog
                        // The first message came from the earlier press, so it is skipped.
                        seen.Add(string.Join(" | ", inner.Seen.Skip(1)) + " | open: " + c.Visible);
                    }
                    return DialogResult.Cancel;
                }))
                    Menu(main, "reportToolStripMenuItem");
                Assert.Equal(new[] { "Sections Included: Must include at least one section to create a report. | open: True",
                    "Open Image File | Save LorviTec Report File | Custom Logo: Please choose an image for the custom logo. | open: True" }, seen);
                // Neither attempt writes a PDF into dir.
                Assert.Empty(Directory.GetFiles(dir, "*.pdf"));
            }
            finally { Close(main); }
        }
    }
}
