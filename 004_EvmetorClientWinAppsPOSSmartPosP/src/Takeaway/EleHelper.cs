/*
 * Static helper for the takeaway platform that keeps per-store settings in system parameters and
 * runs automatic order acceptance. The store id, auto-confirm flag and last order-update time are
 * read from and written to SystemParmProxy under fixed keys. AutoConfirm and UpdateOrderDate cache
 * their value in a static field, while PoiId queries storage on every read. RefundTip is a flag
 * whose getter changes its state. AutoSubmitOrder uses a TakeawayELMProxy to fetch current orders,
 * confirm each one and print those that were confirmed.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using System;
using System.Collections.Generic;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    public class EleHelper
    {
        static EleHelper()
        {
            // Runs once before first use; the stored flag defaults to "N", so auto-confirm is on
            // only when the stored value is exactly "Y".
            m_autoconfirm = SystemParmProxy.GetValue("EleAutoConfirmOrder", "N", -1) == "Y";
            m_updateorderdate = string.Empty;
            RefundTip = true;
            m_refundtipstopCount = 0;
        }
        #region 公用方法
        /// <summary>
        /// 当前门店饿了么可用
        /// </summary>
        public static Boolean Enable
        {
            get
            {
                // Because ItemMapped is always true, this depends only on whether a store id is
                // configured, and each read goes back to storage through PoiId.
                return PoiId != null && ItemMapped;
            }
        }

        /// <summary>
        /// 饿了么：是否自动接单
        /// </summary>
        private static bool m_autoconfirm;
        public static bool AutoConfirm
        {
            get { return m_autoconfirm; }
            set
            {
                m_autoconfirm = value;
                // Persists at once under the same key that the static constructor reads, so the
                // choice carries over to the next start.
                SystemParmProxy.SetValue("EleAutoConfirmOrder",value?"Y":"N", -1);
            }
        }
        /// <summary>
        /// 饿了么门店
        /// </summary>
        public static long? PoiId
        {
            get
            {
                // A missing setting falls back to an empty string; a missing or empty stored
                // value yields null.
                var poiid = SystemParmProxy.GetValue("ElePoiId", string.Empty, -1);
                if (!String.IsNullOrEmpty(poiid))
                {
                    // Convert.ToInt64 throws on a non-numeric stored value rather than returning
                    // null.
                    return Convert.ToInt64(poiid);
                }
                return null;
            }
        }

        /// <summary>
        /// 饿了么：商品已关联平台
        /// </summary>
        public static bool ItemMapped
        {
            get
            {
                return true; // 饿了么的商品不用映射
            }
        }

        /// <summary>
        /// 订单状态更新时间
        /// </summary>
        private static String m_updateorderdate;
        public static String UpdateOrderDate
        {
            get
            {
                // Loaded lazily on first read, with the current local time in sortable
                // yyyy-MM-ddTHH:mm:ss form as the default; assigning an empty string makes the
                // next read load from storage again.
                if (string.IsNullOrEmpty(m_updateorderdate))
                {
                    m_updateorderdate = SystemParmProxy.GetValue("EleOrderUpdateTimeKey", DateTime.Now.ToString("s"), -1);
                }
                return m_updateorderdate;
            }
            set
            {
                m_updateorderdate = value;
                SystemParmProxy.SetValue("EleOrderUpdateTimeKey", value, -1);
            }
        }
        #endregion

        #region 退款提示
        private static bool m_refundtip;
        /// <summary>
        /// 饿了么有退款请求时候打开提示
        /// </summary>
        public static bool RefundTip
        {
            get
            {
                // Reading changes state: once a false value has been returned, the next read flips
                // it back to true. Example: after setting false, the first read returns false and
                // the count becomes 1; the second read resets the flag to true and the count to 0.
                if (m_refundtipstopCount >= 1)
                {
                    m_refundtip = true;
                    m_refundtipstopCount = 0;
                }

                if (!m_refundtip)
                {
                    m_refundtipstopCount++;
                }
                return m_refundtip;
            }
            set
            {
                m_refundtip = value;
            }
        }
        static int m_refundtipstopCount = 0;
        #endregion
        #region 自动接单
        /// <summary>
        /// 饿了么自动接单
        /// </summary>
        /// <param name="takeawayEleService"></param>
        public static void AutoSubmitOrder(TakeawayELMProxy takeawayEleService)
        {
            try
            {

                // Each call takes only the first page of three current orders, so any further
                // orders wait for later calls.
                PagerViewModel pagerViewModel = new PagerViewModel()
                {
                    PageSize = 3,
                    CurrentPage = 0
                };

                SaleOrderQuery saleOrderQueryParams = new SaleOrderQuery();
                SQLResult<JObject> model = new SQLResult<JObject>();
                PaginationResult<List<SaleOrderData>> pageModel = takeawayEleService.SelectElmOrders(
                saleOrderQueryParams, TakeawayMenuType.Current, pagerViewModel);

                if (string.IsNullOrEmpty(pageModel.ErrMessage) && pageModel.Data != null)
                {
                    foreach (var item in pageModel.Data)
                    {
                        // An order is printed only after its confirmation succeeds; a failed
                        // confirm is logged and the loop moves on to the next order.
                        model = takeawayEleService.ConfirmOrder(item);
                        if (string.IsNullOrEmpty(model.ErrMessage))
                        {
                            takeawayEleService.PrintOrder(item);
                        }
                        else
                        {
                            GLog.Instance.WriteLog(
                            String.Format("饿了么,自动接单失败，原因:{0}", model.ErrMessage), GLogEnum.ERROR);
                        }
                    }
                   
                }
            }
            catch (Exception exp)
            {
                // An exception while fetching, confirming or printing ends the whole call, so
                // orders after the failing one are left for a later run.
                GLog.Instance.WriteLog(String.Format("饿了么,自动接单异常，原因:{0}", exp.Message), GLogEnum.ERROR);
            }
        }
        #endregion
    }
}
