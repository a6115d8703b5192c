/*
 * Describes a disproject master record and maps it onto selrofen_bt_disproject_master, keyed on
 * Ch_projectno. The entity holds a name, an optional date range and seven one-character weekday
 * flags. It also holds stop and dish flags, operator data and a franchisee number.
 * DisprojectMasterMap ties each property to its column, most with HasRequired(false), and finishes
 * with AddToEntityMapping.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class DisprojectMaster : BaseEntity
    {
        public virtual string Projectno { get; set; }

        public virtual string Projectname { get; set; }

        /// <summary>
        /// Begin and End are nullable, so a project can be stored without one or both bounds of its
        /// date range.
        /// </summary>
        public virtual DateTime? Begin { get; set; }

        public virtual DateTime? End { get; set; }

        /// <summary>
        /// This is one of seven weekday flags, Sun through Sat, each a single-character string in
        /// its own ch_ column.
        /// </summary>
        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tues { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string Friday { get; set; }

        public virtual string Sat { get; set; }

        public virtual string Stopflag { get; set; }

        public virtual string Mtypeno { get; set; }

        public virtual string Dishflag { get; set; }

        public virtual string Operid { get; set; }

        public virtual DateTime? Operdate { get; set; }

        public virtual string Mstart { get; set; }

        /// <summary>
        /// Mday is the only integer property here; it is stored in ch_mday with a max length of 4.
        /// </summary>
        public virtual int? Mday { get; set; }

        public virtual string Enablebirthday { get; set; }

        public virtual string FranchiseesNo { get; set; }
    }

    public class DisprojectMasterMap : EntityMappingConfiguration<DisprojectMaster>
    {
        public DisprojectMasterMap()
        {
            this.Table("selrofen_bt_disproject_master");
            // Projectno is the key and, unlike the other properties, has no HasRequired call.
            this.Property(entity => entity.Projectno).HasColumnName("Ch_projectno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Projectname).HasColumnName("Vch_projectname").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // The three DateTime? properties, Begin, End and Operdate, each get a max length of 8.
            this.Property(entity => entity.Begin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.End).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Mtypeno maps to ch_m_typeno and allows up to 4 characters.
            this.Property(entity => entity.Mtypeno).HasColumnName("ch_m_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Operid allows up to 7 characters.
            this.Property(entity => entity.Operid).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Mstart is one of only two properties marked HasRequired(true); Enablebirthday is the
            // other, so both must be supplied.
            this.Property(entity => entity.Mstart).HasColumnName("ch_mstart").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mday).HasColumnName("ch_mday").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Enablebirthday).HasColumnName("EnableBirthday").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // FranchiseesNo allows at most 2 characters.
            this.Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // Runs after all twenty properties are registered.
            this.AddToEntityMapping();
        }
    }
}
