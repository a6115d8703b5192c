/*
 * Declares a single query that returns gift models, narrowed by a filter string and a franchisee
 * number.
 */
using System.Data.Common;
using System.Transactions;
using EVMETOR.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IGift
    {
        /// <summary>
        /// 获取所有菜品
        /// </summary>
        /// <returns></returns>
       List<GiftModel> GetAllGift(string filter, string franchiseesNo);
    }
}
