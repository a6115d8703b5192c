/*
 * Forwards order requests to one WebWct3OrderProxy and wraps the outcome for the caller. Each
 * method calls one proxy method inside the base class's ExecuteCommand and throws
 * WebNormalException with the proxy's ErrMessage whenever that message is non-empty. Action
 * methods then return an APIResult with State true and a fixed success message. The
 * exception-order and dish queries return the proxy's Data unchanged, and the to-be-confirmed
 * query reshapes its orders through ConvertSaleOrderData.
 */
using System.Collections.Generic;
using System.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware.BusinessCommon;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.WebService;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using EVMETOR.MobileShop.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;

namespace MobileShop.Service
{
    /// <summary>
    /// 外卖服务
    /// </summary>
    [ProductFlag(ProductCodes.MobileShop)]
    public class Wct3OrderService : BaseMobileShopService, IWct3OrderService
    {
        #region IWct3OrderService 成员

        /// <summary>
        /// Created once with the service instance and used by every method of it.
        /// </summary>
        WebWct3OrderProxy m_wctProxy = new WebWct3OrderProxy();


        /// <summary>
        /// The proxy identifies the order to cancel by tableNo; the success message is fixed text,
        /// not read from the proxy.
        /// </summary>
        public APIResult CancelOrder(string uuid, string orderNo, string operId, string tableNo)
        {
            return ExecuteCommand<APIResult>(() =>
            {
                var result = m_wctProxy.CancelOrder(tableNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return new APIResult()
                {
                    State = true,
                    Msg = "取消订单成功"
                };
            });
        }

        /// <summary>
        /// Confirmation is likewise keyed by tableNo alone and reports a fixed message.
        /// </summary>
        public APIResult ConfirmOrderWct3(string uuid, string orderNo, string operId, string tableNo, string empNo)
        {
            return ExecuteCommand<APIResult>(() =>
            {
                var result = m_wctProxy.ConfirmOrderWct3(tableNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return new APIResult()
                {
                    State = true,
                    Msg = "确认订单成功"
                };
            });
        }

        /// <summary>
        /// Returns the proxy's Data unchanged, so its shape is whatever the proxy supplies.
        /// </summary>
        public APIResult GetExceptionOrder(string uuid)
        {
            return ExecuteCommand(() =>
            {
                var result = m_wctProxy.GetExceptionOrder();
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return result.Data;
            });
        }

        /// <summary>
        /// Dishes are looked up by tableNo and returned as the proxy's Data without reshaping.
        /// </summary>
        public APIResult GetOrderDish(string uuid, string orderNo, string operId, string tableNo)
        {
            return ExecuteCommand(() =>
            {
                var result = m_wctProxy.GetOrderDish(tableNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return result.Data;
            });
        }

        public APIResult GetToBeConfirmedOrder(string uuid)
        {
            return ExecuteCommand(() =>
            {
                // The returned orders go through ConvertSaleOrderData, so a null Data gives null
                // and each order loses every field not mapped there.
                var result = m_wctProxy.GetToBeConfirmedOrder("");
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return this.ConvertSaleOrderData(result.Data);
            });
        }

        /// <summary>
        /// Check-out, return and exception removal are keyed by orderNo rather than tableNo, and
        /// each reports its own fixed success message.
        /// </summary>
        public APIResult InitiateCheckOut(string uuid, string orderNo, string operId)
        {
            return ExecuteCommand<object>(() =>
            {
                var result = m_wctProxy.InitiateCheckOut(orderNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return new APIResult()
                {
                    State = true,
                    Msg = "重发订单成功"
                };
            });
        }

        public APIResult InitiateReturn(string uuid, string orderNo, string operId)
        {
            return ExecuteCommand<object>(() =>
            {
                var result = m_wctProxy.InitiateReturn(orderNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return new APIResult()
                {
                    State = true,
                    Msg = "退单成功"
                };
            });
        }

        public APIResult RemoveExceptionOrder(string uuid, string orderNo, string operId)
        {
            return ExecuteCommand<object>(() =>
            {
                var result = m_wctProxy.RemoveExceptionOrder(orderNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                    throw new WebNormalException(result.ErrMessage);

                return new APIResult()
                {
                    State = true,
                    Msg = "清除异常成功"
                };
            });
        }

        /// <summary>
        /// Each order becomes an object whose deskname and name both hold DeskName, with dishlist
        /// always a new empty list whatever the order holds; a null list gives null.
        /// </summary>
        object ConvertSaleOrderData(List<WctWaitConfirmOrderData> orderList)
        {
            if (orderList == null)
                return null;

            return orderList.Select(order => new
            {
                deskname = order.DeskName,
                name = order.DeskName,
                createtime = order.CreateTime,
                memo = order.Memo,
                personnum = order.PersonNum,
                dishlist = new List<object>(),                                  //菜品                                
            }).ToList<object>();
        }

        #endregion
    }
}
