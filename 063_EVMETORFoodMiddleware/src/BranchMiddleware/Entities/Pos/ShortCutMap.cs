/*
 * Maps ShortCut onto selrofen_u_short_cut, where each row pairs a button name with a current and a
 * default shortcut, each with its own parameter value; every column mapped here is limited to 20
 * characters.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos 
{
    public class ShortCutMap : EntityMappingConfiguration<ShortCut>
	{
		public ShortCutMap()
		{		
			//表名
            Table("selrofen_u_short_cut");
            // vch_btnname is the only key column, so each button name holds exactly one row of
            // shortcut settings.
            this.Property(entity => entity.VchBtnName).HasColumnName("vch_btnname").HasPrimaryKey().HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChFuncDesc).HasColumnName("ch_funcdesc").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            // The current and default shortcut codes are required, while their two parameter
            // columns and useType are marked not required.
            this.Property(entity => entity.ChCurrentShortCut).HasColumnName("ch_currentshortcut").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.IntCurrentShortCutV).HasColumnName("int_currentchortcutv").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ChDefaultShortCut).HasColumnName("ch_defaultshortcut").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.IntDefaultShortCutV).HasColumnName("int_defaultshortcutv").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.UseType).HasColumnName("useType").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
			this.AddToEntityMapping();
		}
	}
}
