/*
 * Maps Permission to cyhq_sys_Permission with all three properties marked as primary key, so a row
 * is unique only by the full user, menu and type combination, and the same user and menu may
 * appear once for each Type.
 */
using System;
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    public class PermissionMap:EntityMappingConfiguration<Permission>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public PermissionMap()
        {
            #region Table metadata

            Table("cyhq_sys_Permission");

            // UserId allows 40 characters, wider than the six-character operator ids used
            // elsewhere.
            Property(entity => entity.UserId)
                .HasColumnName("UserId")
                .HasMaxLength(40)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.MenuId)
                .HasColumnName("MenuId")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Type)
                .HasColumnName("Type")
                .HasMaxLength(10)
                .HasPrimaryKey()
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
