/*
 * Provides shared static helpers for the delivery service: HTTP calls to remote order endpoints,
 * parsing of form-style push payloads into order models, request signing, local INI settings,
 * string encoding helpers, and startup checks that also write invoice rows to SQL Server. Most
 * HTTP helpers build an HttpWebRequest, write the argument as the body for non-GET methods, and
 * return the response text, some after stripping JSON-string wrapping. The static key and secret
 * fields are read from CommonApi.ini when the class is first used, and RequestElemSignature signs
 * with them. CheckekApplictionMode drives a chain of calls: it reads INI flags, collects shop
 * numbers through GetAllOnlineShopId, posts them with CreatePostHttpResponse, and records the
 * outcome in AppSetting and the INI file. CreatePostHttpResponse replaces the process-wide
 * certificate validation callback on every call, so every later HTTPS request in the application
 * is checked by CheckValidationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.DeliveryService.Models;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Xml;
using EVMETOR.DeliveryService.Expand;
using System.Security.Cryptography;
using EVMETOR.Core.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Core.Utils;
using System.Management;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace EVMETOR.DeliveryService
{
    /// <summary>
    /// 订单操作相关类
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// 服务调取
        /// </summary>
        /// <param name="argument">参数</param>
        /// <param name="url">地址</param>
        /// <param name="method">方法GET/POST</param>
        /// <returns></returns>
        public static string InovkeQuery(string argument, string url, string method)
        {
            // Sends argument to url and returns the response body with its JSON-string wrapping
            // removed. For GET the argument only sizes the custom ContentLength header; for other
            // methods it is also written as the body. The body is written before the try, so a
            // failure opening the request stream reaches the caller, while a failure getting or
            // reading the response is logged and returns an empty string. The 30-second Timeout
            // covers both GetRequestStream and GetResponse.
            string currArgument = argument; //request
            var bytes = Encoding.UTF8.GetBytes(currArgument);

            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Timeout = 30000;
            request.Headers.Add("ContentLength", bytes.Length.ToString());
            // The comparison ignores case, so the "Get" passed by CheckClientBestVerion takes this
            // branch and sends no body.
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/text";

                // The writer encodes as UTF-8, and disposing it closes the request stream, which
                // has to happen before GetResponse sends the request.
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(currArgument);
                }
            }
            try
            {

                Stream stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
                string resultReturn = "";
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    resultReturn = streamReader.ReadToEnd();
                }
                // Every backslash is removed, not only escaped quotes. For example, a raw body of
                // "{\"a\":1}" becomes "{"a":1}", and the two trims below then give {"a":1}.
                resultReturn = resultReturn.Replace("\\", "");
                // At most one quote is removed from each end, so a body that is only a pair of
                // quotes ends up empty.
                if (resultReturn.StartsWith("\""))
                {
                    resultReturn = resultReturn.Substring(1);
                }
                if (resultReturn.EndsWith("\""))
                {
                    resultReturn = resultReturn.Substring(0, resultReturn.Length - 1);
                }
                return resultReturn;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "Comon");
                return "";
            }
        }
        public static string InovkeQueryOne(string argument, string url, string method)
        {
            // Builds the same request as InovkeQuery but sets no Timeout, so the HttpWebRequest
            // default of 100 seconds applies. On a response failure it logs the URL and rethrows
            // instead of returning an empty string.
            string currArgument = argument; //request
            var bytes = Encoding.UTF8.GetBytes(currArgument);

            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", bytes.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/text";

                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(currArgument);
                }
            }
            try
            {

                Stream stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
                string resultReturn = "";
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    resultReturn = streamReader.ReadToEnd();
                }
                // Only escaped quotes are changed, into single quotes, and other backslashes stay.
                // For example, "{\"a\":1}" becomes "{'a':1}" and, after the trims, {'a':1}.
                resultReturn = resultReturn.Replace("\\\"", "'");
                if (resultReturn.StartsWith("\""))
                {
                    resultReturn = resultReturn.Substring(1);
                }
                if (resultReturn.EndsWith("\""))
                {
                    resultReturn = resultReturn.Substring(0, resultReturn.Length - 1);
                }
                return resultReturn;
            }
            catch (Exception ex)
            {
                LogHelper.Error(new Exception("url:" + url + " 远程连接报错！"), "Comon");
                throw ex;
            }
        }
        /// <summary>
        /// 生成JSON数据转换为对象
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static OrderPushRequestModel CreateOrderModel(string request)
        {
            // A null or empty request is replaced by the built-in sample payload, which is then
            // parsed like any other input.
            if (string.IsNullOrEmpty(request))
                request = "developerId=DEVELOPER_ID&ePoiId=1664947&sign=3737c03a7f274b3e67d049935239063d1ac49ef0&order={'avgSendTime':2400,'caution':'','cityId':999999,'ctime':1489029924,'daySeq':'4','deliveryTime':0,'detail':'[{\\'app_food_code\\':\\'220020532\\',\\'box_num\\':1,\\'box_price\\':0,\\'food_discount\\':1,\\'food_name\\':\\'扬州炒饭\\',\\'food_property\\':\\'特辣,温热\\',\\'price\\':12,\\'quantity\\':1,\\'sku_id\\':\\'238998610\\',\\'spec\\':\\'\\',\\'unit\\':\\'份\\'}]','dinnersNumber':0,'ePoiId':'1664947','extras':'[{}]','hasInvoiced':0,'invoiceTitle':'','isFavorites':false,'isPoiFirstOrder':false,'isThirdShipping':0,'latitude':31.143874,'logisticsCode':'0000','longitude':97.175624,'orderId':3481859275,'orderIdView':16649474069145357,'originalPrice':21,'payType':1,'poiAddress':'南极洲04号站','poiFirstOrder':false,'poiId':1664947,'poiName':'kfpttest_zl6_47','poiPhone':'4000000000','poiReceiveDetail':'{\\'actOrderChargeByMtSize\\':0,\\'actOrderChargeByPoiSize\\':0,\\'foodShareFeeChargeByPoi\\':0,\\'logisticsFee\\':0,\\'onlinePayment\\':0,\\'setActOrderChargeByMt\\':false,\\'setActOrderChargeByPoi\\':false,\\'setFoodShareFeeChargeByPoi\\':false,\\'setLogisticsFee\\':false,\\'setOnlinePayment\\':false,\\'setWmPoiReceiveCent\\':true,\\'wmPoiReceiveCent\\':2100}','recipientAddress':'示例大厦 (示例大厦123)@#示例省示例市示例区示例路1号','recipientName':'王五 (先生)','recipientPhone':'13800000001','shipperPhone':'','shippingFee':9,'status':2,'total':21,'utime':1489029924}";
            // Pairs are split on every '&' and each pair on every '=', so a value containing '='
            // keeps only the text up to its first '=' (for "a=b=c" the key is "a" and the value
            // "b"). A pair without '=' is skipped, and when a key repeats its first value wins.
            string[] reqData = request.Split("&".ToArray());
            if (reqData.Count() == 0)
            {
                return null;
            }
            else
            {
                Dictionary<string, string> reqDataDictionary = new Dictionary<string, string>();
                for (int i = 0; i < reqData.Length; i++)
                {
                    string[] data = reqData[i].Split("=".ToArray());
                    if (data.Length < 2)
                        continue;
                    if (!reqDataDictionary.ContainsKey(data[0].ToString()))
                        reqDataDictionary.Add(data[0].ToString(), data[1].ToString());
                }

                OrderPushRequestModel model = new OrderPushRequestModel();
                try
                {
                    if (reqDataDictionary.ContainsKey("order"))
                    {
                        // The order value is JSON, read with local time zone handling; if no
                        // "order" key exists, model.order is left unset.
                        OrderPushDetailModel modelString = JsonConvert.DeserializeObject<OrderPushDetailModel>(reqDataDictionary["order"], new JsonSerializerSettings()
                        {
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        });
                        if (modelString != null)
                        {
                            model.order = modelString;
                            // detail and extras come as JSON strings inside the order JSON, so
                            // they take a second deserialization pass into the typed dishes and
                            // Extrases arrays.
                            Detail[] detailModel = JsonConvert.DeserializeObject<Detail[]>(modelString.detail, new JsonSerializerSettings()
                            {
                                DateTimeZoneHandling = DateTimeZoneHandling.Local
                            });
                            if (detailModel != null)
                            {
                                model.order.dishes = detailModel;
                            }
                            Extras[] extrasModel = JsonConvert.DeserializeObject<Extras[]>(modelString.extras, new JsonSerializerSettings()
                            {
                                DateTimeZoneHandling = DateTimeZoneHandling.Local
                            });
                            if (extrasModel != null)
                            {
                                model.order.Extrases = extrasModel;
                            }

                        }
                    }
                    // developerId, ePoiId and sign are copied as raw strings, with no URL decoding
                    // and no signature check here.
                    if (reqDataDictionary.ContainsKey("developerId"))
                    {
                        model.developerId = reqDataDictionary["developerId"];
                    }
                    if (reqDataDictionary.ContainsKey("ePoiId"))
                    {
                        model.ePoiId = reqDataDictionary["ePoiId"];
                    }
                    if (reqDataDictionary.ContainsKey("sign"))
                    {
                        model.sign = reqDataDictionary["sign"];
                    }
                    return model;

                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }



        /// <summary>
        /// 生成订单取消JSON数据转换为对象
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static CancelOrderRequestModel CreateCancelModel(string request)
        {
            // Parses the same form-style layout as CreateOrderModel, but reads the order from the
            // "orderCancel" key. Any exception, including malformed JSON, is logged under "MT" and
            // turns into a null result instead of being thrown.
            try
            {
                if (string.IsNullOrEmpty(request))
                    request = "developerId=DEVELOPER_ID&ePoiId=1664947&sign=e3b2db8dd06d34248b5a30994e34189c61e22994&order={'avgSendTime':2400,'caution':'','cityId':999999,'ctime':1482391342,'daySeq':'2','deliveryTime':0,'detail':[{'app_food_code':'food_code01','box_num':0,'box_price':0,'food_discount':1,'food_name':'烤翅','food_property':'','price':0.1,'quantity':1,'sku_id':'food_code01','spec':'','unit':''},{'app_food_code':'food_code02','box_num':0,'box_price':0,'food_discount':1,'food_name':'土豆泥餐','food_property':'','price':0.1,'quantity':1,'sku_id':'food_code02','spec':'','unit':''}],'dinnersNumber':0,'ePoiId':'1664947','extras':[{}],'hasInvoiced':0,'invoiceTitle':'','isFavorites':false,'isPoiFirstOrder':true,'isThirdShipping':0,'latitude':31.143873,'logisticsCode':'0000','longitude':97.175621,'orderId':2890012667,'orderIdView':16649470170335478,'originalPrice':9.2,'payType':1,'poiAddress':'南极洲04号站','poiFirstOrder':true,'poiId':1664947,'poiName':'kfpttest_zl6_47','poiPhone':'4000000000','poiReceiveDetail':'','recipientAddress':'示例大厦@#示例省示例市示例区示例路1号','recipientName':'赵六 (先生)','recipientPhone':'13800000002','shipperPhone':'','shippingFee':9,'status':2,'total':9.2,'utime':1482391342}";
                // Each value keeps only its text up to its first '=', and a repeated key keeps its
                // first value, as in CreateOrderModel.
                string[] reqData = request.Split("&".ToArray());
                if (reqData.Count() == 0)
                {
                    return null;
                }
                else
                {
                    Dictionary<string, string> reqDataDictionary = new Dictionary<string, string>();
                    for (int i = 0; i < reqData.Length; i++)
                    {
                        string[] data = reqData[i].Split("=".ToArray());
                        if (data.Length < 2)
                            continue;
                        if (!reqDataDictionary.ContainsKey(data[0].ToString()))
                            reqDataDictionary.Add(data[0].ToString(), data[1].ToString());
                    }

                    CancelOrderRequestModel model = new CancelOrderRequestModel();
                    if (reqDataDictionary.ContainsKey("orderCancel"))
                    {
                        CancelOrderDetailModel modelString = JsonConvert.DeserializeObject<CancelOrderDetailModel>(reqDataDictionary["orderCancel"], new JsonSerializerSettings()
                        {
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        });
                        if (modelString != null)
                        {
                            model.orderCancel = modelString;
                        }
                    }
                    if (reqDataDictionary.ContainsKey("developerId"))
                    {
                        model.developerId = reqDataDictionary["developerId"];
                    }
                    if (reqDataDictionary.ContainsKey("ePoiId"))
                    {
                        model.ePoiId = reqDataDictionary["ePoiId"];
                    }
                    if (reqDataDictionary.ContainsKey("sign"))
                    {
                        model.sign = reqDataDictionary["sign"];
                    }
                    return model;
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "MT");
                return null;
            }

        }
        /// <summary>
        ///  获取时间戳的值
        /// </summary>
        /// <returns></returns>
        public static int GetTimeSpan(int num)
        {
            // Returns Unix time in seconds, shifted by num seconds. If the UTC clock reads
            // 1970-01-01 00:01:40 and num is 20, the span is 120 seconds and the result is 120.
            TimeSpan ts = System.DateTime.UtcNow.AddSeconds(num) - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Convert.ToInt32 rounds the fractional seconds to the nearest whole number, with
            // halves going to the even one, instead of cutting them off.
            return Convert.ToInt32(ts.TotalSeconds); ;
        }

        /// <summary>
        /// 饿了么签名方法
        /// </summary>
        /// <param name="parmsList"></param>
        /// <param name="requestJson"></param>
        /// <param name="timestamp"></param>
        public static string RequestElemSignature(List<String> parmsList, string requestJson, int timestamp, string action, string token)
        {
            // 基本数据列表
            List<String> singParmsList = new List<String>();
            // The app key value is wrapped in double quotes but the timestamp is not; both strings
            // take part in the sort below exactly as written.
            singParmsList.Add(string.Format("app_key=\"{0}\"", key));
            singParmsList.Add(string.Format("timestamp={0}", timestamp));
            if (parmsList != null)
            {
                // Caller entries are added unchanged and must already be in the name=value form
                // the signature expects.
                parmsList.ForEach(item =>
                {
                    singParmsList.Add(item);
                });
            }
            // 对数据进行排序
            String[] tempParmsList = singParmsList.ToArray();
            // Array.Sort uses the default culture-aware string comparison, and the signature
            // depends on this order.
            Array.Sort(tempParmsList);
            // 连接数组
            String tempString = string.Format("{0}{1}", action, token);
            for (int i = 0; i < tempParmsList.Length; i++)
            {
                tempString += tempParmsList[i];
            }

            // 添加签名KEY，并且对其进行MD5签名
            tempString += secret;
            // The MD5 of the trimmed string, in upper case, replaces every "signatureWateValue"
            // placeholder, so requestJson must already contain that placeholder for the signature
            // to appear.
            requestJson = requestJson.Replace("signatureWateValue", ExpandJson.ToMd5(tempString.Trim()).ToUpper());
            // Every "Params" anywhere in the JSON becomes "params", including occurrences inside
            // other names or values.
            requestJson = requestJson.Replace("Params", "params");


            return requestJson;
        }

        /// <summary>
        ///  创建POST方式的HTTP请求  SSL严格校验
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string url, string parameters)
        {
            // Posts parameters as a UTF-8 JSON body over HTTP 1.0 and returns the response text.
            // An HTTP error status with a body is returned like a normal response.
            HttpWebRequest request = null;
            // Assigning the static callback affects every HTTPS request made afterwards in the
            // application domain, not only this one.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);//这句是核心  
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;
            request.Method = "POST";
            request.ContentType = "application/json;charset=utf-8";
            request.UserAgent = DefaultUserAgent;
            // The header value is the UTF-8 byte count, which matches what the StreamWriter below
            // writes.
            request.Headers.Add("ContentLength", System.Text.Encoding.UTF8.GetBytes(parameters).Length.ToString());
            using (StreamWriter requestStream = new StreamWriter(request.GetRequestStream()))
            {
                requestStream.Write(parameters);
            }

            try
            {
                WebResponse myResp = request.GetResponse();
                Stream ReceiveStream = myResp.GetResponseStream();
                Encoding encode = Encoding.UTF8;
                using (StreamReader sr = new StreamReader(ReceiveStream, encode))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // With no response at all, such as a name resolution failure or a timeout, the
                // exception is rethrown. With an error response, its body is returned, so
                // CheckekApplictionMode simply fails to match its expected reply.
                if (ex.Response == null)
                    throw;
                using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }

        }

        /// <summary>
        /// 远程证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // A server certificate is accepted only when the chain and name checks report no
            // policy errors at all.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        /// <summary>
        /// These initializers run when the class is first used, and both read the ELM_2.0 section
        /// of CommonApi.ini. RequestElemSignature uses both values.
        /// </summary>
        private static string key = GetIniFileValue("ELM_2.0", "Client_Key", "");
        private static string secret = GetIniFileValue("ELM_2.0", "Secret", "");
        private static readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        /// <summary>
        /// sign计算
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string CalcSign(string url)
        {

            // Keeps the text after the first '?', or the whole input when there is none. For
            // "h/p?a=1&b=2" the query is "a=1&b=2", and the next line turns it into "a1b2".
            string query = url.Split("?".ToArray()).Length > 1 ? url.Split("?".ToArray())[1].ToString() : url.Split("?".ToArray())[0];
            query = query.Replace("=", "").Replace("&", "").Replace("?", "");
            // AppSetting.SignKey is placed before the stripped query, and the SHA-1 of that string
            // is returned in lower case.
            string ss = AppSetting.SignKey + query;
            string end_ss = Hash_SHA_1(ss);
            return end_ss;
        }

        #region sha算法



        /// <summary>验证SHA1加密</summary>
        /// <param name="word"></param>
        /// <param name="toUpper"></param>
        /// <returns></returns>
        public static string Hash_SHA_1(string word, bool toUpper = false)
        {
            try
            {
                // Hashes the UTF-8 bytes of word with SHA-1 and builds the hex text by hand, two
                // characters per byte.
                SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
                byte[] bytValue = Encoding.UTF8.GetBytes(word);
                byte[] bytHash = sha1.ComputeHash(bytValue);
                sha1.Clear();

                string back = "";
                string r = "";
                for (int i = 0; i < bytHash.Count(); i++)
                {
                    // The high and low halves of each byte map to '0'–'9' or 'A'–'F'. For 0xAF
                    // (175), 175 / 16 = 10 gives 'A' and 175 % 16 = 15 gives 'F'; 0x07 gives "07",
                    // so every byte adds exactly two characters.
                    long t = bytHash[i] / 16;

                    if (t > 9)
                        r = ((char)(t - 10 + 65)).ToString();
                    else
                        r = ((char)(t + 48)).ToString();

                    t = bytHash[i] % 16;
                    if (t > 9)
                        r += ((char)(t - 10 + 65)).ToString();
                    else
                        r += ((char)(t + 48)).ToString();
                    back = back + r;
                }


                // The text is built in upper case, so toUpper true returns it unchanged and the
                // default false lowers it.
                return toUpper ? back : back.ToLower();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }



        #endregion

        #region 模拟服务器


        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="title"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetIniFileValue(string title, string key, string defaultValue)
        {
            // CommonApi.ini is read from the folder of the running executable; SetApiIniFileValue
            // writes to the same file, so values it sets are seen by later reads here.
            string goisIniFile = System.Windows.Forms.Application.StartupPath + "\\CommonApi.ini";
            return IniFileHelper.GetLocalSysParam(title, key, defaultValue, goisIniFile);
        }
        /// <summary>
        /// 设置配置文件
        /// </summary>
        /// <param name="title"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static void SetApiIniFileValue(string title, string key, string defaultValue)
        {
            string goisIniFile = System.Windows.Forms.Application.StartupPath + "\\CommonApi.ini";
            IniFileHelper.SetLocalSysParam(title, key, defaultValue, goisIniFile);
        }
        /// <summary>
        /// 设置线上配置项
        /// </summary>
        /// <param name="title"></param>
        /// <param name="key"></param>
        /// <param name="Value"></param>
        public static void SetIniFileValue(string title, string key, string Value)
        {
            // This writes ThridPara.ini, a different file from the CommonApi.ini that
            // GetIniFileValue reads.
            string goisIniFile = System.Windows.Forms.Application.StartupPath + "\\ThridPara.ini";
            IniFileHelper.SetLocalSysParam(title, key, Value, goisIniFile);
        }
        /// <summary>
        /// 将传入的Json转换为饿了么推送对象
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static EVMETOR.DeliveryService.Models.ELMModel.ELMPushOrderModel CreateELMOrderModel(string request)
        {
            // A null or empty request falls back to a built-in sample pair string.
            if (string.IsNullOrEmpty(request))
                request = "eleme_order_ids=101851476079042009&push_action=1";

            // Values keep only their text up to the first '=', and a repeated key keeps its first
            // value.
            string[] reqData = request.Split("&".ToArray());
            if (reqData.Count() == 0)
            {
                return null;
            }
            else
            {
                Dictionary<string, string> reqDataDictionary = new Dictionary<string, string>();
                for (int i = 0; i < reqData.Length; i++)
                {
                    string[] data = reqData[i].Split("=".ToArray());
                    if (data.Length < 2)
                        continue;
                    if (!reqDataDictionary.ContainsKey(data[0].ToString()))
                        reqDataDictionary.Add(data[0].ToString(), data[1].ToString());
                }

                EVMETOR.DeliveryService.Models.ELMModel.ELMPushOrderModel model = new EVMETOR.DeliveryService.Models.ELMModel.ELMPushOrderModel();

                // Each writable public property whose name matches a key exactly, with case
                // counting, is given the raw string value. A matched property must accept a
                // string, or SetValue throws to the caller.
                foreach (PropertyInfo property in model.GetType().GetProperties())
                {
                    string propertyName = property.Name;
                    if (reqDataDictionary.ContainsKey(propertyName) && property.CanWrite)
                    {
                        object value = reqDataDictionary[propertyName];
                        if (value != DBNull.Value)
                            property.SetValue(model, value, null);
                    }
                }
                return model; ;
            }
        }


        /// <summary>ELM将字符串转换为16进制字符串
        /// GR饿了么
        /// </summary>
        /// <param name="s"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string StringToHexString(string s, Encoding encode)
        {
            // Each byte is written as its lowercase hex digits; for example, byte 0x4A adds "4a".
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符
            {
                result += Convert.ToString(b[i], 16);
            }
            return result;
        }

        /// <summary>将16进制小写字母的字符串转换为汉字
        /// GR饿了么
        /// </summary>
        /// <param name="hs"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string HexStringToString(string hs, Encoding encode)
        {
            // The input holds '%'-separated hex bytes, and empty pieces are dropped, so a leading
            // '%' is harmless. For example, "%41%42" gives bytes 0x41 and 0x42, which decode to
            // "AB" in an ASCII-compatible encoding.
            string[] chars = hs.Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] b = new byte[chars.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                b[i] = Convert.ToByte(chars[i], 16);
            }
            return encode.GetString(b);
        }
        #endregion
        #region ELM 通讯函数库
        /// <summary>
        /// 获取饿了么订单列表
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string ELM_InovkeQuery(string argument, string url, string method)
        {
            // Works like InovkeQuery but has no try, so every network or HTTP error reaches the
            // caller, and POST bodies are sent as form-urlencoded text that the caller must
            // already have encoded.
            string currArgument = argument; //request
            var bytes = Encoding.UTF8.GetBytes(currArgument);

            // string.Format with no arguments still parses url, so a url containing '{' or '}'
            // throws FormatException.
            HttpWebRequest request = WebRequest.Create(string.Format(url)) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", bytes.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/text";
            }
            else
            {
                request.ContentType = "application/x-www-form-urlencoded";

                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(currArgument);
                }
            }
            Stream stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
            string resultReturn = "";
            using (StreamReader streamReader = new StreamReader(stream))
            {
                resultReturn = streamReader.ReadToEnd();
            }
            // Same unwrapping as InovkeQuery: all backslashes are removed, then one quote at each
            // end.
            resultReturn = resultReturn.Replace("\\", "");
            if (resultReturn.StartsWith("\""))
            {
                resultReturn = resultReturn.Substring(1);
            }
            if (resultReturn.EndsWith("\""))
            {
                resultReturn = resultReturn.Substring(0, resultReturn.Length - 1);
            }
            return resultReturn;
        }


        #endregion
        #region 饿了么内部通讯
        /// <summary>
        /// 生成MD5
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToMD5(string value)
        {
            // A null or empty value returns an empty string instead of a hash.
            if (value == null || value == "")
                return "";
            // Encoding.Default is the system code page, not the UTF-8 used by Hash_SHA_1 and the
            // HTTP helpers, so non-ASCII input can hash differently from those.
            byte[] data = System.Text.Encoding.Default.GetBytes(value);
            MD5 md5 = new MD5CryptoServiceProvider();
            // BitConverter gives pairs like "0A-1B", and removing the dashes and upper-casing
            // gives "0A1B", a 32-character hex digest.
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToUpper();
        }

        /// <summary>
        ///  饿了么post
        /// </summary>
        /// <param name="url"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string HttpPost(string url, string context)
        {

            // Posts context as raw UTF-8 bytes with no Content-Type set and returns the body.
            // Errors, including HTTP error statuses, are not caught and reach the caller.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            // Timeout covers getting the stream and the response, and ReadWriteTimeout covers each
            // read and write on those streams; both are 60 seconds.
            httpRequest.Timeout = 60000;
            httpRequest.ReadWriteTimeout = 60000;
            //创建请求
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(context);
            httpRequest.Method = "POST";
            //创建输入流
            using (Stream stream = httpRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            //发送请求并获取相应回应数据
            String strRet;
            // Disposing the response releases its connection even when reading the body fails.
            using (HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                strRet = sr.ReadToEnd();
            }
            //直到request.GetResponse()程序才开始向目标网页发送Post请求
            return strRet;
        }
        #endregion
        #region 百度
        /// <summary>
        /// 从百度抓取订单
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static string BD_InovkeQuery(string argument, string url, string method)
        {
            // Works like ELM_InovkeQuery, except that both branches declare form-urlencoded
            // content; nothing is caught, so every error goes to the caller.
            string currArgument = argument; //request
            var bytes = Encoding.UTF8.GetBytes(currArgument);

            HttpWebRequest request = WebRequest.Create(string.Format(url)) as HttpWebRequest;
            request.Method = method;
            request.KeepAlive = true;
            request.Headers.Add("ContentLength", bytes.Length.ToString());
            if (method.ToLower() == "get")
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            else
            {
                request.ContentType = "application/x-www-form-urlencoded";
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(currArgument);
                }
            }
            Stream stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
            string resultReturn = "";
            using (StreamReader streamReader = new StreamReader(stream))
            {
                resultReturn = streamReader.ReadToEnd();
            }
            // Same unwrapping as InovkeQuery: all backslashes are removed, then one quote at each
            // end.
            resultReturn = resultReturn.Replace("\\", "");
            if (resultReturn.StartsWith("\""))
            {
                resultReturn = resultReturn.Substring(1);
            }
            if (resultReturn.EndsWith("\""))
            {
                resultReturn = resultReturn.Substring(0, resultReturn.Length - 1);
            }
            return resultReturn;
        }

        /// <summary>
        /// 向百度发送POST请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public static string BD_Post(string url, Dictionary<string, string> dic)
        {
            // Posts dic as a form body and returns the UTF-8 response text.
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            #region 添加Post 参数
            StringBuilder builder = new StringBuilder();
            int i = 0;
            // Keys and values are written exactly as given, so callers must supply any escaping.
            // For example, {a:1, b:2} becomes "a=1&b=2", in the dictionary's enumeration order.
            foreach (var item in dic)
            {
                if (i > 0)
                    builder.Append("&");
                builder.AppendFormat("{0}={1}", item.Key, item.Value);
                i++;
            }
            byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
            // ContentLength is the UTF-8 byte count and has to be set before GetRequestStream is
            // called.
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            #endregion
            // A non-success status throws a WebException here, which reaches the caller uncaught.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            //获取响应内容
            var resStream = resp.GetResponseStream();
            using (StreamReader reader = new StreamReader(resStream, Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            return result;

        }
        #endregion

        /// <summary>
        /// 生成校验码
        /// </summary>
        /// <param name="codeCount">待生成校验码长度</param>
        /// <returns></returns>
        public static string GenerateCheckCode(int codeCount)
        {
            string strTemp = string.Empty;
            using (RNGCryptoServiceProvider ran = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                char r;
                // Each of the codeCount characters draws four fresh random bytes, so characters do
                // not depend on each other.
                for (int k = 0; k < codeCount; k++)
                {
                    ran.GetBytes(buffer);
                    // Clearing the sign bit keeps num non-negative, so the remainders below stay
                    // in range. An even num gives a digit and an odd num gives an upper-case
                    // letter, both chosen from num / 2. For example, 14 gives 7 % 10 = 7, which is
                    // '7', and 37 gives 18 % 26 = 18, which is 'S'.
                    // A codeCount of zero or less returns "".
                    int num = BitConverter.ToInt32(buffer, 0) & 0x7FFFFFFF;
                    if (num % 2 == 0)
                    {
                        r = (char)(0x30 + ((ushort)((num / 2) % 10)));
                    }
                    else
                    {
                        r = (char)(0x41 + ((ushort)((num / 2) % 0x1A)));
                    }
                    strTemp += r;
                }
            }
            return strTemp;
        }

        /// <summary>
        /// 将中文编码为unicode
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string chinaToUnicode(string str)
        {
            string result = "";

            for (int i = 0; i < str.Length; i++)
            {
                int chrnum = (int)str[i];

                if (chrnum >= 0x4e00 && chrnum <= 0x9fa5)//中文范围
                {
                    result += "\\u" + Convert.ToString(int.Parse(chrnum.ToString()), 16);//unicode编码
                }
                else
                {
                    result += str[i];//除却中文外的直接保存
                }
            }
            return result;
        }


        #region 中文转unicode

        /// <summary>
        /// 字符串转Unicode编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToUnicodeString(string str)
        {
            StringBuilder strResult = new StringBuilder();
            if (!string.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    strResult.Append("\\u");
                    strResult.Append(((int)str[i]).ToString("x"));
                }
            }
            return strResult.ToString();
        }

        /// <summary>
        /// Unicode编码转中文字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FromUnicodeString(string str)
        {
            //转换后的结果
            StringBuilder result = new StringBuilder();
            if (!string.IsNullOrEmpty(str))
            {
                //消除转义字符
                string[] chars = str.Replace("\\", "").Split('u');
                try
                {
                    // The loop starts at 1 because piece 0 holds whatever came before the first
                    // 'u'.
                    for (int i = 1; i < chars.Length; i++)
                    {
                        //将unicode字符转为10进制整数，然后转为char中文字符  
                        int code = Convert.ToInt32(chars[i], 16);
                        result.Append((char)code);
                    }
                }
                catch (FormatException)
                {
                    //无法解析时按转义字符还原原字符串
                    return Regex.Unescape(str);
                }
            }
            return result.ToString();
        }

        #endregion

        /// <summary>
        /// 检测应用运行模式
        /// </summary>
        /// <returns></returns>
        public static bool CheckekApplictionMode()
        {
            // Decides whether the application runs in mode 1 or mode 0, stores it in
            // AppSetting.ApplictionEnvironment, and returns true for mode 1. Any exception is
            // logged and leads to mode 0.
            bool result = false;
            try
            {
                // UseOldAppliction set to "1" is a one-time override: both flags are reset to "0"
                // and false is returned. This return skips the final block, so the environment is
                // set to 0 here.
                if (GetIniFileValue("EVMETOR", "UseOldAppliction", "0") == "1")
                {
                    SetApiIniFileValue("EVMETOR", "UseOldAppliction", "0");
                    SetApiIniFileValue("EVMETOR", "AppModeSwitchThat", "0");
                    AppSetting.ApplictionEnvironment = 0;
                    return result;
                }
                string checkUrl = string.Empty;
                // An AppModeSwitchThat value of "0" means the remote check still has to run; any
                // other value is treated as already switched and gives true without a network
                // call.
                string CheakWhehter = GetIniFileValue("EVMETOR", "AppModeSwitchThat", "0");
                // Is_Debug set to "0" selects the live check URL; any other value selects the test
                // URL.
                if (GetIniFileValue("EVMETOR", "Is_Debug", "0") == "0")
                {
                    checkUrl = GetIniFileValue("EVMETOR", "CheckClientMode", "");
                }
                else
                {
                    checkUrl = GetIniFileValue("EVMETOR", "CheckClientModeTest", "");
                }
                //检测是否第一次启动
                if (CheakWhehter == "0")
                {
                    //获取当前所有的渠道门店号
                    string ShopIds = GetAllOnlineShopId();
                    // An empty shop list, either because no bindings exist or because the query
                    // failed, skips the remote call and leaves the result false.
                    if (!string.IsNullOrEmpty(ShopIds))
                    {
                        // Only the exact reply "1", with its JSON quotes, counts as approval; an
                        // unquoted 1 or an error body returned by CreatePostHttpResponse does not.
                        if (CreatePostHttpResponse(checkUrl, ShopIds) == "\"1\"")
                            result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
            // On success the flag is stored as "1", so later calls skip the remote check. A false
            // result does not clear a flag that is already set.
            if (result)
            {
                AppSetting.ApplictionEnvironment = 1;
                SetApiIniFileValue("EVMETOR", "AppModeSwitchThat", "1");
            }
            else
            {
                AppSetting.ApplictionEnvironment = 0;
            }
            return result;
        }

        /// <summary>
        /// 监测客户端版本信息
        /// </summary>
        /// <returns></returns>
        public static string CheckClientBestVerion(string localVersion)
        {
            // Returns the server's ClientVersion when it is newer than localVersion, and an empty
            // string when it is not newer, is missing, or the check fails.
            string tuisong_verCode = string.Empty;
            try
            {
                string clientVersion = string.Empty;
                string Is_Debug = GetIniFileValue("EVMETOR", "Is_Debug", "0");
                string serviceUrl = string.Empty;
                if (Is_Debug == "0")
                {
                    serviceUrl = GetIniFileValue("EVMETOR", "CheckVersion", "");
                }
                else
                {
                    serviceUrl = GetIniFileValue("EVMETOR", "CheckVersionTest", "");
                }
                // The t value is the current second, from 0 to 59, so the query string changes
                // between calls.
                serviceUrl = serviceUrl.Trim() + "?t=" + DateTime.Now.Second;
                LogHelper.Info(serviceUrl, "Comon");
                // Upper-casing and then removing every 'V' turns "v1.2.3" into "1.2.3" so that
                // Version can parse it.
                localVersion = localVersion.ToUpper().Replace("V", "");
                // InovkeQuery returns an empty string on a network failure; loading that as XML
                // throws, and the catch below logs it and returns an empty string.
                string clientVersionXml = InovkeQuery("", serviceUrl, "Get");
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(clientVersionXml);
                XmlDocument stdDoc = new XmlDocument();
                // Without a resolver the XML document does not fetch external DTDs or entities.
                stdDoc.XmlResolver = null;
                stdDoc.Load(new MemoryStream(bytes));
                // The "//" path matches a ClientVersion element at any depth, and the first one in
                // document order is used.
                System.Xml.XmlNode dsNode = stdDoc.DocumentElement.SelectSingleNode("//ClientVersion");
                if (dsNode != null)
                {
                    clientVersion = dsNode.InnerText;
                }
                // Versions compare field by field as numbers: with local 1.2.3 and remote 1.2.10,
                // 3 < 10, so "1.2.10" is returned. A string that is not 2 to 4 numeric parts
                // throws and is logged.
                if (!string.IsNullOrEmpty(clientVersion) && new Version(localVersion) < new Version(clientVersion))
                {
                    tuisong_verCode = clientVersion;


                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
            return tuisong_verCode;
        }

        /// <summary>
        /// GetSocketServerIp
        /// </summary>
        /// <returns></returns>
        public static string GetSocketServerIp()
        {
            // Picks the live or test URL by Is_Debug, posts an empty body, and returns the reply
            // with every double quote removed; a reply of "abc" in quotes gives abc. Errors are
            // logged and give an empty string.
            string tuisong_verCode = "";
            try
            {
                string Is_Debug = GetIniFileValue("EVMETOR", "Is_Debug", "0");
                string serviceUrl = string.Empty;
                if (Is_Debug == "0")
                {
                    serviceUrl = GetIniFileValue("EVMETOR", "GetSocketServerIp", "");
                }
                else
                {
                    serviceUrl = GetIniFileValue("EVMETOR", "GetSocketServerIpTest", "");
                }
                serviceUrl = serviceUrl.Trim() + "?t=" + DateTime.Now.Second;
                LogHelper.Info(serviceUrl, "Comon");
                tuisong_verCode = CreatePostHttpResponse(serviceUrl, "").Replace("\"", "");
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
            return tuisong_verCode;
        }


        /// <summary>
        /// 发票信息存储
        /// </summary>
        /// <param name="model"></param>
        /// <param name="databaseHelper"></param>
        public static void SaveTakeAwayInvoice(TakeAwayInvoiceModel model, EVMETOR.Core.Data.IDatabaseHelper databaseHelper)
        {
            try
            {
                // model.LocalBranchNo holds the online shop number on entry and is replaced by the
                // matched offline branch number before insertion. Any failure is logged rather
                // than thrown.
                string branchNo = string.Empty;
                //判断门店是否合法
                object o = databaseHelper.ExecuteQueryAsSingle(@"select branchno From (
                                                                                     select branchno,online_branchno, 'MT' as bunessType From dbo.selrofen_bt_branch_online_relation
                                                                                     union all
                                                                                     select branchno,elm_branchno as online_branchno,'ELM' as bunessType From dbo.selrofen_bt_branch_elm_relation
                                                                                     union all
                                                                                     select branchno,online_branchno as online_branchno,'BD' as bunessType From dbo.selrofen_bt_branch_bd_relation
                                                                                     )T where online_branchno=@OnlineBranchNo and bunessType=@BunessType", System.Data.CommandType.Text, new DbParameter[]
                                                                                     {
                                                                                         new SqlParameter("@OnlineBranchNo", (object)model.LocalBranchNo ?? string.Empty),
                                                                                         new SqlParameter("@BunessType", (object)model.BusinessType ?? string.Empty)
                                                                                     });
                if (o != null)
                {
                    branchNo = o.ToString();
                }
                // With no bound offline branch, the model is logged as JSON and nothing is
                // inserted.
                if (string.IsNullOrEmpty(branchNo))
                {
                    LogHelper.Info("插入发票信息无效，没有找到线下对应的绑定门店：" + EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(model), "Comon");
                    return;
                }
                else
                {
                    model.LocalBranchNo = branchNo;
                }
                List<DbParameter> dbParameter = new List<DbParameter>();
                // Every public property becomes a parameter named "@" plus its name, so the SQL
                // placeholders must match the property names. A property whose value is null is
                // sent as a parameter with no value, which SqlClient treats as not supplied; the
                // resulting error is caught and logged.
                foreach (PropertyInfo property in model.GetType().GetProperties())
                {
                    object propertyValue = property.GetValue(model, null);
                    dbParameter.Add(new SqlParameter("@" + property.Name, propertyValue));
                }
                // The IF NOT EXISTS check on order, branch and business type means that repeating
                // a call for the same order inserts only one row.
                string SaveMallInvoice = string.Format(@"if not EXISTS(select 1 From cyhq_u_tmp_takeaway_invoice where orderId=@OrderId and ch_brahcnno=@LocalBranchNo and businessType=@BusinessType)
                                             begin
                                             insert into cyhq_u_tmp_takeaway_invoice(orderId,ch_brahcnno,businessType,invoiceType,invoiceTitle,invoiceEin,is_makeInvoice,dt_operdate) values(@OrderId,@LocalBranchNo,@BusinessType,@InvoiceType,@InvoiceTitle,@InvoiceEin,@Is_MakeInvoice,Getdate())
                                             end");
                databaseHelper.ExecuteNonQuery(SaveMallInvoice, System.Data.CommandType.Text, dbParameter.ToArray());

            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
        }

        /// <summary>
        /// 重庆就餐发票信息存储
        /// </summary>
        /// <param name="model"></param>
        /// <param name="databaseHelper"></param>
        public static void SaveCDTakeAwayInvoice(TakeAwayInvoiceModel model, EVMETOR.Core.Data.IDatabaseHelper databaseHelper)
        {
            try
            {
                // Same flow as SaveTakeAwayInvoice, but the branch comes from the single cd
                // binding table, matched only on the online shop number, with no business-type
                // filter.
                string branchNo = string.Empty;
                // "top 1" picks an arbitrary row when one online number is bound to several
                // branches.
                object o = databaseHelper.ExecuteQueryAsSingle(@"select top 1  branchno From dbo.selrofen_bt_branch_cd_relation where online_branchno=@OnlineBranchNo", System.Data.CommandType.Text, new DbParameter[]
                {
                    new SqlParameter("@OnlineBranchNo", (object)model.LocalBranchNo ?? string.Empty)
                });
                if (o != null)
                {
                    branchNo = o.ToString();
                }
                // With no bound offline branch, the model is logged as JSON and nothing is
                // inserted.
                if (string.IsNullOrEmpty(branchNo))
                {
                    LogHelper.Info("插入发票信息无效，没有找到线下对应的绑定门店：" + EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(model), "Comon");
                    return;
                }
                else
                {
                    model.LocalBranchNo = branchNo;
                }
                List<DbParameter> dbParameter = new List<DbParameter>();
                foreach (PropertyInfo property in model.GetType().GetProperties())
                {
                    object propertyValue = property.GetValue(model, null);
                    dbParameter.Add(new SqlParameter("@" + property.Name, propertyValue));
                }
                string SaveMallInvoice = string.Format(@"if not EXISTS(select 1 From cyhq_u_tmp_takeaway_invoice where orderId=@OrderId and ch_brahcnno=@LocalBranchNo and businessType=@BusinessType)
                                             begin
                                             insert into cyhq_u_tmp_takeaway_invoice(orderId,ch_brahcnno,businessType,invoiceType,invoiceTitle,invoiceEin,is_makeInvoice,dt_operdate) values(@OrderId,@LocalBranchNo,@BusinessType,@InvoiceType,@InvoiceTitle,@InvoiceEin,@Is_MakeInvoice,Getdate())
                                             end");
                databaseHelper.ExecuteNonQuery(SaveMallInvoice, System.Data.CommandType.Text, dbParameter.ToArray());

            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
        }

        /// <summary>
        /// 获取当前绑定的所有线上门店号
        /// </summary>
        /// <returns></returns>
        private static string GetAllOnlineShopId()
        {
            // Builds a quoted, comma-separated list of every bound online shop number for the
            // CheckekApplictionMode request body, using a new database helper on
            // AppSetting.ConnectionString.
            string queryOnLine = string.Empty;
            string checkSql = string.Empty;
            IDatabaseHelper db = new EVMETOR.Core.Data.MsSqlHelper(AppSetting.ConnectionString);
            try
            {
                // UNION ALL keeps duplicates, so a shop number bound in several tables appears
                // more than once.
                checkSql = @"select online_branchno from (
                select online_branchno as online_branchno,'mt' as BusinessTupe  From selrofen_bt_branch_online_relation
                union all
                select elm_branchno as online_branchno,'elm' as BusinessTupe   From selrofen_bt_branch_elm_relation
                union all
                select online_branchno as online_branchno,'bd' as BusinessTupe   From selrofen_bt_branch_bd_relation
                )T ";
                DataTable Dt = db.ExecuteQueryAsDataTable(checkSql, CommandType.Text, null);
                if (Dt != null)
                {
                    foreach (DataRow dr in Dt.Rows)
                    {
                        // Rows "a" and "b" build the text 'a','b', and the trim below removes
                        // everything from the last comma onward to give 'a','b'.
                        queryOnLine += "'" + dr["online_branchno"].ToString() + "',";
                    }
                }
                // With no rows there is no comma, Substring is given -1 and throws; the catch logs
                // it and the method returns an empty string.
                queryOnLine = queryOnLine.Substring(0, queryOnLine.LastIndexOf(','));
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }
            db = null;
            return queryOnLine;
        }

        /// <summary>
        /// 获取Mac物理地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            try
            {
                // Reads adapter configurations through WMI and returns the MAC of the last
                // IP-enabled adapter listed. Any WMI error returns an empty string.
                string MacAddress = string.Empty;
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo in moc2)
                {
                    // Only adapters with IP enabled are considered, and each match overwrites the
                    // previous one, so the last one enumerated wins.
                    if ((bool)mo["IPEnabled"] == true)
                        MacAddress = mo["MacAddress"].ToString();
                }
                return MacAddress;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 通知开单客户端新订单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="orderId"></param>
        /// <param name="bunessType"></param>
        public static void CallClientNewOrderToNORVANIX(string branchNo, string orderId, string bunessType)
        {
            try
            {
                var NoticeNORVANIX = string.Format("http://127.0.0.1:{3}/MobileManagerService/GetBranchBunessData?branchno={0}&orderId={1}&bunesstype={2}", branchNo, orderId, bunessType, AppSetting.BranchServerPort);
            }
            catch (Exception e)
            {
                LogHelper.Error(e, "Comon");
            }

        }
    }
}
