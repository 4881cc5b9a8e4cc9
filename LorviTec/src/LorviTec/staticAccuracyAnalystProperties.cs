namespace nsAccuracyAnalyst
{
    /// <summary>
    /// Application-wide state of the accuracy analyst: the names of the review fields added to the
    /// index shapefile, the current planning/review trail files, the last dialog results and limits.
    /// </summary>
    public static class staticAccuracyAnalystProperties
    {
        /// <summary>
        /// Values stored in the integer status field of the index shapefile.
        /// A freshly added field holds 0 (unreviewed); LoadShapeColors paints 1 green and 2 red.
        /// </summary>
        public enum StatFieldDefinition
        {
            UnReviewed = 0,
            Accept = 1,
            Review = 2,
            NoImage = 3,
            CorruptImage = 4
        }

        /// <summary>
        /// Image review states of the report; same values as StatFieldDefinition.
        /// </summary>
        public enum imageReviewStatus
        {
            imageReview_Unreviewed = StatFieldDefinition.UnReviewed,
            imageReview_Accepted = StatFieldDefinition.Accept,
            imageReview_For_Review = StatFieldDefinition.Review,
            imageReview_Empty = StatFieldDefinition.NoImage,
            imageReview_Corrupt = StatFieldDefinition.CorruptImage
        }

        // shapefile fields added by AAMapUtilities.AddField (dBase names: at most 10 characters)
        public static string _strStatField = "AA_STAT";
        public static string _strDetailField = "AA_DETAIL";
        public static string _strPassFail = "AA_PASS";
        public static string _strFailReason = "AA_REASON";

        // texts written to the detail field
        public static string _strCorruptField = "Corrupt Image";
        public static string _strAbsentField = "No Image";

        // current planning / review trail files ("" when none)
        public static string _strPlanningFilePath = "";
        public static string _strReviewFilePath = "";

        // results of the reason dialogs
        public static string _strPlannerPointType = "";
        public static string _strReason = "";
        public static string _strReviewReason = "";
        public static string _strFullReviewReason = "";
        public static string _strReviewComment = "";

        // maximum number of characters of a point ID (longer IDs are truncated after a prompt)
        public static int _intIDLength = 20;

        // largest image (pixels) that is loaded
        public const int MAXHEIGHT = 50000;
        public const int MAXWIDTH = 50000;
    }
}
