/*
 * Lets the user browse the images of one survey point at a time and choose which image is the
 * report's bottom-left (slot stored in defaultReportPhoto) and bottom-right (slot stored in
 * defaultReportPhoto2) photo. It keeps StaticReportOptions.dtPaths in step with
 * staticCompleteDataTableWithPaths.CompleteDataTable by row index, so row n of one always
 * describes row n of the other. On load it builds or refreshes dtPaths with full file paths and
 * fills in missing defaults, then changeLook rebuilds the thumbnail list for a row. The selection
 * handler drives the preview, label and buttons. The set buttons write the chosen path and slot
 * back, and closing recomputes USED_IMAGE and any empty defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace LorviTec.Forms
{
    public partial class frmPhotoBook : Form
    {
        /// <summary>
        /// Row index into both CompleteDataTable and dtPaths for the point on show; changeLook
        /// overwrites it, so it only takes effect before Load or through a changeLook call.
        /// </summary>
        public int m_rowselected = 0;
        /// <summary>
        /// Count of thumbnails built by the last changeLook; it is also the ImageIndex given to the
        /// next item, keeping item i on thumbnail i.
        /// </summary>
        private int m_imagelistcount = 0;
        /// <summary>
        /// Bound to the list view as LargeImageList once at least one image has been found for the
        /// row.
        /// </summary>
        private ImageList m_imagelist = new ImageList();
        /// <summary>
        /// Extension suffix shared by the path builders: setCurrentPointExtension or
        /// setImageExtension sets it, and the caller appends it when building the next path.
        /// </summary>
        private string m_imagepathextension = "";
        /// <summary>
        /// Per-slot folder arrays, read once when the form is created; slot i of PHOTO_i or
        /// SKETCH_i lives under element i.
        /// </summary>
        private string[] m_photopath = staticCompleteDataTableWithPaths.PhotoPath;
        private string[] m_sketchpath = staticCompleteDataTableWithPaths.SketchPath;
        private string m_sdefaultrowselected = StaticReportOptions.strDefaultRow;
        /// <summary>
        /// Probed in this order, and the first extension whose file exists wins.
        /// </summary>
        private string[] c_sexts = new string[] { ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".png" };
        
        #region // Form Construction
        public frmPhotoBook()
        {
            InitializeComponent();
        }
        #endregion

        #region // Form Events
        /// <summary>
        /// Builds dtPaths if it is absent, then stores the full existing path for every photo and
        /// sketch slot of every row, fills empty defaults and shows the current row.
        /// </summary>
        private void frmPointBook_Load(object sender, EventArgs e)
        {
            txtDefault.Text = pointIDlabel.Text = String.Empty;
            // Keeps the selected thumbnail highlighted after focus moves to a button, so the user
            // can see which image a button will act on.
            ImagesAddListView.HideSelection = false;
            // dtPaths lives in a static class, so it is built only on the first opening; later
            // openings reuse it with the user's earlier choices.
            if (StaticReportOptions.dtPaths == null)
            {
                // create untyped data table
                StaticReportOptions.dtPaths = new DataTable();
                StaticReportOptions.dtPaths.Columns.Add("ID", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("defaultReportPhoto", typeof(Int32));
                StaticReportOptions.dtPaths.Columns.Add("USED_IMAGE", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_0", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_1", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_2", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_3", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_4", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("PHOTO_5", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_0", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_1", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_2", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_3", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_4", typeof(String));
                StaticReportOptions.dtPaths.Columns.Add("SKETCH_5", typeof(String));
                // One row per source row in the same order, because every later lookup uses the
                // same index in both tables.
                for (int irecord = 0; irecord < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; irecord++)
                {
                    DataRow drnew = StaticReportOptions.dtPaths.NewRow();
                    drnew["ID"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord]["ID"];
                    // A missing default becomes 0, the PHOTO_0 slot; the source column must hold
                    // Int32 values, otherwise the cast throws.
                    drnew["defaultReportPhoto"] = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord]["defaultReportPhoto"] == DBNull.Value ? 0 : (Int32)staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord]["defaultReportPhoto"];
                    StaticReportOptions.dtPaths.Rows.Add(drnew);
                }
            }
            // Runs before the PHOTO_/SKETCH_ path columns are filled, because it resolves files
            // straight from the base names in CompleteDataTable.
            setUsedImageColumn();
            // The path columns are filled only when the source table has more than nine columns;
            // otherwise they keep their earlier values.
            if ((staticCompleteDataTableWithPaths.PhotoPath != null) || (staticCompleteDataTableWithPaths.SketchPath != null))
            {
                if (staticCompleteDataTableWithPaths.CompleteDataTable.Columns.Count > 9)
                {
                    String sPath = "";
                    String sColumnName = "";
                    // Slot i is used for both a photo and a sketch column, so each pass fills
                    // PHOTO_i and then SKETCH_i for every row.
                    for (int i = 0; i < 6; ++i)
                    {
                        for (int irecord = 0; irecord < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; irecord++)
                        {
                            sColumnName = $"PHOTO_{i}";
                            // A stored name without an extension, such as IMG_01, is probed
                            // against the extension list; a name with one, such as IMG_01.jpg, is
                            // used as it is with the suffix cleared.
                            if (!Path.HasExtension(Path.Combine(m_photopath[i], staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord][sColumnName].ToString()))) setCurrentPointExtension("PHOTO_", irecord, i);
                            else m_imagepathextension = String.Empty;
                            sPath = Path.Combine(m_photopath[i], $"{staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord][sColumnName]}{m_imagepathextension}");
                            // Only adds the column when dtPaths was built somewhere else without
                            // it; the table built above already has it.
                            if (!StaticReportOptions.dtPaths.Columns.Contains(sColumnName)) StaticReportOptions.dtPaths.Columns.Add(sColumnName, typeof(String));
                            // An empty string marks a slot with no file on disk; changeLook skips
                            // such cells.
                            StaticReportOptions.dtPaths.Rows[irecord][sColumnName] = File.Exists(sPath) ? sPath : string.Empty;
                        }
                        for (int irecord = 0; irecord < staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count; irecord++)
                        {
                            sColumnName = $"SKETCH_{i}";
                            if (!Path.HasExtension(Path.Combine(m_sketchpath[i], staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord][sColumnName].ToString()))) setCurrentPointExtension("SKETCH_", irecord, i);
                            else m_imagepathextension = String.Empty;
                            sPath = Path.Combine(m_sketchpath[i], $"{staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord][sColumnName]}{m_imagepathextension}");
                            if (!StaticReportOptions.dtPaths.Columns.Contains(sColumnName)) StaticReportOptions.dtPaths.Columns.Add(sColumnName, typeof(String));
                            StaticReportOptions.dtPaths.Rows[irecord][sColumnName] = File.Exists(sPath) ? sPath : string.Empty;
                        }
                    }
                    // Runs after the path columns are filled, so that every row has a default slot
                    // before the first display.
                    setDefaultReportColumn();
                }
            }
            // Starts at row 0 unless m_rowselected was set before the form loaded.
            changeLook(m_rowselected);
        }

        /// <summary>
        /// Public entry point for showing row irow: it rebuilds thumbnails from dtPaths, shows the
        /// first image and selects the item whose slot matches the row's bottom-left default.
        /// </summary>
        public void changeLook(int irow)
        {
            SuspendLayout();
            // The list is hidden and layout suspended while items are cleared and rebuilt, then
            // both are restored at the end.
            ImagesAddListView.Visible = false;
            ImagesAddListView.View = View.LargeIcon;
            // Thumbnails are made at 140x120 below, and the image list scales them to this 100x100
            // size.
            m_imagelist.ImageSize = new Size(100, 100);
            m_imagelist.ColorDepth = ColorDepth.Depth16Bit;
            // Twelve entries: six photo slots and six sketch slots at most.
            ListViewItem[] lvlist = new ListViewItem[12];

            // The ID column must hold strings; any other type makes this cast throw.
            String pointNumber = "Point " + (String)staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irow]["ID"];
            m_rowselected = irow;
            pointIDlabel.Text = pointNumber;
            ImagesAddListView.Clear();
            picturePreview.Image = null;
            m_imagelist.Images.Clear();
            m_imagelistcount = 0;
            // columns are already in the right order, photo 0-5, sketch 0-5
            foreach (DataColumn dcn in StaticReportOptions.dtPaths.Columns)
            {
                // Only PHOTO_n and SKETCH_n columns produce items: ID is skipped here, and other
                // columns, such as defaultReportPhoto, USED_IMAGE or the columns added by
                // SetSelectedAsDefaultPhoto, end with index -1 below.
                if (dcn.ColumnName == "ID") continue;
                if ((StaticReportOptions.dtPaths.Rows[irow][dcn] == DBNull.Value) || StaticReportOptions.dtPaths.Rows[irow][dcn].ToString().isempty())
                {
                    continue;
                }
                String imageFullPath = StaticReportOptions.dtPaths.Rows[irow][dcn].ToString();
                int index = -1;
                // For example SKETCH_2 gives 2 + 6 = 8 and PHOTO_2 gives 2, the same slot numbers
                // that defaultReportPhoto holds.
                if (dcn.ColumnName.startslikeoneof("PHOTO_", "SKETCH_"))
                {
                    int i = dcn.ColumnName.toint(-1);
                    if (i.between(0, 5)) index = i + (dcn.ColumnName.startslike("SKETCH_") ? 6 : 0);
                }
                // 0-5 photos, 6-11 sketches => 12 total
                if (File.Exists(imageFullPath) && (index >= 0))
                {
                    String imageFileName = Path.GetFileName(imageFullPath);
                    Image imageObject;
                    using (Image fullImage = Image.FromFile(imageFullPath)) imageObject = fullImage.GetThumbnailImage(140, 120, null, IntPtr.Zero);
                    m_imagelist.Images.Add(imageObject);
                    ListViewItem imageitem = new ListViewItem(imageFileName);
                    // SubItems[1] holds the full path used to load previews and SubItems[2] the
                    // slot number compared with the default columns; other methods read both by
                    // these positions.
                    imageitem.ImageIndex = m_imagelistcount;
                    imageitem.SubItems.Add(imageFullPath);
                    if (index >= 0) imageitem.SubItems.Add(index.ToString());
                    // next index in the list
                    lvlist[m_imagelistcount] = imageitem;
                    m_imagelistcount++;
                }
                index = -1;
            }

            // With no images on disk the list stays empty and the preview stays cleared.
            if (m_imagelist.Images.Count > 0)
            {
                ImagesAddListView.LargeImageList = m_imagelist;
                // Copies just the filled entries, so AddRange receives no empty slots from the
                // twelve-entry buffer.
                ListViewItem[] lv = new ListViewItem[m_imagelistcount];
                for (int ii = 0; ii < m_imagelistcount; ++ii) lv[ii] = lvlist[ii];
                ImagesAddListView.Items.AddRange(lv);
                // set the preview image
                String loadedimagepath = ImagesAddListView.Items[0].SubItems[1].Text;
                Image image = Image.FromFile(loadedimagepath);
                picturePreview.SizeMode = PictureBoxSizeMode.Zoom;
                picturePreview.Image = image;

                
                // For example a defaultReportPhoto of 7 selects the item whose slot text is 7,
                // that is SKETCH_1; if no item matches, nothing is selected and the preview stays
                // on the first image.
                for (int i = 0; i < ImagesAddListView.Items.Count; i++)
                {
                    if (ImagesAddListView.Items[i].SubItems[2].Text == StaticReportOptions.dtPaths.Rows[m_rowselected]["defaultReportPhoto"].ToString())
                    {
                        ImagesAddListView.Items[i].Selected = true;
                        ImagesAddListView.Items[i].Checked = true;
                        ImagesAddListView.Select();
                        ImagesAddListView.Refresh();
                        break;

                    }
                }
                // Called directly so the label and buttons reflect the selection made above; the
                // handler ignores sender and e, so nulls are fine.
                this.ImagesAddListView_ItemSelectionChanged(null, null);
            }
            ImagesAddListView.Visible = true;
            ResumeLayout();
        }

        /// <summary>
        /// Shows the selected image and reports whether it is already the bottom-left or
        /// bottom-right choice; with nothing selected it changes nothing.
        /// </summary>
        private void ImagesAddListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (ImagesAddListView.SelectedItems.Count != 0)
            {
                // get path of the image
                String selectedimagepath = ImagesAddListView.SelectedItems[0].SubItems[1].Text;
                Image image = Image.FromFile(selectedimagepath);
                picturePreview.SizeMode = PictureBoxSizeMode.Zoom;
                Image previousimage = picturePreview.Image;
                picturePreview.Image = image;
                previousimage?.Dispose();
                DataRow dr = StaticReportOptions.dtPaths.Rows[m_rowselected];
                String sindexdefaultphoto = ImagesAddListView.SelectedItems[0].SubItems[2].Text;
                // Bottom-left is tested first, so an item that matches both default columns is
                // labelled bottom-left; a match disables both buttons so a chosen image cannot be
                // assigned again.
                if (StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto") && sindexdefaultphoto.islike(dr["defaultReportPhoto"].ToString()))
                {
                    txtDefault.Text = "Bottom-Left Photo";
                    btnSavePoint.Enabled = false;
                    m_btnSetDefPhoto2.Enabled = false;
                    this.Refresh();
                }
                else if (StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto2") && sindexdefaultphoto.islike(dr["defaultReportPhoto2"].ToString()))
                {
                    // defaultReportPhoto2 exists only after a bottom-right choice has been made,
                    // so the Contains check keeps this lookup from failing before then.
                    txtDefault.Text = "Bottom-Right Photo";
                    btnSavePoint.Enabled = false;
                    m_btnSetDefPhoto2.Enabled = false;
                    this.Refresh();
                }
                else
                {
                    // An image that is neither choice can be set as either one.
                    btnSavePoint.Enabled = true;
                    m_btnSetDefPhoto2.Enabled = true;
                    txtDefault.Text = "";
                }
            }
        }
        

        /// <summary>
        /// Moves the selection one item forward and stays on the last item at the end; it needs at
        /// least two items.
        /// </summary>
        private void btnNextImage_Click(object sender, EventArgs e)
        {

            if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count == 0) return;

            if (staticCompleteDataTableWithPaths.CompleteDataTable == null) return;

            if (ImagesAddListView.Items.Count > 1)
            {
                if (ImagesAddListView.SelectedItems.Count == 1)
                {
                    int currindex = ImagesAddListView.SelectedItems[0].Index;
                    // For example with three items and index 2 selected, nextindex is 3, equal to
                    // the count, so the else branch reselects item 2.
                    int nextindex = currindex + 1;
                    if (nextindex >= 0 && nextindex <= ImagesAddListView.Items.Count)
                    {
                        ImagesAddListView.Items[currindex].Selected = false;
                        if (nextindex < ImagesAddListView.Items.Count)
                        {
                            picturePreview.SizeMode = PictureBoxSizeMode.Zoom;
                            picturePreview.Image = Image.FromFile(ImagesAddListView.Items[nextindex].SubItems[1].Text);
                            ImagesAddListView.Items[nextindex].Selected = true;
                            ImagesAddListView.Items[nextindex].Checked = true;
                            ImagesAddListView.Select();
                            ImagesAddListView.Refresh();
                        }
                        else
                        {
                            ImagesAddListView.Items[currindex].Selected = true;
                            ImagesAddListView.Items[currindex].Checked = true;
                            ImagesAddListView.Select();
                            ImagesAddListView.Refresh();
                        }
                    }
                }
                else if (ImagesAddListView.SelectedItems.Count == 0)
                {
                    // With nothing selected, either arrow selects the first item.
                    ImagesAddListView.Items[0].Selected = true;
                    ImagesAddListView.Items[0].Checked = true;
                    ImagesAddListView.Select();
                    ImagesAddListView.Refresh();

                }
                // Re-runs the handler so the preview, label and buttons follow the new selection.
                ImagesAddListView_ItemSelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Moves the selection one item back; at the first item previndex is -1, the block is
        /// skipped and the selection stays put.
        /// </summary>
        private void btnPreviousImage_Click(object sender, EventArgs e)
        {
            if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count == 0) return;

            if (staticCompleteDataTableWithPaths.CompleteDataTable == null) return;

            if (ImagesAddListView.Items.Count > 1)
            {
                if (ImagesAddListView.SelectedItems.Count == 1)
                {
                    int currindex = ImagesAddListView.SelectedItems[0].Index;
                    int previndex = currindex - 1;
                    if (previndex >= 0 && previndex <= ImagesAddListView.Items.Count)
                    {
                        ImagesAddListView.Items[currindex].Selected = false;
                        if (previndex >= 0)
                        {
                            picturePreview.SizeMode = PictureBoxSizeMode.Zoom;
                            picturePreview.Image = Image.FromFile(ImagesAddListView.Items[currindex].SubItems[1].Text);
                            ImagesAddListView.Items[previndex].Selected = true;
                            ImagesAddListView.Items[previndex].Checked = true;
                            ImagesAddListView.Select();
                            ImagesAddListView.Refresh();
                        }
                        else
                        {
                            ImagesAddListView.Items[currindex].Selected = true;
                            ImagesAddListView.Items[currindex].Checked = true;
                            ImagesAddListView.Select();
                            ImagesAddListView.Refresh();

                        }
                    }
                }
                else if (ImagesAddListView.SelectedItems.Count == 0)
                {
                    ImagesAddListView.Items[0].Selected = true;
                    ImagesAddListView.Items[0].Checked = true;
                    ImagesAddListView.Select();
                    ImagesAddListView.Refresh();
                }
                // The handler reloads the preview from whichever item is now selected, so the
                // preview shown matches the selection.
                ImagesAddListView_ItemSelectionChanged(null, null);
            }
        }

        private void btnSavePoint_Click(object sender, EventArgs e)
        {
            SetSelectedAsDefaultPhoto(1);
        }

        private void m_btnSetDefPhoto2_Click(object sender, EventArgs e)
        {
            SetSelectedAsDefaultPhoto(2);
        }

        /// <summary>
        /// Writes the selected image as report photo iphotoindex of the current row: 1 is
        /// bottom-left, 2 is bottom-right.
        /// </summary>
        private void SetSelectedAsDefaultPhoto(int iphotoindex)
        {
            // Works only on a single selected item, and only for a positive photo number.
            if (ImagesAddListView.SelectedItems.Count != 1) return;
            if (iphotoindex <= 0) return;
            if (staticCompleteDataTableWithPaths.CompleteDataTable == null || staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count == 0) return;
            int index = m_rowselected;
            int currindex = ImagesAddListView.SelectedItems[0].Index;
            String selectedimagepath = ImagesAddListView.SelectedItems[0].SubItems[1].Text;
            // Photo 1 uses the bare names USED_IMAGE and defaultReportPhoto; photo 2 appends 2,
            // giving USED_IMAGE2 and defaultReportPhoto2.
            String scolumnname = $"USED_IMAGE{(iphotoindex > 1 ? iphotoindex.ToString() : "")}";
            // Columns added here start with neither PHOTO_ nor SKETCH_, so changeLook never turns
            // them into thumbnails.
            if (!StaticReportOptions.dtPaths.Columns.Contains(scolumnname)) StaticReportOptions.dtPaths.Columns.Add(scolumnname, typeof(String));
            StaticReportOptions.dtPaths.Rows[index][scolumnname] = selectedimagepath;
            scolumnname = $"defaultReportPhoto{(iphotoindex > 1 ? iphotoindex.ToString() : "")}";
            if (!StaticReportOptions.dtPaths.Columns.Contains(scolumnname)) StaticReportOptions.dtPaths.Columns.Add(scolumnname, typeof(Int32));
            // Stores the slot number 0-11 from SubItems[2], the same scale setUsedImageColumn
            // reads.
            StaticReportOptions.dtPaths.Rows[index][scolumnname] = Convert.ToInt32(ImagesAddListView.SelectedItems[0].SubItems[2].Text);
            // Commits the edit so the table holds no pending row changes.
            StaticReportOptions.dtPaths.AcceptChanges();
            // The selected item now matches a default column, so this disables both buttons and
            // sets the label.
            ImagesAddListView_ItemSelectionChanged(null, null);
        }

        /// <summary>
        /// Whatever way the form closes, USED_IMAGE is recomputed from each row's default slot and
        /// empty defaults are filled before the table is committed.
        /// </summary>
        private void frmPhotoBook_FormClosing(object sender, FormClosingEventArgs e)
        {
            setUsedImageColumn();
            setDefaultReportColumn();
            StaticReportOptions.dtPaths.AcceptChanges();
        }
        #endregion

        #region // Image Paths in Data View
        /// <summary>
        /// Returns the full path of the first existing file found from slot offset upward, trying
        /// each prefix in turn, or an empty string when offset is outside 0-5 or nothing exists.
        /// </summary>
        private string GetDefaultColumnValue(int irow, int offset, params string[] sprefixes)
        {
            if (offset.between(0, 5))
            {
                string sc;
                string sgood;
                object o;
                foreach (String s in sprefixes)
                {
                    // The same starting offset applies to every prefix; for example offset 2 with
                    // PHOTO_ then SKETCH_ checks PHOTO_2 to PHOTO_5, then SKETCH_2 to SKETCH_5.
                    for (int i = offset; i < 6; ++i)
                    {
                        sc = $"{s}{i}";
                        o = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irow][sc];
                        // A DBNull cell gives an empty string from ToString, so database nulls are
                        // skipped along with blanks.
                        if (o != null && o.ToString().isnotempty())
                        {
                            // Sets m_imagepathextension for this exact slot just before the path
                            // below reads it.
                            if (!Path.HasExtension(o.ToString())) setCurrentPointExtension(s, irow, i);
                            else m_imagepathextension = String.Empty;
                            sgood = Path.Combine(s.startslike("PHOTO_") ? m_photopath[i] : m_sketchpath[i], $"{o.ToString()}{m_imagepathextension}");
                            if (File.Exists(sgood)) return sgood;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Fills USED_IMAGE for every row from its default slot, falling forward to the next
        /// existing image of the same kind when that slot's file is missing.
        /// </summary>
        private void setUsedImageColumn()
        {
            for (int irecord = 0; irecord < StaticReportOptions.dtPaths.Rows.Count; irecord++)
            {
                string sgood = string.Empty;

                // With no default, the first existing image is taken, photos before sketches.
                if (StaticReportOptions.dtPaths.Rows[irecord]["defaultReportPhoto"] == DBNull.Value || StaticReportOptions.dtPaths.Rows[irecord]["defaultReportPhoto"] == null)
                {
                    sgood = GetDefaultColumnValue(irecord, 0, "PHOTO_", "SKETCH_");
                }
                else
                {
                    var offset = (Int32)StaticReportOptions.dtPaths.Rows[irecord]["defaultReportPhoto"];
                    // For example a default of 8 searches SKETCH_2 to SKETCH_5, and a value
                    // outside 0-11 leaves USED_IMAGE empty.
                    if (offset.between(0, 5)) sgood = GetDefaultColumnValue(irecord, offset, "PHOTO_");
                    else if (offset.between(6, 11)) sgood = GetDefaultColumnValue(irecord, offset - 6, "SKETCH_");
                }
                StaticReportOptions.dtPaths.Rows[irecord]["USED_IMAGE"] = sgood;
            }
        }

        /// <summary>
        /// Returns the combined slot number (i + iadd) of the first existing file among the six
        /// slots of one prefix, skipping the slot equal to iexclude when iexclude is zero or more,
        /// or -1 when none exists.
        /// </summary>
        private Int32 GetDefaultColumnValueIndex(int irow, int iadd, int iexclude, string sprefix)
        {
            string sc;
            string so;
            object o;
            for (int i = 0; i < 6; ++i)
            {
                if (iexclude >= 0 && iexclude == (i + iadd)) continue;
                sc = $"{sprefix}{i}";
                o = staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irow][sc];
                if (o != null && o.ToString().isnotempty())
                {
                    if (!Path.HasExtension(o.ToString())) setCurrentPointExtension(sprefix, irow, i);
                    else m_imagepathextension = String.Empty;
                    so = Path.Combine(sprefix.startslike("PHOTO_") ? m_photopath[i] : m_sketchpath[i], $"{o.ToString()}{m_imagepathextension}");
                    // For example with iadd 6 and SKETCH_1 the first existing file, the result is
                    // 7.
                    if (File.Exists(so)) return i + iadd;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gives every row with an empty default a slot: the first existing photo, else the first
        /// existing sketch, else 0.
        /// </summary>
        private void setDefaultReportColumn()
        {
            if (StaticReportOptions.dtPaths != null)
            {
                // A column added here has no type argument, so it is created as a string column.
                if (!StaticReportOptions.dtPaths.Columns.Contains("defaultReportPhoto")) StaticReportOptions.dtPaths.Columns.Add("defaultReportPhoto");
                object ostemp;
                int itemp;
                for (int irecord = 0; irecord < StaticReportOptions.dtPaths.Rows.Count; irecord++)
                {
                    int indextodefaultimage = 0;
                    ostemp = StaticReportOptions.dtPaths.Rows[irecord]["defaultReportPhoto"];
                    // Rows that already hold a number are left alone, so the user's earlier
                    // choices survive reopening the form.
                    if (ostemp == DBNull.Value || ostemp == null || ostemp.ToString().isempty())
                    {
                        // The sketch search adds 6, so any hit is 6 or more; for example no photo
                        // files and SKETCH_2 present gives 8.
                        if ((itemp = GetDefaultColumnValueIndex(irecord, 0, -1, "PHOTO_")) >= 0) indextodefaultimage = itemp;
                        else if ((itemp = GetDefaultColumnValueIndex(irecord, 6, -1, "SKETCH_")) >= 6) indextodefaultimage = itemp;
                        StaticReportOptions.dtPaths.Rows[irecord]["defaultReportPhoto"] = indextodefaultimage;
                        // The same value goes to both tables by the shared row index, keeping the
                        // source table's default in step with dtPaths.
                        staticCompleteDataTableWithPaths.CompleteDataTable.Rows[irecord]["defaultReportPhoto"] = indextodefaultimage;
                    }
                }
                StaticReportOptions.dtPaths.AcceptChanges();
            }
        }
        #endregion

        #region // Misc UI
        /// <summary>
        /// Opens the default column dialog modally, but only once the current row has at least one
        /// image.
        /// </summary>
        private void btnDefaultRowSelection_Click(object sender, EventArgs e)
        {
            if (ImagesAddListView.Items.Count == 0) return;

            if (staticCompleteDataTableWithPaths.CompleteDataTable.Rows.Count == 0) return;

            if (staticCompleteDataTableWithPaths.CompleteDataTable == null) return;

            frmDefaultColumnSelection frmdefcol = new frmDefaultColumnSelection();
            
            if (staticCompleteDataTableWithPaths.CompleteDataTable != null)
            {
                // This form is itself TopMost, so the dialog is made TopMost as well to stay in
                // front of it.
                frmdefcol.TopMost = true;
                frmdefcol.ShowDialog();
            }
            
        }

        /// <summary>
        /// Closing runs frmPhotoBook_FormClosing, which finalises the path table.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region // Extensions
        /// <summary>
        /// Probes row 0's slot-0 name, preferring photos when a photo folder array is set, and
        /// stores the first extension whose file exists.
        /// </summary>
        public void setImageExtension()
        {
            string firstfn;
            string sname;
            if (staticCompleteDataTableWithPaths.PhotoPath != null)
            {
                firstfn = m_photopath[0]; sname = "PHOTO_0";
            }
            else if (staticCompleteDataTableWithPaths.SketchPath != null)
            {
                firstfn = m_sketchpath[0]; sname = "SKETCH_0";
            }
            else return;
            // Checks are made in c_sexts order, and the loop stops at the first file found.
            foreach (String sext in c_sexts) if (File.Exists(Path.Combine(firstfn, $"{staticCompleteDataTableWithPaths.CompleteDataTable.Rows[0][sname]}{sext}")))
                {
                    m_imagepathextension = sext;
                    break;
                }
        }

        /// <summary>
        /// Sets m_imagepathextension to the first extension in c_sexts for which the base name in
        /// row intRow, slot i, exists in that slot's folder.
        /// </summary>
        public void setCurrentPointExtension(String strPhotoOrSketch, int intRow, int i)
        {
            // Any prefix other than PHOTO_ or SKETCH_ returns without touching the stored
            // extension.
            String firstfn = strPhotoOrSketch == "PHOTO_" ? m_photopath[i] : strPhotoOrSketch == "SKETCH_" ? m_sketchpath[i] : null;
            if (firstfn == null) return;
            String sname = $"{strPhotoOrSketch}{i}";
            // For example a base name P12 with both P12.jpeg and P12.png present gives .jpeg,
            // because .jpeg comes earlier in the list.
            foreach (String sext in c_sexts) if (File.Exists(Path.Combine(firstfn, $"{staticCompleteDataTableWithPaths.CompleteDataTable.Rows[intRow][sname]}{sext}")))
                {
                    m_imagepathextension = sext;
                    break;
                }
        }
        #endregion

    }
}
