/*
 * Configures storage of ExpensFlow records in selrofen_u_expens_flow. Each property is bound to a
 * column of the same name with its length and required flag and registered, and then the map is
 * registered once at the end.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// SHOP4-管理费用流水表 ExpensFlow Mapping
    /// </summary>
    public class ExpensFlowMap : EntityMappingConfiguration<ExpensFlow>
    {
        /// <summary>
        /// Only vch_expens, at most 20 characters, and UUID are marked required. int_flowID is an
        /// identity primary key, and num_amount and both date columns set no length.
        /// </summary>
        public ExpensFlowMap()
        {

            // 表名
            this.Table("selrofen_u_expens_flow");

            // PK
            // 流水号 #int_flowID
            this.Property(t => t.int_flowID)
                .HasColumnName("int_flowID")
                .HasIdentity()
                .HasPrimaryKey()
                .AddToEntityMapping();

            // 费用科目 #vch_expens
            this.Property(t => t.vch_expens)
                .HasColumnName("vch_expens")
                .HasMaxLength(20)
                .HasRequired(true)
                .AddToEntityMapping();

            // 使用部门 #ch_deptno
            this.Property(t => t.ch_deptno)
                .HasColumnName("ch_deptno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            // 费用金额 #num_amount
            this.Property(t => t.num_amount)
                .HasColumnName("num_amount")
                .HasRequired(false)
                .AddToEntityMapping();

            // 费用发生日期 #dt_date
            this.Property(t => t.dt_date)
                .HasColumnName("dt_date")
                .HasRequired(false)
                .AddToEntityMapping();

            // 经手人 #vch_audit
            this.Property(t => t.vch_audit)
                .HasColumnName("vch_audit")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            // 登记人 #vch_operID
            this.Property(t => t.vch_operID)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            // 录入时间 #dt_operdate
            this.Property(t => t.dt_operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .AddToEntityMapping();

            // 备注信息 #vch_memo
            this.Property(t => t.vch_memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(50)
                .AddToEntityMapping();

            // 上传标志0未上传1上传 #ch_upflag
            this.Property(t => t.ch_upflag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // UUID is inherited from BaseEntity rather than declared in ExpensFlow, and it is
            // bound here to a required column of up to 40 characters. DishSpecialMap, DishWarnMap
            // and DisprojectMasterMap do not bind it.
            this.Property(t => t.UUID)
                .HasColumnName("UUID")
                .HasRequired(true)
                .HasMaxLength(40)
                .AddToEntityMapping();

            // Kept after the UUID binding so that every column, inherited ones included, is
            // configured before the map is registered.
            AddToEntityMapping();

        }

    }

}
