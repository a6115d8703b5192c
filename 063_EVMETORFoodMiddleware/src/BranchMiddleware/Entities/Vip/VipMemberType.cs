/*
 * Declares the serializable VipMemberType entity, a row of member card type settings, and the
 * VipMemberTypeMap configuration that binds it to table t_hq_m_member_type. The map's constructor
 * names the table, then passes every property of the class through a Property chain. Each chain
 * sets the column name, the required flag and, for most text columns, a maximum length, and ends
 * with AddToEntityMapping. The configuration's own AddToEntityMapping call closes the constructor.
 * Typeno is the primary key, Typename and Attribute are the only other required columns, and every
 * other column is declared optional.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// Represents vip member typeinfo table
    /// </summary>
    [Serializable]
    public class VipMemberType : BaseEntity
    {

        /// <summary>
        /// 会员卡类型编号   
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 会员卡类型名称  
        /// </summary>
        public virtual string Typename { get; set; }
        /// <summary>
        /// 会员卡属性  
        /// </summary>
        public virtual string Attribute { get; set; }
        /// <summary>
        /// 享受优惠选项   
        /// </summary>
        public virtual string Favourable { get; set; }
        /// <summary>
        /// 享受价格	
        /// </summary>
        public virtual string Pricekind { get; set; }
        /// <summary>
        /// 折扣	
        /// </summary>
        public virtual int Discount { get; set; }
        /// <summary>
        /// 天累计限额
        /// </summary>
        public virtual int? DayUsedNum { get; set; }
        /// <summary>
        /// 享受套餐方案
        /// </summary>
        public virtual string Projectno { get; set; }
        /// <summary>
        /// 计算方式
        /// </summary>
        public virtual string Ch_calc { get; set; }

        /// <summary>
        /// 积分计算方式
        /// </summary>
        public virtual string CalcType { get; set; }

        /// <summary>
        /// 累计积分基准
        /// </summary>
        public virtual int? CalcUnit { get; set; }
        /// <summary>
        /// 返现比例
        /// </summary>
        public virtual int? BackcashRate { get; set; }

        /// <summary>
        /// 放卡基准金额
        /// </summary>
        public virtual int? CardBaseamount { get; set; }
        /// <summary>
        /// 适用地区
        /// </summary>
        public virtual string AreaFlag { get; set; }

        /// <summary>
        /// 最后异动时间  
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }

        /// <summary>
        /// 升级等值积分
        /// </summary>
        public virtual decimal? LevelPoint { get; set; }
        /// <summary>
        /// 会员积分表中的最小积分
        /// </summary>
        public virtual decimal? PointMinAmt { get; set; }
        /// <summary>
        /// 积分兑换金额的比值
        /// </summary>
        public virtual decimal? PointExchange { get; set; }
        /// <summary>
        /// 积分抵现比值
        /// </summary>
        public virtual decimal? Defamt { get; set; }
        /// <summary>
        /// 积分兑换商品比值
        /// </summary>
        public virtual decimal? PointChange { get; set; }
        /// <summary>
        /// 积分累计方式
        /// </summary>
        public virtual int? Int_calc { get; set; }
        /// <summary>
        /// 享受优惠选项
        /// </summary>
        public virtual string FavourableSn { get; set; }
        /// <summary>
        /// 享受价格
        /// </summary>
        public virtual string PricekindSn { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual int? DiscountSn { get; set; }
        /// <summary>
        /// 享受套餐方案
        /// </summary>
        public virtual string ProjectnoSn { get; set; }
        /// <summary>
        /// 适用地区
        /// </summary>
        public virtual string Area { get; set; }

        /// <summary>
        /// CountPresent through CountFaviurable each map to an optional one-character column named
        /// ch_count_ plus the lower-cased suffix. For example, CountPointchange maps to
        /// ch_count_pointchange and CountFaviurable maps to ch_count_faviurable.
        /// </summary>
        public virtual string CountPresent { get; set; }
        public virtual string CountPointchange { get; set; }
        public virtual string CountPriceoff { get; set; }
        public virtual string CountDouble { get; set; }
        public virtual string CountSpecial { get; set; }
        public virtual string CountAllowance { get; set; }
        public virtual string CountFaviurable { get; set; }
        /// <summary>
        /// 加盟商业态
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        /// <summary>
        /// 是否过滤
        /// </summary>
        public virtual string IsGZ { get; set; }

        /// <summary>
        /// IsReturnCard maps to the optional one-character column ch_returnCard. It is a string
        /// rather than a bool, so comparisons must use the stored character value.
        /// </summary>
        public virtual string IsReturnCard { get; set; }

        /// <summary>
        /// IsBackMoney maps to the optional one-character column ch_backmoney and, like
        /// IsReturnCard and IsGZ, holds a character string rather than a bool.
        /// </summary>
        public virtual string IsBackMoney { get; set; }

        #region Custom Properties
        #endregion
        /// <summary>
        /// The constructor sets nothing. Every string and nullable property therefore starts as
        /// null, and Discount starts at 0 until a value is assigned.
        /// </summary>
        public VipMemberType()
        {
        }
    }
    /// <summary>
    /// The Property chains below run in a different order from the declarations in the class; for
    /// example, PointExchange is mapped near the end. Check the whole constructor when adding or
    /// renaming a property.
    /// </summary>
    public class VipMemberTypeMap : EntityMappingConfiguration<VipMemberType>
    {
        public VipMemberTypeMap()
        {
            this.Table("t_hq_m_member_type");

            // Typeno, column ch_typeno, is the only property marked as key in this map. The string
            // passed to HasColumnName, not the property name, decides which column is used, so
            // renaming a property leaves its column literal untouched.
            this.Property(entity => entity.Typeno)
                .HasColumnName("ch_typeno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Typename and Attribute are the only non-key columns declared required. Typename
            // allows up to 16 characters and Attribute at most one.
            this.Property(entity => entity.Typename)
                .HasColumnName("vch_typename")
                .HasRequired(true)
                .HasMaxLength(16)
                .AddToEntityMapping();

            this.Property(entity => entity.Attribute)
                .HasColumnName("ch_attribute")
                .HasRequired(true)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Favourable and Pricekind are optional one-character values. Their _sn counterparts
            // further down get the same one-character limit in separate columns.
            this.Property(entity => entity.Favourable)
                .HasColumnName("ch_favourable")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Pricekind)
                .HasColumnName("ch_pricekind")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Integer columns such as int_discount, int_calc_unit, int_backcash_rate and
            // int_card_baseamount set only a column name and the optional flag.
            this.Property(entity => entity.Discount)
                .HasColumnName("int_discount")
                .HasRequired(false)
                .AddToEntityMapping();

            // Projectno allows up to three characters, the same limit used later for ProjectnoSn
            // in ch_projectno_sn.
            this.Property(entity => entity.Projectno)
                .HasColumnName("ch_projectno")
                .HasRequired(false)
                .HasMaxLength(3)
                .AddToEntityMapping();

            // Ch_calc and CalcType are separate one-character columns, ch_calc and ch_calc_type.
            // Int_calc further down is a third column, int_calc, holding an integer, so keep each
            // property paired with its own column when editing.
            this.Property(entity => entity.Ch_calc)
                .HasColumnName("ch_calc")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.CalcType)
                .HasColumnName("ch_calc_type")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.CalcUnit)
                .HasColumnName("int_calc_unit")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.BackcashRate)
                .HasColumnName("int_backcash_rate")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.CardBaseamount)
                .HasColumnName("int_card_baseamount")
                .HasRequired(false)
                .AddToEntityMapping();

            // AreaFlag (ch_area_flag) and Area (ch_area) are two different one-character columns,
            // even though both doc comments describe the applicable region.
            this.Property(entity => entity.AreaFlag)
                .HasColumnName("ch_area_flag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.DayUsedNum)
                .HasColumnName("int_dayUsedNum")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // Lastupdatetime is mapped like any other optional column. Nothing in this map sets
            // its value.
            this.Property(entity => entity.Lastupdatetime)
                .HasColumnName("dt_lastupdatetime")
                .HasRequired(false)
                .AddToEntityMapping();

            // Decimal properties map to num_ columns with no length set, except PointMinAmt and
            // PointExchange, which also pass HasMaxLength(9).
            this.Property(entity => entity.LevelPoint)
                .HasColumnName("num_level_point")
                .HasRequired(false)
                .AddToEntityMapping();

            this.Property(entity => entity.PointMinAmt)
                .HasColumnName("num_pointmin_Amt")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // Defamt and PointChange are nullable decimals, so an unset ratio is held as null
            // rather than 0.
            this.Property(entity => entity.Defamt)
                .HasColumnName("num_defamt")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.PointChange)
                .HasColumnName("num_point_change")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Int_calc)
                .HasColumnName("int_calc")
                .HasRequired(false)
                .AddToEntityMapping();
            // The _sn variants are stored in their own columns: ch_favourable_sn, ch_pricekind_sn,
            // int_discount_sn and ch_projectno_sn. They are independent of Favourable, Pricekind,
            // Discount and Projectno above.
            this.Property(entity => entity.FavourableSn)
                .HasColumnName("ch_favourable_sn")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.PricekindSn)
                .HasColumnName("ch_pricekind_sn")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.DiscountSn)
                .HasColumnName("int_discount_sn")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.ProjectnoSn)
                .HasColumnName("ch_projectno_sn")
                .HasRequired(false)
                .HasMaxLength(3)
                .AddToEntityMapping();
            this.Property(entity => entity.Area)
                .HasColumnName("ch_area")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            // This chain and the six after it follow one pattern: an optional ch_count_ column
            // limited to one character.
            this.Property(entity => entity.CountPresent)
                .HasColumnName("ch_count_present")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountPointchange)
                .HasColumnName("ch_count_pointchange")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountPriceoff)
                .HasColumnName("ch_count_priceoff")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountDouble)
                .HasColumnName("ch_count_double")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountSpecial)
                .HasColumnName("ch_count_special")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountAllowance)
                .HasColumnName("ch_count_allowance")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(entity => entity.CountFaviurable)
                .HasColumnName("ch_count_faviurable")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            // PointExchange is mapped here, after the count columns, to the column pointExchange,
            // which lacks the num_ prefix used by the other decimal columns.
            this.Property(entity => entity.PointExchange)
                 .HasColumnName("pointExchange")
                 .HasRequired(false)
                 .HasMaxLength(9)
                 .AddToEntityMapping();
            // FranchiseesNo allows two characters in vch_FranchiseesNo. Together with
            // vch_typename, it is one of only two vch_ columns in this map.
            this.Property(entity => entity.FranchiseesNo)
                 .HasColumnName("vch_FranchiseesNo")
                 .HasRequired(false)
                 .HasMaxLength(2)
                 .AddToEntityMapping();

            // IsGZ is stored as an optional one-character string in ch_IsGZ rather than as a bool.
            this.Property(entity => entity.IsGZ)
                 .HasColumnName("ch_IsGZ")
                 .HasRequired(false)
                 .HasMaxLength(1)
                 .AddToEntityMapping();

            this.Property(entity => entity.IsReturnCard)
                 .HasColumnName("ch_returnCard")
                 .HasRequired(false)
                 .HasMaxLength(1)
                 .AddToEntityMapping();

            this.Property(entity => entity.IsBackMoney)
                 .HasColumnName("ch_backmoney")
                 .HasRequired(false)
                 .HasMaxLength(1)
                 .AddToEntityMapping();
            // This configuration-level AddToEntityMapping runs only after every property chain
            // above has been added.
            this.AddToEntityMapping();
        }
    }
}
