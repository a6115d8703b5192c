/*
 * Maps pay-in detail rows to t_rm_payin_detail, keyed by flow_id, capping string lengths,
 * requiring sheet_no and keeping IsNew out of the database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_payin_detailMap : EntityTypeConfiguration<t_rm_payin_detail>
    {
        public t_rm_payin_detailMap()
        {
            this.ToTable("t_rm_payin_detail");
            this.HasKey(entity => entity.flow_id);
            // Attributes
            this.Property(entity => entity.memo)
                .HasColumnName("memo")
                .HasMaxLength(40);
            this.Property(entity => entity.casher_id)
                .HasColumnName("casher_id")
                .HasMaxLength(4);
            // sheet_no must be non-null and at most 18 characters; with EF's default validation,
            // SaveChanges rejects a row breaking either rule before any SQL runs.
            this.Property(entity => entity.sheet_no)
                .HasColumnName("sheet_no")
                .IsRequired()
                .HasMaxLength(18);
            this.Property(entity => entity.pay_way)
                .HasColumnName("pay_way")
                .HasMaxLength(3);
            // The numeric columns get only a name, so their type and nullability follow the
            // property types and EF conventions.
            this.Property(entity => entity.amount)
                .HasColumnName("amount");
            this.Property(entity => entity.par_value)
                .HasColumnName("par_value");
            this.Property(entity => entity.rate)
                .HasColumnName("rate");
            this.Ignore(entity => entity.IsNew);
        }
    }
}
