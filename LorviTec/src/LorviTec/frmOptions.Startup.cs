/*
 * Sets up the options dialog. The constructor stores only the options file path. The Load handler
 * builds four empty two-column comment tables, reads the file into them and into the static option
 * classes, and then runs the two populate steps.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LorviTec
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// An empty string means no file is read, and a save replaces it with the path just
        /// written.
        /// </summary>
        private string _strOptionsConfig = "";
        private string strXmlFileName = "";
        private clsStaticOptionsForShapes newOptions = new clsStaticOptionsForShapes();

        private DataTable _DataTableSurvey = new DataTable();
        private DataTable _DataTableAAV2 = new DataTable();
        private DataTable _DataTableReviewImage = new DataTable();
        private DataTable _DataTableReviewPoint = new DataTable();

        private bool dataGridSurveyPlannerEditMode = false;
        private bool dataGridAAV2EditMode = false;
        private bool dataGridReviewImageEditMode = false;
        private bool dataGridReviewPointEditMode = false;

        /// <summary>
        /// Options dialog over the options file optionsPath.
        /// </summary>
        public frmOptions(string optionsPath, int formType, string tempPath)
        {
            InitializeComponent();
            _strOptionsConfig = optionsPath;
        }

        /// <summary>
        /// Reads the options file into the static option classes and the four comment tables,
        /// then shows them in the form fields.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            // These tables replace the ones from the field initialisers, which have no columns.
            // The loader writes cells by the names Comment and Abbreviation, so these columns must
            // exist before it runs.
            _DataTableAAV2 = newCommentTable();
            _DataTableReviewImage = newCommentTable();
            _DataTableReviewPoint = newCommentTable();
            _DataTableSurvey = newCommentTable();

            loadMultipleFormOptions();
            populateDefaultShapeOptions();
            populateFixedScaleReviewOptions();
        }

        /// <summary>
        /// The loader, the grid styling and the saver all rely on these exact column names.
        /// </summary>
        private DataTable newCommentTable()
        {
            DataTable dataTableComments = new DataTable();
            dataTableComments.Columns.Add("Comment", typeof(string));
            dataTableComments.Columns.Add("Abbreviation", typeof(string));
            return dataTableComments;
        }
    }
}
