using System;
using System.IO;
using System.Net;
using System.Text;
using JalviNo.Dinner.SocketMiddleware.Model;
using EVMETOR.KBOrderServices;
using Newtonsoft.Json;

namespace JalviNo.Dinner.KB.Client
{
    /// <summary>
    /// The order calls of the Koubei order cloud: each posts the order id as JSON to
    /// {ApiUrl}/{action} and reads the cloud's APIResult; a failed call answers State false with
    /// the error.
    /// </summary>
    public static class KBOrderOper
    {
        public static APIResult Receipt(string orderId, string goodsNo)
        {
            return Post("Receipt", new { OrderId = orderId, GoodsNo = goodsNo, ShopId = KBOrderConfig.Current.ShopId });
        }

        public static APIResult Prepare(string orderId)
        {
            return Post("Prepare", orderId);
        }

        public static APIResult Regect(string orderId)
        {
            return Post("Regect", orderId);
        }

        public static APIResult Refund(string orderId)
        {
            return Post("Refund", orderId);
        }

        public static APIResult AcceptRefund(string orderId)
        {
            return Post("AcceptRefund", orderId);
        }

        public static APIResult RegectRefund(string orderId)
        {
            return Post("RegectRefund", orderId);
        }

        public static APIResult Deliver(string orderId)
        {
            return Post("Deliver", orderId);
        }

        private static APIResult Post(string action, string orderId)
        {
            return Post(action, new { OrderId = orderId, ShopId = KBOrderConfig.Current.ShopId });
        }

        internal static APIResult Post(string action, object body)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(KBApplictionInitialization.ApiUrl.TrimEnd('/') + "/" + action);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = 30000;
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return JsonConvert.DeserializeObject<APIResult>(reader.ReadToEnd())
                        ?? new APIResult { State = false, Msg = "no answer" };
                }
            }
            catch (Exception ex)
            {
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
    }
}
