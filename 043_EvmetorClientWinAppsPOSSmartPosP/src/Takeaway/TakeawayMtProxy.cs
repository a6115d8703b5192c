using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using System.Threading.Tasks;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.PrintDriver.Channel;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    public class TakeawayMtProxy
    {
        static string m_token;

        private List<JObject> meituanOrders = new List<JObject>();
        private myhttpHelper m_myhttpHelper = new myhttpHelper();
        public TakeawayMtProxy()
        {
            m_token = MeituanHelper.Token;
        }

        /// <summary>
        /// 获取美团单据列表
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public List<JObject> GetOrders(string filter, PagerViewModel _page)
        {
            try
            {
                JObject data = new JObject
                {
                    { "appAuthToken", "" },
                    { "filter", filter },
                    { "page", new JObject{
                         {"CurrentPage",_page.CurrentPage },
                         {"PageSize",_page.PageSize }
                        }
                    }
                };

                JObject result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETWAITCONFIRMORDERS, data);

                if (result != null && result["Code"].ToString() != 1.ToString() )
                {
                    if (result["page"] != null && !string.IsNullOrEmpty(result["page"].ToString()))
                    {
                        data["page"][" TotalCount"] = result["page"]["Count"];
                    }
                    return JsonConvert.DeserializeObject<List<JObject>>(result["orders"].ToString());
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }
        public JObject GetOrders(TakeawayMenuType _status, PagerViewModel _page)
        {
            System.Threading.Thread.Sleep(100);
            try
            {
                MeituanOrderStatus status = ConvertToMeituanOrderStatus(_status);
                JObject data = new JObject
                {
                    { "appAuthToken", "" },
                    { "status", (int)status },
                    { "page", new JObject{
                         {"CurrentPage",_page.CurrentPage },
                         {"PageSize",_page.PageSize }
                        }
                    }
                };

                JObject result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_ORDERS, data);

                if (result != null && result["Code"].ToString() != 1.ToString())
                {
                    return result;
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }
        public JObject SelectOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status, PagerViewModel _page)
        {
            System.Threading.Thread.Sleep(100);
            try
            {
                MeituanOrderStatus status = ConvertToMeituanOrderStatus(_status);
                if (_saleOrderQuery.ToDate.Length == 10)
                {
                    _saleOrderQuery.ToDate += " 23:59:59";
                }
                JObject data = new JObject
                {
                    { "appAuthToken", "" },
                    { "status", (int)status },
                    { "TimeFrom", _saleOrderQuery.FromDate},
                    { "TimeTo", _saleOrderQuery.ToDate},
                    { "filter", _saleOrderQuery.SearchText },
                    { "page", new JObject{
                         {"CurrentPage",_page.CurrentPage },
                         {"PageSize",_page.PageSize }
                        }
                    }
                };
                JObject result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_SELECTORDERS, data);

                if (result != null && result["Code"].ToString() != 1.ToString())
                {
                    return result;
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }
        /// <summary>
        /// 获取美团单据
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public JObject GetOrder(string orderId)
        {
            try
            {
                JObject data = new JObject
                {
                    { "appAuthToken", m_token },
                    { "orderId", orderId }
                };

                JObject result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_ORDER, data);

                if (result != null && result["Code"].ToString() != 1.ToString())
                {
                    return JObject.FromObject(result["order"]);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }

        /// <summary>
        /// 获取待确认的单据
        /// </summary>
        /// <returns></returns>
        public List<JObject> GetWaitConfirmOrders()
        {
            try
            {
                JObject data = new JObject
                {
                };

                JObject result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETWAITCONFIRMORDERS, data);

                if (result != null && !string.IsNullOrEmpty(result.ToString()) && result["Code"].ToString() != 1.ToString())
                {
                    return JsonConvert.DeserializeObject<List<JObject>>(result["orders"].ToString());
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取待确认的单据，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="orderId"></param>
        public void ConfirmOrder(string orderId)
        {
            var result = new SQLResult<JObject>();
            try
            {
                JObject data = new JObject
                {
                    { "appAuthToken", m_token},
                    { "orderId", orderId }
                };
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CONFIRMORDER, data, "确认美团单据",orderId);
                JObject orderData = GetOrder(orderId);

                SaveToLocal(orderData, UploadState.NoUploaded);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("确认美团单据，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                if (e.Message.Contains("订单已经确认过了"))
                {
                    return;
                }
                throw new Exception("error from TakeawayMtProxy.ConfirmOrder()" + e.Message);
                
            }
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        public void CancelOrder(string orderId, MeituanCancelReason reason)
        {
            JObject data = new JObject
            {
                { "appAuthToken", m_token},
                { "orderId", orderId },
                { "reason", reason.reason},
                { "reasonCode", reason.reasonCode}
            };

            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CANCELORDER, data, "取消美团单据",orderId);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("取消美团单据，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 商家同意退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public SQLResult<string> ArgeeRefund(string orderId, string reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            JObject data = new JObject
            {
                { "appAuthToken", m_token },
                { "orderId", orderId },
            };
            if (string.IsNullOrEmpty(reason))
            {
                reason = "同意退款";
            }
            data.Add("reason", reason);
            JObject resultContent = new JObject();

            try
            {
                resultContent = PostMeituan(SysConfig.API_CLIENTMEITUAN_ARGEEREFUND, data, "同意退款",orderId.ToString());
                if (resultContent["data"].ToString().Contains("error"))
                {
                    result.ErrMessage = resultContent["data"].ToString();
                    return result;
                }
                if (resultContent["Code"].ToString() == 1.ToString())
                {
                    result.ErrMessage = resultContent["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("同意退款，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                result.ErrMessage = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 拒绝退款
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public SQLResult<string> RejectRefund(string orderId, string reason)
        {
            SQLResult<string> result = new SQLResult<string>();

            JObject data = new JObject
            {
                { "appAuthToken", m_token },
                { "orderId", orderId }
            };
            if (string.IsNullOrEmpty(reason))
            {
                reason = "拒绝";
            }
            data.Add("reason", reason);
            JObject resultContent = new JObject();

            try
            {
                resultContent = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_REJECTREFUND, data);
                if (resultContent["data"].ToString().Contains("error"))
                {
                    if (resultContent["data"].ToString().Contains("\"code\":808"))
                    {
                        result.ErrMessage = "本单是第二次被要求退款，无法再次拒绝，请等待美团客服处理";
                        return result;
                    }
                    result.ErrMessage = resultContent["data"].ToString();
                    return result;
                }
                if (resultContent["Code"].ToString() == 1.ToString())
                {
                    result.ErrMessage = resultContent["Message"].ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("拒绝退款，失败,单号:{0},原因：{1}", orderId, ex.Message), GLogEnum.Error);
                result.ErrMessage = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 美团订单已配送
        /// </summary>
        /// <param name="orderId"></param>
        public void DeliveringOrder(string orderId)
        {
            JObject data = new JObject
            {
                { "appAuthToken", m_token },
                { "orderId", orderId }
            };
            JObject result = new JObject();
            try
            {
                result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DELIVERINGORDER, data);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团单据已配送，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            if (result["data"].ToString().Contains("error"))
            {
                if (result["error"] != null && !string.IsNullOrEmpty(result["error"]["message"].ToString()))
                {
                    throw new Exception(result["error"]["message"].ToString());
                }
                throw new Exception(result["data"].ToString());
            }
            if (result["Code"].ToString() == 1.ToString())
            {
                throw new Exception(result["message"].ToString());
            }
        }
        //	美团订单已送达，接口不可用于物流配送订单
        public void DeliveredOrder(string _orderId)
        {
            JObject data = new JObject
            {
                { "appAuthToken", m_token },
                { "orderId", _orderId }
            };
            JObject result = new JObject();
            try
            {
                result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DELIVEREDORDER, data);
                if (result != null)
                {
                    if (result["Code"].ToString() == 0.ToString())
                    {
                        JObject order = GetOrder(_orderId);
                        SaveToLocal(order, UploadState.confirm);
                    }
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团单据已送达，失败,单号:{0},原因：{1}", _orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            if (result["data"].ToString().Contains("error"))
            {
                throw new Exception(result["data"].ToString());
            }
            if (result["Code"].ToString() == 1.ToString())
            {
                throw new Exception(result["message"].ToString());
            }
        }

        /// <summary>
        /// 美团订单已配送，仅适用于物流配送订单
        /// </summary>
        /// <param name="orderId"></param>
        public void DispatchShip(long orderId)
        {
            JObject data = new JObject
            {
                { "appAuthToken", m_token },
                { "orderId", orderId }
            };
            JObject result = new JObject();
            try
            {
                result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_DISPATCHSHIP, data);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团专送-发配送，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            if (result["data"].ToString().Contains("error"))
            {
                if (result["error"] != null && !string.IsNullOrEmpty(result["error"]["message"].ToString()))
                {
                    throw new Exception(result["error"]["message"].ToString());
                }
                throw new Exception(result["data"].ToString());
            }
            if (result["Code"].ToString() == 1.ToString())
            {
                throw new Exception(result["message"].ToString());
            }
        }

        /// <summary>
        /// 美团专送-取消配送
        /// </summary>
        /// <param name="orderId"></param>
        public void CancelDispatch(long orderId)
        {
            JObject data = new JObject { };
            JObject result = new JObject();
            data.Add("appAuthToken", m_token);

            data.Add("orderId", orderId);
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CANCELDISPATCH, data, "美团专送-取消配送",orderId.ToString());
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团专送-取消配送，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 查询预约单配送服务商费用
        /// </summary>
        /// <param name="orderId"></param>
        public JObject QueryZbShippingFee(long orderId)
        {
            JObject query = new JObject { };
            JObject result = new JObject();
            JObject returndata = new JObject { };
            query.Add("appAuthToken", m_token);
            query.Add("orderId", orderId);
            try
            {
                result = PostMeituan(SysConfig.API_CLIENTMEITUAN_QUERYZBSHIPPINGFEE, query, "众包-查询众包费用",orderId.ToString());
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("众包-查询众包费用，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            if (result["data"]["data"] != null && !string.IsNullOrEmpty(result["data"]["data"].ToString()))
            {
                JArray data = JArray.FromObject(result["data"]["data"]);
                if (data != null && data.Count > 0)
                {
                    returndata = JObject.FromObject(data[0]);
                }
            }
            return returndata;
        }

        /// <summary>
        /// 预下单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="shippingFee"></param>
        /// <param name="tipAmount"></param>
        public JObject PrepareZbDispatch(long orderId, decimal shippingFee, decimal tipAmount)
        {
            JObject query = new JObject { };
            JObject result = new JObject { };
            query.Add("appAuthToken", m_token);
            query.Add("orderId", orderId);
            query.Add("shippingFee", shippingFee);
            query.Add("tipAmount", tipAmount);
            try
            {
                result = JObject.FromObject(PostMeituan(SysConfig.API_CLIENTMEITUAN_PREPAREZBDISPATCH, query, "众包-预下单",orderId.ToString())["data"]);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("众包-预下单，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            return result;
        }

        /// <summary>
        /// 配送单加小费
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tipAmount"></param>
        public void UpdateZbDispatchTip(long orderId, decimal tipAmount)
        {
            JObject query = new JObject { };
            JObject result = new JObject { };
            query.Add("appAuthToken", m_token);
            query.Add("orderId", orderId);
            query.Add("tipAmount", tipAmount);
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_UPDATEZBDISPATCHTIP, query, "众包-配送单加小费",orderId.ToString());
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("众包-配送单加小费，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 众包-确认配送单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="tipAmount"></param>
        public void ConfirmZbDispatch(long orderId, decimal tipAmount)
        {
            JObject query = new JObject { };
            JObject result = new JObject { };
            query.Add("appAuthToken", m_token);
            query.Add("orderId", orderId);
            query.Add("tipAmount", tipAmount);
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_CONFIRMZBDISPATCH, query,"众包 - 确认配送单", orderId.ToString());
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("众包-确认配送单，失败,单号:{0},原因：{1}", orderId, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }


        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public JObject GetPoiInfo()
        {
            JObject setting = new JObject { };
            JObject request = new JObject { };
            JObject result = new JObject { };
            request["appAuthToken"] = m_token;
            //读取当前门店编码
            string b_branCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {
                result = m_myhttpHelper.Post(SysConfig.API_CLIENTMEITUAN_GETPOIINFO, request);
                if (result != null)
                {
                    if (result["Code"].ToString() == 1.ToString())
                    {
                        throw new Exception(result["Message"].ToString());
                    }
                    setting = JObject.FromObject(result["setting"]);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取门店信息，失败,门店:{0},原因：{1}", b_branCode, e.Message), GLogEnum.Error);
                if (e.Message.Contains("error"))
                {
                    JObject tempResult = JsonConvert.DeserializeObject<JObject>(e.Message);
                    if (tempResult != null && tempResult["error"] != null && !string.IsNullOrEmpty(tempResult["error"].ToString()) &&
                          tempResult["error"]["message"] != null && !string.IsNullOrEmpty(tempResult["error"]["message"].ToString()))
                    {
                        throw new Exception(tempResult["error"]["message"].ToString());
                    }
                }
                throw new Exception(e.Message);
            }
            return setting;
        }
        /// <summary>
        /// 置营业
        /// </summary>
        public void OpenPoi()
        {
            JObject request = new JObject { };
            request["appAuthToken"] = m_token;
            request["opened"] = true;
            //读取当前门店编码
            string b_branCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            JObject result = new JObject { };
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPATESTATUS, request,"置营业",",门店:"+b_branCode);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("置营业，失败,门店:{0},原因：{1}", b_branCode, e.Message), GLogEnum.Error);
                JObject tempResult = JsonConvert.DeserializeObject<JObject>(e.Message);
                if (tempResult != null && tempResult["error"] != null && !string.IsNullOrEmpty(tempResult["error"].ToString()) &&
                     tempResult["error"]["message"] != null && !string.IsNullOrEmpty(tempResult["error"]["message"].ToString()))
                {
                    throw new Exception(tempResult["error"]["message"].ToString());
                }
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 置休息
        /// </summary>
        public void ClosePoi()
        {
            JObject request = new JObject { };
            request["appAuthToken"] = m_token;
            request["opened"] = false;
            //读取当前门店编码
            string b_branCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            JObject result = new JObject { };
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPATESTATUS, request,"置休息",",门店:"+b_branCode);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("置休息，失败,门店:{0},原因：{1}", b_branCode, e.Message), GLogEnum.Error);
                JObject tempResult = JsonConvert.DeserializeObject<JObject>(e.Message);
                if (tempResult != null && tempResult["error"] != null && !string.IsNullOrEmpty(tempResult["error"].ToString()) &&
                     tempResult["error"]["message"] != null && !string.IsNullOrEmpty(tempResult["error"]["message"].ToString()))
                {
                    throw new Exception(tempResult["error"]["message"].ToString());
                }
                throw new Exception(e.Message);
            }
            
        }

        /// <summary>
        /// 修改营业时间
        /// </summary>
        /// <returns></returns>
        public void UpdateOpenTime(string openTime)
        {
            JObject request = new JObject
            {
                { "appAuthToken", m_token},
                { "openTime", openTime}
            };
            //读取当前门店编码
            string b_branCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPDATEOPENTIME, request,"修改营业时间",",门店:"+b_branCode);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("修改营业时间，失败,门店:{0},原因：{1}", b_branCode, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 修改自动接单
        /// </summary>
        /// <param name="isAuto"></param>
        public void PoiUpdateAtuoConfirm(bool isAuto)
        {
            JObject request = new JObject
            {
                { "AutoConfirmed", isAuto}
            };
            //读取当前门店编码
            string b_branCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            try
            {
                PostMeituan(SysConfig.API_CLIENTMEITUAN_POIUPDATEATUOCONFIRM, request, "修改自动接单",",门店:"+b_branCode);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("修改自动接单，失败,门店:{0},原因：{1}", b_branCode, e.Message), GLogEnum.Error);
                throw new Exception(e.Message);
            }
        }




        #region 处理订单

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="order"></param>
        public void PrintOrder(JObject order, bool ib_printBill = false)
        {
            if (order == null)
            {
                return;
            }
            try
            {
                PrintTemplate printTicket = new PrintTemplate();
                printTicket.MeiTuanPrinte(order);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("美团订单小票打印失败，原因：" + e.Message, GLogEnum.Error);
            }
            if (!ib_printBill)
            {
                Task.Factory.StartNew(() => { PrinterKit(order); }).ContinueWith((task) =>
                {
                    if (task.Exception != null)
                    {
                        string msg = "美团订单厨打单打印失败，原因：" + task.Exception.Message;
                        GLog.Instance.WriteLog(msg, GLogEnum.Error);
                        throw new Exception(msg);
                    }
                });

                Task.Factory.StartNew(() => { PrinterLabel(order); }).ContinueWith((task) =>
                {
                    if (task.Exception != null)
                    {
                        string msg = "美团订单标签打印失败，原因：" + task.Exception.Message;
                        GLog.Instance.WriteLog(msg, GLogEnum.Error);
                        throw new Exception(msg);
                    }
                });
            }
        }
        /// <summary>
        /// 退单打印
        /// </summary>
        /// <param name="order"></param>
        public void PrintReturnOrder(JObject order)
        {
            Task.Factory.StartNew(() => { PrinterKit(order, true); }).ContinueWith((task) =>
            {
                if (task.Exception != null)
                {
                    string msg = "美团订单退项厨单打印失败，原因：" + task.Exception.Message;
                    GLog.Instance.WriteLog(msg, GLogEnum.Error);
                    throw new Exception(msg);
                }
            });
        }

        /// <summary>
        /// 厨打
        /// </summary>
        /// <param name="order"></param>
        public void PrinterKit(JObject order, bool returnbill = false)
        {
            try
            {
                SaleOrderData saleOrderData = ConvertToSaleOrderData(order, false);
                KitchenPrintProxy kitchenPrintProxy = new KitchenPrintProxy();
                if (returnbill)
                {
                    kitchenPrintProxy.KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.退级差单);
                }
                else
                {
                    kitchenPrintProxy.KitPrint(saleOrderData, saleOrderData.ItemList, KitPrintType.级差单);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("美团单据，接收回调，打印厨打失败，原因：" + e.Message, GLogEnum.Error);
                throw e;
            }

        }
        /// <summary>
        /// 标签打印
        /// </summary>
        /// <param name="order"></param>

        public void PrinterLabel(JObject order)
        {
            try
            {
                SaleOrderData saleOrderData = ConvertToSaleOrderData(order, false);
                PrintTemplate printTemplate = new PrintTemplate();
                printTemplate.PrintLabel(saleOrderData, saleOrderData.ItemList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// 提单
        /// </summary>
        /// <param name="order"></param>
        public void CommitToServer(JObject order)
        {
            try
            {
                ConvertToBill(order);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团单据，提交失败,单号:{0},原因:{1}", order["orderId"].ToString(), e.Message), GLogEnum.Error);
            }
        }


        public void SaveToLocal(JObject order, UploadState _uploadState = UploadState.NoUploaded)
        {
            try {
                GLog.Instance.WriteLog(string.Format("保存美团单据[{0}]到本地",order["orderId"].ToString()), GLogEnum.Error);
                SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
                DataExchangeProxy dataExchangeProxy = new DataExchangeProxy();
                SaleOrderData Bill = ConvertToSaleOrderData(order);
                saleOrderProxy.SaveToOffline(Bill);

                //更新此订单的上传状态
                UpdateUploadStatus(Bill.OrderNo, _uploadState);
                
            } catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("美团单据，保存到本地失败,单号:{0},原因:{1}", order["orderId"].ToString(), e.Message), GLogEnum.Error);
            }
        } 

        public SQLResult<OfflineOrderData> UpdateUploadStatus(string _orderno, UploadState _uploadState )
        {
            OfflineOrderProxy offlineOrderProxy = new OfflineOrderProxy();
            OfflineOrderData offlineOrder = new OfflineOrderData();
            offlineOrder.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            offlineOrder.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            offlineOrder.OrderNo = "'" + (_orderno ?? string.Empty).Replace("'", "''") + "'";
            offlineOrder.UploadStatus = _uploadState;
            return offlineOrderProxy.UpdateUploadStatus(offlineOrder);
        }

        public SaleOrderData ConvertToBill(JObject order)
        {
            return null;
        }

        #region 处理美团返回的数据

        private JObject PostMeituan(string _url,JObject _request, string _actionName,string _orderId = "no_orderId")
        {
            JObject result = new JObject { };
            try
            {
                result = m_myhttpHelper.Post(_url, _request);
                
                if (result["data"].ToString().Contains("error"))
                {
                    JObject jObject = JsonConvert.DeserializeObject<JObject>(result["data"].ToString());
                    if(jObject["error"]!= null && jObject["error"]["message"] != null && !string.IsNullOrEmpty(jObject["error"]["message"].ToString()))
                    {
                        throw new Exception(jObject["error"]["message"].ToString());
                    }
                    throw new Exception(result["data"].ToString());
                }
                if (result["Code"].ToString() == 1.ToString())
                {
                    throw new Exception(result["message"].ToString());
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("{2}，失败,单号:{0},原因：{1}", _orderId, e.Message,_actionName), GLogEnum.Error);
                throw new Exception(e.Message);
            }
            return result;
        }

        public PaginationResult<List<SaleOrderData>> GetMeituanOrders(TakeawayMenuType _status, PagerViewModel _page)
        {
            try
            {
                JObject result = GetOrders(_status, _page);
                List<SaleOrderData> saleOrders = new List<SaleOrderData>();
                foreach (JToken orderJson in result["orders"])
                {
                    SaleOrderData order = ConvertToSaleOrderData(JObject.FromObject(orderJson));
                    saleOrders.Add(order);
                }
                return new PaginationResult<List<SaleOrderData>>()
                {
                    Data = saleOrders,
                    PageIndex = _page.CurrentPage - 1,
                    PageSize = _page.PageSize,
                    RecNum = int.Parse(result["page"]["Count"].ToString())
                };
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }
        public PaginationResult<List<SaleOrderData>> SelectMeituanOrders(SaleOrderQuery _saleOrderQuery,TakeawayMenuType _status, PagerViewModel _page)
        {
            try
            {
                JObject result = SelectOrders(_saleOrderQuery, _status, _page);
                List<SaleOrderData> saleOrders = new List<SaleOrderData>();
                foreach (JToken orderJson in result["orders"])
                {
                    SaleOrderData order = ConvertToSaleOrderData(JObject.FromObject(orderJson));
                    saleOrders.Add(order);
                }
                return new PaginationResult<List<SaleOrderData>>()
                {
                    Data = saleOrders,
                    PageIndex = _page.CurrentPage - 1,
                    PageSize = _page.PageSize,
                    RecNum = int.Parse(result["page"]["Count"].ToString())
                };
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
            return null;
        }

        public SQLResult<List<SaleItemData>> SelectOrderItems(string _orderId)
        {
            SQLResult<List<SaleItemData>> result = new SQLResult<List<SaleItemData>>();
            try
            {
                JObject order = GetOrder(_orderId);
                SaleOrderData saleOrders = ConvertToSaleOrderData(order);
                result.Data = saleOrders.ItemList;
            }
            catch(Exception e)
            {
                result.ErrMessage =string.Format("获取美团单据明细，失败,原因：{0}\r\n调用来自：TakeawayMtProxy.SelectOrderItems", e.Message);
            }
            return result;
        }
        public void PrintMeituanOrder(string _orderId,bool ib_printBill = false)
        {
            try
            {
                JObject result = GetOrder(_orderId);
                PrintOrder(result, ib_printBill);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("打印美团订单，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
        }

        public SQLResult<List<PrintOutContentLable>> PrintMeituanMobOrder(string _orderId)
        {
            SQLResult<List<PrintOutContentLable>> result = new SQLResult<List<PrintOutContentLable>>();
            JObject order = GetOrder(_orderId);
            if (order == null)
            {
                return result;
            }
            try
            {
                PrintTemplate printTicket = new PrintTemplate();
                result = printTicket.MeiTuanMobPrinte(order);
            }
            catch (Exception e)
            {
                result.ErrMessage ="美团订单小票打印失败，原因：" + e.Message;
            }
            return result;
        }
        /// <summary>
        /// 订单已配送
        /// </summary>
        /// <param name="_orderId"></param>
        public void DeliveringMeituanOrder(string _orderId)
        {
            try
            {
                DeliveringOrder( _orderId);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 订单已送达
        /// </summary>
        /// <param name="_orderId"></param>
        public void DeliveredMeituanOrder(string _orderId)
        {
            try
            {
                DeliveredOrder(_orderId);
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团单据列表，失败,原因：{0}", e.Message), GLogEnum.Error);
            }
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// 转成小类型
        /// </summary>
        /// <param name="_state"></param>
        /// <returns></returns>
        public TakeawayMenuType GetMeituanStateValues(OrderState _state)
        {
            TakeawayMenuType status = TakeawayMenuType.未知;
            switch (_state.ToString())
            {
                case "all":
                    status = TakeawayMenuType.All;
                    break;
                case "unReceive":
                    status = TakeawayMenuType.All;
                    break;
                case "unPay":
                    status = TakeawayMenuType.待处理;
                    break;
                case "cancel":
                    status = TakeawayMenuType.Cancel;
                    break;
                case "Receive":
                    status = TakeawayMenuType.待处理;
                    break;
                case "Refund":
                    status = TakeawayMenuType.待退货;
                    break;
                case "Finished":
                    status = TakeawayMenuType.已完成;
                    break;
            }
            return status;
        }
        public SaleOrderData ConvertToSaleOrderData(JObject order,bool IsAddshippingFee = true)
        {
            order = (JObject)order.DeepClone();//fee and extra rows go to a copy; the caller's order stays as it was
            SaleOrderData saleOrder = new SaleOrderData();
            saleOrder.BillDate = order["ctime"].ToString();
            saleOrder.OrderNo = order["orderIdView"].ToString();
            saleOrder.BillDate = order["ctime"].ToString();
            saleOrder.CreateTime = order["ctime"].ToString();
            saleOrder.EndBillDate = order["ctime"].ToString();
            saleOrder.OperatorData = new UserData
            {
                UserCode = SysEnvironment.LoginData.OperatorData.UserCode
            };
            saleOrder.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            saleOrder.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
            saleOrder.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
            saleOrder.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            saleOrder.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
            saleOrder.TakeNo = saleOrder.FlowNo = order["daySeq"].ToString();//叫号
            saleOrder.CustomerInfo.CustomerName = order["recipientName"].ToString();
            saleOrder.CustomerInfo.Telephone = order["recipientPhone"].ToString();
            if(saleOrder.CustomerInfo.Telephone.EndsWith(","))
            {
                saleOrder.CustomerInfo.Telephone = saleOrder.CustomerInfo.Telephone.Substring(0, saleOrder.CustomerInfo.Telephone.Length - 1);
            }
            saleOrder.CustomerInfo.ArriveAddress = order["recipientAddress"].ToString() + order["poiReceiveDetail"].ToString();//收货地址
            saleOrder.CustomerInfo.ArriveNote = order["deliveryTime"].ToString();//配送时间
            saleOrder.FromType = OrderFromType.WSXMT;

            //把配送费加到订单明细里区
            if (IsAddshippingFee && order["shippingFee"] != null &&
                !string.IsNullOrEmpty(order["shippingFee"].ToString()))
            {
                decimal shippingFee = 0;
                if (decimal.TryParse(order["shippingFee"].ToString(), out shippingFee))
                {
                    if (shippingFee > 0)
                    {
                        JArray tempdetail = (JArray)order["orderDetail"];
                        if (tempdetail.Count > 0)
                        {
                            JObject jObject = new JObject();
                            jObject["app_food_code"] = "0";
                            jObject["food_name"] = "配送费";
                            jObject["quantity"] = "1";
                            jObject["price"] = order["shippingFee"];
                            jObject["box_num"] = "0";
                            jObject["box_price"] = "0.0";
                            jObject["unit"] = "";
                            jObject["spec"] = "";
                            jObject["food_discount"] = "1.0";
                            jObject["food_property"] = "";
                            tempdetail.Add(jObject);
                            order["orderDetail"] = tempdetail;
                        }
                    }
                }
            }
            //营销补贴
            if (order["orderExtras"] != null && !string.IsNullOrEmpty(order["orderExtras"].ToString()))
            {
                JArray tempdetail = (JArray)order["orderDetail"];
                decimal reduceFee = 0;
                foreach (var tempExtra in order["orderExtras"])
                {
                    if (tempdetail.Count > 0 && tempExtra["remark"] != null && !string.IsNullOrEmpty(tempExtra["remark"].ToString()) && tempExtra["remark"].ToString().ToLower() != "null" &&
                        tempExtra["reduce_fee"] != null && !string.IsNullOrEmpty(tempExtra["reduce_fee"].ToString()) &&
                        tempExtra["mt_charge"] != null && !string.IsNullOrEmpty(tempExtra["mt_charge"].ToString()) &&
                         tempExtra["poi_charge"] != null && !string.IsNullOrEmpty(tempExtra["poi_charge"].ToString()))
                    {
                        JObject jObject = new JObject();
                        jObject["app_food_code"] = "0";
                        jObject["food_name"] = tempExtra["remark"];//展示的菜品名称
                        jObject["quantity"] = "1";//菜品的数量
                        reduceFee = 0;
                        decimal.TryParse(tempExtra["reduce_fee"].ToString(), out reduceFee);
                        jObject["price"] = reduceFee * -1;
                        jObject["box_num"] = "0";
                        jObject["box_price"] = "0.0";
                        jObject["unit"] = "";
                        jObject["spec"] = string.Format("美团承担[{0}元]商家承担[{1}元]", tempExtra["mt_charge"].ToString(), tempExtra["poi_charge"].ToString());
                        jObject["food_discount"] = "1.0";
                        jObject["food_property"] = "";
                        tempdetail.Add(jObject);
                    }
                }
                order["orderDetail"] = tempdetail;
            }

            saleOrder.ItemList = ConvertToSaleItemData(order["orderDetail"]);
            saleOrder.SaleAmount = decimal.Parse(order["total"].ToString());
            saleOrder.SaleType = OrderType.SALE;//sale
            saleOrder.State = ConvertToOrderState((MeituanOrderStatus)int.Parse(order["status"].ToString()));
            saleOrder.PayState = ConvertToOrderPayState((MeituanPayType)int.Parse(order["payType"].ToString()));
            saleOrder.Memo = order["caution"].ToString();
            saleOrder.PayList = ConvertToPayItemData(order);

            return saleOrder;
        }
        private OrderState ConvertToOrderState(MeituanOrderStatus _status)
        {
            OrderState status = OrderState.未知;
            switch (_status)
            {
                case MeituanOrderStatus.刚创建: status = OrderState.已下单; break;
                case MeituanOrderStatus.已确认: status = OrderState.已接收; break;
                case MeituanOrderStatus.已完成: status = OrderState.已完成; break;
                case MeituanOrderStatus.市场配送中: status = OrderState.市场配送中; break;
                case MeituanOrderStatus.已配送: status = OrderState.已配送; break;
                case MeituanOrderStatus.订单已由系统取消: status = OrderState.已接收; break;
                case MeituanOrderStatus.用户取消: status = OrderState.已取消; break;
                case MeituanOrderStatus.商家取消: status = OrderState.已作废; break;
                case MeituanOrderStatus.拣货完成: status = OrderState.已线上接单; break;
                case MeituanOrderStatus.退款成功: status = OrderState.已完成; break;
                case MeituanOrderStatus.已锁定: break;
                case MeituanOrderStatus.指定延迟配送: break;
            }
            return status;
        }

        private OrderPayState ConvertToOrderPayState(MeituanPayType _status)
        {
            OrderPayState status = OrderPayState.未支付;
            switch (_status)
            {
                case MeituanPayType.余额: status = OrderPayState.未支付; break;
                case MeituanPayType.在线付款: status = OrderPayState.已支付; break;
            }
            return status;
        }
        public List<SaleItemData> ConvertToSaleItemData(JToken order)
        {
            List<SaleItemData> items = new List<SaleItemData>();
            int rowNo = 1;
            foreach (JToken temp in order)
            {
                SaleItemData item = new SaleItemData();
                item.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                item.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                item.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                item.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                item.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                item.FromType = OrderFromType.WSXMT;
                item.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                item.RowNo = int.Parse(rowNo.ToString());
                rowNo++;

                ItemQuery itemQuery = new ItemQuery();
                itemQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                itemQuery.ItemId = (long)temp["app_food_code"];
                itemQuery.IsAttachChildItem = "1";
                itemQuery.IsAttachProperty = "1";
                itemQuery.IsAttachOption = "1";
                ItemData itemData = new ItemDao().SelectById(itemQuery).Data;
                if (itemData == null || itemQuery.ItemId <= 0)
                {
                    itemData = new ItemData();
                    if (temp["app_food_code"] != null && !string.IsNullOrEmpty(temp["app_food_code"].ToString()))
                    {
                        itemData.ItemId = (long)temp["app_food_code"];
                    }
                    itemData.ItemCode = "-1";
                    itemData.CategoryId = -1;
                    if (temp["food_name"] != null && !string.IsNullOrEmpty(temp["food_name"].ToString()))
                    {
                        itemData.ItemName = temp["food_name"].ToString();
                    }
                    if (itemData.PriceData == null || decimal.Parse(temp["price"].ToString()) > 0)
                    {
                        ItemPriceData itemPriceData = new ItemPriceData();
                        itemPriceData.RetailPrice = decimal.Parse(temp["price"].ToString());
                        itemData.PriceData = itemPriceData;
                    }
                    if (itemData.PrintOptionData == null)
                    {
                        itemData.PrintOptionData = new ItemOptionPrintData();
                    }
                    if (itemData.ItemId > 0)
                    {
                        itemData.PrintOptionData.PrinterNo = "1";
                        itemData.PrintOptionData.LabelPrintOpened = "Y";
                    }
                }
                item.ItemData = itemData;

                if (itemData != null && itemData.ChildItems != null && itemData.ChildItems.Count > 0)
                {
                    item.ChildItems = new List<SaleItemData>();
                    foreach (ItemData itemDataChild in itemData.ChildItems)
                    {
                        SaleItemData itemChild = new SaleItemData();
                        itemChild.RowNo = (short)rowNo;
                        itemChild.SalePrice = itemDataChild.PriceData.RetailPrice;
                        itemChild.SaleQuantity = itemDataChild.PackageQuantity * decimal.Parse(temp["quantity"].ToString());
                        itemChild.ItemId = itemDataChild.ItemId;
                        itemChild.ItemData = itemDataChild;
                        items.Add(itemChild);
                        rowNo++;
                    }
                }
                if (!string.IsNullOrEmpty(temp["spec"].ToString()))
                {
                    AttachPropertyItemData attachProperty = new AttachPropertyItemData
                    {
                        PropertyId = 000,
                        PropertyCode = "spec",
                        PropertyItemName = temp["spec"].ToString(),
                        Quantity = 1,
                        Price = 0
                    };
                    item.AttachPropertyItemList.Add(attachProperty);
                }

                if (!string.IsNullOrEmpty(temp["food_property"].ToString()))
                {
                    AttachPropertyItemData attachProperty = new AttachPropertyItemData
                    {
                        PropertyId = 000,
                        PropertyCode = "taste",
                        PropertyItemName = temp["food_property"].ToString(),
                        Quantity = 1,
                        Price = 0
                    };
                    item.AttachPropertyItemList.Add(attachProperty);
                }
                if (temp["box_num"] != null && !string.IsNullOrEmpty(temp["box_num"].ToString()))
                {
                    decimal boxNum = 0;
                    decimal boxPrice = 0;
                    decimal.TryParse(temp["box_num"].ToString(), out boxNum);
                    decimal.TryParse(temp["box_price"].ToString(), out boxPrice);

                    if (boxNum > 0 && boxPrice > 0)
                    {
                        AttachPropertyItemData attachProperty = new AttachPropertyItemData
                        {
                            PropertyId = 000,
                            PropertyCode = "condiments",
                            PropertyItemName = "餐盒",
                            Quantity = boxNum,
                            Price = boxPrice
                        };
                        item.AttachPropertyItemList.Add(attachProperty);
                    }
                }

                item.DiscountType = DiscountType.无折扣;
                item.OriginalPrice = decimal.Parse(temp["price"].ToString());
                item.SalePrice = decimal.Parse(temp["price"].ToString());
                item.SaleQuantity = decimal.Parse(temp["quantity"].ToString());
                item.BoxPrice = decimal.Parse(temp["box_price"].ToString());
                item.BoxNum = decimal.Parse(temp["box_num"].ToString());
                items.Add(item);
            }
            return items;
        }

        public List<PayItemData> ConvertToPayItemData(JObject order)
        {
            List<PayItemData> payitemlist = new List<PayItemData>();
            try
            {
                var resultPayMode = SelectPayMode("MEITUAN");
                PayModeData payMode = resultPayMode.Data;
                if (!string.IsNullOrEmpty(resultPayMode.ErrMessage) || payMode == null)
                {
                    GLog.Instance.WriteLog(string.Format("获取美团支付方式出错:{0}", resultPayMode.ErrMessage), GLogEnum.Error);
                    payMode = new PayModeData
                    {
                        PayModeId = 3053,
                        PayModeCode = "MEITUAN",
                        PayModeName = "美团支付",
                        CurrencyId = 1,
                        CurrencyCode = "RMB",
                        CurrencyName = "人民币",
                        IsDisabled = "0"
                    };
                }

                PayItemData payItem = new PayItemData();
                payItem.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                payItem.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                payItem.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                payItem.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                payItem.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                payItem.PayMode = payMode;
                payItem.PayAmount = decimal.Parse(order["total"].ToString());
                payItem.PayAction = PayAction.在线付款;
                payItem.OrderNo = order["orderIdView"].ToString();

                payitemlist.Add(payItem);
            }catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("获取美团支付出错:{0}", e.Message), GLogEnum.Error);
            }

            return payitemlist;
        }

        /// <summary>
        /// 系统内部状态转为美团的类型
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public MeituanOrderStatus ConvertToMeituanOrderStatus(TakeawayMenuType _status)
        {
            switch (_status)
            {
                case TakeawayMenuType.All: return MeituanOrderStatus.已确认;
                case TakeawayMenuType.待处理: return MeituanOrderStatus.市场配送中;
                case TakeawayMenuType.已完成: return MeituanOrderStatus.退款成功;
                case TakeawayMenuType.待退货: return MeituanOrderStatus.已配送;
                case TakeawayMenuType.Cancel: return MeituanOrderStatus.商家取消;
                case TakeawayMenuType.未付款: return MeituanOrderStatus.用户取消;
                case TakeawayMenuType.已送达: return MeituanOrderStatus.已完成;
                default: return MeituanOrderStatus.已确认;
            }
        }
        private SQLResult<PayModeData> SelectPayMode(string _code)
        {
            PayModeQuery queryArgs = new PayModeQuery();
            queryArgs.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            queryArgs.PayModeCode = _code;
            PayModeProxy payProxy = new PayModeProxy();
            return payProxy.SelectById(queryArgs);
        }
        #endregion

        #region 测试数据
        public void test()
        {
            SysEnvironment.LoginData.OperatorData.TenantId = 198751;
            SysEnvironment.LoginData.OperatorData.TenantCode = "96461950";
            SysEnvironment.LoginData.OperatorData.BranchId = 30027;
            SysEnvironment.LoginData.OperatorData.ClientCode = "04";
            SysEnvironment.LoginData.OperatorData.BranchCode = "888";
            GParam.RabbitPushServer = "203.0.113.10:30002";
            GParam.PushServerUserName = "push_user";
            GParam.PushServerPassword = "<PUSH_SERVER_PASSWORD>";
        }

        private JObject gettestordedrs()
        {
            return JsonConvert.DeserializeObject<JObject>(@"{
    ""orders"": [
        {
            ""orderId"": 70088214125404028,
            ""orderIdView"": ""70088214125404028"",
            ""caution"": ""收餐人隐私号 13800000000_0000，手机号 138****0000"",
            ""ctime"": ""2019/6/1 12:33:39"",
            ""utime"": ""2019/6/1 12:33:39"",
            ""daySeq"": ""8"",
            ""deliveryTime"": ""立即送达"",
            ""orderDetail"": [],
            ""ePoiId"": ""00000_000000"",
            ""orderExtras"": [],
            ""hasInvoiced"": false,
            ""invoiceTitle"": """",
            ""isThirdShipping"": false,
            ""logisticsCode"": 1001,
            ""originalPrice"": 18.5,
            ""payType"": 2,
            ""poiAddress"": ""示例区示例路1号"",
            ""poiName"": ""示例餐厅"",
            ""poiPhone"": ""13800000001"",
            ""poiReceiveDetail"": null,
            ""recipientAddress"": ""示例小区1栋 (一单元101)@#示例省示例市示例区示例路1号示例小区"",
            ""recipientName"": ""王(先生)"",
            ""recipientPhone"": ""13800000000_0000,"",
            ""shipperPhone"": """",
            ""shippingFee"": 3.0,
            ""status"": 8,
            ""shippingStatus"": 40,
            ""refundStatus"": 0,
            ""total"": 13.5,
            ""reason"": null
        }
    ],
    ""order"": null,
    ""data"": null,
    ""page"": {
        ""Count"": 1,
        ""PageSize"": 13,
        ""CurrentPage"": 1
    },
    ""Code"": 0,
    ""Message"": """",
    ""ObjectData"": null
}");
        }
        private JObject gettestordedritem()
        {
            return JsonConvert.DeserializeObject<JObject>(@"{
    ""orderId"": 70088214125404028,
    ""orderIdView"": ""70088214125404028"",
    ""caution"": ""收餐人隐私号 13800000000_0000，手机号 138****0000"",
    ""ctime"": ""2019/6/1 12:33:39"",
    ""utime"": ""2019/6/1 12:33:39"",
    ""daySeq"": ""8"",
    ""deliveryTime"": ""立即送达"",
    ""orderDetail"": [
        {
            ""app_food_code"": 473078,
            ""food_name"": ""特色炒面（大份）+荷包蛋+鸭血汤"",
            ""quantity"": 1,
            ""price"": 14.0,
            ""box_num"": 1.0,
            ""box_price"": 1.5,
            ""unit"": """",
            ""spec"": """",
            ""food_discount"": 1.0,
            ""food_property"": """"
        }
    ],
    ""ePoiId"": ""00000_000000"",
    ""orderExtras"": [
        {
            ""act_detail_id"": 668473712,
            ""reduce_fee"": 3.0,
            ""mt_charge"": 0.0,
            ""poi_charge"": 3.0,
            ""remark"": ""满15.0元减3.0元"",
            ""rider_fee"": 0.0
        },
        {
            ""act_detail_id"": 1544631480,
            ""reduce_fee"": 2.0,
            ""mt_charge"": 0.0,
            ""poi_charge"": 2.0,
            ""remark"": ""减配送费2.0元"",
            ""rider_fee"": 0.0
        },
        {
            ""act_detail_id"": 0,
            ""reduce_fee"": 0.0,
            ""mt_charge"": 0.0,
            ""poi_charge"": 0.0,
            ""remark"": null,
            ""rider_fee"": 0.0
        }
    ],
    ""hasInvoiced"": false,
    ""invoiceTitle"": """",
    ""isThirdShipping"": false,
    ""logisticsCode"": 1001,
    ""originalPrice"": 18.5,
    ""payType"": 2,
    ""poiAddress"": ""示例区示例路1号"",
    ""poiName"": ""示例餐厅"",
    ""poiPhone"": ""13800000001"",
    ""poiReceiveDetail"": {
        ""actOrderChargeByMt"": [
            {
                ""comment"": ""活动款"",
                ""feeTypeDesc"": ""活动款"",
                ""feeTypeId"": 10019,
                ""moneyCent"": 0.0
            }
        ],
        ""actOrderChargeByPoi"": [
            {
                ""comment"": ""满15.0元减3.0元"",
                ""feeTypeDesc"": ""活动款"",
                ""feeTypeId"": 10019,
                ""moneyCent"": 300.0
            },
            {
                ""comment"": ""减配送费2.0元"",
                ""feeTypeDesc"": ""活动款"",
                ""feeTypeId"": 10019,
                ""moneyCent"": 200.0
            }
        ],
        ""foodShareFeeChargeByPoi"": 450.0,
        ""logisticsFee"": 300.0,
        ""onlinePayment"": 1350.0,
        ""wmPoiReceiveCent"": 600.0
    },
    ""recipientAddress"": ""示例小区1栋 (一单元101)@#示例省示例市示例区示例路1号示例小区"",
    ""recipientName"": ""王(先生)"",
    ""recipientPhone"": ""13800000000_0000,"",
    ""shipperPhone"": """",
    ""shippingFee"": 3.0,
    ""status"": 8,
    ""shippingStatus"": 40,
    ""refundStatus"": 0,
    ""total"": 13.5,
    ""reason"": null
}");
        }

        #endregion
    }
}
