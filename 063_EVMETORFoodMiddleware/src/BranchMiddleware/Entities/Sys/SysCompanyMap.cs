/*
 * Maps the SysCompany entity onto the t_hq_branch_info table, one column per property. All the
 * work happens in the constructor. It first names the table. It then registers each property with
 * its column name and either a primary-key marker or a required flag and length limit, closing
 * each chain with AddToEntityMapping. After the last property it makes one parameterless
 * AddToEntityMapping call.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    public class SysCompanyMap : EntityMappingConfiguration<SysCompany>
    {
        /// <summary>
        /// The whole map is built here, so a new instance already carries the table name and every
        /// column rule.
        /// </summary>
        public SysCompanyMap()
        {
            // The table is named before any property is registered.
            Table("t_hq_branch_info");
            // The branch number is the key column, so it takes no required flag or length limit,
            // unlike every other column here.
            this.Property(entity => entity.ChBranchno).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            // Only the company name and ChRegflag pass HasRequired(true); every other non-key
            // column in this map passes false.
            this.Property(entity => entity.VchCompany).HasColumnName("vch_company").HasRequired(true).HasMaxLength(50).AddToEntityMapping(); ;
            this.Property(entity => entity.VchPrincipal).HasColumnName("vch_principal").HasRequired(false).HasMaxLength(16).AddToEntityMapping(); ;

            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(16).AddToEntityMapping(); ;
            this.Property(entity => entity.VchHandtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(16).AddToEntityMapping(); ;
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping(); ;
            // Code columns carry small fixed limits, for example at most 2 characters for the area
            // number and 4 for the area type number.
            this.Property(entity => entity.ChAreano).HasColumnName("ch_areano").HasRequired(false).HasMaxLength(2).AddToEntityMapping(); ;
            this.Property(entity => entity.ChAreaTypeno).HasColumnName("ch_area_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping(); ;
            // A one-character required flag, so a row cannot be registered without a
            // single-character value here.
            this.Property(entity => entity.ChRegflag).HasColumnName("ch_regflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping(); ;

            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping(); ;
            // The column name is spelled in mixed case as "ch_priceId"; it must stay exactly as
            // written to match the table.
            this.Property(entity => entity.ChPriceId).HasColumnName("ch_priceId").HasRequired(false).HasMaxLength(3).AddToEntityMapping(); ;
            // Floor area, table count and seat count are declared optional without a length limit,
            // so they may be left empty.
            this.Property(entity => entity.NumAcreage).HasColumnName("num_acreage").HasRequired(false).AddToEntityMapping(); ;
            this.Property(entity => entity.IntTablenum).HasColumnName("int_tablenum").HasRequired(false).AddToEntityMapping(); ;
            this.Property(entity => entity.IntSeatnum).HasColumnName("int_seatnum").HasRequired(false).AddToEntityMapping(); ;
            this.Property(entity => entity.VchEmail).HasColumnName("vch_email").HasRequired(false).HasMaxLength(40).AddToEntityMapping(); ;
            this.Property(entity => entity.ChStopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;

            // This column keeps the property's own name "IsAndroid" and holds a single character
            // rather than a boolean type.
            this.Property(entity => entity.IsAndroid).HasColumnName("IsAndroid").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            this.Property(entity => entity.ChAutostock).HasColumnName("ch_autostock").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            this.Property(entity => entity.VchDogno).HasColumnName("vch_dogno").HasRequired(false).HasMaxLength(100).AddToEntityMapping(); ;
            this.Property(entity => entity.PosPwd).HasColumnName("pospwd").HasRequired(false).HasMaxLength(50).AddToEntityMapping(); ;
            this.Property(entity => entity.IsCreateFlow).HasColumnName("iscreateflow").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            // The property name drops the "vch_" prefix that the column name "vch_FranchiseesNo"
            // keeps.
            this.Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping(); ;

            // FoodPlazaNo and SaleType use column names identical to their property names, without
            // the prefix style of the older columns.
            this.Property(entity => entity.FoodPlazaNo).HasColumnName("FoodPlazaNo").HasRequired(false).HasMaxLength(4).AddToEntityMapping(); ;
            this.Property(entity => entity.SaleType).HasColumnName("SaleType").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            this.Property(entity => entity.IsNotAllowReturnOrder).HasColumnName("IsNotAllowReturnOrder").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            this.Property(entity => entity.WxDeliveryShopid).HasColumnName("wx_delivery_shopid").HasRequired(false).HasMaxLength(100).AddToEntityMapping(); ;

            // This parameterless call runs only after every property above has been registered.
            AddToEntityMapping();
        }
    }
}
