using System;
using EVMETOR.Core.Data;


namespace EVMETOR.Middleware.Entities.Stm
{   
	//节点物资清单主表
	[Serializable]
	public class ChainMaster : BaseEntity
	{
        
		/// <summary>
		/// 单据编号
		/// </summary>
		public virtual string SheetNo { get; set; }
        
		/// <summary>
		/// 科室编号
		/// </summary>
		public virtual string BranchNo { get; set; }
        
		/// <summary>
		/// 库房编号
		/// </summary>
		public virtual string Target { get; set; }
        
		/// <summary>
		/// 单据种类
		/// </summary>
		public virtual string Type { get; set; }
        
		/// <summary>
		/// 制单人科室 
		/// </summary>
		public virtual string DeptNo { get; set; }
        
		/// <summary>
		/// 生效日期
		/// </summary>
		public virtual DateTime ValidDate { get; set; }
        
		/// <summary>
		/// 经办人id

		/// </summary>
		public virtual string Principal { get; set; }
        
		/// <summary>
		/// 操作员
		/// </summary>
		public virtual string OperId { get; set; }
        
		/// <summary>
		/// 操作日期
		/// </summary>
		public virtual DateTime Operdate { get; set; }
        
		/// <summary>
		/// 审核人代码
		/// </summary>
		public virtual string AuditorId { get; set; }
        
		/// <summary>
		/// 审核日期
		/// </summary>
		public virtual DateTime? AuditDate { get; set; }
        
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Memo { get; set; }
        
		/// <summary>
		/// 状态

		/// </summary>
		public virtual string State { get; set; }
        
		/// <summary>
		/// 判单号( 根据判单得到的凭证号)
		/// </summary>
		public virtual string VoucherNo { get; set; }
        
		/// <summary>
		/// 平衡单号
		/// </summary>
		public virtual string BalanceNo { get; set; }
        
		/// <summary>
		/// 发送标志 
		/// </summary>
		public virtual string Send { get; set; }
        
		/// <summary>
		/// 计划成本额
		/// </summary>
		public virtual decimal? CostPlan { get; set; }
        
		/// <summary>
		/// 月结日期
		/// </summary>
		public virtual DateTime? Month { get; set; }
        
		/// <summary>
		/// 经办人一代码
		/// </summary>
		public virtual string Principal1 { get; set; }
        
		/// <summary>
		/// 经办人二代码
		/// </summary>
		public virtual string Principal2 { get; set; }
        
		/// <summary>
		/// 审核人一代码
		/// </summary>
		public virtual string Auditing1 { get; set; }
        
		/// <summary>
		/// 审核人二代码
		/// </summary>
		public virtual string Auditing2 { get; set; }
        
		/// <summary>
		/// 支行领导审核日期

		/// </summary>
		public virtual DateTime? Audit1 { get; set; }
        
		/// <summary>
		/// 财务审核日期
		/// </summary>
		public virtual DateTime? Audit2 { get; set; }
        
		/// <summary>
		/// 备注一

		/// </summary>
		public virtual string Memo1 { get; set; }
        
		/// <summary>
		/// 备注二
		/// </summary>
		public virtual string Memo2 { get; set; }
        
		/// <summary>
		/// 累计报价月止月份
		/// </summary>
		public virtual DateTime? Month1 { get; set; }
        
		/// <summary>
		/// 平衡入帐月止月份

		/// </summary>
		public virtual DateTime? Month2 { get; set; }
        
		/// <summary>
		/// 成本入账月止月份
		/// </summary>
		public virtual DateTime? Month3 { get; set; }
        
		/// <summary>
		/// 单据打印标识
		/// </summary>
		public virtual string Process { get; set; }
        
		/// <summary>
		/// 支付标志
		/// </summary>
		public virtual string Payflag { get; set; }

		/// <summary>
		/// The empty constructor lets the header be created before its properties are filled in by
		/// the mapping layer or by deserialization.
		/// </summary>
		public ChainMaster()
        {		
		}
    }
}
