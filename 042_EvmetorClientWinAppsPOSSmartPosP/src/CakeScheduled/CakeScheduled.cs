/*
 * Models cake bookings in two forms: BakingBookOrder with its BakingBookDetail lines, and
 * CakeScheduledData, a flatter booking record that carries its items as SaleItemData and
 * OfflineSaleItemData lists. All three classes are marked Serializable and mostly hold plain
 * properties. Only BakingBookOrder derives values, producing formatted strings and the take type,
 * partly from its first detail line. This makes the order of BakingOrderDetails significant: the
 * detail at index 0 decides the displayed take time and take type for the whole order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled
{
    /// <summary>
    /// A booking header whose MemberId, DepositAmt and Amount are nullable and may be absent.
    /// CreateDate, TakeTime and BakingTakeType are read-only values computed on each access.
    /// </summary>
    [Serializable]
    public class BakingBookOrder
    {
        public long TenantId { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 预约单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 会员Id,散客可空
        /// </summary>
        public long? MemberId { get; set; }
        /// <summary>
        /// 顾客姓名
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 顾客手机号码
        /// </summary>
        public string Phone { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// 单据序号
        /// </summary>
        public string Sn { get; set; }
        /// <summary>
        /// 线上订单号
        /// </summary>
        public string ExOrderNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 订金
        /// </summary>
        public decimal? DepositAmt { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }
        /// <summary>
        /// 付款状态
        /// </summary>
        public bool PayFlag { get; set; }
        /// <summary>
        /// 预约单状态
        /// </summary>
        public BakingOrderStatus Status { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public BakingOrderFromType FromType { get; set; }
        /// <summary>
        /// Creator and last-editor ids and times. Only OperDate is non-nullable, so if it is never
        /// set it holds DateTime.MinValue, and CreateDate renders that value.
        /// </summary>
        public long? OperId { get; set; }
        public DateTime OperDate { get; set; }
        public long? LastOperId { get; set; }
        public DateTime? LastOperDate { get; set; }
        /// <summary>
        /// Not initialised here. TakeTime and BakingTakeType both handle a null or empty list by
        /// falling back to a default.
        /// </summary>
        public List<BakingBookDetail> BakingOrderDetails { get; set; }
        /// <summary>
        /// 预约单状态
        /// </summary>
        public string OrderStausStr { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateDate { get { return OperDate.ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// 预约自取时间
        /// </summary>
        public string TakeTime
        {
            // Throws if the first detail has no TakeTime, because Value is read unconditionally.
            get
            {
                // Starts from the current clock so an order without details still yields a time
                // string. In that case the displayed value changes on every read.
                DateTime date=DateTime.Now;
                if (BakingOrderDetails != null && BakingOrderDetails.Count > 0)
                {
                    date = BakingOrderDetails[0].TakeTime.Value;
                }
                // The custom format gives a 24-hour clock with seconds, so 2:05:09 pm renders as
                // 14:05:09. The ':' in a custom format string is the current culture's time
                // separator.
                return date.ToString("yyyy-MM-dd HH:mm:ss"); }
        }
        /// <summary>
        /// 送货信息
        /// </summary>
        public string SendName { get; set; }
        /// <summary>
        /// 预约单类型(到店自取/外送配送)
        /// </summary>
        public string OrderDeliveryType { get; set; }
        /// <summary>
        /// 预约单类型（到店自取/外送配送）
        /// </summary>
        public BakingTakeType BakingTakeType
        {
            // Returns SelfTake when there are no details, otherwise the first detail's TakeType.
            // Later details with a different take type do not affect the result.
            get {
                if (BakingOrderDetails == null || BakingOrderDetails.Count <= 0)
                {
                    return BakingTakeType.SelfTake;
                }
                return BakingOrderDetails[0].TakeType; }
        }
        /// <summary>
        /// 是否创建会员
        /// </summary>
        public bool IsAutoAddMember { get; set; }
    }

    /// <summary>
    /// One booked item line, linked to its order through OrderId and OrderNo, with per-line take,
    /// make, delivery and stock-sheet tracking. Most references, quantities and timestamps are
    /// nullable, so readers must check HasValue before using them.
    /// </summary>
    [Serializable]
    public class BakingBookDetail
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int RecNo { get; set; }
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long OrderId { get; set; }
        public string OrderNo { get; set; }
        /// <summary>
        /// The TakeType and TakeTime of whichever detail sits first in the order's list are what
        /// BakingBookOrder exposes for the entire order.
        /// </summary>
        public BakingTakeType TakeType { get; set; }
        public DateTime? TakeTime { get; set; }
        public long? TakeBranchId { get; set; }
        public long? MakeBranchId { get; set; }
        public long? MarketerId { get; set; }
        public long? DeliveryManId { get; set; }
        public long? ItemId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Amount { get; set; }
        public string Flavor { get; set; }
        public BakingMakeStatus MakeStatus { get; set; }
        public BakingDeliveryStatus DeliveryStatus { get; set; }
        public BakingTakeStatus TakeStatus { get; set; }
        public long? DecorateId { get; set; }
        public string DecorateNo { get; set; }
        public long? InSheetId { get; set; }
        public string InSheetNo { get; set; }
        public long? OutSheetId { get; set; }
        public string OutSheetNo { get; set; }
        public int CloudPrintNum { get; set; }
        /// <summary>
        /// Stage timestamps. Null means no time has been recorded for that stage on this line.
        /// </summary>
        public DateTime? MakingTime { get; set; }
        public DateTime? MakedTime { get; set; }
        public DateTime? DeliveringTime { get; set; }
        public DateTime? DeliveredTime { get; set; }
        public long? OperId { get; set; }
        public DateTime? OperDate { get; set; }
        public long? LastOperId { get; set; }
        public DateTime? LastOperDate { get; set; }
        /// <summary>
        /// 产品规格Id
        /// </summary>
        public long SpecId { get; set; }
        /// <summary>
        /// 规格名
        /// </summary>
        public string SpecName { get; set; }
    }

    /// <summary>
    /// Flat booking record. Unlike BakingBookOrder, its ids, member id and money fields are
    /// non-nullable, so unset values read as 0 and unset times as DateTime.MinValue. The DataVerify
    /// attributes attach per-field arguments and are not evaluated by this class.
    /// </summary>
    [Serializable]
    public class CakeScheduledData
    {
        public long TenantId { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 预约单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 预约电话
        /// </summary>
        [DataVerify(VerifyType.Phone, true, true, long.MaxValue, long.MinValue, 20, "预订电话", "")]
        public string BookerPhone { get; set; }
        /// <summary>
        /// 预约人姓名
        /// </summary>
        [DataVerify(VerifyType.String, false, false, long.MaxValue, long.MinValue, 128, "预订人", "")]
        public string BookerName { get; set; }
        /// <summary>
        /// 预约人地址
        /// </summary>
        [DataVerify(VerifyType.String, true, true, long.MaxValue, long.MinValue, 256, "预订人地址", "")]
        public string BookerAddress { get; set; }
        /// <summary>
        ///取货方式
        /// </summary>
        public PickupType PickupType { get; set; }
        /// <summary>
        /// 取货/配送 时间
        /// </summary>
        [DataVerify(VerifyType.DateTime, false, false, long.MaxValue, long.MinValue, int.MaxValue, "取货/配送时间", "")]
        public DateTime PickUpTime { get; set; }
        /// <summary>
        /// 取货门店Id
        /// </summary>
        public long PickBranchId { get; set; }
        /// <summary>
        /// 取货门店
        /// </summary>
        [DataVerify(VerifyType.String, false, false, long.MaxValue, long.MinValue, int.MaxValue, "取货门店", "")]
        public string PickBranchName { get; set; }
        /// <summary>
        /// 制作门店
        /// </summary>
        public long MakeBranchId { get; set; }
        /// <summary>
        /// 制作门店
        /// </summary>
        public string MakeBranchName { get; set; }
        /// <summary>
        /// 操作人Id
        /// </summary>
        public long OperId { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 自定义单号
        /// </summary>
        [DataVerify(VerifyType.String, true, true, long.MaxValue, long.MinValue, 64, "自定义单号", "")]
        public string CustomOrderNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataVerify(VerifyType.String, true, true, long.MaxValue, long.MinValue, 256, "备注", "")]
        public string Description { get; set; }
        /// <summary>
        /// 定金
        /// </summary>
        public decimal Deposit { get; set; }
        /// <summary>
        /// 是否创建会员
        /// </summary>
        public bool IsAutoAddMember { get; set; }
        /// <summary>
        /// 关联会员Id
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 是否上传
        /// </summary>
        public bool IsUpLoad { get; set; }
        /// <summary>
        /// 定金金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalAmount { get; set; }
        /// <summary>
        /// 取单号
        /// </summary>
        public string TakeNo { get; set; }
        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime UpdLoadTime { get; set; }
        /// <summary>
        /// 单据预览重打次数
        /// </summary>
        public int Frequency { get; set; }
        /// <summary>
        /// 预约商品
        /// </summary>
        public List<SaleItemData> ItemsList { get; set; }        

        /// <summary>
        /// A second item list alongside ItemsList. Neither list is created here, so both start null
        /// until a caller assigns one.
        /// </summary>
        public List<OfflineSaleItemData> OffSaleItemDatas { get; set; }
    }
}
