/*
 * Shows the sale cart header: a card-number button, buttons to hang up, retrieve and delete the
 * current order, a memo line, a member line and a weighing panel. Every method reads the current
 * order from mainForm.Bean.SaleOrder, which the main form and cart also use. Button clicks go
 * through buttons_click, which hides the cart's options popup, dispatches on the control's Name
 * and then returns focus to the choose list. SetEnabled derives button states from the order and
 * from the hung-up order count stored in btnSelectOrder.Tip.Count, then redraws the header text.
 * SelectOrderCount refreshes that count and calls SetEnabled, so each order-changing action ends
 * by calling it.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SelectOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Microsoft.Common;
using System.Linq.Expressions;
using Evmetor.Client.WinApps.POS.SysBase;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SetCard;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class CartHeader_Default : UserControl
    {
        /// <summary>
        /// Collaborators supplied by the constructor; the cart and view are refreshed or reset
        /// after actions, and mainForm gives access to the current order.
        /// </summary>
        private FrmMain mainForm;
        private ViewChoose.ChooseView view;
        private SaleCart cart;
        private CartHeader header;

        /// <summary>
        /// 商品代码接口类
        /// </summary>
        private ItemProxy itemProxy = new ItemProxy();

        /// <summary>
        /// Used for inserting, deleting and counting orders; a non-empty ErrMessage in its results
        /// is treated as failure.
        /// </summary>
        private SaleOrderProxy orderProxy = new SaleOrderProxy();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_mainForm"></param>
        /// <param name="_view"></param>
        /// <param name="_cart"></param>
        /// <param name="_header"></param>
        public CartHeader_Default(FrmMain _mainForm, ViewChoose.ChooseView _view, SaleCart _cart, CartHeader _header)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
            cart = _cart;
            header = _header;
        }

        /// <summary>
        /// Weighing panel visibility is read from and written to ModuleCache rather than to a field
        /// of this control.
        /// </summary>
        protected WeightInfoMode WeightMode
        {
            get
            {
                return ModuleCache.WeightInfoMode;
            }
            set
            {
                ModuleCache.WeightInfoMode = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs once the control loads, after the designer has set up its children.
            InitFace();

        }

        /// <summary>
        /// 功能按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, MouseEventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", ((Control)sender).Name, ((Control)sender).Text), GLogEnum.Button);

            // An open options popup of the cart list is hidden before any action, as pnlTop_Click
            // also does for clicks on the header panels.
            if (cart.cartList.frmoptions != null && cart.cartList.frmoptions.Visible)
            {
                cart.cartList.frmoptions.Visible = false;
            }
            // Dispatch uses the control's Name, so renaming a button in the designer detaches it
            // from its action.
            switch ((sender as Control).Name)
            {
                case "btnSetCard":
                case "lblConsumerCount":
                    SetCard();
                    break;
                case "btnSaveOrder":
                    SaveOrder();
                    break;
                case "btnSelectOrder":
                    SelectOrder();
                    break;
                case "btnDeleteOrder":
                    CancelOrder();
                    break;
                
            }

            // Focus goes back to the choose list after every click, including when the action
            // returned early.
            view.chooseList.SetFocus();


        }

        public void RefreshFace()
        {
            SetEnabled();
        }

        /// <summary>
        /// 设置按钮初始状态
        /// </summary>
        public void SetEnabled()
        {

            SaleOrderData orderData = mainForm.Bean.SaleOrder;

            //按钮有效性
            btnSaveOrder.Enabled = orderData != null && orderData.ItemList.Count > 0;    //存单
            // Retrieving needs at least one hung-up order and an empty cart: a count of 3 with no
            // items enables it, while a count of 3 with 2 items disables it.
            btnSelectOrder.Enabled = btnSelectOrder.Tip.Count > 0 && (orderData == null || orderData.ItemList.Count == 0);   //取单
            // Deleting needs items and an OrderId, which only orders that already have an id
            // carry.
            btnDeleteOrder.Enabled = orderData != null && orderData.ItemList.Count > 0 && !string.IsNullOrEmpty(orderData.OrderId);   //删单     

            
            // Button states are set first, then the card, memo and member text are redrawn from
            // the same order.
            RefreshData();

        }

        /// <summary>
        /// 切换显示
        /// </summary>
        public void SwitchWeightInfoBox()
        {
            // Flips the cached mode and applies it right away.
            if (WeightMode == WeightInfoMode.visible)
            {
                this.WeightMode = WeightInfoMode.hidden;
            }
            else
            {
                this.WeightMode = WeightInfoMode.visible;
            }
            this.ResetWeightInfoBox();

        }

        public void ResetWeightInfoBox()
        {
            if (WeightMode == WeightInfoMode.visible)
            {
                this.pnlWeightInfo.Visible = true;
                // The cart's header host is resized so the weighing panel has room: 198 when
                // shown, 120 when hidden.
                cart.carthd.Height = 198;

            }
            else
            {
                this.pnlWeightInfo.Visible = false;
                cart.carthd.Height = 120;

            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            // Clears the sample memo text set in the designer before any order is shown.
            lblMemoTxt.Text = "";
            btnSelectOrder.InitFace();
            ResetWeightInfoBox();
        }

        #region 功能按钮事件

        /// <summary>
        /// 设置牌号
        /// </summary>
        private void SetCard()
        {
            SaleOrderData orderData = mainForm.Bean.SaleOrder;
            if (orderData == null)
            {
                // With no current order an initial one is created, so a card number can be set
                // before any item is added.
                orderData = mainForm.Bean.CreateInitOrder();
            }
            FrmSetCard frm = new FrmSetCard()
            {
                CardNo = orderData.CardNo,
                ConsumerCount = orderData.ConsumerCount == 0 ? 1 : orderData.ConsumerCount,

            };
            // Values are copied back only on OK, but SetEnabled runs either way to redraw the card
            // button.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                orderData.CardNo = frm.CardNo;
                orderData.ConsumerCount = frm.ConsumerCount;

            }                      
            this.SetEnabled();
        }

        /// <summary>
        /// 挂单
        /// </summary>
        public void SaveOrder()
        {
            // SaveOrder is public, so this check applies the button's enabled rule to every
            // caller.
            if (!btnSaveOrder.Enabled)
                return;
            // GetData returns the live current order itself, already stamped as hung up with a
            // recomputed amount.
            SaleOrderData orderData = GetData();
            orderData.State = OrderState.HangUpStatus;
            if (orderData == null) return;

            // Items, card number and card availability are checked in turn; any failure stops the
            // save before the insert.
            if (!ValidateData(orderData)) return;
            if (!SetCardNo(orderData)) return;
            if (!SetCardTool.IsAvailableCardNo(orderData, orderData.CardNo))
            {
                return;
            }

            try
            {
                // Inserts the hung-up order through the proxy.
                SQLResult<SaleOrderData> result = orderProxy.Insert(orderData);

                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // On success the view resets to a new order, the hung-up count is refreshed and
                // the amount is logged with format 0.##, so 12.50 appears as 12.5.
                this.view.ResetOrder();
                SelectOrderCount();
                SpecialOperLogService.WriteSpecialOperLog(string.Format("进行挂单操作，挂单单号：{0},订单金额：{1}元", orderData.OrderNo, orderData.SaleAmount.ToString("0.##")), orderData?.OrderNo, LogAction.HangUp);
            }
            catch (Exception ex)
            {
                // Exceptions are logged as SQL errors and shown with the control's name as prefix.
                GLog.Instance.WriteLog(string.Format("CartHeader_Default:[{0}]", ex.Message), GLogEnum.SQLError);
                MessageBox.Show("CartHeader_Default:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// 取订单
        /// </summary>
        public void SelectOrder()
        {
            if (!btnSelectOrder.Enabled)
                return;
            // As with SaveOrder, the button's enabled state also guards direct calls.
            FrmSelectOrder frm = new FrmSelectOrder();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The chosen order replaces the current one, promotions are recalculated with
                // "add" and the list is redrawn.
                this.mainForm.Bean.SaleOrder = frm.Result;
                this.cart.cartList.CalculatePromotion("add");//重载订单与计算促销               
                this.cart.RefreshList(true);
            }
            // The count is refreshed whether or not an order was picked.
            SelectOrderCount();
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        private void CancelOrder()
        {
            // Operators without the DeleteBill grant, other than user code 1001, must get an OK
            // from the authority dialog to continue.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.DeleteBill)
            {
                if (!SysEnvironment.LoginData.OperatorData.UserCode.Equals("1001"))
                {
                    //管理员代码默认为1001
                    DialogResult Drs = SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.DeleteBill), false, null, true);
                    if (Drs != DialogResult.OK)
                    {
                        return;
                    }
                }

            }

            //判断是否已经保存订单            
            SaleOrderData orderData = mainForm.Bean.SaleOrder;
            // An order with an OrderId needs confirmation and a proxy delete; one without an id is
            // only cleared from the cart.
            if (!string.IsNullOrEmpty(orderData.OrderId))
            {
                if (SysUIAssistor.ShowConfirmWithOffset("真的废除吗(Y/N)?") != DialogResult.OK)
                {
                    return;
                }
                SQLResult<SaleOrderData> result = orderProxy.Delete(orderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    // On a delete error the message is shown and the cart keeps the order.
                    MessageBox.Show(result.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The cart is cleared only after a successful delete; Clear gets false here
                    // and true for an order without an id.
                    cart.Clear(false);  //清空
                    SpecialOperLogService.WriteSpecialOperLog(string.Format("进行删单操作，单号：{0}", mainForm.Bean.SaleOrder.OrderNo), mainForm.Bean.SaleOrder?.OrderNo, LogAction.Delete);
                }
            }
            else
            {
                cart.Clear(true);   //清空
            }

            // Both paths refresh the hung-up count and the cart's own button states.
            SelectOrderCount();
            cart.SetEnabled();
        }

        #endregion

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {

            //重载表头信息
            SaleOrderData orderData = mainForm.Bean.SaleOrder;

            //牌号
            btnSetCard.Text = orderData == null || orderData.CardNo == "" ? "牌号" : orderData.CardNo;

            //备注
            string strMemo = orderData == null || string.IsNullOrEmpty(orderData.Memo) ? "" : orderData.Memo;

            // Memos longer than 18 characters are cut: a 20-character memo shows its first 18
            // characters plus "...".
            if (strMemo.Length > 18) strMemo = strMemo.Substring(0, 18) + "...";
            lblMemoTxt.Text = strMemo;

            //会员
            string strMemberInfo = string.Empty;
            // Member text appears only for a MemberId above 0 and is cut after 30 characters in
            // the same way.
            if (orderData != null && orderData.MemberInfo != null && orderData.MemberInfo.MemberId > 0)
            {
                strMemberInfo = orderData.MemberInfo.MemberCode + "   " + orderData.MemberInfo.MemberTypeData.MemberTypeName;
            }
            if (strMemberInfo.Length > 30)
                strMemberInfo = strMemberInfo.Substring(0, 30) + "...";
            lblMember.Text = strMemberInfo;

        }

        #region 数据处理

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        private SaleOrderData GetData()
        {
            SaleOrderData orderData = this.mainForm.Bean.SaleOrder;
            // Create and update times get the same current timestamp string.
            string strDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            orderData.FromType = OrderFromType.CashierSave;
            orderData.State =  OrderState.HangUpStatus;
            orderData.UpdateTime = orderData.CreateTime = strDateTime;
            // SaleAmount is rebuilt from zero, so repeated saves do not add up; an item with 10
            // real, 2 attach, 1 child attach and 0.5 child price amount adds 13.5.
            orderData.SaleAmount = 0;

           
           

            foreach (SaleItemData item in orderData.ItemList)
            {
                orderData.SaleAmount += item.SaleRealAmount
                                        + item.AttachAmount
                                        + item.ChildAttachAmount
                                        + item.ChildddPriceAmount;
            }


            return orderData;


        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        private bool ValidateData(SaleOrderData _orderData)
        {
            // A null or empty item list shows a prompt and fails validation.
            if (_orderData.ItemList == null || _orderData.ItemList.Count == 0)
            {
                MessageBox.Show("必须选择【菜品】！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 编辑牌号
        /// </summary>
        /// <param name="_orderData"></param>
        /// <returns></returns>
        private bool SetCardNo(SaleOrderData _orderData)
        {
            // On success the header is redrawn so the new card number shows before the save
            // continues.
            if (SetCardTool.SetCard(_orderData, false))
            {
                this.RefreshData(); //刷新界面
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 快捷查询挂单列表数量
        /// </summary>
        public void SelectOrderCount()
        {
            try
            {
                // Counts hung-up orders of the operator's tenant with an empty time segment.
                SaleOrderQuery query = new SaleOrderQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.TimeSegment = "";
                query.State = OrderState.HangUpStatus;

                SQLResult<int> result = orderProxy.SelectCount(query);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("CartHeader_Default2:[{0}]", result.ErrMessage), GLogEnum.SQLError);
                    MessageBox.Show("CartHeader_Default2:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The tip count is what SetEnabled uses to enable retrieving, so SetEnabled is
                // called right after it changes.
                this.btnSelectOrder.Tip.Count = result.Data;
                this.SetEnabled();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("CartHeader_Default1:[{0}]", ex.Message), GLogEnum.SQLError);
                MessageBox.Show("CartHeader_Default1:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Wired to the top, memo and weighing panels so a click anywhere on the header hides the
        /// options popup.
        /// </summary>
        private void pnlTop_Click(object sender, EventArgs e)
        {
            if (cart.cartList.frmoptions != null && cart.cartList.frmoptions.Visible)
            {
                cart.cartList.frmoptions.Visible = false;
            }
        }
    }
}
