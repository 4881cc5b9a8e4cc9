/*
 * Drives the survey planner as a user would: InPlanner starts the main window, loads the tile
 * index by reflection and opens the planner from the menu. A timer then catches the planner once
 * it is visible and runs the test's script on its message loop. While the script runs, a Dialogs
 * scope answers every form through Answer, with file dialogs taking queued paths in order and
 * Later deferring clicks so that dialogs opened in turn are answered too. The tests plan points
 * with synthetic map clicks, load and export CSV and shapefile, save and load fixed-planning
 * trails, print the PDF report and check what closing writes into the project.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using LorviTec.Forms;
using Xunit;

namespace LorviTec.Tests
{
    // Survey planning: frmPlanSurveyLocations opened from the main window's
    // Tools > Create Survey Points, with the 2 x 2 tile index loaded.
    public class PlannerTests
    {
        // The centre of tile T1 (upper left).
        const double X = 500500, Y = 4001500;

        [Fact]
        public void ClickPlansPointWithPrefixTypeAndId()
        {
            DataRow row = null;
            double pixel = 0;
            // An empty file queue: planning a point by clicking opens no file dialog.
            List<string> seen = InPlanner(TestData.NewDir(), new Queue<string>(), p =>
            {
                row = PlanPoint(p);
                var map = Get<AxMapWinGIS.AxMap>(p, "axMap1");
                // Map units per pixel across the width; the click is rounded to whole pixels, so
                // the planned point may land up to about one pixel from (X, Y).
                pixel = (map.Extents.xMax - map.Extents.xMin) / map.Width;
            });
            Assert.Contains(seen, s => s.StartsWith("Survey Point Selection"));
            // The first point gets the prefix PLN typed into Enter ID, an underscore and its
            // number; the reason CL is the type Answer picks in the point-type dialog.
            Assert.Equal("PLN_1", row["ID"]);
            Assert.Equal("CL", row["Reason"]);
            Assert.True(Math.Abs(Convert.ToDouble(row["X1"]) - X) <= pixel && Math.Abs(Convert.ToDouble(row["Y1"]) - Y) <= pixel, row["X1"] + " " + row["Y1"]);
        }

        [Fact]
        public void LoadsPlannedPointsFromCsv()
        {
            string dir = TestData.NewDir();
            // Answer maps the four CSV columns to the roles ID, X1, Y1 and point type.
            string csv = TestData.Text(dir, "planned.csv", "ID,EASTING,NORTHING,TYPE", "CP1,500250.5,4001750,CP", "CP2,501500,4000500.25,CL");
            DataTable table = null;
            InPlanner(dir, new Queue<string>(new[] { csv }), p =>
            {
                Get<ToolStripButton>(p, "btnLoadCSV").PerformClick();
                // Copied inside the script, before the planner is closed.
                table = Get<DataTable>(p, "_globalDataTable").Copy();
            });
            Assert.Equal(new[] { "CP1 500250.5 4001750 CP", "CP2 501500 4000500.25 CL" },
                table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r["ID"], r["X1"], r["Y1"], r["Reason"])));
        }

        [Fact]
        public void ExportsPlannedPointToCsvTemplateAndShapefile()
        {
            // The queue order follows the exports: the CSV dialog takes the first path and the
            // shapefile dialog the second.
            string dir = TestData.NewDir(), csv = Path.Combine(dir, "plan.csv"), shp = Path.Combine(dir, "plan.shp");
            DataRow row = null;
            InPlanner(dir, new Queue<string>(new[] { csv, shp }), p =>
            {
                row = PlanPoint(p);
                // The comment is typed after the first point is planned, and the assertion expects
                // it in that point's row.
                Get<TextBox>(p, "textBoxComment").Text = "by the road";
                PlanPoint(p, X + 200);   // no comment: its row keeps every field
                Get<Button>(p, "btnExportCSV").PerformClick();
                Get<Button>(p, "btnExportPointShapefile").PerformClick();
            });
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("ID, X_Plan, Y_Plan, X_Survey, Y_Survey, Z_Survey, Point_Type, Comments, Pic1, Pic2, Sketch", lines[0]);
            // Fields are joined with padded separators; the empty survey, picture and sketch
            // columns still appear, giving the eleven of the header.
            Assert.Equal("PLN_1," + row["X1"] + "," + row["Y1"] + ",  , , , CL, by the road,  , , ", lines[1]);
            Assert.Equal(11, lines[2].Split(',').Length);
            // The shapefile is converted back to CSV with ogr2ogr, its geometry written as X and Y
            // columns, to read the coordinates the code wrote.
            TestData.Run("ogr2ogr", "-f CSV -lco GEOMETRY=AS_XY back.csv plan.shp", dir);
            string[] xy = File.ReadAllLines(Path.Combine(dir, "back.csv"))[1].Split(',');   // X,Y,MWShapeID: the code writes the points only
            // Coordinates must survive the round trip to six decimal places.
            Assert.Equal((double)row["X1"], double.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), 6);
            Assert.Equal((double)row["Y1"], double.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture), 6);
        }

        [Fact] // a CSV export that the disk cannot hold (a file on /dev/full) says so
        public void CsvExportToAFullDiskShowsTheError()
        {
            string dir = TestData.NewDir(), csv = Path.Combine(dir, "full.csv");
            // The export path is a symbolic link to /dev/full, where every write fails for lack of
            // space; this needs a system that has that device.
            TestData.Run("ln", "-s /dev/full " + csv);
            List<string> seen = InPlanner(dir, new Queue<string>(new[] { csv }), p =>
            {
                PlanPoint(p);
                Get<Button>(p, "btnExportCSV").PerformClick();
            });
            // The failure must reach the user as a message whose recorded text starts with ERROR.
            Assert.Contains(seen, s => s.StartsWith("ERROR"));
        }

        [Fact]
        public void FixedPlanningToolSavedFileLoadsBack()
        {
            string dir = TestData.NewDir(), trail = Path.Combine(dir, "trail.txt");
            List<List<double>> loaded = null;
            string[] saved = null;
            // The trail path is taken twice, once by Save and once by Load.
            InPlanner(dir, new Queue<string>(new[] { trail, trail }), p =>
            {
                var tool = OpenFixedPlanningTool(p);
                Get<Button>(tool, "btnStart").PerformClick();
                Get<Button>(tool, "btnPanRight").PerformClick();
                Get<Button>(tool, "btnStop").PerformClick();
                Get<Button>(tool, "btnReviewFileSave").PerformClick();
                saved = File.ReadAllLines(trail);
                Get<Button>(tool, "btnReviewFileLoad").PerformClick();
                Assert.True(tool.Visible);
                loaded = tool._listReviewPoints;
            }, "Save Planning File?");
            Assert.True(saved.Length >= 2);
            // Each trail line has eight comma-separated fields; the X and Y compared below are
            // fields 1 and 2.
            Assert.Equal(8, saved[0].Split(',').Length);
            Assert.Equal(" 1", saved[0].Split(',')[6]);   // Start writes the step shown (Full), not the one before
            // Load must give one review point per saved line, the last one's coordinates matching
            // the last line.
            Assert.Equal(saved.Length, loaded.Count);
            string[] last = saved.Last().Split(',');
            Assert.Equal(Convert.ToDouble(last[1]), loaded.Last()[0]);
            Assert.Equal(Convert.ToDouble(last[2]), loaded.Last()[1]);
        }

        [Fact]
        public void FixedPlanningToolRefusesReviewTrail()
        {
            string dir = TestData.NewDir();
            // A trail line in the review format, which the planning tool's Load must turn down.
            string review = TestData.Text(dir, "review.txt", "T1_1, 500500, 4001500, 500000, 4001000, AB, 2500, 1, 12/18/26  11:0:0");
            List<string> seen = InPlanner(dir, new Queue<string>(new[] { review }), p =>
            {
                Get<Button>(OpenFixedPlanningTool(p), "btnReviewFileLoad").PerformClick();
                // The refused file adds no planning points.
                Assert.Empty(p._listPlanningPoints);
            });
            Assert.Contains("Project Planner File: File is associated with Fixed Scale Review, please load a Project Planner File.", seen);
        }

        [Fact]
        public void SurveyReportListsPlannedPoints()
        {
            string dir = TestData.NewDir(), pdf = Path.Combine(dir, "survey.pdf");
            DataRow row = null;
            InPlanner(dir, new Queue<string>(new[] { pdf }), p =>
            {
                // The first point is marked unused through its grid row before the second is
                // planned.
                PlanPoint(p)["USE"] = false;   // an unused point before the used one (the report once gave each the comment of the row before)
                row = PlanPoint(p, X + 200);
                Get<TextBox>(p, "textBoxComment").Text = "by the road";
                Get<ToolStripButton>(p, "btnPlanSurveyReport").PerformClick();
            });
            // With -layout each report line keeps its columns together, as the X1/Y1/Point Type
            // assertion needs.
            TestData.Run("pdftotext", "-layout survey.pdf survey.txt", dir);
            string text = File.ReadAllText(Path.Combine(dir, "survey.txt"));
            Assert.Contains("# of Matching Images: 4", text);   // the four tiles' images are in the image folder
            Assert.Contains("Point PLN_2:", text);
            Assert.Contains("Comment: by the road", text);
            // Coordinates are rounded to three places and turned into text with the current
            // culture, as the report text is expected to show them.
            Assert.Contains("X1: " + Math.Round((double)row["X1"], 3) + "   Y1: " + Math.Round((double)row["Y1"], 3) + "   Point Type: Control", text);
        }

        [Fact]
        public void ClosingWritesSurveyIntoSavedProject()
        {
            string dir = TestData.NewDir(), trail = Path.Combine(dir, "trail.txt"), aap = Path.Combine(dir, "project.aap");
            // The trail path goes to the planning tool's Start, project.aap to the save dialog
            // that closing the planner leads to.
            InPlanner(dir, new Queue<string>(new[] { trail, aap }), p =>
            {
                PlanPoint(p);
                Get<Button>(OpenFixedPlanningTool(p), "btnStart").PerformClick();
            });
            // Closing wrote a Survey section into the project: the prefix, the trail path and each
            // planned point with its ID and reason as STATUS.
            XElement survey = XDocument.Load(aap).Root.Element("Survey");
            Assert.Equal("PLN", survey.Element("SurveyPointsPrefix").Value);
            Assert.Equal(trail, survey.Element("PlanningFilePath").Value);
            XElement point = survey.Element("SurveyGCP").Element("Point");
            Assert.Equal("PLN_1", (string)point.Attribute("ID"));
            Assert.Equal("CL", (string)point.Attribute("STATUS"));
            Assert.True(File.Exists(trail));
        }

        // ---- driving the program ----

        // Starts the main window, loads the tile index as the Add Shape dialog hands it over, opens the planner from
        // Tools > Create Survey Points and runs `script` in it while it is open; then closes the planner. Dialogs are
        // answered by Answer (file dialogs take the next path of `files`; message boxes titled in `no` get No).
        static List<string> InPlanner(string dir, Queue<string> files, Action<frmPlanSurveyLocations> script, params string[] no)
        {
            // Invoked by reflection before the window is made, so each planner session begins
            // after SurveyClear has run.
            Static("staticCompleteDataTableWithPaths", "SurveyClear");
            var main = new frmIndexShape(false);
            main.Show();
            try
            {
                // Loads the 2 x 2 tile index with the test folder as image folder; Call matches
                // the method by these arguments' runtime types.
                Call(main, "GetSetShpFileImgFolder", TestData.TileIndex(dir), "", new[] { dir }, "location", "TIF", new ProjectInformation());
                Exception error = null;
                List<string> seen = null;
                // The menu click below returns only after the planner has closed, so a timer
                // ticking inside that modal loop is how the script gets in while the planner is
                // open.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var planner = Application.OpenForms.OfType<frmPlanSurveyLocations>().FirstOrDefault(f => f.Visible);
                    if (planner == null) return;
                    // Stopped first so the script runs exactly once.
                    timer.Stop();
                    // BeginInvoke lets this tick return before the script starts, so the script
                    // runs from the planner's message loop and the dialogs it opens can be
                    // answered.
                    planner.BeginInvoke((Action)(() =>
                    {
                        using (var d = new Dialogs(f => Answer(f, files, no)))
                        {
                            seen = d.Seen;
                            // An exception is stored rather than let escape into the message loop,
                            // and rethrown once the click has returned.
                            try { script(planner); } catch (Exception x) { error = x; }
                            // Closing inside the Dialogs scope lets the prompts and save dialogs
                            // raised by the close be answered too.
                            planner.Close();
                        }
                    }));
                };
                timer.Start();
                Get<ToolStripMenuItem>(main, "createSurveyPointsToolStripMenuItem").PerformClick();
                timer.Dispose();
                if (error != null) throw new Exception("in the planner: " + error.Message, error);
                // seen stays null if the timer never found the planner.
                Assert.NotNull(seen);
                return seen;
            }
            finally { using (new Dialogs(f => DialogResult.No)) main.Close(); }
        }

        // Select Point (unless it is on), then a left click at the pixel of (x, Y); returns the new grid row.
        static DataRow PlanPoint(frmPlanSurveyLocations p, double x = X)
        {
            var select = Get<ToolStripButton>(p, "btnSelectPoint");
            // Select Point toggles, so it is clicked only when it is off.
            if (!select.Checked) select.PerformClick();
            var map = Get<AxMapWinGIS.AxMap>(p, "axMap1");
            double px = 0, py = 0;
            // Converts the map coordinates to pixels of the map control.
            map.ProjToPixel(x, Y, ref px, ref py);
            var click = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(px), (int)Math.Round(py), 0);
            // OnMouseDown and OnMouseUp are protected members of the control; Call finds them by
            // the MouseEventArgs type and raises them as a real click would.
            Call(map, "OnMouseDown", click);
            Call(map, "OnMouseUp", click);
            DataTable table = Get<DataTable>(p, "_globalDataTable");
            // The assertions take the last row as the point just planned.
            return table.Rows[table.Rows.Count - 1];
        }

        static frmFSRSurveyPlanner OpenFixedPlanningTool(frmPlanSurveyLocations p)
        {
            Get<ToolStripMenuItem>(p, "fixedPlanningToolToolStripMenuItem").PerformClick();
            // Single requires that exactly one such tool is open.
            return Application.OpenForms.OfType<frmFSRSurveyPlanner>().Single();
        }

        static DialogResult Answer(Form f, Queue<string> files, string[] no)
        {
            // Form types are checked first, then the title and Mono's internal form names; a form
            // that matches nothing gets None.
            if (f is frmExclusiveReasonsPlanner)
            {
                Get<ListBox>(f, "listPointTypes").SelectedIndex = 1;   // Control (CL)
                Get<Button>(f, "btnOK").PerformClick();
                return DialogResult.OK;
            }
            if (f is frmCustomLogoSelection) { Get<Button>(f, "btnSave").PerformClick(); return DialogResult.OK; }
            if (f is frmALTSelectionCSV_Planner)   // columns 1-4 of the grid (0 is NUM_ID) get the roles ID, X1, Y1, POINT TYPE
            {
                var grid = Get<DataGridView>(f, "dataGridView1");
                string[] roles = { "radioBtnID", "radioBtnX1", "radioBtnY1", "radioBtnPointType" };
                for (int i = 0; i < roles.Length; i++)
                {
                    // A role radio button applies to the current column, so the current cell is
                    // moved to row 0 of column i + 1 before each.
                    grid.CurrentCell = grid[i + 1, 0];
                    Get<RadioButton>(f, roles[i]).PerformClick();
                }
                // OK is pressed through Later so that anything it opens is answered in turn.
                return Later(f, () => Get<Button>(f, "btnOK").PerformClick());
            }
            if (f is frmFixedScale_AppendOpt) { Get<Button>(f, "btnReplace").PerformClick(); return DialogResult.OK; }
            if (!f.Modal) return DialogResult.OK;   // the fixed planning tool opens beside the planner and stays open
            // The first text box found in the form's control tree receives the prefix PLN.
            if (f.Text == "Enter ID") { All(f).OfType<TextBox>().First().Text = "PLN"; return DialogResult.OK; }
            // Each file dialog consumes the next queued path; Dequeue throws
            // InvalidOperationException when the queue is already empty.
            if (f.GetType().Name == "DialogForm") return FileDialogAnswer(f, files.Dequeue());
            if (f.GetType().Name == "MessageBoxForm") return no.Contains(f.Text) ? DialogResult.No : DialogResult.Yes;
            return DialogResult.None;
        }

        // A Mono file dialog: the path is typed in and Save/Open clicked.
        static DialogResult FileDialogAnswer(Form f, string path)
        {
            // DialogForm is a private nested type of CommonDialog in the forms assembly; its owner
            // field holds the FileDialog, whose controls are private fields.
            var dialog = (FileDialog)typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm")
                .GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            return Later(f, () => Get<Button>(dialog, "openSaveButton").PerformClick());
        }

        // Runs `click` once the answering tick is over, so that the dialogs it opens in turn (such as "create it?")
        // are answered too; the close that Dialogs does after `None` is held off once.
        static DialogResult Later(Form f, Action click)
        {
            // The handler removes itself on its first run, so only one close is cancelled.
            FormClosingEventHandler keep = null;
            keep = (s, e) => { e.Cancel = true; f.FormClosing -= keep; };
            f.FormClosing += keep;
            // The click is queued behind the current message, to run after Answer has returned
            // None.
            f.BeginInvoke(click);
            return DialogResult.None;
        }

        // ---- reflection (private controls and handlers, as the user reaches them) ----

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary>
        /// GetField without DeclaredOnly also returns inherited public fields, but private fields
        /// of a base class are only found by asking that base type, hence the walk up.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // Overloads are chosen from the runtime types of args, so a null argument throws
                // NullReferenceException in GetType.
                MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invokes a public static parameterless method of a class in the program's assembly, named
        /// under its namespace.
        /// </summary>
        static void Static(string type, string method) =>
            typeof(frmIndexShape).Assembly.GetType("LorviTec." + type).GetMethod(method).Invoke(null, null);
    }
}
