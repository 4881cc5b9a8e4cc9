/*
 * Drives the single-image project window (frmMain) end to end through the main window, its planner
 * and its reviewer. Each test first calls Reset, then opens frmMain, either as a new project or
 * from a saved .aap, and its steps run inside a script registered for frmMain. Every click goes
 * through Do, so any modal form it opens reaches Answer. Answer records the form's text in Seen,
 * runs a script registered for that exact type, or fills the dialogs it knows, taking file paths
 * from Files in order. The tests then check the window's DataTable, the saved .aap XML and the
 * files each export writes, reading shapefiles and PDFs back with ogr2ogr and pdftotext.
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
    // The single-image project window (frmMain) as the main window opens it, with its planner and reviewer.
    // Every window the code opens modally is driven from `Answer`, inside a Dialogs of its own.
    public class SingleImageTests
    {
        /// <summary>
        /// Each file dialog dequeues exactly one path, so a test enqueues the path just before the
        /// click that opens the dialog. Queue.Dequeue throws InvalidOperationException when the
        /// queue is empty.
        /// </summary>
        static readonly Queue<string> Files = new Queue<string>();          // answers of the file dialogs, in turn
        /// <summary>
        /// Only Reset empties it. Tests search it with Contains and StartsWith, so the exact text
        /// Dialogs.TextOf gives is what they match, for example "Image Error: No Image Loaded".
        /// </summary>
        static readonly List<string> Seen = new List<string>();             // title: message of every dialog
        /// <summary>
        /// Answer looks up f.GetType() exactly, so a form derived from a scripted type does not get
        /// its base type's script. An entry stays until Reset, and assigning the same key replaces
        /// it, as SingleImageProject does for frmMain in every test.
        /// </summary>
        static readonly Dictionary<Type, Func<Form, DialogResult>> Scripts = new Dictionary<Type, Func<Form, DialogResult>>();

        /// <summary>
        /// Walks up the base types because GetField on a derived type does not return private
        /// fields declared in a base class. Static fields are not searched, since the flags name
        /// only Instance.
        /// </summary>
        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            // A renamed or absent control stops the test here with the type and field name, before
            // any click is attempted.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Click calls Do, and Answer calls Click, so Do is entered again while an outer Do is
        /// still running. Each level makes its own Dialogs and disposes it when its action returns
        /// or throws.
        /// </summary>
        static void Do(Action a) { using (new Dialogs(Answer)) a(); }

        static void Click(object form, string control)
        {
            // The field is resolved outside Do, so a bad name throws before any Dialogs is made.
            object c = Get(form, control);
            // RadioButton is tested before the cast because it is not an IButtonControl. Any other
            // control type ends in an InvalidCastException.
            Do(() => { if (c is ToolStripItem i) i.PerformClick(); else if (c is RadioButton r) r.PerformClick(); else ((IButtonControl)c).PerformClick(); });
        }

        // A left click on the map at the given projected point; gives the map units per screen pixel.
        static double ClickMap(Form form, double x, double y)
        {
            var map = (AxMapWinGIS.AxMap)Get(form, "axMap1");
            double px = 0, py = 0;
            // Turns the projected coordinate into a control pixel using the map's current extents.
            // Rounding to the nearest pixel puts the click up to half a pixel away from the
            // requested point.
            map.ProjToPixel(x, y, ref px, ref py);
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(px), (int)Math.Round(py), 0);
            // Only the mouse-up is raised, through Control's protected OnMouseUp found by
            // reflection. It runs inside Do, so any ID or reason dialog the click opens is
            // answered.
            Do(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { e }));
            // Map units per pixel, used by the callers as their tolerance. Example: an extent 1000
            // m wide on a 500-pixel map gives 2, so a point clicked at 500410 is accepted anywhere
            // from 500408 to 500412.
            return (map.Extents.xMax - map.Extents.xMin) / map.Width;
        }

        /// <summary>
        /// The checks run top to bottom and the first one that matches answers the form. Scripts
        /// therefore override every built-in answer below.
        /// </summary>
        static DialogResult Answer(Form f)
        {
            // Recorded before dispatch, so Seen also holds the text of scripted windows such as
            // frmMain itself.
            Seen.Add(Dialogs.TextOf(f));
            // The caught exception's message is kept in Seen with an "exception: " prefix, and the
            // form gets Cancel. PhotoBookAndReportOfTheOpenedProject prints Seen when its PDF is
            // absent, which surfaces such a failure.
            if (Scripts.TryGetValue(f.GetType(), out var script)) { try { return script(f); } catch (Exception x) { Seen.Add("exception: " + x.Message); return DialogResult.Cancel; } }   // a throw here would hang the run
            if (f.GetType().Name == "DialogForm")                          // Mono's file dialog
            {
                // The owner field holds the FileDialog whose file-name box and Open/Save button do
                // the work.
                object owner = Get(f, "owner");
                ((ComboBox)Get(owner, "fileNameComboBox")).Text = Files.Dequeue();
                // Pressed inside Do, so a prompt the button raises in turn, such as an overwrite
                // question, is answered too.
                Do(() => ((Button)Get(owner, "openSaveButton")).PerformClick());
                return DialogResult.OK;
            }
            if (f is frmUserInfo)
            {
                // Every text field gets the same filler value. The GSD resolution box gets a
                // number instead.
                foreach (string box in new[] { "txtUserName", "txtCompanyName", "txtVendorName", "txtProjectName", "txtSensorInfo", "txtDataLocation" })
                    ((TextBox)Get(f, box)).Text = "Test";
                ((TextBox)Get(f, "txtGSDresolution")).Text = "10";
                Click(f, "btnOK");
                return DialogResult.OK;
            }
            // The three roles match the three unheadered columns of each cp.csv the tests write.
            if (f is frmSelectionCSV)                                       // roles: ID, X1, Y1 on the file's three columns
            {
                Tag(f, "radioBtnID", "radioBtnX1", "radioBtnY1");
                return DialogResult.OK;
            }
            // The comment "kerb corner" is what PlannedAndReviewPointsLandInTheSavedProject later
            // finds in the saved review point.
            if (f is frmReviewExclusiveReasons)
            {
                ((TextBox)Get(f, "txtComment")).Text = "kerb corner";
                Click(f, "btnOK");
                return DialogResult.OK;
            }
            if (f is frmExclusiveReasonsPlanner)
            {
                Click(f, "btnOK");
                return DialogResult.OK;
            }
            // Only top-level controls are searched. "PT" is the ID the planner's point is built
            // from, and the saved planned point reads "PT_1".
            if (f.Text == "Enter ID")                                      // input box
            {
                f.Controls.OfType<TextBox>().First().Text = "PT";
                return DialogResult.OK;
            }
            // Answering No means closing does not save the project.
            // OptionsReasonBulkEditAndGlobalId relies on this, expecting File › Close to leave an
            // empty grid.
            if (Dialogs.TextOf(f).EndsWith("Do you want to save the current project?")) return DialogResult.No;
            if (f.Text == "Select Statistics") return DialogResult.OK;              // OK / Cancel
            if (f.Text == "Save Planning File?") return DialogResult.No;
            // Forms that have a msgbox_text field are message boxes and get Yes. Every other form
            // gets None.
            return f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null ? DialogResult.Yes : DialogResult.None;
        }

        // A column dialog of a CSV file: the roles given to the file's columns in turn (column 0 is the reader's NUM_ID), then OK.
        static void Tag(Form f, params string[] roles)
        {
            var grid = (DataGridView)Get(f, "dataGridView1");
            for (int c = 0; c < roles.Length; c++)
            {
                // grid[column, row]: role c is placed on column c + 1 of the first row, so with
                // ID, X1, Y1 the cells made current are columns 1, 2 and 3.
                grid.CurrentCell = grid[c + 1, 0];
                // Each radio button is clicked while its column's cell is current, so the order of
                // roles is the order of the file's columns.
                Click(f, roles[c]);
            }
            // OK is pressed only after every role has been given.
            Click(f, "btnOK");
        }

        // Main window → File › New › Single Image Project; `drive` runs in the single-image window.
        static void SingleImageProject(Action<frmMain> drive)
        {
            // frmMain reaches Answer like any dialog, so the whole scenario runs inside the click
            // on the main window's menu item below. Exit is clicked after drive so the modal
            // window ends. A throw from drive is caught in Answer and recorded in Seen rather than
            // reaching the test.
            Scripts[typeof(frmMain)] = f => { drive((frmMain)f); Click(f, "exitToolStripMenuItem"); return DialogResult.Cancel; };
            var main = new frmIndexShape(false);
            main.Show();
            Click(main, "singleImageProjectToolStripMenuItem");
            // Reached once frmMain has closed and the click has returned. Each test disposes its
            // main window, so the next one starts on a fresh frmIndexShape.
            main.Dispose();
        }

        // Main window → File › Open › Project `aap`; `drive` runs in the single-image window it opens.
        static void OpenedProject(string aap, Action<frmMain> drive)
        {
            Scripts[typeof(frmMain)] = f => { drive((frmMain)f); Click(f, "exitToolStripMenuItem"); return DialogResult.Cancel; };
            // Enqueued before the click because the open dialog appears inside it.
            Files.Enqueue(aap);
            var main = new frmIndexShape(false);
            main.Show();
            Click(main, "projectToolStripMenuItem1");
            main.Dispose();
        }

        // Project information, the image (file dialog), the check points (CSV); rows: ID, X1, Y1.
        static void NewProject(frmMain m, string image, string csv)
        {
            // Project information is given before the image and the points, and each path is
            // queued just before the click whose dialog takes it.
            Click(m, "addProjectInformationToolStripMenuItem");
            Files.Enqueue(image);
            Click(m, "addImageToolStripMenuItem");
            Files.Enqueue(csv);
            Click(m, "csvFileToolStripMenuItem");
        }

        /// <summary>
        /// DataTable.Copy copies structure and rows, so the snapshot keeps its values after later
        /// clicks change or clear the window's table, or after the window has closed.
        /// </summary>
        static DataTable Points(frmMain m) => ((DataTable)Get(m, "_globalDataTable")).Copy();

        static void Reset()
        {
            // The three collections are static and shared by every test in the class, so they are
            // emptied before each run.
            Files.Clear(); Seen.Clear(); Scripts.Clear();
            Type paths = typeof(frmMain).Assembly.GetType("LorviTec.staticCompleteDataTableWithPaths");   // internal
            // The internal type's SurveyClear and ReviewClear are invoked as public static methods
            // with no arguments, so points left by an earlier test do not carry over.
            paths.GetMethod("SurveyClear").Invoke(null, null);
            paths.GetMethod("ReviewClear").Invoke(null, null);
        }

        [Fact]
        public void MeasuredPointGivesItsOffsetAndComesBackFromTheSavedProject()
        {
            Reset();
            string dir = TestData.NewDir(), aap = Path.Combine(dir, "single.aap");
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000);      // 500000..501000, 4000000..4001000
            // CP1 lies inside the image. CP2's x of 502500 lies beyond the image's 501000 edge.
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600", "CP2,502500,4000600");
            DataTable measured = null, reopened = null;
            double pixel = 0;
            string rmseX = null, observations = null;
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "btnSelectPoint");
                // Clicked 10 m east and 20 m south of CP1 (500400, 4000600), so the expected
                // offsets are deltaX = 10 and deltaY = -20.
                pixel = ClickMap(m, 500410, 4000580);
                measured = Points(m);
                Click(m, "btnCaclRMSE");                                    // statistics of the used, measured points
                rmseX = ((Control)Get(m, "rms_x")).Text;
                observations = ((Control)Get(m, "txtBoxNumObservation")).Text;
                Files.Enqueue(aap);
                Click(m, "saveAsToolStripMenuItem");
            });

            DataRow cp1 = measured.Select("ID = 'CP1'")[0], cp2 = measured.Select("ID = 'CP2'")[0];
            // Both bounds widen by one map pixel to absorb the click's rounding to the nearest
            // screen pixel.
            Assert.InRange((double)cp1["deltaX"], 10 - pixel, 10 + pixel);  // within a screen pixel of the map
            Assert.InRange((double)cp1["deltaY"], -20 - pixel, -20 + pixel);
            // With one used point the X RMSE is sqrt(deltaX² / 1) = |deltaX|, so it equals the
            // offset printed to three decimals.
            Assert.Equal(Math.Abs((double)cp1["deltaX"]).ToString("0.000"), rmseX);
            // Only CP1 counts, because the out-of-bounds CP2 is not used.
            Assert.Equal("1", observations);
            Assert.False((bool)cp2["USE"]);                                   // outside the image: out of bounds
            Assert.Equal("OB", cp2["Reason"]);
            // TYPEID "0" marks a single-image project. A TYPEID 1 project is opened in the main
            // window instead.
            Assert.Equal("0", XDocument.Load(aap).Root.Attribute("TYPEID").Value);

            // File › Open › Project in the main window hands a TYPEID 0 project to frmMain.
            OpenedProject(aap, m => reopened = Points(m));

            // Reopening must raise no format error, and the measured values must survive the round
            // trip through the .aap to six decimals.
            Assert.DoesNotContain(Seen, s => s.Contains("not in correct format"));
            Assert.NotNull(reopened);
            DataRow back = reopened.Select("ID = 'CP1'")[0];
            Assert.Equal((double)cp1["X2"], (double)back["X2"], 6);
            Assert.Equal((double)cp1["deltaY"], (double)back["deltaY"], 6);
            Assert.Equal("OB", reopened.Select("ID = 'CP2'")[0]["Reason"]);
        }

        [Fact]
        public void PlannedAndReviewPointsLandInTheSavedProject()
        {
            Reset();
            string dir = TestData.NewDir(), aap = Path.Combine(dir, "single.aap");
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000);
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600");
            double planPixel = 0, reviewPixel = 0;
            // The planner is modal. Its script selects a point at 500300, 4000300, and the Cancel
            // return ends the window before the project is saved.
            Scripts[typeof(frmSinglePlanSurveyLocations)] = f =>
            {
                Click(f, "btnSelectPoint");
                planPixel = ClickMap(f, 500300, 4000300);
                return DialogResult.Cancel;
            };
            Scripts[typeof(frmSingleReviewer)] = f =>
            {
                Click(f, "btnSelectPoint");
                reviewPixel = ClickMap(f, 500700, 4000700);
                return DialogResult.Cancel;
            };
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "BtnPlanSurveyLocations");
                frmSingleReviewer.blnInitialsAssigned = true;               // the initials are asked in Load: given here
                // These initials are written into the review point's Initials attribute checked
                // below.
                frmReviewer.strAnalystInitials = "AB";
                Click(m, "BtnReviewer");
                Files.Enqueue(aap);
                Click(m, "saveAsToolStripMenuItem");
            });

            XElement root = XDocument.Load(aap).Root;
            // Single fails on zero or several planned points, so exactly one map click must have
            // added exactly one point.
            XElement planned = root.Element("Survey").Element("SurveyGCP").Elements("Point").Single();
            Assert.Equal("PT_1", planned.Attribute("ID").Value);
            Assert.InRange(double.Parse(planned.Attribute("X1").Value), 500300 - planPixel, 500300 + planPixel);
            XElement review = root.Element("Review").Element("ReviewGCP").Elements("Point").Single();
            Assert.InRange(double.Parse(review.Attribute("Y1").Value), 4000700 - reviewPixel, 4000700 + reviewPixel);
            Assert.Equal("kerb corner", review.Attribute("Comment").Value);
            Assert.Equal("AB", review.Attribute("Initials").Value);
        }

        // The points of a written point shapefile: "x y" per shape (read back with ogr2ogr).
        static string[] ShapePoints(string shp)
        {
            string dir = Path.GetDirectoryName(shp), csv = Path.GetFileNameWithoutExtension(shp) + "_xy.csv";
            // ogr2ogr runs in the shapefile's folder, so both names are relative. GEOMETRY=AS_XY
            // writes X and Y as the first two CSV columns.
            TestData.Run("ogr2ogr", "-f CSV -lco GEOMETRY=AS_XY " + csv + " " + Path.GetFileName(shp), dir);
            // The first line holds the column names and is skipped. Each row becomes "x y", for
            // example "500400 4000600".
            return File.ReadAllLines(Path.Combine(dir, csv)).Skip(1).Select(l => string.Join(" ", l.Split(',').Take(2))).ToArray();
        }

        // A measured point, then every export of the Export menu; a modal plot window saves its BMP.
        [Fact]
        public void ExportsWriteTheUsedPointsPlotsWindowAndMap()
        {
            Reset();
            string dir = TestData.NewDir(), aap = Path.Combine(dir, "single.aap");
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000);
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600", "CP2,502500,4000600");
            string F(string name) => Path.Combine(dir, name);
            DataTable measured = null;
            // The plot windows are modal. btnSave opens a file dialog that takes the next path
            // from Files, and Cancel then ends the plot window.
            Func<Form, DialogResult> savePlot = f => { Click(f, "btnSave"); return DialogResult.Cancel; };
            Scripts[typeof(frmVectorOffsetPlot)] = savePlot;
            Scripts[typeof(frmCircularPlot)] = savePlot;
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "btnSelectPoint");
                ClickMap(m, 500410, 4000580);
                Click(m, "btnCaclRMSE");
                measured = Points(m);
                // Files is first-in first-out, so each menu item must open exactly one file
                // dialog, in this order. Saving and then reopening single.aap comes before the
                // circular plot.
                foreach (var export in new[] { ("allUsedPointsToolStripMenuItem", "points.csv"), ("x1Y1ToShapeFileToolStripMenuItem", "x1y1.shp"),
                    ("x2Y2ToShapeFileToolStripMenuItem", "x2y2.shp"), ("vectorOffsetPlotToolStripMenuItem", "vector.bmp"),
                    ("accuracyAnalystWindowToolStripMenuItem", "window.bmp"), ("mapToolStripMenuItem", "map.bmp"), ("saveAsToolStripMenuItem", "single.aap"),
                    ("projectToolStripMenuItem1", "single.aap"), ("circularErrorPlotToolStripMenuItem", "circular.bmp") })   // the circular plot needs an opened project
                {
                    Files.Enqueue(F(export.Item2));
                    Click(m, export.Item1);
                }
            });

            DataRow cp1 = measured.Select("ID = 'CP1'")[0];
            // An empty queue shows every export consumed its path, with no dialog left unopened.
            Assert.Empty(Files);
            string[] lines = File.ReadAllLines(F("points.csv"));
            Assert.Equal(3, lines.Length);                                  // header and the whole grid
            // Fields in order: USE, ID, X1 and Y1 to three decimals, an empty reason, then X2, Y2
            // and deltaX as the DataRow prints them.
            Assert.StartsWith("True,CP1,500400.000,4000600.000,," + cp1["X2"] + "," + cp1["Y2"] + "," + cp1["deltaX"], lines[1]);
            Assert.StartsWith("False,CP2,", lines[2]);
            // Only the used CP1 is written. The unused CP2 is left out of the shapefile.
            Assert.Equal(new[] { "500400 4000600" }, ShapePoints(F("x1y1.shp")));
            string[] xy2 = ShapePoints(F("x2y2.shp"))[0].Split(' ');
            Assert.Equal((double)cp1["X2"], double.Parse(xy2[0]), 6);
            Assert.Equal((double)cp1["Y2"], double.Parse(xy2[1]), 6);
            // Each image must exceed 50 pixels on both sides. The file name is the failure
            // message, so a failing image names itself.
            foreach (string bmp in new[] { "vector.bmp", "circular.bmp", "window.bmp", "map.bmp" })
                using (var b = new System.Drawing.Bitmap(F(bmp))) Assert.True(b.Width > 50 && b.Height > 50, bmp);
        }

        // A saved project whose measured point got a photo, opened again: the photo book shows it, the report lists it.
        [Fact]
        public void PhotoBookAndReportOfTheOpenedProject()
        {
            Reset();
            string dir = TestData.NewDir(), aap = Path.Combine(dir, "single.aap"), pdf = Path.Combine(dir, "report.pdf"), photos = Path.Combine(dir, "photos");
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000);
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600");
            Directory.CreateDirectory(photos);
            // A blank 64×48 JPEG is enough for the photo book to list one image.
            using (var bmp = new System.Drawing.Bitmap(64, 48)) bmp.Save(Path.Combine(photos, "IMG_1.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "btnSelectPoint");
                ClickMap(m, 500410, 4000580);
                Files.Enqueue(aap);
                Click(m, "saveAsToolStripMenuItem");
            });
            XDocument doc = XDocument.Load(aap);
            // The photo is linked by name without extension. Photo_Path points at the folder
            // holding it, and the edited XML is saved back before reopening.
            doc.Root.Element("GCP").Element("Point").SetAttributeValue("PHOTO_0", "IMG_1");
            doc.Root.Descendants("Photo_Path").First().Value = photos;
            doc.Save(aap);

            string book = null, rmse = null;
            Scripts[typeof(frmReportCustomize_SelectStats)] = f => { Click(f, "btnOK"); return DialogResult.OK; };
            // btnSave is pressed a second time only if the form is still visible after the first
            // press.
            Scripts[typeof(frmReportCustomize)] = f => { Click(f, "btnSave"); if (f.Visible) Click(f, "btnSave"); return DialogResult.None; };
            OpenedProject(aap, m =>
            {
                Click(m, "btnPhotoBook");
                var photoBook = Application.OpenForms.OfType<frmPhotoBook>().Single();
                // The label text and the number of listed photos, expected together as "Point CP1
                // 1".
                book = ((Label)Get(photoBook, "pointIDlabel")).Text + " " + ((ListView)Get(photoBook, "ImagesAddListView")).Items.Count;
                Click(photoBook, "button1");
                rmse = ((Control)Get(m, "tbRMSER")).Text;
                Files.Enqueue(pdf);
                Click(m, "reportToolStripMenuItem");
            });
            Assert.Equal("Point CP1 1", book);
            // If the PDF was never written, every dialog text seen is printed, including any
            // exception a script recorded.
            Assert.True(File.Exists(pdf), string.Join(" | ", Seen));
            TestData.Run("pdftotext", "-layout report.pdf report.txt", dir);
            string text = File.ReadAllText(Path.Combine(dir, "report.txt"));
            Assert.Contains("Point CP1", text);
            // double.Parse then ToString drops trailing zeros, so "22.360" becomes "22.36". The
            // dot is escaped so the regex matches it literally.
            Assert.Matches(@"RmseH:\s+" + double.Parse(rmse).ToString().Replace(".", @"\."), text);
        }

        // Options add a reason that the grid offers when a point is unchecked; bulk Select All checks it again; Global ID renames the points;
        // File › Close clears the project.
        [Fact]
        public void OptionsReasonBulkEditAndGlobalId()
        {
            Reset();
            string dir = TestData.NewDir(), image = TestData.GeoTiff(dir, "img", 500000, 4001000);
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600", "CP2,500600,4000400");
            Scripts[typeof(frmOptions)] = o =>
            {
                ((TabControl)Get(o, "tabOptions")).SelectedTab = (TabPage)Get(o, "tabComments");
                // btnAddAAV2 opens frmOptionsConfigurationManualEntry inside this Click's own Do,
                // where its script below adds the reason.
                Click(o, "btnAddAAV2");
                Click(o, "btnSaveDefault");
                return DialogResult.None;
            };
            // The reason "Shadow" with abbreviation "SH" is what the grid's reason menu offers
            // once the options are saved.
            Scripts[typeof(frmOptionsConfigurationManualEntry)] = e =>
            {
                ((TextBox)Get(e, "txtComment")).Text = "Shadow";
                ((TextBox)Get(e, "txtAbbreviation")).Text = "SH";
                Click(e, "btnOK");
                return DialogResult.OK;
            };
            // Prefix "G" gives the IDs G_1 and G_2, numbered in row order.
            Scripts[typeof(frmGlobalID)] = g => { ((TextBox)Get(g, "txtPrefix")).Text = "G"; Click(g, "btnOK"); return DialogResult.OK; };
            string unchecked_ = null, other = null, bulk = null, ids = null, closed = null;
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "optionsToolStripMenuItem");
                var grid = (DataGridView)Get(m, "dataGridView1");
                // The row is made current before its USE cell is unchecked, so the change belongs
                // to the second point.
                grid.CurrentCell = grid[0, 1];
                grid[0, 1].Value = false;                                   // USE unchecked: the reasons menu opens
                var reasons = (ContextMenuStrip)Get(m, "contextMenuOptionDynamic");
                // Picking "Shadow" stores its abbreviation, giving "False SH" for that row.
                Do(() => reasons.Items.Cast<ToolStripItem>().Single(i => i.Text == "Shadow").PerformClick());
                unchecked_ = Points(m).Rows[1]["USE"] + " " + Points(m).Rows[1]["Reason"];
                grid.CurrentCell = grid[0, 0];
                grid[0, 0].Value = false;
                Do(() => reasons.Close(ToolStripDropDownCloseReason.AppClicked));   // closed without a pick: Other
                other = Points(m).Rows[0]["Reason"].ToString();
                // Select All re-checks USE and empties the reason, so the row reads "True " with a
                // trailing space.
                Click(m, "selectAll_BulkEditsContext");
                bulk = Points(m).Rows[1]["USE"] + " " + Points(m).Rows[1]["Reason"];
                Click(m, "createGlobalPointIDToolStripMenuItem");
                ids = string.Join(" ", Points(m).Rows.Cast<DataRow>().Select(r => r["ID"]));
                Click(m, "closeToolStripMenuItem");                         // "save?" answered No: the project is cleared
                // After Close the grid has no rows and the map has no layers, giving "0 0".
                closed = Points(m).Rows.Count + " " + Layers(m).Length;
            });
            Assert.Equal("False SH", unchecked_);
            Assert.Equal("OT", other);
            Assert.Contains("Select All Points: Are you sure you want to select all points in the Datagrid? ", Seen);
            Assert.Equal("True ", bulk);
            Assert.Equal("G_1 G_2", ids);
            Assert.Equal("0 0", closed);
        }

        // A shapefile of one shape, made from its WKT.
        static string Shape(string dir, string name, string wkt)
        {
            // The WKT is quoted because it contains commas. GDAL's CSV reader takes a column named
            // WKT as the geometry.
            TestData.Text(dir, name + ".csv", "WKT,id", "\"" + wkt + "\",1");
            TestData.Run("ogr2ogr", "-f \"ESRI Shapefile\" " + name + ".shp " + name + ".csv", dir);
            return Path.Combine(dir, name + ".shp");
        }

        // The boundary and the three ancillary layers from the menus go on the map over the image, and come off again.
        [Fact]
        public void BoundaryAndAncillaryLayersGoOnTheMap()
        {
            Reset();
            string dir = TestData.NewDir(), image = TestData.GeoTiff(dir, "img", 500000, 4001000);
            string area = Shape(dir, "area", "POLYGON ((500100 4000100,500900 4000100,500900 4000900,500100 4000900,500100 4000100))");
            string line = Shape(dir, "line", "LINESTRING (500000 4000500,501000 4000500)"), point = Shape(dir, "pt", "POINT (500500 4000500)");
            string[] on = null, off = null;
            SingleImageProject(m =>
            {
                Click(m, "addProjectInformationToolStripMenuItem");
                foreach (var open in new[] { ("addImageToolStripMenuItem", image), ("loadBoundaryFileToolStripMenuItem", area),
                    ("openPolygonStripMenuItem", area), ("openPolylineStripMenuItem", line), ("openPointStripMenuItem", point) })
                {
                    Files.Enqueue(open.Item2);
                    Click(m, open.Item1);
                }
                on = Layers(m);
                foreach (string remove in new[] { "removePolygonStripMenuItem", "removePolylineStripMenuItem", "removePointStripMenuItem" }) Click(m, remove);
                off = Layers(m);
            });
            // area.shp appears twice, once as the boundary and once as the ancillary polygon
            // layer, both above the image.
            Assert.Equal(new[] { "image", "area.shp SHP_POLYGON", "area.shp SHP_POLYGON", "line.shp SHP_POLYLINE", "pt.shp SHP_POINT" }, on);
            // Removing the three ancillary layers leaves the boundary in place.
            Assert.Equal(new[] { "image", "area.shp SHP_POLYGON" }, off);
        }

        // The layers of a window's map, bottom up: "image", or a shapefile's name and type.
        static string[] Layers(Form f)
        {
            var map = (AxMapWinGIS.AxMap)Get(f, "axMap1");
            // get_LayerHandle turns a position into a handle, and get_GetObject gives the layer
            // object. Anything that is not a Shapefile is labelled "image".
            return Enumerable.Range(0, map.NumLayers).Select(i => map.get_GetObject(map.get_LayerHandle(i)))
                .Select(l => l is MapWinGIS.Shapefile s ? Path.GetFileName(s.Filename) + " " + s.ShapefileType : "image").ToArray();
        }

        // The planner's own ancillary layers go on its map over the image, and come off again.
        [Fact]
        public void PlannerAncillaryLayersGoOnItsMap()
        {
            Reset();
            string dir = TestData.NewDir();
            string area = Shape(dir, "area", "POLYGON ((500100 4000100,500900 4000100,500900 4000900,500100 4000900,500100 4000100))");
            string line = Shape(dir, "line", "LINESTRING (500000 4000500,501000 4000500)"), point = Shape(dir, "pt", "POINT (500500 4000500)");
            string[] on = null, off = null;
            InSingleWindow<frmSinglePlanSurveyLocations>(dir, "BtnPlanSurveyLocations", p =>
            {
                foreach (var open in new[] { ("openPolygonToolStripMenuItem", area), ("openPolylineToolStripMenuItem", line), ("openPointToolStripMenuItem", point) })
                {
                    Files.Enqueue(open.Item2);
                    Click(p, open.Item1);
                }
                on = Layers(p);
                foreach (string remove in new[] { "removePolygonToolStripMenuItem", "removePolylineToolStripMenuItem", "removePointToolStripMenuItem" }) Click(p, remove);
                off = Layers(p);
            });
            // The planner has no boundary of its own, so removing its three layers leaves only the
            // image.
            Assert.Equal(new[] { "image", "area.shp SHP_POLYGON", "line.shp SHP_POLYLINE", "pt.shp SHP_POINT" }, on);
            Assert.Equal(new[] { "image" }, off);
        }

        // The image loaded in a new single-image project; `window` runs in the planner (reviewer) opened from its button.
        static void InSingleWindow<T>(string dir, string button, Action<T> window) where T : Form
        {
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000), csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600");
            Dialogs closing = null;                                          // answers what the window asks on closing
            // After window runs, a Dialogs made here answers whatever the window asks while it
            // closes. It is disposed only after SingleImageProject returns, and the null check
            // covers a run where the script never ran.
            Scripts[typeof(T)] = f => { window((T)f); closing = new Dialogs(Answer); return DialogResult.Cancel; };
            SingleImageProject(m => { NewProject(m, image, csv); frmSingleReviewer.blnInitialsAssigned = true; Click(m, button); });   // a new project asks the initials again
            closing?.Dispose();
        }

        // Planner: a planned point exported to CSV and point shapefile, and its survey report.
        [Fact]
        public void PlannerExportsAndSurveyReport()
        {
            Reset();
            string dir = TestData.NewDir();
            string F(string name) => Path.Combine(dir, name);
            // Saving the logo selection as it stands lets the survey report carry on.
            Scripts[typeof(frmCustomLogoSelection)] = f => { Click(f, "btnSave"); return DialogResult.OK; };
            DataRow row = null;
            InSingleWindow<frmSinglePlanSurveyLocations>(dir, "BtnPlanSurveyLocations", p =>
            {
                Click(p, "btnSelectPoint");
                ClickMap(p, 500300, 4000300);
                row = ((DataTable)Get(p, "_globalDataTable")).Copy().Rows[0];
                foreach (var export in new[] { ("btnExportCSV", "plan.csv"), ("btnExportPointShapefile", "plan.shp"), ("btnPlanSurveyReport", "survey.pdf") })
                {
                    Files.Enqueue(F(export.Item2));
                    Click(p, export.Item1);
                }
            });
            Assert.StartsWith("PT_1," + row["X1"] + "," + row["Y1"] + ",", File.ReadAllLines(F("plan.csv"))[1]);
            Assert.Equal(new[] { row["X1"] + " " + row["Y1"] }, ShapePoints(F("plan.shp")));
            TestData.Run("pdftotext", "-layout survey.pdf survey.txt", dir);
            Assert.Contains("Point PT_1:", File.ReadAllText(F("survey.txt")));
        }

        // Planner: points from CSV (ID, X1, Y1 and the point type tagged); the fixed planning tool's trail saved and loaded back.
        [Fact]
        public void PlannerCsvPointsAndFixedPlanningTrail()
        {
            Reset();
            string dir = TestData.NewDir(), trail = Path.Combine(dir, "trail.txt");
            // The header row is ignored on load. The fractional coordinates check that decimals
            // come through unchanged.
            string csv = TestData.Text(dir, "plan.csv", "ID,EASTING,NORTHING,TYPE", "CP1,500250.5,4000750,CP", "CP2,500500,4000500.25,CL");
            Scripts[typeof(frmALTSelectionCSV_Planner)] = a =>
            {
                Tag(a, "radioBtnID", "radioBtnX1", "radioBtnY1", "radioBtnPointType");
                return DialogResult.None;
            };
            // Replace makes the loaded trail take the place of the tool's current points, so
            // loaded holds only the saved trail.
            Scripts[typeof(frmFixedScale_AppendOpt)] = f => { Click(f, "btnReplace"); return DialogResult.OK; };
            string[] rows = null, saved = null;
            List<List<double>> loaded = null;
            InSingleWindow<frmSinglePlanSurveyLocations>(dir, "BtnPlanSurveyLocations", p =>
            {
                Files.Enqueue(csv);
                Click(p, "btnLoadCSV");
                rows = ((DataTable)Get(p, "_globalDataTable")).Rows.Cast<DataRow>().Select(r => string.Join(" ", r["ID"], r["X1"], r["Y1"], r["Reason"])).ToArray();
                Click(p, "fixedPlanningToolToolStripMenuItem");
                var tool = Application.OpenForms.OfType<frmFSRSurveyPlannerSingleImage>().Single();
                // Start, one step right, then Stop, which gives the two trail lines checked below.
                foreach (string button in new[] { "btnStart", "btnPanRight", "btnStop" }) Click(tool, button);
                Files.Enqueue(trail);
                Click(tool, "btnReviewFileSave");
                saved = File.ReadAllLines(trail);
                Files.Enqueue(trail);
                Click(tool, "btnReviewFileLoad");
                loaded = tool._listReviewPoints;
                Files.Enqueue(Path.Combine(dir, "menu.txt"));
                Click(p, "savePlanningFileToolStripMenuItem");                  // File › Save Planning File of the planner
            });
            Assert.Equal(new[] { "CP1 500250.5 4000750 CP", "CP2 500500 4000500.25 CL" }, rows);
            Assert.Equal(2, saved.Length);                                   // the start and the step right
            // Fields 1 and 2 of each saved line are compared with the first two values of each
            // loaded point.
            Assert.Equal(saved.Select(l => l.Split(',')[1].Trim() + " " + l.Split(',')[2].Trim()), loaded.Select(l => l[0] + " " + l[1]));
            // The planner's own Save Planning File writes the same lines as the fixed tool's save.
            Assert.Equal(saved, File.ReadAllLines(Path.Combine(dir, "menu.txt")));
        }

        // Reviewer: points from CSV (ID, X1, Y1 and the reason tagged), exported to CSV and point shapefile.
        [Fact]
        public void ReviewerCsvPointsExported()
        {
            Reset();
            string dir = TestData.NewDir();
            string F(string name) => Path.Combine(dir, name);
            string csv = TestData.Text(dir, "rev.csv", "ID,X,Y,WHY", "R1,500300,4000300,SH", "R2,500600,4000650,BL");
            Scripts[typeof(frmALTSelectionCSV)] = a =>
            {
                Tag(a, "radioBtnID", "radioBtnX1", "radioBtnY1", "radioBtnReason");
                return DialogResult.None;
            };
            string[] rows = null;
            InSingleWindow<frmSingleReviewer>(dir, "BtnReviewer", r =>
            {
                foreach (var step in new[] { ("btnLoadCSV", csv), ("btnExportCSV", F("review.csv")), ("btnExportPointShapefile", F("review.shp")) })
                {
                    Files.Enqueue(step.Item2);
                    Click(r, step.Item1);
                    // Captured only after the first step, the CSV load, since rows is no longer
                    // null after that.
                    if (rows == null) rows = ((DataTable)Get(r, "_globalDataTable")).Rows.Cast<DataRow>().Select(d => d["ID"] + "@" + d["X1"] + "," + d["Y1"] + ":" + d["Reason"]).ToArray();
                }
            });
            Assert.Equal(new[] { "R1@500300,4000300:SH", "R2@500600,4000650:BL" }, rows);
            string[] lines = File.ReadAllLines(F("review.csv"));
            // Each exported row starts with USE, the ID, the coordinates to three decimals and the
            // reason abbreviation.
            Assert.StartsWith("True,R1,500300.000,4000300.000,SH,", lines[1]);
            Assert.StartsWith("True,R2,500600.000,4000650.000,BL,", lines[2]);
            Assert.Equal(new[] { "500300 4000300", "500600 4000650" }, ShapePoints(F("review.shp")));
        }

        [Fact]
        public void MultipleImageProjectOpensTheMainWindowAgain()
        {
            Reset();
            bool opened = false;
            // The script sees the main window open from the single-image window's menu and closes
            // it with Cancel.
            Scripts[typeof(frmIndexShape)] = f => { opened = true; return DialogResult.Cancel; };
            SingleImageProject(m => Click(m, "multipleImageProjectToolStripMenuItem"));
            Assert.True(opened);
        }

        // File › Open › Project in the single-image window hands a multiple-image project (TYPEID 1) to the main window.
        [Fact]
        public void MultipleImageProjectOpenedHandsOverToTheMainWindow()
        {
            Reset();
            // MainWindowTests.Project writes a multiple-image project whose points are expected to
            // be P1 and P2.
            string aap = MainWindowTests.Project(out string dir);
            string[] ids = null;
            Dialogs closing = null;                                          // answers the main window's "save?" on closing
            Scripts[typeof(frmIndexShape)] = f =>
            {
                ids = ((DataTable)Get(f, "_globalDataTable")).Rows.Cast<DataRow>().Select(r => (string)r["ID"]).ToArray();
                closing = new Dialogs(Answer);
                return DialogResult.Cancel;
            };
            SingleImageProject(m => { Files.Enqueue(aap); Click(m, "projectToolStripMenuItem1"); });
            closing?.Dispose();
            Assert.Equal(new[] { "P1", "P2" }, ids);
        }

        [Fact]
        public void CorruptImageIsRefusedAndLeavesNothingToReview()
        {
            Reset();
            string dir = TestData.NewDir();
            // A text file with a .tif name, so opening it as an image fails.
            string image = TestData.Text(dir, "broken.tif", "not an image");
            bool loaded = true;
            SingleImageProject(m =>
            {
                Click(m, "addProjectInformationToolStripMenuItem");
                Files.Enqueue(image);
                Click(m, "addImageToolStripMenuItem");
                // The flag stays false after the failed load.
                loaded = (bool)Get(m, "_blnImageLoaded");
                // With no image loaded, the reviewer button gives "Image Error: No Image Loaded"
                // instead of opening the reviewer.
                Click(m, "BtnReviewer");
            });
            Assert.False(loaded);
            Assert.Contains(Seen, s => s.Contains("couldn't be opened") && s.Contains("broken.tif"));
            Assert.Contains("Image Error: No Image Loaded", Seen);
        }
    }
}
