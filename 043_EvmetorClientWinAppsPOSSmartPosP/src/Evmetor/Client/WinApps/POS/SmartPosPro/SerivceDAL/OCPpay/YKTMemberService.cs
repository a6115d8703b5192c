/*
 * Wraps a remote member and coupon HTTP service. Six public operations (query, pay and cancel, for
 * members and for coupons) each build a full URL from YKTurl plus a relative path from SysConfig.
 * Each reads the secret key from system parameters, makes a fresh nonce and timestamp, fetches the
 * cached token, signs those values together with the request body, and posts the body with the
 * headers. The token is cached per instance and refetched when empty, older than 100 minutes or
 * forced. Failures caught in the public methods come back in ApiResponse.Message rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.OCPpay
{
    /// <summary>
    /// Each new instance starts with an empty token, so its first service call always triggers a
    /// token fetch.
    /// </summary>
    public class YKTMemberService
    {
        public YKTMemberService()
        {

        }
        /// <summary>
        /// Posts a query request to the URL_YKTINFO path and returns the server's ApiResponse. If
        /// anything in the try block throws, including a token fetch failure, it returns an
        /// ApiResponse whose Message carries the exception text.
        /// </summary>
        public ApiResponse SelectByLike(OCTGetRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl = YKTurl + POS.Common.SysConfig.URL_YKTINFO;
                // The secret key defaults to an empty string when the parameter is missing. It
                // goes only into the signed set and is never sent as a header.
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                // The nonce and timestamp are placed in both the signed dictionary and the
                // headers. The server can then recompute the sign from the headers, so both places
                // must use these same values.
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                // Passing false reuses the cached token unless it is empty or stale, so most calls
                // make no extra token request.
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr); 
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                // The tenantid header is added only when a login with operator data exists;
                // otherwise the request goes out without it.
                if(POS.Common.SysEnvironment.LoginData!=null
                    && POS.Common.SysEnvironment.LoginData.OperatorData!=null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                // The sign is added last because it covers beforSign and the request body. Any
                // change to those after this line would make the sent sign disagree with the sent
                // data.
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                // The request object is sent as the body. The returned response replaces the empty
                // ApiResponse created at the start.
                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
               if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                // If the exception came before the post returned, retResult is still the empty
                // instance created at the top, so only Message is filled in.
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }
        /// <summary>
        /// Same signing and posting sequence as SelectByLike, sent to the URL_YKTPAY path with an
        /// OCTPayRequest body.
        /// </summary>
        public ApiResponse PayMember(OCTPayRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl =  YKTurl + POS.Common.SysConfig.URL_YKTPAY;
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr);
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                if (POS.Common.SysEnvironment.LoginData != null
                    && POS.Common.SysEnvironment.LoginData.OperatorData != null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
                if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }
        /// <summary>
        /// Same sequence, sent to the URL_YKTCANCEL path. It takes the same OCTPayRequest type as
        /// PayMember.
        /// </summary>
        public ApiResponse PayCacelMember(OCTPayRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl = YKTurl + POS.Common.SysConfig.URL_YKTCANCEL;
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr);
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                if (POS.Common.SysEnvironment.LoginData != null
                    && POS.Common.SysEnvironment.LoginData.OperatorData != null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
                if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }


        /// <summary>
        /// Same sequence, sent to the URL_YKTQINFO path with an OCTCouponGetRequest body.
        /// </summary>
        public ApiResponse SelectCoupon(OCTCouponGetRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl = YKTurl + POS.Common.SysConfig.URL_YKTQINFO;
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr);
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                if (POS.Common.SysEnvironment.LoginData != null
                    && POS.Common.SysEnvironment.LoginData.OperatorData != null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
                if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }
        /// <summary>
        /// Same sequence, sent to the URL_YKTQPAY path with an OCTCouponPayRequest body.
        /// </summary>
        public ApiResponse PayCoupon(OCTCouponPayRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl =  YKTurl + POS.Common.SysConfig.URL_YKTQPAY;
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr);
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                if (POS.Common.SysEnvironment.LoginData != null
                    && POS.Common.SysEnvironment.LoginData.OperatorData != null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
                if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }
        /// <summary>
        /// Same sequence, sent to the URL_YKTQPAYCANCEL path. It takes the same OCTCouponPayRequest
        /// type as PayCoupon.
        /// </summary>
        public ApiResponse PayCancelCoupon(OCTCouponPayRequest octGetRequest)
        {
            ApiResponse retResult = new ApiResponse();
            try
            {
                //相对路径
                string getfundUrl = YKTurl + POS.Common.SysConfig.URL_YKTQPAYCANCEL;
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                string noncestr = RandomHelper.GetGuidstr("N");
                string timestamp = RandomHelper.GetTimestamp();
                string apptoken = this.GetOCTApiToken(false);
                //构造参数
                Dictionary<string, object> beforSign = new Dictionary<string, object>();
                beforSign.Add("appkey", appkey);
                beforSign.Add("noncestr", noncestr);
                beforSign.Add("timestamp", timestamp);
                beforSign.Add("apptoken", apptoken);

                Dictionary<string, string> dicHeader = new Dictionary<string, string>();
                dicHeader.Add("appVersion", POS.Common.SysConfig.Version);
                dicHeader.Add("noncestr", noncestr);
                dicHeader.Add("timestamp", timestamp);
                dicHeader.Add("apptoken", apptoken);
                if (POS.Common.SysEnvironment.LoginData != null
                    && POS.Common.SysEnvironment.LoginData.OperatorData != null)
                {
                    dicHeader.Add("tenantid", "YOUR_TENANT_ID");
                }
                dicHeader.Add("sign", ApiSecurity.GetSign(beforSign, octGetRequest));

                retResult = POS.Common.SysHttpHelper.HttpPost<ApiResponse>(getfundUrl, octGetRequest, dicHeader);
                if (!string.IsNullOrEmpty(retResult.Message))
                    return retResult;
            }
            catch (Exception ex)
            {
                retResult.Message = "error from MemberService.SelectByLike():" + ex.Message;
            }
            return retResult;
        }


        /// <summary>
        /// Per-instance cached token. Assigning it from outside does not update the private fetch
        /// time, so the age check keeps using the previous time, or the default value.
        /// </summary>
        public string OCTApiToken { get; set; }
        /// <summary>
        /// Static and shared by all instances, it is overwritten by whichever instance last fetched
        /// a token successfully; this class never reads it.
        /// </summary>
        public static DateTime OCTApiTokenLastGetTime { get; set; }

        /// <summary>
        /// Holds the default DateTime until this instance's first successful fetch.
        /// </summary>
        private DateTime _octApiTokenGetTime;

        /// <summary>
        /// Returns the cached token, refetching first when needed. For example, after a fetch at
        /// 10:00, a call at 11:41 is 101 minutes later and refetches, while a call at 11:40 is
        /// exactly 100 minutes and is not over the limit, so it reuses the cache. Exceptions from
        /// the fetch propagate to the caller.
        /// </summary>
        public string GetOCTApiToken(bool enforce)
        {
            string token = "";
            // The age check is skipped while this instance's fetch time still has its default value,
            // so in that state only an empty token or enforce triggers a fetch.
            if (string.IsNullOrEmpty(OCTApiToken) 
                || (_octApiTokenGetTime != default(DateTime) && DateTime.Now.Subtract(_octApiTokenGetTime).TotalMinutes >100)
                || enforce)
            {
                token = GetOCTApiToken();
            }
            // A null or empty fetch result leaves the previous token and fetch time untouched, so
            // the old value, possibly empty, is returned.
            if (!string.IsNullOrEmpty(token))
            {
                OCTApiToken = token;
                _octApiTokenGetTime = DateTime.Now;
                OCTApiTokenLastGetTime = _octApiTokenGetTime;
            }
            return OCTApiToken;
        }
        /// <summary>
        /// Sends a GET to the token path with the secret key as the security query value. A Code of
        /// 0 makes it read Data as JSON and return its Token. Any other code, or a null response,
        /// returns null.
        /// </summary>
        private string GetOCTApiToken()
        {
            var request = new AutorizationtokenRequest();
            try
            {
                string appkey = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTSecretKey", "");
                ApiResponse apiResult = HttpHelper.Get<ApiResponse>(string.Format("{0}?security={1}", YKTurl + SysConfig.URL_YKTTOKEN, appkey));
                if (apiResult != null)
                {
                    if (apiResult.Code == 0)
                    {
                        // Data is turned into a string and parsed again as DateToApiToken. A null
                        // Data throws here, and that exception is converted by the catch below.
                        var dateToApidecodeToken = JsonConvert.DeserializeObject<DateToApiToken>(apiResult.Data.ToString());
                        return dateToApidecodeToken.Token;
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Only the original message is kept, not the inner exception. The public methods
                // in this class catch this exception and report it through Message.
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Read fresh on every access, so a changed YKTURL parameter takes effect on the next call.
        /// A blank or whitespace value falls back to the built-in address.
        /// </summary>
        public string YKTurl
        {
            get
            {
                string url = SystemParmProxy.TryGetValue(SystemParmProxy.Npgsysparm, "YKTURL", "");
                url = string.IsNullOrWhiteSpace(url) ? "http://test-local.service.example/ls41-serviceapi/" : url.ToString();
                if (!url.EndsWith("/"))
                {
                    url += "/";
                }
                // OS version 6.1 is Windows 7 or Server 2008 R2. The |= adds TLS 1.1 and 1.2 to
                // the protocols already enabled instead of replacing them. The setting is
                // process-wide, so it affects every connection, and repeating it on each access
                // changes nothing further.
                if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1)
                {
                    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                return url;
            }
        }
    }
}
