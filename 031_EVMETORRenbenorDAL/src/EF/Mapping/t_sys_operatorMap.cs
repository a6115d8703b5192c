using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Operators, one row per operator code (the start reads 1001 through it to open the model).
    /// </summary>
    public class t_sys_operatorMap : EntityTypeConfiguration<t_sys_operator>
    {
        public t_sys_operatorMap()
        {
            this.ToTable("t_sys_operator");
            this.HasKey(entity => entity.oper_id);
            // IsNew is kept in memory only.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
