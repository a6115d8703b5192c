/*
 * Defines a member type as the VipMemberType entity, with its pricing, discount, point and card
 * rules, and maps it onto t_hq_m_member_type in HqMMemberTypeMap. The map configures each property
 * in its constructor and calls AddToEntityMapping last. TypeNo is the only key, and TypeName and
 * Attribute are the only other required columns; every other mapped column accepts null. Most
 * flags are one-character strings, and numeric settings use nullable Int32 or decimal, so a
 * missing value stays null instead of becoming zero.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员类型
    /// </summary>
    [Serializable]
    public class VipMemberType : BaseEntity
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string TypeNo { get; set; }
       
        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 会员属性
        /// </summary>
        public virtual string Attribute { get; set; }

        /// <summary>
        /// 优惠方式
        /// </summary>
        public virtual string Favourable { get; set; }
      
        /// <summary>
        /// 价格类型
        /// </summary>
        public virtual string Pricekind { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public virtual Int32? Discount { get; set; }

        /// <summary>
        /// Maps to int_dayUsedNum with length 4, as do the other Int32 columns of this type.
        /// </summary>
        public virtual Int32? DayUsedNum { get; set; }

        /// <summary>
        /// 方案编号
        /// </summary>
        public virtual string Projectno { get; set; }

        /// <summary>
        /// 消费增值(已停用)
        /// </summary>
        public virtual string Ch_calc { get; set; }

        /// <summary>
        /// 计算方式
        /// </summary>
        public virtual string Calctype { get; set; }

        /// <summary>
        /// 段长
        /// </summary>
        public virtual Int32? Calcunit { get; set; }

        /// <summary>
        /// 返现比例
        /// </summary>
        public virtual Int32? Backcashrate { get; set; }

        /// <summary>
        /// 基本额度
        /// </summary>
        public virtual Int32? Cardbaseamount { get; set; }

        /// <summary>
        /// 区域是否有效(已停用)
        /// </summary>
        public virtual string Areaflag { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }

        /// <summary>
        /// 升级消费
        /// </summary>
        public virtual decimal? Levelpoint { get; set; }

        /// <summary>
        /// 使用积分最低消费额
        /// </summary>
        public virtual decimal? PointMinAmt { get; set; }
        /// <summary>
        /// 积分兑换
        /// </summary>
        public virtual decimal? PointExchange { get; set; }

        /// <summary>
        /// 会员类型有效期
        /// </summary>
        public virtual decimal? Defamt { get; set; }

        /// <summary>
        /// 消费1元=积分
        /// </summary>
        public virtual decimal? Pointchange { get; set; }

        /// <summary>
        /// 区域计算方式
        /// </summary>
        public virtual Int32? Int_Calc { get; set; }

        /// <summary>
        /// 优惠方式(已停用)
        /// </summary>
        public virtual string Favourablesn { get; set; }

        /// <summary>
        /// 价格类型(已停用)
        /// </summary>
        public virtual string Pricekindsn { get; set; }

        /// <summary>
        /// 折扣率(已停用)
        /// </summary>
        public virtual Int32? Discountsn { get; set; }

        /// <summary>
        /// 级数方案编号(已停用)
        /// </summary>
        public virtual string Projectnosn { get; set; }

        /// <summary>
        /// 区域积分计算方式(已停用)
        /// </summary>
        public virtual string Area { get; set; }

        /// <summary>
        /// 是否赠送优惠
        /// </summary>
        public virtual string Countpresent { get; set; }

        /// <summary>
        /// 是否积分换算
        /// </summary>
        public virtual string Countpointchange { get; set; }

        /// <summary>
        /// 是否礼品兑换
        /// </summary>
        public virtual string Countpriceoff { get; set; }

        /// <summary>
        /// 是否享受双倍积分
        /// </summary>
        public virtual string Countdouble { get; set; }

        /// <summary>
        /// 是否享受特价优惠
        /// </summary>
        public virtual string Countspecial { get; set; }

        /// <summary>
        /// 是否享受折扣优惠
        /// </summary>
        public virtual string Countallowance { get; set; }

        /// <summary>
        /// 是否享受一折优惠
        /// </summary>
        public virtual string Countfaviurable { get; set; }
        /// <summary>
        /// Uptypeno is mapped with length 2, the same as TypeNo, so it can hold another member type
        /// number.
        /// </summary>
        public virtual string Uptypeno { get; set; }
        /// <summary>
        /// 积分变换
        /// </summary>
        public virtual string WCTpointChange { get; set; }

        /// <summary>
        /// 变化倍数
        /// </summary>
        public virtual string WCTchangeNum { get; set; }

        /// <summary>
        /// 加盟商编号
        /// </summary>
        public virtual string FranchiseesNo { get; set; }

        /// <summary>
        /// 加盟商名称
        /// </summary>
        public virtual string FranchiseesName { get; set; }

        /// <summary>
        /// 是否内部会员
        /// </summary>
        public virtual string IsGZ { get; set; }

        /// <summary>
        /// 是否可退卡
        /// </summary>
        public virtual string IsReturnCard { get; set; }

        /// <summary>
        /// 是否退回余额
        /// </summary>
        public virtual string IsBackMoney { get; set; }

        /// <summary>
        /// 充值是否可以继续充卡
        /// </summary>
        public virtual string canContinueCharge { get; set; }
        
    }
    /// <summary>
    /// This is the mapping class for VipMemberType; its name follows the table t_hq_m_member_type,
    /// not the entity.
    /// </summary>
    public class HqMMemberTypeMap : EntityMappingConfiguration<VipMemberType>
    {
        public HqMMemberTypeMap()
        {
            Table("t_hq_m_member_type");

            // TypeNo is the primary key and, unlike TypeName and Attribute, has no HasRequired
            // call. Its length of 2 is shared by Uptypeno and by the TypeNo column in
            // MemberTypeDepositMap.
            Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey();

            Property(entity => entity.TypeName).HasColumnName("vch_typename").HasRequired().HasMaxLength(16);

            Property(entity => entity.Attribute).HasColumnName("ch_attribute").HasRequired().HasMaxLength(1);

            Property(entity => entity.Favourable).HasColumnName("ch_favourable").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Pricekind).HasColumnName("ch_pricekind").HasRequired(false).HasMaxLength(1);

            // Discount is stored as an Int32 in int_discount, so a rate must be expressed as a
            // whole number.
            Property(entity => entity.Discount).HasColumnName("int_discount").HasRequired(false).HasMaxLength(4);

            // Projectno allows 16 characters, while Projectnosn below allows only 3.
            Property(entity => entity.Projectno).HasColumnName("ch_projectno").HasRequired(false).HasMaxLength(16);

            // Three calculation columns coexist: Ch_calc (ch_calc, a string), Calctype
            // (ch_calc_type, a string) and Int_Calc (int_calc, an Int32). Keep each property bound
            // to its own column when editing.
            Property(entity => entity.Ch_calc).HasColumnName("ch_calc").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Calctype).HasColumnName("ch_calc_type").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Calcunit).HasColumnName("int_calc_unit").HasRequired(false).HasMaxLength(4);

            Property(entity => entity.DayUsedNum).HasColumnName("int_dayUsedNum").HasRequired(false).HasMaxLength(4);

            Property(entity => entity.Backcashrate).HasColumnName("int_backcash_rate").HasRequired(false).HasMaxLength(4);

            Property(entity => entity.Cardbaseamount).HasColumnName("int_card_baseamount").HasRequired(false).HasMaxLength(4);

            Property(entity => entity.Areaflag).HasColumnName("ch_area_flag").HasRequired(false).HasMaxLength(1);

            // Lastupdatetime is a nullable DateTime mapped with length 8, as in VipMemberOtherMap.
            Property(entity => entity.Lastupdatetime).HasColumnName("dt_lastupdatetime").HasRequired(false).HasMaxLength(8);

            // Levelpoint, PointMinAmt, Defamt and Pointchange are nullable decimals with length 9,
            // the same length used for the num_ columns in MemberTypeDepositMap.
            Property(entity => entity.Levelpoint).HasColumnName("num_level_point").HasRequired(false).HasMaxLength(9);

            Property(entity => entity.PointMinAmt).HasColumnName("num_pointmin_Amt").HasRequired(false).HasMaxLength(9);

            // Defamt is documented as a validity period yet is a decimal, so its value is a number
            // rather than a DateTime.
            Property(entity => entity.Defamt).HasColumnName("num_defamt").HasRequired(false).HasMaxLength(9);

            // Pointchange maps to num_point_change, a different column from the ch_point_change
            // used by WCTpointChange below, so the two similarly named properties must not be
            // swapped.
            Property(entity => entity.Pointchange).HasColumnName("num_point_change").HasRequired(false).HasMaxLength(9);

            Property(entity => entity.Int_Calc).HasColumnName("int_calc").HasRequired(false).HasMaxLength(4);

            // The _sn properties below (Favourablesn, Pricekindsn, Discountsn, Projectnosn) mirror
            // Favourable, Pricekind, Discount and Projectno with the same types. Their lengths
            // also match, except for Projectnosn.
            Property(entity => entity.Favourablesn).HasColumnName("ch_favourable_sn").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Pricekindsn).HasColumnName("ch_pricekind_sn").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Discountsn).HasColumnName("int_discount_sn").HasRequired(false).HasMaxLength(4);

            Property(entity => entity.Projectnosn).HasColumnName("ch_projectno_sn").HasRequired(false).HasMaxLength(3);

            Property(entity => entity.Area).HasColumnName("ch_area").HasRequired(false).HasMaxLength(1);

            // The Count flags from Countpresent through Countfaviurable are optional one-character
            // strings, so code reading them must handle null as well as the stored character.
            Property(entity => entity.Countpresent).HasColumnName("ch_count_present").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countpointchange).HasColumnName("ch_count_pointchange").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countpriceoff).HasColumnName("ch_count_priceoff").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countdouble).HasColumnName("ch_count_double").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countspecial).HasColumnName("ch_count_special").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countallowance).HasColumnName("ch_count_allowance").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.Countfaviurable).HasColumnName("ch_count_faviurable").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Uptypeno).HasColumnName("ch_uptypeno").HasRequired(false).HasMaxLength(2);
            // PointExchange maps to pointExchange, a column name without the type prefix the
            // others carry; renaming the property does not change this string.
            Property(entity => entity.PointExchange).HasColumnName("pointExchange").HasRequired(false).HasMaxLength(9);

            // WCTpointChange and WCTchangeNum are one-character strings, so a change multiple
            // stored in WCTchangeNum is limited to a single character.
            Property(entity => entity.WCTpointChange).HasColumnName("ch_point_change").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.WCTchangeNum).HasColumnName("ch_change_num").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2);

            // IsGZ maps to ch_IsGZ, whose column name mixes upper and lower case, so the spelling
            // is kept as given.
            Property(entity => entity.IsGZ).HasColumnName("ch_IsGZ").HasRequired(false).HasMaxLength(1);

            // IsReturnCard, canContinueCharge and IsBackMoney are optional one-character flags;
            // canContinueCharge uses its property name as its column name, with no prefix.
            Property(entity => entity.IsReturnCard).HasColumnName("ch_returnCard").HasRequired(false).HasMaxLength(1);

            Property(entity => entity.canContinueCharge).HasColumnName("canContinueCharge").HasRequired(false).HasMaxLength(1);
            
            Property(entity => entity.IsBackMoney).HasColumnName("ch_backmoney").HasRequired(false).HasMaxLength(1);

            // This runs after all Property chains as the last step of the constructor.
            AddToEntityMapping();
        }
    }
}
