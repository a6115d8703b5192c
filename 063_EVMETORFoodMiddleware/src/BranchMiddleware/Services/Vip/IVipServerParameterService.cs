/*
 * Declares reads and a bulk save of VIP server parameters, plus lookups for card type, card
 * parameters, recharge items and SMS settings.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipServerParameterService
    {
        IList<VipServerParameterModel> GetVipServerParameter();

        VipServerParameterModel GetSingleVipServerParameter(string parameterID);

        bool SaveServerPara(IList<VipServerParameterModel> listPara);

        /// <summary>
        /// Returns a string and also passes back a type string and a difference flag through its
        /// two ref arguments.
        /// </summary>
        string CheckCardType(ref string strCZType, ref bool isDefferent);

        Dictionary<string, string> GetCardParameter();

        /// <summary>
        /// strMode is ref, so a mode string can come back along with the DataTable.
        /// </summary>
        DataTable GetRechargeItems(string memberNo, ref string strMode);

        VipServerParameterModel GetSingleServerParameter(string parameterId);

        string GetSmsSystemSettingInfoById(string param);
    }
}
