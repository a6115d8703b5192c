/*
 * Holds one member recharge row per member type: recharge count, real amount, gift amount and gift
 * rate.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员充值报表数据查询返回模型
    /// </summary>
    public class MembersRechargeModel
    {
        public string MemberType { get; set; }
        public int RechargeNum { get; set; }
        public decimal RealAmount { get; set; }
        public decimal GiftAmount { get; set; }
        public decimal GiftRate { get; set; }
    }
}
