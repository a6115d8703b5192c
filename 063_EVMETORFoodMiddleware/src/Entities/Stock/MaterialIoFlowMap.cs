/*
 * Maps individual material stock movements onto t_st_material_io_flow, one row per material per
 * movement. The constructor configures each column before adding the entity mapping. A row records
 * a voucher, an operation type and a direction flag. It also holds the quantity and amount in the
 * movement's unit, plus the same figures converted to the base unit through a rate. VoucherNo,
 * OperType, MaterialNo, DeptNo, IOFlag and UnitNo are required, while the numeric quantity and
 * amount columns are optional in the mapping.
 */
namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 物料出入库详细映射
    /// </summary>
    public class MaterialIoFlowMap : EntityMappingConfiguration<MaterialIOFlow>
    {
        public MaterialIoFlowMap()
        {
            this.Table("t_st_material_io_flow");

            // FlowId is the key but, unlike the FlowId keys in StockPriceMap and
            // MaterialPriceLogMap, is configured without HasIdentity.
            Property(entity => entity.FlowId)
                .HasColumnName("int_flowID")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.Month)
                .HasColumnName("dt_month")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.VoucherNo)
                .HasColumnName("ch_voucherno")
                .HasRequired()
                .HasMaxLength(20)
                .AddToEntityMapping();

            // Two characters hold the operation type, for example CG for processing distribution
            // as noted on MaterialIOFlow.OperType.
            Property(entity => entity.OperType)
                .HasColumnName("vch_oper_type")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            Property(entity => entity.MaterialNo)
                .HasColumnName("ch_materialno")
                .HasRequired()
                .HasMaxLength(7)
                .AddToEntityMapping();

            // DeptNo here allows 12 characters, matching t_st_material_num but wider than the
            // 2-character department columns in the processing and price tables.
            Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasRequired()
                .HasMaxLength(12)
                .AddToEntityMapping();

            // IOFlag is an int whose values -1 (outbound) and 1 (inbound), as the entity comment
            // gives them, fit within the configured width of 2.
            Property(entity => entity.IOFlag)
                .HasColumnName("int_io_flag")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            Property(entity => entity.UnitNo)
                .HasColumnName("ch_unitno")
                .HasRequired()
                .HasMaxLength(3)
                .AddToEntityMapping();

            Property(entity => entity.Num)
                .HasColumnName("num_num")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Amt)
                .HasColumnName("num_amt")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.MaterialUnitNo)
                .HasColumnName("ch_material_unitno")
                .HasRequired(false)
                .HasMaxLength(3)
                .AddToEntityMapping();

            Property(entity => entity.Rate)
                .HasColumnName("num_rate")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            // Material and Amount are stored as separate columns and this mapping computes
            // neither. With Num 2, Rate 12 and Amt 30, the entity comments give Material 2 × 12 =
            // 24 and Amount 30 × 12 = 360, so the code that writes a row has to supply these
            // products itself.
            Property(entity => entity.Material)
                .HasColumnName("num_material")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Amount)
                .HasColumnName("num_amount")
                .HasRequired(false)
                .HasMaxLength(9)
                .AddToEntityMapping();

            Property(entity => entity.Audit)
                .HasColumnName("dt_audit")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // BranchNoIn holds the receiving branch, using the same 4-character width as BranchNo
            // above so branch codes from either column compare directly.
            Property(entity => entity.BranchNoIn)
                .HasColumnName("ch_branchno_in")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.Provider)
                .HasColumnName("vch_provider")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            Property(entity => entity.GroupType)
                .HasColumnName("ch_group_type")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.DayFlag)
                .HasColumnName("ch_dayflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
