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
        static readonly Queue<string> Files = new Queue<string>();          // answers of the file dialogs, in turn
        static readonly List<string> Seen = new List<string>();             // title: message of every dialog
        static readonly Dictionary<Type, Func<Form, DialogResult>> Scripts = new Dictionary<Type, Func<Form, DialogResult>>();

        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static void Do(Action a) { using (new Dialogs(Answer)) a(); }

        static void Click(object form, string control)
        {
            object c = Get(form, control);
            Do(() => { if (c is ToolStripItem i) i.PerformClick(); else if (c is RadioButton r) r.PerformClick(); else ((IButtonControl)c).PerformClick(); });
        }

        // A left click on the map at the given projected point; gives the map units per screen pixel.
        static double ClickMap(Form form, double x, double y)
        {
            var map = (AxMapWinGIS.AxMap)Get(form, "axMap1");
            double px = 0, py = 0;
            map.ProjToPixel(x, y, ref px, ref py);
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(px), (int)Math.Round(py), 0);
            Do(() => typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { e }));
            return (map.Extents.xMax - map.Extents.xMin) / map.Width;
        }

        static DialogResult Answer(Form f)
        {
            Seen.Add(Dialogs.TextOf(f));
            if (Scripts.TryGetValue(f.GetType(), out var script)) return script(f);
            if (f.GetType().Name == "DialogForm")                          // Mono's file dialog
            {
                object owner = Get(f, "owner");
                ((ComboBox)Get(owner, "fileNameComboBox")).Text = Files.Dequeue();
                Do(() => ((Button)Get(owner, "openSaveButton")).PerformClick());
                return DialogResult.OK;
            }
            if (f is frmUserInfo)
            {
                foreach (string box in new[] { "txtUserName", "txtCompanyName", "txtVendorName", "txtProjectName", "txtSensorInfo", "txtDataLocation" })
                    ((TextBox)Get(f, box)).Text = "Test";
                ((TextBox)Get(f, "txtGSDresolution")).Text = "10";
                Click(f, "btnOK");
                return DialogResult.OK;
            }
            if (f is frmSelectionCSV)                                       // roles: ID, X1, Y1 on the file's three columns
            {
                var grid = (DataGridView)Get(f, "dataGridView1");
                string[] roles = { "radioBtnID", "radioBtnX1", "radioBtnY1" };
                for (int i = 0; i < 3; i++)
                {
                    grid.CurrentCell = grid[i + 1, 0];
                    Click(f, roles[i]);
                }
                Click(f, "btnOK");
                return DialogResult.OK;
            }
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
            if (f.Text == "Enter ID")                                      // input box
            {
                f.Controls.OfType<TextBox>().First().Text = "PT";
                return DialogResult.OK;
            }
            if (Dialogs.TextOf(f).EndsWith("Do you want to save the current project?")) return DialogResult.No;
            return f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null ? DialogResult.Yes : DialogResult.None;
        }

        // Main window → File › New › Single Image Project; `drive` runs in the single-image window.
        static void SingleImageProject(Action<frmMain> drive)
        {
            Scripts[typeof(frmMain)] = f => { drive((frmMain)f); Click(f, "exitToolStripMenuItem"); return DialogResult.Cancel; };
            var main = new frmIndexShape(false);
            main.Show();
            Click(main, "singleImageProjectToolStripMenuItem");
            main.Dispose();
        }

        // Project information, the image (file dialog), the check points (CSV); rows: ID, X1, Y1.
        static void NewProject(frmMain m, string image, string csv)
        {
            Click(m, "addProjectInformationToolStripMenuItem");
            Files.Enqueue(image);
            Click(m, "addImageToolStripMenuItem");
            Files.Enqueue(csv);
            Click(m, "csvFileToolStripMenuItem");
        }

        static DataTable Points(frmMain m) => ((DataTable)Get(m, "_globalDataTable")).Copy();

        static void Reset()
        {
            Files.Clear(); Seen.Clear(); Scripts.Clear();
            Type paths = typeof(frmMain).Assembly.GetType("LorviTec.staticCompleteDataTableWithPaths");   // internal
            paths.GetMethod("SurveyClear").Invoke(null, null);
            paths.GetMethod("ReviewClear").Invoke(null, null);
        }

        [Fact]
        public void MeasuredPointGivesItsOffsetAndComesBackFromTheSavedProject()
        {
            Reset();
            string dir = TestData.NewDir(), aap = Path.Combine(dir, "single.aap");
            string image = TestData.GeoTiff(dir, "img", 500000, 4001000);      // 500000..501000, 4000000..4001000
            string csv = TestData.Text(dir, "cp.csv", "CP1,500400,4000600", "CP2,502500,4000600");
            DataTable measured = null, reopened = null;
            double pixel = 0;
            string rmseX = null, observations = null;
            SingleImageProject(m =>
            {
                NewProject(m, image, csv);
                Click(m, "btnSelectPoint");
                pixel = ClickMap(m, 500410, 4000580);
                measured = Points(m);
                Click(m, "btnCaclRMSE");                                    // statistics of the used, measured points
                rmseX = ((Control)Get(m, "rms_x")).Text;
                observations = ((Control)Get(m, "txtBoxNumObservation")).Text;
                Files.Enqueue(aap);
                Click(m, "saveAsToolStripMenuItem");
            });

            DataRow cp1 = measured.Select("ID = 'CP1'")[0], cp2 = measured.Select("ID = 'CP2'")[0];
            Assert.InRange((double)cp1["deltaX"], 10 - pixel, 10 + pixel);  // within a screen pixel of the map
            Assert.InRange((double)cp1["deltaY"], -20 - pixel, -20 + pixel);
            Assert.Equal(Math.Abs((double)cp1["deltaX"]).ToString("0.000"), rmseX);
            Assert.Equal("1", observations);
            Assert.False((bool)cp2["USE"]);                                   // outside the image: out of bounds
            Assert.Equal("OB", cp2["Reason"]);
            Assert.Equal("0", XDocument.Load(aap).Root.Attribute("TYPEID").Value);

            // File › Open › Project in the main window hands a TYPEID 0 project to frmMain.
            Scripts[typeof(frmMain)] = f => { reopened = Points((frmMain)f); Click(f, "exitToolStripMenuItem"); return DialogResult.Cancel; };
            Files.Enqueue(aap);
            var main = new frmIndexShape(false);
            main.Show();
            Click(main, "projectToolStripMenuItem1");
            main.Dispose();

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
                frmReviewer.strAnalystInitials = "AB";
                Click(m, "BtnReviewer");
                Files.Enqueue(aap);
                Click(m, "saveAsToolStripMenuItem");
            });

            XElement root = XDocument.Load(aap).Root;
            XElement planned = root.Element("Survey").Element("SurveyGCP").Elements("Point").Single();
            Assert.Equal("PT_1", planned.Attribute("ID").Value);
            Assert.InRange(double.Parse(planned.Attribute("X1").Value), 500300 - planPixel, 500300 + planPixel);
            XElement review = root.Element("Review").Element("ReviewGCP").Elements("Point").Single();
            Assert.InRange(double.Parse(review.Attribute("Y1").Value), 4000700 - reviewPixel, 4000700 + reviewPixel);
            Assert.Equal("kerb corner", review.Attribute("Comment").Value);
            Assert.Equal("AB", review.Attribute("Initials").Value);
        }

        [Fact]
        public void MultipleImageProjectOpensTheMainWindowAgain()
        {
            Reset();
            bool opened = false;
            Scripts[typeof(frmIndexShape)] = f => { opened = true; return DialogResult.Cancel; };
            SingleImageProject(m => Click(m, "multipleImageProjectToolStripMenuItem"));
            Assert.True(opened);
        }

        [Fact]
        public void CorruptImageIsRefusedAndLeavesNothingToReview()
        {
            Reset();
            string dir = TestData.NewDir();
            string image = TestData.Text(dir, "broken.tif", "not an image");
            bool loaded = true;
            SingleImageProject(m =>
            {
                Click(m, "addProjectInformationToolStripMenuItem");
                Files.Enqueue(image);
                Click(m, "addImageToolStripMenuItem");
                loaded = (bool)Get(m, "_blnImageLoaded");
                Click(m, "BtnReviewer");
            });
            Assert.False(loaded);
            Assert.Contains(Seen, s => s.Contains("couldn't be opened") && s.Contains("broken.tif"));
            Assert.Contains("Image Error: No Image Loaded", Seen);
        }
    }
}
