/*
 * Requests an electronic invoice from an HTTP service and turns the returned link into a QR image.
 * OpenInvoice first checks the parameters against their InvoiceCheckAttribute marks, then
 * serialises them to JSON. It DES-encrypts that text with a key and IV cut from appSecret and
 * posts it as a form together with identity. The reply is parsed as NNResult, and the outcome
 * comes back as an InvoiceResult, with errors reported in it rather than thrown. GetInvoiceImage
 * then encodes a link as a QR bitmap and returns it as Base64 JPEG text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using System.Web;
using System.Runtime.CompilerServices;

namespace Evmetor.Client.WinApps.POS.Common.Invoice {
    public class InvoiceTool {

        /// <summary>
        /// OpenInvoice
        /// </summary>
        /// <param name="invoiceParam">opsn</param>
        /// <param name="identity">暂定cardid，微信openid可能会换</param> 
        /// <param name="appSecret">秘钥</param>
        /// <param name="businessUrl">HTTP请求的地址</param>
        /// <returns></returns>
        public static InvoiceResult OpenInvoice(InvoiceParam invoiceParam, string identity, string appSecret,string businessUrl) {

            InvoiceResult result = new InvoiceResult();
            try {
                // The first 16 characters supply an 8-char key and an 8-char IV. A null appSecret
                // throws here and ends in the catch below. ErrorCode stays unset on this early
                // return.
                if(appSecret.Length < 16) {
                    result.ErrorMessage = "appSecret参数长度不能小于16位";
                    return result;
                }

                // The check's result replaces the local one, so on success a result with no
                // message carries on through the request.
                result = InvoiceParamCheck(invoiceParam);
                if(!string.IsNullOrEmpty(result.ErrorMessage)) {
                    return result;
                }

                // DES needs an 8-byte key and an 8-byte IV, so each 8-char slice must encode to 8
                // UTF-8 bytes. Other characters make encryption throw, which the catch below
                // handles.
                string order_req = DESEncrypt(JsonConvert.SerializeObject(invoiceParam), appSecret.Substring(0, 8), appSecret.Substring(8, 8));

                var d = new Dictionary<object, object> {
                   {"identity",identity },
                   {"order",order_req },
                };

                // The log line holds the encrypted order, not the plain JSON.
                GLog.Instance.WriteLog(string.Format("订单[{0}],发票总金额[{1}],identity[{2}],order[{3}]", invoiceParam.orderno, invoiceParam.ordertotal, identity, order_req), GLogEnum.Bussiness);
                // Item1 is false for any network or HTTP failure, with the reason in Item2.
                Tuple<bool, string> results =  PostHttp(businessUrl, d, true, "UTF-8");
                if(results.Item1) {
                    NNResult nNResult = JsonConvert.DeserializeObject<NNResult>(results.Item2);
                    if(nNResult == null) {
                        result.ErrorCode = "0";
                        result.ErrorMessage = "接口返回数据为空！";
                        return result;
                    }
                    // Success requires both the status "0000" and a non-blank link; the link
                    // becomes ResData for GetInvoiceImage.
                    if(nNResult.status == "0000" && !string.IsNullOrWhiteSpace(nNResult.qrcodeUrl) ) {
                        result.ResData = nNResult.qrcodeUrl;
                        result.ErrorCode = "1";
                        result.ErrorMessage = "";
                    }
                    else {
                        result.ErrorCode = "0";
                        result.ErrorMessage = nNResult.msg;
                    }
                   
                }
                else {
                    result.ErrorCode = "0";
                    result.ErrorMessage = results.Item2;
                }

            }
            catch(Exception err) {
                result.ErrorMessage = err?.ToString();
                result.ErrorCode = "0";
            }
            return result;
        }

        /// <summary>
        /// 获取发票二维码图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static InvoiceResult GetInvoiceImage(string url) {

            InvoiceResult result = new InvoiceResult();

            try {

                // A scale of 2 draws each QR module as 2 pixels.
                Bitmap image= Create_QrCode(url,2);
                string errmsg;
                
                // ConvertImageToBase64 disposes the bitmap. Its error text is not read, so a
                // failed conversion shows up only as a null ResData next to ErrorCode "1".
                result.ResData= ImageHelper.ConvertImageToBase64(image,out errmsg);
                result.ErrorCode = "1";
                result.ErrorMessage = "";
            }
            catch(Exception err) {
                result.ErrorCode = "0";
                result.ErrorMessage = err?.ToString();
            }

            return result;
        }
        #region 创建二维码
        /// <summary>
        /// /创建二维码
        /// </summary>
        /// <param name="codeNumber">文本</param>
        /// <param name="size">大小</param> 
        public static Bitmap Create_QrCode(string codeNumber, int size) {
            try {
                ///初始化二维码生成工具
                QRCodeEncoder qRCodeEncoder = new QRCodeEncoder();
                qRCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qRCodeEncoder.QRCodeScale = size;
                qRCodeEncoder.QRCodeVersion = 0;
                qRCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;

                return qRCodeEncoder.Encode(codeNumber);
            }
            catch(Exception e) {
                // Failures are rethrown as a plain Exception that carries only the inner message.
                throw new Exception(e.Message);
            }
        }
        #endregion

        #region http交互操作
        /// <summary>
        /// HttpPOST交互操作 SSL
        /// </summary>
        /// <param name="strUrl">Http请求地址</param>
        /// <param name="json">参数(Dictionary类型)</param>
        /// <param name="ecodingType">字符编码格式</param>
        /// <returns></returns>
        private static Tuple<bool, string> PostHttp(string strUrl, Dictionary<object,object> json, bool isCallKmmp = true, string ecodingType = "UTF-8") {
            // Removing the handler before adding it keeps one copy however many times this runs;
            // the handler is process-wide.
            ServicePointManager.ServerCertificateValidationCallback -= RemoteCertificateValidate;
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
            // These protocol flags, like the connection limit below, are process-wide and affect
            // every later request in the application.
            ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | (System.Net.SecurityProtocolType)768 | (System.Net.SecurityProtocolType)3072;
            string responseBody = "";
            HttpWebRequest request = null;

            HttpWebResponse response = null;

            try {
                ServicePointManager.DefaultConnectionLimit = 512;
                request = WebRequest.Create(strUrl) as HttpWebRequest;
                request.Method = "POST";
                // Five seconds for the request; a timeout surfaces as a WebException and a false
                // result.
                request.Timeout = 5000;
                // A null proxy sends the request directly, ignoring system proxy settings.
                request.Proxy = null;

                request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                string reqData = DictionaryToPostData(json);
                 byte[] buffer = System.Text.Encoding.GetEncoding(ecodingType).GetBytes(reqData);
                request.ContentLength = buffer.Length;
                Stream stream = request.GetRequestStream();
                stream.Write(buffer, 0, buffer.Length);
                stream.Close();


                // HttpWebRequest throws WebException for error status codes, so only a successful
                // response reaches the read below.
                response = request.GetResponse() as HttpWebResponse;
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                responseBody = sr.ReadToEnd().Trim();
                sr.Close();
            }
            catch(System.Threading.ThreadAbortException tEx) {
                // ResetAbort cancels the pending abort, so the method returns a failure tuple
                // instead of the thread ending.
                System.Threading.Thread.ResetAbort();
                return Tuple.Create<bool, string>(false, "net error：" + tEx.Message);
            }
            catch(WebException wEx) {
                return Tuple.Create<bool, string>(false, "net error：" + wEx.Message);
            }
            catch(Exception ex) {
                return Tuple.Create<bool, string>(false, "net error：" + ex.Message);
            }
            finally {
                if(response != null)
                    response.Close();
                if(request != null)
                    request.Abort();
            }
            // Reached only when no exception occurred; the body is trimmed text decoded as UTF-8.
            return Tuple.Create<bool, string>(true, responseBody);
        }
        /// <summary>
        /// 远程证书验证回调
        /// </summary>
        /// <param name="sender">委托的对象</param>
        /// <param name="cert">model</param>
        /// <param name="chain">验证chain</param>
        /// <param name="error">验证错误信息</param>
        /// <returns></returns>
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error) {
            // Accepts a server certificate only when there are no SSL policy errors.
            return error == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// Dictionary类型转为Post类型
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string DictionaryToPostData(Dictionary<object, object> dic) {
            StringBuilder sb = new StringBuilder();
            foreach(var item in dic) {
                if(sb.Length > 0) {
                    sb.Append("&");
                }
                // Keys and values are URL-encoded and joined with &, so identity "a b" and order
                // "c" give "identity=a+b&order=c". A null value throws here, inside PostHttp's
                // try, and so becomes a failed result.
                sb.Append(HttpUtility.UrlEncode(item.Key.ToString()) + "=" + HttpUtility.UrlEncode(item.Value.ToString()));
            }
            return sb.ToString();
        }
        #endregion
        #region des加密算法
        /// <summary>
        /// des加密算法
        /// </summary>
        /// <param name="data">待加密字符wenb</param>
        /// <param name="key">加密key</param>
        /// <param name="iv">偏移量</param>
        /// <returns></returns>
        private static string DESEncrypt(string data, string key, string iv) {
            DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
            descsp.Key = Encoding.UTF8.GetBytes(key);
            descsp.IV = Encoding.UTF8.GetBytes(iv);

            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(data);
            // Uses the provider's default mode and padding, CBC with PKCS7, so the output is the
            // next multiple of 8 bytes strictly above the input length: 16 bytes become 24.
            inputByteArray = descsp.CreateEncryptor().TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
            // Hex doubles the length, so 24 encrypted bytes become 48 lowercase characters.
            return ToHex(inputByteArray);
        }

        /// <summary>
        /// 转为16进制
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private static string ToHex(byte[] result) {
            char[] lookup = new char[] {
             '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f'
             };
            int i = result.Length;
            System.Text.StringBuilder hex_str = new System.Text.StringBuilder();
            for(int y = 0; y < i; y++) {
                int val = result[y];
                // High nibble first, then low nibble: 171 gives 171/16 = 10 ('a') and 171%16 = 11
                // ('b'), so "ab".
                hex_str.Append(lookup[val / 16]);
                hex_str.Append(lookup[val % 16]);
            }
            return hex_str.ToString();

        }
        #endregion

        /// <summary>
        /// Walks the public properties of the parameters, then those of each detail item, and
        /// returns at the first broken rule. A result with no ErrorMessage means everything passed.
        /// </summary>
        private static InvoiceResult InvoiceParamCheck(InvoiceParam invoiceParam) {

            InvoiceResult result = new InvoiceResult();

            //InvoiceParam 属性验证
            foreach(var pro in invoiceParam.GetType().GetProperties()) {
                foreach(Attribute attr in pro.GetCustomAttributes(false)) {
                    InvoiceCheckAttribute invAttr = attr as InvoiceCheckAttribute;
                    if(invAttr!=null) {
                        // Null and empty both count as missing, since null becomes "".
                        var val = pro.GetValue(invoiceParam, null)?.ToString() ?? "";

                        //非空验证...
                        if(invAttr.IsNotNull) {
                            if(string.IsNullOrEmpty(val)) {

                                result.ErrorCode = "0";
                                result.ErrorMessage =(!string.IsNullOrEmpty(invAttr.Name)?invAttr.Name:pro.Name) + ":数据不能为空";
                                return result;
                            }
                        }
                        else { //允许为空则不关心输入...
                            // Optional properties skip the length check as well.
                            continue;
                        }

                        //最大长度验证
                        if(val.Length > invAttr.MaxLenght) {
                            result.ErrorCode = "0";
                            result.ErrorMessage = (!string.IsNullOrEmpty(invAttr.Name) ? invAttr.Name : pro.Name) + string.Format(":数据长度不能大于{0}",invAttr.MaxLenght);
                            return result;
                        }
                    }
                }
            }


            //InvoiceDetail属性验证
            if(invoiceParam.detail!=null && invoiceParam.detail.Count>0) {

                // A null or empty detail list is skipped; a null item inside it throws, and
                // OpenInvoice catches that.
                foreach(var detail in invoiceParam.detail) {
                    foreach(var pro in detail.GetType().GetProperties()) {
                        foreach(Attribute attr in pro.GetCustomAttributes(false)) {
                            InvoiceCheckAttribute invAttr = attr as InvoiceCheckAttribute;
                            if(invAttr != null) {
                                var val = pro.GetValue(detail, null)?.ToString() ?? "";

                                //非空验证...
                                if(invAttr.IsNotNull) {
                                    if(string.IsNullOrEmpty(val)) {

                                        result.ErrorCode = "0";
                                        result.ErrorMessage = (!string.IsNullOrEmpty(invAttr.Name) ? invAttr.Name : pro.Name) + ":数据不能为空";
                                        return result;
                                    }
                                }
                                else { //允许为空则不关心输入...
                                    continue;
                                }

                                //最大长度验证
                                if(val.Length > invAttr.MaxLenght) {
                                    result.ErrorCode = "0";
                                    // A num of 25 chars against its limit of 24 yields
                                    // "商品数量:数据长度不能大于24".
                                    result.ErrorMessage = (!string.IsNullOrEmpty(invAttr.Name) ? invAttr.Name : pro.Name) + string.Format(":数据长度不能大于{0}", invAttr.MaxLenght);
                                    return result;
                                }
                            }
                        }
                    }
                }
            }
         
            // ErrorCode and ErrorMessage are both null here, which OpenInvoice reads as a pass.
            return result;
        }
    }

}
