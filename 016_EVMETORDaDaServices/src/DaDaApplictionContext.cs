/*
 * Connects the point-of-sale client to courier delivery services and keeps one row per delivery
 * attempt in t_bt_dada_deliver_master. Rows are tagged by ch_orderType: 'DD' for orders quoted
 * through bootUp, 'CD' for orders posted to the middle service, and 'WX' for rows whose status
 * arrives through UpdateWXDeliveryOrderStatus. New rows start at ch_state '0', confirmations set
 * '1' and failures set '-1'. Before writing, QueryDeliverFee and CanDaoDeliverSend both check for
 * any row for the bill that has not failed, which keeps a bill to one live delivery. One shared
 * instance from Current holds the shop mobile and the bootUp client. Init is the only method here
 * that passes that mobile to bootUp.Init.
 */
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;
using EVMETOR.DaDaServices.Socket;
using EVMETOR.DeliveryService.Socket;
using HttpClient = EVMETOR.DeliveryService.CommonFunction;
using EVMETOR.Core.Utils;
namespace EVMETOR.DaDaServices
{
    /// <summary>
    /// Holds per-process delivery state: the bootUp client and the registered shop mobile. Every
    /// other method either calls into bootUp, posts to the middle service, or reads and writes
    /// delivery rows through a new PGSqlHelper that is disposed at the end of each call.
    /// </summary>
    [Serializable]
    public class DaDaApplictionContext
    {
        #region 达达快送

        #region 达达配送

        /// <summary>
        /// 达达注册商家信息
        /// </summary>
        private JalviNo.Dinner.WCT3.DadaClient.BootUp bootUp = new JalviNo.Dinner.WCT3.DadaClient.BootUp();
        //达达商家注册手机号
        public string Mobile = string.Empty;

        /// <summary>
        /// Lazily creates the shared instance on first read and returns the same object after that.
        /// Mobile and bootUp therefore persist across callers for the life of the process.
        /// </summary>
        public static DaDaApplictionContext Current
        {
            get
            {
                if (Singleton<DaDaApplictionContext>.Instance == null)
                {
                    Singleton<DaDaApplictionContext>.Instance = new DaDaApplictionContext();
                }
                return Singleton<DaDaApplictionContext>.Instance;
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// it's becomes it''s. Convert.ToString turns a null object into an empty string, so a null
        /// value is written as ''. Every query in this class builds its SQL by string formatting,
        /// so each text value that can come from outside is passed through here first.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Init()
        {
            // Stays false when no mobile is stored. bootUp.Init is then never called.
            bool flag = false;
            using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // Reads the shop mobile saved by RegShop from the system parameter table. The
                // parameter name is the key the two methods share.
                string cmdText = string.Format("select vch_value From selrofen_sys_parameter where vch_parameter='sys_dadaShopMobile'");
                object objMobile = pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text);
                // When no row exists, ExecuteQueryAsSingle gives null and Mobile keeps whatever
                // value it already had. That may be a number RegShop set earlier in the same
                // process.
                if (objMobile != null)
                {
                    Mobile = objMobile.ToString();
                }

            }
            if (!string.IsNullOrEmpty(Mobile))
            {
                flag = true;
                // Initializes bootUp only with a non-empty mobile, so a shop that has not
                // registered never reaches bootUp.Init from here.
                bootUp.Init(Mobile);
            }
            return flag;
        }

        /// <summary>
        /// 建立到云服务端的连接通道
        /// </summary>
        public void InitSocketConnection()
        {
            // Only client type "1" opens the push channel. Any other client type leaves this
            // method doing nothing.
            if (ClientConfig.Current.ClientType == "1")
            {
                string shopid = ServiceProxy.Create<ISysParameterService>().GetSysParmsValue("CDDeliverShopId");
                if (!string.IsNullOrEmpty(shopid))
                {
                    // Opens the channel only when a delivery shop id is configured and the client
                    // has no WaiMai_Shopid. For a shop id of 123 the channel key becomes
                    // "CDP-123".
                    if (string.IsNullOrEmpty(ClientConfig.Current.WaiMai_Shopid))
                    {
                        SocketConnectManager.Instance.SocketConnectInit("CDP-" + shopid);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors InitSocketConnection's client-type check but not its shop-id checks. For client
        /// type "1" it always asks the manager to close, whether or not a channel was opened.
        /// </summary>
        public void SocketConnectionClose()
        {
            if (ClientConfig.Current.ClientType == "1")
            {
                SocketConnectManager.Instance.SocketConnectClose();
            }
        }

        /// <summary>
        /// 保存商家ID到中间服务对应的店铺路径
        /// </summary>
        public void SaveShopIdPushUrl()
        {
            // The whole registration is best effort. Any exception from the ini file, the
            // parameter service or the HTTP post is caught and dropped, and the method returns
            // normally.
            try
            {
                if (ClientConfig.Current.ClientType == "1")
                {
                    string shopid = ServiceProxy.Create<ISysParameterService>().GetSysParmsValue("CDDeliverShopId");
                    if (!string.IsNullOrEmpty(shopid))
                    {
                        var wstest = "true";
                        // A missing ini file is created with WSTest "true", which selects the
                        // first endpoint. After that the file's value is read, and only "false",
                        // in any letter case, switches to the second endpoint.
                        if (!System.IO.File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                        {
                            IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                        }
                        else
                            wstest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");

                        string url = "http://oms.example:8080/MiddleWareService/BDSaveBranchPushUrl";
                        if (wstest.ToLower() == "false")
                        {
                            url = "http://203.0.113.10:8080/MiddleWareService/BDSaveBranchPushUrl";
                        }

                        // The two callback endpoints are on the local machine. The middle service
                        // stores them against the shop id so that order pushes and cancellations
                        // can be routed back to this client.
                        string pushUrl = "http://127.0.0.1:59972/SocketOrderPushServices/CDOrderPushCallback";
                        string cancelPushUrl = "http://127.0.0.1:59972/SocketOrderPushServices/CDOrderCancelCallback";
                        //序列化
                        var postParamenters_obj = new List<object>()
                     {
                         new {CancelPushUrl=cancelPushUrl,PushUrl=pushUrl,Key=shopid,Shopid=ClientConfig.Current.BranchNo,Remark=""}
                     };
                        //创建post参数并发送post
                        string post_params = JsonConvert.SerializeObject(postParamenters_obj);
                        // Posts a one-element JSON array whose objects carry CancelPushUrl,
                        // PushUrl, Key (the delivery shop id), Shopid (the branch number) and an
                        // empty Remark. The response is not read.
                        HttpClient.CreatePostHttpResponse(url, post_params);
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Returns "Sucess" when registration yields a mobile made only of digits, the raw response
        /// text when it has other characters, and "Faile" when the response is empty. Callers must
        /// compare against these exact spellings.
        /// </summary>
        public string RegShop()
        {
            var result = "Sucess";
            var resultmobile = bootUp.RegShop();
            Logger.WriteDaDaLog("达达注册返回结果：" + resultmobile, null);
            if (!string.IsNullOrEmpty(resultmobile))
            {
                // The pattern also accepts an empty string, but that case was already sent to
                // "Faile" above. Only non-empty, all-digit values are stored, so a reply of 12345
                // is saved while "error 12" is returned as the result text.
                if (System.Text.RegularExpressions.Regex.IsMatch(resultmobile, "^[0-9]*$") == true)
                {
                    string cmdText = string.Format("select count(1) From selrofen_sys_parameter where vch_parameter='sys_dadaShopMobile'");
                    using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        // Deletes any existing row and then inserts, so the parameter table keeps
                        // at most one shop-mobile row after a successful registration.
                        int count = Convert.ToInt32(pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text).ToString());
                        if (count > 0)
                        {
                            //说明已经配置过了
                            pgHelper.ExecuteQueryAsSingle(string.Format(" delete From selrofen_sys_parameter where vch_parameter='sys_dadaShopMobile'"), System.Data.CommandType.Text);
                        }
                        // The value can go into the literal unescaped because the regex check
                        // above limits it to digits.
                        cmdText = string.Format("insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('sys_dadaShopMobile','{0}','达达配送用户注册的手机号')", resultmobile);
                        pgHelper.Execute(cmdText);
                        // Updates the in-memory mobile but does not call bootUp.Init. That call
                        // only happens in Init.
                        Mobile = resultmobile;
                    }
                }
                else
                {
                    result = resultmobile;
                }
            }
            else
            {
                result = "Faile";
            }
            return result;
        }


        /// <summary>
        /// 查询运费
        /// </summary>
        public decimal QueryDeliverFee(string receiver_phone, string receiver_name, string receiver_address, decimal cargo_price, string origin_id, out string deliveryNo, out string errorMessage)
        {
            // Stays 0 unless the quote succeeds. The returned fee is deliverFee, while the row's
            // num_fee column gets deliverModel.fee, which is a separate field.
            decimal fee = 0;
            string stradminNo = string.Empty;
            string strErrorMssage = string.Empty;
            try
            {
                Logger.WriteDaDaLog(string.Format("达达查询配送费参数：{0}|{1}|{2}|{3}|{4}|{5}", origin_id, receiver_phone, receiver_name, receiver_address, cargo_price.ToString(), origin_id), null);
                // The two empty strings fill bootUp's parameters in those positions, and the cargo
                // price is sent as text in the current culture's format.
                var result = bootUp.QueryDeliverFee(receiver_phone, receiver_name, receiver_address, "", "", cargo_price.ToString(), origin_id);
                Logger.WriteDaDaLog(string.Format("达达查询配送费返回结果：{0}", result), null);
                DaDaReponse returnResponse = JsonConvert.DeserializeObject<DaDaReponse>(result);
                // A null status or an unparsable reply throws here. The catch below then leaves
                // the fee at 0 and both out values empty.
                if (returnResponse.status.Equals("success"))
                {
                    // The result object is re-serialized and parsed again as DaDaDeliverModel,
                    // turning a loosely typed JSON value into the typed model.
                    DaDaDeliverModel deliverModel = JsonConvert.DeserializeObject<DaDaDeliverModel>(JsonConvert.SerializeObject(returnResponse.result));
                    fee = deliverModel.deliverFee;
                    // Only one of the two branches below writes a row for the quote. This branch
                    // skips the write when a live row already exists.
                    using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        string cmdText = string.Format("select count(1) From t_bt_dada_deliver_master where ch_billno='{0}' and ch_state<>'-1' ", EscapeSql(origin_id));
                        int a = Convert.ToInt32(pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text));
                        // Any existing row for this bill that has not failed, from any courier type,
                        // blocks a new quote. The method then returns 0 with a message, so a bill
                        // is dispatched at most once through this path.
                        if (a > 0)
                        {
                            errorMessage = "已经进行了物流配送,不需要再次配送";
                            deliveryNo = "";
                            // The return here also skips the assignments at the end, so both out
                            // values are set right before it.
                            return 0;
                        }
                        else
                        {
                            // This check only runs when the count above was 0. Only failed rows
                            // (state '-1') for this bill can exist here, and they are removed
                            // before the new row is written.
                            cmdText = string.Format("select count(1) From t_bt_dada_deliver_master where ch_billno='{0}' and (ch_deliveryNo='{1}' or ch_state='-1')", EscapeSql(origin_id), EscapeSql(deliverModel.deliveryNo));
                            int count = Convert.ToInt32(pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text));
                            if (count > 0)
                            {
                                // This message is overwritten at the end of the try block with the
                                // same value, so both paths report returnResponse.msg.
                                strErrorMssage = returnResponse.msg;
                                //说明已经查询过配送费，则先更新
                                pgHelper.ExecuteQueryAsSingle(string.Format("delete From t_bt_dada_deliver_master where ch_billno='{0}' and (ch_deliveryNo='{1}' or ch_state='-1')", EscapeSql(origin_id), EscapeSql(deliverModel.deliveryNo)), System.Data.CommandType.Text);
                            }
                            // Records the quote as a 'DD' row in state '0' with upload flag 'N'.
                            // AddAfterQuery later moves it to '1' or '-1' using the bill and
                            // delivery numbers as the key.
                            cmdText = string.Format("insert into t_bt_dada_deliver_master(ch_billno,ch_payno,num_deliverFee,num_fee,ch_deliveryNo,ch_state,dt_operdate,ch_errorMessage,num_orderamount,ch_receiver_name, ch_receiver_address, ch_receiver_phone,ch_upflag,ch_branchNo,ch_orderType)values('{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}',{8},'{9}','{10}','{11}','N','{12}','DD')",
                                                    EscapeSql(origin_id), "", fee, deliverModel.fee, EscapeSql(deliverModel.deliveryNo), "0",
                                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", cargo_price, EscapeSql(receiver_name), EscapeSql(receiver_address), EscapeSql(receiver_phone), ClientConfig.Current.BranchNo);
                            // If this write throws, the fee has already been set and is still
                            // returned. deliveryNo stays empty because it is only filled after the
                            // database block.
                            pgHelper.Execute(cmdText, System.Data.CommandType.Text, null);
                        }
                    }
                    stradminNo = deliverModel.deliveryNo;
                }
                else
                {
                    // On a failed quote, every row for this bill is deleted, whatever its state or
                    // type, and is replaced by one failure row.
                    using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        string cmdText = string.Format("select count(1) From t_bt_dada_deliver_master where ch_billno='{0}'", EscapeSql(origin_id));
                        int a = Convert.ToInt32(pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text));
                        if (a > 0)
                        {
                            //说明已经查询过配送费，则先更新
                            pgHelper.ExecuteQueryAsSingle(string.Format("delete From t_bt_dada_deliver_master where ch_billno='{0}'", EscapeSql(origin_id)), System.Data.CommandType.Text);
                        }
                        // The failure row stores fee 0 and an empty delivery number. It does not
                        // block a later quote for the same bill, which replaces it.
                        cmdText = string.Format("insert into t_bt_dada_deliver_master(ch_billno,ch_payno,num_deliverFee,num_fee,ch_deliveryNo,ch_state,dt_operdate,ch_errorMessage,num_orderamount,ch_receiver_name, ch_receiver_address, ch_receiver_phone,ch_upflag,ch_branchNo,ch_orderType)values('{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}',{8},'{9}','{10}','{11}','N','{12}','DD')",
                                                EscapeSql(origin_id), "", fee, 0, "", "-1",
                                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(returnResponse.msg), cargo_price, EscapeSql(receiver_name), EscapeSql(receiver_address), EscapeSql(receiver_phone), ClientConfig.Current.BranchNo);
                        pgHelper.Execute(cmdText, System.Data.CommandType.Text, null);
                    }
                }
                // Reached on both success and failure, so errorMessage carries the service message
                // even when a fee was returned.
                strErrorMssage = returnResponse.msg;
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("达达查询配送费", ex);
            }
            deliveryNo = stradminNo;
            errorMessage = strErrorMssage;
            return fee;
        }

        /// <summary>
        /// 餐道推单
        /// </summary>
        public bool CanDaoDeliverSend(string sendOrderInfo, string receiver_phone, string receiver_name, string receiver_address, decimal cargo_price, string origin_id, string isTest, out string errorMessage)
        {
            // Returns true only after the middle service reports success and the local row is
            // written. Every other outcome returns false with a reason in errorMessage, including
            // an exception, whose message is passed through.
            try
            {
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    string cmdText = string.Format("select count(1) From t_bt_dada_deliver_master where ch_billno='{0}' and ch_state<>'-1' ", EscapeSql(origin_id));
                    int a = Convert.ToInt32(pgHelper.ExecuteQueryAsSingle(cmdText, System.Data.CommandType.Text));
                    // Same once-per-bill rule as QueryDeliverFee: a row of any type that has not
                    // failed for this bill stops the submission before anything is sent.
                    if (a > 0)
                    {
                        errorMessage = "已经进行了物流配送,不需要再次配送";
                        return false;
                    }
                    else
                    {
                        string url = "http://oms.example:8080/MiddleWareService/CdDeliveryOrderSub";
                        // Unlike SaveShopIdPushUrl, the endpoint choice comes from the caller's
                        // isTest value. Only "false", in any letter case, selects the second
                        // endpoint, and a null isTest throws and is reported through the catch.
                        if (isTest.ToLower() == "false")
                        {
                            url = "http://203.0.113.10:8080/MiddleWareService/CdDeliveryOrderSub";
                        }
                        // sendOrderInfo is posted exactly as given, so the caller is responsible
                        // for its JSON content.
                        string resultResponse = HttpClient.CreatePostHttpResponse(url, sendOrderInfo);
                        CanDaoDeliverOrderResponse<string> result = JsonConvert.DeserializeObject<CanDaoDeliverOrderResponse<string>>(resultResponse);
                        if (result != null)
                        {
                            // Success is the ErrorCode "sucess" compared case-insensitively. A
                            // null ErrorCode throws and is reported through the catch.
                            if (result.ErrorCode.ToLower() == "sucess")
                            {
                                // The 'CD' row starts with fee 0, an empty delivery number and
                                // state '0'. The external order id returned by the service goes
                                // into ch_extOrderId, which is the key UpdateCDDeliverOrder and
                                // GetCDDeliverNoSendOrder use.
                                cmdText = string.Format(@"insert into t_bt_dada_deliver_master(
                            ch_billno,
                            ch_payno,
                            num_deliverFee,
                            num_fee,
                            ch_deliveryNo,
                            ch_state,
                            dt_operdate,
                            ch_errorMessage,
                            num_orderamount,
                            ch_receiver_name, 
                            ch_receiver_address, 
                            ch_receiver_phone,
                            ch_upflag,
                            ch_branchNo,
                            ch_orderType,ch_extOrderId)values('{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}',{8},'{9}','{10}','{11}','N','{12}','CD','{13}')",
                                                 EscapeSql(origin_id), "", 0, 0, "", "0",
                                                 DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(result.ErrorMessage), cargo_price, EscapeSql(receiver_name), EscapeSql(receiver_address), EscapeSql(receiver_phone), ClientConfig.Current.BranchNo, EscapeSql(result.Result));
                                // Earlier failed rows for the bill are removed before the new row
                                // is inserted. Because the new row is in state '0', this delete
                                // cannot remove it.
                                pgHelper.Execute(string.Format("delete From t_bt_dada_deliver_master where ch_billno='{0}' and ch_state='-1'", EscapeSql(origin_id)), System.Data.CommandType.Text, null);
                                pgHelper.Execute(cmdText, System.Data.CommandType.Text, null);
                                errorMessage = "操作成功";
                                return true;
                            }
                            else
                            {
                                errorMessage = result.ErrorMessage;
                                return false;
                            }
                        }
                        else
                        {
                            errorMessage = "请求服务器失败";
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("餐道查询配送费", ex);
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        public void UpdateCDDeliverOrder(string param)
        {
            // Parses a status push for a 'CD' order and updates the matching row by external order
            // id. Any parse or database error is caught and ignored.
            try
            {
                var reParam = JsonConvert.DeserializeObject<CanDaoDeliverOrderStatus>(param);
                string cmdText = string.Empty;
                Dictionary<string, DbParameter[]> dic = new Dictionary<string, DbParameter[]>();

                // Status "5" fills in the fee, the delivery number and the delivery system type
                // and name, and sets state '1'. Statuses "15" and "-4" set state '-1' with a fixed
                // message.
                if (reParam.DeliveryStatus == "5")
                {
                    // The fee is parsed and printed with the invariant culture, so a value like
                    // "12.5" keeps its decimal point whatever the machine's regional settings.
                    cmdText = string.Format(@"update t_bt_dada_deliver_master set  num_deliverFee={0},ch_deliveryNo='{1}',ch_state='1',ch_deliverSysType='{3}',ch_deliverSysName='{4}'  where ch_extOrderId='{2}' and ch_orderType='CD';   ",
                   Convert.ToDecimal(reParam.DeliveryFee, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), EscapeSql(reParam.DeliveryOrderNo), EscapeSql(reParam.OrderId), EscapeSql(reParam.DeliverySysType), EscapeSql(reParam.DeliverySysName));
                }
                else if (reParam.DeliveryStatus == "15")
                {
                    cmdText = string.Format(@"update t_bt_dada_deliver_master set  ch_errorMessage='{1}',ch_state='-1' where ch_extOrderId='{0}' and ch_orderType='CD';   ", EscapeSql(reParam.OrderId), "已取消");
                }
                else if (reParam.DeliveryStatus == "-4")
                {
                    cmdText = string.Format(@"update t_bt_dada_deliver_master set  ch_errorMessage='{1}',ch_state='-1' where ch_extOrderId='{0}' and ch_orderType='CD';   ", EscapeSql(reParam.OrderId), "分配物流超时");
                }
                if (!dic.Keys.Contains(cmdText))
                {
                    dic.Add(cmdText, null);
                }
                // The statement is run through the dictionary form of ExecuteNonQuery with null
                // parameters.
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    pgHelper.ExecuteNonQuery(dic);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 修改微信配送订单状态
        /// </summary>
        public void UpdateWXDeliveryOrderStatus(string billno, int order_status, string transporter_name, string transporter_phone)
        {
            // Created outside the try block, so an exception from this constructor reaches the
            // caller instead of being logged.
            var commonService = new CommonService();
            try
            {
                string ch_state = "1";
                // Statuses 20000, 20001 and 90000 mark the row as failed ('-1'), and every other
                // status marks it '1'. For example, 20001 gives '-1' while 20002 gives '1'.
                if (order_status == 20000 || order_status == 20001 || order_status == 90000)
                {
                    ch_state = "-1";
                }
                string statusText = commonService.getWxDeliveryStatus(order_status);
                // Matches on ch_billno alone, so every row for the bill is updated whatever its
                // order type. The numeric status and its text from getWxDeliveryStatus are stored
                // alongside the courier's name and phone.
                string sqlStr = $@" update t_bt_dada_deliver_master 
                                                set ch_state = '{ch_state}',order_status = '{order_status}', transporter_name = '{EscapeSql(transporter_name)}', transporter_phone = '{EscapeSql(transporter_phone)}', order_status_txt = '{EscapeSql(statusText)}' 
                                                where ch_billno = '{EscapeSql(billno)}' ";
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    pgHelper.ExecuteNonQuery(sqlStr, CommandType.Text);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("UpdateWXDeliverOrderStatus 发生异常！", ex);
            }
        }

        /// <summary>
        /// 获取配送单未同步订单
        /// </summary>
        public List<string> GetCDDeliverNoSendOrder()
        {
            // Lists the external order ids of 'CD' rows still in state '0', which are submissions
            // that UpdateCDDeliverOrder has not yet confirmed or failed. A null table or any error
            // yields an empty list.
            try
            {
                List<string> result = new List<string>();
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    string cmdText = string.Format("select ch_extOrderId From t_bt_dada_deliver_master where ch_state='0' and ch_orderType='CD'");
                    var table = pgHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text);
                    if (table != null)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            result.Add(row["ch_extOrderId"].ToString());
                        }
                    }
                }
                return result;
            }
            catch
            {
                return new List<string>();
            }
        }


        /// <summary>
        /// 重新发送请求
        ///  status success fail
        /// </summary>
        public DaDaReponse AddAfterQuery(string deliveryNo, string ch_billno)
        {
            // This default object is what gets returned if the exception happens before the
            // service reply is parsed. The catch fills in its failure fields.
            var returnResponse = new DaDaReponse();
            try
            {
                var result = bootUp.AddAfterQuery(deliveryNo);
                Logger.WriteDaDaLog(string.Format("发送达达配送订单返回结果：{0}", result), null);
                returnResponse = JsonConvert.DeserializeObject<DaDaReponse>(result);
                string cmdText = string.Empty;
                // Confirms the row keyed by bill and delivery number as state '1'. The row
                // QueryDeliverFee wrote must exist for the update to affect anything.
                if (returnResponse.status.Equals("success"))
                {
                    cmdText = string.Format("update  t_bt_dada_deliver_master set ch_state='1'  where ch_billno='{0}' and ch_deliveryNo='{1}'", EscapeSql(ch_billno), EscapeSql(deliveryNo));
                }
                else
                {
                    // A failure with code "2064" builds no SQL, so the row keeps its current
                    // state. Every other failure code marks the row '-1' and stores the service
                    // message.
                    if (returnResponse.code != "2064")
                    {
                        cmdText = string.Format("update  t_bt_dada_deliver_master set ch_state='-1',ch_errorMessage='{2}'  where ch_billno='{0}' and ch_deliveryNo='{1}'", EscapeSql(ch_billno), EscapeSql(deliveryNo), EscapeSql(returnResponse.msg));
                    }
                }
                // The empty check stops a database call when the "2064" case produced no
                // statement.
                if (!string.IsNullOrEmpty(cmdText))
                {
                    using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                    {
                        pgHelper.Execute(cmdText, CommandType.Text, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers see status "faile" and code "-1" on an exception, next to the service's
                // own "success" and failure values.
                returnResponse.status = "faile";
                returnResponse.code = "-1";
                returnResponse.msg = ex.Message;
                Logger.WriteDaDaLog("发送达达配送订单", ex);
            }
            return returnResponse;
        }


        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="status">空为所有</param>
        public DataTable GetDeliverData(string beginDate, string endDate, string status, string filter = "")
        {
            // Returns an empty table, not null, when the query fails. The inner join with
            // selrofen_u_togo hides delivery rows whose bill has no takeaway record.
            DataTable dt = new DataTable();
            try
            {
                // All three queries bound both the start date and the end date.
                string cmdText = string.Format(@"select dm.ch_billno,
                                                    ch_deliveryno,
                                                    num_deliverFee,
                                                    dm.dt_operdate,
                                                    dm.num_orderAmount as num_cost,
                                                    case when dm.ch_state='1' then '成功出单' else ch_errorMessage end as ch_errorMessage,
                                                    dm.ch_state,
                                                    dm.ch_receiver_name,
                                                    dm.ch_receiver_address,
                                                    dm.ch_receiver_phone,
                                                    dm.ch_orderType,
                                                    case when dm.ch_orderType='WX' then '微信同城' 
                                                         when dm.ch_orderType='CD' then '餐道' 
                                                         else '达达' 
                                                    end  as orderTypeText,
                                                    dm.order_status,
                                                    dm.ch_extOrderId
                                                From t_bt_dada_deliver_master dm
                                                     inner join selrofen_u_togo as  tt on dm.ch_billno=tt.ch_billno
                                                where dm.ch_state='{1}' and dm.dt_operdate>='{0}' and dm.dt_operdate::date<='{2}'::date", EscapeSql(beginDate), EscapeSql(status), EscapeSql(endDate));
                // An empty status switches to the all-states query. A non-empty filter is only
                // applied in that case, so a filter given together with a status is ignored.
                if (status == "")
                {

                    // Restricts to the three states the code writes, so rows with any other state
                    // never appear in an unfiltered list.
                    cmdText = string.Format(@"select dm.ch_billno,
                                                    ch_deliveryno,
                                                    num_deliverFee,
                                                    dm.dt_operdate,
                                                    dm.num_orderAmount as num_cost,
                                                    case when dm.ch_state='1' then '成功出单' else ch_errorMessage end as ch_errorMessage,
                                                    dm.ch_state,
                                                    dm.ch_receiver_name,
                                                    dm.ch_receiver_address,
                                                    dm.ch_receiver_phone,
                                                    dm.ch_orderType, 
                                                    case when dm.ch_orderType='WX' then '微信同城'
                                                         when dm.ch_orderType='CD' then '餐道' 
                                                         else '达达'
                                                    end  as orderTypeText,
                                                    dm.order_status,
                                                    dm.ch_extOrderId
                                            From t_bt_dada_deliver_master dm
                                                 inner join selrofen_u_togo as  tt on dm.ch_billno=tt.ch_billno
                                            where dm.ch_state in('0','1','-1') and dm.dt_operdate>='{0}' and dm.dt_operdate::date<='{1}'::date", EscapeSql(beginDate), EscapeSql(endDate));
                    if (!string.IsNullOrEmpty(filter))
                    {

                        // The filter is a substring match against either the delivery number or
                        // the receiver phone. The escaped text goes inside a LIKE pattern, so any
                        // % or _ it contains still acts as a wildcard.
                        cmdText = string.Format(@"select dm.ch_billno,
                                                    ch_deliveryno,
                                                    num_deliverFee,
                                                    dm.dt_operdate,
                                                    dm.num_orderAmount as num_cost,
                                                    case when dm.ch_state='1' then '成功出单' else ch_errorMessage end as ch_errorMessage,
                                                    dm.ch_state,
                                                    dm.ch_receiver_name,
                                                    dm.ch_receiver_address,
                                                    dm.ch_receiver_phone,
                                                    dm.ch_orderType, 
                                                    case when dm.ch_orderType='WX' then '微信同城'
                                                         when dm.ch_orderType='CD' then '餐道' 
                                                         else '达达' 
                                                    end  as orderTypeText,
                                                    dm.order_status,
                                                    dm.ch_extOrderId
                                            From t_bt_dada_deliver_master dm
                                                 inner join selrofen_u_togo as  tt on dm.ch_billno=tt.ch_billno
                                            where dm.ch_state in('0','1','-1') 
                                                  and dm.dt_operdate>='{0}' 
                                                  and dm.dt_operdate::date<='{2}'::date
                                                  and (ch_deliveryno like '%{1}%' or dm.ch_receiver_phone like '%{1}%')", EscapeSql(beginDate), EscapeSql(filter), EscapeSql(endDate));
                    }
                }
                // If the query fails, the empty table created above is returned and the error goes
                // to the log.
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    dt = pgHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("查询达达配送订单", ex);
            }
            return dt;
        }


        /// <summary>
        /// 获取订单信息
        /// </summary>
        public DataTable GetDeliverDataByBillNo(string billNo)
        {
            // Same empty-table-on-error rule as GetDeliverData. This query has no state or date
            // filter, returns every joined row for the bill, and adds ch_deliverSysName in place
            // of order_status.
            DataTable dt = new DataTable();
            try
            {

                string cmdText = string.Format(@"select 
                                                    dm.ch_billno,
                                                    ch_deliveryno,
                                                    num_deliverFee,
                                                    dm.dt_operdate,
                                                    dm.num_orderAmount as num_cost,
                                                    case when dm.ch_state='1' then '成功出单' else ch_errorMessage end as ch_errorMessage,
                                                    dm.ch_state,
                                                    dm.ch_receiver_name,
                                                    dm.ch_receiver_address,
                                                    dm.ch_receiver_phone,
                                                    dm.ch_orderType, 
                                                    case when dm.ch_orderType='WX' then '微信同城'
                                                         when dm.ch_orderType='CD' then '餐道' 
                                                         else '达达' 
                                                    end  as orderTypeText,
                                                    dm.ch_extOrderId,dm.ch_deliverSysName
                                                    From t_bt_dada_deliver_master dm 
                                                    inner join selrofen_u_togo as  tt on dm.ch_billno=tt.ch_billno
                                                    where dm.ch_billno='{0}'", EscapeSql(billNo));
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    dt = pgHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("查询达达配送订单", ex);
            }
            return dt;
        }

        /// <summary>
        /// 查询是否使用达达配送
        /// </summary>
        public bool CheckIsUseDaDa()
        {
            // Always true, with no configuration or database lookup.
            return true;
        }

        /// <summary>
        /// 查询配送状态
        /// </summary>
        public string OrderStatusQuery(string ch_billno)
        {
            // Returned unchanged when the reply is empty, when parsing throws, or when status is
            // null and throws.
            string re = "暂未查询到状态信息";
            try
            {
                var result = bootUp.OrderStatusQuery(ch_billno);
                Logger.WriteDaDaLog(string.Format("查询配送情况返回结果：{0}", result), null);
                if (!string.IsNullOrEmpty(result))
                {
                    var returnResponse = JsonConvert.DeserializeObject<DaDaReponse>(result);
                    if (returnResponse.status.Equals("success"))
                    {
                        DaDaDeliverStatusModel statusModel = JsonConvert.DeserializeObject<DaDaDeliverStatusModel>(JsonConvert.SerializeObject(returnResponse.result));
                        // Builds a pipe-separated summary. Status 3 with message m begins
                        // "当前订单状态:3【配送中：m】" and is followed by the send time.
                        re = string.Format("当前订单状态:{0}【{1}】", statusModel.statusCode, StatusCodeToString(statusModel.statusCode) + "：" + statusModel.statusMsg);
                        re += "|发单时间:" + statusModel.createTime;
                        // Each optional part is added only when its field is non-empty, so an
                        // order that has not yet been picked up has no courier or time entries.
                        if (!string.IsNullOrEmpty(statusModel.transporterName))
                        {
                            re += "|骑手姓名:" + statusModel.transporterName;
                        }
                        if (!string.IsNullOrEmpty(statusModel.transporterPhone))
                        {
                            re += "|骑手电话:" + statusModel.transporterPhone;
                        }
                        if (!string.IsNullOrEmpty(statusModel.acceptTime))
                        {
                            re += "|接单时间:" + statusModel.acceptTime;
                        }
                        if (!string.IsNullOrEmpty(statusModel.fetchTime))
                        {
                            re += "|取货时间:" + statusModel.fetchTime;
                        }
                        if (!string.IsNullOrEmpty(statusModel.finishTime))
                        {
                            re += "|送达时间:" + statusModel.finishTime;
                        }
                        if (!string.IsNullOrEmpty(statusModel.cancelTime))
                        {
                            re += "|取消时间:" + statusModel.cancelTime;
                        }
                        if (!string.IsNullOrEmpty(statusModel.orderFinishCode))
                        {
                            re += "|收货码:" + statusModel.orderFinishCode;
                        }
                        // The penalty part appears only for a positive deduction, so a zero fee
                        // adds nothing.
                        if (statusModel.deductFee > 0)
                        {
                            re += "|违约金:" + statusModel.deductFee.ToString();
                        }
                    }
                    else
                    {
                        // On a non-success status the service message replaces the whole summary.
                        re = returnResponse.msg;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("查询达达配送状态", ex);
            }
            return re;
        }

        /// <summary>
        /// Returns display lines of the form time—message for a 'CD' order. Failures come back as
        /// list entries instead of exceptions, so the caller shows whatever the list holds.
        /// </summary>
        public List<string> CanDaoDeliverStatusQuery(string onlineShopId, string extorderId, string isTest)
        {
            List<string> resultList = new List<string>();
            try
            {
                string url = "http://oms.example:8080/MiddleWareService/CdDeliveryOrderStatusQuery";
                if (isTest.ToLower() == "false")
                {
                    url = "http://203.0.113.10:8080/MiddleWareService/CdDeliveryOrderStatusQuery";
                }
                // Source "NORVANIX" is sent on every query. The field names are the ones the middle
                // service reads, so renaming the anonymous type's properties changes the request.
                string resultResponse = HttpClient.CreatePostHttpResponse(url, JsonConvert.SerializeObject(new { OnlineShopid = onlineShopId, Extorderid = extorderId, Source = "NORVANIX" }));
                // The Result payload is typed as object here, then re-serialized and parsed again
                // as a list of CanDaoDeliverStatus entries.
                CanDaoDeliverOrderResponse<object> result = JsonConvert.DeserializeObject<CanDaoDeliverOrderResponse<object>>(resultResponse);
                if (result != null)
                {
                    if (result.ErrorCode.ToLower() == "sucess")
                    {
                        var resultStr = JsonConvert.SerializeObject(result.Result);
                        List<CanDaoDeliverStatus> statusList = JsonConvert.DeserializeObject<List<CanDaoDeliverStatus>>(resultStr);
                        // A null list gives a placeholder entry, but an empty JSON array gives an
                        // empty list with no entries at all.
                        if (statusList != null)
                        {
                            statusList.ForEach(item =>
                            {
                                // OperTime is parsed with Convert.ToDateTime in the current
                                // culture. A value that does not parse throws, and only the
                                // exception message ends up in the list.
                                resultList.Add(Convert.ToDateTime(item.OperTime).ToString("yyyy-MM-dd HH:mm:ss") + "—" + item.Message);
                            });
                        }
                        else
                        {
                            resultList.Add("暂未查询到配送状态");
                        }
                    }
                    else
                    {
                        resultList.Add("中间服务返回：" + result.ErrorMessage);
                    }
                }
                else
                {
                    resultList.Add("暂未查询到配送状态");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDaDaLog("查询餐道配送状态", ex);
                resultList.Add(ex.Message);
            }
            return resultList;
        }
        /// <summary>
        /// 获取订单的收货人信息
        /// </summary>
        public void GetWaiMaiOrderLongitudeOrLatitude(string billno, out string longitude, out string latitude)
        {
            // Both out values stay empty when there is no row or the query fails. A database NULL
            // also becomes an empty string through ToString.
            string longitudeStr = string.Empty;
            string latitudeStr = string.Empty;

            try
            {
                // Only the first matching row is read, and limit 1 makes the choice among several
                // rows unspecified.
                string cmdText = string.Format("select longitude,latitude From selrofen_bt_wct3_deliver_other where ch_billno='{0}' limit 1", EscapeSql(billno));
                using (var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    DataTable otherOrderInfoDT = pgHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text);
                    if (otherOrderInfoDT != null && otherOrderInfoDT.Rows.Count > 0)
                    {
                        if (otherOrderInfoDT.Rows[0]["longitude"] != null)
                        {
                            longitudeStr = otherOrderInfoDT.Rows[0]["longitude"].ToString();
                        }

                        if (otherOrderInfoDT.Rows[0]["latitude"] != null)
                        {
                            latitudeStr = otherOrderInfoDT.Rows[0]["latitude"].ToString();
                        }

                        
                    }
                }
            }
            catch
            {

            }

            // The out parameters are assigned after the try block, so they are set on every path,
            // including the silent catch.
            longitude = longitudeStr;
            latitude = latitudeStr;
        }

        /// <summary>
        /// Maps the numeric status from OrderStatusQuery to its label. Codes with no case, such as
        /// 6, fall to the default "未知".
        /// </summary>
        private string StatusCodeToString(int statusCode)
        {
            string re = "";
            switch (statusCode)
            {
                case 1:
                    re = "待接单";
                    break;
                case 2:
                    re = "待取货";
                    break;
                case 3:
                    re = "配送中";
                    break;
                case 4:
                    re = "已完成";
                    break;
                case 5:
                    re = "已取消";
                    break;
                case 7:
                    re = "已过期";
                    break;
                case 8:
                    re = "指派单";
                    break;
                case 9:
                    re = "妥投异常之物品返回中";
                    break;
                case 10:
                    re = "妥投异常之物品返回完成";
                    break;
                case 1000:
                    re = "系统故障订单发布失败";
                    break;
                default:
                    re = "未知";
                    break;
            }
            return re;
        }
        #endregion

        #endregion
    }
}
