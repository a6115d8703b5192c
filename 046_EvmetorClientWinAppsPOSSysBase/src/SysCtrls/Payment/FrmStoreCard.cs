/*
 * Runs the member-card payment dialog for the stored-value ("SAV") and points ("SCO") pay modes.
 * It works on FrmPayBase state: the working order copy m_cacheOrder, the allowance proxy and
 * sheet, and the maximum payable amount. ShowMember takes a looked-up member, decides between the
 * order's main member and the member paying now, computes a silent allowance for SAV, and fills
 * the member fields. It then calls SetEnabled to put the controls into a locked, password-entry or
 * validated state. Save checks the allowance limits, offers coupons, books the amount on the
 * paying member, copies the member choice into SaleOrder and closes with OK. PayRecharge runs a
 * recharge for the selected rule and reloads the member.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Allowance;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment.Recharge;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 储值卡，积分支付
    /// </summary>
    public partial class FrmStoreCard : FrmPayBase
    {
        /// <summary>
        /// 在界面显示会员
        /// </summary>
        /// <param name="_memberData">会员信息</param>
        public bool ShowMember(MemberData _memberData, string errmsg = "", bool IsNotUsePass = false)
        {
            // Null-conditional access keeps this log line working when no member was found; the
            // rest of the method handles the null member separately.
            GLog.Instance.WriteLog(string.Format("查询会员信息：会员[{0}/{1}]储值余额[{2}]剩余积分[{3}]挂账余额[{4}]", _memberData?.MemberId, _memberData?.MemberCode, _memberData?.RemainAmount, _memberData?.RemainScore, _memberData?.BookUpAmount), GLogEnum.GLogPath_MEMBER);
            SaleOrderData saleOrder = m_cacheOrder;
            // The first member shown becomes the order's main member. After that, a different
            // member only replaces it if the cashier answers Yes. Otherwise that member only pays,
            // and the main member stays for promotions.
            if (saleOrder.MemberInfo == null)
            {
                saleOrder.MemberInfo = _memberData;//默认会员
            }
            else
            {
                if (_memberData == null || saleOrder.MemberInfo.MemberId == _memberData.MemberId)//主会员、当前会员
                {
                }
                else
                {
                    if (MessageBox.Show(this, "是否重新设置主会员?\n\n是：重新设置当前订单会员\n否：仅使用该会员进行付款", "确认提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        saleOrder.MemberInfo = _memberData;//重置主会员
                        GLog.Instance.WriteLog("是否重新设置主会员?[是：重新设置当前订单会员]", GLogEnum.GLogPath_MEMBER);
                    }
                    else
                    {
                        GLog.Instance.WriteLog("是否重新设置主会员?[否：仅使用该会员进行付款]", GLogEnum.GLogPath_MEMBER);
                    }
                }
            }
            // The paying member is always replaced, even with null, so a failed lookup clears the
            // previous payer.
            saleOrder.MemberInfoNow = _memberData;//当前会员设置
            if (!IsNotUsePass)//会员增加是否免密card 兼容服务器高度集和版
            {
                // Promotions are recalculated for the new member pair unless the card is
                // password-free. The password-free path skips this here and again in Save.
                CalculatePromotion(null);
            }

            if (PayModeCode == "SAV" && _memberData != null)//储值卡支付
            {
                //补贴计算
                var proxy1 = m_allowanceProxy;
                // The allowance scheme is looked up by tenant and by the paying member's category,
                // not the main member's.
                var _query = new AllowanceQuery();
                _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _query.MemberCategoryId = saleOrder.MemberInfoNow.MemberTypeId;

                var _result = proxy1.SelectById(_query);
                if (!string.IsNullOrWhiteSpace(_result.ErrMessage))
                {
                    GLog.Instance.WriteLog($"FrmStoreCard_Save_[获取补贴方案]异常:[{_result.ErrMessage}]", GLogEnum.GLogPath_ERROR);
                }
                if (_result != null && _result.Data != null)
                {
                    GLog.Instance.WriteLog($"FrmStoreCard_[订单[{saleOrder.OrderNo}]静默计算补贴, 会员ID:{saleOrder.MemberInfoNow.MemberId.ToString()}, 方案ID:{_result.Data.SheetId.ToString()}]", GLogEnum.GLogPath_ERROR);
                    // The scheme is also kept in m_allowanceSheet. Save reuses it for the limit
                    // checks, and the credit-line text below reads it.
                    var _sheetData = m_allowanceSheet = _result.Data;
                    // Payments already made in "BT" mode by this same member are the allowance
                    // used so far on this order. Their sum and count both go into the calculation.
                    var _bookDatas = saleOrder.PayList.Where(p => p.PayMode.PayModeCode == "BT" && p.MemberId == saleOrder.MemberInfoNow.MemberId);
                    // This is the unpaid rest of the order. For example, a SaleAmount of 200 with
                    // 150 already paid leaves 50.
                    var _amountCanUseBalance = saleOrder.SaleAmount - saleOrder.PayAmount;//可用储值金额(用于回款时计算储值金额)
                    var _amountCanUseAllowance = _bookDatas.Sum(p => p.PayAmount); //可用补贴金额(用于回款时计算补贴金额)
                    var _memberId = saleOrder.MemberInfoNow.MemberId;//会员ID
                    var _memberRemainAmount = saleOrder.MemberInfoNow.AllowanceAmt;//会员补贴余额(不存在结算相关记录时，使用会员补贴余额)
                    var _resultAmount = m_allowanceProxy.Calculate(_sheetData, _memberId, _memberRemainAmount, saleOrder.SaleAmount, _amountCanUseBalance, _amountCanUseAllowance, _bookDatas.Count());//计算进行补贴、储值支付金额
                    if (!string.IsNullOrWhiteSpace(_resultAmount.ErrMessage))
                    {
                        GLog.Instance.WriteLog($"FrmStoreCard_[订单[{saleOrder.OrderNo}]静默计算补贴失败{_resultAmount.ErrMessage}, 会员ID:{saleOrder.MemberInfoNow.MemberId.ToString()}, 方案ID:{_result.Data.SheetId.ToString()}]", GLogEnum.GLogPath_ERROR);
                    }
                    // The allowance is rounded half away from zero to cents, so 12.345 becomes
                    // 12.35.
                    AllowanceAmount = Math.Round(_resultAmount.Data, 2, MidpointRounding.AwayFromZero);
                }
            }

            // The order view is refreshed before the member checks, so it reflects the main and
            // paying members just set.
            ShowOrder();
            bool isSuccess = false;
            lblNote.Text = "";
            if (_memberData != null)
            {
                // A member is blocked if the status is above zero or the expiry date parses and
                // falls before today. A date that does not parse never blocks by itself. The
                // single | evaluates both sides.
                if (_memberData.Stauts > 0 | (DateTime.TryParse(_memberData.ExpireDate, out DateTime dateValue) && dateValue.Date < DateTime.Now.Date))
                {
                    // The note names status 1 and status 2 with their own words. Otherwise it
                    // names expiry, and any other positive status gets the generic wording.
                    lblNote.Text = string.Format("提示：会员已{0}！", _memberData.Stauts == 1 ? "挂失" : _memberData.Stauts == 2 ? "停用" : (DateTime.TryParse(_memberData.ExpireDate, out DateTime dateValue1) && dateValue1.Date < DateTime.Now.Date) ? "过期" : "不能正常使用");
                    // If the blocked member is also the main member, both references are dropped
                    // so the order has no member. Otherwise only the payer is dropped and the main
                    // member keeps the order.
                    if (saleOrder.MemberInfo.MemberId == saleOrder.MemberInfoNow.MemberId)
                    {
                        saleOrder.MemberInfoNow = null;
                        saleOrder.MemberInfo = null;
                    }
                    else
                    {
                        saleOrder.MemberInfoNow = null;
                    }
                    isSuccess = false;
                }
                else
                {
                    txtMemberCode.Text = _memberData.MemberCode;
                    MemberSettingProxy member = new MemberSettingProxy();
                    // Names and phones go through the privacy setting. The visible box may be
                    // masked, while the hidden box keeps the raw value unless PrivacyMode is "2",
                    // in which case it holds the masked text too.
                    txtMemberName.Text = member.GetPrivacyMessage(_memberData.MemberName, 1);
                    txtMemberNameHide.Text = member.PrivacyMode == "2" ? txtMemberName.Text : _memberData.MemberName;
                    txtPhone.Text = member.GetPrivacyMessage(_memberData.Phone, 0);
                    txtPhoneHide.Text = member.PrivacyMode == "2" ? txtPhone.Text : _memberData.Phone;
                    // The "0.##" format drops trailing zeros, so 15.50 shows as 15.5 and 20.00 as
                    // 20.
                    txtStoreAmount.Text = _memberData.RemainAmount.ToString("0.##");
                    txtStoreScore.Text = _memberData.RemainScore.ToString();
                    txtMemo.Text = _memberData.Memo;
                    // The code is remembered as the last search, so a repeated search for the same
                    // code can be recognised.
                    m_lastSearchCode = _memberData.MemberCode;
                    txtSearchCode.Text = _memberData.MemberCode;
                    txtAllowance.Text = _memberData.AllowanceAmt.ToString("0.##");
                    // The credit-line hint only appears when the scheme loaded above allows
                    // overdraw. The limit is shown as an absolute value, whatever its stored sign.
                    txtCreditline.Text = m_allowanceSheet != null && m_allowanceSheet.IsOverdraw ? $"(可透支{Math.Abs(m_allowanceSheet.CreditLine).ToString("0.##")})" : "";
                    // A member with no password, or a password-free card, counts as already
                    // validated. SetEnabled then skips password entry.
                    if (string.IsNullOrEmpty(_memberData.Password) | IsNotUsePass)//会员增加是否免密支付 兼容服务器高度集和版
                    {
                        _memberData.IsValidateSuccess = true;
                    }
                    if (IsNotUsePass)
                    {
                        _memberData.IsNotUsePass = true;
                    }
                    isSuccess = true;

                    // The shortfall handling only runs when the payable maximum exceeds the paying
                    // member's stored balance, so a balance that covers the amount skips it.
                    if (PayModeCode == "SAV" && m_maxPayAmount > _memberData.RemainAmount)
                    {
                        // This recalculates the payable amount against the member's stored
                        // balance.
                        CalculateSmallSaving(_memberData);
                    }
                }

                #region 半自动读，会员线编码读卡后，退回会员号
                // After a card read, a 22-character code with this prefix and suffix is replaced
                // in the search box by the plain member code.
                if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040")
                    && txtSearchCode.Text.Length == 22)//服务器高集线编码读卡
                {
                    txtSearchCode.Text = _memberData.MemberCode;
                }
                #endregion
            }
            else
            {
                txtMemberCode.Text = "";
                txtMemberName.Text = "";
                txtMemberNameHide.Text = "";
                txtPhone.Text = "";
                txtPhoneHide.Text = "";
                txtStoreAmount.Text = "";
                txtStoreScore.Text = "";
                txtAllowance.Text = "";
                txtCreditline.Text = "";
                // This exact text is compared further down to move focus back to the search box,
                // so changing it in one place breaks the other.
                lblNote.Text = "提示：会员不存在！";

                #region 半自动读，会员线编码读卡后，退回会员号
                if (txtSearchCode.Text.StartsWith("8800") && txtSearchCode.Text.EndsWith("4040")
                    && txtSearchCode.Text.Length == 22)//服务器高集线编码读卡
                {
                    // For a card read that found no member, a caller-supplied error message
                    // replaces the generic note, and the unusable code is cleared.
                    if (!string.IsNullOrEmpty(errmsg))
                    {
                        lblNote.Text = errmsg;
                    }
                    txtSearchCode.Text = "";
                }
                #endregion
            }

            // Focus goes to the password box when SetEnabled left it enabled, otherwise to the
            // amount box. The not-found case then overrides both.
            SetEnabled();
            if (txtPassword.Enabled)
            {
                txtPassword.Focus();
            }
            else
            {
                txtPayAmount.Focus();
            }
            if (lblNote.Text == "提示：会员不存在！")
            {
                txtSearchCode.Focus();
            }
           
            CalculateScore();
           // The payable maximum is re-checked after CalculateScore. At zero or below, amount
           // entry is locked and any earlier note is overwritten with the limit message.
           decimal _maxAmount = Math.Round(m_maxPayAmount, 2, MidpointRounding.AwayFromZero);
            if (_maxAmount <= 0)
            {
                txtPayAmount.Enabled = false; lblNote.Text = $"注意：当前消费存在部分品项不能储值卡支付\n可支付品项最大金额为{_maxAmount}元";
            }
            return isSuccess;
        }

        /// <summary>
        /// 设置界面编辑状态
        /// </summary>
        public void SetEnabled()
        {
            // This reads only the paying member on m_cacheOrder and m_isCanPay, so call it after
            // either one changes.
            MemberData _member = m_cacheOrder.MemberInfoNow;
            // Everything is locked in four cases: no payer, a member id of 0, points mode with
            // zero points, or invalid pay settings. Bad settings also disable both panels.
            if (_member == null || _member.MemberId == 0 || (PayModeCode == "SCO" && _member != null && _member.RemainScore == 0) || !m_isCanPay)
            {
                if (!m_isCanPay)
                {
                    areaLeft.Enabled = false;
                    areaRight.Enabled = false;
                    lblNote.Text = "支付参数设置有错，不能操作！";
                }
                lblPassword.Enabled = false;
                txtPassword.Enabled = false;
                keyBoardPassword.Enabled = false;
                lblPayAmount.Enabled = false;
                txtPayAmount.Enabled = false;
                keyBoardAmount.Enabled = false;
                btnModifyPassword.Enabled = false;
                btnRecharge.Enabled = false;
                btnConfirm.Enabled = false;
                btnVerification.Enabled = false;
                if (PayModeCode == "SCO" && _member != null && _member.MemberId != 0 && _member.RemainScore == 0)
                {
                    lblNote.Text = "可用积分不足，不能进行抵付！";
                }
            }
            else
            {
                // A validated payer, together with a member passed in at start (m_initMemberData),
                // allows searching for another member and entering an amount, with no password.
                // The confirm and other buttons keep whatever state they already had.
                if (_member != null && _member.IsValidateSuccess && m_initMemberData != null && m_initMemberData.MemberId != 0)
                {
                    lblMember.Enabled = true;
                    txtSearchCode.Enabled = true;
                    keyBoardMember.Enabled = true;
                    lblPassword.Enabled = false;
                    txtPassword.Enabled = false;
                    keyBoardPassword.Enabled = false;
                    lblPayAmount.Enabled = true;
                    // The same rounded maximum check as in ShowMember keeps amount entry locked
                    // when nothing can be paid by card.
                    if (Math.Round(m_maxPayAmount, 2, MidpointRounding.AwayFromZero) <= 0)
                    {
                        txtPayAmount.Enabled = false;
                    }
                    else
                    {
                        txtPayAmount.Enabled = true;
                    }
                    keyBoardAmount.Enabled = true;
                    btnSearch.Enabled = true;
                    btnRead.Enabled = true;
                }
                else
                {
                    // This is the password-entry state: every password, amount and action control
                    // is enabled for the member.
                    lblPassword.Enabled = true;
                    txtPassword.Enabled = true;
                    keyBoardPassword.Enabled = true;
                    lblPayAmount.Enabled = true;
                    keyBoardAmount.Enabled = true;
                    txtPayAmount.Enabled = true;
                    btnModifyPassword.Enabled = true;
                    btnRecharge.Enabled = true;
                    btnConfirm.Enabled = true;
                    btnVerification.Enabled = true;
                }
            }
        }
        #region 存储会员选择信息

        /// <summary>
        /// 存储会员选择信息
        /// </summary>
        /// <param name="isSetCoupon"></param>
        public void Save(bool isSetCoupon = true)
        {
            // Any exception below, including a failed decimal parse of the amount box, is caught
            // at the end. It is logged and shown, and DialogResult stays unset.
            try
            {
                // Without a paying member, or with a member id below 1, Save does nothing and the
                // dialog stays open.
                if (m_cacheOrder.MemberInfoNow == null || m_cacheOrder.MemberInfoNow.MemberId < 1)
                {
                    return;
                }

                // A member may hold only one stored-value or allowance payment per order. The
                // check is skipped when BakingBookOrder is set.
                if (PayModeCode == "SAV" && m_cacheOrder.PayList.Exists(f => (f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "BT") && f.MemberId == m_cacheOrder.MemberInfoNow.MemberId) && m_cacheOrder.BakingBookOrder == null)
                {
                    SysUIAssistor.ShowPrompt("当前会员已存在储值卡支付，请更换储值卡！");
                    return;
                }

                #region 检查补贴方案是否标配了储值支付限制
                if (m_allowanceSheet != null)
                {
                    var _sheetData = m_allowanceSheet;
                    if (_sheetData.IsSavingLimit)
                    {
                        // This parse throws on an empty or non-numeric amount; the outer catch
                        // logs and prompts, so the dialog stays open without a result.
                        var _amount = decimal.Parse(txtPayAmount.Text.Trim());
                        var _bookDatas = m_cacheOrder.PayList.Where(p => (p.PayMode.PayModeCode == "BT" || p.PayMode.PayModeCode == "SAV") && p.MemberId == m_cacheOrder.MemberInfoNow.MemberId);
                        //原先设置的补贴金额 || 储值支付金额上限
                        decimal _fullSavingAmount = _sheetData.UseType == 0 ? _sheetData.UseValue : m_cacheOrder.SaleAmount * (_sheetData.UseValue / 100M);
                        // BillCount returns the member's other bills for the current time, which
                        // are counted toward the market limit below.
                        var _fullSmallContinued = m_allowanceProxy.BillCount(m_cacheOrder.MemberInfoNow.MemberId, _sheetData.IsSavingLimit, DateTime.Now).Data;//其他市别消费数
                        if (_fullSavingAmount > 0)//上限限制
                        {
                            // Once earlier payments plus the allowance already reach the cap,
                            // m_canZero is set.
                            if (AllowanceAmount + _bookDatas.Sum(p => p.PayAmount) >= _fullSavingAmount)
                            {
                                m_canZero = true;
                            }
                            // For example, an allowance of 20, earlier payments of 30 and a new
                            // amount of 15 total 65. That is above a cap of 60, so the save is
                            // rejected.
                            if (AllowanceAmount + _amount + _bookDatas.Sum(p => p.PayAmount) > _fullSavingAmount)//当储值不够的时候，提示补贴可支出的最大金额
                            {
                                SysUIAssistor.ShowPrompt($"补贴+储值支付金额大于限制金额[{_fullSavingAmount.ToString("0.##")}]！");
                                return;
                            }
                        }
                        // Other bills plus this order's distinct order numbers are compared with
                        // the limit. For example, 1 other bill plus 1 order number reaches a limit
                        // of 2 and blocks the payment.
                        if (_sheetData.MarketLimitCount > 0 && _sheetData.IsMarketLimit && _fullSmallContinued + _bookDatas.Select(p => p.OrderNo).Distinct().Count() >= _sheetData.MarketLimitCount)//市别
                        {
                            SysUIAssistor.ShowPrompt($"会员在同个市别的补贴+储值消费次数大于限制次数[{_sheetData.MarketLimitCount}]！");
                            return;
                        }
                    }
                }
                #endregion
                #region 优惠劵信息
                var _currentMember = m_cacheOrder.MemberInfoNow;
                // Coupons are offered only once per save (isSetCoupon), only when no coupon is
                // already chosen and at least one coupon fits this order, and never while
                // BakingBookOrder is set.
                if (_currentMember != null && _currentMember.CouponCount > 0 && isSetCoupon && m_cacheOrder.BakingBookOrder == null)
                {
                    var _fowm = new FrmCouponPayment();
                    var _usageCoupons = _fowm.CheckUsageCoupon(_currentMember.CouponList, m_cacheOrder);
                    if ((_currentMember?.GetCurrentUseCoupon == null || _currentMember?.GetCurrentUseCoupon?.Count <= 0)
                        && _usageCoupons.Count > 0
                        && (SysUIAssistor.ShowYesNo("当前会员含有可用优惠券，是否选择优惠券", yesText: "是：选择优惠券", noText: "否：" + title) == DialogResult.OK))
                    {
                        // Choosing coupons closes this dialog without an OK result. A copy of the
                        // working order goes to the coupon flow, and the paying member is handed
                        // back through MemberInfo.
                        Close();
                        PayListNewView.SaleOrder = Serial.Copy(m_cacheOrder) as SaleOrderData;//最新订单信息
                        PayListNewView.ShowCouponPayment(false);
                        MemberInfo = m_cacheOrder.MemberInfoNow;
                        return;
                    }
                }
                #endregion

                // If validation fails, the controls are re-evaluated so the cashier can correct
                // the input.
                if (!ValidateData())
                {
                    SetEnabled();
                    return;
                }

                long _memberId = m_cacheOrder.MemberInfoNow.MemberId;
                string _payModeCode = PayModeCode;
                decimal _payAmount = decimal.Parse(txtPayAmount.Text.Trim());
                if (PayModeCode == "SCO")
                {
                    // In points mode the amount comes from lblPayScore.Tag. It is cut to an
                    // integer below, so 120.7 counts as 120 points.
                    _payAmount = decimal.Parse(lblPayScore.Tag.ToString());
                }
                GLog.Instance.WriteLog(string.Format("会员[{0}/{1}]消费方式[{2}]消费额[{3}]原储值余额[{4}]原积分[{5}]", _memberId, m_cacheOrder.MemberInfoNow.MemberCode, _payModeCode.ToString(), _payAmount.ToString("0.####"), m_cacheOrder.MemberInfoNow.RemainAmount.ToString("0.####"), m_cacheOrder.MemberInfoNow.RemainScore.ToString("0.####")));
                if (PayModeCode == "SCO")//储值卡支付,积分
                {
                    if ((int)_payAmount > m_cacheOrder.MemberInfoNow.RemainScore)
                    {
                        SysUIAssistor.ShowPrompt("会员消费失败", $"消费积分[{(int)_payAmount}]大于剩余积分[{m_cacheOrder.MemberInfoNow.RemainScore}]", win: this);
                        return;
                    }
                    m_cacheOrder.MemberInfoNow.CurrentConsumeInfoData.ConsumeScore = (int)_payAmount;
                }
                else if (PayModeCode == "SAV")//储值卡支付
                {
                    // If the amount exceeds the stored balance, it is rejected and the payable
                    // amount is recalculated from the balance before returning.
                    if (_payAmount > m_cacheOrder.MemberInfoNow.RemainAmount)
                    {
                        SysUIAssistor.ShowPrompt("会员消费失败", $"消费金额[{_payAmount.ToString("0.####")}]大于剩余储值金额[{m_cacheOrder.MemberInfoNow.RemainAmount.ToString("0.####")}]", win: this);
                        CalculateSmallSaving(m_cacheOrder.MemberInfoNow);
                        return;
                    }
                    // The amount is added both to this payment's consume record and to the
                    // member's running consumption. PayRecharge later reads that running total.
                    m_cacheOrder.MemberInfoNow.CurrentConsumeInfoData.ConsumeAmount += _payAmount;
                    m_cacheOrder.MemberInfoNow.ConsumeAmount += _payAmount;
                }
                // PayAmount always takes the amount box, even in points mode, where the booked
                // value above is the point count.
                this.PayAmount = decimal.Parse(txtPayAmount.Text.Trim());
                this.MemberId = _memberId;
                // When the real order has no member, or its member is the payer, the main member
                // from the working copy is written back and promotions are recalculated for a
                // password card.
                if (SaleOrder.MemberInfo == null || SaleOrder.MemberInfo.MemberId == m_cacheOrder.MemberInfoNow.MemberId)
                {
                    SaleOrder.MemberInfo = m_cacheOrder.MemberInfo;
                    SaleOrder.MemberId = m_cacheOrder.MemberInfo.MemberId;
                    if (!m_cacheOrder.MemberInfo.IsNotUsePass)//兼容服务器高度集合版会员免密卡
                    {
                        CalculatePromotion(SaleOrder); // 【给主单位赋值电子券、积分触发的新的单品折扣信息(MemberDiscountId)】
                    }
                    //【主单有单品折扣且是主动电子券或积分兑换单品折扣】则为当前订单存在新的单品折扣，存在新的单品折扣，且金额不变，更新单品折扣使用次数
                    if (SaleOrder.PayList != null)
                    {
                        // If any single-item discount payment exists and the payment equals the
                        // original amount, those discount entries are removed and the sale amount
                        // is reset to the original.
                        if (SaleOrder.PayList.Any(c => c.PayAction == PayAction.SingleDiscount)
                            && this.PayAmount == SaleOrder.OriginalAmount)
                        {
                            SaleOrder.PayList = SaleOrder.PayList.FindAll(c => c.PayAction != PayAction.SingleDiscount);
                            SaleOrder.SaleAmount = SaleOrder.OriginalAmount;
                        }
                    }
                }
                else if (SaleOrder.MemberInfo.MemberId != m_cacheOrder.MemberInfo.MemberId)
                {
                    SaleOrder.MemberInfo = m_cacheOrder.MemberInfo;
                    SaleOrder.MemberId = m_cacheOrder.MemberInfo.MemberId;
                    if (!m_cacheOrder.MemberInfo.IsNotUsePass)
                    {
                        CalculatePromotion(SaleOrder); // 【给主单位赋值电子券、积分触发的新的单品折扣信息(MemberDiscountId)】
                    }
                }
                SaleOrder.MemberInfoNow = m_cacheOrder.MemberInfoNow;
                GLog.Instance.WriteLog(string.Format("会员[{0}/{1}]消费方式[{2}]消费额[{3}]", _memberId, m_cacheOrder.MemberInfoNow.MemberCode, _payModeCode.ToString(), _payAmount.ToString("0.####")));
                // Setting an OK DialogResult closes the modal dialog and tells the caller to use
                // PayAmount, MemberId and the members on SaleOrder.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("FrmStoreCard.save() err" + ex?.ToString(), GLogEnum.GLogPath_ERROR);
                SysUIAssistor.ShowPrompt("会员消费失败", ex.Message, win: this);
            }
        }
        #endregion

        #region 一键支付的充值付款
        /// <summary>
        /// 一键支付的充值付款
        /// </summary>
        public bool PayRecharge()
        {
            // This returns true when the payment may continue, either because no recharge rule is
            // selected or because the recharge succeeded, and false when the payment should stop.
            GLog.Instance.WriteLog($"一键支付的充值付款");
            if (m_cacheOrder.MemberInfoNow == null || m_cacheOrder.MemberInfoNow.MemberId < 1)
            {
                return false;
            }
            // With no recharge rule selected, the confirm button gets back its plain caption and
            // name, and the payment continues.
            if (m_areaRight_RechargeRule?.CurSelectRule == null)
            {
                btnConfirm.Text = "确认F5";
                btnConfirm.Name = "btnConfirm";
                return true;
            }
            MemberData memberData = m_cacheOrder != null && m_cacheOrder.MemberInfoNow != null ? m_cacheOrder.MemberInfoNow : MemberInfo;
            // A member type whose IsSaving is "0" cannot be recharged.
            if (memberData.MemberTypeData.IsSaving == "0")
            {
                SysUIAssistor.ShowPrompt("充值提示", "当前会员不是储值会员，不能充值");
                return false;
            }
            // An operator without the member-saving grant must get authority through the grant
            // dialog first. Cancelling it aborts.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.MemberSaving && SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(PosOperatorGrant.MemberSaving)) != DialogResult.OK)
            {
                return false;
            }
            if (!btnRecharge.Enabled || !btnRecharge.Visible)
            {
                return false;
            }
            var _payamount = decimal.Parse(txtPayAmount.Text.Trim());
            // The selected rule gets the member's consumption so far plus the amount being paid,
            // and the current balance, before the recharge dialog opens with it.
            m_areaRight_RechargeRule.CurSelectRule.ConsumeAmount = m_cacheOrder.MemberInfoNow.ConsumeAmount + _payamount;
            m_areaRight_RechargeRule.CurSelectRule.RemainAmount = m_cacheOrder.MemberInfoNow.RemainAmount;

            if (SysUIAssistor.ShowMaskFlatDialog(new FrmRecharge(m_areaRight_RechargeRule.CurSelectRule) { MemberInfo = memberData }, _referMaskForm: this) != DialogResult.OK)
            {
                return false;
            }
            #region 一键充值自动刷新
            // After a successful recharge the member is loaded again with the new balance, and the
            // controls are re-evaluated.
            SelectMember(false);
            #endregion
            SetEnabled();
            return true;
        }
        #endregion
    }
}
