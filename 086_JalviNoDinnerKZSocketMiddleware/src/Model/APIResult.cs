/*
 * Two response envelopes with State, Code, Msg and Data. The untyped APIResult keeps Data as
 * object and is filled through ErrorToCode or Success; APIResult<T> types Data and only parses.
 * Both Parse methods deserialize with Json.NET and return null on empty input or on any exception,
 * so a null result means either no text or bad text.
 */
using Newtonsoft.Json;
using System;

namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public class APIResult
    {
        public bool State { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
        public object Data { get; set; }

        public static APIResult Parse(string json)
        {
            try
            {
                if (string.IsNullOrEmpty(json))
                {
                    return null;
                }
                var result = JsonConvert.DeserializeObject<APIResult>(json);
                return result;
            }
            catch (Exception)
            {

                return null;
            }

        }
        /// <summary>
        /// Marks failure and sets Msg to the enum member's name, or to its number as text if the
        /// value is not defined in EnumCode; Data is left untouched, so an earlier payload stays
        /// attached.
        /// </summary>
        public void ErrorToCode(EnumCode code)
        {
            State = false;
            Code = (int)code;
            Msg = code.ToString();
        }

        /// <summary>
        /// Sets Code to 0 and clears Msg, so a result reused after ErrorToCode loses its error
        /// text.
        /// </summary>
        public void Success(object obj)
        {
            State = true;
            Code = 0;
            Msg = null;
            Data = obj;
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
                {
                    return null;
                }
                // If the JSON's Data cannot be converted to T, the exception is swallowed and the
                // caller only sees null.
                var result = JsonConvert.DeserializeObject<APIResult<T>>(json);
                return result;
            }
            catch (Exception)
            {

                return null;
            }

        }
    }
}
