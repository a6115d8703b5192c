/*
 * Defines a serializable dish print-setting record and its column mapping onto table
 * selrofen_cp_dish_print. CpDishPrint holds nullable settings in numbered sets of three (Id,
 * Areaid, Outid, Areaout) plus one-character flags. CpDishPrintMap binds most of those properties
 * to prefixed columns inside its constructor. A row is identified by the pair of dish number and
 * kind, both marked as keys. The four Lsc properties at the end of the entity get no column in
 * this map.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Every property is virtual. Apart from the two key columns, every column the map configures
    /// is marked IsRequired(false), which matches the nullable int types used here.
    /// </summary>
    [Serializable]
    public class CpDishPrint : BaseEntity
    {
        /// <summary>
        /// Dish number, the first half of the composite key; the map caps it at seven characters.
        /// </summary>
        public virtual string Dishno { get; set; }

        /// <summary>
        /// Second half of the key and only one character long, so one dish number can have one row
        /// per kind value.
        /// </summary>
        public virtual string Kind { get; set; }

        /// <summary>
        /// Stored in ch_cpmode as a single optional character.
        /// </summary>
        public virtual string Cpmode { get; set; }

        /// <summary>
        /// First of the Id, Id2, Id3 set, each an optional integer stored in int_id, int_id2 and
        /// int_id3.
        /// </summary>
        public virtual int? Id { get; set; }

        ///<summary>
        ///备份项目二
        /// </summary>
        public virtual int? Id2 { get; set; }

        ///<summary>
        ///备份项目三
        /// </summary>
        public virtual int? Id3 { get; set; }

        ///<summary>
        ///厨打区域1
        /// </summary>
        public virtual int? Areaid { get; set; }

        ///<summary>
        ///厨打区域2
        /// </summary>
        public virtual int? Areaid2 { get; set; }

        ///<summary>
        ///厨打区域3
        /// </summary>
        public virtual int? Areaid3 { get; set; }

        ///<summary>
        ///是否宣示Y需要X不需要
        /// </summary>
        public virtual string Outmode { get; set; }

        ///<summary>
        ///宣示区域1
        /// </summary>
        public virtual int? Outid1 { get; set; }

        ///<summary>
        ///宣示区域2
        /// </summary>
        public virtual int? Outid2 { get; set; }

        ///<summary>
        ///宣示区域3
        /// </summary>
        public virtual int? Outid3 { get; set; }

        ///<summary>
        ///宣示区域1汇总区
        /// </summary>
        public virtual int? Areaout1 { get; set; }

        ///<summary>
        ///宣示区域2汇总区
        /// </summary>
        public virtual int? Areaout2 { get; set; }

        ///<summary>
        ///宣示区域3汇总区
        /// </summary>
        public virtual int? Areaout3 { get; set; }

        ///<summary>
        ///宣示所需时间
        /// </summary>
        public virtual int? Outminute { get; set; }

        ///<summary>
        ///宣示所需时间2
        /// </summary>
        public virtual int? Outminute2 { get; set; }

        //宣示 当pkiosk_typemode里宣示打印设置为"D" 时 ，“true”从此菜做起算宣示时间，“false”不做
        public virtual string Outflag { get; set; }

        ///<summary>
        /// 宣示机号1 
        /// </summary>
        public virtual string OutMachineNo { get; set; }

        ///<summary>
        /// 宣示机号 2 
        /// </summary>
        public virtual string OutMachineNo2 { get; set; }

        /// <summary>
        /// Unlike the other flag fields, this one uses its lowercase property name as the column
        /// name and allows up to 20 characters.
        /// </summary>
        public virtual string zd_printflag { get; set; }

        ///<summary>
        ///仅餐饮现吃， Y则出单， N不出单
        /// </summary>
        public virtual string KPrintSaleMode { get; set; }

        ///<summary>
        ///菜打宣示打印标识  (Y 打印 N 不打印 默认N)
        /// </summary>
        public virtual string FdOutprintFlag { get; set; }

        ///<summary>
        ///厨打非菜打印标识 (Y 打印 N 不打印 默认N)
        /// </summary>
        public virtual string FdKitchenPrintFlag { get; set; }

        /// <summary>
        ///对应后台 MEMBER.LSC_SERIES_NO
        /// </summary>
        public virtual string LscSeriesNo { get; set; }

        /// <summary>
        /// 对应后台  MEMBER.LSC_SPEC
        /// </summary>
        public virtual string LscSpec { get; set; }

        /// <summary>
        /// 对应后台 MEMBER.LSC_SERIES_NO_NORMAL
        ///菜品小类编号
        /// </summary>

        public virtual string LscSeriesNo_Normal { get; set; }

        /// <summary>
        /// 对应后台 MEMBER.LSC_TYPE_NO_NORMAL)
        ///菜品大类编号
        /// </summary>
        public virtual string LscTypeNo_Normal { get; set; }
    }

    /// <summary>
    /// Bound to CpDishPrint; all work happens in the constructor, where each Property chain sets
    /// its column name, limits and key role before ending in AddToEntityMapping.
    /// </summary>
    public class CpDishPrintMap : EntityMappingConfiguration<CpDishPrint>
    {
        /// <summary>
        /// Properties are configured in the same order they are declared on the entity, stopping
        /// after FdKitchenPrintFlag.
        /// </summary>
        public CpDishPrintMap()
        {
            this.Table("selrofen_cp_dish_print");
            // HasPrimaryKey is chained here and again on the next line, so the key is formed from
            // ch_dishno and ch_kind together.
            this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasPrimaryKey().HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasPrimaryKey().HasMaxLength(1).AddToEntityMapping();

            // The ch_ flag columns each allow one character, so a value such as Y or N fits but a
            // longer word does not.
            this.Property(entity => entity.Cpmode).HasColumnName("ch_cpmode").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("int_id").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Id2).HasColumnName("int_id2").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Id3).HasColumnName("int_id3").IsRequired(false).AddToEntityMapping();
            // The Areaid, Outid and Areaout triples map to numbered int columns; Outid and Areaout
            // number their first column 1, while Id and Areaid leave the first one unnumbered.
            this.Property(entity => entity.Areaid).HasColumnName("int_areaid").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Areaid2).HasColumnName("int_areaid2").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Areaid3).HasColumnName("int_areaid3").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outmode).HasColumnName("ch_outmode").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Outid1).HasColumnName("int_outid1").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outid2).HasColumnName("int_outid2").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outid3).HasColumnName("int_outid3").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Areaout1).HasColumnName("int_areaout1").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Areaout2).HasColumnName("int_areaout2").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Areaout3).HasColumnName("int_areaout3").IsRequired(false).AddToEntityMapping();
            // The map sets no range on these integer columns, so any int value or null passes its
            // configuration.
            this.Property(entity => entity.Outminute).HasColumnName("int_outminute").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outminute2).HasColumnName("int_outminute2").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Outflag).HasColumnName("ch_outflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Machine-number columns use the vch_ prefix and allow 20 characters, unlike the
            // one-character ch_ flags.
            this.Property(entity => entity.OutMachineNo).HasColumnName("vch_outMachineNo").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.OutMachineNo2).HasColumnName("vch_outMachineNo2").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.zd_printflag).HasColumnName("zd_printflag").IsRequired(false).HasMaxLength(20).AddToEntityMapping();
            // The column name is the property name itself, with no prefix.
            this.Property(entity => entity.KPrintSaleMode).HasColumnName("KPrintSaleMode").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.FdOutprintFlag).HasColumnName("ch_fd_outprint_flag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.FdKitchenPrintFlag).HasColumnName("ch_fd_kitchenprint_flag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Closing call after the last property chain; LscSeriesNo, LscSpec, LscSeriesNo_Normal
            // and LscTypeNo_Normal are not configured above.
            AddToEntityMapping();
        }
    }
}
