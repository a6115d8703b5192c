using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Banquet types. Deletion takes a model, while saving takes a raw request.
    /// </summary>
    public interface IBanquetService
    {

        /// <summary>
        /// 获取宴会类型
        /// </summary>
        /// <returns></returns>
        IList<BanquetTypeModel> GetAllBanquetTypeInfo();

        /// <summary>
        /// 删除宴会类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel Delete(BanquetTypeModel model);

        /// <summary>
        /// 保存宴会类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel Save(WebRequestModel request);
    }
}
