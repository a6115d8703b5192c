/*
 * Pairs an entity with a map class that binds its two string properties to columns of one table.
 * The map's constructor names the table first, then registers each property, and calls the base
 * registration last.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace  EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    /// <summary>
    /// Row of selrofen_bt_expens, keyed by a two-character code No.
    /// </summary>
    [Serializable]
    public   class BtExpens : BaseEntity
    {
        public virtual string No { get; set; }
        public virtual string Expens { get; set; }

        public BtExpens()
        {

        }
    }
    public  class BtExpensMap : EntityMappingConfiguration<BtExpens>
    {
     
        public BtExpensMap()
        {
            base.Table("selrofen_bt_expens");

            // No is capped at two characters, and its key column declares a length but no required
            // flag.
            this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();//No
            this.Property(entity => entity.Expens).HasColumnName("vch_expens").HasRequired(true).HasMaxLength(20).AddToEntityMapping();//Expens


            base.AddToEntityMapping();
        }
    }
}
