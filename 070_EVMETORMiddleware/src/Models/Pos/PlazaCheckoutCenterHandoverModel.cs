/*
 * Holds the figures for one settlement-center shift handover of member cards and works out what
 * the cashier owes. Card counts give HandinCardCnt. DepositeAmt, RefundCardAmt and HandinBaseAmt
 * are summed over MemberTypeList, then combined into HandinCostAmt, NeedHandinAmt and finally
 * CurrentHandinDifferAmt. The derived totals are getter-only and recompute on every read, so
 * inputs can be set in any order. When IsHistoryData is true, the three summed totals come from
 * their ForHistory properties instead of the list. A second class holds one payment mode's
 * checkout line, with a display label built from name and number.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class PlazaCheckoutCenterHandoverModel
    {
        /// <summary>
        /// Both lists start empty so the summing getters work at once; a caller may still assign
        /// null later, which those getters treat as zero.
        /// </summary>
        public PlazaCheckoutCenterHandoverModel()
        {
            this.MemberTypeList = new List<VipMemberTypeModel>();
            this.CheckoutDetailList = new List<HandoverCheckoutDetailModel>();
        }

        /// <summary>
        /// ：是否历史数据
        /// </summary>
        public bool IsHistoryData { get; set; }
        /// <summary>
        /// 交款的结算中心编码
        /// </summary>
        public string CheckoutCenterBranchNo { get; set; }

        /// <summary>
        ///交班备注
        /// </summary>
        public string HandoverMemo { get; set; }

        /// <summary>
        /// 交班时间
        /// </summary>
        public string DtHandoverStr { get; set; }

        /// <summary>
        ///交班开始时间
        /// </summary>
        public string DtBeginStr { get; set; }

        /// <summary>
        /// 交班结束时间
        /// </summary>
        public string DtEndStr { get; set; }

        /// <summary>
        /// 备用卡数量
        /// </summary>
        public int SpareCardCnt { get;  set; }

        /// <summary>
        /// 发卡数量
        /// </summary>
        public int SendCardCnt { get; set; }

        /// <summary>
        /// 退卡数量
        /// </summary>
        public int RefundCardCnt { get; set; }

        /// <summary>
        /// 收卡数量
        /// </summary>
        public int HandinCardCnt
        {
            // Cards handed in = spare + refunded − issued; e.g. 20 spare, 3 refunded and 5 issued
            // give 18. The result goes negative when more cards were issued than spare plus
            // refunded.
            get { return this.SpareCardCnt + this.RefundCardCnt - this.SendCardCnt; }
        }

        /// <summary>
        /// 押金总额
        /// </summary>
        public decimal DepositeAmt
        {
            get
            {
                // History rows return the stored total rather than summing MemberTypeList, so they
                // need no member-type detail.
                if (this.IsHistoryData)
                {
                    return DepositeAmtForHistory;
                }

                decimal depositeAmt = 0;
                // A null or empty list leaves the total at 0.
                if (this.MemberTypeList != null && this.MemberTypeList.Count > 0)
                {
                    foreach (var memberType in this.MemberTypeList)
                    {
                        depositeAmt += memberType.PlazaDepositAmt;
                    }
                }

                return depositeAmt;
            }
        }

        /// <summary>
        /// Read only when IsHistoryData is true; otherwise DepositeAmt ignores it.
        /// </summary>
        public decimal DepositeAmtForHistory{get;set;}


        /// <summary>
        /// 退卡额
        /// </summary>
        public decimal RefundCardAmt
        {
            get {
                // For history rows the stored refund total replaces the per-member-type sum.
                if (this.IsHistoryData)
                {
                    return RefundCardAmtForHistory;
                }

                decimal refundCardAmt = 0;
                if (this.MemberTypeList != null && this.MemberTypeList.Count > 0)
                {
                    foreach (var memberType in this.MemberTypeList)
                    {
                        refundCardAmt += memberType.PlazaRefundAmt;
                    }
                }

                return refundCardAmt;            
            }
        }

        /// <summary>
        /// Read only when IsHistoryData is true.
        /// </summary>
        public decimal RefundCardAmtForHistory { get; set; }

        /// <summary>
        /// 收卡押金总额
        /// </summary>
        public decimal HandinBaseAmt
        {
            get {
                if (this.IsHistoryData)
                {
                    return HandinBaseAmtForHistory;
                }

                // Sums each member type's PlazaHandinYJ; a null or empty list gives 0.
                decimal depositeAmt = 0;
                if (this.MemberTypeList != null && this.MemberTypeList.Count > 0)
                {
                    foreach (var memberType in this.MemberTypeList)
                    {
                        depositeAmt += memberType.PlazaHandinYJ;
                    }
                }
                return depositeAmt;
            
            }
        }

        /// <summary>
        /// Read only when IsHistoryData is true.
        /// </summary>
        public decimal HandinBaseAmtForHistory { get; set; }

        /// <summary>
        /// 退卡押金总额
        /// </summary>
        public decimal RefundBaseAmt { get; set; }

        /// <summary>
        /// 备用金
        /// </summary>
        public decimal PettyCash { get; set; }

        /// <summary>
        /// 返工本
        /// </summary>
        public decimal BackChargeAmt { get; set; }

        public decimal HandinCostAmt
        {
            get {
                // Amount due from the shift = petty cash + deposits − refunds + handed-in card
                // deposit; e.g. 500 + 300 − 50 + 100 = 850. RefundBaseAmt and BackChargeAmt do not
                // enter this sum.
                return this.PettyCash + this.DepositeAmt - this.RefundCardAmt + this.HandinBaseAmt ;
            }
        }

        /// <summary>
        /// 已交
        /// </summary>
        public decimal AlreadyHandinAmt { get; set; }

        /// <summary>
        /// 待交
        /// </summary>
        public decimal NeedHandinAmt
        {
            // Outstanding = due − already paid; e.g. 850 − 600 = 250.
            get { return this.HandinCostAmt - this.AlreadyHandinAmt; }
        }

        /// <summary>
        /// 本次缴款
        /// </summary>
        public decimal RealHandinAmt { get; set; }

        /// <summary>
        /// 长短款
        /// </summary>
        public decimal CurrentHandinDifferAmt
        {
            get {
                // Positive means over and negative means short; e.g. paying 240 against 250
                // outstanding gives −10.
                return this.RealHandinAmt - this.NeedHandinAmt;
            }
        }

        /// <summary>
        /// 会员卡信息
        /// </summary>
        public IList<VipMemberTypeModel> MemberTypeList { get; set; }

        /// <summary>
        /// 结算明细
        /// </summary>
        public IList<HandoverCheckoutDetailModel> CheckoutDetailList { get; set; }
    }

    /// <summary>
    /// One payment mode's amount within a handover's CheckoutDetailList.
    /// </summary>
    [Serializable]
    public class HandoverCheckoutDetailModel
    {

        /// <summary>
        /// 是否历史数据
        /// </summary>
        public bool IsHistoryData { get; set; }

        /// <summary>
        /// 付款方式编号
        /// </summary>
        public string PaymodeNo { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string PaymodeName { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal CostAmt { get; set; }

        /// <summary>
        /// 付款方式名称和编号
        /// </summary>
        public string PaymodeNoAndName
        {
            get {
                // History rows show the stored label instead of building one.
                if (this.IsHistoryData)
                {
                    return PaymodeNoAndNameForHistory;
                }

                // Gives "Name(No)" when both are present, only the present one otherwise, and an
                // empty string when both are blank or whitespace; e.g. name Cash with number 01
                // gives Cash(01).
                string paymodeNoAndName = "";
                if (!string.IsNullOrWhiteSpace(this.PaymodeName))
                {
                    paymodeNoAndName += this.PaymodeName;
                }
                if (!string.IsNullOrWhiteSpace(this.PaymodeNo))
                {
                    if (string.IsNullOrWhiteSpace(paymodeNoAndName))
                    {
                        paymodeNoAndName += this.PaymodeNo;
                    }
                    else
                    {
                        paymodeNoAndName += string.Format("({0})", this.PaymodeNo);
                    }                
                }
                return paymodeNoAndName;
            }
        }

        /// <summary>
        /// Used only when IsHistoryData is true.
        /// </summary>
        public string PaymodeNoAndNameForHistory { get; set; }
    }
}
