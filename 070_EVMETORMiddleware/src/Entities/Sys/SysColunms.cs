using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Sys
{
	/// <summary>
	/// SysColunms 是数据库表sys_colunms对应的实体类
	/// 系统列表表头表
	/// </summary>
    [Serializable]
	public class SysColunms : BaseEntity
	{
        
		/// <summary>
		/// 表编号
		/// </summary>       
        public virtual string FrmId { get; set; }
        
		/// <summary>
		/// 操作员
		/// </summary>       
        public virtual string OperId { get; set; }
        
		/// <summary>
		/// 操作时间
		/// </summary>       
        public virtual DateTime OperDate { get; set; }
        
		/// <summary>
		/// 表头编号
		/// </summary>       
        public virtual string ColumnId { get; set; }
        
		/// <summary>
		/// 表头序号
		/// </summary>       
        public virtual int ColumnOrder { get; set; }
        
		/// <summary>
		/// 表头名称
		/// </summary>       
        public virtual string ColumnName { get; set; }
        
		/// <summary>
		/// 表头类型 C=字符串 N=数字 D=日期
		/// </summary>       
        public virtual string ColumnFlag { get; set; }
        
		/// <summary>
		/// 表头格式化 {00000}{0:####.00}{0:yyyy/MM/dd HH:mm:ss}
		/// </summary>       
        public virtual string ColumnFormat { get; set; }
        
		/// <summary>
		/// 表头宽度
		/// </summary>       
        public virtual int ColumnWidth { get; set; }
        
		/// <summary>
		/// 表头是否可见 Y/N
		/// </summary>       
        public virtual string ColumnVisible { get; set; }
        
		/// <summary>
		/// 表头是否打印 Y/N
		/// </summary>       
        public virtual string ColumnPrint { get; set; }
        
		/// <summary>
		/// 表头是否合计 Y/N
		/// </summary>       
        public virtual string ColumnSum { get; set; }
        
		///length:10

        public string Alignment { get; set; }
        
		///length:10

        public string IsAutoCalcDiv { get; set; }
        
		///length:100

        public string CalcColumns { get; set; }
        
	}
}
