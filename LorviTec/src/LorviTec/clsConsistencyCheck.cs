/*
 * Checks that the images named in a field of an index shapefile exist on disk and agree with each
 * other. Each non-empty cell gives a path made of the configured folder, the cell's name without
 * its own extension, and the configured image type. checkConsistancy or checkFileConsistancy
 * splits those paths into existing and missing and stores the existing ones in a shared list.
 * checkMetaData, checkOverview and checkProjection only read that shared list, so one of those two
 * methods must run first; before that the list is null. Problems are reported in message boxes
 * that list at most ten files, and result lists are exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MapWinGIS;
using nameSpaceProjection;
using System.Windows.Forms;
using System.IO;


namespace LorviTec
{
    /// <summary>
    /// Holds the shapefile path, the folder or folders and the lower-cased image type given at
    /// construction. Each check method refills the lists it owns, so a property shows the outcome
    /// of the most recent call that set it.
    /// </summary>
    public class clsConsistencyCheck
    {
        /// <summary>
        /// Index shapefile read by getFileListInIndexShp and getFileNameListInIndexShp; the other
        /// shapefile methods take the path as a parameter instead.
        /// </summary>
        private string _strShpFileName;
        private string _strImgFolder;
        /// <summary>
        /// Appended directly after the cell's base name, so it must carry its leading dot, for
        /// example ".tif".
        /// </summary>
        private string _strImgType;
        /// <summary>
        /// Set by the checks that take a field name and then shown in the overview, projection and
        /// missing-file messages; null until one of them runs.
        /// </summary>
        private string _strFieldName;
        /// <summary>
        /// Existing image paths found by checkConsistancy(string, bool) or checkFileConsistancy;
        /// the input for checkMetaData, checkOverview and checkProjection.
        /// </summary>
        private List<string> strExistImg;
        /// <summary>
        /// Every built path from the last checkConsistancy(string, bool) call, whether the file
        /// exists or not.
        /// </summary>
        private string[] fileList;
        /// <summary>
        /// Filled by checkProjection with images whose WKT differs from the reference image's WKT.
        /// </summary>
        private List<string> strProjNS;
        /// <summary>
        /// Images whose WKT equals the reference image's WKT; the reference image itself is in
        /// neither list.
        /// </summary>
        private List<string> strSameProj;
        /// <summary>
        /// Filled by checkOverview with images that have neither a .ovr nor a .rrd file beside
        /// them.
        /// </summary>
        private List<string> imgNoOVR;
        private string[] nonExistingFileList;
        /// <summary>
        /// WKT chosen by checkProjection: the reference WKT when matches are at least as many as
        /// mismatches, otherwise the last differing one.
        /// </summary>
        public string projection;
        
        /// <summary>
        /// Constructor for clsConsistencyCheck
        /// </summary>
        /// <param name="ShpFileName"></param>
        /// <param name="ImgFolder"></param>
        /// <param name="ImgType"></param>
        public clsConsistencyCheck(string ShpFileName, string ImgFolder, string ImgType)
        {
            _strShpFileName = ShpFileName;
            _strImgFolder = ImgFolder;
            // Lower-casing means built paths always end in a lower-case extension, whatever case
            // the caller passed.
            _strImgType = ImgType.ToLower();
            _strFieldName = null;
        }
        /// <summary>
        /// Folder list given to the second constructor; that constructor leaves _strImgFolder null.
        /// </summary>
        string[] _strArrayImageFolders;
        public clsConsistencyCheck(string ShpFileName, string[] ImgFolders, string ImgType)
        {
            _strShpFileName = ShpFileName;
            _strArrayImageFolders = ImgFolders;
            _strImgType = ImgType.ToLower();
            _strFieldName = null;
        }
        /// <summary>
        /// Returns the zero-based shape indices whose strStatField value, converted to Int32,
        /// equals the CorruptImage code. If the field is not found (index -1), the list stays empty
        /// and the shapefile is still closed.
        /// </summary>
        public List<int> getCorruptImagesListinIndexShape(string strStatField, string strShpFileName)
        {
            List<int> lstCorruptImages = new List<int>();
            Shapefile ShpToBeTested = new Shapefile();
            bool blnSuccess = ShpToBeTested.Open(strShpFileName);
            AAMapUtilities utilClass = new AAMapUtilities();
            int intStatFldIdx = utilClass.getFieldIndex(strStatField, strShpFileName);
            if (intStatFldIdx > -1)
            {
                for (int i = 0; i < ShpToBeTested.NumShapes; i++)
                {
                    if (Convert.ToInt32(ShpToBeTested.get_CellValue(intStatFldIdx, i)) == Convert.ToInt32(nsAccuracyAnalyst.staticAccuracyAnalystProperties.StatFieldDefinition.CorruptImage))
                    {
                        lstCorruptImages.Add(i);
                    }
                }
            }
            ShpToBeTested.Close();
            return lstCorruptImages;
        }
        /// <summary>
        /// List with Projection Not same for all 
        /// </summary>
        public List<string>ProjNS{get {return strProjNS;}}
        /// <summary>
        /// List with Image Paths That exist
        /// </summary>
        public List<string>Imgs_Exist{get{return strExistImg;}}
        /// <summary>
        /// Array with Image Paths That Do Not Exist
        /// </summary>
        public string[] Imgs_NotExist { get { return nonExistingFileList; } }
        /// <summary>
        /// Total List under Index Shape
        /// </summary>
        public string[] Img_List{get{return fileList;}}
        /// <summary>
        /// list with Images that have the Same Projection
        /// </summary>
        public List<string>Same_Projection{get{return strSameProj;}}
        /// <summary>
        /// List with Images that don't have Overview Files
        /// </summary>
        public List<string>No_Overview{get{return imgNoOVR;}}
        /// <summary>
        /// Function to check if Image has Required MetaData
        /// Call this function only when the Image and Field Name are Consistent
        /// </summary>
        /// <returns></returns>
        public bool checkMetaData()
        {
            // Opens each existing image read-only through DataAbstraction and stops at the first
            // one missing metadata, image structure or geolocation. The result is false for an
            // empty list, because blnIntegrity turns true only after an image passes.
            bool blnIntegrity=false;
            for (int i = 0; i < strExistImg.Count; i++)
            {
                DataAbstraction imgDataAbstracttion = new DataAbstraction(strExistImg[i], OSGeo.GDAL.Access.GA_ReadOnly);
                //Check MetaData, ImgStruct and GeoLocation
                bool blnComplete = imgDataAbstracttion.MetaData!=null && imgDataAbstracttion.Img_Structure!=null && imgDataAbstracttion.GeoLocation!=null;
                // Computing blnComplete first lets the dataset be disposed before the early
                // return, so the failing image is released too.
                imgDataAbstracttion.Dispose();
                if (!blnComplete)
                    return false;
                blnIntegrity = true;
            }
            return blnIntegrity;
        }
        /// <summary>
        /// Treats an image as having overviews if a file with the same path and the extension .ovr
        /// or .rrd exists. For example, D:\img\a.tif is covered by D:\img\a.ovr or D:\img\a.rrd.
        /// Returns true only when no image lacks both, and an empty list also gives true.
        /// ErrorCheck only decides whether the missing list is shown.
        /// </summary>
        public bool checkOverview(bool ErrorCheck)
        {
            bool blnOVRExist = false;
            int fileCount = 0;
            string ARROvr=null,ECWOvr=null;

            imgNoOVR = new List<string>();
            foreach (string str in strExistImg)
            {
                ARROvr = Path.ChangeExtension(str, ".ovr");
                ECWOvr=Path.ChangeExtension(str,".rrd");
                if (File.Exists(ECWOvr) || File.Exists(ARROvr))
                {
                    fileCount++;
                }
                else
                {
                    imgNoOVR.Add(str);
                }
            }
            if (imgNoOVR.Count == 0)
                blnOVRExist = true;
            else
            {
                string strFiles = "";
                // Only the first ten names are listed; with 13 missing, ten lines are followed by
                // a line saying 3 MORE FILES.
                if (imgNoOVR.Count <= 10)
                {
                    for (int j = 0; j < imgNoOVR.Count; j++)
                        strFiles = strFiles + "\n" + imgNoOVR[j];
                }
                else
                {
                    for (int j = 0; j < 10; j++)
                        strFiles = strFiles + "\n" + imgNoOVR[j];
                    strFiles = strFiles + "\n .........." + (imgNoOVR.Count - 10) + "  MORE FILES ............";
                }
                if (ErrorCheck)
                {
                    string str = "ImageFolder: " + _strImgFolder + "\nField Name: " + _strFieldName + "\nThe following files do not have overview files \n" + strFiles;
                    System.Windows.Forms.MessageBox.Show(str, "OVERVIEWS");
                }
            }
            return blnOVRExist;
        }
        /// <summary>
        /// Function to Check Projection of Images
        /// 
        /// </summary>
        /// <returns></returns>
        public bool checkProjection(bool ErrorCheck)
        {
            // Each image's WKT is compared as a plain string with the reference, so two equal
            // projections written differently count as different. Returns true when every image
            // after the reference matches; for example, 5 images with 4 matches gives same == 4 ==
            // Count-1. With no images, same (0) never equals -1, so the result is false.
            string prev=null;
            bool blnProjExist = false;
            string str1=null; string str2=null;
            strProjNS = new List<string>();
            strSameProj = new List<string>();
            int same=0;
            int diff=0;
            foreach (string str in strExistImg)
            {
                DataAbstraction imgDataAbstracttion = new DataAbstraction(str, OSGeo.GDAL.Access.GA_ReadOnly);
                // The reference is taken on the first pass. If that image's Wkt is null, prev
                // stays null and the next image becomes the reference instead.
                if (prev == null)
                {
                    prev = imgDataAbstracttion.Wkt;
                }
                else
                {
                    if (prev == imgDataAbstracttion.Wkt)
                    {
                        same+= 1;
                        strSameProj.Add(str);
                        str1 = prev;
                    }
                    else
                    {
                        strProjNS.Add(str);
                        diff+= 1;
                        str2 = imgDataAbstracttion.Wkt;
                    }
                }
                imgDataAbstracttion.Dispose();
            }
            // Example: 2 matches and 3 mismatches picks str2, the WKT of the last mismatching
            // image, while a tie picks str1, the reference. With a single image, both are null.
            projection = (strSameProj.Count < strProjNS.Count) ? str2 : str1; 
            if (same == strExistImg.Count-1)
                blnProjExist = true;
            else
            {
                string strFiles = "";
                if (strProjNS.Count <= 10)
                {
                    for (int j = 0; j < strProjNS.Count; j++)
                        strFiles = strFiles + "\n" + strProjNS[j];
                }
                else
                {
                    for (int j = 0; j < 10; j++)
                        strFiles = strFiles + "\n" + strProjNS[j];
                    strFiles = strFiles + "\n .........." + (strProjNS.Count - 10) + "  MORE FILES ............";
                }
                if (ErrorCheck)
                {
                    string str = "ImageFolder: " + _strImgFolder + "\nField Name: " + _strFieldName + "\nThe following files do not have the same projection \n" + strFiles;
                    System.Windows.Forms.MessageBox.Show(str,"PROJECTION");
                }
            }
            return blnProjExist;
        }
        /// <summary>
        /// Builds a full path for each non-empty cell of strFieldName from the folder, a backslash,
        /// the cell's name without its extension, and the image type. Example: folder D:\imgs, cell
        /// tile01.TIF and type .tif give D:\imgs\tile01.tif. After the array constructor
        /// _strImgFolder is null, which concatenates as an empty string and gives \tile01.tif.
        /// </summary>
        public List<string> getFileListInIndexShp(string strFieldName)
        {
            List<string> lstFilePath = new List<string>();
            Shapefile ShpToBeTested = new Shapefile();
            bool blnSuccess = ShpToBeTested.Open(_strShpFileName);
            AAMapUtilities utilClass = new AAMapUtilities();
            int intFieldIndex = utilClass.getFieldIndex(strFieldName, _strShpFileName);
            for (int i = 0; i < ShpToBeTested.NumShapes; i++)
            {
                // Empty cells are skipped, so the list can be shorter than NumShapes and its
                // positions do not match shape indices.
                if ((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString() != "")

                {
                    string tmpStr1=(_strImgFolder+"\\"+Path.GetFileNameWithoutExtension((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString())+_strImgType);
                    
                    lstFilePath.Add(tmpStr1);
                }
            }
            ShpToBeTested.Close();
            return lstFilePath;
        }
        /// <summary>
        /// Builds the same names as getFileListInIndexShp but without a folder, for example
        /// tile01.tif, so a caller can probe several folders.
        /// </summary>
        public List<string> getFileNameListInIndexShp(string strFieldName)
        {
            List<string> lstFilePath = new List<string>();
            Shapefile ShpToBeTested = new Shapefile();
            bool blnSuccess = ShpToBeTested.Open(_strShpFileName);
            AAMapUtilities utilClass = new AAMapUtilities();
            int intFieldIndex = utilClass.getFieldIndex(strFieldName, _strShpFileName);
            for (int i = 0; i < ShpToBeTested.NumShapes; i++)
            {
                if ((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString() != "")

                {
                    string tmpStr1 = (Path.GetFileNameWithoutExtension((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString()) + _strImgType);

                    lstFilePath.Add(tmpStr1);
                }
            }
            ShpToBeTested.Close();
            return lstFilePath;
        }

        /// <summary>
        /// Function to Check If all Images are Available
        /// </summary>
        /// <returns></returns>
        public List<int> getNonExistingFileListInIndexShp(string strFieldName, string strShpFileName, string strImgFolder, string strImgType)
        {
            // Returns shape indices rather than paths, and takes the shapefile, folder and type as
            // arguments instead of from the fields. Empty cells are never reported, and the type
            // is appended as given, not lower-cased.
            List<int> lstNonExistingImg = new List<int>();
            Shapefile ShpToBeTested = new Shapefile();
            bool blnSuccess = ShpToBeTested.Open(strShpFileName);
            AAMapUtilities utilClass = new AAMapUtilities();
            int intFieldIndex = utilClass.getFieldIndex(strFieldName, strShpFileName);
            for (int i = 0; i < ShpToBeTested.NumShapes; i++)
            {
                if ((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString() != "")

                {
                    string tmpStr1 = (strImgFolder + "\\" + Path.GetFileNameWithoutExtension((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString()) + strImgType);
                    if (!File.Exists(tmpStr1))
                    {
                        lstNonExistingImg.Add(i);
                    }
                }
            }
            ShpToBeTested.Close();
            return lstNonExistingImg;
        }
        /// <summary>
        /// A row counts as missing only if its file is in none of the folders; the search stops at
        /// the first folder that has it. With an empty folder array, every non-empty row is
        /// reported.
        /// </summary>
        public List<int> getNonExistingFileListInIndexShp(string strFieldName, string strShpFileName, string[] strImgFolders, string strImgType)
        {
            List<int> lstNonExistingImg = new List<int>();
            Shapefile ShpToBeTested = new Shapefile();
            bool blnSuccess = ShpToBeTested.Open(strShpFileName);
            AAMapUtilities utilClass = new AAMapUtilities();
            int intFieldIndex = utilClass.getFieldIndex(strFieldName, strShpFileName);
            for (int i = 0; i < ShpToBeTested.NumShapes; i++)
            {
                if ((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString() != "")

                {
                    bool existing = false;

                    for (int folderCount = 0; folderCount < strImgFolders.Length; folderCount++)
                    {
                        string tmpStr1 = (strImgFolders[folderCount] + "\\" + Path.GetFileNameWithoutExtension((ShpToBeTested.get_CellValue(intFieldIndex, i)).ToString()) + strImgType);
                        if (File.Exists(tmpStr1))
                        {
                            existing = true;
                            break;
                        }
                    }
                    if (existing == false)
                    {
                        lstNonExistingImg.Add(i);
                    }
                }
            }
            ShpToBeTested.Close();
            return lstNonExistingImg;
        }
      
        /// <summary>
        /// Refills fileList and strExistImg and records the field name for later messages, so it
        /// must precede the other checks. Without ErrorCheck, any missing file gives false with no
        /// dialog. With it, Yes on the dialog turns the result true, while the missing files stay
        /// out of strExistImg.
        /// </summary>
        public bool checkConsistancy(string strFieldName, bool ErrorCheck)
        {
            _strFieldName = strFieldName;
            bool blnExist = false ;
            strExistImg = new List<string>();
            fileList = getFileListInIndexShp(_strFieldName).ToArray();
            
            List<string> nonExistingImg = new List<string>();
            int count = 0;
            for (int i = 0; i < fileList.Length; i++)
            {
                if (File.Exists(fileList[i]))
                {
                    strExistImg.Add(fileList[i]);
                    continue;
                }
                else
                {
                    nonExistingImg.Add(fileList[i]);
                    count++;
                }
            }
            if (nonExistingImg.Count == 0)
                blnExist=true;
            else
            {
                string strFiles = "";
                if (nonExistingImg.Count <= 10)
                {
                    for (int j=0; j < nonExistingImg.Count; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                }
                else
                {
                    for (int j = 0; j < 10; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                    strFiles = strFiles + "\n .........." + (nonExistingImg.Count-10) + "  MORE FILES ............";
                }
                if (ErrorCheck)
                {
                    string str = "ImageFolder: " + _strImgFolder + "\nField Name: " + _strFieldName + "\nThe following files do not exist in the image folder \n" + strFiles + "\n\nDo you want to Continue?";
                    // MessageBox.Show blocks until the user answers, so the caller waits on this
                    // choice.
                    DialogResult dlgRes = System.Windows.Forms.MessageBox.Show(str, "Check Files",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                        blnExist = true;
                    else
                        blnExist = false;
                }
            }
            return blnExist;
        }

        /// <summary>
        /// Better version of the check consistency func.
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <param name="ErrorCheck"></param>
        /// <param name="strArrayImageFolders"></param>
        /// <returns></returns>
        public bool checkFileConsistancy(string strFieldName, bool ErrorCheck, string[] strArrayImageFolders)
        {
            // Searches the given folders in order and stores the first matching full path in
            // strExistImg. The local fileList hides the field, so Img_List keeps whatever the last
            // checkConsistancy(string, bool) call left there. Missing files are listed by name
            // only, since no folder held them.
            _strFieldName = strFieldName;
            bool blnExist = false;
            strExistImg = new List<string>();
            string[] fileList = getFileNameListInIndexShp(_strFieldName).ToArray();

            List<string> nonExistingImg = new List<string>();
            int count = 0;
            for (int i = 0; i < fileList.Length; i++)
            {
                bool existing = false;
                for (int folderCount = 0; folderCount < strArrayImageFolders.Length; folderCount++)
                {
                    if (File.Exists(strArrayImageFolders[folderCount] + "\\" + fileList[i]))
                    {
                        strExistImg.Add(strArrayImageFolders[folderCount] + "\\" + fileList[i]);
                        existing = true;
                        break;
                    }   
                }
                    if (existing==false)
                    {
                        nonExistingImg.Add(fileList[i]);
                        count++;
                    }
            }
            if (nonExistingImg.Count == 0)
                blnExist = true;
            else
            {
                string strFiles = "";
                if (nonExistingImg.Count <= 10)
                {
                    for (int j = 0; j < nonExistingImg.Count; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                }
                else
                {
                    for (int j = 0; j < 10; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                    strFiles = strFiles + "\n .........." + (nonExistingImg.Count - 10) + "  MORE FILES ............";
                }
                if (ErrorCheck)
                {
                    string str = "ImageFolder: " + _strImgFolder + "\nField Name: " + _strFieldName + "\nThe following files do not exist in the image folder \n" + strFiles + "\n\nDo you want to Continue?";
                    DialogResult dlgRes = System.Windows.Forms.MessageBox.Show(str, "Check Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                        blnExist = true;
                    else
                        blnExist = false;
                }
            }
            return blnExist;
        }
        
        /// <summary>
        /// Function to Check Presence of all the appropriate Images
        /// used by Neighbors Scene Generation module
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public bool checkConsistancy(string strFieldName)
        {
            // Leaves strExistImg, fileList and _strFieldName untouched, so earlier check results
            // survive. When any file is missing it always shows the Yes/No dialog: No returns
            // false and Yes returns true.
            bool blnExist = false;
            string[] fileList = getFileListInIndexShp(strFieldName).ToArray();
            List<string> nonExistingImg = new List<string>();
            int count = 0;
            for (int i = 0; i < fileList.Length; i++)
            {
                if (File.Exists(fileList[i]))
                {
                    continue;
                }
                else
                {
                    nonExistingImg.Add(fileList[i]);
                    count++;
                }
            }
            if (nonExistingImg.Count == 0)
                blnExist = true;
            else
            {
                string strFiles = "";
                if (nonExistingImg.Count <= 10)
                {
                    for (int j = 0; j < nonExistingImg.Count; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                }
                else
                {
                    for (int j = 0; j < 10; j++)
                        strFiles = strFiles + "\n" + nonExistingImg[j];
                    strFiles = strFiles + "\n .........." + (nonExistingImg.Count - 10) + "  MORE FILES ............";
                }

                string str = "ImageFolder: " + _strImgFolder + "\nField Name: " + strFieldName + "\nThe following files do not exist in the image folder \n" + strFiles + "\n\nDo you want to Continue?";
                DialogResult dlgRes = System.Windows.Forms.MessageBox.Show(str, "LorviTec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == DialogResult.Yes)
                    blnExist = true;
                else
                    blnExist = false;
            }
            return blnExist;
        }
    }
}
