/*
 * Declares an entity with an integer key and an optional name, plus a map binding both to columns
 * of one table: table name first, then each property, then the base registration.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace  EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Row of selrofen_cp_area, keyed by the integer IntAreaid.
    /// </summary>
    [Serializable]
    public   class CpArea : BaseEntity
    {
        public virtual int IntAreaid { get; set; }
        public virtual string ChName { get; set; }

        public CpArea()
        {

        }
    }
    public  class CpAreaMap : EntityMappingConfiguration<CpArea>
    {
     
        public CpAreaMap()
        {
            base.Table("selrofen_cp_area");

            // The int key declares no maximum length, unlike the string keys in the other maps
            // here.
            this.Property(entity => entity.IntAreaid).HasColumnName("int_areaid").HasPrimaryKey().AddToEntityMapping();//IntAreaid
            this.Property(entity => entity.ChName).HasColumnName("vch_name").HasRequired(false).HasMaxLength(30).AddToEntityMapping();//ChName


            base.AddToEntityMapping();
        }
    }
}
