/*
 * Wraps the JSON envelope the network API returns: a success flag, a code, a message and payload.
 * The untyped class keeps Data and Data2 as objects and Code as a string, while APIResult<T> types
 * Data and makes Code an int. Both Parse methods turn a JSON string into an instance and return
 * null instead of throwing, so every caller must check for null before reading State.
 */
using Newtonsoft.Json;
using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware
{
    public class APIResult
    {
        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 数据2
        /// </summary>
        public object Data2 { get; set; }

        /// <summary>
        /// 数据记录数
        /// </summary>
        public int DataCount { get; set; }

        public static APIResult Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                    return null;

                return JsonConvert.DeserializeObject<APIResult>(json);
            }
            catch { return null; }
        }

        /// <summary>
        /// Returns true only when State is false and Data's text equals "version error" exactly
        /// (ordinal, case-sensitive); e.g. {"State":false,"Data":"version error"} gives true, and
        /// the same payload with State true gives false.
        /// </summary>
        public bool IsClientVersionLow()
        {
            if (this.State == false)
            {
                if (Data != null)
                {
                    if (Data.ToString() == "version error")
                        return true;
                }
            }
            return false;
        }
    }

    public class APIResult<T>
    {
        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }

        public static APIResult<T> Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                    return null;

                // A non-numeric Code in the JSON makes the int conversion throw, and the catch
                // below turns that into null just like malformed JSON.
                return JsonConvert.DeserializeObject<APIResult<T>>(json);
            }
            catch (Exception) { return null; }
        }
    }
}
