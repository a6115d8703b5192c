/*
 * Lays out the operator table for the entity mapper. Each of the 26 Operator properties gets one
 * Property chain with its column name, whether it is required, and a length, and a final
 * AddToEntityMapping follows them all. Most permission-style settings are single-character
 * columns, while amounts use length 9 and integer settings use length 4. The chains run in a
 * different order from the property declarations in Operator, so the two lists must be compared by
 * name when a column is added or changed.
 */
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// Maps Operator to selrofen_sys_operator, keyed by an operator id of up to six characters.
    /// </summary>
    public class OperatorMap:EntityMappingConfiguration<Operator>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public OperatorMap()
        {
            #region Table metadata

            Table("selrofen_sys_operator");

            // OperId is the only key and is limited to six characters, the same length used for
            // operator ids in PurviewMap and JournalMap.
            Property(entity => entity.OperId)
                .HasColumnName("vch_operID")
                .HasMaxLength(6)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // OperatorName is marked required and may hold up to 50 characters.
            Property(entity => entity.OperatorName)
                .HasColumnName("vch_operator")
                .HasRequired()
                .HasMaxLength(50)
                .AddToEntityMapping();

            // Password is optional and may hold up to 100 characters.
            Property(entity => entity.Password)
                .HasColumnName("vch_password")
                .HasRequired(false)
                .HasMaxLength(100)
                .AddToEntityMapping();

            // Discount, ReportRate and DiscountFree are nullable ints, each mapped with length 4.
            Property(entity => entity.Discount)
                .HasColumnName("int_discount")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // Each mode below (free, refund, present) is an optional one-character code paired
            // with a nullable decimal amount column of length 9.
            Property(entity => entity.FreeMode)
                .HasColumnName("ch_free_mode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            
            Property(entity => entity.Free)
                .HasColumnName("num_free")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.RefundMode)
                .HasColumnName("ch_refund_mode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            
            Property(entity => entity.RefundAmt)
                .HasColumnName("num_refund_amt")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            
            Property(entity => entity.PresentMode)
                .HasColumnName("ch_present_mode")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            
            Property(entity => entity.Present)
                .HasColumnName("num_present")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();
            
            Property(entity => entity.ReportRate)
                .HasColumnName("int_report_rate")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // MaterialPriceFlag and Export are required single-character columns, unlike most of
            // the other one-character settings, which are optional.
            Property(entity => entity.MaterialPriceFlag)
                .HasColumnName("disp_material_price_flag")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Export)
                .HasColumnName("ch_export")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.DiscountFree)
                .HasColumnName("int_discount_free")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // HalfNum is one character and Cardid up to 15; both are optional.
            Property(entity => entity.HalfNum)
                .HasColumnName("ch_half_num")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Cardid)
                .HasColumnName("vch_cardid")
                .HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();

            // Dcbac is stored in num_dcb_ac as an optional decimal of length 9.
            Property(entity => entity.Dcbac)
                .HasColumnName("num_dcb_ac")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // OperRoleNo holds a two-character role code in the same form as RoleNo in
            // selrofen_sys_oper_role.
            Property(entity => entity.OperRoleNo)
                .HasColumnName("ch_oper_roleno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            // ModifyStockPrice, ModifyTransPrice and HomeDataAuth are optional one-character
            // settings.
            Property(entity => entity.ModifyStockPrice)
                .HasColumnName("ch_modify_stockprice")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.ModifyTransPrice)
               .HasColumnName("ch_modify_transprice")
               .HasRequired(false)
               .HasMaxLength(1)
               .AddToEntityMapping();

            Property(entity => entity.HomeDataAuth)
                .HasColumnName("home_data_auth")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // DisplayInpriceFlag and DisplayTransPrice are required, so together with
            // MaterialPriceFlag and Export there are four required single-character columns.
            Property(entity => entity.DisplayInpriceFlag)
                .HasColumnName("disp_inprice_flag")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();
            Property(entity => entity.DisplayTransPrice)
             .HasColumnName("disp_transprice_flag")
             .HasRequired()
             .HasMaxLength(1)
             .AddToEntityMapping();
            // Sxid is optional text of up to 50 characters.
            Property(entity => entity.Sxid)
             .HasColumnName("sxid")
             .HasRequired(false)
             .HasMaxLength(50)
             .AddToEntityMapping();

            // AllBranchData is another optional single character, stored in ch_allbranchdata.
            Property(entity => entity.AllBranchData)
           .HasColumnName("ch_allbranchdata")
           .HasRequired(false)
           .HasMaxLength(1)
           .AddToEntityMapping();
            // HomePage is the only mapping here with no maximum length set.
            Property(x => x.HomePage)
                .HasColumnName("int_homepage")
                .HasRequired(false)
                .AddToEntityMapping();

            // Runs once, after all 26 property chains have been added.
            AddToEntityMapping();

            #endregion
        }
    }
}
