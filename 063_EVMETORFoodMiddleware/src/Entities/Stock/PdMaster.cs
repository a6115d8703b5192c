/*
 * Maps the header of a stock count to t_st_pd_master, with one row per branch and count number.
 * PdMaster records the stock department, the people involved, audit and replacement details, an
 * upload flag, the count month and a print number. PdMasterMap binds each property to its column,
 * adds the inherited UUID, and registers the map after the last property. Its two key columns have
 * the same names and lengths as the first two key columns of PdDetail.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    // t_st_pd_master
    [Serializable]
    public class PdMaster : BaseEntity
    {
        /// <summary>
        /// 操作部门
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 盘点编号
        /// </summary>
        public virtual string CheckNo { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string CheckMan { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 业务状态 DEL ADD DONE
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 审核
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual Nullable<System.DateTime> Audit { get; set; }
        /// <summary>
        /// 是否替代 0 否 1 是
        /// </summary>
        public virtual string Replace { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual System.DateTime OperDate { get; set; }
        /// <summary>
        /// 替代人
        /// </summary>
        public virtual string ReplaceMan { get; set; }
        /// <summary>
        /// 替代盘点日期
        /// </summary>
        public virtual Nullable<System.DateTime> ReplaceDate { get; set; }
        /// <summary>
        /// 上传否
        /// </summary>
        public virtual string UpFlag { get; set; }
        /// <summary>
        /// 盘点月份
        /// </summary>
        public virtual Nullable<System.DateTime> Month { get; set; }
        /// <summary>
        /// PrintNum is a nullable int, so a header that has never been given a print number can
        /// hold null.
        /// </summary>
        public virtual Nullable<int> PrintNum { get; set; }

    }
    // t_st_pd_masterMap
    public class PdMasterMap : EntityMappingConfiguration<PdMaster>
    {
        /// <summary>
        /// The map binds the declared properties plus UUID, which comes through BaseEntity, and
        /// calls AddToEntityMapping on itself only after the last property.
        /// </summary>
        public PdMasterMap()
        {
            this.Table("t_st_pd_master");

            //Property
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // BranchNo and CheckNo form the composite key, so the same CheckNo under two different
            // BranchNo values gives two separate headers.
            this.Property(entity => entity.CheckNo).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            // StockNo is stored in ch_deptno and is required; apart from it and UUID, every
            // non-key column in this map is optional.
            this.Property(entity => entity.StockNo).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();

            this.Property(entity => entity.CheckMan).HasColumnName("vch_checkman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();

            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            // Replace, ReplaceMan and ReplaceDate are independent optional columns, and the class
            // does not require the person or date to be set when Replace is set.
            this.Property(entity => entity.Replace).HasColumnName("ch_replace").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.ReplaceMan).HasColumnName("vch_replaceman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

            this.Property(entity => entity.ReplaceDate).HasColumnName("dt_replace").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Month here is a nullable DateTime, whereas MonthSumupDetail maps a non-nullable
            // Month to the same column name as part of its key.
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(16).AddToEntityMapping();

            // PrintNum has no HasMaxLength call, so no length is declared for print_num.
            this.Property(entity => entity.PrintNum).HasColumnName("print_num").HasRequired(false).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
