/*
 * Handles dish sell-off warnings for the SmartPosPro product by relaying cancel, add and query
 * requests to a shared WebDishWarnProxy and wrapping each reply in an APIResult inside the base
 * class's ExecuteCommand. Every method treats a non-empty ErrMessage on the proxy's SQLResult as
 * failure and prefixes it with a fixed failure text. Cancel and AddWarn return only a state and
 * message, while Query also reshapes the returned SellOffData records into anonymous display
 * objects. Query writes its final result to GLog as JSON, whether it fails or succeeds.
 */
using MobileShop.Common;
using MobileShop.Data;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using JalviNo.Dinner.MobileShop.ClientHost.Toast;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.ViewModel;
using System;
using System.Collections.Generic;

namespace MobileShop.Service
{
    [ProductFlag(ProductCodes.SmartPosPro)]
    public class DishWarnServices : BaseMobileShopService, IDishWarnService
    {
        /// <summary>
        /// 数据库操作帮助类
        /// </summary>
        protected IDatabaseHelper _dbHelper;

        public DishWarnServices()
        {
            // Each service instance gets its own data provider from the factory at construction.
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// One proxy per service instance, used by Cancel, AddWarn and Query.
        /// </summary>
        WebDishWarnProxy m_webDishWarnProxy = new WebDishWarnProxy();
        /// <summary>
        /// 取消沽清
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public APIResult Cancel(string uuid, string dishNo, string dishSpec, string operId)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
                {
                    // Only dishNo and operId are forwarded; uuid and dishSpec are accepted but not
                    // passed to the proxy.
                    SQLResult<SellOffData> queryResult = m_webDishWarnProxy.Cancel(dishNo, operId);
                    // The returned SellOffData is never read; only the error text decides the
                    // outcome.
                    if (!string.IsNullOrEmpty(queryResult.ErrMessage))
                    {
                        return new APIResult() { State = false, Msg = "取消沽清失败:" + queryResult.ErrMessage };
                    }

                    return new APIResult() { State = true, Msg = "取消沽清成功" };
                }
            );
            return apiResult;
        }


        /// <summary>
        /// 添加提醒
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishSpec"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="num_warn"></param>
        /// <param name="num_warn_inform"></param>
        /// <returns></returns>
        public APIResult AddWarn(string uuid, string dishNo, string dishSpec, string beginDate, string endDate, int num_warn, int num_warn_inform, string operId)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
                {
                    // Unlike Cancel, every parameter including uuid and dishSpec is forwarded in
                    // the same order.
                    SQLResult<SellOffData> queryResult = m_webDishWarnProxy.AddWarn(uuid, dishNo, dishSpec, beginDate, endDate, num_warn, num_warn_inform, operId);
                    if (!string.IsNullOrEmpty(queryResult.ErrMessage))
                    {
                        // Success or failure is again judged by ErrMessage alone, with the proxy's
                        // text appended to a fixed prefix.
                        return new APIResult() { State = false, Msg = "设置沽清失败:" + queryResult.ErrMessage };
                    }

                    return new APIResult() { State = true, Msg = "设置沽清成功" };
                }
            );
            return apiResult;
        }
        

        /// <summary>
        /// 速码查询昨日菜品剩量(营业日分界线为设定营业日结束时间)
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public APIResult Query(string uuid)
        {
            APIResult apiResult = ExecuteCommand<APIResult>(() =>
                {
                    APIResult curApiResult = new APIResult();
                    // The proxy receives only uuid; it decides which dishes and which business day
                    // are returned.
                    SQLResult<List<SellOffData>> queryResult=m_webDishWarnProxy.Query(uuid);
                    if (!string.IsNullOrEmpty(queryResult.ErrMessage))
                    {
                        curApiResult= new APIResult() { State = false, Msg = "查询沽清失败:" + queryResult.ErrMessage };
                        // The failure result is serialized and logged before returning, so the log
                        // shows exactly what the caller receives.
                        GLog.Instance.WriteLog("沽清查询返回信息：" + JsonConvert.SerializeObject(curApiResult), GLogEnum.Info);
                        return curApiResult;
                    }


                    List<object> warnDishDataList = new List<object>();
                    // A null or empty Data list is not an error: the method still reports success
                    // with an empty list.
                    if (queryResult.Data != null && queryResult.Data.Count>0)
                    {
                        queryResult.Data.ForEach(x =>
                        {
                            // Each record becomes an anonymous object with ItemId and
                            // RemainQuantity rendered as strings, SpecInfoId always empty,
                            // LimitDate set to today's date in yyyy-MM-dd form followed by 00:00,
                            // and LimitDateOther a fixed text, so these last three fields never
                            // come from the proxy.
                            warnDishDataList.Add(
                                new
                                {
                                    ItemNo = x.ItemId.ToString(),
                                    ItemCode=x.itemCode,
                                    SpecInfoId = "",
                                    ItemName = x.ItemName,
                                    NumQuantity = x.RemainQuantity.ToString(),
                                    LimitDate = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00",
                                    LimitDateOther = "无限制",
                                    ItemMemo=x.itemMnemonic
                                });
                        });
                    }
                    // Data holds anonymous objects, so callers can only read them by field name
                    // through serialization, not as a typed list.
                    curApiResult =   new APIResult() { State = true, Msg = "查询沽清成功", Data = warnDishDataList };
                    // The success result is logged the same way as the failure result, including
                    // the full dish list.
                    GLog.Instance.WriteLog("沽清查询返回信息：" + JsonConvert.SerializeObject(curApiResult), GLogEnum.Info);
                    return curApiResult;
                }
            );
            return apiResult;
        }

    }


}
