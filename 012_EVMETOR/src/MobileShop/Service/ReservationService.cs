/*
 * Forwards reservation requests to one WebReservationProxy and turns each SQLResult into an
 * APIResult inside the base class's ExecuteCommand. The methods judge failure in different ways:
 * some check ErrMessage first and then the bool Data, some look only at Data, and the list queries
 * look only at ErrMessage. Opening a table for a reservation also reads the offline print setting
 * from the current application context and passes it to the proxy. A database helper is created in
 * the constructor, and every method here goes through the proxy.
 */
using Microsoft.Common;
using MobileShop.Service;
using Evmetor.Client.WinApps.POS.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using MobileShop.Common;
using JalviNo.MobileShop.Context;

namespace MobileShop.Service
{
    public class ReservationService:BaseMobileShopService, IReservationService
    {
        protected MobileShop.Common.IDatabaseHelper _dbHelper;
        private WebReservationProxy m_webReservationProxy = new WebReservationProxy();
   

        public ReservationService() 
        {
            _dbHelper = MobileShop.Common.DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// Cancels a local reservation by its number and passes the operator and reason to the
        /// proxy unchanged.
        /// </summary>
        public APIResult CancelReservation(string uuid, string reservaNo, string operId, string reson)
        {
            return ExecuteCommand(() =>
            {
                //取消订单
                SQLResult<bool> resultData = m_webReservationProxy.CancelReservation(uuid, reservaNo, operId, reson);
                // An error message is checked first; a false Data with no message then gets a
                // fixed failure text.
                if (!string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    return new APIResult { State = false, Msg = resultData.ErrMessage };
                }
                else if (!resultData.Data)
                {
                    return new APIResult { State = false, Msg = "取消订单失败" };
                }
                else
                {
                    return new APIResult { State = true, Msg = "取消订单成功" };
                }
            });
        }

        /// <summary>
        /// Only Data decides the outcome: a false result gets the fixed failure text as Msg even
        /// when the proxy set an ErrMessage.
        /// </summary>
        public APIResult CancelWct3Reservation(string uuid, string wct3ResNo, string operId, string reson)
        {
            return ExecuteCommand(() =>
            {
                //取消订单
                SQLResult<bool> resultData = m_webReservationProxy.CancelWct3Reservation(uuid, wct3ResNo, operId, reson);
                if (!resultData.Data)
                {
                    return new APIResult { State = false, Msg = "取消订单失败" };
                }
                else
                {
                    return new APIResult { State = true, Msg = "取消订单成功" };
                }
            });
        }


        /// <summary>
        /// 查看近期预订单列表数据
        /// </summary>
        /// <returns></returns>
        public APIResult QuerReservationListData(string uuid, string querDate, string queryType)
        {
            // Only ErrMessage decides failure, and then Msg is a fixed text rather than the
            // proxy's message. On success Data is the proxy's list of objects as returned.
            return ExecuteCommand(() =>
            {
                SQLResult<List<object>> uiDataObj = m_webReservationProxy.QuerReservationListData(uuid, querDate, queryType);
                if (!string.IsNullOrEmpty(uiDataObj.ErrMessage))
                {
                    return new APIResult { State = false, Msg = "取消订单失败" };
                }
                return new APIResult { State = true, Data = uiDataObj.Data };

            });
        }

        /// <summary>
        /// 查询预定餐桌数据
        /// </summary>
        /// <returns></returns>
        public APIResult QuerReservationTableData(string uuid,string busType, string querDate)
        {
            // Follows the same pattern as the list query, passing busType and the date through;
            // failure gives the fixed message 获取预订单餐桌失败.
            return ExecuteCommand(() =>
            {
                SQLResult<List<object>> uiDataObj = m_webReservationProxy.QuerReservationTableData(uuid, busType, querDate);
                if (!string.IsNullOrEmpty(uiDataObj.ErrMessage))
                {
                    return new APIResult { State = false, Msg = "获取预订单餐桌失败" };
                }
                return new APIResult { State = true, Data = uiDataObj.Data };

            });
        }


        /// <summary>
        ///添加预订
        /// </summary>  
        /// <returns></returns>
        public APIResult Reservation(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string operId, 
            string memo, string marketerId = null)
        {
            // Calls the proxy with the fixed last argument "45"; ReservationNew passes the
            // caller's showResInfoTime in that same place, and that is the only difference between
            // the two.
            return ExecuteCommand(() =>
            {
              
                SQLResult<bool> uiDataObj = m_webReservationProxy.Reservation(uuid, tableNo, resDate, city, resPresonName, resPhone, presonNum, arriveDate, saveDate, operId, memo, marketerId, "45");
                // Only Data decides. On failure the proxy's ErrMessage follows the fixed prefix,
                // and a null message adds nothing to it. The success text is returned in Data, not
                // Msg.
                if (!uiDataObj.Data)
                {
                    return new APIResult { State = false, Msg = "添加预订失败:" + uiDataObj.ErrMessage };
                }
                return new APIResult { State = true, Data = "添加预订成功" };

            });
        }

        public APIResult ReservationNew(string uuid, string tableNo, string resDate, string city, string resPresonName, string resPhone, string presonNum, string arriveDate, string saveDate, string showResInfoTime, string operId,
       string memo, string marketerId = null)
        {
            // Same checks and results as Reservation, with showResInfoTime taking the place of
            // "45" as the last proxy argument.
            return ExecuteCommand(() =>
            {

                SQLResult<bool> uiDataObj = m_webReservationProxy.Reservation(uuid, tableNo, resDate, city, resPresonName, resPhone, presonNum, arriveDate, saveDate, operId, memo, marketerId, showResInfoTime);
                if (!uiDataObj.Data)
                {
                    return new APIResult { State = false, Msg = "添加预订失败:" + uiDataObj.ErrMessage };
                }
                return new APIResult { State = true, Data = "添加预订成功" };

            });
        }


        /// <summary>
        /// 预定单开台
        /// </summary>
        /// <param name="tableNo">餐台Id</param>
        /// <param name="reservaNo">预定单流水表</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public APIResult ReservationOperTable(string uuid, string tableNo, string reservaNo, string operId)
        {

            return ExecuteCommand(() =>
            {
                // A blank or whitespace reservation number fails before the context is read or the
                // proxy is called.
                if (string.IsNullOrWhiteSpace(reservaNo))
                {
                    return new APIResult { State = false, Msg = "预定单开台失败,参数不正确！" };
                }
                // IsOfflinePrintTotal is read from the current application context on every call,
                // so a changed setting applies to the next table opening.
                bool isOfflineState= MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal;
                SQLResult<bool> uiDataObj = m_webReservationProxy.ReservationOperTable(uuid, tableNo, reservaNo, operId, isOfflineState);
                // ErrMessage is checked first and returned as it is; a false Data with no message
                // then gets the fixed failure text.
                if (!string.IsNullOrEmpty(uiDataObj.ErrMessage))
                {
                    return new APIResult { State = false, Msg = uiDataObj.ErrMessage };
                }
                if (!uiDataObj.Data)
                {
                    return new APIResult { State = false, Msg = "预定单开台失败！" };
                }
                return new APIResult { State = true, Data = "预定单开台成功" }; ;
            });
        }

        public APIResult Wct3ReservationToLocalRes(string uuid, string wct3ResNo, string tableNo, string operId)
        {
            // Turns a Wct3 reservation into a local one for the given table. Only Data decides,
            // and on failure Msg is the proxy's ErrMessage, which may be null.
            return ExecuteCommand(() =>
            {
                SQLResult<bool> uiDataObj = m_webReservationProxy.Wct3ReservationToLocalRes(uuid, wct3ResNo, tableNo, operId);
                if (!uiDataObj.Data)
                {
                    return new APIResult { State = false, Msg = uiDataObj.ErrMessage };
                }
                return new APIResult { State = true, Data = "微餐厅3订单转成本地预订单成功!" };
            });
        }
    }
}
