/*
 * Offers the same two method names as IGuestService, GetAllGuest and GetAllGuestByTel, but returns
 * ProceedCustModel lists: one unfiltered and one matched by phone number.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IProceedCustService
    {
        /// <summary>
        /// 获取所有往来客户
        /// </summary>
        /// <returns></returns>
        IList<ProceedCustModel> GetAllGuest();

        /// <summary>
        /// 根据手机号码获取往来客户
        /// </summary>
        /// <param name="tel">手机号码</param>
        /// <returns></returns>
        IList<ProceedCustModel> GetAllGuestByTel(string tel);
    }
}
