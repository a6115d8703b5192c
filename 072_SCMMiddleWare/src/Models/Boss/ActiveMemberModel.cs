/*
 * Holds one row of an active-member query: the member, how many times they consumed, and their
 * total amount.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 活跃会员数据查询返回模型
    /// </summary>
    public class ActiveMemberModel
    {
        public string member { get; set; }
        public int ConsumptionNum { get; set; }
        public decimal Amount { get; set; }
    }
}
