/*
 * Maps one monthly stock balance row per branch, month, department and material to the table
 * t_st_month_sumup_detail. MonthSumupDetail holds the figures as plain auto-properties.
 * MonthSumupDetailMap names the table and binds each property to its column with a length and
 * either a key flag or an optional flag. It then registers itself once, after the last property.
 * Nothing here computes or cross-checks the figures: opening, in, out and closing values are
 * stored exactly as the caller sets them.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    // t_st_month_sumup_detail
    [Serializable]
    public class MonthSumupDetail : BaseEntity
    {
        /// <summary>
        /// 分店编码
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public virtual System.DateTime Month { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public virtual string DeptNo { get; set; }
        /// <summary>
        /// 材料编码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string UnitNo { get; set; }
        /// <summary>
        /// 结存数量
        /// </summary>
        public virtual decimal Num { get; set; }
        /// <summary>
        /// 结存单价
        /// </summary>
        public virtual decimal Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 期初数量
        /// </summary>
        public virtual decimal InitNum { get; set; }
        /// <summary>
        ///  期初金额
        /// </summary>
        public virtual decimal InitAmount { get; set; }
        /// <summary>
        /// 本期入库数量
        /// </summary>
        public virtual decimal InNum { get; set; }
        /// <summary>
        /// 本期入库金额
        /// </summary>
        public virtual decimal InAmount { get; set; }
        /// <summary>
        /// 本期出库数量
        /// </summary>
        public virtual decimal OutNum { get; set; }
        /// <summary>
        /// 本期出库金额
        /// </summary>
        public virtual decimal OutAmount { get; set; }
        /// <summary>
        /// 上传否
        /// </summary>
        public virtual string UpFlag { get; set; }
    }
    // t_st_month_sumup_detailMap
    public class MonthSumupDetailMap : EntityMappingConfiguration<MonthSumupDetail>
    {
        /// <summary>
        /// Each Property chain ends in AddToEntityMapping, and the map's own AddToEntityMapping
        /// runs last, after all fifteen properties are configured.
        /// </summary>
        public MonthSumupDetailMap()
        {
            this.Table("t_st_month_sumup_detail");

            //Property
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // The first four mappings all carry HasPrimaryKey, so a row is identified by the
            // composite (BranchNo, Month, DeptNo, MaterialNo); for example, the same branch,
            // department and material in two different months gives two separate rows.
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasMaxLength(8).HasPrimaryKey().AddToEntityMapping();

            // DeptNo is stored in ch_deptno with at most 2 characters, the same column name and
            // length PdMaster uses for its StockNo property.
            this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            // MaterialNo is capped at 7 characters, the same limit PdDetail declares for its
            // MaterialNo.
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();

            // From here on every non-key column is marked HasRequired(false), while the four key
            // columns above set no required flag at all.
            this.Property(entity => entity.UnitNo).HasColumnName("ch_unitno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();

            // Num, Price and Amount are separate columns and Amount is not derived from the other
            // two, so a row with Num 10 and Price 2.5 keeps whatever Amount was assigned rather
            // than 25.
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.InitNum).HasColumnName("num_initnum").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.InitAmount).HasColumnName("num_initamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.InNum).HasColumnName("num_innum").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.InAmount).HasColumnName("num_inamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.OutNum).HasColumnName("num_outnum").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            this.Property(entity => entity.OutAmount).HasColumnName("num_outamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // UpFlag is a one-character string column, and this class does not check which
            // character it holds.
            this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
