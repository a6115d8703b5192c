/*
 * Builds signed parameter sets for the UnionPay ACP back end and reports progress through
 * callBackAction: status 0 while pending, 1 on success and 2 on failure, as ACPResult describes.
 * Consumption, ConsumptionUndo and Refund each post to SDKConfig.BackTransUrl and check the
 * response signature. On response code 00, 03, 04 or 05 they hand the returned queryId to Query.
 * Query waits four seconds, posts to SingleQueryUrl and calls itself again while pending codes
 * come back. The whole chain runs synchronously on the caller's thread, so one call can block for
 * many seconds. The final status 1 or 2 comes once a non-pending code or an exception is reached.
 */
using ICSharpCode.SharpZipLib.Zip;
using com.unionpay.acp.sdk;
using Callback = EVMETOR.UnionPay.Act;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace EVMETOR.UnionPay.UPACP
{
    public class ACPRequest
    {
        /// <summary>
        /// Numbers query attempts in the log. Because it is static, it keeps counting across all
        /// transactions in the process rather than per order.
        /// </summary>
        static int k = 1;

        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="para"></param>
        public static void Consumption(ACPParam para, Callback callBackAction)
        {
            // Purchase with the QR string in para.qrcode. Only qrcode, orderId, txnTime and txnAmt
            // are read from para; the merchant and terminal ids come from SDKConfig.
            try
            {
                var param = new Dictionary<string, string>();
                param["version"] = SDKConfig.Version;
                param["encoding"] = "UTF-8";
                param["signMethod"] = SDKConfig.SignMethod;
                param["txnType"] = "01";
                param["txnSubType"] = "06";
                param["bizType"] = "000000";
                param["ralvibexType"] = "01";
                param["channelType"] = "07";
                param["backUrl"] = SDKConfig.BackUrl;
                param["accessType"] = "0";
                // Pads to a fixed width: "12345" becomes "000000000012345". Values of 15
                // characters or more pass through unchanged.
                param["merId"] = SDKConfig.MerId.PadLeft(15, '0');
                param["qrNo"] = para.qrcode;
                param["orderId"] = para.orderId;
                param["txnTime"] = para.txnTime;
                // Currency 156 is CNY, so the amount goes out in fen: 12.34 becomes 1234, then
                // "1234". Convert.ToInt32 rounds halves to even and throws on overflow; an
                // overflow ends in the catch below as status 2.
                param["txnAmt"] = Convert.ToInt32(para.txnAmt * 100).ToString();
                param["currencyCode"] = "156";
                param["termId"] = SDKConfig.TermId.PadLeft(8, '0');

                // Signing comes after every field is set; a field added afterwards would not be
                // covered by the signature.
                AcpService.Sign(param, Encoding.UTF8);
                GLog.WriteLog("发起二维码消费(被扫)请求,交易订单号：" + para.orderId);

                var rsp = AcpService.Post(param, SDKConfig.BackTransUrl, Encoding.UTF8);
                // An empty response map is treated as a failed exchange and not retried.
                if (rsp.Count != 0)
                {
                    // The response signature is checked before respCode is trusted.
                    if (AcpService.Validate(rsp, Encoding.UTF8))
                    {
                        var value = rsp["respCode"];

                        // 00 means only that the request was accepted. The final result comes from
                        // Query, using the queryId in this response.
                        if ("00" == value)
                        {
                            callBackAction(0, "发起交易状态查询");
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else if ("03" == value || "04" == value || "05" == value)
                        {
                            // Codes 03, 04 and 05 leave the outcome unknown, so the status is
                            // queried instead of reported as a failure.
                            callBackAction(0, "发起交易状态查询");
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else
                        {
                            // Any other code is a final failure; respMsg is shown to the user
                            // after a line break.
                            callBackAction(2, "消费交易失败:返回码:" + value + "详细信息如下:\r\n" + rsp["respMsg"]);
                            GLog.WriteLog("消费交易失败:返回码:" + value + "详细信息如下:" + rsp["respMsg"]);
                        }
                    }
                    else
                    {
                        callBackAction(2, "消费交易商户端验证返回报文签名失败");
                        GLog.WriteLog("消费交易商户端验证返回报文签名失败");
                    }
                }
                else
                {
                    callBackAction(2, "消费交易失败,请重新发起");
                    GLog.WriteLog("消费交易失败,请重新发起");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building, signing, posting or reading a response key all end
                // here as status 2.
                GLog.WriteLog("消费交易失败：" + ex.Message);
                callBackAction(2, "消费交易失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="para"></param>
        public static void Query(ACPParam para, Callback callBackAction)
        {
            try
            {
                var param = new Dictionary<string, string>();
                param["version"] = SDKConfig.Version;
                param["encoding"] = "UTF-8";
                param["signMethod"] = SDKConfig.SignMethod;
                param["txnType"] = "00";
                param["bizType"] = "000000";
                param["accessType"] = "0";
                param["channelType"] = "07";
                param["merId"] = SDKConfig.MerId.PadLeft(15, '0');
                // An empty queryId selects lookup by original order id and send time (subtype 00);
                // otherwise lookup is by queryId (subtype 02). The callers in this class always
                // fill queryId from their response.
                if (string.IsNullOrEmpty(para.queryId))
                {
                    param["txnSubType"] = "00";
                    param["orderId"] = para.origOrderId;
                    param["txnTime"] = para.origTxnTime;
                }
                else
                {
                    param["txnSubType"] = "02";
                    param["queryId"] = para.queryId;
                }
                AcpService.Sign(param, Encoding.UTF8);

                // The pause comes before every attempt, the first included, so even a settled
                // transaction takes at least four seconds to report.
                Thread.Sleep(4000);
                GLog.WriteLog("第" + (k++) + "次发起交易状态查询请求,被查询交易流水号：" + para.queryId);

                var rsp = AcpService.Post(param, SDKConfig.SingleQueryUrl, Encoding.UTF8);
                if (rsp.Count != 0)
                {
                    if (AcpService.Validate(rsp, Encoding.UTF8))
                    {
                        var value = rsp["respCode"];

                        // 00 means the query itself succeeded; the queried transaction's outcome
                        // is in origRespCode.
                        if ("00" == value)
                        {
                            var origRespCode = rsp["origRespCode"];
                            if ("00" == origRespCode || "A6" == origRespCode) //00代表交易成功, A6代表部分退款
                            {
                                // The success message joins queryId and origOrderId with "/":
                                // "123" and "456" give "123/456". The callers in this class set
                                // origOrderId to their own request's orderId.
                                callBackAction(1, para.queryId + "/" + para.origOrderId);
                            }
                            else if ("03" == origRespCode || "04" == origRespCode || "05" == origRespCode)
                            {
                                // Still pending, so the same para is reused. Each round adds one
                                // status 0 callback, one stack frame and another four-second wait.
                                callBackAction(0, "再次发起交易状态查询交易");
                                Query(para, callBackAction);
                            }
                            else
                            {
                                callBackAction(2, "查询交易失败:返回码:" + origRespCode + "详细信息如下:\r\n" + rsp["origRespMsg"]);
                                GLog.WriteLog("查询交易失败：返回码:" + origRespCode + "详细信息如下:" + rsp["origRespMsg"]);
                            }
                        }
                        else if ("03" == value || "04" == value || "05" == value)
                        {
                            // The query request itself is pending, so it is repeated exactly as
                            // for a pending origRespCode.
                            callBackAction(0, "再次发起交易状态查询交易");
                            Query(para, callBackAction);
                        }
                        else
                        {
                            // Any other code from the query service is final; its respMsg is
                            // shown.
                            callBackAction(2, "查询交易失败:返回码:" + value + "详细信息如下:\r\n" + rsp["respMsg"]);
                            GLog.WriteLog("查询交易失败：返回码:" + value + "详细信息如下:" + rsp["respMsg"]);
                        }
                    }
                    else
                    {
                        // Signature failure on a query response ends the chain at once, with no
                        // further attempt.
                        callBackAction(2, "查询交易商户端验证返回报文签名失败");
                        GLog.WriteLog("查询交易商户端验证返回报文签名失败");
                    }
                }
                else
                {
                    callBackAction(2, "查询交易失败,请重新发起");
                    GLog.WriteLog("查询交易失败,请重新发起");
                }
            }
            catch (Exception ex)
            {
                // Exceptions in any round, including nested ones, are reported once from the
                // innermost Query that threw.
                GLog.WriteLog("查询交易失败：" + ex.Message);
                callBackAction(2, "查询交易失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 消费撤销
        /// </summary>
        /// <param name="para"></param>
        public static void ConsumptionUndo(ACPParam para, Callback callBackAction)
        {
            // Cancels an earlier purchase. orderId, txnTime and txnAmt describe the cancel request
            // itself; the original purchase is named below.
            try
            {
                var param = new Dictionary<string, string>();
                param["version"] = SDKConfig.Version;
                param["encoding"] = "UTF-8";
                param["signMethod"] = SDKConfig.SignMethod;
                param["txnType"] = "31";
                param["txnSubType"] = "00";
                param["bizType"] = "000000";
                param["channelType"] = "07";
                param["backUrl"] = SDKConfig.BackUrl;
                // 商户使用前置机接入必须设置accessType字段值为0
                param["accessType"] = "0";
                param["merId"] = SDKConfig.MerId.PadLeft(15, '0');
                param["termId"] = SDKConfig.TermId.PadLeft(8, '0');
                param["orderId"] = para.orderId;
                param["txnTime"] = para.txnTime;
                param["txnAmt"] = Convert.ToInt32(para.txnAmt * 100).ToString();
                // The original is referenced by origQryId when present, or else by its order id
                // plus send time.
                if (string.IsNullOrEmpty(para.origQryId))
                {
                    param["origOrderId"] = para.origOrderId;
                    param["origTxnTime"] = para.origTxnTime;
                }
                else
                {
                    param["origQryId"] = para.origQryId; //原消费的queryId, 可以从查询接口或者通知接口中获取
                }
                AcpService.Sign(param, Encoding.UTF8);

                // The log shows origQryId even on the order-id path, where it is empty.
                GLog.WriteLog("发起消费撤销类请求,原交易流水号：" + para.origQryId);
                var rsp = AcpService.Post(param, SDKConfig.BackTransUrl, Encoding.UTF8);
                if (rsp.Count != 0)
                {
                    if (AcpService.Validate(rsp, Encoding.UTF8))
                    {
                        var value = rsp["respCode"];
                        if ("00" == value)
                        {
                            //交易已受理(不代表交易已成功），通过查询接口查询最终交易状态
                            callBackAction(0, "发起撤销交易状态查询交易");
                            // The follow-up looks up the cancel request by its own queryId. Its
                            // success message therefore carries the cancel's orderId, not the
                            // purchase's.
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else if ("03" == value || "04" == value || "05" == value)
                        {
                            callBackAction(0, "发起撤销交易状态查询交易");
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else
                        {
                            callBackAction(2, "撤销交易失败:返回码:" + value + "详细信息如下:\r\n" + rsp["respMsg"]);
                            GLog.WriteLog("撤销交易失败:返回码:" + value + "详细信息如下:" + rsp["respMsg"]);
                        }
                    }
                    else
                    {
                        callBackAction(2, "撤销交易商户端验证返回报文签名失败");
                        GLog.WriteLog("撤销交易商户端验证返回报文签名失败");
                    }
                }
                else
                {
                    callBackAction(2, "撤销交易失败,请重新发起");
                    GLog.WriteLog("撤销交易失败,请重新发起");
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("撤销交易失败：" + ex.Message);
                callBackAction(2, "撤销交易失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="para"></param>
        public static void Refund(ACPParam para, Callback callBackAction)
        {
            // Same shape and field rules as ConsumptionUndo; only txnType 04 and the message texts
            // differ.
            try
            {
                var param = new Dictionary<string, string>();
                param["version"] = SDKConfig.Version;
                param["encoding"] = "UTF-8";
                param["signMethod"] = SDKConfig.SignMethod;
                param["txnType"] = "04";
                param["txnSubType"] = "00";
                param["bizType"] = "000000";
                param["channelType"] = "07";
                param["backUrl"] = SDKConfig.BackUrl;
                // 商户使用前置机接入必须设置accessType字段值为0
                param["accessType"] = "0";
                param["merId"] = SDKConfig.MerId.PadLeft(15, '0');
                param["termId"] = SDKConfig.TermId.PadLeft(8, '0');
                param["orderId"] = para.orderId;
                param["txnTime"] = para.txnTime;
                // Converted as in Consumption, so 12.34 is sent as "1234".
                param["txnAmt"] = Convert.ToInt32(para.txnAmt * 100).ToString();
                // The original purchase is named by origQryId when present, or else by origOrderId
                // plus origTxnTime.
                if (string.IsNullOrEmpty(para.origQryId))
                {
                    param["origOrderId"] = para.origOrderId;
                    param["origTxnTime"] = para.origTxnTime;
                }
                else
                {
                    param["origQryId"] = para.origQryId; //原消费的queryId, 可以从查询接口或者通知接口中获取
                }
                AcpService.Sign(param, Encoding.UTF8);

                GLog.WriteLog("发起消费退货类请求,原交易流水号：" + para.origQryId);
                var rsp = AcpService.Post(param, SDKConfig.BackTransUrl, Encoding.UTF8);
                if (rsp.Count != 0)
                {
                    if (AcpService.Validate(rsp, Encoding.UTF8))
                    {
                        var value = rsp["respCode"];
                        if ("00" == value)
                        {
                            //交易已受理(不代表交易已成功），通过查询接口查询最终交易状态
                            callBackAction(0, "发起退货交易状态查询交易");
                            // The follow-up query tracks the refund request's own queryId until it
                            // settles.
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else if ("03" == value || "04" == value || "05" == value)
                        {
                            callBackAction(0, "发起退货交易状态查询交易");
                            Query(new ACPParam { queryId = rsp["queryId"], origOrderId = para.orderId, origTxnTime = para.txnTime }, callBackAction);
                        }
                        else
                        {
                            callBackAction(2, "退货交易失败:返回码:" + value + "详细信息如下:\r\n" + rsp["respMsg"]);
                            GLog.WriteLog("退货交易失败:返回码:" + value + "详细信息如下:" + rsp["respMsg"]);
                        }
                    }
                    else
                    {
                        callBackAction(2, "退货交易商户端验证返回报文签名失败");
                        GLog.WriteLog("退货交易商户端验证返回报文签名失败");
                    }
                }
                else
                {
                    callBackAction(2, "退货交易失败,请重新发起");
                    GLog.WriteLog("退货交易失败,请重新发起");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed amount conversion, ends the refund as status
                // 2.
                GLog.WriteLog("退货交易失败：" + ex.Message);
                callBackAction(2, "退货交易失败：" + ex.Message);
            }
        }
        
    }
}
