/*
 * Maps the t_fm_cash_detail entity to its table with Entity Framework's fluent API; it takes
 * effect once a model builder registers it.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_fm_cash_detailMap : EntityTypeConfiguration<t_fm_cash_detail>
    {
        public t_fm_cash_detailMap()
        {
            // Primary Key
            this.ToTable("t_fm_cash_detail");
            // flow_id alone is the key, so sheet_no is a plain column here and this mapping
            // declares no relation to the cash master.
            this.HasKey(entity => entity.flow_id);
            this.Property(entity => entity.sheet_no).HasColumnName("sheet_no").HasMaxLength(18);
            this.Property(entity => entity.fee_code).HasColumnName("fee_code").HasMaxLength(4);
            this.Property(entity => entity.fee_amount).HasColumnName("fee_amount");
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(100);
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            // IsNew stays in memory only: it gets no column and is never read from or written to
            // the table.
            this.Ignore(entity => entity.IsNew);
        }

    }
}
