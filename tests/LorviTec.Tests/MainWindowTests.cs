/*
 * Drives the main window end to end through its own controls, reaching private members by
 * reflection. Each test runs inside With, which opens a fresh frmIndexShape, runs the job and then
 * closes the window, declining any save prompt. Click presses menu items and buttons, and Mouse
 * replays a press and release on the map at map coordinates. The modal dialogs these actions open
 * are answered by Dialogs instances, most built by Answers, which fills file pickers, the index
 * dialog and message boxes. Every dialog shown is logged in the static Seen list, which With
 * clears at the start, and Layers, LayerKeys, Images and Width read the map back for the
 * assertions.
 */
using System;
using System.Collections.Generic;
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
    // The main window's own jobs, each run from the started frmIndexShape through its menus,
    // buttons and map, on tiles T1..T4 (T1 upper left, T4 lower right, 1000 m each) and their index made on the spot.
    public class MainWindowTests
    {
        /// <summary>
        /// One flag set that finds public and private, instance and static members, so the same
        /// lookups serve fields, properties and protected methods.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// `o` may be an instance or a Type; for a Type the member is read as a static, with a null
        /// target.
        /// </summary>
        static object Get(object o, string name)
        {
            // Each class up the chain is searched on its own with DeclaredOnly, because a lookup
            // on the derived type does not return private members declared on its base classes;
            // the most derived match wins, and within one class a field is tried before a
            // property.
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o is Type ? null : o);
                PropertyInfo p = t.GetProperty(name, All | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(o is Type ? null : o);
            }
            // A renamed or missing member fails the test here rather than turning into a null
            // further on.
            throw new MissingMemberException(name);
        }
        /// <summary>
        /// The cast throws InvalidCastException when the member holds another type.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)Get(o, name); }
        /// <summary>
        /// Resolves "LorviTec." + type in the program's assembly, throwing if it is absent; e.g.
        /// Static("UserInformation", "ProjectName") reads that class's static ProjectName.
        /// </summary>
        static object Static(string type, string name) { return Get(typeof(frmIndexShape).Assembly.GetType("LorviTec." + type, true), name); }
        /// <summary>
        /// A frmMain keeps its map in axMap1 and the other windows in m_axmap; the single-image
        /// test hands a frmMain to Images and Grid.
        /// </summary>
        static AxMapWinGIS.AxMap Map(Form m) { return Get<AxMapWinGIS.AxMap>(m, m is frmMain ? "axMap1" : "m_axmap"); }
        static DataTable Grid(Form m) { return Get<DataTable>(m, "_globalDataTable"); }
        static bool Enabled(Form m, string item) { return Get<ToolStripItem>(m, item).Enabled; }

        /// <summary>
        /// `control` must name a ToolStripItem or a Button; anything else fails the cast.
        /// PerformClick does not return while a modal dialog it opens is up, so a Dialogs must be
        /// running before the call.
        /// </summary>
        static void Click(object form, string control)
        {
            object c = Get(form, control);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
            // Lets the messages queued by the click run before the test checks the outcome.
            Application.DoEvents();
        }

        // The map's mouse button pressed at map point (x0, y0) and let go at (x1, y1).
        static void Mouse(Form m, double x0, double y0, double x1, double y1)
        {
            var map = Map(m);
            double px0 = 0, py0 = 0, px1 = 0, py1 = 0;
            // Converts the map point to a pixel of the control; the casts below truncate it to
            // whole pixels, which is why the pan test allows a margin.
            map.ProjToPixel(x0, y0, ref px0, ref py0);
            map.ProjToPixel(x1, y1, ref px1, ref py1);
            // OnMouseDown and OnMouseUp are protected, so they are invoked by reflection; as
            // virtual methods they dispatch to any override of the map's class and raise the
            // handlers the window listens on.
            typeof(Control).GetMethod("OnMouseDown", All).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)px0, (int)py0, 0) });
            typeof(Control).GetMethod("OnMouseUp", All).Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)px1, (int)py1, 0) });
            Application.DoEvents();
        }

        /// <summary>
        /// Layers come in the map's position order, 0 to NumLayers - 1, each resolved through its
        /// handle, so First() is the bottom layer.
        /// </summary>
        static IEnumerable<object> Layers(Form m) { var map = Map(m); return Enumerable.Range(0, map.NumLayers).Select(i => map.get_GetObject(map.get_LayerHandle(i))); }
        /// <summary>
        /// Keys are upper-cased so comparisons do not depend on the case the program used.
        /// </summary>
        static string[] LayerKeys(Form m) { var map = Map(m); return Enumerable.Range(0, map.NumLayers).Select(i => map.get_LayerKey(map.get_LayerHandle(i)).ToUpper()).ToArray(); }
        /// <summary>
        /// Only image layers, by file name alone and sorted, so the order in which tiles were
        /// loaded does not matter.
        /// </summary>
        static string[] Images(Form m) { return Layers(m).OfType<MapWinGIS.Image>().Select(i => Path.GetFileName(i.Filename)).OrderBy(n => n).ToArray(); }
        /// <summary>
        /// The visible width in map units (metres for these tiles).
        /// </summary>
        static double Width(Form m) { return Map(m).Extents.xMax - Map(m).Extents.xMin; }

        // Answers the dialogs, noting them in Seen: a file dialog gets `file` (Mono's file dialogs are forms of their
        // FileDialog), the index dialog is filled from its own browse button, `folder` and type TIF (what these open is
        // answered by a Dialogs of its own, as a timer does not tick inside its own tick); message boxes get `reply`.
        static readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Each call of the returned function logs the form in Seen before answering it; the same
        /// arguments are passed on to the nested Dialogs so anything a dialog opens in turn is
        /// answered alike.
        /// </summary>
        static Func<Form, DialogResult> Answers(string file = null, string folder = null, DialogResult reply = DialogResult.Yes, string boundary = "")
        {
            return f =>
            {
                Seen.Add(Dialogs.TextOf(f));
                // Only the forms behind Mono's file dialogs carry an `owner` field holding a
                // FileDialog; for any other form this yields null.
                var dialog = f.GetType().GetField("owner", All)?.GetValue(f) as FileDialog;
                if (dialog != null)
                {
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    // Pressing the open/save button may itself raise a message box, so a nested
                    // Dialogs answers it while the press runs.
                    using (new Dialogs(Answers(file, folder, reply, boundary))) Get<Button>(dialog, "openSaveButton").PerformClick();
                    return DialogResult.OK;
                }
                // Every form that is neither a file dialog nor the index dialog, such as a message
                // box, gets `reply`, which defaults to Yes.
                if (!(f is frmLoadIndexShape)) return reply;
                using (new Dialogs(Answers(file, folder, reply, boundary)))
                {
                    // An empty boundary leaves the boundary file unset.
                    Get<TextBox>(f, "txtBoxStrBoundaryFile").Text = boundary;
                    // The browse button opens a file dialog, which the nested Dialogs answers with
                    // `file`; the field is chosen only after that, following the dialog's own
                    // order.
                    Click(f, "btnGetStrIndexShape");
                    Get<ComboBox>(f, "m_cmbFields").SelectedItem = "location";
                    Get<TextBox>(f, "txtBoxImageFolder0").Text = folder;
                    Get<ComboBox>(f, "comboBox2").SelectedItem = "TIF";
                    Click(f, "button1");
                }
                // The form's DialogResult is set to OK once its fields are filled and its confirm
                // button pressed.
                return DialogResult.OK;
            };
        }

        static void With(Action<frmIndexShape> job)
        {
            // Seen is static and shared by all tests of the class, so it is emptied before each
            // job.
            Seen.Clear();
            var main = new frmIndexShape(false);
            main.Show();
            // Lets the window finish showing and loading before the job starts.
            Application.DoEvents();
            // Closing under a Dialogs that answers No declines any save prompt, so no test writes
            // a project by accident; Dispose then runs after the answering timer is already
            // stopped.
            try { job(main); }
            finally { using (new Dialogs(f => DialogResult.No)) main.Close(); main.Dispose(); }
        }

        /// <summary>
        /// A fresh folder holding the four tiles and their index, returned as the folder path.
        /// </summary>
        static string Tiles() { string dir = TestData.NewDir(); TestData.TileIndex(dir); return dir; }

        // Tools > Add Project Information, then Tools > Add Shape with the index of `dir` and image folder `dir`.
        static void ProjectInformation(frmIndexShape main, string units = "Meters")
        {
            using (new Dialogs(f =>
            {
                // Each box gets its own name without the "txt" prefix plus " A"; txtProjectName
                // becomes "ProjectName A", which the first test reads back.
                foreach (string t in new[] { "txtUserName", "txtCompanyName", "txtVendorName", "txtProjectName", "txtSensorInfo", "txtDataLocation" })
                    Get<TextBox>(f, t).Text = t.Substring(3) + " A";
                Get<TextBox>(f, "txtGSDresolution").Text = "0.25";
                Get<ComboBox>(f, "cbUnits").SelectedItem = units;
                Click(f, "btnOK");
                return DialogResult.OK;
            })) Click(main, "addProjectInformationToolStripMenuItem");
        }
        /// <summary>
        /// Project information comes first because Add Shape stays disabled until it is given;
        /// `boundary` is passed on to the index dialog.
        /// </summary>
        static void LoadIndex(frmIndexShape main, string dir, string shp = "tiles.shp", string boundary = "")
        {
            ProjectInformation(main);
            using (new Dialogs(Answers(Path.Combine(dir, shp), dir, boundary: boundary))) Click(main, "addShapeToolStripMenuItem");
        }

        // A project (TYPEID 1) on new tiles with P1 in T1 (measured) and P2 in T4.
        internal static string Project(out string dir)
        {
            // P1 at 500500, 4001500 lies in T1 and carries measured X2/Y2; P2 at 501500, 4000500
            // lies in T4 and has empty X2/Y2, which come back as DBNull.
            dir = Tiles();
            return TestData.Text(dir, "demo.aap", "<AccuracyAnalystProjectFile TYPE=\"MULTIPLE\" TYPEID=\"1\"><Project>",
                "<UserName>Tester</UserName><ProjectName>Demo</ProjectName><CompanyName>ACME</CompanyName><SensorInfo>Cam</SensorInfo>",
                "<SensorResolution>0.5</SensorResolution><VendorName>Vendor</VendorName><DataLocation>Here</DataLocation>",
                "<DataAquisitionDateStart>2020-01-01T00:00:00</DataAquisitionDateStart><DataAquisitionDateFinish>2020-01-02T00:00:00</DataAquisitionDateFinish>",
                "<strThreshold>NSSDA</strThreshold><Threshold>1.0</Threshold><Units>Meters</Units><ZoomExtent>0</ZoomExtent><ScalingFactor>200</ScalingFactor></Project>",
                "<IndexShapeFile><IndexShapeFileName>" + Path.Combine(dir, "tiles.shp") + "</IndexShapeFileName><IndexShapeFieldName>location</IndexShapeFieldName>",
                "<BoundaryShapeFileName></BoundaryShapeFileName><ImageType>tif</ImageType></IndexShapeFile>",
                "<ImagePaths><ImagePath>" + dir + "</ImagePath></ImagePaths><ProjectionInfo></ProjectionInfo><GCP>",
                "<Point X1=\"500500\" Y1=\"4001500\" X2=\"500501.5\" Y2=\"4001499\" USE=\"true\" ID=\"P1\" STATUS=\"\" />",
                "<Point X1=\"501500\" Y1=\"4000500\" X2=\"\" Y2=\"\" USE=\"true\" ID=\"P2\" STATUS=\"\" /></GCP></AccuracyAnalystProjectFile>");
        }

        /// <summary>
        /// The file dialog the menu opens is answered with the project path.
        /// </summary>
        static void Open(frmIndexShape main, string aap) { using (new Dialogs(Answers(aap))) Click(main, "projectToolStripMenuItem1"); }

        static string Shapefile(string dir, string name, string wkt)
        {
            // A one-row CSV whose WKT column holds the geometry; ogr2ogr, run in `dir`, reads that
            // column as geometry and writes a shapefile of the same name.
            TestData.Text(dir, name + ".csv", "WKT,id", "\"" + wkt + "\",1");
            TestData.Run("ogr2ogr", "-f \"ESRI Shapefile\" " + name + ".shp " + name + ".csv", dir);
            return Path.Combine(dir, name + ".shp");
        }

        [Fact]
        public void ProjectInformationFillsTheProjectAndUnlocksAddShape() => With(main =>
        {
            // Add Shape is disabled until project information exists.
            Assert.False(Enabled(main, "addShapeToolStripMenuItem"));
            ProjectInformation(main, "US Survey Feet");
            Assert.Equal("ProjectName A", Static("UserInformation", "ProjectName"));
            Assert.Equal(0.25, Static("UserInformation", "GSDresolution"));
            Assert.Equal("US Survey Feet", Get<ComboBox>(main, "CBUnits").SelectedItem);
            Assert.True(Enabled(main, "addShapeToolStripMenuItem"));
        });

        [Fact]
        public void LoadIndexShowsTheIndexAndFlagsTheMissingTile() => With(main =>
        {
            string dir = Tiles();
            File.Delete(Path.Combine(dir, "T4.tif"));
            LoadIndex(main, dir);
            // The message names the deleted tile and not the tiles that are present.
            Assert.Contains(Seen, s => s.StartsWith("Check Files") && s.Contains("T4.tif") && !s.Contains("T1.tif"));
            Assert.Equal(new[] { "BASELAYER" }, LayerKeys(main));
            Assert.Equal(4, ((MapWinGIS.Shapefile)Layers(main).First()).NumShapes);
            // The colour option is stored as an OLE colour in a uint; it is unboxed, cast to int
            // and turned into ARGB so it compares with the map's fill colour.
            var absent = System.Drawing.ColorTranslator.FromOle((int)(uint)Static("clsStaticOptionsForShapes", "AbsentImageShapeColor")).ToArgb();
            // Shape 3, the tile whose image was deleted, is painted in the absent colour and shape
            // 0 is not.
            Assert.Equal(absent, Map(main).get_ShapeFillColor(Map(main).get_LayerHandle(0), 3).ToArgb());
            Assert.NotEqual(absent, Map(main).get_ShapeFillColor(Map(main).get_LayerHandle(0), 0).ToArgb());
            Assert.True(Enabled(main, "addGPSPointsToolStripMenuItem"));
        });

        [Fact]
        public void IndexOfPointsIsRefusedWithItsMessage() => With(main =>
        {
            string dir = TestData.NewDir();
            Shapefile(dir, "p", "POINT (500500 4001500)");
            LoadIndex(main, dir, "p.shp");
            // The expected texts match the program's messages character for character, spelling
            // included.
            Assert.Contains(Seen, s => s.Contains("Shape file is of type SHP_POINT") && s.Contains("Polygon/Z/M"));
            Assert.Contains(Seen, s => s.Contains("Plese select Index Shape File, Field Name"));
            // A refused index leaves the map empty.
            Assert.Equal(0, Map(main).NumLayers);
        });

        [Fact]
        public void LayerManagerHoldsTheIndexAndTheBoundary() => With(main =>
        {
            string dir = Tiles();
            // The boundary is a line across the tiles along y = 4001000.
            LoadIndex(main, dir, boundary: Shapefile(dir, "line", "LINESTRING (500000 4001000,502000 4001000)"));
            Assert.Equal(new[] { "BASELAYER", "BOUNDARYLAYER" }, LayerKeys(main));
            var legend = Get<frmLegend>(main, "newLegend");
            // The layer manager shares the window's own map and holds one group.
            Assert.Same(Map(main), legend.legendBaselayers.Map);
            Assert.Equal(1, legend.legendBaselayers.Groups.Count);
        });

        [Fact]
        public void NewMultipleImageProjectAsksToSaveThenEmptiesTheWindow() => With(main =>
        {
            LoadIndex(main, Tiles());
            // Cancel on the save prompt leaves the project and its index layer untouched.
            using (new Dialogs(f => DialogResult.Cancel)) Click(main, "multipleImageProjectToolStripMenuItem");
            Assert.Equal(1, Map(main).NumLayers);
            using (new Dialogs(Answers(reply: DialogResult.No))) Click(main, "multipleImageProjectToolStripMenuItem");
            // A message box has an empty title here, so TextOf gives ": " plus the message.
            Assert.Equal(new[] { ": Do you want to save the current project?" }, Seen.Skip(Seen.Count - 1));
            Assert.Equal(0, Map(main).NumLayers);
            Assert.False(Enabled(main, "addShapeToolStripMenuItem") || Enabled(main, "addGPSPointsToolStripMenuItem"));
        });

        [Fact]
        public void StepThroughPointsLoadsTheTileUnderEachPoint() => With(main =>
        {
            Open(main, Project(out _));
            // This button moves the grid to row 1, P2, which lies in T4; the other button returns
            // to P1 and T1.
            Click(main, "btnUpNavigateDGV");
            Assert.Equal(1, Get<DataGridView>(main, "dataGridView1").CurrentRow.Index);
            Assert.Equal(new[] { "T4.tif" }, Images(main));
            Click(main, "btnDownNavigateDGV");
            Assert.Equal(new[] { "T1.tif" }, Images(main));
        });

        [Fact]
        public void MapToolsZoomPanAndFullExtent() => With(main =>
        {
            LoadIndex(main, Tiles());
            double full = Width(main);
            Click(main, "btnZoomIn");
            Mouse(main, 501000, 4001000, 501000, 4001000);
            // Zooming in at the centre halves the width, compared to three decimal places.
            Assert.Equal(full / 2, Width(main), 3);
            Click(main, "btnZoomOut");
            // Two zoom-out clicks go from half the full width to full and then to double, each
            // doubling it.
            Mouse(main, 501000, 4001000, 501000, 4001000);
            Mouse(main, 501000, 4001000, 501000, 4001000);
            Assert.Equal(full * 2, Width(main), 3);
            Click(main, "btnPan");
            double x = Map(main).Extents.xMin;
            // Dragging 500 m to the right moves the view 500 m left; the 20 m margin absorbs the
            // pixel rounding in Mouse.
            Mouse(main, 501000, 4001000, 501500, 4001000);
            Assert.InRange(Map(main).Extents.xMin, x - 520, x - 480);
            Click(main, "btnFullExtent");
            var e = Map(main).Extents;
            // Full extent covers all four tiles, 500000 to 502000 and 4000000 to 4002000, without
            // the zoomed-out margin.
            Assert.True(e.xMin <= 500000 && e.xMax >= 502000 && e.yMin <= 4000000 && e.yMax >= 4002000 && Width(main) < full * 1.5);
        });

        [Fact]
        public void MapToolsBrowseIdentifyAndClearImage() => With(main =>
        {
            LoadIndex(main, Tiles());
            Click(main, "BtnBrowseImage");
            // 501500, 4001500 is the centre of T2, the upper right tile.
            Mouse(main, 501500, 4001500, 501500, 4001500);
            Assert.Equal(new[] { "T2.tif" }, Images(main));
            Click(main, "btnClearImage");
            Assert.Empty(Images(main));
            Click(main, "btnIdentifier");
            // 500500, 4000500 is the centre of T3, the lower left tile; the identify result comes
            // up as a message box titled Image Identifier.
            using (new Dialogs(Answers())) Mouse(main, 500500, 4000500, 500500, 4000500);
            Assert.Contains(Seen, s => s.StartsWith("Image Identifier: Image name:\tT3.tif"));
        });

        [Fact]
        public void MapToolsZoomToImageContextExtentSliderAndScale() => With(main =>
        {
            Open(main, Project(out _));
            var map = Map(main);
            // Zooming to the image of the current point, P1, loads T1 and fits its 1000 m tile.
            Click(main, "BtnZoomImage");
            Assert.Equal(new[] { "T1.tif" }, Images(main));
            Assert.True(map.Extents.xMin <= 500000 && map.Extents.xMax >= 501000 && map.Extents.yMax - map.Extents.yMin < 1500);
            // Setting the slider to 2400 zooms around P1 at x = 500500 to a view less than 1000 m
            // high.
            Get<TrackBar>(main, "m_zoomfactorbar").Value = 2400;
            Assert.True(map.Extents.xMin < 500500 && 500500 < map.Extents.xMax && map.Extents.yMax - map.Extents.yMin < 1000);
            Click(main, "btnSvContextExtent");
            Assert.Equal(2400, Static("UserInformation", "SaveZoomExtent"));
            var scale = Get<TextBox>(main, "txtCurrentScale");
            double before = Width(main);
            // The scale is multiplied by 4 and written in the current culture, matching how
            // double.Parse read it.
            scale.Text = (double.Parse(scale.Text) * 4).ToString(CultureInfo.CurrentCulture);
            // Enter in the scale box applies the new scale; the key handler is protected, hence
            // the reflection.
            typeof(Control).GetMethod("OnKeyDown", All).Invoke(scale, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.True(Width(main) > before * 2);
        });

        [Fact]
        public void AncillaryLayersOpenAndRemove() => With(main =>
        {
            string dir = Tiles();
            string point = Shapefile(dir, "pt", "POINT (500500 4001500)"), line = Shapefile(dir, "line", "LINESTRING (500000 4001000,502000 4001000)");
            LoadIndex(main, dir);
            // Each menu is given a shapefile of the wrong geometry: points for Polygon and
            // Polyline, a line for Point.
            foreach (var open in new[] { Tuple.Create("Polygon", point), Tuple.Create("Polyline", point), Tuple.Create("Point", line) })
            {
                using (new Dialogs(Answers(open.Item2))) Click(main, "open" + open.Item1 + "StripMenuItem");
                Assert.Contains(Seen, s => s.Contains("Shapefile is of type " + (open.Item2 == line ? "SHP_POLYLINE" : "SHP_POINT") + ". \n Select a Shapefile of " + open.Item1));
                // Remove runs after each refusal as well, so the next round starts from the index
                // alone.
                Click(main, "remove" + open.Item1 + "StripMenuItem");
            }
            using (new Dialogs(Answers(Path.Combine(dir, "tiles.shp")))) Click(main, "openPolygonStripMenuItem");
            using (new Dialogs(Answers(line))) Click(main, "openPolylineStripMenuItem");
            using (new Dialogs(Answers(point))) Click(main, "openPointStripMenuItem");
            // Layers stay in the order they were added: the index, the tile index again as the
            // polygon layer, then the line and the point.
            Assert.Equal(new[] { "SHP_POLYGON", "SHP_POLYGON", "SHP_POLYLINE", "SHP_POINT" }, Layers(main).Select(l => ((MapWinGIS.Shapefile)l).ShapefileType.ToString()));
            Click(main, "removePolygonStripMenuItem");
            Click(main, "removePolylineStripMenuItem");
            Click(main, "removePointStripMenuItem");
            Assert.Equal(new[] { "BASELAYER" }, LayerKeys(main));
        });

        [Fact]
        public void DragSelectLoadsTheTilesInTheBox() => With(main =>
        {
            LoadIndex(main, Tiles());
            Click(main, "dragLoadImages");
            // The box spans both columns but only the upper row, 4001000 to 4002000, so T1 and T2
            // are loaded.
            Mouse(main, 500200, 4001800, 501800, 4001200);
            Assert.Equal(new[] { "T1.tif", "T2.tif" }, Images(main));
        });

        [Fact]
        public void AutomaticTourVisitsEveryPointThenShowsAll() => With(main =>
        {
            Open(main, Project(out _));
            Click(main, "btnReview");
            // The tour ends on the last point, P2 in T4, and then shows the whole index.
            Assert.Equal(new[] { "T4.tif" }, Images(main));
            var e = Map(main).Extents;
            Assert.True(e.xMin <= 500000 && e.xMax >= 502000 && e.yMin <= 4000000 && e.yMax >= 4002000);
        });

        [Fact]
        public void SaveAsThenOpenGivesBackTheProject()
        {
            // Two With sessions are used so the copy is opened in a fresh window; `copy` carries
            // the saved path from the first to the second.
            string dir, copy = null;
            With(main =>
            {
                // review points keep their reason, used (a callout) or not (outside the tiles)
                XDocument project = XDocument.Load(Project(out dir));
                // Both review points sit at P1's place; R_1 is used with status CL, R_2 unused
                // with status OB.
                Func<string, string, string, XElement> review = (id, use, status) => new XElement("Point", new XAttribute("X1", "500500"), new XAttribute("Y1", "4001500"),
                    new XAttribute("USE", use), new XAttribute("ID", id), new XAttribute("STATUS", status), new XAttribute("Comment", ""));
                project.Root.Add(new XElement("Review", new XElement("ReviewZoomExtent", "0"), new XElement("ReviewPointsPrefix", "R"),
                    new XElement("ReviewGCP", review("R_1", "true", "CL"), review("R_2", "false", "OB"))));
                project.Save(Path.Combine(dir, "demo.aap"));
                Open(main, Path.Combine(dir, "demo.aap"));
                copy = Path.Combine(dir, "copy.aap");
                using (new Dialogs(Answers(copy))) Click(main, "saveAsToolStripMenuItem");
            });
            With(main =>
            {
                Open(main, copy);
                Assert.Equal("Demo", Static("UserInformation", "ProjectName"));
                Assert.Equal(0.5, Static("UserInformation", "GSDresolution"));
                // The copy sits in the same folder as the tiles, so the index and the first image
                // folder are that folder.
                Assert.Equal(Path.Combine(Path.GetDirectoryName(copy), "tiles.shp"), Get(main, "_strSHPFileName"));
                Assert.Equal(Path.GetDirectoryName(copy), Get<string[]>(main, "_strImageFolders")[0]);
                // The image type "tif" from the file comes back with a leading dot.
                Assert.Equal(new[] { "location", ".tif" }, new[] { Get(main, "_strFieldID"), Get(main, "_strImgType") });
                Assert.Equal("NSSDA", Get<ComboBox>(main, "CBThreshold").SelectedItem);
                string[] columns = { "ID", "X1", "Y1", "X2", "Y2", "USE" };
                Assert.Equal(new object[] { "P1", 500500.0, 4001500.0, 500501.5, 4001499.0, true }, columns.Select(c => Grid(main).Rows[0][c]));
                Assert.Equal(new object[] { "P2", 501500.0, 4000500.0, DBNull.Value, DBNull.Value, true }, columns.Select(c => Grid(main).Rows[1][c]));
                Assert.Contains("BASELAYER", LayerKeys(main));
                var reviewed = ((DataTable)Static("staticCompleteDataTableWithPaths", "ReviewDataTable")).Rows.Cast<DataRow>();
                // The review table may hold an ID more than once, so the last row for each ID is
                // checked; the file's STATUS comes back as Reason.
                Assert.Equal(new[] { "CL", "OB" }, new[] { "R_1", "R_2" }.Select(id => reviewed.Last(r => (string)r["ID"] == id)["Reason"]));
            });
        }

        [Fact]
        public void SaveWritesToTheProjectsOwnPath() => With(main =>
        {
            // The copy is saved, then reopened, so Save must write to the copy rather than to
            // demo.aap.
            string dir, aap = Project(out dir), copy = Path.Combine(dir, "copy.aap");
            Open(main, aap);
            using (new Dialogs(Answers(copy))) Click(main, "saveAsToolStripMenuItem");
            Open(main, copy);
            Grid(main).Rows[1]["USE"] = false;
            Grid(main).Rows[1]["Reason"] = "OL";
            Click(main, "saveToolStripMenuItem");
            var p2 = XDocument.Load(copy).Descendants("Point").Single(x => (string)x.Attribute("ID") == "P2");
            // A point's Reason is written to the file as its STATUS attribute.
            Assert.Equal(new[] { "false", "OL" }, new[] { (string)p2.Attribute("USE"), (string)p2.Attribute("STATUS") });
        });

        [Fact]
        public void SingleImageProjectOpenedFromTheMainWindowComesUpInFrmMain() => With(main =>
        {
            string dir;
            XDocument single = XDocument.Load(Project(out dir));
            // TYPE SINGLE with TYPEID 0, no index and one image file turn the project into a
            // single-image one.
            single.Root.SetAttributeValue("TYPE", "SINGLE");
            single.Root.SetAttributeValue("TYPEID", "0");
            single.Root.Element("IndexShapeFile").Remove();
            single.Root.Element("ImagePaths").ReplaceWith(new XElement("imageFileName", Path.Combine(dir, "T1.tif")));
            single.Save(Path.Combine(dir, "single.aap"));
            string[] shown = null;
            int rows = -1;
            using (new Dialogs(f =>
            {
                // Every form other than frmMain, such as the file dialog, goes through Answers
                // with the single project's path.
                if (!(f is frmMain)) return Answers(Path.Combine(dir, "single.aap"))(f);
                shown = Images(f);
                rows = Grid(f).Rows.Count;
                // frmMain's own save prompt is declined while it closes.
                using (new Dialogs(g => DialogResult.No)) f.Close();
                return DialogResult.Cancel;
            })) Click(main, "projectToolStripMenuItem1");
            Assert.Equal(new[] { "T1.tif" }, shown);
            Assert.Equal(2, rows);
            // Opening a single-image project hides the main window.
            Assert.False(main.Visible);
        });

        [Fact]
        public void CloseAndExitAskToSaveAndCancelKeepsTheProject() => With(main =>
        {
            string dir = Tiles();
            LoadIndex(main, dir);
            // Cancel on Close keeps the project; No empties the map.
            using (new Dialogs(f => DialogResult.Cancel)) Click(main, "closeToolStripMenuItem");
            Assert.Equal(1, Map(main).NumLayers);
            using (new Dialogs(f => DialogResult.No)) Click(main, "closeToolStripMenuItem");
            Assert.Equal(0, Map(main).NumLayers);
            LoadIndex(main, dir);
            // Cancel on the Exit prompt leaves the window open.
            using (new Dialogs(Answers(reply: DialogResult.Cancel))) Click(main, "exitToolStripMenuItem");
            Assert.True(main.Visible);
            Assert.Equal(": Do you want to save the current project?", Seen.Last());
            using (new Dialogs(f => f.GetType().GetField("owner", All)?.GetValue(f) is FileDialog ? DialogResult.Cancel : DialogResult.Yes))
                Click(main, "exitToolStripMenuItem");   // Yes, then the save dialog cancelled: nothing is saved, so the window stays
            Assert.True(main.Visible);
            // With No the window closes without saving; With's own Close afterwards finds it
            // already gone.
            using (new Dialogs(f => DialogResult.No)) Click(main, "exitToolStripMenuItem");
            Assert.False(main.Visible);
        });

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion() => With(main =>
        {
            string title = null, version = null;
            // The about box's title and version label are captured before it is closed with OK.
            using (new Dialogs(f => { title = f.Text; version = Get<Label>(f, "lblVersion").Text; return DialogResult.OK; }))
                Click(main, "aboutAccuracyAnalystToolStripMenuItem");
            Assert.StartsWith("About ", title);
            Assert.Matches(@"^Version \d+\.\d+", version);
        });
    }
}
