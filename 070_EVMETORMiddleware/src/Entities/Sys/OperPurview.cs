/*
 * Binds each pairing of an operator ID and a purview number to the selrofen_sys_oper_purview
 * table, with a detail flag for each pairing.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// operid/purviewno
    /// </summary>
    [Serializable]
    public class OperPurview : BaseEntity
    {
        public virtual string VchOperID { get; set; }

        public virtual string ChPurviewno { get; set; }

        public virtual string ChDetailflag { get; set; }

    }

    /// <summary>
    /// operid/purviewno表
    /// </summary>
    public class OperPurviewMap : EntityMappingConfiguration<OperPurview>
    {
        public OperPurviewMap()
        {
            this.Table("selrofen_sys_oper_purview");
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasPrimaryKey().AddToEntityMapping();
            // Both properties are marked as key, so a row is identified by the operator and
            // purview pair together, and one operator can hold many purview numbers.
            this.Property(entity => entity.ChPurviewno).HasColumnName("ch_purviewno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChDetailflag).HasColumnName("ch_detailflag").AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
