using System.Xml.Serialization;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 电子秤配置类
    /// </summary>
    public class ScaleSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// Serial defaults are 8 data bits, 2400 baud, 1 stop bit and "E" parity. All of these are
        /// kept as strings, so they need parsing before use.
        /// </summary>
        public ScaleSetting()
        {
            Scale = string.Empty;
            ScalePort = string.Empty;
            Scaledatabit = "8";
            Scalebond = "2400";
            Scalestopbit = "1";
            Scalecheck = "E";
            Scalebuf = string.Empty;
            IntegerCarry = string.Empty;
            // Rounding defaults to two decimal places with round-half-up, as the CarryType text
            // says; the integer carry starts empty.
            DecCarry = "2";
            CarryType = "四舍五入";
            IsUsePCScaleApi = "0";
            WeighRate = "1";
            IsPCSacleWeighing = "0";
            this.IsAfterWeighing = "0";
            this.IsMultipleWeighing = "0";
            // Flags here are "0" and "1" strings; the imbalance check is on by default.
            this.IsWeighingImbalance = "1";
            this.ScaleIPAddress = "";
            // CommunicationModel "1" means a device scale on a serial port, and SelectedScaleType
            // "0" means serial rather than IP, so the IP address is left empty.
            this.CommunicationModel = "1";
            this.SelectedScaleType = "0";
            this.WeighCCNum = "1";
        }
        /// <summary>
        /// 秤名称
        /// </summary>
        public string Scale{ get; set; } 
        /// <summary>
        /// 端口
        /// </summary>
        public string ScalePort { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public string Scaledatabit { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public string Scalebond { get; set; }
        /// <summary>
        /// 停止位
        /// </summary>
        public string Scalestopbit { get; set; }
        /// <summary>
        /// 校验位
        /// </summary>
        public string Scalecheck { get; set; }
        /// <summary>
        /// 秤底值
        /// </summary>
        public string Scalebuf { get; set; }
        /// <summary>
        /// 进位-按整数进位
        /// </summary>
        public string IntegerCarry { get; set; }

        /// <summary>
        /// 进位-按小数点后进位
        /// </summary>
        public string DecCarry { get; set; }

        /// <summary>
        /// 进位方式
        /// </summary>
        public string CarryType { get; set; }

        /// <summary>
        /// 是否使用客户端电子秤接口
        /// </summary>
        public string IsUsePCScaleApi { get; set; }

        /// <summary>
        /// 称重倍率设置-01,过了这个值，电子秤才会有称重信号
        /// </summary>
        public string WeighRate { get; set; }
        /// <summary>
        /// Fixed storage name for the scale model; renaming it orphans the saved settings.
        /// </summary>
        public string LocalSettingName
        {
            get { return "ScaleSetting"; }
        }
        /// <summary>
        /// 是否使用点菜端电子秤称重(增加于:2017-3-22)
        /// </summary>
        public string IsPCSacleWeighing { get; set; }

        /// <summary>
        /// 是否货称重后自动备注(增加于:2017-3-22)
        /// </summary>
        public string IsAfterWeighing { get; set; }

        /// <summary>
        /// 是否允许同一品项多次连续称重(增加于:2017-3-22)
        /// </summary>
        public string IsMultipleWeighing { get; set; }

        /// <summary>
        /// 是否校验称重不平衡，默认带上校验,1:使用，0：不用
        /// </summary>
        public string IsWeighingImbalance { get; set; }
        /// <summary>
        /// 通过IP连接秤的IP
        /// </summary>
        public string ScaleIPAddress { get; set; }
        /// <summary>
        ///  串口通讯方式 1=设备秤(设备通过串口连接服务) 2=PC秤类(设备通过远程打开)
        /// </summary>
        public string CommunicationModel { get; set; }
        /// <summary>
        /// 当前选择的Scale类型0：串口通讯；1：通过IP连接
        /// </summary>
        public string SelectedScaleType { get; set; }

        /// <summary>
        /// 称重合并
        /// </summary>
        public string WeighCCNum { get; set; }
    }
}
