/*
 * Defines DishMaterial, a serializable row of t_stbr_dish_material, and DishMaterialMap, which
 * binds each of the eleven properties DishMaterial declares to a column. The map's constructor
 * first names the table, then runs one Property chain per property that sets the column name and
 * its limits and ends in AddToEntityMapping, and finally calls AddToEntityMapping for the entity
 * itself. FlowID and Materialno are both marked as keys, so a row is identified by the two values
 * together, while Dishno is an ordinary column.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class DishMaterial : BaseEntity
    {
        /// <summary>
        /// FlowID is the only member mapped with HasIdentity, and it also forms the key together
        /// with Materialno; as a long it can never hold null.
        /// </summary>
        public virtual long FlowID { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Materialno { get; set; }
        /// <summary>
        /// Num, Amount and Real are nullable decimals, matching HasRequired(false) on their
        /// columns, and the map gives them no length limit.
        /// </summary>
        public virtual decimal? Num { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Master { get; set; }
        public virtual string Numtype { get; set; }
        public virtual string Deptno { get; set; }
        public virtual decimal? Real { get; set; }
        public virtual string ReduceFlag { get; set; }

        public DishMaterial()
        { }
    }

    /// <summary>
    /// t_stbr_dish_material
    /// </summary>
    public class DishMaterialMap : EntityMappingConfiguration<DishMaterial>
    {
        public DishMaterialMap()
        {
            this.Table("t_stbr_dish_material");

            this.Property(p => p.FlowID).HasColumnName("int_flowid")
                                       .HasIdentity()
                                       .HasPrimaryKey()
                                       .AddToEntityMapping();

            this.Property(p => p.Spec).HasColumnName("vch_spec")
                                      .HasMaxLength(20)
                                      .AddToEntityMapping();
            this.Property(p => p.Dishno).HasColumnName("ch_dishno")
                                      .HasMaxLength(7)
                                      .AddToEntityMapping();
            // The 7-character limit on ch_materialno is the same one DishMap uses for its
            // ch_materialno column.
            this.Property(p => p.Materialno).HasColumnName("ch_materialno")
                                       .HasMaxLength(7)
                                       .HasPrimaryKey()
                                       .AddToEntityMapping();
            this.Property(p => p.Num).HasColumnName("num_num")
                                     .HasRequired(false)
                                     .AddToEntityMapping();
            this.Property(p => p.Amount).HasColumnName("num_amount")
                                        .HasRequired(false)
                                       .AddToEntityMapping();
            // Master, Numtype and ReduceFlag are optional single-character columns, and Deptno is
            // an optional column of up to two characters.
            this.Property(p => p.Master).HasColumnName("ch_master")
                                        .HasRequired(false)
                                        .HasMaxLength(1)
                                       .AddToEntityMapping();
            this.Property(p => p.Numtype).HasColumnName("ch_numtype")
                                        .HasRequired(false)
                                        .HasMaxLength(1)
                                       .AddToEntityMapping();
            this.Property(p => p.Deptno).HasColumnName("ch_deptno")
                                        .HasRequired(false)
                                        .HasMaxLength(2)
                                       .AddToEntityMapping();
            this.Property(p => p.Real).HasColumnName("num_real")
                                        .HasRequired(false)
                                       .AddToEntityMapping();
            this.Property(p => p.ReduceFlag).HasColumnName("ch_reduce_flag")
                                        .HasRequired(false)
                                        .HasMaxLength(1)
                                       .AddToEntityMapping();
            // Runs once, after every Property chain above, to register the mapping for the entity
            // as a whole.
            this.AddToEntityMapping();
        }
    }
}
