/*
 * Ties the select-order form to its base processor, using the form as face, a new empty bean, and
 * the form's own SaleOrderProxy instance as proxy.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public class FrmSelectOrderProcessor : FrmBaseProcessor<FrmSelectOrder, FrmSelectOrderBean, SaleOrderProxy>
    {
        public FrmSelectOrderProcessor(FrmSelectOrder _ui)
        {
            this.Face = _ui;
            this.Bean = new FrmSelectOrderBean();
            this.Proxy = _ui.SaleOrderProxy;
        }
    }
}
