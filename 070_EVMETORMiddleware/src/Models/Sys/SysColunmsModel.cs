using System;
namespace EVMETOR.Middleware.Models.Sys
{
	/// <summary>
	/// SysColunmsModel 的摘要说明。
	/// </summary>
	[Serializable]
	public class SysColunmsModel
	{

		/// <summary>
		///菜单编号
		/// </summary>
		public virtual string FrmId
		{
			get;
			set;
		}
		/// <summary>
		///操作员编号
		/// </summary>
		public virtual string OperId
		{
			get;
			set;
		}
		/// <summary>
		///操作时间
		/// </summary>
		public virtual DateTime OperDate
		{
			get;
			set;
		}
		/// <summary>
		///列编号
		/// </summary>
		public virtual string ColumnId
		{
			get;
			set;
		}
		/// <summary>
		///列顺序号
		/// </summary>
		public virtual int ColumnOrder
		{
			// ColumnOrder and ColumnWidth are non-nullable, so unset columns read 0 and sort
			// first.
			get;
			set;
		}
		/// <summary>
		///列标题名称
		/// </summary>
		public virtual string ColumnName
		{
			get;
			set;
		}
		/// <summary>
		///列标志(1有效0无效)
		/// </summary>
		public virtual string ColumnFlag
		{
			// "1" means active and "0" means inactive, kept as a string.
			get;
			set;
		}
		/// <summary>
		///列格式
		/// </summary>
		public virtual string ColumnFormat
		{
			get;
			set;
		}
		/// <summary>
		///列长度
		/// </summary>
		public virtual int ColumnWidth
		{
			get;
			set;
		}
		/// <summary>
		///列可视
		/// </summary>
		public virtual string ColumnVisible
		{
			get;
			set;
		}
		/// <summary>
		///列打印
		/// </summary>
		public virtual string ColumnPrint
		{
			get;
			set;
		}
		/// <summary>
		///列合計
		/// </summary>
		public virtual string ColumnSum
		{
			get;
			set;
		}
		/// <summary>
		///列对齐
		/// </summary>
		public virtual string Alignment
		{
			get;
			set;
		}
		/// <summary>
		/// 是否自动计算比率列
		/// </summary>
		public virtual string IsAutoCalcDiv
		{
			// Goes with CalcColumns, which lists the columns used for the ratio.
			get;
			set;
		}
		/// <summary>
		/// 比率计算列
		/// </summary>
		public virtual string CalcColumns
		{
			get;
			set;
		}

		/// <summary>
		/// Plain bool, so a column is editable unless this is set.
		/// </summary>
		public bool Readonly { get; set; }//表格属性：只读

		public SysColunmsModel()
		{
		}
	}
}
