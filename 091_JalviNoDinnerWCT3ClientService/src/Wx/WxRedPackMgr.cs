/*
 * Pays money to WeChat users through WeChat Pay in three ways: staff red packets, customer red
 * packets tied to bills, and cash withdrawals to a user's wallet. DoWorkEmp and DoWorkNormal read
 * pending records from the injected IRedPackClientService, look up each recipient's appid and
 * openid through the shop's HTTP API, send the packet, and write the outcome back through the same
 * service. SendCash keeps a per-trade record through the service, posts a signed XML request with
 * the merchant client certificate, and records success or failure from the XML reply. All payment
 * calls take the merchant settings from Getcfg, which caches them in a static field until
 * RemoveCfg clears it.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using Senparc.Weixin.TenPay.V3;
using Senparc.Weixin.TenPay;
using Newtonsoft.Json;
using Senparc.CO2NET.ExtensionEntities;
using Senparc.CO2NET.Exceptions;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using System.Net.Http;
using Senparc.Weixin.TenPayLib;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace JalviNo.Dinner.WCT3.ClientService.Wx
{
    /// <summary>
    /// Stateless static helper; the only shared state is the resolved service, the withdrawal lock
    /// and the cached configuration.
    /// </summary>
    public class WxRedPackMgr
    {
        /// <summary>
        /// Resolved once when the type is first used, so the container must already have an
        /// IRedPackClientService registered by then.
        /// </summary>
        static IRedPackClientService service = ServiceContainer.ClientServiceContainer.Instance.GetService<IRedPackClientService>();
        /// <summary>
        /// Serializes SendCash across threads so that two calls with the same trade id cannot both
        /// pass the duplicate check and both pay.
        /// </summary>
        static object SEND_CASH_LOCK_ITEM = new object();
        /// <summary>
        /// Cached merchant configuration; null means not loaded yet. SendCash reads this field
        /// directly after calling Getcfg, so it relies on Getcfg having filled it.
        /// </summary>
        public static RedPacketConfigModel cfg = null;
        /// <summary>
        /// 发送员工红包
        /// </summary>
        public static void DoWorkEmp()
        {
            // The shop id becomes a prefix of each merchant bill number, so bill numbers from
            // different shops stay distinct.
            string shopId = ClientContext.Current.ShopId;
            var config = Getcfg();
            // An empty merchant name is treated as "payment not configured" and the whole batch is
            // skipped without logging.
            if (String.IsNullOrEmpty(config.merchantName))
            {
                return;
            }
            if (!config.enable)
                return;
            // Each record is handled on its own; an exception thrown for one record stops the
            // ForEach and leaves the later records unsent.
            List<EmployeeRedPackage> list = service.GetEmployeeRedPackage();
            list.ForEach(p =>
            {
                // Runs before the recipient lookup and the send, so it is recorded even when the
                // lookup fails or the send throws.
                service.RedPagageCntUpdate(p.redpagno);
                // Example: shop "S01" and record "123" give bill number "S01123". The same record
                // therefore always produces the same bill number when it is sent again.
                var redPagno = shopId + p.redpagno;
                // The staff overload takes the record's openid field and passes it to the API as
                // the sxid path segment. A failed or empty API result gives null, and a thrown
                // exception gives an empty object, so both cases land in the check below.
                var info = GetRecipientInfo(shopId, p.openid);
                if (info == null || String.IsNullOrEmpty(info.AppId) || String.IsNullOrEmpty(info.OpenId))
                {
                    ClientLogger.Error(string.Format("获取员工openid,appid失败,员工sxid：{0}", p.openid), null);
                    // Marks the record failed with status "0" and the lookup message, so the
                    // failure is kept in storage rather than only in the log.
                    service.EmpRedPagageUpdate("0", "获取员工openid,appid失败", p.redpagno, redPagno);
                }
                else
                {

                    // Converts yuan to fen for the API. The int cast drops any fraction of a fen;
                    // for example 12.345 becomes 1234.
                    var res = SendRedPack(config, info.AppId, info.OpenId, (int)(p.redpagamt * 100), "员工红包", "员工红包活动", "员工红包备注", redPagno);
                    // Status "1" is written only when the business result code reports success;
                    // otherwise "0" is written together with the gateway's return_msg.
                    service.EmpRedPagageUpdate(res.ResultCodeSuccess ? "1" : "0", res.return_msg, p.redpagno, redPagno);
                }
            });
        }

        public static void DoWorkNormal()
        {
            // Same gating as DoWorkEmp: a missing merchant name or a disabled config ends the run
            // before any record is read.
            string shopId = ClientContext.Current.ShopId;
            var config = Getcfg();
            if (String.IsNullOrEmpty(config.merchantName))
            {
                return;
            }
            if (!config.enable)
                return;
            List<WXRedPackage> list = service.GetWXRedPackage();
            list.ForEach(p =>
            {
                // Runs for every record before the lookup, keyed by branch and pay number,
                // whatever the send result turns out to be.
                service.WXRedPagageCntUpdate(p.ch_branchno, p.ch_payno);
                var redPagno = shopId + p.ch_payno;
                // The customer overload identifies the recipient by branch, bill and pay number,
                // and it trims those three values before building the request path.
                var info = GetRecipientInfo(shopId, p.ch_branchno, p.orderno, p.ch_payno);
                // Also requires SxId, because SxId is written into the detail record on success.
                // When this check fails, only a log line is written and the record's flags are
                // left untouched.
                if (info == null || String.IsNullOrEmpty(info.AppId) || String.IsNullOrEmpty(info.OpenId) || String.IsNullOrEmpty(info.SxId))
                {
                    ClientLogger.Error(string.Format("获取会员openid,appid失败,payno:{0},billno:{1},branchno:{2}", p.ch_payno, p.orderno, p.ch_branchno), null);
                }
                else
                {
                    // With more than two persons the amount is sent as one group packet split
                    // among int_person people. One or two persons get a single normal packet for
                    // the whole amount.
                    if (p.int_person > 2)
                    {
                        // The total amount is given in fen and int_person becomes the number of
                        // recipients of the group packet.
                        var res = SendShareRedPack(config, info.AppId, info.OpenId, (int)(p.num_redpacket * 100), p.int_person, "消费红包", "消费红包活动", "消费红包备注", redPagno);
                        ClientLogger.Info(string.Format("红包发送结果{0}，Msg：{1}", res.ResultCodeSuccess, res.return_msg));
                        // Flags are written only on success, so a failed send leaves the bill
                        // unflagged and only the log records the failure.
                        if (res.ResultCodeSuccess)
                        {
                            service.WXRedPagageFlag(p.ch_branchno, p.ch_payno);//更新结账表为1
                            // The detail row stores the amount in yuan as read from the record,
                            // and it stores the member SxId returned by the lookup.
                            service.WXRedPagageDetailFlag(p.ch_branchno, p.ch_payno, p.orderno, 1, p.num_redpacket, res.ResultCodeSuccess ? "1" : "0", info.SxId);
                        }
                    }
                    else
                    {

                        // Same conversion and bill number as the group branch, but sent as a
                        // single normal packet.
                        var res = SendRedPack(config, info.AppId, info.OpenId, (int)(p.num_redpacket * 100), "消费红包", "消费红包活动", "消费红包备注", redPagno);
                        ClientLogger.Info(string.Format("红包发送结果{0}，Msg：{1}", res.ResultCodeSuccess, res.return_msg));
                        if (res.ResultCodeSuccess)
                        {
                            service.WXRedPagageFlag(p.ch_branchno, p.ch_payno);//更新结账表为1
                            service.WXRedPagageDetailFlag(p.ch_branchno, p.ch_payno, p.orderno, 1, p.num_redpacket, res.ResultCodeSuccess ? "1" : "0", info.SxId);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 提现操作
        /// </summary>
        /// <param name="tradeid"></param>
        /// <param name="appid"></param>
        /// <param name="sub_openid"></param>
        /// <param name="amt"></param>
        /// <param name="sxid"></param>
        /// <param name="memberno"></param>
        /// <param name="membername"></param>
        /// <param name="isretry"></param>
        /// <returns></returns>
        public static APIResult SendCash(string tradeid, string appid, string sub_openid, decimal amt, string sxid, string memberno, string membername, bool isretry)
        {
            // The result defaults to the APIResult defaults and is filled in on each return path.
            APIResult result = new APIResult();
            string shopid = ClientContext.Current.ShopId;
            ClientLogger.Info(string.Format("Call SendCash {0},{1},{2}", appid, sub_openid, amt));
            var config = Getcfg();
            // A trade id is required because it is the key for duplicate detection and becomes
            // partner_trade_no in the payment request.
            if (String.IsNullOrEmpty(tradeid))
            {
                result.State = false;
                result.Msg = "交易号不能为空，无法提现";
                ClientLogger.Error(result.Msg, null);
                return result;
            }

            if (String.IsNullOrEmpty(cfg.merchantName))
            {
                result.State = false;
                result.Msg = "未配置支付信息，无法提现";
                ClientLogger.Error(result.Msg, null);
                return result;
            }

            // Everything from the duplicate lookup to the recorded outcome runs under the lock,
            // including the network call, so concurrent withdrawals run strictly one after
            // another.
            lock (SEND_CASH_LOCK_ITEM)
            {
                //先查
                JalviNo.Dinner.SocketMiddleware.Model.SendCashRecord cashinfo = service.GetSendCashTradeInfoForSuccess(tradeid);
                // An existing record that is not in state "1" is treated as an earlier failed
                // attempt and is paid again under the same trade id.
                if (cashinfo != null)
                {
                    if (cashinfo.state == "1")
                    {
                        result.Msg = "提现已成功提交,请勿重复提交";
                        result.State = false;
                        return result;
                    }
                    // A retry ignores the amount passed by the caller and pays the stored amount,
                    // so a retry cannot change the sum.
                    if (isretry)
                    {
                        //如果失败了重试，直接使用已存储的金额重试，不用再写数据
                        amt = cashinfo.amount;
                    }
                    //已存储的记录，状态不为成功的算作失败，重新发送
                }
                else
                {
                    // A retry needs an earlier record, because the stored amount is what gets
                    // paid.
                    if (isretry)
                    {
                        result.Msg = "未查到提现记录";
                        result.State = false;
                        return result;
                    }
                    // A first attempt stores a pending record in state "0" before any money moves.
                    // If that write fails, its result is returned and no payment is tried.
                    var model_submit = new JalviNo.Dinner.SocketMiddleware.Model.SendCashRecord();
                    model_submit.sxid = sxid;
                    model_submit.tradeid = tradeid;
                    model_submit.membername = membername;
                    model_submit.memberno = memberno;
                    model_submit.openid = sub_openid;
                    model_submit.appid = appid;
                    model_submit.amount = amt;
                    model_submit.state = "0";

                    var subres = service.SubCashAmount(model_submit);
                    if (!subres.State)
                        return subres;
                    //提交服务端
                }


                // Runs after the record lookup or insert, so on a retry it checks the stored
                // amount rather than the amount passed in.
                if (amt < 0.3M)
                {
                    result.State = false;
                    result.Msg = "最小提现金额不能少于0.3元";
                    ClientLogger.Error(result.Msg, null);
                    return result;
                }

                string mch_appid = appid;//微信分配的公众账号ID（企业号corpid即为此appId）
                string mchid = config.mchId;//微信支付分配的商户号
                string device_info = "";
                string nonce_str = "";//随机字符串
                string sign = "";//签名
                string partner_trade_no = tradeid;//商户订单号，不超过30位
                string openid = sub_openid;//用户openid
                string check_name = "NO_CHECK";//校验用户姓名选项
                string re_user_name = "";//收款用户姓名 可选
                // Convert.ToInt32 on a decimal rounds to the nearest fen, with ties to the even
                // value. For example 1.005 yuan becomes 100.5 and rounds to 100 fen, while 1.015
                // becomes 101.5 and rounds to 102.
                int amount = Convert.ToInt32(amt * 100);//付款金额  
                string desc = ("来接住");//企业付款描述信息 //红包描述
                string spbill_create_ip = "127.0.0.1";//调用接口的机器IP地址

                // Every parameter must be set before the signature is computed, because the
                // signature covers the parameters present at that moment. Adding one afterwards
                // would make the gateway reject the request.
                RequestHandler packageReqHandler = new RequestHandler();
                nonce_str = TenPayV3Util.GetNoncestr();
                packageReqHandler.SetParameter("mch_appid", appid);
                packageReqHandler.SetParameter("mchid", mchid);
                packageReqHandler.SetParameter("device_info", device_info);
                packageReqHandler.SetParameter("nonce_str", nonce_str);
                packageReqHandler.SetParameter("partner_trade_no", partner_trade_no);
                packageReqHandler.SetParameter("openid", openid);
                packageReqHandler.SetParameter("check_name", check_name);
                packageReqHandler.SetParameter("re_user_name", re_user_name);
                packageReqHandler.SetParameter("amount", amount.ToString());
                packageReqHandler.SetParameter("desc", desc);
                packageReqHandler.SetParameter("spbill_create_ip", spbill_create_ip);

                // MD5 signature over the set parameters, with the merchant API key appended under
                // the name "key".
                sign = packageReqHandler.CreateMd5Sign("key", config.tenpayKey, WorkPaySignType.None);
                // The signature itself is added last, so it is not part of the signed content.
                packageReqHandler.SetParameter("sign", sign);

                // Serializes all parameters, including sign, into the XML body the gateway
                // expects.
                string data = packageReqHandler.ParseXML();//获取最终请求字符串

                var url = "https://api.mch.weixin.qq.com/mmpaymkttransfers/promotion/transfers";
                var certPath = config.certPath;
                // The certificate file's password is the merchant id, the same convention noted in
                // SendNGroupRedPack.
                var certPassword = mchid;

                // Loads the merchant client certificate with its private key. A wrong path or
                // password throws here, after the pending record has already been stored.
                var cert = new X509Certificate2(certPath, certPassword, X509KeyStorageFlags.MachineKeySet);//指定密钥集为机器密钥集

                // Uses the library's XmlDocument subclass to parse the reply.
                XmlDocument res = new XmlDocument_XxeFixed();

                // Sets a process-wide callback, so it applies to every HTTPS request made through
                // ServicePointManager in this process, not only this one. The callback accepts
                // only certificates with no policy errors.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // The transfer endpoint requires mutual TLS, so the certificate is attached to the
                // request.
                request.ClientCertificates.Add(cert);
                request.Method = "post";

                var postdata = Encoding.UTF8.GetBytes(data);
                request.ContentLength = postdata.Length;

                // The body is written in full and the stream closed before GetResponse is called,
                // so the request completes before the reply is read.
                Stream outstream = request.GetRequestStream();
                outstream.Write(postdata, 0, postdata.Length);
                outstream.Close();

                // Any network error, non-success HTTP status or malformed XML throws out of
                // SendCash. The record then stays in state "0" and can be retried.
                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                using (var responseStream = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseJson = responseStream.ReadToEnd();
                    // The reply body is XML despite the variable name. Each field below is read
                    // only if its node exists.
                    res.LoadXml(responseJson);
                }
                // Releases the certificate's resources once the exchange is done.
                cert.Reset();

                //返回结果
                var result_pay = new NormalRedPackResult() { err_code = "", err_code_des = "" };

                if (res.SelectSingleNode("/xml/return_code") != null)
                {
                    result_pay.return_code = res.SelectSingleNode("/xml/return_code").InnerText;
                }
                if (res.SelectSingleNode("/xml/return_msg") != null)
                {
                    result_pay.return_msg = res.SelectSingleNode("/xml/return_msg").InnerText;
                }

                // return_code describes the communication layer and result_code the business
                // outcome. Money has moved only when both report success.
                if (result_pay.ReturnCodeSuccess)
                {
                    if (res.SelectSingleNode("/xml/result_code") != null)
                    {
                        result_pay.result_code = res.SelectSingleNode("/xml/result_code").InnerText;
                    }

                    if (result_pay.result_code == "SUCCESS")
                    {
                        if (res.SelectSingleNode("/xml/mch_billno") != null)
                        {
                            result_pay.mch_billno = res.SelectSingleNode("/xml/mch_billno").InnerText;
                        }
                        if (res.SelectSingleNode("/xml/mchid") != null)
                        {
                            result_pay.mch_id = res.SelectSingleNode("/xml/mchid").InnerText;
                        }
                        if (res.SelectSingleNode("/xml/mch_appid") != null)
                        {
                            result_pay.wxappid = res.SelectSingleNode("/xml/mch_appid").InnerText;
                        }
                        string payno = "";
                        string paydate = "";
                        // payment_time is read here, but the stored paydate uses the local clock,
                        // and only payment_no is written to the record.
                        if (res.SelectSingleNode("/xml/payment_time") != null)
                        {
                            paydate = res.SelectSingleNode("/xml/payment_time").InnerText;
                        }
                        if (res.SelectSingleNode("/xml/payment_no") != null)
                        {
                            payno = res.SelectSingleNode("/xml/payment_no").InnerText;
                        }
                        var model = new JalviNo.Dinner.SocketMiddleware.Model.SendCashRecord();
                        model.sxid = sxid;
                        model.tradeid = tradeid;
                        model.membername = membername;
                        model.memberno = memberno;
                        model.openid = openid;
                        model.appid = appid;
                        model.amount = amt;
                        model.paydate = DateTime.Now;
                        model.state = "1";
                        model.payno = payno;
                        // Moves the trade to state "1", which makes any later call with this trade
                        // id return the duplicate message.
                        service.UpdateSendCash(model);
                        result.State = true;
                        return result;
                    }
                    else
                    {
                        string err_code = "";
                        string err_code_des = "";
                        if (res.SelectSingleNode("/xml/err_code") != null)
                        {
                            err_code = res.SelectSingleNode("/xml/err_code").InnerText;
                        }
                        if (res.SelectSingleNode("/xml/err_code_des") != null)
                        {
                            err_code_des = res.SelectSingleNode("/xml/err_code_des").InnerText;
                        }
                        // Example: err_code "X" and err_code_des "Y" give "X_Y". If both nodes are
                        // missing the message is just "_".
                        result.Msg = string.Format("{0}_{1}", err_code, err_code_des);
                        var model = new JalviNo.Dinner.SocketMiddleware.Model.SendCashRecord();
                        model.sxid = sxid;
                        model.tradeid = tradeid;
                        model.membername = membername;
                        model.memberno = memberno;
                        model.openid = openid;
                        model.appid = appid;
                        model.amount = amt;
                        model.paydate = DateTime.Now;
                        // State "0" keeps the trade open for a retry, and the gateway error is
                        // stored in errmsg.
                        model.state = "0";
                        model.errmsg = result.Msg;
                        service.UpdateSendCash(model);
                        result.State = false;
                        return result;
                    }
                }
                else
                {
                    // Reached when return_code is missing or not a success, so no business result
                    // is read; the record is marked failed with a generic message.
                    var model = new JalviNo.Dinner.SocketMiddleware.Model.SendCashRecord();
                    model.sxid = sxid;
                    model.tradeid = tradeid;
                    model.membername = membername;
                    model.memberno = memberno;
                    model.openid = openid;
                    model.appid = appid;
                    model.amount = amt;
                    model.paydate = DateTime.Now;
                    model.state = "0";
                    model.errmsg = "提现失败";
                    service.UpdateSendCash(model);
                    result.State = false;
                    result.Msg = "提现失败，请稍后重试";
                    return result;
                }
            }
        }

        /// <summary>
        /// 发送红包
        /// </summary>
        /// <param name="info"></param>
        /// <param name="appid"></param>
        /// <param name="openid"></param>
        /// <param name="amount"></param>
        /// <param name="redpackText"></param>
        /// <param name="actionName"></param>
        /// <param name="remark"></param>
        /// <param name="mchBillNo"></param>
        /// <returns></returns>
        public static NormalRedPackResult SendRedPack(RedPacketConfigModel info, string appid, string openid, int amount, string redpackText, string actionName, string remark, string mchBillNo)
        {
            // Each call reads the merchant name, merchant id, key and certificate path from the
            // config passed in.
            string senderName = info.merchantName;
            string mchId = info.mchId;
            string tenPayKey = info.tenpayKey;
            string tenPayCertPath = info.certPath;
            // A fixed loopback address is sent as the caller IP, the same value used by the other
            // send paths.
            string spbillCreateIp = "127.0.0.1";
            string _nonceStr;
            string _paySign;
            // Delegates request building, signing, the certificate call and reply parsing to the
            // library. The nonce and signature it generates are returned through out parameters
            // and discarded. A null bill number is not replaced here, so callers pass their own.
            var result = RedPackApi.SendNormalRedPack(appid, mchId, tenPayKey, tenPayCertPath, openid, senderName, spbillCreateIp, amount, redpackText, actionName, remark, out _nonceStr, out _paySign, mchBillNo, RedPack_Scene.PRODUCT_1);
            return result;
        }

        /// <summary>
        /// 发送裂变红包
        /// </summary>
        /// <param name="info"></param>
        /// <param name="appid"></param>
        /// <param name="openid"></param>
        /// <param name="amount"></param>
        /// <param name="count"></param>
        /// <param name="redpackText"></param>
        /// <param name="actionName"></param>
        /// <param name="remark"></param>
        /// <param name="mchBillNo"></param>
        /// <returns></returns>
        public static NormalRedPackResult SendShareRedPack(RedPacketConfigModel info, string appid, string openid, int amount, int count, string redpackText, string actionName, string remark, string mchBillNo)
        {
            // Takes the same merchant fields from the config as SendRedPack.
            string senderName = info.merchantName;
            string mchId = info.mchId;
            string tenPayKey = info.tenpayKey;
            string tenPayCertPath = info.certPath;

            string _nonceStr = "";
            string _paySign = "";
            string spbillCreateIp = "127.0.0.1";

            //灵活红包（金额不固定）
            var result = RedPackApi.SendNGroupRedPack(appid, mchId, tenPayKey, tenPayCertPath, openid, senderName, spbillCreateIp, amount,
                            redpackText, actionName, remark, out _nonceStr,out _paySign ,mchBillNo, RedPack_Scene.PRODUCT_2, null, null, "ALL_RAND", count);
            // The result carries both return and result codes; callers check ResultCodeSuccess to
            // decide whether the packet was sent.
            return result;
        }

        /// <summary>
        /// 发送裂变红包
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="mchId"></param>
        /// <param name="tenPayKey"></param>
        /// <param name="tenPayCertPath"></param>
        /// <param name="openId"></param>
        /// <param name="senderName"></param>
        /// <param name="redPackAmount"></param>
        /// <param name="redPackCount"></param>
        /// <param name="wishingWord"></param>
        /// <param name="actionName"></param>
        /// <param name="remark"></param>
        /// <param name="nonceStr"></param>
        /// <param name="paySign"></param>
        /// <param name="mchBillNo"></param>
        /// <param name="scene"></param>
        /// <param name="riskInfo"></param>
        /// <param name="consumeMchId"></param>
        /// <param name="amtType">红包金额设置方式 	ALL_RAND—全部随机,商户指定总金额和红包发放总人数，由微信支付随机计算出各红包金额。当设置该字段为ALL_RAND时，total_amount、total_num字段将无效不进行参数校验
        /// </param>
        /// <returns></returns>
        public static NormalRedPackResult SendNGroupRedPack(string appId, string mchId, string tenPayKey, string tenPayCertPath, string openId, string senderName, int redPackAmount, int redPackCount, string wishingWord, string actionName, string remark
            , out string nonceStr, out string paySign, string mchBillNo, RedPack_Scene? scene = null, string riskInfo = null, string consumeMchId = null, string amtType = "ALL_RAND")
        {
            // Generates a bill number only when the caller passes null; the generated value is
            // assigned to the parameter before it is used below.
            mchBillNo = mchBillNo ?? GetNewBillNo(mchId);
            // A fresh nonce per call makes each signed request distinct, and the nonce is also
            // returned to the caller.
            nonceStr = TenPayV3Util.GetNoncestr();

            //自动生成随机字符串和签名
            var packageReqHandler = new RequestHandler();
            packageReqHandler.SetParameter("nonce_str", nonceStr);
            packageReqHandler.SetParameter("wxappid", appId);
            packageReqHandler.SetParameter("mch_id", mchId);
            packageReqHandler.SetParameter("mch_billno", mchBillNo);
            packageReqHandler.SetParameter("send_name", senderName);
            packageReqHandler.SetParameter("re_openid", openId);
            packageReqHandler.SetParameter("total_amount", redPackAmount.ToString());//付款金额，单位分
            packageReqHandler.SetParameter("total_num", redPackCount.ToString());//红包发放总人数
            packageReqHandler.SetParameter("wishing", wishingWord);
            packageReqHandler.SetParameter("act_name", actionName);
            packageReqHandler.SetParameter("remark", remark);
            packageReqHandler.SetParameter("amt_type", amtType);//红包金额设置方式
            // Optional fields are added only when supplied, so absent values are neither sent nor
            // signed.
            if (scene.HasValue)
            {
                packageReqHandler.SetParameter("scene_id", scene.Value.ToString());//场景id
            }
            if (riskInfo != null)
            {
                packageReqHandler.SetParameter("risk_info", riskInfo);//活动信息
            }
            if (consumeMchId != null)
            {
                packageReqHandler.SetParameter("consume_mch_id", consumeMchId);

            }
            // Must follow every SetParameter call above, since the signature covers only the
            // parameters already present.
            paySign = packageReqHandler.CreateMd5Sign("key", tenPayKey, WorkPaySignType.None);
            packageReqHandler.SetParameter("sign", paySign);

            string data = packageReqHandler.ParseXML();//获取最终请求字符串

            var url = "https://api.mch.weixin.qq.com/mmpaymkttransfers/sendgroupredpack";

            var certPath = tenPayCertPath;
            // Loading the certificate below throws if the password does not match the file.
            var certPassword = mchId;//密码就是商户号

            //设置密钥
            var cert = new X509Certificate2(certPath, certPassword, X509KeyStorageFlags.MachineKeySet);//指定密钥集为机器密钥集

            XmlDocument res = new XmlDocument_XxeFixed();

            // Replaces the process-wide validation callback with the same callback that SendCash
            // installs.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ClientCertificates.Add(cert);
            request.Method = "post";

            var postdata = Encoding.UTF8.GetBytes(data);
            request.ContentLength = postdata.Length;

            Stream outstream = request.GetRequestStream();
            outstream.Write(postdata, 0, postdata.Length);
            outstream.Close();

            // Network and HTTP errors propagate to the caller; this method does not catch them.
            using (var httpResponse = (HttpWebResponse)request.GetResponse())
            using (var responseStream = new StreamReader(httpResponse.GetResponseStream()))
            {
                var responseJson = responseStream.ReadToEnd();
                res.LoadXml(responseJson);
            }
            cert.Reset();

            //返回结果
            var result = new NormalRedPackResult() { err_code = "", err_code_des = "" };

            // If return_code is missing or not a success, only return_code and return_msg are
            // filled, and the error fields keep their empty-string defaults.
            if (res.SelectSingleNode("/xml/return_code") != null)
            {
                result.return_code = res.SelectSingleNode("/xml/return_code").InnerText;
            }
            if (res.SelectSingleNode("/xml/return_msg") != null)
            {
                result.return_msg = res.SelectSingleNode("/xml/return_msg").InnerText;
            }

            if (result.ReturnCodeSuccess)
            {
                if (res.SelectSingleNode("/xml/result_code") != null)
                {
                    result.result_code = res.SelectSingleNode("/xml/result_code").InnerText;
                }

                // On success the reply's identifiers and send details are copied. On failure the
                // error code and description are copied together with whatever identifiers the
                // gateway echoed back.
                if (result.ResultCodeSuccess)
                {
                    if (res.SelectSingleNode("/xml/mch_billno") != null)
                    {
                        result.mch_billno = res.SelectSingleNode("/xml/mch_billno").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/mch_id") != null)
                    {
                        result.mch_id = res.SelectSingleNode("/xml/mch_id").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/wxappid") != null)
                    {
                        result.wxappid = res.SelectSingleNode("/xml/wxappid").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/re_openid") != null)
                    {
                        result.re_openid = res.SelectSingleNode("/xml/re_openid").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/total_amount") != null)
                    {
                        result.total_amount = res.SelectSingleNode("/xml/total_amount").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/send_time") != null)
                    {
                        result.send_time = res.SelectSingleNode("/xml/send_time").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/send_listid") != null)
                    {
                        result.send_listid = res.SelectSingleNode("/xml/send_listid").InnerText;
                    }
                }
                else
                {
                    if (res.SelectSingleNode("/xml/err_code") != null)
                    {
                        result.err_code = res.SelectSingleNode("/xml/err_code").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/err_code_des") != null)
                    {
                        result.err_code_des = res.SelectSingleNode("/xml/err_code_des").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/mch_billno") != null)
                    {
                        result.mch_billno = res.SelectSingleNode("/xml/mch_billno").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/mch_id") != null)
                    {
                        result.mch_id = res.SelectSingleNode("/xml/mch_id").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/wxappid") != null)
                    {
                        result.wxappid = res.SelectSingleNode("/xml/wxappid").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/re_openid") != null)
                    {
                        result.re_openid = res.SelectSingleNode("/xml/re_openid").InnerText;
                    }
                    if (res.SelectSingleNode("/xml/total_amount") != null)
                    {
                        result.total_amount = res.SelectSingleNode("/xml/total_amount").InnerText;
                    }
                }
            }
            return result;
        }


        private static string GetNewBillNo(string mchId)
        {
            // Produces 17 digits of local time down to milliseconds followed by three random
            // characters, 20 characters in all. Two calls in the same millisecond differ only by
            // the random suffix.
            return string.Format("{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssfff"), TenPayV3Util.BuildRandomStr(3));
        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Returns true only when the TLS handshake reported no policy errors, so any chain or
            // name problem fails the request.
            if (errors == SslPolicyErrors.None) return true;
            return false;
        }

        public static RecipientInfo GetRecipientInfo(string shopid, string sxid)
        {
            // APIUrl is joined directly to the relative path, so it must end with a slash.
            string reqUri = ClientContext.Current.APIUrl + string.Format("api/wx/GetAppIDOpenID/{0}/{1}", shopid, sxid);
            try
            {
                WebClient MyWebClient;
                MyWebClient = new WebClient();
                MyWebClient.Encoding = Encoding.UTF8;
                string strResult = MyWebClient.DownloadString(reqUri);
                var result = JsonConvert.DeserializeObject<APIResult>(strResult);
                // Returns null when the API reports failure or returns empty data. If Data is
                // null, ToString throws, and the catch below returns an empty object instead.
                if (!result.State || string.IsNullOrEmpty(result.Data.ToString()))
                {
                    return null;
                }
                // Data arrives as a JSON value and is turned back into text before it is
                // deserialized into the recipient type.
                return JsonConvert.DeserializeObject<RecipientInfo>(result.Data.ToString());
            }
            catch (Exception)
            {
                // Any failure, such as a network error or invalid JSON, yields an object with no
                // fields set. Callers treat that the same as null because they check AppId and
                // OpenId for emptiness.
                return new RecipientInfo();
            }
        }

        public static RecipientInfo GetRecipientInfo(string shopid, string brancno,string billno,string payno)
        {
            // The bill, branch and pay numbers are trimmed because the stored values may carry
            // padding. A null branch, bill or pay number throws here, outside the try block, so
            // the exception reaches the caller.
            string reqUri = ClientContext.Current.APIUrl + string.Format("api/wx/RecipientInfo/{0}/{1}/{2}/{3}", shopid, brancno.Trim(),billno.Trim(),payno.Trim());
            try
            {
                WebClient MyWebClient;
                MyWebClient = new WebClient();
                MyWebClient.Encoding = Encoding.UTF8;
                string strResult = MyWebClient.DownloadString(reqUri);
                var result = JsonConvert.DeserializeObject<APIResult>(strResult);
                // Same null-versus-empty handling as the staff overload: null on an API failure,
                // and an empty object on an exception.
                if (!result.State || string.IsNullOrEmpty(result.Data.ToString()))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<RecipientInfo>(result.Data.ToString());
            }
            catch (Exception)
            {
                return new RecipientInfo();
            }
        }

        public static RedPacketConfigModel Getcfg()
        {
            // Loads the configuration on first use and keeps it. The check and assignment are not
            // locked, so two threads may both load it, and the last value assigned is kept.
            if (cfg == null)
                cfg=ConfigMgr.GetRedPacketConfig();
            return cfg;
        }

        public static void RemoveCfg()
        {
            // The next Getcfg call reloads the configuration, so changed merchant settings take
            // effect without restarting the process.
            cfg = null;
        }
    }
}
