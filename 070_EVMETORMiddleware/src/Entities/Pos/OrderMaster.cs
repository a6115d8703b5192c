/*
 * Defines the bill header row of selrofen_u_master as a serializable entity and maps each of its
 * properties onto one column. The key is the bill number alone, while OrderTable and OrderDishMemo
 * rows carry the same ch_billno column alongside further key columns. The map marks business mode,
 * business type, upload flag and the inherited UUID as required. It leaves the rest optional, with
 * length limits that run up to 500 characters for the discount memo.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
 
    /// <summary>
    /// Holds virtual properties only; column names differ from property names, so the map below is
    /// where storage is defined.
    /// </summary>
    [Serializable]
    public class OrderMaster : BaseEntity
    {
        #region SelrofenResto.SelrofenPos
        public virtual String Billno { get; set; }
        public virtual String State { get; set; }
        public virtual String Workno { get; set; }
        public virtual String OperID { get; set; }
        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until set, whereas DtCancel can stay null
        /// when there is no cancel time.
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        public virtual String Cancel { get; set; }
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// Hangbillno and FlowNo are Int32 and read 0 when unset, although their columns are
        /// optional.
        /// </summary>
        public virtual Int32 Hangbillno { get; set; }
        public virtual String Disproject { get; set; }
        public virtual String MainTableno { get; set; }
        public virtual String Busmode { get; set; }
        public virtual String Bustype { get; set; }
        public virtual String Upflag { get; set; }
        public virtual Int32 FlowNo { get; set; }
        public virtual String Business { get; set; }
        /// <summary>
        /// Stored in ch_billnoonline with up to 50 characters, separately from the key Billno.
        /// </summary>
        public virtual String ChBillnoOnLine { get; set; }
        public virtual String DiscountMemo { get; set; }
        #endregion
        public OrderMaster() { }
    }
    /// <summary>
    /// Maps OrderMaster onto selrofen_u_master with ch_billno as the only key.
    /// </summary>
    public class MasterMap : EntityMappingConfiguration<OrderMaster>
    {
        public MasterMap()
        {
            this.Table("selrofen_u_master");
            //Define the entity properties with respective db table column name
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChBillnoOnLine).HasColumnName("ch_billnoonline").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Hangbillno).HasColumnName("int_hangbillno").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Disproject).HasColumnName("vch_disproject").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.MainTableno).HasColumnName("ch_main_tableno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Busmode, Bustype and Upflag are the only required columns besides UUID; Bustype
            // allows two characters and the other two allow one.
            this.Property(entity => entity.Busmode).HasColumnName("ch_busmode").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.FlowNo).HasColumnName("int_flowNo").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Business).HasColumnName("ch_business").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            // DiscountMemo allows up to 500 characters, the longest limit in this map.
            this.Property(entity => entity.DiscountMemo).HasColumnName("vch_discountmemo").HasRequired(false).HasMaxLength(500).AddToEntityMapping();
            // Closes the configuration after all property mappings.
            this.AddToEntityMapping();
        }
    }
}
