/*
 * Maps the VipCountLog entity, not a type named after this class, onto table t_hq_m_count. Flowid,
 * an int, is both the primary key and an identity column, so its value comes from the database.
 * Payno, Memo and Cardno are the only optional columns; Mcount, Operdate and Amt are required and
 * are also non-nullable value types on the entity.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    public class VIPMemberCountDishMap : EntityMappingConfiguration<VipCountLog>
    {
        public VIPMemberCountDishMap()
        {
            //数据库表名
            this.Table("t_hq_m_count");
            //定义对象与数据表之间的映射
            //标识列 占4个字节
            this.Property(model => model.Flowid).HasColumnName("int_flowID").HasMaxLength(4)
                .HasPrimaryKey().HasIdentity().AddToEntityMapping();
            //会员编号
            this.Property(model => model.Memberno).HasColumnName("vch_memberno").HasRequired().HasMaxLength(20).AddToEntityMapping();
            //操作类型
            this.Property(model => model.Type).HasColumnName("ch_type").HasRequired().HasMaxLength(1).AddToEntityMapping();
            //付款编号
            this.Property(model => model.Payno).HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            //记菜计数余额
            this.Property(model => model.Mcount).HasColumnName("num_mcount").HasRequired().HasMaxLength(9).AddToEntityMapping();
            //备注
            this.Property(model => model.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            //操作员
            this.Property(model => model.Operid).HasColumnName("vch_operID").HasRequired().HasMaxLength(6).AddToEntityMapping();
            //操作日期
            this.Property(model => model.Operdate).HasColumnName("dt_operdate").HasRequired().HasMaxLength(8).AddToEntityMapping();
            //门店编码
            this.Property(model => model.Branchno).HasColumnName("ch_branchno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            //会员卡号
            this.Property(model => model.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            //实收金额
            this.Property(model => model.Amt).HasColumnName("flow_amt").HasRequired().HasMaxLength(9).AddToEntityMapping();
            // The operator column is limited to 6 characters and the branch column to 4, the same
            // sizes the member log map gives its vch_operID and ch_branchno columns.
            this.AddToEntityMapping();
        }
    }
}
