/*
 * Holds one sale order as a serializable data object: its order numbers, state, times, people,
 * desks, item lines, payment lines, member and source-order details. Most members are plain fields
 * behind get/set properties. Many money figures are not stored but recomputed on each read from
 * ItemList and PayList, and every item money total except the reward ones skips lines in Return or
 * ReturnPrinted state. Several getters write back into their fields: SaleAmount, ItemSaleQty,
 * MemberId, SaleStatus and DeskList. PayAmount and InvoicePayAmount may replace PayList when
 * deposits are present. Display texts such as FoodNo, MbFoodNo and KdsTableName are chosen from
 * FromType, TakeNo, ThirdFlowNo and the first desk.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartLog;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.BookupFlow;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 销售单数据实体类
    /// </summary>
    [Serializable]
    public class SaleOrderData : BaseData
    {
        /// <summary>
        /// AddItemList starts as an empty list, so it can be appended to at once.
        /// TemporaryOrderInfo on the next line has no initializer and stays null until assigned, so
        /// code reading it must check for null.
        /// </summary>
        public List<SaleItemData> AddItemList { get; set; } = new List<SaleItemData>();
        public List<TemporaryBillInfo> TemporaryOrderInfo { get; set; }
        /// <summary>
        /// The constructor does no work; all defaults come from field initializers. State starts at
        /// OrderState.Place, ConsumerCount at 1 and UploadStatus at UploadState.confirm.
        /// OperatorData, SaleManData and CustomerInfo each start as a new empty object, while
        /// MemberInfo starts null.
        /// </summary>
        public SaleOrderData()
        { }
        #region 1.0.0 属性定义
        #region （1）单号信息
        /// <summary>
        /// 销售类型
        /// </summary>
        private OrderType m_saleType;
        /// <summary>
        /// 销售类型
        /// </summary>
        public OrderType SaleType
        {
            get { return m_saleType; }
            set { m_saleType = value; }
        }
        /// <summary>
        /// 内部单号（无符号，一串数字表示）
        /// </summary>
        private string m_orderId;
        /// <summary>
        /// 内部单号（无符号，一串数字表示）
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        /// <summary>
        /// 单号编号（可能含特殊符号）
        /// </summary>
        private string m_orderNo = "";
        /// <summary>
        /// 单号编号（可能含特殊符号）
        /// </summary>
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        /// <summary>
        /// 单类型
        /// </summary>
        private BillType m_billType;
        public BillType BillType
        {
            get
            {
                return m_billType;
            }
            set
            {
                m_billType = value;
            }
        }
        /// <summary>
        /// 临时单号
        /// </summary>
        private string m_temporary_orderNo = "";
        /// <summary>
        /// 临时单号
        /// </summary>
        public string TemporayOrderNo
        {
            get { return m_temporary_orderNo; }
            set { m_temporary_orderNo = value; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        private string m_flowNo = "";
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowNo
        {
            get { return m_flowNo; }
            set { m_flowNo = value; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        private string m_thirdFlowNo = "";
        /// <summary>
        /// 流水号
        /// </summary>
        public string ThirdFlowNo
        {
            get { return m_thirdFlowNo; }
            set { m_thirdFlowNo = value; }
        }
         /// <summary>
        /// 源头单号
        /// </summary>
        private string m_sourceBillNo = "";
        /// <summary>
        /// 销售原单号
        /// </summary>
        public string SourceBillNo
        {
            get { return m_sourceBillNo; }
            set { m_sourceBillNo = value; }
        }
        /// <summary>
        /// 源头单号
        /// </summary>
        private string m_sourceBillId = "";
        /// <summary>
        /// 销售原单号
        /// </summary>
        public string SourceBillId
        {
            get { return m_sourceBillId; }
            set { m_sourceBillId = value; }
        }
        /// <summary>
        /// 外卖销售单类型
        /// </summary>
        private OrderFromType m_fromType;
        /// <summary>
        /// 外卖销售单类型
        /// </summary>
        public OrderFromType FromType
        {
            get { return m_fromType; }
            set { m_fromType = value; }
        }
        /// <summary>
        /// 外卖销售单类型的文本
        /// </summary>
        private string m_fromTypeStr = "";
        public string FromTypeStr
        {
            get {
                // A stored text wins whenever it holds any non-whitespace character. Otherwise the
                // text is derived from FromType through EnumRemarkAttribute.GetEnumRemark on every
                // read and is not stored. Setting the property to "" or to spaces therefore brings
                // the derived text back.
                if (string.IsNullOrWhiteSpace(m_fromTypeStr))
                {
                    return EnumRemarkAttribute.GetEnumRemark(m_fromType);
                }
                return m_fromTypeStr;
            }
            set { m_fromTypeStr = value; }
        }
        /// <summary>
        /// 销售状态
        /// </summary>
        private OrderState m_state = OrderState.Place;
        /// <summary>
        /// 销售状态
        /// </summary>
        public OrderState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        /// <summary>
        /// 销售状态-名称
        /// </summary>
        [JsonIgnore]
        public string StateName
        {
            get
            {
                // The pay state passed is always OrderPayState.Empty, so this order's own PayState
                // does not feed into the text. JsonIgnore keeps this derived value out of the JSON
                // produced by Newtonsoft.
                return SaleOrderTool.GetStateText(this.State, OrderPayState.Empty);
            }
        }
        /// <summary>
        /// 订单配送类型名称
        /// </summary>
        [JsonIgnore]
        public string OrderDeliverName
        {
            get
            {
                // Only SelfTake yields 自取. None and every other value fall to 配送.
                switch (this.OrderDeliverType)
                {
                    case OrderDeliverType.None:
                        return "配送";
                    case OrderDeliverType.SelfTake:
                        return "自取";
                    default:
                        return "配送";
                }
            }
        }
        /// <summary>
        /// 订单付款状态
        /// </summary>
        private OrderPayState m_payState;
        /// <summary>
        /// 订单付款状态
        /// </summary>
        public OrderPayState PayState
        {
            get { return m_payState; }
            set { m_payState = value; }
        }

        /// <summary>
        /// 订单付款状态名称
        /// </summary>
        [JsonIgnore]
        public string PayStateName
        {
            get
            {
                return SaleOrderTool.GetPayStateText(this.PayState);
            }
        }
        /// <summary>
        /// 销售单进度状态
        /// </summary>
        private SaleItemProgressStatus m_progressState;
        /// <summary>
        /// 销售单进度状态
        /// </summary>
        public SaleItemProgressStatus ProgressState
        {
            get { return m_progressState; }
            set { m_progressState = value; }
        }
        #endregion
        #region （2）时间信息
        /// <summary>
        /// 日期
        /// </summary>
        private string m_billDate;
        /// <summary>
        /// 日期
        /// </summary>
        public string BillDate
        {
            get { return m_billDate; }
            set { m_billDate = value; }
        }
        /// <summary>
        /// 时间段
        /// </summary>
        private string m_timeSegment;
        /// <summary>
        /// 时间段
        /// </summary>
        public string TimeSegment
        {
            get { return m_timeSegment; }
            set { m_timeSegment = value; }
        }
        /// <summary>
        /// 结单时间
        /// </summary>
        private string m_endBillDate;
        /// <summary>
        /// 结单时间
        /// </summary>
        public string EndBillDate
        {
            get { return m_endBillDate; }
            set { m_endBillDate = value; }
        }

        #endregion
        #region （3）金额信息（优惠之前的吧）

        /// <summary>
        /// 原始总金额
        /// </summary>
        [JsonIgnore]
        public decimal OriginalAmount
        {
            get
            {
                decimal value = 0;
                // For each kept line this adds the original real amount and the original attach
                // amount, plus the two child amounts only when the line has no attach-position
                // items. Example: OriginalRealAmount 20, OriginalAttcahAmount 3,
                // OriginalChildAttcahAmount 2 and OriginalChildddPriceAmount 1 give 23 when
                // AttachPositionItemList has entries, and 26 when it is null or empty.
                foreach (SaleItemData saleItem in ItemList)
                {
                    // Lines in Return, ReturnPrinted or IsConsumer state are skipped.
                    // NewOriginalAmount skips only the first two, so an IsConsumer line counts
                    // there but not here, and the two totals differ by that line's amount.
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted
                        && saleItem.ProgressState != SaleItemProgressStatus.IsConsumer)
                    {
                        if (saleItem.AttachPositionItemList != null && saleItem.AttachPositionItemList.Any())
                        {
                            value += (saleItem.OriginalRealAmount + saleItem.OriginalAttcahAmount);
                        }
                        else
                        {
                            value += (saleItem.OriginalRealAmount + saleItem.OriginalAttcahAmount + saleItem.OriginalChildAttcahAmount+saleItem.OriginalChildddPriceAmount);
                        }
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 计时费用
        /// </summary>
        public decimal ChronographyAmount
        {
            get; set;
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        private decimal m_saleAmount = 0.00M;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmount
        {
            get
            {
                //销售金额不应该出现在0-0.01中的情况
                if (m_saleAmount > 0 && m_saleAmount < 0.01M)
                {
                    // The getter writes the clamped value back into m_saleAmount, so a single read
                    // changes the stored figure as well. Example: a stored 0.004 reads as 0.01 and
                    // stays 0.01; -0.005 becomes -0.01. Exactly 0, 0.01 and -0.01 pass through
                    // unchanged.
                    m_saleAmount = 0.01M;
                }
                if (m_saleAmount > -0.01M && m_saleAmount < 0)
                {
                    m_saleAmount = -0.01M;
                }
                // Math.Round with no mode argument rounds half to even at 4 decimals, so 12.34565
                // reads as 12.3456 while 12.34575 reads as 12.3458. Only the returned value is
                // rounded; m_saleAmount keeps full precision unless one of the clamps above
                // rewrote it.
                return Math.Round(m_saleAmount,4); 
            }
            set { m_saleAmount = value; }
        }
        /// <summary>
        /// 是不是低消
        /// </summary>
        public bool IsLowConsumer { get; set; }
        /// <summary>
        /// 低消价格
        /// </summary>
        public decimal LowConsumerAmount { get; set; }
        private decimal m_mlje = 0.00M;
        public decimal mlje
        {
            get
            {
                // Rounding to 2 decimals happens only on read, with ties going to the even digit,
                // while the field keeps exactly what was set. Example: set 3.456 and it reads
                // 3.46; set 2.345 and it reads 2.34.
                return Math.Round(m_mlje, 2);
            }
            set
            {
                m_mlje = value;
            }
        }
        /// <summary>
        /// The field starts as the string "0", not empty and not null. The property stores and
        /// returns the text exactly as given, with no parsing.
        /// </summary>
        private string m_hands = "0";
        /// <summary>
        /// （手工输入）账单上传厂商最后核查结余
        /// </summary>
        public string hands
        {
            get { return m_hands; }
            set { m_hands = value; }
        }
        /// <summary>
        /// 优惠金额
        /// </summary>
        [JsonIgnore]
        public decimal DiscountAmount
        {
            get
            {
                // The base is chosen in a fixed order. A BakingBookOrder wins over a
                // CakeScheduledData, and the sale amount applies only when both are null. The
                // first two subtract from OriginalAmount and the last from NewOriginalAmount, so
                // IsConsumer lines count only in the last case. Amount is read through .Value, so
                // a BakingBookOrder whose Amount is null makes this getter throw
                // InvalidOperationException. Example: NewOriginalAmount 100 and SaleAmount 88 give
                // 12. The result is negative when the sale amount is above the original.
                if (BakingBookOrder != null) return OriginalAmount - BakingBookOrder.Amount.Value;
                if (CakeScheduledData != null) return OriginalAmount - CakeScheduledData.Amount;
                return NewOriginalAmount - this.SaleAmount;
            }
        }

        /// <summary>
        /// 新增原始金额计算优惠金额
        /// </summary>
        [JsonIgnore]
        public decimal NewOriginalAmount
        {
            get
            {
                // The per-line sum is the same as in OriginalAmount, written as a base plus an
                // optional child part. The base is OriginalRealAmount plus OriginalAttcahAmount;
                // the two child amounts are added only when AttachPositionItemList is null or
                // empty. DiscountAmount uses this total when no booking or scheduled order is
                // attached.
                decimal value = 0.00M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {

                        value += (saleItem.OriginalRealAmount + saleItem.OriginalAttcahAmount);
                        if (saleItem.AttachPositionItemList == null || !saleItem.AttachPositionItemList.Any())
                        {
                            value += (saleItem.OriginalChildAttcahAmount + saleItem.OriginalChildddPriceAmount);
                        }
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 已缴金额
        /// </summary>
        [JsonIgnore]
        public decimal PayAmount
        {
            get
            {
                // A null PayList gives 0, with no logging and no rewrite.
                if (PayList == null)
                {
                    return 0.00M;
                }
                decimal value = 0.00M;
                #region 押金处理
                if (PayList != null)
                {
                    // Everything in this region runs only when at least one line is a deposit, and
                    // it first logs the order number together with the whole pay list serialized
                    // as JSON. Because this getter may replace PayList, just reading PayAmount can
                    // change the list's content, order and instance. A list reference taken from
                    // PayList earlier is not updated.
                    if (this.PayList.Any(c => c.IsDeposit))
                    {
                        GLog.Instance.WriteLog("有押金下，OrderNo：" + this.OrderNo + ",PayList:" + JsonConvert.SerializeObject(this.PayList));
                        List<PayItemData> payList = new List<PayItemData>();
                        //其他付款方式的
                        List<PayItemData> otherpayList = new List<PayItemData>();
                        //押金
                        List<PayItemData> depositpayList = new List<PayItemData>();
                        // The list is split three ways: non-deposit lines, deposits above zero,
                        // and deposits below zero. A deposit whose PayAmount is exactly 0 lands in
                        // none of them, so it is absent from PayList once the list is rebuilt
                        // below.
                        otherpayList = this.PayList.Where(c => c.IsDeposit == false).ToList();
                        depositpayList = this.PayList.Where(c => c.IsDeposit == true && c.PayAmount > 0).ToList();//正常的押金
                        payList = this.PayList.Where(c => c.IsDeposit == true && c.PayAmount < 0).ToList();//退款的 押金



                        if (depositpayList != null)
                        {
                            // The rebuild happens only if some positive deposit has a card number
                            // that is not blank or whitespace. When every positive deposit is
                            // cardless, PayList is left as it was, zero-amount deposits included.
                            if (depositpayList.Any(c => !string.IsNullOrWhiteSpace(c.PayCardNo)))
                            {
                                var test = depositpayList.Where(x => !string.IsNullOrEmpty(x.PayCardNo)).ToList();
                                // A carded deposit is kept only when its index in this carded list
                                // equals the index of the first entry with the same PayCardNo in
                                // the carded list. Later repeats of a card number are therefore
                                // removed.
                                test = test.Where((x, i) => test.FindIndex(s => s.PayCardNo == x.PayCardNo) == i).ToList();
                                // Cardless positive deposits keep their relative order, and the
                                // carded deposits left after removing repeats are appended behind
                                // them. Carded deposits therefore move after cardless ones in the
                                // rebuilt list.
                                depositpayList = depositpayList.Where(x => string.IsNullOrEmpty(x.PayCardNo)).ToList();
                                depositpayList.AddRange(test);
                                // The rebuilt order is non-deposit lines, then positive deposits,
                                // then refund deposits. Example: cash 50, a card A deposit of 100,
                                // a second card A deposit of 100 and a deposit refund of -100
                                // become cash 50, card A 100, refund -100. If all four are Pay
                                // lines, the sum is 50 + 100 - 100 = 50 instead of 150. A later
                                // read still finds a carded deposit, so it logs and rebuilds the
                                // same content again.
                                this.PayList = new List<PayItemData>();
                                if (otherpayList != null && otherpayList.Any())
                                {
                                    this.PayList.AddRange(otherpayList);
                                }
                                if (depositpayList != null && depositpayList.Any())
                                {
                                    this.PayList.AddRange(depositpayList);
                                }
                                if (payList != null && payList.Any())
                                {
                                    this.PayList.AddRange(payList);
                                }
                            }
                        }
                    }
                }
                // Only lines whose PayAction is Pay are summed, so rounding, free and odd-change
                // lines never count here. The extra inequality checks follow from the first one.
                // Rounding lines are summed separately by RoundAmount.
                foreach (PayItemData payItem in this.PayList)
                {
                    if (payItem.PayAction == PayAction.Pay
                        && payItem.PayAction != PayAction.Round
                        && payItem.PayAction != PayAction.Free
                        && payItem.PayAction != PayAction.ODD)
                    {
                        value += payItem.PayAmount;
                    }
                }
                #endregion
                return value;
            }
        }

        /// <summary>
        /// 金额发票金额
        /// </summary>
        [JsonIgnore]
        public decimal InvoicePayAmount
        {
            get
            {
                // Null handling, deposit handling, logging and the rewrite of PayList are the same
                // as in PayAmount, so either getter leaves the same list behind.
                if (PayList == null)
                {
                    return 0.00M;
                }
                decimal value = 0.00M;
                #region 押金处理
                if (PayList != null)
                {
                    if (this.PayList.Any(c => c.IsDeposit))
                    {
                        GLog.Instance.WriteLog("有押金下，OrderNo：" + this.OrderNo + ",PayList:" + JsonConvert.SerializeObject(this.PayList));
                        List<PayItemData> payList = new List<PayItemData>();
                        //其他付款方式的
                        List<PayItemData> otherpayList = new List<PayItemData>();
                        //押金
                        List<PayItemData> depositpayList = new List<PayItemData>();
                        otherpayList = this.PayList.Where(c => c.IsDeposit == false).ToList();
                        depositpayList = this.PayList.Where(c => c.IsDeposit == true && c.PayAmount > 0).ToList();//正常的押金
                        payList = this.PayList.Where(c => c.IsDeposit == true && c.PayAmount < 0).ToList();//退款的 押金



                        if (depositpayList != null)
                        {
                            if (depositpayList.Any(c => !string.IsNullOrWhiteSpace(c.PayCardNo)))
                            {
                                var test = depositpayList.Where(x => !string.IsNullOrEmpty(x.PayCardNo)).ToList();
                                test = test.Where((x, i) => test.FindIndex(s => s.PayCardNo == x.PayCardNo) == i).ToList();
                                depositpayList = depositpayList.Where(x => string.IsNullOrEmpty(x.PayCardNo)).ToList();
                                depositpayList.AddRange(test);
                                this.PayList = new List<PayItemData>();
                                if (otherpayList != null && otherpayList.Any())
                                {
                                    this.PayList.AddRange(otherpayList);
                                }
                                if (depositpayList != null && depositpayList.Any())
                                {
                                    this.PayList.AddRange(depositpayList);
                                }
                                if (payList != null && payList.Any())
                                {
                                    this.PayList.AddRange(payList);
                                }
                            }
                        }
                    }
                }
                // Only lines with PayAction Pay are counted here, the same as in PayAmount.
                foreach (PayItemData payItem in this.PayList)
                {
                    if (payItem.PayAction == PayAction.Pay
                        && payItem.PayAction != PayAction.Round
                        && payItem.PayAction != PayAction.Free
                        && payItem.PayAction != PayAction.ODD)
                    {
                        // A Pay line counts toward the invoice total only when its pay mode's
                        // IsJoinInvoiceValue is null, empty, whitespace or exactly "Y". Any other
                        // value, such as "N" or a lower-case "y", leaves it out. PayMode must be
                        // non-null on every Pay line, or this line throws. Example: cash 50 with a
                        // blank flag and a voucher 30 flagged "N" give 50 here, while PayAmount
                        // gives 80.
                        if (string.IsNullOrWhiteSpace(payItem.PayMode.IsJoinInvoiceValue)||payItem.PayMode.IsJoinInvoiceValue=="Y")
                        {
                            value += payItem.PayAmount;
                        }
                    }
                }
                #endregion
                return value;
            }
        }

        /// <summary>
        /// 抹零
        /// </summary>
        [JsonIgnore]
        public decimal RoundAmount
        {
            get
            {
                if (PayList == null)
                {
                    return 0.00M;
                }
                decimal value = 0.00M;
                foreach (PayItemData payItem in this.PayList)
                {
                    // Only Round lines are summed, so a single Round line of -0.40 makes this
                    // return -0.40. Unlike PayAmount, this getter never rebuilds PayList, and a
                    // deposit line is counted too if its action is Round.
                    if (payItem.PayAction == PayAction.Round)
                    {
                        value += payItem.PayAmount;
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// 原始商品金额
        /// </summary>
        [JsonIgnore]
        public decimal OrginalItemAmount
        {
            get
            {
                decimal value = 0.00M;
                // This sums only OriginalRealAmount over lines not in Return or ReturnPrinted
                // state. IsConsumer lines are counted here and no attach or child amounts are
                // added. With the 20/3/2/1 line used in OriginalAmount, the result is 20.
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        value += saleItem.OriginalRealAmount;
                    }
                }
                return value;
            }
        }
        [JsonIgnore]
        public decimal OrginalSpecAmount
        {
            get
            {
                // The filter is the same as in OrginalItemAmount, but OriginalSpecAmount is summed
                // instead, so an IsConsumer line's spec part counts here too.
                decimal value = 0.00M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        value +=saleItem.OriginalSpecAmount;
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 是否允许打折金额
        /// </summary>
        [JsonIgnore]
        public decimal AllowDiscountAmount
        {
            get
            {
                // This is the item part plus the spec part. The two parts use different
                // eligibility tests, so each one must be checked to know which lines count.
                return AllowDiscounItemAmount + AllowDiscountSpecAmount;
            }
        }
        [JsonIgnore]
        public decimal AllowDiscounItemAmount
        {
            get
            {
                decimal value = 0.0M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        // A line is eligible in either of two cases. It has no ItemData, or its
                        // CategoryId is not 0 and it has either no DefaultOptionData or an
                        // IsAllowDiscount that is neither "N" nor "0". "Y", "1", "" and null all
                        // pass. Example: CategoryId 5 with flag "0" is not eligible, CategoryId 5
                        // with flag "Y" is eligible, and a line with ItemData and CategoryId 0 is
                        // never eligible, whatever its flag.
                        if (saleItem.ItemData == null
                            || (
                            saleItem.ItemData.CategoryId != 0
                            && (saleItem.ItemData.DefaultOptionData == null
                            || (!("N".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount)
                            || "0".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount))))
                            )
                            )
                        {
                            //赠送或者是招待默认折扣为0
                            if(!(saleItem.ActionType == SeleItemActionType.GIFT
                            || saleItem.DiscountType == DiscountType.PosPresent
                            || saleItem.DiscountReason == DiscountReason.Reward
                            || saleItem.DiscountType == DiscountType.FullCapacity
                            || saleItem.DiscountType == DiscountType.FullReductionGift))
                            {
                                // An eligible line still adds nothing when it is a gift,
                                // PosPresent, Reward, FullCapacity or FullReductionGift line; the
                                // other lines add OriginalRealAmount. NotAllowDiscounItemAmount
                                // picks up those excluded lines, but at their SaleRealAmount.
                                value += saleItem.OriginalRealAmount;
                            }
                        }
                    }
                }
                return value;
            }
        }
        [JsonIgnore]
        public decimal AllowDiscountSpecAmount
        {
            get
            {
                decimal value = 0.0M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        // The spec test differs from the item test in two ways. Only "N" blocks a
                        // line, so with flag "0" the spec part is eligible even though the item
                        // part is not. FullCapacity and FullReductionGift lines are also not
                        // excluded below. Example: CategoryId 5, flag "0", OriginalRealAmount 30
                        // and OriginalSpecAmount 4 add 0 to AllowDiscounItemAmount and 4 here.
                        if (saleItem.ItemData == null
                            || 
                            (
                            saleItem.ItemData.CategoryId != 0
                            && (saleItem.ItemData.DefaultOptionData == null
                            || !("N".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount))))
                            )
                        {
                            //赠送或者是招待默认折扣为0
                            if (!(saleItem.ActionType == SeleItemActionType.GIFT
                            || saleItem.DiscountType == DiscountType.PosPresent
                            || saleItem.DiscountReason == DiscountReason.Reward))
                            {
                                value += saleItem.OriginalSpecAmount;
                            }
                            
                        }
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 商品非打折金额
        /// </summary>
        [JsonIgnore]
        public decimal NotAllowDiscountAmount
        {
            get
            {
                // The two non-discountable parts use SaleRealAmount and SpecAmount, not the
                // original amounts that AllowDiscountAmount adds. The allow and not-allow totals
                // therefore need not add up to any single total in this class.
                return NotAllowDiscounItemAmount + NotAllowDiscountSpecAmount;
            }
        }
        [JsonIgnore]
        public decimal NotAllowDiscounItemAmount
        {
            get
            {
                decimal value = 0.0M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        // The tests here are the exact complement of those in
                        // AllowDiscounItemAmount, so every non-returned line is counted in exactly
                        // one of the two item totals. counted keeps a line from being added twice
                        // when it both fails the category/flag test and is a gift-like line. A
                        // line without ItemData can only come in through the second test, so a
                        // plain line without ItemData counts there, not here.
                        bool counted = false;
                        if (saleItem.ItemData != null)
                        {
                            // Example: a line with CategoryId 5, flag "0", OriginalRealAmount 30
                            // and SaleRealAmount 27 adds 27 here and 0 to AllowDiscounItemAmount.
                            // With flag "Y" it adds 0 here and 30 there.
                            if (saleItem.ItemData.CategoryId == 0
                            || (saleItem.ItemData.DefaultOptionData != null
                            && ("N".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount) || "0".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount))))
                            {
                                value = value + saleItem.SaleRealAmount;
                                counted = true;
                            }
                        }
                        if (!counted
                            && (saleItem.ActionType == SeleItemActionType.GIFT
                            || saleItem.DiscountType == DiscountType.PosPresent
                            || saleItem.DiscountReason == DiscountReason.Reward
                            || saleItem.DiscountType == DiscountType.FullCapacity
                            || saleItem.DiscountType == DiscountType.FullReductionGift))
                        {
                            value = value + saleItem.SaleRealAmount;
                        }
                    }
                }
                return value;
            }
        }
        [JsonIgnore]
        public decimal NotAllowDiscountSpecAmount
        {
            get
            {
                decimal value = 0.0M;

                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ProgressState != SaleItemProgressStatus.Return
                        && saleItem.ProgressState != SaleItemProgressStatus.ReturnPrinted)
                    {
                        bool counted = false;
                        if (saleItem.ItemData != null)
                        {
                            // This mirrors the spec rule in AllowDiscountSpecAmount, so every
                            // non-returned line's spec part lands in exactly one of the two spec
                            // totals. Only "N" blocks a line, and the second test leaves out
                            // FullCapacity and FullReductionGift lines because the allow side
                            // already counted them.
                            if (saleItem.ItemData.CategoryId == 0
                            || (saleItem.ItemData.DefaultOptionData != null
                            && ("N".Equals(saleItem.ItemData.DefaultOptionData.IsAllowDiscount))))
                            {
                                value = value + saleItem.SpecAmount;
                                counted = true;
                            }
                        }

                        if (!counted
                            && (saleItem.ActionType == SeleItemActionType.GIFT
                            || saleItem.DiscountType == DiscountType.PosPresent
                            || saleItem.DiscountReason == DiscountReason.Reward))
                        {
                            value = value + saleItem.SpecAmount;
                        }
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 赠送金额
        /// </summary>
        [JsonIgnore]
        public decimal RewardAmount
        {
            get
            {
                return RewardItemAmount + RewardSpecAmount;
            }
        }
        [JsonIgnore]
        public decimal RewardItemAmount
        {
            get
            {
                decimal value = 0.0M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    // Only gift, PosPresent or Reward lines count; FullCapacity and
                    // FullReductionGift lines do not. Unlike the other item totals there is no
                    // return filter, so a returned gift line still adds its original amount.
                    // RewardSpecAmount below applies the same test to OriginalSpecAmount.
                    if (saleItem.ActionType == SeleItemActionType.GIFT
                        || saleItem.DiscountType == DiscountType.PosPresent
                        || saleItem.DiscountReason == DiscountReason.Reward)
                    {
                        value += saleItem.OriginalRealAmount;
                    }
                }
                return value;
            }
        }
        [JsonIgnore]
        public decimal RewardSpecAmount
        {
            get
            {
                decimal value = 0.0M;
                foreach (SaleItemData saleItem in this.ItemList)
                {
                    if (saleItem.ActionType == SeleItemActionType.GIFT
                        || saleItem.DiscountType == DiscountType.PosPresent
                        || saleItem.DiscountReason == DiscountReason.Reward)
                    {
                        value += saleItem.OriginalSpecAmount;
                    }
                }
                return value;
            }
        }

        #endregion
        #region （4）折扣信息
        /// <summary>
        /// 折扣方案
        /// </summary>
        private string m_discountScheme;
        /// <summary>
        /// 折扣方案
        /// </summary>
        public string DiscountScheme
        {
            get { return m_discountScheme; }
            set { m_discountScheme = value; }
        }
        /// <summary>
        /// 订单折扣类型
        /// </summary>
        private DiscountType m_discountType;
        /// <summary>
        /// 订单折扣类型
        /// </summary>
        public DiscountType DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }
        /// <summary>
        /// 差额金额
        /// </summary>
        [JsonIgnore]
        public decimal GapAmount
        {
            // GapAmount and MTTGAmount can be set, but they are JsonIgnore. A value set here is
            // therefore dropped when the order goes through Newtonsoft JSON and comes back as 0.
            get;set;
        }
        /// <summary>
        /// 券差额金额
        /// </summary>
        [JsonIgnore]
        public decimal MTTGAmount
        {
            get; set;
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        private decimal m_discountRate;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal DiscountRate
        {
            get { return m_discountRate; }
            set { m_discountRate = value; }
        }
        #endregion
        #region （5）人员信息
        /// <summary>
        /// 经办人信息
        /// </summary>
        private UserData m_operatorData = new UserData();
        /// <summary>
        /// 经办人信息
        /// </summary>
        public UserData OperatorData
        {
            get { return m_operatorData; }
            set { m_operatorData = value; }
        }

        private Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan.SaleManData m_saleManData = new SaleManData();

        public Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SaleMan.SaleManData SaleManData
        {
            get { return m_saleManData; }
            set { m_saleManData = value; }
        }
        /// <summary>
        /// 后台小票需要的属性
        /// </summary>
        private string m_sxid = "";
        /// <summary>
        /// 后台小票需要的属性
        /// </summary>
        public string sxid
        {
            get { return m_sxid; }
            set { m_sxid = value; }
        }



        /// <summary>
        /// 客户信息
        /// </summary>
        private OrderCustomerData m_customerInfo = new OrderCustomerData();
        /// <summary>
        /// 客户信息
        /// </summary>
        public OrderCustomerData CustomerInfo
        {
            get { return m_customerInfo; }
            set { m_customerInfo = value; }
        }
        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberData m_memberInfo;
        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberInfo
        {
            get { return m_memberInfo; }
            set { m_memberInfo = value; }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberData m_memberInfoNow;
        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberInfoNow
        {
            // The getter falls back to MemberInfo while no separate value is set, and setting null
            // brings the fallback back. With both null it returns null.
            get { if (m_memberInfoNow == null) {
                    return m_memberInfo;
                } return m_memberInfoNow; }
            set { m_memberInfoNow = value; }
        }
        /// <summary>
        /// 会员信息列表
        /// </summary>
        public List<MemberData> MemberInfoList { get; set; }

        /// <summary>
        /// 会员剩余金额
        /// </summary>
        private decimal m_remainAmount;
        /// <summary>
        /// 会员剩余金额
        /// </summary>
        public decimal RemainAmount
        {
            get { return m_remainAmount; }
            set { m_remainAmount = value; }
        }
        /// <summary>
        /// 会员剩余积分
        /// </summary>
        private int m_remainScore;
        /// <summary>
        /// 会员剩余积分
        /// </summary>
        public int RemainScore
        {
            get { return m_remainScore; }
            set { m_remainScore = value; }
        }
        #endregion
        #region （6）桌台信息
        /// <summary>
        /// 卡号
        /// </summary>
        private string m_cardNo = "";
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            // CardNo starts as "" rather than null. FoodNo and MbFoodNo call CardNo.Contains for
            // Wct orders, so a null CardNo makes those reads throw NullReferenceException for such
            // orders.
            get { return m_cardNo; }
            set { m_cardNo = value; }

        }

        /// <summary>
        /// 瓜子号
        /// </summary>
        private string m_takeNo = "";
        /// <summary>
        /// 瓜子号
        /// </summary>
        public string TakeNo
        {
            get { return m_takeNo; }
            set { m_takeNo = value; }

        }
        /// <summary>
        /// 桌台信息
        /// </summary>
        [JsonIgnore]
        public DeskData DeskData
        {
            get
            {
                // The first desk in DeskList stands for the whole order. With an empty list this
                // returns null, and KdsTableName then falls back to CardNo.
                if (DeskList != null && DeskList.Count > 0)
                {
                    return DeskList[0];
                }
                return null;
            }
        }
        private List<DeskData> m_deskList = new List<DeskData>();
        public List<DeskData> DeskList
        {
            get
            {
                // A null list, however it got there, is replaced by a new empty list on the next
                // read. The getter therefore never returns null, and code can add desks without a
                // null check.
                if (m_deskList == null)
                {
                    m_deskList = new List<DeskData>();
                }
                return m_deskList;

            }
            set
            {
                m_deskList = value;
            }
        }
        /// <summary>
        /// 就餐支数
        /// </summary>
        private int m_consumerCount = 1;
        /// <summary>
        /// 就餐支数
        /// </summary>
        public int ConsumerCount
        {
            get { return m_consumerCount; }
            set { m_consumerCount = value; }
        }
        /// <summary>
        /// 区域名称
        /// </summary>
        private string m_areaName = "";
        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }
        #endregion
        #region （7）商品信息
        /// <summary>
        /// 销售总量（含赠送数量）
        /// </summary>
        private decimal m_itemSaleQty;
        /// <summary>
        /// 销售总量（含赠送数量）
        /// </summary>
        public decimal ItemSaleQty
        {
            get
            {
                if (ItemList != null)
                {
                    // SaleQuantity is summed over lines that are non-null and have an
                    // ItemCategoryId other than 0. A line that is FullCapacity or
                    // FullReductionGift with ItemId -1 is also left out; the same discount type
                    // with any other ItemId still counts. Returned lines are not filtered.
                    // Example: quantities 2 (category 3), 1 (category 0) and 1 (FullCapacity,
                    // ItemId -1) give 2.
                    m_itemSaleQty = this.ItemList.FindAll(v => 
                    /*这个是给订单创建时菜品会掉到这功能中计算，增加判断同时照顾菜品计时菜*/
                    v!=null&&
                    v.ItemCategoryId != 0
                    
                    && (
                    (v.DiscountType != DiscountType.FullCapacity && v.DiscountType != DiscountType.FullReductionGift)
                    || v.ItemId != -1
                    )
                    
                    ).Sum(f => f.SaleQuantity);
                }
                // Whenever ItemList is non-null, the getter overwrites m_itemSaleQty with the
                // fresh sum. A value given to the setter is returned only while ItemList is null.
                return m_itemSaleQty;
            }
            set { m_itemSaleQty = value; }
        }
        /// <summary>
        /// 商品列表
        /// </summary>
        private List<SaleItemData> m_itemList = new List<SaleItemData>();
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<SaleItemData> ItemList
        {
            // ItemSaleQty is the only getter in this class that checks ItemList for null. The
            // money totals and SaleStatus iterate it directly, so setting ItemList to null, or
            // putting null entries in it, makes those reads throw NullReferenceException.
            get { return m_itemList; }
            set { m_itemList = value; }
        }
        /// <summary>
        /// 新加商品列表
        /// </summary>
        private List<SaleItemData> m_itemNexList = new List<SaleItemData>();
        /// <summary>
        /// 新加商品列表
        /// </summary>
        public List<SaleItemData> ItemNewList
        {
            get { return m_itemNexList; }
            set { m_itemNexList = value; }
        }
        /// <summary>
        /// 临时商品列表
        /// </summary>
        private List<SaleItemData> m_itemTemporaryList = new List<SaleItemData>();
        /// <summary>
        /// 临时商品列表
        /// </summary>
        public List<SaleItemData> TemporaryItemList
        {
            get { return m_itemTemporaryList; }
            set { m_itemTemporaryList = value; }
        }
        /// <summary>
        /// 付款列表
        /// </summary>
        private List<PayItemData> m_payList = new List<PayItemData>();
        /// <summary>
        /// 付款列表
        /// </summary>
        public List<PayItemData> PayList
        {
            // PayAmount, InvoicePayAmount and RoundAmount return 0 when this is null. The first
            // two may assign a new list here on read when deposits are present, so keep reading
            // PayList rather than holding on to an old reference.
            get { return m_payList; }
            set { m_payList = value; }
        }
        /// <summary>
        /// 储值列表
        /// </summary>
        private List<StoreValueItem> m_storeList = new List<StoreValueItem>();
        /// <summary>
        /// 储值列表
        /// </summary>
        public List<StoreValueItem> StoreList
        {
            get { return m_storeList; }
            set { m_storeList = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo = "";
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }
        /// <summary>
        /// 退单原因
        /// </summary>
        private string m_returnReason = "";
        /// <summary>
        /// 退单原因
        /// </summary>
        public string ReturnReason
        {
            get { return m_returnReason; }
            set { m_returnReason = value; }
        }
        /// <summary>
        /// 退单信息列表
        /// </summary>
        private List<ReturnInfoData> m_returnInfoList = new List<ReturnInfoData>();
        /// <summary>
        /// 退单信息列表
        /// </summary>
        public List<ReturnInfoData> ReturnInfoList
        {
            get { return m_returnInfoList; }
            set { m_returnInfoList = value; }
        }
        /// <summary>
        /// 是否自编码
        /// </summary>
        private bool m_isPackage = false;
        /// <summary>
        /// 是否自编码
        /// </summary>
        public bool IsPackage
        {
            get { return m_isPackage; }
            set { m_isPackage = value; }
        }
        /// <summary>
        /// 是否点菜单
        /// </summary>
        private bool m_isTemporary = false;
        /// <summary>
        /// 是否点菜单
        /// </summary>
        public bool IsTemporary
        {
            get { return m_isTemporary; }
            set { m_isTemporary = value; }
        }
        /// <summary>
        /// 是否有券
        /// </summary>
        private bool m_isMTTGPackage = false;
        /// <summary>
        /// 是否有券
        /// </summary>
        public bool IsMTTGPackage
        {
            get { return m_isMTTGPackage; }
            set { m_isMTTGPackage = value; }
        }
        /// <summary>
        /// 是否是外卖
        /// </summary>
        public bool IsTakeaway 
        { 
            get 
            {
                // Eleven FromType values mark a takeaway. Plain Candao is not among them, although
                // FoodNo and KdsTableName handle it together with the other Candao values. WTA
                // counts as a takeaway here, while FoodNo shows TakeNo for it.
                if (this.FromType == OrderFromType.CandaoMeituan
                  || this.FromType == OrderFromType.CandaoELE
                  || this.FromType == OrderFromType.CandaoH5
                  || this.FromType == OrderFromType.CandaoMeituanDianPing
                  || this.FromType == OrderFromType.CandaoWeb
                  || this.FromType == OrderFromType.MeiTuan
                  || this.FromType == OrderFromType.WSXMT
                  || this.FromType == OrderFromType.WSXELM
                  || this.FromType == OrderFromType.WSXDY
                  || this.FromType == OrderFromType.ELM
                  || this.FromType == OrderFromType.WTA)
                    return true;

                return false;
            } 
        }
        /// <summary>
        /// 订单配送类型
        /// </summary>
        OrderDeliverType m_orderDeliverType;
        /// <summary>
        /// 订单配送类型
        /// </summary>
        public OrderDeliverType OrderDeliverType
        {
            get { return m_orderDeliverType; }
            set { m_orderDeliverType = value; }
        }

        /// <summary>
        /// 配送人的状态
        /// </summary>
        DriverStatus m_driverStatus;
        /// <summary>
        /// 配送人的状态
        /// </summary>
        public DriverStatus driverStatus
        {
            get { return m_driverStatus; }
            set { m_driverStatus = value; }
        }
        /// <summary>
        /// 配送人的信息
        /// </summary>
        string m_driverInfo = "";
        /// <summary>
        /// 配送人的信息
        /// </summary>
        public string DriverInfo
        {
            get { return m_driverInfo; }
            set { m_driverInfo = value; }
        }
        /// <summary>
        /// 会员的状态
        /// </summary>
        int m_memberstatus;
        /// <summary>
        /// 会员的状态
        /// </summary>
        public int Memberstatus
        {
            get { return m_memberstatus; }
            set { m_memberstatus = value; }
        }

        /// <summary>
        /// 会员Id
        /// </summary>
        long m_memberId;
        /// <summary>
        /// 会员Id
        /// </summary>
        public long MemberId
        {
            get 
            {
                // When no id is stored and MemberInfo is present, the member's id is copied in and
                // kept. After that the stored id stays even if MemberInfo is swapped for another
                // member; setting MemberId back to 0 makes the next read copy it again. With no
                // MemberInfo it returns 0.
                if (m_memberId == 0
                    && this.MemberInfo != null)
                {
                    m_memberId = this.MemberInfo.MemberId;
                }
                return m_memberId;
            }
            set { m_memberId = value; }
        }
        /// <summary>
        /// 桌台Id
        /// </summary>
        long m_deskId;
        /// <summary>
        /// 桌台Id
        /// </summary>
        public long DeskId
        {
            get { return m_deskId; }
            set { m_deskId = value; }
        }
        /// <summary>
        /// 附属营业:暂不考虑 使用此属性
        /// </summary>
        public long AssistDeskId
        {
            get; set;
        }
        #endregion
        #region （10）源单信息
        /// <summary>
        /// 多单合并-源单ID
        /// </summary>
        private string m_sourceIds = "";
        /// <summary>
        /// 多单合并-源单ID
        /// </summary>
        public string SourceIds
        {
            get { return m_sourceIds; }
            set { m_sourceIds = value; }
        }
        /// <summary>
        /// 多单合并-源单单号集合
        /// </summary>
        private string m_sourceNos = "";
        /// <summary>
        /// 多单合并-源单单号集合
        /// </summary>
        public string SourceNos
        {
            get { return m_sourceNos; }
            set { m_sourceNos = value; }
        }
        /// <summary>
        /// 多单合并-已删除的单号集合
        /// </summary>
        private string m_deleteNos = "";
        /// <summary>
        /// 多单合并-已删除的单号集合
        /// </summary>
        public string DeleteNos
        {
            get { return m_deleteNos; }
            set { m_deleteNos = value; }
        }
        #endregion
        #region （11）交易信息
        /// <summary>
        /// 上传状态
        /// </summary>
        private UploadState m_uploadStatus = UploadState.confirm;
        /// <summary>
        /// 上传状态
        /// </summary>
        public UploadState UploadStatus
        {
            get { return m_uploadStatus; }
            set { m_uploadStatus = value; }
        }
        /// <summary>
        /// 上传状态名称
        /// </summary>
        [JsonIgnore]
        public string UploadStatusName
        {
            get
            {
                string value = string.Empty;
                // Each listed state maps to a fixed label, and any other value gives an empty
                // string. A new order starts at confirm, so it reads 已确认 until the state is
                // changed.
                switch (this.UploadStatus)
                {
                    case UploadState.Empty:
                        value = "默认值";
                        break;
                    case UploadState.None:
                        value = "未上传";
                        break;
                    case UploadState.Uploaded:
                        value = "已上传待确认";
                        break;
                    case UploadState.confirm:
                        value = "已确认";
                        break;
                    case UploadState.NoUploaded:
                        value = "不进行上传";
                        break;
                    default:
                        break;
                }
                return value;
            }
        }
        /// <summary>
        /// 是否是后补申请单
        /// </summary>
        private bool m_IsSubOpen = false;

        /// <summary>
        /// 是否是后补申请单
        /// </summary>
        public bool IsSubOpen
        {
            get { return m_IsSubOpen; }
            set { m_IsSubOpen = value; }
        }
        /// <summary>
        /// 是不是主单（主附属结账区分）（主单为1，其余附属为0，供后台核销用）
        /// </summary>
        private string m_isMaster = "0";
        /// <summary>
        /// 是不是主单（主附属结账区分）（主单为1，其余附属为0，供后台核销用）
        /// </summary>
        public string IsMaster
        {
            get
            {
                return m_isMaster;
            }
            set
            {
                m_isMaster = value;
            }
        }


        /// <summary>
        /// 【转存】押金
        /// </summary>
        private decimal d_depAmount = 0.00M;

        /// <summary>
        /// 【转存】押金
        /// </summary>
        public decimal DepAmount
        {
            get { return d_depAmount; }
            set { d_depAmount = value; }
        }


        /// <summary>
        /// 省单状态
        /// </summary>
        private string m_saleStatus;
        /// <summary>
        /// 省单状态
        /// </summary>
        public string SaleStatus
        {
            get
            {
                //为空的时候需要判断上传省单的状态
                if (string.IsNullOrEmpty(m_saleStatus))
                {
                    // The scan runs only while the stored status is null or empty. A line whose
                    // ActionType is RETURN, or whose ReturnQuantity is above 0, sets "1" and
                    // stores it. With no such line the field stays empty and the scan repeats on
                    // every read. A non-empty value that was set, such as "0", is returned as is
                    // even when the items contain returns.
                    foreach (SaleItemData Item in this.ItemList)
                    {
                        //只要存在一个退货的就认为是退货
                        if (Item.ActionType == SeleItemActionType.RETURN 
                            || Item.ReturnQuantity > 0
                            )
                        {
                            m_saleStatus = "1";
                            break;
                        }
                    }
                }
                return m_saleStatus;
            }
            set { m_saleStatus = value; }
        }

        /// <summary>
        /// 订单锁定信息
        /// </summary>
        OrderLockedData m_lockedInfo = new OrderLockedData();
        /// <summary>
        /// 订单锁定信息
        /// </summary>
        [JsonIgnore]
        public OrderLockedData LockedInfo
        {
            // LockedInfo is settable but JsonIgnore, so lock details do not travel through
            // Newtonsoft JSON. A deserialized order keeps the new empty OrderLockedData from the
            // field initializer.
            get { return m_lockedInfo; }
            set { m_lockedInfo = value; }
        }

        /// <summary>
        /// 配送人姓名
        /// </summary>
        private string m_driverName = "";
        /// <summary>
        /// 配送人姓名
        /// </summary>
        public string DriverName
        {
            get { return m_driverName; }
            set { m_driverName = value; }
        }
        /// <summary>
        /// 多单合并的状态
        /// </summary>
        private bool m_check = false;
        /// <summary>
        /// 多单合并的状态
        /// </summary>
        public bool Check
        {
            get { return m_check; }
            set { m_check = value; }
        }
        /// <summary>
        /// 保存返回的信息
        /// </summary>
        private string m_msg = "";

        /// <summary>
        /// 保存返回的信息
        /// </summary>
        public string Msg
        {
            get { return m_msg; }
            set { m_msg = value; }
        }



        /// <summary>
        /// 点单人
        /// </summary>
        private long m_waiterid;

        public long WaiterId
        {
            set { m_waiterid = value; }
            get { return m_waiterid; }
        }

        /// <summary>
        /// 营销员
        /// </summary>
        private long m_marketerid;
        /// <summary>
        /// 营销员
        /// </summary>
        public long MarketerId
        {
            get { return m_marketerid; }
            set { m_marketerid = value; }
        }
        /// <summary>
        /// 收银员id
        /// </summary>
        private long m_userId;

        /// <summary>
        /// 收银员id
        /// </summary>
        public long UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }
        /// <summary>
        /// 收银员姓名
        /// </summary>
        private string m_userName;

        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        /// <summary>
        /// 估清开启后订单打印状态
        /// </summary>
        private SubscribleItemStatus m_SubStatus;

        /// <summary>
        /// 估清开启后订单打印状态
        /// </summary>
        public SubscribleItemStatus SubStatus
        {
            get { return m_SubStatus; }
            set { m_SubStatus = value; }
        }




        /// <summary>
        /// 桌台业务模式
        /// </summary>
        private DeskMode m_deskMode;
        /// <summary>
        /// 桌台业务模式
        /// </summary>
        public DeskMode DeskMode
        {
            get { return m_deskMode; }
            set { m_deskMode = value; }
        }

        /// <summary>
        /// 座位数
        /// </summary>
        private int m_seatNum = 0;
        /// <summary>
        /// 座位数
        /// </summary>
        public int SeatNum
        {
            get { return m_seatNum; }
            set { m_seatNum = value; }
        }

        /// <summary>
        /// 餐厅叫号
        /// </summary>
        public string FoodNo
        {
            get {
                // The checks run in order and the first match wins. A Wct order whose CardNo
                // contains "Q000", and WTA or SelfOrder orders, show TakeNo. ELM puts 饿了么# before
                // ThirdFlowNo, the three WSX types put 美团, 饿了么 or 抖音 directly before it with no #,
                // and the six Candao values put 餐道# before it. Every other source shows TakeNo,
                // including Wct without "Q000" and Fast. Example: ELM with ThirdFlowNo "15" gives
                // 饿了么#15; WSXELM gives 饿了么15.
                if (this.FromType == OrderFromType.Wct
                    && this.CardNo.Contains("Q000"))
                {
                    return this.TakeNo;
                }
                if (this.FromType == OrderFromType.WTA
                    ||this.FromType == OrderFromType.SelfOrder)
                {
                    return this.TakeNo;
                }
                if (this.FromType == OrderFromType.ELM)
                {
                    return "饿了么#" + this.ThirdFlowNo;
                }
                if (this.FromType == OrderFromType.WSXMT)
                {
                    return "美团" + this.ThirdFlowNo;
                }
                if (this.FromType == OrderFromType.WSXELM)
                {
                    return "饿了么" + this.ThirdFlowNo;
                }
                if (this.FromType == OrderFromType.WSXDY)
                {
                    return "抖音" + this.ThirdFlowNo;
                }
                if (this.FromType == OrderFromType.Candao
                    || this.FromType == OrderFromType.CandaoELE
                    || this.FromType == OrderFromType.CandaoH5
                    || this.FromType == OrderFromType.CandaoMeituan
                    || this.FromType == OrderFromType.CandaoMeituanDianPing
                    || this.FromType == OrderFromType.CandaoWeb)
                {
                    return "餐道#" + this.ThirdFlowNo;
                }
                return this.TakeNo; 
            }
        }
        /// <summary>
        /// 小程序餐厅叫号序列
        /// </summary>
        public string MbFoodNo
        {
            get
            {
                // ELM and the six Candao values give "#" + ThirdFlowNo, and a Wct order with
                // "Q000" in CardNo or a WTA order gives TakeNo. Every other source, SelfOrder and
                // the WSX types included, gives an empty string. Example: ELM with ThirdFlowNo
                // "15" gives "#15"; a Wct order with CardNo "A12" gives "".
                if (this.FromType == OrderFromType.Wct
                    && this.CardNo.Contains("Q000"))
                {
                    return this.TakeNo;
                }
                if (this.FromType == OrderFromType.WTA)
                {
                    return this.TakeNo;
                }
                if (this.FromType == OrderFromType.ELM)
                {
                    return "#" + this.ThirdFlowNo;
                }
                if (this.FromType == OrderFromType.Candao
                    || this.FromType == OrderFromType.CandaoELE
                    || this.FromType == OrderFromType.CandaoH5
                    || this.FromType == OrderFromType.CandaoMeituan
                    || this.FromType == OrderFromType.CandaoMeituanDianPing
                    || this.FromType == OrderFromType.CandaoWeb)
                {
                    return "#" + this.ThirdFlowNo;
                }
                return "";
            }
        }
        /// <summary>
        /// kds表名:
        /// </summary>
        public string KdsTableName
        {
            get
            {
                // The name starts from the first desk's DeskName, or CardNo when there is no desk
                // or the name is null. ELM, Fast and the six Candao values use FoodNo instead, so
                // Fast ends up with TakeNo through FoodNo's last branch. Example: a Fast order
                // with TakeNo "A08" gives "A08", and an order from another source seated at desk
                // "T5" gives "T5".
                string tableNames = this.DeskData?.DeskName ?? this.CardNo;
                if (this.FromType == OrderFromType.ELM
                    || this.FromType == OrderFromType.Fast)
                {
                    return this.FoodNo;
                }
                if (this.FromType == OrderFromType.Candao
                    || this.FromType == OrderFromType.CandaoELE
                    || this.FromType == OrderFromType.CandaoH5
                    || this.FromType == OrderFromType.CandaoMeituan
                    || this.FromType == OrderFromType.CandaoMeituanDianPing
                    || this.FromType == OrderFromType.CandaoWeb)
                {
                    return this.FoodNo;
                }
                return tableNames;
            }
        }
        /// <summary>
        /// 流程记录列表
        /// </summary>
        public List<BookupFlow> BookupFlowList
        {
            get; set;
        }
        /// <summary>
        /// 营销员
        /// </summary>
        public OperatorData MarketerData { get; set; }
        /// <summary>
        /// 点单员
        /// </summary>
        public OperatorData WaiterData { get; set; }

        private long m_payoperid;
        /// <summary>
        /// 付款操作员
        /// </summary>
        public long PayOperId
        {
            get
            {
                return m_payoperid;
            }
            set
            {
                m_payoperid = value;
            }
        }

        /// <summary>
        /// 销售单对应到的卡信息
        /// </summary>
        /// 
        public List<SaleCardNoFlow> SaleCardNoFlows { get; set; }

        /// <summary>
        /// 请求参数 区域Id
        /// </summary>

        public long AreaId { get; set; }
        /// <summary>
        /// 会员优惠券使用情况
        /// </summary>
        public int MemberMECouponStatus { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize
        {
            // No getter in this class reads PageSize, PageIndex or Total. They default to 0 and
            // are stored exactly as given.
            get; set;
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get; set;
        }
        /// <summary>
        /// 总数
        /// </summary>
        public int Total
        {
            get; set;
        }
        /// <summary>
        /// 预约点单缓存
        /// </summary>
        public CakeScheduledData CakeScheduledData { get; set; }
        /// <summary>
        /// 烘焙预约点单缓存
        /// </summary>
        public BakingBookOrder BakingBookOrder { get; set; }

        #endregion
        #endregion
    }
}
