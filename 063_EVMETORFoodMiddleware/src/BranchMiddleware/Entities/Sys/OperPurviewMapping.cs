/*
 * Declares an operator-permission entity with three string members and maps it to table
 * selrofen_sys_oper_purview, keyed on the pair of operator ID and permission number.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    [Serializable]
    public class OperPurview : BaseEntity
    {
        public virtual string VchOperID { get; set; }

        public virtual string ChPurviewno { get; set; }

        public virtual string ChDetailflag { get; set; }
    }

    public class OperPurviewMap : EntityMappingConfiguration<OperPurview>
    {
        public OperPurviewMap()
        {
            Table("selrofen_sys_oper_purview");
            // This column and the next are both marked primary key, so one operator can hold many
            // permission numbers.
            Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.ChPurviewno).HasColumnName("ch_purviewno").HasPrimaryKey().AddToEntityMapping();

            // No required flag or length cap is set, so only the column name binds this member.
            this.Property(entity => entity.ChDetailflag).HasColumnName("ch_detailflag").AddToEntityMapping();

            AddToEntityMapping();
        }
    }

}
