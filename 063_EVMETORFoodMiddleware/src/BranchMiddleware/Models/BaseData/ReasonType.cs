/*
 * Lists reason categories with values 0 through 10, each assigned explicitly, so stored numbers
 * stay fixed if members are reordered.
 */
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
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
