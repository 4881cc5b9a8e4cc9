using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using MapWinGIS;
using System.IO;
using System.Threading;    // Required for thread processing
using System.Text.RegularExpressions;//REGEX FOR VALIDATION
using OSGeo.OSR;
using OSGeo.GDAL;

namespace LorviTec
{
    /// <summary>
    /// frmI2IMode
    /// </summary>
    public partial class frmI2IMode : Form, ICallback
    {
        // This is the variable to control the functioning by form type
        //   1 is full launced from main interface
        //   2 is I2I mode launched from image pair list
        private static int _int_FORM_TYPE = 2;

        public delegate void getIndexShape_ImgFolder(string strSHPFileName, string strImageFolder, string strFieldID, String imgType, ProjectInformation projInfo);

        public delegate void getUserInfo(UserInfo objUserInfo);

        // Get the options file location.
        public static string _strOptionsConfig = Path.GetDirectoryName(Application.ExecutablePath) + "\\Options.conf";

        // This is used for NODATA
        private static double _dblNODATA = -9999;

        // This holds the path of the IChips executable to use for our container
        public static string _strIChipsPath = "";

        public delegate void AddManualGPSAddDelegate1(DataTable manGPS);
    }
}
