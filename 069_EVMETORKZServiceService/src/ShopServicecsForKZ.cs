/*
 * Answers a shop check with a version string made of "V9_", the current application version, "@",
 * and that version again, so version X yields "V9_X@X". On failure it logs the full exception and
 * returns a failed result carrying the exception message.
 */
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JALVINO.BCP;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using System;
using EVMETOR.Middleware;
using JalviNo.Dinner.KZClient;
using EVMETOR.Middleware.Services;
using EVMETOR.Core;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.KZService.Service
{
    //餐厅终端版服务   
    public class ShopServicecsForKZ : BaseService, IShopConfigService
    {
        APIResult IShopConfigService.ShopCheck()
        {
            try
            {
                string str = "";

                str = str + "V9_" + AppVersion.CurrentVersion;

                str = str + "@";

                str = str + AppVersion.CurrentVersion;
                return new APIResult()
                {
                    State = true,
                    Data = str
                };
            }
            catch (Exception e)
            {
                // The whole exception, not just its message, is concatenated, so the log also gets
                // the type and stack trace.
                EVMETOR.Middleware.Logger.KZLog("pr_wxsf_get_prod_ver:" + e);
                return new APIResult()
                {
                    State = false,
                    Msg=e.Message
                };
            }

        }

    }
}
