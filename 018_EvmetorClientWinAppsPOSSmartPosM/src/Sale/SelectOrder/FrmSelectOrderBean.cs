/*
 * Empty bean type for the processor; it adds nothing to FrmBaseBean.
 */
using Evmetor.Client.WinApps.POS.SysBase.Base;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder
{
    public class FrmSelectOrderBean : FrmBaseBean
    {
        public FrmSelectOrderBean()
        {
        }
    }
}
