/*
 * Registers how ticket print format records map onto the selrofen_pr_format table. The constructor
 * names the table first, then gives each property a column name, an optional maximum length and a
 * key flag, and last calls AddToEntityMapping on the whole configuration.
 */
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Maps the ticket print format table; only the properties registered here are read from or
    /// written to selrofen_pr_format.
    /// </summary>
    public class BranchCustomTikectMasterMap : EntityMappingConfiguration<BranchCustomTicketMaster>
    {
        public BranchCustomTikectMasterMap()
        {
            this.Table("selrofen_pr_format");
            // Ft_no is the sole key column, so each format row is identified by this value of up
            // to 10 characters.
            this.Property(entity => entity.Ft_no).HasColumnName("Ft_no").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Ft_name).HasColumnName("Ft_name").HasMaxLength(50).AddToEntityMapping();
            // Ft_type, Ft_enabled, Ft_init and Ft_head are each limited to one character.
            this.Property(entity => entity.Ft_type).HasColumnName("Ft_type").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_enabled).HasColumnName("Ft_enabled").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Ft_init).HasColumnName("Ft_init").HasMaxLength(1).AddToEntityMapping();
            // Ft_left, Ft_width and int_num carry no HasMaxLength call, unlike the other columns
            // here.
            this.Property(entity => entity.Ft_left).HasColumnName("Ft_left").AddToEntityMapping();
            this.Property(entity => entity.Ft_width).HasColumnName("Ft_width").AddToEntityMapping();
            this.Property(entity => entity.Ft_head).HasColumnName("Ft_head").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.int_num).HasColumnName("int_num").AddToEntityMapping();
            // Ft_base_no has the same 10-character limit as the Ft_no key.
            this.Property(entity => entity.Ft_base_no).HasColumnName("Ft_base_no").HasMaxLength(10).AddToEntityMapping();
            // Called once, after all properties are registered, so the table name and every column
            // above are in place first.
            this.AddToEntityMapping();
        }
    }
}
