/*
 * Holds four process-wide DataTables for survey, review image, review point and AAV2 comments.
 * DataTablesClear empties the rows of each non-null table and keeps its columns, so the same
 * schemas can be refilled.
 */
using System.Data;

namespace LorviTec
{
    static class staticOptionsForComments
    {
        public static DataTable DataTableSurvey { get; set; } = new System.Data.DataTable();

        public static DataTable DataTableReviewImage { get; set; } = new System.Data.DataTable();

        public static DataTable DataTableReviewPoint { get; set; } = new System.Data.DataTable();

        public static DataTable DataTableAAV2 { get; set; } = new System.Data.DataTable();

        public static void DataTablesClear()
        {
            if (DataTableSurvey != null)
                DataTableSurvey.Clear();

            if (DataTableReviewImage != null)
                DataTableReviewImage.Clear();

            if (DataTableReviewPoint != null)
                DataTableReviewPoint.Clear();

            if (DataTableAAV2 != null)
                DataTableAAV2.Clear();
        }


    }
}
