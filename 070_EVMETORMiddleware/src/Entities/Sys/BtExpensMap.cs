namespace EVMETOR.Middleware.Entities.Sys
{
    using EVMETOR.Core.Data.Mapping;
    
    /// <summary>
    /// Maps BtExpens to selrofen_bt_expens. No goes to ch_no as the primary key and Expens goes to
    /// vch_expens, which is required.
    /// </summary>
    public class BtExpensMap : EntityMappingConfiguration<BtExpens>
    {
        public BtExpensMap()
        {
            this.Table("selrofen_bt_expens");

            // The two-character limit must agree with the width of ch_no; longer codes do not fit.
            this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Expens).HasColumnName("vch_expens").HasRequired(true).HasMaxLength(20).AddToEntityMapping();

            // Registers the finished mapping after both properties are added.
            base.AddToEntityMapping();
        }
    }

}
