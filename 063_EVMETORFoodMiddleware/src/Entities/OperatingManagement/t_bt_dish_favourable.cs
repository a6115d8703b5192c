/*
 * Holds rows for a dish and spec with a decimal Price1, a date range and a time range as separate
 * DateTime pairs, one string per weekday, and state and operator details, each row told apart by a
 * generated flow id. DishFavourableMap binds each property to a column of cyhq_bt_dish_favourable
 * through one fluent chain per column and a closing AddToEntityMapping call. DishFavourableBranch
 * refers to these rows by the same flow id.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishFavourable : BaseEntity
    {
        #region Attributes Key Strings

        public virtual int FlowId { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal Price1 { get; set; }

        public virtual DateTime BeginDate { get; set; }

        public virtual DateTime EndDate { get; set; }

        public virtual DateTime BeginTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        /// <summary>
        /// State, OperDate and OperId carry the Readonly attribute, and their columns are still
        /// listed in DishFavourableMap.
        /// </summary>
        [Readonly]
        public virtual string State { get; set; }

        [Readonly]
        public virtual DateTime OperDate { get; set; }

        [Readonly]
        public virtual string OperId { get; set; }

        #endregion
    }

    public class DishFavourableMap : EntityMappingConfiguration<DishFavourable>
    {
        public DishFavourableMap()
        {
            this.Table("cyhq_bt_dish_favourable");
            
            // FlowId is the sole key and is marked HasIdentity, so rows are told apart by this
            // number rather than by dish and spec, and the same dish and spec may appear in
            // several rows.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowID").HasMaxLength(4).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // DishNo is the only column besides the key that is marked required; every other
            // column is marked not required.
            this.Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Price1).HasColumnName("num_price1").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // The start of the time range is dt_begintime here, where the allowance table uses
            // dt_starttime.
            this.Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // ch_state is one character long, like State in selrofen_bt_promotion.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
