/*
 * Maps the Promotion entity onto the selrofen_bt_promotion table, with one fluent chain per
 * property that gives its column name, required flag and maximum length, and then a closing
 * AddToEntityMapping call. PromotionNo is the only key column here, and it has the same name and
 * 16-character limit as the PromotionNo key columns in the promotion_pro and promotion_type
 * mappings. That shared column lets header rows in this table line up with the dish rows and type
 * rows stored there.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos 
{
    public class PromotionMap : EntityMappingConfiguration<Promotion>
	{
		public PromotionMap()
		{		
			//表名
            Table("selrofen_bt_promotion");
            // PromotionNo is the single primary key column, so each promotion number can appear in
            // only one row of this table.
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Salename).HasColumnName("SaleName").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Remark).HasColumnName("Remark").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Type, Mflag, the weekday columns and the other flag-style columns below are each
            // limited to one character and marked required, so every row must carry a value for
            // each of them.
            this.Property(entity => entity.Type).HasColumnName("Type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mflag).HasColumnName("Mflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // The four DateTime properties DBegin, DEnd, Sbegin and Send are all mapped as
            // required, so a stored promotion always has both a begin and end date and a begin and
            // end time.
            this.Property(entity => entity.DBegin).HasColumnName("DBegin").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.DEnd).HasColumnName("DEnd").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Sbegin).HasColumnName("SBegin").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Send).HasColumnName("SEnd").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            // Sun through Sat map seven required one-character columns, one per weekday, in the
            // same order in which the entity declares them.
            this.Property(entity => entity.Sun).HasColumnName("Sun").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("Mon").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tue).HasColumnName("Tue").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("Wed").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Thu).HasColumnName("Thu").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Fri).HasColumnName("Fri").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("Sat").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Member).HasColumnName("Member").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Day is the only int property in this mapping; it is required like the surrounding
            // flag columns.
            this.Property(entity => entity.Day).HasColumnName("Day").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Birthday).HasColumnName("Birthday").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("StopFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // MemberTypeNo is one of only four columns marked not required here, the others being
            // Remark, Auditor and AuditDate.
            this.Property(entity => entity.Membertypeno).HasColumnName("MemberTypeNo").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Fav).HasColumnName("Fav").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.More).HasColumnName("More").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("State").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Operatorid).HasColumnName("OperatorId").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Operatedate).HasColumnName("OperateDate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            // Auditor and AuditDate are optional, which fits Auditdate being a nullable DateTime
            // on the entity, so a row can be stored with neither of them set.
            this.Property(entity => entity.Auditor).HasColumnName("Auditor").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Auditdate).HasColumnName("AuditDate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			// Closing call made once, after all twenty-eight property chains.
			this.AddToEntityMapping();
		}
	}
}
