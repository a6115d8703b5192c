/*
 * Holds one payment-method line of a shift-handover summary and maps it onto
 * selrofen_u_handover_detail. A row is identified by the handover Id together with the
 * payment-mode code. It carries that mode's transaction count, amount, original-currency amount
 * and member-type text.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.Linq;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    #region 交班统计详细信息表 
    /// <summary>
    /// 交班统计详细信息表 
    /// </summary> 
    [Serializable]
    public class HandoverDetail : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 交接班自动增加ID
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 付款方式代码
        /// </summary>
        public virtual string Paymode { get; set; }
        /// <summary>
        /// 付款方式笔数
        /// </summary>
        public virtual int? Count { get; set; }
        /// <summary>
        /// 付款方式金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 付款方式原币金额
        /// </summary>
        public virtual decimal? Original { get; set; }
        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 会员卡类型的名称和会员号 ch_type = 'N'
        /// </summary>
        public virtual string MemberTypeNameAndNo { get; set; }
        /// <summary>
        /// 计算机标识(IC卡)
        /// </summary>
        public virtual string Computer { get; set; }
        #endregion Properties

    }
    #endregion 交班统计详细信息表  
    #region 交班统计详细信息表  Map Configuration
    /// <summary>
    /// Configures HandoverDetail; every column is declared in the constructor and then registered.
    /// </summary>
    public class HandoverDetailMap : EntityMappingConfiguration<HandoverDetail>
    {
        public HandoverDetailMap()
        {
            this.Table("selrofen_u_handover_detail");
            // Id and Paymode both carry HasPrimaryKey, making a composite key: handover 5 can hold
            // rows for modes A and B, but a second row for 5 and A would clash.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey();
            this.Property(entity => entity.Paymode).HasColumnName("vch_paymode").HasPrimaryKey();
            // Count, Amount and Original are nullable with no length limit, so a mode can be
            // stored without any figures.
            this.Property(entity => entity.Count).HasColumnName("int_count").HasRequired(false);
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false);
            this.Property(entity => entity.Original).HasColumnName("num_original").HasRequired(false);
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false);
            // UUID comes from BaseEntity, since HandoverDetail does not declare it; it is the only
            // required non-key column.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired(true);
            // The property name and the column name differ here, so SQL written against the table
            // must use vch_membertype; values are limited to 120 characters.
            this.Property(entity => entity.MemberTypeNameAndNo).HasColumnName("vch_membertype").HasMaxLength(120).HasRequired(false);
            // Called after the eight properties above, so the registered mapping includes all of
            // them.
            base.AddToEntityMapping();
        }
    }
    #endregion 交班统计详细信息表  Map Configuration
}
