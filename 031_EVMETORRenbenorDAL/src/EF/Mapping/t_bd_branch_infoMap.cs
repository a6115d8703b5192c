using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Stores and warehouses, one row per branch number (the warehouse boxes of the production sheets).
    /// </summary>
    public class t_bd_branch_infoMap : EntityTypeConfiguration<t_bd_branch_info>
    {
        public t_bd_branch_infoMap()
        {
            this.ToTable("t_bd_branch_info");
            this.HasKey(entity => entity.branch_no);
            // Status (used in a sheet) and IsNew are kept in memory only; the table has no oper_date.
            this.Ignore(entity => entity.Status);
            this.Ignore(entity => entity.IsNew);
            this.Ignore(entity => entity.oper_date);
        }
    }
}
