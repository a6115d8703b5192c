/*
 * Declares reads of VIP general parameters, either as a list or one by id, and a bulk save of the
 * list.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipParameterService
    {
        IList<VipParameterModel> GetVipParameter();

        VipParameterModel GetSingleVipParameter(string parameterID);

        bool SaveGeneralPara(IList<VipParameterModel> listPara);

        /// <summary>
        /// Save and update take the same name/value string pair, and each reports its outcome as a
        /// bool.
        /// </summary>
        bool SaveSysParms(string parmsName, string value);

        bool UpdateSysParms(string parmsName, string value);
    }
}
