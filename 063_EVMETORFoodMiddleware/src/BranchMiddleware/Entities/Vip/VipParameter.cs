/*
 * Declares the VipParameter entity, which holds a name, a value and an explanation. It is mapped
 * to table t_m_parameter, with the name column vch_parameter as primary key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    [Serializable]
    public class VipParameter : BaseEntity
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
    public class VipParameterMap : EntityMappingConfiguration<VipParameter>
    {
        public VipParameterMap()
        {
            this.Table("t_m_parameter");

            // The parameter name is both required and the key, so each name has at most one row.
            // Value and explanation are each limited to 20 characters, and only the value is
            // required.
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
