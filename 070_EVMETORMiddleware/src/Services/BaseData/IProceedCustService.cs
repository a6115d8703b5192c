/*
 * Declares reads of customer records as ProceedCustModel, either every record or those matched by
 * a telephone number string.
 */
using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    public interface IProceedCustService
    {
        IList<ProceedCustModel> GetAllGuest();

        /// <summary>
        /// 获得可以交易的客户列表(根据电话号码)
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        IList<ProceedCustModel> GetAllGuestByTel(string tel);
    }
}
