using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorviTec.Forms;
using Xunit;

namespace LorviTec.Tests
{
    // The image reviewer, opened as the main window opens it (Tools > Image ReView)
    // on an index the test makes; its dialogs are answered through Dialogs.
    public class ReviewerTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType) if (t.GetField(name, Any) is FieldInfo f) return f.GetValue(o);
        }
        static readonly Type Shared = typeof(frmIndexShape).Assembly.GetType("LorviTec.staticCompleteDataTableWithPaths");
        static IEnumerable<Control> All(Control c) { foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; } }
        static void Click(Control owner, string field) { object c = Get(owner, field); if (c is Button b) b.PerformClick(); else ((ToolStripItem)c).PerformClick(); }

        // Presses the button with this text (the dialog closes itself).
        static DialogResult Press(Form f, string text)
        {
            All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
            return f.DialogResult == DialogResult.None ? DialogResult.OK : f.DialogResult;
        }

        // The answers every test shares: initials "AB", fail/new point = No/Yes, first reason, no saving on close;
        // a file dialog (under Mono a form that its FileDialog owns) gets `file` typed in and Save/Open clicked once
        // this tick is over (so that its "create?" prompt is answered too; Dialogs' close is held off once).
        static DialogResult Answer(Form f, string initials = "AB", string file = null)
        {
            string text = Dialogs.TextOf(f);
            if (f.GetType().GetField("owner", Any)?.GetValue(f) is FileDialog fd)
            {
                ((ComboBox)Get(fd, "fileNameComboBox")).Text = file;
                FormClosingEventHandler keep = null;
                keep = (s, e) => { e.Cancel = true; f.FormClosing -= keep; };
                f.FormClosing += keep;
                f.BeginInvoke((Action)(() => ((Button)Get(fd, "openSaveButton")).PerformClick()));
                return DialogResult.None;
            }
            if (f.Text == "Enter Initials") { All(f).OfType<TextBox>().First().Text = initials; return Press(f, "OK"); }
            if (f.Text == "Enter ID") return Press(f, "OK");
            if (text.Contains("accept this image")) return DialogResult.No;
            if (text.Contains("Add this as a new point")) return DialogResult.Yes;
            if (f is frmReviewExclusiveReasons) { All(f).OfType<TextBox>().First().Text = "see here"; return Press(f, "OK"); }
            if (f is frmImageExclusiveReasonsPlanner) return Press(f, "OK");
            if (f is frmCustomLogoSelection) { All(f).OfType<CheckBox>().First(c => c.Text == "Include").Checked = false; return Press(f, "Save"); }
            if (text.Contains("save the current ReView") || text.Contains("Save Review Trail") || f.Text == "Save Current Points") return DialogResult.No;
            return f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
        }

        // Main window behind the licence check, index T1..T4 loaded as frmLoadIndexShape hands it over, then
        // Tools > Image ReView; `scenario` runs while the reviewer is open, then the reviewer is closed.
        static frmIndexShape Review(Action<frmReviewer> scenario, Func<Form, DialogResult> answer = null, List<string> seen = null)
        {
            answer = answer ?? (f => Answer(f));
            string dir = TestData.NewDir(), shp = TestData.TileIndex(dir);
            var main = new frmIndexShape(false);
            main.Show();
            foreach (string old in Directory.GetFiles(Directory.CreateDirectory(Path.GetTempPath() + "AA_Workspace").FullName, "tiles_rev.*")) File.Delete(old);
            typeof(frmIndexShape).GetMethod("GetSetShpFileImgFolder", Any).Invoke(main, new object[] { shp, "", new[] { dir }, "location", "tif", null });
            // Dialogs made once the reviewer exists leaves the reviewer alone and answers the rest; the initials
            // box already open in the reviewer's Load at that moment is answered here first.
            Dialogs d = null;
            var wait = new Timer { Interval = 100 };
            wait.Tick += (s, e) =>
            {
                frmReviewer r = Application.OpenForms.OfType<frmReviewer>().FirstOrDefault();
                if (r == null || d != null) return;
                wait.Stop();
                d = new Dialogs(answer);
                r.Shown += (s2, e2) => r.BeginInvoke((Action)(() => { try { scenario(r); } finally { r.Close(); } }));
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != r && f != main && f.Visible).ToArray())
                {
                    if (seen != null) seen.Add(Dialogs.TextOf(f));
                    DialogResult res = answer(f);
                    if (res == DialogResult.None) f.Close(); else f.DialogResult = res;
                }
            };
            wait.Start();
            Click(main, "imageReViewToolStripMenuItem");
            wait.Dispose();
            d.Dispose();
            if (seen != null) seen.AddRange(d.Seen);
            return main;
        }

        // A left click on the reviewer's map at a map position; returns the map position of the clicked pixel.
        static double[] ClickMap(frmReviewer r, double x, double y)
        {
            var map = (AxMapWinGIS.AxMap)Get(r, "axMap1");
            double px = 0, py = 0, mx = 0, my = 0;
            map.ProjToPixel(x, y, ref px, ref py);
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)px, (int)py, 0);
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(map, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(map, new object[] { e });
            map.PixelToProj((int)px, (int)py, ref mx, ref my);
            return new[] { mx, my };
        }

        static string Run(string exe, string args)
        {
            var info = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(info)) { string o = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return o; }
        }

        [Fact] // error path: initials longer than 5 characters are refused and asked again
        public void InitialsLongerThanFiveAreRefused()
        {
            int asked = 0;
            var seen = new List<string>();
            Review(r => { }, f => f.Text == "Enter Initials" ? Answer(f, ++asked == 1 ? "ABCDEF" : "ABCDE") : Answer(f), seen);
            Assert.Equal(2, asked);
            Assert.Contains(seen, s => s.StartsWith("Initials Length: Please enter initials"));
            Assert.Equal("ABCDE", frmReviewer.strAnalystInitials);
        }

        [Fact] // Select Tiles to Pass/Fail, a click on T1 answered No (fail) is stored in <index>_rev.dbf;
                // closing with "save the ReView Shapefile" Yes copies it to the file chosen
        public void TileFailedByClickIsStoredInRevDbfAndSavedOnClose()
        {
            string edited = Path.Combine(TestData.NewDir(), "edited.shp");
            Review(r =>
            {
                Click(r, "selectTilesToPassFailToolStripMenuItem");
                ClickMap(r, 500500, 4001500);
            }, f => Dialogs.TextOf(f).Contains("save the current ReView") ? DialogResult.Yes : Answer(f, file: edited));
            foreach (string dbf in new[] { Path.GetTempPath() + "AA_Workspace/tiles_rev.dbf", Path.ChangeExtension(edited, ".dbf") })
            {
                string t1 = Run("ogrinfo", "-q -al \"" + dbf + "\"").Split(new[] { "OGRFeature" }, StringSplitOptions.None).Single(s => s.Contains("T1.tif"));
                Assert.Contains("AA_STAT (Integer64) = 2", t1);
                Assert.Contains("AA_PASS (String) = FAIL", t1);
            }
        }

        [Fact] // a tile whose image does not fit its footprint is marked corrupt when loaded; Clear All Markups keeps that mark
        public void CorruptTileKeepsItsMarkWhenMarkupsAreCleared()
        {
            Review(r =>
            {
                string dir = ((string[])Get(r, "_strImageFolders"))[0];
                File.Delete(Path.Combine(dir, "T1.tif"));
                TestData.GeoTiff(dir, "T1", 500000, 4002000, 20);
                Click(r, "btnIMode1");
                ClickMap(r, 500500, 4001500);
                Click(r, "clearAllMarkupsToolStripMenuItem");
            });
            string t1 = Run("ogrinfo", "-q -al \"" + Path.GetTempPath() + "AA_Workspace/tiles_rev.dbf\"").Split(new[] { "OGRFeature" }, StringSplitOptions.None).Single(s => s.Contains("T1.tif"));
            Assert.Contains("AA_STAT (Integer64) = 4", t1);
        }

        // Fixed Scale Review > Start (select-point mode), then a click at the map centre adds a callout.
        static double[] Callout(frmReviewer r)
        {
            Click(r, "fixedScaleReviewToolStripMenuItem");
            Click(Application.OpenForms.OfType<frmFixedScaleReview>().Single(), "btnStart");
            var ext = ((AxMapWinGIS.AxMap)Get(r, "axMap1")).Extents;
            return ClickMap(r, (ext.xMin + ext.xMax) / 2, (ext.yMin + ext.yMax) / 2);
        }

        [Fact] // a callout at a pixel gets that pixel's X1/Y1, the reason picked; Export > Callouts > To CSV holds it
        public void CalloutAtPixelIsExportedToCsv()
        {
            string csv = Path.Combine(TestData.NewDir(), "callouts.csv");
            DataRow row = null; double[] at = null;
            var seen = new List<string>();
            Review(r =>
            {
                at = Callout(r);
                row = ((DataTable)Get(r, "_globalDataTable")).Copy().Rows.Cast<DataRow>().Single();
                Click(r, "toCSVToolStripMenuItem");
            }, f => Answer(f, file: csv), seen);
            Assert.Equal(at[0], (double)row["X1"], 6);
            Assert.Equal(at[1], (double)row["Y1"], 6);
            Assert.Equal("see here", row["Comment"]);
            Assert.NotEqual("", row["Reason"]);
            Assert.Single(seen, s => s == "Save Review Points File");
            string text = File.ReadAllText(csv);
            Assert.Contains((string)row["ID"], text);
            Assert.Contains((string)row["ID"] + "," + ((double)row["X1"]).ToString("F3") + "," + ((double)row["Y1"]).ToString("F3"), text);
        }

        [Fact] // each fixed-scale step writes a trail line; Undo drops it; File > Load > Review Trail reads a saved trail back
        public void FixedScaleStepsWriteTrailThatUndoAndLoadReadBack()
        {
            string saved = Path.Combine(TestData.NewDir(), "trail.txt");
            int afterSteps = 0, afterUndo = 0, loaded = 0, afterLoad = 0;
            Review(r =>
            {
                string trail = frmReviewer._strDefaultReviewFilePath;
                if (File.Exists(trail)) File.Delete(trail);
                Click(r, "fixedScaleReviewToolStripMenuItem");
                var fsr = Application.OpenForms.OfType<frmFixedScaleReview>().Single();
                Click(fsr, "btnStart");
                Click(fsr, "btnPanRight");
                afterSteps = File.ReadAllLines(trail).Length;
                Click(r, "saveReviewTrailToolStripMenuItem");
                Click(fsr, "btnUndo");
                afterUndo = File.ReadAllLines(trail).Length;
                Click(fsr, "btnStop");
                Click(r, "reviewTrailToolStripMenuItem1");
                loaded = r._listReviewPoints.Count;
                afterLoad = File.ReadAllLines(trail).Length;
            }, f => Answer(f, file: saved));
            Assert.Equal(2, afterSteps);
            Assert.Equal(1, afterUndo);
            Assert.Equal(2, File.ReadAllLines(saved).Length);
            Assert.Equal(2, loaded);
            Assert.Equal(2, afterLoad);
        }

        [Fact] // the review PDF (through Review Report Customize and its save dialog) lists the callout IDs
        public void ReviewPdfListsCalloutIds()
        {
            string pdf = Path.Combine(TestData.NewDir(), "review.pdf");
            string id = null;
            Review(r =>
            {
                Callout(r);
                id = (string)((DataTable)Get(r, "_globalDataTable")).Rows[0]["ID"];
                Click(r, "btnImageReviewReport");
            }, f => Answer(f, file: pdf));
            Assert.Contains(id, Run("pdftotext", "\"" + pdf + "\" -"));
        }

        [Fact] // closing hands the callouts back; File > Save As in the main window writes them into <Review>
        public void ClosingPutsCalloutsIntoProjectReviewBlock()
        {
            string aap = Path.Combine(TestData.NewDir(), "p.aap");
            string id = null;
            frmIndexShape main = Review(r => { Callout(r); id = (string)((DataTable)Get(r, "_globalDataTable")).Rows[0]["ID"]; });
            using (new Dialogs(f => Answer(f, file: aap)))
                Click(main, "saveAsToolStripMenuItem");
            var review = System.Xml.Linq.XDocument.Load(aap).Root.Element("Review");
            Assert.Equal(id, (string)review.Element("ReviewGCP").Element("Point").Attribute("ID"));
        }

        // The file names of the tile images on the reviewer's map.
        static string[] Images(frmReviewer r)
        {
            var map = (AxMapWinGIS.AxMap)Get(r, "axMap1");
            return Enumerable.Range(0, map.NumLayers).Select(i => map.get_GetObject(map.get_LayerHandle(i))).OfType<MapWinGIS.Image>()
                .Select(i => i.Filename.Split('\\', '/').Last()).Distinct().OrderBy(n => n).ToArray();
        }

        [Fact] // Load CSV through frmALTSelectionCSV (ID, X1, Y1, CALLOUT ABBREVIATION tagged, header row ignored), then
                // Export > Callouts > To Point Shapefile writes those points with their reason
        public void CsvPointsLoadedAndExportedToPointShapefile()
        {
            string dir = TestData.NewDir(), shp = Path.Combine(dir, "pts.shp");
            string csv = TestData.Text(dir, "pts.csv", "ID,X,Y,WHY,KEEP", "P1,500500,4001500,SH,True", "P2,501500,4000500,BL,True", "P3,501600,4000600,OT,False");
            string[] ids = null;
            Review(r =>
            {
                Click(r, "btnLoadCSVFile");
                ids = ((DataTable)Get(r, "_globalDataTable")).Rows.Cast<DataRow>().Select(d => d["ID"] + "@" + d["X1"] + "," + d["Y1"] + ":" + d["Reason"] + ":" + d["USE"]).ToArray();
                Click(r, "toPointShapefileToolStripMenuItem");
            }, f =>
            {
                if (!(f is frmALTSelectionCSV a)) return Answer(f, file: f.Text.Contains("Shapefile") ? shp : csv);
                var grid = (DataGridView)Get(a, "dataGridView1");
                string[] tags = { "radioBtnID", "radioBtnX1", "radioBtnY1", "radioBtnReason", "radioBtnREJECT" };   // column 0 is the reader's NUM_ID
                for (int c = 0; c < tags.Length; c++) { grid.CurrentCell = grid.Rows[0].Cells[c + 1]; ((RadioButton)Get(a, tags[c])).PerformClick(); }
                Click(a, "btnOK");
                return DialogResult.None;
            });
            Assert.Equal(new[] { "P1@500500,4001500:SH:True", "P2@501500,4000500:BL:True", "P3@501600,4000600:OT:False" }, ids);
            string info = Run("ogrinfo", "-q -al \"" + shp + "\"");
            Assert.Contains("POINT (500500 4001500)", info);
            Assert.Contains("POINT (501500 4000500)", info);
            Assert.Contains("CALLOUT (String) = BL", info);
        }

        [Fact] // Image Mode 1 loads the clicked tile, Image Mode 3 its neighbours too; Zoom In halves the view, Full Extent restores it
        public void ImageModesLoadTilesAndZoomToolsMoveTheView()
        {
            string[] one = null, three = null;
            double full = 0, zoomed = 0, back = 0;
            Review(r =>
            {
                var map = (AxMapWinGIS.AxMap)Get(r, "axMap1");
                Click(r, "btnFullExtent");
                full = map.Extents.xMax - map.Extents.xMin;
                Click(r, "btnIMode1");
                ClickMap(r, 500500, 4001500);
                one = Images(r);
                Click(r, "btnIMode3");
                ClickMap(r, 500500, 4001500);
                three = Images(r);
                Click(r, "btnZoomIn");
                ClickMap(r, 501000, 4001000);
                zoomed = map.Extents.xMax - map.Extents.xMin;
                Click(r, "btnFullExtent");
                back = map.Extents.xMax - map.Extents.xMin;
            });
            Assert.Equal(new[] { "T1.tif" }, one);
            Assert.Equal(new[] { "T1.tif", "T2.tif", "T3.tif", "T4.tif" }, three);
            Assert.Equal(full / 2, zoomed, 3);
            Assert.Equal(full, back, 3);
        }

        [Fact] // a review-point reason added in the reviewer's Options is offered for the next callout
        public void ReasonAddedInReviewerOptionsIsOfferedForCallouts()
        {
            DataRow row = null;
            File.Delete(Path.GetTempPath() + "AA_Options/Options.conf"); // the main window starts on the default options
            Review(r => { Click(r, "BtnOptions"); Callout(r); row = ((DataTable)Get(r, "_globalDataTable")).Copy().Rows[0]; }, f =>
            {
                if (f is frmReviewExclusiveReasons) { All(f).OfType<ComboBox>().First().SelectedItem = "Smudge"; return Press(f, "OK"); }
                if (!(f is frmOptions o)) return Answer(f);
                ((TabControl)Get(o, "tabOptions")).SelectedTab = (TabPage)Get(o, "tabComments");
                using (new Dialogs(e => { ((TextBox)Get(e, "txtComment")).Text = "Smudge"; ((TextBox)Get(e, "txtAbbreviation")).Text = "QZ"; Click(e, "btnOK"); return DialogResult.OK; }))
                    Click(o, "btnAddReviewPoint");
                Click(o, "btnSaveDefault");
                return DialogResult.None;
            });
            Assert.Equal("QZ", row["Reason"]);
            Assert.Equal("Smudge", row["FullReason"]);
        }

        [Fact] // Snap Shot > Map and > LorviTec Window write bitmaps of the chosen names; About opens; User Manual says its file is missing
        public void SnapshotsAboutAndManual()
        {
            string dir = TestData.NewDir(), map = Path.Combine(dir, "map.bmp"), win = Path.Combine(dir, "win.bmp");
            var seen = new List<string>();
            Review(r =>
            {
                foreach (string item in new[] { "mapToolStripMenuItem", "accuracyAnalystWindowToolStripMenuItem", "aboutAccuracyAnToolStripMenuItem", "userManualToolStripMenuItem" })
                    Click(r, item);
            }, f => Answer(f, file: f.Text.Contains("Extents") ? map : win), seen);
            foreach (string bmp in new[] { map, win })
                using (var b = new System.Drawing.Bitmap(bmp)) Assert.True(b.Width > 100 && b.Height > 100);
            Assert.Contains(seen, s => s.StartsWith("About "));
            Assert.Contains(seen, s => s.Contains("SIS_AAV3_USER_GUIDE.pdf doesn't exit."));
        }
    }
}
