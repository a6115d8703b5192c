/*
 * Maps Menu entries to cyhq_sys_Menu, where the columns carry the same names as their properties
 * except RedFlag, which is stored in red_flag. Id is the key; Name, ParentId, Type, Order and
 * SystemType are required, while Url, IconCls, RedFlag and GroupName are optional.
 */
using System;
using System.Linq;
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    public class MenuMap:EntityMappingConfiguration<Menu>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public MenuMap()
        {
            #region Table metadata

            Table("cyhq_sys_Menu");

            // Id has length 4, matching the int type and length 4 of MenuId in PermissionMap.
            Property(entity => entity.Id)
                .HasColumnName("Id")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.Name)
                .HasColumnName("Name")
                .HasRequired()
                .HasMaxLength(200)
                .AddToEntityMapping();

            Property(entity => entity.Url)
                .HasColumnName("Url")
                .HasRequired(false)
                .HasMaxLength(200)
                .AddToEntityMapping();

            // ParentId is required and non-nullable, so every entry stores some parent id value.
            Property(entity => entity.ParentId)
                .HasColumnName("ParentId")
                 .HasRequired()
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.IconCls)
                  .HasColumnName("IconCls")
                  .HasRequired(false)
                  .HasMaxLength(50)
                  .AddToEntityMapping();

            Property(entity => entity.Type)
              .HasColumnName("Type")
              .HasRequired()
              .HasMaxLength(4)
              .AddToEntityMapping();

            // Order is a required decimal mapped with a maximum length of 10.
            Property(entity => entity.Order)
            .HasColumnName("Order")
            .HasRequired()
            .HasMaxLength(10)
            .AddToEntityMapping();

            // SystemType is required text of up to 200 characters.
            Property(entity => entity.SystemType)
            .HasColumnName("SystemType")
            .HasRequired()
            .HasMaxLength(200)
            .AddToEntityMapping();

            // RedFlag holds one character at most.
            Property(entity => entity.RedFlag)
              .HasColumnName("red_flag")
              .HasRequired(false)
              .HasMaxLength(1)
              .AddToEntityMapping();

            Property(entity => entity.GroupName)
           .HasColumnName("GroupName")
           .HasRequired(false)
           .HasMaxLength(50)
           .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
