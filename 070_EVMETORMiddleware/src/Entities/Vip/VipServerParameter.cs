/*
 * Has the same key/value shape and column rules as the t_m_parameter entity but is bound to table
 * t_hq_m_parameter, so a change to one map does not carry over to the other. Its properties are
 * not virtual.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    [Serializable]
    public class VipServerParameter : BaseEntity
    {
        public string VchParameter { get; set; }

        public string VchValue { get; set; }

        public string VchExplain { get; set; }

        /// <summary>
        /// IsNew is declared here but is not registered in the map below.
        /// </summary>
        public string IsNew { get; set; }
    }

    public class VipServerParameterMap : EntityMappingConfiguration<VipServerParameter>
    {
        public VipServerParameterMap()
        {
            Table("t_hq_m_parameter");

            Property(p => p.VchParameter).HasColumnName("vch_parameter").IsNullAllowed(false).HasPrimaryKey().AddToEntityMapping();
            Property(p => p.VchValue).HasColumnName("vch_value").IsNullAllowed(false).HasMaxLength(20).AddToEntityMapping();

            Property(p => p.VchExplain).HasColumnName("vch_explain").HasMaxLength(20).AddToEntityMapping();

            AddToEntityMapping();
        }
    }

}
