/*
 * Configures how Entity Framework stores the t_rm_vip_info model class. The constructor names the
 * table and makes card_id the single primary key. It binds each listed property to the column of
 * the same name, sets nullability and length facets, and leaves IsNew out of the model. EF uses
 * these facets both to validate on SaveChanges and to shape any schema it generates, so a length
 * changed here but not in the table lets the two disagree. The map has no effect until a context's
 * model builder registers it.
 */
using EVMETOR.Renbenor.Model;
using System.Data.Entity.ModelConfiguration;


namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_infoMap : EntityTypeConfiguration<t_rm_vip_info>
    {
        public t_rm_vip_infoMap()
        {
            this.ToTable("t_rm_vip_info");
            // card_id is the key, while card_no, which is required and up to 20 characters, is an
            // ordinary column. Nothing in this map makes card_no unique, so two rows may share a
            // card_no but never a card_id.
            this.HasKey(entity => entity.card_id);

            this.Property(entity => entity.card_no).HasColumnName("card_no").IsRequired().HasMaxLength(20);
            // card_type must be non-null and at most two characters; a value of length 3 fails
            // validation when changes are saved.
            this.Property(entity => entity.card_type).HasColumnName("card_type").IsRequired().HasMaxLength(2);
            // vip_name allows at most eight characters, so a longer name makes SaveChanges throw a
            // validation error unless it is shortened first.
            this.Property(entity => entity.vip_name).HasColumnName("vip_name").HasMaxLength(8);
            this.Property(entity => entity.vip_add).HasColumnName("vip_add").HasMaxLength(80);
            this.Property(entity => entity.vip_zip).HasColumnName("vip_zip").HasMaxLength(10);
            this.Property(entity => entity.vip_tel).HasColumnName("vip_tel").HasMaxLength(20);
            this.Property(entity => entity.vip_email).HasColumnName("vip_email").HasMaxLength(30);
            this.Property(entity => entity.card_status).HasColumnName("card_status").HasMaxLength(1);
            // oper_id is required and capped at 4 characters here, while the same-named column in
            // t_rm_saleflow_jc allows 6. An id of length 5 or 6 therefore passes there but fails
            // on this table.
            this.Property(entity => entity.oper_id).HasColumnName("oper_id").IsRequired().HasMaxLength(4);
            // Of the columns with date in their name, only oper_date is marked required. The
            // others have no IsRequired, so whether they accept null depends on their property
            // types.
            this.Property(entity => entity.oper_date).HasColumnName("oper_date").IsRequired();
            this.Property(entity => entity.vip_start_date).HasColumnName("vip_start_date");
            this.Property(entity => entity.vip_end_date).HasColumnName("vip_end_date");
            this.Property(entity => entity.birthday).HasColumnName("birthday");
            this.Property(entity => entity.social_id).HasColumnName("social_id").HasMaxLength(18);
            this.Property(entity => entity.company).HasColumnName("company").HasMaxLength(40);
            this.Property(entity => entity.duty).HasColumnName("duty").HasMaxLength(20);
            this.Property(entity => entity.degree).HasColumnName("degree").HasMaxLength(20);
            this.Property(entity => entity.mobile).HasColumnName("mobile").HasMaxLength(20);
            this.Property(entity => entity.homeplace).HasColumnName("homeplace").HasMaxLength(20);
            this.Property(entity => entity.reg_place).HasColumnName("reg_place").HasMaxLength(20);
            this.Property(entity => entity.live_place).HasColumnName("live_place").HasMaxLength(20);
            this.Property(entity => entity.marriage).HasColumnName("marriage").HasMaxLength(20);
            this.Property(entity => entity.salary_level).HasColumnName("salary_level").HasMaxLength(20);
            this.Property(entity => entity.nation).HasColumnName("nation").HasMaxLength(4);
            // height and weight, like the other columns mapped without HasMaxLength, take their
            // database type from EF conventions for the property's CLR type.
            this.Property(entity => entity.height).HasColumnName("height");
            this.Property(entity => entity.weight).HasColumnName("weight");
            this.Property(entity => entity.blood_type).HasColumnName("blood_type").HasMaxLength(2);
            this.Property(entity => entity.favor).HasColumnName("favor").HasMaxLength(50);
            // branch_no is optional here but required in t_rm_saleflow_jc; both are capped at 6
            // characters.
            this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);
            this.Property(entity => entity.sav_start_date).HasColumnName("sav_start_date");
            this.Property(entity => entity.sav_end_date).HasColumnName("sav_end_date");
            // source_card_id and father_card share card_no's 20-character limit, so any card_no
            // value fits in them. This map defines no relationship from either of them to card_id.
            this.Property(entity => entity.source_card_id).HasColumnName("source_card_id").HasMaxLength(20);
            this.Property(entity => entity.vip_add1).HasColumnName("vip_add1").HasMaxLength(255);
            this.Property(entity => entity.vip_add2).HasColumnName("vip_add2").HasMaxLength(255);
            this.Property(entity => entity.annex_property1).HasColumnName("annex_property1").HasMaxLength(40);
            this.Property(entity => entity.annex_property2).HasColumnName("annex_property2").HasMaxLength(40);
            this.Property(entity => entity.annex_property3).HasColumnName("annex_property3").HasMaxLength(40);
            this.Property(entity => entity.annex_property4).HasColumnName("annex_property4").HasMaxLength(40);
            this.Property(entity => entity.annex_property5).HasColumnName("annex_property5").HasMaxLength(40);
            this.Property(entity => entity.annex_property6).HasColumnName("annex_property6").HasMaxLength(40);
            this.Property(entity => entity.annex_property7).HasColumnName("annex_property7").HasMaxLength(40);
            this.Property(entity => entity.annex_property8).HasColumnName("annex_property8").HasMaxLength(40);
            this.Property(entity => entity.annex_property9).HasColumnName("annex_property9").HasMaxLength(40);
            this.Property(entity => entity.annex_property10).HasColumnName("annex_property10").HasMaxLength(40);
            this.Property(entity => entity.picture_type).HasColumnName("picture_type").HasMaxLength(4);
            this.Property(entity => entity.vip_spec_date1).HasColumnName("vip_spec_date1");
            this.Property(entity => entity.vip_spec_date2).HasColumnName("vip_spec_date2");
            this.Property(entity => entity.vip_spec_date3).HasColumnName("vip_spec_date3");
            this.Property(entity => entity.pass).HasColumnName("pass").HasMaxLength(20);
            this.Property(entity => entity.modify_date).HasColumnName("modify_date");
            this.Property(entity => entity.photo).HasColumnName("photo").HasMaxLength(255);
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(60);
            this.Property(entity => entity.father_card).HasColumnName("father_card").HasMaxLength(20);
            this.Property(entity => entity.vip_credentials).HasColumnName("vip_credentials").HasMaxLength(2);
            this.Property(entity => entity.vip_work).HasColumnName("vip_work").HasMaxLength(2);
            this.Property(entity => entity.vip_intent).HasColumnName("vip_intent").HasMaxLength(2);
            this.Property(entity => entity.pur_hobbies).HasColumnName("pur_hobbies").HasMaxLength(255);
            this.Property(entity => entity.characteristics).HasColumnName("characteristics").HasMaxLength(255);
            this.Property(entity => entity.vip_trade).HasColumnName("vip_trade").HasMaxLength(1);
            this.Property(entity => entity.vip_rem).HasColumnName("vip_rem").HasMaxLength(20);
            this.Property(entity => entity.oper_id_make).HasColumnName("oper_id_make").HasMaxLength(4);
            this.Property(entity => entity.oper_date_make).HasColumnName("oper_date_make");
            this.Property(entity => entity.oper_date_gi).HasColumnName("oper_date_gi");
            this.Property(entity => entity.oper_id_gi).HasColumnName("oper_id_gi").HasMaxLength(4);
            this.Property(entity => entity.is_makecard).HasColumnName("is_makecard").HasMaxLength(1);
            this.Property(entity => entity.bth_flag).HasColumnName("bth_flag").HasMaxLength(10);
            this.Property(entity => entity.vip_sex).HasColumnName("vip_sex").HasMaxLength(2);
            this.Property(entity => entity.use_num).HasColumnName("use_num");
            this.Property(entity => entity.save_amt).HasColumnName("save_amt");
            // HasMaxLength exists only for string and byte-array properties, so residual_amt must
            // be one of those, unlike save_amt and consum_amt beside it, which carry no length.
            this.Property(entity => entity.residual_amt).HasColumnName("residual_amt").HasMaxLength(30);
            this.Property(entity => entity.consum_amt).HasColumnName("consum_amt");
            this.Property(entity => entity.consum_count).HasColumnName("consum_count");
            // now_ralvibex_num and ralvibex_num are separate columns with no facets. ralvibex_num
            // also appears in t_rm_saleflow_jc.
            this.Property(entity => entity.now_ralvibex_num).HasColumnName("now_ralvibex_num");
            this.Property(entity => entity.ralvibex_num).HasColumnName("ralvibex_num");
            this.Property(entity => entity.dec_num).HasColumnName("dec_num");
            this.Property(entity => entity.item_amt).HasColumnName("item_amt");
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            this.Property(entity => entity.vip_tax).HasColumnName("vip_tax");
            // Ignore removes IsNew from the model, so EF neither writes it nor fills it on load; a
            // loaded entity keeps whatever value the class sets when it is constructed.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
