using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 饿了么外卖代理: Eleme orders go through the cloud's ElmOrder API (SysConfig.API_ELMORDER*)
    /// for the shop EleHelper.PoiId; order conversion, status mapping and printing are
    /// TakeawayMtProxy's, as both platforms' orders come back from the cloud in one shape.
    /// </summary>
    public class TakeawayELMProxy : TakeawayMtProxy
    {
        private myhttpHelper m_myhttpHelper = new myhttpHelper();

        /// <summary>
        /// 查询饿了么订单
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectElmOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page)
        {
            var result = new PaginationResult<List<SaleOrderData>>(_page.CurrentPage, _page.PageSize);
            result.Data = new List<SaleOrderData>();
            try
            {
                JObject data = new JObject
                {
                    { "shopId", EleHelper.PoiId },
                    { "status", (int)ConvertToMeituanOrderStatus(_status) },
                    { "TimeFrom", _saleOrderQuery.FromDate },
                    { "TimeTo", _saleOrderQuery.ToDate },
                    { "filter", _saleOrderQuery.SearchText },
                    { "page", new JObject { { "CurrentPage", _page.CurrentPage }, { "PageSize", _page.PageSize } } }
                };
                JObject res = m_myhttpHelper.Post(SysConfig.API_ELMORDERGETORDERS, data);
                if (res == null || res["Code"]?.ToString() == 1.ToString())
                {
                    result.ErrMessage = res?["message"]?.ToString() ?? "饿了么订单查询无返回";
                    return result;
                }
                foreach (JToken orderJson in res["orders"] ?? new JArray())
                {
                    result.Data.Add(ConvertToSaleOrderData(JObject.FromObject(orderJson)));
                }
                result.RecNum = res["page"]?["Count"]?.ToObject<int>() ?? result.Data.Count;
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from TakeawayELMProxy.SelectElmOrders()：" + e.Message;
                GLog.Instance.WriteLog(string.Format("获取饿了么单据列表，失败,原因：{0}", e.Message), GLogEnum.Takeaway);
            }
            return result;
        }

        /// <summary>
        /// 确认饿了么订单
        /// </summary>
        public SQLResult<JObject> ConfirmOrder(SaleOrderData _order)
        {
            var result = new SQLResult<JObject>();
            try
            {
                JObject res = m_myhttpHelper.Post(SysConfig.API_ELMORDERCONFIRM, new JObject { { "orderId", _order.OrderNo } });
                if (res == null || res["Code"]?.ToString() == 1.ToString())
                {
                    result.ErrMessage = res?["message"]?.ToString() ?? "饿了么订单确认无返回";
                }
                result.Data = res;
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from TakeawayELMProxy.ConfirmOrder()：" + e.Message;
            }
            return result;
        }

        /// <summary>
        /// 打印饿了么订单: the order is read again from the platform and printed as a Meituan one.
        /// </summary>
        public void PrintOrder(SaleOrderData _order, bool ib_printBill = false)
        {
            try
            {
                JObject res = m_myhttpHelper.Post(SysConfig.API_ELMORDERGETORDER, new JObject { { "orderId", _order.OrderNo } });
                PrintOrder(res?["order"] as JObject, ib_printBill);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("饿了么订单打印失败，原因：" + e.Message, GLogEnum.Takeaway);
            }
        }
    }
}
