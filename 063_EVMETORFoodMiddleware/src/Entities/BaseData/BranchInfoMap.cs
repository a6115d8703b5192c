/*
 * Maps the branch record onto t_hq_branch_info with one fluent chain per property, each giving the
 * column name, the maximum length and whether the column is required. The four-character
 * ch_branchno is the primary key. The region and region-subtype codes use the same column names
 * and widths as the keys of t_hq_branch_area and t_hq_branch_area_type. The parameterless
 * AddToEntityMapping call comes last, after every property chain.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 门店档案
    /// </summary>
    public class BranchInfoMap : EntityMappingConfiguration<BranchInfo>
    {
        public BranchInfoMap()
        {
            Table("t_hq_branch_info");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Company).HasColumnName("vch_company").HasRequired().HasMaxLength(50).AddToEntityMapping();
            Property(entity => entity.Principal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.HandTel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Has the same name and two-character width as the region key in t_hq_branch_area; it
            // is optional, so a branch may be stored with no region.
            Property(entity => entity.AreaNo).HasColumnName("ch_areano").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // Matches the four-character ch_area_typeno key of t_hq_branch_area_type. That table
            // holds its own parent region in ch_areano, and this mapping does nothing to keep that
            // value in line with AreaNo.
            Property(entity => entity.AreaTypeNo).HasColumnName("ch_area_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.RegFlag).HasColumnName("ch_regflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.PriceId).HasColumnName("ch_priceId").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            // Numeric columns still get a maximum length here: 9 for num_acreage, 4 for the table
            // and seat counts, and 18 for the two credit amounts below.
            Property(entity => entity.Acreage).HasColumnName("num_acreage").HasRequired().HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.TableNum).HasColumnName("int_tablenum").HasRequired().HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.SeatNum).HasColumnName("int_seatnum").HasRequired().HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Email).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            Property(entity => entity.StopFlag).HasColumnName("ch_stopflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            // This column name has no ch_ prefix, unlike the other one-character flags. The same
            // is true of IsFinance, IsCreateFlow, IsFranchisees, IsOpenMicro, IsOpenKZY and
            // several other bare column names below.
            Property(entity => entity.IsAndroid).HasColumnName("IsAndroid").HasRequired().HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.AutoStock).HasColumnName("ch_autostock").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // The flag is stored in ch_mark and its four-wide rate in int_mark, which is mapped on
            // the next line to MarkAddRate.
            Property(entity => entity.IsMark).HasColumnName("ch_mark").HasRequired().HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.MarkAddRate).HasColumnName("int_mark").HasRequired().HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.IsCredit).HasColumnName("ch_credit").HasRequired().HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.SurplusCredit).HasColumnName("num_credit").HasRequired().HasMaxLength(18).AddToEntityMapping();
            Property(entity => entity.Overdraft).HasColumnName("num_overdraft").HasRequired().HasMaxLength(18).AddToEntityMapping();
            // Apart from the key, DcNo, BrandNo and ZalreNo_ID are the only code columns in this
            // table marked required. The region, subtype, type, price and member-type codes are
            // all optional.
            Property(entity => entity.DcNo).HasColumnName("ch_dcno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            // BrandNo here allows 50 characters, but the BrandNo column on selrofen_bt_dish_series
            // allows only 20. A value longer than 20 fits this table and not that one.
            Property(entity => entity.BrandNo).HasColumnName("BrandNo").HasRequired().HasMaxLength(50).AddToEntityMapping();
            // Required and up to 50 characters, the same width as vch_company and BrandNo.
            Property(entity => entity.ZalreNo_ID).HasColumnName("zalreno_id").HasRequired().HasMaxLength(50).AddToEntityMapping();
            Property(entity => entity.IsFinance).HasColumnName("IsFinance").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.BusinessMode).HasColumnName("vch_business_mode").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.IsCreateFlow).HasColumnName("IsCreateFlow").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            //是否降低B级加盟店加盟费标准
            Property(entity => entity.IsFranchisees).HasColumnName("IsFranchisees").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //会员专供独立加盟店编号
            Property(entity => entity.VipIndependentFranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            //广场编号
            Property(entity => entity.FoodPlazaNo).HasColumnName("FoodPlazaNo").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            //销售类型:1、零售;2、批发
            Property(entity => entity.SaleType).HasColumnName("SaleType").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //是否允许退单
            Property(entity => entity.IsNotAllowReturnOrder).HasColumnName("IsNotAllowReturnOrder").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // An optional amount that has the same maximum length, 9, as num_acreage.
            Property(entity => entity.PlazaBranchIncomeDueAmt).HasColumnName("num_PlazaBranchIncomeDueAmt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            //更新广场门应收金额时间
            Property(entity => entity.DtUpdateIncomeDueAmt).HasColumnName("dt_UpdateIncomeDueAmt").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            //批发标志：1、批发店铺；0、为批发店铺
            Property(entity => entity.WholesaleFlag).HasColumnName("ch_wholesaleFlag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //是否开通微店
            Property(entity => entity.IsOpenMicro).HasColumnName("IsOpenMicro").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            //是否开通O2O
	        Property(entity => entity.IsOpenKZY).HasColumnName("IsOpenKZY").HasRequired(false).HasMaxLength(1).AddToEntityMapping();


            //验证排号节点字段
            Property(entity => entity.limitSeries).HasColumnName("limitSeries").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // Two characters wide and optional, so a branch can have no member type.
            Property(entity => entity.MemberTypeno).HasColumnName("member_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // At 200 characters, this is the widest column in this mapping.
            Property(entity => entity.PrintTitle).HasColumnName("print_title").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            //会员消费是否使用总部掌贝
	        Property(entity => entity.member_charge_use_zb_zalreno_shopid).HasColumnName("member_charge_use_zb_zalreno_shopid").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
	        Property(entity => entity.payment_code_operid).HasColumnName("payment_code_operid").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // Every map constructor in these files ends with this parameterless call, placed after
            // all of its property chains. A new property chain goes above this line to keep that
            // order.
            AddToEntityMapping();
        }
    }
}
