/*
 * Maps a discount campaign entity onto the selrofen_bt_disproject_master table. The constructor
 * first names the table, then runs one call chain per property. Each chain sets the column name,
 * whether the column is optional or required, and its maximum length, then calls
 * AddToEntityMapping. The constructor ends with one more AddToEntityMapping call on the
 * configuration itself.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps a discount campaign row to selrofen_bt_disproject_master, one property per column; this
    /// entity class itself is defined elsewhere.
    /// </summary>
    public class DisprojectMasterMap : EntityMappingConfiguration<DisprojectMaster>
    {
        public DisprojectMasterMap()
        {
            Table("selrofen_bt_disproject_master");

            // Projectno is the primary key and holds at most 3 characters; unlike every other
            // property here, it has no HasRequired call.
            Property(entity => entity.Projectno).HasColumnName("Ch_projectno").HasMaxLength(3).HasPrimaryKey().AddToEntityMapping(); ;
            Property(entity => entity.Projectname).HasColumnName("Vch_projectname").HasRequired(false).HasMaxLength(30).AddToEntityMapping(); ;
            // Begin, End and Operdate all share the same 8-character cap.
            Property(entity => entity.Begin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8).AddToEntityMapping(); ;
            Property(entity => entity.End).HasColumnName("dt_end").HasRequired(false).HasMaxLength(8).AddToEntityMapping(); ;
            // The seven one-character optional columns that start here hold one flag per weekday,
            // Sunday through Saturday.
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Mtypeno).HasColumnName("ch_m_typeno").HasRequired(false).HasMaxLength(4).AddToEntityMapping(); ;
            Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
            Property(entity => entity.Operid).HasColumnName("vch_operid").HasRequired(false).HasMaxLength(7).AddToEntityMapping(); ;
            Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping(); ;
            // Mstart is required, and so is Enablebirthday below; apart from the key, these are
            // the only columns this map does not leave optional.
            Property(entity => entity.Mstart).HasColumnName("ch_mstart").HasRequired(true).HasMaxLength(1).AddToEntityMapping(); ;
            // Mday allows up to 100 characters, far wider than any other column in this map.
            Property(entity => entity.Mday).HasColumnName("ch_mday").HasRequired(false).HasMaxLength(100).AddToEntityMapping(); ;
            Property(entity => entity.Enablebirthday).HasColumnName("EnableBirthday").HasRequired(true).HasMaxLength(1).AddToEntityMapping(); ;

            // Called once after every property chain has been added, the same pattern the other
            // maps in this document follow.
            AddToEntityMapping();
        }
    }
}
