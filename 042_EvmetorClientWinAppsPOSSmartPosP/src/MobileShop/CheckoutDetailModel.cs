/*
 * Holds one payment line of a checkout: amounts paid and given back, the payment mode, member and
 * card details, and upload and operator marks. Nearly every member is a virtual auto-property that
 * callers fill in, and the constructor presets the head-office flag, the memo, the card account
 * text and PayMode. Two read-only properties compute from the rest. PaymentVoucher turns MemberNo
 * into a bracketed label whose prefix depends on Cardno and PayModeNo. FaceDifferentAmount
 * converts the payment net of change through Rate and subtracts the change, the difference and the
 * deduction.
 */
using System;
using System.Linq;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// 付款明细（结账明细表） RetailHQSCM.Domain.SaleModule.CheckoutDetailModel 的摘要说明。
    /// </summary>
    [Serializable]
    public class CheckoutDetailModel
    {
        #region Model
        public virtual long FlowID
        {
            set;
            get;
        }
        /// <summary>
        /// 付款编号
        /// </summary>
        public virtual string Payno
        {
            set;
            get;
        }
        /// <summary>
        /// 付款方式代码 
        /// </summary>
        public virtual string PayModeNo
        {
            set;
            get;
        }
        /// <summary>
        /// FaceDifferentAmount multiplies the payment net of change by this value; left at 0, it
        /// makes that converted part 0.
        /// </summary>
        public virtual decimal Rate
        {
            set;
            get;
        }
        /// <summary>
        /// 付款额
        /// </summary>
        public virtual decimal Payamount
        {
            set;
            get;
        }
        /// <summary>
        /// 找零（原币）
        /// </summary>
        public virtual decimal Change
        {
            set;
            get;
        }
        /// <summary>
        /// 找零(本位币)
        /// </summary>
        public virtual decimal ChangeRmb
        {
            set;
            get;
        }
        /// <summary>
        /// 金额差异
        /// </summary>
        public virtual decimal AmountDiff
        {
            set;
            get;
        }

        /// <summary>
        /// 冲减实收金额
        /// </summary>
        public virtual decimal RealAmount
        {
            set;
            get;
        }
        /// <summary>
        /// 冲减实收金额-多币种，Payamount为多币种金额
        /// </summary>
        public virtual decimal RealAmountMP
        {
            set;
            get;
        }
        /// <summary>
        /// 面值
        /// </summary>
        public virtual decimal Face
        {
            set;
            get;
        }
        /// <summary>
        /// 会员号 
        /// </summary>
        public virtual string MemberNo
        {
            set;
            get;
        }
        public virtual decimal CardRemain
        {
            set;
            get;
        }
        /// <summary>
        /// Held as text rather than a number, and set to an empty string by the constructor, so a
        /// fresh instance never has it null.
        /// </summary>
        public virtual string CardAccountAmt
        {
            set;
            get;
        }
        public virtual decimal CardPoint
        {
            set;
            get;
        }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual decimal Point
        {
            set;
            get;
        }
        /// <summary>
        /// 总部标志
        /// </summary>
        public virtual string Hqflag
        {
            set;
            get;
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID
        {
            set;
            get;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime DtOperdate
        {
            set;
            get;
        }
        /// <summary>
        /// 机器ID(分站)
        /// </summary>
        public virtual string Computer
        {
            set;
            get;
        }
        /// <summary>
        /// 上传标志(0-未上传、1-已上传)
        /// </summary>
        public virtual string Upflag
        {
            set;
            get;
        }
        /// <summary>
        /// 错误标志
        /// </summary>
        public virtual string Errordeal
        {
            set;
            get;
        }
        /// <summary>
        /// 小票编码
        /// </summary>
        public virtual string TicketNo
        {
            set;
            get;
        }
        /// <summary>
        /// 券名
        /// </summary>
        public virtual string VoucherName
        {
            set;
            get;
        }
        public virtual decimal? BusAmt
        {
            set;
            get;
        }
        public virtual string Cardno
        {
            set;
            get;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            set;
            get;
        }
        public virtual string Kind
        {
            set;
            get;
        }
        public virtual string Alitoken
        {
            set;
            get;
        }
        public virtual string OfflineWxpayflag
        {
            set;
            get;
        }
        #endregion Model
        /// <summary>
        /// Fresh instances read Hqflag "N" and an empty Memo and CardAccountAmt rather than null;
        /// numbers stay 0 and dates at DateTime.MinValue.
        /// </summary>
        public CheckoutDetailModel()
        {
            Hqflag = "N";
            Memo = string.Empty;
            CardAccountAmt = "";

            PayMode = null;
        }

        public virtual decimal PayRealAmount
        {
            set;
            get;
        }
        public decimal usePoint
        {
            set;
            get;
        }

        public virtual string PosNo
        {
            set;
            get;
        }

        /// <summary>
        /// Link to a full payment mode; the constructor leaves it null, so readers must check
        /// before use.
        /// </summary>
        public virtual PayModeModel PayMode { set; get; }


        /// <summary>
        /// 付款凭证(会员卡/积分兑换券)，前台打印时调用
        /// </summary>
        public virtual string PaymentVoucher
        {
            get
            {
                // A null or empty MemberNo gives an empty string, whatever Cardno and PayModeNo
                // hold.
                if (!string.IsNullOrEmpty(MemberNo))
                {
                    // An empty or null Cardno selects the voucher label even when PayModeNo is one
                    // of the coupon codes below.
                    if (string.IsNullOrEmpty(Cardno))
                    {
                        // Trim with a character array strips any of the prefix's characters from
                        // both ends, then ')' is stripped, so an already labelled value is not
                        // wrapped twice: "(凭证号：123)" becomes "123" and comes back as "(凭证号：123)".
                        return ("(凭证号：" + MemberNo.Trim("(凭证号：".ToArray()).Trim(')') + ")");
                    }
                    else if (PayModeNo == "MC" || PayModeNo == "MD")
                    {
                        // Reached only when Cardno is set; the codes are compared exactly, so "mc"
                        // falls through to the card label.
                        return ("(券号：" + MemberNo.Trim("(券号：".ToArray()).Trim(')') + ")");
                    }
                    return ("(卡号：" + MemberNo.Trim("(卡号：".ToArray()).Trim(')') + ")");
                }
                return (string.Empty);
            }
        }
        public virtual string WX_sub_openid
        {
            get;
            set;
        }
        public virtual string PayName
        {
            get;
            set;
        }
        public virtual decimal FaceDifferentAmount
        {
            get
            {
                // Example: Payamount 50, Change 5, Rate 0.9, ChangeRmb 0, AmountDiff 0.5,
                // RealAmount 38 gives 45 × 0.9 = 40.5, then 40.5 − 0 − 0.5 − 38 = 2; Change is
                // taken off before conversion, ChangeRmb after.
                return (Payamount - Change) * Rate - ChangeRmb - AmountDiff - RealAmount;
            }
        }
        /// <summary>
        /// Plain flag outside the Model region; it defaults to false and nothing in this class
        /// reads it.
        /// </summary>
        public bool FlagIsManE { get; set; }


    }
}
