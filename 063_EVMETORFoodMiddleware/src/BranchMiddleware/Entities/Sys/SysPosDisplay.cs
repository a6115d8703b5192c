using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// 类-设备配置 *
    /// </summary>
    public class SysPosDisplay : BaseEntity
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
        /// 显示行数
        /// </summary>
        public virtual int? DispLines { get; set; }

        /// <summary>
        /// 显示语系 (GBK,BIG5,CHA6)
        /// </summary>
        public virtual string DispLang { get; set; }

        /// <summary>
        /// 显示长度
        /// </summary>
        public virtual int? DispLength { get; set; }

        /// <summary>
        /// 初始化指令
        /// </summary>
        public virtual string InitCmd { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public virtual string DispCmd10 { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public virtual string DispCmd11 { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public virtual string DispCmd12 { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public virtual string DispCmd20 { get; set; }

        /// <summary>
        /// 实收类型
        /// </summary>
        public virtual string DispCmd21 { get; set; }

        /// <summary>
        /// 找零类型
        /// </summary>
        public virtual string DispCmd22 { get; set; }

        /// <summary>
        /// 显示亮度限显（0-100）
        /// </summary>
        public virtual int? DispLight { get; set; }

        /// <summary>
        /// 显示初始回显
        /// </summary>
        public virtual string DispBlack { get; set; }

        /// <summary>
        /// 显示单价格式
        /// </summary>
        public virtual string DispPrice { get; set; }

        /// <summary>
        /// 显示应收格式
        /// </summary>
        public virtual string DispTotal { get; set; }

        /// <summary>
        /// 显示实收格式
        /// </summary>
        public virtual string DispPaid { get; set; }

        /// <summary>
        /// 显示找零格式
        /// </summary>
        public virtual string DispChge { get; set; }

        /// <summary>
        /// 语音设备
        /// </summary>
        public virtual int? FuncSound { get; set; }

        /// <summary>
        /// 语音设备（开始语音）
        /// </summary>
        public virtual string SoundCmd1 { get; set; }

        /// <summary>
        /// 语音设备（自动复位）
        /// </summary>
        public virtual string SoundCmd2 { get; set; }

        /// <summary>
        /// 语音设备（强制复位）
        /// </summary>
        public virtual string SoundCmd3 { get; set; }
    }
}
