/*
 * Builds the mapping of PrintOrderDish onto cyhq_print_orderdish, binding four properties through
 * fluent chains and then adding the configuration.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
	public class PrintOrderDishMap : EntityMappingConfiguration<PrintOrderDish>
	{
		#region Constructors

		public PrintOrderDishMap()
		{
			Table("cyhq_print_orderdish");

			// BranchNo (length 4), DishNo (7) and Spec (20) all carry HasPrimaryKey, so a DishNo
			// under one BranchNo can appear once for each Spec value.
			this
				.Property(entity => entity.BranchNo)
				.HasColumnName("branchNo")
				.HasMaxLength(4)
				.HasPrimaryKey()
				.AddToEntityMapping();

			this
				.Property(entity => entity.DishNo)
				.HasColumnName("dishNo")
				.HasMaxLength(7)
				.HasPrimaryKey()
				.AddToEntityMapping();

			this
				.Property(entity => entity.Spec)
				.HasColumnName("dishSpec")
				.HasMaxLength(20)
				.HasPrimaryKey()
				.AddToEntityMapping();

			this
				.Property(entity => entity.PrintFlag)
				.HasColumnName("isPrintOrder")
				.HasMaxLength(1)
				.HasRequired(false)
				.AddToEntityMapping();

			this.AddToEntityMapping();
		}

		#endregion Constructors
	}
}
