/*
 * Configures the Entity Framework mapping of the function entity to t_rm_function, where branch_no
 * and func_id together identify a row, so the same func_id can repeat across branches.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

// ReSharper disable InconsistentNaming
namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// 权限表
    /// </summary>
    public class t_rm_functionMap : EntityTypeConfiguration<t_rm_function>
    {
        public t_rm_functionMap()
        {
            // Table & Column Mappings
            ToTable("t_rm_function");

            HasKey(entity => new {entity.branch_no, entity.func_id});
            Property(entity => entity.func_name).HasColumnName("func_name").IsRequired().HasMaxLength(20);
            Property(entity => entity.func_udname).HasColumnName("func_udname").HasMaxLength(20);
            // func_name, pos_key and flag are required; pos_key allows up to 10 characters and
            // flag at most 1, so a longer value fails validation on save.
            Property(entity => entity.pos_key).HasColumnName("pos_key").IsRequired().HasMaxLength(10);
            Property(entity => entity.flag).HasColumnName("flag").IsRequired().HasMaxLength(1);
            Property(entity => entity.type).HasColumnName("type").HasMaxLength(1);
            Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(20);
            Property(entity => entity.other1).HasColumnName("other1").HasMaxLength(20);

            #region 实体类中不存在的字段

            Ignore(entity => entity.IsNew);

            #endregion
        }
    }
}
