/*
 * Declares the dish favourable-price record and maps it to selrofen_bt_dish_favourable. The
 * allowance and promotion detail tables use composite keys, but this row is keyed by a single
 * identity column, FlowID. Dish and spec are therefore plain data columns, and the same dish and
 * spec pair may appear in several rows. Each row holds an optional price, nullable date and time
 * bounds, one single-character column per weekday and operator details; the mapping constructor
 * declares each property and finishes with one base.AddToEntityMapping call.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
    public class DishFavourable : BaseEntity
    {
        /// <summary>
        /// FlowID is a non-nullable long, so a new instance holds 0 until a value is assigned or
        /// read back; HasIdentity in the map marks it as the identity column.
        /// </summary>
        public virtual long FlowID{ get; set; }
        public virtual string Dishno{ get; set; }
        public virtual string Spec{ get; set; }
        /// <summary>
        /// Price1 is nullable and not required, so a row may exist with no price at all.
        /// </summary>
        public virtual decimal? Price1{ get; set; }
        public virtual DateTime? Begin{ get; set; }
        public virtual DateTime? End{ get; set; }
        /// <summary>
        /// These time bounds are named Begintime/Endtime to match dt_begintime/dt_endtime, while
        /// the allowance entity names its counterpart Starttime with the column dt_starttime.
        /// </summary>
        public virtual DateTime? Begintime{ get; set; }
        public virtual DateTime? Endtime{ get; set; }
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tues { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thurs { get; set; }
        public virtual string Friday { get; set; }
        public virtual string Sat { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }

        public DishFavourable()
        { }
    }

    public class DishFavourableMap : EntityMappingConfiguration<DishFavourable>
    {
        /// <summary>
        /// Maps to selrofen_bt_dish_favourable. Only FlowID and Dishno are required; everything else
        /// may be null.
        /// </summary>
        public DishFavourableMap()
        {
            this.Table("selrofen_bt_dish_favourable");
            this.Property(p => p.FlowID)
                .HasColumnName("int_flowID")
                .HasPrimaryKey()
                .HasIdentity()
                .AddToEntityMapping();
            // Apart from the key, Dishno is the only column marked required, and it is capped at 7
            // characters, the same limit the promotion detail map sets for ch_dishno.
            this.Property(p => p.Dishno)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .HasRequired()
                .AddToEntityMapping();
            // Spec is capped at 20 characters; in this table it is an ordinary optional column and
            // not part of any key.
            this.Property(p => p.Spec)
               .HasColumnName("vch_spec")
               .HasRequired(false)
               .HasMaxLength(20)
               .AddToEntityMapping();
            this.Property(p => p.Price1)
                .HasColumnName("num_price1")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(p => p.Begin)
                .HasColumnName("dt_begin")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(p => p.End)
                .HasColumnName("dt_end")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(p => p.Begintime)
               .HasColumnName("dt_begintime")
                .HasRequired(false)
               .AddToEntityMapping();
            this.Property(p => p.Endtime)
                .HasColumnName("dt_endtime")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(p => p.Sun)
                .HasColumnName("ch_sun")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Mon)
                .HasColumnName("ch_mon")
                .HasRequired(false)
               .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Tues)
                .HasColumnName("ch_tues")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Wed)
                .HasColumnName("ch_wed")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Thurs)
                .HasColumnName("ch_thurs")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Friday)
                .HasColumnName("ch_friday")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            this.Property(p => p.Sat)
                .HasColumnName("ch_sat")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            // Unlike the allowance map, OperId has no maximum length, and its column name is all
            // lower case (vch_operid).
            this.Property(p => p.OperId)
                .HasColumnName("vch_operid")
                .HasRequired(false)
                .AddToEntityMapping();
            this.Property(p => p.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .AddToEntityMapping();
            base.AddToEntityMapping();
        }

    }
}
