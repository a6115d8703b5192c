/*
 * Maps refund detail rows, each with a member type and an amount, to
 * t_hq_member_stores_refund_detail. The map keys rows on the branch code and an integer id and
 * registers itself after its four properties. Unlike MemberStoresRefundMaster, the class has no
 * [Serializable] attribute.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_hq_member_stores_refund_detail
    public class MemberStoresRefundDetail : BaseEntity
    {
        /// <summary>
        /// Branchno and IntFlowId together form the key.
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// IntFlowId is stored in int_id and, unlike MemberBranchLog.Flowid, is not flagged
        /// HasIdentity.
        /// </summary>
        public virtual int IntFlowId { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string MemberType { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
    }
    // t_hq_member_stores_refund_detailMap
    public class MemberStoresRefundDetailMap : EntityMappingConfiguration<MemberStoresRefundDetail>
    {
        public MemberStoresRefundDetailMap()
        {
            this.Table("t_hq_member_stores_refund_detail");

            //Property
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntFlowId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.MemberType).HasColumnName("ch_membertype").HasRequired(true).HasMaxLength(2).AddToEntityMapping();

            // Amount is required and, like int_id, has no declared maximum length.
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(true).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
