/*
 * Describes a dish allowance and how it is stored. DishAllowance holds an allowance number and
 * name, a dish and spec, a date range and a time range as separate DateTime pairs, decimal Amount
 * and Send, one string per weekday, a stop flag and operator details. DishAllowanceMap binds each
 * property to a column of selrofen_bt_dish_allowance. It names the table first, configures each
 * column through a fluent chain ending in AddToEntityMapping, and closes with AddToEntityMapping
 * on the map itself.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class DishAllowance : BaseEntity
    {
        #region Attributes Key Strings

        public virtual string AllowanceNo { get; set; }

        public virtual string AllowanceName { get; set; }

        public virtual string DishNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual DateTime DateBegin { get; set; }

        public virtual DateTime DateEnd { get; set; }

        public virtual DateTime StartTime { get; set; }

        public virtual DateTime EndTime { get; set; }

        public virtual decimal Amount { get; set; }

        public virtual decimal Send { get; set; }

        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string StopFlag { get; set; }

        public virtual string OperId { get; set; }

        public virtual DateTime OperDate { get; set; }

        #endregion
    }

    public class DishAllowanceMap : EntityMappingConfiguration<DishAllowance>
    {
        public DishAllowanceMap()
        {
            this.Table("selrofen_bt_dish_allowance");
            
            // AllowanceNo, DishNo and Spec together form the key, so one allowance can cover
            // several dishes and several specs of the same dish, each in its own row.
            this.Property(entity => entity.AllowanceNo).HasColumnName("ch_allowanceno").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.AllowanceName).HasColumnName("vch_allowancename").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            // ch_dishno allows 7 characters, the same length as the dish number columns of
            // cyhq_bt_dish_favourable and t_bt_dish_promotion_detail.
            this.Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // Every column after the three key columns is marked not required.
            this.Property(entity => entity.DateBegin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.DateEnd).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // The time range columns are dt_starttime and dt_endtime, while
            // cyhq_bt_dish_favourable names its start column dt_begintime.
            this.Property(entity => entity.StartTime).HasColumnName("dt_starttime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            // Send is a decimal like Amount and shares its maximum length of 9.
            this.Property(entity => entity.Send).HasColumnName("num_send").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.StopFlag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // vch_operID allows 6 characters, as vch_operid does in cyhq_bt_dish_favourable.
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
