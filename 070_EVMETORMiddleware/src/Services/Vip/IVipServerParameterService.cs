/*
 * Declares server parameter access: listing, single lookup and saving of server parameter models,
 * plus card type, card parameter, recharge item and SMS setting queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using System.Data.Common;
using System.ServiceModel;
using EVMETOR.Core;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipServerParameterService
    {
        IList<VipServerParameterModel> GetVipServerParameter();
        VipServerParameterModel GetSingleVipServerParameter(string parameterID);
        bool SaveServerPara(IList<VipServerParameterModel> listPara);
        /// <summary>
        /// Both arguments are ref, so the caller's type string and flag can come back changed along
        /// with the returned string.
        /// </summary>
        string CheckCardType(ref string strCZType, ref bool isDefferent);
        Dictionary<string, string> GetCardParameter();
        /// <summary>
        /// strMode is ref and can come back changed together with the recharge item table.
        /// </summary>
        DataTable GetRechargeItems(string memberNo, ref string strMode);

        VipServerParameterModel GetSingleServerParameter(string parameterId);

        String GetSmsSystemSettingInfoById(string param);
    }
}
