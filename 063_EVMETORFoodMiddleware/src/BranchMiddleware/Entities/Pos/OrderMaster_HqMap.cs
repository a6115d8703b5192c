/*
 * Configures how OrderMaster_Hq rows are read from and written to the headquarters bill header
 * table, using the same fluent chains as MasterMap. Each chain names a column, marks it as key,
 * required or optional, gives strings a width, and adds itself with AddToEntityMapping. Every
 * property that OrderMaster_Hq declares is mapped, plus UUID from its base type. Column names and
 * widths match MasterMap, so any value that fits a branch column fits the headquarters column of
 * the same name.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
	public class OrderMaster_HqMap : EntityMappingConfiguration<OrderMaster_Hq>
	{
		public OrderMaster_HqMap()
		{
            // The headquarters table. The branch table is selrofen_u_master.
            this.Table("cyhq_u_master");
            // First half of the composite key. In MasterMap ch_billno alone is the key, but here a
            // bill is identified only by ch_billno together with ch_branchno.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            // Second key column. For example, bill B001 from branch 01 and bill B001 from branch
            // 02 become two rows, (B001, 01) and (B001, 02). Only a second B001 from branch 01
            // clashes with an existing key.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();

            //State
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //Workno
            this.Property(entity => entity.Workno)
                .HasColumnName("ch_workno")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            //OperID
            this.Property(entity => entity.OperID)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //OperDate
            this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .AddToEntityMapping();

            //Cancel
            this.Property(entity => entity.Cancel)
                .HasColumnName("vch_cancel")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            //DtCancel
            this.Property(entity => entity.DtCancel)
                .HasColumnName("dt_cancel")
                .HasRequired(false)
                .AddToEntityMapping();

            //Hangbillno
            this.Property(entity => entity.Hangbillno)
                .HasColumnName("int_hangbillno")
                .HasRequired(false)
                .AddToEntityMapping();

            //Disproject
            this.Property(entity => entity.Disproject)
                .HasColumnName("vch_disproject")
                .HasRequired(false)
                .HasMaxLength(40)
                .AddToEntityMapping();

            //MainTableno
            this.Property(entity => entity.MainTableno)
                .HasColumnName("ch_main_tableno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            //Busmode
            this.Property(entity => entity.Busmode)
                .HasColumnName("ch_busmode")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            //Bustype
            this.Property(entity => entity.Bustype)
                .HasColumnName("ch_bustype")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            //Upflag
            this.Property(entity => entity.Upflag)
                .HasColumnName("ch_upflag")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            //FlowNo
            this.Property(entity => entity.FlowNo)
                .HasColumnName("int_flowNo")
                .HasRequired(false)
                .AddToEntityMapping();

            //Business
            this.Property(entity => entity.Business)
                .HasColumnName("ch_business")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            //UUID
            this.Property(entity => entity.UUID)
                .HasColumnName("UUID")
                .HasRequired()
                .HasMaxLength(40)
                .AddToEntityMapping();

            //sx_id
            this.Property(entity => entity.sx_id)
                .HasColumnName("sx_id")
                .HasRequired(false)
                .HasMaxLength(50)
                .AddToEntityMapping();

            // Runs after every property chain, so the registration it makes for the whole entity
            // sees both key columns and all mapped properties. As in MasterMap, only Busmode,
            // Bustype, Upflag and UUID are marked required.
            this.AddToEntityMapping();
		}
	}
}
