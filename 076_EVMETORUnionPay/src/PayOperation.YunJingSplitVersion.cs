/*
 * Runs one scan-code payment through a gateway and reports the outcome through the callback,
 * either once or while polling. Settings come from bankinfo428.ini, and an input merchant number
 * overrides the configured one. The branchid setting picks who gets the money: store type 1 sends
 * the whole amount to bigPayMchId, type 3 sends it to payMchId, and type 2 splits it between the
 * two by a share rate. The order body is serialized, AES-encrypted, signed with MD5 and posted. A
 * pending result is then polled on queryurl every three seconds until it succeeds, fails or
 * Config.IsCancelPay is set. Every exit, including thrown exceptions, ends with a STOP or DONE
 * callback.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay.SwiftPass;
using EVMETOR.UnionPay;
namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {
        /// <summary>
        /// The callback gets STOP with "message|suffix" on failure and DONE with "FlowNo/payScale"
        /// on success. Before the request is sent, the suffix is input.Memo; after it, the suffix
        /// is FlowNo/payScale. Query-stage failures carry no suffix. LOG messages only update the
        /// waiting text.
        /// </summary>
        public void YUNJINGPay(BankParm input, Act callBackAction)
        {
            // This outer try covers the ini path lookup and the payScale read, which sit outside
            // the inner try, so their exceptions still end in a STOP callback.
            try
            {
                GLog.WriteLog("交易开始");
                //bankinfo428.ini 
                string ininame = System.Windows.Forms.Application.StartupPath + "\\bankinfo428.ini";
                // The ini file is looked for next to the startup executable first. If it is absent
                // there, the AppDomain base directory is used without checking that the file
                // exists, so a missing file only shows up later as empty settings.
                if (System.IO.File.Exists(ininame))
                {
                    GLog.WriteLog("bankinfo428.ini：" + System.Windows.Forms.Application.StartupPath);
                }
                else
                {
                    ininame = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                    GLog.WriteLog("bankinfo428.ini：" + ininame);
                }
                //分账比例 
                string payScale = BankIniFileHelper.GetLocalSysParam("info", "payScale", "", ininame);
                // Everything from reading the settings to the final status check runs in this
                // inner try. A missing JSON field, a parse error or a network exception becomes a
                // STOP callback whose suffix is input.Memo, which by then may already hold just
                // the order number.
                try
                {
                    string url = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", ininame);
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", ininame);
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", ininame);
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", ininame);
                    string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", ininame);
                    string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", ininame);
                    string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", ininame);
                    string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", ininame);
                    string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", ininame);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", ininame);
                    // businessTypeId falls back to "10" when the key is absent. Every other
                    // setting falls back to an empty string, and the checks below reject that.
                    string businessTypeId = BankIniFileHelper.GetLocalSysParam("info", "businessTypeId", "10", ininame);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", ininame);
                    // iShareFeerate stays 0 for store types 1 and 3. It is only set and
                    // range-checked for type 2.
                    decimal iShareFeerate = 0;

                    string PayMchId_input = input.MerchantNo;
                    // A non-empty MerchantNo from the caller replaces the configured payMchId.
                    // This happens before the payMchId checks, so a caller-supplied value
                    // satisfies them.
                    if (!string.IsNullOrEmpty(PayMchId_input) && PayMchId_input != "")
                    {
                        payMchId = PayMchId_input;//商户号读取传入值
                        GLog.WriteLog("input.MerchantNo：" + payMchId);
                    }

                    if (string.IsNullOrEmpty(url))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，payurl地址为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，payurl地址为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(queryurl))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，queryurl为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，queryurl为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(refundurl))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，refundurl为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，refundurl为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(refundqueryurl))
                    {
                        //异常
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，refundqueryurl为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，refundqueryurl为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(branchid))
                    {
                        //异常
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，门店类型branchid为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，门店类型branchid为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    // Only the literal strings "1", "2" and "3" are accepted. Later branches test
                    // against these exact values, so a value like " 2" or "02" is rejected here.
                    if (branchid != "1" && branchid != "2" && branchid != "3")
                    {
                        //异常
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，门店类型参数branchid配置不正确，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，门店类型参数branchid配置不正确，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(businessTypeId))
                    {
                        //异常
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，订单来源businessTypeId为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，订单来源businessTypeId为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    //校验businessTypeId是否为数字类型
                    if (!RsaDemo.Common.IsNumber(businessTypeId))
                    {
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，订单来源businessTypeId非数字,请检查配置文件bankinfo428.ini！|" + input.Memo);
                        GLog.WriteLog("付款失败，订单来源businessTypeId非数字,请检查配置文件bankinfo428.ini！");
                        return;
                    }
                    GLog.WriteLog("input.Memo ：" + input.Memo);
                    #region 获取分账比例
                    string PayOrderNo = string.Empty;
                    string Memo = string.Empty;
                    // Memo may carry "orderNo/PayRate:rate". For example, "A100/PayRate:0.3"
                    // yields PayOrderNo "A100" and Memo "0.3", and input.Memo becomes "A100". A
                    // memo without "/" is left unchanged and leaves Memo empty.
                    if (input.Memo.Contains("/"))
                    {
                        string[] sArray = input.Memo.Split(new char[] { '/' });

                        if (sArray.Length >= 2)
                        {
                            PayOrderNo = sArray[0];
                            Memo = sArray[1];
                            // A rate written without the "PayRate:" prefix, as in "A100/0.3", is
                            // used as is.
                            if (Memo.Contains("PayRate:"))
                            {
                                string[] sArray1 = Memo.Split(new char[] { ':' });
                                Memo = sArray1[1].Trim();
                            }
                        }
                        else
                        {
                            GLog.WriteLog("支付订单信息有误！");
                            callBackAction(SendKey.ActWhat.STOP, "支付订单信息有误！|" + input.Memo);
                            return;
                        }
                        input.Memo = PayOrderNo;
                    }

                    // For a type 2 store, a payScale set in the ini file wins over the rate taken
                    // from the memo. Only when the ini value is blank is the memo rate used, and
                    // then it must be present.
                    if (string.IsNullOrWhiteSpace(payScale) && branchid == "2")
                    {
                        payScale = Memo;
                        if (string.IsNullOrWhiteSpace(payScale) && branchid == "2")
                        {
                            callBackAction(SendKey.ActWhat.STOP, "付款失败，请检查产品传的分账比例参数memo|" + input.Memo);
                            GLog.WriteLog("付款失败，请检查产品传的分账比例参数memo");
                            return;
                        }
                        else
                        {
                            GLog.WriteLog("产品传的分账比例参数memo ：" + payScale);
                        }

                    }
                    else if (!string.IsNullOrWhiteSpace(payScale) && branchid == "2")
                    {
                        GLog.WriteLog("配置文件bankinfo428.ini分账比例参数payScale ：" + payScale);
                    }
                    // Clearing payScale for store types 1 and 3 makes their DONE payload and
                    // post-request failure suffixes read "FlowNo/" with nothing after the slash.
                    if (branchid != "2")
                    {
                        payScale = "";
                    }

                    if (branchid == "2")
                    {
                        if (!RsaDemo.Common.IsNumber(payScale))
                        {
                            callBackAction(SendKey.ActWhat.STOP, "付款失败，联营门店，分账比例非数字,请检查！|" + input.Memo);
                            GLog.WriteLog("付款失败，联营门店，分账比例非数字,请检查！");
                            return;
                        }
                        // The bounds are exclusive, so a type 2 share must lie strictly between 0
                        // and 1. A rate of 0 or 1 would leave one sub-order with a zero fee.
                        iShareFeerate = System.Decimal.Parse(payScale);
                        if (iShareFeerate <= 0 || iShareFeerate >= 1)
                        {
                            callBackAction(SendKey.ActWhat.STOP, "付款失败，联营门店，分账比例的值需在0和1之间！|" + input.Memo);
                            GLog.WriteLog("付款失败，联营门店，分账比例的值需在0和1之间！");
                            return;
                        }
                    }
                    #endregion
                    if (string.IsNullOrEmpty(accountId))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，accountId为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，accountId为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    // bigPayMchId is required only by store types 1 and 2, because type 3 never
                    // uses it. The payMchId check below mirrors this for types 2 and 3.
                    if (string.IsNullOrEmpty(bigPayMchId))
                    {
                        if (branchid == "1" || branchid == "2")
                        {
                            //异常情况
                            callBackAction(SendKey.ActWhat.STOP, "付款失败，bigPayMchId为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                            GLog.WriteLog("付款失败，bigPayMchId为空，请检查配置文件bankinfo428.ini");
                            return;
                        }
                    }
                    if (string.IsNullOrEmpty(payMchId))
                    {
                        if (branchid == "3" || branchid == "2")
                        {
                            //异常情况
                            callBackAction(SendKey.ActWhat.STOP, "付款失败，payMchId为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                            GLog.WriteLog("付款失败，payMchId为空，请检查配置文件bankinfo428.ini");
                            return;
                        }
                    }
                    if (string.IsNullOrEmpty(signkey))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，signkey为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，signkey为空，请检查配置文件bankinfo428.ini");
                        return;
                    }
                    if (string.IsNullOrEmpty(aesKey))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败，aesKey为空，请检查配置文件bankinfo428.ini|" + input.Memo);
                        GLog.WriteLog("付款失败，aesKey为空，请检查配置文件bankinfo428.ini");
                        return;
                    }

                    // Each entry becomes one sub-order in the combined order. The sub-order
                    // totalFee values are meant to add up to pbr.totalFee.
                    List<subOrderItemsArraysInfo> sar = new List<subOrderItemsArraysInfo>();
                    if (branchid == "2")
                    {
                        //联营门店 分账比例计算金额 
                        decimal mo = 0;
                        decimal cnt = 0;
                        // The bigPayMchId share is rounded to cents first, and the payMchId part
                        // takes the exact remainder. For example, 10.01 at rate 0.35 gives 3.5035,
                        // which rounds to "3.50", so the fees are 350 and 651 cents and add up to
                        // the 1001 sent as the total.
                        mo = input.Amount * iShareFeerate;
                        string jjj = mo.ToString("0.00");
                        cnt = input.Amount - decimal.Parse(jjj);
                        #region 设置子商户订单参数
                        // The loop runs exactly twice. Pass 1 builds the bigPayMchId sub-order
                        // with suffix "1", and pass 2 builds the payMchId sub-order with suffix
                        // "2". Appending the digit gives each sub-order its own outTradeNo derived
                        // from the combined FlowNo.
                        for (int h = 1; h < 3; h++)
                        {
                            subOrderItemsArraysInfo sa = new subOrderItemsArraysInfo();
                            if (h == 1)
                            {
                                sa.payMchId = bigPayMchId;

                                // Convert.ToInt32 on a decimal rounds half to even. Because jjj
                                // has already been cut to two decimals, the multiplication gives a
                                // whole number of cents here.
                                sa.totalFee = Convert.ToInt32(decimal.Parse(jjj) * 100);
                                sa.profitSharing = 0;
                                sa.outTradeNo = input.FlowNo + "1";
                                sa.productName = "storepos";
                                sa.businessTypeId = int.Parse(businessTypeId);
                            }
                            else
                            {
                                sa.payMchId = payMchId;

                                sa.totalFee = Convert.ToInt32(cnt * 100);
                                sa.profitSharing = 0;
                                sa.outTradeNo = input.FlowNo + "2";
                                sa.productName = "storepos";
                                sa.businessTypeId = int.Parse(businessTypeId);
                            }
                            sar.Add(sa);
                        }
                        #endregion
                    }
                    else
                    {
                        #region 设置子商户订单参数（或）
                        // Store types 1 and 3 send a single sub-order carrying the full amount.
                        // Type 3 uses payMchId and type 1 uses bigPayMchId.
                        subOrderItemsArraysInfo sa = new subOrderItemsArraysInfo();
                        if (branchid == "3")
                        {
                            sa.payMchId = payMchId;
                        }
                        else
                        {
                            sa.payMchId = bigPayMchId;
                        }
                        // Amounts in yuan are sent as integer cents. An input with a third decimal
                        // is rounded half to even, so 12.345 becomes 1234.
                        sa.totalFee = Convert.ToInt32(input.Amount * 100);
                        sa.profitSharing = 0;
                        sa.outTradeNo = input.FlowNo + "1";
                        sa.productName = "storepos";
                        sa.businessTypeId = int.Parse(businessTypeId);
                        sar.Add(sa);
                        #endregion
                    }
                    PayBodyRequest pbr = new PayBodyRequest();
                    pbr.qrCode = input.PayCode;
                    pbr.combineOutTradeNo = input.FlowNo;
                    // The combined total is computed from the same input.Amount as the sub-orders,
                    // so for a split it matches their sum as traced above.
                    pbr.totalFee = Convert.ToInt32(input.Amount * 100);
                    pbr.subOrderItems = sar;
                    pbr.notifyUrl = "127.0.0.1";
                    pbr.payChannel = 3;
                    pbr.spbillCreateIp = spbill_create_ip;
                    string data1 = HttpClient.SerializeObject_new(pbr);
                    GLog.WriteLog("data明文：" + data1);

                    // Ticks are 100 ns, so subtracting the fixed tick constant and dividing by
                    // 10,000,000 gives a whole-second timestamp string. The same string goes into
                    // the signature and into the request, so they must not be computed separately.
                    string times = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                    GLog.WriteLog("时间戳：" + times);
                    // The plaintext JSON is replaced by its AES ciphertext. The ciphertext, not
                    // the plaintext, is what gets signed and wrapped in the body.
                    data1 = RsaDemo.Common.AesEncryptECB(data1, aesKey);
                    GLog.WriteLog("data密文：" + data1);
                    // The signature input is the ciphertext, then the timestamp, then signkey. Its
                    // lowercase MD5 hex is passed as sign, so any change to data1 after this line
                    // would make the signature stale.
                    string toMD5 = data1 + times + signkey;
                    GLog.WriteLog("MD5加签串：" + data1);
                    string sign = MD5Util.GetMD5(toMD5.ToString(), "utf-8").ToLower();
                    GLog.WriteLog("sign：" + sign);
                    // The request body is only {"data": ciphertext}. accountId, sign and the
                    // timestamp are passed to HttpReqJson as separate arguments, and the request
                    // uses a 30-second timeout.
                    YUNJINGMain main = new YUNJINGMain();
                    main.data = data1;
                    var sn = HttpClient.SerializeObject_new(main);
                    GLog.WriteLog("请求报文：" + sn);
                    GLog.WriteLog("请求地址：" + url);
                    string hh = HttpClient.HttpReqJson(url, sn, 30, accountId, sign, times);
                    GLog.WriteLog("响应报文：" + hh);
                    //为null时判定为失败
                    if (string.IsNullOrEmpty(hh))
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "支付接口返回信息为空，付款失败|" + input.FlowNo + "/" + payScale);
                        GLog.WriteLog("支付接口返回信息为空，付款失败");
                        return; 
                    }
                    // A reply that lacks errorCode or message makes the indexer return null, so
                    // ToString throws. That exception is caught below and reported as STOP.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(hh.ToString());
                    string errorCode = jo["errorCode"].ToString();
                    string message = jo["message"].ToString();
                    // Only the exact code "00000" counts as accepted. Any other code, including an
                    // empty one, ends the payment using the gateway's own code and message.
                    if (string.IsNullOrEmpty(errorCode) || errorCode != "00000")
                    {
                        //异常情况
                        callBackAction(SendKey.ActWhat.STOP, "付款失败,银行接口返回：" + errorCode + message + "|" + input.FlowNo + "/" + payScale);
                        GLog.WriteLog("付款失败,银行接口返回：" + errorCode + message);
                        return;
                    }
                    else
                    {
                        // The data field holds a nested JSON object that is parsed on its own. Its
                        // status decides the path: "5" means paid now, "3" means waiting for the
                        // customer, and anything else fails.
                        string data = jo["data"].ToString();
                        JObject jod = (JObject)JsonConvert.DeserializeObject(data.ToString());
                        string Status = jod["status"].ToString();
                        if (Status == "3")
                        {
                            //重试次数 
                            long num = 0;
                            do
                            {
                                // The first query is sent right away. Every later one waits 3
                                // seconds, which blocks the calling thread.
                                if (num != 0)
                                {
                                    System.Threading.Thread.Sleep(3 * 1000);//沉睡3秒 
                                }
                                GLog.WriteLog("需要进行第" + (num + 1).ToString() + "次轮询，开始组装查询接口数据");

                                num++;
                                callBackAction(SendKey.ActWhat.LOG, "正在等待用户支付...");

                                //组装报文 
                                QueryBodyRequest body = new QueryBodyRequest();
                                body.combineOutTradeNo = input.FlowNo;
                                string queryData = HttpClient.SerializeObject_new(body);
                                GLog.WriteLog("data明文：" + queryData);
                                string times2 = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                                GLog.WriteLog("时间戳：" + times2);
                                queryData = RsaDemo.Common.AesEncryptECB(queryData, aesKey);
                                GLog.WriteLog("data密文：" + queryData);
                                string toMD52 = queryData + times2 + signkey;
                                GLog.WriteLog("MD5加签串：" + queryData);
                                string sign2 = MD5Util.GetMD5(toMD52.ToString(), "utf-8").ToLower();
                                GLog.WriteLog("sign：" + sign2);
                                YUNJINGMain main2 = new YUNJINGMain();
                                main2.data = queryData;
                                var sn2 = HttpClient.SerializeObject_new(main2);
                                GLog.WriteLog("请求报文：" + sn2);
                                GLog.WriteLog("请求地址：" + queryurl);

                                // Queries use a 20-second timeout, shorter than the 30 seconds
                                // allowed for the pay request.
                                string hh2 = HttpClient.HttpReqJson(queryurl, sn2, 20, accountId, sign2, times2);
                                GLog.WriteLog("响应报文：" + hh2);
                                if (string.IsNullOrEmpty(hh2))
                                {
                                    GLog.WriteLog("支付查询接口返回信息为空，继续查询");
                                    // In a do-while loop, continue jumps to the IsCancelPay test.
                                    // An empty reply still lets a cancel take effect, and the
                                    // 3-second pause comes first on the next pass.
                                    continue;
                                }
                                JObject jo2 = (JObject)JsonConvert.DeserializeObject(hh2.ToString());
                                string errorCode2 = jo2["errorCode"].ToString();
                                string message2 = jo2["message"].ToString();
                                // An error code from the query ends the payment with STOP even
                                // though the order may still be open. Unlike the pay-stage
                                // failures, this message has no FlowNo suffix.
                                if (string.IsNullOrEmpty(errorCode2) || errorCode2 != "00000")
                                {
                                    //异常情况
                                    callBackAction(SendKey.ActWhat.STOP, "付款失败,银行查询接口返回：" + errorCode2 + message2);
                                    GLog.WriteLog("付款失败,银行查询接口返回：" + errorCode2 + message2);
                                    return;
                                }
                                string data2 = jo2["data"].ToString();
                                JObject jod2 = (JObject)JsonConvert.DeserializeObject(data2.ToString());
                                string Status2 = jod2["status"].ToString();
                                // Status "1" is treated as still pending, like "3", while polling.
                                // At the first response, "1" counts as a failure.
                                if (Status2 == "3" || Status2 == "1")
                                {
                                    callBackAction(SendKey.ActWhat.LOG, "正在等待用户支付...");
                                }
                                else if (Status2 == "5")
                                {
                                    // The success payload is the same "FlowNo/payScale" string
                                    // used for an immediate success.
                                    callBackAction(SendKey.ActWhat.DONE, input.FlowNo + "/" + payScale);
                                    GLog.WriteLog("付款成功");
                                    return;
                                }
                                else
                                {
                                    //异常情况
                                    callBackAction(SendKey.ActWhat.STOP, "付款失败,银行接口返回status：" + Status2);
                                    GLog.WriteLog("付款失败,银行接口返回status：" + Status2);
                                    return;
                                }
                            } while (!Config.IsCancelPay);




                            // After a cancel, the operator is first told through LOG and then STOP
                            // ends the flow. Nothing here reverses or closes the order with the
                            // gateway, so the customer is asked to cancel instead.
                            callBackAction(SendKey.ActWhat.LOG, "操作员取消了付款,请让顾客取消付款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(SendKey.ActWhat.STOP, "操作员取消了付款,请让顾客取消付款！");
                            return;
                        }
                        else if (Status == "5")
                        {
                            // An immediate status "5" skips polling entirely and reports success
                            // at once.
                            callBackAction(SendKey.ActWhat.DONE, input.FlowNo + "/" + payScale);
                            GLog.WriteLog("付款成功");
                            return;


                        }
                        else
                        {
                            //异常情况
                            callBackAction(SendKey.ActWhat.STOP, "付款失败,银行接口返回status：" + Status + "|" + input.FlowNo + "/" + payScale);
                            GLog.WriteLog("付款失败,银行接口返回status：" + Status);
                            return;
                        }

                    }

                }
                catch (Exception e)
                {
                    //异常情况
                    callBackAction(SendKey.ActWhat.STOP, "付款失败！" + e.Message + "|" + input.Memo);
                    GLog.WriteLog("执行[YUNJINGPay]时出错" + e.Message);
                    return;
                }
            }
            catch (Exception e)
            {
                // This outer catch is reached only by exceptions thrown before the inner try
                // starts, such as while building the ini path or reading payScale.
                callBackAction(SendKey.ActWhat.STOP, "付款失败！" + e.Message + "|" + input.Memo);
                GLog.WriteLog("执行[YUNJINGPay]时出错" + e.Message);
                return;
            }
        }
    }
}
