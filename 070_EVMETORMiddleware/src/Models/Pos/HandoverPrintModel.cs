namespace EVMETOR.Middleware.Models.Pos
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EVMETOR.Core;
    using System.Data;
    using System.Collections;

    /// <summary>
    /// Shift handover report data for printing. Cash owed and cash balance are computed from the
    /// payment details and fee fields, not stored, so they always follow the current values.
    /// </summary>
    [Serializable]
    public class HandoverPrintModel
    {
        /// <summary>
        /// 餐厅编号
        /// </summary>
        public string BranchNoAndName { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperIdAndName { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime? HandBeginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? HandEndDate { get; set; }

        /// <summary>
        /// 桌/单数
        /// </summary>
        public virtual long TableNum { get; set; }

        /// <summary>
        /// 客/单
        /// </summary>
        public virtual long PersonNum { get; set; }

        /// <summary>
        /// 备用金
        /// </summary>
        public virtual double StandbyMoney { get; set; }

        /// <summary>
        /// 现金交班金额
        /// </summary>
        public virtual double HandinAmt { get; set; }

        /// <summary>
        /// 台位费金额
        /// </summary>
        public virtual double OtherFeeAmt { get; set; }

        /// <summary>
        /// 台位费数量
        /// </summary>
        public virtual long OtherFeeNum { get; set; }

        /// <summary>
        /// 服务费金额
        /// </summary>
        public virtual double ManageFeeAmt { get; set; }

        /// <summary>
        /// 服务费数量
        /// </summary>
        public virtual long ManageFeeNum { get; set; }

        /// <summary>
        /// 找零金额
        /// </summary>
        public virtual double ChangeRmbAmt { get; set; }

        /// <summary>
        /// 券面额
        /// </summary>
        public virtual double ticketfaceamt { get; set; }

        /// <summary>
        /// 找零券数量
        /// </summary>
        public virtual long ChangeRmbNum { get; set; }

        /// <summary>
        /// 成本合计
        /// </summary>
        public virtual double CostAmt { get; set; }

        /// <summary>
        /// 优惠折让
        /// </summary>
        public virtual double OrgAmt { get; set; }

        /// <summary>
        /// 折让
        /// </summary>
        public virtual double DiscountAmt { get; set; }

        /// <summary>
        /// 赠送
        /// </summary>
        public virtual double PresentAmt { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public virtual double AllowanceAmt { get; set; }

        /// <summary>
        /// 外卖
        /// </summary>
        public virtual double TogoAmt { get; set; }

        /// <summary>
        /// 外卖单数
        /// </summary>
        public virtual long TogoNum { get; set; }

        /// <summary>
        /// Takeaway breakdown as a raw table. The constructor leaves it null, so callers must check
        /// for null before reading rows.
        /// </summary>
        public DataTable TogoDetail { get; set; }

        /// <summary>
        /// 账单金额
        /// </summary>
        public virtual double InvoiceAmt { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public virtual double InvoiceRealAmt { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        public virtual double GiftAmt { get; set; }

        /// <summary>
        /// 优惠券实收金额
        /// </summary>
        public virtual double GiftRealAmt { get; set; }
        /// <summary>
        /// 礼金卡充值金额
        /// </summary>
        public decimal EleTicketAmount
        { get; set; }

        /// <summary>
        /// 礼金卡赠送金额
        /// </summary>
        public decimal EleTicketBuyAmount
        { get; set; }

        /// <summary>
        /// 储值卡充值金额
        /// </summary>
        public decimal DishTicketAmout
        { get; set; }

        /// <summary>
        /// 储值卡赠送金额
        /// </summary>
        public decimal DishTicketByAmount
        { get; set; }


        /// <summary>
        /// 上交现金
        /// </summary>
        public double CashAmt
        {
            // Only detail rows whose ChType trims to "1" count as cash. A null or blank ChType
            // counts as not cash, and a null Details list gives 0. Example: rows ("1", 100), (" 1
            // ", 20), ("2", 5) sum to 120.
            get { return Details == null ? 0 : Details.Where(d => "1".Equals((string.IsNullOrEmpty(d.ChType)?"":d.ChType.Trim()))).Sum(d => d.RmbAmt); }
        }

        /// <summary>
        /// 各种付款方式明细
        /// </summary>
        public IList<HandoverPrintDetailModel> Details { get; set; }

        /// <summary>
        /// 应交备用金
        /// </summary>
        public IList<HandoverPrintDetailModel> CashDetails { get; set; }

        /// <summary>
        /// 各种找零券明细
        /// </summary>
        public IList<HandoverPrintDetailModel> VoucherDetails { get; set; }

        /// <summary>
        /// 交班金额统计(按大类统计)
        /// </summary>
        public IList<HandoverStatisticsDetailModel> HandoverStatisticsDetail { get; set; }

        /// <summary>
        /// 交班金额统计(按菜式统计)
        /// </summary>
        public IList<HandoverStatisticsDetailByDishModel> HandoverStatisticsDetailByDish { get; set; }

        /// <summary>
        /// 退单/冲单统计(按菜式统计)
        /// </summary>
        public IList<DishbackOrChargebackDetailModel> DishbackOrChargebackDetail { get; set; }

        /// <summary>
        /// 退单/冲单统计(按大类统计)
        /// </summary>
        public IList<DishbackOrChargebackTotailModel> DishbackOrChargebackTotail { get; set; }

        /// <summary>
        /// 各种充值明细
        /// </summary>
        public IList<HandoverPrintDetailModel> CZDetails { get; set; }
        /// <summary>
        /// 各种充值明细
        /// </summary>
        public IList<HandoverPrintDetailModel> JCDetails { get; set; }

        /// <summary>
        /// 应交现金
        /// </summary>
        public virtual double CashMAmt { get { return CashAmt + OtherFeeAmt + ManageFeeAmt - ChangeRmbAmt; } }

        /// <summary>
        /// 现金交班余额
        /// </summary>
        public virtual double HandMoeny { get { return CashMAmt - HandinAmt; } }

        /// <summary>
        /// 营业额
        /// </summary>
        public virtual double BusinessMoeny { get; set; }

        /// <summary>
        /// 已收款
        /// </summary>
        public virtual double ReceivedMoeny { get; set; }

        /// <summary>
        /// 未收款
        /// </summary>
        public virtual double unReceivedMoeny { get; set; }

        /// <summary>
        /// 预付款
        /// </summary>
        public virtual double DepositAmt { get; set; }

        /// <summary>
        /// 使用预付款
        /// </summary>
        public virtual double DepositRealAmt { get; set; }

        /// <summary>
        /// 实收款
        /// </summary>
        public double RealMoney { get; set; }

        #region 交班统计报表 营业情况  
        /// <summary>
        /// 菜品合计
        /// </summary>
        public decimal Proceed_DJ { get; set; }

        /// <summary>
        /// 销售合计
        /// </summary>
        public decimal Proceed_PayRealAmt { get; set; }

        /// <summary>
        /// 客/桌 合计
        /// </summary>
        public decimal TotalCnt { get; set; }

        /// <summary>
        /// 平均消费 合计
        /// </summary>
        public decimal TotalAmt { get; set; }

        #endregion

        #region 营业部交班报表 备注
        /// <summary>
        /// Handover memo text and the count and amount shown with it in the branch handover report
        /// remarks.
        /// </summary>
        public string Memo { get; set; }
        public int jcCount { get; set; }
        public decimal jcAmount { get; set; }
        #endregion

        /// <summary>
        /// Starts most detail lists empty so the report can add rows and sum without null checks.
        /// HandoverStatisticsDetailByDish, JCDetails and TogoDetail are not created here and stay
        /// null until assigned.
        /// </summary>
        public HandoverPrintModel()
        {
            Details = new List<HandoverPrintDetailModel>();
            CashDetails = new List<HandoverPrintDetailModel>();
            CZDetails = new List<HandoverPrintDetailModel>();
            VoucherDetails = new List<HandoverPrintDetailModel>();
            HandoverStatisticsDetail = new List<HandoverStatisticsDetailModel>();
            DishbackOrChargebackDetail = new List<DishbackOrChargebackDetailModel>();
            DishbackOrChargebackTotail = new List<DishbackOrChargebackTotailModel>();
        }
    }

    /// <summary>
    /// 交班明细(付款方式、找零券)
    /// </summary>
    public class HandoverPrintDetailModel
    {
        /// <summary>
        /// 付款编号
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// 付款名称
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 付款编号名称
        /// </summary>
        public string PaynoAndName
        {
            // Builds the label as "(PayNo)PayName", leaving out any part that is null or
            // whitespace. Example: PayNo "01", PayName "现金" gives "(01)现金"; with both blank the
            // result is "", never null.
            get
            {
                string ret = "";
                if (!string.IsNullOrWhiteSpace(PayNo))
                {
                    ret = "(" + PayNo + ")";
                }

                if (!string.IsNullOrWhiteSpace(PayName))
                {
                    ret += PayName;
                }

                return ret; 
            }
        }

        /// <summary>
        /// 笔数
        /// </summary>
        public long PayNum { get; set; }

        /// <summary>
        /// 找零券面额
        /// </summary>
        public double ChangeRmbAmt { get; set; }

        /// <summary>
        /// 券面额
        /// </summary>
        public double ticketfaceamt { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public double RmbAmt { get; set; }

        /// <summary>
        /// 实收款
        /// </summary>
        public double RealAmount { get; set; }

        /// <summary>
        /// 券面额(付款方式：5-优惠券，回收优惠券，7-控制W-无服务费优惠券,a-充值赠送不退不混合,T-充值赠送不退实收进营业款)
        /// </summary>
        public double FaceAmt { get; set; }

        /// <summary>
        /// 溢缺金额(券面额 - 实付金额)
        /// </summary>
        public double AmountDiff { get; set; }

        /// <summary>
        /// 1现金 2 找零
        /// </summary>
        public string ChType = "";
    }

    /// <summary>
    /// 交班金额统计(按大类统计)
    /// </summary>
    public class HandoverStatisticsDetailModel
    {
        /// <summary>
        /// 菜品大类
        /// </summary>
        public string SeriseName { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 营业额
        /// </summary>
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// 交班金额统计(按菜式统计)
    /// </summary>
    public class HandoverStatisticsDetailByDishModel
    {
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 包装比(Spec)
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public int Num { get; set; }
        
        /// <summary>
        /// 营业额
        /// </summary>
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// 退单/冲单统计(按菜式统计)
    /// </summary>
    public class DishbackOrChargebackDetailModel
    {
        /// <summary>
        /// Per-dish refund or chargeback row. Its property names follow the database column names,
        /// which suggests mapping by column name, so keep them as they are.
        /// </summary>
        public string ch_payno { get; set; }

        public string ch_dishno { get; set; }

        public string vch_dishname { get; set; }

        /// <summary>
        /// Quantity returned or reversed for this dish.
        /// </summary>
        public int num_back { get; set; } 

        public decimal amt { get; set; }

        public DateTime dt_operdate { get; set; } 

        /// <summary>
        /// Kept as a string, unlike amt, so any numeric use has to parse it first.
        /// </summary>
        public string ChargebackAmt { get; set; }
    }

    /// <summary>
    /// 退单/冲单统计(按大类统计)
    /// </summary>
    public class DishbackOrChargebackTotailModel
    {
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 营业额
        /// </summary>
        public decimal Amount { get; set; }
    }
}
