/*
 * Sends member lookup, settlement confirmation and sale-return requests to the KeZhi web service
 * and turns its replies into result objects. The static constructor runs once before first use,
 * replacing the built-in endpoint addresses with any non-empty values from an ini file in the
 * application folder and reading the Basic-auth user name and password from the same file. Each
 * public method serialises its parameter object to JSON and hands it to RequestKeZhiService, which
 * encrypts the body, posts it with an Authorization header, then decrypts and deserialises the
 * reply.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.Renbenor.Util;
using Newtonsoft.Json;



namespace EVMETOR.FOOD.Base.Model
{
    public class KeZhiMemberSevice:IKeZhiMemberSevice
    {
        //科智会员服务地址
        //会员结算接口
        public static readonly string _queryKeZhiMemberUrl = "http://203.0.113.10/kz/pay/queryMemberInfo.khtml";

        //科智支付
        public static readonly string _payKeZhiUrl = "http://203.0.113.10/kz/pay/payment.jsp";

        //支付结算完成
        public static readonly string _settlementKeZhiUrl = "http://203.0.113.10/kz/pay/payComplete.khtml";

        //科智当面退
        public static readonly string _keZhiSaleReturnUrl = "http://203.0.113.10/kz/pay/salesReturn";

        //科智WEB API验证用户名
        private static readonly string _authorizationUserName = "";

        //科智WEB API验证密码
        private static readonly string _authorizationPassword = "";

        static KeZhiMemberSevice()
        {
            // The ini file is located through Application.StartupPath, so the service reads the
            // copy in the install folder.
            string fileName = Path.Combine(System.Windows.Forms.Application.StartupPath, "zmbal3.ini");
            //科智会员服务地址
            string keZhiUrl = SIIniFile.GetLocalSysParam("kezhi", "query_kezhi_member_url", "", fileName);
            // An empty value keeps the built-in default, so only keys that are present and
            // non-empty override an address.
            if (!string.IsNullOrEmpty(keZhiUrl))
            {
                _queryKeZhiMemberUrl = keZhiUrl;
            }
            keZhiUrl = SIIniFile.GetLocalSysParam("kezhi", "pay_kezhi_url", "", fileName);
            if (!string.IsNullOrEmpty(keZhiUrl))
            {
                _payKeZhiUrl = keZhiUrl;
            }
            keZhiUrl = SIIniFile.GetLocalSysParam("kezhi", "settlement_kezhi_url", "", fileName);
            if (!string.IsNullOrEmpty(keZhiUrl))
            {
                _settlementKeZhiUrl = keZhiUrl;
            }

            keZhiUrl = SIIniFile.GetLocalSysParam("kezhi", "sale_return_kezhi_url", "", fileName);
            if (!string.IsNullOrEmpty(keZhiUrl))
            {
                _keZhiSaleReturnUrl = keZhiUrl;
            }


            //科智WEB API验证用户名
            _authorizationUserName = SIIniFile.GetLocalSysParam("kezhi", "authorization_kezhi_name", "", fileName);
            // The credentials are taken from the file with no fallback; if the keys are absent
            // they keep the empty default passed to GetLocalSysParam.
            _authorizationPassword = SIIniFile.GetLocalSysParam("kezhi", "authorization_kezhi_pwd", "", fileName);

            //如果没有配置科智对应的节点，重新增加科智对应的节
            if (string.IsNullOrEmpty(keZhiUrl) &&
                !string.IsNullOrEmpty(_queryKeZhiMemberUrl) &&
                !string.IsNullOrEmpty(_payKeZhiUrl) &&
                !string.IsNullOrEmpty(_settlementKeZhiUrl) &&
                !string.IsNullOrEmpty(_keZhiSaleReturnUrl)
                )
            {
                // keZhiUrl holds the sale-return value at this point, so this block runs only when
                // that key was missing or empty; the four address tests pass because each address
                // is either a non-empty ini value or its built-in default, and the block then
                // writes all four addresses and empty credential keys back to the file.
                SIIniFile.SetLocalSysParam("kezhi", "query_kezhi_member_url", _queryKeZhiMemberUrl, fileName);
                SIIniFile.SetLocalSysParam("kezhi", "pay_kezhi_url", _payKeZhiUrl, fileName);
                SIIniFile.SetLocalSysParam("kezhi", "settlement_kezhi_url", _settlementKeZhiUrl, fileName);
                SIIniFile.SetLocalSysParam("kezhi", "sale_return_kezhi_url", _keZhiSaleReturnUrl, fileName);
                //科智WEB API验证用户名
                SIIniFile.SetLocalSysParam("kezhi", "authorization_kezhi_name", "", fileName);
                SIIniFile.SetLocalSysParam("kezhi", "authorization_kezhi_pwd", "", fileName);
            }

        }

        /// <summary>
        /// 获取科智会员信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public LoginResult GetKeZhiMember(LoginParam param) 
        {
            // Formatting.Indented only adds whitespace to the JSON; the whole text, whitespace
            // included, is encrypted before sending.
            string postData = JsonConvert.SerializeObject(param, Formatting.Indented);

            LoginResult keZhiMember = this.RequestKeZhiService<LoginResult>(
                serviceUrl: _queryKeZhiMemberUrl,
                requestMethod: "post",
                postData: postData);

            // Returns null when the response body was empty, otherwise the deserialised result,
            // whose retCode the caller still has to check.
            if (keZhiMember != null)
            {
                return keZhiMember;
            }
            return null;
        }

        /// <summary>
        /// 确认科智支付
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SettlementResult ConfirmKeZhiSettlement(SettlementKeZhiParam param)
        {
            string postData = JsonConvert.SerializeObject(param, Formatting.Indented);

            SettlementResult settlementResult = this.RequestKeZhiService<SettlementResult>(
                serviceUrl: _settlementKeZhiUrl,
                requestMethod: "post",
                postData: postData);

            // Null when the service returns an empty body; otherwise retCode and msg carry the
            // service's verdict.
            return settlementResult;
        }

        /// <summary>
        /// 科智支付退货
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SaleReturnKeZhiResult KeZhiSaleReturn(SaleReturnKeZhiParam param)
        {
            string postData = JsonConvert.SerializeObject(param, Formatting.Indented);

            SaleReturnKeZhiResult saleReturnResult = this.RequestKeZhiService<SaleReturnKeZhiResult>(
                serviceUrl: _keZhiSaleReturnUrl,
                requestMethod: "post",
                postData: postData);

            return saleReturnResult;
        }

        
        /// <summary>
        /// 发送科智会员服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serviceUrl"></param>
        /// <param name="requestMethod"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        private T RequestKeZhiService<T>(string serviceUrl, string requestMethod, string postData) where T : class
        {
            // default(T) is null because T is constrained to a class, and that null is what an
            // empty response returns.
            T result = default(T);
            var request = WebRequest.Create(serviceUrl);
            // The method string is used as given; every caller in this class passes "post".
            request.Method = requestMethod;
            
            //验证账户和密码
            CredentialCache myCache = new System.Net.CredentialCache();
            myCache.Add(new Uri(serviceUrl), "Basic", new NetworkCredential("", ""));
            request.Credentials = myCache;

            //使用Basic认证
            string auth = string.Format("Basic {0}", Convert.ToBase64String(new ASCIIEncoding().GetBytes(_authorizationUserName + ":" + _authorizationPassword)));
            // Example: user name "a" and password "b" give "a:b", encoded as ASCII then Base64 to
            // "YTpi", so the header reads "Basic YTpi". The header goes out with the first request
            // instead of waiting for a challenge.
            request.Headers.Add("Authorization", auth);

            // The JSON is encrypted with CryptTools.DesEncryptFixKey before being turned into
            // UTF-8 bytes, so the body sent is the encrypted text, not JSON.
            postData = CryptTools.DesEncryptFixKey(postData);

            byte[] formData = UTF8Encoding.UTF8.GetBytes(postData);
            // ContentLength is set from the byte count, not the character count, because the
            // request stream must receive exactly that many bytes.
            request.ContentLength = formData.LongLength;
            // 发送请求
            string resultString = "";
            using (Stream newstream = request.GetRequestStream())
            {
                newstream.Write(formData, 0, formData.Length);
                newstream.Close();
            }
            // 接收响应
            using (WebResponse response = request.GetResponse())
            {
                // GetResponse throws a WebException for non-success HTTP statuses, so service
                // errors surface as exceptions rather than as a null result.
                using (Stream stream = response.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(stream, UTF8Encoding.UTF8))
                    {
                        resultString = streamReader.ReadToEnd();
                    }
                }
            }
            //返回值非空时解密并反序列化
            if (!string.IsNullOrEmpty(resultString))
            {
                // The reply is decrypted with the matching fixed-key routine before JSON
                // deserialisation into T.
                resultString = CryptTools.DesDecryptFixKey(resultString);
                result = JsonConvert.DeserializeObject<T>(resultString); 
            }
            return result;
        }

    }
}
