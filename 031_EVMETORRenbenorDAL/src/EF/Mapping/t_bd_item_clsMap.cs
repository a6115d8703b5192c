using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Item classes, one row per class number.
    /// </summary>
    public class t_bd_item_clsMap : EntityTypeConfiguration<t_bd_item_cls>
    {
        public t_bd_item_clsMap()
        {
            this.ToTable("t_bd_item_cls");
            this.HasKey(entity => entity.item_clsno);
            // IsNew is kept in memory only; the table has no oper_date.
            this.Ignore(entity => entity.IsNew);
            this.Ignore(entity => entity.oper_date);
        }
    }
}
