using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    /// 厨打模型
    /// </summary>
    public class KitPrintModel
    {
        /// <summary>
        /// 订单实体
        /// </summary>
        public SaleOrderData OrderData { get; set; }
        /// <summary>
        /// 打印机参数
        /// </summary>
        public ChannelInitParam Param { get; set; }
        /// <summary>
        /// 备用打印机参数
        /// </summary>
        public ChannelInitParam BackUpParam { get; set; }
        /// <summary>
        /// 打印类型
        /// </summary>
        public KitPrintType PrintType { get; set; }
        /// <summary>
        /// 打印类型
        /// </summary>
        public KitPrintCategory PrintCategory { get; set; } = KitPrintCategory.Kitchen;
        /// <summary>
        /// 源POS机
        /// </summary>
        public string SourceDeskName { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public KitPrintBillType BillType { get; set; }
        /// <summary>
        /// 模板Id
        /// </summary>
        public int TemplateId { get; set; }
        /// <summary>
        /// 品项明细
        /// </summary>
        public string ItemNameStr { get; set; }
        /// <summary>
        /// 是否重试任务
        /// </summary>
        public bool IsRetry { get; set; }
        /// <summary>
        /// 执行状态
        /// </summary>
        public bool IsExecute { get; set; }
        /// <summary>
        /// 打印任务Id
        /// </summary>
        public long KitchenPrintTaskId { get; set; }
        /// <summary>
        /// 重试任务次数
        /// </summary>
        public long KitchenReTryPrintCount { get; set; }
        /// <summary>
        /// 打印参数日志
        /// </summary>
        public string KitPrintLog
        {
            get
            {
                // Throws if Param or OrderData is null. WINDOWS printers are named by PrinterName,
                // any other type by Ip:Port. Any PrintCategory other than Kitchen or Produce is
                // labelled "厨打总单".
                return "打印机[" + (Param.PrinterType == PrintDriver.Enum.PrinterTypeEnum.WIN ? Param.PrinterName : (Param.Ip + ":" + Param.Port.ToString())) + "]类型[" + Param.PrinterType.ToString() + "]打印订单[" + OrderData.OrderNo + "]品项[" + ItemNameStr + "]" + (PrintCategory == KitPrintCategory.Kitchen ? "厨打" : PrintCategory == KitPrintCategory.Produce ? "出品" : "厨打总单") + "任务";
            }
        }
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryCount { get; set; }
        /// <summary>
        /// 是否使用备用打印机
        /// </summary>
        public bool IsBackUpPrint { get; set; }
        /// <summary>
        /// PrintCategory defaults to Kitchen; every other member starts at its type default.
        /// </summary>
        public KitPrintModel() { }
    }
}
