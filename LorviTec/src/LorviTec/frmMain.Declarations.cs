/*
 * Holds static values shared by every frmMain instance (an options file path under the temp folder
 * and a no-data value) and declares two callback delegate types.
 */
using System.IO;
using System.Data;
using System.Windows.Forms;
using MapWinGIS;
using Microsoft.VisualBasic.FileIO;

namespace LorviTec
{
    public partial class frmMain : Form
    {
        #region Declarations
        static int _int_FORM_TYPE = 0;
        /// <summary>
        /// Built once, when the type is first initialized, from the current user's temp folder, so
        /// the path stays fixed for the process lifetime.
        /// </summary>
        public static string _strOptionsConfig = Path.GetTempPath().ToString() + "\\AA_Options\\Options.conf";
        static double _dblNODATA = -9999.0;

        public delegate void AddManualGPSAddDelegate(DataTable manGPS);

        public delegate void getUserInfoFrmMain(UserInfo objUserInfo);
        #endregion
    }
}
