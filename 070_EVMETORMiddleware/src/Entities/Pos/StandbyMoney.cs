/*
 * Defines the selrofen_standby_money row as a serializable entity and maps its five properties
 * onto columns, keyed by an identity number.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
 
    [Serializable]
    public class StandbyMoney : BaseEntity
    {
        /// <summary>
        /// Int64 key marked as identity; it reads 0 until the row has been saved.
        /// </summary>
        public virtual Int64 FlowID { get; set; }
        public virtual String Operid { get; set; }
        /// <summary>
        /// Operdate and Money are nullable, so a missing time or amount stays null instead of
        /// taking a default value.
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        public virtual Decimal? Money { get; set; }
        public virtual String Flag { get; set; }
        public StandbyMoney() { }
    }
    /// <summary>
    /// Maps StandbyMoney onto selrofen_standby_money; this table has no UUID column in the mapping.
    /// </summary>
    public class StandbyMoneyMap : EntityMappingConfiguration<StandbyMoney>
    {
        public StandbyMoneyMap()
        {
            this.Table("selrofen_standby_money");
            //Define the entity properties with respective db table column name
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Operid).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Money).HasColumnName("num_money").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Closes the mapping after its four optional columns.
            this.AddToEntityMapping();
        }
    }
}
