/*
 * Describes how BranchCustomTicketDetail is stored. The constructor names the table and then
 * registers all 26 properties of the entity, each with its column. Text columns get a length
 * limit, integer columns get none, and the two key columns get key marks. No property here is
 * marked required or optional. Each Property chain ends in AddToEntityMapping, and the constructor
 * ends with one more AddToEntityMapping call after every property has been added.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Maps BranchCustomTicketDetail to selrofen_pr_format_detail. Every property name here is the same
    /// as its column name, and Ft_no and Ft_de together form the key.
    /// </summary>
    public class BranchCustomTikectDetailMap : EntityMappingConfiguration<BranchCustomTicketDetail>
    {
        /// <summary>
        /// All configuration runs in this constructor, so each new instance repeats the same
        /// registrations in the same order.
        /// </summary>
        public BranchCustomTikectDetailMap()
        {
            //表名
            this.Table("selrofen_pr_format_detail");
            //主键
            this.Property(entity => entity.Ft_no).HasColumnName("Ft_no").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            // This is the second half of the composite key, so two rows may share an Ft_no as long
            // as their Ft_de values differ.
            this.Property(entity => entity.Ft_de).HasColumnName("Ft_de").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Ft_num).HasColumnName("Ft_num").AddToEntityMapping();
            // Ft_area, Ft_newline, ft_linetype, Ft_wideflag, Ft_enabled and Ft_value_type are each
            // limited to one character.
            this.Property(entity => entity.Ft_area).HasColumnName("Ft_area").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_item).HasColumnName("Ft_item").HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Ft_item_name).HasColumnName("Ft_item_name").HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Ft_item_type).HasColumnName("Ft_item_type").HasMaxLength(24).AddToEntityMapping();
            this.Property(entity => entity.Ft_caption).HasColumnName("Ft_caption").HasMaxLength(64).AddToEntityMapping();
            this.Property(entity => entity.Ft_data_type).HasColumnName("Ft_data_type").HasMaxLength(24).AddToEntityMapping();
            this.Property(entity => entity.Ft_data_fr).HasColumnName("Ft_data_fr").HasMaxLength(24).AddToEntityMapping();
            this.Property(entity => entity.Ft_font_type).HasColumnName("Ft_font_type").AddToEntityMapping();
            this.Property(entity => entity.Ft_row_spacing).HasColumnName("Ft_row_spacing").AddToEntityMapping();
            this.Property(entity => entity.Ft_alignment).HasColumnName("Ft_alignment").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Ft_itemwidth).HasColumnName("Ft_itemwidth").AddToEntityMapping();
            this.Property(entity => entity.Ft_overflag).HasColumnName("Ft_overflag").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Ft_newline).HasColumnName("Ft_newline").HasMaxLength(1).AddToEntityMapping();
            // Ft_remark allows 255 characters, the widest limit in this map, and Ft_caption is
            // next at 64.
            this.Property(entity => entity.Ft_remark).HasColumnName("Ft_remark").HasMaxLength(255).AddToEntityMapping();
            this.Property(entity => entity.Ft_nsum).HasColumnName("Ft_nsum").AddToEntityMapping();
            this.Property(entity => entity.Ft_font_color).HasColumnName("Ft_font_color").AddToEntityMapping();
            // ft_note, ft_max and ft_linetype keep lowercase names. The column comes from the
            // explicit string, so renaming the property leaves the column name unchanged.
            this.Property(entity => entity.ft_note).HasColumnName("ft_note").HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.ft_max).HasColumnName("ft_max").AddToEntityMapping();
            this.Property(entity => entity.ft_linetype).HasColumnName("ft_linetype").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_wideflag).HasColumnName("Ft_wideflag").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_logo_height).HasColumnName("Ft_logo_height").AddToEntityMapping();
            this.Property(entity => entity.Ft_enabled).HasColumnName("Ft_enabled").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_value_type).HasColumnName("Ft_value_type").HasMaxLength(1).AddToEntityMapping();

            // This runs once, after all 26 property registrations.
            this.AddToEntityMapping();
        }
    }
}
