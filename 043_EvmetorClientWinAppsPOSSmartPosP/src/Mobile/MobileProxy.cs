/*
 * Keeps scan-to-order bills, whose numbers start with "MB", in step between the POS's local order
 * tables and the mobile order server. The *Api methods build each request and send it through
 * PostMobile, which turns a reply Code of "1" or an exception into ErrMessage.
 * ConvertToSaleOrderData and DeConvertSaleOrderData translate between server bill JSON and
 * SaleOrderData. RefreshOnlineMobileOrder pulls open bills and then accepts, saves, prints or
 * commits them. Edit methods push the local UpdateTime a century ahead so that the refresh skips a
 * bill being changed. Local storage uses DAOs scoped to the logged-in tenant and branch.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Authorize.User;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile
{
    /// <summary>
    /// The class holds no instance fields, so each call creates the DAOs, proxies and HTTP helper
    /// it needs. The state it does share is outside the class: the local order tables, the system
    /// parameters read by the static flags, and LocalDALCacheData.Instance.IsReceivedDeskOrder,
    /// which several paths raise after a table bill changes.
    /// </summary>
    public class MobileProxy
    {
        /// <summary>
        /// Read from the system parameters on every access, with no caching. It is true only when
        /// ReceivingType is "1", and a missing parameter falls back to "0" and so to false.
        /// RefreshOnlineMobileOrder uses it to hand bills that are still in the new state to
        /// AutoComfrim instead of only saving them.
        /// </summary>
        public static bool ReceivingType
        {
            get
            {
                return SystemParmProxy.GetValue("ReceivingType", "0") == "1";
            }
        }
        /// <summary>
        /// True only when the MergeBillType parameter is "1". UpdateOrderStatus checks it after the
        /// server accepts a first acceptance, and then folds the table's other local bills into the
        /// mobile bill through MergerMobileBill.
        /// </summary>
        public static bool MergeBillType
        {
            get
            {
                return SystemParmProxy.GetValue("MergeBillType", "0") == "1";
            }
        }


        /// <summary>
        /// Read on each access from the AutoGetMobileOrder parameter. "1" means on, and any other
        /// value, including the default "0", means off.
        /// </summary>
        public static bool AutoGetMobileOrder
        {
            get
            {
                return SystemParmProxy.GetValue("AutoGetMobileOrder", "0") == "1";
            }
        }

        #region 扫码点餐 服务器请求

        /// <summary>
        /// 客户端从手机订单取消订单具体实现
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<JObject> BillUpdateMorderApi(string _billNo)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();

            try
            {
                // The cancel request carries Code "MB" and the bill number. The result is whatever
                // PostMobile returns, with a server Code of "1" already turned into ErrMessage and
                // the raw reply kept in Data.
                JObject jObject = new JObject();
                jObject["Code"] = "MB";
                jObject["BillNo"] = _billNo;

                sqlResult = PostMobile(SysConfig.API_CANCELMOBILEBILL, jObject, "取消手机订单");
            }
            catch (Exception e)
            {
                // Only exceptions thrown outside PostMobile reach this catch, because PostMobile
                // catches its own. The message keeps the bill number so the log line shows which
                // cancel failed.
                sqlResult.ErrMessage = string.Format("取消手机订单[{0}]失败,原因:{1}", _billNo, e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.BillUpdateMorderApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 客户端获取手机订单信息（云端实现的）
        /// </summary>
        /// <returns></returns>
        public SQLResult<JObject> BillmobilequeryApi()
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            try
            {
                JObject jObject = new JObject();
                jObject["Code"] = "MB";
                // BillNo is sent as an explicit JSON null, so the query is not narrowed to one
                // bill. RefreshOnlineMobileOrder then reads Code and BillList from the reply held
                // in Data.
                jObject["BillNo"] = null;

                sqlResult = PostMobile(SysConfig.API_QUERYMOBILEBILL, jObject, "获取手机单据");
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("获取手机单据失败,原因:{0}", e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.BillmobilequeryApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 查询手机订单交易数据
        /// </summary>
        /// <param name="_httpQuery"></param>
        /// <returns></returns>
        public SQLResult<JObject> SelectMobileBillsApi(JObject _httpQuery)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            try
            {
                // Code is written into the caller's own JObject, so the query object passed in is
                // changed. SelectMobileBill and SelectMobileBills build a fresh object for each
                // call, so the change does not leak between queries there.
                _httpQuery["Code"] = "MB";

                sqlResult = PostMobile(SysConfig.API_SELECTMOBILEBILLS, _httpQuery, "获取手机单据");
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("查询手机订单交易数据失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog("error from MobileProxy.SelectMobileBillsApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 手机订单拒绝(扫码点餐)
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<JObject> RejectMobileOrderApi(string _billNo)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            JObject jObject = new JObject();

            try
            {
                // The reject request names the bill under the key "Bill" and sends PayType 0.
                // Other requests in this region use "OrderNo" or "BillNo" for the same value.
                JObject request = new JObject();
                request["Bill"] = _billNo;
                request["PayType"] = 0;
                sqlResult = PostMobile(SysConfig.API_REJECTMOBILEORDER, request, "手机拒单");
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("手机拒单[{0}]失败,原因:{1}", _billNo, e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.RejectMobileOrderApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        public SQLResult<JObject> UpdateMOrderApi(JObject request)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();

            try
            {
                // Only OrderNo, Status and PayType are copied from the caller's request, so any
                // other keys it holds are not sent. UpdateOrderStatus is the caller here, and it
                // reads Code and Message from the reply itself.
                JObject req = new JObject();

                req["OrderNo"] = request["OrderNo"];
                req["Status"] = request["Status"];
                req["PayType"] = request["PayType"];

                sqlResult = PostMobile(SysConfig.API_UPDATEMORDER, req, "手机更新订单状态信息");
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("更新订单状态信息失败,原因:{0}", e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.UpdateMOrderApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 客户端从手机订单修改品项和数量具体实现
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public SQLResult<JObject> MobileBillUpdateOrderApi(JObject _bill)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            JObject resultdata = new JObject();

            try
            {
                JObject request = new JObject();

                string _billNo = string.Empty;

                // BillNo must be present and non-empty. A missing key or an empty value returns an
                // error before any timestamp or server work is done.
                if (_bill["BillNo"] != null && !string.IsNullOrEmpty(_bill["BillNo"].ToString()))
                {
                    _billNo = _bill["BillNo"].ToString();
                }

                if (string.IsNullOrEmpty(_billNo))
                {
                    sqlResult.ErrMessage = "传入订单号为空！";
                    return sqlResult;
                }

                if (_bill == null || _bill.Count == 0)
                {
                    sqlResult.ErrMessage = "传入品项信息为空！";
                    return sqlResult;
                }


                request["OrderNo"] = _billNo;
                // OpenId is the plain concatenation of tenant id, branch id and user id with no
                // separator. For example, tenant 12, branch 3 and user 7 give "1237". The same
                // expression is used by the add and item-update requests below.
                request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId;
                request["OperType"] = "0";

                // The whole converted bill goes under "Bill", so the server receives every line
                // and field that DeConvertSaleOrderData produced, including LastOperDate.
                request["Bill"] = _bill;

                sqlResult = PostMobile(SysConfig.API_MOBILEBILLUPDATEORDER, request, "扫码点餐后台更新订单信息");

                // A reply can pass PostMobile and still fail here. PostMobile flags only Code "1",
                // while this check wants "0", so a Code such as "2" also becomes an error carrying
                // the server's Message.
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    //返回结果集
                    resultdata = sqlResult.Data;

                    if (resultdata["Code"].ToString() != 0.ToString())
                    {
                        //返回异常码0-正常 1-异常
                        sqlResult.ErrMessage = resultdata["Message"].ToString();
                        return sqlResult;
                    }

                    // A success code with a missing or empty Bill is still treated as a failure,
                    // so callers never get an empty Data on a successful result from this path.
                    if (resultdata["Bill"] == null || string.IsNullOrEmpty(resultdata["Bill"].ToString()))
                    {
                        sqlResult.ErrMessage = "更新失败，返回扫码订单为空";
                        return sqlResult;
                    }

                    // On success Data is replaced by the returned bill alone, dropping the outer
                    // Code and Message wrapper. MobileBillUpdateOrder then compares that bill's
                    // BillNo with the number it sent before trusting it.
                    sqlResult.Data = JObject.FromObject(resultdata["Bill"]);
                }
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("客户端从手机订单修改订单信息具体实现失败,原因:{0}", e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateOrderApi() \n " + sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 客户端从手机订单添加新品项具体实现
        /// </summary>
        /// <param name="_billno"></param>
        /// <param name="_saleflows"></param>
        /// <returns></returns>
        public SQLResult<JObject> MobileBillAddItemsApi(string _billno, List<JObject> _saleflows)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            JObject resultdata = new JObject();

            try
            {
                JObject request = new JObject();

                //参数处理
                if (string.IsNullOrEmpty(_billno))
                {
                    throw new ArgumentException("传入订单信息为空！");
                }

                if (_saleflows == null && _saleflows.Count < 1)
                {

                    throw new ArgumentException("传入品项信息为空！");
                }

                request["OrderNo"] = _billno;
                request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId;
                request["OperType"] = "0";
                // JArray.FromObject copies the caller's line objects into a new array for the
                // request. MergerMobileBill passes lines produced by DeConvertSaleItemDatas, so
                // they already have the server's line shape.
                request["SaleFlows"] = JArray.FromObject(_saleflows);


                sqlResult = PostMobile(SysConfig.API_MOBILEBILLADDITEMS, request, "客户端添加品项到手机订单");
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    //返回结果集
                    resultdata = sqlResult.Data;

                    // Code "0" means success. Any other code becomes an error naming the bill,
                    // while on success only the returned Bill object is kept as Data, for
                    // MobileBillAddItems to compare by BillNo and store.
                    if (resultdata["Code"].ToString() != 0.ToString())
                    {
                        //返回异常码0-正常 1-异常
                        sqlResult.ErrMessage = string.Format("扫码点餐订单[{0}]后台加新品项失败,原因:{1}", _billno, resultdata["Message"]);
                    }
                    else
                    {
                        sqlResult.Data = JObject.FromObject(resultdata["Bill"]);
                    }
                }
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("添加新菜后的订单[{0}]失败,原因:{1}", _billno, e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillAddItemsApi() \n " + sqlResult.ErrMessage);

            }

            return sqlResult;
        }
        /// <summary>
        /// 客户端从手机订单修改品项和数量具体实现
        /// </summary>
        /// <param name="_billNo"></param>
        /// <param name="_saleflows"></param>
        /// <returns></returns>
        public SQLResult<JObject> MobileBillUpdateItemApi(string _billNo, List<JObject> _saleflows)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            JObject resultdata = new JObject();

            try
            {
                JObject request = new JObject();

                if (string.IsNullOrEmpty(_billNo))
                {
                    throw new ArgumentException("传入订单号为空！");
                }

                // An empty bill number or an empty or null line list throws into the local catch.
                // The caller then sees ErrMessage naming the bill, and no request is sent.
                if (_saleflows == null || _saleflows.Count == 0)
                {

                    throw new ArgumentException("传入品项信息为空！");
                }

                // The request has the same shape as the add request, but it goes to the
                // item-update address. MobileBillUpdateItem sets Qty to 0 on every line before
                // calling when it wants lines removed.
                request["OrderNo"] = _billNo;
                request["OpenId"] = SysEnvironment.LoginData.OperatorData.TenantId.ToString() + SysEnvironment.LoginData.OperatorData.BranchId.ToString() + SysEnvironment.LoginData.OperatorData.UserId;
                request["OperType"] = "0";
                request["SaleFlows"] = JArray.FromObject(_saleflows);

                sqlResult = PostMobile(SysConfig.API_MOBILEBILLUPDATEITEM, request, "扫码点餐后台更新品项");

                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    //返回结果集
                    resultdata = sqlResult.Data;
                    // As in the add path, a non-zero Code becomes an error naming the bill. On
                    // success only the returned Bill is kept, and MobileBillUpdateItem inspects
                    // its SaleFlows to decide whether the order is now empty.
                    if (resultdata["Code"].ToString() != 0.ToString())
                    {
                        //返回异常码0-正常 1-异常
                        sqlResult.ErrMessage = string.Format("客户端从手机订单[{0}]修改品项数量具体实现失败,原因:{1}", _billNo, resultdata["Message"]);
                    }
                    else
                    {
                        sqlResult.Data = JObject.FromObject(resultdata["Bill"]);
                    }
                }

            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("客户端从手机订单[{0}]修改品项数量具体实现失败,原因:{1}", _billNo, e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItemApi() \n " + sqlResult.ErrMessage);

            }

            return sqlResult;
        }


        /// <summary>
        /// 调用外卖Api的Http请求
        /// </summary>
        /// <param name="_url"></param>
        /// <param name="_request"></param>
        /// <returns></returns>
        private SQLResult<JObject> PostMobile(string _url, JObject _request, string _actionName)
        {
            // A new myhttpHelper is created for each call. Every exception inside the try is
            // caught, so the caller gets a result object with ErrMessage set instead of an
            // exception.
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            JObject result = new JObject();
            myhttpHelper http = new myhttpHelper();

            try
            {
                result = http.Post(_url, _request);
                // Data is set before the Code check, so callers can read the server's reply,
                // including Message, even when ErrMessage is filled.
                sqlResult.Data = result;

                // Only Code "1" counts as failure at this level. A reply with no Code key makes
                // ToString throw on null, and the catch reports that as an exception message
                // tagged with the action name.
                if (result["Code"].ToString() == 1.ToString())
                {
                    sqlResult.ErrMessage = result["Message"].ToString();
                    GLog.Instance.WriteLog("error from MobileProxy.PostMobile():" + string.Format("{0}，失败,原因：{1}", _actionName, result["Message"].ToString()));
                }

            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("{0}，失败,原因：{1}", _actionName, e.Message);
                GLog.Instance.WriteLog("error from MobileProxy.PostMobile():" + string.Format("{0}，失败,原因：{1}", _actionName, e.Message));
            }

            return sqlResult;
        }
        #endregion

        /// <summary>
        /// 合并手机订单上的桌位下的订单数据
        /// </summary>
        /// <param name="_bill"></param>
        public void MergerMobileBill(JObject _bill)
        {
            // Merges the other local bills on the same table into this mobile bill. Their lines
            // are posted to the server through MobileBillAddItems with localAdd set, so the
            // server's merged bill is stored locally. Only after that are the source bills
            // deleted. A null bill, or one without CardNo, is left alone.
            if (_bill == null || _bill["CardNo"] == null)
            {
                return;
            }

            try
            {

                // Bills whose number starts with "MB" are filtered out, which also keeps the
                // target mobile bill from being merged into itself. GetTableAllSaleFlow returns
                // server-format JObjects, so SaleFlows here is the JArray built by
                // DeConvertSaleItemDatas.
                List<JObject> billInfo = GetTableAllSaleFlow(_bill["CardNo"].ToString()).FindAll(f => !f["BillNo"].ToString().StartsWith("MB"));

                if (billInfo == null || billInfo.Count == 0)
                {
                    return;
                }

                List<JObject> saleFlows = new List<JObject>();
                foreach (var item in billInfo)
                {
                    if (item["SaleFlows"] != null && !string.IsNullOrEmpty(item["SaleFlows"].ToString()))
                    {
                        // Each bill's SaleFlows is parsed back from its JSON text into new
                        // JObjects. Lines from all source bills are gathered into one list and
                        // sent in a single add request.
                        saleFlows.AddRange(JsonConvert.DeserializeObject<List<JObject>>(item["SaleFlows"].ToString()));
                    }
                }
                // The source bills are deleted only when the add reports no error. If the server
                // refuses the lines, the local bills stay on the table unchanged.
                if (string.IsNullOrEmpty(MobileBillAddItems(_bill["BillNo"].ToString(), saleFlows, true).ErrMessage))
                {
                    foreach (var billno in billInfo)
                    {
                        DeleteSaleOrderData(billno["BillNo"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.MergerMobileBill():合并座位[{0}]的订单数据到手机订单[{1}]时出错:{2},原因:{3}", _bill["CardNo"].ToString(), _bill["BillNo"].ToString(), e.Message, e.StackTrace));
                // The failure is logged with table and bill number and then rethrown. When
                // UpdateOrderStatus is the caller, its catch turns the exception into that call's
                // ErrMessage.
                throw new Exception("合并手机订单出错:" + e.Message);
            }


        }
        /// <summary>
        /// 更新手机订单品项
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> MobileBillUpdateOrder(SaleOrderData _saleOrderData)
        {
            // Pushes a whole edited local order to the server. On success it copies the server's
            // table, area, guest count and UpdateTime back onto the caller's order before saving
            // it locally.
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            try
            {
                //修改服务器数据
                JObject _orderBill = DeConvertSaleOrderData(_saleOrderData);
                string _billNo = string.Empty;

                if (_orderBill["BillNo"] != null)
                {
                    _billNo = _orderBill["BillNo"].ToString();
                }

                // Only MB bills are checked for payment. DeConvertOrderPayState writes 1 for a
                // paid order, and such a bill is refused before any timestamp change or server
                // call.
                if (_billNo.StartsWith("MB"))
                {
                    string _payStatus = _orderBill["PayStatus"].ToString();
                    if (_payStatus == 1.ToString())
                    {
                        sqlResult.ErrMessage = "已付款的订单不能更新品项！";
                        return sqlResult;
                    }
                }

                // UpdateTime is set a hundred years ahead before the server call. IsNewMobileBill
                // treats a server bill as newer only when its LastOperDate is later than this
                // local time, so RefreshOnlineMobileOrder will not overwrite the order while the
                // edit is in flight.
                ChangeBillLastOperDate(_billNo, System.DateTime.Now.AddYears(100));
                SQLResult<JObject> updateApiResult = this.MobileBillUpdateOrderApi(_orderBill);
                bool isSimpleClient = SystemParmProxy.GetValue("IsLocalClient", "N") == "Y" || SystemParmProxy.GetValue("IsLocalServer", "N") == "Y" ? true : false;

                isSimpleClient = false;
                if (string.IsNullOrEmpty(updateApiResult.ErrMessage))
                {
                    JObject billdata = updateApiResult.Data;
                    // The server copy is applied only when a bill came back under the same BillNo
                    // that was sent.
                    if (billdata != null && !string.IsNullOrEmpty(billdata.ToString()) && billdata["BillNo"].ToString() == _billNo && !isSimpleClient)
                    {
                        SaleOrderData _onlineOrder = ConvertToSaleOrderData(updateApiResult.Data);

                        _saleOrderData.CardNo = _onlineOrder.CardNo;
                        _saleOrderData.AreaName = _onlineOrder.AreaName;
                        _saleOrderData.ConsumerCount = _onlineOrder.ConsumerCount;
                        _saleOrderData.UpdateTime = _onlineOrder.UpdateTime;

                        //更新本地数据
                        saleOrderDao.Update(_saleOrderData, null, null, null, null, true);
                    }
                    sqlResult.Data = _saleOrderData;
                }
                else
                {
                    // On failure the local row gets back the UpdateTime the caller's order still
                    // holds, undoing the far-future value. The server's error message is then
                    // passed to the caller.
                    RestoreBillLastOperDate(_billNo, _saleOrderData.UpdateTime);
                    sqlResult.ErrMessage = updateApiResult.ErrMessage;
                }

            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + ex.Message;
                GLog.Instance.WriteLog(sqlResult.ErrMessage + ex.StackTrace);
            }

            return sqlResult;
        }

        /// <summary>
        /// 手机订单添加新菜
        /// </summary>
        /// <param name="_billno"></param>
        /// <param name="saleflows"></param>
        /// <param name="localAdd"></param>
        /// <returns></returns>
        public SQLResult<String> MobileBillAddItems(string _billno, List<JObject> saleflows, bool localAdd = false)
        {
            SQLResult<string> sqlResult = new SQLResult<string>();

            try
            {
                // Only bill numbers starting with "MB" are sent, with case and surrounding spaces
                // ignored. Any other number returns an empty result, which callers read as
                // success.
                if (_billno.Trim().ToUpper().StartsWith("MB"))
                {
                    // The local order is read before the timestamp is pushed ahead.
                    // localOrder.UpdateTime therefore still holds the original value that
                    // RestoreBillLastOperDate puts back later.
                    SaleOrderData localOrder = SelectSaleOrderData(_billno).Data;
                    ChangeBillLastOperDate(_billno, System.DateTime.Now.AddYears(100));

                    //加载扫码订单流水到服务器
                    SQLResult<JObject> addApiResult = this.MobileBillAddItemsApi(_billno, saleflows);
                    // The server's error is copied into the result first. The paid-bill case below
                    // may replace it with its own message.
                    sqlResult.ErrMessage = addApiResult.ErrMessage;

                    if (string.IsNullOrEmpty(addApiResult.ErrMessage))
                    {
                        JObject billdata = addApiResult.Data;
                        // With localAdd set and a matching BillNo, AddMobileData stores the
                        // server's bill, which also brings in the server's LastOperDate. Without
                        // localAdd, the original local time is restored instead.
                        if (billdata != null && !string.IsNullOrEmpty(billdata.ToString()) && billdata["BillNo"].ToString() == _billno && localAdd)
                        {
                            this.AddMobileData(billdata);
                        }
                        else if (localOrder != null)
                        {
                            RestoreBillLastOperDate(_billno, localOrder.UpdateTime);
                        }
                    }
                    else
                    {
                        if (localOrder != null)
                        {
                            RestoreBillLastOperDate(_billno, localOrder.UpdateTime);
                        }
                        // A server message containing "已付款" makes the local copy be deleted.
                        // ErrMessage is then replaced by a message naming the bill, so
                        // MergerMobileBill sees a failure and keeps its source bills.
                        if (addApiResult.ErrMessage.Contains("已付款"))
                        {
                            DeleteSaleOrderData(_billno);
                            sqlResult.ErrMessage = string.Format("订单[{0}]已付款,无法进行加菜", _billno);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions end here, including the one from Trim when the bill number is null.
                // Nothing is logged on this path, so the returned message is the only record.
                sqlResult.ErrMessage = string.Format("订单[{0}]加菜失败，原因{1}", _billno, ex.Message);
            }

            return sqlResult;

        }

        /// <summary>
        /// 手机订单加菜
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_saleflow"></param>
        /// <param name="Delete"></param>
        /// <param name="_saleflows"></param>
        /// <returns></returns>
        public bool MobileBillUpdateItem(JObject _bill, JObject _saleflow, bool Delete, List<JObject> _saleflows = null)
        {
            // Sends changed lines of an MB bill to the server and stores the returned bill
            // locally. The result is false for a paid bill, a server error or an exception. It is
            // true otherwise, including for a non-MB bill, where nothing is sent.
            try
            {
                string _billNo = string.Empty;
                if (_bill["BillNo"] != null)
                {
                    _billNo = _bill["BillNo"].ToString();
                }

                if (_billNo.StartsWith("MB"))
                {
                    string _payStatus = _bill["PayStatus"].ToString();
                    if (_payStatus == 1.ToString())
                    {
                        return false;
                    }

                    // _saleflows may be null. A single _saleflow is appended to it, so callers can
                    // pass one line, a list, or both. When a list is given, the line is added to
                    // that same list object.
                    if (_saleflows == null)
                    {
                        _saleflows = new List<JObject>();
                    }

                    if (_saleflow != null)
                    {
                        _saleflows.Add(_saleflow);
                    }

                    // Delete sets Qty to 0 on every collected line. These are the caller's
                    // JObjects, so the caller's copies change as well.
                    if (Delete)
                    {
                        foreach (JObject item in _saleflows)
                        {
                            item["Qty"] = 0;
                        }
                    }


                    // As in MobileBillUpdateOrder, the far-future UpdateTime makes IsNewMobileBill
                    // report the server copy as not newer, which keeps RefreshOnlineMobileOrder
                    // from replacing the local bill during the call.
                    ChangeBillLastOperDate(_billNo, System.DateTime.Now.AddYears(100));
                    //修改服务器数据
                    SQLResult<JObject> updateApiResult = this.MobileBillUpdateItemApi(_billNo, _saleflows);
                    if (string.IsNullOrEmpty(updateApiResult.ErrMessage))
                    {
                        JObject billdata = updateApiResult.Data;

                        // If the reply has no bill, or its SaleFlows is missing, empty, "[]" or
                        // "null", the last line has been removed. The order is then rejected on
                        // the server through UpdateOrderStatus instead of being stored, and the
                        // rejection's outcome decides the return value.
                        if (billdata == null || billdata["SaleFlows"] == null || string.IsNullOrEmpty(billdata["SaleFlows"].ToString()) || billdata["SaleFlows"].ToString() == "[]" || billdata["SaleFlows"].ToString() == "null")
                        {
                            SQLResult<JObject> sqlResult = this.UpdateOrderStatus(billdata, LocalDAL.Mobile.MOrderStatus.拒绝订单, LocalDAL.Mobile.PayType.Empty);

                            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                            {
                                GLog.Instance.WriteLog("手机订单退完最后品项进行退单时出错，原因" + sqlResult.ErrMessage);
                                return false;
                            }

                            return true;
                        }

                        // The returned bill replaces the local one only when its BillNo matches
                        // the one sent. AddMobileData then refreshes lines, state and UpdateTime
                        // through PreInsertSaleOrderData, or inserts the bill if it is missing.
                        if (billdata != null && !string.IsNullOrEmpty(billdata.ToString()) && billdata["BillNo"].ToString() == _billNo)
                        {
                            this.AddMobileData(billdata);
                        }
                        // The desk-order flag is raised after any successful update, whether or
                        // not the returned bill was stored.
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    }
                    else
                    {
                        GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + updateApiResult.ErrMessage);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.MobileBillUpdateItem():手机订单加菜需更新到服务器出错，原因" + ex.Message + ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 添加手机订单到本地
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public bool AddMobileData(JObject _bill)
        {
            // Converts the server bill and stores it through InsertSaleOrderData, which updates an
            // existing local order or inserts a new one. Conversion and database exceptions
            // propagate to the caller.
            return InsertSaleOrderData(_bill);
        }

        public void SaveTableByMobileOrder(JObject _bill, string _tableOperType)
        {
            JObject table = GetTableByCardNo(_bill["CardNo"].ToString());
        }

        public void SaveTable(JObject _table, string _operType)
        {

        }

        public JObject AutoComfrim(JObject bill)
        {
            // Accepts a server bill automatically. It marks the bill accepted, commits it at once
            // if already paid, reports the status to the server and, when that succeeds, starts
            // background printing. The same JObject is returned, with Status, and on success
            // MobileOrderStatus, updated.
            if (bill != null && bill["BillNo"] != null)
            {
                GLog.Instance.WriteLog(string.Format("手机订单[{0}]自动接单", bill["BillNo"].ToString()));
            }
            PushMobilebuffDao dao = new PushMobilebuffDao();
            // On a local client (IsLocalClient "Y") the bill is returned untouched after the log
            // line, with no server call and no printing.
            if (SystemParmProxy.GetValue("IsLocalClient", "N") == "Y")
            {
                return bill;
            }
            try
            {
                // Status starts as the accepted code. It moves to the settled code below only when
                // a paid bill with lines commits without throwing.
                bill["Status"] = ((int)SmartPosPro.LocalDAL.Mobile.MOrderStatus.服务器已接单).ToString();

                if (bill["PayStatus"].ToString().Trim() == "1")
                {
                    try
                    {
                        if (bill["SaleFlows"] != null && !string.IsNullOrWhiteSpace(bill["SaleFlows"].ToString()))
                        {
                            // A paid bill with lines is converted and committed through
                            // CommitMobileOrder for upload. An exception here is logged, and the
                            // bill keeps the accepted status, which the check below uses to skip
                            // the status update.
                            SaleOrderData saleOrderData = ConvertToSaleOrderData(bill);
                            CommitMobileOrder(saleOrderData);
                            bill["Status"] = ((int)SmartPosPro.LocalDAL.Mobile.MOrderStatus.已结账).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog("error from MobileProxy.AutoComfrim(),原因：" + ex.Message);
                    }
                }

                // The status update is skipped for a paid bill whose Status is not the settled
                // code, which happens when it had no lines or its commit threw. Unpaid bills, and
                // paid bills that committed, go on to UpdateOrderStatus.
                if (!(bill["PayStatus"] != null && bill["Status"] != null && bill["PayStatus"].ToString().Trim() == "1" && bill["Status"].ToString().Trim() != ((int)SmartPosPro.LocalDAL.Mobile.MOrderStatus.已结账).ToString()))
                {
                    if (bill["Status"] == null)
                    {
                        // A null Status falls back to "3", which the status legend in
                        // RefreshOnlineMobileOrder lists as accepted by the server.
                        bill["Status"] = "3";
                    }
                    MOrderStatus _status = bill["Status"].ToObject<MOrderStatus>();
                    SQLResult<JObject> sqlResult = this.UpdateOrderStatus(bill, _status);
                    if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                    {
                        // MobileOrderStatus is synced to Status only after the server took the
                        // change, so the returned bill shows the status the server holds.
                        bill["MobileOrderStatus"] = bill["Status"];
                        try
                        {

                            if (this.IsTableBill(bill))
                            {
                                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                            }

                            // The printing jobs get a deep copy made by a JSON round trip, so
                            // later changes to the returned bill do not reach them. The four jobs
                            // run through Task.Factory.StartNew and are not awaited, so this
                            // method returns while printing continues.
                            JObject tempBill = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(bill));
                            if (tempBill != null && tempBill["SaleFlows"] != null)
                            {
                                Task.Factory.StartNew(() => { this.PrintLabel(tempBill); });
                                Task.Factory.StartNew(() => { this.PrintKitBill(tempBill); });
                                Task.Factory.StartNew(() => { this.PrinTotaltBill(tempBill); });
                                Task.Factory.StartNew(() =>
                                {
                                    // The receipt is printed only for paid bills. Labels, kitchen
                                    // tickets and the total ticket are started for any bill that
                                    // reached this point with a SaleFlows key.
                                    if (tempBill["PayStatus"].ToString() == 1.ToString())
                                    {
                                        this.PrintBill(tempBill);
                                    }
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            GLog.Instance.WriteLog("手机订单打印失败，原因：" + ex.Message);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.AutoComfrim(),原因：" + ex.Message);
            }
            return bill;
        }

        public bool IsNewMobileBill(JObject _bill)
        {
            // Non-MB bills and MB bills with no local copy count as new. Otherwise the server's
            // LastOperDate must be strictly later than the local UpdateTime. Example: local
            // 12:00:00 against server 12:00:05 gives true, and equal times give false.
            bool result = true;

            try
            {
                if (!_bill["BillNo"].ToString().StartsWith("MB"))
                {
                    return true;
                }

                // SelectSaleOrderData reports a missing bill through ErrMessage, because its First
                // call throws on an empty result. A bill not yet stored locally therefore leaves
                // result at true.
                SQLResult<SaleOrderData> sqlResult = SelectSaleOrderData(_bill["BillNo"].ToString());

                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    SaleOrderData orderInfo = sqlResult.Data;

                    if (orderInfo != null)
                    {
                        DateTime time = Convert.ToDateTime(orderInfo.UpdateTime);

                        // A local time pushed a hundred years ahead by ChangeBillLastOperDate
                        // makes this comparison false. That is how a bill being edited is kept out
                        // of the refresh.
                        result = Convert.ToDateTime(_bill["LastOperDate"].ToString()) > time;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.IsNewMobileBill()判断订单是否有更新出现异常，原因:" + ex.Message + ex.StackTrace);
                // A parse or lookup failure is logged and rethrown. When RefreshOnlineMobileOrder
                // is the caller, its catch then ends the whole refresh with that error.
                throw new Exception(string.Format("error from MobileProxy.IsNewMobileBill()，原因:{0}", ex.Message));
            }
            return result;
        }

        public SQLResult<bool> IsSameUpdateTime(SaleOrderData _order)
        {
            // Checks before settlement that an MB order still matches the server. An empty
            // ErrMessage means the caller may go ahead, and a filled one means it must stop. Data
            // is left at its default.
            SQLResult<bool> result = new SQLResult<bool>();

            try
            {
                // Non-MB orders, a failed server lookup and a missing server bill all return the
                // empty result. Only a settled server bill or a changed update time blocks the
                // caller.
                if (!_order.OrderNo.StartsWith("MB"))
                {
                    return result;
                }

                SQLResult<SaleOrderData> sqlResult = SelectMobileBill(_order.OrderNo);
                if (!string.IsNullOrEmpty(sqlResult.ErrMessage) || sqlResult.Data == null)
                {
                    return result;
                }

                SaleOrderData orderInfo = sqlResult.Data;

                if (!string.IsNullOrEmpty(orderInfo.OrderNo) && !string.IsNullOrEmpty(orderInfo.UpdateTime))
                {
                    // A bill already settled on the server is deleted locally, and the caller is
                    // told it cannot be settled again. The order is logged as JSON with the
                    // message.
                    if (orderInfo.State == OrderState.已结账)
                    {
                        //删除本地订单
                        DeleteSaleOrderData(_order.OrderNo);

                        result.ErrMessage = string.Format("订单[{0}已结账,不能重复结账", _order.OrderNo);
                        GLog.Instance.WriteLog(string.Format("{0}:{1}", result.ErrMessage, JsonConvert.SerializeObject(_order)));
                        return result;
                    }

                    DateTime time = Convert.ToDateTime(orderInfo.UpdateTime);
                    // Times are compared as parsed DateTime values, so two strings in different
                    // formats naming the same moment count as equal. Any difference means the
                    // server copy changed, and it is inserted locally so the next attempt starts
                    // from the server's version.
                    if (time != Convert.ToDateTime(_order.UpdateTime))
                    {
                        result.ErrMessage = string.Format("手机订单[{0}]有更新，请重新进入结账！", _order.OrderNo);

                        //更新本地订单
                        SaleOrderDao saleOrderDao = new SaleOrderDao();
                        saleOrderDao.Insert(orderInfo, null, true, false);

                        return result;
                    }
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog("判断订单是否有更新出现异常，原因:" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// 判断是否为堂食订单
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public bool IsTableBill(JObject bill)
        {
            try
            {
                string cardno = "";
                // A bill without CardNo is looked up with an empty card number.
                if (bill["CardNo"] != null)
                {
                    cardno = bill["CardNo"].ToString();
                }

                JObject table = GetTableByCardNo(cardno);
                // A null result, or a serialized desk shorter than five characters such as an
                // empty object "{}", counts as no table.
                if (table == null || table.ToString().Length < 5)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.IsTableBill()，原因:" + ex.Message);
            }
            return true;
        }


        /// <summary>
        /// 获取线上订单新数据，用于打印
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public List<JObject> NewSaleFlows(JObject _bill)
        {
            // Returns the server lines not yet stored locally, so reprints cover only added
            // dishes. Local rows are matched on ServerRowNo against the server's RowNo. Example:
            // local rows with server numbers 1 and 2, against server rows 1, 2 and 3, give only
            // row 3.
            List<JObject> localSaleFlows = SelectSaleItemData(_bill["BillNo"].ToString());

            List<string> dbRowNo = localSaleFlows.Select(f => { return f["ServerRowNo"].ToString(); }).ToList();

            // Lines whose ItemSaleType is "3" are also left out of the result.
            List<JObject> saleflow = JsonConvert.DeserializeObject<List<JObject>>(_bill["SaleFlows"].ToString()).Where(f => !dbRowNo.Contains(f["RowNo"].ToString()) && (f["ItemSaleType"] == null || f["ItemSaleType"].ToString() != "3")).ToList();
            return saleflow;
        }

        public SQLResult<JObject> RefreshOnlineMobileOrder()
        {
            // Pulls the open server bills and applies them locally. The result carries only an
            // error message, or the query's own result when the query failed, so a successful run
            // returns an empty result.
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            SQLResult<JObject> sqlMobilebill;
            JObject billJObject;

            SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();

            List<SaleOrderData> saleOrders = new List<SaleOrderData>();

            try
            {
                sqlMobilebill = BillmobilequeryApi();

                if (!string.IsNullOrEmpty(sqlMobilebill.ErrMessage))
                {
                    return sqlMobilebill;
                }

                billJObject = sqlMobilebill.Data;

                // A Code other than "0" skips the list without raising an error, so the method
                // then processes nothing and returns an empty result.
                if (billJObject["Code"].ToString() == 0.ToString())
                {
                    if (billJObject["BillList"] != null && !string.IsNullOrEmpty(billJObject["BillList"].ToString()))
                    {
                        foreach (JToken billJToken in (JArray)billJObject["BillList"])
                        {
                            if (billJToken["MobileOrderStatus"] != null)
                            {
                                //0是扫码创建但发布到厨打 1 是已结账，2 是拒绝订单，3是服务器已接单，4退款，5挂账
                                if (!(billJToken["MobileOrderStatus"].ToString() == 0.ToString() || billJToken["MobileOrderStatus"].ToString() == 3.ToString()))
                                {
                                    continue;
                                }

                                JObject bill = JObject.FromObject(billJToken);

                                // A bill is taken only when it is not waiting in the offline push
                                // buffer, as reported by ExistOfflineBill, and IsNewMobileBill
                                // finds the server copy newer than any local one. A bill being
                                // edited locally fails the second test.
                                if (bill["BillNo"] != null && !ExistOfflineBill(bill["BillNo"].ToString()) && IsNewMobileBill(bill))
                                {
                                    saleOrders.Add(ConvertToSaleOrderData(bill));
                                }
                            }
                        }
                    }
                }

                // Orders are handled one by one on this thread. An exception in any of them stops
                // the rest, and the outer catch turns it into the method's ErrMessage.
                saleOrders.ForEach(f =>
                {
                    JObject _bill = DeConvertSaleOrderData(f);
                    // The sound plays for bills that ExistBill does not find in the push buffer.
                    if (!ExistBill(f.OrderNo))
                    {
                        SysTool.playSound(3);
                    }

                    //自动接单
                    if (ReceivingType && f.State == OrderState.新建)
                    {
                        AutoComfrim(_bill);
                    }
                    else
                    {
                        //对比更新订单
                        List<JObject> newsaleflows = NewSaleFlows(_bill);
                        // For bills already accepted, label and kitchen printing run in the
                        // background for the new lines only. The total ticket is printed here on
                        // this thread with the order's full item list.
                        if (newsaleflows != null && newsaleflows.Count > 0)
                        {
                            if (_bill["MobileOrderStatus"].ToString() == ((int)SmartPosPro.LocalDAL.Mobile.MOrderStatus.服务器已接单).ToString())
                            {
                                Task.Factory.StartNew(() => { new MobileProxy().PrintLabel(_bill, newsaleflows); });
                                Task.Factory.StartNew(() => { PrintKitBill(_bill, newsaleflows); });
                                new PrintTemplate().PrintTotalReceipt(f, f.ItemList, false, false, false, 1, LocalMode.BizCom.OrderFromType.扫码点餐, "总单");
                            }

                        }

                        // The save comes after the new-line check, because NewSaleFlows compares
                        // the server bill against the rows stored before this save. Saving first
                        // would leave nothing to print.
                        _saleOrderProxy.Save(f, true, true);

                        if (this.IsTableBill(_bill))
                        {
                            LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                        }

                        //将已支付订单提交上传
                        if (_bill["PayStatus"].ToString() == 1.ToString() && !string.IsNullOrEmpty(_bill["PayFlows"].ToString()))
                        {
                            GLog.Instance.WriteLog(string.Format("手机订单[{0}]已接单且已付款，流转到订单上传中", _bill["BillNo"].ToString()), GLogEnum.Trace);
                            CommitMobileOrder(f);

                            SQLResult<JObject> updateOrderStatusSQ = UpdateOrderStatus(_bill, LocalDAL.Mobile.MOrderStatus.已结账);
                            if (!string.IsNullOrEmpty(updateOrderStatusSQ.ErrMessage))
                            {
                                GLog.Instance.WriteLog(string.Format("扫码点餐订单[{0}]已接单且已付款，更新为结账状态异常:{1}", f.OrderNo, updateOrderStatusSQ.ErrMessage), GLogEnum.Trace);
                            }
                            DeleteSaleOrderData(f.OrderNo);

                            //无感知流程结账单打印
                            new PrintTemplate().SaleReceipt(f, f.ItemList, "结账单", false, 1, LocalMode.BizCom.OrderFromType.扫码点餐);
                        }
                    }

                });
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("刷新手机订单数据出错,原因:{0}", ex.Message);
            }

            return sqlResult;
        }

        /// <summary>
        /// 将行数据转换成SaleOrderData
        /// </summary>
        /// <param name="_bill"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(JObject _bill)
        {
            // Builds the local order model from a server bill JObject. Tenant and branch fields
            // come from the logged-in operator, not from the bill. A missing key or an unparsable
            // value throws, and the exception is rethrown with this method's name, so callers
            // never receive a half-filled order.
            SaleOrderData saleOrderData = new SaleOrderData();

            try
            {
                saleOrderData.OrderNo = _bill["BillNo"].ToString();
                saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                saleOrderData.BillDate = _bill["OperDate"].ToString();   //系统单据日期时间string,
                // This SaleAmount from SaleMoney is provisional. It is recomputed from the
                // converted lines at the end of the method.
                saleOrderData.SaleAmount = decimal.Parse(_bill["SaleMoney"].ToString()); ; //销售(交易)额 decimal, including,service,and taxes
                saleOrderData.CardNo = _bill["CardNo"].ToString(); //当前座位号 number,

                // The text "null", in any letter case, is treated the same as a missing area.
                if (_bill["AreaName"] != null && _bill["AreaName"].ToString().ToLower() != "null")
                {
                    saleOrderData.AreaName = _bill["AreaName"].ToString();
                }

                saleOrderData.DiscountRate = decimal.Parse(_bill["DiscountRate"].ToString());   //折扣率 number,
                // Enum.Parse accepts a member name or its number as text, so the numeric codes the
                // server and DeConvertSaleItemData_datail send parse directly.
                saleOrderData.DiscountType = (LocalMode.BizCom.DiscountType)Enum.Parse(typeof(LocalMode.BizCom.DiscountType), _bill["DiscountType"].ToString());  //折扣类型 number,(0 无折扣 1 整单折扣 2061 整单减免 2062 整单折让)
                saleOrderData.ConsumerCount = int.Parse(_bill["CustNum"].ToString());   //客户是人数 number,
                this.ToOrderType(saleOrderData, _bill["SaleWay"].ToString());
                saleOrderData.FromType = LocalMode.BizCom.OrderFromType.手机订单;//订单来源类型
                // State is set here through the MOrderStatus mapping and set again by
                // ToMobileOrderStatus below. That second mapping wins for the codes 0 to 6 it
                // knows, and other codes keep the value from here.
                saleOrderData.State = ConvertToOrderState(_bill["MobileOrderStatus"].ToString());   //订单状态 number,
                saleOrderData.PayState = ConvertToOrderPayState(_bill["PayStatus"].ToString());    //订单支付状态  number,  

                //桌位
                List<JObject> desklist = GetDeskList(_bill["CardNo"].ToString());
                saleOrderData.DeskList = new List<DeskData>();
                foreach (JObject item in desklist)
                {
                    if (item != null && !string.IsNullOrEmpty(item.ToString()))
                    {
                        DeskData deskData = ((JToken)item).ToObject<DeskData>();
                        if (!string.IsNullOrEmpty(deskData.AreaName))
                        {
                            saleOrderData.AreaName = deskData.AreaName;
                        }
                        deskData.IsMaster = "1";
                        saleOrderData.DeskList.Add(deskData);
                    }
                }

                ToMemder(saleOrderData, _bill);//会员信息 object (其数据结构详见会员信息 )，

                UserData userData = new UserData();
                // A non-empty OperatorCode is resolved against local users, and an empty UserData
                // is kept if that lookup gives null. An empty code uses the logged-in operator
                // instead.
                if (!string.IsNullOrEmpty(_bill["OperatorCode"].ToString()))
                {
                    var temp = ((JToken)this.SelectUserData(_bill["OperatorCode"].ToString())).ToObject<UserData>();
                    if (temp != null)
                    {
                        userData = temp;
                    }
                }
                else
                {
                    userData = SysEnvironment.LoginData.OperatorData;
                }
                saleOrderData.OperatorData = userData;//操作人员信息 object (其数据结构详见员工身份信息 )，
                saleOrderData.Memo = _bill["Memo"].ToString();//备注 string,

                //消费者信息
                OrderCustomerData orderCustomerData = new OrderCustomerData();
                orderCustomerData.CustomerName = _bill["CusName"].ToString();
                orderCustomerData.Telephone = _bill["CusPhone"].ToString();
                saleOrderData.CustomerInfo = orderCustomerData;

                saleOrderData.BillDate = _bill["OperDate"].ToString();//单据的创建时间 string,
                saleOrderData.EndBillDate = _bill["OperDate"].ToString();//单据的结账（完成）时间 string,

                // IsNewMobileBill and IsSameUpdateTime later compare this value with the server's
                // current LastOperDate to detect changes.
                saleOrderData.UpdateTime = _bill["LastOperDate"].ToString();//订单状态的最新改变时间 string,
                saleOrderData.SourceBillNo = _bill["SourceBillNo"].ToString();//关联单据编号（退单关联原单号，配送关联自提的订单号） string,
                saleOrderData.ReturnReason = _bill["ReturnReason"].ToString();//退单原因 string,

                this.ToMobileOrderStatus(saleOrderData, _bill["MobileOrderStatus"].ToString());

                // This replaces the ConvertToOrderPayState result with the OrderPayState member
                // whose number or name equals PayStatus.
                saleOrderData.PayState = (OrderPayState)Enum.Parse(typeof(OrderPayState), _bill["PayStatus"].ToString());

                //消费品项列表
                saleOrderData.ItemList = ConvertToSaleItemData(_bill["SaleFlows"]);//array:消费品项流水 array (其中每一项数据见消费品项流水 )，

                //支付流水列表
                this.ToPayFlow(saleOrderData, _bill["PayFlows"]);//arry:支付流水信息记录 array (其中每一项数据结构详见支付流水条目的定义 )

                //是否是外卖订单 bool
                string IsTakeAway = _bill["IsTakeAway"].ToString();

                // SaleAmount is rebuilt as the sum, over lines, of real amount plus attach,
                // child-attach and child price amounts. Example: lines of 20 and 8, with 2 of
                // attached extras, give 30 whatever SaleMoney said.
                saleOrderData.SaleAmount = 0;
                foreach (SaleItemData item in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount += (item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ConvertToSaleOrderData():" + ex.Message);
            }

            return saleOrderData;
        }

        public void ToOrderType(SaleOrderData _saleOrderData, string _saleway)
        {

            // An empty SaleWay leaves SaleType unchanged, and so does any code outside 0 to 4,
            // since the switch has no default.
            if (string.IsNullOrEmpty(_saleway))
            {
                return;
            }

            switch (_saleway)
            {
                case "0":////0	店内点单	仅在收银中点餐
                    _saleOrderData.SaleType = LocalMode.BizCom.OrderType.零售; break;
                case "1": //1	扫码点餐	扫码即可点单，单号生成类型为MB 
                    _saleOrderData.SaleType = LocalMode.BizCom.OrderType.扫码点餐; break;
                case "2": //2	堂食二维码	点P+桌位二维码订单号，单号生成类型为P 
                    _saleOrderData.SaleType = LocalMode.BizCom.OrderType.外卖; break;
                case "3": //3	堂食桌位	从桌位上进行点单
                    _saleOrderData.SaleType = LocalMode.BizCom.OrderType.预售; break;
                case "4": //4	门店自提	点即提
                    _saleOrderData.SaleType = LocalMode.BizCom.OrderType.预售; break;
            }
        }
        /// <summary>
        /// 转换会员
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_data"></param>
        public void ToMemder(SaleOrderData saleOrderData, JToken _data)
        {
            // Member info is attached only when both HexMemberId and MemberCode are present and
            // are neither empty, "0" nor "null". Otherwise MemberInfo is set to null, replacing
            // any earlier value on the order.
            MemberData memberData = new MemberData();
            if (_data["HexMemberId"] != null && !string.IsNullOrEmpty(_data["HexMemberId"].ToString()) && _data["HexMemberId"].ToString() != "0" && _data["HexMemberId"].ToString().ToLower() != "null"
                && _data["MemberCode"] != null && !string.IsNullOrEmpty(_data["MemberCode"].ToString()) && _data["MemberCode"].ToString() != "0" && _data["MemberCode"].ToString().ToLower() != "null")
            {
                memberData.HexMemberId = _data["HexMemberId"].ToString();    //会员卡的唯一ID编号 string,
                memberData.MemberCode = _data["MemberCode"].ToString();       //会员卡号 string,
                memberData.MemberName = _data["MemberName"].ToString();       //会员姓名 string,

                ConsumeInfoData consumeInfoData = new ConsumeInfoData();
                // DiscountRate goes through short.Parse, so only whole-number text parses. A value
                // such as "9.5" throws and aborts the whole bill conversion.
                consumeInfoData.DiscountRate = short.Parse(_data["DiscountRate"].ToString());
                memberData.CurrentConsumeInfoData = consumeInfoData;//折扣率 decimal,

                memberData.RemainScore = int.Parse(_data["RemainScore"].ToString()); //可用积分 bumber,
                memberData.RemainAmount = decimal.Parse(_data["SavingRemainAmt"].ToString()); //可用余额 decimal,

                MemberTypeData memberType = new MemberTypeData();
                memberType.MemberTypeName = _data["MemberCategoryName"].ToString();
                memberData.MemberTypeData = memberType;//会员类别 string
            }
            else
            {
                memberData = null;
            }

            saleOrderData.MemberInfo = memberData;
        }

        /// <summary>
        /// 将线上订单状态转为本地订单状态
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_data"></param>
        private void ToMobileOrderStatus(SaleOrderData saleOrderData, JToken _data)
        {
            // A null token leaves State as it is. The int.Parse runs outside the try, so
            // non-numeric text throws to ConvertToSaleOrderData and aborts the conversion.
            if (_data == null) return;
            int _status = int.Parse(_data.ToString());
            try
            {
                // Codes map one to one onto OrderState members, using the same numbers
                // DeConvertOrderState writes back. An unknown code leaves State unchanged.
                switch (_status)
                {
                    case 6:
                        saleOrderData.State = OrderState.厨房确认;
                        break;
                    case 1:
                        saleOrderData.State = OrderState.已结账;
                        break;
                    case 3:
                        saleOrderData.State = OrderState.服务器已接单;
                        break;
                    case 4:
                        saleOrderData.State = OrderState.已退款;
                        break;
                    case 2:
                        saleOrderData.State = OrderState.拒绝订单;
                        break;
                    case 0:
                        saleOrderData.State = OrderState.新建;
                        break;
                    case 5:
                        saleOrderData.State = OrderState.已提交级银生;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _status.ToString(), ex.Message));
            }
        }


        /// <summary>
        /// 将线上客户端的 saleflow 转成 
        /// </summary>
        /// <param name="_saleFlows"></param>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(JToken _saleFlows)
        {

            List<SaleItemData> saleItemDataList = new List<SaleItemData>();
            try
            {
                // Turns server lines into SaleItemData in server order. Lines with a PackageItemId
                // above 0 are package children, and they are skipped at the top level because they
                // are rebuilt under their parent from PackageDetails.
                foreach (JToken item in _saleFlows)
                {
                    if (item["ItemSaleType"] != null && item["ItemSaleType"].ToString() == 2.ToString())
                    {//2表示加价购新品项，需剔除不给予显示 
                        continue;
                    }

                    if (item["PackageItemId"] != null && int.Parse(item["PackageItemId"].ToString()) > 0)
                    {
                        continue;
                    }

                    SaleItemData saleItemData = new SaleItemData();
                    SQLResult<SaleItemData> detailResult = this.ConvertToSaleItemDataDetail(saleItemData, item);
                    if (!string.IsNullOrEmpty(detailResult.ErrMessage))
                    {
                        // A failed top-level line aborts the whole conversion, while a failed
                        // package child below is only logged and is still added to its parent.
                        throw new Exception(detailResult.ErrMessage);
                    }

                    // A line is treated as a package when ItemSaleType is "1", which
                    // DeConvertSaleItemData_datail writes for lines with children, or when the
                    // local item definition has child items.
                    if (item["ItemSaleType"].ToString() == "1" || (saleItemData.ItemData != null && saleItemData.ItemData.ChildItems != null && saleItemData.ItemData.ChildItems.Count > 0))
                    {
                        saleItemData.ChildItems = new List<SaleItemData>();
                        if (item["PackageDetails"] != null && !string.IsNullOrEmpty(item["PackageDetails"].ToString()) && item["PackageDetails"].ToString().ToLower() != "[]" && item["PackageDetails"].ToString().ToLower() != "null")
                        {
                            foreach (JToken childItem in item["PackageDetails"])
                            {
                                SaleItemData childSaleItemData = new SaleItemData();
                                SQLResult<SaleItemData> sqlResult = this.ConvertToSaleItemDataDetail(childSaleItemData, childItem);
                                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                                {
                                    GLog.Instance.WriteLog(sqlResult.ErrMessage);
                                }
                                saleItemData.ChildItems.Add(childSaleItemData);
                            }
                        }
                        else
                        {
                            //为解决因时间原因，没有返回数据时做的处理
                            SaleItemData childSaleItemData = SaleOrderTool.CreateSaleItemData(saleItemData.ItemData, 1);
                            saleItemData.ChildItems = childSaleItemData.ChildItems;
                        }
                    }

                    saleItemDataList.Add(saleItemData);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ConvertToSaleItemData():" + ex.Message);
            }

            return saleItemDataList;
        }

        /// <summary>
        /// 将线上客户端的 saleflow 转成 
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="_item"></param>
        /// <returns></returns>
        public SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, JToken _item)
        {
            // Fills one SaleItemData from one server line and reports failure through ErrMessage
            // rather than throwing. The local item found by id, code or name is the base, and
            // fields present in the line then override it.
            SQLResult<SaleItemData> sqlResult = new SQLResult<SaleItemData>();
            try
            {
                // HexItemId is a base-16 id, so "1a" becomes 26. When the lookup finds nothing, a
                // blank ItemData is filled from the line instead.
                ItemData itemData = SelectItemData(Convert.ToInt64(_item["HexItemId"].ToString(), 16), _item["ItemCode"].ToString(), _item["ItemName"].ToString());

                if (itemData == null) itemData = new ItemData();

                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                saleItemData.RowNo = int.Parse(_item["RowNo"].ToString());//销售流水的行号 number,
                // RowNo and ServerRowNo both take the server row number. NewSaleFlows later
                // matches server lines against ServerRowNo to find dishes that were added.
                saleItemData.ServerRowNo = int.Parse(_item["RowNo"].ToString());//服务器销售流水的行号 number,
                saleItemData.SaleQuantity = decimal.Parse(_item["Qty"].ToString());//销售数量 decimal,
                saleItemData.OriginalPrice = decimal.Parse(_item["OriginalPrice"].ToString());//售价 decimal,

                saleItemData.DiscountType = (LocalMode.BizCom.DiscountType)Enum.Parse(typeof(LocalMode.BizCom.DiscountType), _item["DiscountType"].ToString());//DiscountType针对FiscalItem的折扣方式 number,
                saleItemData.Memo = _item["Memo"].ToString();//备注 string,
                saleItemData.ActionType = LocalMode.BizCom.SeleItemActionType.未修改;

                // Ingredients, flavors and the spec are all appended to AttachPropertyItemList,
                // and PropertyCode tells them apart: "condiments", "taste" and "spec". A failed
                // ingredient parse throws into this method's catch.
                SQLResult<List<AttachPropertyItemData>> ConvertToSaleFlowIngredientDataSQ = ConvertToSaleFlowIngredientData(_item["SaleFlowIngredient"].ToString());
                if (!string.IsNullOrEmpty(ConvertToSaleFlowIngredientDataSQ.ErrMessage))
                {
                    throw new Exception(ConvertToSaleFlowIngredientDataSQ.ErrMessage);
                }
                saleItemData.AttachPropertyItemList.AddRange(ConvertToSaleFlowIngredientDataSQ.Data);
                saleItemData.AttachPropertyItemList.AddRange(ConvertToFlavorsJson(_item["FlavorsJson"].ToString(), _item["FlavorsTemp"].ToString()));

                // CalculateSpecPrice runs before SalePrice is set, adding the spec as an attach
                // property priced from the line's SpecAmount or from Price minus OriginalPrice.
                CalculateSpecPrice(saleItemData, _item);

                saleItemData.SalePrice = decimal.Parse(_item["Price"].ToString());
                // When the item has a spec surcharge, the server Price includes it, so the spec
                // share is taken out at the same price ratio. Example: Price 13.5, OriginalPrice
                // 10 and OriginalSpecPrice 5 give percent 90 and SalePrice 13.5 − 4.5 = 9. With
                // Price 0 the ratio is 100 and the negative result is clamped to 0.
                if (saleItemData.OriginalSpecPrice > 0)
                {
                    decimal percent = 100;

                    if (saleItemData.SalePrice > 0)
                    {
                        percent = (saleItemData.SalePrice / (saleItemData.OriginalPrice + saleItemData.OriginalSpecPrice)) * 100;
                    }

                    saleItemData.SalePrice = saleItemData.SalePrice - (saleItemData.OriginalSpecPrice * (percent) / 100);

                    if (saleItemData.SalePrice < 0)
                    {
                        saleItemData.SalePrice = 0;
                    }
                }

                saleItemData.TPPaidMeg = _item["TPPaidMeg"].ToString();//TPP支付提示信息 string,

                //品项
                if (_item["HexItemId"] != null && !string.IsNullOrEmpty(_item["HexItemId"].ToString()))
                {
                    // Non-empty line fields override the local item's id, code, name and unit, so
                    // the line's own values win over the local item data.
                    itemData.ItemId = Convert.ToInt64(_item["HexItemId"].ToString(), 16);
                }

                if (_item["ItemCode"] != null && !string.IsNullOrEmpty(_item["ItemCode"].ToString()))
                {
                    itemData.ItemCode = _item["ItemCode"].ToString();
                }

                if (_item["ItemName"] != null && !string.IsNullOrEmpty(_item["ItemName"].ToString()))
                {
                    itemData.ItemName = _item["ItemName"].ToString();
                }

                if (_item["UnitName"] != null && !string.IsNullOrEmpty(_item["UnitName"].ToString()))
                {
                    itemData.UnitName = _item["UnitName"].ToString();
                }

                itemData.CategoryId = int.Parse(_item["CategoryId"].ToString());
                // Such items get CategoryId -1 and code "-1" whatever the line said.
                if (itemData.ItemId == -1)//门店改价商品
                {
                    itemData.CategoryId = -1;
                    itemData.ItemCode = "-1";
                }

                //商品价格
                if (itemData.PriceData == null || decimal.Parse(_item["OriginalPrice"].ToString()) > 0)//解决扫码订单因菜价改变其菜价不更新的情况
                {
                    ItemPriceData itemPriceData = new ItemPriceData();
                    itemPriceData.RetailPrice = decimal.Parse(_item["OriginalPrice"].ToString());
                    itemData.PriceData = itemPriceData;
                }

                //itemname (商品名称) string
                //调印机打印项(商品的打印选项) object (其数据结构详见商品标签打印选项，注意！如果该选项为空，则应视为采用默认设置！)
                if (itemData.PrintOptionData == null)
                {
                    itemData.PrintOptionData = new ItemOptionPrintData();
                    if (_item["PrinterNo"] != null)
                    {
                        itemData.PrintOptionData.PrinterNo = _item["PrinterNo"].ToString();
                    }
                }

                // CategoryId 0 turns label printing off. PrintOptionData is non-null here, because
                // the block above creates it when it was missing.
                if (itemData.CategoryId == 0)//商品
                {
                    itemData.PrintOptionData.LabelPrintOpened = "N";
                }

                saleItemData.ItemData = itemData;


                saleItemData.DiscountReason = LocalMode.BizCom.DiscountReason.菜品价格调整;
                if (_item["DiscountType"] != null)
                {
                    saleItemData.DiscountType = (LocalMode.BizCom.DiscountType)Enum.Parse(typeof(LocalMode.BizCom.DiscountType), _item["DiscountType"].ToString());
                }

                // SalePrice is capped at OriginalPrice, so a line can carry a discount but not a
                // markup after conversion.
                if (saleItemData.OriginalPrice < saleItemData.SalePrice)
                {
                    saleItemData.SalePrice = saleItemData.OriginalPrice;
                }

                if (_item["ProgressState"] != null)
                {
                    saleItemData.ProgressState = (SaleItemProgressStatus)Enum.Parse(typeof(SaleItemProgressStatus), _item["ProgressState"].ToString());
                }

                if (_item["PrinterNo"] != null)
                {
                    saleItemData.PrinterNo = _item["PrinterNo"].ToString();
                }

                if (_item["LabelPrint"] != null)
                {
                    saleItemData.LabelPrint = _item["LabelPrint"].ToString();
                }

                saleItemData.IsPresented = itemData.IsPresented;
                saleItemData.WarnOne = itemData.WarnOne;
                saleItemData.WarnTwo = itemData.WarnTwo;

            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from MobileProxy.ConvertToSaleItemDataDetail():" + ex.Message;
                GLog.Instance.WriteLog(sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 把非标准口味，自定义口味转换成AttachProperty对象
        /// </summary>
        /// <param name="_SaleFlowIngredientjson"></param>
        /// <returns></returns>
        private SQLResult<List<AttachPropertyItemData>> ConvertToSaleFlowIngredientData(string _SaleFlowIngredientjson)
        {
            SQLResult<List<AttachPropertyItemData>> sqlResult = new SQLResult<List<AttachPropertyItemData>>();

            try
            {
                // An empty string gives an empty list. Any other text must be a JSON array, or the
                // cast fails and the error comes back through ErrMessage.
                if (string.IsNullOrEmpty(_SaleFlowIngredientjson))
                {
                    sqlResult.Data = new List<AttachPropertyItemData>();
                    return sqlResult;
                }
                JArray _SaleFlowIngredientObject = (JArray)JsonConvert.DeserializeObject(_SaleFlowIngredientjson);
                List<AttachPropertyItemData> attachProperty = new List<AttachPropertyItemData>();
                foreach (JToken item in _SaleFlowIngredientObject)
                {
                    // Entries lacking Name, a quantity (Qty or Quantity) or Price are skipped.
                    // When both quantity keys are present, Quantity wins because it is read last.
                    if (item["Name"] == null) continue;
                    if (item["Qty"] == null && item["Quantity"] == null) continue;
                    if (item["Price"] == null) continue;

                    AttachPropertyItemData itemData = new AttachPropertyItemData();
                    itemData.PropertyItemName = item["Name"].ToString();
                    if (item["Qty"] != null)
                    {
                        itemData.Quantity = decimal.Parse(item["Qty"].ToString());
                    }
                    if (item["Quantity"] != null)
                    {
                        itemData.Quantity = decimal.Parse(item["Quantity"].ToString());
                    }
                    itemData.Price = decimal.Parse(item["Price"].ToString());
                    if (item["HexId"] != null)
                    {
                        // HexId is read as base 16, like item ids. Id is read with TryParse and
                        // becomes 0 when it is not a number, instead of throwing.
                        itemData.PropertyId = Convert.ToInt64(item["HexId"].ToString(), 16);

                    }
                    else
                    {
                        itemData.PropertyId = 0;
                    }

                    if (item["Id"] != null)
                    {
                        var id = 0L;
                        long.TryParse(item["Id"].ToString(), out id);
                        itemData.ItemId = id;
                    }

                    // Every accepted entry is tagged "condiments". DeConvertSaleItemData_datail
                    // selects that tag to send them back as SaleFlowIngredient, Ingredient and
                    // IngredientList, and to total IngredientAmount.
                    itemData.PropertyCode = "condiments";//调料等

                    attachProperty.Add(itemData);
                }

                sqlResult.Data = attachProperty;
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", ex.Message);
            }

            return sqlResult;
        }

        private List<AttachPropertyItemData> ConvertToFlavorsJson(string _flavorsjson, string _flavorsTemp)
        {
            // Merges the standard flavors in FlavorsJson with the temporary ones in FlavorsTemp. A
            // FlavorsTemp whose text is "null" is ignored.
            if (string.IsNullOrEmpty(_flavorsjson) && string.IsNullOrEmpty(_flavorsTemp))
            {
                return new List<AttachPropertyItemData>();
            }

            List<JObject> flavorsList = new List<JObject>();
            if (!string.IsNullOrEmpty(_flavorsjson))
            {
                flavorsList.AddRange(JsonConvert.DeserializeObject<List<JObject>>(_flavorsjson));
            }

            if (!string.IsNullOrEmpty(_flavorsTemp) && _flavorsTemp.ToLower() != "null")
            {
                flavorsList.AddRange(JsonConvert.DeserializeObject<List<JObject>>(_flavorsTemp));
            }

            List<AttachPropertyItemData> attachProperty = new List<AttachPropertyItemData>();

            foreach (JObject item in flavorsList)
            {
                AttachPropertyItemData attachPropertyItemData = new AttachPropertyItemData();

                if (item["HexId"] != null)
                {
                    attachPropertyItemData.PropertyId = Convert.ToInt64(item["HexId"].ToString(), 16);
                }
                else
                {
                    attachPropertyItemData.PropertyId = 0;
                }

                if (item["Id"] != null)
                {
                    var id = 0L;
                    long.TryParse(item["Id"].ToString(), out id);
                    attachPropertyItemData.ItemId = id;
                }

                // Entries without both Name and Price are dropped. Each kept flavor counts once
                // and is tagged "taste", which TranToSaleflavor selects when building FlavorsJson
                // and FlavorList.
                if (item["Name"] != null && item["Price"] != null)
                {
                    attachPropertyItemData.PropertyItemName = item["Name"].ToString();
                    attachPropertyItemData.Price = decimal.Parse(item["Price"].ToString());
                    attachPropertyItemData.Quantity = 1;
                    attachPropertyItemData.PropertyCode = "taste";//口味
                    attachProperty.Add(attachPropertyItemData);
                }
            }

            return attachProperty;
        }

        /// <summary>
        /// 规格名称转换成AttachProperty对象
        /// </summary>
        /// <param name="_ItemSpecName"></param>
        /// <param name="_Price"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0)
        {
            // Wraps the spec name as a single "spec" attach property with quantity 1. An empty
            // name gives an empty list, and a negative price is raised to 0, so −2 becomes 0.
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }

            if (_Price < 0)
            {
                _Price = 0;
            }

            AttachPropertyItemData attachPropertyItemData = new AttachPropertyItemData();
            List<AttachPropertyItemData> attachProperty = new List<AttachPropertyItemData>();

            attachPropertyItemData.PropertyItemName = _ItemSpecName;
            attachPropertyItemData.Price = _Price;//金额
            attachPropertyItemData.Quantity = 1;
            attachPropertyItemData.PropertyCode = "spec";
            attachProperty.Add(attachPropertyItemData);

            return attachProperty;
        }

        /// <summary>
        /// 规格加价金额在菜品价格中，所以得计算出来，在恢复，保持本地操作与线上口径统一
        /// </summary>
        /// <param name="saleItemData"></param>
        private void CalculateSpecPrice(SaleItemData saleItemData, JToken _item)
        {
            // The spec surcharge comes from SpecAmount when it is given and non-zero, and
            // otherwise from Price minus OriginalPrice. Example: with no SpecAmount, Price 15 and
            // OriginalPrice 12 give 3, while Price 10 against 12 gives −2, which
            // ToItemSpecNameData raises to 0.
            decimal specAmount = 0;
            if (_item["SpecAmount"] != null && !string.IsNullOrEmpty(_item["SpecAmount"].ToString()))
            {
                specAmount = decimal.Parse(_item["SpecAmount"].ToString());
            }

            if (specAmount == 0)
            {
                specAmount = decimal.Parse(_item["Price"].ToString()) - decimal.Parse(_item["OriginalPrice"].ToString());
            }

            //抽取规格名称信息
            if (_item["ItemSpecName"] != null)
            {
                saleItemData.AttachPropertyItemList.AddRange(ToItemSpecNameData(_item["ItemSpecName"].ToString(), specAmount));
            }
        }

        /// <summary>
        /// 支付流水转换
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_data"></param>
        private void ToPayFlow(SaleOrderData saleOrderData, JToken _data)
        {
            // Appends one PayItemData per server pay row to the order's PayList. A missing or
            // unparsable field aborts the whole order conversion through the rethrow below.
            try
            {
                foreach (var item in _data)
                {
                    PayItemData payItemData = new PayItemData();   //valuation (交易明细)
                    PayModeData payMode = new PayModeData();

                    payItemData.RowNo = int.Parse(item["RowNo"].ToString());           //数据行号 number

                    // PaymentId feeds both PayId and PayModeId, and DeConvertPayItemData writes
                    // PayModeId back out as PaymentId.
                    payItemData.PayId = int.Parse(item["PaymentId"].ToString());       //支付项流水单号 string
                    payItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                    payItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                    payItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                    payItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                    payItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                    payMode.CurrencyId = long.Parse(item["CurrencyId"].ToString());      //币种ID number
                    payMode.CurrencyRate = decimal.Parse(item["CurrencyRate"].ToString());    //汇率 number

                    payItemData.PayAmount = decimal.Parse(item["PayAmt"].ToString());   //支付金额 number
                    payItemData.PayCardNo = item["PayCardNo"].ToString();     //支付卡号 string,
                    payItemData.PayScore = int.Parse(item["PayScore"].ToString());     //支付的积分 number,
                    payItemData.PayOrderNo = item["PayOrderNo"].ToString();               //第三方支付平台的订单号 string

                    payItemData.Memo = item["Memo"].ToString();
                    payMode.PayModeCode = item["PaymentCode"].ToString();    //支付方式编码 string,
                    payMode.PayModeName = item["PaymentName"].ToString();    //支付方式名称 string,

                    payMode.CurrencyName = item["CurrencyName"].ToString();          //币种 string,
                    payMode.PayModeId = int.Parse(item["PaymentId"].ToString());      //支付方式id number,

                    payItemData.PayMode = payMode;      //支付方式的对象 objectt (结构定义详见支付方式的定义 ) ，

                    saleOrderData.PayList.Add(payItemData);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.ToPayFlow():" + ex.Message);
            }
        }


        /// <summary>
        /// 将线上支付状态转为本地订单支付状态
        /// </summary>
        /// <param name="_payState"></param>
        /// <returns></returns>
        public LocalMode.BizCom.OrderPayState ConvertToOrderPayState(string _payState)
        {
            try
            {
                // The number is narrowed to byte before the enum cast, so only its low eight bits
                // count: 257 is read as 1. Non-numeric text is logged and, like every value other
                // than unpaid and paid, ends as the in-progress state.
                switch ((LocalDAL.Mobile.PayStatus)(byte)int.Parse(_payState))
                {
                    case LocalDAL.Mobile.PayStatus.未支付:
                        return LocalMode.BizCom.OrderPayState.未支付;
                    case LocalDAL.Mobile.PayStatus.已支付: return LocalMode.BizCom.OrderPayState.已支付;
                    default:
                        return LocalMode.BizCom.OrderPayState.支付中;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _payState, ex.Message));
            }

            return LocalMode.BizCom.OrderPayState.支付中;//pstApart			//支付中 分步付款未完成
        }


        /// <summary>
        /// 将线上订单状态转为本地订单状态
        /// </summary>
        /// <param name="_mobileOrderStatus"></param>
        /// <returns></returns>
        public LocalMode.BizCom.OrderState ConvertToOrderState(string _mobileOrderStatus)
        {
            try
            {
                // Server codes are mapped through the MOrderStatus enum after the same byte
                // narrowing. A code with no case, or text that fails to parse, gives the unknown
                // state rather than an exception.
                switch ((LocalDAL.Mobile.MOrderStatus)(byte)int.Parse(_mobileOrderStatus))
                {
                    case LocalDAL.Mobile.MOrderStatus.厨房已确认:
                        return LocalMode.BizCom.OrderState.厨房确认;
                    case LocalDAL.Mobile.MOrderStatus.已结账:
                        return LocalMode.BizCom.OrderState.已结账;
                    case LocalDAL.Mobile.MOrderStatus.服务器已接单:
                        return LocalMode.BizCom.OrderState.服务器已接单;
                    case LocalDAL.Mobile.MOrderStatus.已退款:
                        return LocalMode.BizCom.OrderState.已退款;
                    case LocalDAL.Mobile.MOrderStatus.拒绝订单:
                        return LocalMode.BizCom.OrderState.拒绝订单;
                    case LocalDAL.Mobile.MOrderStatus.新建:
                        return LocalMode.BizCom.OrderState.新建;
                    case LocalDAL.Mobile.MOrderStatus.挂账:
                        return LocalMode.BizCom.OrderState.已提交级银生;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _mobileOrderStatus, ex.Message));
            }
            return LocalMode.BizCom.OrderState.未知状态;
        }

        /// <summary>
        /// SaleOrderData转成接口格式
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public JObject DeConvertSaleOrderData(SaleOrderData _saleOrderData)
        {
            // Builds the server bill JObject from a local order, the reverse of
            // ConvertToSaleOrderData. Fields the POS does not track are sent as null or fixed
            // values. A null OperatorData or CustomerInfo throws and is rethrown with this
            // method's name.
            JObject _jObject = new JObject();

            try
            {
                _jObject["HexId"] = null;
                _jObject["BillNo"] = _saleOrderData.OrderNo;
                _jObject["ClientCode"] = null;
                _jObject["SaleWay"] = DeConvertOrderType(_saleOrderData.SaleType);
                _jObject["SaleMoney"] = _saleOrderData.SaleAmount;
                _jObject["HexMemberId"] = _saleOrderData.MemberId;
                if (_saleOrderData.MemberInfo != null)
                {
                    _jObject["MemberCode"] = _saleOrderData.MemberInfo.MemberCode;
                    _jObject["MemberName"] = _saleOrderData.MemberInfo.MemberName;
                    if (_saleOrderData.MemberInfo.MemberTypeData != null)
                    {
                        _jObject["MemberCategoryName"] = _saleOrderData.MemberInfo.MemberTypeData.MemberTypeName;
                    }
                    _jObject["RemainScore"] = _saleOrderData.MemberInfo.RemainScore;
                    _jObject["SavingRemainAmt"] = _saleOrderData.MemberInfo.RemainAmount;
                }

                _jObject["DiscountRate"] = _saleOrderData.DiscountRate;
                // CardNo falls back to the desk name only when the order has a desk and no CardNo
                // of its own.
                if (_saleOrderData.DeskData != null && string.IsNullOrEmpty(_saleOrderData.CardNo))
                {
                    _jObject["CardNo"] = _saleOrderData.DeskData.DeskName;
                }
                else
                {
                    _jObject["CardNo"] = _saleOrderData.CardNo;
                }
                _jObject["AreaName"] = _saleOrderData.AreaName;
                _jObject["IsTakeAway"] = false;
                // The member declared first gives the name; ToString may give one of its aliases.
                _jObject["DiscountType"] = Array.Find(_saleOrderData.DiscountType.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static), f => f.GetValue(null).Equals(_saleOrderData.DiscountType))?.Name ?? _saleOrderData.DiscountType.ToString();
                _jObject["OperatorCode"] = _saleOrderData.OperatorData.UserCode;
                _jObject["OperDate"] = _saleOrderData.BillDate;
                _jObject["Memo"] = _saleOrderData.Memo;
                // Lines and payments are converted by DeConvertSaleItemDatas and
                // DeConvertPayItemData, so their JSON shapes match what ConvertToSaleItemData and
                // ToPayFlow read back in.
                _jObject["SaleFlows"] = DeConvertSaleItemDatas(_saleOrderData.ItemList);
                _jObject["PayFlows"] = DeConvertPayItemData(_saleOrderData.PayList);
                _jObject["CusName"] = _saleOrderData.CustomerInfo.CustomerName;
                _jObject["CusPhone"] = _saleOrderData.CustomerInfo.Telephone;
                _jObject["ClientType"] = 7;

                _jObject["PosFlows"] = null;
                _jObject["SaleStatus"] = 0;
                _jObject["HexSourceBillId"] = null;
                _jObject["SourceBillNo"] = null; _jObject["ReturnReason"] = null; _jObject["CustNum"] = _saleOrderData.ConsumerCount.ToString();
                _jObject["DiscountAmt"] = _saleOrderData.DiscountAmount; _jObject["ReturnBillInfos"] = null;
                // State and PayState become numeric codes, and values with no mapping are sent as
                // 0.
                _jObject["MobileOrderStatus"] = DeConvertOrderState(_saleOrderData.State);
                _jObject["PayStatus"] = DeConvertOrderPayState(_saleOrderData.PayState);
                _jObject["OfflineMember"] = null;
                _jObject["Version"] = null;
                // LastOperDate carries the local UpdateTime, including a far-future value that
                // ChangeBillLastOperDate may have written during an edit.
                _jObject["LastOperDate"] = _saleOrderData.UpdateTime;
                _jObject["AreaName"] = _saleOrderData.AreaName;
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleOrderData():" + ex.Message);
            }

            return _jObject;
        }
        /// <summary>
        /// 套餐展开转成SaleItemDatas
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        public JArray DeConvertSaleItemDatas(List<SaleItemData> _saleItemData)
        {
            // Converts each top-level line, packages included, into one JArray. A failure in any
            // line fails the whole list.
            List<JObject> _list = new List<JObject>();
            try
            {
                foreach (SaleItemData item in _saleItemData)
                {
                    JObject _jObject = DeConvertSaleItemData(item);
                    _list.Add(_jObject);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }
            return JArray.FromObject(_list);
        }

        /// <summary>
        /// 套餐展开转成SaleItemData
        /// </summary>
        /// <param name="_sale"></param>
        /// <returns></returns>
        public JObject DeConvertSaleItemData(SaleItemData _sale)
        {
            JObject _jObject = new JObject();
            JObject _jObjectItem = new JObject();

            try
            {
                _jObject = DeConvertSaleItemData_datail(_sale);

                //套餐
                if (_sale.ChildItems != null && _sale.ChildItems.Count > 0)
                {
                    List<JObject> _jObjectChilds = new List<JObject>();
                    foreach (SaleItemData child in _sale.ChildItems)
                    {
                        JObject _jObjectChild = DeConvertSaleItemData_datail(child);
                        _jObjectChilds.Add(_jObjectChild);
                    }

                    // The JSON round trip turns the list of child objects into a JArray token for
                    // PackageDetails.
                    _jObject["PackageDetails"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(_jObjectChilds));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }

            return _jObject;
        }

        /// <summary>
        /// 套餐展开转成SaleItemData
        /// </summary>
        /// <param name="_sale"></param>
        /// <returns></returns>
        public JObject DeConvertSaleItemData_datail(SaleItemData _sale)
        {
            JObject _jObject = new JObject();

            try
            {
                _jObject["RowNo"] = _sale.ServerRowNo;
                // ItemId is written in base 16, the reverse of the parse on import, so 26 becomes
                // "1a".
                _jObject["HexItemId"] = Convert.ToString(_sale.ItemId, 16);
                _jObject["OriginalPrice"] = _sale.OriginalPrice;
                _jObject["Qty"] = _sale.SaleQuantity;
                // Price adds SpecPrice back onto SalePrice, undoing the spec split done in
                // ConvertToSaleItemDataDetail.
                _jObject["Price"] = _sale.SalePrice + _sale.SpecPrice;
                // For the 整单减免 and 赠送 discount types, flavor and ingredient surcharges are sent as
                // 0.
                if (_sale.DiscountType == LocalMode.BizCom.DiscountType.整单减免 || _sale.DiscountType == LocalMode.BizCom.DiscountType.赠送)
                {
                    _jObject["FlavorAddAmount"] = 0;
                    _jObject["IngredientAmount"] = 0;
                }
                else
                {
                    _jObject["FlavorAddAmount"] = _sale.TasteAmount;
                    _jObject["IngredientAmount"] = _sale.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "condiments");
                }
                // Amount is the line's real total including attached and child amounts, and
                // DiscountPrice is the original total minus that. Example: an original total of 30
                // and a real total of 27 give DiscountPrice 3.
                _jObject["Amount"] = _sale.SaleRealAmount + _sale.AttachAmount + _sale.ChildAttachAmount + _sale.ChildddPriceAmount;
                _jObject["DiscountPrice"] = _sale.OriginalRealAmount + _sale.OriginalAttcahAmount + _sale.OriginalChildAttcahAmount + _sale.OriginalChildddPriceAmount - (_sale.SaleRealAmount + _sale.AttachAmount + _sale.ChildAttachAmount + _sale.ChildddPriceAmount);

                // DiscountType is written here as text and again below as a number, and the later
                // numeric value is the one sent.
                _jObject["DiscountType"] = ((int)_sale.DiscountType).ToString();

                _jObject["ItemType"] = 0;
                // ItemSaleType is "0" by default, "1" for a line with children and "2" when the
                // item has a parent. The parent check comes last, so it wins when both apply.
                _jObject["ItemSaleType"] = 0.ToString();
                _jObject["PackageDetails"] = null;
                if (_sale.ChildItems != null && _sale.ChildItems.Count > 0)
                {
                    _jObject["ItemSaleType"] = 1.ToString();
                }

                // FlavorList and FlavorsJson both hold the serialized "taste" entries. Ingredients
                // go out as SaleFlowIngredient and Ingredient text and as IngredientList.
                _jObject["FlavorList"] = JsonConvert.SerializeObject(TranToSaleflavor(_sale.AttachPropertyItemList));
                _jObject["ItemSpecName"] = _sale.AttachPropertyItemList.GetValueString("PropertyItemName", "PropertyCode", "spec", false);
                _jObject["ReturnQty"] = _sale.ReturnQuantity;
                _jObject["Flag"] = null;
                _jObject["SaleFlowIngredient"] = TranToIngredients(_sale.AttachPropertyItemList);
                _jObject["IngredientList"] = JsonConvert.SerializeObject(TranToIngredientList(_sale.AttachPropertyItemList));
                _jObject["TPPaidMeg"] = null;
                if (_sale.ItemData != null)
                {
                    if (_sale.ItemData.ParentId > 0)
                    {
                        _jObject["ItemSaleType"] = (2).ToString();
                    }
                    _jObject["PackageItemId"] = _sale.ItemData.ParentId;
                    _jObject["ItemCode"] = _sale.ItemData.ItemCode;
                    _jObject["ItemName"] = _sale.ItemData.ItemName;
                    _jObject["UnitName"] = _sale.UnitName;
                    _jObject["CategoryId"] = _sale.ItemData.CategoryId;
                }

                _jObject["Memo"] = _sale.Memo;
                _jObject["Ingredient"] = TranToIngredients(_sale.AttachPropertyItemList);
                _jObject["FlavorsIds"] = _sale.AttachPropertyItemList.GetValueString("PropertyItemId", "PropertyCode", "taste", false);
                _jObject["FlavorsJson"] = JsonConvert.SerializeObject(TranToSaleflavor(_sale.AttachPropertyItemList));
                _jObject["FlavorsTemp"] = null;
                _jObject["DiscountType"] = (int)_sale.DiscountType;
                _jObject["ProgressState"] = (int)_sale.ProgressState;
                _jObject["PrinterNo"] = _sale.PrinterNo;
                _jObject["LabelPrint"] = _sale.LabelPrint;

                // SpecAmount sends the summed spec surcharge, which CalculateSpecPrice reads first
                // when the line comes back in.
                _jObject["SpecAmount"] = _sale.AttachPropertyItemList.GetSumValue<AttachPropertyItemData>("Amount", "PropertyCode", "spec");
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertSaleItemData():" + ex.Message);
            }

            return _jObject;
        }

        /// <summary>
        /// 支付流水转成接口格式
        /// </summary>
        /// <param name="_payItemData"></param>
        /// <returns></returns>
        public JArray DeConvertPayItemData(List<PayItemData> _payItemData)
        {
            List<JObject> _list = new List<JObject>();
            try
            {
                // One JObject is built per payment, in list order. A payment without a PayMode
                // throws, and that fails the whole bill conversion.
                _payItemData.ForEach(f =>
                {
                    JObject _jObject = new JObject();

                    _jObject["CurrencyId"] = f.PayMode.CurrencyId;  //币种ID number
                    _jObject["CurrencyName"] = f.PayMode.CurrencyName;  //币种 string
                    _jObject["CurrencyRate"] = f.PayMode.CurrencyRate;  //汇率 number


                    _jObject["Memo"] = f.Memo;     //备注 string
                    _jObject["PayAmt"] = f.PayAmount;   //支付金额 number
                    _jObject["PayDiffAmt"] = f.PayDiffAmount;

                    _jObject["PayCardNo"] = f.PayCardNo;     //支付卡号 string,
                    _jObject["PaymentCode"] = f.PayMode.PayModeCode;    //支付方式编码 string,
                    _jObject["PaymentName"] = f.PayMode.PayModeName;    //支付方式名称 string,
                    _jObject["PaymentId"] = f.PayMode.PayModeId;//支付方式id number,

                    _jObject["PayOrderNo"] = f.PayOrderNo;               //第三方支付平台的订单号 string

                    _jObject["PayScore"] = f.PayScore;     //支付的积分 number,
                    // RowNo is narrowed to short, so a row number outside that range does not keep
                    // its value.
                    _jObject["RowNo"] = (short)f.RowNo;       //数据行号 number


                    _list.Add(_jObject);
                });
            }
            catch (Exception ex)
            {
                throw new Exception("error from MobileProxy.DeConvertPayItemData():" + ex.Message);
            }
            return JArray.FromObject(_list);
        }

        /// <summary>
        /// 单据类型转换
        /// </summary>
        /// <param name="_saleway"></param>
        /// <returns></returns>
        public string DeConvertOrderType(OrderType _saleway)
        {
            string _type = string.Empty;

            try
            {
                // Types without a case give an empty SaleWay string.
                switch (_saleway)
                {
                    case OrderType.零售:
                        _type = "0"; break;
                    case OrderType.扫码点餐:
                        _type = "2"; break;
                    case OrderType.外卖:
                        _type = "3"; break;
                    case OrderType.预售:
                        _type = "4"; break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _saleway.ToString(), ex.Message));
            }
            return _type;
        }

        /// <summary>
        /// 订单支付状态转换
        /// </summary>
        /// <param name="_payState"></param>
        /// <returns></returns>
        public int DeConvertOrderPayState(OrderPayState _payState)
        {
            int _type = 0;

            try
            {
                // Only unpaid and paid have codes, 0 and 1. Every other state, such as in
                // progress, is sent as 0.
                switch (_payState)
                {
                    case OrderPayState.未支付:
                        _type = 0; break;
                    case OrderPayState.已支付:
                        _type = 1; break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换支付状态[{0}]失败,原因:{1}", _payState.ToString(), ex.Message));
            }
            return _type;
        }

        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public int DeConvertOrderState(OrderState _status)
        {
            int _type = 0;

            try
            {
                // This is the reverse of ToMobileOrderStatus. A state without a case is sent as 0,
                // the code for a new order.
                switch (_status)
                {
                    case OrderState.厨房确认:
                        _type = 6; break;
                    case OrderState.已结账:
                        _type = 1; break;
                    case OrderState.服务器已接单:
                        _type = 3; break;
                    case OrderState.已退款:
                        _type = 4; break;
                    case OrderState.拒绝订单:
                        _type = 2; break;
                    case OrderState.新建:
                        _type = 0; break;
                    case OrderState.已提交级银生:
                        _type = 5; break;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("手机订单转换状态[{0}]失败,原因:{1}", _status.ToString(), ex.Message));
            }
            return _type;
        }


        private List<JObject> TranToSaleflavor(List<AttachPropertyItemData> data)
        {
            // Selects the "taste" attach properties and writes each one with hex and decimal ids.
            // When PropertyItemId is 0 the hex id comes from ItemId, and when ItemId is 0 the
            // decimal id comes from PropertyItemId. Example: PropertyItemId 0 and ItemId 255 give
            // HexId "ff" and Id 255.
            List<JObject> _list = new List<JObject>();
            if (data.Where(m => m.PropertyCode == "taste").ToList() != null)
            {
                data.Where(m => m.PropertyCode == "taste").ToList()
                    .ForEach(m =>
                    {
                        JObject _jObject = new JObject();
                        _jObject["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                        _jObject["Id"] = m.ItemId;
                        if (m.PropertyItemId == 0)
                        {
                            _jObject["HexId"] = string.Format("{0:x}", m.ItemId);
                        }
                        if (m.ItemId == 0)
                        {
                            _jObject["Id"] = m.PropertyItemId;
                        }
                        _jObject["Name"] = m.PropertyItemName;
                        _jObject["OriginalPrice"] = m.Price;
                        _jObject["Price"] = m.Price;
                        _jObject["Qty"] = m.Quantity;
                        _list.Add(_jObject);
                    });
            }

            return _list;
        }

        private List<JObject> TranToIngredientList(List<AttachPropertyItemData> data)
        {
            // Uses the same id fallbacks as TranToSaleflavor but for "condiments" entries. The
            // caller serializes the list into IngredientList.
            List<JObject> _list = new List<JObject>();
            if (data.Where(m => m.PropertyCode == "condiments").ToList() != null)
            {
                data.Where(m => m.PropertyCode == "condiments").ToList()
                    .ForEach(m =>
                    {
                        JObject _jObject = new JObject();
                        _jObject["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                        _jObject["Id"] = m.ItemId;
                        if (m.PropertyItemId == 0)
                        {
                            _jObject["HexId"] = string.Format("{0:x}", m.ItemId);
                        }
                        if (m.ItemId == 0)
                        {
                            _jObject["Id"] = m.PropertyItemId;
                        }
                        _jObject["Name"] = m.PropertyItemName;
                        _jObject["OriginalPrice"] = m.Price;
                        _jObject["Price"] = m.Price;
                        _jObject["Qty"] = m.Quantity;
                        _list.Add(_jObject);
                    });
            }
            return _list;
        }

        private string TranToIngredients(List<AttachPropertyItemData> data)
        {
            // Returns the "condiments" entries as JSON text without OriginalPrice. With no such
            // entries the text is "[]".
            string _list = null;
            List<JObject> _li = new List<JObject>();
            if (data.Where(m => m.PropertyCode == "condiments").ToList() != null)
            {
                data.Where(m => m.PropertyCode == "condiments").ToList()
                    .ForEach(m =>
                    {
                        JObject _jObject = new JObject();
                        _jObject["HexId"] = string.Format("{0:x}", m.PropertyItemId);
                        _jObject["Id"] = m.ItemId;
                        if (m.PropertyItemId == 0)
                        {
                            _jObject["HexId"] = string.Format("{0:x}", m.ItemId);
                        }
                        if (m.ItemId == 0)
                        {
                            _jObject["Id"] = m.PropertyItemId;
                        }
                        _jObject["Name"] = m.PropertyItemName;
                        _jObject["Price"] = m.Price;
                        _jObject["Qty"] = m.Quantity;
                        _li.Add(_jObject);
                    });
                _list = JsonConvert.SerializeObject(_li);
            }
            return _list;
        }


        /// <summary>
        /// 恢复本地订单的更新时间
        /// </summary>
        /// <param name="_billNo">订单号</param>
        /// <param name="_time">原更新时间</param>
        private void RestoreBillLastOperDate(string _billNo, string _time)
        {
            DateTime _oldTime;
            // Only a time text that parses as a date is written back. An empty or malformed value
            // leaves the stored UpdateTime as it is.
            if (DateTime.TryParse(_time, out _oldTime))
            {
                ChangeBillLastOperDate(_billNo, _oldTime);
            }
        }

        /// <summary>
        /// 改变该订单的操作时间，防止被自动取消
        /// </summary>
        /// <param name="_billNo"></param>
        /// <param name="_time"></param>
        /// <returns></returns>
        private JObject ChangeBillLastOperDate(string _billNo, DateTime _time)
        {
            // The time is formatted to the second and saved through UpdateSaleOrderData. A bill
            // missing locally shows up as an ErrMessage from SelectSaleOrderData, and then nothing
            // is changed and null is returned.
            string _upt = _time.ToString("yyyy-MM-dd HH:mm:ss");

            SQLResult<SaleOrderData> sqlResult = SelectSaleOrderData(_billNo);
            if (string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                SaleOrderData orderInfo = sqlResult.Data;

                orderInfo.UpdateTime = _upt;

                return UpdateSaleOrderData(orderInfo);
            }
            return null;
        }

        /// <summary>
        /// 智能比较线上线下单，线上线下一致则直接操作
        /// 不一致则更新线下单到最后一次操作结束，再次操作
        /// </summary>
        /// <param name="_order"></param>
        /// <param name="_onlineOrder"></param>
        /// <returns></returns>
        private bool CompareLoalAndOnline(SaleOrderData _order, SaleOrderData _onlineOrder)
        {
            return true;
        }

        #region 本地数据处理
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string EscapeSql(string _value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal in the
            // Where clauses below. For example a'b becomes a''b, and null stays null.
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// 添加新的手机订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public bool InsertSaleOrderData(JObject _saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            try
            {
                // Tries an in-place update first and inserts only when that gave no order, so a
                // bill that already exists locally is refreshed rather than inserted again.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(_saleOrderData);

                GLog.Instance.WriteLog(string.Format("增加手机订单[{0}]到本地", saleOrderData.OrderNo), GLogEnum.Info);

                SQLResult<SaleOrderData> preinsertResult = this.PreInsertSaleOrderData(saleOrderData);
                // PreInsertSaleOrderData reports its own exceptions in ErrKey, not ErrMessage.
                // Such a failure reaches this branch through a null Data and falls through to
                // Insert.
                if (!string.IsNullOrEmpty(preinsertResult.ErrMessage) || preinsertResult.Data == null)
                {
                    preinsertResult = saleOrderDao.Insert(saleOrderData, null, true, false);
                }

                if (!string.IsNullOrEmpty(preinsertResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("增加手机订单[{1}]到本地出错，原因:{0}", preinsertResult.ErrMessage, saleOrderData.OrderNo), GLogEnum.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("增加手机订单到本地异常，原因:{0}", ex.Message));
                // Conversion and database exceptions are logged and rethrown to the caller of
                // AddMobileData.
                throw new Exception("error from MobileProxy.InsertSaleOrderData():" + ex.Message);
            }
            return true;
        }


        /// <summary>
        /// 更新手机订单到本地
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> PreInsertSaleOrderData(SaleOrderData _saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SaleOrderProxy salProxy = new SaleOrderProxy();

            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            SQLResult<SaleOrderData> _sqlResult;
            SaleOrderData _saleOrderData1;
            try
            {

                // Data stays null when the bill is not found locally, which tells
                // InsertSaleOrderData to insert instead.
                _sqlResult = salProxy.SelectSaleOrderData(_saleOrderData.OrderNo);
                _saleOrderData1 = _sqlResult.Data;

                if (string.IsNullOrEmpty(_sqlResult.ErrMessage) && _saleOrderData1 != null)
                {
                    //清空数据重新写入
                    _saleOrderData1.ItemList = _saleOrderData.ItemList;
                    _saleOrderData1.SaleAmount = _saleOrderData.SaleAmount;
                    _saleOrderData1.UpdateTime = _saleOrderData.UpdateTime; //最后修改时间。用于后面进行更新时判断是否为较新的订单数据
                    _saleOrderData1.State = _saleOrderData.State;
                    _saleOrderData1.PayState = _saleOrderData.PayState;
                    _saleOrderData1.CardNo = _saleOrderData.CardNo;
                    // An empty incoming AreaName keeps the stored one. The other copied fields are
                    // overwritten even when the incoming value is empty.
                    if (!string.IsNullOrEmpty(_saleOrderData.AreaName))
                    {
                        _saleOrderData1.AreaName = _saleOrderData.AreaName;
                    }

                    sqlResult = saleOrderDao.Update(_saleOrderData1, null, null, null, null, true);
                }
            }
            catch (Exception e)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.PreInsertSaleOrderData()异常，原因:{0}", e.Message));
                sqlResult.ErrKey = "error from MobileProxy.PreInsertSaleOrderData():" + e.Message;
            }

            return sqlResult;
        }

        /// <summary>
        /// 查询手机订单到本地
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectSaleOrderData(string _billno)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();

            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SaleOrderQuery query = new SaleOrderQuery();

            try
            {

                // Loads one local order, with members, items and desks, for the current tenant and
                // branch. The bill number is escaped before it goes into the Where text.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSql(_billno));
                query.IsAttachMemberInfo = "1";
                query.IsAttachItems = "1";
                query.IsAttachDesks = "1";
                SQLResult<List<SaleOrderData>> _sqlResult = saleOrderDao.Select(query, false, false);

                if (string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    // First throws when no row matches, and the catch turns that into ErrMessage.
                    // Callers therefore see a missing bill as an error, not as a null Data.
                    sqlResult.Data = _sqlResult.Data.First();
                }

                // When the DAO reports an error, Data stays null and the DAO's message is passed
                // through.
                sqlResult.ErrMessage = _sqlResult.ErrMessage;
            }
            catch (Exception e)
            {
                sqlResult.ErrMessage = string.Format("查找手机订单到本地异常，原因:{0}", e.Message);
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.SelectSaleOrderData() \n 查找手机订单到本地异常，原因:{0}", e.Message));
            }

            return sqlResult;
        }

        /// <summary>
        /// 删除手机订单到本地
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public bool DeleteSaleOrderData(string _billno)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SaleOrderData orderInfo = new SaleOrderData();

            try
            {
                // Deletion is keyed on OrderNo alone, using an otherwise empty order object. A DAO
                // error gives false, and an exception is rethrown.
                orderInfo.OrderNo = _billno;

                SQLResult<SaleOrderData> sqlResult = saleOrderDao.Delete(orderInfo);

                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("删除手机订单到本地出错，原因:{0}", sqlResult.ErrMessage), GLogEnum.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("删除手机订单到本地异常，原因:{0}", ex.Message));
                throw new Exception("error from MobileProxy.DeleteSaleOrderData():" + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// 查找手机订单流水到本地
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public List<JObject> SelectSaleItemData(string _billno)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SaleOrderQuery query = new SaleOrderQuery();
            SQLResult<List<SaleOrderData>> sqlResult;
            List<JObject> saleItemData = new List<JObject>();

            try
            {
                // Returns every stored line of the bill as a JObject serialized from SaleItemData,
                // so the keys follow that class's property names, such as ServerRowNo. A DAO error
                // is logged and leaves the list empty.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and a.BillNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSql(_billno));
                query.IsAttachItems = "1";
                query.IsAttachMemberInfo = "1";
                query.IsAttachDesks = "1";
                sqlResult = saleOrderDao.Select(query, false, false);

                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找手机订单流水到本地出错，原因:{0}", sqlResult.ErrMessage), GLogEnum.Error);
                }

                if (sqlResult.Data != null && sqlResult.Data.Count > 0)
                {
                    foreach (var item in sqlResult.Data)
                    {
                        foreach (var itemData in item.ItemList)
                        {
                            saleItemData.Add(JObject.FromObject(itemData));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("查找手机订单流水到本地异常，原因:{0}", ex.Message));
                throw new Exception("error from MobileProxy.SelectSaleItemData():" + ex.Message);
            }

            return saleItemData;
        }

        /// <summary>
        /// 获取桌位上所有订单
        /// </summary>
        /// <param name="_cardNo"></param>
        /// <returns></returns>
        private List<JObject> GetTableAllSaleFlow(string _cardNo)
        {
            List<JObject> sqlResult = new List<JObject>();
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SaleOrderQuery query = new SaleOrderQuery();

            try
            {
                // Loads every local order on the given table, MB bills included, and returns each
                // one in server bill format. MergerMobileBill filters out the MB ones itself.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Where = string.Format(" a.TenantId = {0} and a.BranchId = {1} and CardNo='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSql(_cardNo));
                query.IsAttachItems = "1";
                SQLResult<List<SaleOrderData>> _sqlResult = saleOrderDao.Select(query, false, false);

                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的品项流水出错,原因:{1}", _cardNo, _sqlResult.ErrMessage), GLogEnum.Error);
                }

                if (_sqlResult.Data != null && _sqlResult.Data.Count > 0)
                {
                    foreach (SaleOrderData item in _sqlResult.Data)
                    {
                        JObject bill = DeConvertSaleOrderData(item);

                        sqlResult.Add(bill);
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的品项流水异常,原因:{1}", _cardNo, ex.Message));
                throw new Exception("error from MobileProxy.GetTableAllSaleFlow():" + ex.Message);
            }
            return sqlResult;
        }


        /// <summary>
        /// 根据座位号获取桌位列表
        /// </summary>
        /// <param name="_cardNo"></param>
        /// <returns></returns>
        private List<JObject> GetDeskList(string _cardNo)
        {
            List<JObject> sqlResult = new List<JObject>();
            DeskDao deskDao = new DeskDao();
            DeskQuery query = new DeskQuery();

            try
            {
                // Finds desks in the current branch whose Name equals the given card number, and
                // returns them as JObjects through a JSON round trip. A DAO error is logged and
                // gives an empty list, while exceptions are rethrown.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Where = string.Format(" a.BranchId = {0} and a.Name='{1}' ", SysEnvironment.LoginData.OperatorData.BranchId, EscapeSql(_cardNo));
                SQLResult<List<DeskData>> _sqlResult = deskDao.Select(query, false, false);

                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的品项流水出错,原因:{1}", _cardNo, _sqlResult.ErrMessage), GLogEnum.Error);
                }

                if (_sqlResult.Data != null && _sqlResult.Data.Count > 0)
                {
                    sqlResult.AddRange(JsonConvert.DeserializeObject<List<JObject>>(JsonConvert.SerializeObject(_sqlResult.Data)));
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("获取桌位[{0}]上所有非手机订单的品项流水异常,原因:{1}", _cardNo, ex.Message));
                throw new Exception("error from MobileProxy.GetDeskList():" + ex.Message);
            }
            return sqlResult;
        }


        /// <summary>
        /// 更新手机订单数据
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public JObject UpdateSaleOrderData(SaleOrderData _saleOrderData)
        {
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SQLResult<SaleOrderData> sqlResult;

            try
            {
                // Saves the order and returns the stored result as a JObject. A DAO error is
                // logged but does not stop the method.
                GLog.Instance.WriteLog(string.Format("修改手机订单[{0}]", _saleOrderData.OrderNo), GLogEnum.Info);
                sqlResult = saleOrderDao.Update(_saleOrderData, null, null, null, null, true);

                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("修改手机订单到本地出错，原因:{0}", sqlResult.ErrMessage), GLogEnum.Error);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("修改手机订单到本地异常，原因:{0}", ex.Message));
                throw new Exception("error from MobileProxy.UpdateSaleOrderData():" + ex.Message);
            }

            return JObject.FromObject(sqlResult.Data);
        }
        /// <summary>
        /// 查找对应手机订单的操作人员
        /// </summary>
        /// <param name="_code"></param>
        /// <returns></returns>
        public JObject SelectUserData(string _code)
        {
            UserDao userDao = new UserDao();
            UserQuery query = new UserQuery();
            SQLResult<UserData> sqlResult;
            try
            {
                // Looks up a user by code within the current tenant and branch. The JObject
                // returned is mapped onto UserData by ConvertToSaleOrderData.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.Where = string.Format(" TenantId = {0} and BranchId = {1} and Code='{2}' ", SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId, EscapeSql(_code));

                sqlResult = userDao.Select(query);

                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("查找手机订单到本地出错，原因:{0}", sqlResult.ErrMessage), GLogEnum.Error);
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("查找手机订单到本地异常，原因:{0}", ex.Message));
                throw new Exception("error from MobileProxy.SelectUserData():" + ex.Message);
            }

            return JObject.FromObject(sqlResult.Data);
        }

        /// <summary>
        /// 查找项目
        /// </summary>
        /// <param name="_itemid"></param>
        /// <returns></returns>
        public ItemData SelectItemData(long _itemid, string _itemcode = "", string _itemname = "")
        {
            ItemProxy itemProxy = new ItemProxy();
            // ConvertToSaleItemDataDetail passes the line's decoded id together with its code and
            // name.
            return itemProxy.SelectItemData(_itemid, _itemcode, _itemname);
        }

        /// <summary>
        /// 判断该单号是否已存在服务器缓存等待上传的单据，防止重复操作
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public bool ExistBill(string _billno)
        {
            PushMobilebuffDao dao = new PushMobilebuffDao();
            // RefreshOnlineMobileOrder uses this check to decide whether to play the new-order
            // sound.
            return dao.ExistBill(_billno);
        }

        /// <summary>
        /// 判断该单号是否已存在服务器缓存等待上传的单据，防止重复操作
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        public bool ExistOfflineBill(string _billno)
        {
            PushMobilebuffDao dao = new PushMobilebuffDao();
            // RefreshOnlineMobileOrder skips any server bill for which this returns true.
            return dao.ExistOfflineBill(_billno);
        }

        /// <summary>
        /// 根据座位号，获取桌位
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public JObject GetTableByCardNo(string _cardno)
        {
            // Queries desks by card number with an empty second argument, and returns the first
            // match as a JObject. An error or an empty result gives null.
            SQLResult<List<DeskData>> sqlResult = new PushMobilebuffDao().GetTableByCardNo(_cardno, "");

            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog("error from MobileProxy.GetTableByCardNo()" + sqlResult.ErrMessage);
                return null;
            }

            if (sqlResult.Data != null && sqlResult.Data.Count > 0)
            {
                return JObject.FromObject(sqlResult.Data.First());
            }

            return null;
        }

        /// <summary>
        /// 当厨打未关闭时厨打	
        /// </summary>
        public void PrintKitBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                // Prints kitchen tickets for the whole bill, or only for newsaleflows when they
                // are given.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(bill);
                List<SaleItemData> saleItemDatas = saleOrderData.ItemList;
                if (newsaleflows != null)
                {
                    saleItemDatas = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                (new KitchenPrintProxy()).KitPrint(saleOrderData, saleItemDatas, KitPrintType.自动, null);
                // The progress update runs after printing. It sends the printed lines to the
                // server through UpdateProgressStateItem and MobileBillUpdateItem, so each kitchen
                // print is followed by a server round trip and a local refresh of the bill.
                this.UpdateProgressStateItem(saleOrderData, saleItemDatas, SaleItemProgressStatus.已制作);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintKitBill()：" + ex.Message);
                // Errors are logged and rethrown. RefreshOnlineMobileOrder and AutoComfrim run
                // this method on a background task.
                throw new Exception("error from MobileProxy.PrintKitBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 打印扫码或者自助点餐的结账单
        /// </summary>
        /// <param name="bill"></param>
        public void PrintBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                // Prints the checkout receipt for the whole bill, or only for newsaleflows when
                // they are given. Errors are logged and rethrown.
                SaleOrderData saleOrderData = this.ConvertToSaleOrderData(bill);
                List<SaleItemData> saleItemDatas = saleOrderData.ItemList;
                if (newsaleflows != null)
                {
                    saleItemDatas = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                (new PrintTemplate()).SaleReceipt(saleOrderData, saleItemDatas, "结账单", false, 1, LocalMode.BizCom.OrderFromType.扫码点餐);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintBill()：" + ex.Message);
                throw new Exception("error from MobileProxy.PrintBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 当厨打未关闭时，厨打打印总单标签
        /// </summary>
        public void PrinTotaltBill(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                // Prints the total ticket with the same line choice as PrintBill. Errors are
                // logged and rethrown.
                SaleOrderData saleOrderData = this.ConvertToSaleOrderData(bill);
                List<SaleItemData> saleItemDatas = saleOrderData.ItemList;
                if (newsaleflows != null)
                {
                    saleItemDatas = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                (new PrintTemplate()).PrintTotalReceipt(saleOrderData, saleItemDatas, false, false, false, 1, LocalMode.BizCom.OrderFromType.扫码点餐, "总单");
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrinTotaltBill()：" + ex.Message);
                throw new Exception("error from MobileProxy.PrinTotaltBill()：" + ex.Message);
            }
        }

        /// <summary>
        /// 当厨打未关闭时，厨打打印标签
        /// </summary>
        public void PrintLabel(JObject bill, List<JObject> newsaleflows = null)
        {
            try
            {
                // Prints item labels with the same line choice as PrintBill. Errors are logged and
                // rethrown.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(bill);
                List<SaleItemData> saleItemDatas = saleOrderData.ItemList;
                if (newsaleflows != null)
                {
                    saleItemDatas = ConvertToSaleItemData(JToken.FromObject(newsaleflows));
                }
                (new PrintTemplate()).PrintLabel(saleOrderData, saleItemDatas, true, 1);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from MobileProxy.PrintLabel()：" + ex.Message);
                throw new Exception("error from MobileProxy.PrintLabel()：" + ex.Message);
            }
        }

        /// <summary>
        /// 更新客户端服务器订单状态-自动接单，取消订单
        /// </summary>
        /// <param name="_bill"></param>
        /// <param name="_status"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public SQLResult<JObject> UpdateOrderStatus(JObject _bill, SmartPosPro.LocalDAL.Mobile.MOrderStatus _status, SmartPosPro.LocalDAL.Mobile.PayType payType = LocalDAL.Mobile.PayType.Empty)
        {
            SQLResult<JObject> sqlResult = new SQLResult<JObject>();
            // ErrMessage starts empty, so callers' IsNullOrEmpty checks succeed unless a later
            // step fills it.
            sqlResult.ErrMessage = string.Empty;
            SaleOrderDao dao = new SaleOrderDao();
            SaleOrderData saleOrderData = new SaleOrderData();
            try
            {
                JObject request = new JObject();
                request["OrderNo"] = _bill["BillNo"].ToString();
                request["Status"] = (int)_status;
                // PayType is sent only for the 阿里 pay type. Every other value, including Empty,
                // goes out as null.
                request["PayType"] = null;
                if (payType == LocalDAL.Mobile.PayType.阿里)
                {
                    request["PayType"] = (int)payType;
                }
                sqlResult = UpdateMOrderApi(request);

                if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                {
                    return sqlResult;
                }

                JObject result = sqlResult.Data;
                // Code "0" means the server took the new status. The local state then follows
                // through UpdateState, on an order stub holding only OrderNo and State.
                if (result["Code"] != null && result["Code"].ToString() == 0.ToString())
                {
                    saleOrderData.OrderNo = _bill["BillNo"].ToString();
                    saleOrderData.State = ConvertToOrderState(((int)_status).ToString());
                    dao.UpdateState(saleOrderData);

                    // A merge runs only on the first acceptance, when the bill's previous
                    // MobileOrderStatus was "0" and the target is the accepted status. _bill must
                    // carry MobileOrderStatus, or the read throws and is reported as an exception.
                    bool isNewAccepted = _bill["MobileOrderStatus"].ToString() == 0.ToString() && _status == LocalDAL.Mobile.MOrderStatus.服务器已接单;
                    if (MergeBillType && isNewAccepted)
                    {
                        MergerMobileBill(_bill);
                    }
                }
                else
                {
                    // A reply containing "不能接单操作" is treated as a repeated accept. The local copy
                    // is deleted, and the open bills are pulled again with
                    // RefreshOnlineMobileOrder, which may call AutoComfrim and so this method
                    // again for other bills.
                    if (result["Message"].ToString().Contains("不能接单操作"))
                    {
                        sqlResult.ErrMessage = string.Format("重复接单,订单[{0}]已被接单", _bill["BillNo"].ToString());
                        DeleteSaleOrderData(_bill["BillNo"].ToString());
                        var syncResult = RefreshOnlineMobileOrder();
                        if (!string.IsNullOrEmpty(syncResult.ErrMessage))
                        {
                            GLog.Instance.WriteLog("重新同步线上订单,异常:" + syncResult.ErrMessage, GLogEnum.Info);
                        }
                    }
                    else
                    {
                        sqlResult.ErrMessage = result["Message"].ToString();
                        GLog.Instance.WriteLog(string.Format("更新手机订单[{0}]失败:{1}", _bill["BillNo"].ToString(), result["Message"].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("更新手机订单(服务器订单)[{0}]异常:{1}", _bill["BillNo"].ToString(), ex.Message);
                GLog.Instance.WriteLog(sqlResult.ErrMessage);
            }

            return sqlResult;
        }

        /// <summary>
        /// 更新客户端服务器订单状态-自动接单，取消订单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_status"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public SQLResult<JObject> UpdateOrderStatus(SaleOrderData _saleOrderData, LocalDAL.Mobile.MOrderStatus _status, LocalDAL.Mobile.PayType payType = LocalDAL.Mobile.PayType.Empty)
        {
            // The local order is first converted to server form, so MobileOrderStatus for the
            // merge check comes from the order's current State.
            JObject _jObject_saleorderdata = DeConvertSaleOrderData(_saleOrderData);
            return UpdateOrderStatus(_jObject_saleorderdata, _status, payType);
        }

        /// <summary>
        /// 将手机订单提交到本地(已新增接口)
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> CommitMobileOrder(SaleOrderData _order)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            // An empty order number fails before any save. Otherwise the order goes to the offline
            // upload store, and an upload starts only if that save succeeded. Data is not set, and
            // the save's message becomes the result.
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                sqlResult.ErrMessage = "error from MobileProxy.CommitMobileOrder(),原因:订单号为可空";
                return sqlResult;
            }

            SQLResult<SaleOrderData> sqlSaveToOffline = new SaleOrderProxy().SaveToOffline(_order, false, null);
            
            if (string.IsNullOrEmpty(sqlSaveToOffline.ErrMessage))
            {
                DataExchangeProxy syncDataProxy = new DataExchangeProxy();
                syncDataProxy.UploadData(true);
            }
            sqlResult.ErrMessage = sqlSaveToOffline.ErrMessage;
            return sqlResult;
        }

        /// <summary>
        /// 生成暂结单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> CommitTemporaryOrder(SaleOrderData _order)
        {
            SQLResult<bool> sqlResult = new SQLResult<bool>();
            string billno = "";
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                string actionName = "接单";
                sqlResult.ErrMessage = string.Format("手动{0}失败:订单号为空", actionName);
                return sqlResult;
            }
            // The order is flagged temporary before the numbering below, so the caller's object
            // keeps the flag even when numbering fails.
            _order.IsTemporary = true;


            TemporaryBillDao billDao = new TemporaryBillDao();
            SaleOrderProxy proxy = new SaleOrderProxy();
            // An existing temporary bill number for the desk is reused, and otherwise a new one is
            // "ZJ" plus the next number. DeskData must be set, since its DeskId is read directly.
            billno = billDao.GetTemporaryBillNo(_order.TenantId, _order.BranchId, _order.DeskData.DeskId).Data;
            if (string.IsNullOrWhiteSpace(billno))
            {
                //读取临时单据号
                SQLResult<string> sqlres = proxy.SelectNextTemporaryOrderNo();
                billno = ("ZJ" + sqlres?.Data);

            }
            if (string.IsNullOrWhiteSpace(billno))
            {
                sqlResult.ErrMessage = "暂结单号生成失败";
                return sqlResult;
            }

            //扫码点餐订单或支付方式中包含储值卡
            if (_order.FromType == OrderFromType.扫码点餐 || _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                SaleOrderService service = new SaleOrderService();
                SaleOrderData copyorderdata = (Serial.Copy(_order) as SaleOrderData);
                SQLResult<bool> sqlCommit = service.SavCommit(copyorderdata, false, false);
                if (!string.IsNullOrEmpty(sqlCommit.ErrMessage))
                {
                    // A duplicate-sale message deletes the order through the proxy. Any commit
                    // error is kept, but the temporary save below still runs.
                    if (sqlCommit.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                    {
                        proxy.Delete(_order);
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    sqlResult.ErrMessage = sqlCommit.ErrMessage;
                }
            }
            // The temporary save runs in every case. Its error, when there is one, replaces an
            // earlier commit error.
            SQLResult<SaleOrderData> temporaryOrder = proxy.SaveToOfflineNew(_order, billno);
            if (!string.IsNullOrEmpty(temporaryOrder.ErrMessage))
            {
                sqlResult.ErrMessage = temporaryOrder.ErrMessage;
            }
            if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
            {
                return sqlResult;
            }

            sqlResult.ErrMessage = temporaryOrder.ErrMessage;
            return sqlResult;
        }
        /// <summary>
        /// 更改订单状态
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_state"></param>
        public SQLResult<SaleOrderData> UpdateProgressStateOrder(SaleOrderData _saleOrderData, SaleItemProgressStatus _state)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                // Sets the given progress state on every line of the order, which changes the
                // caller's SaleItemData objects, and sends all the lines to the server through
                // MobileBillUpdateItem. A false result becomes a fixed error message.
                SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
                JObject _orderBill = DeConvertSaleOrderData(_saleOrderData);
                List<JObject> allitemdra = new List<JObject>();
                foreach (SaleItemData item in _saleOrderData.ItemList)
                {
                    item.ProgressState = _state;
                    JObject _itemBill = DeConvertSaleItemData(item);
                    allitemdra.Add(_itemBill);
                }
                bool operresult = MobileBillUpdateItem(_orderBill, null, false, allitemdra);
                if (!operresult)
                {
                    sqlResult.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateOrder():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message));
                sqlResult.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message);
            }
            return sqlResult;
        }

        /// <summary>
        /// 更改订单状态
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_saleItemDatas"></param>
        /// <param name="_state"></param>
        public SQLResult<SaleOrderData> UpdateProgressStateItem(SaleOrderData _saleOrderData, List<SaleItemData> _saleItemDatas, SaleItemProgressStatus _state)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                // Works like UpdateProgressStateOrder but for a chosen subset of lines, as
                // PrintKitBill uses for the lines it has just printed.
                SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
                JObject _orderBill = DeConvertSaleOrderData(_saleOrderData);
                List<JObject> allitemdra = new List<JObject>();
                foreach (SaleItemData item in _saleItemDatas)
                {
                    item.ProgressState = _state;
                    JObject _itemBill = DeConvertSaleItemData(item);
                    allitemdra.Add(_itemBill);
                }
                bool operresult = MobileBillUpdateItem(_orderBill, null, false, allitemdra);
                if (!operresult)
                {
                    sqlResult.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message));
                sqlResult.ErrMessage = string.Format("error from MobileProxy.UpdateProgressStateItem():{0}", ex.Message);
            }
            return sqlResult;
        }

        /// <summary>
        /// 转台操作
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <param name="_cardno"></param>
        public SQLResult<SaleOrderData> TransferDeskOrder(SaleOrderData _saleOrderData, string _cardno)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();
            try
            {
                SaleOrderProxy _saleOrderProxy = new SaleOrderProxy();
                // The new card is set before the order is sent, so the server gets the new table.
                _saleOrderData.CardNo = _cardno;

                // MobileBillUpdateOrder sends the whole order and then copies the server's CardNo
                // back. After success, the local card number is whatever the server stored.
                SQLResult<SaleOrderData> updateResult = MobileBillUpdateOrder(_saleOrderData);
                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                {
                    sqlResult.ErrMessage = string.Format("error from MobileProxy.TransferDeskOrder():{0}", "更新手机订单到服务器出错");
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.TransferDeskOrder():{0}", ex.Message));
                sqlResult.ErrMessage = string.Format("error from MobileProxy.TransferDeskOrder():{0}", ex.Message);
            }
            return sqlResult;
        }
        #endregion


        /// <summary>
        /// 查询单个手机订单
        /// </summary>
        /// <param name="_billNo"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> SelectMobileBill(string _billNo)
        {
            SQLResult<SaleOrderData> sqlResult = new SQLResult<SaleOrderData>();

            try
            {
                // Fetches one bill from the server by number and converts it. When several bills
                // come back the first is used, and an empty list makes First throw, which becomes
                // the error.
                JObject _jObject = new JObject();
                _jObject["BillNo"] = _billNo;

                SQLResult<JObject> sqlResult1 = SelectMobileBillsApi(_jObject);
                if (string.IsNullOrEmpty(sqlResult1.ErrMessage))
                {

                    JObject billInfo = sqlResult1.Data;

                    if (billInfo["Code"].ToString() == 0.ToString())
                    {
                        if (billInfo["BillList"] != null)
                        {
                            List<SaleOrderData> saleOrderList = new List<SaleOrderData>();
                            foreach (JToken item in (JArray)billInfo["BillList"])
                            {
                                saleOrderList.Add(ConvertToSaleOrderData(JObject.FromObject(item)));

                            }
                            sqlResult.Data = saleOrderList.First();
                        }

                    }

                    // The server's Message is copied into ErrMessage whatever the Code, so callers
                    // see success only when that message is empty.
                    sqlResult.ErrMessage = billInfo["Message"].ToString();
                }
                else
                {
                    sqlResult.ErrMessage = sqlResult1.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = string.Format("查询单个手机订单交易数据失败,原因:{0}", ex.Message);
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.SelectMobileBills()\n{0}", sqlResult.ErrMessage));
            }

            return sqlResult;
        }


        /// <summary>
        /// 查询手机订单交易数据
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectMobileBills(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize)
        {
            PaginationResult<List<SaleOrderData>> paginationResult = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            paginationResult.RecNum = 0;
            paginationResult.PageCount = 0;

            // A zero page size is raised to 1 for the request and the page-count division. The
            // result object keeps the size it was created with.
            if (_pageSize == 0)
            {
                _pageSize = 1;
            }
            try
            {
                JObject _jObject = new JObject();
                _jObject["BillNo"] = _saleOrderQuery.SearchText;
                _jObject["TimeFrom"] = _saleOrderQuery.FromDate;
                // A ten-character to-date, a date with no time, is extended to the last second of
                // that day, so the whole day is included.
                if (_saleOrderQuery.ToDate.Length == 10)
                {
                    _saleOrderQuery.ToDate += " 23:59:59";
                }
                _jObject["TimeTo"] = _saleOrderQuery.ToDate;
                // Page indexes are zero-based here and one-based on the server, so index 0 asks
                // for page 1.
                _jObject["PageIndex"] = _pageIndex + 1;
                _jObject["PageSize"] = _pageSize;

                SQLResult<JObject> sqlResult = SelectMobileBillsApi(_jObject);
                if (string.IsNullOrEmpty(sqlResult.ErrMessage))
                {

                    JObject billInfo = sqlResult.Data;

                    if (billInfo["Code"].ToString() == 0.ToString())
                    {
                        int recNum;
                        if (billInfo["BillList"] != null)
                        {
                            List<SaleOrderData> saleOrderList = new List<SaleOrderData>();
                            foreach (JToken item in (JArray)billInfo["BillList"])
                            {
                                saleOrderList.Add(ConvertToSaleOrderData(JObject.FromObject(item)));

                            }
                            paginationResult.Data = saleOrderList;
                        }

                        // RecNum defaults to the number of bills on this page and is replaced by
                        // ObjectData when that is present. int.TryParse sets recNum to 0 when
                        // ObjectData is not a number.
                        recNum = paginationResult.Data.Count();
                        if (billInfo["ObjectData"] != null && !string.IsNullOrEmpty(billInfo["ObjectData"].ToString()) && billInfo["ObjectData"].ToString().ToLower() != "null")
                        {
                            int.TryParse(billInfo["ObjectData"].ToString(), out recNum);

                        }
                        paginationResult.RecNum = recNum;
                        if (paginationResult.RecNum > 0)
                        {
                            // Rounds up to whole pages. Example: RecNum 20, size 10 gives 2.
                            paginationResult.PageCount = (paginationResult.RecNum + _pageSize - 1) / _pageSize;
                        }
                    }

                    paginationResult.ErrMessage = billInfo["Message"].ToString();
                }
                else
                {
                    paginationResult.ErrMessage = sqlResult.ErrMessage;
                }
            }
            catch (Exception ex)
            {
                paginationResult.ErrMessage = string.Format("查询手机订单交易数据失败,原因:{0}", ex.Message);

                // A message containing "异常#1" is replaced by a timestamped message asking the user
                // to query again.
                if (ex.Message.Contains("异常#1"))
                {
                    paginationResult.ErrMessage = (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "请求服务器超时，请重新查询！";
                }
                GLog.Instance.WriteLog(string.Format("error from MobileProxy.SelectMobileBills()\n{0}", paginationResult.ErrMessage));
            }

            return paginationResult;
        }

    }
}
