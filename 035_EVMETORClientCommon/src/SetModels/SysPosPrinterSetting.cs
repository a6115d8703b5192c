using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// Serial-port and printer numbers are nullable, so an unset value stays null rather than zero,
    /// and readers must handle null. Every property is virtual, so subclasses can override them.
    /// </summary>
    public class SysPosPrinterSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public virtual string DevName { get; set; }
        /// <summary>
        /// 设备标准
        /// </summary>
        public virtual int DevStd { get; set; }
        /// <summary>
        /// 通讯类型
        /// </summary>
        public virtual string PortType { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public virtual int? Baudrate { get; set; }
        /// <summary>
        /// 校验类型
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
        /// DTR
        /// </summary>
        public virtual int? FlagDtr { get; set; }
        /// <summary>
        /// RTS
        /// </summary>
        public virtual int? FlagRts { get; set; }

        /// <summary>
        /// 打印机汉字
        /// </summary>
        public virtual string PrinterHz { get; set; }
        /// <summary>
        /// 打印机类型
        /// </summary>
        public virtual int? PrinterType { get; set; }
        /// <summary>
        /// 打印机延时
        /// </summary>
        public virtual int? PrinterDelay { get; set; }
        /// <summary>
        /// 打印机初始化数据
        /// </summary>
        public virtual string PrinterInit { get; set; }
        /// <summary>
        /// 打印机大1B 44 1D 21 01
        /// </summary>
        public virtual string PrinterBig { get; set; }
        /// <summary>
        /// 切纸
        /// </summary>
        public virtual string PrinterCut { get; set; }

        /// <summary>
        /// Read-only, with no setter, so every instance reports the same name.
        /// </summary>
        public string LocalSettingName
        {
            get
            {
                // The literal is fixed and not taken from the type name, so renaming the class
                // leaves it unchanged, while editing this string changes the name the setting
                // reports.
                return "SysPosPrinterSetting";
            }
        }
    }
}
