using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.BrowserCart;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.ViewDefault;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Scan
{
    /// <summary>
    /// 扫码点餐订单明细：左侧菜品列表，右侧整单操作按钮
    /// </summary>
    public class ScanDetail : DetailChildBase
    {
        public CartList cartList;
        public ScanActionLeftButtons leftButtons;
        public ScanActionBottomPanel footer;

        public ScanDetail(FrmMain _mainForm, DefaultView _view, Detail _detail)
            : base(_mainForm, _view, _detail)
        {
            // The status tabs set the cart's buttons before this panel is first shown, so the
            // children are built here rather than on load.
            InitFace();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void InitFace()
        {
            this.BackColor = System.Drawing.Color.White;
            this.Padding = new Padding(8);

            cartList = new CartList();
            cartList.Caller = "saleOrder";
            cartList.Dock = DockStyle.Fill;

            leftButtons = new ScanActionLeftButtons(mainForm, view, this);
            leftButtons.Dock = DockStyle.Right;

            footer = new ScanActionBottomPanel(mainForm);

            this.Controls.Add(cartList);
            this.Controls.Add(leftButtons);
        }

        public override void ProcessKey(KeyEventArgs e)
        {
            cartList.ProcessKey(e);
        }

        public override void RefreshOrder()
        {
            cartList.ShowData(mainForm.Bean.OrderData);
            leftButtons.SetFace();
            SetEnabled();
        }

        public override void SetEnabled()
        {
            cartList.SetEnabled();
            leftButtons.SetEnabled();
        }
    }
}
