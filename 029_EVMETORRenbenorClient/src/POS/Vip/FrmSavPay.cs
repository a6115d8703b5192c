/*
 * Drives a stored-value card payment or refund dialog for a POS sale. The constructor picks
 * payment or refund mode from the sale way and the sign of the amount due, and may preset a card.
 * Load fills the screen, and the Enter key walks the user from card number to password to amount.
 * txtCardId_Validated looks the card up and runs its checks, and RefreshVipInfo shows the result.
 * PayAmt checks the amount against balance, floor and limits, posts it through VipBll, and leaves
 * the result in PayInfo, RetAmt and ListSavePay before the OK handler is called.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Device;

namespace EVMETOR.Renbenor.Client.POS.Vip
{
    public partial class FrmSavPay : FrmChild
    {
        #region 构造函数
        /// <summary>
        /// Filled by the checks (CheckVipValid writes it by ref) and shown by ClearCard; an empty
        /// value means ClearCard shows no message.
        /// </summary>
        private string _retMsg = string.Empty;  //返回判断信息

        private VipBll _vipBll = new VipBll();

        private string _branchNo = string.Empty;
        private string _sheetNo = string.Empty;
        private string _operId =string.Empty;

        /// <summary>
        /// Payment record handed in by the caller; PayAmt stamps the card id on it and a memo
        /// telling stored balance from gift amount.
        /// </summary>
        private t_bd_payment_info _payInfo = null;
        /// <summary>
        /// Card currently accepted; null until a card passes the checks. It is set from the
        /// constructor or by txtCardId_Validated, and PayAmt refuses to run while it is null.
        /// </summary>
        private t_rm_vip_info _vipInfo = null;
        private decimal _needPayAmt = 0;            //应收金额
        private decimal _hadPaySavAmt = 0;           //已消费金额 
        private int _operType = 0;                  //操作类型（0储值付款、1取消本笔、2退款到储值卡）

        /// <summary>
        /// Reset to 0 on each card lookup and raised to 1 only in the HEJ branch of
        /// txtCardId_Validated; PayAmt and RefreshVipInfo read it to pick which pool to use.
        /// </summary>
        private int _payType = 0;                   //0储值付款、1赠送金额付款

        /// <summary>
        /// Negative in refund mode, since PayAmt forces the sign there.
        /// </summary>
        private decimal _retAmt = 0;                    //返回金额
        private List<t_rm_saleflow> _listSaleflow = null;    //商品销售流水
        private List<t_rm_tend_vip_info> _retListTend = null;  //返回结算单信息
        private bool _isFrmCancel = false;          //是否按取消退出
        /// <summary>
        /// Passed unchanged to VipBll's posting calls in PayAmt.
        /// </summary>
        private t_rm_vip_info _vipSaleFace = null;

        /// <summary>
        /// Stores the sale context, chooses the mode and keeps tVipInfo only if it passes
        /// ValidStoCard; otherwise _vipInfo stays null and the user must enter a card. No message
        /// box is shown on this path, only the log line.
        /// </summary>
        public FrmSavPay(string branchNo, string sheetNo, string operId, t_bd_payment_info payInfo,
            decimal needPayAmt, decimal hadPaySavAmt,
            List<t_rm_saleflow> listSaleflow,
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

            // A sale way other than POS_SALEWAY_SR means refund mode (2); a negative amount due
            // forces refund mode as well, e.g. needPayAmt -30 gives mode 2 whatever the sale way.
            _operType = curSaleWay == PosSaleWay.POS_SALEWAY_SR ? 0 : 2;

            if (_needPayAmt < 0)
            {
                _operType = 2;
            }
            _listSaleflow = listSaleflow;
            _vipSaleFace = vipSaleFace;

            _lstPayFlow = lstPayFlow;

            if (ValidStoCard(tVipInfo))
            {
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡号: " + tVipInfo.card_id + "，应付金额：" + needPayAmt.ToString("#0.00"));
                }
                _vipInfo = tVipInfo;
            }
            else
            {
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  应付金额：" + needPayAmt.ToString("#0.00"));
                }
            }
        }

        #endregion

        #region 属性定义
        public t_bd_payment_info PayInfo
        {
            get
            {
                return _payInfo;
            }
        }

        public t_rm_vip_info RetVipInfo
        {
            get
            {
                return _vipInfo;
            }
        }

        public decimal RetAmt
        {
            get
            {
                return _retAmt; 
            }
        }

        public List<t_rm_tend_vip_info> RetListTend
        {
            get { return _retListTend; }
        }

        public bool IsFrmCancel
        {
            get
            {
                return _isFrmCancel;
            }
        }
        /// <summary>
        /// Passed to each VipBll posting call in PayAmt and exposed so the caller gets it back
        /// afterwards.
        /// </summary>
        public List<PosSqlClass> ListSavePay { get; set; }
        /// <summary>
        /// Payments already made on this bill; scanned for earlier gift-amount payments by the same
        /// card to work out how much gift amount is left.
        /// </summary>
        public List<t_rm_payflow> _lstPayFlow { get; set; }
        /// <summary>
        /// When set, PayAmt asks for confirmation before paying with a card whose item_flag is "1".
        /// </summary>
        public bool showMsgFlag { get; set; }

        #endregion

        #region 窗体事件
        /// <summary>
        /// Makes txtCardId_TextChanged ignore the fields Load fills in code, so prefilling does not
        /// arm the entry timer.
        /// </summary>
        bool isLoad = false;
        private void FrmSavPay_Load(object sender, EventArgs e)
        {
            isLoad = true;
            txtCardId.UseSystemPasswordChar = GVip.IsVipNoInvisible;
            RefreshVipInfo();
            // The amount field starts at the full amount due; RefreshVipInfo puts the same figure
            // in lbNeedPay, which PayAmt later uses as the ceiling.
            txtPayAmt.Text = _needPayAmt.ToString("0.00");
            switch (_operType)
            {
                case 1:
                    lbTitle.Text = "取消本笔付款";
                    if (GSavCardLog.IsRecordSavCardSLog)
                    {
                        //记录储值卡日志
                        GSavCardLog.WriteSavCardSLog("  取消本笔付款，单号：" + _sheetNo);
                    }
                    break;
                case 2:
                    lbTitle.Text = "退款到充值卡";
                    if (GSavCardLog.IsRecordSavCardSLog)
                    {
                        //记录储值卡日志
                        GSavCardLog.WriteSavCardSLog("  退款到充值卡，单号：" + _sheetNo);
                    }
                    // In refund mode with IsRetOld set and a card preset, card and password are
                    // filled and locked so the refund goes back to that card.
                    if (GParam.IsRetOld && _vipInfo!=null)
                    {
                        txtCardId.Text = _vipInfo.card_id;
                        txtCardPwd.Text = _vipInfo.pass;
                        txtCardId.Enabled = false;
                        txtCardPwd.Enabled = false;
                        btnGetIC.Enabled = false;
                    }
                    else
                    {
                        btnGetIC.Enabled = (GVip.VipSavCardType == 1);
                    }
                    break;
                default:
                    lbTitle.Text = "充值卡付款";
                    btnGetIC.Enabled = (GVip.VipSavCardType == 1);
                    if (GVip.IsDisplayStore && _vipInfo != null)
                    {
                        txtCardId.Text = _vipInfo.card_id;
                        txtCardPwd.Text = _vipInfo.pass;
                    }
                    break;
            }

            // Runs in every mode, so a preset card is also filled in refund mode when IsRetOld is
            // off.
            if (GVip.IsDisplayStore && _vipInfo != null)
            {
                txtCardId.Text = _vipInfo.card_id;
                txtCardPwd.Text = _vipInfo.pass;
            }

            // An empty card field arms the half-second timer used to wipe slow keyboard entry (see
            // timer1_Tick).
            if (txtCardId.Text == "")
            {
                timer1.Start();
            }

            isLoad = false;
        }

        /// <summary>
        /// With the card prefilled, card and password are already in place, so focus jumps straight
        /// to the amount.
        /// </summary>
        private void FrmSavPay_Shown(object sender, EventArgs e)
        {
            if (GVip.IsDisplayStore && _vipInfo != null)
            {
                txtPayAmt.Focus();
            }
        }

        /// <summary>
        /// Escape cancels through the inherited handler, F1 reads an IC card, and Enter advances
        /// through card, password and amount in that order.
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
                    // Every Enter step needs a database connection first; without one the key does
                    // nothing.
                    if (!GConn.CheckDBConnectForOperate("储值付款"))
                    {
                        return;
                    }
                    if (txtCardId.Focused)
                    {
                        if (this.txtCardId_Validated())
                        {
                            // A card with a blank password skips the password field and goes
                            // straight to the amount.
                            if (_vipInfo != null && SIString.TryStr(_vipInfo.pass) == string.Empty)
                            {
                                txtPayAmt.Focus();
                            }
                            else
                            {
                                txtCardPwd.Focus();
                            }
                        }
                    }
                    else if (txtCardPwd.Focused)
                    {
                        if (this.txtCardPwd_Validated())
                        {
                            txtPayAmt.Focus();
                        }
                    }
                    else if (txtPayAmt.Focused)
                    {
                        // Only a successful PayAmt, which has already posted the amount, goes on
                        // to the OK handler.
                        if (PayAmt())
                        {
                            this.btnOK_Click(null, null);
                        }
                    }
                    else
                    {
                        txtPayAmt.Focus();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 内部动作
        /// <summary>
        /// 判断储值卡是否可用
        /// </summary>
        /// <returns></returns>
        private bool ValidStoCard(t_rm_vip_info tVip)
        {
            // Same checks as txtCardId_Validated but without messages or the daily-use limit:
            // usable under vip_used_range for this branch, saving flag "1", and a storage end date
            // that is set and not passed.
            if (!_vipBll.CheckVipValid(tVip, ref _retMsg, GVip.vip_used_range, _branchNo))
            {
                return false;
            }
            if (!tVip.saving_flag.Equals("1"))
            {
                return false;
            }
            if (tVip.sav_end_date == null)
            {
                return false;
            }
            // TimeSpan.Days truncates toward zero, so an end date two hours in the past gives Days
            // 0 and still passes; only a full day past is rejected.
            if ((tVip.sav_end_date.Value - DateTime.Now).Days < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used by Enter on the password field; PayAmt repeats the same password check before
        /// posting. The comparison is skipped entirely when IsVipNeedPwd is off.
        /// </summary>
        private bool txtCardPwd_Validated()
        {
            if (_vipInfo == null)
            {
                MsgBox.Show("请输入会员卡号！");
                txtCardId.Text = "";
                txtCardId.Focus();
                return false;
            }

            if (GVip.IsVipNeedPwd)
            {
                if (_vipInfo.pass != txtCardPwd.Text.Trim())
                {
                    MsgBox.Show("密码输入不正确，请重新输入！");
                    txtCardPwd.Text = "";
                    txtCardPwd.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks the entered card up and runs the full chain of checks; every failure sets _retMsg,
        /// logs, and returns false through ClearCard, which empties the field.
        /// </summary>
        private bool txtCardId_Validated()
        {
            if (!GConn.CheckDBConnectForOperate("储值付款"))
            {
                return false;
            }

            string cardId = txtCardId.Text.Trim();
            // Longer input is cut, e.g. a 24-character read keeps its first 20 characters.
            if (cardId.Length > 20)
            {
                cardId = cardId.Substring(0, 20);
            }

            // An empty field clears the current card and the display without any message, since
            // _retMsg is emptied first.
            if (cardId == "")
            {
                _vipInfo = null;
                _retMsg = string.Empty;
                this.RefreshVipInfo();
                return this.ClearCard();
            }


            // Stops the entry timer so it cannot wipe the field while the lookup and prompts run.
            timer1.Enabled = false;
            
            if (GSavCardLog.IsRecordSavCardSLog)
            {
                //记录储值卡日志
                GSavCardLog.WriteSavCardSLog("  查询储值卡信息：" + cardId);
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                //先检验该储值卡号是否存在
                if (GVip.VipCardType != 1)
                {
                    // The rewritten id is also the one used for the daily-use count below.
                    cardId = GFunc.ReplaceFix(cardId);
                }
                // Each lookup starts in stored-balance mode; only the HEJ branch below can switch
                // to gift amount.
                _payType = 0;
                _vipInfo = _vipBll.GetVipInfo(cardId);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                throw ex;
            }
            if (_vipInfo == null)
            {
                _retMsg = "输入会员卡不存在，请重新输入！";
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 不存在");
                }
                return this.ClearCard();
            }
            if (GSavCardLog.IsRecordSavCardSLog)
            {
                //记录储值卡日志
                GSavCardLog.WriteSavCardSLog("  检验储值卡：" + cardId);
            }
            //检验储值卡是否可用
            if (!_vipBll.CheckVipValid(_vipInfo, ref _retMsg, GVip.vip_used_range, _branchNo))
            {
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 校验失败，不能使用");
                }
                return this.ClearCard();
            }
            //检验该储值卡所属会员等级的储值功能标志是否为“开启”
            if (_vipInfo.saving_flag != "1")
            {
                _retMsg = "卡号所属会员等级未开启储值功能,请重新输入！";
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 所属会员等级未开启储值功能");
                }
                return this.ClearCard();
            }
            //检验该储值卡储值有效期是否合理
            if (_vipInfo.sav_end_date == null)
            {
                _retMsg = string.Format("卡[{0}]储值有效期未设置！", _vipInfo.card_no);
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 储值有效期未设置");
                }
                return this.ClearCard();
            }
            // Same truncation as in ValidStoCard: less than a full day past the end date still
            // passes.
            if ((_vipInfo.sav_end_date.Value - DateTime.Now).Days < 0)
            {
                _retMsg = string.Format("卡[{0}]储值有效期已过！", _vipInfo.card_no);
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    //记录储值卡日志
                    GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 储值有效期已过");
                }
                return this.ClearCard();
            }
            //检验储值卡的刷卡付款次数是否超限
            if (_operType == 0 && GVip.IsSavPerdateCs && GVip.SavPerdateCs >0)
            {
                long nTodayCs = _vipBll.GetVipTodayUsenum(cardId);
                if (nTodayCs >= GVip.SavPerdateCs)
                {
                    _retMsg = string.Format("当前卡每日限用[{0}]次，当前已付款[{1}]次！", GVip.SavPerdateCs, nTodayCs);
                    if (GSavCardLog.IsRecordSavCardSLog)
                    {
                        //记录储值卡日志
                        GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 前卡每日限用[" + GVip.SavPerdateCs.ToString() + "]次，当前已付款[" + nTodayCs.ToString() + "]次");
                    }
                    return this.ClearCard();
                }
            }
            //定制：赠送金额付款

            if (AppInfo.ProductFlag == ProductType.HEJ)
            {


                // Gift amount left is send_amt minus earlier SAV payments on this bill by the same
                // card (trimmed, case-insensitive) whose memo is 赠送金额; e.g. send_amt 50 with one
                // earlier 20 leaves 30.
                decimal remain = _vipInfo.send_amt;
                foreach (var i in _lstPayFlow)
                {
                    if (i.pay_way.Equals("SAV") && !string.IsNullOrEmpty(i.card_no) && i.card_no.Trim().ToUpper() == _vipInfo.card_id.Trim().ToUpper() && i.memo.Trim() == "赠送金额")
                    {
                        remain -= i.pay_amount;
                    }
                }

                // Offered only for payments, while remain is positive and send_end_date has not
                // passed; accepting switches to gift mode and caps the amount field, e.g. 80 due
                // with 30 left becomes 30.
                if (remain > 0 && _operType == 0)
                {
                    if (_vipInfo.send_end_date.HasValue && _vipInfo.send_end_date >= DateTime.Now)
                    {
                        if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("贵卡可用赠送金额为:" + remain.ToString("0.00") + ",是否使用赠送金额？") == DialogResult.Yes)
                        {
                            _payType = 1;

                            if (SIString.TryDec(txtPayAmt.Text) > remain)
                            {
                                txtPayAmt.Text = remain.ToString(GVar.AmountFormat);
                            }
                        }
                    }
                }

                // In refund mode the user chooses whether the refund goes to the gift amount.
                if (_operType == 2)
                {
                    if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("是否退到赠送金额？") == DialogResult.Yes)
                    {
                        _payType = 1;
                    }
                }
            }

            if (GSavCardLog.IsRecordSavCardSLog)
            {
                //记录储值卡日志
                GSavCardLog.WriteSavCardSLog("  储值卡：" + cardId + " 校验通过");
            }
            // Runs after _payType is final so the balance label shows the right pool.
            this.RefreshVipInfo();
            return true;
        }

        /// <summary>
        /// Works only in payment or refund mode and only when VipSavCardType is 1. The read id goes
        /// into the card field and is validated at once; focus then moves to the password on
        /// success, or back to the selected card field on failure.
        /// </summary>
        private void btnGetIC_Click(object sender, EventArgs e)
        {
            if (_operType == 0 || _operType == 2)
            {
                if (GVip.VipSavCardType == 1)
                {
                    string cardId = GFunc.GetCardID().Trim();
                    txtCardId.Text = cardId;
                    if (GSavCardLog.IsRecordSavCardSLog)
                    {
                        //记录储值卡日志
                        GSavCardLog.WriteSavCardSLog("  读取IC卡，储值卡ID：" + cardId);
                    }
                    if (this.txtCardId_Validated())
                    {
                        txtCardPwd.Focus();
                    }
                    else
                    {
                        txtCardId.Focus();
                        txtCardId.SelectAll();
                    }
                }
                else
                {

                    MsgBox.Show("储值卡类型必须为IC卡才可使用读卡器！");
                }
            }
        }

        /// <summary>
        /// Final check and posting step, reached by Enter on the amount field. It re-checks card
        /// and password, then optional activation, then the rules for the mode, posts through
        /// VipBll, and only after that fills PayInfo and RetAmt; any false return leaves them
        /// unset.
        /// </summary>
        private bool PayAmt()
        {
            if (_vipInfo == null)
            {
                MsgBox.Show("请输入充值卡号！");
                txtCardId.Text = "";
                txtCardId.Focus();
                return false;
            }

            if (GVip.IsVipNeedPwd)
            {
                if (_vipInfo.pass != txtCardPwd.Text.Trim())
                {
                    MsgBox.Show("密码输入不正确，请重新输入！");
                    txtCardPwd.Text = "";
                    txtCardPwd.Focus();
                    return false;
                }
            }

            SystemParmBll bll = new SystemParmBll();
            // Card activation is checked only when the system parameter read by IsAlive("000",
            // "alive") is on; an inactive card then blocks payment.
            bool isAlive = bll.IsAlive("000", "alive");
            if (isAlive)
            {
                isAlive = _vipBll.IsAlive(_vipInfo.card_id);
                if (!isAlive)
                {
                    MsgBox.Show("该储值卡还未激活，请先激活，再付款！");
                    return false;
                }
            }


            decimal payAmt = SIString.TryDec(txtPayAmt.Text);
            if (_operType == 0)
            {
                if (payAmt <= 0)
                {
                    MsgBox.Show("付款金额必须大于零，请重新输入！");
                    txtPayAmt.Text = "";
                    txtPayAmt.Focus();
                    txtPayAmt.SelectAll();
                    return false;
                }

                // The ceiling comes from lbNeedPay, which RefreshVipInfo fills from _needPayAmt.
                decimal _needAmt = SIString.TryDec(lbNeedPay.Text.Trim());

                if (_vipInfo.item_flag == "1" && this.showMsgFlag)
                {
                    if (MsgBox.ShowYesNo("您没有用项目储值付清储值商品！\r\n是否使用充值卡余额支付？\r\n\r\n提示：若您想重新选择，请重新结算！") == DialogResult.No)
                    {
                        return false;
                    }
                }
                //重新校验储值金额
                if (_payType == 0)
                {
                    // Balance checks apply only to stored-balance payments; gift payments are
                    // checked against the gift amount left instead.
                    if (payAmt > _vipInfo.remain_amt)
                    {
                        MsgBox.Show("付款金额不能大于卡内剩余金额[" + _vipInfo.remain_amt.ToString("0.00") + "]，请重新输入！");
                        txtPayAmt.Text = _vipInfo.remain_amt.ToString("0.00");
                        txtPayAmt.Focus();
                        txtPayAmt.SelectAll();
                        return false;
                    }
                    // Keeps SavMinAmt on the card: with remain_amt 100 and SavMinAmt 10, paying 95
                    // is refused and the field is reset to 90.
                    if (payAmt > (_vipInfo.remain_amt - GVip.SavMinAmt))
                    {
                        MsgBox.Show("当前充值卡内余额不足,充值卡保底金额是[" + GVip.SavMinAmt.ToString("0.00") + "]，请重新输入！");
                        txtPayAmt.Text = (_vipInfo.remain_amt - GVip.SavMinAmt).ToString("0.00");
                        txtPayAmt.Focus();
                        txtPayAmt.SelectAll();
                        return false;
                    }
                }

                //校验赠送金额
                decimal sendRemain = _vipInfo.send_amt;
                // Recomputes the gift amount left with the same rule as txtCardId_Validated, so
                // earlier gift payments on this bill are counted again at pay time.
                if (_payType == 1)
                {
                    foreach (var i in _lstPayFlow)
                    {
                        if (i.pay_way.Equals("SAV") && !string.IsNullOrEmpty(i.card_no) && i.card_no.Trim().ToUpper() == _vipInfo.card_id.Trim().ToUpper() && i.memo.Trim() == "赠送金额")
                        {
                            sendRemain -= i.pay_amount;
                        }
                    }
                }
                if (_payType == 1 && payAmt > sendRemain)
                {
                    MsgBox.Show("付款金额不能大于卡内剩余赠送金额[" + sendRemain.ToString("0.00") + "]，请重新输入！");
                    txtPayAmt.Text = sendRemain.ToString("0.00");
                    txtPayAmt.Focus();
                    txtPayAmt.SelectAll();
                    return false;
                }

                // Blocks overpaying without changing the field: 50 due and 60 entered is refused.
                if (payAmt > _needAmt)
                {
                    MsgBox.Show("充值卡付款金额不能大于应付金额，请重新输入！");
                    txtPayAmt.Focus();
                    txtPayAmt.SelectAll();
                    return false;
                }
                //判断是否能充值付款
                if (GVip.IsSavPerbillCs && GVip.SavPerbillCs > 0)
                {
                    // Per-bill cap across all card payments on this bill: SavPerbillCs 200, 150
                    // already paid and 80 entered gives 230, so the payment is refused and the
                    // field set to 50.
                    decimal vipPayAmt = _hadPaySavAmt + payAmt;
                    if (vipPayAmt > GVip.SavPerbillCs)
                    {
                        _retMsg = "当前储值卡每单限额[{0}]，已付款[{1}],可再付款[{2}]";
                        MsgBox.Show(string.Format(_retMsg, GVip.SavPerbillCs.ToString("0.00"),
                            _hadPaySavAmt.ToString("0.00"), (GVip.SavPerbillCs - _hadPaySavAmt).ToString("0.00")));
                        txtPayAmt.Text = (GVip.SavPerbillCs - _hadPaySavAmt).ToString("0.00");
                        txtPayAmt.Focus();
                        txtPayAmt.SelectAll();
                        return false;
                    }
                }
                try
                {
                    // In study mode nothing is posted, yet PayAmt still succeeds and returns the
                    // amount.
                    if (!PrintInfo.IsStudyFlag)
                    {
                        if (_payType == 0)
                        {
                            // Stored balance and gift amount are posted through separate VipBll
                            // calls, both given ListSavePay.
                            _vipBll.SavCardPlusAmt(_branchNo, _operId, _sheetNo, payAmt, _vipInfo, _vipSaleFace, ListSavePay);
                        }
                        else
                        {
                            _vipBll.SavCardSendAmt(_branchNo, _operId, _sheetNo, payAmt, _vipInfo, _vipSaleFace, ListSavePay);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A posting error is shown and ends the attempt before PayInfo and RetAmt are
                    // filled.
                    MsgBox.Show("储值卡更新信息出错！错误信息如下：\r\n" + ex.Message);
                    return false;
                }
            }
            else if (_operType == 2)
            {
                // In refund mode either sign is accepted; only zero is refused.
                if (payAmt == 0)
                {
                    MsgBox.Show("当前为退货状态，付款金额必须小于零，请重新输入！");
                    txtPayAmt.Text = "";
                    txtPayAmt.Focus();
                    txtPayAmt.SelectAll();
                    return false;
                }
                // Compares magnitudes, so with -30 due, entering 20 or -20 passes and 40 is
                // refused.
                if (Math.Abs(payAmt) > Math.Abs(SIString.TryDec(lbNeedPay.Text)))
                {
                    MsgBox.Show("充值卡付款金额不能大于应付金额，请重新输入！");
                    txtPayAmt.Focus();
                    txtPayAmt.SelectAll();
                    return false;
                }
                // Forces the amount negative before posting: 20 and -20 both become -20, which is
                // the value RetAmt then returns.
                payAmt = Math.Abs(payAmt) * (-1);
                try
                {
                    if (!PrintInfo.IsStudyFlag)
                    {
                        if (_payType == 0)
                        {
                            _vipBll.SavCardPlusAmt(_branchNo, _operId, _sheetNo, payAmt, _vipInfo, _vipSaleFace, ListSavePay);
                        }
                        else
                        {
                            _vipBll.SavCardSendAmt(_branchNo, _operId, _sheetNo, payAmt, _vipInfo, _vipSaleFace, ListSavePay);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Show("储值卡更新信息出错！错误信息如下：\r\n" + ex.Message);
                    return false;
                }
            }
            _isCancel = false;
            _payInfo.PayCardNo = _vipInfo.card_id;
            //区分储值金额和赠送金额
            if (_payType == 0)
            {
                _payInfo.PayMemo = "储值卡付款";
            }
            else
            {
                _payInfo.PayMemo = "赠送金额";
            }
            _retAmt = payAmt;
            return true;
        }

        /// <summary>
        /// 刷新储值卡显示信息
        /// </summary>
        private void RefreshVipInfo()
        {
            // With no card the labels are blanked and balances show 0.00; lbNeedPay is refreshed
            // in both cases.
            if (_vipInfo == null)
            {
                lbCardType.Text = string.Empty;
                lbCardName.Text = string.Empty;
                lbCardId.Text = string.Empty;
                lbCardNo.Text = string.Empty;
                lbRemainAmt.Text = "0.00";
                lbSumAmt.Text = "0.00";
            }
            else
            {
                lbCardType.Text = _vipInfo.type_name;
                lbCardName.Text = _vipInfo.vip_name;
                // Masks id and number when vip numbers are set to be invisible, matching the
                // password-char setting on the card field in Load.
                if (GVip.IsVipNoInvisible)
                {
                    lbCardId.Text = "******";
                    lbCardNo.Text = "******";
                }
                else
                {
                    lbCardId.Text = _vipInfo.card_id;
                    lbCardNo.Text = _vipInfo.card_no;
                }
                //区分储值金额和团购赠送金额
                if (_payType == 0)
                {
                    // Stored mode shows remain_amt; the gift branch retitles label3 and shows the
                    // full send_amt, not the amount left after earlier payments.
                    lbRemainAmt.Text = _vipInfo.remain_amt.ToString("0.00");
                }
                else
                {
                    label3.Text = "赠送金额：";
                    lbRemainAmt.Text = _vipInfo.send_amt.ToString("0.00");
                }
                // A null consum_amt shows as 0.00.
                if (_vipInfo.consum_amt != null)
                {
                    lbSumAmt.Text = _vipInfo.consum_amt.Value.ToString("0.00");
                }
                else
                {
                    lbSumAmt.Text = "0.00";
                }
            }
            lbNeedPay.Text = _needPayAmt.ToString("0.00");
        }

        /// <summary>
        /// 清除输入的储值卡
        /// </summary>
        private bool ClearCard()
        {
            // Always returns false so callers can end with return ClearCard(); the message is
            // shown only when non-empty, then the card field is emptied and refocused.
            if (!string.IsNullOrEmpty(_retMsg))
            {
                MsgBox.Show(_retMsg);
            }
            txtCardId.Text = "";
            txtCardId.Focus();
            txtCardId.SelectAll();

            return false;
        }
        #endregion

        /// <summary>
        /// Fires 500 ms after being armed and disarms itself; with IsVipKeyInputSave on it empties
        /// the card field, so a card number must be validated within half a second of its first
        /// character or it is wiped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (GVip.IsVipKeyInputSave)
            {
                txtCardId.Text = string.Empty;
            }

        }

        /// <summary>
        /// The first character arms the timer and an empty field disarms it; later characters do
        /// not restart it, so the half second counts from the first character.
        /// </summary>
        private void txtCardId_TextChanged(object sender, EventArgs e)
        {
            if (isLoad)
                return;
            if (txtCardId.Text.Length == 1)
            {
                timer1.Enabled = true;
            }
            else if (txtCardId.Text.Length == 0)
            {
                timer1.Enabled = false;
            }
        }
    }
}
