using Evmetor.Client.WinApps.POS.SysBase.Base;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    /// <summary>
    /// 选择台位
    /// </summary>
    public class FrmSelectBean : FrmBaseBean
    {
    }
}
