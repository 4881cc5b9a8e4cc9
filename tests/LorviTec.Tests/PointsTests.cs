/*
 * Tests drive the main window through reflection and check what its points table, grid, text
 * boxes, pictures and exported files hold afterwards. F reads private fields and Raise calls
 * protected event raisers. Answer and Roles build the callbacks that fill in and close the modal
 * dialogs a click opens. Each test makes a fresh directory, opens the window with the tile index
 * loaded, imports a CSV with chosen column roles, acts and asserts, and closes the window in
 * finally. The static lists Seen and Answered are shared by all helpers: Click empties Seen before
 * each click, so a test's checks on Seen cover only its latest Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LorviTec.Tests
{
    // Check points in the main window: load them from CSV, measure them,
    // statistics and plots, exclude and bulk-edit, and the exports; on the 2 x 2 tiles of TestData.
    public class PointsTests
    {
        /// <summary>
        /// Static and non-public flags are both included, so F also finds private fields and Raise
        /// also finds protected On* methods.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // Three measured points inside the tiles (offsets (1,2), (-3,1), (2,-2)) and one unmeasured.
        static readonly string[] Measured = { "ID,X1,Y1,X2,Y2", "CP1,500200,4001800,500201,4001802", "CP2,500800,4001200,500797,4001201",
                                              "CP3,501500,4000500,501502,4000498", "CP4,501200,4001700" };

        /// <summary>
        /// GetField with these flags does not return private fields declared on a base class, so
        /// the loop walks from the runtime type up to object and returns the first match cast to T.
        /// If no type in the chain declares the name, it throws MissingFieldException naming the
        /// runtime type.
        /// </summary>
        static T F<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Any) is FieldInfo fi) return (T)fi.GetValue(o);
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invoking Control's protected raiser, such as OnMouseDown or OnKeyDown, runs every
        /// handler subscribed to that event as if the input had really arrived.
        /// </summary>
        static void Raise(Control c, string method, EventArgs e) => typeof(Control).GetMethod(method, Any).Invoke(c, new object[] { e });

        // Answers Mono's file dialog with `path`, every message box with Yes, and hands other forms to `other`.
        // `Seen` keeps the title and message of each, nested ones too.
        static readonly System.Collections.Generic.List<string> Seen = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Every form an Answer callback is handed is kept here so Click can dispose them once the
        /// click returns.
        /// </summary>
        static readonly System.Collections.Generic.List<Form> Answered = new System.Collections.Generic.List<Form>();
        static Dialogs Answer(string path, Func<Form, DialogResult> other = null) => new Dialogs(f =>
        {
            Seen.Add(Dialogs.TextOf(f));
            Answered.Add(f);
            // Message boxes are recognised by their runtime type name, so every confirmation or
            // warning shown in the scope is accepted with Yes.
            if (f.GetType().Name == "MessageBoxForm") return DialogResult.Yes;
            // The pattern both checks that the form's owner field holds a FileDialog and binds it.
            // Forms without one go to other, and they get None when other is null.
            if (!(f.GetType().GetField("owner", Any)?.GetValue(f) is FileDialog owner)) return other?.Invoke(f) ?? DialogResult.None;
            F<ComboBox>(owner, "fileNameComboBox").Text = path;
            // Pressing the open/save button may ask a further question, so a nested scope answers
            // that with Yes before control returns here.
            using (new Dialogs(m => DialogResult.Yes)) F<Button>(owner, "openSaveButton").PerformClick();   // "create it?"
            // OK is returned only when the press accepted the path and set the form's result to
            // OK. Any other outcome gives None.
            return f.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.None;
        });

        // Answers frmSelectionCSV: roles[i] is the role of file column i (null: none); then OK.
        static Func<Form, DialogResult> Roles(bool ignoreFirstRow, params string[] roles) => f =>
        {
            // Any other form gets None, so callers can combine Roles with another answer, as the
            // retry and global-ID tests do.
            if (!(f is Forms.frmSelectionCSV)) return DialogResult.None;
            var grid = F<DataGridView>(f, "dataGridView1");
            F<CheckBox>(f, "cbIgnoreFirstRow").Checked = ignoreFirstRow;
            for (int i = 0; i < roles.Length; i++)
            {
                if (roles[i] == null) continue;
                // The role buttons apply to the current cell's column, so a cell of that column is
                // made current first. Row 0 is enough to pick the column.
                grid.CurrentCell = grid.Rows[0].Cells[i + 1];   // column 0 is NUM_ID
                // X2, Y2, Z1 and DESC have buttons prefixed m_rad and the other roles radioBtn.
                // For example "ID" clicks radioBtnID and "Z1" clicks m_radZ1.
                F<RadioButton>(f, new[] { "X2", "Y2", "Z1", "DESC" }.Contains(roles[i]) ? "m_rad" + roles[i] : "radioBtn" + roles[i]).PerformClick();
            }
            // The nested Answer gives Yes to any validation message box raised by OK and records
            // its text in Seen.
            using (Answer(null))   // Mono's timer does not tick inside its own tick
                try { F<Button>(f, "btnOK").PerformClick(); } catch (Exception e) { Seen.Add(e.Message); }   // thrown inside an answer, it would hang the run
            // A form still visible after OK means the import was refused, so Cancel is returned.
            // The retry test uses this to try other columns on the same form.
            return f.Visible ? DialogResult.Cancel : DialogResult.OK;
        };

        // The main window made behind the licence check, with the tile index loaded through Tools > Add Shape
        // (its handler: the item is enabled by Add Project Information).
        static frmIndexShape OpenMain(string dir)
        {
            // The tile shapefile is written into dir, and its returned path is typed into the load
            // form below.
            string shp = TestData.TileIndex(dir);
            var main = new frmIndexShape(false);
            main.Show();
            // The load form is filled by hand with the shapefile path, the field name "location"
            // (added to the combo, then selected), the image folder dir with type TIF, and then
            // button1 is pressed.
            using (new Dialogs(f =>
            {
                if (!(f is Forms.frmLoadIndexShape)) return DialogResult.None;
                Answered.Add(f);
                F<TextBox>(f, "txtBoxStrIndexShape").Text = shp;
                F<ComboBox>(f, "m_cmbFields").Items.Add("location");
                F<ComboBox>(f, "m_cmbFields").SelectedIndex = 0;
                F<TextBox>(f, "txtBoxImageFolder0").Text = dir;
                F<ComboBox>(f, "comboBox2").SelectedItem = "TIF";
                F<Button>(f, "button1").PerformClick();
                return DialogResult.OK;
            }))
                main.GetType().GetMethod("addShapeToolStripMenuItem_Click", Any).Invoke(main, new object[] { null, EventArgs.Empty });
            return main;
        }

        static void Close(frmIndexShape main)
        {
            // Every dialog shown while closing is answered No.
            using (new Dialogs(f => DialogResult.No)) main.Close();
        }

        // Clicks a menu item (or button) of the main window with the dialogs answered.
        static void Click(frmIndexShape main, string item, string path = null, Func<Form, DialogResult> other = null)
        {
            // Emptying Seen here means assertions after a Click see only the messages of that
            // click.
            Seen.Clear();
            // Reading the field as object lets it be either a menu item or a button. A field that
            // is neither ends in F's InvalidCastException.
            using (Answer(path, other)) { if (F<object>(main, item) is ToolStripItem t) t.PerformClick(); else F<Button>(main, item).PerformClick(); }
            Answered.ForEach(f => f.Dispose());   // the code leaves its dialogs undisposed; their finalizers hang Mono's domain unload
            Answered.Clear();
        }

        static frmIndexShape MeasuredMain(string dir)
        {
            var main = OpenMain(dir);
            // Measured has a header row, so the first row is ignored, and its five columns get the
            // roles ID, X1, Y1, X2 and Y2 in file order.
            Click(main, "loadX1Y1X2Y2DataFileToolStripMenuItem", TestData.Text(dir, "measured.csv", Measured), Roles(true, "ID", "X1", "Y1", "X2", "Y2"));
            return main;
        }

        /// <summary>
        /// The window's points table is read from its private field.
        /// </summary>
        static DataTable Table(frmIndexShape main) => F<DataTable>(main, "_globalDataTable");
        /// <summary>
        /// A text box's content is parsed as a double in the current culture.
        /// </summary>
        static double Box(frmIndexShape main, string name) => double.Parse(F<TextBox>(main, name).Text);

        [Fact]
        public void CsvWithHeaderGivesRowsAndFlagsPointsOutsideEveryTileOB()
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                // CP2 at 509000 lies outside the tiles. The assertions expect it to end up last,
                // with USE false and Reason "OB", while CP1 and CP3 stay in use.
                string csv = TestData.Text(dir, "points.csv", "ID,EASTING,NORTHING,ELEV,DESC", "CP1,500500,4001500,10.5,road", "CP2,509000,4001500,11,far", "CP3,501500,4000500,12,manhole");
                Click(main, "csvFileToolStripMenuItem", csv, Roles(true, "ID", "X1", "Y1", "Z1", "DESC"));
                DataTable t = Table(main);
                Assert.Equal(new[] { "CP1", "CP3", "CP2" }, t.Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
                Assert.Equal(new object[] { true, true, false }, t.Rows.Cast<DataRow>().Select(r => r["USE"]));
                Assert.Equal("OB", t.Rows[2]["Reason"]);
                // Coordinates and elevation are stored as doubles, so "12" from the file compares
                // equal to 12.0.
                Assert.Equal(4000500.0, t.Rows[1]["Y1"]);
                Assert.Equal(12.0, t.Rows[1]["Z1"]);
                Assert.Equal("manhole", t.Rows[1]["DESC"]);
                // The grid shows all three rows, the excluded point included.
                Assert.Equal(3, F<DataGridView>(main, "dataGridView1").Rows.Count);
            }
            finally { Close(main); }
        }

        [Fact]
        public void CsvUseColumnGivesEachPointItsUse()
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                string csv = TestData.Text(dir, "points.csv", "ID,EASTING,NORTHING,USE", "CP1,500500,4001500,True", "CP3,501500,4000500,False");
                Click(main, "csvFileToolStripMenuItem", csv, Roles(true, "ID", "X1", "Y1", "USE"));
                // The strings "True" and "False" from the file become boolean USE values.
                Assert.Equal(new object[] { "CP1", true, "CP3", false }, Table(main).Rows.Cast<DataRow>().SelectMany(r => new[] { r["ID"], r["USE"] }));
            }
            finally { Close(main); }
        }

        [Theory]
        [InlineData(false, "ID,X1,Y1", "You must enter valid data")]                        // header row, box unticked
        [InlineData(true, "ID,X1,", "The columns ID, X1, Y1 are not selected")]              // Y1 not assigned
        public void CsvImportIsRefusedWithItsMessage(bool ignoreFirstRow, string roles, string message)
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                string csv = TestData.Text(dir, "points.csv", "ID,EASTING,NORTHING", "CP1,500500,4001500", "CP2,501500,4000500");
                // The roles "ID,X1," split into ID, X1 and an empty last entry, which becomes
                // null, so the third column gets no role. In the first case the unticked box makes
                // the header row count as data, and "EASTING" is not a valid number.
                Click(main, "csvFileToolStripMenuItem", csv, Roles(ignoreFirstRow, roles.Split(',').Select(r => r == "" ? null : r).ToArray()));
                Assert.Contains(Seen, s => s.Contains(message));
                Assert.Equal(0, Table(main).Rows.Count);
            }
            finally { Close(main); }
        }

        [Fact] // a row that fails validation takes out the rows read before it, so OK again with other columns adds each point once
        public void CsvRetriedWithOtherColumnsAfterABadRowAddsEachPointOnce()
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                string csv = TestData.Text(dir, "points.csv", "CP1,1,2,500500,4001500", "CP2,3,4,501500,4000500", "CP3,x,y,500600,4001600");
                // The first pass maps columns 1 and 2 to X1 and Y1, and CP3's "x" and "y" make OK
                // fail. Roles then returns Cancel, so the same form is given columns 3 and 4
                // instead. The expected single copy of each ID rests on the failed pass having
                // removed CP1 and CP2.
                Click(main, "csvFileToolStripMenuItem", csv, f => Roles(false, "ID", "X1", "Y1")(f) == DialogResult.Cancel ? Roles(false, "ID", null, null, "X1", "Y1")(f) : DialogResult.OK);
                Assert.Contains(Seen, s => s.Contains("You must enter valid data"));
                Assert.Equal(new[] { "CP1", "CP2", "CP3" }, Table(main).Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
            }
            finally { Close(main); }
        }

        [Fact]
        public void RepeatedIdsAreReplacedByGlobalIdsAndToolsMenuRenumbers()
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                // The frmGlobalID form gets prefix p and OK, and every other form is answered by
                // Roles with ID, X1 and Y1.
                Func<string, Func<Form, DialogResult>> prefix = p => f =>
                {
                    if (!(f is Forms.frmGlobalID)) return Roles(false, "ID", "X1", "Y1")(f);
                    F<TextBox>(f, "txtPrefix").Text = p;
                    F<Button>(f, "btnOK").PerformClick();
                    return DialogResult.OK;
                };
                string csv = TestData.Text(dir, "points.csv", "P,500500,4001500", "P,501500,4000500", "Q,500600,4001600");
                Click(main, "csvFileToolStripMenuItem", csv, prefix("GP"));
                Assert.Contains(Seen, s => s.Contains("Because of repetition of IDS a Global ID must be created."));
                // The repeated "P" makes every row get a global ID, numbered from 1 in row order
                // as prefix_n, so GP_1 to GP_3.
                Assert.Equal(new[] { "GP_1", "GP_2", "GP_3" }, Table(main).Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
                // The tools menu renumbers every row with the new prefix.
                Click(main, "createGlobalPointIDToolStripMenuItem", null, prefix("NEW"));
                Assert.Equal(new[] { "NEW_1", "NEW_2", "NEW_3" }, Table(main).Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
                Assert.Contains("Please complete the checked Grid Data.", Seen.Last());     // calculateTable: nothing measured yet
            }
            finally { Close(main); }
        }

        [Fact]
        public void MeasuredCsvGivesOffsetsAndTheStatisticsComputedByHand()
        {
            var main = MeasuredMain(TestData.NewDir());
            try
            {
                DataTable t = Table(main);
                Assert.Equal(-3.0, (double)t.Rows[1]["deltaX"], 6);
                Assert.Equal(1.0, (double)t.Rows[1]["deltaY"], 6);
                Assert.False((bool)t.Rows[3]["USE"]);                                   // CP4 has no X2/Y2
                // The deltas are X 1, -3, 2 and Y 2, 1, -2. Mean squares are 14/3 and 3, so rx ≈
                // 2.160, ry ≈ 1.732, rr = √(23/3) ≈ 2.769, and NSSDA95 ≈ 4.792.
                double rx = Math.Sqrt((1 + 9 + 4) / 3.0), ry = Math.Sqrt((4 + 1 + 4) / 3.0), rr = Math.Sqrt(rx * rx + ry * ry);
                Assert.Equal(rx, Box(main, "rms_x"), 3);
                Assert.Equal(ry, Box(main, "rms_y"), 3);
                Assert.Equal(rr, Box(main, "tbRMSER"), 3);
                Assert.Equal(1.7308 * rr, Box(main, "tbNSSDA95"), 3);
                Assert.Equal(-3.0, Box(main, "txtBoxMinDeltaX"), 3);
                Assert.Equal(2.0, Box(main, "txtBoxMaxDeltaX"), 3);
                // Only the three measured points count, because CP4 is out of use.
                Assert.Equal("3", F<TextBox>(main, "txtBoxNumObservation").Text);
                foreach (string plot in new[] { "picturebox_circularPlot", "pictureBox_vectorPlot" })
                {
                    var bmp = (Bitmap)F<PictureBox>(main, plot).Image;
                    // A single pixel with non-zero alpha is enough to show that something was
                    // drawn on the plot.
                    Assert.Contains(Enumerable.Range(0, bmp.Width * bmp.Height), i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).A != 0);
                }
            }
            finally { Close(main); }
        }

        [Fact]
        public void SelectPointAndAClickOnTheTileMeasuresTheCurrentPoint()
        {
            string dir = TestData.NewDir();
            var main = OpenMain(dir);
            try
            {
                Click(main, "csvFileToolStripMenuItem", TestData.Text(dir, "points.csv", "CP1,500500,4001500", "CP2,501500,4000500"), Roles(false, "ID", "X1", "Y1"));
                var grid = F<DataGridView>(main, "dataGridView1");
                // Changing the current row may raise dialogs, so they are answered while it
                // happens.
                using (Answer(null)) grid.CurrentCell = grid.Rows[1].Cells[1];
                Click(main, "btnSelectPoint");
                var map = F<AxMapWinGIS.AxMap>(main, "m_axmap");
                MapWinGIS.Extents view = map.Extents;
                // The click lands 7 px right of and 5 px above the map's centre.
                int px = map.Width / 2 + 7, py = map.Height / 2 - 5;
                // Expected map coordinates are a linear map from pixels to the current extents. Y
                // is counted down from yMax because pixel rows grow downward.
                double x2 = view.xMin + px * (view.xMax - view.xMin) / map.Width, y2 = view.yMax - py * (view.yMax - view.yMin) / map.Height;
                using (Answer(null))
                {
                    Raise(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, px, py, 0));
                    Raise(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, px, py, 0));
                }
                DataRow r = Table(main).Rows[1];
                Assert.Equal(x2, (double)r["X2"], 6);
                Assert.Equal(y2, (double)r["Y2"], 6);
                // The deltas are the clicked position minus CP2's CSV position (501500, 4000500).
                Assert.Equal(x2 - 501500, (double)r["deltaX"], 6);
                Assert.Equal(y2 - 4000500, (double)r["deltaY"], 6);
                // Only the current row is measured, so CP1 keeps a null X2.
                Assert.Equal(DBNull.Value, Table(main).Rows[0]["X2"]);
            }
            finally { Close(main); }
        }

        [Fact]
        public void AnUntickedPointGetsItsReasonAndLeavesTheStatistics()
        {
            var main = MeasuredMain(TestData.NewDir());
            try
            {
                var grid = F<DataGridView>(main, "dataGridView1");
                var menu = F<ContextMenuStrip>(main, "contextMenuOptionDynamic");     // the options' reason list
                // The reasons table is read by type and property name through reflection, so the
                // expected abbreviation matches whatever the table holds.
                var reasons = (DataTable)typeof(frmIndexShape).Assembly.GetType("LorviTec.staticOptionsForComments").GetProperty("DataTableAAV2").GetValue(null);
                using (Answer(null))
                {
                    grid.CurrentCell = grid[0, 1];                                  // the box clicked
                    // Unticking CP2's USE cell, with that box current, opens the reason menu, and
                    // picking item 1 stores that row's abbreviation.
                    grid.Rows[1].Cells[0].Value = false;
                    Assert.True(menu.Visible);
                    menu.Items[1].PerformClick();
                }
                Assert.Equal(reasons.Rows[1]["Abbreviation"], Table(main).Rows[1]["Reason"]);
                // Without CP2 the X deltas are 1 and 2, so √(5/2) ≈ 1.581. The Y deltas are 2 and
                // -2, so √(8/2) = 2.
                Assert.Equal(Math.Sqrt((1 + 4) / 2.0), Box(main, "rms_x"), 3);
                Assert.Equal(Math.Sqrt((4 + 4) / 2.0), Box(main, "rms_y"), 3);
                Assert.Equal("2", F<TextBox>(main, "txtBoxNumObservation").Text);
                using (Answer(null))
                {
                    grid.CurrentCell = grid[0, 2];
                    grid.Rows[2].Cells[0].Value = false;
                    Assert.True(menu.Visible);
                    menu.Close(ToolStripDropDownCloseReason.AppClicked);            // closed without a pick: Other
                }
                Assert.Equal("OT", Table(main).Rows[2]["Reason"]);
            }
            finally { Close(main); }
        }

        [Fact]
        public void BulkEditsRemoveTheUnmeasuredAndUnselectAll()
        {
            var main = MeasuredMain(TestData.NewDir());
            try
            {
                // The button opens the bulk-edit menu, and its items are clicked afterwards as
                // separate Clicks.
                Click(main, "btnBulkEdits");
                Assert.True(F<ContextMenuStrip>(main, "contextMenuBulkEdits").Visible);
                Click(main, "removeUnmeasured_BulkEditsContext");
                Assert.Contains(Seen, s => s.Contains("remove all unmeasured points"));
                // Only CP4 lacks X2/Y2, so removing the unmeasured leaves CP1 to CP3 in the table
                // and in the grid.
                Assert.Equal(new[] { "CP1", "CP2", "CP3" }, Table(main).Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
                Assert.Equal(3, F<DataGridView>(main, "dataGridView1").Rows.Count);
                Click(main, "unselectAll_BulkEditsContext");
                Assert.All(Table(main).Rows.Cast<DataRow>(), r => Assert.False((bool)r["USE"]));
                // Every remaining row is measured, so selecting the measured ones ticks all of
                // them again.
                Click(main, "selectMeasured_BulkEditsContext");
                Assert.All(Table(main).Rows.Cast<DataRow>(), r => Assert.True((bool)r["USE"]));
            }
            finally { Close(main); }
        }

        [Fact]
        public void RowsOverAnOtherThresholdAreRed()
        {
            var main = MeasuredMain(TestData.NewDir());
            try
            {
                F<ComboBox>(main, "CBThreshold").SelectedItem = "Other";
                var box = F<TextBox>(main, "txtBoxThreshold");
                box.Text = "2.5";                                           // radial offsets: 2.236, 3.162, 2.828
                // Enter applies the typed threshold. CP1's 2.236 stays black, while CP2 and CP3
                // exceed 2.5 and turn red.
                Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                var grid = F<DataGridView>(main, "dataGridView1");
                Assert.Equal(new[] { Color.Black, Color.Red, Color.Red }, Enumerable.Range(0, 3).Select(i => grid.Rows[i].DefaultCellStyle.ForeColor));
            }
            finally { Close(main); }
        }

        [Fact]
        public void PointsExportToCsvAndToPointShapefiles()
        {
            string dir = TestData.NewDir();
            var main = MeasuredMain(dir);
            try
            {
                string csv = Path.Combine(dir, "out.csv"), shp = Path.Combine(dir, "x2y2.shp");
                Click(main, "allUsedPointsToolStripMenuItem", csv);
                string[] lines = File.ReadAllLines(csv);
                // The file holds a header plus one line for each of the four table rows.
                Assert.Equal(5, lines.Length);
                Assert.StartsWith("USE,ID,X1,Y1,Z1,X2,Y2,Delta X,Delta Y,DESC", lines[0]);
                // X1 and Y1 are written with three decimals, X2, Y2 and the deltas without them,
                // and the empty Z1 and DESC give empty fields.
                Assert.StartsWith("True,CP2,500800.000,4001200.000,,500797,4001201,-3,1,", lines[2]);
                Click(main, "x2Y2ToShapeFileToolStripMenuItem", shp);
                Assert.Contains(Seen, s => s.Contains("The file has been converted."));
                // Each record is an 8-byte record header, a 4-byte shape type and two doubles, so
                // the second record's X is at 100 + 28 + 12 and its Y at +20. That record is CP2,
                // at 500797, 4001201.
                byte[] b = File.ReadAllBytes(shp);                           // point records of 28 bytes after the 100-byte header
                // Three records means CP4, which has no X2/Y2, gets no point.
                Assert.Equal(3, (b.Length - 100) / 28);
                Assert.Equal(500797.0, BitConverter.ToDouble(b, 100 + 28 + 12));
                Assert.Equal(4001201.0, BitConverter.ToDouble(b, 100 + 28 + 20));
                Assert.True(File.Exists(Path.ChangeExtension(shp, ".dbf")));
            }
            finally { Close(main); }
        }

        [Fact]
        public void PlotsWindowAndMapExportToImages()
        {
            string dir = TestData.NewDir();
            var main = MeasuredMain(dir);
            try
            {
                // For each plot window, Save is pressed with the file dialog answered with that
                // file name, and Cancel is then returned for the window itself.
                Func<string, Func<Form, DialogResult>> save = file => f =>
                {
                    using (Answer(Path.Combine(dir, file))) F<Button>(f, "btnSave").PerformClick();
                    return DialogResult.Cancel;
                };
                Click(main, "circularErrorPlotToolStripMenuItem", null, save("cep.bmp"));
                Click(main, "vectorOffsetPlotToolStripMenuItem", null, save("vop.bmp"));
                // The window and map exports open the file dialog directly, so the path is passed
                // straight to Answer.
                Click(main, "accuracyAnalystWindowToolStripMenuItem", Path.Combine(dir, "window.bmp"));
                Click(main, "mapToolStripMenuItem", Path.Combine(dir, "map.bmp"));
                foreach (string file in new[] { "cep.bmp", "vop.bmp", "window.bmp", "map.bmp" })
                    using (var img = new Bitmap(Path.Combine(dir, file)))
                        Assert.True(img.Width > 100 && img.Height > 100, file);
                // The window image has the size of the main window's client area.
                using (var img = new Bitmap(Path.Combine(dir, "window.bmp")))
                    Assert.Equal(new Size(main.ClientSize.Width, main.ClientSize.Height), img.Size);
            }
            finally { Close(main); }
        }
    }
}
