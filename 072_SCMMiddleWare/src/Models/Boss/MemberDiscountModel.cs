/*
 * Holds one member discount row per member type: order count, original price, discount amount and
 * discount rate.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 会员优惠报表数据查询返回模型
    /// </summary>
    public class MemberDiscountModel
    {
        public string MemberType { get; set; }
        public int OrderNum { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountRate { get; set; }
    }
}
