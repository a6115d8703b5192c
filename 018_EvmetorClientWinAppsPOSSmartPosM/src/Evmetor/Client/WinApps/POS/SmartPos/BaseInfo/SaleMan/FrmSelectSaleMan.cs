/*
 * A masked flat dialog for choosing one salesperson; its text box, single-choice checkbox list,
 * message panel and labels all come from InitializeComponent.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.BaseInfo.SaleMan
{
    /// <summary>
    /// 选择营业员
    /// </summary>
    public partial class FrmSelectSaleMan : Microsoft.WinControls.Base.FlatMaskBase
    {
        /// <summary>
        /// The layout set in InitializeComponent allows only one ticked salesperson
        /// (IsOnlySelectOne) and does not allow an empty choice (IsAllowEmpty is false).
        /// </summary>
        public FrmSelectSaleMan()
        {
            InitializeComponent();
        }
    }
}
