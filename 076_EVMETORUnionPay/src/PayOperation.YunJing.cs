/*
 * Runs payment-terminal operations against two JSON back ends. The first is a refund, with
 * follow-up status polling, for an API whose payloads are encrypted and signed through native
 * CCBMisSdk functions; three private key-exchange helpers serve the same API. The second is a pay
 * call and a status-polling query for an API that uses AES and an MD5 signature. Each of the five
 * callback-taking methods checks its callback and then starts its work with BeginInvoke, so it
 * returns at once and reports only through the callback: 0 carries progress text, 1 success with
 * an order reference, and 2 a failure message. Settings come from ini files, the caller's Memo
 * carries slash-separated order numbers, and the polling loops stop when they reach a final result
 * or when the shared Config.IsCancelPay flag is true.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay.SwiftPass;
using System.Security;
using System.Security.Cryptography;


namespace EVMETOR.UnionPay
{
    public partial class PayOperation
    {

        #region 衡变退款


        /// <summary>
        /// Starts a refund of input.Amount against the order referenced by input.Memo and
        /// input.FlowNo, and returns before any network work is done. An RF001 request goes out
        /// first. A "00" reply ends in success and "02" switches to QR003 status polling. Any other
        /// code, an empty reply or a reply that cannot be parsed ends in failure.
        /// </summary>
        public static void HNCCBRefund(BankParm input, Act callBackAction)
        {


            // The check runs on the caller's thread before the delegate is queued, so a null
            // callback throws ArgumentNullException to the caller. Inside the background delegate
            // any error can only be reported through this same callback.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            // The str argument is never read; the delegate only serves as the vehicle for
            // BeginInvoke. Every exit reports through callBackAction. The catch at the end turns
            // any exception into a status 2 message, including one from a null Memo or a Memo
            // without a slash.
            Action<string> action = (str) =>
            {
                try
                {
                    GLog.WriteLog("开始组装退款接口数据！");
                    // Settings are read from the [Info] section of the ini file beside the
                    // executable. The third argument of each read is passed as the default, so url
                    // and gps fall back to fixed values when they are not configured.
                    string sPath = Application.StartupPath + "\\bankinfos427.ini";
                    string strMchtNo = BankIniFileHelper.GetLocalSysParam("Info", "mchtNo", "", sPath);
                    string strTermNo = BankIniFileHelper.GetLocalSysParam("Info", "termNo", "", sPath);
                    string strAuthCode = BankIniFileHelper.GetLocalSysParam("Info", "authCode", "", sPath);
                    string strSKey = BankIniFileHelper.GetLocalSysParam("Info", "sKey", "", sPath);
                    string strSdate = BankIniFileHelper.GetLocalSysParam("Info", "sdate", "20010101", sPath);
                    string strUrl = BankIniFileHelper.GetLocalSysParam("Info", "url", "https://smartpos.ccb.com/mis/misapi", sPath);
                    string gps = BankIniFileHelper.GetLocalSysParam("Info", "gps", "22.534530,114.029940", sPath);
                    // The millisecond timestamp is read once because the same number must appear
                    // in both the signed string and the request body.
                    long timeStamp = GetTimeStamp427();


                    //Memo参数是 银行流水号/系统外部退款单号  

                    string[] mem = input.Memo.Split('/');
                    // For Memo "B001/R002", mem[1] is "R002" and becomes orderNo, while
                    // input.FlowNo goes into numberId. A Memo with no slash makes mem[1] throw
                    // IndexOutOfRangeException, which the catch reports as status 2. amt is the
                    // default ToString text of input.Amount.
                    Data427 version427_ack1 = new Data427
                    {
                        gps = gps,
                        transData = new TransData427 { amt = input.Amount.ToString(), orderNo = mem[1], numberId= input.FlowNo },
                    };


                    // This plaintext JSON is the input to the native encrypt call and is logged
                    // before encryption.
                    string jsonStr = HttpClient.SerializeObject(version427_ack1);
                    GLog.WriteLog("数据明文：" + jsonStr);

                    // The native call writes a NUL-terminated ANSI string into this 2048-byte
                    // unmanaged buffer; the capacity is passed as the last argument. The buffer is
                    // freed on both the failure path and the success path, because nothing else
                    // owns it.
                    IntPtr encryData = Marshal.AllocHGlobal(2048);
                    // A return of 0 means success and any other value ends the refund with status
                    // 2. The variable time holds this SDK return code.
                    int time = CCBMisSdk_DataEncrypt(jsonStr, strSKey, encryData, 2048);
                    if (time != 0)
                    {
                        GLog.WriteLog("退款加密失败");

                        Marshal.FreeHGlobal(encryData);

                        callBackAction.Invoke(2, "退款失败，退款加密失败");
                        return;
                    }

                    // PtrToStringAnsi copies the text up to the first NUL into a managed string,
                    // so freeing the buffer on the next line leaves encryDataStr intact.
                    string encryDataStr = Marshal.PtrToStringAnsi(encryData);
                    Marshal.FreeHGlobal(encryData);



                    // The signed input is the decimal timestamp followed directly by the
                    // ciphertext. For example, timestamp 1234567890123 and ciphertext "ABC" give
                    // "1234567890123ABC". The 128-byte buffer receives the signature as text.
                    IntPtr signData = Marshal.AllocHGlobal(128);
                    string signDataString = timeStamp.ToString() + encryDataStr;
                    // The signature uses the same sKey as the encryption. A nonzero result frees
                    // the buffer and ends the refund with status 2 before anything is sent.
                    time = CCBMisSdk_DataSign(signDataString, strSKey, signData, 128);
                    if (time != 0)
                    {
                        GLog.WriteLog("退款签名失败");
                        Marshal.FreeHGlobal(signData);

                        callBackAction.Invoke(2, "退款失败，退款签名失败");
                        return;
                    }

                    string signDataStr = Marshal.PtrToStringAnsi(signData);
                    Marshal.FreeHGlobal(signData);

                    // The envelope carries the transaction code, API version, merchant number and
                    // terminal number in clear, next to the encrypted data and its signature.
                    // txnCode RF001 marks this as the refund request.
                    JSONBody427 jsonJYbody_ack1 = new JSONBody427
                    {
                        txnCode = "RF001",
                        apiVer = "1.2.0",
                        mchtNo = strMchtNo,
                        termNo = strTermNo,
                        timeStamp = timeStamp,
                        data = encryDataStr,
                        sign = signDataStr
                    };
                    string strData_ack1 = HttpClient.SerializeObject(jsonJYbody_ack1);
                    
                    GLog.WriteLog("请求接口地址：" + strUrl);
                    GLog.WriteLog("请求报文：" + strData_ack1.ToString());

                    // 60 is passed as the timeout argument of HttpReqJson.
                    string strInput_ack1 = HttpClient.HttpReqJson(strUrl, strData_ack1, 60);
                    GLog.WriteLog("响应报文：" + strInput_ack1);

                    // An empty or null reply to RF001 ends the refund immediately with status 2,
                    // and no polling follows.
                    if (string.IsNullOrEmpty(strInput_ack1))
                    {
                        GLog.WriteLog("付款失败！银行接口没有响应信息");
                        callBackAction.Invoke(2, "付款失败！银行接口没有响应信息");
                        return;
                    }

                    // If the reply deserializes to null, it is reported as a parse failure with
                    // status 2.
                    JSONBody427 jsonR_ack1 = HttpClient.DeserializeObject<JSONBody427>(strInput_ack1);

                    if (jsonR_ack1 == null)
                    {
                        GLog.WriteLog("应答报文解析失败");
                        callBackAction.Invoke(2, "付款失败！应答报文解析失败");
                        return;
                    }

                    if (!string.IsNullOrEmpty(strInput_ack1) && strInput_ack1 != "")
                    {

                        // A reply that lacks retCode or retErrMsg throws NullReferenceException
                        // here, and the outer catch reports it as status 2.
                        string strCode = jsonR_ack1.retCode.ToString();               //响应码
                        string strMsg = jsonR_ack1.retErrMsg.ToString();              //响应信息
                        // "00" means the refund completed in this single call. Success is then
                        // reported with input.FlowNo alone, whereas the polling path below reports
                        // FlowNo plus a trace number.
                        if (strCode == "00")
                        {
                            GLog.WriteLog("退款成功！银行接口响应：" + strCode + strMsg);
                            callBackAction.Invoke(1, input.FlowNo);
                            return;
                        }
                        else if (strCode == "02")
                        {
                            //以下主动发起查询
                            timeStamp = GetTimeStamp427();

                            // Code "02" leaves the outcome open, so a QR003 query is built once
                            // and resent in a loop. Its payload puts input.FlowNo in orderNo and
                            // mem[1] in numberId, the reverse of the RF001 payload. A fresh
                            // timestamp was taken just above because this request is signed
                            // separately.
                            Data427 version427_ack3 = new Data427
                            {
                                gps = gps,
                                transData = new TransData427
                                {
                                    amt = input.Amount.ToString(),
                                    orderNo = input.FlowNo,
                                    numberId = mem[1]
                                },
                            };


                            // The query goes through the same encrypt-then-sign sequence as RF001
                            // and reuses the same local variables. A nonzero SDK code fails the
                            // refund exactly as before.
                            jsonStr = HttpClient.SerializeObject(version427_ack3);
                            GLog.WriteLog("数据明文：" + jsonStr);

                             encryData = Marshal.AllocHGlobal(2048);
                             time = CCBMisSdk_DataEncrypt(jsonStr, strSKey, encryData, 2048);
                            if (time != 0)
                            {
                                GLog.WriteLog("退款加密失败");

                                Marshal.FreeHGlobal(encryData);

                                callBackAction.Invoke(2, "退款失败，退款加密失败");
                                return;
                            }

                             encryDataStr = Marshal.PtrToStringAnsi(encryData);
                            Marshal.FreeHGlobal(encryData);



                             signData = Marshal.AllocHGlobal(128);
                             signDataString = timeStamp.ToString() + encryDataStr;
                            time = CCBMisSdk_DataSign(signDataString, strSKey, signData, 128);
                            if (time != 0)
                            {
                                GLog.WriteLog("退款签名失败");
                                Marshal.FreeHGlobal(signData);

                                callBackAction.Invoke(2, "退款失败，退款签名失败");
                                return;
                            }

                             signDataStr = Marshal.PtrToStringAnsi(signData);
                            Marshal.FreeHGlobal(signData);


                            // This envelope is built once outside the loop, so every poll resends
                            // the same timestamp, ciphertext and signature.
                            JSONBody427 jsonJYbody_ack3 = new JSONBody427
                            {
                                txnCode = "QR003",
                                apiVer = "1.2.0",
                                mchtNo = strMchtNo,
                                termNo = strTermNo,
                                timeStamp = timeStamp,
                                data = encryDataStr,
                                sign = signDataStr
                            };
                            strData_ack1 = HttpClient.SerializeObject(jsonJYbody_ack3);



                            // timeOut counts the passes started. The first pass runs at once and
                            // every later pass sleeps 3000 ms first, so with instant replies the
                            // third poll starts about 6 seconds after the first. The loop ends on
                            // success, on a final failure, on an exception, or when
                            // Config.IsCancelPay is true at the bottom check.
                            long timeOut = 0;
                            do
                            {
                                if (timeOut != 0)
                                {
                                    System.Threading.Thread.Sleep(3000);
                                }

                                GLog.WriteLog("需要进行第" + (timeOut + 1).ToString() + "次轮询，开始查询");
                                timeOut++;
                                // Each pass sends status 0 so the caller can show that the refund
                                // is still pending.
                                callBackAction.Invoke(0, "正在等待退款...");

                                GLog.WriteLog("请求接口地址：" + strUrl);
                                GLog.WriteLog("请求报文：" + strData_ack1.ToString());

                                strInput_ack1 = HttpClient.HttpReqJson(strUrl, strData_ack1, 60);
                                GLog.WriteLog("响应报文：" + strInput_ack1);
                                // Unlike the first RF001 reply, an empty QR003 reply is final: the
                                // matching else branch fails the refund instead of polling again.
                                if (!string.IsNullOrEmpty(strInput_ack1) && strInput_ack1 != "")
                                {
                                    jsonR_ack1 = HttpClient.DeserializeObject<JSONBody427>(strInput_ack1);

                                    if (jsonR_ack1 == null)
                                    {
                                        GLog.WriteLog("应答报文解析失败");
                                        callBackAction.Invoke(2, "付款失败！应答报文解析失败");
                                        return;
                                    }

                                    if (jsonR_ack1 != null)
                                    {

                                        strCode = jsonR_ack1.retCode.ToString();               //响应码
                                        strMsg = jsonR_ack1.retErrMsg.ToString();              //响应信息
                                        // Query code "00" only says the query itself succeeded.
                                        // The state of the original transaction is inside the
                                        // encrypted data field, which is decrypted with the same
                                        // sKey before it is judged.
                                        if (strCode == "00")
                                        {
                                            GLog.WriteLog("QR003查询成功，开始解包获取原支付交易状态");
                                            // The decrypted plaintext is written into a fresh
                                            // 2048-byte unmanaged buffer. The buffer is freed on
                                            // both paths, and a nonzero return ends the refund
                                            // with status 2.
                                            IntPtr decryData = Marshal.AllocHGlobal(2048);
                                            time = CCBMisSdk_DataDecrypt(jsonR_ack1.data, strSKey, decryData, 2048);
                                            if (time != 0)
                                            {
                                                GLog.WriteLog("解包获取原支付交易状态失败");

                                                Marshal.FreeHGlobal(decryData);

                                                callBackAction.Invoke(2, "付款失败！银行接口响应：" + strCode + strMsg);
                                                return; ;
                                            }

                                            string decryDataStr = Marshal.PtrToStringAnsi(decryData);
                                            Marshal.FreeHGlobal(decryData);

                                            GLog.WriteLog("解包数据：" + decryDataStr);

                                            // If the decrypted text deserializes to null, none of
                                            // the status branches runs, and the loop polls again
                                            // after the sleep unless cancel is set.
                                            Data427 version427decrData = HttpClient.DeserializeObject<Data427>(decryDataStr);
                                            if (version427decrData != null)
                                            {
                                                // statusCode "00" finishes the refund with
                                                // "FlowNo/traceNo", and a missing traceNo leaves the
                                                // second part empty: FlowNo "F100" gives "F100/".
                                                // Status "02" keeps polling and any other status is
                                                // a final failure. A null transData throws into the
                                                // catch.
                                                if (version427decrData.transData.statusCode.Equals("00"))
                                                {
                                                    string transId = jsonR_ack1.traceNo == null ? "" : jsonR_ack1.traceNo.ToString();
                                                    GLog.WriteLog("退款成功！");
                                                    callBackAction.Invoke(1, input.FlowNo   + "/" + transId );
                                                    return;
                                                }
                                                else if (version427decrData.transData.statusCode.Equals("02"))
                                                {

                                                    GLog.WriteLog("QR003结果查询成功，原支付交易支付中，【继续轮询】");


                                                }
                                                else
                                                {//原支付交易的状态码
                                                    GLog.WriteLog("付款失败！银行接口响应原支付交易状态：" + version427decrData.transData.statusCode.ToString());
                                                    callBackAction.Invoke(2, "付款失败！银行接口响应原支付交易状态：" + version427decrData.transData.statusCode.ToString());
                                                    return;

                                                }


                                            }
                                        }
                                        else if (strCode == "02")
                                        {
                                            // A query-level "02" also keeps polling, after one
                                            // more progress message in addition to the one sent at
                                            // the top of the pass.
                                            callBackAction.Invoke(0, "正在等待退款...");
                                        }
                                        else
                                        {
                                            // Any other query code ends the refund with the code
                                            // and the message joined without a separator; code
                                            // "05" with message "X" gives "05X".
                                            GLog.WriteLog("退款失败！银行接口响应：" + strCode + strMsg);
                                            callBackAction.Invoke(2, "退款失败！银行接口响应：" + strCode + strMsg);
                                            return;
                                        }
                                    }

                                }
                                else
                                {
                                    GLog.WriteLog("退款失败！银行接口没有响应信息");
                                    callBackAction.Invoke(2, "退款失败！银行接口没有响应信息");
                                    return;
                                }

                            } while (Config.IsCancelPay == false);

                            // This line is reached only when Config.IsCancelPay is true at the
                            // bottom check. A progress message is sent first and then the final
                            // status 2, so a cancelled refund produces two callbacks.
                            callBackAction.Invoke(0, "操作员取消了退款！");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction.Invoke(2, "操作员取消了退款");
                            return;
                        }
                        else
                        {
                            GLog.WriteLog("退款失败！银行接口响应：" + strCode + strMsg);
                            callBackAction.Invoke(2, "退款失败！银行接口响应：" + strCode + strMsg);
                            return;
                        }
                    }


                    else
                    {
                        GLog.WriteLog("退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");
                        callBackAction.Invoke(2, "退款失败！银行接口没有响应信息，请核实顾客是否退款成功！");

                    }

                }
                catch (Exception e)
                {
                    // Any exception inside the delegate ends here as status 2 with the exception
                    // message. Examples are missing reply fields or a short Memo. The exception
                    // does not escape the background call.
                    callBackAction.Invoke(2, "退款失败！执行[HNCCBRefund]时出错" + e.Message);
                    GLog.WriteLog("执行[HNCCBRefund]时出错" + e.Message);
                }
            };

            // BeginInvoke queues the delegate on a thread-pool thread and returns at once. The
            // returned handle is not kept, so the callback is the only channel for results and
            // errors.
            action.BeginInvoke("", null, null);
        }
        #endregion


        #region 密钥交换07

        /// <summary>
        /// 
        /// 密钥交换 湖南建行POS双密钥机
        ///国密对称的双密钥机 有数据传输密钥 SK 和签名密钥 PK
        /// </summary>
        /// <param name="url">POSIP地址</param>
        /// <param name="mchtNo">商户号</param>
        /// <param name="termNo">终端号(必送)</param>
        ///<param name="authCode">分配的协议授权码</param>
        /// <returns>返回数据传输密钥(SK)</returns>

        private static string AU011(string url, string mchtNo, string termNo, string authCode )
        {

            // A null authCode returns null before any unmanaged memory is allocated. Every failure
            // below also returns null, so callers must test for null rather than catch an
            // exception from these checks.
            if (authCode == null)
            {
                return null;

            }

            //1、生成公私钥 必须
            IntPtr pOutput1 = Marshal.AllocHGlobal(512);
            // Two 512-byte unmanaged buffers receive the private key and the public key from
            // CCBMisSdk_PPKeyGen as ANSI text. The capacities are passed alongside them.
            IntPtr pOutput2 = Marshal.AllocHGlobal(512);
            if (pOutput1 == IntPtr.Zero || pOutput2 == IntPtr.Zero)
            {
                return null;
            }
            // A nonzero return frees both buffers and returns null, and no request is sent.
            int ret = CCBMisSdk_PPKeyGen(pOutput1, 512, pOutput2, 512);
            if (ret != 0)
            {
                Marshal.FreeHGlobal(pOutput1);
                Marshal.FreeHGlobal(pOutput2);
                return null;
            }
            // Both keys are copied into managed strings before the buffers are freed. The public
            // key is logged and sent, while the private key is used only inside this method.
            string privKey = Marshal.PtrToStringAnsi(pOutput1);
            string pubKey = Marshal.PtrToStringAnsi(pOutput2);
            Marshal.FreeHGlobal(pOutput1);
            Marshal.FreeHGlobal(pOutput2);
            GLog.WriteLog(string.Format("pubKey=[{0}]", pubKey));


            // AU011 sends the fresh public key together with the supplied authCode and a
            // millisecond timestamp; no signature is computed for this request.
            JSONBody427 jsonRequestBody = new JSONBody427
            {

                txnCode = "AU011",
                apiVer = "1.2.0",
                mchtNo = mchtNo,
                termNo = termNo,
                authCode= authCode,
                publicKey = pubKey,
                timeStamp = GetTimeStamp427()
            };

            string bodyString = HttpClient.SerializeObject(jsonRequestBody);

            string bodyResString = HttpClient.HttpReqJson(url, bodyString,60);
            // A response that deserializes to null returns null before any decryption is
            // attempted.
            JSONBody427 jsonRspBody = HttpClient.DeserializeObject<JSONBody427>(bodyResString);
            if (jsonRspBody == null)
            {

                return null;
            }

            //使用私钥解密SK
            IntPtr pOutput = Marshal.AllocHGlobal(256);
            // The response's key field is decrypted with the private key generated in this call,
            // into a 256-byte buffer. Because the key pair is generated per call, only a response
            // to this call's public key can be opened here.
            ret = CCBMisSdk_KeyDecrypt(jsonRspBody.key, privKey, pOutput, 256);
            if (ret != 0)
            {
                Marshal.FreeHGlobal(pOutput);
                return null;
            }
            // The decrypted text is returned as the data-transfer key SK after the buffer is
            // freed.
            string sk = Marshal.PtrToStringAnsi(pOutput);
            Marshal.FreeHGlobal(pOutput);
            return sk;
        }

        /// <summary>
        /// 密钥交换 湖南建行POS双密钥机
        ///国密对称的双密钥机 有数据传输密钥 SK 和签名密钥 PK 
        /// </summary>
        /// <param name="url">POSIP地址</param>
        /// <param name="mchtNo">商户号</param>
        /// <param name="termNo">终端号(必送)</param>
        /// <param name="oldKey">商户原密钥</param>
        /// <returns>返回新的数据传输密钥(SK)</returns>

        private static string AU012(string url, string mchtNo, string termNo, string oldKey)
        {
            //1、生成公私钥 必须
            IntPtr pOutput1 = Marshal.AllocHGlobal(512);
            // Key-pair generation works as in AU011 and logs its failures. The fresh private key
            // then signs a block built from oldKey, and that signature replaces a configured
            // authCode.
            IntPtr pOutput2 = Marshal.AllocHGlobal(512);
            if (pOutput1 == IntPtr.Zero || pOutput2 == IntPtr.Zero)
            {
                GLog.WriteLog("Marshal.AllocHGloba error");
                return null;
            }
            int ret = CCBMisSdk_PPKeyGen(pOutput1, 512, pOutput2, 512);
            if (ret != 0)
            {
                GLog.WriteLog(string.Format("CCBMisSdk_PPKeyGen error [{0}][{1}]", ret, pOutput1));
                Marshal.FreeHGlobal(pOutput1);
                Marshal.FreeHGlobal(pOutput2);
                return null;
            }
            string privKey = Marshal.PtrToStringAnsi(pOutput1);
            string pubKey = Marshal.PtrToStringAnsi(pOutput2);
            Marshal.FreeHGlobal(pOutput1);
            Marshal.FreeHGlobal(pOutput2);
            GLog.WriteLog(string.Format("pubKey=[{0}]", pubKey));


            //使用商户原密钥和时间戳拼接后的串作为签名原文，使用私钥签名
            long timeStamp = GetTimeStamp427();

            // The signed block is oldKey followed by the decimal timestamp, so oldKey "OK" and
            // 1234567890123 give "OK1234567890123". The same timestamp value goes into the request
            // body.
            string signBlock = oldKey + timeStamp;

            IntPtr signData = Marshal.AllocHGlobal(512);
            // A 512-byte buffer receives the signature as ANSI text. A nonzero return frees it and
            // gives null.
            ret = CCBMisSdk_KeySign(signBlock, privKey, signData, 512);
            if (ret != 0)
            {
                GLog.WriteLog(string.Format("CCBMisSdk_KeySign error [{0}][{1}]", ret, pOutput1)); 
                Marshal.FreeHGlobal(signData);
                return null;
            }
            string authCode = Marshal.PtrToStringAnsi(signData);
            Marshal.FreeHGlobal(signData);



            //以下传输密钥交换接口传入参数确定：
            JSONBody427 jsonRequestBody = new JSONBody427
            {

                txnCode = "AU012",
                apiVer = "1.2.0",
                mchtNo = mchtNo,/*商户号*/
                termNo = termNo,/*终端号*/
                authCode = authCode,/*认证码*/
                publicKey = pubKey,/*公钥*/
                timeStamp = timeStamp
            };


            string bodyString = HttpClient.SerializeObject(jsonRequestBody);

            string bodyResString = HttpClient.HttpReqJson(url, bodyString,60);
            JSONBody427 jsonRspBody = HttpClient.DeserializeObject<JSONBody427>(bodyResString);
            if (jsonRspBody == null)
            {
                GLog.WriteLog(string.Format("rspBody==null"));
                return null;
            }

            //使用私钥解密SK
            IntPtr pOutput = Marshal.AllocHGlobal(256);
            // The returned key field is decrypted with this call's private key to obtain the new
            // SK; null is returned on any failure along the way.
            ret = CCBMisSdk_KeyDecrypt(jsonRspBody.key, privKey,pOutput,256);
            if (ret != 0)
            {
                GLog.WriteLog(string.Format("CCBMisSdk_KeyDecrypt error {0}", ret));
                Marshal.FreeHGlobal(pOutput);
                return null;
            }
            string new_sk = Marshal.PtrToStringAnsi(pOutput);
            Marshal.FreeHGlobal(pOutput);
            return new_sk;
        }


        /// <summary>
        /// 签名密钥更新 湖南建行POS双密钥机
        ///国密对称的双密钥机 有数据传输密钥 SK 和签名密钥 PK，只更新更新签名密钥。
        /// </summary>
        /// <param name="url">POSIP地址</param>
        /// <param name="mchtNo">商户号</param>
        /// <param name="termNo">终端号(必送)</param>
        /// <param name="newKey">商户新密钥</param>
        /// <returns>更新成功或更新失败，如果成功传入的新密钥就会被保存到POS里。</returns>
        private static bool AU013(string url, string mchtNo, string termNo, string newKey )
        {
            // 1、生成公私钥 必须
            IntPtr pOutput1 = Marshal.AllocHGlobal(512);
            // This method follows the same steps as AU012 but signs newKey instead of the old key,
            // and it returns a bool instead of a decrypted key. Each failure before the request
            // returns false.
            IntPtr pOutput2 = Marshal.AllocHGlobal(512);
            if (pOutput1 == IntPtr.Zero || pOutput2 == IntPtr.Zero)
            {
                GLog.WriteLog("Marshal.AllocHGloba error");
                return false;
            }
            int ret = CCBMisSdk_PPKeyGen(pOutput1, 512, pOutput2, 512);
            if (ret != 0)
            {
                GLog.WriteLog(string.Format("CCBMisSdk_PPKeyGen error [{0}][{1}]", ret, pOutput1));
                Marshal.FreeHGlobal(pOutput1);
                Marshal.FreeHGlobal(pOutput2);
                return false;
            }
            string privKey = Marshal.PtrToStringAnsi(pOutput1);
            string pubKey = Marshal.PtrToStringAnsi(pOutput2);
            Marshal.FreeHGlobal(pOutput1);
            Marshal.FreeHGlobal(pOutput2);
            GLog.WriteLog(string.Format("pubKey=[{0}]", pubKey));


            //使用商户新密钥和时间戳拼接后的串作为签名原文，使用私钥签名
            long timeStamp = GetTimeStamp427();
          
            // The block is newKey followed by the decimal timestamp, for example "NK" and
            // 1234567890123 give "NK1234567890123", and the request body carries the same
            // timestamp.
            string signBlock = newKey + timeStamp;

            IntPtr signData = Marshal.AllocHGlobal(512);
            ret = CCBMisSdk_KeySign(signBlock, privKey, signData, 512);
            if (ret != 0)
            {
                GLog.WriteLog(string.Format("CCBMisSdk_KeySign error [{0}][{1}]", ret, pOutput1));
                Marshal.FreeHGlobal(signData);
                return false;
            }
            string authCode = Marshal.PtrToStringAnsi(signData);
            Marshal.FreeHGlobal(signData);



            //以下传输密钥交换接口传入参数确定：
            JSONBody427 jsonRequestBody = new JSONBody427
            {

                txnCode = "AU013",
                apiVer = "1.2.0",
                mchtNo = mchtNo,/*商户号*/
                termNo = termNo,/*终端号*/
                authCode = authCode,/*认证码*/
                publicKey = pubKey,/*公钥*/
                timeStamp = timeStamp
            };


            string bodyString = HttpClient.SerializeObject(jsonRequestBody);

            string bodyResString = HttpClient.HttpReqJson(url, bodyString, 60);
            JSONBody427 jsonRspBody = HttpClient.DeserializeObject<JSONBody427>(bodyResString);
            if (jsonRspBody == null)
            {
                GLog.WriteLog(string.Format("rspBody==null"));
                return false;
            }

            // The method returns true only when retCode is exactly "00". A response without
            // retCode makes Equals throw, and because this method has no catch the exception
            // reaches the caller.
            return jsonRspBody.retCode.Equals("00");
        }
        #endregion


        #region 公共逻辑
        /// <summary>
        /// 时间戳--对应13位Long型
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp427()
        {
            // The result counts milliseconds since the Unix epoch in UTC. Convert.ToInt64 rounds
            // TotalMilliseconds to the nearest whole number, so 1234.6 ms becomes 1235.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalMilliseconds);
        }
        #endregion

        #region 云微支付

        /// <summary>
        /// Sends one request to the configured payurl for order mem[0]. When errorCode is "00000",
        /// it reports success with "mem[0]/payOrderId". This method does no polling.
        /// </summary>
        public static void YUNJINGPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            Action<string> action = (str) =>
            {
                try
                {
                    GLog.WriteLog("****************************************************【start】********************************************************");

                    // bankinfo428.ini is looked up in Application.StartupPath first and in the
                    // AppDomain base directory otherwise. All values are read before the existence
                    // check below, so a missing file is reported only after these reads.
                    string sPath = Application.StartupPath + "\\bankinfo428.ini";
                    if (File.Exists(sPath))
                    {
                        GLog.WriteLog("bankinfo428.ini：" + Application.StartupPath);
                    }
                    else
                    {
                        sPath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                        GLog.WriteLog("bankinfo428.ini：" + sPath);
                    }
                    // Values are read from the lower-case [info] section with "" as the default.
                    // payurl, payMchId, accountId, signkey and aesKey feed the request built
                    // below.
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", sPath);
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", sPath);
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", sPath);
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", sPath);
                    string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", sPath);
                    string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", sPath);
                    string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", sPath);
                    string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", sPath);
                    string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", sPath);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", sPath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", sPath);

                    //如果入参有传入机构号 则使用入参机构号 覆盖配置
                    GLog.WriteLog("input.Memo：" + input.Memo);
                    // A non-empty input.MerchantNo replaces the configured payMchId for this
                    // request only.
                    string mchid = input.MerchantNo;
                    if (!string.IsNullOrEmpty(mchid) && mchid != "")
                    {
                        payMchId = mchid;
                        GLog.WriteLog("input.MerchantNo：" + payMchId);
                    }

                    if (File.Exists(sPath) == false)
                    {
                        GLog.WriteLog("交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        callBackAction.Invoke(2, "交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        return;
                    }

                    // mem[0] is the caller's order number. A null Memo makes Split throw, and the
                    // catch reports the exception as status 2.
                    string[] mem = input.Memo.Split('/');

                    GLog.WriteLog("开始组装查询接口数据！");

                    //请求参数组包   application/json格式  直接json数据包上送

                    JSONObject bodyObj = new JSONObject();
                    // The plaintext has two keys: the order number and the merchant id in effect
                    // after the override above.
                    bodyObj.Add("combine_out_trade_no", mem[0]);
                    bodyObj.Add("mch_id", payMchId);

                    string bodyString = JsonConvert.SerializeObject(bodyObj);

                    GLog.WriteLog("data明文：" + bodyString);

                    // Ticks are 100-nanosecond units, so dividing by 10000000 gives whole seconds,
                    // truncated. This second-resolution string differs from the millisecond
                    // GetTimeStamp427 value used by the refund code.
                    string timeStamp = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                    GLog.WriteLog("时间戳：" + timeStamp);

                    //aes加密
                    string bodyStringBase64 = RsaDemo.Common.AesEncryptECB(bodyString, aesKey);

                    GLog.WriteLog("data密文：" + bodyStringBase64);

                    // The signing string is ciphertext, then timestamp, then signkey, with no
                    // separators. For example "Q1==" + "1700" + "s" gives "Q1==1700s". The
                    // ciphertext from AesEncryptECB under aesKey is signed, not the plaintext.
                    string signString = bodyStringBase64 + timeStamp + signkey;

                    GLog.WriteLog("MD5加签串：" + bodyStringBase64);

                    // ToLower makes the MD5 hex digest lowercase whatever case GetMD5 returns.
                    string sign = MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();
                    GLog.WriteLog("sign：" + sign);

                    // Only the ciphertext goes into the JSON body. accountId, sign and timeStamp
                    // are handed to HttpReqJson as separate arguments.
                    YUNJINGMain requestMain = new YUNJINGMain
                    {
                        data = bodyStringBase64,
                    };

                    string requestJson = JsonConvert.SerializeObject(requestMain);
                    GLog.WriteLog("请求报文：" + requestJson);

                    GLog.WriteLog("请求地址：" + payurl);
                    // 20 is passed as the timeout argument here, against 60 in the refund code.
                    string jsonRspBody = HttpClient.HttpReqJson(payurl, requestJson, 20, accountId, sign, timeStamp);
                    GLog.WriteLog("响应报文：" + jsonRspBody);

                    // The progress message is sent as soon as the reply arrives and before the
                    // reply is checked, so a failure callback can follow right after it.
                    callBackAction.Invoke(0, "正在等待用户支付...");

                    //不是需要即时响应的情况下不需要解密响应
                    JObject strInput_json_new = JObject.Parse(jsonRspBody);

                    // JObject.Parse throws on a null or non-JSON reply, and a missing errorCode or
                    // message makes ToString throw NullReferenceException; both cases reach the
                    // catch as status 2. A missing data key gives "".
                    string errorCode = strInput_json_new["errorCode"].ToString();
                    string message = strInput_json_new["message"].ToString();
                    string data = strInput_json_new["data"] == null ? "" : strInput_json_new["data"].ToString();

                    GLog.WriteLog("res data明文：" + data);
                    GLog.WriteLog("请求响应：" + errorCode + message);


                    //参考自动支付
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        // An empty errorCode and any code other than "00000" both fail, with the
                        // code and the message joined in the text.
                        callBackAction.Invoke(2, "付款失败！银行接口响应：" + errorCode + message);
                        GLog.WriteLog("付款失败！银行接口响应：" + errorCode + message);
                        return;
                    }

                    if (errorCode != "00000")
                    {
                        callBackAction.Invoke(2, "付款失败！银行接口响应：" + errorCode + message);
                        GLog.WriteLog("付款失败！银行接口响应：" + errorCode + message);
                        return;
                    }
                    else
                    {
                        // On "00000" the data field is parsed as JSON and must contain payOrderId.
                        // For example, Memo "A1/x" and payOrderId "P7" report "A1/P7".
                        JObject strInput_json = JObject.Parse(data);

                        string payOrderId = strInput_json["payOrderId"].ToString();

                        GLog.WriteLog("payOrderId：" + payOrderId);
                        callBackAction.Invoke(1, mem[0] + "/" + payOrderId);
                        GLog.WriteLog("付款成功：" + mem[0] + "/" + payOrderId);
                    }

                }
                catch (Exception e)
                {
                    // The exception message goes into the status 2 text. The finally block then
                    // prints the end banner, as it does on every path, including early returns.
                    GLog.WriteLog("执行[YUNJINGPay]时出错" + e.Message);
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                }
                finally
                {
                    GLog.WriteLog("****************************************************【end】********************************************************");
                    GLog.WriteLog(" ");
                }
            };

            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// This method sends the same request and applies the same checks as YUNJINGPay. Most
        /// logging goes to GLog.WriteLog_ydpos, and no status 0 message is sent before the reply is
        /// checked.
        /// </summary>
        public static void YUNJINGPay_ydpos(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            Action<string> action = (str) =>
            {
                try
                {
                    GLog.WriteLog("****************************************************【start】********************************************************");

                    // The lookup order is the same as in YUNJINGPay; the start banner and this
                    // branch log through GLog.WriteLog rather than WriteLog_ydpos.
                    string sPath = Application.StartupPath + "\\bankinfo428.ini";
                    if (File.Exists(sPath))
                    {
                        GLog.WriteLog("bankinfo427.ini：" + Application.StartupPath);
                    }
                    else
                    {
                        sPath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                        GLog.WriteLog("bankinfo428.ini：" + sPath);
                    }
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", sPath);
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", sPath);
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", sPath);
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", sPath);
                    string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", sPath);
                    string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", sPath);
                    string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", sPath);
                    string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", sPath);
                    string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", sPath);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", sPath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", sPath);


                    //如果入参有传入机构号 则使用入参机构号 覆盖配置
                    GLog.WriteLog_ydpos("input.Memo：" + input.Memo);
                    // A non-empty input.MerchantNo replaces the configured payMchId, as in
                    // YUNJINGPay.
                    string mchid = input.MerchantNo;
                    if (!string.IsNullOrEmpty(mchid) && mchid != "")
                    {
                        payMchId = mchid;
                        GLog.WriteLog_ydpos("input.MerchantNo：" + payMchId);
                    }

                    if (File.Exists(sPath) == false)
                    {
                        GLog.WriteLog_ydpos("交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        callBackAction.Invoke(2, "交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        return;
                    }

                    string[] mem = input.Memo.Split('/');

                    GLog.WriteLog_ydpos("开始组装查询接口数据！");

                    //请求参数组包   application/json格式  直接json数据包上送

                    JSONObject bodyObj = new JSONObject();
                    bodyObj.Add("combine_out_trade_no", mem[0]);
                    bodyObj.Add("mch_id", payMchId);

                    string bodyString = JsonConvert.SerializeObject(bodyObj);

                    GLog.WriteLog_ydpos("data明文：" + bodyString);

                    // This is the same whole-second timestamp as in YUNJINGPay. It is signed
                    // together with the ciphertext and signkey.
                    string timeStamp = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                    GLog.WriteLog_ydpos("时间戳：" + timeStamp);

                    //aes加密
                    string bodyStringBase64 = RsaDemo.Common.AesEncryptECB(bodyString, aesKey);

                    GLog.WriteLog_ydpos("data密文：" + bodyStringBase64);

                    string signString = bodyStringBase64 + timeStamp + signkey;

                    GLog.WriteLog_ydpos("MD5加签串：" + bodyStringBase64);

                    string sign = MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();
                    GLog.WriteLog_ydpos("sign：" + sign);

                    YUNJINGMain requestMain = new YUNJINGMain
                    {
                        data = bodyStringBase64,
                    };

                    string requestJson = JsonConvert.SerializeObject(requestMain);
                    GLog.WriteLog_ydpos("请求报文：" + requestJson);

                    GLog.WriteLog_ydpos("请求地址：" + payurl);
                    // The call has the same arguments and the same 20 timeout value as YUNJINGPay,
                    // and it posts to payurl.
                    string jsonRspBody = HttpClient.HttpReqJson(payurl, requestJson, 20, accountId, sign, timeStamp);
                    GLog.WriteLog_ydpos("响应报文：" + jsonRspBody);

                    //不是需要即时响应的情况下不需要解密响应
                    JObject strInput_json_new = JObject.Parse(jsonRspBody);

                    // Missing fields or an unparseable reply throw into the catch and end as
                    // status 2.
                    string errorCode = strInput_json_new["errorCode"].ToString();
                    string message = strInput_json_new["message"].ToString();
                    string data = strInput_json_new["data"] == null ? "" : strInput_json_new["data"].ToString();

                    GLog.WriteLog_ydpos("res data明文：" + data);
                    GLog.WriteLog_ydpos("请求响应：" + errorCode + message);


                    //参考自动支付
                    if (string.IsNullOrEmpty(errorCode))
                    {
                        callBackAction.Invoke(2, "付款失败！银行接口响应：" + errorCode + message);
                        GLog.WriteLog_ydpos("付款失败！银行接口响应：" + errorCode + message);
                        return;
                    }

                    if (errorCode != "00000")
                    {
                        callBackAction.Invoke(2, "付款失败！银行接口响应：" + errorCode + message);
                        GLog.WriteLog_ydpos("付款失败！银行接口响应：" + errorCode + message);
                        return;
                    }
                    else
                    {
                        // Success reports "mem[0]/payOrderId" taken from the decoded data field,
                        // exactly as YUNJINGPay does.
                        JObject strInput_json = JObject.Parse(data);

                        string payOrderId = strInput_json["payOrderId"].ToString();

                        GLog.WriteLog_ydpos("payOrderId：" + payOrderId);
                        callBackAction.Invoke(1, mem[0] + "/" + payOrderId);
                        GLog.WriteLog_ydpos("付款成功：" + mem[0] + "/" + payOrderId);
                    }

                }
                catch (Exception e)
                {

                    GLog.WriteLog_ydpos("执行[YUNJINGPay_ydpos]时出错" + e.Message);
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                }
                finally
                {
                    GLog.WriteLog_ydpos("****************************************************【end】********************************************************");
                    GLog.WriteLog_ydpos(" ");
                }
            };

            action.BeginInvoke("", null, null);
        }

        #endregion

        #region 云微查询

        /// <summary>
        /// Polls the configured queryurl for order mem[0] until the status is paid, the result is a
        /// final failure, an exception occurs or the operator cancels. Success reports
        /// "mem[0]/mem[1]" taken from Memo itself, not from the reply.
        /// </summary>
        public static void YUNJINGQPay(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            Action<string> action = (str) =>
            {
                try
                {
                    GLog.WriteLog("交易查询开始");

                    string sPath = Application.StartupPath + "\\bankinfo428.ini";
                    if (File.Exists(sPath))
                    {
                        GLog.WriteLog("bankinfo428.ini：" + Application.StartupPath);
                    }
                    else
                    {
                        sPath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                        GLog.WriteLog("bankinfo428.ini：" + sPath);
                    }
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", sPath);
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", sPath);
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", sPath);
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", sPath);
                    string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", sPath);
                    string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", sPath);
                    string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", sPath);
                    string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", sPath);
                    string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", sPath);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", sPath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", sPath);

                    //如果入参有传入机构号 则使用入参机构号 覆盖配置
                    GLog.WriteLog("input.Memo：" + input.Memo);
                    string mchid = input.MerchantNo;
                    if (!string.IsNullOrEmpty(mchid) && mchid != "")
                    {
                        payMchId = mchid;
                        GLog.WriteLog("input.MerchantNo：" + payMchId);
                    }
                    if (File.Exists(sPath) == false)
                    {
                        GLog.WriteLog("交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        callBackAction.Invoke(2, "交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        return;
                    }

                    // Memo needs at least two slash-separated parts. "A1/P7" gives reqOutTradeNo
                    // "A1" and oldResTradeNo "P7", and any extra parts are ignored. Fewer parts
                    // fail at once with status 2, before any request is made.
                    string[] mem = input.Memo.Split('/');
                    string reqOutTradeNo = string.Empty;//请求内部单号
                    string oldResTradeNo = string.Empty;//响应外部单号
                    if (mem.Length >= 2)
                    {
                        reqOutTradeNo = mem[0];
                        oldResTradeNo = mem[1];
                    }
                    else
                    {
                        GLog.WriteLog("原支付订单信息有误！");
                        callBackAction.Invoke(2, "原支付订单信息有误！");
                        return;

                    }

                    // The timing matches the refund poll: the first pass runs at once, each later
                    // pass sleeps 3000 ms first, and Config.IsCancelPay is checked at the bottom.
                    long timeOut = 0;
                    do
                    {
                        if (timeOut != 0)
                        {
                            System.Threading.Thread.Sleep(3000);
                        }

                        GLog.WriteLog("需要进行第" + (timeOut + 1).ToString() + "次轮询，开始组装查询接口数据");

                        timeOut++;
                        // A progress message is sent at the start of every pass, before the
                        // request.
                        callBackAction.Invoke(0, "正在等待用户支付...");


                        //请求参数组包   application/json格式  直接json数据包上送

                        QueryBodyRequest queryBodyRequest = new QueryBodyRequest
                        {
                            combineOutTradeNo = reqOutTradeNo
                        };

                        // The query body carries only the order number and, unlike the pay
                        // request, no merchant id.
                        string bodyString = HttpClient.SerializeObject_new(queryBodyRequest);
                        GLog.WriteLog("data明文：" + bodyString);

                        //计算时间戳
                        string timeStamp = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                        GLog.WriteLog("时间戳：" + timeStamp);

                        //aes加密
                        string bodyStringBase64 = RsaDemo.Common.AesEncryptECB(bodyString, aesKey);

                        GLog.WriteLog("data密文：" + bodyStringBase64);

                        //拼接 MD5
                        string signString = bodyStringBase64 + timeStamp + signkey;

                        GLog.WriteLog("MD5加签串：" + bodyStringBase64);

                        // The timestamp, ciphertext and signature are rebuilt on every pass, so
                        // each poll is signed with the current second.
                        string sign = MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();


                        GLog.WriteLog("sign：" + sign);

                        //组装数据到data 

                        YUNJINGMain main = new YUNJINGMain
                        {
                            data = bodyStringBase64,
                        };

                        string requestJson = HttpClient.SerializeObject_new(main);
                        GLog.WriteLog("请求报文：" + requestJson);


                        GLog.WriteLog("请求地址：" + queryurl);

                        // Same signing arguments and 20 timeout value as the pay call, but sent to
                        // queryurl.
                        string strInput = HttpClient.HttpReqJson(queryurl, requestJson, 20, accountId, sign, timeStamp);

                        GLog.WriteLog("响应报文：" + strInput);

                        // An empty reply is not final here. The pass ends, and the next pass runs
                        // after the sleep unless cancel is set.
                        if (string.IsNullOrEmpty(strInput))
                        {
                            GLog.WriteLog("支付查询接口返回信息为空，继续查询");
                        }
                        else
                        {
                            JObject strInput_json = JObject.Parse(strInput.ToString());

                            // A missing errorCode or message throws NullReferenceException into
                            // the catch, which reports status 2.
                            string errorCode = strInput_json["errorCode"].ToString();
                            string message = strInput_json["message"].ToString();

                            //参考自动支付
                            if (string.IsNullOrEmpty(errorCode))
                            {
                                callBackAction.Invoke(2, "付款失败,银行查询接口返回：" + errorCode + message);
                                GLog.WriteLog("付款失败,银行查询接口返回：" + errorCode + message);
                                return;
                            }
                            else if (errorCode != "00000")
                            {
                                callBackAction.Invoke(2, "付款失败,银行查询接口返回：" + errorCode + message);
                                GLog.WriteLog("付款失败,银行查询接口返回：" + errorCode + message);
                                return;
                            }
                            else //成功
                            {//3支付中1待支付5支付成功
                                // data must be JSON that carries status. "3" and "1" keep polling,
                                // "5" is success, and any other value is a final failure whose
                                // text includes that value; for example, "7" ends the poll.
                                string data = strInput_json["data"].ToString();

                                JObject dataObj = JObject.Parse(data.ToString());
                                //3.视为支付中 继续轮询
                                string QRpaywinfostatus = dataObj["status"].ToString();
                                if (QRpaywinfostatus == "3" || QRpaywinfostatus == "1") //支付中
                                {
                                    callBackAction.Invoke(0, "正在等待用户支付...");

                                }
                                else if (QRpaywinfostatus == "5") //成功
                                {

                                    callBackAction.Invoke(1, reqOutTradeNo + "/" + oldResTradeNo);
                                    GLog.WriteLog("付款成功");
                                    return;
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "付款失败,银行接口返回status：" + QRpaywinfostatus);
                                    GLog.WriteLog("付款失败,银行接口返回status：" + QRpaywinfostatus);
                                    return;
                                }
                            }
                        }
                    } while (Config.IsCancelPay == false);

                    // Reached only on cancel. A progress message and then status 2 are sent, so
                    // the caller receives two callbacks.
                    callBackAction.Invoke(0, "操作员取消了付款,请让顾客取消付款！");

                    GLog.WriteLog("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                }
                catch (Exception e)
                {

                    // Any exception ends the poll with status 2 and its message; nothing escapes
                    // the background call.
                    GLog.WriteLog("执行[YUNJINGQPay]时出错" + e.Message);
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                }

            };

            // BeginInvoke returns at once and the handle is not kept, so results reach the caller
            // only through the callback.
            action.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls exactly as YUNJINGQPay does but logs through WriteLog_ydpos and sends no status 0
        /// messages, so the caller sees only the final status 1 or 2.
        /// </summary>
        public static void YUNJINGQPay_ydpos(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }

            Action<string> action = (str) =>
            {
                try
                {
                    GLog.WriteLog_ydpos("交易查询开始");

                    string sPath = Application.StartupPath + "\\bankinfo428.ini";
                    if (File.Exists(sPath))
                    {
                        GLog.WriteLog_ydpos("bankinfo428.ini：" + Application.StartupPath);
                    }
                    else
                    {
                        sPath = AppDomain.CurrentDomain.BaseDirectory + "\\bankinfo428.ini";
                        GLog.WriteLog_ydpos("bankinfo428.ini：" + sPath);
                    }
                    string payurl = BankIniFileHelper.GetLocalSysParam("info", "payurl", "", sPath);
                    string queryurl = BankIniFileHelper.GetLocalSysParam("info", "queryurl", "", sPath);
                    string refundurl = BankIniFileHelper.GetLocalSysParam("info", "refundurl", "", sPath);
                    string refundqueryurl = BankIniFileHelper.GetLocalSysParam("info", "refundqueryurl", "", sPath);
                    string bigPayMchId = BankIniFileHelper.GetLocalSysParam("info", "bigPayMchId", "", sPath);
                    string payMchId = BankIniFileHelper.GetLocalSysParam("info", "payMchId", "", sPath);
                    string accountId = BankIniFileHelper.GetLocalSysParam("info", "accountId", "", sPath);
                    string signkey = BankIniFileHelper.GetLocalSysParam("info", "signkey", "", sPath);
                    string aesKey = BankIniFileHelper.GetLocalSysParam("info", "aesKey", "", sPath);
                    string spbill_create_ip = BankIniFileHelper.GetLocalSysParam("info", "spbill_create_ip", "", sPath);
                    string branchid = BankIniFileHelper.GetLocalSysParam("info", "branchid", "", sPath);

                    //如果入参有传入机构号 则使用入参机构号 覆盖配置
                    GLog.WriteLog_ydpos("input.Memo：" + input.Memo);
                    string mchid = input.MerchantNo;
                    if (!string.IsNullOrEmpty(mchid) && mchid != "")
                    {
                        payMchId = mchid;
                        GLog.WriteLog_ydpos("input.MerchantNo：" + payMchId);
                    }
                    if (File.Exists(sPath) == false)
                    {
                        GLog.WriteLog_ydpos("交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        callBackAction.Invoke(2, "交易查询失败！POS目录无接口配置文件bankinfo428.ini ！");
                        return;
                    }

                    string[] mem = input.Memo.Split('/');
                    string reqOutTradeNo = string.Empty;//请求内部单号
                    string oldResTradeNo = string.Empty;//响应外部单号
                    // The same two-part Memo rule as in YUNJINGQPay applies; a shorter Memo fails
                    // before polling.
                    if (mem.Length >= 2)
                    {
                        reqOutTradeNo = mem[0];
                        oldResTradeNo = mem[1];
                    }
                    else
                    {
                        GLog.WriteLog_ydpos("原支付订单信息有误！");
                        callBackAction.Invoke(2, "原支付订单信息有误！");
                        return;

                    }

                    // Same timing: immediate first pass, then 3000 ms sleeps, with cancel checked
                    // at the bottom.
                    long timeOut = 0;
                    do
                    {
                        if (timeOut != 0)
                        {
                            System.Threading.Thread.Sleep(3000);
                        }

                        GLog.WriteLog_ydpos("需要进行第" + (timeOut + 1).ToString() + "次轮询，开始组装查询接口数据");

                        timeOut++;


                        //请求参数组包   application/json格式  直接json数据包上送

                        QueryBodyRequest queryBodyRequest = new QueryBodyRequest
                        {
                            combineOutTradeNo = reqOutTradeNo
                        };

                        string bodyString = HttpClient.SerializeObject_new(queryBodyRequest);
                        GLog.WriteLog_ydpos("data明文：" + bodyString);

                        //计算时间戳
                        string timeStamp = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
                        GLog.WriteLog_ydpos("时间戳：" + timeStamp);

                        //aes加密
                        string bodyStringBase64 = RsaDemo.Common.AesEncryptECB(bodyString, aesKey);

                        GLog.WriteLog_ydpos("data密文：" + bodyStringBase64);

                        //拼接 MD5
                        string signString = bodyStringBase64 + timeStamp + signkey;

                        GLog.WriteLog_ydpos("MD5加签串：" + bodyStringBase64);

                        string sign = MD5Util.GetMD5(signString.ToString(), "utf-8").ToLower();


                        GLog.WriteLog_ydpos("sign：" + sign);

                        //组装数据到data 

                        YUNJINGMain main = new YUNJINGMain
                        {
                            data = bodyStringBase64,
                        };

                        string requestJson = HttpClient.SerializeObject_new(main);
                        GLog.WriteLog_ydpos("请求报文：" + requestJson);


                        GLog.WriteLog_ydpos("请求地址：" + queryurl);

                        string strInput = HttpClient.HttpReqJson(queryurl, requestJson, 20, accountId, sign, timeStamp);

                        GLog.WriteLog_ydpos("响应报文：" + strInput);

                        // An empty reply leads to another pass after the sleep, not to a failure.
                        if (string.IsNullOrEmpty(strInput))
                        {
                            GLog.WriteLog_ydpos("支付查询接口返回信息为空，继续查询");
                        }
                        else
                        {
                            JObject strInput_json = JObject.Parse(strInput.ToString());

                            string errorCode = strInput_json["errorCode"].ToString();
                            string message = strInput_json["message"].ToString();

                            //参考自动支付
                            if (string.IsNullOrEmpty(errorCode))
                            {
                                callBackAction.Invoke(2, "付款失败,银行查询接口返回：" + errorCode + message);
                                GLog.WriteLog_ydpos("付款失败,银行查询接口返回：" + errorCode + message);
                                return;
                            }
                            else if (errorCode != "00000")
                            {
                                callBackAction.Invoke(2, "付款失败,银行查询接口返回：" + errorCode + message);
                                GLog.WriteLog_ydpos("付款失败,银行查询接口返回：" + errorCode + message);
                                return;
                            }
                            else //成功
                            {//3支付中1待支付5支付成功
                                string data = strInput_json["data"].ToString();

                                JObject dataObj = JObject.Parse(data.ToString());
                                //3.视为支付中 继续轮询
                                string QRpaywinfostatus = dataObj["status"].ToString();
                                // "3" or "1" falls through the empty branch and loops again
                                // without any callback.
                                if (QRpaywinfostatus == "3" || QRpaywinfostatus == "1") //支付中
                                {
                                }
                                else if (QRpaywinfostatus == "5") //成功
                                {

                                    callBackAction.Invoke(1, reqOutTradeNo + "/" + oldResTradeNo);
                                    GLog.WriteLog_ydpos("付款成功");
                                    return;
                                }
                                else
                                {
                                    callBackAction.Invoke(2, "付款失败,银行接口返回status：" + QRpaywinfostatus);
                                    GLog.WriteLog_ydpos("付款失败,银行接口返回status：" + QRpaywinfostatus);
                                    return;
                                }
                            }
                        }
                    } while (Config.IsCancelPay == false);

                    // On cancel only the failure status is sent, unlike YUNJINGQPay, which sends a
                    // progress message first.
                    GLog.WriteLog_ydpos("操作员取消交易.");
                    callBackAction.Invoke(2, "操作员取消了付款,请让顾客取消付款！");
                }
                catch (Exception e)
                {

                    GLog.WriteLog_ydpos("执行[YUNJINGQPay_ydpos]时出错" + e.Message);
                    callBackAction.Invoke(2, "付款失败！" + e.Message);
                }

            };

            action.BeginInvoke("", null, null);
        }

        #endregion

    }
}
