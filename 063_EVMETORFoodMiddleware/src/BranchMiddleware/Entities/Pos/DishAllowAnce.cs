/*
 * Declares the dish allowance record and maps it to the selrofen_bt_dish_allowance table. The
 * entity holds an allowance number and name, a dish and spec, two pairs of nullable date-time
 * bounds and two nullable amounts. It also holds one single-character column per weekday, a stop
 * flag and operator details. The mapping constructor declares every property in turn and calls
 * base.AddToEntityMapping once, after the last property.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data.Mapping;

    /// <summary>
    /// Marked serializable so instances can go through .NET binary serialization; the members
    /// declared here are strings, nullable DateTime and nullable decimal, and all of these types
    /// are serializable.
    /// </summary>
    [Serializable]
    public class DishAllowAnce : BaseEntity
    {
        /// <summary>
        /// First part of the three-column key that AllowAnceMap builds with Dishno and Spec, so one
        /// allowance number can cover many dish and spec pairs.
        /// </summary>
        public virtual string Allowanceno
        {
            get;
            set;
        }

        public virtual string Allowancename
        {
            get;
            set;
        }

        public virtual string Dishno
        {
            get;
            set;
        }

        public virtual string Spec
        {
            get;
            set;
        }

        /// <summary>
        /// Begin/End and Starttime/Endtime are all nullable and mapped as not required, so a row
        /// may leave any bound unset; this class does not check that a start comes before its end.
        /// </summary>
        public virtual DateTime? Begin
        {
            get;
            set;
        }

        public virtual DateTime? End
        {
            get;
            set;
        }

        public virtual DateTime? Starttime
        {
            get;
            set;
        }

        public virtual DateTime? Endtime
        {
            get;
            set;
        }

        public virtual decimal? Amount
        {
            get;
            set;
        }

        public virtual decimal? Send
        {
            get;
            set;
        }

        /// <summary>
        /// Each weekday property maps to a one-character column, ch_sun through ch_sat; the values
        /// are kept as strings and are not read or interpreted here.
        /// </summary>
        public virtual string Sun
        {
            get;
            set;
        }

        public virtual string Mon
        {
            get;
            set;
        }

        public virtual string Tues
        {
            get;
            set;
        }

        public virtual string Wed
        {
            get;
            set;
        }

        public virtual string Thurs
        {
            get;
            set;
        }

        public virtual string Friday
        {
            get;
            set;
        }

        public virtual string Sat
        {
            get;
            set;
        }

        public virtual string Stopflag
        {
            get;
            set;
        }

        public virtual string OperID
        {
            get;
            set;
        }

        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        public DishAllowAnce()
        {

        }
    }

    public class AllowAnceMap : EntityMappingConfiguration<DishAllowAnce>
    {
        public AllowAnceMap()
        {
            this.Table("selrofen_bt_dish_allowance");

            // Allowanceno, Dishno and Spec each carry HasPrimaryKey, which makes a composite key;
            // two rows clash only when all three values match.
            this.Property(entity => entity.Allowanceno).HasColumnName("ch_allowanceno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Allowancename).HasColumnName("vch_allowancename").HasMaxLength(60).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Begin).HasColumnName("dt_begin").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.End).HasColumnName("dt_end").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Starttime).HasColumnName("dt_starttime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Endtime).HasColumnName("dt_endtime").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Send).HasColumnName("num_send").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sun).HasColumnName("ch_sun").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("ch_mon").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Tues).HasColumnName("ch_tues").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("ch_wed").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Friday).HasColumnName("ch_friday").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("ch_sat").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // OperID is capped at 6 characters, the widest limit in this map after Allowancename's
            // 60.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();


            // Runs once, after all twenty property chains have each ended with their own
            // AddToEntityMapping call.
            base.AddToEntityMapping();
        }
    }
}
