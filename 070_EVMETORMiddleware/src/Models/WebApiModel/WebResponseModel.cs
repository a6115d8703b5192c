/*
 * Wraps a reply as a success flag, a message and two untyped data slots.
 */
using System;

namespace EVMETOR.Middleware.Models.WebApiModel
{
    [Serializable]
    public class WebResponseModel
    {
        /// <summary>
        /// Success starts true, so a reply counts as successful until it is set to false.
        /// </summary>
        private bool _sucess = true;
        public bool Success { get { return _sucess; } set { _sucess = value; } }
        public string Message { get; set; }
        public object Data { get; set; }
        public object Data2 { get; set; }

        /// <summary>
        /// Returns the whole object as JSON through Newtonsoft.Json.
        /// </summary>
        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
