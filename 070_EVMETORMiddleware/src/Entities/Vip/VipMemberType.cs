/*
 * Describes a member type and maps it onto table t_hq_m_member_type. VipMemberType holds the
 * fields as virtual auto-properties. VipMemberTypeMap's constructor names the table and registers
 * all 36 properties with a column name and, where given, a length or nullability rule, then makes
 * one closing AddToEntityMapping call for the entity. Column prefixes track the property types:
 * ch_ and vch_ for strings, int_ for integers, num_ for decimals and dt_ for dates, with
 * pointExchange as the one unprefixed column.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipMemberType : BaseEntity
    {
        public virtual string Typeno { get; set; }

        public virtual string Typename { get; set; }

        public virtual string Attribute { get; set; }

        public virtual string Favourable { get; set; }

        public virtual string Pricekind { get; set; }

        /// <summary>
        /// Discount is the only numeric property here that is not nullable, so a type built without
        /// it carries 0 rather than null.
        /// </summary>
        public virtual int Discount { get; set; }

        public virtual int? DayUsedNum { get; set; }

        public virtual string Projectno { get; set; }

        /// <summary>
        /// Ch_calc is a one-character code mapped to ch_calc, while Int_calc further down is an
        /// optional integer mapped to int_calc, so the two must not be confused when editing.
        /// </summary>
        public virtual string Ch_calc { get; set; }

        public virtual string CalcType { get; set; }

        public virtual int? CalcUnit { get; set; }

        public virtual int? BackcashRate { get; set; }

        public virtual int? CardBaseamount { get; set; }

        public virtual string AreaFlag { get; set; }

        public virtual DateTime? Lastupdatetime { get; set; }

        public virtual decimal? LevelPoint { get; set; }

        public virtual decimal? PointMinAmt { get; set; }

        public virtual decimal? PointExchange { get; set; }

        public virtual decimal? Defamt { get; set; }

        public virtual decimal? PointChange { get; set; }

        public virtual int? Int_calc { get; set; }

        /// <summary>
        /// The Sn-suffixed properties mirror Favourable, Pricekind, Discount and Projectno with the
        /// same column lengths, but DiscountSn is nullable where Discount is not.
        /// </summary>
        public virtual string FavourableSn { get; set; }

        public virtual string PricekindSn { get; set; }

        public virtual int? DiscountSn { get; set; }

        public virtual string ProjectnoSn { get; set; }

        public virtual string Area { get; set; }

        /// <summary>
        /// Each Count flag is a string held in a one-character column, and CountFaviurable uses
        /// that same spelling in both the property and its column name.
        /// </summary>
        public virtual string CountPresent { get; set; }

        public virtual string CountPointchange { get; set; }

        public virtual string CountPriceoff { get; set; }

        public virtual string CountDouble { get; set; }

        public virtual string CountSpecial { get; set; }

        public virtual string CountAllowance { get; set; }

        public virtual string CountFaviurable { get; set; }

        public virtual string FranchiseesNo { get; set; }

        public virtual string IsGZ { get; set; }

        public virtual string IsReturnCard { get; set; }
    }

    public class VipMemberTypeMap : EntityMappingConfiguration<VipMemberType>
    {
        public VipMemberTypeMap()
        {
            Table("t_hq_m_member_type");
            // Typeno is the primary key and is the only ch_ column in this map given no maximum
            // length.
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();

            // Apart from the key, only Typename (up to 16 characters) and Attribute carry
            // IsNullAllowed(false).
            Property(entity => entity.Typename)
                .HasColumnName("vch_typename")
                .IsNullAllowed(false)
                .HasMaxLength(16)
                .AddToEntityMapping();

            Property(entity => entity.Attribute)
                .HasColumnName("ch_attribute")
                .IsNullAllowed(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Favourable)
                .HasColumnName("ch_favourable")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Pricekind)
                .HasColumnName("ch_pricekind")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Discount).HasColumnName("int_discount").AddToEntityMapping();

            // Projectno and ProjectnoSn are the only three-character codes in this map, and every
            // other ch_ column with a length is limited to one character.
            Property(entity => entity.Projectno).HasColumnName("ch_projectno").HasMaxLength(3).AddToEntityMapping();

            Property(entity => entity.Ch_calc).HasColumnName("ch_calc").HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.CalcType)
                .HasColumnName("ch_calc_type")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.CalcUnit).HasColumnName("int_calc_unit").AddToEntityMapping();
            Property(entity => entity.BackcashRate).HasColumnName("int_backcash_rate").AddToEntityMapping();
            Property(entity => entity.CardBaseamount).HasColumnName("int_card_baseamount").AddToEntityMapping();

            Property(entity => entity.AreaFlag).HasColumnName("ch_area_flag").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.DayUsedNum).HasColumnName("int_dayUsedNum").HasMaxLength(4).AddToEntityMapping();

            Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").AddToEntityMapping();

            // LevelPoint, Defamt and PointChange get no length, while PointMinAmt and
            // PointExchange are both given length 9.
            Property(entity => entity.LevelPoint).HasColumnName("num_level_point").AddToEntityMapping();
            Property(entity => entity.PointMinAmt).HasColumnName("num_pointmin_Amt").HasMaxLength(9).AddToEntityMapping();

            Property(entity => entity.Defamt).HasColumnName("num_defamt").AddToEntityMapping();
            Property(entity => entity.PointChange).HasColumnName("num_point_change").AddToEntityMapping();

            Property(entity => entity.Int_calc).HasColumnName("int_calc").AddToEntityMapping();
            Property(entity => entity.FavourableSn).HasColumnName("ch_favourable_sn").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.PricekindSn).HasColumnName("ch_pricekind_sn").HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.DiscountSn).HasColumnName("int_discount_sn").AddToEntityMapping();

            Property(entity => entity.ProjectnoSn)
                .HasColumnName("ch_projectno_sn")
                .HasMaxLength(3)
                .AddToEntityMapping();

            Property(entity => entity.Area).HasColumnName("ch_area").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.CountPresent).HasColumnName("ch_count_present").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.CountPointchange)
                .HasColumnName("ch_count_pointchange")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.CountPriceoff)
                .HasColumnName("ch_count_priceoff")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.CountDouble).HasColumnName("ch_count_double").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.CountSpecial).HasColumnName("ch_count_special").HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.CountAllowance)
                .HasColumnName("ch_count_allowance")
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.CountFaviurable)
                .HasColumnName("ch_count_faviurable")
                .HasMaxLength(1)
                .AddToEntityMapping();
            // PointExchange is registered after the Count flags rather than beside the other point
            // columns, and its column string is pointExchange with no type prefix, so it has to be
            // matched exactly as written.
            Property(entity => entity.PointExchange).HasColumnName("pointExchange").HasMaxLength(9).AddToEntityMapping();

            // FranchiseesNo and Typename are the only vch_ columns in this map, and this one is
            // limited to 2 characters.
            Property(entity => entity.FranchiseesNo)
                .HasColumnName("vch_FranchiseesNo")
                .HasMaxLength(2)
                .AddToEntityMapping();

            Property(entity => entity.IsGZ).HasColumnName("ch_IsGZ").HasMaxLength(1).AddToEntityMapping();

            // IsReturnCard binds to ch_returnCard, a column whose name differs from the property's
            // name.
            Property(entity => entity.IsReturnCard).HasColumnName("ch_returnCard").HasMaxLength(1).AddToEntityMapping();

            // The closing call on the configuration itself comes after every property chain has
            // run.
            AddToEntityMapping();
        }
    }
}
