using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Gift certificates, one row per certificate number.
    /// </summary>
    public class t_rm_gift_certificateMap : EntityTypeConfiguration<t_rm_gift_certificate>
    {
        public t_rm_gift_certificateMap()
        {
            this.ToTable("t_rm_gift_certificate");
            this.HasKey(entity => entity.giftcert_no);
        }
    }
}
