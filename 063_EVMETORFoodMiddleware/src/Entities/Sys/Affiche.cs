/*
 * Describes a serializable entity with eight properties and a map that ties each one to a column
 * of table selrofen_sys_affiche. The map's constructor does all the work. It names the table, then
 * runs one fluent chain per property that sets the column name, the length limit and either
 * primary-key or not-required status, ending each chain with AddToEntityMapping. It finally calls
 * AddToEntityMapping on itself. No is the only key column; the other seven are marked not
 * required, so a row may hold nulls in any of them.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
using System.Linq.Expressions;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// OperDate is DateTime?, so a row without a date gives null rather than DateTime.MinValue;
    /// every other property is a string.
    /// </summary>
    [Serializable]
    public class Affiche : BaseEntity
    {
        /// <summary>
        /// ch_no
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// vch_title
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// dt_operdate
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// vch_memo
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// vch_operid
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// vch_addressee
        /// </summary>
        public virtual string Addressee { get; set; }

        /// <summary>
        /// ch_transflag
        /// </summary>
        public virtual string TransFlag { get; set; }

        /// <summary>
        /// ch_operaddresses
        /// </summary>
        public virtual string OperAddressee { get; set; }

    }

    /// <summary>
    /// No is capped at 12 characters, TransFlag at a single character and OperAddressee at 8192,
    /// the widest column in this map.
    /// </summary>
    public class AfficheMap : EntityMappingConfiguration<Affiche>
    {
        /// <summary>
        /// Follows the same order as the other maps here: Table first, then the property chains,
        /// then the parameterless AddToEntityMapping. New properties belong above that final call.
        /// </summary>
        public AfficheMap()
        {
            this.Table("selrofen_sys_affiche");

            //ch_no
            this.Property(entity => entity.No).HasColumnName("ch_no")
                          .HasMaxLength(12).HasPrimaryKey()
                          .AddToEntityMapping();
            //vch_title
            this.Property(entity => entity.Title).HasColumnName("vch_title")
                          .HasRequired(false).HasMaxLength(30)
                          .AddToEntityMapping();

            //dt_operdate
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate")
                             .HasRequired(false).HasMaxLength(8)
                             .AddToEntityMapping();

            //vch_memo
            this.Property(entity => entity.Memo).HasColumnName("vch_memo")
                             .HasRequired(false).HasMaxLength(300)
                             .AddToEntityMapping();

            //vch_operid
            this.Property(entity => entity.OperId).HasColumnName("vch_operid")
                             .HasRequired(false).HasMaxLength(10)
                             .AddToEntityMapping();

            //vch_addressee
            this.Property(entity => entity.Addressee).HasColumnName("vch_addressee")
                             .HasRequired(false).HasMaxLength(100)
                             .AddToEntityMapping();

            //ch_transflag
            this.Property(entity => entity.TransFlag).HasColumnName("ch_transflag")
                             .HasRequired(false).HasMaxLength(1)
                             .AddToEntityMapping();

            //ch_operaddresses
            this.Property(entity => entity.OperAddressee).HasColumnName("ch_operaddresses")
                             .HasRequired(false).HasMaxLength(8192)
                             .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
