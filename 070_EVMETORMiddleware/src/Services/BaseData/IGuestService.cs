using EVMETOR.Middleware.Models.BaseData;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Middleware.Services.BaseData
{
   /// <summary>
   /// Contract for guest lookup, including the existence check and logging of incoming call
   /// numbers.
   /// </summary>
   public interface IGuestService
    {
        /// <summary>
        /// 获得可以正当交易的客户列表
        /// </summary>
        /// <returns></returns>
        IList<GuestModel> GetAllGuest();

        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="guestModel"></param>
        /// <returns></returns>
        bool IfExists(GuestModel guestModel);

        /// <summary>
        /// 获得可以交易的客户列表(根据电话号码)
        /// </summary>
        /// <param name="tel"></param>
        /// <returns></returns>
        IList<GuestModel> GetAllGuestByTel(string tel);

        /// <summary>
        /// Returns a raw DataTable, not models, so callers read columns by name.
        /// </summary>
        DataTable GetOtherAddressByGuestId(string guestId);

        /// <summary>
        /// 保存客户来电
        /// </summary>
        /// <param name="strTel">电话号码</param>
        /// <returns></returns>
        bool SaveGuestTelFlow(string strTel);
    }
}
