/*
 * Wraps the backend's endpoints for the takeaway platform and turns the orders they return into
 * local SaleOrderData for listing, saving and printing. Requests are JSON posts through a
 * myhttpHelper. Most order and store actions go through PostMeituan, which throws when the reply's
 * data text contains "error" or its Code is FAIL; a few methods repeat those checks inline.
 * Confirming and delivered actions then fetch the order again with GetOrder and store it through
 * SaveToLocal, which converts it, saves it offline and sets its upload status. Printing converts
 * the same order without the delivery fee and runs kitchen and label jobs on background tasks.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ExoticAPI;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.ExchangeRate;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Finance;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.Review;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Employee;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Networks;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.Review;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.CenterApi;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.CenterApi.Dto;
using Evmetor.Client.WinApps.POS.SmartPos.ServiceMode.CenterApi;
using Evmetor.Client.WinApps.POS.SmartUI.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    /// <summary>
    /// 美团外卖订单处理
    /// </summary>
    public class TakeawayMtProxy
    {
        /// <summary>
        /// Static, so it is shared by every instance: each constructor overwrites it with
        /// MeituanHelper.Token, and building one new proxy changes the appAuthToken that all
        /// existing instances send.
        /// </summary>
        static string m_token;

        /// <summary>
        /// Each instance gets its own helper. Every request in this class, direct or through
        /// PostMeituan, goes through its Post method and gets back a parsed JObject or null.
        /// </summary>
        myhttpHelper m_myhttpHelper = new myhttpHelper();

        public TakeawayMtProxy() {
            m_token = MeituanHelper.Token;
        }

        /// <summary>
        /// 调用 后台
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public List<JObject> GetOrders(string filter, PagerViewModel _page)
        {
            try
            {
                // Posts to the wait-confirm endpoint with an empty appAuthToken, the search filter
                // and the paging object. The reply's orders array is returned as a list of raw
                // order objects.
                JObject par = new JObject();
                par["appAuthToken"] = "";
                par["filter"] = filter;
                JObject pg = new JObject();
                pg["CurrentPage"] = _page.CurrentPage;
                pg["PageSize"] = _page.PageSize;
                par["page"] = pg;
                var result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETWAITCONFIRMORDERS, par);
                if (result != null)
                {
                    // Any Code other than FAIL counts as success here. A null reply, a FAIL code
                    // or any exception, including a missing orders field, falls through to the
                    // null return, so callers must test for null.
                    if (result["Code"].ToString() != CmdCode.FAIL.ToString())
                    {
                        if (result["page"] != null && !string.IsNullOrEmpty(result["page"].ToString()))
                        {
                            pg[" TotalCount"] = result["page"]["Count"];
                        }
                        var ms = JsonConvert.DeserializeObject<List<JObject>>(result["orders"].ToString());
                        return ms;
                  
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);
 
            }

            return null;
        }
        /// <summary>
        /// 调用 后台
        /// </summary>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
    
        public JObject GetOrders(TakeawayMenuType _status, PagerViewModel _page)
        {
            // Adds a fixed 100 ms pause on the caller's thread before every list request, so
            // paging through many pages costs that much per page; SelectOrders pauses the same
            // way.
            Thread.Sleep(100);
            try
            {
                // The menu tab becomes a single platform status code; tabs without their own case
                // ask for WaitDispatch, as ConvertToMeituanOrderStatus shows.
                MeituanOrderStatus st = ConvertToMeituanOrderStatus(_status);

                JObject par = new JObject();
                par["appAuthToken"] = "";
                par["status"] = (int)st;
                JObject pg = new JObject();
                pg["CurrentPage"] = _page.CurrentPage;
                pg["PageSize"] = _page.PageSize;
                par["page"] = pg;
                var result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_ORDERS, par);
                if (result != null)
                {
                    if (result["Code"].ToString() != CmdCode.FAIL.ToString())
                    {
                        // The whole reply is returned, not just the orders, because
                        // GetMeituanOrders reads both its orders array and page.Count.
                        return result;

                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }

            return null;
        }
        /// <summary>
        /// 待确认，待配送，配送中，订单完成，已取消，全部，用户申请退款，商户拒绝退款
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public JObject SelectOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page)
        {
            Thread.Sleep(100);
            try
            {
                MeituanOrderStatus st = ConvertToMeituanOrderStatus(_status);

                JObject par = new JObject();
                par["appAuthToken"] = "";
                par["status"] = (int)st;
                par["TimeFrom"] = _saleOrderQuery.FromDate;
                // A bare ten-character date gets the end-of-day time appended, so the upper bound
                // covers that whole day. The caller's query object is changed in place; a second
                // call does not append again, because the string is then longer than ten
                // characters.
                if (_saleOrderQuery.ToDate.Length == 10) _saleOrderQuery.ToDate += " 23:59:59";
                par["TimeTo"] = _saleOrderQuery.ToDate;
                // SearchText is sent as filter together with the status and time range. The reply
                // keeps the orders and page fields that SelectMeituanOrders reads.
                par["filter"] = _saleOrderQuery.SearchText;
                JObject pg = new JObject();
                pg["CurrentPage"] = _page.CurrentPage;
                pg["PageSize"] = _page.PageSize;
                par["page"] = pg;
                var result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_SELECTORDERS, par);
                if (result != null)
                {
                    if (result["Code"].ToString() != CmdCode.FAIL.ToString())
                    {
                        return result;

                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }

            return null;
        }

        public JObject GetOrder(string orderId)
        {
            try
            {
                JObject par = new JObject();
                // Unlike the list calls, which send an empty appAuthToken, the single-order fetch
                // sends the stored token.
                par["appAuthToken"] = m_token;
                par["orderId"] = orderId;
                var result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_ORDER, par);
                if (result != null)
                {
                    if (result["Code"].ToString() != CmdCode.FAIL.ToString())
                    {
                        // Only the nested order object is returned. A null reply, a FAIL code or
                        // any exception yields null, and ConfirmOrder, DeliveredOrder,
                        // SelectOrderItems and PrintMeituanOrder each pass that value on to their
                        // next step.
                        return JObject.FromObject(result["order"]);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }

            return null;

        }

        /// <summary>
        /// 获取待确认的余返
        /// </summary>
        /// <returns></returns>
        public List<JObject> GetWaitConfirmOrders()
        {
            try
            {
                // The request body is empty, with no token, filter or paging. The reply's orders
                // array is returned as raw order objects, or null on any failure.
                JObject par = new JObject();

                var result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETWAITCONFIRMORDERS, par);
                // Unlike the filtered overload, this one also treats a reply whose text is empty
                // as no result.
                if (result != null && !string.IsNullOrEmpty(result.ToString()))
                {
                    if (result["Code"].ToString() != CmdCode.FAIL.ToString())
                    {
                        var ms = JsonConvert.DeserializeObject<List<JObject>>(result["orders"].ToString());
                        return ms;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取待确认的单据，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }

            return null;
          
           
        }

        #region 美团
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="orderId"></param>
        public void ConfirmOrder(string orderId)
        {
            try
            {
                JObject par = new JObject();
                par["appAuthToken"] = m_token;
                par["orderId"] = orderId;
                // PostMeituan throws on an error payload or a FAIL code, so reaching the next step
                // means the confirmation was accepted. A failed confirm skips the local save
                // entirely.
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CONFIRMORDER, par, "确认美团单据",orderId);

                #region 保存到数据

                // The order is fetched again after confirming, so the local copy is built from the
                // order as the platform returns it then. It is stored with the default NotUploaded
                // upload status.
                var om = GetOrder(orderId);
                SaveToLocal(om);
                
                #endregion 写入美团数据
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("确认美团单据，失败,单号:{0},原因：{1}", orderId,ex.Message), GLogEnum.Error);
              
                // An exception whose message contains the platform's already-confirmed text is
                // logged and swallowed, so confirming twice is not an error for the caller. Every
                // other failure is rethrown with the method name added in front of the message.
                if (ex.Message.Contains("订单已经确认过了"))
                {
                }
                else
                {
                    throw new Exception("error from TakeawayMtProxy.ConfirmOrder()" + ex.Message);
                }

            }
            
        }
        #endregion 美团
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        public void CancelOrder(string orderId, MeituanCancelReason reason)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            // Both the reason text and the reasonCode are taken from the MeituanCancelReason
            // passed in and sent together.
            par["reason"] = reason.reason;
            par["reasonCode"] = reason.reasonCode;
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CANCELORDER, par, "取消美团单据", orderId);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("取消美团单据，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                // PostMeituan has already logged once, so a failure is logged twice. Only the
                // message is kept in the new exception, not the original type or stack trace.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        public SQLResult<string> ArgeeRefund(string orderId,string reason)
        {
            SQLResult<string> result = new SQLResult<string>();
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            // A null or empty reason is replaced with a fixed default text, so the request always
            // carries a reason.
            if (string.IsNullOrEmpty(reason)) reason = "同意退款";
            par["reason"] = reason;
            JObject postRes = new JObject();
            try
            {

                // PostMeituan already throws on an error payload or a FAIL code, so those cases
                // land in the catch below, which copies the message into ErrMessage. Data is never
                // set; callers tell success from failure by ErrMessage alone.
                postRes = PostMeituan(SysConfig.API_CLIENTMEITUAN_ARGEEREFUND, par, "同意退款", orderId.ToString());
               
                if (postRes["data"].ToString().Contains("error"))
                {
                    result.ErrMessage = postRes["data"].ToString();


                    return result;

                }
                if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
                {
                    result.ErrMessage = postRes["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("同意退款，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                result.ErrMessage = ex.Message;
                return result;
            }

            return result;

        }
        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        public SQLResult<string> RejectRefund(string orderId, string reason)
        {
            SQLResult<string> result = new SQLResult<string>();
               JObject par = new JObject();
               par["appAuthToken"] = m_token;
               par["orderId"] = orderId;
               if (string.IsNullOrEmpty(reason)) reason = "拒绝";
               par["reason"] = reason;
               JObject postRes = new JObject();
               try
               {
                   // This call posts directly instead of going through PostMeituan. The error
                   // payload is inspected here and turned into ErrMessage rather than thrown.
                   postRes = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_REJECTREFUND, par);
                   if (postRes["data"].ToString().Contains("error"))
                   {
                       // Error code 808 is matched as text inside the payload and replaced by a
                       // fixed message for the operator. Any other error payload is returned as
                       // its raw JSON text.
                       if (postRes["data"].ToString().Contains("\"code\":808"))
                       {
                           // {"data":{"error":{"code":808,"message":"您本次订单售后存在异常，请联系美团外卖客服解决！非常抱歉给您带来不便。"}},"Code":0,"Message":"","ObjectData":null}

                           result.ErrMessage = "本单是第二次被要求退款，无法再次拒绝，请等待美团客服处理";
                           return result;
                       }
                      


                       result.ErrMessage = postRes["data"].ToString();
                       return result;
                   }
                   // A FAIL code without an error payload reports the backend's Message. A null
                   // reply throws on the data lookup and ends in the catch, which also fills
                   // ErrMessage, so callers always get a result object and must test ErrMessage.
                   if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
                   {
                       result.ErrMessage = postRes["Message"].ToString();
                       return result;
                   }
               }
               catch (Exception ex)
               {
                   GLog.Instance.WriteLog(string.Format("拒绝退款，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                   result.ErrMessage = ex.Message;
                   return result;
               }

               return result;

        }
        /// <summary>
        /// 送餐
        /// </summary>
        /// <param name="orderId"></param>
        public void DeliveringOrder(string orderId)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            JObject postRes = new JObject();
            try
            {
               // Posts directly. Transport errors are logged and rethrown with only the message,
               // while the reply checks below run outside the try and throw without logging.
               postRes = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DELIVERINGORDER, par);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团单据已配送，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                throw new Exception(ex.Message);

            }

            if (postRes["data"].ToString().Contains("error"))
            {
                // When the data text mentions error, a top-level error.message is preferred;
                // otherwise the raw data text becomes the exception message. The FAIL check after
                // it only runs for replies with no error text in data.
                if (postRes["error"] != null && !string.IsNullOrEmpty(postRes["error"]["message"].ToString()))
                {
                    throw new Exception(postRes["error"]["message"].ToString());
                }
                else
                {
                    throw new Exception(postRes["data"].ToString());
                }

            }
            if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
            {
                throw new Exception(postRes["Message"].ToString());
            }

        }
        /// <summary>
        /// 送达
        /// </summary>
        /// <param name="_orderId"></param>
        public void DeliveredOrder(string _orderId)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = _orderId;
            JObject postRes = new JObject();
            try
            {
                 postRes = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DELIVEREDORDER, par);
     
                // Only a reply with the SUCCESS code leads to the new fetch and the local save
                // with OrderDone. Other codes skip the save and are judged by the checks below the
                // try.
                if (postRes != null)
                {
                    if (postRes["Code"].ToString() == CmdCode.SUCCESS.ToString())
                    {
                        #region 保存到数据
                        var om = GetOrder(_orderId);
                        SaveToLocal(om, UploadState.OrderDone);
                        #endregion 保存到数据
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团单据已送达，失败,单号:{0},原因：{1}", _orderId, ex.Message), GLogEnum.Error);
                throw new Exception(ex.Message);
            }

            // These checks run after the save, on the same reply. A null reply also reaches this
            // point and throws on the data lookup.
            if (postRes["data"].ToString().Contains("error"))
            {
                throw new Exception(postRes["data"].ToString());
            }
            if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
            {
                throw new Exception(postRes["Message"].ToString());
            }
      
        }



        #region 众包
        /// <summary>
        /// 美团专送-发配送
        /// </summary>
        /// <param name="orderId"></param>
        public void DispatchShip(long orderId)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            // The id is sent as a number here, because the dispatch and crowd-sourcing methods
            // take a long, while the order actions above send it as a string.
            par["orderId"] = orderId;

            JObject postRes = new JObject();
            try
            {
                 postRes = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DISPATCHSHIP, par);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团专送-发配送，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                throw new Exception(ex.Message);

            }

            // The reply handling is the same as in DeliveringOrder: transport errors are logged in
            // the catch, and reply errors throw without logging.
            if (postRes["data"].ToString().Contains("error"))
            {
                if (postRes["error"] != null && !string.IsNullOrEmpty(postRes["error"]["message"].ToString()))
                {
                    throw new Exception(postRes["error"]["message"].ToString());
                }
                else
                {
                    throw new Exception(postRes["data"].ToString());
                }
            }
            if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
            {
                throw new Exception(postRes["Message"].ToString());
            }
        }
        /// <summary>
        /// 美团专送-取消配送
        /// </summary>
        /// <param name="orderId"></param>
        public void CancelDispatch(long orderId)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            try
            {
                // The long id is turned into text only for PostMeituan's log line; the request
                // itself carries the numeric id.
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CANCELDISPATCH, par, "美团专送-取消配送", orderId.ToString());
              
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团专送-取消配送，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                throw new Exception(ex.Message);
            }
          
        }

        /// <summary>
        /// 众包-查询众包费用
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public JObject QueryZbShippingFee(long orderId)
        {
            JObject fee = new JObject();
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            JObject postRes = new JObject();
           
            try
            {
                 // PostMeituan rejects error payloads and FAIL codes. A reply that passes is read
                 // for a fee list under data.data below.
                 postRes=PostMeituan(SysConfig.API_CLIENTMEITUAN_QUERYZBSHIPPINGFEE, par, "众包-查询众包费用", orderId.ToString());

      
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("众包-查询众包费用，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                
                throw new Exception(ex.Message);
            }
            // Only the first entry of the data.data array is returned; a two-entry list, for
            // example, yields just the first fee object. A missing or empty list returns the empty
            // object created at the top.
            if (postRes["data"]["data"] != null && !string.IsNullOrEmpty(postRes["data"]["data"].ToString()))
            {
                var arr = JArray.FromObject(postRes["data"]["data"]);
                if (arr != null && arr.Count > 0)
                {
                    fee = JObject.FromObject(arr[0]);
                }
                
            

            }

            return fee;
          
        }
        /// <summary>
        /// 众包-预下单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="shippingFee"></param>
        /// <param name="tipAmount"></param>
        /// <returns></returns>
        public JObject PrepareZbDispatch(long orderId,decimal shippingFee, decimal tipAmount)
        {
            JObject fee = new JObject();
            JObject par = new JObject();
            JObject postRes = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            par["shippingFee"] = shippingFee;
            par["tipAmount"] = tipAmount;
            
            try
            {
                postRes=PostMeituan(SysConfig.API_CLIENTMEITUAN_PREPAREZBDISPATCH, par, "众包-预下单", orderId.ToString());

                // The whole data object of the reply becomes the return value. Failures from the
                // post or this step are logged and rethrown with the message only.
                fee = JObject.FromObject(postRes["data"]);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("众包-预下单，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                
                throw new Exception(ex.Message);
            }

            return fee;
        }
        /// <summary>
        /// 众包-配送单加小费
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tipAmount"></param>
        public void UpdateZbDispatchTip(long orderId,  decimal tipAmount)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            // The tip is sent as a decimal next to the numeric id. Nothing is returned, so success
            // shows only as the absence of an exception.
            par["tipAmount"] = tipAmount;
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_UPDATEZBDISPATCHTIP, par, "众包-配送单加小费", orderId.ToString());
                   
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("众包-配送单加小费，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                throw new Exception( ex.Message);
            }
        }
        /// <summary>
        /// 众包 - 确认配送单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tipAmount"></param>
        public void ConfirmZbDispatch(long orderId, decimal tipAmount)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["orderId"] = orderId;
            // Confirming the crowd-sourced dispatch sends the tip amount again along with the id.
            // As with the tip update, failure shows only as an exception.
            par["tipAmount"] = tipAmount;
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CONFIRMZBDISPATCH, par, "众包 - 确认配送单", orderId.ToString());
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("众包-确认配送单，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);

                throw new Exception(ex.Message);
            }
        }
        #endregion 众包
        #region 店铺
        public JObject GetPoiInfo()
        {
            JObject resdata = new JObject();
            JObject par = new JObject();
            JObject postRes = new JObject();
            par["appAuthToken"] = m_token;

            // The branch code is read only for the log line in the catch.
            var branchCode =SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            { 
                postRes= m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETPOIINFO, par);
                if (postRes != null)
                {
                    if (postRes["Code"].ToString() == CmdCode.FAIL.ToString())
                    {
                        throw new Exception(postRes["Message"].ToString());
                    }

                    // On success the setting object of the reply is returned. A null reply skips
                    // this step, and the empty object created at the top is returned.
                    resdata = JObject.FromObject(postRes["setting"]);

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取门店信息，失败,门店:{0},原因：{1}", branchCode, ex.Message), GLogEnum.Error);
                // A message containing "error" is parsed as JSON, and when it holds error.message
                // that text is thrown instead, so the caller sees the platform's own message
                // rather than the raw payload. Otherwise the original message is rethrown.
                if (ex.Message.Contains("error"))
                {
                    JObject jobj_ = JsonConvert.DeserializeObject<JObject>(ex.Message);
                    if (jobj_ != null)
                    {
                        if (jobj_["error"] != null && !string.IsNullOrEmpty(jobj_["error"].ToString()))
                        {
                            if (jobj_["error"]["message"] != null && !string.IsNullOrEmpty(jobj_["error"]["message"].ToString()))
                            {
                                throw new Exception(jobj_["error"]["message"].ToString());
                            }

                        }

                    }
                }
                throw new Exception(ex.Message);
            }
            return resdata;
        }

        public void OpenPoi()
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["opened"] = true;
            var branchCode =SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {
                // The fourth argument is a branch label, not an order id; it only fills the order
                // slot of PostMeituan's log line. The body sets opened to true.
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPATESTATUS, par, "置营业",",门店:"+ branchCode);
               

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("置营业，失败,门店:{0},原因：{1}", branchCode, ex.Message), GLogEnum.Error);
                // PostMeituan has already reduced a JSON payload carrying error.message to that
                // message. This parse therefore matters for messages that still contain "error" as
                // JSON text, such as raw data thrown without error.message.
                if (ex.Message.Contains("error"))
                {
                    JObject jobj_ = JsonConvert.DeserializeObject<JObject>(ex.Message);
                    if (jobj_ != null)
                    {



                        if (jobj_["error"] != null && !string.IsNullOrEmpty(jobj_["error"].ToString()))
                        {
                            if (jobj_["error"]["message"] != null && !string.IsNullOrEmpty(jobj_["error"]["message"].ToString()))
                            {
                                throw new Exception(jobj_["error"]["message"].ToString());
                            }

                        }

                    }
                }
                throw new Exception(ex.Message);
            }

        }

        public void ClosePoi()
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["opened"] = false;
           
            var branchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {
                // This is the same endpoint as OpenPoi, with opened set to false, and its error
                // handling matches OpenPoi.
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPATESTATUS, par, "置休息", ",门店:" + branchCode);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("置休息，失败,门店:{0},原因：{1}", branchCode, ex.Message), GLogEnum.Error);
                if (ex.Message.Contains("error"))
                {
                    JObject jobj_ = JsonConvert.DeserializeObject<JObject>(ex.Message);
                    if (jobj_ != null)
                    {
                        if (jobj_["error"] != null && !string.IsNullOrEmpty(jobj_["error"].ToString()))
                        {
                            if (jobj_["error"]["message"] != null && !string.IsNullOrEmpty(jobj_["error"]["message"].ToString()))
                            {
                                throw new Exception(jobj_["error"]["message"].ToString());
                            }

                        }

                    }
                }
                throw new Exception(ex.Message);
            }

        }

        public void UpdateOpenTime( string openTime)
        {
            JObject par = new JObject();
            par["appAuthToken"] = m_token;
            par["openTime"] = openTime;

            var branchCode =SysEnvironment.LoginData.OperatorData.BranchCode;

            try
            {
                // openTime is sent unchanged as its own field, and errors are logged here after
                // PostMeituan's own log, then rethrown with the message only.
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPDATEOPENTIME, par, "修改营业时间", ",门店:" + branchCode);
   

           }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("修改营业时间，失败,门店:{0},原因：{1}", branchCode, ex.Message), GLogEnum.Error);
               
                throw new Exception(ex.Message);
            }

        }

        public void PoiUpdateAtuoConfirm(bool isAuto)
        {
            JObject par = new JObject();
            // Only the AutoConfirmed flag is sent. Unlike the other store calls, no appAuthToken
            // is added to the body.
            par["AutoConfirmed"] = isAuto;
         
            var branchCode =SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {

                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPDATEATUOCONFIRM, par, "修改自动接单", ",门店:" + branchCode);
   

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("修改自动接单，失败,门店:{0},原因：{1}", branchCode, ex.Message), GLogEnum.Error);
               
                throw new Exception(ex.Message);
            }
        }
        #endregion 店铺
        public void PrintOrder(JObject order)
        {
            // A null order, which GetOrder returns on failure, prints nothing.
            if (order == null)
                return;
            #region 打印小票
            try
            {
                // The customer receipt prints on the caller's thread, and its failure is only
                // logged, so the kitchen and label jobs below still start.
                var pt = new PrintTemplate();
                pt.MeiTuanPrinte(order);
            }
            catch (System.Exception ex)
            {
                GLog.Instance.WriteLog("美团订单小票打印失败，原因：" + ex.Message, GLogEnum.Error);
            }
            #endregion

            #region 打印厨打单

            // Kitchen and label printing each run on their own background task, and PrintOrder
            // returns without waiting for them. Each task converts the order on its own. The
            // exception thrown in a continuation stays on that continuation task and never reaches
            // PrintOrder's caller.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                PrinterKit(order);
            }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    var err = "美团订单厨打单打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(err, GLogEnum.Error);
                    throw new Exception(err);
                }
            });
            #endregion 打印厨打单

            #region 打印标签

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                PrinterLabel(order);
            }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    var err = "美团订单标签打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(err, GLogEnum.Error);
                    throw new Exception(err);
                }
            });

            #endregion 打印标签
        }

        public void PrintReturnOrder(JObject order)
        {

            #region 退菜打印厨打单

            // Prints the kitchen ticket in return mode on a background task and returns at once.
            // No receipt or label is printed.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                PrinterKit(order, true);
            }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    var err = "美团订单退菜厨单打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(err, GLogEnum.Error);
                    throw new Exception(err);
                }
            });


            #endregion 打印厨打单
        }

        /// <summary>
        /// 打印厨打
        /// </summary>
        /// <param name="order"></param>
        public void PrinterKit(JObject order,bool returnbill=false)
        {
            try
            {
      

                // The conversion leaves out the delivery fee row, so the kitchen ticket lists
                // dishes and any platform discount rows but not the delivery fee.
                var saleOrderData = ConvertToSaleOrderData(order,false);

                // returnbill chooses the Return print type for withdrawn dishes and Normal
                // otherwise. The whole item list is printed in both cases.
                if (returnbill)//退菜
                {
                    new KitchenPrintProxy().KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.Return, null);
                }
                else
                {
                    new KitchenPrintProxy().KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.Normal, null);
                }
              
            }
            catch(Exception ex)
            {
                GLog.Instance.WriteLog("美团单据，接收回调，打印厨打失败，原因：" + ex.Message, GLogEnum.Error);
                // The error is logged and rethrown, so the background task in PrintOrder or
                // PrintReturnOrder ends faulted and its continuation logs it a second time.
                throw ex;
            }
        }

        public void PrinterLabel(JObject order)
        {
            try
            {
                // Labels are printed from the same conversion without the fee. This method logs
                // nothing itself; any failure is rethrown for the calling task's continuation to
                // report.
                var saleOrderData = ConvertToSaleOrderData(order,false);
                new PrintTemplate().PrintLabel(saleOrderData, saleOrderData.ItemList, true, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 保存到本地

        /// <summary>
        /// 接收美团单据，保存到本地数据库
        /// </summary>
        /// <param name="order"></param>
        public void CommitToServer(JObject order)
        {
            try
            {
                ConvertToBill(order);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团单据，提交失败,单号:{0},原因:{1}", order["orderId"].ToString(), ex.Message), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 保存美团订单本地
        /// </summary>
        /// <param name="order"></param>
        public void SaveToLocal(JObject order, UploadState _uploadState = UploadState.NotUploaded)
        {
            try
            {
                // Builds the sale with the delivery fee row and hands it to
                // SaleOrderProxy.SaveToOffline, then sets the upload status for that order number.
                // The status defaults to NotUploaded, and DeliveredOrder passes OrderDone.
                GLog.Instance.WriteLog(String.Format("保存美团单据[{0}]到本地", order["orderId"].ToString()), GLogEnum.Error);
                SaleOrderProxy _orderProxy = new SaleOrderProxy();
                DataExchangeProxy proxy = new DataExchangeProxy();
                var saleOrderData = ConvertToSaleOrderData(order);
                _orderProxy.SaveToOffline(saleOrderData, false);
                // The order number here is orderIdView, the value ConvertToSaleOrderData puts into
                // OrderNo. Exceptions from converting or saving are caught and logged with the
                // order's orderId instead of being passed to the caller.
                UpdateUploadStatus(saleOrderData.OrderNo, _uploadState);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("美团单据，保存到本地失败,单号:{0},原因:{1}", order["orderId"].ToString(), ex.Message), GLogEnum.Error);
            }
        }

        #region 更改上传状态
        /// <summary>
        /// 更改上传状态
        /// </summary>
        /// <param name="_orderno"></param>
        /// <param name="_uploadState"></param>
        /// <returns></returns>
        public SQLResult<OfflineOrderData> UpdateUploadStatus(string _orderno, UploadState _uploadState)
        {
            OfflineOrderProxy proxy = new OfflineOrderProxy();
            OfflineOrderData data = new OfflineOrderData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            // The order number is wrapped in single quotes before it reaches OfflineOrderProxy;
            // 1001, for example, is passed as '1001'. Tenant and branch come from the current
            // login.
            data.OrderNo = "'" + _orderno + "'";
            data.UploadStatus = _uploadState;
            return proxy.UpdateUploadStatus(data);
        }
        #endregion 更改上传状态
        /// <summary>
        /// 转化为po单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToBill(JObject order)
        {
            return null;
        }
        #endregion

        #region 美团请求
        /// <summary>
        /// Main request path for most order and store actions. It posts, treats the reply as failed
        /// when the text of its data field contains "error" or when Code equals FAIL, and returns
        /// only a reply that passes both checks.
        /// </summary>
        private JObject PostMeituan(string _url, JObject _request,string _actionName,string _orderId= "no_orderId")
        {
            JObject posRes = new JObject();
            try
            {
                posRes = m_myhttpHelper.Post(_url, _request);
                    // The test is a substring match on the data text, so "error" anywhere in data,
                    // even inside an ordinary value, fails the call.
                    if (posRes["data"].ToString().Contains("error"))
                    {
                        // The data text is parsed again so that error.message can be surfaced on
                        // its own. Data of {"error":{"message":"m"}}, for example, throws with
                        // message m; without that field, the raw data text becomes the message.
                        var dataJobj = JsonConvert.DeserializeObject<JObject>(posRes["data"].ToString());
                        if (dataJobj["error"] != null && dataJobj["error"]["message"] != null && !string.IsNullOrEmpty(dataJobj["error"]["message"].ToString()))
                        {
                            throw new Exception(dataJobj["error"]["message"].ToString());
                        }
                        else
                        {
                            throw new Exception(posRes["data"].ToString());
                        }
                    }
                    if (posRes["Code"].ToString() == CmdCode.FAIL.ToString())
                    {
                        throw new Exception(posRes["Message"].ToString());
                    }

            }
            catch (Exception ex)
            {
                // Every failure is logged with the action name and order label, then rethrown as a
                // plain Exception carrying only the message. This includes a null reply or a
                // missing data field, which throw on lookup. Callers that log again produce a
                // second entry.
                GLog.Instance.WriteLog(string.Format("{2}，失败,单号:{0},原因：{1}", _orderId, ex.Message, _actionName), GLogEnum.Error);
                throw new Exception(ex.Message);
            }
          return posRes;
        }
        #endregion 美团请求

        #region 方法适配
        /// <summary>
        /// 查询补
        /// </summary>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> GetMeituanOrders(TakeawayMenuType _status, PagerViewModel _page)
        {
            try
            {
                // GetOrders returns null on any failure. The lookup of orders then throws and ends
                // in the catch, so this method also returns null rather than an empty page.
                JObject order = GetOrders(_status, _page);

                List<SaleOrderData> result = new List<SaleOrderData>();
                foreach (var om in order["orders"])
                {
                    // Each raw order is converted with the delivery fee row included.
                    result.Add(ConvertToSaleOrderData(JObject.FromObject(om)));
                }
                // PageIndex is zero-based while CurrentPage is one-based, so page 3 becomes index
                // 2. The total record count comes from page.Count in the reply and must parse as
                // an int.
                return new PaginationResult<List<SaleOrderData>>()
                {
                    Data = result,
                    PageIndex = _page.CurrentPage - 1,
                    PageSize = _page.PageSize,
                    RecNum = int.Parse(order["page"]["Count"].ToString())
                };
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);
            }
            return null;
        }
        
        /// <summary>
        /// 查询补
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectMeituanOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page)
        {
            try
            {
                // Same conversion and paging as GetMeituanOrders, but over the date-range search.
                // SelectOrders may already have extended the query's ToDate.
                JObject order = SelectOrders(_saleOrderQuery, _status, _page);
               
                List<SaleOrderData> result = new List<SaleOrderData>();
                foreach (var om in order["orders"])
                {
                    result.Add(ConvertToSaleOrderData(JObject.FromObject(om)));
                }
                return new PaginationResult<List<SaleOrderData>>()
                {
                    Data = result,
                    PageIndex = _page.CurrentPage - 1,
                    PageSize = _page.PageSize,
                    RecNum = int.Parse(order["page"]["Count"].ToString())
                };
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);
            }
            return null;
        }

        /// <summary>
        /// 美团items  查询补
        /// </summary>
        /// <param name="_orderId"></param>
        /// <returns></returns>
        public SQLResult<List<SaleItemData>> SelectOrderItems(string _orderId)
        {
            SQLResult<List<SaleItemData>> result = new SQLResult<List<SaleItemData>>();
            try
            {
                // A null from GetOrder makes the conversion throw, which becomes ErrMessage with
                // Data left unset. On success, Data is the converted item list, including the
                // delivery fee row.
                JObject order = GetOrder(_orderId);

                SaleOrderData om = ConvertToSaleOrderData(order);
                result.Data = om.ItemList;

            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取美团单据明细，失败,原因：{0}\r\n调用来自：TakeawayMtProxy.SelectOrderItems", ex.Message);
            }
            return result;
        }

        public void PrintMeituanOrder(string _orderId)
        {
            try
            {
                // Fetches the order by id and passes it to PrintOrder. A failed fetch gives null,
                // which PrintOrder ignores, and anything thrown here is only logged.
                JObject order = GetOrder(_orderId);

                PrintOrder(order);

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("打印美团订单，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }
        }

        public void DeliveringMeituanOrder(string _orderId)
        {
            try
            {
                // Swallows DeliveringOrder's exceptions after logging them, so the caller never
                // learns that a delivery update failed.
                DeliveringOrder(_orderId);

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }
        }

        public void DeliveredMeituanOrder(string _orderId)
        {
            try
            {
                // Swallows DeliveredOrder's exceptions the same way, so a failed status change and
                // the local OrderDone save it may skip show only in the log.
                DeliveredOrder(_orderId);

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", ex.Message), GLogEnum.Error);

            }
        }
        /// <summary>
        /// 将枚举值转化为菜单类型
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public TakeawayMenuType GetMeituanStateValues(OrderState _state)
        {
            var sr = TakeawayMenuType.All;
            // Matches on the enum's name text, which is case-sensitive. "all" and "unReceive" both
            // map to Unaccepted, and "unPay" and "Receive" both map to Paid. Any other state
            // returns All.
            switch (_state.ToString())
            {
                case "all":
                    sr = TakeawayMenuType.Unaccepted;
                    break;
                case "unReceive":
                    sr = TakeawayMenuType.Unaccepted;
                    break;
                case "unPay":
                    sr = TakeawayMenuType.Paid;
                    break;
                case "cancel"://已取消
                    sr = TakeawayMenuType.Cancel;
                    break;
                case "Receive":
                    sr = TakeawayMenuType.Paid;
                    break;
                case "Refund"://退款
                    sr = TakeawayMenuType.Refund;
                    break;
                case "Finished":
                    sr = TakeawayMenuType.Finished;
                    break;
                default:
                    break;
            }
            return sr;
        }

        /// <summary>
        /// 美团对象转化为正餐单据
        /// </summary>
        /// <param name="order"></param>
        /// <param name="IsAddshippingFee">是否加运费 （配送费）</param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(JObject order,  bool IsAddshippingFee  = true)
        {
            // Builds a restaurant sale from a platform order. The fee and extra rows are added to
            // a copy, so the caller's JObject stays as it was and the print tasks that convert
            // it at the same time each get the rows once.
            order = (JObject)order.DeepClone();
            // Header fields come straight from the order: ctime fills every date field,
            // orderIdView becomes OrderNo and daySeq becomes FlowNo. Tenant, branch and operator
            // come from the current login.
            SaleOrderData _data = new SaleOrderData();
            _data.BillDate = order["ctime"].ToString();
            _data.OrderNo = order["orderIdView"].ToString();
            _data.BillDate = order["ctime"].ToString();
            _data.CreateTime = order["ctime"].ToString();
            _data.EndBillDate = order["ctime"].ToString();
            _data.OperatorData = new Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Authorize.User.UserData() { 
                 UserCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.UserCode
            };
            _data.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            _data.TenantCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantCode;
            _data.TenantName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantName;
            _data.BranchId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId;
            _data.BranchCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchCode;
            _data.FlowNo = order["daySeq"].ToString();
            _data.CustomerInfo.CustomerName = order["recipientName"].ToString();
            _data.CustomerInfo.Telephone = order["recipientPhone"].ToString();
            // One trailing comma is cut from the phone text, so 5551234, becomes 5551234; only a
            // single comma is removed.
            if (_data.CustomerInfo.Telephone.EndsWith(","))
            {
                _data.CustomerInfo.Telephone =  _data.CustomerInfo.Telephone.Substring(0, _data.CustomerInfo.Telephone.Length - 1);
            }
            // The arrive address joins recipientAddress and poiReceiveDetail with no separator,
            // and deliveryTime is stored as the arrive note.
            _data.CustomerInfo.ArriveAddress = order["recipientAddress"].ToString() + order["poiReceiveDetail"].ToString();
            _data.CustomerInfo.ArriveNote = order["deliveryTime"].ToString();
            _data.FromType =  OrderFromType.Meituan;
            // The delivery fee becomes an extra dish row only when the flag asks for it, the field
            // is present, parses and is above zero, and the order already has a dish row. A
            // shippingFee of 5 on a two-dish order, for example, adds a third row priced 5 with
            // quantity 1.
            if (IsAddshippingFee 
                &&order["shippingFee"]!=null && !string.IsNullOrEmpty(order["shippingFee"].ToString()))
            {
                decimal shippingFee = 0;
                if (decimal.TryParse(order["shippingFee"].ToString(), out shippingFee) && shippingFee > 0)
                {
                    JArray oDetails = (JArray)order["orderDetail"];
                    if (oDetails.Count > 0)
                    {
                        // The row uses food code 0 and carries every field that
                        // ConvertToSaleItemData reads. Its spec and property are empty, so no
                        // attached property is created, and code 0 later yields a placeholder item
                        // there.
                        JObject jo = new JObject();
                        jo["app_food_code"] = "0";
                        jo["food_name"] = "配送费";
                        jo["quantity"] = "1";
                        jo["price"] = order["shippingFee"];
                        jo["box_num"] = "0";
                        jo["box_price"] = "0.0";
                        jo["unit"] = "";
                        jo["spec"] = "";
                        jo["food_discount"] = "1.0";
                        jo["food_property"] = "";
                        oDetails.Add(jo);
                        order["orderDetail"] = oDetails;
                    }
                }
            }
            // Each extra with a real remark and all three fee fields becomes a row named by its
            // remark with a negative price: a reduce_fee of 3 gives price -3. Its spec records the
            // amounts carried by the platform and by the merchant. A remark reading "null", in any
            // case, counts as missing. An unparseable reduce_fee leaves the price at 0.
            if (order["orderExtras"] != null && !string.IsNullOrEmpty(order["orderExtras"].ToString()))
            {
                JArray otherDetails = (JArray)order["orderDetail"];
                decimal feeVal = 0;
                foreach (var otherInfo in order["orderExtras"])
                {

                    // An order with no dish rows gets no extra rows.
                    if (otherDetails.Count >0 &&
                        otherInfo["remark"]!=null && !string.IsNullOrEmpty(otherInfo["remark"].ToString()) && otherInfo["remark"].ToString().ToLower() != "null"
                        && otherInfo["reduce_fee"] != null && !string.IsNullOrEmpty(otherInfo["reduce_fee"].ToString())
                        && otherInfo["mt_charge"] != null && !string.IsNullOrEmpty(otherInfo["mt_charge"].ToString())
                        && otherInfo["poi_charge"] != null && !string.IsNullOrEmpty(otherInfo["poi_charge"].ToString()))
                    {
                        JObject jo = new JObject();
                        jo["app_food_code"] = "0";
                        jo["food_name"] = otherInfo["remark"];
                        jo["quantity"] = "1";
                        feeVal = 0;
                        decimal.TryParse(otherInfo["reduce_fee"].ToString(), out feeVal);
                        jo["price"] = feeVal * -1;
                        jo["box_num"] = "0";
                        jo["box_price"] = "0.0";
                        jo["unit"] = "";
                        jo["spec"] = $"美团承担[{otherInfo["mt_charge"].ToString()}元]商家承担[{otherInfo["poi_charge"].ToString()}元]";
                        jo["food_discount"] = "1.0";
                        jo["food_property"] = "";
                        otherDetails.Add(jo);

                        
                    }
                }
                order["orderDetail"] = otherDetails;
            }
            _data.ItemList = ConvertToSaleItemData(order["orderDetail"]);
            // SaleAmount is the order total as sent, not the sum of the rows, so the added fee and
            // discount rows do not change it. The same total becomes the single payment line.
            _data.SaleAmount = decimal.Parse(order["total"].ToString());
            _data.SaleType = OrderType.Restaurant;
            // status and payType are parsed as ints and cast to the platform enums. A value
            // without a mapped case ends as OrderState.Null or OrderPayState.UnPayed.
            _data.State = ConvertToOrderState((MeituanOrderStatus)int.Parse(order["status"].ToString()));
            _data.PayState = ConvertToOrderPayState((MeituanPayType)int.Parse(order["payType"].ToString()));
            _data.Memo = order["caution"].ToString();
            _data.PayList = ConvertToPayItemData(order);
            return _data;
        }


        #region 美团到本地

        /// <summary>
        /// 本地状态值
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        private OrderState ConvertToOrderState(MeituanOrderStatus _status)
        {
            // Several platform states share one local state: WaitDispatch and RefundReject both
            // become unPay, and WaitRefresh and Finished both become WaitRefresh. Waitseller,
            // WaitUserReply and unknown values stay Null.
            OrderState result = OrderState.Null;
            switch (_status)
            {
                case MeituanOrderStatus.WaitConfirm:
                    result = OrderState.Message;
                    break;
                case MeituanOrderStatus.WaitDispatch:
                    result = OrderState.unPay;
                    break;
                case MeituanOrderStatus.Dispatching:
                    result = OrderState.Paid;
                    break;
                case MeituanOrderStatus.Completed:
                    result = OrderState.Finished;
                    break;
                case MeituanOrderStatus.RefundProcessing:
                    result = OrderState.Refund;
                    break;
                case MeituanOrderStatus.WaitRefresh:
                    result = OrderState.WaitRefresh;
                    break;
                case MeituanOrderStatus.Cancelled:
                    result = OrderState.cancel;
                    break;
                case MeituanOrderStatus.RefundReject:
                    result = OrderState.unPay;
                    break;
                case MeituanOrderStatus.RefundApply:
                    result = OrderState.ApplyRefund;
                    break;
                case MeituanOrderStatus.Finished:
                    result = OrderState.WaitRefresh;
                    break;
                case MeituanOrderStatus.Waitseller:
                case MeituanOrderStatus.WaitUserReply:
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// 本地支付状态值
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        private OrderPayState ConvertToOrderPayState(MeituanPayType _status)
        {
            // Online payment maps to UnPayed and offline payment to PrePayed; any other value
            // stays UnPayed.
            OrderPayState result = OrderPayState.UnPayed;
            switch (_status)
            {
                case MeituanPayType.Online:
                    result = OrderPayState.UnPayed;
                    break;
                case MeituanPayType.OffLine:
                    result = OrderPayState.PrePayed;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 美团items转化为sale items
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(JToken order)
        {
            // Each detail row becomes a sale row. Each row is looked up in the local item table by
            // app_food_code, and rows are numbered with a running counter that package children
            // also use.
            List<SaleItemData> list = new List<SaleItemData>();
            int i = 1;
            foreach (var item in order)
            {
                SaleItemData saleItem = new SaleItemData();
                saleItem.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                saleItem.TenantCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItem.TenantName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantName;
                saleItem.BranchId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId;
                saleItem.BranchCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchCode;
                saleItem.FromType = OrderFromType.Meituan;
                saleItem.OperCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.UserCode;
                saleItem.RowNo = int.Parse(i.ToString());
                i++;
                ItemQuery _itemQuery = new ItemQuery();
                _itemQuery.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;

                // app_food_code is converted to the long ItemId for the lookup, which also asks
                // for child items, attached properties and options.
                _itemQuery.ItemId = (long)item["app_food_code"];
                _itemQuery.IsAttachChildItem = "1";//查子项目
                _itemQuery.IsAttachProperty = "1";//查附属属性
                _itemQuery.IsAttachOption = "1";//查配置项目

                var imteData_res = new Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.BaseInfo.Item.ItemDao().SelectById(_itemQuery).Data;

                //处理错误时无法找到菜品ID 创建不存在的菜品
                #region
                if (imteData_res == null || _itemQuery.ItemId <= 0)
                {
                    imteData_res = new ItemData();
                    if (item["app_food_code"] != null && !string.IsNullOrEmpty(item["app_food_code"].ToString()))
                    {
                        imteData_res.ItemId = (long)item["app_food_code"];
                    }
                    imteData_res.ItemCode = "-1";//设置成负数
                    imteData_res.CategoryId = -1;
                    if (item["food_name"]!=null &&!string.IsNullOrEmpty(item["food_name"].ToString()))
                    {
                        imteData_res.ItemName=item["food_name"].ToString();
                    }

                    // A placeholder's PriceData is replaced by the row price when it is absent or
                    // when that price is positive. A negative discount row keeps any PriceData
                    // already present.
                    if (imteData_res.PriceData == null || decimal.Parse(item["price"].ToString()) > 0)
                    {
                        imteData_res.PriceData = new ItemPriceData() { RetailPrice = decimal.Parse(item["price"].ToString()) };
                    }

                    if (imteData_res.PrintOptionData == null)
                    {
                        imteData_res.PrintOptionData = new ItemOptionPrintData();
                    }
                    if(imteData_res.ItemId>0)
                    {
                        imteData_res.PrintOptionData.PrinterNo = "1";
                        imteData_res.PrintOptionData.LabelPrintOpened = "Y";//是否打印标签
                    }

                }
                #endregion
           
                saleItem.ItemData = imteData_res;
                
                // Package children are added to the returned list ahead of their parent row and
                // take the next row numbers. A package on the first row with two children gives
                // the parent row 1, the children rows 2 and 3, and the next dish row 4.
                if (imteData_res != null && imteData_res.ChildItems != null && imteData_res.ChildItems.Count>0)
                {
                    saleItem.ChildItems = new List<SaleItemData>();
                    foreach (var cItem in imteData_res.ChildItems)
                    {
                        var subItem = new SaleItemData();
                        subItem.RowNo = (int)(short)i;
                        subItem.SalePrice = cItem.PriceData.RetailPrice;
                        // A child counted 2 per package, on a line ordering 3, gets quantity 6.
                        subItem.SaleQuantity = cItem.PackageQuantity * decimal.Parse(item["quantity"].ToString());  //基础份数*散餐份数
                        subItem.ItemId = cItem.ItemId;

                        subItem.ItemData = cItem;
                        list.Add(subItem);
                        i++;
                    }
                }
                // spec and food_property are read without a null check, so every row must carry
                // both fields; the added fee and extra rows set them to empty text. Non-empty
                // values become zero-price attached properties coded spec and taste.
                if (!string.IsNullOrEmpty(item["spec"].ToString()))
                {

                    saleItem.AttachPropertyItemList.Add(
                        new AttachPropertyItemData() {
                            PropertyId=0,
                            PropertyCode= "spec",
                            PropertyItemName =  item["spec"].ToString(),
                            Quantity = 1,
                            Price = 0
                        });
                }
                if (!string.IsNullOrEmpty(item["food_property"].ToString()))
                {
                    saleItem.AttachPropertyItemList.Add(
                        new AttachPropertyItemData()
                        {
                            PropertyId = 0,
                            PropertyCode= "taste",
                            PropertyItemName = item["food_property"].ToString(),
                            Quantity = 1,
                            Price = 0
                        });
                }

                if (item["box_num"] != null && !string.IsNullOrEmpty(item["box_num"].ToString()))
                {
                    decimal boxNum = 0;
                    decimal boxPrice = 0;
                    decimal.TryParse(item["box_num"].ToString(), out boxNum);
                    decimal.TryParse(item["box_price"].ToString(), out boxPrice);
                    // Boxes become a condiments property only when both count and price are
                    // positive. Two boxes at 1.5, for example, give one property with quantity 2
                    // and price 1.5; a zero in either field skips it.
                    if (boxNum > 0 && boxPrice > 0)
                    {

                        saleItem.AttachPropertyItemList.Add(
                            new AttachPropertyItemData()
                            {
                                PropertyId = 0,
                                PropertyCode = "condiments",
                                PropertyItemName = "餐盒",
                                Quantity = boxNum,
                                Price = boxPrice
                            });

                    }
                }
                saleItem.DiscountType = DiscountType.Discount;
                // Original price and sale price are both the row price, with
                // DiscountType.Discount. Box price and count are parsed with decimal.Parse, so a
                // missing or non-numeric value there throws and stops the whole conversion.
                saleItem.OriginalPrice = decimal.Parse(item["price"].ToString());
                saleItem.SalePrice = decimal.Parse(item["price"].ToString());
                saleItem.SaleQuantity = decimal.Parse(item["quantity"].ToString());
                saleItem.BoxPrice = decimal.Parse(item["box_price"].ToString());
                saleItem.BoxNum = decimal.Parse(item["box_num"].ToString());
                list.Add(saleItem);
            }
            return list;
        }

        /// <summary>
        /// 转化支付类型
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<PayItemData> ConvertToPayItemData(JObject order)
        {
            List<PayItemData> list = new List<PayItemData>();
            try
            {
                // The MEITUAN pay mode is looked up for the current tenant. If the lookup reports
                // an error or finds nothing, a pay mode is built in memory with code MEITUAN and
                // the fixed id and currency fields set below.
                SQLResult<PayModeData> payr = SelectPayMode("MEITUAN");
                PayModeData pay = payr.Data;
                if (!string.IsNullOrEmpty(payr.ErrMessage) || pay == null)
                {
                    GLog.Instance.WriteLog(string.Format("获取美团支付方式出错:{0}", payr.ErrMessage), GLogEnum.Error);
                    //创建一个美团支付方式
                    pay = new PayModeData();
                    pay.PayModeId = 3053;
                    pay.PayModeCode = "MEITUAN";
                    pay.PayModeName = "美团支付";
                    pay.CurrencyId = 1;
                    pay.CurrencyCode = "RMB";
                    pay.CurrencyName = "人民币";
                    pay.IsDisabled = "0";
                }

                PayItemData itemPay = new PayItemData();
                itemPay.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
                itemPay.TenantCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantCode;
                itemPay.TenantName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantName;
                itemPay.BranchId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchId;
                itemPay.BranchCode = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchCode;
                itemPay.PayMode = pay;
                // One payment line covers the whole order total under that pay mode. Any exception
                // is logged and an empty list is returned, which leaves the sale without payments.
                itemPay.PayAmount = decimal.Parse(order["total"].ToString());
                itemPay.PayAction = PayAction.Bill;
                itemPay.OrderNo = order["orderIdView"].ToString();
                list.Add(itemPay);
            }
            catch (Exception ex)
            {

                GLog.Instance.WriteLog(string.Format("获取美团支付出错:{0}", ex.Message), GLogEnum.Error);
            }
            return list;
        }
        #endregion

        #region 本地到美团
        /// <summary>
        /// 菜单类型转化为美团状态
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public MeituanOrderStatus ConvertToMeituanOrderStatus(TakeawayMenuType _status)
        {
            MeituanOrderStatus result;
            // Maps a UI tab to the status sent with list queries. Unaccepted and any tab without
            // its own case both ask for WaitDispatch, and Paid asks for Completed.
            switch (_status)
            {
                case TakeawayMenuType.Unaccepted:
                    result = MeituanOrderStatus.WaitDispatch;
                    break;
                case TakeawayMenuType.Paid:
                    result = MeituanOrderStatus.Completed;
                    break;
                case TakeawayMenuType.RefundProcess:
                    result = MeituanOrderStatus.RefundProcessing;
                    break;
                case TakeawayMenuType.ArriveStore:
                    result = MeituanOrderStatus.WaitRefresh;
                    break;
                case TakeawayMenuType.Cancel:
                    result = MeituanOrderStatus.Cancelled;
                    break;
                case TakeawayMenuType.Finished:
                    result = MeituanOrderStatus.Finished;
                    break;
                case TakeawayMenuType.Refund:
                    result = MeituanOrderStatus.RefundApply;
                    break;
                default:
                    result = MeituanOrderStatus.WaitDispatch;
                    break;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 获取付款方式
        /// </summary>
        /// <param name="_code"></param>
        /// <returns></returns>
        private SQLResult<PayModeData> SelectPayMode(string _code)
        {
            // Looks up a pay mode by code for the current tenant through PayModeProxy.
            // ConvertToPayItemData checks the result's ErrMessage and Data.
            PayModeQuery _q = new PayModeQuery();
            _q.TenantId = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.TenantId;
            _q.PayModeCode = _code;
            PayModeProxy _proxy = new PayModeProxy();
            return _proxy.SelectById(_q);
          
        }


        #endregion

        public void test()
        {

            #region 修改测试环境

            // Overwrites the shared login operator data and the push-server settings in GParam for
            // the whole process, so every later request, conversion and log that reads them uses
            // these values.
            SysEnvironment.LoginData.OperatorData.TenantId = 198751;
            SysEnvironment.LoginData.OperatorData.TenantCode = "96461950";
            SysEnvironment.LoginData.OperatorData.BranchId = 30027;
            SysEnvironment.LoginData.OperatorData.ClientCode = "04";
            SysEnvironment.LoginData.OperatorData.BranchCode = "888";

            GParam.RabbitPushServer = "203.0.113.10:30002";
            GParam.PushServerUserName = "<push-user>";
            GParam.PushServerPassword = "<push-password>";
            #endregion
        }
    }
}
