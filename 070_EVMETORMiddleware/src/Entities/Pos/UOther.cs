/*
 * Defines the selrofen_u_other row as a serializable entity and maps its properties onto columns,
 * using an identity number as the only key. Apart from the key, the type code, the upload flag and
 * the inherited UUID are marked required. Amount, receiver, memo, operator and time are optional,
 * and amount and time are nullable in the class.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
 
    /// <summary>
    /// Follows the same shape as the other entities here, with virtual properties, no logic and
    /// column names kept in UOtherMap.
    /// </summary>
    [Serializable]
    public class UOther : BaseEntity
    {
        /// <summary>
        /// Int64 identity key; it reads 0 until the row has been saved.
        /// </summary>
        public virtual Int64 FlowID { get; set; }
        /// <summary>
        /// Stored in ch_type as a required code, so it must be non-null and at most one character
        /// long.
        /// </summary>
        public virtual String Type { get; set; }
        public virtual Decimal? Amount { get; set; }
        /// <summary>
        /// Receiver and OperID both allow six characters, the same width as the operator columns on
        /// the other tables.
        /// </summary>
        public virtual String Receiver { get; set; }
        public virtual String Memo { get; set; }
        public virtual String OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual String Upflag { get; set; }
        public UOther() { }
    }
    /// <summary>
    /// Maps UOther onto selrofen_u_other with the identity column as key.
    /// </summary>
    public class UOtherMap : EntityMappingConfiguration<UOther>
    {
        public UOtherMap()
        {
            this.Table("selrofen_u_other");
            //Define the entity properties with respective db table column name
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // Type is the only required column declared before the upload flag.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Receiver).HasColumnName("vch_receiver").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            // Upload flag is required here, unlike on selrofen_u_table.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // UUID comes from BaseEntity and is capped at 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            // Completes the map after all of its columns have been added.
            this.AddToEntityMapping();
        }
    }
}
