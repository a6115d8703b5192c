/*
 * Token payload whose properties map to snake_case JSON names; construction stamps the local time
 * so expiry can be computed from it.
 */
using Newtonsoft.Json;
using System;

namespace SCM.MiddleWare.Model
{
    public class OAuthToken
    {
        public OAuthToken()
        {
            // Expiry is measured from this moment. With ExpiresIn 7200 and creation at 10:00:00,
            // IsExpired becomes true at 11:59:50, ten seconds early.
            this._workTime = DateTime.Now;
        }
        [JsonProperty(PropertyName = ("access_token"))]
        public string AccessToken
        { get; set; }

        [JsonProperty(PropertyName = ("refresh_token"))]
        public string RefreshToken
        { get; set; }

        [JsonProperty(PropertyName = ("token_type"))]
        public string TokenType
        { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        [JsonProperty(PropertyName = ("expires_in"))]
        public int  ExpiresIn
        { get; set; }

        /// <summary>
        /// 是否过期,过期时间少于10秒返回TRUE
        /// </summary>
        public bool IsExpired { get { return this._workTime.AddSeconds(ExpiresIn - 10) <= DateTime.Now; } }

        DateTime _workTime ;
    }
}
