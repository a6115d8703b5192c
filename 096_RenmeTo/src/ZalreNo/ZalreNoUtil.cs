/*
 * Builds payment request objects, trade numbers and supporting files for a barcode and QR payment
 * client. Trade numbers are made by joining an id, a timestamp, or branch and flow numbers with
 * random digits. MakeModel and the two V2MakeModel overloads take a ShallowCopy of a ZalreNoInfo,
 * put selected fields into encrypted payloads and null those fields on the copy they return. The
 * other helpers classify a payment code by its prefix, spot connection and timeout messages, save
 * QR images, update the current day's history-order JSON file, load proxy settings from an INI
 * file into GParam, keep one saved text in a temp file, and check an RSA signature on a JSON
 * response. File paths are built from the executing assembly's folder, or from the app domain base
 * folder for web use.
 */
using AliV2CR;
using Newtonsoft.Json;
using Jalvino.V2Https;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using ThoughtWorks.QRCode.Codec;
using RenmeTo;
using LibBarCodePay;
using GalriNex;
using CommonUtils;

namespace ZalreNo
{
    public class ZalreNoUtil
    {
        /// <summary>
        /// The result is the last 8 characters of the id (or the whole id if shorter), then 12
        /// digits of local time as yyMMddHHmmss, then GParam._randomNoLen random digits. For
        /// example, "ABCDEFGHIJ" becomes "CDEFGHIJ", and with a tail length of 4 the number has 8 +
        /// 12 + 4 = 24 characters. A null id throws at the Length check.
        /// </summary>
        public static string MakeOutTradeNo(string zalreNoId)
        {
            if (zalreNoId.Length > 8)
            {
                zalreNoId = zalreNoId.Substring(zalreNoId.Length - 8, 8);
            }
            string timePart = System.DateTime.Now.ToString("yyMMddHHmmss");
            string rNo = string.Empty;
            // Seeding from a new Guid's hash keeps two Random instances created in the same clock
            // tick from giving the same digits. A default time-based seed could do that.
            Random rx = new Random(Guid.NewGuid().GetHashCode());
            for (int i = 1; i <= GParam._randomNoLen; i++)
            {
                // Next(10) yields a single digit from 0 to 9, so each loop adds exactly one
                // character and the tail is GParam._randomNoLen long.
                rNo += rx.Next(10).ToString();
            }

            return zalreNoId + timePart + rNo;
        }
        //CLM->EVMETOR
        public static GalriNex.ZalreNoInfo MakeModel(GalriNex.ZalreNoInfo payinfo)
        {
            // The plain text joins six fields with "[sp]". A null amount becomes "0", and a null
            // id or code becomes an empty piece. For example, ids Z, A, O and T with no amounts
            // give "Z[sp]A[sp]O[sp]T[sp]0[sp]0". When IsTdRWKJ is exactly "1", SwfitpassKey is
            // added as a seventh piece.
            GalriNex.ZalreNoInfo requestInfo = payinfo.ShallowCopy();

            // The capacity of 2000 matches the size passed to both RsaHelper calls, which write
            // their output into this builder.
            StringBuilder outBuffer = new StringBuilder(2000);
            string _SPLITE = "[sp]";
            string plainText = payinfo.zalreno_id + _SPLITE + payinfo.auth_code + _SPLITE + payinfo.out_trade_no + _SPLITE + payinfo.trade_no + _SPLITE + (payinfo.total_amount ?? "0") + _SPLITE + (payinfo.refund_amount ?? "0");
            if ("1" == payinfo.IsTdRWKJ)
            {
                plainText = plainText + _SPLITE + payinfo.SwfitpassKey;
            }

            // outBuffer is reused. The version must be read out before GetEnc writes into the same
            // buffer.
            RsaHelper.GetVer(outBuffer, 2000);
            requestInfo.version = outBuffer.ToString();
            GLog.WLog("version:" + requestInfo.version);

            RsaHelper.GetEnc(plainText, outBuffer, 2000);
            requestInfo.request_data = outBuffer.ToString();

            //清空非约定字段
            requestInfo.zalreno_id = null;
            requestInfo.auth_code = null;
            requestInfo.out_trade_no = null;
            requestInfo.trade_no = null;
            requestInfo.total_amount = null;
            requestInfo.refund_amount = null;
            requestInfo.SwfitpassKey = null;
            return requestInfo;
        }

        #region 回填
        /// <summary>
        /// Only the first character is checked, so the match is wider than the prefix ranges in the
        /// comments below. Any code starting with 1 gives WX, 2 or 3 gives ALI, and 6 gives
        /// UNIONPAY. A null, empty or other code also gives WX. For example, "28..." gives ALI and
        /// "9..." gives WX.
        /// </summary>
        public static string MobilePayWay(string auth_code)
        {
            if (string.IsNullOrEmpty(auth_code))
            {
                return EvmetorMobilePayWay.WX.ToString();
            }
            //微信支付条码，前缀范围是10或者11或者12或者13或者14或者15
            if (auth_code.StartsWith("1"))
            {
                return EvmetorMobilePayWay.WX.ToString();
            }
            //支付宝支付条码，前缀范围是25，26，27，28，29，30
            if (auth_code.StartsWith("2") || auth_code.StartsWith("3"))
            {
                return EvmetorMobilePayWay.ALI.ToString();
            }
            //银联支付条码，前缀为6
            if (auth_code.StartsWith("6"))
            {
                return EvmetorMobilePayWay.UNIONPAY.ToString();
            }
            return EvmetorMobilePayWay.WX.ToString();
        }

        /// <summary>
        /// Returns true for messages that look like connection or timeout failures. These are
        /// "responseheader" in any case, the Chinese phrases for "underlying connection was closed"
        /// and "timeout", or an English timeout. Null or empty gives false.
        /// </summary>
        public static bool ContainsSpecMsg(string msg)
        {

            if (string.IsNullOrEmpty(msg))
            {
                return false;
            }
            string headerText = "ResponseHeader".ToLower();
            if (msg.ToLower().Contains(headerText))
            {
                return true;
            }
            if (msg.Contains("基础连接已经关闭"))
            {
                return true;
            }
            if (msg.Contains("超时"))
            {
                return true;
            }
            // "time" and "out" may appear anywhere and in either order. "Timeout" and "timed out"
            // match, and so does any text that merely holds both words.
            if ((msg.ToLower().Contains("time") && msg.ToLower().Contains("out")))
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Unlike the string overload, this one keeps the first 8 characters of softdog_id, not the
        /// last, and uses no timestamp. A blank or whitespace id becomes "00000000". For example,
        /// with id "1234567890", branch "01", flow "0005" and RandomNoLen 3, the result is
        /// "12345678" + "01" + "0005" + three random digits.
        /// </summary>
        public static string MakeOutTradeNo(GalriNex.ZalreNoInfo payinfo)
        {
            Random rx = new Random(Guid.NewGuid().GetHashCode());
            string sid = payinfo.softdog_id;
            if (string.IsNullOrEmpty(sid) || string.IsNullOrEmpty(sid.Trim()))
            {
                sid = "00000000";
            }
            if (sid.Length > 8)
            {
                sid = sid.Substring(0, 8);
            }

            string thkpoNo = sid + payinfo.branch_no + payinfo.flow_no;

            string rNo = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                rNo += rx.Next(10).ToString();
            }

            string totFlowNo = thkpoNo + rNo;

            GLog.WLog("totFlowNo:" + totFlowNo);

            return totFlowNo;
        }

        /// <summary>
        /// Encodes the text as a byte-mode QR code and saves it as a JPEG in the ZalreNoQrCodeImg
        /// folder under the assembly folder. An existing file of the same name is replaced, because
        /// FileMode.Create truncates it. When qr_code is null or empty, no file is written and
        /// fileFullName stays "".
        /// </summary>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {


            fileFullName = "";
            //图片文件
            string fileName = theFileName + ".jpg";
            GLog.WLog("filename;" + fileName);

            //foldPath
            string foldpath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "ZalreNoQrCodeImg");
            GLog.WLog("filepath;" + foldpath);

            //文档不为空
            if (!string.IsNullOrEmpty(qr_code))
            {
                GLog.WLog("qr_code 不为空;");

                QRCodeEncoder qr = new QRCodeEncoder();
                qr.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qr.QRCodeScale = 4;
                // A fixed version 8 with error correction level M limits how much text fits in one
                // code. Scale 4 sets the pixel size of each module.
                qr.QRCodeVersion = 8;
                qr.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                var qrcode = qr.Encode(qr_code);
                // Errors from creating the folder are swallowed here. If the folder still does not
                // exist, the failure comes from the FileStream below.
                try
                {
                    if (!Directory.Exists(foldpath))
                    {
                        Directory.CreateDirectory(foldpath);
                    }
                }
                catch
                {
                }
                //文件完整路径
                string fFullName = Path.Combine(foldpath, fileName);

                fileFullName = fFullName;
                GLog.WLog("fFullName;" + fFullName);

                using (qrcode)
                using (FileStream fs = new FileStream(fFullName, FileMode.Create, FileAccess.Write))
                {
                    qrcode.Save(fs, ImageFormat.Jpeg);
                    fs.Close();
                    qrcode.Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the current day's history file, named GParam.HistoryOrderTxtPrefix + yyyy-MM-dd
        /// + ".txt", which holds a JSON list of history_order. Orders stored in an earlier day's
        /// file are not reached. A missing file, blank content, an empty list or no matching
        /// out_trade_no leaves the file untouched. Exceptions are logged and not thrown.
        /// </summary>
        public static void WriteBackTradeNo(string out_trade_no, string trade_no, string pay_way)
        {
            if (string.IsNullOrEmpty(out_trade_no))
            {
                return;
            }
            try
            {
                List<history_order> tdMOS = new List<history_order>();

                //000,写历史订单信息.历史订单号（有历史订单号则写回；）为下单当日的所有已下单历史文件
                //1.
                //A,历史订单文件夹【HistoryOrder_YYYY-MM-DD.txt】
                string de_c = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);

                //订单目录路径
                string historyDir = Path.Combine(de_c, GParam.HistoryOrderDirName);

                string historyFileName = GParam.HistoryOrderTxtPrefix + System.DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

                string historyFilePath = Path.Combine(historyDir, historyFileName);

                //不存在
                if (!File.Exists(historyFilePath))
                {
                    return;
                }

                string historyJson = "";
                using (FileStream fs = new FileStream(historyFilePath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs)) //注意此处
                    {
                        historyJson = sr.ReadToEnd();//最后历史订单文档
                    }
                }

                if (string.IsNullOrEmpty(historyJson) || string.IsNullOrEmpty(historyJson.Trim()))
                {
                    return;
                }

                try
                {
                    tdMOS = Newtonsoft.Json.JsonConvert.DeserializeObject<List<history_order>>(historyJson);

                    //循环更新
                    if (tdMOS != null && tdMOS.Count > 0)
                    {
                        bool hasN = false;
                        // The search runs from the end of the list and stops at the first match.
                        // If an out_trade_no appears twice, only the later entry is updated.
                        for (int i = tdMOS.Count - 1; i >= 0; i--)
                        {
                            if (tdMOS[i].out_trade_no.Trim() == out_trade_no.Trim())
                            {
                                hasN = true;

                                //存在历史订单支付号
                                if (!string.IsNullOrEmpty(trade_no))
                                {
                                    // trade_no and pay_way are each written only when the caller
                                    // passes a non-empty value, so an empty argument keeps the
                                    // stored value.
                                    tdMOS[i].trade_no = trade_no;
                                }

                                //有必要回写
                                if (string.IsNullOrEmpty(pay_way))
                                {
                                    break;
                                }
                                tdMOS[i].pay_way = pay_way;
                                break;
                            }
                        }//for


                        //量应用回写信息给CLIENT
                        if (hasN)
                        {
                            string wrFClient = "";
                            if (tdMOS != null && tdMOS.Count > 0)
                            {
                                wrFClient = Newtonsoft.Json.JsonConvert.SerializeObject(tdMOS);
                            }
                            // The whole list is written back, and FileMode.Create truncates the
                            // old content first, so the file then holds only the re-serialized
                            // list.
                            using (FileStream fs = new FileStream(historyFilePath, FileMode.Create, FileAccess.Write))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    sw.Write(wrFClient);
                                }

                            }

                            GLog.WLog("WriteBackTradeNo 商户单号:" + out_trade_no + "回写交易单号：" + trade_no + " " +pay_way);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GLog.WLog("WriteBackTradeNo exDes:" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("WriteBackTradeNo:" + ex.Message);
            }
        }

        /// <summary>
        /// The key material k, v and r is serialized and RSA-encrypted into req_rsa_data, along
        /// with the index from GetRsaIndex. The business JSON, which holds random_str_b and a
        /// timestamp, is encrypted by SPayApply_AES with k and v into req_aes_data. The receiver
        /// needs req_rsa_data to get the values used for req_aes_data.
        /// </summary>
        public static ZalreNoInfo V2MakeModel(ZalreNoInfo payinfo, f_req_rsp_model frrm)
        {
            //打包级别 参数可选
            JsonSerializerSettings jlevel = new JsonSerializerSettings();
            // With Ignore, null and default-valued properties are left out of the JSON, so unset
            // fields of req_aes_model never appear in the encrypted text.
            jlevel.DefaultValueHandling = DefaultValueHandling.Ignore;

            ZalreNoInfo requestInfo = payinfo.ShallowCopy();
            req_rsa_model dataK_V = new req_rsa_model();
            dataK_V.k = frrm.k;
            dataK_V.v = frrm.v;
            dataK_V.r = frrm.r;

            //key_vector
            string json_req_rsa_model = JsonConvert.SerializeObject(dataK_V, jlevel);

            //业务数据 AES 加密数据
            req_aes_model bizData = new req_aes_model();
            bizData.random_str_b = frrm.random_str_b;

            // The timestamp uses the fixed "yyyy-MM-dd HH:mm:ss" layout on the value MU.GUTCA8
            // returns.
            string NOW_UTC8 = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            bizData.timestamp = NOW_UTC8;

            //构建AES数据
            string json_req_aes_model = JsonConvert.SerializeObject(bizData, jlevel);

            //RSA KEY向量
            requestInfo.req_rsa_index = V2RsaHelper.GetRsaIndex();
            requestInfo.req_rsa_data = V2RsaHelper.RSAEncrypt(json_req_rsa_model);

            //业务  AES加密数据
            requestInfo.req_aes_data = SPayApply_AES.Encrypt(json_req_aes_model, dataK_V.k, dataK_V.v);

            return requestInfo;
        }

        //从INI中GetProxy
        public static void GetProxyFromINI()
        {
            try
            {
                string iniPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "PayProxy.ini");
                if (!File.Exists(iniPath))
                {
                    return;
                }
                string p_section = "cfg";
                string useProxy = SIIniFile.GetLocalSysParam(p_section, "use_proxy", "0", iniPath);
                string proxyIp = SIIniFile.GetLocalSysParam(p_section, "proxy_ip", "", iniPath);
                string proxyPort = SIIniFile.GetLocalSysParam(p_section, "proxy_port", "", iniPath);

                //但凡设置了有效代理,则直接使用INI中的proxy
                if (useProxy == "1" && !string.IsNullOrEmpty(proxyIp) && !string.IsNullOrEmpty(proxyPort))
                {
                    int port = 0;
                    if (int.TryParse(proxyPort, out port) && port > 0)
                    {
                        GParam.z_use_proxy = useProxy;
                        GParam.z_proxy_ip = proxyIp;
                        GParam.z_proxy_port = proxyPort;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("exGetPoxy:" + ex.Message);
            }

        }

        /// <summary>
        /// Works like the two-argument overload, but first moves fields into the AES payload based
        /// on the trade type. For pay, it moves auth_code, total_amount, zalreno_id and
        /// out_trade_no. For auth_code_to_openid, it moves zalreno_id, auth_code and sub_appid. In
        /// both cases those fields are nulled on the copy. Any other trade type gives the same
        /// payload as the two-argument overload.
        /// </summary>
        public static ZalreNoInfo V2MakeModel(ZalreNoInfo payinfo, f_req_rsp_model frrm, MyTradeType tradeType)
        {
            //打包级别 参数可选
            JsonSerializerSettings jlevel = new JsonSerializerSettings();
            jlevel.DefaultValueHandling = DefaultValueHandling.Ignore;

            ZalreNoInfo requestInfo = payinfo.ShallowCopy();
            req_rsa_model dataK_V = new req_rsa_model();
            dataK_V.k = frrm.k;
            dataK_V.v = frrm.v;
            dataK_V.r = frrm.r;

            //key_vector
            string json_req_rsa_model = JsonConvert.SerializeObject(dataK_V, jlevel);

            //业务数据 AES 加密数据
            req_aes_model bizData = new req_aes_model();
            bizData.random_str_b = frrm.random_str_b;

            string NOW_UTC8 = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            bizData.timestamp = NOW_UTC8;

            //交易下单
            if (tradeType == MyTradeType.pay)
            {
                #region a
                //有值则写入
                {
                    // These reads come from requestInfo, the copy, so they must happen before the
                    // nulling block below. Otherwise the payload would carry nulls, and Ignore
                    // would then drop those fields.
                    bizData.auth_code = requestInfo.auth_code;
                    bizData.total_amount = requestInfo.total_amount;
                    bizData.zalreno_id = requestInfo.zalreno_id;
                    bizData.out_trade_no = requestInfo.out_trade_no;
                }
                //SISS授权码会杂其他参数
                {
                    requestInfo.auth_code = null;
                    requestInfo.total_amount = null;
                    requestInfo.zalreno_id = null;
                    requestInfo.out_trade_no = null;
                }
                #endregion
            }
            else if (tradeType == MyTradeType.auth_code_to_openid)
            {
                #region a_open
                //SISS授权码会杂其他参数
                {
                    bizData.zalreno_id = requestInfo.zalreno_id;
                    bizData.auth_code = requestInfo.auth_code;
                    bizData.sub_appid = requestInfo.sub_appid;

                    requestInfo.zalreno_id = null;
                    requestInfo.auth_code = null;
                    requestInfo.sub_appid = null;
                }
                #endregion
            }



            //构建AES数据
            string json_req_aes_model = JsonConvert.SerializeObject(bizData, jlevel);

            //RSA KEY向量
            requestInfo.req_rsa_index = V2RsaHelper.GetRsaIndex();
            requestInfo.req_rsa_data = V2RsaHelper.RSAEncrypt(json_req_rsa_model);

            //业务  AES加密数据
            requestInfo.req_aes_data = SPayApply_AES.Encrypt(json_req_aes_model, dataK_V.k, dataK_V.v);

            return requestInfo;
        }

        /// <summary>
        /// LastestAC and LastestAC_Read both build the path Logs\Temp\LastestAC_SPay.txt from these
        /// three names, so changing one changes the file for both.
        /// </summary>
        private static string _firstDir = "Logs";
        private static string _sencondDir = "Temp";
        private static string _acTxtName = "LastestAC_SPay.txt";

        /// <summary>
        /// 保存异常信息
        /// </summary>
        /// <param name="ac"></param>
        /// <param name="isWeb"></param>
        public static void LastestAC(string ac, bool isWeb)
        {
            // The base folder is AppDomain.CurrentDomain.BaseDirectory when isWeb is true and the
            // assembly folder otherwise. The reader must pass the same flag to find the file. The
            // folder is created on demand. A non-empty ac replaces the whole file, a null or empty
            // ac leaves the existing file as is, and any error is swallowed.
            try
            {
                string currLogDir = "";
                if (isWeb)
                {
                    currLogDir = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    currLogDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                }

                string firstD = Path.Combine(currLogDir, _firstDir);
                firstD = Path.Combine(firstD, _sencondDir);
                if (!Directory.Exists(firstD))
                {
                    Directory.CreateDirectory(firstD);
                }

                string apollo_fileFullName = Path.Combine(firstD, _acTxtName);
                if (!string.IsNullOrEmpty(ac))
                {
                    using (FileStream subFS = new FileStream(apollo_fileFullName, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter subSW = new StreamWriter(subFS))
                        {
                            subSW.Write(ac);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the whole file text, or "" when the file is missing or cannot be read, since
        /// every exception is swallowed.
        /// </summary>
        public static string LastestAC_Read(bool isWeb)
        {
            string logMsg = "";
            try
            {
                string currLogDir = "";
                if (isWeb)
                {
                    currLogDir = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    currLogDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                }

                using (FileStream subFS = new FileStream(Path.Combine(Path.Combine(Path.Combine(currLogDir, _firstDir), _sencondDir), _acTxtName), FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader subSW = new StreamReader(subFS))
                    {
                        logMsg = subSW.ReadToEnd();//最后Log
                    }
                }
            }
            catch (Exception)
            {
            }
            return logMsg;
        }

        /// <summary>
        /// A key without "BEGIN" is wrapped in PUBLIC KEY header and footer lines. The response
        /// body is parsed as a flat JSON object of string values, and "sign" is taken out; if it is
        /// missing, the indexer throws. The signed text is the string HashUtil builds from the
        /// remaining pairs, encoded as UTF-8. The Base64 signature is then checked with the hash
        /// named by _halg.
        /// </summary>
        public static bool CheckSign(string strRspBody, string pubKey)
        {
            string sign_pem = pubKey;
            if (!pubKey.Contains("BEGIN"))
            {
                sign_pem = "-----BEGIN PUBLIC KEY-----\r\n";
                sign_pem += pubKey;
                sign_pem += "-----END PUBLIC KEY-----\r\n\r\n";
            }

            Dictionary<string, string> sPara = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(strRspBody);

            string result = sPara["sign"];
            sPara.Remove("sign");

            string sign_content = HashUtil.BuildQueryString(HashUtil.AsciiDictionary(sPara));
            var rsa_data_bytes = System.Text.Encoding.UTF8.GetBytes(sign_content);
            byte[] rsa_sign_bytes = System.Convert.FromBase64String(result);
            //check
            using (var rsaEncrypt = new System.Security.Cryptography.RSACryptoServiceProvider() { PersistKeyInCsp = false })
            {
                Aop.Api.Util.RSACryptoServiceProviderExtension.LoadPublicKeyPEM(rsaEncrypt, sign_pem);

                return rsaEncrypt.VerifyData(rsa_data_bytes, _halg, rsa_sign_bytes);
            }
        }
        /// <summary>
        /// This is a public, mutable static. Any change to it affects every later CheckSign call in
        /// the process.
        /// </summary>
        public static string _halg = "SHA1";
    }
}
