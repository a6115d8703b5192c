/*
 * Maps the mess_t_mess_flow entity onto the table of the same name for Entity Framework 6, keyed
 * by flow_id alone. Each string property gets an explicit column name, equal to the property name,
 * and a length limit that SaveChanges validation checks, so an over-long value is rejected before
 * any SQL is sent. IsNew is left out of the mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class mess_t_mess_flowMap : EntityTypeConfiguration<mess_t_mess_flow>
    {
        public mess_t_mess_flowMap()
        {
            // Table & Column Mappings
            this.ToTable("mess_t_mess_flow");
            // flow_id has no Property call, so its column name comes from the property-name
            // convention, which also yields flow_id.
            this.HasKey(entity => entity.flow_id);

            // Properties
            this.Property(entity => entity.cust_no)
                .HasColumnName("cust_no").HasMaxLength(20);

            this.Property(entity => entity.group_no)
                .HasColumnName("group_no").HasMaxLength(4);

            this.Property(entity => entity.mobile)
                .HasColumnName("mobile").HasMaxLength(20);

            this.Property(entity => entity.oper_id)
                .HasColumnName("oper_id").HasMaxLength(6);

            this.Property(entity => entity.oper_date)
                .HasColumnName("oper_date");

            this.Property(entity => entity.send_date)
                .HasColumnName("send_date");

            // A message longer than 200 characters fails validation with
            // DbEntityValidationException when the context saves.
            this.Property(entity => entity.mess)
                .HasColumnName("mess").HasMaxLength(200);

            this.Property(entity => entity.region)
                .HasColumnName("region").HasMaxLength(1);

            this.Property(entity => entity.mess_id)
                .HasColumnName("mess_id");

            this.Property(entity => entity.memo)
                .HasColumnName("memo").HasMaxLength(100);

            this.Property(entity => entity.cust_name)
                .HasColumnName("cust_name").HasMaxLength(20);

            this.Property(entity => entity.plan_id)
                .HasColumnName("plan_id");

            this.Property(entity => entity.inout_type)
                .HasColumnName("inout_type").HasMaxLength(1);

            this.Property(entity => entity.error)
                .HasColumnName("error").HasMaxLength(200);

            this.Property(entity => entity.branch_no)
                .HasColumnName("branch_no").HasMaxLength(10);

            // Ignoring IsNew keeps it out of every generated query and update, so EF never reads
            // or writes it.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
