/*
 * Maps t_im_check_init entities to the t_im_check_init table, with sheet_no as the primary key, a
 * named column for each listed property and bounded string lengths. oper_range is the only
 * property marked required. IsNew and successFlag are left out of the EF model, so they hold
 * in-memory state only.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_im_check_initMap : EntityTypeConfiguration<t_im_check_init>
    {
        public t_im_check_initMap()
            : base()
        {
             this.ToTable("t_im_check_init"); 
             this.HasKey(entity => entity.sheet_no);
             this.Property(entity => entity.oper_date).HasColumnName("oper_date");
             // Because oper_range is both required and limited to 1 character, EF validation
             // rejects a null value and any value of two or more characters.
             this.Property(entity => entity.oper_range).HasColumnName("oper_range").IsRequired().HasMaxLength(1);
			 this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);
			 this.Property(entity => entity.check_cls).HasColumnName("check_cls").HasMaxLength(256);
			 this.Property(entity => entity.oper_id).HasColumnName("oper_id").HasMaxLength(4);
			 this.Property(entity => entity.confirm_man).HasColumnName("confirm_man").HasMaxLength(4);
			 this.Property(entity => entity.work_date).HasColumnName("work_date");
			 this.Property(entity => entity.approve_flag).HasColumnName("approve_flag").HasMaxLength(1);
			 this.Property(entity => entity.start_time).HasColumnName("start_time");
			 this.Property(entity => entity.end_time).HasColumnName("end_time");
			 this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(40);
			 this.Property(entity => entity.print_num).HasColumnName("print_num");
			 this.Property(entity => entity.branch_flag).HasColumnName("branch_flag").HasMaxLength(6);
			 this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
			 this.Property(entity => entity.sheet_amt).HasColumnName("sheet_amt");
			 this.Ignore(entity => entity.IsNew);
			 // Both ignored members are excluded from queries, inserts and updates, so values set
			 // on them are lost when the entity is reloaded.
			 this.Ignore(entity => entity.successFlag);
        }
    }
}
