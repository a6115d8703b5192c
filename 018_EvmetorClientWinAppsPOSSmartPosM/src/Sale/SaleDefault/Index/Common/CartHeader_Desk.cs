/*
 * Shows a header strip for the sale cart with the desk name (or card number), order number and
 * member summary, read from the main form's Bean desk and sale order. On load, and whenever
 * RefreshFace or SetEnabled is called, the labels are rewritten through RefreshData. A mouse
 * handler clears the cart for a control named btnClear and then returns focus to the choose view's
 * list. Clicking the header hides the cart list's options form if it is showing.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartHeader_Desk : UserControl
    {
        /// <summary>
        /// mainForm's Bean supplies the desk and sale order read on every refresh, so it must be
        /// set before the control loads.
        /// </summary>
        private FrmMain mainForm;
        private ChooseView view;
        private SaleOrderProxy orderProxy = new SaleOrderProxy();
        private SaleCart cart;
        private CartHeader header;

        public CartHeader_Desk(FrmMain _mainForm, ChooseView _view, SaleCart _cart, CartHeader _header)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            cart = _cart;
            header = _header;
        }
        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so the designer placeholder texts are replaced with live
            // order data.
            InitFace();
        }


        private void buttons_click(object sender, MouseEventArgs e)
        {
            // The sender is assumed to be a Control; any other sender makes the Name lookups
            // throw.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.操作日志);
            switch ((sender as Control).Name)
            {
                case "btnClear":
                    CancelOrder();
                    break;
                default:
                    break;
            }
            // Focus returns to the choose list after every click, whichever button was pressed.
            view.chooseList.SetFocus();
        }

        public void RefreshFace()
        {
            SetEnabled();
        }

        #region 设置控件是否启用
        /// <summary>
        /// 设置控件是否启用
        /// </summary>
        public void SetEnabled()
        {
            SaleOrderData order = mainForm.Bean.SaleOrder;
            RefreshData();
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            RefreshData();
        }
        #endregion

        #region 撤单
        /// <summary>
        /// 点击“撤单”按钮
        /// </summary>
        private void CancelOrder()
        {
            SaleOrderData order = mainForm.Bean.SaleOrder;
            cart.Clear(true, "");
            // The cart re-evaluates its enabled state after it has been cleared.
            cart.SetEnabled();
        }
        #endregion

        #region 刷新数据
        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            DeskData desk = mainForm.Bean.DeskData;
            SaleOrderData order = mainForm.Bean.SaleOrder;
            //桌台号
            if (desk != null)
            {
                // The desk name wins; without a desk the order's card number is shown, or nothing
                // when there is no order.
                txtDesk.Text = desk.DeskName;
            }
            else
            {
                txtDesk.Text = order != null ? order.CardNo : string.Empty;
            }
            //订单号
            txtOrderNo.Text = order != null ? order.OrderNo : string.Empty;

            //会员信息
            string memberInfo = string.Empty;
            // Only a positive MemberId counts as a member; MemberTypeData is then dereferenced
            // without a null check.
            if (order != null && order.MemberInfo != null && order.MemberInfo.MemberId > 0)
            {
                memberInfo = order.MemberInfo.MemberCode + "   " + order.MemberInfo.MemberTypeData.MemberTypeName;
            }
            // For example, a 35-character text keeps its first 30 characters plus "...", giving
            // 33; exactly 30 characters stay unchanged.
            if (memberInfo.Length > 30)
            {
                memberInfo = memberInfo.Substring(0, 30) + "...";
            }

            lblMember.Text = memberInfo;
        }
        #endregion

        private void CartHeader_Desk_Click(object sender, EventArgs e)
        {
            if (cart.cartList.frmoptions != null && cart.cartList.frmoptions.Visible)
            {
                cart.cartList.frmoptions.Visible = false;
            }
        }
    }
}
