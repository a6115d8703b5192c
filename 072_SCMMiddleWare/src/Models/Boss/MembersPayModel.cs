/*
 * Holds one member payment row per member type: payment count, cost amount, paid amount and
 * payment rate.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员支付详情数据查询返回模型
    /// </summary>
    public class MembersPayModel
    {
        public string MemberType { get; set; }
        public int paymentNum { get; set; }
        public decimal costAmount { get; set; }
        public decimal payAmount { get; set; }
        public decimal PaymentRate { get; set; }
    }
}
