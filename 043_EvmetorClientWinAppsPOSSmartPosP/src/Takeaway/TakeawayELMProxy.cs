using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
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
        /// 获取饿了么订单消息: the shop's new order, cancel and refund messages (items with status
        /// and isExists) from the cloud's API_ELMORDERGETMESSAGE.
        /// </summary>
        public SQLResult<JObject> GetMessage()
        {
            return PostElm(SysConfig.API_ELMORDERGETMESSAGE, new JObject { { "shopId", EleHelper.PoiId } }, "饿了么订单消息");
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

        /// <summary>
        /// 取消饿了么订单
        /// </summary>
        public SQLResult<JObject> CancelOrder(SaleOrderData _order, LocalDAL.Takeaway.MeituanCancelReason _reason)
        {
            return PostElm(SysConfig.API_ELMORDERCANCEL, new JObject { { "orderId", _order.OrderNo }, { "reason", _reason.reason }, { "reasonCode", _reason.reasonCode } }, "饿了么订单取消");
        }

        /// <summary>
        /// 饿了么订单配送
        /// </summary>
        public SQLResult<JObject> DeliveringMeituanOrder(SaleOrderData _order)
        {
            return PostElm(SysConfig.API_ELMORDERDELIVERING, new JObject { { "orderId", _order.OrderNo } }, "饿了么订单配送");
        }

        /// <summary>
        /// 饿了么订单已送达
        /// </summary>
        public SQLResult<JObject> DeliveredElmOrder(SaleOrderData _order)
        {
            return PostElm(SysConfig.API_ELMORDERDELIVERED, new JObject { { "orderId", _order.OrderNo } }, "饿了么订单送达");
        }

        /// <summary>
        /// 饿了么商家同意退款
        /// </summary>
        public SQLResult<string> ArgeeRefund(SaleOrderData _order, string _reason)
        {
            var res = PostElm(SysConfig.API_ELMORDERAGREEREFUND, new JObject { { "orderId", _order.OrderNo }, { "reason", string.IsNullOrEmpty(_reason) ? "同意退款" : _reason } }, "饿了么同意退款");
            return new SQLResult<string> { ErrMessage = res.ErrMessage };
        }

        /// <summary>
        /// 移动端打印饿了么订单: the order is read again from the platform, as PrintOrder does.
        /// </summary>
        public SQLResult<List<PrintOutContentLable>> PrinteMobEleBill(SaleOrderData _order)
        {
            var result = new SQLResult<List<PrintOutContentLable>>();
            try
            {
                JObject res = m_myhttpHelper.Post(SysConfig.API_ELMORDERGETORDER, new JObject { { "orderId", _order.OrderNo } });
                if (res?["order"] is JObject order)
                {
                    result = new PrintTemplate().MeiTuanMobPrinte(order);
                }
            }
            catch (Exception e)
            {
                result.ErrMessage = "饿了么订单小票打印失败，原因：" + e.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取饿了么门店信息
        /// </summary>
        public new SQLResult<JObject> GetPoiInfo()
        {
            return PostElm(SysConfig.API_ELMELMPOIGET, new JObject { { "shopId", EleHelper.PoiId } }, "饿了么门店信息");
        }

        /// <summary>
        /// 饿了么门店置营业
        /// </summary>
        public new SQLResult<JObject> OpenPoi()
        {
            return PostElm(SysConfig.API_ELMELMPOIOPEN, new JObject { { "shopId", EleHelper.PoiId } }, "饿了么门店置营业");
        }

        /// <summary>
        /// 饿了么门店置休息
        /// </summary>
        public new SQLResult<JObject> ClosePoi()
        {
            return PostElm(SysConfig.API_ELMELMPOICLOSE, new JObject { { "shopId", EleHelper.PoiId } }, "饿了么门店置休息");
        }

        /// <summary>
        /// 修改饿了么门店营业时间
        /// </summary>
        public new SQLResult<JObject> UpdateOpenTime(string _openTime)
        {
            return PostElm(SysConfig.API_ELMELMPOICHANGEOPENTIME, new JObject { { "shopId", EleHelper.PoiId }, { "openTime", _openTime } }, "饿了么修改营业时间");
        }

        /// <summary>
        /// 饿了么自动接单: the cloud has no such call for Eleme; the till confirms the waiting orders
        /// itself (EleHelper.AutoSubmitOrder) once the caller has stored EleHelper.AutoConfirm.
        /// </summary>
        public new SQLResult<JObject> PoiUpdateAtuoConfirm(bool _isAuto)
        {
            return new SQLResult<JObject>();
        }

        private SQLResult<JObject> PostElm(string _url, JObject _data, string _action)
        {
            var result = new SQLResult<JObject>();
            try
            {
                JObject res = m_myhttpHelper.Post(_url, _data);
                if (res == null || res["Code"]?.ToString() == 1.ToString())
                {
                    result.ErrMessage = res?["message"]?.ToString() ?? (_action + "无返回");
                }
                result.Data = res;
            }
            catch (Exception e)
            {
                result.ErrMessage = _action + "失败：" + e.Message;
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Takeaway);
            }
            return result;
        }
    }
}
