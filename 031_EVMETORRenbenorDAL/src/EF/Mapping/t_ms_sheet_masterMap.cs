using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model.Mft;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Production sheet headers (ME/RE/MC/MB/MK), one row per sheet number.
    /// </summary>
    public class t_ms_sheet_masterMap : EntityTypeConfiguration<t_ms_sheet_master>
    {
        public t_ms_sheet_masterMap()
        {
            this.ToTable("t_ms_sheet_master");
            this.HasKey(entity => entity.sheet_no);
        }
    }
}
