using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Head office's codes, one row per type and code (the department box of the production sheets reads type DP).
    /// </summary>
    public class t_bd_base_codeMap : EntityTypeConfiguration<t_bd_base_code>
    {
        public t_bd_base_codeMap()
        {
            this.ToTable("t_bd_base_code");
            this.HasKey(entity => new { entity.type_no, entity.code_id });
            // IsNew is kept in memory only.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
