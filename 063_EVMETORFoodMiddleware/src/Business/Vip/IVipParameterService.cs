/*
 * Declares the IVipParameterService contract for reading operator, general, member-type and card
 * settings and saving them.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IVipParameterService
    {
        List<OperatorModel> GetOperatorSetting();
        GeneralSettingModel GetGeneralSetting();
        VipSettingModel GetVipTypeMemberCount(VipSettingModel model);
        CardSettingModel GetCardSettingModel();

        /// <summary>
        /// SaveAllSetting is the only member carrying the Log attribute, and it takes general and
        /// card settings together in one call.
        /// </summary>
        [Log]
        WebResponseModel SaveAllSetting(GeneralSettingModel generalSetting, CardSettingModel cardSetting);
        WebResponseModel SaveOperSetting(List<OperatorModel> listOper);

        bool CheckIsStartNewVipPointLevl();
    }
}
