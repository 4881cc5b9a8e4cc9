/*
 * Checks the program's GIS classes and embedded resources against real files and controls. Points
 * are written to a shapefile and read back with GDAL's ogrinfo. A tile index is loaded on the main
 * form's map, and points are tested against tile extents. Resources are loaded through reflection.
 * Private fields and handlers are reached with the Any flags. Each Dialogs block gathers the
 * message texts shown during a call, and dialogs.Seen is compared with the expected list.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AxMapWinGIS;
using nameSpaceZoom;
using Xunit;

namespace LorviTec.Tests
{
    // The outside GIS pieces (shapefiles, rasters, the map) and the resources, through the program's own classes.
    public class StandInTests
    {
        /// <summary>
        /// Covers private, public, instance and static members, so the same flags find private form
        /// fields such as m_axmap and the static resource properties.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Runs an external program and returns everything it wrote to standard output.
        /// </summary>
        static string Output(string exe, string args)
        {
            var info = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true };
            // The output is read to the end before WaitForExit, so a child that fills the pipe
            // buffer cannot block both processes.
            using (var p = Process.Start(info)) { string o = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return o; }
        }

        [Fact]
        public void PointsToShapefileWritesTheUsedPoints()
        {
            var table = new DataTable();
            table.Columns.Add("USE", typeof(bool));
            table.Columns.Add("X1", typeof(double));
            table.Columns.Add("Y1", typeof(double));
            table.Rows.Add(true, 500100.5, 4001900.25);
            table.Rows.Add(false, 500200, 4001800);            // not used: left out
            table.Rows.Add(true, 501600, DBNull.Value);         // no Y: left out
            table.Rows.Add(true, 501500, 4000500);
            string file = Path.Combine(TestData.NewDir(), "points.shp");
            using (var dialogs = new Dialogs())
            {
                // Only the first and last rows have USE true and both coordinates, so exactly two
                // points reach the file.
                new clsPoints2SHP().ptsToSHPConversion(file, table, "X1", "Y1");
                Assert.Equal(new[] { "Complete: The file has been converted." }, dialogs.Seen);
            }
            // read back by GDAL, apart from the shapefile stand-in that wrote it
            string info = Output("ogrinfo", "-ro -al \"" + file + "\"");
            Assert.Contains("Geometry: Point", info);
            // Two features match the two rows that passed the USE and null-Y filters.
            Assert.Contains("Feature Count: 2", info);
            Assert.Contains("MWShapeID: Integer", info);
            Assert.Contains("POINT (500100.5 4001900.25)", info);
            Assert.Contains("POINT (501500 4000500)", info);
        }

        [Fact]
        public void TheTileUnderAPointLoadsOnTheMainMapWithItsExtent()
        {
            string dir = TestData.NewDir();
            string index = TestData.TileIndex(dir);
            using (new Dialogs())
            using (var main = new frmIndexShape(false))
            {
                main.Show();
                // The map control is a private field of the form, so it is read through
                // reflection.
                var map = (AxMap)typeof(frmIndexShape).GetField("m_axmap", Any).GetValue(main);
                var shp = new MapWinGIS.Shapefile();
                Assert.True(shp.Open(index));
                var zoom = new ZoomFeature();
                int handle = -1;
                MapWinGIS.Image img = null;

                // the tile T4 (501000..502000, 4000000..4001000) holds the point; the map zooms to its image
                Assert.True(zoom.ViewZoomTile("location", ".tif", new[] { dir }, 501250, 4000750, shp, ref map, ref handle, ref img, out int shape));
                // Shape indices start at zero, so 3 is the fourth shape, T4.
                Assert.Equal(3, shape);                                     // tiles.shp lists T1..T4
                Assert.Equal("T4.tif", Path.GetFileName(img.Filename));     // named by the shape's "location" field
                Assert.Same(img, map.get_GetObject(handle));
                // A 100 by 100 pixel image at 10 units a pixel spans 1000 units. The centre of its
                // lower-left pixel is 501000 + 5 and 4000000 + 5.
                Assert.Equal(new double[] { 100, 100, 10, 10, 501005, 4000005 }, zoom._dblImgDetails);   // height, width, dx, dy, lower-left centre
                MapWinGIS.Extents tile = new clsExtentsCheck().singleImageExtentsCheck(img);
                Assert.Equal(new[] { 501000.0, 4000000, 502000, 4001000 }, new[] { tile.xMin, tile.yMin, tile.xMax, tile.yMax });

                // the view is the tile, fitted to the map's shape about its centre
                MapWinGIS.Extents view = map.Extents;
                Assert.Equal(501500, (view.xMin + view.xMax) / 2, 6);
                Assert.Equal(4000500, (view.yMin + view.yMax) / 2, 6);
                // The map window's aspect ratio stretches one axis, so only the shorter side
                // equals the tile's 1000 units.
                Assert.Equal(1000, Math.Min(view.xMax - view.xMin, view.yMax - view.yMin), 6);

                // the main window's mouse-move handler shows the map coordinate under the pointer
                MethodInfo moved = typeof(frmIndexShape).GetMethod("axMap1_MouseMoveEvent", Any);
                var status = (ToolStripStatusLabel)typeof(frmIndexShape).GetField("toolStripStatusLabel1", Any).GetValue(main);
                Action<int, int, double, double> shows = (x, y, projX, projY) =>
                {
                    // The handler gets pixel coordinates, where 0,0 is the control's top-left
                    // corner. That corner maps to xMin and yMax, because pixel rows grow downward
                    // while map y grows upward.
                    moved.Invoke(main, new object[] { map, new _DMapEvents_MouseMoveEvent(0, 0, x, y) });
                    // The first space-separated token of the status text is read as "x,y".
                    double[] shown = status.Text.Split(' ')[0].Split(',').Select(double.Parse).ToArray();
                    Assert.Equal(projX, shown[0], 6);
                    Assert.Equal(projY, shown[1], 6);
                };
                shows(0, 0, view.xMin, view.yMax);
                view = map.Extents;             // the first text in the status strip resizes the map, which keeps its centre
                shows(0, 0, view.xMin, view.yMax);
                // The bottom-right pixel, at map.Width and map.Height, maps to the opposite
                // corner, xMax and yMin.
                shows(map.Width, map.Height, view.xMax, view.yMin);
            }
        }

        [Fact]
        public void PointsOutsideEveryTileAreFoundOutside()
        {
            string dir = TestData.NewDir();
            var shp = new MapWinGIS.Shapefile();
            Assert.True(shp.Open(TestData.TileIndex(dir)));
            var map = new AxMap();
            int handle = -1;
            MapWinGIS.Image img = null;
            using (var dialogs = new Dialogs())
            {
                // At 502500 the point lies east of every tile's edge. The call therefore returns
                // false, leaves shape at -1 and shows a single message.
                Assert.False(new ZoomFeature().ViewSpecificTile("location", ".tif", new[] { dir }, 502500, 4000500, shp, ref map, ref handle, ref img, out int shape));
                Assert.Equal(-1, shape);
                Assert.Equal(new[] { ": There is no Image Present." }, dialogs.Seen);
            }

            // loading check points marks those outside every tile out of bounds (OB)
            var table = new DataTable();
            // No column type is given, so every column holds strings. That is why USE reads back
            // as "True" or "False" text below.
            foreach (string c in new[] { "USE", "X1", "Y1", "Reason" }) table.Columns.Add(c);
            table.Rows.Add(true, 500500, 4001500, "");
            table.Rows.Add(true, 499000, 4001500, "");
            table.Rows.Add(true, 501500, 4002100, "");
            new clsExtentsCheck().checkWithoutExtents(ref table, shp);
            // The first row lies inside a tile and keeps USE with an empty reason. At 499000 and
            // at 4002100 the other two points fall beyond the tiles' edges, so they become False
            // with reason OB.
            Assert.Equal(new[] { "True ", "False OB", "False OB" }, table.Rows.Cast<DataRow>().Select(r => r["USE"] + " " + r["Reason"]));
        }

        [Fact]
        public void ResourcesLoad()
        {
            Assembly program = typeof(frmIndexShape).Assembly;
            Type resources = program.GetType("LorviTec.Properties.Resources");
            // The _logo property must yield a Bitmap. The loop below then requires every Bitmap
            // property to load without returning null.
            Assert.IsType<Bitmap>(resources.GetProperty("_logo", Any).GetValue(null));
            foreach (PropertyInfo p in resources.GetProperties(Any).Where(p => p.PropertyType == typeof(Bitmap)))
                Assert.True(p.GetValue(null) != null, p.Name);

            // every form's own resources, as its designer code reads them through ComponentResourceManager
            string forms = "frmALTSelectionCSV frmALTSelectionCSV_Planner frmCustomLogoSelection frmDefaultColumnSelection frmFSRSurveyPlanner "
                + "frmFSRSurveyPlannerSingleImage frmFixedScaleReview frmLoadIndexShape frmPhotoBook frmReportCustomize frmSelectionCSV "
                + "frmSelectionCSV_i2iMode frmSinglePlanSurveyLocations";
            foreach (string name in forms.Split(' '))
            {
                // Passing true makes GetType throw for a form name that is not in the assembly, so
                // a misspelled name fails the test.
                var manager = new System.ComponentModel.ComponentResourceManager(program.GetType("LorviTec.Forms." + name, true));
                Assert.IsType<Icon>(manager.GetObject("$this.Icon"));
                // Only the neutral-culture set is enumerated, because tryParents is false. Each
                // entry must be an icon, an image or an AxHost.State, the saved state of an
                // ActiveX control such as the map.
                foreach (DictionaryEntry e in manager.GetResourceSet(CultureInfo.InvariantCulture, true, false))
                    Assert.True(e.Value is Icon || e.Value is System.Drawing.Image || e.Value is AxHost.State, name + " " + e.Key);
            }
            var planner = new System.ComponentModel.ComponentResourceManager(program.GetType("LorviTec.Forms.frmSinglePlanSurveyLocations"));
            // Each named toolbar item on the planner form must have an Image resource under its
            // name with ".Image" appended.
            foreach (string button in ("btnLoadCSV ShapefileLoadOptionsToolStripDropDown btnPlanSurveyReport BtnOptions GlobalPointIDtoolStripButton1 "
                + "btnZoomIn btnZoomOut btnPan btnFullExtent btnIdentifier btnSelectPoint").Split(' '))
                Assert.IsAssignableFrom<System.Drawing.Image>(planner.GetObject(button + ".Image"));
        }
    }
}
