/*
 * A DevExpress form set up by the designer-generated InitializeComponent; the second constructor
 * runs that setup first, then keeps the given chart XDocument in a field.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CRM_Solution_Manager_Common.Charts;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.Forms
{
    public partial class frmEditChartSeries : DevExpress.XtraEditors.XtraForm
    {
        private XDocument mDocument;

        public frmEditChartSeries()
        {
            InitializeComponent();
        }

        public frmEditChartSeries(XDocument ChartDocument)
            : this()
        {
            this.mDocument = ChartDocument;
        }
    }
}
