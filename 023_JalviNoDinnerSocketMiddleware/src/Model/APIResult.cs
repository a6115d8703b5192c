/*
 * Carries an API reply as a success flag, a numeric code, a message and a payload, in an untyped
 * form and a generic form with a typed payload. ErrorToCode and Success overwrite the untyped
 * result's fields in place. Each Parse builds a result from JSON with Newtonsoft.Json and returns
 * null for a null or empty string or when deserialising throws, so callers must check for null.
 */
using System;
using Newtonsoft.Json;

namespace JalviNo.Dinner.SocketMiddleware.Model
{
    public class APIResult
    {
        public bool State { get; set; }

        public int Code { get; set; }

        public string Msg { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// Code转Msg信息
        /// </summary>
        /// <param name="code"></param>
        public void ErrorToCode(EnumCode code)
        {
            this.State = false;
            this.Code = (int)code;
            // Msg gets the enum member's name; a value with no named member becomes its number as
            // text. Data is not cleared, so any earlier payload stays.
            this.Msg = code.ToString();
        }

        /// <summary>
        /// 成功
        /// </summary>
        /// <param name="obj"></param>
        public void Success(object obj)
        {
            this.State = true;
            this.Code = 0;
            // Msg is cleared so an earlier error message does not remain after success.
            this.Msg = null;
            this.Data = obj;
        }

        /// <summary>
        /// 是否客户端版本过低
        /// </summary>
        /// <returns></returns>
        public bool IsClientVersionLow()
        {
            #region jsonp请求模式下，客户端版本过低
            if (!State)
            {
                if (Data != null)
                {
                    // Only a failed result whose Data turns into exactly "version error" counts,
                    // and the match is case-sensitive.
                    if (Data.ToString() == "version error")
                    {
                        return true;
                    }
                }
            }
            #endregion

            return false;
        }

        public static APIResult Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                    return null;
                // Malformed JSON is caught below, so a null return means either empty or
                // unreadable input.
                return JsonConvert.DeserializeObject<APIResult>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class APIResult<T>
    {
        public bool State { get; set; }

        public int Code { get; set; }

        public string Msg { get; set; }

        public T Data { get; set; }

        public static APIResult<T> Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                    return null;
                return JsonConvert.DeserializeObject<APIResult<T>>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
