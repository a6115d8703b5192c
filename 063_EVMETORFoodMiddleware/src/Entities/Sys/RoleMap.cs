/*
 * Maps Role to selrofen_sys_oper_role, keyed by a two-character role number, with an optional name
 * and system code.
 */
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    public class RoleMap:EntityMappingConfiguration<Role>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public RoleMap()
        {
            #region Table metadata

            Table("selrofen_sys_oper_role");

            // RoleNo uses the column name ch_oper_roleno and length 2, the same as OperRoleNo in
            // OperatorMap, so operator rows and role rows share the same code format.
            Property(entity => entity.RoleNo)
                .HasColumnName("ch_oper_roleno")
                .HasMaxLength(2)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.RoleName)
                .HasColumnName("vch_oper_rolename")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();

            Property(entity => entity.System)
                .HasColumnName("ch_system")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
