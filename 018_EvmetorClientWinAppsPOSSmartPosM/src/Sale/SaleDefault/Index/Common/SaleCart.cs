/*
 * Hosts a point-of-sale cart that combines a header, an item list, a left action panel and one of
 * three bottom action panels, picked by mainForm.Caller ("desk", "trade" or anything else). Cart
 * commands are passed to those child controls, and the header is refreshed after them. The shared
 * state is mainForm.Bean.SaleOrder. Item edits, member changes, return mode, desk transfer and
 * payment all read or replace it, and a finished payment clears the cart and creates a fresh order
 * through CreateInitOrder. The child fields stay unset until InitFace and CreateLayout have run.
 * The three payment entry points share one busy flag, so a second payment call returns at once
 * while a first one is still running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Operator;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Odd;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Payment.Main;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;


using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SetCard;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.SetMember;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail;
using Timer = System.Windows.Forms.Timer;
using EasyConfig;
using EasyConfig.Model;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class SaleCart : UserControl
    {
        #region 功能

        /// <summary>
        /// Owning main form. Its Bean holds the current sale order, and its Caller value picks the
        /// layout variant that is used throughout this class.
        /// </summary>
        FrmMain mainForm = null;

        private ChooseView view;
        public CartHeader header;
        public CartList cartList;
        public ActionBottomPanel_Default bottomPanel;
        public ActionBottomPanel_Desk bottomPanel_desk;
        public ActionBottomPanel_Trade bottomPanel_trade;
        public ActionLeftPanel leftPanel;

        /// <summary>
        /// Busy flag for Pay(code), Pay() and QuickPay. It is set on entry and cleared in their
        /// finally blocks. A call that arrives while another is still inside one of them, for
        /// example from an event handled while a modal payment dialog is open, only logs and
        /// returns.
        /// </summary>
        private bool m_isProcessingPay = false;

        /// <summary>
        /// Backing field for IsReturnStatus; false means normal sale mode.
        /// </summary>
        bool m_isReturnStatus = false;

        /// <summary>
        /// The setter also stamps RETURN or SALE onto the current order's SaleType when an order
        /// exists. With no order only the flag changes, and SetMember applies the flag when it
        /// later creates an order.
        /// </summary>
        public bool IsReturnStatus
        {
            set
            {
                if (mainForm.Bean.SaleOrder != null) mainForm.Bean.SaleOrder.SaleType = (value ? SmartPosPro.LocalMode.BizCom.OrderType.RETURN : SmartPosPro.LocalMode.BizCom.OrderType.SALE);
                m_isReturnStatus = value;
            }
            get
            {
                return m_isReturnStatus;
            }
        }
        /// <summary>
        /// Kitchen-print flag. It starts true, and SetPrintState toggles it only for the desk
        /// caller.
        /// </summary>
        private bool m_isKitPrint = true;
        public bool IskitPrint
        {
            set
            {
                m_isKitPrint = value;
            }
            get
            {
                return m_isKitPrint;
            }
        }
        #endregion

        /// <summary>
        /// Stores only the main form and the choose view. The child controls are built later, from
        /// OnLoad through InitFace.
        /// </summary>
        public SaleCart(FrmMain _mainForm, ChooseView _view)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
        }
        /// <summary>
        /// Used by Open to add premium items to the transferred order and to save it.
        /// </summary>
        private SaleOrderProxy m_orderProxy = new SaleOrderProxy();
        /// <summary>
        /// Supplies stored pay flow records for an order whose pay list is empty, before any of the
        /// payment paths runs.
        /// </summary>
        private OfflineOrderProxy m_offlineOrderProxy = new OfflineOrderProxy();
        /// <summary>
        /// Config snapshot read once when the control is created. Open reads its wct3Config to
        /// decide whether a transferred order must wait for confirmation.
        /// </summary>
        private Config m_config = EasyConfigCy.Instance.Config;
        #region 界面创建

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Builds the face unless the caller is "desk" and mainForm reports IsInit. In that
            // case the existing child controls are left as they are.
            if (mainForm.Caller != "desk" || !mainForm.IsInit)
            {
                InitFace();
            }
        }

        /// <summary>
        /// Filter callback for FrmSelectDesk, run before it loads desks. It fills the DeskQuery
        /// passed in _data according to the action string, and any other action leaves the filter
        /// untouched.
        /// </summary>
        private void frmSelectDeskList_beforeLoadDesks(object sender, string _action, object _data)
        {
            DeskQuery _filter = _data as DeskQuery;
            if (_action == "transfer-order")
            {
                _filter.BillDate = SysEnvironment.WorkDate;
                _filter.TimeSegment = SysEnvironment.WorkTimeSegment;
                // The current desk is excluded from the targets. With no bean or no desk data, the
                // id falls back to 0.
                _filter.RemoveId = mainForm.Bean?.DeskData?.DeskId ?? 0L;
                _filter.State = SmartPosPro.LocalMode.BizCom.DeskState.OpensNotHeld;   //现状态等于有台
                // An order that spans several desks lists all of them in RemoveId_All as a
                // comma-joined string, so none of them can be picked as the target. For example,
                // desks 4 and 9 give "4,9". A single-desk order relies on RemoveId alone.
                if (mainForm.Bean.DeskData?.OrderData != null &&
                    mainForm.Bean.DeskData.OrderData.DeskList != null && mainForm.Bean.DeskData.OrderData.DeskList.Count > 1)
                {
                    int[] removeIdAll = mainForm.Bean.DeskData.OrderData.DeskList.Select(f => f.DeskId).ToArray();
                    _filter.RemoveId_All = string.Join(",", removeIdAll);
                }
                return;
            }
            if (_action == "transfer-item")
            {
                _filter.BillDate = SysEnvironment.WorkDate;
                _filter.TimeSegment = SysEnvironment.WorkTimeSegment;
                // Unlike transfer-order, this reads DeskData without null checks, so it needs a
                // desk to be set.
                _filter.RemoveId = mainForm.Bean.DeskData.DeskId;
                return;
            }
        }

        public void InitFace()
        {
            // Clearing the four host panels first lets InitFace run again without stacking
            // duplicate child controls.
            carthd.Controls.Clear();
            cartbd.Controls.Clear();
            areaRight.Controls.Clear();
            bannerFooter.Controls.Clear();

            header = new CartHeader(mainForm, view, this);
            cartList = new CartList(mainForm, view, this);
            leftPanel = new ActionLeftPanel(mainForm, view, this);

            // Only the bottom panel that matches the caller is created. The other two keep
            // whatever value they had (null on the first run), which is why SetEnabled and
            // CreateLayout_Choose branch on Caller in the same way.
            if (mainForm.Caller == "desk")
            {
                bottomPanel_desk = new ActionBottomPanel_Desk(mainForm, view, this);

                // The header underline offset is 67 for the desk and trade layouts and 93 for the
                // default one.
                bannerWork.HeaderBottomLineOffsetY = 67;
            }
            else if (mainForm.Caller == "trade")
            {
                bottomPanel_trade = new ActionBottomPanel_Trade(mainForm, view, this);

                bannerWork.HeaderBottomLineOffsetY = 67;
            }
            else
            {
                bottomPanel = new ActionBottomPanel_Default(mainForm, view, this);

                bannerWork.HeaderBottomLineOffsetY = 93;
            }

            CreateLayout();
        }

        #endregion

        #region 响应键盘

        public void ProcessKey(Keys keyCode)
        {
            cartList.ProcessKey(keyCode);
        }
        #endregion

        #region 刷新界面

        public void RefreshHeader()
        {
            header.RefreshFace();
        }

        /// <summary>
        /// The flag is passed on to the list. SetMember passes true, because by then the current
        /// order object may have been replaced.
        /// </summary>
        public void RefreshList(bool _isResetDataSource = false)
        {
            cartList.RefreshData(_isResetDataSource);
        }


        /// <summary>
        /// Only the default-layout panel is refreshed. When bottomPanel is null, as on a desk or
        /// trade build that is the first build, nothing happens.
        /// </summary>
        public void RefreshBottomPanel()
        {
            if (bottomPanel != null)
            {
                bottomPanel.RefreshData();
            }
        }
        #endregion

        #region 功能

        /// <summary>
        /// Returns the list's verdict. On success it re-enables the list, refreshes the header,
        /// empties the search box if it has text and puts focus back there, so the next entry goes
        /// into it. On false nothing else changes.
        /// </summary>
        public bool AddItem(ItemData _itemData)
        {
            if (cartList.AddItem(_itemData))
            {
                view.cart.cartList.SetEnabled();
                header.RefreshFace();
                if (!string.IsNullOrEmpty(view.chooseList.wsSearch.TextBox.Text))
                {
                    view.chooseList.wsSearch.TextBox.Text = "";
                }
                view.chooseList.wsSearch.TextBox.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Variant for an already built sale line. It adds the line and clears the search text
        /// unconditionally, without moving focus or reporting a result.
        /// </summary>
        public void AddItem(SaleItemData _saleItemData)
        {
            cartList.AddItem(_saleItemData);
            header.RefreshFace();
            view.chooseList.wsSearch.TextBox.Text = "";
        }

        public void ShowOptions(string _defaultPropertyCode = "all")
        {
            cartList.ShowOptions(_defaultPropertyCode);
            header.RefreshFace();
        }

        public void Reward()
        {
            cartList.Reward();
            header.RefreshFace();
        }

        public void Delete()
        {
            cartList.Delete("");
            header.RefreshFace();
        }

        public void AddQuantity()
        {
            cartList.AddSaleQuantity(null);
            header.RefreshFace();
        }

        public void SubQuantity()
        {
            cartList.SubSaleQuantity(null);
            header.RefreshFace();
        }

        public void Discount()
        {
            cartList.Discount();
            header.RefreshFace();
        }
        public void CancelDiscount()
        {
            cartList.CancelDiscount();
            header.RefreshFace();
        }

        //快餐 菜品叫起
        public void HuangUp()
        {
            // Acts only when cartList.dg has a current cell, and changes the SaleItemData bound to
            // that row. The item must be in the Producing state and have a nonzero ItemCategoryId.
            // Otherwise a prompt is shown and the state is left alone.
            if (cartList.dg.CurrentCell != null)
            {
                SaleItemData _data = cartList.dg.CurrentRow.DataBoundItem as SaleItemData;
                if (_data.ProgressState != SaleItemProgressStatus.Producing || _data.ItemCategoryId == 0L)
                {
                    SysUIAssistor.ShowPrompt("提示", "不是待打菜品，不能待叫!");
                    return;
                }
                // The state is changed on the bound object itself, and dg.Refresh follows so the
                // change is shown.
                _data.ProgressState = SaleItemProgressStatus.WaitProduce;
                cartList.dg.Refresh();
            }
        }
        //快餐 菜品全部待叫 
        public void AllHuangUp()
        {
            // Sets every row to WaitProduce with no state or category check, unlike HuangUp. It
            // also records this mode in cartList.isAllHandUp.
            cartList.dg.GetDataList<SaleItemData>().ForEach(f =>
            {
                f.ProgressState = SaleItemProgressStatus.WaitProduce;
            });
            cartList.isAllHandUp = true;
            cartList.dg.Refresh();
        }

        public void AllUnHuangUp()
        {
            // Reverse of AllHuangUp: every row goes back to Producing, and isAllHandUp is cleared.
            cartList.dg.GetDataList<SaleItemData>().ForEach(f =>
            {
                f.ProgressState = SaleItemProgressStatus.Producing;
            });
            cartList.isAllHandUp = false;
            cartList.dg.Refresh();
        }

        public void CancelHuangUp()
        {
            // Mirror of HuangUp: only a WaitProduce item with a nonzero category can be put back
            // to Producing.
            if (cartList.dg.CurrentCell != null)
            {
                SaleItemData _data = cartList.dg.CurrentRow.DataBoundItem as SaleItemData;
                if (_data.ProgressState != SaleItemProgressStatus.WaitProduce || _data.ItemCategoryId == 0L)
                {
                    SysUIAssistor.ShowPrompt("提示", "不是待叫菜品，不能取消!");
                    return;
                }
                _data.ProgressState = SaleItemProgressStatus.Producing;
                cartList.dg.Refresh();
            }
        }

        /// <summary>
        /// Moves the current order's items onto a desk. The operator picks a target desk, then Open
        /// lets them open it and saves a new order that carries the items.
        /// </summary>
        public void TransferDesk()
        {
            SaleOrderData _order = mainForm.Bean.SaleOrder;
            if (_order == null) return;

            // Return orders are refused with a prompt, before any dialog is shown.
            if (_order.SaleType != OrderType.SALE)
            {
                SysUIAssistor.ShowPrompt("只有销售单才能转桌台");
                return;
            }

            FrmSelectDesk _frmSelectDesk = new FrmSelectDesk();

            _frmSelectDesk.Action = "transfer-order";
            _frmSelectDesk.SelectedDeskTitle = "转移至 :";
            _frmSelectDesk.SourceOrderTitle = "订单 :";
            _frmSelectDesk.SelectedOrderTitle = "";
            _frmSelectDesk.OrderData = _order;
            // The callback narrows the desk list before it loads; the "transfer-order" branch of
            // frmSelectDeskList_beforeLoadDesks supplies the filter.
            _frmSelectDesk.BeforeLoadDesk = frmSelectDeskList_beforeLoadDesks;
            if (SysUIAssistor.ShowDialog(_frmSelectDesk) != DialogResult.OK)
            {
                return;
            }

            // Only the first selected desk is used.
            DeskData _master = _frmSelectDesk.ResultDeskList[0];//点单获得的桌台（转台字段）
            Open(_master, _order);
            // This flag is set after Open returns, whether or not Open's own dialog was confirmed.
            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
        }

        /// <summary>
        /// Opens deskData through FrmOpen. When the resulting order belongs to that desk, or has
        /// desk id 0, it moves saleOrderData's items into it, adds premium items, recomputes the
        /// amount, saves, prints and empties the cart. A null desk does nothing. saleOrderData must
        /// be non-null once the item move is reached.
        /// </summary>
        public void Open(DeskData deskData, SaleOrderData saleOrderData)
        {
            if (deskData == null)
            {
                return;
            }
            // Logs the move only when both an order and a desk name are present.
            if (saleOrderData != null && deskData.DeskName != null)
            {
                GLog.Instance.WriteLog(string.Format("订单[{0}]从号牌[{1}]转到桌台[{2}]", saleOrderData.OrderNo, saleOrderData.CardNo, deskData.DeskName), GLogEnum.Business);
            }
            DeskData _master = deskData;
            FrmOpen _frmOpenDesk = new FrmOpen();
            _frmOpenDesk.CurrentDate = SysEnvironment.WorkDate;
            _frmOpenDesk.TimeSegment = SysEnvironment.WorkTimeSegment;
            _frmOpenDesk.MasterDesk = _master;
            // Cancelling the open-desk dialog leaves the source order unchanged.
            if (_frmOpenDesk.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A result order bound to a different desk skips the move entirely and only reaches
            // the re-enable steps at the end.
            if (_master.DeskId == _frmOpenDesk.ResultOrder.DeskId || _frmOpenDesk.ResultOrder.DeskId == 0)
            {
                // This moves the items rather than copying them; the source order's item list is
                // emptied once the new order is saved.
                _frmOpenDesk.ResultOrder.ItemList.AddRange(saleOrderData.ItemList);
                try
                {
                    SaleOrderData _order = _frmOpenDesk.ResultOrder;
                    // AddPremium and Save report failure through ErrMessage. On either error the
                    // message is shown and the method returns before the source list is cleared,
                    // so the source order keeps its items.
                    var result = m_orderProxy.AddPremium(_order);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(this, result.ErrMessage, result);
                        return;
                    }
                    _order.SaleAmount = 0M;
                    // The amount is rebuilt from the lines, each adding SaleRealAmount,
                    // AttachAmount, ChildAttachAmount and ChildddPriceAmount. For example, lines
                    // of 20+2+0+1 and 15+0+0+0 give 38.
                    _order.SaleAmount = _order.ItemList.Sum(x => x.SaleRealAmount + x.AttachAmount + x.ChildAttachAmount + x.ChildddPriceAmount);

                    // When the wct3 ConfirmBeforeMakeOrder setting is "1", an order from the WCT3
                    // source is saved in the WaitConfirm state. An order already in that state is
                    // left as it is.
                    if (m_config != null && m_config.wct3Config != null && m_config.wct3Config.ConfirmBeforeMakeOrder == "1" && _order.FromType == OrderFromType.WCT3 && _order.State != OrderState.WaitConfirm)
                    {
                        _order.State = OrderState.WaitConfirm;
                    }

                    result = m_orderProxy.Save(_order);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowErrorMessage(this, result.ErrMessage, result);
                        return;
                    }
                    saleOrderData.ItemList.Clear();
                    _order.AuxData.Action = string.Empty;
                    SysUIAssistor.ShowPrompt("转桌台成功", string.Format("订单[{0}]在桌台[{1}]生成新订单[{2}]", saleOrderData.OrderNo, deskData.DeskName, _order.OrderNo));
                    // Prints through the desk module's ActionBottomPanel, which is created with
                    // null arguments only so its PrintOrder method can be called.
                    new SaleDesk.Index.Detail.ActionBottomPanel(null, null, null).PrintOrder(_order, _order.ItemList, "点餐-转桌台");
                    cartList.dg.ClearData();
                    cartList.dg.Refresh();

                }
                catch (Exception ex)
                {
                    // The exception is logged and shown, and execution then goes on to the
                    // re-enable step below.
                    GLog.Instance.WriteLog(string.Format("快餐转桌台异常:[{0}]", ex.Message), GLogEnum.Error);
                    SysUIAssistor.ShowErrorMessage(string.Format("快餐转桌台异常:[{0}]", ex.Message));
                }
            }
            // Pending window messages are processed before SetEnabled updates the enabled state of
            // the header, the list and the bottom panel.
            Application.DoEvents();
            this.SetEnabled();
        }

        /// <summary>
        /// Toggles return mode; the setter retags the current order. Then the list, the enabled
        /// state, the header and, for the default layout only, the pay list are updated for the new
        /// mode.
        /// </summary>
        public void Return()
        {
            IsReturnStatus = !IsReturnStatus;

            cartList.Return();
            cartList.SetEnabled();
            header.RefreshFace();

            if (bottomPanel != null)
            {
                bottomPanel.SetPayListEnabled();
            }
        }

        /// <summary>
        /// cartList.Clear decides whether the cart was cleared, with an optional prompt. When it
        /// reports false, the header and the choose list are not refreshed.
        /// </summary>
        public void Clear(bool _isShowPrompt = true, string message = "")
        {
            if (!cartList.Clear(_isShowPrompt, message))
            {
                return;
            }
            cartList.SetEnabled();
            header.RefreshFace();
            view.RefreshChooseList();
        }

        public void SetOrderDescription()
        {
            cartList.SetOrderDescription();
            header.RefreshFace();
        }

        public void SetDescription()
        {
            cartList.SetDescription(null);
            header.RefreshFace();
        }

        public void PlaceOrder()
        {
            MessageBox.Show("待与存储打通后实现!");
        }

        /// <summary>
        /// Online payment by pay-mode code. It checks permission and items, and restores the pay
        /// list from stored records if the list is empty. It then adds a rounding (ODD) pay line
        /// and hands the order to PaymentTool.MobilePay, with callbacks that tag the order, reset
        /// the cart after payment, or drop the rounding line on cancel.
        /// </summary>
        public void Pay(string _payModeCode, string CodePaytxt = "")
        {
            if (m_isProcessingPay)
            {
                GLog.Instance.WriteLog(string.Format("正在处理结账，无法反应[{0}]", _payModeCode), GLogEnum.Business);
                return;
            }
            m_isProcessingPay = true;
            try
            {
                // An operator without the SettleAccounts grant must get approval through
                // FrmGaveAuthority. Any result other than OK ends the payment.
                if (!SysEnvironment.LoginData.OperatorData.GrantOption.SettleAccounts)
                {
                    if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.SettleAccounts, 0)) != DialogResult.OK)
                    {
                        return;
                    }
                }
                if (mainForm.Bean.SaleOrder == null || mainForm.Bean.SaleOrder.ItemList.Count == 0)
                {
                    SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！", "", 30, null, true);
                    return;
                }

                // An order with no pay lines may already have payments stored offline, so they are
                // loaded back by order number. A lookup error is only logged, and payment
                // continues without them. "-2" is the lookup key used when OrderNo is null.
                if (mainForm.Bean.SaleOrder.PayList == null || mainForm.Bean.SaleOrder.PayList.Count == 0)
                {
                    var ret = m_offlineOrderProxy.SelectPayflowRecordsByOrderNo(mainForm.Bean.SaleOrder?.OrderNo ?? "-2");
                    if (!string.IsNullOrEmpty(ret.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]查看支付流水记录出错：{1}", mainForm.Bean.SaleOrder.OrderNo, ret.ErrMessage), GLogEnum.Error);
                    }
                    else if (ret.Data != null && ret.Data.Count > 0)
                    {
                        mainForm.Bean.SaleOrder.PayList = ret.Data;
                    }
                }

                // TrimOdd gives the rounding amount, and CreatPayItem_Odd replaces an earlier ODD
                // line with a line for it. A zero amount adds no line.
                decimal _odd = OddFace.TrimOdd(mainForm.Bean.SaleOrder);
                CreatPayItem_Odd(mainForm.Bean.SaleOrder, _odd);
                //==默认支付 参数
                MobilePayParameters _parameters = new MobilePayParameters();
                _parameters.CallerForm = mainForm;
                // Runs just before the mobile pay dialog: FromType is set to
                // OrderFromType.DingTalk, and SetCard is applied with true.
                _parameters.BeforeShowDialog += delegate (Object s, EventArgs e)
                {
                    SaleOrderData _order = mainForm.Bean.SaleOrder;
                    _order.FromType = OrderFromType.DingTalk;
                    SetCardTool.SetCard(_order, true);
                };
                // Runs after the dialog: it reloads the choose list data, clears the cart without
                // a prompt, starts a new order and forces a garbage collection.
                _parameters.AfterShowDialog += delegate (Object s, EventArgs e)
                {
                    view.chooseList.InitSellOffData(); //加载数据
                    Clear(false);
                    mainForm.Bean.CreateInitOrder();
                    GC.Collect();
                };
                // On cancel, the ODD lines are removed and their amount is added back into
                // SaleAmount.
                _parameters.CancelDialog += delegate (Object s, EventArgs e)
                {
                    ClearRoundAmount();
                };

                // This zero check runs after the ODD line was added, so the line is undone here
                // before returning.
                if (mainForm.Bean.SaleOrder.SaleAmount == 0)
                {
                    SysUIAssistor.ShowPrompt("应付金额为0,不能使用在线支付！");
                    ClearRoundAmount();
                    return;
                }
                PaymentTool.MobilePay(mainForm.Bean.SaleOrder, _payModeCode, SysEnvironment.MaskForm, _parameters, CodePaytxt);

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. The finally block still clears the busy
                // flag, as it does for every early return.
                GLog.Instance.WriteLog(string.Format("{1}结账异常:[{0}]", ex.Message, _payModeCode), GLogEnum.Error);
                return;
            }
            finally
            {
                m_isProcessingPay = false;
            }
        }
        /// <summary>
        /// Standard checkout through the FrmPay dialog, with the same busy guard, permission check,
        /// item check and pay-list reload as Pay(code), but without adding a rounding line.
        /// </summary>
        public void Pay()
        {
            if (m_isProcessingPay)
            {
                GLog.Instance.WriteLog(string.Format("正在处理结账，无法反应[{0}]", "default"), GLogEnum.Business);
                return;
            }
            m_isProcessingPay = true;
            try
            {
                if (!SysEnvironment.LoginData.OperatorData.GrantOption.SettleAccounts)
                {
                    if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.SettleAccounts, 0)) != DialogResult.OK)
                    {
                        return;
                    }
                }
                SaleOrderData _order = mainForm.Bean.SaleOrder;
                if (_order == null || _order.ItemList.Count == 0)
                {
                    SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！", "", 30, null, false);
                    return;
                }

                if (mainForm.Bean.SaleOrder.PayList == null || mainForm.Bean.SaleOrder.PayList.Count == 0)
                {
                    var ret = m_offlineOrderProxy.SelectPayflowRecordsByOrderNo(mainForm.Bean.SaleOrder?.OrderNo ?? "-2");
                    if (!string.IsNullOrEmpty(ret.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]查看支付流水记录出错：{1}", mainForm.Bean.SaleOrder.OrderNo, ret.ErrMessage), GLogEnum.Error);
                    }
                    else if (ret.Data != null && ret.Data.Count > 0)
                    {
                        mainForm.Bean.SaleOrder.PayList = ret.Data;
                    }
                }

                // FromType is set before SetCard runs. When SetCard returns false the payment
                // stops, and the changed FromType stays on the order.
                mainForm.Bean.SaleOrder.FromType = OrderFromType.DingTalk;
                if (!SetCardTool.SetCard(_order, false))
                    return;
                FrmPay _frmPay = FrmPay.Instance;

                // FrmPay.Instance is a shared form, so its fields are assigned before each use.
                // Setting OrderList to null stops a list left over from an earlier use from
                // carrying into this one. The form receives the result of Serial.Copy, not the
                // cart's own order object.
                _frmPay.Bean.SaleOrder = Microsoft.Common.Serial.Copy(mainForm.Bean.SaleOrder) as SaleOrderData;
                _frmPay.Bean.OrderList = null;
                //检查是否需要授权来完成关联会员的修改
                if (_order.MemberInfo != null)
                {
                    // With a member attached, Serial.Copy of the order is also passed as
                    // BeforeSetMemberOrder. Without a member, that field keeps whatever value the
                    // shared form already had.
                    _frmPay.Bean.BeforeSetMemberOrder = Microsoft.Common.Serial.Copy(_order) as SaleOrderData;
                }
                if (SysUIAssistor.ShowDialog(_frmPay, false) == DialogResult.OK)
                {
                    // BeginInvoke posts the choose list reload to run after the current message is
                    // handled, while the cart reset below runs right away.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        view.chooseList.InitSellOffData(); //加载数据
                    }));
                    // The order of these steps matters. The cart is cleared and data is uploaded,
                    // then CreateInitOrder makes the new order, and only then is IsReturnStatus
                    // set to false, so its setter tags the new order as SALE.
                    Clear(false);
                    new DataExchangeProxy().UploadData(true);
                    mainForm.Bean.CreateInitOrder();
                    IsReturnStatus = false;
                    cartList.Return();
                }
                // Runs whether or not the dialog returned OK.
                GC.Collect();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("{1}结账异常:[{0}]", ex.Message, "default"), GLogEnum.Error);
                return;
            }
            finally
            {
                m_isProcessingPay = false;
            }
        }
        /// <summary>
        /// One-tap checkout by pay-mode code through FrmPay, with the same guard and checks as
        /// Pay(). "CAS" pays in cash straight away without showing the form. Any other code shows
        /// the form and triggers that code's pay action once the form appears.
        /// </summary>
        public void QuickPay(string _payModeCode)
        {
            if (m_isProcessingPay)
            {
                GLog.Instance.WriteLog(string.Format("正在处理结账，无法反应QuickPay[{0}]", _payModeCode), GLogEnum.Business);
                return;
            }
            m_isProcessingPay = true;
            try
            {
                if (!SysEnvironment.LoginData.OperatorData.GrantOption.SettleAccounts)
                {
                    if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.SettleAccounts, 0)) != DialogResult.OK)
                    {
                        return;
                    }
                }
                SaleOrderData _order = mainForm.Bean.SaleOrder;
                if (_order == null || _order.ItemList.Count == 0)
                {
                    SysUIAssistor.ShowPromptWithOffset("请选择【菜品】！", "", 30, null, true);
                    return;
                }

                if (mainForm.Bean.SaleOrder.PayList == null || mainForm.Bean.SaleOrder.PayList.Count == 0)
                {
                    var ret = m_offlineOrderProxy.SelectPayflowRecordsByOrderNo(mainForm.Bean.SaleOrder?.OrderNo ?? "-2");
                    if (!string.IsNullOrEmpty(ret.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("订单[{0}]查看支付流水记录出错：{1}", mainForm.Bean.SaleOrder.OrderNo, ret.ErrMessage), GLogEnum.Error);
                    }
                    else if (ret.Data != null && ret.Data.Count > 0)
                    {
                        mainForm.Bean.SaleOrder.PayList = ret.Data;
                    }
                }

                mainForm.Bean.SaleOrder.FromType = OrderFromType.DingTalk;
                // SetCard is called with true here, as in the mobile path; false stops the
                // payment.
                if (!SetCardTool.SetCard(_order, true))
                    return;

                Refresh();
                //收银机的快捷支付现金单独处理
                if (_payModeCode == "CAS")
                {
                    FrmPay _frmPay = FrmPay.Instance;

                    // Here the pay form gets the cart's own order object and the member snapshot
                    // stored by SetMember, unlike Pay(), which passes results of Serial.Copy.
                    _frmPay.Bean.SaleOrder = mainForm.Bean.SaleOrder;
                    _frmPay.Bean.OrderList = null;
                    //检查是否需要授权来完成关联会员的修改
                    if (_order.MemberInfo != null)
                    {
                        _frmPay.Bean.BeforeSetMemberOrder = mainForm.Bean.BeforeSetMemberOrder;
                    }
                    // PayByCash returning false ends the payment. Success is then judged from the
                    // processor face's DialogResult, so a true return with any other result leaves
                    // the cart as it is.
                    if (!_frmPay.PayByCash())
                    {
                        return;
                    }
                    if (_frmPay.processor.Face.DialogResult == DialogResult.OK)
                    {
                        Clear(false);
                        new DataExchangeProxy().UploadData(true);
                        mainForm.Bean.CreateInitOrder();
                        IsReturnStatus = false;
                        cartList.Return();
                    }
                }
                else
                {
                    FrmPay _frmPay = FrmPay.Instance;

                    _frmPay.Bean.SaleOrder = mainForm.Bean.SaleOrder;
                    _frmPay.Bean.OrderList = null;

                    //点击快捷钮后，直接进入到支付方式选择界面来选择支付方式并完成支付
                    _frmPay.AfterShow = (send, ev) =>
                    {
                        // The handler removes itself first because the form is shared. Without
                        // that, a later showing of FrmPay would fire this quick-pay code again.
                        _frmPay.AfterShow = null;
                        _frmPay.paySelectPanel.QuickPayByCode(_payModeCode);
                    };

                    //检查是否需要授权来完成关联会员的修改
                    if (_order.MemberInfo != null)
                    {
                        _frmPay.Bean.BeforeSetMemberOrder = mainForm.Bean.BeforeSetMemberOrder;
                    }
                    // OK resets the cart as in Pay(). Any other result removes the ODD pay lines
                    // through ClearRoundAmount.
                    if (SysUIAssistor.ShowDialog(_frmPay, false) == DialogResult.OK)
                    {
                        Clear(false);
                        new DataExchangeProxy().UploadData(true);
                        mainForm.Bean.CreateInitOrder();
                        IsReturnStatus = false;
                        cartList.Return();
                    }
                    else
                    {
                        ClearRoundAmount();
                    }
                }
                GC.Collect();
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("QuickPay[{1}]结账异常:[{0}]", ex.Message, _payModeCode), GLogEnum.Error);
                return;
            }
            finally
            {
                m_isProcessingPay = false;
            }
        }
        #endregion

        public void SetFocus()
        {
            view.chooseList.SetFocus();
        }

        public bool SearchFocus
        {
            get
            {
                return view.chooseList.SearchFocus;
            }
        }

        /// <summary>
        /// Enables the header and the list, then the bottom panel that matches Caller. This relies
        /// on InitFace having created that panel for the same caller.
        /// </summary>
        public void SetEnabled()
        {
            header.SetEnabled();
            cartList.SetEnabled();
            if (mainForm.Caller == "desk")
            {
                bottomPanel_desk.SetEnabled();
            }
            else if (mainForm.Caller == "trade")
            {
                bottomPanel_trade.SetEnabled();
            }
            else
            {
                bottomPanel.SetEnabled();
            }
        }

        /// <summary>
        /// Lets the operator attach or remove a member, then recomputes member prices and
        /// promotions and refreshes the list and the header.
        /// </summary>
        public void SetMember()
        {
            if (mainForm.Bean.SaleOrder == null)
            {
                // With no current order, a new one is created and given the sale type of the
                // current return mode.
                mainForm.Bean.CreateInitOrder();
                mainForm.Bean.SaleOrder.SaleType = (IsReturnStatus ? SmartPosPro.LocalMode.BizCom.OrderType.RETURN : SmartPosPro.LocalMode.BizCom.OrderType.SALE);
            }
            SaleOrderData _order = mainForm.Bean.SaleOrder;
            if (_order == null)
            {
                return;
            }

            FrmSetMember _frmSetMember = new FrmSetMember();
            _frmSetMember.StartPosition = FormStartPosition.CenterParent;
            _frmSetMember.IsShowCloseButton = true;
            _frmSetMember.MemberInfo = _order.MemberInfo;
            // Cancelling keeps the current member and prices.
            if (_frmSetMember.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _order.MemberInfo = _frmSetMember.MemberInfo;
            if (_frmSetMember.MemberInfo != null)
            {
                // When a member is chosen, Serial.Copy of the order is stored as
                // BeforeSetMemberOrder, and QuickPay later hands it to the pay form.
                mainForm.Bean.BeforeSetMemberOrder = Microsoft.Common.Serial.Copy(_order) as SaleOrderData;
            }
            else
            {
                // Removing the member clears MemberId and undoes rate discounts. Lines with
                // DiscountType.DiscountRate go back to rate 100 at OriginalPrice, with reason and
                // type reset. ApplyResultData entries whose Source is "Member" are dropped from
                // Tag. Other discount types are kept.
                _order.MemberInfo = null;
                _order.MemberId = 0L;
                _order.ItemList.ForEach(i =>
                {
                    if (i.DiscountType == SmartPosPro.LocalMode.BizCom.DiscountType.DiscountRate)
                    {
                        i.DiscountReason = 0;
                        i.DiscountType = 0;
                        i.DiscountRate = 100M;
                        i.SalePrice = i.OriginalPrice;
                        if (i.Tag != null)
                            i.Tag = (i.Tag as List<ApplyResultData>).Where(l => l.Source != "Member").ToList();
                    }
                });
            }
            // With the SelfRegu setting on, a true result from SelfReGular(true) replaces the
            // current order with SaleProOrder. Otherwise Calculator.BrushMember reapplies member
            // discounts on the same order.
            if (new OtherSettingProxy("SelfRegu").GetSelfRegu())
            {
                if (cartList.SelfReGular(true))
                {
                    mainForm.Bean.SaleOrder = mainForm.Bean.SaleProOrder;
                }
            }
            else
            {
                new Calculator().BrushMember(_order); //刷新会员折扣
            }

            // CalculatePromotion works on mainForm.Bean.SaleOrder, which may now be the
            // replacement order, and RefreshList(true) rebinds the list to it.
            CalculatePromotion();
            RefreshList(true);
            header.RefreshFace();
        }
        /// <summary>
        /// 补单打印
        /// </summary>
        public void SetPrintState()
        {
            //单独独立时
            if (mainForm.Caller == "desk")
            {
                // For the desk caller this only toggles m_isKitPrint. From false it asks for
                // confirmation before setting true, and from true it sets false and shows a
                // prompt. Nothing below runs for the desk caller.
                if (!m_isKitPrint)
                {
                    if (SysUIAssistor.ShowConfirm("是否将所有菜品不打印厨打？") != DialogResult.OK)
                    {
                        return;
                    }
                    m_isKitPrint = true;
                }
                else
                {
                    m_isKitPrint = false;
                    SysUIAssistor.ShowPrompt("已取消补单操作");
                }

                return;
            }

            // Otherwise the promotion form opens only for an order with at least one item and at
            // least one entry in SystemParmProxy.regularDataList. Any other case returns silently.
            if (mainForm.Bean.SaleOrder == null)
            {
                return;
            }
            if (mainForm.Bean.SaleOrder.ItemList == null)
            {
                return;
            }
            if (mainForm.Bean.SaleOrder.ItemList.Count < 1)
            {
                return;
            }

            if (mainForm.Caller == "desk")
            {
                return;
            }

            if (SystemParmProxy.regularDataList.Count < 1)
            {
                return;
            }

            FrmSalesPromotion _salesPromotion = new FrmSalesPromotion(mainForm);
            // Chooses the order for the promotion form. With SelfRegu on, it is Serial.Copy of the
            // current order. With SelfRegu off, it is the same when a line with ItemId -1 carries
            // a ManuOrder or ManuReceipt discount; otherwise SelfReGular(false) runs and
            // SaleProOrder is used.
            if (new OtherSettingProxy("SelfRegu").SelfRegu)
            {
                _salesPromotion.SaleOrder = Microsoft.Common.Serial.Copy(mainForm.Bean.SaleOrder) as SaleOrderData;
            }
            else
            {
                if (mainForm.Bean.SaleOrder.ItemList.Find(x => (x.DiscountType == DiscountType.ManuOrder || x.DiscountType == DiscountType.ManuReceipt) && x.ItemId == -1) != null)
                {
                    _salesPromotion.SaleOrder = Microsoft.Common.Serial.Copy(mainForm.Bean.SaleOrder) as SaleOrderData;
                }
                else
                {
                    mainForm.chooseView.cart.cartList.SelfReGular(false);
                    _salesPromotion.SaleOrder = mainForm.Bean.SaleProOrder;
                }
            }
            // The form reports its result back through frm_sparameter.
            _salesPromotion.sparameter += new FrmSalesPromotion.Sparameter(frm_sparameter);
            // The left panel, and for the default layout the bottom panel, are disabled while the
            // modal form is open and enabled again after ShowDialog returns.
            mainForm.chooseView.cart.leftPanel.Enabled = false;
            if (mainForm.Caller != "desk" && mainForm.Caller != "trade")
            {
                mainForm.chooseView.cart.bottomPanel.Enabled = false;
            }
            _salesPromotion.ShowDialog();
            mainForm.chooseView.cart.leftPanel.Enabled = true;
            if (mainForm.Caller != "desk" && mainForm.Caller != "trade")
            {
                mainForm.chooseView.cart.bottomPanel.Enabled = true;
            }
        }

        /// <summary>
        /// Callback from the promotion form. It takes over the form's item list, rebinds the list,
        /// recalculates promotions with "add" and refreshes again without rebinding. It then
        /// updates the second screen and the customer display and returns focus to the view. The
        /// item list must be assigned before RefreshData(true) so the rebind sees the new items.
        /// </summary>
        private void frm_sparameter(SaleOrderData saleOrderData)
        {
            mainForm.Bean.SaleOrder.ItemList = saleOrderData.ItemList;
            cartList.RefreshData(true);
            cartList.CalculatePromotion("add");
            cartList.RefreshData(false);
            cartList.SecondScreenRefresh(false);
            cartList.CustDispllay(null);

            view.SetFocus();
        }

        public void SetQuantity()
        {
            cartList.SetQuantity();
            header.RefreshFace();
        }

        public void SwitchWeightInfoBox()
        {
            header.SwitchWeightInfoBox();
        }

        /// <summary>
        /// Takes every ODD pay line out of the order and adds their total back to SaleAmount. For
        /// example, ODD lines of 0.30 and 0.20 with a SaleAmount of 99.50 leave a SaleAmount of
        /// 100.00 and no ODD lines. With no ODD lines the amount stays the same.
        /// </summary>
        public void ClearRoundAmount()
        {
            SaleOrderData _order = mainForm.Bean.SaleOrder;

            decimal result = (from f in _order.PayList where f.PayAction == PayAction.ODD select f.PayAmount).Sum();
            _order.PayList.RemoveAll((PayItemData f) => f.PayAction == PayAction.ODD);
            _order.SaleAmount += result;
        }

        #region 界面布局

        private void CreateLayout()
        {
            // Creates its own ActionLeftPanel and stores it in leftPanel. This instance, not the
            // one made in InitFace, is the one docked into areaRight.
            ActionLeftPanel _actionLeft = leftPanel = new ActionLeftPanel(mainForm, view, this);
            _actionLeft.Dock = DockStyle.Fill;

            areaRight.Controls.Add(_actionLeft);

            CreateLayout_Choose();
        }

        private void CreateLayout_Choose()
        {
            // Places the header into carthd, cartList into cartbd and the caller's bottom panel
            // into bannerFooter, each docked to fill its host.
            Panel _service = carthd;
            Panel _list = cartbd;
            Panel _function = this.bannerFooter;

            Control _ctrl;
            _service.Padding = new Padding(0);
            _service.BackColor = Color.FromArgb(232, 233, 238);

            // This later White assignment is the color that takes effect for the header host.
            _service.BackColor = Color.White;

            //购物车头
            _service.Padding = new Padding(0);

            _ctrl = header;
            _ctrl.Padding = new Padding(0, 5, 0, 0);
            _ctrl.Dock = DockStyle.Fill;
            _service.Controls.Add(_ctrl);
            _ctrl.BringToFront();

            //购物车体
            _ctrl = cartList;
            _ctrl.Padding = new Padding(0, 0, 0, 0);
            _ctrl.Dock = DockStyle.Fill;
            _list.Controls.Add(_ctrl);
            _ctrl.BringToFront();

            //购物车【功能按钮】

            if (mainForm.Caller == "desk")
            {
                _ctrl = bottomPanel_desk;
            }
            else if (mainForm.Caller == "trade")
            {
                _ctrl = bottomPanel_trade;
            }
            else
            {
                _ctrl = bottomPanel;
            }
            // The branch above must match InitFace, which created only the panel for this caller.
            _ctrl.Padding = new Padding(0, 5, 0, 0);
            _ctrl.Dock = DockStyle.Fill;
            _function.Controls.Add(_ctrl);
            _ctrl.BringToFront();

            cartList.BringToFront();
        }


        #endregion

        #region 私有方法

        /// <summary>
        /// Replaces the order's rounding line. The loop removes the first ODD line it finds and
        /// stops. Then, for a nonzero amount, it appends a new ODD line for this order, tenant and
        /// branch, with the pay mode from SelectPayMode. For example, an existing ODD line of 0.20
        /// and an _odd of 0.40 leave one ODD line of 0.40.
        /// </summary>
        private void CreatPayItem_Odd(SaleOrderData _order, decimal _odd)
        {
            PayItemData _item = null;
            for (int i = 0; i < _order.PayList.Count; i++)
            {
                if (_order.PayList[i].PayAction == PayAction.ODD)
                {
                    _order.PayList.RemoveAt(i);
                    break;
                }
            }
            // A zero amount ends the method here: the old line has been dropped and no new line is
            // added.
            if (_odd == 0M)
            {
                return;
            }

            _item = new PayItemData();
            _item.OrderId = _order.OrderId;
            _item.OrderNo = _order.OrderNo;
            _item.PayCardNo = "";
            _item.TenantId = SysEnvironment.TenantData.TenantId;
            _item.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _item.PayAction = PayAction.ODD;
            _item.PayMode = SelectPayMode();
            _item.PayAmount = _odd;

            _order.PayList.Add(_item);
        }

        /// <summary>
        /// Uses the configured pay mode with code "ODD" when SystemParmProxy.payModeDataList has
        /// one. Otherwise it builds a record with that code, so the rounding line still carries a
        /// pay mode.
        /// </summary>
        private PayModeData SelectPayMode()
        {
            PayModeData _payMode = (from x in SystemParmProxy.payModeDataList
                                    where x.PayModeCode == "ODD"
                                    select x).FirstOrDefault();

            if (_payMode == null)
            {
                return new PayModeData()
                {
                    PayModeCode = "ODD",
                    PayModeName = "抹零"
                };
            }
            return _payMode;
        }
        /// <summary>
        /// Recalculates promotions on the current order with the "add" action. An ErrMessage is
        /// shown as a top error and reported as false; otherwise the method returns true, without
        /// reading the result's data.
        /// </summary>
        public bool CalculatePromotion()
        {
            SQLResult<bool> result = CalculateFace.Calculate(mainForm.Bean.SaleOrder, "add");
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowTopErrorMessage(result.ErrMessage);
                return false;
            }
            return true;
        }
        #endregion
    }
}
