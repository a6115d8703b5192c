using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 客显设置文件
	/// </summary>
	[Serializable]
	public class SysPosDisplayModel
	{
		public SysPosDisplayModel()
		{
			// Parity starts at "0", while every other setting starts null or 0.
			Parity = "0";
		}
		/// <summary>
		///设备名
		/// </summary>
		public virtual string DevName
		{
			get;
			set;
		}
		/// <summary>
		///设备项数量
		/// </summary>
		public virtual int DevStd
		{
			// Non-nullable, so an unset item count reads 0.
			get;
			set;
		}
		/// <summary>
		///串口类型
		/// </summary>
		public virtual string PortType
		{
			get;
			set;
		}
		/// <summary>
		///波特率
		/// </summary>
		public virtual int? Baudrate
		{
			// Nullable serial settings. Null means not configured.
			get;
			set;
		}
		/// <summary>
		///校验
		/// </summary>
		public virtual string Parity
		{
			get;
			set;
		}
		/// <summary>
		///数据位
		/// </summary>
		public virtual int? Databit
		{
			get;
			set;
		}
		/// <summary>
		///终止位
		/// </summary>
		public virtual int? Stopbit
		{
			get;
			set;
		}
		/// <summary>
		///Dtr流
		/// </summary>
		public virtual int? FlagDtr
		{
			get;
			set;
		}
		/// <summary>
		///Rts流
		/// </summary>
		public virtual int? FlagRts
		{
			get;
			set;
		}
		/// <summary>
		///显示行数
		/// </summary>
		public virtual int? DispLines
		{
			get;
			set;
		}
		/// <summary>
		///显示语言
		/// </summary>
		public virtual string DispLang
		{
			get;
			set;
		}
		/// <summary>
		///显示长度
		/// </summary>
		public virtual int? DispLength
		{
			get;
			set;
		}
		/// <summary>
		///初始化命令
		/// </summary>
		public virtual string InitCmd
		{
			// Command strings are sent to the device. They are kept as text and not checked here.
			get;
			set;
		}
		/// <summary>
		///正常展示命令
		/// </summary>
		public virtual string DispCmd10
		{
			get;
			set;
		}
		/// <summary>
		///错误展示命令
		/// </summary>
		public virtual string DispCmd11
		{
			get;
			set;
		}
		/// <summary>
		///提示展示命令
		/// </summary>
		public virtual string DispCmd12
		{
			get;
			set;
		}
		/// <summary>
		///字体前
		/// </summary>
		public virtual string DispCmd20
		{
			get;
			set;
		}
		/// <summary>
		///字体后
		/// </summary>
		public virtual string DispCmd21
		{
			get;
			set;
		}
		/// <summary>
		///字体结束
		/// </summary>
		public virtual string DispCmd22
		{
			get;
			set;
		}
		/// <summary>
		///灯
		/// </summary>
		public virtual int? DispLight
		{
			get;
			set;
		}
		/// <summary>
		///背景
		/// </summary>
		public virtual string DispBlack
		{
			get;
			set;
		}
		/// <summary>
		///商品单价
		/// </summary>
		public virtual string DispPrice
		{
			get;
			set;
		}
		/// <summary>
		///金额合计
		/// </summary>
		public virtual string DispTotal
		{
			get;
			set;
		}
		/// <summary>
		///实收金额
		/// </summary>
		public virtual string DispPaid
		{
			get;
			set;
		}
		/// <summary>
		///找零数量
		/// </summary>
		public virtual string DispChge
		{
			get;
			set;
		}
		/// <summary>
		///新增播音
		/// </summary>
		public virtual int? FuncSound
		{
			get;
			set;
		}
		/// <summary>
		///播音0
		/// </summary>
		public virtual string SoundCmd1
		{
			get;
			set;
		}
		/// <summary>
		///播音1
		/// </summary>
		public virtual string SoundCmd2
		{
			get;
			set;
		}
		/// <summary>
		///播音2
		/// </summary>
		public virtual string SoundCmd3
		{
			get;
			set;
		}
	}
}
