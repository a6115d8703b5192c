using System.Collections.Generic;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member parameter contract: reads, saves in bulk, and saves or updates single values by name.
    /// </summary>
    public interface IVipParameterService
    {
        /// <summary>
        /// Returns all member parameters.
        /// </summary>
        IList<VipParameterModel> GetVipParameter();
        /// <summary>
        /// Returns the member parameter with this ID.
        /// </summary>
        VipParameterModel GetSingleVipParameter(string parameterID);
        /// <summary>
        /// Saves the whole parameter list in one call.
        /// </summary>
        bool SaveGeneralPara(IList<VipParameterModel> listPara);
        /// <summary>
        /// 保存或更新会员参数
        /// </summary>
        /// <param name="parmsName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool SaveSysParms(string parmsName, string value);
        /// <summary>
        /// 更新会员参数
        /// </summary>
        /// <param name="parmsName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool UpdateSysParms(string parmsName, string value);
    }
}
