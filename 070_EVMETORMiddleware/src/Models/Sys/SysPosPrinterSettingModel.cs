using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// 打印机设置文件
	/// </summary>
	[Serializable]
	public class SysPosPrinterSettingModel
	{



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
			// Non-nullable, so it reads 0 when unset. The other serial fields are nullable.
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
			get;
			set;
		}
		/// <summary>
		///校验
		/// </summary>
		public virtual string Parity
		{
			// Unlike SysPosDisplayModel, Parity has no default here and starts null.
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
		///汉字横纵比
		/// </summary>
		public virtual string PrinterHz
		{
			get;
			set;
		}
		/// <summary>
		///打印机类型
		/// </summary>
		public virtual int? PrinterType
		{
			get;
			set;
		}
		/// <summary>
		///打印机延时
		/// </summary>
		public virtual int? PrinterDelay
		{
			get;
			set;
		}
		/// <summary>
		///打印机初始化
		/// </summary>
		public virtual string PrinterInit
		{
			// Init, big-text and cut commands are raw strings for the printer.
			get;
			set;
		}
		/// <summary>
		///打印机大字
		/// </summary>
		public virtual string PrinterBig
		{
			get;
			set;
		}
		/// <summary>
		///打印机切纸
		/// </summary>
		public virtual string PrinterCut
		{
			get;
			set;
		}



         

		public SysPosPrinterSettingModel()
		{
		}
	}




}
