/*
 * Holds the Ele.me takeaway settings and runs automatic order acceptance. Most settings are stored
 * as system parameters through SystemParmProxy. The auto-confirm flag, the last order-update time
 * and the refund-review flag are also held in static fields, so every caller in the process shares
 * them. AutoSubmitOrder depends on TakeawayELMProxy: it fetches the orders that are waiting for
 * confirmation, confirms each one and prints it when confirmation succeeds. Errors from the query
 * do not reach callers. Errors from a confirmation and any exception are written to the takeaway
 * log.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 饿了么辅助类
    /// </summary>
    public class EleHelper
    {
        /// <summary>
        /// Read once, when the type is first used. Later changes to the stored parameter are seen
        /// only through the AutoConfirm setter.
        /// </summary>
        private static bool m_autoconfirm = SystemParmProxy.GetValue("EleAutoConfirmOrder", "N") == "Y";
        /// <summary>
        /// 是否启用
        /// </summary>
        public static bool Enable
        {
            get
            {
                // ItemMapped always returns true, so in practice this depends only on whether a
                // store id can be parsed.
                return PoiId.HasValue && ItemMapped;
            }
        }


        /// <summary>
        /// 自动接单
        /// </summary>
        public static bool AutoConfirm
        {
            get
            {
                return m_autoconfirm;
            }
            // Updates the cached flag and the stored parameter together, so the setting survives a
            // restart.
            set
            {
                m_autoconfirm = value;
                SystemParmProxy.SetValue("EleAutoConfirmOrder", value ? "Y" : "N");
            }
        }


        /// <summary>
        /// 饿了么门店Id
        /// </summary>
        public static long? PoiId
        {
            get
            {
                long lngTmp;
                // The fallback "N" cannot be parsed as a number, so a missing parameter gives
                // null, and Enable then returns false.
                if (long.TryParse(SystemParmProxy.GetValue("ElePoiId", "N"), out lngTmp))
                {
                    return lngTmp;
                }
                return null;
            }
        }

        /// <summary>
        /// 菜品映射配置
        /// </summary>
        public static bool ItemMapped
        {
            get
            {
                return true;
            }
        }

        private static string m_updateorderdate = string.Empty;
        public static string UpdateOrderDate
        {
            get
            {
                // The stored value is loaded on first use and cached afterwards. If no value is
                // stored, the current local time in sortable "s" format is used.
                if (string.IsNullOrEmpty(m_updateorderdate))
                {
                    m_updateorderdate = SystemParmProxy.GetValue("EleOrderUpdateTimeKey", DateTime.Now.ToString("s"));
                }
                return m_updateorderdate;
            }
            set
            {
                // An empty value clears the cache, so the next read loads from the system
                // parameter again.
                m_updateorderdate = value;
                SystemParmProxy.SetValue("EleOrderUpdateTimeKey", value);
            }
        }

        private static bool m_refundtip = true;//退款审核是否需要处理
        private static int m_refundtipstopCount = 0;//当查询退款审核状态时，设置不要处理成功后，需要等待轮询执行1次后才允许再次处理
        /// <summary>
        /// 退款审核是否需要处理
        /// </summary>
        public static bool RefundTip
        {
            get
            {
                // Setting this to false hides it for one read only. On the first read the counter
                // goes from 0 to 1 and false is returned. On the next read the counter is at least
                // 1, so the flag resets to true, the counter goes back to 0, and true is returned.
                if (m_refundtipstopCount >= 1)
                {
                    m_refundtip = true;
                    m_refundtipstopCount = 0;
                }
                if (!m_refundtip)
                {
                    m_refundtipstopCount = m_refundtipstopCount + 1;
                }
                return m_refundtip;
            }
            set
            {
                m_refundtip = value;
            }
        }

        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="takeawayEleService"></param>
        public static void AutoSubmitOrder(TakeawayELMProxy takeawayEleService)
        {
            try
            {
                // Only three waiting orders are handled per call. Any others are left for a later
                // call.
                var pager = new PagerViewModel() { PageSize = 3, CurrentPage = 0 };
                // The filter is empty, so the only restriction on which orders are selected comes
                // from the WaitConfirmOrder menu type.
                var orderQueryFilter = new SaleOrderQuery()

                {

                };
                var returnResult = new SQLResult<JObject>();

                PaginationResult<List<SaleOrderData>> paginationResult = takeawayEleService.SelectElmOrders(orderQueryFilter,
                        TakeawayMenuType.WaitConfirmOrder, pager);
                // If the query fails, no message is logged and no order is confirmed.
                if (string.IsNullOrEmpty(paginationResult.ErrMessage))
                {
                    if (paginationResult.Data != null)
                    {
                        foreach (var item in paginationResult.Data)
                        {
                            // Each order is confirmed separately, so one failure is logged and
                            // does not stop the rest of the loop.
                            returnResult = takeawayEleService.ConfirmOrder(item);
                            if (string.IsNullOrEmpty(returnResult.ErrMessage))
                            {
                                //自动打印订单
                                takeawayEleService.PrintOrder(item, false);
                            }
                            else
                            {
                                GLog.Instance.WriteLog(string.Format("饿了么,自动接单失败，原因:{0}", returnResult.ErrMessage), GLogEnum.Takeaway);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends the rest of the batch. Orders that were already confirmed stay
                // confirmed.
                GLog.Instance.WriteLog(string.Format("饿了么,自动接单异常，原因:{0}", e.Message), GLogEnum.Takeaway);
            }
        }
    }
}
