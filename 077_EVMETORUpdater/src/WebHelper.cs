/*
 * Sends JSON POST requests and returns the raw response text. Errors are logged together with the
 * URL and then thrown again to the caller. WebResponseModel is a serializable result envelope
 * whose ToString gives its JSON form.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using EVMETOR.Utility;

namespace EVMETOR.Updater
{
    [Serializable()]
	public class WebResponseModel
    {
        public WebResponseModel()
        { }

        /// <summary>
        /// Backed by _sucess, which starts as true. A new model therefore reports success until it
        /// is set to false.
        /// </summary>
        public bool Success
        { get { return _sucess; } set { _sucess = value; } }
        public string Message { get; set; }

        public Object Data { get; set; }
        public Object Data2 { get; set; }


        public override string ToString()
        {
            return JsonDataContractJsonSerializer.Instance.SerializeObject(this);
        }

        private bool _sucess = true;

    }

    public static class WebHelper
    {

        /// <summary>
        /// timout is given in milliseconds and used as the request timeout. A null or blank data
        /// value sends an empty body.
        /// </summary>
        public static string PostApi(string url, string data = null, int timout = 10000)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);

                request.Method = "POST";
                request.ContentType = "application/json";
                request.Timeout = timout;
                request.Headers.Set("Pragma", "no-cache");

                if (!String.IsNullOrWhiteSpace(data))
                {
                    byte[] byteArray = Encoding.UTF8.GetBytes(data);
                    // ContentLength counts UTF-8 bytes, not characters, so "é" counts as 2. It
                    // must be set before the request stream is written.
                    request.ContentLength = byteArray.Length;

                   
                    using (var reqStream = request.GetRequestStream())
                    {
                        reqStream.Write(byteArray, 0, byteArray.Length);
                    }
                }
                else
                {
                    request.ContentLength = 0;
                }

                string respon = "";

                // GetResponse throws a WebException for error status codes. That exception goes to
                // the catch below, so a failed call never returns an empty string.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        using (var sr = new StreamReader(responseStream, Encoding.UTF8))
                        {
                            respon = sr.ReadToEnd();
                        }
                    }
                }

                return respon;	
            }
            catch (Exception ex)
            {
                // The exception is logged first and then passed on to the caller unchanged in
                // type.
                Program.Log( string.Format("url:{0}; error:{1} " , url , ex.ToString()) );
                throw ex;
            }
                     
        }

    }
}
