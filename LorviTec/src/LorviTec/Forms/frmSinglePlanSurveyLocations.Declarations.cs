/*
 * Static state shared by the planner form: the no-data value, options and temporary planning file
 * paths under the common application data folder, CSV load flags, and the parent main form.
 */
namespace LorviTec.Forms
{
    public partial class frmSinglePlanSurveyLocations : System.Windows.Forms.Form
    {
        private static double _dblNODATA = -9999d;
        private static string _strApplicationPath = null;
        public static bool _LoadedCSVhasReps = false;
        public static bool blnDoneLoadCSV = false;
        public static string _strOptionsConfig = string.Concat(System.Windows.Forms.Application.CommonAppDataPath, "\\Options.conf");
        public static string _strDefaultPlanningFilePath = string.Concat(System.Windows.Forms.Application.CommonAppDataPath, "\\AA_ProjectPlanner_Temp.txt");
        public static frmMain _ParentForm;
    }
}
