/*
 * Maps three voucher-batch record types onto their database tables: GenTicketMap covers the
 * GenTicket entity, and GenTicketAddtion and GenTicketUse are each declared here next to their own
 * map. Each map constructor does the same three things in order. It names the table, binds every
 * property to a column with its length, key and required settings, and then calls
 * AddToEntityMapping. All three tables share a ch_genticketno column of up to 12 characters. It is
 * the only key of the batch table and one half of a composite key in the other two.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps the voucher batch entity onto selrofen_u_gen_ticket. The batch number is the single key,
    /// and every other column except ticket number and face amount may be null.
    /// </summary>
    public class GenTicketMap : EntityMappingConfiguration<GenTicket>
    {
        /// <summary>
        /// Properties are picked by lambda selectors, so renaming an entity property breaks
        /// compilation here instead of silently unmapping it. Column names are plain strings,
        /// though, and must match the table exactly.
        /// </summary>
        public GenTicketMap()
        {
            this.Table("selrofen_u_gen_ticket");
            // The key column has no HasRequired call, unlike every other column in this map. Its
            // length of 12 matches ch_genticketno in the addition and use tables.
            Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasMaxLength(12).HasPrimaryKey();
            Property(entity => entity.Ticketno).HasColumnName("ch_ticketno").HasRequired().HasMaxLength(4);
            Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired().HasMaxLength(4);
            Property(entity => entity.Beginvalid).HasColumnName("dt_begin_valid").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Endvalid).HasColumnName("dt_end_valid").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Operid).HasColumnName("ch_operid").HasRequired(false).HasMaxLength(6);
            Property(entity => entity.Prefixcode).HasColumnName("ch_prefix_code").HasRequired(false).HasMaxLength(12);
            Property(entity => entity.Snum).HasColumnName("ch_snum").HasRequired(false).HasMaxLength(5);
            Property(entity => entity.Enum).HasColumnName("ch_enum").HasRequired(false).HasMaxLength(5);
            Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasRequired(false).HasMaxLength(255);
            // This table calls the column int_putcount, while GenTicketAddtionMap binds the same
            // property name to num_putcount. Check column names when copying lines between the two
            // maps.
            Property(entity => entity.Putcount).HasColumnName("int_putcount").HasRequired(false).HasMaxLength(4);
            Property(entity => entity.Quantity).HasColumnName("num_quantity").HasRequired(false).HasMaxLength(4);
            Property(entity => entity.Busamt).HasColumnName("num_busamt").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.CAudit).HasColumnName("ch_audit").HasRequired(false).HasMaxLength(6);
            Property(entity => entity.DAudit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Ticketname).HasColumnName("ch_ticketname").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.Controlflag).HasColumnName("ch_controlflag").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Validflag).HasColumnName("ch_validflag").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Overflag).HasColumnName("ch_overflag").HasRequired(false).HasMaxLength(1);
            // Unlike the prefixed columns above, UseBeginTime and UseEndTime use the property
            // names themselves as column names.
            Property(entity => entity.UseBeginTime).HasColumnName("UseBeginTime").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.UseEndTime).HasColumnName("UseEndTime").HasRequired(false).HasMaxLength(20);
            Property(entity => entity.NumLength).HasColumnName("num_length").HasRequired(false).HasMaxLength(1);
            // use_week and use_ticket_amt keep their lower-case underscored property names, and
            // the same strings serve as the column names.
            Property(entity => entity.use_week).HasColumnName("use_week").HasRequired(false).HasMaxLength(10);
            Property(entity => entity.use_ticket_amt).HasColumnName("use_ticket_amt").HasRequired(false).HasMaxLength(10);
            Property(entity => entity.Randomflag).HasColumnName("random_flag").HasRequired(false).HasMaxLength(2);
            // Comes last, after the table name and every property are set, which is the same order
            // every map in these files follows.
            this.AddToEntityMapping();
        }
    }

    /// <summary>
    /// Rows are keyed by batch number plus Id, so one batch can have several addition rows, each
    /// told apart by its Id.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 团取券类型
    /// </summary>
    public class GenTicketAddtion : BaseEntity
    {
        public virtual string Genticketno { get; set; }
        public virtual int Id { get; set; }

        /// <summary>
        /// Beginvalid, Endvalid and Operdate are non-nullable DateTime and map to required columns,
        /// so a row built without setting them carries DateTime.MinValue.
        /// </summary>
        public virtual DateTime Beginvalid { get; set; }

        public virtual DateTime Endvalid { get; set; }
        public virtual int Putcount { get; set; }
        public virtual int Quantity { get; set; }
        public virtual string Prefixcode { get; set; }
        public virtual string Snum { get; set; }
        public virtual string Enum { get; set; }
        public virtual string Jumplist { get; set; }
        public virtual string Operid { get; set; }
        public virtual DateTime Operdate { get; set; }
        public virtual string Audit { get; set; }
        /// <summary>
        /// AuditDate is the only nullable property here and matches the only column in
        /// GenTicketAddtionMap marked HasRequired(false). Audit, beside it, is required.
        /// </summary>
        public virtual DateTime? AuditDate { get; set; }
        public virtual string State { get; set; }
    }
    public class GenTicketAddtionMap : EntityMappingConfiguration<GenTicketAddtion>
    {
        public GenTicketAddtionMap()
        {
            this.Table("selrofen_u_gen_ticketAddtion");
            Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasMaxLength(12).HasPrimaryKey();
            // A second HasPrimaryKey call makes the key composite, so only the pair of
            // ch_genticketno and int_id must be unique, not either column alone.
            Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey();
            // Every column from here on is marked required except dt_audit, unlike the mostly
            // optional columns of the batch table.
            Property(entity => entity.Beginvalid).HasColumnName("dt_begin_valid").HasRequired().HasMaxLength(8);
            Property(entity => entity.Endvalid).HasColumnName("dt_end_valid").HasRequired().HasMaxLength(8);
            Property(entity => entity.Putcount).HasColumnName("num_putcount").HasRequired().HasMaxLength(4);
            Property(entity => entity.Quantity).HasColumnName("num_quantity").HasRequired().HasMaxLength(4);
            Property(entity => entity.Prefixcode).HasColumnName("ch_prefix_code").HasRequired().HasMaxLength(12);
            Property(entity => entity.Snum).HasColumnName("ch_snum").HasRequired().HasMaxLength(5);
            Property(entity => entity.Enum).HasColumnName("ch_enum").HasRequired().HasMaxLength(5);
            Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasRequired().HasMaxLength(255);
            Property(entity => entity.Operid).HasColumnName("ch_operid").HasRequired().HasMaxLength(6);
            Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired().HasMaxLength(8);
            Property(entity => entity.Audit).HasColumnName("ch_audit").HasRequired().HasMaxLength(6);
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired().HasMaxLength(1);
            this.AddToEntityMapping();
        }
    }

    /// <summary>
    /// Links a voucher batch to a branch, with one row for each branch and batch pair.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 团取券使用门店
    /// </summary>
    public class GenTicketUse : BaseEntity
    {
        public virtual string Branchno { get; set; }
        public virtual string Genticketno { get; set; }
        public virtual string Flag { get; set; }
        public virtual string Trans { get; set; }
    }
    public class GenTicketUseMap : EntityMappingConfiguration<GenTicketUse>
    {
        public GenTicketUseMap()
        {
            this.Table("selrofen_u_gen_ticket_use");

            // Branchno and Genticketno together form the key, so the same batch can appear once
            // per branch and the same branch once per batch.
            Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey();
            Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasMaxLength(12).HasPrimaryKey();
            // Flag and Trans are both one-character required columns, the only non-key columns of
            // this table.
            Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired().HasMaxLength(1);
            Property(entity => entity.Trans).HasColumnName("ch_trans").HasRequired().HasMaxLength(1);
            this.AddToEntityMapping();
        }
    }
}
