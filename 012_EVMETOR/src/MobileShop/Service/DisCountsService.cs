/*
 * Exposes discount operations for the SmartPosPro product as methods that each return an APIResult
 * built inside a lambda passed to the base class's ExecuteCommand. Only Whole and CheckLimit reach
 * the remote side, through the shared WebDisCountProxy; they turn its SQLResult into an APIResult
 * by checking the error message first and otherwise copying the data. The plan list, project
 * discount, voucher check and clear operations build their result locally from fixed values. Whole
 * takes an instance lock around its proxy call, while CheckLimit calls the proxy without it.
 */
using MobileShop.Common;
using MobileShop.Data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.ClientHost.Toast;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Microsoft.Common;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.SmartPosPro)]
    public class DisCountsService : BaseMobileShopService, IDisCountsService
    {
        /// <summary>
        /// 数据库操作帮助类
        /// </summary>
        protected IDatabaseHelper _dbHelper;
        public DisCountsService()
        {
            // The data provider comes from the factory once per service instance, so each instance
            // holds its own helper.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }
        /// <summary>
        /// Instance field, so the lock in Whole only serializes calls made on the same service
        /// instance, not across instances.
        /// </summary>
        private object _object = new object();

        /// <summary>
        /// One proxy per service instance, shared by Whole and CheckLimit.
        /// </summary>
        private WebDisCountProxy m_webDisCountProxy = new WebDisCountProxy();

        /// <summary>
        /// 促销方案折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult GetPlanDiscountList(string uuid)
        {
            // The parameter is not consulted: the result is always State true with an empty
            // PlanDiscount list as Data.
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
                {
                    List<PlanDiscount> config_info_list = new List<PlanDiscount>();
                    APIResult apiResult1 = new APIResult();
                    apiResult1.State = true;
                    apiResult1.Data = config_info_list;
                    return apiResult1;
                });
             
            return apiResult;
        }
         

        /// <summary>
        /// 项目折扣
        /// </summary>
        /// <param name="uuid"></param> 
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="projectno"></param> 
        /// <param name="as_reason"></param>
        /// <returns></returns>
        public APIResult Project(string uuid, string billno, string tableno, string projectno, string as_reason, string operId, string memberno)
        {
             // Builds a success result with a fixed message locally; none of the parameters are
             // read and the proxy is not called.
             APIResult apiResult = ExecuteCommand<APIResult>(() =>
             {
                 return new APIResult() { State = true, Msg = "折扣成功" };
             });
             return apiResult;
        }

        /// <summary>
        /// 全单折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="int_discount"></param>
        /// <param name="as_reason"></param>
        /// <returns></returns>
        public APIResult Whole(string uuid, string billno, string tableno, decimal int_discount, string as_reason,string operId,string memberno)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
            {
                // Holding the lock means two whole-bill discount requests on this instance reach
                // the proxy one after another rather than overlapping.
                lock (_object)
                {

                    APIResult apiResult1 = new APIResult();
                    // All seven arguments are forwarded to the proxy in the same order they were
                    // received.
                    SQLResult<Boolean> result = m_webDisCountProxy.Whole(uuid, billno, tableno, int_discount, as_reason,operId,memberno);
                    // Failure is decided only by a non-empty ErrMessage; in that case result.Data
                    // is discarded and the caller gets State false with the proxy's message.
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        apiResult1.State = false;
                        apiResult1.Msg = result.ErrMessage;
                        return apiResult1;
                    }
                    apiResult1.State = true;
                    // On success the proxy's Boolean is passed through as Data, so State true does
                    // not by itself mean the proxy returned true.
                    apiResult1.Data = result.Data; 
                    return apiResult1 ;
                } 
            });
            return apiResult; 
        }

        /// <summary>
        /// 检查折扣是否超限
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="num_discount"></param>
        /// <returns></returns>
        public APIResult CheckLimit(string uuid, decimal num_discount,string operId)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
            {
                APIResult apiResult1 = new APIResult();
                // Same error-then-data mapping as Whole, but without the lock, so concurrent limit
                // checks can overlap.
                SQLResult<Boolean> result = m_webDisCountProxy.CheckLimit(uuid, num_discount,operId);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    apiResult1.State = false;
                    apiResult1.Msg = result.ErrMessage;
                    return apiResult1;
                }
                apiResult1.State = true;
                apiResult1.Data = result.Data;

                return apiResult1;
            });
            return apiResult;
        }

        /// <summary>
        /// 检查优惠券是否可以使用
        /// </summary>
        /// <returns></returns>
        public APIResult CheckVoucher(string uuid, decimal costAmount, string ticketNo)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
            {
                // Echoes costAmount back as Data with State true; ticketNo is not examined, so
                // every ticket is reported as usable.
                return new APIResult() { State = true, Data = costAmount };
            });
            return apiResult;
        }

        /// <summary>
        /// 清除折扣
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult ClearDisCounts(string uuid, string tableno, string kind,string operId)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
            {
                // Reports success with an empty message without touching the table, kind or proxy.
                return new APIResult() { State = true, Msg = "" };
            });
            return apiResult;
        }

        #region Private
        /// <summary>
        /// 比较时间大小
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        protected bool CompareTime(string beginTime, string endTime)
        {
            try
            {
                // TimeOfDay.ToString yields fixed-width hh:mm:ss for values under a day, so plain
                // string comparison orders these the same way as the times; any date part of the
                // input is dropped.
                beginTime = DateTime.Parse(beginTime).TimeOfDay.ToString();
                endTime = DateTime.Parse(endTime).TimeOfDay.ToString();
                // Going through the short time string truncates the current time to whole minutes
                // before it is compared.
                string CurTime = DateTime.Parse(DateTime.Now.ToShortTimeString()).TimeOfDay.ToString();
                // Both bounds are inclusive: with begin 08:00, end 22:00 and now 13:45 the strings
                // compare as 08:00:00 <= 13:45:00 <= 22:00:00, giving true; a range whose begin is
                // later than its end never matches.
                if (beginTime.CompareTo(CurTime) <= 0 && endTime.CompareTo(CurTime) >= 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // Any parse failure, including null or malformed input, yields false rather than
                // an exception.
                return false;
            }

        }
        #endregion
    }


}
