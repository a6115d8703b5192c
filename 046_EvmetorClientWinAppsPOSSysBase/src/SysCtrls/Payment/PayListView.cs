/*
 * Shows the payment modes as a grid of icon buttons and, when one is picked, runs the matching
 * payment for the current sale order. LoadData filters the shared payment-mode list by Action,
 * hides a fixed set of codes and binds the rest to ckList. InitFace wires the click and
 * icon-drawing callbacks on that list. A click on a button that becomes checked, or
 * QuickPayByCode, reaches DispatchAction, which routes by Group and PayModeCode to a Show method.
 * Most Show methods pass a payment form to a ShowDialog overload that fills in the remaining
 * balance and raises BeforeShowDialog, then AfterShowDialog or AfterCancelDialog. Scan payment
 * instead calls PaymentTool.MobilePay directly and reports through the same hooks without showing
 * its form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Properties;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartLog;
using ContentItemDockStyle = Microsoft.WinControls.Default.ListView.ContentItemDockStyle;
namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public class PayListView : UserControl
    {
        /// <summary>
        /// Owner window handed to PaymentTool.MobilePay for scan payments; the dialogs opened
        /// through ShowDialog are shown without it.
        /// </summary>
        private IWin32Window m_mainFrom;
        /// <summary>
        /// Fallback member, returned by MemberInfo only when the sale order carries no member of
        /// its own.
        /// </summary>
        private MemberData m_merberInfo;

        public PayListView(IWin32Window _mainForm)
        {
            InitializeComponent();
            m_mainFrom = _mainForm;
        }

        #region 属性..
        /// <summary>
        /// 动作
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Compared with "Pay" in ShowCustom: that value opens FrmNewCustom for generic payment
        /// modes, and any other value, null included, opens FrmCustom.
        /// </summary>
        public string Call { get; set; }

        /// <summary>
        /// Set by SelectData to the list as it was before ShowData dropped the hidden codes, so
        /// GetPayMode can still find a hidden mode such as CAS without a server query. It stays
        /// null until LoadData has run.
        /// </summary>
        protected List<PayModeData> PayModeList { get; set; }

        /// <summary>
        /// Default spacing around each button. InitFace copies it into ckList, so a change made
        /// after InitFace does not reach the list.
        /// </summary>
        private Padding m_itemMargin = new Padding(5);

        /// <summary>
        /// ItemMargin
        /// </summary>
        public Padding ItemMargin
        {
            get { return m_itemMargin; }
            set { m_itemMargin = value; }
        }
        #endregion

        /// <summary>
        /// These are plain delegate fields, not events, so assigning one replaces any handler
        /// already set. The sender passed is the payment form, or this control for ItemClick. A
        /// BeforeShowDialog handler can set IsCancel on the form to stop the payment.
        /// </summary>
        public EventHandler BeforeShowDialog = null;
        public EventHandler AfterShowDialog = null;
        /// <summary>
        /// Raised only for the cash mode, with this control as sender and null args.
        /// </summary>
        public EventHandler ItemClick = null;
        public EventHandler AfterCancelDialog = null;

        public SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData SaleOrder { get; set; }

        /// <summary>
        /// The sale order's member wins when present. The value set here is returned only when
        /// SaleOrder or its MemberInfo is null. Dialogs passed to the FrmPayBase overload receive
        /// this value.
        /// </summary>
        public MemberData MemberInfo
        {
            get
            {
                if (SaleOrder != null && SaleOrder.MemberInfo != null) return SaleOrder.MemberInfo;
                return m_merberInfo;
            }
            set { m_merberInfo = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// InitFace wires this as the click callback. Unchecked buttons are ignored, so only a
        /// click that selects an item starts a payment. The sender must be a CheckBoxEx whose Data
        /// holds a PayModeData bound by ShowData.
        /// </summary>
        private void ckList_itemChick(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击按钮[{2}]:{0}", "Payment.PayListView", ((Control)sender).Name, ((Control)sender).Text), GLogEnum.Debug);
            CheckBoxEx cbSender = sender as CheckBoxEx;
            if (cbSender.Checked == false) return;
            PayModeData data = cbSender.Data as PayModeData;
            DispatchAction(data);
        }

        /// <summary>
        /// Rebinds the buttons from the shared payment-mode list. Action must be set before
        /// calling, since it decides which filter applies.
        /// </summary>
        public void LoadData()
        {
            SelectData();
        }
        /// <summary>
        /// 获取自动高度
        /// </summary>
        /// <returns></returns>
        public int GetHeight()
        {
            // Adds a 4-pixel margin to the list's content height. PageDown and IsCanPageDown use
            // this value as the total scrollable height.
            return ckList.GetAutoHeight() + 4;
        }

        public void ResetHeight()
        {
            // Gives the list the same height GetHeight reports, so it belongs after ShowData has
            // created the items.
            ckList.Height = ckList.GetAutoHeight() + 4;
        }

        public PayModeData GetPayMode(string _code)
        {
            // Looks in PayModeList first, then asks the server by tenant and code. A server error
            // is shown to the user and yields an empty PayModeData rather than null, while a query
            // with no rows yields null, so callers meet both. PayModeList must already be loaded,
            // because Where on a null list throws.
            PayModeData payData = PayModeList.Where(f => f.PayModeCode == _code).FirstOrDefault();
            if (payData == null)
            {
                var query = new SmartPosPro.LocalMode.BaseInfo.PayMode.PayModeQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.PayModeCode = _code;
                var result = new SmartPosPro.Proxy.BaseInfo.PayMode.PayModeProxy().Select(query);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                    return new PayModeData();
                }

                return result.Data.FirstOrDefault();
            }
            else
            {
                return payData;
            }
        }

        /// <summary>
        /// 根据会员ID设置是否可以使用会员储值卡和积分
        /// </summary>
        /// <param name="_value"></param>
        public void SetMemberEnabled(bool _value)
        {
            // Only the SAV and SCO buttons change. Refresh repaints the list so that
            // GetItemContent_ckList can redraw the icons of disabled buttons greyed.
            ckList.SetItemEnabled("SAV", _value);
            ckList.SetItemEnabled("SCO", _value);
            ckList.Refresh();
        }

        public void SetEnabled(bool _value)
        {
            ckList.Enabled = _value;
        }
        /// <summary>
        /// 往上翻页
        /// </summary>
        public void PageUp()
        {
            // Scrolls by moving the list down half the parent's height, clamped so that its top
            // never goes past the parent's top. Example with a 400-pixel parent: Top -300 becomes
            // -100; from -100 the result would be 100, so it is clamped to 0. Without a parent the
            // step is 0.
            int top = this.ckList.Top + (this.Parent?.Height ?? 0) / 2;
            if (top > 0)
            {
                top = 0;
            }
            this.ckList.Top = top;
        }
        /// <summary>
        /// 往下翻页
        /// </summary>
        public void PageDown()
        {
            // Pages only while the list's bottom (Top + GetHeight) lies at least 10 pixels below
            // the parent's bottom. Example with parent 400 and height 900: at Top 0 the test gives
            // 500, so Top becomes -200. At -400 it gives 100, so Top becomes -600. At -600 it
            // gives -100, so paging stops.
            if (this.ckList.Top - (this.Parent?.Height ?? 0) + this.GetHeight() >= 10)
            {
                this.ckList.Top = this.ckList.Top - (this.Parent?.Height ?? 0) / 2;
            }
        }
        /// <summary>
        /// 能否往上翻页
        /// </summary>
        /// <returns></returns>
        public bool IsCanPageUp()
        {
            // True whenever the list's top sits above the control's top, that is, after any
            // downward paging.
            return this.ckList.Top < 0;
        }
        /// <summary>
        /// 能否往下翻页
        /// </summary>
        /// <returns></returns>
        public bool IsCanPageDown()
        {
            // With a parent this is the same test PageDown applies before moving.
            return ((this.ckList.Top - this.Parent?.Height ?? 0) + this.GetHeight()) >= 10;
        }
        #region 扫码快捷支付不需要弹出窗口
        /// <summary>
        /// 根据支付编码快速支付
        /// </summary>
        /// <param name="_code"></param>
        public void QuickPayByCode(string _code)
        {
            // Only the code is set, so DispatchAction routes on the code plus whatever Group a
            // fresh PayModeData carries. No button state is touched.
            var payMode = new PayModeData { PayModeCode = _code };
            DispatchAction(payMode);
        }
        #endregion

        #region 界面显示..
        #region 分类

        /// <summary>
        /// Clicks do nothing until this has run, since it wires ItemClick and the icon callback.
        /// Each call appends another pair of rich items through SetItemContent_ckList.
        /// </summary>
        public void InitFace()
        {
            ckList.DisplayMember = "PayModeName";
            ckList.ValueMember = "PayModeCode";
            ckList.StatusMember = "";
            ckList.StatusTrueValue = "";
            ckList.StatusFalseValue = "";
            ckList.ItemMargin = ItemMargin;
            ckList.ItemWidth = 105;
            ckList.ItemHeight = 80;
            ckList.ItemCursor = Cursors.Hand;
            ckList.IsOnlySelectOne = true;
            ckList.IsIgnoreChecked = true;
            ckList.ItemClick = ckList_itemChick;
            ckList.GetItemContentHandler = GetItemContent_ckList;

            SetItemContent_ckList();
        }

        /// <summary>
        /// 设置分类状态显示
        /// </summary>
        public void SetItemContent_ckList()
        {
            var ls = ckList;

            // The name "Icon" is the key GetItemContent_ckList checks before supplying the
            // picture. IsDefaultContent false leaves this item's content to that callback.
            ls.RichItems.Add(item: new RichLabelItem() { Name = "Icon", Dock = ContentItemDockStyle.Center, LabelType = RichLabelType.Arc, IsFillLine = true, OffsetY = 10, OffsetX = 0, IsDefaultContent = false });
            // Bottom caption bound to PayModeName, the same member InitFace sets as the list's
            // display member.
            ls.RichItems.Add(item: new RichLabelItem
            {
                Dock = ContentItemDockStyle.Bottom,
                Quality = System.Drawing.Text.TextRenderingHint.AntiAlias,
                Font = this.ckList.Font,
                ForeColor = System.Drawing.Color.FromArgb(40, 40, 40),
                SelectedForeColor = System.Drawing.Color.FromArgb(40, 40, 40),
                OffsetY = -8,
                DisplayMember = "PayModeName",
                IsFillLine = true,
            });

        }
        /// <summary>
        /// 分类/手机列表显示/事件
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_caller"></param>
        /// <param name="_item"></param>
        /// <param name="_odata"></param>
        /// <param name="_defaultValue"></param>
        /// <param name="_lineCount"></param>
        /// <returns></returns>
        private object GetItemContent_ckList(System.Drawing.Graphics _g, object _caller, RichLabelItem _item, object _odata, object _defaultValue, int _lineCount)
        {
            // Draw callback. For the item named Icon it picks a bitmap from the bound mode's code
            // and greys it when the button is disabled; every other item keeps the default value.
            // For Icon items, _odata must be a PayModeData and _caller a CheckBoxEx, or the
            // dereferences throw.
            var cb = _caller as CheckBoxEx;
            var dr = _odata as PayModeData;

            object res = _defaultValue;

            if (_item.Name == "Icon")
            {
                switch (dr.PayModeCode)
                {
                    case "CRD":
                        res = Resources.pay_bank;
                        break;
                    case "ZFB":
                        res = Resources.pay_zifubao;
                        break;
                    case "SAV":
                        res = Resources.pay_storecard;
                        break;
                    case "WX":
                        res = Resources.pay_weixin;
                        break;
                    case "SCO":
                        res = Resources.pay_score;
                        break;
                    case "SXP"://双屏定制支付
                    case "SXP_ALI":
                    case "SXP_WX":
                        res = Resources.pay_evmetor;
                        break;
                    case "CCB":
                        res = Resources.pay_jianghanglong;
                        break;
                    case "CITICIB":
                        res = Resources.pay_zhongxinzhifu;
                        break;
                    case "SXYLP":
                        res = Resources.pay_unionBank;
                        break;
                    case "EF":
                        res = Resources.pay_yizhifu;
                        break;
                    case "COU":
                        res = Resources.pay_coupon;
                        break;
                    case "GZK":
                        res = Resources.pay_gzk;
                        break;
                    default:
                        // Codes with no picture of their own land here, generated modes included.
                        // Which picture they get depends on the SysEnvironment.IsBaked flag.
                        if (SysEnvironment.IsBaked)
                        {
                            res = Resources.pay_baked;
                        }
                        else
                        {
                            res = Resources.pay_custom;
                        }
                        break;
                }


                // Disabled buttons, such as SAV and SCO after SetMemberEnabled(false), get a
                // greyed copy of the chosen bitmap.
                if (!cb.Enabled)
                {
                    res = GraphicsTool.GetDisableImage(res as System.Drawing.Bitmap, true, 60);
                }
            }
            return res;
        }

        #endregion
        #endregion

        #region 点击支付方式..
        /// <summary>
        /// 分发调用的动作
        /// </summary>
        /// <param name="_payMode"></param>
        private void DispatchAction(PayModeData _payMode)
        {
            GLog.Instance.WriteLog(string.Format("支付方式分组[{1}]代号[{2}]:{0}", "Payment.PayListView", _payMode.Group, _payMode.PayModeCode), GLogEnum.Debug);
            #region 动态生成支付按钮时，获取支付方式编号
            // Group 4 modes go straight to scan payment whatever their code. SXYKT and SXYKTQ are
            // the exceptions: they fall through to the switch and, having no case there, reach
            // ShowCustom.
            if (_payMode.Group == 4 && _payMode.PayModeCode != "SXYKT" && _payMode.PayModeCode != "SXYKTQ")
            {
                this.ShowMobilePay(_payMode.PayModeCode);
                return;
            }
            #endregion


            // Fixed codes map to dedicated dialogs. Any code without a case goes to ShowCustom,
            // which checks the group again.
            switch (_payMode.PayModeCode)
            {
                case "WX":
                case "ZFB":
                case "SXP":
                case "EF":
                case "CITICIB":  // 中信银行
                case "CCB":// 建设银行
                    this.ShowMobilePay(_payMode.PayModeCode);
                    break;
                case "CRD":// 银联卡支付
                    this.ShowBank();
                    break;
                case "SCO":// 积分余额支付
                    this.ShowScore();
                    break;
                case "SAV": // 储值卡支付
                    this.ShowStoreCard();
                    break;
                case "CAS":// 现金支付
                    this.ShowCash();
                    break;
                case "IPMS_GZ":// 客房挂账支付
                    this.ShowIPMSRoom();
                    break;
                case "COU":
                    this.ShowCouponPayment();
                    break;
                case "GZK":
                    this.ShowBookupCard();
                    break;
                case "GH":// 工行聚合支付
                    this.ShowICBCPay(_payMode.PayModeCode);
                    break;
                default:
                    this.ShowCustom(_payMode);
                    break;
            }
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="_payModeCode"></param>
        private void ShowMobilePay(string _payModeCode)
        {
            // This form is only a carrier and is never shown. It is passed to BeforeShowDialog and
            // AfterShowDialog so that handlers see the code, order, amount and trade number in the
            // same shape as other payments.
            FrmPayBase pay = new FrmPayBase();
            pay.PayModeCode = _payModeCode; //支付方式
            pay.SaleOrder = SaleOrder;//销售订单

            //事件
            if (this.BeforeShowDialog != null)
            {
                this.BeforeShowDialog(pay, null);
                // Only a BeforeShowDialog handler can set IsCancel here; without one the payment
                // always proceeds.
                if (pay.IsCancel == true) return;
            }

            #region 存在活动时按销售流水重算订单金额
            decimal payAmount = 0;
            // When any line is discounted, the order total is checked against its lines. SaleOrder
            // must be set, since it is dereferenced here without a null test.
            if ((SaleOrder.ItemList != null) && SaleOrder.ItemList.Any(c => c.DiscountType != SmartPosPro.LocalMode.BizCom.DiscountType.None))
            {
                decimal otherPayAmount = 0;
                if ((SaleOrder.PayList != null) && SaleOrder.PayList.Any())
                {
                    var payAction = new SmartPosPro.LocalMode.BizCom.PayAction[] {
                        SmartPosPro.LocalMode.BizCom.PayAction.Pay,//支付
                        SmartPosPro.LocalMode.BizCom.PayAction.Increment,//补款
                        SmartPosPro.LocalMode.BizCom.PayAction.Decrement//退款

                    };
                    // Counts only payment rows whose action is Pay, Increment or Decrement.
                    otherPayAmount = SaleOrder.PayList.Where(f => payAction.AsEnumerable().Contains(f.PayAction)).Sum(c => c.PayAmount);
                }
                foreach (var s in SaleOrder.ItemList)
                {
                    // Each line contributes its real sale amount plus its three attached amounts.
                    payAmount += s.SaleRealAmount + s.AttachAmount + s.ChildAttachAmount + s.ChildddPriceAmount;
                }

                // Example: SaleAmount 90, other payments 10 and lines totalling 100 are equal, so
                // nothing changes. If the lines totalled 95, SaleAmount is reset to 95 and the
                // mismatch is logged as an error.
                if (SaleOrder.SaleAmount + otherPayAmount != payAmount)
                {
                    GLog.Instance.WriteLog(string.Format("PayListNewView_存在活动下，并且订单金额和销售流水金额对不上:重置前：{0}+{1}，重置后：{2}", SaleOrder.SaleAmount, otherPayAmount, payAmount), GLogEnum.Error);
                    SaleOrder.SaleAmount = payAmount;
                }
            }

            // The amount charged is the unpaid balance, rounded to two places with Math.Round's
            // default to-even rule. For example, 12.345 becomes 12.34 and 12.355 becomes 12.36.
            payAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
            #endregion

            pay.PayAmount = payAmount;
            //调用支付
            var resultData = PaymentTool.MobilePay(_payModeCode, payAmount,SaleOrder.OrderNo, m_mainFrom, needQuery:false);
            // A service error is shown as a prompt, and no further hook runs after
            // BeforeShowDialog.
            if (!string.IsNullOrWhiteSpace(resultData.ErrMessage))
            {
                SysUIAssistor.ShowPrompt(resultData.ErrMessage);
                return;
            }
            //支付失败或者取消支付
            if (resultData.Data.DialogResult != DialogResult.OK)
                return;
            //更新支付信息
            pay.TradeNo = resultData.Data.OutTenantRealBillNo;
            pay.PayModeCode = resultData.Data.OutPayWay;

            //事件
            if (this.AfterShowDialog != null)
                this.AfterShowDialog(pay, null);
        
        }

        /// <summary>
        /// 银联刷卡
        /// </summary>
        private void ShowBank()
        {
            // Takes the shared ShowDialog path, so the form gets the balance cap and the same
            // hooks as the other dialogs.
            FrmBank bank = new FrmBank();
            ShowDialog(bank);
        }
        /// <summary>
        /// 储值卡支付
        /// </summary>
        public void ShowStoreCard(bool isafter = false)
        {
            // Offline state blocks store-card payment before any form is built.
            if (Common.SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            FrmStoreCard _frmStoreCard = new FrmStoreCard();
            // The form is placed manually over the parent form's exact bounds, so ParentForm must
            // not be null here.
            _frmStoreCard.StartPosition = FormStartPosition.Manual;
            _frmStoreCard.Top = this.ParentForm.Top;
            _frmStoreCard.Left = this.ParentForm.Left;
            _frmStoreCard.Width = this.ParentForm.Width;
            _frmStoreCard.Height = this.ParentForm.Height;

            _frmStoreCard.PayModeCode = "SAV";
            _frmStoreCard.IsAutoPay = true;
            // With isafter, the form's own AfterShowDialog is replaced by a one-shot handler. The
            // handler clears itself first, so a repeated raise does nothing, then calls Save(true)
            // and sets m_isSaveData. Without isafter, the form keeps whatever handler it already
            // has.
            if (isafter)
            {
                _frmStoreCard.AfterShowDialog = delegate (object send, EventArgs ev)
                {
                    _frmStoreCard.AfterShowDialog = null;
                    _frmStoreCard.Save(true);                    
                    _frmStoreCard.m_isSaveData = true;
                    
                };
            }
            ShowDialog(_frmStoreCard, true);
        }

        /// <summary>
        /// 挂账卡
        /// </summary>
        private void ShowBookupCard()
        {
            // Applies the same offline block and full-parent placement as the store-card dialog,
            // for the GZK code.
            if (Common.SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            FrmBookupCard _frmBookupCard = new FrmBookupCard();
            _frmBookupCard.StartPosition = FormStartPosition.Manual;
            _frmBookupCard.Top = this.ParentForm.Top;
            _frmBookupCard.Left = this.ParentForm.Left;
            _frmBookupCard.Width = this.ParentForm.Width;
            _frmBookupCard.Height = this.ParentForm.Height;

            _frmBookupCard.PayModeCode = "GZK";
            ShowDialog(_frmBookupCard, true);
        }

        /// <summary>
        /// 积分余额支付
        /// </summary>
        private void ShowScore()
        {
            if (Common.SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }

            // Reuses the store-card form and tells the two apart only by the SCO code; no one-shot
            // save handler is attached.
            FrmStoreCard _frmStoreCard = new FrmStoreCard();
            _frmStoreCard.StartPosition = FormStartPosition.Manual;
            _frmStoreCard.Top = this.ParentForm.Top;
            _frmStoreCard.Left = this.ParentForm.Left;
            _frmStoreCard.Width = this.ParentForm.Width;
            _frmStoreCard.Height = this.ParentForm.Height;

            _frmStoreCard.PayModeCode = "SCO";
            ShowDialog(_frmStoreCard, true);
        }

        /// <summary>
        /// 动态生成的支付
        /// </summary>
        private void ShowCustom(PayModeData _payMode)
        {
            
            //自助收银
            if (_payMode.Group == 5)
            {
                // Group 5 modes open FrmSelfTicker, which also gets the whole PayModeData.
                // Overload resolution sends it to the FrmSelfTicker ShowDialog overload, which
                // does nothing when SaleOrder is null.
                var custom = new FrmSelfTicker();
                custom.payMode = _payMode;
                custom.PayModeCode = _payMode.PayModeCode;
                ShowDialog(custom);
                return;
            }
            

            // Call "Pay" picks FrmNewCustom and its own overload; any other Call value uses
            // FrmCustom.
            if (this.Call == "Pay")
            {
                FrmNewCustom _custom = new FrmNewCustom();
                _custom.PayModeCode = _payMode.PayModeCode;
                ShowDialog(_custom);
            }
            else
            {
                FrmCustom _custom = new FrmCustom();
                _custom.PayModeCode = _payMode.PayModeCode;
                ShowDialog(_custom);
            }

        }

        /// <summary>
        /// 客房挂账
        /// </summary>
        private void ShowIPMSRoom()
        {
            if (Common.SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }


            // A room charge must cover the whole order, so it is refused once any amount has been
            // paid. SaleOrder must be set here.
            if (SaleOrder.PayAmount != 0)
            {
                SysUIAssistor.ShowPromptWithOffset("已使用了其他支付方式，不能再挂账！");
                return;
            }


            FrmIPMSRoom frm = new FrmIPMSRoom();
            frm.PayModeCode = "IPMS_GZ";
            ShowDialog(frm, true);
        }

        /// <summary>
        /// 现金支付
        /// </summary>
        private void ShowCash()
        {
            // Cash opens no dialog here. The host handles it through ItemClick, and nothing
            // happens when no handler is set.
            if (this.ItemClick != null)
            {
                this.ItemClick(this, null);
            }
        }

        /// <summary>
        /// 优惠卷支付
        /// </summary>
        public void ShowCouponPayment(bool isafter=false)
        {
            if (Common.SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("【断网状态】不能使用！");
                return;
            }
            FrmCouponPayment _frmCouponPayment = new FrmCouponPayment();
            _frmCouponPayment.StartPosition = FormStartPosition.Manual;
            _frmCouponPayment.Top = this.ParentForm.Top;
            _frmCouponPayment.Left = this.ParentForm.Left;
            _frmCouponPayment.Width = this.ParentForm.Width;
            _frmCouponPayment.Height = this.ParentForm.Height;


            
            _frmCouponPayment.PayModeCode = "COU";
            // With isafter, a one-shot handler replaces the form's AfterShowDialog. It detaches
            // itself, saves only when SetCurrentCoupon returns true, and then marks the data as
            // saved.
            if (isafter)
            {
                _frmCouponPayment.AfterShowDialog = delegate (object send, EventArgs ev)
                {
                    _frmCouponPayment.AfterShowDialog = null;
                    bool bo = _frmCouponPayment.SetCurrentCoupon();
                    if(bo)
                    {
                        _frmCouponPayment.Save();                        
                        _frmCouponPayment.m_isSaveData = true;
                    }
                };
            }
            ShowDialog(_frmCouponPayment, true);
        }

        /// <summary>
        /// 工行聚合支付
        /// </summary>
        /// <param name="_payModeCode"></param>
        private void ShowICBCPay(string _payModeCode)
        {
            //支付余额
            decimal payAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());

            // Passes the rounded unpaid balance as PayAmount; whichever ShowDialog overload takes
            // the form also sets MaxAmount to that balance. SaleOrder must be set, since the
            // balance is read without a null test.
            FrmICBC pay = new FrmICBC();
            pay.PayAmount = payAmount;
            pay.PayModeCode = _payModeCode;
            pay.SaleOrder = SaleOrder;
            ShowDialog(pay);
        }
        #endregion

        #region 显示模式框..
        /// <summary>
        /// 显示模式框
        /// </summary>
        /// <param name="_frm"></param>
        private void ShowDialog(FrmPayBase _frm, bool _isDefaultDialog = false)
        {
            // Shared path for most dialogs. The order and member are copied in before
            // BeforeShowDialog so that handlers can inspect or adjust them. MaxAmount caps the
            // form at the rounded unpaid balance and is left unset when there is no order.
            _frm.SaleOrder = this.SaleOrder;
            _frm.MemberInfo = this.MemberInfo;

            if (_frm.SaleOrder != null)
            {
                _frm.SaleOrder = this.SaleOrder;
                _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
            }

            if (this.BeforeShowDialog != null)
            {
                this.BeforeShowDialog(_frm, null);
            }

            // When a handler has set IsCancel, the method ends here without showing the form.
            if (_frm.IsCancel == true) return;

            // A result other than OK raises AfterCancelDialog instead of AfterShowDialog. Either
            // way the form is disposed once the hook returns, so handlers must read what they need
            // before returning.
            if (_frm.ShowDialog() != DialogResult.OK)
            {
                if (this.AfterCancelDialog != null)
                {
                    this.AfterCancelDialog(_frm, null);
                }
                _frm.Dispose();
                return;
            }

            if (this.AfterShowDialog != null)
            {
                this.AfterShowDialog(_frm, null);
            }
            _frm.Dispose();
        }

        /// <summary>
        /// 显示模式框
        /// </summary>
        /// <param name="_frm"></param>
        private void ShowDialog(FrmNewCustom _frm, bool _isDefaultDialog = false)
        {
            // Unlike the FrmPayBase overload, this one shows nothing without an order and does not
            // copy SaleOrder or MemberInfo into the form.
            if (this.SaleOrder == null)
                return;
            _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
            if (this.BeforeShowDialog != null)
            {
                this.BeforeShowDialog(_frm, null);
            }

            if (_frm.IsCancel == true) return;

            if (_frm.ShowDialog() != DialogResult.OK)
            {
                if (this.AfterCancelDialog != null)
                {
                    this.AfterCancelDialog(_frm, null);
                }
                _frm.Dispose();
                return;
            }

            if (this.AfterShowDialog != null)
            {
                this.AfterShowDialog(_frm, null);
            }
            _frm.Dispose();
        }

        /// <summary>
        /// 显示模式框
        /// </summary>
        /// <param name="_frm"></param>
        private void ShowDialog(FrmSelfTicker _frm, bool _isDefaultDialog = false)
        {
            // Follows the same flow as the FrmNewCustom overload: with no order there is no
            // dialog, and only MaxAmount is filled in before BeforeShowDialog.
            if (this.SaleOrder == null)
                return;
            _frm.MaxAmount = decimal.Parse(Math.Round(SaleOrder.SaleAmount - SaleOrder.PayAmount, 2).ToString());
            if (this.BeforeShowDialog != null)
            {
                this.BeforeShowDialog(_frm, null);
            }

            if (_frm.IsCancel == true) return;

            if (_frm.ShowDialog() != DialogResult.OK)
            {
                if (this.AfterCancelDialog != null)
                {
                    this.AfterCancelDialog(_frm, null);
                }
                _frm.Dispose();
                return;
            }

            if (this.AfterShowDialog != null)
            {
                this.AfterShowDialog(_frm, null);
            }
            _frm.Dispose();
        }
        #endregion

        /// <summary>
        /// 查询数据
        /// </summary>
        private void SelectData()
        {
            // A null or empty Action means sale payment; any other value is kept as is. Every
            // value other than "sale-pay" takes the second filter.
            string action = string.IsNullOrEmpty(Action) && Action != "recharge" ? "sale-pay" : Action;
            List<PayModeData> _list = null;  //需要显示的支付方式
            if (action == "sale-pay")
            {
                // For sale payment, drops five codes and keeps only rows whose IsVisible reads
                // "true" in any letter case and whose TenantId is 0.
                _list = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode != "SXP_ALI" && x.PayModeCode != "SXP_WX" && x.PayModeCode != "MEITUAN" && x.PayModeCode != "SXP_UNIONPAY" && x.PayModeCode != "ELEMEORDER" && x.IsVisible.ToLower() == "true" && x.TenantId==0).ToList();
            }
            else
            {
                // Other actions also drop SAV and SCO and require IsCanApplyRecharge "Y". CAS
                // passes regardless of every other condition, even when it is not visible or not
                // marked for recharge.
                _list = SystemParmProxy.payModeDataList.Where(x => (x.PayModeCode != "SXP_ALI" && x.PayModeCode != "SXP_WX" && x.PayModeCode != "MEITUAN" && x.PayModeCode != "SXP_UNIONPAY" && x.PayModeCode != "ELEMEORDER" && x.PayModeCode != "SAV" && x.PayModeCode != "SCO" && x.IsVisible.ToLower() == "true" && x.IsCanApplyRecharge == "Y")
                || x.PayModeCode == "CAS").ToList();
            }
            // Stored before ShowData removes the hidden codes.
            PayModeList = _list;
            ShowData(_list, action);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData(List<PayModeData> _payModeList, string _action)
        {
            //不需要显示的
            string[] _arr = new string[] { "CAS", "ODD", "SYT", "SSWR", "MIANDAN", "BT" };
            // Only "recharge" keeps the CAS button; for any other action CAS is hidden even though
            // the filter above let it through. Example: Action "recharge" shows CAS plus the
            // rechargeable modes, while Action "sale-pay" shows no CAS button.
            if (_action.Equals("recharge"))
            {
                var _list = _arr.ToList();
                _list.Remove("CAS");
                _arr = _list.ToArray();
            }

            var ls = _payModeList.Where(f => !_arr.Contains(f.PayModeCode)).ToList();

            ckList.DataSource = ls;
            // Create builds one button per remaining mode, using the display, value and rich-item
            // settings applied by InitFace.
            ckList.Create();
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ckList = new CheckBoxListEx();
            this.SuspendLayout();
            // 
            // ckList
            // 
            this.ckList.Align = System.Windows.Forms.HorizontalAlignment.Left;
            this.ckList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ckList.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.VHCenter;
            this.ckList.BackColor = System.Drawing.Color.White;
            this.ckList.DataSource = null;
            this.ckList.DisabledMember = null;
            this.ckList.DisabledValue = null;
            this.ckList.DisplayMember = null;
            this.ckList.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckList.GetItemContentHandler = null;
            this.ckList.GridParameter = null;
            this.ckList.IsAllowEmpty = false;
            this.ckList.IsCanMoveParent = false;
            this.ckList.IsFullBounds = false;
            this.ckList.IsIgnoreChecked = false;
            this.ckList.IsOnlySelectOne = true;
            this.ckList.IsProcessing = false;
            this.ckList.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ckList.ItemBackColor = System.Drawing.Color.White;
            this.ckList.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.ckList.ItemCheckBoxBackColorMember = null;
            this.ckList.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.ckList.ItemForeColor = System.Drawing.Color.Gray;
            this.ckList.ItemHeight = 0;
            this.ckList.ItemMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ckList.ItemPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ckList.ItemRadius = 16;
            this.ckList.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Arc;
            this.ckList.ItemWidth = 0;
            this.ckList.Location = new System.Drawing.Point(0, 0);
            this.ckList.MouseOverBackColor = System.Drawing.Color.White;
            this.ckList.MouseOverForeColor = System.Drawing.Color.Black;
            this.ckList.Name = "ckList";
            this.ckList.SelectedBackColor = System.Drawing.Color.White;
            this.ckList.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.ckList.SelectedBottomLineOffsetY = 0;
            this.ckList.SelectedBottomLineWidth = 3;
            this.ckList.SelectedFont = null;
            this.ckList.SelectedForeColor = System.Drawing.Color.Gray;
            this.ckList.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.ckList.Size = new System.Drawing.Size(499, 340);
            this.ckList.StatusFalseValue = null;
            this.ckList.StatusMember = null;
            this.ckList.StatusTrueValue = null;
            this.ckList.TabIndex = 20;
            this.ckList.TextOffsetY = 0;
            this.ckList.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.ckList.ValueMember = null;
            // 
            // PayListView
            // 
            this.Controls.Add(this.ckList);
            this.Name = "PayListView";
            this.Size = new System.Drawing.Size(499, 340);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The list that holds every payment button. GetHeight, paging, enabling and binding all
        /// act on it.
        /// </summary>
        public CheckBoxListEx ckList;


        #endregion
    }
}
