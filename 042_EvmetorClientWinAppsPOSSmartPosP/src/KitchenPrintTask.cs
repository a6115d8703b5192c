/*
 * Four serializable print-task shapes. KitchenPrintTask is the full task: JSON strings for the
 * channel, backup channel and sale order, enum category, type, bill type and state, and an error
 * text with a retry count. KitchenPrintOrderTask keeps only order-level keys.
 * KitchenPrintOrderDetailTask holds a task id with printer, category, type and date as plain
 * strings. KitchenPrintTaskQuery is a BaseQuery filter by branch, state, order, desk, date range
 * and retry count.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode
{
    /// <summary>
    /// 打印任务
    /// </summary>
    [Serializable]
    public class KitchenPrintTask
    {
        public Int64 Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public String BillNo { get; set; }
        /// <summary>
        /// Only the backup channel JSON starts as an empty string. ChannelInitParamJson and
        /// SaleOrderDataJson start as null, so code reading them must allow for null.
        /// </summary>
        public string BackUpChannelInitParamJson { get; set; } = "";
        public String SourceDeskName { get; set; }
        public String ItemNameStr { get; set; }
        public KitPrintCategory PrintCategory { get; set; }
        public KitPrintType PrintType { get; set; }
        public String ChannelInitParamJson { get; set; }
        public String SaleOrderDataJson { get; set; }
        public KitPrintBillType BillType { get; set; }
        public int TemplateId { get; set; }
        public KitchenTaskState State { get; set; }
        public string ErrMsg { get; set; }
        /// <summary>
        /// RetryCount starts at 0 and is only a counter; no limit is applied here.
        /// </summary>
        public int RetryCount { get; set; }
        public DateTime OperDate { get; set; }
    }
    /// <summary>
    /// 打印任务
    /// </summary>
    [Serializable]
    public class KitchenPrintOrderTask
    {        
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public String BillNo { get; set; }
        public String SourceDeskName { get; set; }
        public DateTime OperDate { get; set; }
    }

    /// <summary>
    /// 打印任务
    /// </summary>
    [Serializable]
    public class KitchenPrintOrderDetailTask
    {
        /// <summary>
        /// TaskId is a long, the same type as KitchenPrintTask.Id.
        /// </summary>
        public long TaskId { get; set; }
        public string BillNo { get; set; }
        public string SourceDeskName { get; set; }
        public string PrinterName { get; set; }
        public string PrintCategory { get; set; }
        public string PrintType { get; set; }
        public string ErrMsg { get; set; }
        public string OperDate { get; set; }
    }

    /// <summary>
    /// 打印任务查询
    /// </summary>
    [Serializable]
    public class KitchenPrintTaskQuery : BaseQuery
    {
        public long BranchId { get; set; }
        public KitchenTaskState State { get; set; }
        public String OrderNo { get; set; }
        /// <summary>
        /// DateStart and DateEnd are strings; no date format is checked here.
        /// </summary>
        public String DateStart { get; set; }
        public String DateEnd { get; set; }
        public String DeskName { get; set; }
        public int Retrycount { get; set; }
        public int GetCount { get; set; }
    
       
    }
}
