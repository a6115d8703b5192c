/*
 * Fetches the day-end totals from the order client service and posts them, wrapped as a
 * one-element JSON array, to the platform's sales-record sync endpoint. WorkOnce makes one attempt
 * with no retry and has no exception handling of its own, so exceptions reach the caller.
 */
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.KZClientService.Notice
{
    public class DaySumNotice
    {
        public static string URL
        {
            get
            {
                return ClientContext.Current.KZAPIUrl2 + "kzPlatformShop/shopSalesRecord/syncShopSalesRecordInfo4Add";
            }
        }

        static IOrderClientService service = ClientServiceContainer.Instance.GetService<IOrderClientService>();
        public static void WorkOnce()
        {
            APIResult result = service.GetDaysSumTotal("");
            // A failed fetch is logged with its message, and nothing is posted.
            if (!result.State)
            {
                ClientLogger.Error("上传日结数据出错" + result.Msg);
                return;
            }
            List<KZDaysSumTotal> data = new List<KZDaysSumTotal>();
            // The endpoint takes a list, so the single total is wrapped. The as cast yields null
            // rather than throwing if Data holds another type.
            KZDaysSumTotal daysum = result.Data as KZDaysSumTotal;
            data.Add(daysum);
            var postData = JsonConvert.SerializeObject(data);
            var pushResult = KZRequest.Instance.Post<KeZhiResult>(URL, postData);

            // Here the failure log holds only the URL and the payload, not the reply.
            if (pushResult == null || pushResult.resultCode != "200")
            {
                string strErr = string.Format("url:{0}||data:{1}", URL, postData);
                ClientLogger.Error(strErr);
            }
        }
    }
}
