/*
 * Pulls the shop's sales statistics from the order client service, reshapes each row into the
 * KeZhi upload format and posts the whole batch as one JSON array to the platform's real-time
 * sales sync endpoint. WorkOnce makes a single pass with no retry. Errors raised inside it are
 * logged and not rethrown. The order service is resolved once, when the type is first used, and
 * every call shares it.
 */
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.ServiceContainer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.KZClientService.Notice
{
    public class DaySalesStatisticsNotice
    {
        public static string URL
        {
            get
            {
                // This is read on every access, so a change to the configured base URL applies to
                // the next upload. The path is appended with no separator added.
                return ClientContext.Current.KZAPIUrl2 + "kzPlatformShop/shopSaleCtrl/saleRealDataSync";
            }
        }

        static IOrderClientService service = ClientServiceContainer.Instance.GetService<IOrderClientService>();
        public static void WorkOnce()
        {
            try
            {
                List<JalviNo.Dinner.KZSocketMiddleware.SalesStatistics> list = service.GetSalesStatistics();
                var olist = new List<KeZhiSalesStatistics>();
                list.ForEach(item =>
                {
                    // fCreateTime is the upload day, not the statistics day. Empty start and end
                    // times stay empty, and any other value is parsed and rewritten as a 14-digit
                    // yyyyMMddHHmmss string. A null or unparsable time throws here, and the catch
                    // below then drops the whole batch.
                    olist.Add(new KeZhiSalesStatistics()
                    {
                        fOriMoney = item.OriMoney,
                        fMoney = item.Amount,
                        fKzMoney = item.KzMoney,
                        fOrderCount = item.OrderCount,
                        fTableRate = item.TableRate,
                        fAttendance = item.Attendance,
                        fPerPrice = item.PerPrice,
                        fAvePrice = item.AvePrice,
                        fToDayTableCount = item.ToDayTableCount,
                        fNowTableCount = item.NowTableCount,
                        fToDayConsumeAmount = item.fToDayConsumeAmount,
                        fCreateTime = DateTime.Now.ToString("yyyyMMdd"),
                        fDateType = item.fDateType,
                        fStartTime = item.fStartTime == "" ? "" : DateTime.Parse(item.fStartTime).ToString("yyyyMMddHHmmss"),
                        fEndTime = item.fEndTime == "" ? "" : DateTime.Parse(item.fEndTime).ToString("yyyyMMddHHmmss"),
                    });
                });
                // An empty statistics list sends nothing and logs nothing.
                if (olist.Count > 0)
                {
                    var postData = JsonConvert.SerializeObject(olist);
                    ClientLogger.Info($"上传销售数据任务{postData}");

                    var result = KZRequest.Instance.Post<KeZhiResult>(URL, postData);

                    // A null reply or any resultCode other than the string "200" counts as
                    // failure. The error log carries the URL, the payload and the serialized
                    // reply, and the info log below is written in every case.
                    if (result == null || result.resultCode != "200")
                    {
                        string strErr = string.Format("url:{0}||data:{1} \r\n result:{2}", URL, postData, JsonConvert.SerializeObject(result));
                        ClientLogger.Error(strErr);
                    }
                    ClientLogger.Info($"上传销售数据检查任务结果{JsonConvert.SerializeObject(result)} 上传地址：{URL}");
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("上传销售数据任务失败", ex);
            }
        }
    }
}
