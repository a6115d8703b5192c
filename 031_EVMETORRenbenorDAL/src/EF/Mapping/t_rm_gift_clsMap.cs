/*
 * Maps rows of t_rm_gift_cls keyed only by gift_cls_no, and sets no lengths or required rules, so
 * column sizes and nullability come from EF conventions.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_gift_clsMap : EntityTypeConfiguration<t_rm_gift_cls>
    {
       public t_rm_gift_clsMap()
        {
            // Table
            this.ToTable("t_rm_gift_cls");
            // CPK
            this.HasKey(entity => new { entity.gift_cls_no});
            // Each column name equals its property name, so these calls only make the mapping
            // explicit.
            this.Property(entity => entity.gift_cls_name).HasColumnName("gift_cls_name");
            this.Property(entity => entity.gift_cls).HasColumnName("gift_cls");
            this.Property(entity => entity.face_amount).HasColumnName("face_amount");
            this.Property(entity => entity.consume_amt).HasColumnName("consume_amt");
            this.Property(entity => entity.memo).HasColumnName("memo");

        }
    }
}
