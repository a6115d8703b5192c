/*
 * Handles paying an order with member coupons, working on the cached order `m_cacheOrder`.
 * `ShowMember` attaches a looked-up member, re-runs promotions, rejects lost, suspended or expired
 * cards, and then calls `SetEnabled` to set which inputs are usable. `CheckCouponNum` works out
 * how many copies of a chosen coupon to redeem, asks the cashier when the count is not exactly 1,
 * and marks the extra copies. `Save` repeats the member lookup if the search code changed,
 * validates password, coupon and amount, trims cash-coupon values to what can be paid, and then
 * publishes `PayAmount`, `MemberId` and `SaleOrder` before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    public partial class FrmCouponPayment : FrmPayBase
    {
        /// <summary>
        /// Returns true only for a non-null member whose Stauts is 0 and whose card is not expired;
        /// in every case it first updates the order's members, recalculates promotions and redraws
        /// the order.
        /// </summary>
        public bool ShowMember(MemberData _memberData, string errmsg = "", bool IsNotUsePass = false)
        {
            if (_memberData != null)
            {
                GLog.Instance.WriteLog(
                    string.Format("查询会员信息：会员[{0}/{1}]储值余额[{2}]剩余积分[{3}]挂账余额[{4}]", _memberData.MemberId,
                        _memberData.MemberCode, _memberData.RemainAmount, _memberData.RemainScore, _memberData.BookUpAmount));
            }

            // This is an alias, so every change below is made directly on the cached order.
            SaleOrderData _saleOrder = m_cacheOrder;
            // With no main member yet, the found member becomes the main member, even when it is
            // null.
            if (_saleOrder.MemberInfo == null)
            {
                _saleOrder.MemberInfo = _memberData;
            }
            else if (_memberData != null && _saleOrder.MemberInfo.MemberId != _memberData.MemberId)
            {
                // A different member is already set: Yes replaces the main member, No keeps it and
                // uses the found member only for coupon payment through MemberInfoNow.
                if (
                    MessageBox.Show(this, "是否重新设置主会员?\n\n是：重新设置当前订单会员\n否：仅使用该会员进行优惠券付款", "确认提示", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _saleOrder.MemberInfo = _memberData;
                    GLog.Instance.WriteLog("是否重新设置主会员?[是：重新设置当前订单会员]");
                }
                else
                {
                    GLog.Instance.WriteLog("是否重新设置主会员?[否：仅使用该会员进行优惠券付款]");
                }
            }

            // MemberInfoNow is always overwritten, null included, so the coupon list and
            // SetEnabled follow the latest lookup.
            _saleOrder.MemberInfoNow = _memberData;

            // Promotions are recalculated before ShowOrder so the grid shows prices for the new
            // member.
            CalculatePromotion();

            ShowOrder();

            lblNote.Text = "";
            bool result = false;
            if (_memberData != null)
            {
                var isExpired = false;
                DateTime dt;
                // An ExpireDate that cannot be parsed counts as not expired; only dates are
                // compared, so a card that expires today is still accepted.
                var isdt = DateTime.TryParse(_memberData.ExpireDate, out dt);
                if (isdt)
                {
                    isExpired = dt.Date < DateTime.Now.Date;
                }
                if (_memberData.Stauts > 0 || isExpired)
                {
                    // Stauts 1 and 2 are checked before expiry, so a lost card that has also
                    // expired is reported as lost.
                    lblNote.Text = string.Format(@"提示：会员已{0}！", _memberData.Stauts == 1 ? @"挂失" : (_memberData.Stauts == 2 ? @"停用" : (isExpired ? @"过期" : @"不能正常使用")));

                    // If the blocked member is also the main member, both references are cleared;
                    // otherwise only the coupon-payment member is dropped and the order keeps its
                    // main member.
                    if (_saleOrder.MemberInfo.MemberId == _saleOrder.MemberInfoNow.MemberId)
                    {
                        _saleOrder.MemberInfoNow = null;
                        _saleOrder.MemberInfo = null;
                    }
                    else
                    {
                        _saleOrder.MemberInfoNow = null;
                    }
                    result = false;
                }
                else
                {
                    // Save compares the search box against this code to decide whether it must
                    // look the member up again.
                    this.m_lastSearchCode = txtSearchCode.Text.Trim();
                    // A member without a password counts as validated at once, which can move
                    // SetEnabled into its second branch.
                    if (string.IsNullOrEmpty(_memberData.Password))
                    {
                        _memberData.IsValidateSuccess = true;
                    }
                    result = true;
                }
            }
            else
            {
                lblNote.Text = "提示：会员不存在！";
            }

            // Focus goes to the password if it is enabled, otherwise to the amount; the not-found
            // check then overrides this by label text, so it must match the message set above.
            SetEnabled();
            if (txtPassword.Enabled)
            {
                txtPassword.Focus();
            }
            else
            {
                txtPayAmount.Focus();
            }
            if (lblNote.Text == @"提示：会员不存在！")
            {
                this.txtSearchCode.Focus();
            }
            return result;
        }

        public void SetEnabled()
        {
            // Control states come from the coupon-payment member and the grid's paging state, not
            // from the order's main member.
            MemberData member = this.m_cacheOrder.MemberInfoNow;
            DataGridViewEx _dg = this.dg;
            this.btnPrevious.Enabled = _dg.IsCanPageUp();
            this.btnNext.Enabled = _dg.IsCanPageDown();

            // The empty label is hidden only when the member has coupons and the grid has rows.
            if (member == null)
            {
                this.lblEmpty.Visible = true;
            }
            else if (member.CouponList != null && member.CouponList.Count > 0 && _dg.RowCount > 0)
            {
                this.lblEmpty.Visible = false;
            }
            else
            {
                this.lblEmpty.Visible = true;
            }
            // Input is locked for no member, MemberId 0, score mode SCO with zero remaining score,
            // or a form that cannot pay; only the last case also disables both areas and shows the
            // settings error.
            if (member == null || member.MemberId == 0 || (this.PayModeCode == @"SCO" && member != null && member.RemainScore == 0) || !this.m_isCanPay)
            {
                if (!this.m_isCanPay)
                {
                    this.areaLeft.Enabled = false;
                    this.areaRight.Enabled = false;

                    this.lblNote.Text = "支付参数设置有错，不能操作！";
                }

                this.lblPassword.Enabled = false;
                this.txtPassword.Enabled = false;
                this.keyBoardPassword.Enabled = false;

                this.lblPayAmount.Enabled = false;
                this.txtPayAmount.Enabled = false;
                this.keyBoardAmount.Enabled = false;
                this.btnModifyPassword.Enabled = false;
                this.btnConfirm.Enabled = false;
            }
            else if (member != null && member.IsValidateSuccess && this.m_initMemberData != null && this.m_initMemberData.MemberId != 0)
            {
                this.lblMember.Enabled = true;
                this.txtSearchCode.Enabled = true;
                this.keyBoardMember.Enabled = true;

                this.lblPassword.Enabled = false;
                this.txtPassword.Enabled = false;
                this.keyBoardPassword.Enabled = false;

                this.lblPayAmount.Enabled = true;
                this.txtPayAmount.Enabled = false;
                this.keyBoardAmount.Enabled = false;

                this.btnSearch.Enabled = true;
            }
            else
            {
                // In every branch the amount text box stays disabled; only its keyboard is
                // switched on here.
                this.lblPassword.Enabled = true;
                this.txtPassword.Enabled = true;
                this.keyBoardPassword.Enabled = true;

                this.lblPayAmount.Enabled = true;
                this.txtPayAmount.Enabled = false;
                this.keyBoardAmount.Enabled = true;

                this.btnModifyPassword.Enabled = true;

                this.btnConfirm.Enabled = true;
            }
        }

        /// <summary>
        /// Returns how many copies of the coupon to redeem, with 0 meaning cancelled or rejected;
        /// it checks the extra copies and, for item coupons, binds one sale unit to each copy.
        /// </summary>
        public int CheckCouponNum(MemberCoupon currentData)
        {
            // Starts from the number of coupons the member holds with the same CouponId.
            int result = this.MemberInfo.CouponList.Count(c => c.CouponId == currentData.CouponId);

            if (currentData.CouponType == ECouponType.Error)
            {
                // A cash coupon that cannot be stacked is limited to a single copy.
                if (!currentData.IsDoubleUse)
                {
                    result = 1;
                }
                else
                {
                    var itemmoney = 0m;
                    // Eligible money is the unit price times the unredeemed quantity of
                    // cash-coupon items, capped at the order's unpaid balance; e.g. SaleMoney 30,
                    // quantity 3, one already redeemed gives 10 × 2 = 20.
                    var itemList = this.m_cacheOrder.ItemList.Where(item => ((item.SaleQuantity - item.IsUseCoupon) > 0 && item.ItemData != null && item.ItemData.IsCashCoupon == "Y")).ToList();
                    if (itemList.Count > 0)
                    {
                        itemmoney = itemList.Sum(f => (f.SaleMoney / f.SaleQuantity) * (f.SaleQuantity - f.IsUseCoupon));
                    }

                    var payAmt = this.m_cacheOrder.SaleAmount - this.m_cacheOrder.PayAmount;

                    itemmoney = itemmoney > payAmt ? payAmt : itemmoney;

                    decimal mutilplenum = 1.0m;
                    // Mode "0" measures the threshold against the whole SaleAmount and mode "1"
                    // against eligible money, e.g. 250 / 100 floors to 2; otherwise money is
                    // divided by face Value, keeping 1 when Value is null.
                    if (currentData.IsCouponMiniConsume == "0" && currentData.MiniConsume > 0m)
                    {
                        mutilplenum = Convert.ToInt32(Math.Floor(this.m_cacheOrder.SaleAmount / currentData.MiniConsume));
                    }
                    else if (currentData.IsCouponMiniConsume == "1" && currentData.MiniConsume > 0m)
                    {
                        mutilplenum = Convert.ToInt32(Math.Floor(itemmoney / currentData.MiniConsume));
                    }
                    else
                    {
                        mutilplenum = (itemmoney / currentData.Value) ?? mutilplenum;
                    }
                    // The count can only be lowered: a fraction between 0 and 1 becomes 1,
                    // anything else is rounded up, e.g. 25 / 10 = 2.5 gives 3 when 5 copies are
                    // held.
                    if (mutilplenum < result)
                    {
                        if (mutilplenum < 1 && mutilplenum > 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = (int)Math.Ceiling(mutilplenum);
                        }
                    }
                }
            }
            else if (currentData.CouponType == ECouponType.Item)
            {
                // For an item coupon the limit is the total sold quantity of lines matching its
                // first item by ItemId and by either SpecId or SpecName.
                result = (int)this.m_cacheOrder.ItemList.FindAll(c => c.ItemId == currentData.ItemList[0].ItemId && (c.SpecId == currentData.ItemList[0].SpecId || c.SpecName == currentData.ItemList[0].SpecName)).Sum(c => c.SaleQuantity);

                // These are the distinct CouponIds of every item coupon for the same item and
                // spec.
                var itemTickets = MemberInfo.CouponList.FindAll(d => d.CouponType == ECouponType.Item && d.ItemList[0].ItemId == currentData.ItemList[0].ItemId && (d.ItemList[0].SpecId == currentData.ItemList[0].SpecId || d.ItemList[0].SpecName == currentData.ItemList[0].SpecName)).Select(f => f.CouponId).Distinct();

                if (itemTickets != null && itemTickets.Any())
                {
                    // If no item coupon is checked yet, payments already on PayList with those ids
                    // are subtracted; otherwise the checked ones are, e.g. 3 units with 1 checked
                    // leaves 2.
                    List<MemberCoupon> itemSingleTickets = MemberInfo.CouponList.FindAll(
                        c => c.CouponType == ECouponType.Item && c.AuxState.Checked == "1");
                    if (itemSingleTickets == null || itemSingleTickets.Count == 0)
                    {
                        var payItems = this.m_cacheOrder.PayList.FindAll(c => c.CouponId > 0);
                        if (payItems != null && payItems.Any())
                        {
                            result -= this.m_cacheOrder.PayList.Count(c => itemTickets.Contains(c.CouponId));
                        }
                    }
                    else
                    {
                        result -= itemSingleTickets.Count(c => itemTickets.Contains(c.CouponId));
                    }
                }
            }
            int mutiple = 1;
            // A result of exactly 1 skips the prompt and keeps mutiple at 1; otherwise the cashier
            // enters 1 to 999, starting from result, and cancelling returns 0.
            if (result != 1)
            {
                FrmInputNumeric frmInput = new FrmInputNumeric();
                frmInput.Prompt = @"请输入【" + currentData.CouponName + @"】券核销数量";
                frmInput.MinValue = 1;
                frmInput.MaxValue = 999;
                frmInput.DecimalPlace = 2;
                frmInput.Value = result;
                frmInput.IsShowZero = true;

                if (frmInput.ShowDialog() != DialogResult.OK)
                {
                    return 0;
                }

                // The entered value is read back through its string form; a count above the
                // computed limit is refused with 0.
                int.TryParse(frmInput.Value.ToString(), out mutiple);
                if (mutiple > result)
                {
                    SysUIAssistor.ShowPrompt(string.Format("核销数量大于可核销数量({0}张)", result));
                    return 0;
                }
            }

            // Marks up to mutiple - 1 other copies with the same CouponId, excluding currentData
            // by Id; Take returns fewer if fewer exist, and currentData itself is not marked here.
            var mulitleMList = MemberInfo.CouponList.Where(c => c.CouponId == currentData.CouponId && (c.Id != currentData.Id)).Take(mutiple - 1).ToList();
            foreach (var vi in mulitleMList)
            {
                vi.AuxState.Checked = "1";
            }

            if (currentData.CouponType == ECouponType.Item)
            {
                // Matching lines are taken in RecNo order and expanded into one copy per unit, so
                // each coupon can be bound to a single unit.
                var itemList = this.m_cacheOrder.ItemList.Where(c => c.ItemId == currentData.ItemList[0].ItemId && (c.SpecId == currentData.ItemList[0].SpecId || c.SpecName == currentData.ItemList[0].SpecName)).OrderBy(f => f.RecNo).ToList();
                List<SaleItemData> itemSaleList = new List<SaleItemData>();
                foreach (var vi in itemList)
                {
                    if (vi.SaleQuantity > 0)
                    {
                        for (int l = 0; l < vi.SaleQuantity; l++)
                        {
                            itemSaleList.Add(Serial.Copy(vi) as SaleItemData);
                        }
                    }
                }

                if (itemSaleList.Count < mutiple)
                {
                    SysUIAssistor.ShowPrompt(string.Format("品项券核销数量大于可核销数量({0}张)", itemSaleList.Count));
                    return 0;
                }

                // The first unit goes to currentData and each further unit goes to the next marked
                // copy that has no SelectedSaleItem yet.
                for (int l = 0; l < mutiple; l++)
                {
                    if (l == 0)
                    {
                        currentData.SelectedSaleItem = itemSaleList[l];
                    }
                    else
                    {
                        var item = mulitleMList.FirstOrDefault(c => c.SelectedSaleItem == null);
                        if (item != null)
                        {
                            item.SelectedSaleItem = itemSaleList[l];
                        }
                    }
                }
            }
            return mutiple;
        }

        public void Save()
        {
            // The processing flag is cleared on the lookup and validation exits below.
            m_isProcessing = true;

            // If the search box is non-empty and differs from the last successful lookup, the
            // member is looked up again first, and a failed lookup stops the save.
            if (this.m_lastSearchCode != this.txtSearchCode.Text.Trim() && !string.IsNullOrEmpty(this.txtSearchCode.Text.Trim()))
            {
                bool flag = SelectMember();
                m_isProcessing = false;
                if (!flag)
                {
                    return;
                }
            }

            // A validation failure refreshes control states so the inputs match the error shown.
            if (!this.ValidateData())
            {
                SetEnabled();
                m_isProcessing = false;
                return;
            }

            long memberId = this.m_cacheOrder.MemberInfoNow.MemberId;
            string payModeCode = this.PayModeCode;
            // decimal.Parse depends on ValidateAmount having already accepted the text.
            decimal payAmount = decimal.Parse(this.txtPayAmount.Text.Trim());
            GLog.Instance.WriteLog(string.Format("会员[{0}/{1}]消费方式[{2}]消费额[{3}]", memberId, this.m_cacheOrder.MemberInfoNow.MemberCode, payModeCode.ToString(), payAmount.ToString(@"0.####")), GLogEnum.Enum_Member);

            decimal itemmoney = 0m;
            // Coupon-payable money counts remaining units of items whose DefaultOptionData allows
            // coupon pay; a low-consumption order uses LowConsumerAmount instead, and the unpaid
            // balance caps both.
            var itemList = this.m_cacheOrder.ItemList.Where(item => ((item.SaleQuantity - item.IsUseCoupon) > 0 && item.ItemData != null && (item.ItemData.DefaultOptionData != null) && item.ItemData.DefaultOptionData.IsAllowCouponPay == "Y")).ToList();
            if (itemList.Count > 0)
            {
                itemmoney = itemList.Sum(f => (f.SaleMoney / f.SaleQuantity) * (f.SaleQuantity - f.IsUseCoupon));
            }
            var payAmt = this.m_cacheOrder.SaleAmount - this.m_cacheOrder.PayAmount;

            itemmoney = this.m_cacheOrder.IsLowConsumer ? this.m_cacheOrder.LowConsumerAmount : itemmoney;
            itemmoney = itemmoney > payAmt ? payAmt : itemmoney;

            // If the attached values of cash coupons in use exceed that money and the cashier
            // confirms, they are reassigned in order: with 25 and four 10s the results are 10, 10,
            // 5, 0.
            var totalcouponPrice = this.MemberInfo.GetCurrentUseCoupon.Where(f => f.CouponType == ECouponType.Error).Sum(x => x.AttachPrice);
            if (itemmoney < totalcouponPrice)
            {
                if (SysUIAssistor.ShowConfirm(string.Format("注意：{0}[{1}]大于应付金额[{2}],是否继续？", @"抵付金额", totalcouponPrice.ToString("0.##"), itemmoney.ToString("0.##"))) != DialogResult.OK)
                {
                    return;
                }
                foreach(var vi in this.MemberInfo.GetCurrentUseCoupon)
                {
                    if (vi.CouponType == ECouponType.Error)
                    {
                        itemmoney -= vi.Value.Value;
                        if (itemmoney > 0)
                        {
                            vi.AttachPrice = vi.Value.Value;
                        }
                        else
                        {
                            vi.AttachPrice = (vi.Value.Value + itemmoney) > 0 ? (vi.Value.Value + itemmoney) : 0;
                        }
                    }
                }                
            }            
            
            // The caller reads these properties after the form closes with OK.
            this.PayAmount = payAmount;
            this.MemberId = memberId;
            this.SaleOrder = this.m_cacheOrder;
            // The order's MemberId and promotions are refreshed only when the coupon member is
            // also the main member, or no main member is set, and IsNotUsePass is off.
            if (this.SaleOrder.MemberInfo == null || (this.SaleOrder.MemberInfo.MemberId == this.m_cacheOrder.MemberInfoNow.MemberId))
            {
                this.SaleOrder.MemberInfo = this.m_cacheOrder.MemberInfo;
                this.SaleOrder.MemberId = this.m_cacheOrder.MemberInfo.MemberId;
                if (!this.m_cacheOrder.MemberInfo.IsNotUsePass)
                {
                    CalculatePromotion(this.SaleOrder);
                }
            }

            // SaleAmount is rounded to 2 places, and setting DialogResult closes the modal form.
            this.SaleOrder.SaleAmount = Math.Round(this.SaleOrder.SaleAmount, 2);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clears the note and then checks password, coupon and amount in that order, stopping at
        /// the first failure so only that problem is shown.
        /// </summary>
        private bool ValidateData()
        {
            this.lblNote.Text = "";
            if (!this.ValidatePassword())
            {
                return false;
            }
            if (!this.ValidateCoupon())
            {
                return false;
            }
            if (!this.ValidateAmount())
            {
                return false;
            }
            return true;
        }
    }
}
