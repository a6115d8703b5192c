/*
 * Covers guest records: the full list, a list matched by phone number, an existence check, address
 * data for one guest id as an untyped DataTable, and a save keyed by a phone string.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IGuestService
    {
        /// <summary>
        /// 获取所有往来客户
        /// </summary>
        /// <returns></returns>
        IList<GuestModel> GetAllGuest();

        /// <summary>
        /// Takes a whole GuestModel rather than a key, so which fields count as a match is left to
        /// the implementation.
        /// </summary>
        bool IfExists(GuestModel guestModel);

        /// <summary>
        /// 根据手机号码获取往来客户
        /// </summary>
        /// <param name="tel">手机号码</param>
        /// <returns></returns>
        IList<GuestModel> GetAllGuestByTel(string tel);

        /// <summary>
        /// 根据往来客户ID获取往来客户地址信息
        /// </summary>
        /// <param name="guestId">往来客户ID</param>
        /// <returns></returns>
        DataTable GetOtherAddressByGuestId(string guestId);

        /// <summary>
        /// Takes only the phone string, not a guest model, and returns success as a boolean.
        /// </summary>
        bool SaveGuestTelFlow(string strTel);
    }
}
