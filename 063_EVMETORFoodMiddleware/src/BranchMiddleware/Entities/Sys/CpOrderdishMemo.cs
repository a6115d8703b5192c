/*
 * Defines a serializable order-dish memo line and maps it to table selrofen_cp_orderdish_memo.
 * Rows are keyed by the three integers Flowid, Id and PmId taken together. The map follows C#
 * nullability: the non-nullable Num, PriceAdd and Hand are marked required, while Back and the
 * other strings are optional.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// The value-type properties Flowid, Id, PmId, Num and PriceAdd always hold a value, zero when
    /// unset, whereas Back can be null.
    /// </summary>
    [Serializable]
    public class CpOrderdishMemo : BaseEntity
    {
        ///<summary>
        ///流水号
        /// </summary>
        public virtual int Flowid { get; set; }

        ///<summary>
        ///编号
        /// </summary>
        public virtual int Id { get; set; }

        ///<summary>
        ///int_pm_id  产生时间平面图菜品附加备注备份
        /// </summary>
        public virtual int PmId { get; set; }

        ///<summary>
        ///菜做法类型（Y做法，X加料，N餐台备注）
        /// </summary>
        public virtual string Type { get; set; }

        ///<summary>
        ///菜样式编号
        /// </summary>
        public virtual string No { get; set; }

        ///<summary>
        ///vch_print_memo  产生时间菜做法备份
        /// </summary>
        public virtual string PrintMemo { get; set; }

        ///<summary>
        ///num_num  菜做法数量
        /// </summary>
        public virtual decimal Num { get; set; }

        ///<summary>
        ///vch_unitname  菜做法计量单位
        /// </summary>
        public virtual string Unitname { get; set; }

        ///<summary>
        ///num_back  插入备注时间计量单位(基本计量单位)
        /// </summary>
        public virtual decimal? Back { get; set; }

        ///<summary>
        ///退菜做法加价金额
        /// </summary>
        public virtual decimal PriceAdd { get; set; }

        ///<summary>
        ///快餐退菜挂起标志 N:非退菜 Y:退菜
        /// </summary>
        public virtual string Hand { get; set; }

        ///<summary>
        /// 加料是否称重的标志，1：称重；2：计件
        /// </summary>
        public virtual string Weight { get; set; }
    }

    /// <summary>
    /// Binds CpOrderdishMemo in its constructor with one chain per property in declaration order,
    /// covering all twelve properties, then makes a closing AddToEntityMapping call.
    /// </summary>
    public class CpOrderdishMemoMap : EntityMappingConfiguration<CpOrderdishMemo>
    {
        public CpOrderdishMemoMap()
        {
            this.Table("selrofen_cp_orderdish_memo");
            // Key column; together with int_id and int_pm_id below, it forms a three-part key, so
            // a memo row is found only when all three values are given.
            this.Property(entity => entity.Flowid).HasColumnName("int_flowid").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.PmId).HasColumnName("int_pm_id").HasMaxLength(5).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(10).IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PrintMemo).HasColumnName("vch_print_memo").HasMaxLength(50).IsRequired(false).AddToEntityMapping();
            // The three decimal columns use HasLength(null, 3) instead of HasMaxLength, passing
            // null for the first argument and 3 for the second.
            this.Property(entity => entity.Num).HasColumnName("num_num").IsRequired().HasLength(null, 3).AddToEntityMapping();
            this.Property(entity => entity.Unitname).HasColumnName("vch_unitname").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Back).HasColumnName("num_back").IsRequired(false).HasLength(null, 3).AddToEntityMapping();
            this.Property(entity => entity.PriceAdd).HasColumnName("num_price_add").IsRequired().HasLength(null, 3).AddToEntityMapping();
            // Hand is the only string column marked required, so a row needs this one-character
            // flag set.
            this.Property(entity => entity.Hand).HasColumnName("ch_hand").IsRequired().HasMaxLength(1).AddToEntityMapping();
            // Weight stays optional and holds a single character.
            this.Property(entity => entity.Weight).HasColumnName("ch_weight").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
