/*
 * Runs the member screen of the POS. An operator finds a member by typed text or a card read, then
 * recharges, refunds the last recharge, exchanges the card, reports loss or unfreezes, edits data
 * or password, adjusts score, views coupons or reprints the last recharge ticket. The loaded
 * member lives in the processor's Bean.MemberData, and every action reads it. Several actions end
 * by reselecting that member by code to refresh the view. Clicks enter through two dispatchers:
 * one for search and card reading, and one that blocks offline use and, for most buttons, requires
 * a loaded member first.
 */
using EasyConfig;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Exchange;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.MemberPromotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    /// <summary>
    /// Child form that hosts the member detail view and the action buttons. It delegates lookups
    /// and recharge writes to FrmMainProcessor.
    /// </summary>
    public class FrmMain : FrmBaseChild
    {
        /// <summary>
        /// Supplies the card-input setting that SetEnabled checks each time it runs.
        /// </summary>
        MemberSettingProxy m_membersettingproxy = new MemberSettingProxy();

        /// <summary>
        /// Payment mode codes whose refunds go back through PaymentTool.MobileReturn in
        /// OrderRefund. Codes not in this list are refunded without any external call.
        /// </summary>
        private string[] _paycode = new string[] { "ZFB", "WX", "SXP", "EF", "SXP_ALI", "SXP_WX", "CITICIB" };

        /// <summary>
        /// Used only by MemberRefund to find the member's most recent recharge record.
        /// </summary>
        private MemberService memberService = new MemberService();

        /// <summary>
        /// Embedded detail form. It is assigned only in InitFace, so ReloadData and SetEnabled
        /// depend on OnLoad having run.
        /// </summary>
        public Detail.FrmDetail detail;
        /// <summary>
        /// Holds the shared Bean with the current member. It also provides Proxy for card reads,
        /// lookups and loss reports, Select for reloading and Recharge for writing stored-value
        /// records.
        /// </summary>
        private FrmMainProcessor processor;

        /// <summary>
        /// The processor is created after the designer controls exist and receives this form. Bean
        /// and all actions go through it.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            this.processor = new FrmMainProcessor(this);
        }

        /// <summary>
        /// Exposes the processor's bean, so outside code sees the same MemberData that the buttons
        /// act on.
        /// </summary>
        public FrmMainBean Bean
        {
            get { return this.processor.Bean; }
        }

        /// <summary>
        /// Builds the search prompt and embeds the detail form after the base load has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }

        #region 键盘事件

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Also wired to the form's own KeyDown, so Enter searches from either the search box or
        /// the form. After the search, button states are re-applied and focus returns to the box.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Search();
                SetEnabled();
                this.SetFocus();
            }
        }

        #endregion

        #region 界面处理

        /// <summary>
        /// Becoming visible re-applies the timer and button states. Hiding drops the loaded member,
        /// so every member action needs a new search when the screen is shown again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                SetEnabled();
            }
            else
            {
                this.Bean.MemberData = null;
            }
        }
        /// <summary>
        /// 按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // The form tag fills {0} but appears last in the message; the control's Name and Text
            // fill {1} and {2}.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Member.FrmMain", (sender as Control).Name, (sender as Control).Text));

            switch ((sender as Control).Name)
            {
                case "btnSearch":
                    // The search button stays disabled while the synchronous search runs, so it
                    // cannot be pressed again until the lookup returns.
                    this.btnSearch.Enabled = false;
                    this.Search();
                    this.btnSearch.Enabled = true;
                    break;
                case "btnemploy":
                    this.Consumer();
                    break;
                case "btnGetCardId":
                    this.GetCardId();
                    break;
            }
            // Runs after every case, so captions and enabled states follow whatever member the
            // action left loaded.
            SetEnabled();
            SetFocus();
        }

        /// <summary>
        /// Dispatcher for member actions. It returns early when the sender is not a ButtonEx, when
        /// the station is offline, or when no member is loaded for a button that needs one.
        /// </summary>
        private void BreakNetwork_click(Object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Member.FrmMain", (sender as Control).Name, (sender as Control).Text));

            ButtonEx _btn = sender as ButtonEx;
            if (_btn == null)
            {
                return;
            }

            // Offline mode stops every button routed here, including add and reprint.
            if (SysEnvironment.IsBreakNetwork)
            {
                SysUIAssistor.ShowPromptWithOffset("当前为离线状态，不能操作");
                txtSearch.Focus();
                return;
            }

            // Only add and reprint may run without a loaded member. Every other case dereferences
            // MemberData.
            if (processor.Bean.MemberData == null && _btn.Name != "btnAdd" && _btn.Name != "btnRePrint")
            {
                SysUIAssistor.ShowPromptWithOffset("请查询会员后再操作");
                txtSearch.Focus();
                return;
            }
            switch (_btn.Name)
            {
                case "btnRecharge":

                    //判断是否储值会员
                    if (processor.Bean.MemberData.MemberTypeData.IsSaving == "0")
                    {
                        SysUIAssistor.ShowPrompt("充值提示", "当前会员不是储值会员，不能充值");
                        return;
                    }

                    // An operator without the saving grant must pass the authority dialog.
                    // Anything other than OK cancels the recharge.
                    if (!SysEnvironment.LoginData.OperatorData.GrantOption.MemberSaving)
                    {
                        if (SysUIAssistor.ShowMaskFlatDialog(new SysBase.ComDialogs.FrmGaveAuthority(SmartPosPro.LocalMode.BizCom.PosOperatorGrant.MemberSaving), false, null, true) != DialogResult.OK)
                        {
                            txtSearch.Focus();
                            return;
                        }
                    }

                    this.MemberRecharge();

                    break;
                case "btnExchange":
                    this.Exchange();
                    break;
                case "btnReportLoss":
                    // The button's caption is passed as the action. SetEnabled sets that caption
                    // from the member status, so one button both reports loss and unfreezes.
                    this.ReportLoss(btnReportLoss.Text);

                    break;
                case "btnEdit":
                    this.Add("edit");
                    break;
                // Registering a member is gated by its own grant, checked the same way as saving.
                case "btnAdd":
                    if (!SysEnvironment.LoginData.OperatorData.GrantOption.MemberRegister)
                    {
                        if (SysUIAssistor.ShowMaskFlatDialog(new SysBase.ComDialogs.FrmGaveAuthority(SmartPosPro.LocalMode.BizCom.PosOperatorGrant.MemberRegister), false, null, true) != DialogResult.OK)
                        {
                            txtSearch.Focus();
                            return;
                        }
                    }
                    this.Add("add");
                    break;
                case "btnEditPassword":
                    this.EditPassword();
                    break;
                case "btnScoChange":
                    this.ScoChange();
                    break;
                case "btnCoupon":
                    this.ViewCoupon();
                    break;
                // Refund uses the same stored-value checks as recharge: the member type must allow
                // saving, and the operator needs the saving grant or authority approval.
                case "btnRefund":
                    //判断是否储值会员
                    if (processor.Bean.MemberData.MemberTypeData.IsSaving == "0")
                    {
                        SysUIAssistor.ShowPrompt("退款提示", "当前会员不是储值会员，不能退款");
                        return;
                    }

                    if (!SysEnvironment.LoginData.OperatorData.GrantOption.MemberSaving)
                    {
                        if (SysUIAssistor.ShowMaskFlatDialog(new SysBase.ComDialogs.FrmGaveAuthority(SmartPosPro.LocalMode.BizCom.PosOperatorGrant.MemberSaving), false, null, true) != DialogResult.OK)
                        {
                            txtSearch.Focus();
                            return;
                        }
                    }

                    this.MemberRefund();
                    break;
                case "btnRePrint":
                    this.PrintRecharge();
                    break;
            }

            // Focus is restored after every handled case. The early returns above also set it
            // themselves.
            txtSearch.Focus();
        }

        /// <summary>
        /// Focuses the inner TextBox rather than the wrapper control.
        /// </summary>
        public void SetFocus()
        {
            txtSearch.TextBox.Focus();
        }

        /// <summary>
        /// Clears search text, the detail view and the loaded member. This needs detail to be set,
        /// so it only works after OnLoad.
        /// </summary>
        public override void ReloadData()
        {
            this.txtSearch.Text = "";
            this.detail.ShowData(null);
            this.processor.Bean.MemberData = null;
        }

        #endregion

        #region 业务逻辑处理

        /// <summary>
        /// Sets the search prompt and embeds a new detail form as a docked, non-top-level child of
        /// blkDetail.
        /// </summary>
        private void InitFace()
        {
            this.txtSearch.TextBox.InputPrompt = "刷卡、扫码、输入会员号、手机号";
            txtSearch.Text = "";
            // Stored in the field as well, so SetEnabled and ReloadData reach the same instance.
            Detail.FrmDetail _detail = detail = new Detail.FrmDetail(this);
            _detail.TopLevel = false;
            _detail.Visible = true;
            _detail.Dock = DockStyle.Fill;
            this.blkDetail.Controls.Add(_detail);
        }

        /// <summary>
        /// 窗口获取焦点时默认选中搜索框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Passes an empty code, unlike the reloads after edits, which pass the loaded member's
        /// MemberCode.
        /// </summary>
        private void Search()
        {
            this.processor.Select(string.Empty);
        }

        /// <summary>
        /// The same dialog handles "add" and "edit" and receives the current member, which may be
        /// null for add. Only an accepted edit triggers a reload.
        /// </summary>
        private void Add(string _action)
        {
            if (SysUIAssistor.ShowMaskFlatDialog(new FrmAdd() { Action = _action, Data = this.processor.Bean.MemberData }) != DialogResult.OK)
                return;
            if (_action == "edit")
            {
                this.processor.Select(this.processor.Bean.MemberData.MemberCode);
            }
        }

        /// <summary>
        /// Reloads the member only when the card exchange dialog returns OK.
        /// </summary>
        private void Exchange()
        {
            if (SysUIAssistor.ShowMaskFlatDialog(new FrmExchange() { Data = this.processor.Bean.MemberData }) != DialogResult.OK)
            {
                return;
            }

            this.processor.Select(this.processor.Bean.MemberData.MemberCode);
        }

        /// <summary>
        /// 读取会员卡
        /// </summary>
        /// <returns></returns>
        private void GetCardId()
        {
            // Resets the prompt first, so an earlier empty-card notice does not linger. Any
            // exception from the read is shown as a read failure.
            try
            {
                this.txtSearch.TextBox.InputPrompt = "刷卡、扫码、输入会员号、手机号";
                SQLResult<string> _result = this.processor.Proxy.GetCardID();
                // A non-empty error message means the read failed, and the search box is left
                // untouched.
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("读卡失败", _result.ErrMessage);
                    return;
                }
                // An empty card number shows the notice in the prompt. Refresh repaints the form
                // so the new prompt appears at once.
                if (string.IsNullOrEmpty(_result.Data))
                {
                    this.txtSearch.TextBox.InputPrompt = "[此卡是空卡]";
                    this.Refresh();
                    return;
                }
                // A successful read fills the search box and searches immediately.
                this.txtSearch.Text = _result.Data;
                this.Search();
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("读卡失败", ex.Message);
                return;
            }
        }


        #region 设置会员详细资料

        /// <summary>
        /// Syncs the clearing timer with the card-input setting, refreshes the detail view, then
        /// sets the loss button caption and the action button states from the loaded member's
        /// status.
        /// </summary>
        public void SetEnabled()
        {
            // Created lazily on first call and reused afterwards. Dispose stops and releases it.
            if (m_inputTimer == null)
            {
                m_inputTimer = new Timer();
                m_inputTimer.Interval = 500;
                m_inputTimer.Tick += new EventHandler(this.inputTimer_Tick);
            }

            // While the setting is on, the timer clears the search text every 500 ms, so typed
            // text survives less than half a second.
            if (m_membersettingproxy.IsMemberCardNotManualInput)
            {
                m_inputTimer.Start();
            }
            else
            {
                m_inputTimer.Stop();
            }

            // Detail states are refreshed even when no member is loaded. The member-specific steps
            // below are skipped in that case.
            if (this.detail != null)
            {
                this.detail.SetEnabled();
            }
            if (this.processor.Bean.MemberData == null)
                return;

            //会员挂失和解冻按钮显示切换
            if (this.processor.Bean.MemberData.Stauts == 1)
            {
                // Status 1 switches the caption to unfreeze. ReportLoss then sets status 0 when
                // given that text.
                this.btnReportLoss.Text = "解冻";
            }
            else
            {
                this.btnReportLoss.Text = "挂失";
            }

            //会员已挂失或过期置灰其它按键
            if (this.processor.Bean.MemberData.Stauts > 0)
            {
                this.btnEdit.Enabled = false;
                this.btnExchange.Enabled = false;
                this.btnEditPassword.Enabled = false;
                this.btnRecharge.Enabled = false;
                this.btnRefund.Enabled = false;
                this.btnScoChange.Enabled = false;
                this.btnCoupon.Enabled = false;
            }
            else
            {
                this.btnEdit.Enabled = true;
                this.btnExchange.Enabled = true;
                this.btnEditPassword.Enabled = true;
                this.btnRecharge.Enabled = true;
                this.btnRefund.Enabled = true;
                this.btnScoChange.Enabled = true;
                this.btnCoupon.Enabled = true;
            }
        }

        /// <summary>
        /// 会员下单
        /// </summary>
        private void EmployMember()
        {
            if (processor.Bean.MemberData == null)
            {
                SysUIAssistor.ShowPrompt("提示", "请选择会员再操作！");
                return;
            }
            if (processor.Bean.MemberData.Stauts != 0)
            {
                SysUIAssistor.ShowPrompt("提示", "当前会员卡为非正常状态，请确认会员状态！");
                return;
            }
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain form = SysEnvironment.saleForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;
            if (form == null || form.Bean == null && form.Bean.SaleOrder == null)
            {
                SysUIAssistor.ShowPrompt("提示", "界面出现了异常，请尝试进入点菜界面后在操作！");
                return;
            }
            if (form.Bean.SaleOrder.MemberId != 0)
            {
                if (form.Bean.SaleOrder.MemberId == processor.Bean.MemberData.MemberId)
                {
                    SysUIAssistor.ShowPromptWithOffset("点菜模式中已使用了该会员，无需再操作！", "", 0);
                    return;
                }
                if (SysUIAssistor.ShowConfirm("点菜模式中已使用了其他会员，是否还使用此会员！") != DialogResult.OK)
                {
                    return;
                }
            }
            form.Bean.SaleOrder.MemberInfo = processor.Bean.MemberData;
            form.Bean.SaleOrder.MemberId = processor.Bean.MemberData.MemberId;
        }

        /// <summary>
        /// Opens the recharge dialog for the loaded member and reloads it only on OK.
        /// </summary>
        private void MemberRecharge()
        {
            if (SysUIAssistor.ShowMaskFlatDialog(new FrmRecharge() { MemberInfo = processor.Bean.MemberData }) != DialogResult.OK)
            {
                return;
            }

            this.processor.Select(this.processor.Bean.MemberData.MemberCode);
        }

        /// <summary>
        /// 会员储值退款
        /// </summary>
        private void MemberRefund()
        {
            // Refunds only the member's latest recharge. It checks that record, builds a negative
            // mirror record, pays back through OrderRefund, marks the original refunded, writes
            // the mirror and prints a ticket.
            MemberData _memberData = this.processor.Bean.MemberData;

            // Finds the newest record of transaction type "1" for this member: ordered by operdate
            // descending, limited to one row.
            StoredValueQuery _query = new StoredValueQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.MemberId = _memberData.MemberId.ToString();
            _query.TransType = "1";
            _query.OrderBy = "a.operdate desc";
            _query.Limit = 1;
            _query.UploadState = SmartPosPro.LocalMode.BizCom.UploadState.NoCheck;

            SQLResult<StoredValueData> _dataResult = memberService.SelectStoredValueData(_query);
            if (!String.IsNullOrEmpty(_dataResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("退款异常", _dataResult.ErrMessage);
                return;
            }
            if (_dataResult.Data == null)
            {
                SysUIAssistor.ShowPrompt("退款异常", "未查找到该会员的相关充值记录");
                return;
            }
            // Type 5 is the type GetRefundData gives refund records. Either that type or a
            // Refunded state blocks a second refund.
            if (_dataResult.Data.TransType == 5 || _dataResult.Data.RefundState == SmartPosPro.LocalMode.BizCom.RefundState.Refunded)
            {
                SysUIAssistor.ShowPrompt("退款失败", "充值已退款, 不能再退款");
                return;
            }
            // For example, a remaining balance of 80 against a recharge of 100 is refused, because
            // the full recharge cannot be taken back.
            if (_memberData.RemainAmount < _dataResult.Data.SavingAmount)
            {
                SysUIAssistor.ShowPrompt("退款失败", "会员剩余余额不足, 不能退款");
                return;
            }
            // A recharge whose gift coupon has been used cannot be refunded.
            if (_dataResult.Data.IsUseCoupon)
            {
                SysUIAssistor.ShowPrompt("退款失败", "已使用充值赠送的优惠券，不能退款");
                return;
            }

            // The refund record is built before confirmation, so its payment name can choose the
            // confirm wording.
            StoredValueData _refundData = this.GetRefundData(_dataResult.Data);

            string _confirmTips = $"是否对最后一笔充值进行退款";
            // Any named payment other than cash gets the warning that money returns to the
            // original payment.
            if (!string.IsNullOrEmpty(_refundData.PaymentName) && _refundData.PaymentName != "现金")
            {
                _confirmTips = $"对最后一笔充值进行退款会将已支付的金额原路退回，是否继续操作！";
            }
            DialogResult _dialogResult = Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowConfirm("退款确认", _confirmTips);
            if (!_dialogResult.Equals(DialogResult.OK))
            {
                return;
            }

            // 记录单笔退款信息
            PayItemData _payItem = new PayItemData();
            // The same PayItemData instance is filled by OrderRefund and later passed to the
            // ticket printer.
            if (this.OrderRefund(_refundData, _payItem))
            {
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue.StoredValueDao _storedValueDao = new Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.StoredValue.StoredValue.StoredValueDao();
                // The original recharge is marked refunded before the mirror record is written. A
                // failure from Recharge returns after that mark and skips the reload.
                _dataResult.Data.RefundState = SmartPosPro.LocalMode.BizCom.RefundState.Refunded;
                _storedValueDao.UpdateRefundState(_dataResult.Data);
                // OrderRefund may have switched the payment of _refundData to cash, so the written
                // record reflects how the money actually went back.
                SQLResult<StoredValueData> _updateResult = processor.Recharge(_refundData, "退充值");
                if (!String.IsNullOrEmpty(_updateResult.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("退款异常", _updateResult.ErrMessage);
                    return;
                }

                // A print failure only shows a prompt. The success message and reload still
                // follow.
                try
                {
                    new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().PrintMemberRefund(_refundData, _memberData, _payItem);
                }
                catch (Exception ex)
                {
                    SysUIAssistor.ShowPrompt("退充值小票打印失败", ex.Message);
                }

                SysUIAssistor.ShowPromptWithOffset("退款成功");
            }

            // Runs whether OrderRefund succeeded or not, except after a Recharge error.
            this.processor.Select(this.processor.Bean.MemberData.MemberCode);
        }

        /// <summary>
        /// Returns true when the refund may be recorded. It looks up the original pay mode and the
        /// cash mode "CAS" and fills _payItem. Only codes in _paycode go through MobileReturn;
        /// every other code returns true with no external call.
        /// </summary>
        public bool OrderRefund(StoredValueData _data, PayItemData _payItem)
        {
            PayModeQuery _query = new PayModeQuery();

            // A failed lookup of either pay mode stops the refund with the same missing-data
            // prompt.
            _query.PayModeId = (int)_data.PaymentId;
            var _payModeProxy = new SmartPosPro.Proxy.BaseInfo.PayMode.PayModeProxy();
            var _payMode = _payModeProxy.SelectById(_query);
            if (!string.IsNullOrEmpty(_payMode.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("退款异常", "检查本地支付方式数据是否缺失。");
                return false;
            }

            // The cash mode is fetched up front, so a failed mobile return can fall back to it.
            var _payClass = _payModeProxy.SelectById(new PayModeQuery { PayModeCode = "CAS" });
            if (!string.IsNullOrEmpty(_payClass.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("退款异常", "检查本地支付方式数据是否缺失。");
                return false;
            }

            string _payModeCode = _payMode.Data.PayModeCode;
            string _payModeName = _payMode.Data.PayModeName;

            _payItem.PayMode = _payMode.Data;
            _payItem.OrderNo = _data.BillNo;
            _payItem.PayCardNo = _data.PayCardNo;
            // RealAmount here is the negated amount from GetRefundData; a 100 recharge gives a
            // PayAmount of -100.
            _payItem.PayAmount = _data.RealAmount;
            _payItem.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // 移动退款
            if (_paycode.Contains(_payMode.Data.PayModeCode))
            {
                // The bill number logged is the new refund number, not the original recharge's.
                GLog.Instance.WriteLog("订单[" + _data.BillNo + "]移动退款", GLogEnum.Http);

                // An error message means the return failed outright, and nothing is recorded.
                var _result = Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.PaymentTool.MobileReturn(_payModeCode, _payItem, _payItem.PayAmount, this);

                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt(_payModeName + "退款失败", _result.ErrMessage);
                    return false;
                }

                // A cancelled payment dialog offers three choices. Yes records the refund as cash,
                // No retries the whole method, and Cancel abandons it.
                if (_result.Data.DialogResult == DialogResult.Cancel)
                {
                    DialogResult dr = MessageBox.Show(this, "原路退回失败，是否线下处理 \r\n，是：退回现金 否：再试一次 取消：退出?", "退款提示", MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        // Rewriting the payment on _data changes the refund record that
                        // MemberRefund writes next.
                        _data.PaymentId = _payClass.Data.PayModeId;
                        _data.PaymentName = _payClass.Data.PayModeName;
                    }
                    else if (dr == DialogResult.No)
                    {
                        // A retry queries both pay modes again and refills the same _payItem.
                        return this.OrderRefund(_data, _payItem);
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        return false;
                    }

                }
            }
            // Reached for non-mobile codes, for a mobile return that was not cancelled, and after
            // choosing cash.
            return true;
        }


        /// <summary>
        /// 补打充值小票
        /// </summary>
        private void PrintRecharge()
        {
            // Reprints the newest transaction-type "1" record made by the current operator,
            // whichever member it belongs to. It then loads that member by id for the ticket.
            StoredValueQuery _query = new StoredValueQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // The filter is the logged-in operator rather than a member, which is why this button
            // works with no member loaded.
            _query.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            _query.TransType = "1";
            _query.OrderBy = "a.operdate desc";
            _query.Limit = 1;
            _query.UploadState = SmartPosPro.LocalMode.BizCom.UploadState.NoCheck;
            SQLResult<StoredValueData> _result = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.StoredValue.StoredValue.StoredValueProxy().SelectById(_query);
            if (!String.IsNullOrEmpty(_result.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("补打异常", _result.ErrMessage);
                return;
            }
            if (_result.Data == null)
            {
                SysUIAssistor.ShowPrompt("补打异常", "无记录可补打");
                return;
            }

            // The lookup is by id only; code and phone are cleared.
            MemberQuery _memberQuery = new MemberQuery();
            _memberQuery.MemberId = _result.Data.MemberId;
            _memberQuery.MemberCode = String.Empty;
            _memberQuery.Phone = String.Empty;
            SQLResult<MemberData> _memberResult = this.processor.Proxy.SelectById(_memberQuery);
            if (!String.IsNullOrEmpty(_memberResult.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("补打异常", _memberResult.ErrMessage);
                return;
            }
            if (_memberResult.Data == null)
            {
                SysUIAssistor.ShowPrompt("补打异常", "会员不存在");
                return;
            }

            PayItemData _payItem = new PayItemData();
            _payItem.PayMode = new PayModeData() { PayModeId = _result.Data.PaymentId, PayModeName = _result.Data.PaymentName };
            _result.Data.MemberInfo = _memberResult.Data;
            try
            {
                string _warning = string.Empty;
                // MemberInfo and _memberResult.Data are the same object, so both ticket arguments
                // see the lowered score. For example, RemainScore 500 with RewardScore 50 prints
                // 450.
                _result.Data.MemberInfo.RemainScore = (int)((decimal)_result.Data.MemberInfo.RemainScore - _result.Data.RewardScore);
                // Prints only when the "PrinterOpened" parameter is "Y". The default "N" applies
                // when the parameter is absent, and the warning is shown instead.
                if (Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1) != "Y")
                {
                    _warning = string.Format("小票打印设置未开启");
                }

                if (string.IsNullOrEmpty(_warning))
                {
                    // The final true is passed only on this reprint path.
                    new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate().PrintMemberRecharge(_result.Data, _memberResult.Data, _payItem,true);
                    _warning = string.Format("打印成功");
                }
                Evmetor.Client.WinApps.POS.SysBase.Com.SysUIAssistor.ShowPromptWithOffset(_warning);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("充值小票打印失败", ex.Message);
            }
        }

        /// <summary>
        /// 挂失
        /// </summary>
        /// <param name="_action"></param>
        private void ReportLoss(string _action)
        {
            // The prompt wording comes from the caption, so it reads as either loss or unfreeze.
            if (SysUIAssistor.ShowConfirmWithOffset(String.Format("确定要对此会员{0}吗?", _action)) != DialogResult.OK)
            {
                return;
            }

            // Any text other than "解冻" sets status 1. The status is written to the loaded member
            // before the call and is put back if the call fails. The reload runs only on
            // success.
            var _oldStatus = processor.Bean.MemberData.Stauts;
            processor.Bean.MemberData.Stauts = 1;
            if (_action.Equals("解冻"))
            {
                processor.Bean.MemberData.Stauts = 0;
            }
            SQLResult<Boolean> _result = this.processor.Proxy.ReportLoss(processor.Bean.MemberData);
            if (!String.IsNullOrEmpty(_result.ErrMessage))
            {
                processor.Bean.MemberData.Stauts = _oldStatus;
                SysUIAssistor.ShowPrompt(String.Format("{0}失败", _action), _result.ErrMessage);
                return;
            }
            SysUIAssistor.ShowPromptWithOffset(String.Format("会员{0}成功！", _action));

            // The reload also brings back the new status, and with it the caption that sets the
            // next action.
            this.processor.Select(this.processor.Bean.MemberData.MemberCode);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void EditPassword()
        {
            // Opens the password dialog without reloading the member afterwards.
            SysUIAssistor.ShowMaskFlatDialog(new FrmPasswordMember() { MemberInfo = processor.Bean.MemberData });
        }

        private void Consumer()
        {
            // 跳到第一个按钮点菜
            var _mainForm = UIAssistor.GetTopForm(this) as Evmetor.Client.WinApps.POS.SmartPos.FrmIndex;
            // Switches screens by invoking the click handler of the top form's menu item named
            // "saleDefault", passing null arguments.
            var _consumeMenu = _mainForm.menuBanner.items.Find(f => f.Name == "saleDefault");
            _mainForm.menuBanner.MenuItem_click(_consumeMenu, null);
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        private void ScoChange()
        {
            // Only an OK result reloads the member, so the new score appears.
            var dialogResult = SysUIAssistor.ShowMaskFlatDialog(new FrmScoreChange() { MemberData = processor.Bean.MemberData });
            if (dialogResult == DialogResult.OK)
            {
                this.processor.Select(this.processor.Bean.MemberData.MemberCode);
            }
        }

        /// <summary>
        /// 查看已发优惠券
        /// </summary>
        private void ViewCoupon()
        {
            SysUIAssistor.ShowMaskFlatDialog(new FrmMemberCoupon() { MemberData = processor.Bean.MemberData });
        }

        #endregion

        /// <summary>
        /// Builds the refund mirror of a recharge: money and reward values negated, type 5, a new
        /// bill number and guid, marked not uploaded and not refunded, with the original's payment
        /// and card.
        /// </summary>
        private StoredValueData GetRefundData(StoredValueData _data)
        {
            MemberData _memberData = this.processor.Bean.MemberData;

            // Negating turns each amount into a deduction. RealAmount 100, RewardAmount 20 and
            // RewardScore 50 become -100, -20 and -50.
            decimal _realAmount = -_data.RealAmount;
            decimal _rewardAmount = -_data.RewardAmount;
            decimal _rewardScore = -_data.RewardScore;

            // Continuing the example, a balance of 300 gives 300 - 100 - 20 = 180. Both the paid
            // amount and the bonus leave the balance.
            decimal _remainSavingAmount = _memberData.RemainAmount + _realAmount + _rewardAmount;

            StoredValueData _refundData = new StoredValueData();
            _refundData.MemberInfo = _memberData;
            _refundData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _refundData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            _refundData.OperId = SysEnvironment.LoginData.OperatorData.UserId;
            _refundData.MemberId = _data.MemberId;
            // This type is what MemberRefund's check treats as already refunded.
            _refundData.TransType = 5;
            _refundData.PaymentId = _data.PaymentId;
            _refundData.PaymentName = _data.PaymentName;
            _refundData.PayCardNo = _data.PayCardNo;
            _refundData.RefId = 0;
            _refundData.RealAmount = _realAmount;
            _refundData.RemainSavingAmount = _remainSavingAmount;
            _refundData.OperDate = DateTime.Now;
            _refundData.BillNo = this.GetRefundNo();
            _refundData.Guid = Guid.NewGuid().ToString();
            _refundData.UploadState = SmartPosPro.LocalMode.BizCom.UploadState.NoUpload;
            _refundData.RefundState = SmartPosPro.LocalMode.BizCom.RefundState.NoRefund;
            _refundData.Frequency = 0;
            _refundData.Memo = "退款充值";
            _refundData.RewardAmount = _rewardAmount;
            _refundData.RewardScore = _rewardScore;
            _refundData.RewardCoupon = _data.RewardCoupon;
            // The coupon JSON is turned into a display string such as "A(2张),B(1张)". An empty
            // value leaves RewardCouponStr unset.
            if (!string.IsNullOrEmpty(_data.RewardCoupon))
            {
                var _rewardCouponList = JsonConvert.DeserializeObject<List<GiftCoupon>>(_data.RewardCoupon);
                var _rewardCouponStr = string.Join(",", _rewardCouponList.Select(f => f.CouponName + "(" + f.CouponNum + "张)"));
                _refundData.RewardCouponStr = _rewardCouponStr;
            }
            return _refundData;
        }

        /// <summary>
        /// Fires every 500 ms while the card-input setting is on and wipes the search box.
        /// </summary>
        private void inputTimer_Tick(object sender, EventArgs e)
        {
            this.txtSearch.Text = String.Empty;
        }

        /// <summary>
        /// 生成退款单据编号
        /// </summary>
        /// <returns></returns>
        private string GetRefundNo()
        {
            // Prefixes "RF" to twelve digits from the current time in the given format, so two
            // refunds within that time resolution get the same number.
            return "RF" + DateTime.Now.ToString("yyMMddHHssmm");
        }

        #endregion

        #region Component 设计器生成的代码
        private LineSpeator lineTop1;
        private LineSpeator lineTop2;
        private ButtonEx btnAdd;
        private ButtonEx btnSearch;
        private Panel bannerWork;
        /// <summary>
        /// Panel that holds the loss, exchange, edit and password buttons.
        /// </summary>
        private PanelEx blkButtons;
        private ButtonEx btnEditPassword;
        private ButtonEx btnEdit;
        private ButtonEx btnExchange;
        private ButtonEx btnRecharge;
        private ButtonEx btnCoupon;
        /// <summary>
        /// Host panel that InitFace fills with the detail form.
        /// </summary>
        private Panel blkDetail;

        /// <summary>
        /// Not part of components, so Dispose handles it separately.
        /// </summary>
        private System.Windows.Forms.Timer m_inputTimer;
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
            // The lazily made timer is stopped before disposal, so no tick clears the search box
            // during teardown.
            if (disposing && m_inputTimer != null)
            {
                m_inputTimer.Stop();
                m_inputTimer.Dispose();
                m_inputTimer = null;
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.btnGetCardId = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtSearch = new Microsoft.WinControls.Default.TextBoxUC();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lineTop2 = new Microsoft.WinControls.LineSpeator();
            this.lineTop1 = new Microsoft.WinControls.LineSpeator();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.btnRePrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnRefund = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.blkDetail = new System.Windows.Forms.Panel();
            this.blkButtons = new Microsoft.WinControls.Default.PanelEx();
            this.btnEditPassword = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnEdit = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnExchange = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnReportLoss = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnScoChange = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnRecharge = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnCoupon = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerTop.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.blkButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.Controls.Add(this.btnGetCardId);
            this.bannerTop.Controls.Add(this.txtSearch);
            this.bannerTop.Controls.Add(this.btnSearch);
            this.bannerTop.Controls.Add(this.btnAdd);
            this.bannerTop.Controls.Add(this.lineTop2);
            this.bannerTop.Controls.Add(this.lineTop1);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(950, 90);
            this.bannerTop.TabIndex = 0;
            // 
            // btnGetCardId
            // 
            this.btnGetCardId.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGetCardId.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetCardId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnGetCardId.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnGetCardId.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnGetCardId.CornerTip.Height = 20;
            this.btnGetCardId.CornerTip.MinValue = 99;
            this.btnGetCardId.CornerTip.OffsetY = 0;
            this.btnGetCardId.CornerTip.OffseX = 0;
            this.btnGetCardId.CornerTip.Value = 0;
            this.btnGetCardId.CornerTip.Width = 25;
            this.btnGetCardId.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetCardId.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnGetCardId.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnGetCardId.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnGetCardId.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetCardId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetCardId.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnGetCardId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetCardId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnGetCardId.IgnoreFocused = false;
            this.btnGetCardId.IgnoreMouseOver = true;
            this.btnGetCardId.IgnoreMouseOverOffset = false;
            this.btnGetCardId.Image = null;
            this.btnGetCardId.ImageGrayLevelWhenDisable = 60;
            this.btnGetCardId.ImageOffsetX = 6;
            this.btnGetCardId.ImageOffsetY = 3;
            this.btnGetCardId.IsAloneLayoutImage = false;
            this.btnGetCardId.IsCallMouseDownWhenEnter = true;
            this.btnGetCardId.IsHideVriticalBorder = false;
            this.btnGetCardId.IsIgnoreBrushBorder = false;
            this.btnGetCardId.IsIgnoreEnter = false;
            this.btnGetCardId.IsProcessImageWhenDisable = true;
            this.btnGetCardId.IsProcessTransparentBackground = true;
            this.btnGetCardId.IsShowTip = false;
            this.btnGetCardId.Location = new System.Drawing.Point(804, 21);
            this.btnGetCardId.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnGetCardId.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnGetCardId.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnGetCardId.Name = "btnGetCardId";
            this.btnGetCardId.Radius = 8;
            this.btnGetCardId.Size = new System.Drawing.Size(121, 45);
            this.btnGetCardId.TabIndex = 173;
            this.btnGetCardId.Text = "读卡";
            this.btnGetCardId.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGetCardId.TextOffsetX = 0;
            this.btnGetCardId.TextOffsetY = 0;
            this.btnGetCardId.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnGetCardId.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnGetCardId.Tip.Count = 0;
            this.btnGetCardId.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnGetCardId.Tip.ForeColor = System.Drawing.Color.White;
            this.btnGetCardId.Tip.OffsetY = 0;
            this.btnGetCardId.Tip.OffseX = 0;
            this.btnGetCardId.Tip.Radius = 8;
            this.btnGetCardId.UseVisualStyleBackColor = false;
            this.btnGetCardId.Click += new System.EventHandler(this.buttons_click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.txtSearch.ClearButtonClickWidth = 40;
            this.txtSearch.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtSearch.ClearButtonOffsetX = -12;
            this.txtSearch.ClearButtonOffsetY = -1;
            this.txtSearch.ClearButtonSize = 9;
            this.txtSearch.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtSearch.DecimalPlaces = 0;
            this.txtSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.ForeColor = System.Drawing.Color.Black;
            this.txtSearch.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSearch.IsAutoModifyEmptyToZero = false;
            this.txtSearch.IsInputOnlyInputChinese = false;
            this.txtSearch.IsOnlyInputNumeric = false;
            this.txtSearch.IsSelectTextWhenEnter = true;
            this.txtSearch.IsShowClearButton = true;
            this.txtSearch.IsShowZero = true;
            this.txtSearch.IsTrimTailZero = false;
            this.txtSearch.KeyBoardIcon = null;
            this.txtSearch.Location = new System.Drawing.Point(223, 21);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtSearch.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(10, 13, 45, 13);
            this.txtSearch.Radius = 16;
            this.txtSearch.Size = new System.Drawing.Size(432, 47);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.Tail = "";
            this.txtSearch.TailOffsetX = 0;
            this.txtSearch.TailOffsetY = 0;
            this.txtSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.FocusForeColor = System.Drawing.Color.White;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.IgnoreFocused = false;
            this.btnSearch.IgnoreMouseOver = true;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 60;
            this.btnSearch.ImageOffsetX = 6;
            this.btnSearch.ImageOffsetY = 3;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(675, 21);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(121, 45);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.TabStop = false;
            this.btnSearch.Text = "查询";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 0;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.btnAdd.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAdd.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdd.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.CornerTip.Height = 20;
            this.btnAdd.CornerTip.MinValue = 99;
            this.btnAdd.CornerTip.OffsetY = 0;
            this.btnAdd.CornerTip.OffseX = 0;
            this.btnAdd.CornerTip.Value = 0;
            this.btnAdd.CornerTip.Width = 25;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnAdd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAdd.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnAdd.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnAdd.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.btnAdd.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAdd.IgnoreFocused = false;
            this.btnAdd.IgnoreMouseOver = true;
            this.btnAdd.IgnoreMouseOverOffset = false;
            this.btnAdd.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.member_add;
            this.btnAdd.ImageGrayLevelWhenDisable = 60;
            this.btnAdd.ImageOffsetX = 6;
            this.btnAdd.ImageOffsetY = 3;
            this.btnAdd.IsAloneLayoutImage = false;
            this.btnAdd.IsCallMouseDownWhenEnter = true;
            this.btnAdd.IsHideVriticalBorder = false;
            this.btnAdd.IsIgnoreBrushBorder = false;
            this.btnAdd.IsIgnoreEnter = false;
            this.btnAdd.IsProcessImageWhenDisable = true;
            this.btnAdd.IsProcessTransparentBackground = true;
            this.btnAdd.IsShowTip = false;
            this.btnAdd.Location = new System.Drawing.Point(30, 22);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnAdd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnAdd.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(66)))), ((int)(((byte)(54)))));
            this.btnAdd.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Radius = 8;
            this.btnAdd.Size = new System.Drawing.Size(172, 45);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "新增";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.TextOffsetX = 10;
            this.btnAdd.TextOffsetY = 0;
            this.btnAdd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAdd.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAdd.Tip.Count = 0;
            this.btnAdd.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAdd.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Tip.OffsetY = 0;
            this.btnAdd.Tip.OffseX = 0;
            this.btnAdd.Tip.Radius = 8;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // lineTop2
            // 
            this.lineTop2.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lineTop2.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(216)))), ((int)(((byte)(218)))));
            this.lineTop2.LineColorB = System.Drawing.Color.WhiteSmoke;
            this.lineTop2.LinePattern = null;
            this.lineTop2.Location = new System.Drawing.Point(0, 88);
            this.lineTop2.Name = "lineTop2";
            this.lineTop2.OffsetLength = 0;
            this.lineTop2.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop2.ShadowType = Microsoft.WinControls.SplitShadowType.BottomRight;
            this.lineTop2.ShadowWidth = 0;
            this.lineTop2.Size = new System.Drawing.Size(950, 2);
            this.lineTop2.TabIndex = 21;
            // 
            // lineTop1
            // 
            this.lineTop1.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop1.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(216)))), ((int)(((byte)(218)))));
            this.lineTop1.LineColorB = System.Drawing.Color.WhiteSmoke;
            this.lineTop1.LinePattern = null;
            this.lineTop1.Location = new System.Drawing.Point(0, 0);
            this.lineTop1.Name = "lineTop1";
            this.lineTop1.OffsetLength = 0;
            this.lineTop1.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop1.ShadowType = Microsoft.WinControls.SplitShadowType.BottomRight;
            this.lineTop1.ShadowWidth = 0;
            this.lineTop1.Size = new System.Drawing.Size(950, 2);
            this.lineTop1.TabIndex = 20;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.btnRePrint);
            this.bannerWork.Controls.Add(this.btnRefund);
            this.bannerWork.Controls.Add(this.blkDetail);
            this.bannerWork.Controls.Add(this.blkButtons);
            this.bannerWork.Controls.Add(this.btnScoChange);
            this.bannerWork.Controls.Add(this.btnRecharge);
            this.bannerWork.Controls.Add(this.btnCoupon);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 90);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.bannerWork.Size = new System.Drawing.Size(950, 641);
            this.bannerWork.TabIndex = 3;
            // 
            // btnRePrint
            // 
            this.btnRePrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRePrint.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRePrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRePrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRePrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRePrint.CornerTip.Height = 20;
            this.btnRePrint.CornerTip.MinValue = 99;
            this.btnRePrint.CornerTip.OffsetY = 0;
            this.btnRePrint.CornerTip.OffseX = 0;
            this.btnRePrint.CornerTip.Value = 0;
            this.btnRePrint.CornerTip.Width = 25;
            this.btnRePrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRePrint.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnRePrint.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRePrint.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRePrint.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePrint.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRePrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRePrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRePrint.IgnoreFocused = false;
            this.btnRePrint.IgnoreMouseOver = true;
            this.btnRePrint.IgnoreMouseOverOffset = false;
            this.btnRePrint.Image = null;
            this.btnRePrint.ImageGrayLevelWhenDisable = 60;
            this.btnRePrint.ImageOffsetX = 6;
            this.btnRePrint.ImageOffsetY = 3;
            this.btnRePrint.IsAloneLayoutImage = false;
            this.btnRePrint.IsCallMouseDownWhenEnter = true;
            this.btnRePrint.IsHideVriticalBorder = false;
            this.btnRePrint.IsIgnoreBrushBorder = false;
            this.btnRePrint.IsIgnoreEnter = false;
            this.btnRePrint.IsProcessImageWhenDisable = true;
            this.btnRePrint.IsProcessTransparentBackground = true;
            this.btnRePrint.IsShowTip = false;
            this.btnRePrint.Location = new System.Drawing.Point(183, 515);
            this.btnRePrint.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnRePrint.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRePrint.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRePrint.Name = "btnRePrint";
            this.btnRePrint.Radius = 8;
            this.btnRePrint.Size = new System.Drawing.Size(141, 60);
            this.btnRePrint.TabIndex = 177;
            this.btnRePrint.Text = "补打小票";
            this.btnRePrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRePrint.TextOffsetX = 0;
            this.btnRePrint.TextOffsetY = 0;
            this.btnRePrint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRePrint.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRePrint.Tip.Count = 0;
            this.btnRePrint.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRePrint.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRePrint.Tip.OffsetY = 0;
            this.btnRePrint.Tip.OffseX = 0;
            this.btnRePrint.Tip.Radius = 8;
            this.btnRePrint.UseVisualStyleBackColor = false;
            this.btnRePrint.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnRefund
            // 
            this.btnRefund.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRefund.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefund.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRefund.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefund.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRefund.CornerTip.Height = 20;
            this.btnRefund.CornerTip.MinValue = 99;
            this.btnRefund.CornerTip.OffsetY = 0;
            this.btnRefund.CornerTip.OffseX = 0;
            this.btnRefund.CornerTip.Value = 0;
            this.btnRefund.CornerTip.Width = 25;
            this.btnRefund.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefund.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnRefund.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRefund.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRefund.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefund.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefund.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRefund.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefund.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRefund.IgnoreFocused = false;
            this.btnRefund.IgnoreMouseOver = true;
            this.btnRefund.IgnoreMouseOverOffset = false;
            this.btnRefund.Image = null;
            this.btnRefund.ImageGrayLevelWhenDisable = 60;
            this.btnRefund.ImageOffsetX = 6;
            this.btnRefund.ImageOffsetY = 3;
            this.btnRefund.IsAloneLayoutImage = false;
            this.btnRefund.IsCallMouseDownWhenEnter = true;
            this.btnRefund.IsHideVriticalBorder = false;
            this.btnRefund.IsIgnoreBrushBorder = false;
            this.btnRefund.IsIgnoreEnter = false;
            this.btnRefund.IsProcessImageWhenDisable = true;
            this.btnRefund.IsProcessTransparentBackground = true;
            this.btnRefund.IsShowTip = false;
            this.btnRefund.Location = new System.Drawing.Point(481, 439);
            this.btnRefund.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnRefund.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRefund.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Radius = 8;
            this.btnRefund.Size = new System.Drawing.Size(141, 60);
            this.btnRefund.TabIndex = 176;
            this.btnRefund.Text = "充值退款";
            this.btnRefund.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRefund.TextOffsetX = 0;
            this.btnRefund.TextOffsetY = 0;
            this.btnRefund.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRefund.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRefund.Tip.Count = 0;
            this.btnRefund.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRefund.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRefund.Tip.OffsetY = 0;
            this.btnRefund.Tip.OffseX = 0;
            this.btnRefund.Tip.Radius = 8;
            this.btnRefund.UseVisualStyleBackColor = false;
            this.btnRefund.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // blkDetail
            // 
            this.blkDetail.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.blkDetail.BackColor = System.Drawing.Color.White;
            this.blkDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.blkDetail.Location = new System.Drawing.Point(218, 56);
            this.blkDetail.Name = "blkDetail";
            this.blkDetail.Size = new System.Drawing.Size(514, 271);
            this.blkDetail.TabIndex = 0;
            // 
            // blkButtons
            // 
            this.blkButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.blkButtons.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blkButtons.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Top;
            this.blkButtons.ArrowHeight = 0;
            this.blkButtons.ArrowOffset = 50;
            this.blkButtons.ArrowWidth = 0;
            this.blkButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.blkButtons.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.blkButtons.BottomBorderIndent = 0;
            this.blkButtons.Controls.Add(this.btnEditPassword);
            this.blkButtons.Controls.Add(this.btnEdit);
            this.blkButtons.Controls.Add(this.btnExchange);
            this.blkButtons.Controls.Add(this.btnReportLoss);
            this.blkButtons.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
            this.blkButtons.HeaderBackColor = System.Drawing.Color.Empty;
            this.blkButtons.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.blkButtons.HeaderBottomLineOffsetWidth = 0;
            this.blkButtons.HeaderBottomLineOffsetX = 0;
            this.blkButtons.HeaderBottomLineOffsetY = 0;
            this.blkButtons.HeaderBottomLineVisible = false;
            this.blkButtons.HeaderHeight = 0;
            this.blkButtons.HeaderWidth = 0;
            this.blkButtons.IsHideBottomBorder = false;
            this.blkButtons.IsHideLeftBorder = false;
            this.blkButtons.IsHideRightBorder = false;
            this.blkButtons.IsHideTopBorder = false;
            this.blkButtons.IsIgnoreBorder = false;
            this.blkButtons.IsIgnoreFillHeaderBackColor = false;
            this.blkButtons.LeftBorderIndent = 0;
            this.blkButtons.Location = new System.Drawing.Point(239, 343);
            this.blkButtons.Margin = new System.Windows.Forms.Padding(0);
            this.blkButtons.Name = "blkButtons";
            this.blkButtons.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.blkButtons.Radius = 8;
            this.blkButtons.RightBorderIndent = 0;
            this.blkButtons.ShadowColor = System.Drawing.Color.Empty;
            this.blkButtons.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Right;
            this.blkButtons.ShadowWidth = 0;
            this.blkButtons.Size = new System.Drawing.Size(472, 70);
            this.blkButtons.TabIndex = 175;
            // 
            // btnEditPassword
            // 
            this.btnEditPassword.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditPassword.BackColor = System.Drawing.Color.White;
            this.btnEditPassword.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnEditPassword.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEditPassword.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnEditPassword.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnEditPassword.CornerTip.Height = 20;
            this.btnEditPassword.CornerTip.MinValue = 99;
            this.btnEditPassword.CornerTip.OffsetY = 0;
            this.btnEditPassword.CornerTip.OffseX = 0;
            this.btnEditPassword.CornerTip.Value = 0;
            this.btnEditPassword.CornerTip.Width = 25;
            this.btnEditPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditPassword.DisabledBackColor = System.Drawing.Color.Gainsboro;
            this.btnEditPassword.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnEditPassword.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnEditPassword.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditPassword.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEditPassword.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEditPassword.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEditPassword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEditPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEditPassword.IgnoreFocused = false;
            this.btnEditPassword.IgnoreMouseOver = false;
            this.btnEditPassword.IgnoreMouseOverOffset = false;
            this.btnEditPassword.Image = null;
            this.btnEditPassword.ImageGrayLevelWhenDisable = 60;
            this.btnEditPassword.ImageOffsetX = 6;
            this.btnEditPassword.ImageOffsetY = 3;
            this.btnEditPassword.IsAloneLayoutImage = false;
            this.btnEditPassword.IsCallMouseDownWhenEnter = true;
            this.btnEditPassword.IsHideVriticalBorder = false;
            this.btnEditPassword.IsIgnoreBrushBorder = false;
            this.btnEditPassword.IsIgnoreEnter = false;
            this.btnEditPassword.IsProcessImageWhenDisable = true;
            this.btnEditPassword.IsProcessTransparentBackground = true;
            this.btnEditPassword.IsShowTip = false;
            this.btnEditPassword.Location = new System.Drawing.Point(355, 10);
            this.btnEditPassword.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnEditPassword.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEditPassword.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEditPassword.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEditPassword.Name = "btnEditPassword";
            this.btnEditPassword.Radius = 8;
            this.btnEditPassword.Size = new System.Drawing.Size(105, 50);
            this.btnEditPassword.TabIndex = 174;
            this.btnEditPassword.Text = "修改密码";
            this.btnEditPassword.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEditPassword.TextOffsetX = 2;
            this.btnEditPassword.TextOffsetY = 0;
            this.btnEditPassword.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnEditPassword.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEditPassword.Tip.Count = 0;
            this.btnEditPassword.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEditPassword.Tip.ForeColor = System.Drawing.Color.White;
            this.btnEditPassword.Tip.OffsetY = 0;
            this.btnEditPassword.Tip.OffseX = 0;
            this.btnEditPassword.Tip.Radius = 8;
            this.btnEditPassword.UseVisualStyleBackColor = false;
            this.btnEditPassword.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnEdit
            // 
            this.btnEdit.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.BackColor = System.Drawing.Color.White;
            this.btnEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnEdit.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEdit.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnEdit.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnEdit.CornerTip.Height = 20;
            this.btnEdit.CornerTip.MinValue = 99;
            this.btnEdit.CornerTip.OffsetY = 0;
            this.btnEdit.CornerTip.OffseX = 0;
            this.btnEdit.CornerTip.Value = 0;
            this.btnEdit.CornerTip.Width = 25;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.DisabledBackColor = System.Drawing.Color.Gainsboro;
            this.btnEdit.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnEdit.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnEdit.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEdit.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEdit.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEdit.IgnoreFocused = false;
            this.btnEdit.IgnoreMouseOver = false;
            this.btnEdit.IgnoreMouseOverOffset = false;
            this.btnEdit.Image = null;
            this.btnEdit.ImageGrayLevelWhenDisable = 60;
            this.btnEdit.ImageOffsetX = 6;
            this.btnEdit.ImageOffsetY = 3;
            this.btnEdit.IsAloneLayoutImage = false;
            this.btnEdit.IsCallMouseDownWhenEnter = true;
            this.btnEdit.IsHideVriticalBorder = false;
            this.btnEdit.IsIgnoreBrushBorder = false;
            this.btnEdit.IsIgnoreEnter = false;
            this.btnEdit.IsProcessImageWhenDisable = true;
            this.btnEdit.IsProcessTransparentBackground = true;
            this.btnEdit.IsShowTip = false;
            this.btnEdit.Location = new System.Drawing.Point(242, 10);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnEdit.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEdit.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEdit.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Radius = 8;
            this.btnEdit.Size = new System.Drawing.Size(105, 50);
            this.btnEdit.TabIndex = 173;
            this.btnEdit.Text = "修改资料";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEdit.TextOffsetX = 2;
            this.btnEdit.TextOffsetY = 0;
            this.btnEdit.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnEdit.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEdit.Tip.Count = 0;
            this.btnEdit.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEdit.Tip.ForeColor = System.Drawing.Color.White;
            this.btnEdit.Tip.OffsetY = 0;
            this.btnEdit.Tip.OffseX = 0;
            this.btnEdit.Tip.Radius = 8;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnExchange
            // 
            this.btnExchange.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExchange.BackColor = System.Drawing.Color.White;
            this.btnExchange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnExchange.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExchange.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnExchange.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnExchange.CornerTip.Height = 20;
            this.btnExchange.CornerTip.MinValue = 99;
            this.btnExchange.CornerTip.OffsetY = 0;
            this.btnExchange.CornerTip.OffseX = 0;
            this.btnExchange.CornerTip.Value = 0;
            this.btnExchange.CornerTip.Width = 25;
            this.btnExchange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExchange.DisabledBackColor = System.Drawing.Color.Gainsboro;
            this.btnExchange.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnExchange.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnExchange.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchange.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExchange.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExchange.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExchange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExchange.IgnoreFocused = false;
            this.btnExchange.IgnoreMouseOver = false;
            this.btnExchange.IgnoreMouseOverOffset = false;
            this.btnExchange.Image = null;
            this.btnExchange.ImageGrayLevelWhenDisable = 60;
            this.btnExchange.ImageOffsetX = 6;
            this.btnExchange.ImageOffsetY = 3;
            this.btnExchange.IsAloneLayoutImage = false;
            this.btnExchange.IsCallMouseDownWhenEnter = true;
            this.btnExchange.IsHideVriticalBorder = false;
            this.btnExchange.IsIgnoreBrushBorder = false;
            this.btnExchange.IsIgnoreEnter = false;
            this.btnExchange.IsProcessImageWhenDisable = true;
            this.btnExchange.IsProcessTransparentBackground = true;
            this.btnExchange.IsShowTip = false;
            this.btnExchange.Location = new System.Drawing.Point(129, 10);
            this.btnExchange.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnExchange.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExchange.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExchange.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Radius = 8;
            this.btnExchange.Size = new System.Drawing.Size(105, 50);
            this.btnExchange.TabIndex = 171;
            this.btnExchange.Text = "换卡";
            this.btnExchange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExchange.TextOffsetX = 2;
            this.btnExchange.TextOffsetY = 0;
            this.btnExchange.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnExchange.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExchange.Tip.Count = 0;
            this.btnExchange.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExchange.Tip.ForeColor = System.Drawing.Color.White;
            this.btnExchange.Tip.OffsetY = 0;
            this.btnExchange.Tip.OffseX = 0;
            this.btnExchange.Tip.Radius = 8;
            this.btnExchange.UseVisualStyleBackColor = false;
            this.btnExchange.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnReportLoss
            // 
            this.btnReportLoss.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReportLoss.BackColor = System.Drawing.Color.White;
            this.btnReportLoss.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.btnReportLoss.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReportLoss.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReportLoss.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReportLoss.CornerTip.Height = 20;
            this.btnReportLoss.CornerTip.MinValue = 99;
            this.btnReportLoss.CornerTip.OffsetY = 0;
            this.btnReportLoss.CornerTip.OffseX = 0;
            this.btnReportLoss.CornerTip.Value = 0;
            this.btnReportLoss.CornerTip.Width = 25;
            this.btnReportLoss.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportLoss.DisabledBackColor = System.Drawing.Color.Gainsboro;
            this.btnReportLoss.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReportLoss.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReportLoss.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportLoss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportLoss.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnReportLoss.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnReportLoss.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnReportLoss.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReportLoss.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnReportLoss.IgnoreFocused = false;
            this.btnReportLoss.IgnoreMouseOver = false;
            this.btnReportLoss.IgnoreMouseOverOffset = false;
            this.btnReportLoss.Image = null;
            this.btnReportLoss.ImageGrayLevelWhenDisable = 60;
            this.btnReportLoss.ImageOffsetX = 6;
            this.btnReportLoss.ImageOffsetY = 3;
            this.btnReportLoss.IsAloneLayoutImage = false;
            this.btnReportLoss.IsCallMouseDownWhenEnter = true;
            this.btnReportLoss.IsHideVriticalBorder = false;
            this.btnReportLoss.IsIgnoreBrushBorder = false;
            this.btnReportLoss.IsIgnoreEnter = false;
            this.btnReportLoss.IsProcessImageWhenDisable = true;
            this.btnReportLoss.IsProcessTransparentBackground = true;
            this.btnReportLoss.IsShowTip = false;
            this.btnReportLoss.Location = new System.Drawing.Point(16, 10);
            this.btnReportLoss.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnReportLoss.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnReportLoss.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnReportLoss.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnReportLoss.Name = "btnReportLoss";
            this.btnReportLoss.Radius = 8;
            this.btnReportLoss.Size = new System.Drawing.Size(105, 50);
            this.btnReportLoss.TabIndex = 170;
            this.btnReportLoss.Text = "挂失";
            this.btnReportLoss.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReportLoss.TextOffsetX = 2;
            this.btnReportLoss.TextOffsetY = 0;
            this.btnReportLoss.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnReportLoss.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReportLoss.Tip.Count = 0;
            this.btnReportLoss.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReportLoss.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReportLoss.Tip.OffsetY = 0;
            this.btnReportLoss.Tip.OffseX = 0;
            this.btnReportLoss.Tip.Radius = 8;
            this.btnReportLoss.UseVisualStyleBackColor = false;
            this.btnReportLoss.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnScoChange
            // 
            this.btnScoChange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnScoChange.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScoChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnScoChange.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnScoChange.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnScoChange.CornerTip.Height = 20;
            this.btnScoChange.CornerTip.MinValue = 99;
            this.btnScoChange.CornerTip.OffsetY = 0;
            this.btnScoChange.CornerTip.OffseX = 0;
            this.btnScoChange.CornerTip.Value = 0;
            this.btnScoChange.CornerTip.Width = 25;
            this.btnScoChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScoChange.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnScoChange.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnScoChange.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnScoChange.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScoChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScoChange.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.FocusForeColor = System.Drawing.Color.White;
            this.btnScoChange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScoChange.ForeColor = System.Drawing.Color.White;
            this.btnScoChange.IgnoreFocused = false;
            this.btnScoChange.IgnoreMouseOver = true;
            this.btnScoChange.IgnoreMouseOverOffset = false;
            this.btnScoChange.Image = null;
            this.btnScoChange.ImageGrayLevelWhenDisable = 60;
            this.btnScoChange.ImageOffsetX = 6;
            this.btnScoChange.ImageOffsetY = 3;
            this.btnScoChange.IsAloneLayoutImage = false;
            this.btnScoChange.IsCallMouseDownWhenEnter = true;
            this.btnScoChange.IsHideVriticalBorder = false;
            this.btnScoChange.IsIgnoreBrushBorder = false;
            this.btnScoChange.IsIgnoreEnter = false;
            this.btnScoChange.IsProcessImageWhenDisable = true;
            this.btnScoChange.IsProcessTransparentBackground = true;
            this.btnScoChange.IsShowTip = false;
            this.btnScoChange.Location = new System.Drawing.Point(183, 439);
            this.btnScoChange.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnScoChange.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnScoChange.MouseOverForeColor = System.Drawing.Color.White;
            this.btnScoChange.Name = "btnScoChange";
            this.btnScoChange.Radius = 8;
            this.btnScoChange.Size = new System.Drawing.Size(141, 60);
            this.btnScoChange.TabIndex = 174;
            this.btnScoChange.Text = "积分调整";
            this.btnScoChange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnScoChange.TextOffsetX = 0;
            this.btnScoChange.TextOffsetY = 0;
            this.btnScoChange.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnScoChange.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnScoChange.Tip.Count = 0;
            this.btnScoChange.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnScoChange.Tip.ForeColor = System.Drawing.Color.White;
            this.btnScoChange.Tip.OffsetY = 0;
            this.btnScoChange.Tip.OffseX = 0;
            this.btnScoChange.Tip.Radius = 8;
            this.btnScoChange.UseVisualStyleBackColor = false;
            this.btnScoChange.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRecharge.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecharge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRecharge.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRecharge.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRecharge.CornerTip.Height = 20;
            this.btnRecharge.CornerTip.MinValue = 99;
            this.btnRecharge.CornerTip.OffsetY = 0;
            this.btnRecharge.CornerTip.OffseX = 0;
            this.btnRecharge.CornerTip.Value = 0;
            this.btnRecharge.CornerTip.Width = 25;
            this.btnRecharge.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecharge.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnRecharge.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRecharge.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRecharge.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecharge.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRecharge.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRecharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRecharge.IgnoreFocused = false;
            this.btnRecharge.IgnoreMouseOver = true;
            this.btnRecharge.IgnoreMouseOverOffset = false;
            this.btnRecharge.Image = null;
            this.btnRecharge.ImageGrayLevelWhenDisable = 60;
            this.btnRecharge.ImageOffsetX = 6;
            this.btnRecharge.ImageOffsetY = 3;
            this.btnRecharge.IsAloneLayoutImage = false;
            this.btnRecharge.IsCallMouseDownWhenEnter = true;
            this.btnRecharge.IsHideVriticalBorder = false;
            this.btnRecharge.IsIgnoreBrushBorder = false;
            this.btnRecharge.IsIgnoreEnter = false;
            this.btnRecharge.IsProcessImageWhenDisable = true;
            this.btnRecharge.IsProcessTransparentBackground = true;
            this.btnRecharge.IsShowTip = false;
            this.btnRecharge.Location = new System.Drawing.Point(332, 439);
            this.btnRecharge.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnRecharge.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnRecharge.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Radius = 8;
            this.btnRecharge.Size = new System.Drawing.Size(141, 60);
            this.btnRecharge.TabIndex = 174;
            this.btnRecharge.Text = "储值充值";
            this.btnRecharge.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRecharge.TextOffsetX = 0;
            this.btnRecharge.TextOffsetY = 0;
            this.btnRecharge.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRecharge.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnRecharge.Tip.Count = 0;
            this.btnRecharge.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRecharge.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRecharge.Tip.OffsetY = 0;
            this.btnRecharge.Tip.OffseX = 0;
            this.btnRecharge.Tip.Radius = 8;
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // btnCoupon
            // 
            this.btnCoupon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCoupon.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCoupon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCoupon.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCoupon.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCoupon.CornerTip.Height = 20;
            this.btnCoupon.CornerTip.MinValue = 99;
            this.btnCoupon.CornerTip.OffsetY = 0;
            this.btnCoupon.CornerTip.OffseX = 0;
            this.btnCoupon.CornerTip.Value = 0;
            this.btnCoupon.CornerTip.Width = 25;
            this.btnCoupon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCoupon.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnCoupon.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCoupon.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCoupon.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCoupon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCoupon.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.FocusForeColor = System.Drawing.Color.White;
            this.btnCoupon.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCoupon.ForeColor = System.Drawing.Color.White;
            this.btnCoupon.IgnoreFocused = false;
            this.btnCoupon.IgnoreMouseOver = true;
            this.btnCoupon.IgnoreMouseOverOffset = false;
            this.btnCoupon.Image = null;
            this.btnCoupon.ImageGrayLevelWhenDisable = 60;
            this.btnCoupon.ImageOffsetX = 6;
            this.btnCoupon.ImageOffsetY = 3;
            this.btnCoupon.IsAloneLayoutImage = false;
            this.btnCoupon.IsCallMouseDownWhenEnter = true;
            this.btnCoupon.IsHideVriticalBorder = false;
            this.btnCoupon.IsIgnoreBrushBorder = false;
            this.btnCoupon.IsIgnoreEnter = false;
            this.btnCoupon.IsProcessImageWhenDisable = true;
            this.btnCoupon.IsProcessTransparentBackground = true;
            this.btnCoupon.IsShowTip = false;
            this.btnCoupon.Location = new System.Drawing.Point(630, 439);
            this.btnCoupon.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCoupon.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnCoupon.MouseOverForeColor = System.Drawing.Color.White;
            this.btnCoupon.Name = "btnCoupon";
            this.btnCoupon.Radius = 8;
            this.btnCoupon.Size = new System.Drawing.Size(141, 60);
            this.btnCoupon.TabIndex = 174;
            this.btnCoupon.Text = "查看优惠券";
            this.btnCoupon.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCoupon.TextOffsetX = 0;
            this.btnCoupon.TextOffsetY = 0;
            this.btnCoupon.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCoupon.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnCoupon.Tip.Count = 0;
            this.btnCoupon.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCoupon.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCoupon.Tip.OffsetY = 0;
            this.btnCoupon.Tip.OffseX = 0;
            this.btnCoupon.Tip.Radius = 8;
            this.btnCoupon.UseVisualStyleBackColor = false;
            this.btnCoupon.Click += new System.EventHandler(this.BreakNetwork_click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(950, 731);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMain";
            this.Text = "会员";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.blkButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Its caption is set by SetEnabled and read back by the dispatcher as the ReportLoss
        /// action.
        /// </summary>
        public ButtonEx btnReportLoss;
        public Panel bannerTop;
        /// <summary>
        /// Search input, which is filled by card reads, cleared by the timer and ReloadData, and
        /// searched on Enter.
        /// </summary>
        public TextBoxUC txtSearch;
        private ButtonEx btnScoChange;
        /// <summary>
        /// Routed through BreakNetwork_click, so it needs a member and is disabled for any non-zero
        /// status.
        /// </summary>
        private ButtonEx btnRefund;
        /// <summary>
        /// The only member-area button besides add that works without a loaded member.
        /// </summary>
        private ButtonEx btnRePrint;
        private ButtonEx btnGetCardId;


        #endregion

        #endregion

    }
}
