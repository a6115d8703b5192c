namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using System;

    [Serializable]
    public class PrinterSettingQuery : BaseQuery
    {
        private long m_branchid;
        private string m_dev_name;

        public long BranchId
        {
            get
            {
                return this.m_branchid;
            }
            set
            {
                this.m_branchid = value;
            }
        }

        public string dev_name
        {
            get
            {
                return this.m_dev_name;
            }
            set
            {
                this.m_dev_name = value;
            }
        }
    }

    /// <summary>
    /// Stored printer record. The serial fields are nullable, so a missing value stays null instead
    /// of becoming 0.
    /// </summary>
    public class PrinterSettingData : BaseData
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string dev_name { get; set; }

        /// <summary>
        /// 打印机型号
        /// 0:未知 1:开钱箱 2:小票 3:订单 4:厨打
        /// </summary>
        public int dev_std { get; set; }

        /// <summary>
        /// 端口类型
        /// COM
        /// LPT
        /// USB
        /// ETHERNET
        /// </summary>
        public string port_type { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        public int? baudrate { get; set; }

        /// <summary>
        /// 校验位
        /// </summary>
        public string parity { get; set; }

        /// <summary>
        /// 数据位
        /// </summary>
        public int? databit { get; set; }

        /// <summary>
        /// 停止位
        /// </summary>
        public int? stopbit { get; set; }

        /// <summary>
        /// DTR
        /// </summary>
        public int? flag_dtr { get; set; }

        /// <summary>
        /// RTS
        /// </summary>
        public int? flag_rts { get; set; }

        /// <summary>
        /// 打印机类型
        /// Y:中文打印机 N:英文打印机
        /// </summary>
        public string printer_hz { get; set; }

        /// <summary>
        /// 打印纸张尺寸
        /// 0:58mm
        /// 1:80mm
        /// </summary>
        public int? printer_type { get; set; }

        /// <summary>
        /// 打印延时时间
        /// </summary>
        public int? printer_delay { get; set; }

        /// <summary>
        /// 打印机初始化代码
        /// </summary>
        public string printer_init { get; set; }

        /// <summary>
        /// 大字体代码
        /// </summary>
        public string printer_big { get; set; }

        /// <summary>
        /// 切纸代码
        /// </summary>
        public string printer_cut { get; set; }

        
    }
}
