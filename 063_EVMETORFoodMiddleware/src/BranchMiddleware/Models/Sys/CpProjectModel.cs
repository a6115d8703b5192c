using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
	/// <summary>
	/// 打印方案设定
	/// </summary>
	[Serializable]
	public class CpProjectModel
	{



		/// <summary>
		///方案id
		/// </summary>
		public virtual int Id
		{
			// Plan key. CpTablePrintModel.ProjectName holds an int, which may be this id.
			get;
			set;
		}
		/// <summary>
		///方案名称
		/// </summary>
		public virtual string ProjectName
		{
			get;
			set;
		}
		/// <summary>
		///部门编号2或部门企业
		/// </summary>
		public virtual string Deptno
		{
			get;
			set;
		}
		/// <summary>
		///输出选择-直联
		/// </summary>
		public virtual string PrintMode
		{
			get;
			set;
		}
		/// <summary>
		///单据类型
		/// </summary>
		public virtual string BillType
		{
			get;
			set;
		}
		/// <summary>
		///厨打张数int
		/// </summary>
		public virtual int Cpnum
		{
			// Cpnum and Outnum are non-nullable, so an unset copy count reads 0.
			get;
			set;
		}
		/// <summary>
		///出品张数int
		/// </summary>
		public virtual int Outnum
		{
			get;
			set;
		}
		/// <summary>
		///打印机编号int
		/// </summary>
		public virtual int? Printer
		{
			// Nullable printer number. Null means no printer is chosen.
			get;
			set;
		}
		/// <summary>
		///打印模式chr1
		/// </summary>
		public virtual string PrinterMode
		{
			get;
			set;
		}
		/// <summary>
		///编号1
		/// </summary>
		public virtual string Printer1
		{
			get;
			set;
		}
		/// <summary>
		///编号2
		/// </summary>
		public virtual string Printer2
		{
			get;
			set;
		}
		/// <summary>
		///编号3
		/// </summary>
		public virtual string Printer3
		{
			get;
			set;
		}
		/// <summary>
		///打印机名称vch20
		/// </summary>
		public virtual string PortPrinter
		{
			get;
			set;
		}
		/// <summary>
		///通讯口chr
		/// </summary>
		public virtual string Port
		{
			get;
			set;
		}
		/// <summary>
		///带纸chr1
		/// </summary>
		public virtual string Sheep
		{
			get;
			set;
		}
		/// <summary>
		///切纸chr1
		/// </summary>
		public virtual string Printcut
		{
			get;
			set;
		}
		/// <summary>
		///合并行间距
		/// </summary>
		public virtual int? Space
		{
			get;
			set;
		}
		/// <summary>
		///打印机状态
		/// </summary>
		public virtual string Prnstate
		{
			get;
			set;
		}
		/// <summary>
		///串口助手串口值
		/// </summary>
		public virtual int? Baksolu
		{
			get;
			set;
		}
		/// <summary>
		///串口流控方式
		/// </summary>
		public virtual int? Handshaking
		{
			get;
			set;
		}
		/// <summary>
		///串口数据帧定义
		/// </summary>
		public virtual int? SoluValid
		{
			get;
			set;
		}
		/// <summary>
		///串口COM参数
		/// </summary>
		public virtual string CommParm
		{
			get;
			set;
		}
		/// <summary>
		///波特率
		/// </summary>
		public virtual int? PrnSpeed
		{
			get;
			set;
		}
		/// <summary>
		///打印机网口地址
		/// </summary>
		public virtual string Ipaddress
		{
			get;
			set;
		}
		/// <summary>
		///打印机超时时间（文本型）
		/// </summary>
		public virtual int? Outtime
		{
			get;
			set;
		}
		/// <summary>
		///条码类型
		/// </summary>
		public virtual int? BtCpCode
		{
			get;
			set;
		}
		/// <summary>
		///言语打印chr1
		/// </summary>
		public virtual string CpPrint
		{
			get;
			set;
		}
		/// <summary>
		///不能厨打chr1
		/// </summary>
		public virtual string OutPrint
		{
			get;
			set;
		}
		/// <summary>
		///备份方案0
		/// </summary>
		public virtual string Repno
		{
			// Repno, Repno1 and Dot describe a primary/backup printer setup and are kept as plain
			// strings.
			get;
			set;
		}
		/// <summary>
		///备份方案1
		/// </summary>
		public virtual string Repno1
		{
			get;
			set;
		}
		/// <summary>
		///主备方式
		/// </summary>
		public virtual string Dot
		{
			get;
			set;
		}
		/// <summary>
		///文本型打印机
		/// </summary>
		public virtual string Printtruename
		{
			get;
			set;
		}
		/// <summary>
		///串口2
		/// </summary>
		public virtual int? Baksolu1
		{
			get;
			set;
		}
		/// <summary>
		///字体
		/// </summary>
		public virtual int? Font
		{
			get;
			set;
		}
		/// <summary>
		///闹铃
		/// </summary>
		public virtual string Alarm
		{
			get;
			set;
		}
		/// <summary>
		///颜色
		/// </summary>
		public virtual string Color
		{
			get;
			set;
		}
		/// <summary>
		///先闹再打印
		/// </summary>
		public virtual string Alarmorder
		{
			get;
			set;
		}
		/// <summary>
		///过机等待时间
		/// </summary>
		public virtual string Gsorder
		{
			get;
			set;
		}
		/// <summary>
		///打印机别名
		/// </summary>
		public virtual string PrintName
		{
			get;
			set;
		}
		/// <summary>
		///单据类型
		/// </summary>
		public virtual string CpCode
		{
			get;
			set;
		}
		/// <summary>
		///A厨张数
		/// </summary>
		public virtual int? Apnum
		{
			// Apnum and Bpnum are copy counts for the A and B kitchens. Null means not set, unlike
			// Cpnum.
			get;
			set;
		}
		/// <summary>
		///B厨张数
		/// </summary>
		public virtual int? Bpnum
		{
			get;
			set;
		}

		/// <summary>
		///打印b厨主备则间的时间间隔
		/// </summary>
		public virtual string Repno2
		{
			// The interval is kept as a string. Repno3 gives its unit, so read the two together.
			get;
			set;
		}
		/// <summary>
		///间隔单位
		/// </summary>
		public virtual string Repno3
		{
			get;
			set;
		}
		/// <summary>
		///b厨打
		/// </summary>
		public virtual string BpPrint
		{
			get;
			set;
		}
		/// <summary>
		///a厨打
		/// </summary>
		public virtual string ApPrint
		{
			get;
			set;
		}
		/// <summary>
		/// 是否插入厨打区域
		/// </summary>
		public virtual string IsReceiptPrintAreaProject { get; set; }

		/// <summary>
		/// DishNo, Spec, IntId, SeriesNo and TypeNo appear to carry dish-level fields when a plan
		/// is joined to dishes.
		/// </summary>
		public string DishNo { get; set; }

		public string Spec { get; set; }

		public string IntId { get; set; }

        /// <summary>
        /// 品项系列编号
        /// </summary>
        public string SeriesNo { get; set; }
        /// <summary>
        /// 品项类型编号
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 厨打区域
        /// </summary>
        public int AreaProjectid { get; set; }
		public string AreaProjectName { get; set; }

		/// <summary>
		/// 区域编号
		/// </summary>
		public string Areano { get; set; }

		/// <summary>
		/// 区域名称
		/// </summary>
		public string Areaname { get; set; }
        /// <summary>
        /// 厨打销售方式：0-不厨打，1-柜台，2-餐台，3-全部
        /// </summary>
        public string KPrintSaleMode { get; set; }

        public string FdOutprintFlag { get; set; }

        public string FdKitchenPrintFlag { get; set; }


        public CpProjectModel()
		{
		}
	}
}
