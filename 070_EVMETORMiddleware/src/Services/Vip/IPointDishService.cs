/*
 * Declares one parameterless query that returns dish point models as a list, with no filter or
 * branch argument.
 */
using System.Data.Common;
using EVMETOR.Middleware.Entities.Vip;
using System.Transactions;
using EVMETOR.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IPointDishService
    {
        /// <summary>
        /// 获取菜品积分
        /// </summary>
        /// <returns></returns>
        List<PointDishModel> GetPointDish();
    }
}
