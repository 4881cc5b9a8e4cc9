/*
 * Static state shared with other frmReviewer parts: the multi-select flag, the analyst initials,
 * CSV-load flags, and the options and temporary review file paths under
 * Application.CommonAppDataPath.
 */
using System.Windows.Forms;

namespace LorviTec.Forms
{
    public partial class frmReviewer : Form
    {
        public static bool _blnMultipleAcceptReject = false;
        public static bool blnInitialsAssigned = false;
        public static string strAnalystInitials = "";

        public static string _strOptionsConfig = Application.CommonAppDataPath + "\\Options.conf";
        public static bool _LoadedCSVhasReps = false;
        public static bool blnDoneLoadCSV = false;
        public static string _strDefaultReviewFilePath = Application.CommonAppDataPath + "\\AA_FixedReview_Temp.txt";

        /// <summary>
        /// Passed by ref to PixelToProj as the starting projected coordinates.
        /// </summary>
        private static double _dblNODATA = -9999;

    }
}
