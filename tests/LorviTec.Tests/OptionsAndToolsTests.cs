/*
 * Drives the main window and its Tools menu through reflection to check how options are saved,
 * restored and recovered, and what the multi-project analysis, metadata, tile-index and overview
 * tools produce. Start points the main window at one shared options path and shows it. OptionsFile
 * sets what that path holds beforehand, so each test chooses between no file, an edited file or a
 * corrupt one. Private controls are reached by name with Field and pressed with Click, while
 * Dialogs scopes answer the forms and message boxes that a click opens, nested around a click that
 * opens a further dialog. Project and Point write the saved projects that the analysis and
 * overview tests load.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using LorviTec.Forms;
using Xunit;

namespace LorviTec.Tests
{
    // The options dialog and the options file every window loads, and the tools of the main window.
    public class OptionsAndToolsTests
    {
        /// <summary>
        /// Shared by every test: Start hands it to the main window and OptionsFile writes or
        /// deletes it beforehand, so each test decides which options file the window finds.
        /// </summary>
        private static readonly string Conf = Path.GetTempPath() + @"\AA_Options\Options.conf";

        /// <summary>
        /// Reads a field by name, walking from the runtime type up its base types. DeclaredOnly
        /// makes each step look only at fields that type declares, so a private field of a base
        /// form is found on its own level and the most derived declaration wins. Throws
        /// MissingFieldException naming the runtime type when no level has it.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Presses a named control as a user would: menu and tool-strip items through
        /// ToolStripItem.PerformClick, anything else cast to Button, so a field of another control
        /// type fails with an InvalidCastException.
        /// </summary>
        private static void Click(object form, string control)
        {
            object c = Field<object>(form, control);
            if (c is ToolStripItem item) item.PerformClick(); else ((Button)c).PerformClick();
        }

        // The main window as the program makes it behind the licence check; its start loads the options file.
        private static frmIndexShape Start()
        {
            // Set before the constructor so that the window's start reads and writes the test
            // file.
            frmIndexShape._strOptionsConfig = Conf;
            var main = new frmIndexShape(false);
            main.Show();
            return main;
        }

        // The options file the main window finds at its start: `text`, or none.
        private static void OptionsFile(string text)
        {
            // The folder is made first so WriteAllText has somewhere to write; File.Delete does
            // nothing when the file is already absent, so null works on a clean temp folder too.
            Directory.CreateDirectory(Path.GetTempPath() + @"\AA_Options");
            if (text == null) File.Delete(Conf); else File.WriteAllText(Conf, text);
        }

        // Opens Tools > Options and lets `work` use the dialog, which is then closed.
        private static void Options(frmIndexShape main, Action<frmOptions> work)
        {
            // Only frmOptions gets `work`; every form the click opens, the options dialog
            // included, is answered with None.
            using (new Dialogs(f => { if (f is frmOptions o) work(o); return DialogResult.None; }))
                Click(main, "optionsToolStripMenuItem");
        }

        [Fact]
        public void ColourAndReasonSavedAsDefaultAreThereWhenTheMainWindowLoadsItsOptions()
        {
            // No options file: the first start writes the defaults, so the saved colour and
            // comment can only come from Save Default.
            OptionsFile(null);
            frmIndexShape main = Start();
            Options(main, o =>
            {
                // The colour is entered as three comma-separated components; the test expects
                // 0,0,255 to come back as 0xFF0000, the third component landing in the highest of
                // the three bytes (0 + (0 << 8) + (255 << 16)).
                Field<TextBox>(o, "txtAAV2SLPointColor").Text = "0,0,255";
                // The comments tab is selected, as a user would, before its AAV2 add button is
                // pressed.
                Field<TabControl>(o, "tabOptions").SelectedTab = Field<TabPage>(o, "tabComments");
                // The inner Dialogs answers the comment-entry form that Add opens, filling the
                // comment and its abbreviation and pressing OK.
                using (new Dialogs(e =>
                {
                    Field<TextBox>(e, "txtComment").Text = "Shadow";
                    Field<TextBox>(e, "txtAbbreviation").Text = "SH";
                    Click(e, "btnOK");
                    return DialogResult.OK;
                }))
                    Click(o, "btnAddAAV2");
                Click(o, "btnSaveDefault");
            });
            main.Close();

            // The static colour is zeroed by reflection after the window has closed, so the
            // 0xFF0000 below can only come from the second start loading the saved file.
            PropertyInfo colour = typeof(frmIndexShape).Assembly.GetType("LorviTec.clsStaticOptionsForShapes").GetProperty("aav2SLPointColor");
            colour.SetValue(null, 0u);
            frmIndexShape again = Start();
            Assert.Equal(0xFF0000u, colour.GetValue(null));
            // The saved comment must also show up as an item of the main window's dynamic context
            // menu.
            Assert.Contains(Field<ContextMenuStrip>(again, "contextMenuOptionDynamic").Items.Cast<ToolStripItem>(), i => i.Text == "Shadow");
            again.Close();
        }

        [Fact]
        public void RestoreDefaultsBringsBackTheDefaultFile()
        {
            OptionsFile(null);
            frmIndexShape main = Start();
            // The first start has just written the default file; its Options element is kept as
            // the reference.
            XElement defaults = XDocument.Load(Conf).Root.Element("Options");
            // The file on disk is then edited in one colour value and one comment name; Restore
            // Defaults followed by Save Default must write both sections back equal to the
            // reference.
            OptionsFile(File.ReadAllText(Conf).Replace("<optSLPointColor>65280<", "<optSLPointColor>255<").Replace("\"Blunder\"", "\"Shadow\""));

            Options(main, o => { Click(o, "btnDefaults"); Click(o, "btnSaveDefault"); });
            main.Close();

            XElement restored = XDocument.Load(Conf).Root.Element("Options");
            // DeepEquals compares names, attributes and content of the whole subtree, so any
            // leftover edit in either section fails.
            Assert.True(XNode.DeepEquals(defaults.Element("Shapes"), restored.Element("Shapes")));
            Assert.True(XNode.DeepEquals(defaults.Element("Comments"), restored.Element("Comments")));
        }

        [Fact]
        public void CorruptOptionsFileIsReplacedByTheDefaults()
        {
            // An Options element holding only an empty General counts as corrupt: the start
            // reports it and writes the defaults over it.
            OptionsFile("<AccuracyAnalystProjectFile><Options><General/></Options></AccuracyAnalystProjectFile>");
            // Here Dialogs only collects the messages shown, for the assertion on Seen.
            using (var d = new Dialogs())
            {
                Start().Close();
                Assert.Contains("Corrupt Options File: Corrupted Options Configuration File. Reverting to Default Options.", d.Seen);
            }
            XElement comments = XDocument.Load(Conf).Descendants("Comments").Single();
            // The default AAV2 comments are checked by abbreviation, in file order, eight in all.
            Assert.Equal(new[] { "AL", "OL", "AG", "DL", "OT", "OB", "OU", "BL" }, comments.Element("AAV2").Elements().Select(x => x.Attribute("Abbreviation").Value));
            Assert.Equal("65280", XDocument.Load(Conf).Descendants("optSLPointColor").First().Value);
        }

        // A saved multiple-image project over the tile index `shp` with the points `gcp` (<Point .../> elements).
        private static string Project(string dir, string name, string shp, params string[] gcp)
        {
            // The project is written beside the tile index; its one image path is the shapefile's
            // folder, and the points are concatenated inside GCP in the order given.
            string file = Path.Combine(dir, name + ".aap");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><AccuracyAnalystProjectFile TYPE=\"MULTIPLE\" TYPEID=\"1\"><Project>"
                + "<UserName>T</UserName><ProjectName>" + name + "</ProjectName><CompanyName>C</CompanyName><SensorInfo>S</SensorInfo><SensorResolution>0.5</SensorResolution>"
                + "<VendorName>V</VendorName><DataLocation>L</DataLocation><DataAquisitionDateStart>2020-01-01T00:00:00</DataAquisitionDateStart>"
                + "<DataAquisitionDateFinish>2020-01-02T00:00:00</DataAquisitionDateFinish><strThreshold>NSSDA</strThreshold><Threshold>1.0</Threshold>"
                + "<Units>Meters</Units><ZoomExtent>0</ZoomExtent><ScalingFactor>200</ScalingFactor></Project><IndexShapeFile><IndexShapeFileName>" + shp
                + "</IndexShapeFileName><IndexShapeFieldName>location</IndexShapeFieldName><ImageType>tif</ImageType></IndexShapeFile><ImagePaths><ImagePath>"
                + Path.GetDirectoryName(shp) + "</ImagePath></ImagePaths><ProjectionInfo></ProjectionInfo><GCP>" + string.Concat(gcp) + "</GCP></AccuracyAnalystProjectFile>");
            return file;
        }

        /// <summary>
        /// InvariantCulture keeps '.' as the decimal mark in X1 and Y1. X2 and Y2 are strings so
        /// that an empty pair stands for an unmeasured point; an unused point gets STATUS OU, a
        /// used one an empty STATUS.
        /// </summary>
        private static string Point(string id, double x1, double y1, string x2, string y2, bool use)
        {
            return string.Format(CultureInfo.InvariantCulture, "<Point X1=\"{0}\" Y1=\"{1}\" X2=\"{2}\" Y2=\"{3}\" USE=\"{4}\" ID=\"{5}\" STATUS=\"{6}\" />",
                x1, y1, x2, y2, use ? "true" : "false", id, use ? "" : "OU");
        }

        [Fact]
        public void MultiProjectAnalysisGivesTheStatisticsOfAllMeasuredUsedPoints()
        {
            // Five points over two projects: A3 has no measured position and B2 is unused, which
            // leaves A1, A2 and B1 for the statistics.
            string dir = TestData.NewDir();
            string shp = TestData.TileIndex(dir);
            string a = Project(dir, "A", shp, Point("A1", 500100, 4001900, "500100.5", "4001899", true),
                Point("A2", 500200, 4001800, "500202", "4001801", true), Point("A3", 500300, 4001700, "", "", true));
            string b = Project(dir, "B", shp, Point("B1", 501100, 4000900, "501099", "4000900.5", true),
                Point("B2", 501200, 4000800, "501210", "4000810", false));
            DataTable statistics = null;
            frmIndexShape main = Start();
            using (new Dialogs(f =>
            {
                if (!(f is frmMultiProjectAnalysisTool)) return DialogResult.None;
                // Mono's file dialog: both names typed in quotes, then Open.
                using (new Dialogs(fd =>
                {
                    // The form handed over is the dialog window; its `owner` field holds the file
                    // dialog whose name box and Open button are used.
                    object dialog = Field<object>(fd, "owner");
                    // Quoted names separated by a space select both projects in one go.
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = "\"" + a + "\" \"" + b + "\"";
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                    return DialogResult.OK;
                }))
                    Click(f, "btnSelectProjects");
                // The statistics grid is read while the tool is still open, once the selection has
                // been analysed.
                statistics = (DataTable)Field<DataGridView>(f, "dataGridViewStatistics").DataSource;
                return DialogResult.None;
            }))
                Click(main, "multiProjectAnalysisToolToolStripMenuItem");
            main.Close();

            // Deltas are measured minus planned: dx = 0.5, 2, -1 from A1, A2, B1 and dy = -1, 1,
            // 0.5.
            double[] dx = { 0.5, 2, -1 }, dy = { -1, 1, 0.5 };
            // RMSE X = sqrt((0.25 + 4 + 1) / 3) = sqrt(1.75), shown as 1.323; RMSE Y = sqrt((1 + 1
            // + 0.25) / 3) = sqrt(0.75), shown as 0.866.
            double rmseX = Math.Sqrt(dx.Average(v => v * v)), rmseY = Math.Sqrt(dy.Average(v => v * v));
            // Finds the one row whose Statistic matches and returns its Value; Single throws if a
            // statistic is missing or listed twice.
            Func<string, string> value = s => (string)statistics.Rows.Cast<DataRow>().Single(r => (string)r["Statistic"] == s)["Value"];
            Assert.Equal("3", value("Observations"));
            Assert.Equal(string.Format("{0:0.000}", rmseX), value("RMSE X"));
            Assert.Equal(string.Format("{0:0.000}", rmseY), value("RMSE Y"));
            // RMSE R combines both axes: sqrt(1.75 + 0.75) = sqrt(2.5), shown as 1.581; the mean
            // dx below is 1.5 / 3 = 0.500.
            Assert.Equal(string.Format("{0:0.000}", Math.Sqrt(rmseX * rmseX + rmseY * rmseY)), value("RMSE R"));
            Assert.Equal(string.Format("{0:0.000}", dx.Average()), value("Mean delta X"));
        }

        [Fact]
        public void MetadataOfAGeoTiffNamesItsSizeAndProjection()
        {
            // The test image comes from TestData; the size and projection texts asserted below are
            // expected from it.
            string tif = TestData.GeoTiff(TestData.NewDir(), "meta", 500000, 4000000);
            string text = null;
            frmIndexShape main = Start();
            using (new Dialogs(f =>
            {
                if (!(f is frmMetaDataGenerator)) return DialogResult.None;
                Field<TextBox>(f, "txtImage").Text = tif;
                Click(f, "btnGenerate");
                // The generated text is captured before the handler returns None.
                text = Field<TextBox>(f, "txtMetaData").Text;
                return DialogResult.None;
            }))
                Click(main, "metadataGeneratorToolStripMenuItem");
            main.Close();

            Assert.Contains("Width: 100", text);
            Assert.Contains("Height: 100", text);
            Assert.Contains("UTM zone 33N", text);
            // The same text must also be written next to the image, named as the image path
            // without its extension plus _metadata.txt.
            Assert.Equal(text, File.ReadAllText(Path.ChangeExtension(tif, null) + "_metadata.txt"));
        }

        [Fact]
        public void TileIndexOfAFolderIsAPolygonShapefileWithTheFileNames()
        {
            string images = TestData.NewDir(), shp = Path.Combine(TestData.NewDir(), "index.shp");
            TestData.GeoTiff(images, "west", 500000, 4001000);
            TestData.GeoTiff(images, "east", 501000, 4001000);
            frmIndexShape main = Start();
            Click(main, "gdalTIndexToolStripMenuItem");
            // The tile index tool opens without blocking, so it is found among the open forms;
            // Last takes the most recently opened one.
            frmGdalTIndex tool = Application.OpenForms.OfType<frmGdalTIndex>().Last();
            Field<TextBox>(tool, "txtImageFolder").Text = images;
            Field<TextBox>(tool, "txtOutputShapefile").Text = shp;
            Click(tool, "btnCreate");
            tool.Close();
            main.Close();

            using (var reader = NetTopologySuite.IO.Esri.Shapefile.OpenRead(shp))
            {
                Assert.Equal(NetTopologySuite.IO.Esri.ShapeType.Polygon, reader.ShapeType);
                var features = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(shp);
                // Each polygon's location attribute holds an image path; the file names are sorted
                // so the order of features does not matter.
                Assert.Equal(new[] { "east.tif", "west.tif" }, features.Select(x => Path.GetFileName((string)x.Attributes["location"])).OrderBy(n => n));
            }
        }

        [Fact]
        public void OverviewsOfTheLoadedImageAreWritten()
        {
            string dir = TestData.NewDir();
            string aap = Project(dir, "O", TestData.TileIndex(dir), Point("P1", 500500, 4001500, "500500.5", "4001500.5", true));
            frmIndexShape main = Start();
            // Every prompt while opening the project and building overviews is answered No; Seen
            // is joined into the failure message if the project does not open.
            using (var d = new Dialogs(f => DialogResult.No))
            {
                Assert.True(main.OpenMultipleProject(aap), string.Join("; ", d.Seen));
                Click(main, "createOverviewToolStripMenuItem");
                main.Close();
            }
            // The overview is expected beside the T1 tile image in the project folder.
            Assert.True(File.Exists(Path.Combine(dir, "T1.tif.ovr")));
        }
    }
}
