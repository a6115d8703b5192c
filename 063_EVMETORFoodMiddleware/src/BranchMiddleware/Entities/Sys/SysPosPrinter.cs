using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 类-设备配置 *
    /// </summary>
    [Serializable]
    public class SysPosPrinter : BaseEntity
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public virtual string DevName { get; set; }

        /// <summary>
        /// 设备标识
        /// </summary>
        public virtual int DevStd { get; set; }

        /// <summary>
        /// 接口类型（com,net）
        /// </summary>
        public virtual string PortType { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        public virtual int? Baudrate { get; set; }

        /// <summary>
        /// 校验值（无）
        /// </summary>
        public virtual string Parity { get; set; }

        /// <summary>
        /// 数据位
        /// </summary>
        public virtual int? Databit { get; set; }

        /// <summary>
        /// 停止位
        /// </summary>
        public virtual int? Stopbit { get; set; }

        /// <summary>
        /// 是否配置DTR
        /// </summary>
        public virtual int? FlagDtr { get; set; }

        /// <summary>
        /// 是否配置RTS
        /// </summary>
        public virtual int? FlagRts { get; set; }

        /// <summary>
        /// 打印机频率
        /// </summary>
        public virtual string PrinterHz { get; set; }

        /// <summary>
        /// 打印机类型
        /// </summary>
        public virtual int? PrinterType { get; set; }

        /// <summary>
        /// 打印机延迟
        /// </summary>
        public virtual int? PrinterDelay { get; set; }

        /// <summary>
        /// 初始化指令
        /// </summary>
        public virtual string PrinterInit { get; set; }

        /// <summary>
        /// 大字符指令
        /// </summary>
        public virtual string PrinterBig { get; set; }

        /// <summary>
        /// 切刀指令
        /// </summary>
        public virtual string PrinterCut { get; set; }
    }
}
