/*
 * Holds one coupon statistics row per member type: recycled coupon count and amount, total
 * consumption and a percentage.
 */
namespace SCM.MiddleWare.Models.Boss
{
    /// <summary>
    /// 优惠券统计数据查询返回模型
    /// </summary>
    public class CouponStatisticsModel
    {      
        public string MemberType { get; set; }
        public int RecycCouponNum { get; set; }
        public decimal RecycCouponAmount { get; set; }
        public decimal TotalConsumption { get; set; }
        public decimal percentage { get; set; }
    }
}
