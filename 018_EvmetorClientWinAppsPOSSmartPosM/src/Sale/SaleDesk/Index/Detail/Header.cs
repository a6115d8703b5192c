/*
 * Shows one desk's header: desk name, seat count, the current order's number, consumer count, memo
 * and member summary, plus buttons to switch orders, set the consumer count and reprint the whole
 * order. ShowData stores the desk and order index in m_deskData and m_curOrderIndex, and
 * SwitchOrder and SetConsumerCount later read both. Clicks on each button and on the label inside
 * it go to buttons_click, which dispatches by control name. SetEnabled runs after each load or
 * edit to hide the buttons that do not apply to the desk's current state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls.Default.Buttons;

using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartLog;


using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;


using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;


using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    /// <summary>
    ///  桌位头部
    /// </summary>
    public partial class Header : UserControl
    {
        #region 变量

        /// <summary>
        /// 系统门面
        /// </summary>
        FrmMain mainForm;

        /// <summary>
        /// 桌位视图
        /// </summary>
        DefaultView view;

        /// <summary>
        /// 订单明细
        /// </summary>
        Detail detail;

        /// <summary>
        ///  当前台桌信息
        /// </summary>
        DeskData m_deskData;

        /// <summary>
        /// 当前订单下标
        /// </summary>
        public int m_curOrderIndex = 0;

        /// <summary>
        ///  订单代理
        /// </summary>
        private SaleOrderProxy orderProxy = new SaleOrderProxy();
        #endregion

        /// <summary>
        /// Keeps the main form, the desk view and the order detail panel, so this header can print,
        /// reload the cart and refresh the desk list.
        /// </summary>
        public Header(FrmMain _mainForm, DefaultView _view, Detail _detail)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            detail = _detail;
        }

        #region  事件

        /// <summary>
        /// OnLoad runs SetEnabled; m_deskData is still null unless ShowData was called first, so
        /// the switch and consumer-count buttons start hidden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 加载台桌信息  
            InitFace();
            SetEnabled();
        }
        #endregion

        #region 方法

        /// <summary>
        /// The consumer-count and print buttons are wired through MouseClick and the switch-order
        /// button through MouseDown. Each button hosts a child label, so the label's name is
        /// matched as well; otherwise a click on the label text would do nothing.
        /// </summary>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            // 写入日志
            GLog.Instance.WriteLog(String.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text), GLogEnum.Click);
            // Dispatch is by the designer Name, so renaming a control silently disables its
            // action.
            string strName = (sender as Control).Name;
            switch (strName)
            {
                case "btnSwitchOrder":
                case "lblOrderCount":
                    // 切换订单
                    SwitchOrder();
                    break;
                case "btnConsumerCount":
                // The consumer count is only edited while the main cashier connection succeeds; on
                // failure a prompt is shown and nothing changes.
                case "lblConsumerCount":
                    // 连接主收银
                    if (!DataSyncProxy.TryConnect())
                    {
                        SysUIAssistor.ShowPromptWithOffset("连接主收银失败", "", 30);
                        return;
                    }
                    // 设置人数
                    SetConsumerCount();
                    break;
                case "printDesk":
                case "lbprintDesk":
                    // 整单补打
                    deskPrint();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        ///  加载台桌信息 
        /// </summary>
        /// <param name="_deskData"></param>
        public void ShowData(DeskData _deskData, int _orderIndex = 0)
        {
            // 初始化数据
            m_deskData = _deskData;
            // Stored so that SwitchOrder and SetConsumerCount work on the same order that is shown
            // here.
            m_curOrderIndex = _orderIndex;

            // A missing desk or an empty order list gives a null order, and the later branches
            // then blank or grey out the order fields.
            SaleOrderData order = (_deskData != null && _deskData.OrderList.Count > 0 ? _deskData.OrderList[_orderIndex] : null);

            // 初始化台桌等信息
            if (_deskData != null)
            {
                txtDesk.Text = _deskData.DeskName;
                txtSeatCount.Text = _deskData.SeatCount.ToString() + "座";
                // For example, an order with 4 consumers shows "( 4 )"; a desk without orders
                // shows "( 0 )".
                lblConsumerCount.Text = "( " + (order != null ? order.ConsumerCount.ToString() : "0") + " )";
            }
            else
            {
                txtDesk.Text = "";
                txtSeatCount.Text = "";
                lblConsumerCount.Text = "";
            }
            // 订单信息
            if (order != null)
            {
                txtOrderNo.Text = order.OrderNo;
                txtOrderNo.ForeColor = Color.Black;
            }
            else
            {
                txtOrderNo.Text = "桌位还没有关联订单!";
                txtOrderNo.ForeColor = Color.Silver;
            }

            // 切换订单
            if (_deskData != null && _deskData.OrderList != null && _deskData.OrderList.Count > 0)
            {
                // 订单数量
                int orderCount = (_deskData.OrderList != null ? _deskData.OrderList.Count : 0);
                // With 3 orders and _orderIndex 1 this shows "(3单-2)" and sets the corner tip to
                // 2, so the display counts from 1.
                lblOrderCount.Text = String.Format("({0}单-{1})", orderCount, _orderIndex + 1);
                btnSwitchOrder.CornerTip.Value = _orderIndex + 1;
                // 备注
                txtDescription.Text = order.Memo;
            }
            else
            {
                txtDescription.Text = "";
                lblOrderCount.Text = "0单";
                btnSwitchOrder.CornerTip.Value = 0;
            }

            //显示会员信息
            var objMemInfo = string.Empty;
            // Only an order with a positive MemberId counts as a member order; otherwise the
            // member line stays empty.
            if (order != null && order.MemberInfo != null && order.MemberInfo.MemberId>0)
            {
                objMemInfo = order.MemberInfo.MemberCode +"   " +order.MemberInfo.MemberTypeData.MemberTypeName;
            }
             // Longer text is cut to 30 characters plus "...", so the label never exceeds 33
             // characters.
             if (objMemInfo.Length>30) {
                 objMemInfo = objMemInfo.Substring(0, 30) + "...";
             }
            txtMember.Text = objMemInfo;
            // SetEnabled runs after the black colour set above and replaces it with grey 75,75,75
            // whenever the desk has orders.
            SetEnabled();

        }

        // 界面初始化
        private void InitFace()
        {
        }

        /// <summary>
        /// 整单补打厨打单
        /// </summary>
        private void deskPrint() {
            // Anything other than OK on the confirmation cancels the reprint.
            if(SysUIAssistor.ShowConfirmWithOffset("确定进行整单补打厨打单吗？", "", 30,null,false) != DialogResult.OK) 
                return;
            // Prints the main form's current order and its item list through the cart list.
            detail.cartList.PrintOrder(mainForm.Bean.OrderData, mainForm.Bean.OrderData.ItemList);
           
        }

        /// <summary>
        /// 切换订单
        /// </summary>
        private void SwitchOrder()
        {
            List<SaleOrderData> orderList = m_deskData.OrderList;
            // With zero or one order there is nothing to switch to, so the click is ignored.
            if (orderList == null || orderList.Count <= 1) return;
            int orderIndex = m_curOrderIndex;
            // Cycles forward through the orders and wraps around, e.g. with 3 orders index 2 goes
            // back to 0.
            if (orderIndex < (orderList.Count - 1))
            {
                orderIndex = orderIndex + 1;
            }
            else
            {
                // 指向第一个订单
                orderIndex = 0;
            }
            // 客单订单
            SaleOrderData order = orderList[orderIndex];
            // 加载订单
            lblOrderCount.Text = String.Format("({0}单-{1})", orderList.Count, orderIndex + 1);
            txtOrderNo.Text = order.OrderNo;
            btnSwitchOrder.CornerTip.Value = orderIndex + 1;
            lblConsumerCount.Text = "( " + order.ConsumerCount.ToString() + " )";
            //备注
            txtDescription.Text = order.Memo;
            //显示会员信息
            var objMemInfo = string.Empty;
            if (order != null && order.MemberInfo != null && order.MemberInfo.MemberId > 0)
            {
                objMemInfo = order.MemberInfo.MemberCode + "   " + order.MemberInfo.MemberTypeData.MemberTypeName;
            }
            if (objMemInfo.Length > 30)
            {
                objMemInfo = objMemInfo.Substring(0, 30)+"...";
            }
            txtMember.Text = objMemInfo;
            // 载入购物车
            detail.ShowOrder(orderIndex);
            m_curOrderIndex = orderIndex;
            detail.SetEnabled();
        }

        /// <summary>
        ///  设置用餐人数
        /// </summary> 
        private void SetConsumerCount()
        {
            // Edits the order that is currently shown, as selected by ShowData or SwitchOrder.
            SaleOrderData order = m_deskData.OrderList[m_curOrderIndex];
            // 设置用餐人数
            FrmInputNumeric frmInput = new FrmInputNumeric();
            frmInput.Prompt = "请设置用餐人数";
            frmInput.Value = (decimal)order.ConsumerCount;
            if (frmInput.ShowDialog() != DialogResult.OK)
                return;
            // A cancelled dialog or a value of 0 or less leaves the count unchanged.
            if (frmInput.Value <= 0) return;
            // The old count is kept so the in-memory order can be restored if saving fails.
            int oldConsumerCount = order.ConsumerCount;
            order.ConsumerCount = (int)frmInput.Value;
            // 修改订单用餐人数
            SQLResult<SaleOrderData> sqlResult = this.orderProxy.UpdateConsumerCount(order);
            // A non-empty ErrMessage counts as failure: the order gets its old count back, the
            // error is shown and nothing is refreshed.
            if (!String.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                order.ConsumerCount = oldConsumerCount;
                MessageBox.Show(sqlResult.ErrMessage, "系统提示",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 加载用餐人数
            lblConsumerCount.Text = "( " + order.ConsumerCount.ToString() + " )";
            // After a successful save the left panel is passed the order with its new count, and
            // the cart list and the desk list are refreshed.
            detail.leftPanel.AddPremium(order);
            detail.cartList.Refresh();
            SetEnabled();
            // 刷新做多列表
            view.deskList.RefreshDeskList(false);
        }

        public void SetEnabled()
        {
            DeskData deskData = m_deskData;
            // With no desk loaded, both action buttons are hidden and the rest of the method is
            // skipped.
            if (deskData == null)
            {
                btnSwitchOrder.Visible = false;
                btnConsumerCount.Visible = lblConsumerCount.Visible = false;
                return;
            }

            // Grey marks a desk without orders; dark grey shows a real order number.
            if (deskData.OrderList.Count == 0)
                txtOrderNo.ForeColor = System.Drawing.Color.Silver;
            else
                txtOrderNo.ForeColor = Color.FromArgb(75, 75, 75);

            // 当前桌位存在多个订单时，允许切换订单！
            btnSwitchOrder.Visible = lblOrderCount.Visible = (deskData.OrderList.Count > 1);
            // The consumer-count button follows the desk's OrderData rather than the order list
            // count.
            btnConsumerCount.Visible = lblConsumerCount.Visible = (deskData.OrderData != null);
        }
        #endregion



        
    }
}
