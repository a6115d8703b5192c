/*
 * Once started, reprocesses exception orders every four minutes on a timer. Each run reads shop
 * ids from three relation tables and posts them as JSON to the QueryExceptionOrder endpoint. It
 * then replays each returned order's Message through the DeliveryService callback matching its
 * BusinessType. Finally it posts the orders whose reply signals success or a duplicate to the
 * OperExceptionOrder endpoint, and errors are only logged.
 */
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace EVMETOR.DeliveryService.Jobs
{
    public class GetExceptionOrderCallBack : IJob
    {
        /// <summary>
        /// 数据访问接口
        /// </summary>
        private IDatabaseHelper _dataHelper;
        /// <summary>
        /// 定时触发器
        /// </summary>
        private Timer _jobTimer;
        /// <summary>
        /// 调用接口方法
        /// </summary>
        private DeliveryService _deliveryService;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GetExceptionOrderCallBack()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            _deliveryService = new DeliveryService();
            var interval = 1000 * 60 * 4;
            // Due time Timeout.Infinite keeps the timer idle until Start; the period is 1000*60*4
            // = 240000 ms.
            _jobTimer = new Timer(new TimerCallback(DoWork), null, Timeout.Infinite, interval);
        }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name
        {
            get { return "数据检查任务"; }
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        public void Start()
        {
            LogHelper.Info(string.Format("DoWork:开始检查异常订单任务,当前时间:{0}{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine), "Comon");
            var interval = 1000 * 60 * 4;
            // The first run comes one interval after Start, not at once. System.Threading.Timer
            // does not wait for an earlier callback, so a run longer than four minutes can overlap
            // the next.
            _jobTimer.Change(interval, interval);
        }

        /// <summary>
        /// 线程执行方法
        /// </summary>
        private void DoWork(object obj)
        {
            try
            {
                // UNION ALL takes column names from the first select, so the third branch's rows
                // still land in the BusinessType column; duplicate shop ids are kept.
                string strSql = @"select online_branchno as ShopId,'MT' as BusinessType  From selrofen_bt_branch_online_relation
                           union all
                           select elm_branchno as ShopId,'ELM' as BusinessType From selrofen_bt_branch_elm_relation
                           union all
                           select online_branchno as ShopId,'BD' as BusinessTypes From dbo.selrofen_bt_branch_bd_relation";
                DataTable dtShop = _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, null);
                if (dtShop.Rows.Count > 0)
                {
                    List<ExceptionOrder> operSucessOrderList = new List<ExceptionOrder>();
                    LogHelper.Info("请求获取异常订单：" + JsonConvert.SerializeObject(dtShop), "Comon");
                    // The DataTable serializes as an array of {ShopId, BusinessType} objects; the
                    // URL comes from the EVMETOR section of the INI file.
                    string strExceptionJson = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("EVMETOR", "QueryExceptionOrder", ""), JsonConvert.SerializeObject(dtShop));
                    LogHelper.Info("请求获取异常订单返回结果：" + strExceptionJson, "Comon");
                    JsonConvert.DeserializeObject<List<ExceptionOrder>>(strExceptionJson).ForEach(model =>
                    {
                        // The per-order try keeps one failing order from stopping the rest; that
                        // order is simply left out of the success list.
                        try
                        {
                        Stream stream = null;
                        MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(model.Message));
                        // BD and any other type leave stream null, so those orders are never
                        // reported as handled.
                        switch (model.BusinessType)
                        {
                            case "MT":
                                stream = _deliveryService.OrderPushCallback(memoryStream);
                                break;
                            case "ELM":
                                stream = _deliveryService.ElemOrderPushCallback(memoryStream);
                                break;
                            case "BD":
                                break;
                        }
                        if (stream != null)
                        {
                            string strResult = string.Empty;
                            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                            {
                                strResult = reader.ReadToEnd();
                            }
                            // Replies containing "执行成功" or "重复" both count as handled, so an
                            // already processed order is reported as done too.
                            if (strResult.Contains("执行成功") || strResult.Contains("重复"))
                            {
                                operSucessOrderList.Add(model);
                            }
                        }
                        }
                        catch (Exception itemEx)
                        {
                            LogHelper.Info("处理异常订单失败：" + itemEx.Message, "Comon");
                        }
                    });
                    // Sent once per run after all orders are tried, even when the list is empty.
                    string result = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("EVMETOR", "OperExceptionOrder", ""), JsonConvert.SerializeObject(operSucessOrderList));
                    LogHelper.Info("异常处理订单处理完后发送成功订单给服务端返回结果：" + result, "Comon");
                }
            }
            catch (Exception ex)
            {
                // A failure in the query, request or deserialization ends only this run; the timer
                // fires again.
                LogHelper.Info("请求获取异常订单程序异常：" + ex.Message, "Comon");
            }
        }
    }
}
