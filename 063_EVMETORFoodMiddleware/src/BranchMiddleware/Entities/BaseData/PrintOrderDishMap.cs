/*
 * Binds PrintOrderDish to cyhq_print_orderdish with a composite key of three columns, branchNo,
 * dishNo and dishSpec, each marked by its own HasPrimaryKey call. It also maps the optional
 * one-character isPrintOrder flag. As in the other maps, the constructor names the table, runs one
 * chain per property ending in AddToEntityMapping, and then calls AddToEntityMapping once more.
 */
using Branch = EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;



namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    ///<summary>
    ///映射到标签菜品(:PrintOrderDish)的实体。
    ///</summary>
    public class PrintOrderDishMap : Branch.Mapping.EntityMappingConfiguration<PrintOrderDish>
    {
        public PrintOrderDishMap()
        {
            Table("cyhq_print_orderdish");


            // The column names here are camelCase and have no ch_ prefix, so they must match the
            // table exactly as written.
            this.Property<string>(entity => entity.BranchNo).
                HasColumnName("branchNo").
                HasMaxLength(4).HasPrimaryKey().
                AddToEntityMapping();


            this.Property<string>(entity => entity.DishNo).
                HasColumnName("dishNo").
                HasMaxLength(7).HasPrimaryKey().
                AddToEntityMapping();


            // Spec is part of the key, so two rows for the same branch and dish can differ only by
            // spec. The column is named dishSpec and allows 20 characters.
            this.Property<string>(entity => entity.Spec).
                HasColumnName("dishSpec").
                HasMaxLength(20).HasPrimaryKey().
                AddToEntityMapping();


            this.Property<string>(entity => entity.PrintFlag).
                HasColumnName("isPrintOrder").
                HasMaxLength(1).HasRequired(false).
                AddToEntityMapping();

            // This closing call comes after the last property chain, as in the other maps.
            AddToEntityMapping();
        }
    }
}
