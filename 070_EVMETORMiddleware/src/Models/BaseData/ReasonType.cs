/*
 * Numbered reason categories: 全部 is 0, and the named codes run from 1 to 10 without gaps.
 */
namespace EVMETOR.Middleware.Models.BaseData
{
    public enum ReasonType
    {
        全部 = 0,
        退项原因 = 1,
        跑单原因 = 2,
        免单原因 = 3,
        折扣原因 = 4,
        赠送原因 = 5,
        沽清原因 = 6,
        网上订单取消原因 = 7,
        退单原因 = 8,
        其它 = 9,
        线下外卖备注 = 10
    }
}
