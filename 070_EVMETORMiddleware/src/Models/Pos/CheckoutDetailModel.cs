/*
 * Carries one payment line of a checkout: amounts, currency rate, card or voucher data and
 * operator stamps, plus service-fee dish fields for take-out orders. Three read-only values are
 * derived from the stored fields. PaymentVoucher labels MemberNo according to Cardno and
 * PayModeNo, PayName picks a label from PayModeNo, StatusModel and PayMode, and
 * FaceDifferentAmount combines the amount fields. Nothing is checked when a field is set, so each
 * derived value reflects whatever the fields hold at the moment it is read.
 */
using System;
using EVMETOR.Middleware.Models.BaseData;
using System.Linq;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Payment wf.checkout_detail
    /// </summary>
    [Serializable]
    public class CheckoutDetailModel
    {
        public virtual long FlowID { get; set; }
        public virtual string Payno { get; set; }
        public virtual string PayModeNo { get; set; }
        /// <summary>
        /// Multiplier applied to Payamount minus Change in FaceDifferentAmount; a value of 0 makes
        /// that whole term 0.
        /// </summary>
        public virtual decimal Rate { get; set; }
        public virtual decimal Payamount { get; set; }
        public virtual decimal Change { get; set; }
        public virtual decimal ChangeRmb { get; set; }
        public virtual decimal AmountDiff { get; set; }
        public virtual decimal RealAmount { get; set; }
        public virtual decimal RealAmountMP { get; set; }
        public virtual decimal Face { get; set; }
        public virtual string MemberNo { get; set; }
        public virtual decimal CardRemain { get; set; }

        public virtual string CardAccountAmt { get; set; }
        public virtual decimal CardPoint { get; set; }
        public virtual decimal Point { get; set; }
        public virtual string Hqflag { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime DtOperdate { get; set; }
        public virtual string Computer { get; set; }
        public virtual string Upflag { get; set; }
        public virtual string Errordeal { get; set; }      
        public virtual string TicketNo { get; set; }
        public virtual string VoucherName { get; set; }
        public virtual decimal? BusAmt { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Memo { get; set; }
        public virtual string Kind { get; set; }
        public virtual string Alitoken { get; set; }

        public virtual string OfflineWxpayflag { get; set; }

        public virtual decimal PayRealAmount { get; set; }

        /// <summary>
        /// Sets Hqflag to "N" and Memo and CardAccountAmt to empty strings. StatusModel starts
        /// null, so PayName follows the PayMode path until a member status is attached. Numeric
        /// fields keep their default of 0 and PayMode stays null.
        /// </summary>
        public CheckoutDetailModel()
        {
            this.Hqflag = "N";
            this.StatusModel = null;
            this.Memo = string.Empty;

            this.CardAccountAmt = "";
        }

        public decimal usePoint { get; set; }

     

        public virtual string PosNo { get; set; }

        /// <summary>
        /// 小票凭证号
        /// </summary>
        public virtual string PaymentVoucher
        {
            get
            {
                // An empty or null MemberNo gives an empty voucher text, whatever Cardno or
                // PayModeNo hold.
                if (!string.IsNullOrEmpty(MemberNo))
                {
                    if (string.IsNullOrEmpty(Cardno))
                    {
                        // Trim with a char array strips any of the label's characters from both
                        // ends, and the second Trim drops a closing ')'. An already wrapped value
                        // is therefore not wrapped twice: "(凭证号：123)" is cut to "123" and returned
                        // as "(凭证号：123)" again.
                        return "(凭证号：" + MemberNo.Trim("(凭证号：".ToArray()).Trim(')') + ")";
                    }
                    else
                    {
                        // With a card number present, only these four pay mode codes get the 券号
                        // label; every other code, including an empty or null one, gets 卡号.
                        if (PayModeNo == "MC" || PayModeNo == "MD" || PayModeNo == "JC" || PayModeNo == "DY")
                        {
                            return "(券号：" + MemberNo.Trim("(券号：".ToArray()).Trim(')') + ")";
                        }
                        else
                        {
                            return "(卡号：" + MemberNo.Trim("(卡号：".ToArray()).Trim(')') + ")";
                        }
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public virtual string WX_sub_openid { get; set; }

        public virtual decimal NumReceived { get; set; }

        /// <summary>
        /// 付款门店编号
        /// </summary>
        public virtual string PayShopid { get; set; }

        /// <summary>
        /// 미리 받는 사람 id（2020-6-26 增加）
        /// </summary>
        public virtual string grant_operid { get; set; }


        /// <summary>
        /// 付款方式
        /// <date>2015-5-16 添加</date>
        /// </summary>
        public virtual PayModeModel PayMode { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public virtual string PayName
        {
            get
            {
                // Pay mode "02" is named 积分付款 only while StatusModel is set. Otherwise the name
                // comes from PayMode, or is empty when PayMode is null.
                if (this.PayModeNo == "02" && this.StatusModel != null)
                {
                    return "积分付款";
                }
                else
                    return this.PayMode == null ? "" : this.PayMode.Paymode;
            }
            // The setter ignores the value, so assigning PayName never changes what is read back.
            set { }
        }

        /// <summary>
        /// 代金券信息
        /// </summary>
        public virtual GenTicketModel GenTicket { get; set; }

        /// <summary>
        /// 付款时应找给客户的金额
        /// </summary>
        public virtual decimal FaceDifferentAmount
        {
            get
            {
                // Example: Payamount 100, Change 10, Rate 1, ChangeRmb 0, AmountDiff 0 and
                // RealAmount 88 give (100 − 10) × 1 − 0 − 0 − 88 = 2. With Rate 6.5, Payamount 20,
                // Change 0 and RealAmount 120 the result is 130 − 120 = 10. A negative result
                // means the line covers less than RealAmount.
                return (this.Payamount - this.Change) * this.Rate - this.ChangeRmb - this.AmountDiff - this.RealAmount;
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        public virtual MemberStatusChangedModel StatusModel { get; set; }

        /// <summary>
        /// 标记定金
        /// </summary>
        public bool FlagIsManE { get; set; }

        /// <summary>
        /// 存储是否是定金
        /// </summary>
        public string IsDeposit { get; set; }

        // 外卖接单（012 TakeOutService）服务费明细字段
        public virtual string DeskNo { get; set; }
        public virtual string TogoNo { get; set; }
        public virtual string MergeNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string ChargeItemNo { get; set; }
        public virtual string DishName { get; set; }
        public virtual string DishClass { get; set; }
        public virtual int InvalidFlag { get; set; }
        public virtual decimal DishNum { get; set; }
        public virtual decimal Price { get; set; }
        public virtual string Unit { get; set; }
        public virtual decimal PricingNum { get; set; }
        public virtual int PricingType { get; set; }
        public virtual decimal BargainPrice { get; set; }
        public virtual int DishDisType { get; set; }
        public virtual decimal PrivilegeRate { get; set; }
        public virtual string AppraisementNo { get; set; }
        public virtual string AppraisementName { get; set; }
        public virtual decimal TotalPrice { get; set; }
        public virtual decimal RealPrice { get; set; }
        public virtual decimal PracticalBill { get; set; }
        public virtual string OpeUserName { get; set; }
        public virtual DateTime TimeA { get; set; }
        public virtual int PayFlag { get; set; }
        public virtual int BuffetDish { get; set; }
    }
}
