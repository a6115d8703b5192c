/*
 * Maps Purview grants to selrofen_sys_oper_purview, where operator id, purview number and detail
 * flag together form the key, so one operator can hold the same purview number once for each
 * detail flag value.
 */
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Food.Middleware.Entities;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    public class PurviewMap:EntityMappingConfiguration<Purview>
    {
        /// <summary>
        /// Maps the.
        /// </summary>
        public PurviewMap()
        {
            #region Table metadata

            Table("selrofen_sys_oper_purview");

            Property(entity => entity.OperId)
                .HasColumnName("vch_operID")
                .HasMaxLength(6)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // PurviewNo allows four characters, while BranchFuncMap gives ch_purviewno a length of
            // 40.
            Property(entity => entity.PurviewNo)
                .HasColumnName("ch_purviewno")
                .HasMaxLength(4)
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.DetailFlag)
                .HasColumnName("ch_detailflag")
                .HasMaxLength(1)
                .HasPrimaryKey()
                .AddToEntityMapping();

            AddToEntityMapping();

            #endregion
        }
    }
}
