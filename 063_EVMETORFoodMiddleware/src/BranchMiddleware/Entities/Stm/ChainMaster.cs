/*
 * Holds one header row of a return transfer sheet, which ChainMasterMap binds column by column to
 * t_st_chain_master with SheetNo and BranchNo as the key shared by the ChainDetail lines. The
 * class only carries state: every member is a public virtual auto-property with no logic, and the
 * length and required rules live in the mapping, not here.
 */
using System;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;


 
///<表名>t_st_chain_master（退货调拨单主表）</表名>
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// SerializableAttribute is not inherited, so it marks this class only, and a subclass would
    /// need its own attribute.
    /// </summary>
    [Serializable()]
    public class ChainMaster : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// A new instance starts with all strings and nullable members null, and with ValidDate and
        /// Operdate at DateTime.MinValue because those two are non-nullable DateTime, while the
        /// mapping marks most string columns and both of those dates as required.
        /// </summary>
        public ChainMaster()
        {}
        #endregion //Constructors

        #region Public Properties

        //单号
		public virtual System.String SheetNo { get; set;}
		//分店编号
		public virtual System.String BranchNo { get; set;}
		//目标仓库
		public virtual System.String Target { get; set;}
		//类型
		public virtual System.String Type { get; set;}
		//部门代码
		public virtual System.String DeptNo { get; set;}
		//有效日期
		public virtual System.DateTime ValidDate { get; set;}
		//分店负责人
		public virtual System.String Principal { get; set;}
		//经办人
		public virtual System.String OperId { get; set;}
		//经办日期
		public virtual System.DateTime Operdate { get; set;}
		//审核人
		public virtual System.String AuditorId { get; set;}
		//审核日期
		public virtual System.Nullable<System.DateTime> AuditDate { get; set;}
		//备注 
		public virtual System.String Memo { get; set;}
		//状态
		public virtual System.String State { get; set;}
		//发货番号
		public virtual System.String VoucherNo { get; set;}
		//收货单号
		public virtual System.String BalanceNo { get; set;}
		//送药标志
		public virtual System.String Send { get; set;}
		//预计成本 
		public virtual System.Nullable<System.Decimal> CostPlan { get; set;}
		//月份
		public virtual System.Nullable<System.DateTime> Month { get; set;}
		//分店负责人1
		public virtual System.String Principal1 { get; set;}
		//分店负责人2
		public virtual System.String Principal2 { get; set;}
		//审核人1
		public virtual System.String Auditing1 { get; set;}
		//审核人2
		public virtual System.String Auditing2 { get; set;}
		//审核日期1
		public virtual System.Nullable<System.DateTime> Audit1 { get; set;}
		//审核日期2 
		public virtual System.Nullable<System.DateTime> Audit2 { get; set;}
		//备注1 
		public virtual System.String Memo1 { get; set;}
		//备注2 
		public virtual System.String Memo2 { get; set;}
		//发货截至日期
		public virtual System.Nullable<System.DateTime> Month1 { get; set;}
		//收货截至日期
		public virtual System.Nullable<System.DateTime> Month2 { get; set;}
		//配送截至日期
		public virtual System.Nullable<System.DateTime> Month3 { get; set;}
		//默认0未处理1处理中2处理完毕
		public virtual System.String Process { get; set;}
		//付款标志
		public virtual System.String Payflag { get; set;}
       
        #endregion //Public Properties
    }
}
