/*
 * Wraps the JSON envelope returned by the API: a success flag, a code, a message and payload
 * fields. Parse, in both the untyped and the generic form, turns an empty string or any Json.NET
 * failure into null, so callers have to null-check rather than catch exceptions.
 */
using Newtonsoft.Json;
using System;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// API返回结果
    /// </summary>
    [Serializable]
    public class APIResult
    {
        public bool State { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }
        public object Data2 { get; set; }
        public static APIResult Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                {
                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<APIResult>(json);
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 客户端版本过低
        /// </summary>
        /// <returns></returns>
        public bool IsClientVersionLow()
        {
            if (!State)
            {
                if (Data != null)
                {
                    // Only a failed result whose Data converts to exactly the text version error
                    // counts as a low client version. A successful result with the same Data
                    // returns false.
                    if (Data.ToString() == "version error")
                        return true;
                }
            }
            return false;
        }
    }

    public class APIResult<T>
    {
        public bool State { get; set; }
        /// <summary>
        /// Code is an int here but a string in the untyped class, so a non-numeric code in the JSON
        /// makes this Parse fail and return null.
        /// </summary>
        public int Code { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }
        public static APIResult<T> Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                    return null;
                else
                {
                    return JsonConvert.DeserializeObject<APIResult<T>>(json);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
