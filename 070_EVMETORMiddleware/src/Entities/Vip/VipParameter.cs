/*
 * Maps a name/value setting row onto table t_m_parameter. VchParameter is the non-null key,
 * VchValue is a required value of up to 20 characters, and VchExplain is optional text of up to 20
 * characters. Unlike the other entities here, its properties are not virtual.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipParameter:BaseEntity
    {
        public string VchParameter { get; set; }

        public string VchValue { get; set; }

        public string VchExplain { get; set; }

        /// <summary>
        /// IsNew is the only property to which the map below gives no column.
        /// </summary>
        public string IsNew { get; set; }
    }

    public class VipParameterMap : EntityMappingConfiguration<VipParameter>
    {
        public VipParameterMap()
        {
            Table("t_m_parameter");

            Property(p => p.VchParameter).HasColumnName("vch_parameter").IsNullAllowed(false).HasPrimaryKey().AddToEntityMapping();

            Property(p => p.VchValue).HasColumnName("vch_value").IsNullAllowed(false).HasMaxLength(20).AddToEntityMapping();

            Property(p => p.VchExplain).HasColumnName("vch_explain").HasMaxLength(20).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
