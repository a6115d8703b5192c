/*
 * Runs the stored-value card payment and refund dialog for a sale. The constructor takes the bill
 * context and sets the mode: 0 for payment, 2 for refund when the sale way is not Sale or the
 * amount due is negative. It also preloads a card that passes ValidStoCard. Load and Shown fill
 * the labels, title and focus. KeyDown then drives an Enter-key sequence: card id lookup, password
 * check, then PayAmt, with btnOK_Click only after PayAmt succeeds. The lookup and validation
 * methods share _vipInfo, RefreshVipInfo renders it, and PayAmt hands PosSqlClass entries to
 * SavCardPlusAmt through ListSavePay.
 */
using EVMETOR.FOOD.Base;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
namespace EVMETOR.FOOD.VIP
{
    public partial class FrmSavPay : FrmChild
    {
        /// <summary>
        /// Message shown by ClearCard; validation steps set it directly or have
        /// CheckVipValid/CheckVipValidPay fill it by ref.
        /// </summary>
        private string _retMsg = string.Empty;
        private EVMETOR.FOOD.Base.t_bd_payment_info _payInfo;
        /// <summary>
        /// Card currently selected for payment, where null means no card. It is set by the
        /// constructor, by the sale-face override in Load and by txtCardId_Validated.
        /// </summary>
        private EVMETOR.FOOD.Model.t_rm_vip_info _vipInfo;
        private VipBll _vipBll = new VipBll();
        private string _branchNo = string.Empty;
        private string _sheetNo = string.Empty;
        private string _operId = string.Empty;
        /// <summary>
        /// Amount due as passed in. A negative value forces refund mode, and RefreshVipInfo copies
        /// it into lbNeedPay, which PayAmt parses back.
        /// </summary>
        private decimal _needPayAmt = 0;
        /// <summary>
        /// Stored-value amount already paid on this bill, added to the new amount for the per-bill
        /// limit check.
        /// </summary>
        private decimal _hadPaySavAmt = 0;
        private int _operType = 0;  //0--付款操作，1--退货取消后付款撤回，2--退货操作
        /// <summary>
        /// Not reassigned in this class, so every branch guarded by _payType == 0 runs.
        /// </summary>
        private int _payType = 0;  //0--付充值卡

        /// <summary>
        /// Amount reported through RetAmt: positive for a payment, forced negative for a refund,
        /// and left unchanged when the project-list path returns early.
        /// </summary>
        private decimal _retAmt = 0;
        private List<t_rm_saleflow> _listSaleflow;//当前销售的项目
        private List<t_rm_tend_vip_info> _retListTend;
        /// <summary>
        /// Set when the cashier cancels the project list dialog; PayAmt then returns true without
        /// charging the balance.
        /// </summary>
        private bool _isFrmCancel;
        /// <summary>
        /// Card used by the original sale. In refund mode with IsReturnVipSaleFace on, Load makes
        /// it the only card that can be refunded.
        /// </summary>
        private t_rm_vip_info _vipSaleFace;

        /// <summary>
        /// 付款信息
        /// </summary>
        public t_bd_payment_info PayInfo { get { return _payInfo; } }

        /// <summary>
        /// 放回储值项目
        /// </summary>
        public List<t_rm_tend_vip_info> RetListTend { get { return _retListTend; } }

        /// <summary>
        /// 返回储值卡信息
        /// </summary>
        public t_rm_vip_info RetVipInfo { get { return _vipInfo; } }

        public decimal RetAmt { get { return _retAmt; } }

        public bool IsFrmCancel { get { return _isFrmCancel; } }

        //储值待保存
        public List<PosSqlClass> ListSavePay { get; set; }

        /// <summary>
        /// 本次使用会员付款集合
        /// </summary>
        public List<t_rm_payflow> _lstPayFlow { get; set; }

        /// <summary>
        /// ListSavePay starts empty so the caller can read what SavCardPlusAmt calls receive during
        /// this dialog.
        /// </summary>
        public FrmSavPay(string branchNo, string sheetNo, string operId,
            t_bd_payment_info payInfo, decimal needPayAmt, decimal hadPaySavAmt, List<t_rm_saleflow> listSaleflow,
            t_rm_vip_info tVipInfo, PosSaleWay curSaleWay, t_rm_vip_info vipSaleFace, List<t_rm_payflow> lstPayFlow)
        {
            InitializeComponent();
            ListSavePay = new List<PosSqlClass>();
            _branchNo = branchNo;
            _sheetNo = sheetNo;
            _operId = operId;
            _payInfo = payInfo;
            _needPayAmt = needPayAmt;
            _hadPaySavAmt = hadPaySavAmt;
            
            // Any sale way other than Sale is treated as a refund (mode 2).
            _operType = curSaleWay == PosSaleWay.Sale ? 0 : 2;

            // A negative amount due also means a refund, even for Sale; for example needPayAmt
            // -12.50 gives _operType 2.
            if (_needPayAmt < 0)
            {
                _operType = 2;
            }

            _listSaleflow = listSaleflow;
            _vipSaleFace = vipSaleFace;
            _lstPayFlow = lstPayFlow;
            // The passed card is reloaded only if it passes ValidStoCard; otherwise _vipInfo stays
            // null and the cashier must enter a card.
            if (ValidStoCard(tVipInfo))
            {
                // Range "1" or "2" looks the card up scoped to the current branch; any other value
                // uses the service lookup.
                if (GVip.JMVipUsedRange == "1" || GVip.JMVipUsedRange == "2")
                {
                    _vipInfo = _vipBll.GetVipInfoInBranch(tVipInfo.card_id, AppInfo.BranchNo, GVip.JMVipUsedRange);
                }
                else
                {
                    _vipInfo = _vipBll.GetVipInfoForService(tVipInfo.card_id);
                }
            }
        }
        private void FrmSavPay_Load(object sender, EventArgs e)
        {
            //设置卡号密码输入框
            this.txtCardId.UseSystemPasswordChar = GVip.IsVipNoInvisible;

            // Runs before the amount is set so the labels, including lbNeedPay that PayAmt reads
            // later, reflect the preloaded card.
            RefreshVipInfo();

            // Prefills the full amount due with two decimals, e.g. 35 becomes "35.00".
            this.txtPayAmt.Text = _needPayAmt.ToString("0.00");

            switch (_operType)
            { 
                case 1:
                    this.lbTitle.Text = "取消本笔付款";
                    break;
                case 2:
                    this.lbTitle.Text = "退款到充值卡";
                    break;
                default:
                    this.lbTitle.Text = "充值卡付款";
                    break;
            }

            //全退小票退款时，退款对象为小票消费对象，此时不能退别的
            if (_operType == 2 && GVip.IsReturnVipSaleFace && _vipSaleFace != null && !string.IsNullOrEmpty(_vipSaleFace.card_id))
            {
                // Full-ticket refunds are locked to the sale's card, and the card box is disabled
                // so it cannot be changed.
                this.txtCardId.Text = _vipSaleFace.card_id;

                // The sale-face object is used as is, without a fresh lookup.
                _vipInfo = _vipSaleFace;

                this.txtCardId.Enabled = false;
                this.btnGetIC.Enabled = false;
            }
            //获取充值卡
            this.btnGetIC.Enabled = this.txtCardId.Enabled && GVip.VipSavCardType == 1;

            // Shows the id of the selected card in the input box.
            if (_vipInfo != null)
            {
                this.txtCardId.Text = _vipInfo.card_id;
            }
            // Ticks every 500 ms; timer1_Tick clears the card box while IsVipKeyInputSave is set.
            timer1.Start();
        }

        /// <summary>
        /// Focus is set here rather than in Load because focusing only takes effect once the form
        /// is visible.
        /// </summary>
        private void FrmSavPay_Shown(object sender, EventArgs e)
        {
            //是否免密支付
            if (GVip.IsSavCardNoPwd)
            {
                this.txtCardPwd.Enabled = false;
            }

            if (_vipInfo != null)
            {
                // Password focus is needed only when passwords are required and the card has a
                // non-empty one.
                if (!GVip.IsSavCardNoPwd && SIString.TryStr(_vipInfo.pass) != String.Empty)
                {
                    this.txtCardPwd.Focus();
                }
                else
                {
                    this.txtPayAmt.Focus();
                }
            }
        }

        /// <summary>
        /// Esc and F1 map to the cancel and IC-read buttons; Enter advances through card, password
        /// and amount.
        /// </summary>
        private void FrmSavPay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            { 
                case Keys.Escape:
                    this.btnEsc_Click(null, null);
                    break;
                case Keys.F1:
                    this.btnGetIC_Click(null, null);
                    break;
                case Keys.Enter:
                    if (this.txtCardId.Focused)//会员卡号
                    {
                        // On failure txtCardId_Validated has already cleared and refocused the
                        // card box via ClearCard.
                        if (this.txtCardId_Validated())
                        {
                            if (_vipInfo != null)//如果第一个查询没有查到，会出现null异常
                            {
                                if (SIString.TryStr(_vipInfo.pass) == string.Empty || GVip.IsSavCardNoPwd)
                                {
                                    //跳转到现金金额  是否有密码
                                    this.txtPayAmt.Focus();
                                }
                                else
                                {
                                    this.txtCardPwd.Focus();
                                }
                            }
                        }
                    }
                    else if (this.txtCardPwd.Focused)//密码
                    {
                        // In no-password mode the password box is skipped without checking it.
                        if (GVip.IsSavCardNoPwd || this.txtCardPwd_Validated())
                        {
                            this.txtPayAmt.Focus();
                        }
                    }
                    else if (this.txtPayAmt.Focused)
                    {
                        // btnOK_Click runs only after PayAmt has validated the amount and updated
                        // the card.
                        if (this.PayAmt())
                        {
                            this.btnOK_Click(null, null);                       
                        }
                    }
                    else
                    {
                        // Enter from any other control jumps to the amount box.
                        this.txtPayAmt.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Silent check used by the constructor; it shows no message, though CheckVipValid may fill
        /// _retMsg.
        /// </summary>
        private bool ValidStoCard(t_rm_vip_info tVip)//ValidStoCard  判断是否存款卡
        {
            //校验会员卡信息
            if (!_vipBll.CheckVipValid(tVip, ref _retMsg))
            {
                return false;
            }

            if (!tVip.saving_flag.Equals("1"))         //开启储值功能
            {
                return false;
            }
            // A card needs an expiry date whose whole-day difference from now is not negative.
            // TimeSpan.Days truncates toward zero, so an expiry 5 hours ago gives Days 0 and still
            // passes.
            if (tVip.sav_end_date == null)
            {
                return false;
            }
            else if ((tVip.sav_end_date.Value - System.DateTime.Now).Days < 0)  //判断储值有效期
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 判断密码 是否输入正确  若错误清空textBox并获得焦点
        /// </summary>
        /// <returns></returns>
        private bool txtCardPwd_Validated()
        {
            // The password cannot be checked without a looked-up card, so the cashier is sent back
            // to the card box.
            if (_vipInfo == null)
            {
                MsgBox.Show("请输入会员卡号！");
                this.txtCardId.Text = "";
                this.txtCardId.Focus(); return false;
            }
            // The password is compared exactly with the trimmed input.
            if (_vipInfo.pass != this.txtCardPwd.Text.Trim())
            {
                MsgBox.Show("密码输入不正确，请重新输入！");
                this.txtCardPwd.Text = "";
                this.txtCardPwd.Focus(); return false;
            }
            return true;
        }

        /// <summary>
        /// txt失去焦点判断卡Id是否存在
        /// </summary>
        /// <returns></returns>
        private bool txtCardId_Validated()
        {
            // Looks up the typed card and validates it. On every failure it returns false through
            // ClearCard; on success it refreshes the labels.
            string cardId = this.txtCardId.Text.Trim();//获会员卡号

            // An empty input clears the card and labels. _retMsg is emptied so ClearCard shows no
            // message box.
            if (cardId == "")
            {
                _vipInfo = null;
                _retMsg = string.Empty;
                RefreshVipInfo();
                return ClearCard();
            }

            try
            {
                base.Cursor = Cursors.WaitCursor;
                //根据卡类型转换
                if (GVip.VipCardType != 1)
                {
                    // The typed id is converted with GFunc.ReplaceFix unless the card type setting
                    // is 1.
                    cardId = GFunc.ReplaceFix(cardId);
                }

                //通过会员卡号查询会员信息
                if (GVip.JMVipUsedRange == "1" || GVip.JMVipUsedRange == "2")
                {
                    // Branch-scoped lookups need a server connection; without one, lookup fails
                    // before any query is made.
                    if (!GConn.IsConnectServer)
                    {
                        Cursor = Cursors.Default;
                        MsgBox.Show("网络断开，不能使用储值卡付款！");
                        return false;
                    }
                    _vipInfo = _vipBll.GetVipInfoInBranch(cardId,AppInfo.BranchNo, GVip.JMVipUsedRange);
                }
                else
                {
                    _vipInfo = _vipBll.GetVipInfoForService(cardId);
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is restored before the exception propagates.
                Cursor = Cursors.Default;
                throw ex;
            }

            // Each check below sets _retMsg, and ClearCard shows it and returns false.
            if (_vipInfo == null)
            {
                _retMsg = "输入会员卡不存在，请重新输入！";
                return ClearCard();
            }
            if (!_vipBll.CheckVipValidPay(_vipInfo, ref _retMsg))
            {
                return ClearCard();
            }
            if (_vipInfo.saving_flag != "1")
            {
                _retMsg = "卡号所属会员等级未开启储值功能,请重新输入！";
                return ClearCard();
            }
            if (_vipInfo.sav_end_date == null)
            {
                _retMsg = string.Format("卡[{0}]储值有效期未设置！", _vipInfo.card_no);
                return ClearCard();
            }
            else if ((_vipInfo.sav_end_date.Value - DateTime.Now).Days < 0)
            {
                _retMsg = string.Format("卡[{0}]储值有效期已过！", _vipInfo.card_no);
                return ClearCard();
            }


            // Daily use limit, for payments only. With SavPerdateCs 3 and 3 uses today the card is
            // rejected. The count is queried with the converted typed id.
            if (_operType == 0 && GVip.IsSavPerdateCs && GVip.SavPerdateCs > 0)
            {
                //当前储值卡累计消费次数
                long consumCs = _vipBll.GetVipTodayUsenum(cardId);
                if (consumCs >= GVip.SavPerdateCs)
                {
                    _retMsg = string.Format("当前卡每日限用[{0}]次，当前已付款[{1}]次！", GVip.SavPerdateCs, consumCs);
                    return ClearCard();
                }
            }

            // Success path: the labels now show the found card.
            RefreshVipInfo();

            return true;
        }

        /// <summary>
        /// Reads the card number from the IC reader and runs the same lookup as typing it. It acts
        /// only in modes 0 and 2, and only when the stored-value card type is 1.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            if (_operType == 0 || _operType == 2)
            {
                if (GVip.VipSavCardType == 1)
                {
                    string cardId = GFunc.GetCardID();
                    this.txtCardId.Text = cardId.Trim();
                    if (this.txtCardId_Validated())
                    {
                        // txtCardId_Validated returns true only after _vipInfo is confirmed
                        // non-null.
                        if (SIString.TryStr(_vipInfo.pass) == String.Empty || GVip.IsSavCardNoPwd)
                        {
                            this.txtPayAmt.Focus();
                        }
                        else
                        {
                            this.txtCardPwd.Focus();
                        }
                    }
                    else
                    {
                        this.txtCardId.Focus();
                        this.txtCardId.SelectAll();
                    }
                }
                else
                {
                    MsgBox.Show("储值卡类型必须为IC卡才可使用读卡器！");
                }
            }
        }

        /// <summary>
        /// Validates the amount for the current mode and updates the card through SavCardPlusAmt.
        /// It returns true only when the caller may finish with btnOK_Click.
        /// </summary>
        private bool PayAmt()
        {
            if (_vipInfo == null)
            {
                MsgBox.Show("请输入充值卡号！");
                this.txtCardId.Text = "";
                this.txtCardId.Focus(); 
                return false;
            }

            //判断充值卡密码是否正确
            if (!GVip.IsSavCardNoPwd && _vipInfo.pass != this.txtCardPwd.Text.Trim())
            {
                // Password check repeated here because Enter from the card box may skip the
                // password box.
                MsgBox.Show("密码输入不正确，请重新输入！");
                this.txtCardPwd.Text = "";
                this.txtCardPwd.Focus();
                return false;
            }

            //是否开启储值卡激活功能
            SystemParmBll sysBll = new SystemParmBll();
            // System parameter "000"/"alive" enables the activation rule; when it is off, inactive
            // cards can pay.
            bool isAlive = sysBll.IsAlive("000", "alive");
            if (isAlive)
            {
                //储值卡激活功能，未激活的卡不可以消费
                isAlive = _vipBll.IsAlive(_vipInfo.card_id);
                if (!isAlive)
                {
                    MsgBox.Show("该储值卡还未激活，请先激活，再付款！");
                    return false;
                }
            }

            // Parse results of both text fields. The amount due is read back from lbNeedPay, which
            // RefreshVipInfo set.
            decimal vipAmt = SIString.TryDec(this.txtPayAmt.Text);//储值卡付款金额
            decimal needPayAmt = SIString.TryDec(lbNeedPay.Text.Trim());

            //是否是储值卡，如果是就获取该储值卡对应的项目
            if (_vipInfo.item_flag == "1")
            {
                // Project cards first offer their matching items. A chosen list or a cancelled
                // dialog returns true without touching the balance or _retAmt. When no items
                // match, the balance payment below runs.
                if (GetVipProjectList(_vipInfo.card_id))
                {
                    _payInfo.PayCardNo = _vipInfo.card_id;
                    _payInfo.PayMemo = "储值项目付款";
                    return true;
                }
                else
                {
                    if (_isFrmCancel)
                    {
                        return true;
                    }
                }
            }

            if (_operType == 0)
            {
                //判断充值卡付款金额
                if (vipAmt <= 0)
                {
                    MsgBox.Show("付款金额必须大于零，请重新输入！");
                    this.txtPayAmt.Text = "";
                    this.txtPayAmt.Focus();
                    this.txtPayAmt.SelectAll();
                    return false;
                }

                // Example: remain 100, SavMinAmt 20, amount 90. The first check passes (90 ≤ 100),
                // but the second fails (90 > 80) and prefills 80.00.
                if (_payType == 0)//付充值卡
                {
                    ////判断储值卡余额是否足够
                    if (vipAmt > _vipInfo.remain_amt)
                    {
                        MsgBox.Show("付款金额不能大于卡内剩余金额[" + _vipInfo.remain_amt.ToString("0.00") + "]，请重新输入！");
                        // A negative balance is not offered as the amount.
                        if (_vipInfo.remain_amt >= 0)
                        {
                            this.txtPayAmt.Text = _vipInfo.remain_amt.ToString("0.00");
                        }
                        this.txtPayAmt.Focus();
                        this.txtPayAmt.SelectAll();
                        return false;
                    }
                    if (vipAmt > _vipInfo.remain_amt - GVip.SavMinAmt)
                    {
                        MsgBox.Show("当前充值卡内余额不足,充值卡保底金额是[" + GVip.SavMinAmt.ToString("0.00") + "]，请重新输入！");
                        this.txtPayAmt.Text = (_vipInfo.remain_amt - GVip.SavMinAmt).ToString("0.00");
                        this.txtPayAmt.Focus();
                        this.txtPayAmt.SelectAll();
                        return false;
                    }
                }
              
                //判断充值卡合计付款金额是否大于应付金额
                if (vipAmt > needPayAmt)
                {
                    // Stored value cannot exceed the amount due on the bill.
                    MsgBox.Show("充值卡付款金额不能大于应付金额，请重新输入！");
                    this.txtPayAmt.Focus();
                    this.txtPayAmt.SelectAll();
                    return false;
                }

                //判断是否单笔限额
                if (GVip.IsSavPerbillCs && GVip.SavPerbillCs > 0)
                {
                    // Example: limit 200, already paid 150, amount 80. The total 230 exceeds the
                    // limit, so 50.00 is shown and prefilled.
                    decimal payVipAmt = _hadPaySavAmt + vipAmt;

                    if (payVipAmt > GVip.SavPerbillCs)
                    {
                        _retMsg = "当前储值卡每单限额[{0}]，已付款[{1}],可再付款[{2}]";

                        MsgBox.Show(string.Format(_retMsg, GVip.SavPerbillCs.ToString("0.00"), _hadPaySavAmt.ToString("0.00"), (GVip.SavPerbillCs - _hadPaySavAmt).ToString("0.00")));

                        this.txtPayAmt.Text = (GVip.SavPerbillCs - _hadPaySavAmt).ToString("0.00");
                        this.txtPayAmt.Focus();
                        this.txtPayAmt.SelectAll();
                        return false;
                    }
                }

                #region  更新充值卡信息

                try
                {
                    // In study mode the card is not updated, but the payment still completes and
                    // _retAmt is set.
                    if (!PrintInfo.IsStudyFlag)//演示模式下不做此操作
                    {
                        if (_payType == 0)//付充值卡
                        {
                            // The positive amount goes to SavCardPlusAmt along with ListSavePay.
                            _vipBll.SavCardPlusAmt(_branchNo, _operId, _sheetNo, vipAmt, _vipInfo, _vipSaleFace, ListSavePay);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Show("储值卡更新信息出错！错误信息如下：\r\n" + ex.Message);
                    return false;
                }

                #endregion
            }
            else
            {
                #region 判断退款充值卡
                // Refund mode: any non-zero amount of either sign is accepted, then made negative.
                // For example, 30 against -50 due passes (30 ≤ 50) and becomes -30.
                if (_operType == 2)
                {
                    //判断充值卡付款金额
                    if (vipAmt == 0)
                    {
                        MsgBox.Show("当前为退货状态，付款金额必须小于零，请重新输入！");
                        this.txtPayAmt.Text = "";
                        this.txtPayAmt.Focus();
                        this.txtPayAmt.SelectAll();
                        return false;
                    }

                    //判断充值卡合计付款金额是否大于应付金额
                    decimal retAmt = Math.Abs(SIString.TryDec(this.lbNeedPay.Text));
                    // Magnitudes are compared because the due amount and the entry may differ in
                    // sign.
                    if (Math.Abs(vipAmt) > retAmt)
                    {
                        MsgBox.Show("充值卡付款金额不能大于应付金额，请重新输入！");
                        this.txtPayAmt.Focus();
                        this.txtPayAmt.SelectAll();
                        return false;
                    }
                    vipAmt = -Math.Abs(vipAmt);

                    #region  更新充值卡信息

                    try
                    {
                        if (!PrintInfo.IsStudyFlag)//演示模式下不做此操作
                        {
                            if (_payType == 0)//付充值卡
                            {
                                // Same update call as a payment, but with the negative amount.
                                _vipBll.SavCardPlusAmt(_branchNo, _operId, _sheetNo, vipAmt, _vipInfo, _vipSaleFace, ListSavePay);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgBox.Show("储值卡更新信息出错！错误信息如下：\r\n" + ex.Message);
                        return false;
                    }

                    #endregion
                }
                #endregion
            }

            // Success: marks the dialog as not cancelled and records the card, memo and amount for
            // the caller.
            _isCancel = false;
            _payInfo.PayCardNo = _vipInfo.card_id;
            _payInfo.PayMemo = "储值卡付款";
            _retAmt = vipAmt;

            return true;
        }

        /// <summary>
        /// Renders _vipInfo into the info panel, masking id and number when IsVipNoInvisible is
        /// set. It ends by setting lbNeedPay from _needPayAmt in every case.
        /// </summary>
        private void RefreshVipInfo()
        {
            if (_vipInfo == null)
            {
                this.lbCardType.Text = string.Empty;
                this.lbCardName.Text = string.Empty;
                this.lbCardId.Text = string.Empty;

                this.lbCardNo.Text = string.Empty;
                this.lbRemainAmt.Text = "0.00";
                this.lbSumAmt.Text = "0.00";
            }
            else
            {
                this.lbCardType.Text = _vipInfo.type_name;

                this.lbCardName.Text = _vipInfo.vip_name;
                
                if (GVip.IsVipNoInvisible)
                {
                    this.lbCardId.Text = "******";
                    this.lbCardNo.Text = "******";
                }
                else
                {
                    this.lbCardId.Text = _vipInfo.card_id;
                    this.lbCardNo.Text = _vipInfo.card_no;
                }
                this.lbRemainAmt.Text = _vipInfo.remain_amt.ToString("0.00");
                if (_vipInfo.consum_amt != null)
                {
                    this.lbSumAmt.Text = _vipInfo.consum_amt.Value.ToString("0.00");
                }
                else
                {
                    this.lbSumAmt.Text = "0.00";
                }
            }

            this.lbNeedPay.Text = _needPayAmt.ToString("0.00");
        }

        /// <summary>
        /// Returns false in every case so callers can write return ClearCard(). A message box
        /// appears only when _retMsg is non-empty.
        /// </summary>
        private bool ClearCard()
        {
            if (!string.IsNullOrEmpty(_retMsg))
            {
                MsgBox.Show(_retMsg);
            }
            this.txtCardId.Text = "";
            this.txtCardId.Focus();
            this.txtCardId.SelectAll();

            return false;
        }

        /// <summary>
        /// 如果是储值卡获取储值项目
        /// </summary>
        private bool GetVipProjectList(string cardId)
        {
            // Without sale lines there is nothing to match, so the balance payment path is used.
            if (_listSaleflow == null || _listSaleflow.Count < 0)
            {
                return false;
            }

            // Collects distinct item numbers from the sale, skipping lines whose sell_way is "C".
            List<string> itemNoList = new List<string>();
            foreach (var item in _listSaleflow)
            {
                if (item.sell_way == "C")
                {
                    continue;
                }
                if (!itemNoList.Contains(item.item_no))
                {
                    itemNoList.Add(item.item_no);
                }
            }

            // No matching projects means false, and PayAmt falls back to a balance payment.
            DataTable dt = _vipBll.GetVipProjectList(cardId, itemNoList);
            if (dt.Rows.Count <= 0)
            {
                return false;
            }

            // The item dialog is modal; cancelling it sets _isFrmCancel so PayAmt returns without
            // charging.
            using (FrmSavItemList frm = new FrmSavItemList(dt))
            {
                frm.ShowDialog();

                if (frm.IsCancel)
                {
                    _isFrmCancel = true;
                    return false;
                }

                // Each selected row is converted to a tender entry for RetListTend.
                _retListTend = new List<t_rm_tend_vip_info>();
                foreach (DataRow row in frm.RetDt.Rows)
                {
                    var vipTendInfo = _vipBll.DataRowToIEntity(row);
                    _retListTend.Add(vipTendInfo);
                }
            }

            // An empty selection counts as no projects.
            if (_retListTend.Count <= 0)
            {
                return false;
            }

            return true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While IsVipKeyInputSave is set, the card box is emptied every 500 ms tick.
            if (GVip.IsVipKeyInputSave)
            {
                this.txtCardId.Text = string.Empty;
            }
        }

        private void btnScanCode_Click(object sender, EventArgs e)
        {
            using (FrmScanCode frmScan = new FrmScanCode())
            {
                frmScan.ShowDialog();

                if (!string.IsNullOrEmpty(frmScan.CodeNo))
                {
                    // Focus must be set first: the simulated Enter below takes the card-id branch
                    // of KeyDown only while txtCardId is focused.
                    this.txtCardId.Focus();
                    this.txtCardId.Text = frmScan.CodeNo;

                    //VIP卡输入对话框事件
                    FrmSavPay_KeyDown(null, new KeyEventArgs(Keys.Enter));
                }
            }
        }
    }
}
