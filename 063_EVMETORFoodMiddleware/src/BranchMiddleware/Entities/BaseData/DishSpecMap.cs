/*
 * Defines DishSpec, a serializable row of selrofen_bt_dish_spec, and DishSpecMap, which binds all
 * six of its properties to columns of that table before registering the entity mapping. ch_dishno
 * and vch_spec are both keys, so one dish can have several rows, one per spec. For example, dish
 * 0000001 with the specs Small and Large takes two rows.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class DishSpec : BaseEntity
    {
        public virtual string ChDishno { get; set; }
        public virtual string VchSpec { get; set; }
        /// <summary>
        /// The price columns num_price1, num_m_price1 and num_outprice have the same names as
        /// columns in DishMap; here each one is optional and nullable.
        /// </summary>
        public virtual decimal? NumPrice1 { get; set; }
        public virtual decimal? NumMPrice1 { get; set; }
        /// <summary>
        /// IntMaterialRate is a nullable long, the only integer value in this entity, and it is
        /// mapped as optional.
        /// </summary>
        public virtual long? IntMaterialRate { get; set; }
        public virtual decimal? NumOutprice { get; set; }

        public DishSpec()
        { }
    }

    /// <summary>
    /// selrofen_bt_dish_spec
    /// </summary>
    public class DishSpecMap : EntityMappingConfiguration<DishSpec>
    {
        public DishSpecMap()
        {
            this.Table("selrofen_bt_dish_spec");

            this.Property(p => p.ChDishno).HasColumnName("ch_dishno")
                                       .HasPrimaryKey()
                                       .AddToEntityMapping();
            this.Property(p => p.VchSpec).HasColumnName("vch_spec")
                                       .HasPrimaryKey()
                                      .AddToEntityMapping();
            this.Property(p => p.NumPrice1).HasColumnName("num_price1")
                                        .HasRequired(false)
                                       .AddToEntityMapping();
            this.Property(p => p.NumMPrice1).HasColumnName("num_m_price1")
                                        .HasRequired(false)
                                       .AddToEntityMapping();
            this.Property(p => p.IntMaterialRate).HasColumnName("int_material_rate")
                                          .HasRequired(false)
                                         .AddToEntityMapping();
            this.Property(p => p.NumOutprice).HasColumnName("num_outprice")
                                          .HasRequired(false)
                                         .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
