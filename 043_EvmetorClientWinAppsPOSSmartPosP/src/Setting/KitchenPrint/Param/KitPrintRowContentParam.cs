/*
 * Carries the inputs for printing one row of a kitchen ticket: the printer driver, the sale item,
 * the print type, the print channel initialisation parameters and a row index. It is a plain
 * holder. The constructor sets nothing, and each property only reads or writes its backing field,
 * so no value is checked and unset references stay null.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.Param
{
    /// <summary>
    /// 厨打打印行内容參數
    /// </summary>
    public class KitPrintRowContentParam
    {
        /// <summary>
        /// Until assigned, the backing fields keep their language defaults: null for the
        /// references, 0 for m_index and default(KitPrintType) for the print type.
        /// </summary>
        private IPrinterDriver m_printerDriver;
        private SaleItemData m_saleItemData;
        private KitPrintType m_kitPrintType;
        /// <summary>
        /// Stored exactly as given; neither setter nor getter checks its range.
        /// </summary>
        private int m_index;
        private ChannelInitParam m_channelInitParam;

        /// <summary>
        /// 构造函数
        /// </summary>
        public KitPrintRowContentParam()
        {
        }
        /// <summary>
        /// 打印器
        /// </summary>
        public IPrinterDriver PrinterDriver
        {
            set { m_printerDriver = value; }
            get { return m_printerDriver; }
        }
        /// <summary>
        /// 销售项目数据
        /// </summary>
        public SaleItemData SaleItemData
        {
            set { m_saleItemData = value; }
            get { return m_saleItemData; }
        }
        /// <summary>
        /// 打印类型
        /// </summary>
        public KitPrintType KitPrintType
        {
            set { m_kitPrintType = value; }
            get { return m_kitPrintType; }
        }
        /// <summary>
        /// 打印通道初始化參數
        /// </summary>
        public ChannelInitParam ChannelInitParam
        {
            set { m_channelInitParam = value; }
            get { return m_channelInitParam; }
        }
        /// <summary>
        /// 单行索引
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }
    }
}
