/*
 * Maps VipMemberLog onto t_hq_m_member_log, with FlowID, a long, as an identity primary key whose
 * value comes from the database. Only Memberno and Matter are required, each up to 20 characters;
 * operator, time and branch may be null, matching the nullable DateTime on the entity.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class VipMemberLogMap : EntityMappingConfiguration<VipMemberLog>
    {
        public VipMemberLogMap()
        {
            //数据库表名
            this.Table("t_hq_m_member_log");
            //定义对象与数据表之间的映射
            //标识列
            this.Property(model => model.FlowID).HasColumnName("int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            //会员编码
            this.Property(model => model.Memberno).HasColumnName("vch_memberno").HasRequired().HasMaxLength(20).AddToEntityMapping();
            //操作 
            this.Property(model => model.Matter).HasColumnName("vch_matter").HasRequired().HasMaxLength(20).AddToEntityMapping();
            //备注
            this.Property(model => model.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
            //操作人
            this.Property(model => model.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            //操作时间
            this.Property(model => model.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            //门店编码
            this.Property(model => model.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Memo here allows up to 100 characters, twice the 50 allowed for the memo column of
            // t_hq_m_count.
            this.AddToEntityMapping();
        }
    }
}
