/*
 * Refunds a prior payment through a gateway that takes AES-encrypted, MD5-signed JSON, and reports
 * progress to the caller through callBackAction (0 = in progress, 1 = success, 2 = failure). The
 * flow has three calls, and each one depends on the previous. First a query on the combined order
 * number finds the bank sub-order ids. Then a refund request is built with one or two sub-refunds,
 * depending on the ini setting branchid. Last, the refund status is polled until it reaches a
 * final state, an error occurs, or Config.IsCancelPay is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TrustPayClient;
using System.Security.Cryptography;
using RsaDemo;
using static RsaDemo.Common;
using System.Web.Script.Serialization;
using EVMETOR.UnionPay.SwiftPass;

namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        //退款操作
        public void YUNJINGRefund(BankParm input, Act callBackAction)
        {
            // Any exception below, including a bad number in the memo or a JSON field the gateway
            // left out, ends here as a code 2 failure rather than escaping to the caller.
            try
            {
                GLog.WriteLog("退款开始");
                // The ini file is looked for first beside the executable, and the base directory
                // of the application domain is the fallback.
                string localfilepath = Application.StartupPath + "\\bankinfo428.ini";
                if (File.Exists(localfilepath))
                {
                    GLog.WriteLog("bankinfo428.ini：" + Application.StartupPath);
                }
                else
                {
                    localfilepath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                    GLog.WriteLog("bankinfo428.ini：" + localfilepath);
                }
                //读配置文件
                BankIniFileHelper.GetLocalSysParam("info", "payurl", "", localfilepath);
                // Every setting defaults to an empty string when it is missing from the [info]
                // section, so a missing key surfaces later as a gateway error, not here.
                string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", localfilepath);
                string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", localfilepath);
                string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", localfilepath);
                string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", localfilepath);
                string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", localfilepath);
                string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", localfilepath);
                string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", localfilepath);
                string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", localfilepath);
                BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", localfilepath);
                string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", localfilepath);
                GLog.WriteLog("input.Memo：" + input.Memo);
                // A non-empty MerchantNo on the input replaces the ini payMchId, which affects the
                // second split sub-refund and the branchid "3" single refund.
                string gwdh = input.MerchantNo;
                if (!string.IsNullOrEmpty(gwdh) && gwdh != "")
                {
                    payMchId = gwdh;
                    GLog.WriteLog("input.MerchantNo：" + payMchId);
                }
                // localfilepath now holds the fallback path whenever the startup copy was absent,
                // so this check fails only when neither location has the file.
                if (!File.Exists(localfilepath))
                {
                    GLog.WriteLog("退款失败！POS目录无接口配置文件bankinfo428.ini ！");
                    callBackAction.Invoke(2, "退款失败！POS目录无接口配置文件bankinfo428.ini ！");
                    return;
                }
                // The memo of the original payment is expected to be slash-separated, with the
                // combined order number at index 1 and the split ratio at index 2. For example,
                // "x/ORD100/0.6" gives combineOutTradeNo "ORD100" and discountpercent "0.6". Fewer
                // than three parts stops the refund.
                string[] valarr = input.Memo.Split(new Char[] { '/' });
                string combineOutTradeNo = string.Empty;
                string discountpercent = string.Empty;
                if (valarr.Length >= 3)
                {
                    combineOutTradeNo = valarr[1]; //外部总订单号
                    discountpercent = valarr[2];//分账比例
                }
                else
                {
                    GLog.WriteLog("原支付订单信息有误！");
                    callBackAction.Invoke(2, "原支付订单信息有误！");
                    return;
                }
                 
                GLog.WriteLog("退款前查询原银行支付子订单号---开始");
                // The first request asks for the original combined order by its outer number, to
                // learn the bank's sub-order ids that the refund must reference.
                QueryBodyRequest QUERYreq = new QueryBodyRequest();
                QUERYreq.combineOutTradeNo = combineOutTradeNo;//外部商户订单号
                #region 获取明文data
                string jsondata = HttpClient.SerializeObject_new(QUERYreq);
                GLog.WriteLog("data明文：" + jsondata);
                #endregion
                #region  获取时间戳加密sign
                // The timestamp is whole seconds derived from UTC ticks, because 10,000,000 ticks
                // make one second. It is computed fresh for each request because it is part of
                // that request's signature.
                string timemillis = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();//获取时间戳
                GLog.WriteLog("时间戳：" + timemillis);
                //AES加密data
                string encodeData = RsaDemo.Common.AesEncryptECB(jsondata, aesKey);
                GLog.WriteLog("data密文：" + encodeData);
                // The signature input is the ciphertext, then the timestamp, then signkey,
                // concatenated in that order. The MD5 of it is lower-cased, and the gateway
                // receives it together with accountId and the same timestamp.
                string sign = encodeData + timemillis + signkey;
                GLog.WriteLog("MD5加签串：" + encodeData);
                string md5Str = SwiftPass.MD5Util.GetMD5(sign.ToString(), "utf-8").ToLower();
                GLog.WriteLog("sign：" + md5Str);
                #endregion
                #region 组装json包
                // Only the encrypted payload goes into the body. The plaintext JSON never leaves
                // the process.
                YUNJINGMain request = new YUNJINGMain();
                request.data = encodeData;
                String jsonBody = HttpClient.SerializeObject_new(request);
                GLog.WriteLog("请求报文：" + jsonBody);
                GLog.WriteLog("请求地址：" + queryurl);
                string responseTxt = HttpClient.HttpReqJson(queryurl, jsonBody, 20, accountId, md5Str, timemillis);
                GLog.WriteLog("响应报文：" + responseTxt);
                if (string.IsNullOrEmpty(responseTxt))
                {
                    callBackAction.Invoke(2, "退款失败,查询原银行支付子订单号，查询接口返回信息为空");
                    GLog.WriteLog("退款失败,查询原银行支付子订单号，查询接口返回信息为空");
                    return;
                }
                // "00000" is the only errorCode treated as success. A response without errorCode
                // or message makes ToString throw, which is reported through the catch block.
                JObject result = (JObject)JsonConvert.DeserializeObject(responseTxt.ToString());
                string errorCode = result["errorCode"].ToString();
                string message = result["message"].ToString();
                if (string.IsNullOrEmpty(errorCode) || errorCode != "00000")
                {
                    callBackAction.Invoke(2, "退款失败,查询原银行支付子订单号，接口返回：" + errorCode + message + "");
                    GLog.WriteLog("退款失败,查询原银行支付子订单号，接口返回：" + errorCode + message + "");
                    return;
                }
                #endregion
                string datainfo = result["data"].ToString();
                JObject datajson = (JObject)JsonConvert.DeserializeObject(datainfo.ToString());
                string status = datajson["status"].ToString();
                // Query status 1 or 3 is treated as still awaiting payment, and only status 5
                // allows the refund to go ahead. Every other status fails with the status in the
                // message.
                if (status == "3" || status == "1")
                {
                    callBackAction.Invoke(2, "退款失败,查询原银行支付子订单号，接口返回：" + status + "正在等待用户支付");
                    GLog.WriteLog("退款失败,查询原银行支付子订单号，接口返回：" + status + "正在等待用户支付");
                    return;
                }
                else if (status == "5")
                {
                    string queryfstorderid = string.Empty;
                    // The sub-order list is cut out as raw text, from the first '[' to the first
                    // ']' inside the data JSON, and it is not read through the JObject.
                    if (datainfo.Contains("[") && datainfo.Contains("]"))
                    {

                        int indexst = datainfo.IndexOf("[");
                        int indexend = datainfo.IndexOf("]");
                        string orderitemdata = datainfo.Substring(indexst, (indexend - indexst) + 1);
                        // When these fields are null, they are renamed so that they no longer bind
                        // to properties of QueryBodyResponse. The blanket null replacement that
                        // follows turns the remaining nulls into empty strings before
                        // JavaScriptSerializer sees them.
                        if (orderitemdata.Contains("\"subsidyAmount\": null"))
                        {
                            orderitemdata = orderitemdata.Replace("subsidyAmount", "subsidyAmountstr");
                        }
                        if (orderitemdata.Contains("\"discountAmount\": null"))
                        {
                            orderitemdata = orderitemdata.Replace("discountAmount", "discountAmountstr");
                        }
                        orderitemdata = orderitemdata.Replace("null", "\"\"");
                        JavaScriptSerializer TOjss = new JavaScriptSerializer();
                        List<QueryBodyResponse> GETTORESPlist = TOjss.Deserialize<List<QueryBodyResponse>>(orderitemdata);
                        if (GETTORESPlist.Count > 0)
                        {
                            if (GETTORESPlist.Count == 1)
                            {
                                queryfstorderid = GETTORESPlist[0].subOrderId.ToString();
                            }
                            else
                            {
                                // Several sub-orders are sorted by outTradeNo and joined with '/'.
                                // For example, outTradeNo "ORD1002" with subOrderId 22 and
                                // "ORD1001" with 11 give "11/22". That order lines the first id up
                                // with the sub-refund whose outTradeNo ends in "1" below.
                                GETTORESPlist = GETTORESPlist.OrderBy(x => x.outTradeNo).ToList();
                                int numindex = 1;
                                foreach (QueryBodyResponse GETTORES in GETTORESPlist)
                                {
                                    if (numindex == 1)
                                    {
                                        queryfstorderid = GETTORES.subOrderId.ToString();
                                    }
                                    else
                                    {
                                        queryfstorderid += "/" + GETTORES.subOrderId.ToString();
                                    }
                                    numindex++;
                                }
                            }

                        }
                    }
                    GLog.WriteLog("退款前查询原银行支付子订单号：" + queryfstorderid);
                    GLog.WriteLog("退款前查询原银行支付子订单号---结束");
                    if (string.IsNullOrWhiteSpace(queryfstorderid) || queryfstorderid == "")
                    {
                        callBackAction.Invoke(2, "退款失败！查询接口原支付子订单号返回为空!");
                        GLog.WriteLog("退款失败！查询接口原支付子订单号返回为空!");
                        return;
                    }
                    else
                    {
                        // For branchid "2", the joined ids must split into exactly two, one for
                        // each merchant of the split refund. Other branches use queryfstorderid as
                        // it stands.
                        string[] sotdid = new string[2];
                        if (branchid == "2")
                        {
                            sotdid = queryfstorderid.Split(new Char[] { '/' });
                            if (sotdid.Length != 2)
                            {
                                callBackAction.Invoke(2, "退款失败！联营门店，原支付子订单号数量有误!");
                                GLog.WriteLog("退款失败！联营门店，原支付子订单号数量有误!");
                                return;
                            }
                        }
                        // The merchant refund number is a 14-character local timestamp followed by
                        // 10 random digits, 24 characters in total. Sub-refund ids append "1" or
                        // "2" to it.
                        String backtime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        string radStr = string.Empty;
                        Random rad = new Random();
                        // 循环就是为了取10个数字出来,你可以设定(10)其他,取N个数字
                        while (radStr.Length < 10)
                        {
                            // 随机生成数字
                            radStr += rad.Next(9).ToString();
                        }
                        String outRefundNo = backtime + radStr;
                        #region 组装退款请求
                        List<subOrdersArraysInfo> suborderlist = new List<subOrdersArraysInfo>();

                        // For branchid "2" the refund is split across two merchants. The first
                        // part is Amount times the memo ratio, rounded to two decimals through
                        // "0.00" formatting. The second part is the remainder, so the two always
                        // add up to Amount. For example, 10.00 at ratio 0.333 gives 3.33 (fee 333)
                        // and 6.67 (fee 667).
                        if (branchid == "2")
                        {
                            decimal amountpay = new decimal(0);
                            decimal amountyy = new decimal(0);
                            amountpay = input.Amount * decimal.Parse(discountpercent);
                            String amtstringval = amountpay.ToString("0.00");
                            amountyy = input.Amount - decimal.Parse(amtstringval);
                            for (int sbhnums = 1; sbhnums < 3; sbhnums++)
                            {
                                subOrdersArraysInfo suborderinfo = new subOrdersArraysInfo();
                                if (sbhnums == 1)
                                {
                                    // Fees are sent in cents, as integers. The first part uses
                                    // bigPayMchId and the first sub-order id, and the second part
                                    // uses payMchId and the second id.
                                    suborderinfo.refundFee = Convert.ToInt32(decimal.Parse(amtstringval) * 100);
                                    suborderinfo.outSubRefundId = outRefundNo + "1";
                                    suborderinfo.payMchId = bigPayMchId;
                                    suborderinfo.subOrderId = sotdid[0];
                                    suborderinfo.outTradeNo = combineOutTradeNo + "1";
                                }
                                else
                                {
                                    suborderinfo.refundFee = Convert.ToInt32(amountyy * 100);
                                    suborderinfo.outSubRefundId = outRefundNo + "2";
                                    suborderinfo.payMchId = payMchId;
                                    suborderinfo.subOrderId = sotdid[1];
                                    suborderinfo.outTradeNo = combineOutTradeNo + "2";
                                }
                                suborderlist.Add(suborderinfo);
                            }
                        }
                        else
                        {
                            // Without a split, one sub-refund carries the whole amount in cents.
                            // Convert.ToInt32 rounds a decimal with fractional cents to the
                            // nearest even value.
                            subOrdersArraysInfo suborderinfo = new subOrdersArraysInfo();
                            // Only branchid "3" refunds against payMchId, which may come from
                            // MerchantNo. Every other non-split branch uses bigPayMchId.
                            if (branchid == "3")
                            {
                                suborderinfo.payMchId = payMchId;
                            }
                            else
                            {
                                suborderinfo.payMchId = bigPayMchId;
                            }
                            suborderinfo.refundFee = Convert.ToInt32(input.Amount * 100);
                            suborderinfo.outSubRefundId = outRefundNo + "1";
                            suborderinfo.subOrderId = queryfstorderid;
                            suborderinfo.outTradeNo = combineOutTradeNo + "1";
                            suborderlist.Add(suborderinfo);
                        }

                        RefundBodyRequest REFUNDreq = new RefundBodyRequest();
                        REFUNDreq.outRefundNo = outRefundNo;
                        REFUNDreq.combineOutTradeNo = combineOutTradeNo;//外部商户订单号
                        REFUNDreq.notifyUrl = "127.0.0.1";
                        REFUNDreq.subOrders = suborderlist;
                        #endregion
                        #region 获取明文data
                        // The refund request is encrypted and signed in the same way as the query.
                        // The timestamp is taken again, because the signature must match the
                        // timestamp sent with this request.
                        jsondata = HttpClient.SerializeObject_new(REFUNDreq);
                        GLog.WriteLog("data明文：" + jsondata);
                        #endregion
                        #region  获取时间戳加密sign
                        timemillis = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();//获取时间戳
                        GLog.WriteLog("时间戳：" + timemillis);
                        //AES加密data
                        encodeData = RsaDemo.Common.AesEncryptECB(jsondata, aesKey);
                        GLog.WriteLog("data密文：" + encodeData);
                        sign = encodeData + timemillis + signkey;
                        GLog.WriteLog("MD5加签串：" + encodeData);
                        md5Str = MD5Util.GetMD5(sign.ToString(), "utf-8").ToLower();
                        GLog.WriteLog("sign：" + md5Str);
                        #endregion
                        #region 组装json包
                        request = new YUNJINGMain();
                        request.data = encodeData;
                        jsonBody = HttpClient.SerializeObject_new(request);
                        GLog.WriteLog("请求报文：" + jsonBody);
                        GLog.WriteLog("请求地址：" + refundurl);
                        responseTxt = HttpClient.HttpReqJson(refundurl, jsonBody, 20, accountId, md5Str, timemillis);
                        GLog.WriteLog("响应报文：" + responseTxt);
                        if (string.IsNullOrEmpty(responseTxt))
                        {
                            callBackAction.Invoke(2, "退款接口返回信息为空，退款失败");
                            GLog.WriteLog("退款接口返回信息为空，退款失败");
                            return;
                        }
                        result = (JObject)JsonConvert.DeserializeObject(responseTxt.ToString());
                        errorCode = result["errorCode"].ToString();
                        message = result["message"].ToString();
                        // A successful errorCode here only means the refund was accepted. The
                        // final result comes from the status polling that follows.
                        if (string.IsNullOrEmpty(errorCode) || errorCode != "00000")
                        {
                            callBackAction.Invoke(2, "退款失败,银行接口返回：" + errorCode + message + "");
                            GLog.WriteLog("退款失败,银行接口返回：" + errorCode + message + "");
                            return;
                        }
                        #endregion
                        // The first poll runs at once, and each later one waits 3 seconds. Polling
                        // ends only on a final refundStatus, an error, an exception, or when
                        // Config.IsCancelPay is checked at the loop's end and found set.
                        long polling = 0;
                        do
                        {
                            if (polling != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (polling + 1) + "次轮询，开始组装查询接口数据");
                            polling++;
                            callBackAction.Invoke(0, "正在查询退款状态...");
                            #region 组装退款查询接口请求
                            RefundQueryBodyRequest Requset = new RefundQueryBodyRequest();
                            // The status query always names the sub-refund with suffix "1", so for
                            // a split refund only the first part's status is checked.
                            Requset.outRefundNo = outRefundNo;
                            Requset.outSubRefundId = outRefundNo + "1";
                            #endregion
                            #region 获取明文data
                            jsondata = HttpClient.SerializeObject_new(Requset);
                            GLog.WriteLog("data明文：" + jsondata);
                            #endregion
                            #region  获取时间戳加密sign
                            timemillis = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();//获取时间戳
                            GLog.WriteLog("时间戳：" + timemillis);
                            //AES加密data
                            encodeData = RsaDemo.Common.AesEncryptECB(jsondata, aesKey);
                            GLog.WriteLog("data密文：" + encodeData);
                            sign = encodeData + timemillis + signkey;
                            GLog.WriteLog("MD5加签串：" + encodeData);
                            md5Str = MD5Util.GetMD5(sign.ToString(), "utf-8").ToLower();
                            GLog.WriteLog("sign：" + md5Str);
                            #endregion
                            #region 组装json包
                            request = new YUNJINGMain();
                            request.data = encodeData;
                            jsonBody = HttpClient.SerializeObject_new(request);
                            GLog.WriteLog("请求报文：" + jsonBody);
                            GLog.WriteLog("请求地址：" + refundqueryurl);
                            responseTxt = HttpClient.HttpReqJson(refundqueryurl, jsonBody, 20, accountId, md5Str, timemillis);
                            GLog.WriteLog("响应报文：" + responseTxt);
                            if (string.IsNullOrEmpty(responseTxt))
                            {
                                callBackAction.Invoke(2, "退款查询接口返回信息为空，退款失败");
                                GLog.WriteLog("退款查询接口返回信息为空，退款失败");
                                return;
                            }
                            result = (JObject)JsonConvert.DeserializeObject(responseTxt.ToString());
                            errorCode = result["errorCode"].ToString();
                            message = result["message"].ToString();
                            if (string.IsNullOrEmpty(errorCode) || errorCode != "00000")
                            {
                                callBackAction.Invoke(2, "退款失败,银行查询接口返回：" + errorCode + message + "");
                                GLog.WriteLog("退款失败,银行查询接口返回：" + errorCode + message + "");
                                return;
                            }
                            #endregion
                            datainfo = result["data"].ToString();
                            datajson = (JObject)JsonConvert.DeserializeObject(datainfo.ToString());
                            string doublestatus = datajson["refundStatus"].ToString();//商户退款单状态
                            // refundStatus "0" means pending. continue jumps to the while
                            // condition, so the cancel flag is still checked before the next wait.
                            if (doublestatus == "0")
                            {
                                callBackAction.Invoke(0, "正在查询退款状态...");
                                continue;
                            }
                            else if (doublestatus == "9" || doublestatus == "7")
                            {

                                callBackAction.Invoke(1, "退款成功");
                                GLog.WriteLog("退款成功");
                                return;
                            }
                            else
                            {
                                callBackAction.Invoke(2, "退款失败,银行接口返回：" + doublestatus);
                                GLog.WriteLog("退款失败,银行接口返回：" + doublestatus);
                                return;
                            }

                        } while (!Config.IsCancelPay);
                        // A cancel during polling sends a progress message and then code 2, so the
                        // caller sees the refund end as failed even though the gateway has already
                        // accepted it.
                        callBackAction.Invoke(0, "操作员取消了退款,请让顾客取消退款！");
                        GLog.WriteLog("操作员取消交易.");
                        callBackAction.Invoke(2, "操作员取消了退款,请让顾客取消退款！");
                    }
                }
                else
                {
                    // The original order reached a status that neither waits for payment nor
                    // allows a refund, so nothing is sent to the refund endpoint.
                    callBackAction.Invoke(2, "退款失败,查询原银行支付子订单号，接口返回：" + status + "");
                    GLog.WriteLog("退款失败,查询原银行支付子订单号，接口返回：" + status + "");
                    return;
                }
            }
            catch (Exception exception)
            {
                GLog.WriteLog("执行[YUNJINGRefund]时出错" + exception.Message);
                // The exception message goes to the caller unchanged after the failure prefix.
                callBackAction.Invoke(2, "退款失败！" + exception.Message);
                return;
            }

        }

    }

}
