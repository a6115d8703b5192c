/*
 * Sends authorized HTTP calls to the online service and keeps the OAuth token they share. Every
 * public call goes through AuthActionDo, which checks JalviNoContext.Permission, creates the token
 * client on first use, gets a password token when none is held or a refresh token when it has
 * expired, and then runs the request lambda under PollyInvoker. The lambda reads the shared token
 * when it runs to set its Bearer header, so every retry uses whatever token is current. A non-200
 * response gives null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;

using Newtonsoft.Json;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare.Utility
{
    /// <summary>
    /// Shares one token and token client across all calls; token requests run one at a time, but
    /// concurrent first calls may each request a token.
    /// </summary>
    public class Utils
    {
        static Utils()
        {

        }

        /// <summary>
        /// Created once, on the first authorized call, with the Wct_Url of that moment; later
        /// changes to Wct_Url do not reach token requests.
        /// </summary>
        private static HttpClient _oauthClient;
        private static OauthToken _oauthToken;
        private static readonly object _tokenLock = new object();

     
        /// <summary>
        /// Posts to the relative path token and stores the result in _oauthToken, stamped with the
        /// local time so expires_state can count from it; isretry limits recovery to one extra
        /// attempt.
        /// </summary>
        private static void GetToken(string grantType, string refreshToken = null, bool isretry = false)
        {
            var paramDic = new Dictionary<string, string>()
            {
                {"grant_type",grantType},
                {"username",JalviNoContext.Permission.uid},
                {"password",JalviNoContext.Permission.pwd}
            };
            if (!string.IsNullOrEmpty(refreshToken))
            {
                paramDic.Add("refresh_token", refreshToken);
            }
            // Basic credentials are uid and permission joined by a colon, ASCII-encoded and
            // base64-encoded; the header is replaced on every call.
            _oauthClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(JalviNoContext.Permission.uid + ":" + JalviNoContext.Permission.permission)));
            _oauthClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            try
            {
                // .Result blocks until the response arrives; network failures surface as an
                // AggregateException and reach the catch below.
                HttpResponseMessage mResult = _oauthClient.PostAsync("token", new FormUrlEncodedContent(paramDic)).Result;
                if (mResult.StatusCode == HttpStatusCode.OK)
                {
                    _oauthToken = JsonConvert.DeserializeObject<OauthToken>(mResult.Content.ReadAsStringAsync().Result);
                    _oauthToken.effect_time = DateTime.Now; // 记录有效时间
                }
                else
                {
                    string responseBody = mResult.Content.ReadAsStringAsync().Result;

                    // Tricky：微店客收不到会话cookie,导致401或是403的情况，无法通过鉴权
                    // 当返回值中诗选错误的情况页，重新发起一次请求,参数isretry是设置重试只有一次
                    if (isretry)
                    {
                        throw new WebException(responseBody);
                    }
                    else if (mResult.StatusCode == HttpStatusCode.Forbidden || mResult.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A 400 or 403 is retried once with a password grant, even when the first
                        // attempt was a refresh, so the refresh token is dropped. If that attempt
                        // also returns a status other than 200, its WebException passes through
                        // both catch blocks, clearing the token each time before reaching
                        // AuthActionDo.
                        GetToken("password", null, true);
                    }
                    else
                    {
                        // Other statuses clear the token without throwing; AuthActionDo then
                        // reports the missing token.
                        _oauthToken = null;
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves no token behind, so the next call starts again with a
                // password grant.
                _oauthToken = null;
                throw ex;
            }
        }

        /// <summary>
        /// 需要验证授权才能实现的业务
        /// </summary>
        private static T AuthActionDo<T>(Func<T> func, bool withAuthorzation = true)
        {
            //验证
            if (JalviNoContext.Permission == null)
            {
                // Credentials must be set before any call, since every token request reads uid,
                // pwd and permission from them.
                throw new ArgumentNullException("参数异常,缺少申请许可关键参数.");
            }

            if (_oauthClient == null)
            {
                // The token client is shared by all calls and lives for the process, unlike the
                // per-call request clients below.
                _oauthClient = new HttpClient();
                _oauthClient.BaseAddress = new Uri(JalviNoEnv.Wct_Url);
                _oauthClient.Timeout = TimeSpan.FromSeconds(180);
            }

            if (_oauthToken == null)
            {
                lock (_tokenLock) GetToken("password");
            }
            else if (_oauthToken != null && _oauthToken.expires_state == true)
            {
                // If the refresh fails without an exception, _oauthToken is cleared
                // and the check below throws.
                lock (_tokenLock) GetToken("refresh_token", _oauthToken.refresh_token);
            }

            if (_oauthToken == null)
            {
                throw new WebException("许可信息为空,无法调用线上系统服务.");
            }
            // Token work happens once, before the retries; PollyInvoker repeats only func, so a
            // token that expires during the retries is not renewed here.
            return PollyInvoker.Invoke(func);
        }

        public static T UniqueGet<T>(string apiurl, object args, bool withIdentity = true) where T : class
        {
            // No BaseAddress, so apiurl must be an absolute URI; the client is disposed when
            // AuthActionDo returns, after all retries.
            var _client = new HttpClient();
            _client.Timeout = TimeSpan.FromMinutes(3);
            using (_client) return AuthActionDo(() =>
            {
                if (withIdentity)
                {
                    // Set inside the lambda so each retry reapplies the current shared token.
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _oauthToken.access_token);
                }
                // A timeout surfaces as an AggregateException around a TaskCanceledException,
                // which PollyInvoker does not retry.
                var mResult = _client.GetAsync(apiurl).Result;
                if (mResult.StatusCode == HttpStatusCode.OK)
                {
                    // A JSON error here is thrown to the caller without a retry, since
                    // PollyInvoker handles only HTTP request exceptions.
                    T root = JsonConvert.DeserializeObject<T>(mResult.Content.ReadAsStringAsync().Result);
                    return root;
                }
                else
                {
                    // default(T) is null because T is a class; the lambda returns T rather than
                    // the response, so PollyInvoker never retries on these statuses.
                    return default(T);
                }
            });
        }

        public static T Get<T>(string apiUrl, bool withIdentity = true) where T : class
        {
            var _client = new HttpClient();
            _client.Timeout = TimeSpan.FromMinutes(3);
            // Unlike UniqueGet and UniquePost, this client has Wct_Url as its BaseAddress, so
            // apiUrl may be relative.
            _client.BaseAddress = new Uri(JalviNoEnv.Wct_Url);
            using (_client) return AuthActionDo(() =>
            {
                if (withIdentity)
                {
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _oauthToken.access_token);
                }
                // The response is disposed once its body has been read and parsed.
                using (var mResult = _client.GetAsync(apiUrl).Result)
                if (mResult.StatusCode == HttpStatusCode.OK)
                {
                    T root = JsonConvert.DeserializeObject<T>(mResult.Content.ReadAsStringAsync().Result);
                    return root;
                }
                else
                {
                    return default(T);
                }
            });
        }

        public static T Post<T>(string apiurl, string json, bool withIdentity = true) where T : class
        {
            var _client = new HttpClient();
            _client.Timeout = TimeSpan.FromMinutes(3);
            _client.BaseAddress = new Uri(JalviNoEnv.Wct_Url);
           
            using (_client) return AuthActionDo(() =>
            {
                if (withIdentity)
                {
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _oauthToken.access_token);
                }
                // Built inside the lambda, so each attempt sends its own content object, declared
                // as UTF-8 application/json.
                var httpContent = new StringContent(json);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                httpContent.Headers.ContentType.CharSet = "utf-8";

                
                var mResult = _client.PostAsync(apiurl, httpContent).Result;
                if (mResult.StatusCode == HttpStatusCode.OK)
                {
                    T root = JsonConvert.DeserializeObject<T>(mResult.Content.ReadAsStringAsync().Result);
                    return root;
                }
                else
                {
                    return default(T);
                }
            });
        }


        public static T UniquePost<T>(string apiurl, object args, bool withIdentity = true) where T : class
        {
            // args is serialized once, before any attempt, and sent as the only field of a
            // form-encoded body.
            var encodingContent = new Dictionary<string, string>()
            {
                {"",JsonConvert.SerializeObject(args)}
            };
            var _client = new HttpClient();
            _client.Timeout = TimeSpan.FromMinutes(3);
                           
            using (_client) return AuthActionDo(() =>
            {
                if (withIdentity)
                {
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _oauthToken.access_token);
                }
                // No BaseAddress here either, so apiurl must be an absolute URI.
                var mResult = _client.PostAsync(apiurl, new FormUrlEncodedContent(encodingContent)).Result;
                if (mResult.StatusCode == HttpStatusCode.OK)
                {
                    T root = JsonConvert.DeserializeObject<T>(mResult.Content.ReadAsStringAsync().Result);
                    return root;
                }
                else
                {
                    return default(T);
                }
            }, true);
        }

    }
}
