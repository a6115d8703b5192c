/*
 * Handles pay, cancel and return requests from a POS front end. For each one it builds a request
 * object, signs a sorted "name=value" string of its fields with a PKCS#12 key read from a file,
 * posts the JSON to a configured URL and maps the reply into a BankParm. A successful pay stores
 * its reply serial, reply time and order id in Memo, joined by '/'. A later cancel or return
 * splits that Memo to find the original transaction. When the first reply code is "0009", CallMeth
 * keeps sending signed query requests every five seconds until the query gives a final status or
 * throws. Settings come from an ini file beside the executable and are read again on every
 * CallMeth call into static fields that all instances share.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using BankUtil;

namespace EVMETOR.UnionPay
{
     /// <summary>
     /// BankBase adapter: Request is the entry point and CallMeth does the work. GetInStr,
     /// GetAsciiStr and the nested request and reply classes supply the signing and wire format.
     /// </summary>
     public class Bank309 : BankBase
    {

         /// <summary>
         /// Path of the ini file that every GetLocalSysParam call in this class reads. Static
         /// initializers run in textual order, so this field must stay above the fields that use
         /// it; a null path makes GetLocalSysParam return its defaults silently, because
         /// File.Exists(null) is false.
         /// </summary>
         static string iniPath = Application.StartupPath + "\\hzbank.ini";
         /// <summary>
         /// Default endpoint. CallMeth replaces it with the ini value setting/url whenever that
         /// value is non-empty, and the static field keeps the new value for later calls on any
         /// instance.
         /// </summary>
         static string url = "http://test.hccb.cc/ifsp-payweb/SOA/txnAccept/";

         /// <summary>
         /// Key file path built at type initialization and rebuilt on every CallMeth call from the
         /// security/pfx_name ini entry. GetInStr and the query loop open this file each time they
         /// sign.
         /// </summary>
         static string pfxPath = Application.StartupPath + "\\" + GetLocalSysParam("security", "pfx_name", "YOUR_MERCHANT.pfx", iniPath);
         /// <summary>
         /// Key file password, passed as a char array to the key store factory whenever a request
         /// is signed.
         /// </summary>
         static string pfxPass = GetLocalSysParam("security", "pfx_pass", "YOUR_PFX_PASSWORD", iniPath);
         static string privateKey = string.Empty;

         /// <summary>
         /// Certificate file path, read again from the ini on every CallMeth call and passed to
         /// GetCerPubKey.
         /// </summary>
         static string cerPath = Application.StartupPath + "\\" + GetLocalSysParam("security", "cer_name", "TESTCA_NEW.cer", iniPath);
         /// <summary>
         /// Assigned from GetCerPubKey at the start of each CallMeth call.
         /// </summary>
         static string pubKey = string.Empty;

         /// <summary>
         /// resHandler, pay and reqHandler are used only by SelectPayCMD. reqHandler is replaced on
         /// each call, while the other two live as long as this instance and carry state between
         /// calls.
         /// </summary>
         ClientResponseHandler resHandler = new ClientResponseHandler();
         PayHttpClient_305 pay = new PayHttpClient_305();
         Dictionary<string, string> cfg = new Dictionary<string, string>(1);
         RequestHandler_305 reqHandler;

        /// <summary>
        /// Sets the bank code and display name the base class reports. NeedRefNo is false, so
        /// callers are not asked for a reference number.
        /// </summary>
        public Bank309()
         {
            this.BankCode = "309";
            this.BankName = "杭州银行银联接口";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// StdCall import from a native DLL that takes ANSI input and output byte buffers and
        /// returns an int status.
        /// </summary>
        [DllImport("sldll.dll", EntryPoint = "CardTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CardTrans(byte[] InStr, byte[] OutStr);


         /// <summary>
         /// Writes one key into an ini section through the Win32 profile API and returns that
         /// call's result. The API creates the file when it does not exist.
         /// </summary>
         public static long SetLocalSysParam(string section, string key, string value, string filePath)
         {
             return WritePrivateProfileString(section, key, value, filePath);
         }

         /// <summary>
         /// Reads one ini value. A missing file returns def at once, and a missing key returns def
         /// through the Win32 call. Values longer than the 32767-character buffer come back
         /// truncated.
         /// </summary>
         public static string GetLocalSysParam(string section, string key, string def, string filePath)
         {
             if (!File.Exists(filePath))
             {
                 return def;
             }
             // The same 32767 size is passed as the buffer length so the API cannot write past the
             // builder's capacity.
             StringBuilder tempStr = new StringBuilder(32767);
             GetPrivateProfileString(section, key, def, tempStr, 32767, filePath);
             return tempStr.ToString();
         }

         /// <summary>
         /// Win32 profile functions used by SetLocalSysParam and GetLocalSysParam.
         /// </summary>
         [DllImport("kernel32")]
         static extern long WritePrivateProfileString(String strSection, String strKey, String strVal, String strFilePath);
         [DllImport("kernel32")]
         static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);

        
         /// <summary>
         /// Maps each BankParm.TransType to a one-letter code for CallMeth, with PrintLast and
         /// PrintTheTrans both mapped to "P". CallMeth acts only on "C", "D" and "R". Every other
         /// letter still reloads the settings there and then comes back with the "no such
         /// transaction type" message and Response 0.
         /// </summary>
         public override BankParm Request(BankParm input)
         {
             switch (input.TransType)
             {
                 case TransType.Pay:
                     return CallMeth(input, "C");
                 case TransType.Cancel:
                     return CallMeth(input, "D");
                 case TransType.Return:
                     return CallMeth(input, "R");
                 case TransType.Query:
                     return CallMeth(input, "I");
                 case TransType.SignIn://POS签到
                     return CallMeth(input, "A");
                 case TransType.PrintLast:
                 case TransType.PrintTheTrans://打印指定交易
                     return CallMeth(input, "P");
                 case TransType.Settle://结算
                     return CallMeth(input, "0");
                 case TransType.lookup://POS查账
                     return CallMeth(input, "Q");
                 default:
                     // An unmapped TransType returns a fresh BankParm carrying only a message, so
                     // Response keeps its default value.
                     return new BankParm { MessageText = "没有此接口" };
             }
         }

        /// <summary>
        /// Runs one transaction: it reloads the settings, builds and sends the pay or return
        /// request, and then interprets the reply code. "0000" is handled as success at once,
        /// "0009" starts the query loop, and any other code is a failure. Response starts at 0, so
        /// every early return and failure path reports failure and only the success branches set it
        /// to 1. input.Memo and input.MerchantNo must be non-null, because both are trimmed before
        /// any check.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;

            StrInput data = new StrInput();
            StrOutput dataOut = new StrOutput();
            StrInputR dataR = new StrInputR();
            StrOutputR dataROut = new StrOutputR();
            StrInputQ dataQ = new StrInputQ();
            StrOutputQ dataQOut = new StrOutputQ();
            string reCode = "";
            string reMes = "";
            // Trim is called on Memo here, before anything else, so a null Memo throws out of
            // CallMeth instead of becoming a message.
            string[] memos = input.Memo.Trim().Split('|');
			//交易打印文件
            string printFile = "";
			//扫码间链关闭时，需要和收银员确认交易类型
            string transType = "银联卡";

            string iniFileName = "eShop5POS.ini";
            string posIniPath = Application.StartupPath + "\\" + iniFileName;
            //如果配置文件存在，则加载配置文件中的url参数
            string initUrl = GetLocalSysParam("setting", "url", "http://test.hccb.cc/ifsp-payweb/SOA/txnAccept/", iniPath);
            // An empty ini value keeps whatever url held before, which is the built-in default or
            // the last non-empty ini value.
            url = (String.IsNullOrEmpty(initUrl)) ? url : initUrl;

            // The key path, password and certificate path are reloaded together so a single call
            // never mixes old and new settings. Because the fields are static, the new values also
            // apply to other instances.
            pfxPath = Application.StartupPath + "\\" + GetLocalSysParam("security", "pfx_name", "YOUR_MERCHANT.pfx", iniPath);
            pfxPass = GetLocalSysParam("security", "pfx_pass", "YOUR_PFX_PASSWORD", iniPath);
            cerPath = Application.StartupPath + "\\" + GetLocalSysParam("security", "cer_name", "TESTCA_NEW.cer", iniPath);
            pubKey = GetCerPubKey(cerPath);

            switch (ls_transType)
            {
                // Pay: the cashier picks the payment channel and scans the barcode in a dialog,
                // whose code, qrcode, subCode and ralvibexType become the request's type, subtype,
                // auth code and ralvibex type.
                case "C":
                    #region 支付(消费)
                    {
                        result.TransType = TransType.Pay;
                        FrmBankChoose309 frm = new FrmBankChoose309();
                        // Any dialog result other than OK is treated as a cashier cancel and
                        // returns with Response 0.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            result.MessageText = "收银员取消交易";
                            return result;
                        }
                        transType = frm.code;
                        string qrcode = frm.qrcode;
                        string subCode = frm.subCode;
                        string ralvibexType = frm.ralvibexType;

                        // A dialog that closes with OK but without a channel code is also treated
                        // as a cancel.
                        if (string.IsNullOrEmpty(transType))
                        {
                            result.MessageText = "收银员取消交易";
                            return result;
                        }

                            // The scanned barcode is required. Without it nothing is sent and the
                            // cashier is asked to scan again.
                            if (string.IsNullOrEmpty(qrcode))
                            {
                                result.MessageText = "支付条码为空，请重新扫码!";
                                return result;
                            }

                        data.txnType = transType;
                        data.txnSubType = subCode;
                        data.txnAuthCode = qrcode;
                        data.txnRalvibexType = ralvibexType;
                        // The amount is sent in cents as an integer, and the cast truncates toward
                        // zero, so 12.345 becomes 1234 rather than 1235.
                        data.txnAmt = ((int)(input.Amount * 100)).ToString();
                        // A blank MerchantNo on the input falls back to the ini value
                        // setting/merchant_no, which defaults to an empty string.
                        data.merId = (string.IsNullOrEmpty(input.MerchantNo.Trim())) ? GetLocalSysParam("setting", "merchant_no", "", iniPath) : input.MerchantNo.Trim();
                        // The POS flow number becomes the order id. The reply echoes it as
                        // txnOrderId, and a "0009" reply reuses it as origTxnOrderId in the query
                        // loop.
                        data.txnOrderId = input.FlowNo.Trim();
                        // Order time is local time as 14 digits, year through seconds.
                        data.txnOrderTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // A blank Memo makes the flow number the order body instead.
                        data.txnOrderBody = (string.IsNullOrEmpty(input.Memo.Trim())) ? input.FlowNo.Trim() : input.Memo.Trim();

                        // transType now holds the request's type code. It becomes the first
                        // '/'-separated part of the result Memo and appears in log lines.
                        transType = data.txnType;
                        // Signing, posting and JSON parsing all sit in one try. Any failure,
                        // including a null reply object from an empty body making the next line
                        // throw, is logged and returned as a message with Response 0.
                        try
                        {
                            string inStr = GetInStr(data);
                            string backStr = HttpHelper.Post(url, inStr);
                            dataOut = JsonConvert.DeserializeObject<StrOutput>(backStr);
                            reCode = dataOut.respCode;
                            reMes = dataOut.respMsg;
                        }
                        catch (Exception ex)
                        {
                            GLog.WriteLog("发送请求" + transType + "错误：" + ex.Message);
                            result.MessageText = ex.Message;
                            return result;
                        }
                    }
                    #endregion
                    break;
                case "R":
                // Cancel and return share one request shape. It is rebuilt from the Memo that a
                // successful pay wrote: type/serial/time/orderId.
                case "D":
                    #region 退款 撤销主扫
                    {
                        if (input.Memo.Length > 0)
                        {
                            // Parts 1 to 3 are the original serial, time and order id. For
                            // example, "X/S1/T1/O1" gives S1, T1 and O1. A Memo with fewer than
                            // four parts is rejected. A return's own Memo "X/S2/T2/" still splits
                            // into four parts, the last one empty, and so passes this check.
                            string[] readSer = input.Memo.Split('/');
                            if (readSer.Length < 4)
                            {
                                GLog.WriteLog("退款时,付款流水的备注异常:" + input.Memo);
                                result.MessageText = "退款时,付款流水的备注异常!";
                                return result;
                            }
                            result.TransType = TransType.Return;
                            // The same fixed type and subtype are sent for both "D" and "R", and
                            // the reported TransType is Return for both.
                            dataR.txnType = "1008";
                            dataR.txnSubType = "100800";
                            // The refund amount comes from the current input and is truncated to
                            // whole cents as in the pay branch; it is not read from the original
                            // payment.
                            dataR.txnAmt = ((int)(input.Amount * 100)).ToString();
                            dataR.merId = (string.IsNullOrEmpty(input.MerchantNo.Trim())) ? GetLocalSysParam("setting", "merchant_no", "", iniPath) : input.MerchantNo.Trim();
                            // The current flow number is the new order id. The original order id
                            // goes in origTxnOrderId.
                            dataR.txnOrderId = input.FlowNo.Trim();
                            dataR.txnOrderTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                            dataR.origRespTxnSsn = readSer[1].Trim();
                            dataR.origRespTxnTime = readSer[2].Trim();
                            dataR.origTxnOrderId = readSer[3].Trim();
                            transType = dataR.txnType;
                            // Same error handling as the pay branch: any signing, network or parse
                            // failure ends the call with the exception message.
                            try
                            {
                                string inStrR = GetInStr(dataR);
                                string backStrR = HttpHelper.Post(url, inStrR);
                                dataROut = JsonConvert.DeserializeObject<StrOutputR>(backStrR);
                                reCode = dataROut.respCode;
                                reMes = dataROut.respMsg;
                            }
                            catch (Exception ex)
                            {
                                GLog.WriteLog("发送请求" + transType + "错误：" + ex.Message);
                                result.MessageText = ex.Message;
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "Memo信息解析有误!";
                            return result;
                        }
                    }
                    #endregion 
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            // The reply codes are compared as exact strings, so a missing respCode (null) goes to
            // the final failure branch.
            if (reCode == "0000")
            {
                // Pay success: the reply's serial becomes ReferenceNo, and serial, time and order
                // id are packed into Memo for a later cancel or return.
                if (ls_transType == "C")
                {
                    string outTradeNo = dataOut.respTxnSsn.Trim();
                    string respTxnTime = dataOut.respTxnTime.Trim();
                    string txnOrderId = dataOut.txnOrderId.Trim();

                    // This is the layout split on '/' in the cancel/return branch, for example
                    // "T/S1/T1/O1"; changing the order or separator breaks those requests.
                    string Memo = transType + "/" + outTradeNo + "/" + respTxnTime + "/" + txnOrderId;
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = input.Amount;
                    result.ReferenceNo = outTradeNo;
                    // printFile is never assigned after its declaration, so PrintFile is always
                    // returned empty.
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = Memo;
                    result.MessageText = "";
                }
                else if (ls_transType == "D" || ls_transType == "R")
                {
                    // Cancel/return success: the Memo ends with '/' and has no order id, giving
                    // type/serial/time/.
                    string outTradeNo = dataROut.respTxnSsn.Trim();
                    string respTxnTime = dataROut.respTxnTime.Trim();

                    string Memo = transType + "/" + outTradeNo + "/" + respTxnTime + "/";
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = input.Amount;
                    result.ReferenceNo = outTradeNo;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = Memo;
                    result.MessageText = "";
                }
                else
                {
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else if (reCode == "0009")
            {
                string outTradeNo = (ls_transType == "C" ? dataOut.respTxnSsn : dataROut.respTxnSsn).Trim();
                string respTxnTime = (ls_transType == "C" ? dataOut.respTxnTime : dataROut.respTxnTime).Trim();
                // For a pay the query looks up the order id echoed in the reply; for cancel/return
                // it uses the request's own new order id, because the reply class has no
                // txnOrderId.
                string txnOrderId = (ls_transType == "C" ? dataOut.txnOrderId : dataR.txnOrderId).Trim();

                string Memo = transType + "/" + outTradeNo + "/" + respTxnTime + "/" + txnOrderId;
                // The loop has no retry limit. It repeats only when the query's own respCode is
                // not "0000" or the original transaction is still "0009". Every other outcome,
                // including an exception inside the inner try, reaches the break at the end. Each
                // wait blocks the calling thread for five seconds.
                while (true)
                {
                    #region 支付查询订单
                    // A fresh query object every round, so each query gets its own order id and
                    // timestamp.
                    dataQ = new StrInputQ();
                    // The query type has no signMethod, aesWay or amount fields, so only these
                    // fields and the ones below are signed.
                    dataQ.encoding = "UTF-8";
                    dataQ.sdkAppId = GetLocalSysParam("setting", "sdkAppId", "YOUR_SDK_APP_ID", iniPath);
                    dataQ.certId = GetLocalSysParam("setting", "certId", "YOUR_CERT_ID", iniPath);
                    dataQ.txnType = "1009";
                    dataQ.txnSubType = "100900";
                    dataQ.merId = (string.IsNullOrEmpty(input.MerchantNo.Trim())) ? GetLocalSysParam("setting", "merchant_no", "", iniPath) : input.MerchantNo.Trim();
                    Random random = new Random();
                    // The query order id is the timestamp followed by four digits.
                    // Random.Next(9999) yields 0 to 9998, padded on the left, so 7 becomes "0007".
                    dataQ.txnOrderId = DateTime.Now.ToString("yyyyMMddHHmmss") + random.Next(9999).ToString().PadLeft(4, '0');
                    dataQ.txnOrderTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    dataQ.origTxnOrderId = txnOrderId;
                    // Signing is repeated inline here with the same steps as GetInStr. It sits
                    // outside the try below, so a missing key file or a signing failure here
                    // propagates out of CallMeth instead of becoming a message.
                    string asciiStrQ = GetAsciiStr(dataQ);
                    java.io.FileInputStream fileInputStreamQ = new java.io.FileInputStream(pfxPath);
                    cn.com.infosec.netsigninterface.ServerKeyStore certKeyStoreQ;
                    try
                    {
                        certKeyStoreQ = cn.com.infosec.netsigninterface.ServerKeyStoreFactory.generatePKCS12ServerKeyStore(fileInputStreamQ, pfxPass.ToCharArray());
                    }
                    finally
                    {
                        // The file stream is closed in finally, so it is released even when
                        // loading the key store throws.
                        fileInputStreamQ.close();
                    }
                    cn.com.infosec.netsigninterface.NetSignImpl singImplQ = new cn.com.infosec.netsigninterface.NetSignImpl();
                    // The signed bytes are Base64-encoded, and the UTF-8 round trip leaves that
                    // Base64 text unchanged in signAture.
                    byte[] tempByteQ = Encoding.UTF8.GetBytes(Convert.ToBase64String(singImplQ.GenerateSingleSignedMsg(Encoding.UTF8.GetBytes(asciiStrQ), certKeyStoreQ, true)));
                    dataQ.signAture = Encoding.UTF8.GetString(tempByteQ);
                    // The JSON carries every property, including the signature that the sign
                    // string left out.
                    asciiStrQ = JsonConvert.SerializeObject(dataQ);
                    #endregion
                    try
                    {
                        string backStrQ = HttpHelper.Post(url, asciiStrQ);
                        dataQOut = JsonConvert.DeserializeObject<StrOutputQ>(backStrQ);
                        // A query that fails at the request level says nothing about the original
                        // transaction, so it is sent again after five seconds.
                        if (dataQOut.respCode != "0000")
                        {//请求异常上送查询
                            Thread.Sleep(5000);
                            continue;
                        }
                        else
                        {
                            // origRespCode and orderStat describe the original transaction; only
                            // "0000" together with orderStat "00" is reported as success.
                            if (dataQOut.origRespCode == "0000")
                            {//处理成功
                                if (dataQOut.orderStat == "00")
                                {//交易成功
                                    // Success fills the result from the serial, time and order id
                                    // taken from the first reply, not from the query reply.
                                    result.Response = 1;
                                    result.CardNo = "";
                                    result.Amount = input.Amount;
                                    result.ReferenceNo = outTradeNo;
                                    result.PrintFile = printFile;
                                    result.OperID = input.OperID;
                                    result.OperName = input.OperName;
                                    result.Memo = Memo;
                                    result.MessageText = "";
                                }
                                else
                                {
                                    string resultMsg = string.Empty;
                                    // Every orderStat other than "00" is final and reported as
                                    // failure, with a message for "01", "09", "10" or any other
                                    // value.
                                    if (dataQOut.orderStat == "01")
                                    {
                                        resultMsg = "订单已退款或撤销";
                                    }
                                    else if (dataQOut.orderStat == "09")
                                    {
                                        resultMsg = "订单已关闭";
                                    }
                                    else if (dataQOut.orderStat == "10")
                                    {
                                        resultMsg = "订单初始化";
                                    }
                                    else
                                    {
                                        resultMsg = "交易失败";
                                    }
                                    GLog.WriteLog("交易结果：" + resultMsg);
                                    result.MessageText = "交易结果：" + resultMsg;
                                }
                            }
                            else
                            {
                                // The original transaction still in progress is the only
                                // origRespCode that keeps polling.
                                if (dataQOut.origRespCode == "0009")
                                {//处理中
                                    Thread.Sleep(5000);
                                    continue;
                                }
                                // Any other origRespCode ends polling with the bank's message and
                                // Response 0.
                                GLog.WriteLog("交易结果：" + dataQOut.origRespMsg);
                                result.MessageText = "交易结果：" + dataQOut.origRespMsg;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.WriteLog("查询报错：" + ex.Message);
                        result.MessageText = "查询报错：" + ex.Message;
                    }
                    break;
                }
            }
            else
            {
                // Any other first-reply code, including null from a reply without respCode, is
                // reported with its code and message.
                GLog.WriteLog("交易失败，响应码：" + reCode + reMes);
                result.MessageText = "交易失败，响应码：" + reCode + reMes;
            }

            return result;
        }


        /// <summary>
        /// Fills in the fixed fields and the ini-based app id and cert id, builds the sign string
        /// from the completed object, signs it with the key file and returns the object as JSON.
        /// The fields must be set before GetAsciiStr runs, or they would go into the JSON unsigned.
        /// Failures are logged three ways and rethrown to CallMeth.
        /// </summary>
        private string GetInStr(StrInput obj)
        {
            string str = string.Empty;
            try
            {
                obj.encoding = "UTF-8";
                obj.signMethod = "01";
                obj.sdkAppId = GetLocalSysParam("setting", "sdkAppId", "YOUR_SDK_APP_ID", iniPath);
                obj.certId = GetLocalSysParam("setting", "certId", "YOUR_CERT_ID", iniPath);

                obj.aesWay = "04";
                obj.txnCcyType = "156";

                // The signature field is left out of this string, so its old value does not affect
                // what is signed.
                str = GetAsciiStr(obj);
                // The key file is opened and parsed on every call, so a new key file or password
                // in the ini applies to the next request.
                java.io.FileInputStream fileInputStream = new java.io.FileInputStream(pfxPath);

                GLog.WriteLog("path:" + pfxPath);
                cn.com.infosec.netsigninterface.ServerKeyStore certKeyStore;
                try
                {
                    certKeyStore = cn.com.infosec.netsigninterface.ServerKeyStoreFactory.generatePKCS12ServerKeyStore(fileInputStream, pfxPass.ToCharArray());
                }
                finally
                {
                    fileInputStream.close();
                }
                cn.com.infosec.netsigninterface.NetSignImpl singImpl = new cn.com.infosec.netsigninterface.NetSignImpl();
                byte[] tempByte = Encoding.UTF8.GetBytes(Convert.ToBase64String(singImpl.GenerateSingleSignedMsg(Encoding.UTF8.GetBytes(str), certKeyStore, true)));
                obj.signAture = Encoding.UTF8.GetString(tempByte);


                // Json.NET writes the property names as they are declared, so these names are the
                // wire field names.
                str = JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取传输字符串报错：" + (ex.InnerException != null ? ex.InnerException.ToString() : ""));
                GLog.WriteLog("获取传输字符串报错：" + ex.ToString());
                GLog.WriteLog("获取传输字符串报错：" + ex.Message);
                // The bare throw keeps the original stack trace; CallMeth's catch turns the error
                // into the returned message.
                throw;
            }
            return str;
        }


        /// <summary>
        /// Same steps as the StrInput overload for the cancel/return request, including its order
        /// of filling, signing and serializing.
        /// </summary>
        private string GetInStr(StrInputR obj)
        {
            string str = string.Empty;
            try
            {
                obj.encoding = "UTF-8";
                obj.signMethod = "01";
                obj.sdkAppId = GetLocalSysParam("setting", "sdkAppId", "YOUR_SDK_APP_ID", iniPath);
                obj.certId = GetLocalSysParam("setting", "certId", "YOUR_CERT_ID", iniPath);

                obj.aesWay = "04";
                obj.txnCcyType = "156";

                str = GetAsciiStr(obj);
                java.io.FileInputStream fileInputStream = new java.io.FileInputStream(pfxPath);

                GLog.WriteLog("path:" + pfxPath);
                cn.com.infosec.netsigninterface.ServerKeyStore certKeyStore;
                try
                {
                    certKeyStore = cn.com.infosec.netsigninterface.ServerKeyStoreFactory.generatePKCS12ServerKeyStore(fileInputStream, pfxPass.ToCharArray());
                }
                finally
                {
                    fileInputStream.close();
                }
                cn.com.infosec.netsigninterface.NetSignImpl singImpl = new cn.com.infosec.netsigninterface.NetSignImpl();
                byte[] tempByte = Encoding.UTF8.GetBytes(Convert.ToBase64String(singImpl.GenerateSingleSignedMsg(Encoding.UTF8.GetBytes(str), certKeyStore, true)));
                obj.signAture = Encoding.UTF8.GetString(tempByte);


                str = JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取传输字符串报错：" + (ex.InnerException != null ? ex.InnerException.ToString() : ""));
                GLog.WriteLog("获取传输字符串报错：" + ex.ToString());
                GLog.WriteLog("获取传输字符串报错：" + ex.Message);
                throw;
            }
            return str;
        }

        /// <summary>
        /// 验签
        /// </summary>
        private bool OutVerify(StrInput obj)
        {
            bool result = false;
            try
            {
                string str = GetAsciiStr(obj);
                string md = SHA1withRSA.signature(str, privateKey);
                string sign = RSAHelper.DecodeBase64("UTF-8", obj.signAture);
                result = SHA1withRSA.Verify(sign, md, pubKey, "UTF-8");
            }
            catch (Exception ex)
            {
                GLog.WriteLog("验签报错：" + ex.Message);
            }
            return result;
        }
        private bool OutVerify(StrInputR obj)
        {
            bool result = false;
            try
            {
                string str = GetAsciiStr(obj);
                string md = SHA1withRSA.signature(str, privateKey);
                string sign = RSAHelper.DecodeBase64("UTF-8", obj.signAture);
                result = SHA1withRSA.Verify(sign, md, pubKey, "UTF-8");
            }
            catch (Exception ex)
            {
                GLog.WriteLog("验签报错：" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Builds the sign string by reflection: every public property except signAture becomes
        /// "name=value", where a null value gives "name=". The pairs are ordered by name with the
        /// default string comparer and joined by '&amp;'. On an exception it logs and returns an
        /// empty string, and that empty string is then what gets signed.
        /// </summary>
        private string GetAsciiStr(StrInput obj)
        {
            string str = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                PropertyInfo[] propertys = typeof(StrInput).GetProperties();

                foreach (var item in propertys)
                {
                    switch (item.Name)
                    {
                        case "signAture":
                            break;
                        case "secMerId":
                            {
                                if (string.IsNullOrEmpty(item.GetValue(obj, null).ToString()))
                                {//加密密文为空时不参与签名
                                    continue;
                                }
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                        default:
                            {
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                    }
                }
                // Property names are ASCII letters, so this ordering puts certId first, then
                // encoding, merId and so on, whatever order the properties are declared in.
                var list = dic.OrderBy(t => t.Key);
                foreach (var li in list)
                {
                    str += li.Value + "&";
                }
                // TrimEnd removes the joining '&' after the last pair, and would also remove any
                // '&' at the end of the last value.
                str = str.TrimEnd('&');
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取Ascii字符串报错：" + ex.Message);
            }
            return str;
        }
        /// <summary>
        /// Same construction as the StrInput overload, over the cancel/return request's properties,
        /// which add the three orig fields.
        /// </summary>
        private string GetAsciiStr(StrInputR obj)
        {
            string str = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                PropertyInfo[] propertys = typeof(StrInputR).GetProperties();

                foreach (var item in propertys)
                {
                    switch (item.Name)
                    {
                        case "signAture":
                            break;
                        case "secMerId":
                            {
                                if (string.IsNullOrEmpty(item.GetValue(obj, null).ToString()))
                                {//加密密文为空时不参与签名
                                    continue;
                                }
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                        default:
                            {
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                    }
                }
                var list = dic.OrderBy(t => t.Key);
                foreach (var li in list)
                {
                    str += li.Value + "&";
                }
                str = str.TrimEnd('&');
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取Ascii字符串报错：" + ex.Message);
            }
            return str;
        }
        /// <summary>
        /// Same construction for the order query request. For example, its string starts
        /// "certId=…&amp;encoding=…&amp;merId=…&amp;origTxnOrderId=…".
        /// </summary>
        private string GetAsciiStr(StrInputQ obj)
        {
            string str = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                PropertyInfo[] propertys = typeof(StrInputQ).GetProperties();

                foreach (var item in propertys)
                {
                    switch (item.Name)
                    {
                        case "signAture":
                            break;
                        case "secMerId":
                            {
                                if (string.IsNullOrEmpty(item.GetValue(obj, null).ToString()))
                                {//加密密文为空时不参与签名
                                    continue;
                                }
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                        default:
                            {
                                if (!dic.ContainsKey(item.Name))
                                {
                                    dic.Add(item.Name, item.Name + "=" + item.GetValue(obj, null));
                                }
                            }
                            break;
                    }
                }
                var list = dic.OrderBy(t => t.Key);
                foreach (var li in list)
                {
                    str += li.Value + "&";
                }
                str = str.TrimEnd('&');
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取Ascii字符串报错：" + ex.Message);
            }
            return str;
        }

        /// <summary>
        /// Returns the sum of the ASCII byte values, not a length: "AB" gives 65 + 66 = 131.
        /// Characters outside ASCII are encoded as '?' and add 63 each. On an exception it logs and
        /// returns 0.
        /// </summary>
        private int GetAsciiLength(string str)
        {
            int result = 0;
            try
            {
                byte[] asciiCode = Encoding.ASCII.GetBytes(str);
                foreach (var item in asciiCode)
                {
                    result += item;
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取Ascii长度报错：" + ex.Message);
            }
            return result;
        }

        public static string GetCerPubKey(string path)
        {
            string result = "";
            try
            {
                return result;
            }
            catch (Exception ex)
            {
                GLog.WriteLog("获取公钥报错：" + ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Sends a query for one order through RequestHandler_305 and PayHttpClient_305. It returns
        /// trade_state when status and result_code both parse to 0, otherwise message or err_msg,
        /// and otherwise an empty string. A reply without status or result_code makes int.Parse
        /// throw to the caller.
        /// </summary>
        private string SelectPayCMD(string req_url, string key, string out_trade_no, 
        string mch_id, string version)
        {
            reqHandler = new RequestHandler_305(null);

            //初始化
            reqHandler.setGateUrl(req_url.ToString());
            reqHandler.setKey(key.ToString());

            //设置请求参数
            reqHandler.setParameter("out_trade_no", out_trade_no); //商户订单号
            reqHandler.setParameter("service", "unified.trade.query");   //交易类型
            reqHandler.setParameter("mch_id", mch_id); //商户号
            reqHandler.setParameter("version", version); // 版本号   
            reqHandler.setParameter("nonce_str", Utils.random());   //随机字符
            // The signature is created after every parameter is set, so parameters added later
            // would not be covered by it.
            reqHandler.createSign();//创建签名

            string data = Utils.toXml(reqHandler.getAllParameters());

            Dictionary<string, string> reqContent = new Dictionary<string, string>();
            reqContent.Add("url", reqHandler.getGateUrl());
            reqContent.Add("data", data);
            pay.setReqContent(reqContent);
            pay.call_305();
            resHandler.setContent(pay.getResContent());
            resHandler.setKey(key.ToString());
            Hashtable hashtable = resHandler.getAllParameters();
            if (int.Parse(hashtable["status"].ToString()) == 0 && int.Parse(hashtable["result_code"].ToString()) == 0)
            {
                return hashtable["trade_state"].ToString();
            }
            else
            {
                if (hashtable["message"] != null)//基础检查
                {
                    return hashtable["message"].ToString();
                }
                else if (hashtable["err_msg"] != null)//业务检查
                {
                    return hashtable["err_msg"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Pay request. The property names are the JSON field names and also the keys in the sign
        /// string, so renaming one changes both. Declaration order affects only the JSON, because
        /// the sign string is sorted.
        /// </summary>
        class StrInput
        {
            public string encoding { get; set; }
            public string signMethod { get; set; }
            public string sdkAppId { get; set; }
            public string certId { get; set; }
            public string signAture { get; set; }
            public string txnType { get; set; }
            public string txnSubType { get; set; }
            public string aesWay { get; set; }
            public string merId { get; set; }
            public string txnOrderId { get; set; }
            public string txnOrderTime { get; set; }
            public string txnRalvibexType { get; set; }
            public string txnAuthCode { get; set; }
            public string txnOrderBody { get; set; }
            public string txnAmt { get; set; }
            public string txnCcyType { get; set; }
        }
        /// <summary>
        /// Pay reply. Fields missing from the reply stay null; respTxnSsn, respTxnTime and
        /// txnOrderId are trimmed after a "0000" reply and go into the result Memo.
        /// </summary>
        class StrOutput
        {
            public string respCode { get; set; }
            public string respMsg { get; set; }
            public string respTxnSsn { get; set; }
            public string respTxnTime { get; set; }
            public string txnOrderId { get; set; }
        }

        /// <summary>
        /// Cancel/return request; the three orig fields come from the parts of the pay's Memo.
        /// </summary>
        class StrInputR
        {
            public string encoding { get; set; }
            public string signMethod { get; set; }
            public string sdkAppId { get; set; }
            public string certId { get; set; }
            public string signAture { get; set; }
            public string txnType { get; set; }
            public string txnSubType { get; set; }
            public string aesWay { get; set; }
            public string merId { get; set; }
            public string txnOrderId { get; set; }
            public string txnOrderTime { get; set; }
            public string origTxnOrderId { get; set; }
            public string origRespTxnSsn { get; set; }
            public string origRespTxnTime { get; set; }
            public string txnAmt { get; set; }
            public string txnCcyType { get; set; }
        }
        /// <summary>
        /// Cancel/return reply, with no order id field, so the "0009" path takes the order id from
        /// the request instead.
        /// </summary>
        class StrOutputR
        {
            public string respCode { get; set; }
            public string respMsg { get; set; }
            public string respTxnSsn { get; set; }
            public string respTxnTime { get; set; }
        }

        /// <summary>
        /// Order query request. It has no signMethod, aesWay, amount or currency field, so none of
        /// these are sent or signed.
        /// </summary>
        class StrInputQ
        {
            public string encoding { get; set; }
            public string sdkAppId { get; set; }
            public string certId { get; set; }
            public string signAture { get; set; }
            public string txnType { get; set; }
            public string txnSubType { get; set; }
            public string merId { get; set; }
            public string txnOrderId { get; set; }
            public string txnOrderTime { get; set; }
            public string origTxnOrderId { get; set; }
        }
        /// <summary>
        /// Order query reply. respCode reports on the query itself, while origRespCode, origRespMsg
        /// and orderStat describe the original transaction as CallMeth reads them.
        /// </summary>
        class StrOutputQ
        {
            public string respCode { get; set; }
            public string respMsg { get; set; }
            public string origRespCode { get; set; }
            public string origRespMsg { get; set; }
            public string txnOrderId { get; set; }
            public string origTxnOrderId { get; set; }
            public string origTxnOrderTime { get; set; }
            public string orderStat { get; set; }
            public string origRespTxnSsn { get; set; }
            public string origRespTxnTime { get; set; }
            public string origSettleAmt { get; set; }
            public string origSettleCcyType { get; set; }
            public string origSettleDate { get; set; }
        }
     }

}
