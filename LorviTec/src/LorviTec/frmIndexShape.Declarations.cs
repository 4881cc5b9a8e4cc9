/*
 * Holds shared settings and delegate types for the index shapefile form: a static form-type code,
 * a NODATA value of -9999, an options file path under the temp folder, and delegates that hand a
 * manual GPS table, the chosen shapefiles and image folders, or user details to a receiving
 * method.
 */
using System.IO;
using System.Data.OleDb;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;

namespace LorviTec
{
    public partial class frmIndexShape : Form, MapWinGIS.ICallback
    {   
        #region Variables for popup form types
        static int _int_FORM_TYPE = 1;

        #endregion
        #region Variables - NODATA
        static double _dblNODATA = -9999;
        #endregion
        #region Variables - Options settings
        public static string _strOptionsConfig = Path.GetTempPath().ToString() + @"\AA_Options\Options.conf";
        #endregion

        #region AddManualGPSAddDelegateError
        public delegate void AddManualGPSAddDelegate1(DataTable manGPS);
        #endregion

        #region Send objProjInfo to the calling form to update the controls on the calling form – objUserInfo for frmUserInformation
        public delegate void getIndexShape_ImgFolder(string strSHPFileName, string strBoundarySHPFileName, string[] strArrayImageFolder, string strFieldID, string imgType, ProjectInformation projInfo);
        public delegate void getUserInfo(UserInfo objUserInfo);
        #endregion

    }
}
