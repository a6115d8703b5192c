/*
 * Pushes dish sold-out warnings from the local service to the remote platform in one batch.
 * WorkOnce reads the rows through IUploadDataService and maps each to a KeZhiDishWarn. It then
 * posts the whole list as JSON. Only when the platform answers with resultCode "200" is each row
 * marked through SetItemWarnState; after a failed post no row is marked.
 */
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.KZClientService.Notice
{
    /// <summary>
    /// 客至菜品沽清推送
    /// </summary>
    public class DishWarnNotice
    {
        /// <summary>
        /// Resolved once when the class is first used, then shared by every WorkOnce call.
        /// </summary>
        static IUploadDataService service = ClientServiceContainer.Instance.GetService<IUploadDataService>();

        //接口地址
        public static string URL => ClientContext.Current.KZAPIUrl + "kzPlatformProduct/goodsInfo/sellClearGoodsSync";

        /// <summary>
        /// 一次性工作
        /// </summary>
        public static void WorkOnce()
        {            
            var notice = service.GetItemWarn();
            if(notice == null)
            {
                ClientLogger.Error("没有查询沽清数据");
                return;
            }
            List<KeZhiDishWarn> warns = new List<KeZhiDishWarn>();
            foreach(var item in notice)
            {
                // Dates are formatted as "yyyyMMdd HH:mm:ss" and then stripped of colons and
                // spaces, which gives a 14-digit yyyyMMddHHmmss string. An empty source date is
                // sent as "", an empty is_sell as "2", and fGoodsName is always empty.
                KeZhiDishWarn warn = new KeZhiDishWarn
                {
                    fGoodsNum = item.dishno,
                    fGoodsName = "",
                    fSizeName = item.spec,
                    fStartDateTime = string.IsNullOrEmpty(item.warn_begin) ? "" : Convert.ToDateTime(item.warn_begin).ToString("yyyyMMdd HH:mm:ss").Trim().Replace(":","").Replace(" ",""),
                    fEndDateTime = string.IsNullOrEmpty(item.warn_end) ? "" : Convert.ToDateTime(item.warn_end).ToString("yyyyMMdd HH:mm:ss").Trim().Replace(":", "").Replace(" ", ""),
                    fisSell = string.IsNullOrEmpty(item.is_sell) ? "2" : item.is_sell
                };
                warns.Add(warn);
            }

            // An empty result list posts nothing and marks nothing.
            if(warns.Count > 0)
            {
                ClientLogger.Error("查询沽清数据:" + Newtonsoft.Json.JsonConvert.SerializeObject(warns));
                string str_body = Newtonsoft.Json.JsonConvert.SerializeObject(warns);

                KeZhiResult ret = KZRequest.Instance.Post<KeZhiResult>(URL, str_body);
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1}", URL, str_body));
                    return;
                }

                //更新状态
                foreach (var item in notice)
                {
                    // Marks the rows from the original query, one call per flowid, only after the
                    // whole batch was accepted.
                    ClientLogger.Error("更新沽清数据的状态flowId:" + item.flowid.ToString());
                    service.SetItemWarnState(item.flowid);
                }
            }            
        }
    }
}
