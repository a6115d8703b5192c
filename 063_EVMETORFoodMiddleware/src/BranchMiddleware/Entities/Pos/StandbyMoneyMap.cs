/*
 * Maps StandbyMoney onto selrofen_standby_money; apart from the key, every column is marked not
 * required, which matches the nullable date and amount properties on the entity.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos 
{
    public class StandbyMoneyMap : EntityMappingConfiguration<StandbyMoney>
	{
		public StandbyMoneyMap()
		{		
			//表名
            Table("selrofen_standby_money");
            // int_flowID is marked as identity as well as the single primary key, and unlike the
            // other columns it has no required flag or length set.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Operid).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Money).HasColumnName("num_money").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.AddToEntityMapping();
		}
	}
}
