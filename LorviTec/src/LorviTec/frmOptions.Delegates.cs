using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LorviTec
{
    /// <summary>
    /// Form for writing values to be dropped into the XML.
    /// </summary>
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Delegate to give the base application the loaded manual configuration data.
        /// </summary>
        /// <param name="ManualConfiguration">An ADO.NET DataTable containing data from the ManualOptionConfiguration-formmated XML.</param>
        public delegate void AddManualOptionConfigurationAddDelegate(DataTable ManualConfiguration);
    }
}
