/*
 * Declares VipServerParameter, which has the same name, value and explanation shape as
 * VipParameter. It is mapped to table t_hq_m_parameter instead of t_m_parameter.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    [Serializable]
    public class VipServerParameter : BaseEntity
    {
        /// <summary>
        /// Gets or sets the parameter name
        /// </summary>
        public string VchParameter { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public string VchValue { get; set; }

        /// <summary>
        /// Gets or sets the note
        /// </summary>
        public string VchExplain { get; set; }

        /// <summary>
        ///是否最新
        /// </summary>
        public string IsNew { get; set; }

        #region Custom Properties
        #endregion

    }
    public class VipServerParameterMap : EntityMappingConfiguration<VipServerParameter>
    {
        public VipServerParameterMap()
        {
            // The table name is the only difference between this map and VipParameterMap; every
            // Property chain below matches it in column name, required flag and length.
            this.Table("t_hq_m_parameter");

            // vch_parameter is the key, so looking a parameter up by name yields at most one row.
            // vch_value is required and vch_explain is optional, and both are capped at 20
            // characters.
            this.Property(p => p.VchParameter)
                .HasColumnName("vch_parameter")
                .HasRequired(true)
                .HasPrimaryKey()
                .AddToEntityMapping();

            this.Property(p => p.VchValue)
                .HasColumnName("vch_value")
                .HasRequired(true)
                .HasMaxLength(20)
                .AddToEntityMapping();

            this.Property(p => p.VchExplain)
                .HasColumnName("vch_explain")
                .HasRequired(false)
                .HasMaxLength(20)
                .AddToEntityMapping();


            this.AddToEntityMapping();
        }
    }
}
