/*
 * Keeps process-wide survey, review and complete data tables, six photo and six sketch path slots,
 * zoom extents and point name prefixes in static properties, so all code in the process shares one
 * copy. Each of the three reset methods clears its own group: clear for the complete table and
 * paths, SurveyClear and ReviewClear for their table, zoom extent and prefix.
 */
using System.Data;

namespace LorviTec
{
    static class staticCompleteDataTableWithPaths
    {
        public static string strSurveyPointsPrefix { get; set; } = "";

        public static DataTable SurveyDataTable { get; set; } = new System.Data.DataTable();

        public static DataTable CompleteDataTable { get; set; } = new System.Data.DataTable();

        /// <summary>
        /// clear resets indices 0 to 5 directly, so a replacement array must keep at least six
        /// slots for both PhotoPath and SketchPath.
        /// </summary>
        public static string[] PhotoPath { get; set; } = new string[6] { "", "", "", "", "", "" };

        public static string[] SketchPath { get; set; } = new string[6] { "", "", "", "", "", "" };

        public static string PhotoPathType { get; set; }  = "";

        public static string SketchPathType { get; set; } = "";

        public static string _strIChipsPath { get; set; }

        public static int intSurveyZoomExtent { get; set; }

        public static int intReviewZoomExtent { get; set; } = 0;
        
        public static string strReviewPointsPrefix { get; set; } = "";

        public static DataTable ReviewDataTable { get; set; } = new System.Data.DataTable();


        public static void clear()
        {
            // DataTable.Clear removes rows but keeps columns, so the table can be refilled with
            // the same schema; _strIChipsPath, the zoom extents and the survey and review tables
            // are left as they are.
            if (CompleteDataTable != null)
                CompleteDataTable.Clear();
            for (int i = 0; i < 6; i++)
                PhotoPath[i] = SketchPath[i] = "";
            
            PhotoPathType = "";
            SketchPathType = "";
        }

        public static void SurveyClear()
        {
            if (SurveyDataTable != null)
                SurveyDataTable.Clear();
            intSurveyZoomExtent = 0;

            strSurveyPointsPrefix = "";
        }
        public static void ReviewClear()
        {
            if (ReviewDataTable != null)
                ReviewDataTable.Clear();
            intReviewZoomExtent = 0;

            strReviewPointsPrefix = "";
        }
    }
}
