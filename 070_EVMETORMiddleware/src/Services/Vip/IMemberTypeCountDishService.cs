/*
 * Declares a single query that returns member dish count models, as a list, for the type string
 * passed in.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IMemberTypeCountDishService
    {
        /// <summary>
        /// 获取会员菜品点击率统计排名
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        List<MemberTypeCountDishModel> GetMemberTypeCountdish(string strType);
    }
}
