using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail
{
    /// <summary>
    /// 订单明细面板的基类：网络订单（NetDetail）与扫码点餐（ScanDetail）共用主窗体、视图和外层明细
    /// </summary>
    public class DetailChildBase : UserControl
    {
        protected FrmMain mainForm;
        protected DefaultView view;
        protected Detail detail;

        public DetailChildBase(FrmMain _mainForm, DefaultView _view, Detail _detail)
        {
            this.mainForm = _mainForm;
            this.view = _view;
            this.detail = _detail;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public virtual void InitFace()
        {
        }

        public virtual void ProcessKey(KeyEventArgs e)
        {
        }

        /// <summary>
        /// 显示主窗体当前订单（mainForm.Bean.OrderData）
        /// </summary>
        public virtual void RefreshOrder()
        {
        }

        public virtual void SetEnabled()
        {
        }
    }
}
