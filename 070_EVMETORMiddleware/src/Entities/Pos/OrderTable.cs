/*
 * Defines the per-table order row stored in selrofen_u_table and maps its properties onto columns.
 * A row is keyed by bill number plus table number, so one bill can hold several table rows while
 * each table appears once per bill. Apart from the two keys, UUID is the only column marked
 * required. Every other column, including the upload flag, is optional and has its own length
 * limit. Most columns carry a type prefix, but BillnoMemo maps to billnomemo without one.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
 
    /// <summary>
    /// Holds seating, staff, cost and deposit values for one table within a bill and has no
    /// behaviour of its own.
    /// </summary>
    [Serializable]
    public class OrderTable : BaseEntity
    {
        #region SelrofenResto.SelrofenPos
        public virtual String Billno { get; set; }
        public virtual String TableNo { get; set; }
        public virtual String State { get; set; }
        /// <summary>
        /// The Int32 and Decimal members here read 0 when unset, although their columns are
        /// optional.
        /// </summary>
        public virtual Int32 Person { get; set; }
        public virtual String Memo { get; set; }
        public virtual String BillnoMemo { get; set; }
        public virtual String OperID { get; set; }
        public virtual String Waiter { get; set; }
        public virtual String MarkId { get; set; }
        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until set, while DtCancel stays null when
        /// there is no cancel time.
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        public virtual String Cancel { get; set; }
        public virtual DateTime? DtCancel { get; set; }
        public virtual Int32 Print { get; set; }
        public virtual Decimal Cost { get; set; }
        public virtual String PayNo { get; set; }
        public virtual Decimal Deposit { get; set; }
        /// <summary>
        /// Stored in ch_continue with up to 15 characters, the same limit as PayNo.
        /// </summary>
        public virtual String Continue { get; set; }
        public virtual String Workno { get; set; }
        public virtual String WayNo { get; set; }
        /// <summary>
        /// Optional here, whereas the ch_upflag column is required on selrofen_u_master and
        /// selrofen_u_other.
        /// </summary>
        public virtual String Upflag { get; set; }
        public virtual String ChOrigin { get; set; }
        /// <summary>
        /// Stored in vch_BanquetTypeNo with up to two characters.
        /// </summary>
        public virtual String BanquetTypeNo { get; set; }
        #endregion
        public OrderTable() { }
    }
    /// <summary>
    /// Maps OrderTable onto selrofen_u_table; bill number and table number together form the key.
    /// </summary>
    public class TableMap : EntityMappingConfiguration<OrderTable>
    {
        public TableMap()
        {
            this.Table("selrofen_u_table");
            //Define the entity properties with respective db table column name
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.MarkId).HasColumnName("vch_markid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Waiter).HasColumnName("vch_waiter").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Print).HasColumnName("int_print").HasRequired(false).AddToEntityMapping();
            // Cost and Deposit get no length or precision settings in this map.
            this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Deposit).HasColumnName("num_deposit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Continue).HasColumnName("ch_continue").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.WayNo).HasColumnName("ch_wayno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Limited to 40 characters, as in every map in these files that includes UUID.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.BillnoMemo).HasColumnName("billnomemo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.BanquetTypeNo).HasColumnName("vch_BanquetTypeNo").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // Finalises the configuration once all columns have been added.
            this.AddToEntityMapping();
        }
    }
}
