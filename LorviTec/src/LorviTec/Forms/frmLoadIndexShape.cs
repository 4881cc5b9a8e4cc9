/*
 * Collects a tile index shapefile, an optional boundary shapefile, the naming field, up to ten
 * image folders and an image type, and on OK runs a consistency check of the index against the
 * image files before handing the result back. The route back is picked by _intParent: 1 uses
 * AddItemCallback, or, when the parent already holds an index, writes into the frmIndexShape
 * fields and calls reloadShapeFile; 2 uses AddItemCallBack2. The Load handler pulls the values the
 * parent already holds, and any of them marks the dialog as already loaded, which locks the index
 * path. The field list is filled by getAttributeFieldNames both after browsing and on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorviTec;
using MapWinGIS;
using System.IO;



namespace LorviTec.Forms
{
    public partial class frmLoadIndexShape : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance and each constructor overwrites it. On OK, 1
        /// or 2 picks the callback route; any other value still closes the dialog after a passed
        /// check, but returns nothing.
        /// </summary>
        private static int _intParent = -1;
        /// <summary>
        /// Called with no null check when _intParent is 1 on a fresh load, so the caller must
        /// assign it before the user presses OK.
        /// </summary>
        public frmIndexShape.getIndexShape_ImgFolder AddItemCallback;
        /// <summary>
        /// Used when _intParent is 2; it gets only the first image folder and no boundary file.
        /// </summary>
        public frmI2IMode.getIndexShape_ImgFolder AddItemCallBack2;
        /// <summary>
        /// Set only by the first constructor; with the second one it stays null, so every ?. test
        /// in Load yields null and the dialog is never locked.
        /// </summary>
        private frmIndexShape _frmParent;

        /// <summary>
        /// Only stores the parent; its saved values are read later, in the Load handler.
        /// </summary>
        public frmLoadIndexShape(int Parent, frmIndexShape parentForm)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            _intParent = Parent;
            _frmParent = parentForm;

        }
        /// <summary>
        /// imgFolders must not be null, since its Length is read. Load later writes every entry of
        /// _strImageFolders into the folder boxes, so more than four folders still reach the form.
        /// </summary>
        public frmLoadIndexShape(int Parent, string shpFileName, string fieldName, string[] imgFolders,string imgType)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            _intParent = Parent;
            txtBoxStrIndexShape.Text = shpFileName;
            if (imgFolders.Length >=1) txtBoxImageFolder0.Text = imgFolders[0];
            if (imgFolders.Length >= 2) txtBoxImageFolder1.Text = imgFolders[1];
            if (imgFolders.Length >= 3) txtBoxImageFolder2.Text = imgFolders[2];
            if (imgFolders.Length >= 4) txtBoxImageFolder3.Text = imgFolders[3];
            _strSHPFileName = shpFileName;
            _strImgType = imgType;
            _strFieldName = fieldName;
            _strImageFolders = imgFolders;

        }

        /// <summary>
        /// Updated by the index browse button and by Load; btnViewTable_Click opens the table from
        /// this value, not from the text box.
        /// </summary>
        private string _strSHPFileName="";
        private string _strBoundarySHPFileName = "";
        private string strImageFolder = "";
        private string[] _strArrAttributeFieldNames = null;
        private string[] _strImageFolders = null;
        /// <summary>
        /// Compared upper-cased against the combo items, which have no leading dot; the OK handler
        /// adds the dot when it builds the extension.
        /// </summary>
        private string _strImgType = "";
        private string _strFieldName = "";
        private bool blnIndexShapeAlreadyLoaded = false;    //tracks whether form is opened front 1)first time(i.e. Draft Mode parent) or 2) from Adjust Layout in MapView(i.e. Detail mode parent)
        /// <summary>
        /// Declared as object[] so it can go straight to ComboBox.Items.AddRange.
        /// </summary>
        object[] strArrImageFileTypes = new object[] { 
                                                        "TIF",
                                                        "SID",
                                                        "IMG",
                                                        "JPG",
                                                        "JP2",
                                                        "ECW",
                                                        "BIL",
                                                        "BMP" 
                                                     };

        /// <summary>
        /// A pick is kept only after it passes all three checks (a file was chosen, its type is
        /// polygon, its fields can be read), so a failed pick leaves the earlier path and field
        /// list as they were.
        /// </summary>
        private void btnGetStrIndexShape_Click(object sender, EventArgs e)
        {
            var tile_index = BrowseForShapeFile();
            if (tile_index.isempty()) return;
            if (!CheckShapefileType(tile_index)) return;
            var A = getAttributeFieldNames(tile_index);
            if (A == null) return;
            txtBoxStrIndexShape.Text = _strSHPFileName = tile_index;
            _strArrAttributeFieldNames = A;
            //Show attribute File names in the ComboBox as items. 
            m_cmbFields.Items.Clear();
            foreach (var bstr in A)
            {
                m_cmbFields.Items.Add(bstr);
            }
        }

        /// <summary>
        /// Accepts plain, M and Z polygon shapefiles. Any other type is reported with its actual
        /// type, and an exception while opening is shown as a message; both cases return false.
        /// </summary>
        bool CheckShapefileType (string strSHPFileName)
        {
            try
            {
                Shapefile sf = new Shapefile();
                sf.Open(strSHPFileName);
                if (sf.ShapefileType == ShpfileType.SHP_POLYGON || sf.ShapefileType == ShpfileType.SHP_POLYGONM || sf.ShapefileType == ShpfileType.SHP_POLYGONZ)
                {
                    sf.Close();
                    return true;
                }
                "Shape file is of type {0}.\r\nSelect a shape file of type Polygon/Z/M".format(sf.ShapefileType).msgbox_e();
                sf.Close();
                return false;
            }
            catch (Exception ex)
            {
                ex.Message.msgbox_e();
                return false;
            }
        }

        /// <summary>
        /// Tries three starting points in order: the box's own text if it is an existing folder,
        /// then the folder of the chosen index file, then the current directory. Example: an empty
        /// box with index D:\tiles\index.shp starts in D:\tiles.
        /// </summary>
        private string GetStartingFolder(string sdefault)
        {
            if (sdefault.isnotempty() && System.IO.Directory.Exists(sdefault)) return sdefault;
            var s = string.IsNullOrWhiteSpace(txtBoxStrIndexShape.Text) ? null : System.IO.Path.GetDirectoryName(txtBoxStrIndexShape.Text);
            if (s.isnotempty() && System.IO.Directory.Exists(s)) return s; 
            return System.IO.Directory.GetCurrentDirectory();
        }
        /// <summary>
        /// The text colour is reset because Load paints folders that do not exist in red.
        /// </summary>
        private void BrowseForImage(Control c)
        {
            //Selects a folder with multiple images rather than an individual image file.
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select Image Directory";
                dlg.ShowNewFolderButton = true;
                dlg.SelectedPath = GetStartingFolder(c.Text);
                if (dlg.ShowDialog() != DialogResult.OK) return;
                c.Text = dlg.SelectedPath;
                c.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Returns null when the user cancels; callers check with isempty before using the result.
        /// </summary>
        private string BrowseForShapeFile()
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = "Open Index Shape File";
                // The file filter comes from MapWinGIS, so the dialog lists the types that
                // Shapefile itself offers.
                dlg.Filter = new Shapefile().CdlgFilter;
                if (dlg.ShowDialog() != DialogResult.OK) return null;
                return dlg.FileName; // full path
            }
        }

        private void btnGetImageFolderPath_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder0);
        }

        /// <summary>
        /// Both branches need an index path, a chosen field, the first folder and an image type. A
        /// failed consistency check returns with the dialog still open, so the user can correct the
        /// input and press OK again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool blnAddNewShapefile = true;
            if (blnIndexShapeAlreadyLoaded)
                blnAddNewShapefile = false;
            //Allow user to check the selected tile index shape for consistancy
            
            if (blnAddNewShapefile)
            {
                if ((!txtBoxStrIndexShape.Text.trim().isempty()) && (m_cmbFields.SelectedItem != null) && (!txtBoxImageFolder0.Text.trim().isempty()) && (comboBox2.SelectedItem!=null))
                {
                    ProjectInformation prjInfo = new ProjectInformation();
                    // All ten boxes are passed, blank ones included, in the order of their boxes.
                    string[] imPaths = new string[] { txtBoxImageFolder0.Text, txtBoxImageFolder1.Text, txtBoxImageFolder2.Text, txtBoxImageFolder3.Text, txtBoxImageFolder4.Text, txtBoxImageFolder5.Text, txtBoxImageFolder6.Text, txtBoxImageFolder7.Text, txtBoxImageFolder8.Text, txtBoxImageFolder9.Text };
                    // The extension is the chosen item with a dot in front: TIF becomes ".TIF".
                    clsConsistencyCheck objTestMe = new clsConsistencyCheck(txtBoxStrIndexShape.Text, imPaths, "." + comboBox2.SelectedItem.ToString());
                    bool blnP1isCorrect = objTestMe.checkFileConsistancy(m_cmbFields.Text.ToString(), true, imPaths);
                    if (blnP1isCorrect)
                    {
                        // The image list for the project comes from the index itself, read through
                        // the chosen naming field.
                        prjInfo.Images = objTestMe.getFileListInIndexShp(m_cmbFields.SelectedItem.ToString());

                        if (_intParent == 1)
                        {
                            AddItemCallback(txtBoxStrIndexShape.Text, txtBoxStrBoundaryFile.Text, imPaths, m_cmbFields.SelectedItem.ToString(), comboBox2.SelectedItem.ToString(), prjInfo);

                        }
                        else if(_intParent==2)
                        {
                            AddItemCallBack2(txtBoxStrIndexShape.Text,txtBoxImageFolder0.Text,m_cmbFields.SelectedItem.ToString(),comboBox2.SelectedItem.ToString(),prjInfo);
                        }
                        // The dialog closes only after the callback has returned.
                        Close();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Plese select Index Shape File, Field Name that locates the images, and the Image Folder.");
                    return;
                }
            }
            else
            {
                // Always true here, because this branch is reached only when the flag is set.
                if (blnIndexShapeAlreadyLoaded)
                {
                    if ((txtBoxStrIndexShape.Text != "") && (m_cmbFields.SelectedItem != null) && (txtBoxImageFolder0.Text != "") && comboBox2.SelectedItem!=null)
                    {
                        ProjectInformation prjInfo = new ProjectInformation();
                        string[] imPaths = new string[] { txtBoxImageFolder0.Text, txtBoxImageFolder1.Text, txtBoxImageFolder2.Text, txtBoxImageFolder3.Text, txtBoxImageFolder4.Text, txtBoxImageFolder5.Text, txtBoxImageFolder6.Text, txtBoxImageFolder7.Text, txtBoxImageFolder8.Text, txtBoxImageFolder9.Text };
                        clsConsistencyCheck objTestMe = new clsConsistencyCheck(txtBoxStrIndexShape.Text, imPaths, "." + comboBox2.SelectedItem.ToString());
                        bool blnP1isCorrect = objTestMe.checkFileConsistancy(m_cmbFields.SelectedItem.ToString(), true, imPaths);
                        if (blnP1isCorrect)
                        {
                            // In this branch the parent's fields are written directly instead of
                            // through a callback.
                            prjInfo.Images = objTestMe.getFileListInIndexShp(m_cmbFields.Text.ToString());
                            if (_intParent == 1)
                            {
                                _frmParent._strFieldID = m_cmbFields.SelectedItem.ToString();
                                _frmParent._strImageFolders = imPaths;
                                string imgT = comboBox2.SelectedItem.ToString();
                                // The parent stores the type lower-cased with a dot: TIF becomes
                                // ".tif".
                                imgT = "." + imgT.ToLower();
                                _frmParent._strImgType = imgT;
                                // Runs after the field, folders and type have been stored on the
                                // parent.
                                _frmParent.reloadShapeFile(txtBoxStrIndexShape.Text, txtBoxStrBoundaryFile.Text, imPaths);
                            }
                            // With _intParent 2 this branch sends nothing back and only closes.
                            Close();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Plese select Index Shape File, Field Name that locates the images, and the Image Folder.");
                        return;
                    }
                }
            }
        }
           

        /// <summary>
        /// Returns the attribute names in field order, or null if the file cannot be opened. A
        /// shapefile with no fields gives an empty array, which callers treat as success and which
        /// leaves the field list empty.
        /// </summary>
        private string[] getAttributeFieldNames(string strSHPFileName)
        {

            string[] batrNames = null;
            Shapefile sf = new Shapefile();
            if (sf.Open(strSHPFileName))
            {
                batrNames = new string[sf.NumFields];
                string strAttname;
                for (int i = 0; i < sf.NumFields; i++)
                {
                    strAttname = sf.get_Field(i).Name;
                    batrNames[i] = strAttname;

                }
                sf.Close();
            }
            return batrNames;
        }
        /// <summary>
        /// The type list is filled only when it is empty, so a second Load does not add the items
        /// twice.
        /// </summary>
        private void frmLoadIndexShape_Load(object sender, EventArgs e)
        {
            //Add items to comboBox
            if (comboBox2.Items.Count == 0)
                comboBox2.Items.AddRange(strArrImageFileTypes);

            //now make user to select an item from the combo box
            m_cmbFields.DropDownStyle = ComboBoxStyle.DropDownList;
            // DropDownList stops free typing, so the chosen field and type always come from the
            // lists.
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;

            // Each stored parent value except the image type marks the dialog as already loaded.
            if (_frmParent?._strSHPFileName != null)
            {
                _strSHPFileName = _frmParent._strSHPFileName;

                //This sets the Controls to read-only below in "if" statement
                blnIndexShapeAlreadyLoaded = true;
            }
            if (_frmParent?._strImageFolder != null)
            {
                strImageFolder = _frmParent._strImageFolder;
                blnIndexShapeAlreadyLoaded = true;
            }
            if(_frmParent?._strImageFolders !=null)
            {
                _strImageFolders = _frmParent._strImageFolders;
                blnIndexShapeAlreadyLoaded = true;
            }
            if(_frmParent?._strFieldID != null)
            {
                _strFieldName = _frmParent._strFieldID;
                blnIndexShapeAlreadyLoaded = true;
            }
            // The image type is copied but does not set the flag.
            if(_frmParent?._strImgType != null)
                _strImgType = _frmParent._strImgType;

            //If user has already loaded a shape file, allow user to view the shape file table at any time
            //when the dialog is open and also make the shape file read-only
            if (_strSHPFileName.isnotempty() && File.Exists(_strSHPFileName))
            {
                // The names are kept in _strArrAttributeFieldNames and also shown in the field
                // list.
                if ((_strArrAttributeFieldNames = getAttributeFieldNames(_strSHPFileName)) != null)
                {
                    //Show attribute File names in the ComboBox as items. 
                    m_cmbFields.Items.Clear();
                    foreach (var bstr in _strArrAttributeFieldNames)
                    {
                        m_cmbFields.Items.Add(bstr);
                    }
                }
                m_cmbFields.SelectedItem = _strFieldName;
                txtBoxStrIndexShape.Text = _strSHPFileName;
            }
            // Entry i of _strImageFolders goes to box i, in the same order that the OK handler
            // reads them back.
            Control[] cntrls = { txtBoxImageFolder0, txtBoxImageFolder1, txtBoxImageFolder2, txtBoxImageFolder3, txtBoxImageFolder4, txtBoxImageFolder5, txtBoxImageFolder6, txtBoxImageFolder7, txtBoxImageFolder8, txtBoxImageFolder9 };
            if (_strImageFolders != null)
            {
                int k = 0;
                foreach (var item in _strImageFolders)
                {
                    cntrls[k].Text = item;
                    // Folders that no longer exist are shown in red so the user can spot them
                    // before pressing OK.
                    cntrls[k].ForeColor = Directory.Exists(item) ? SystemColors.WindowText : Color.Red;
                    k++;
                }
            }
            if (_strImgType.isnotempty())
                comboBox2.SelectedItem = _strImgType.TrimStart('.').ToUpper();

            // Once an index is loaded, its path can neither be typed over nor browsed for; only
            // the field, the folders and the type can change.
            if (blnIndexShapeAlreadyLoaded)
            {
                txtBoxStrIndexShape.ReadOnly = true;
                btnGetStrIndexShape.Enabled = false;
            }

        }

        /// <summary>
        /// Opens the table of the stored index path in a modal window, and does nothing if that
        /// file is missing.
        /// </summary>
        private void btnViewTable_Click(object sender, EventArgs e)
        {
            //'Allow user to view the attribute table at any time
            if (_strSHPFileName.isempty() || !File.Exists(_strSHPFileName)) return;
            using (var ftbl = new frmShowData(_strSHPFileName))
            {
                ftbl.ShowDialog();
            }

        }
        /// <summary>
        /// Each numbered browse button fills its own box; the other handlers below follow the same
        /// pattern.
        /// </summary>
        private void btnGetImageFolderPath1_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder1);
        }

        private void btnGetImageFolderPath2_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder2);
        }

        private void btnGetImageFolderPath3_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder3);
        }
        private void btnGetImageFolderPath4_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder4);
        }
        private void btnGetImageFolderPath5_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder5);
        }

        private void btnGetImageFolderPath6_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder6);
        }

        private void btnGetImageFolderPath7_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder7);
        }
        private void btnGetImageFolderPath8_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder8);
        }

        private void btnGetImageFolderPath9_Click(object sender, EventArgs e)
        {
            BrowseForImage(txtBoxImageFolder9);
        }

        /// <summary>
        /// Unlike the index, the boundary file gets no polygon check and no field read; only its
        /// path is kept.
        /// </summary>
        private void btnGetStrBoundaryFile_Click(object sender, EventArgs e)
        {
            var project_boundary = BrowseForShapeFile();
            if (project_boundary.isempty()) return;
            txtBoxStrBoundaryFile.Text = project_boundary;
        }
    }
}
