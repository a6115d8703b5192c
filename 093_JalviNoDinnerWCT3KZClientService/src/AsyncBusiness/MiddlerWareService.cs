/*
 * Sends restaurant table, order, checkout and reverse-checkout data to a remote platform and pulls
 * order data back, each call being one synchronous JSON POST. Every method follows the same path.
 * It builds the URL from a base address in ClientContext.Current plus a fixed path, and serializes
 * the argument, or a PushTaskModel wrapping a string id. It then posts through KZRequest.Instance,
 * logs the request and the reply, and turns the reply into an APIResult. A call succeeds only when
 * a reply came back with resultCode "200"; anything else gives State = false with the server
 * message appended when there is one, and a null argument fails without any network call.
 */
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.KZClientService.AsyncBusiness
{
    /// <summary>
    /// Holds no per-call state; the base URLs are read from ClientContext.Current on every call, so
    /// a change to them takes effect on the next request.
    /// </summary>
    public class MiddlerWareService
    {
        private static MiddlerWareService instance;
        /// <summary>
        /// Created on first read and returned unchanged on every later read.
        /// </summary>
        public static MiddlerWareService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MiddlerWareService();
                }

                return instance;
            }
        }

        /// <summary>
        /// 上传台况数据
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult UploadTableAmt(KZTableStateMaster kz)
        {
            // This is the only endpoint built on KZAPIUrl2; every other method here uses
            // KZAPIUrl3.
            string url = ClientContext.Current.KZAPIUrl2 + "kzPlatformShop/shopManageTaskCtrl/tableStatesTaskHandel";

            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(kz);

                // A null reply is handled below as a failure with an empty server message
                // appended.
                KeZhiResult ret = KZRequest.Instance.Post<KeZhiResult>(url, json_param);
                // The full request body and the serialized reply are logged at Info level on every
                // call, whether it succeeded or not.
                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                // The result code is compared as a string, so only exactly "200" counts as
                // success.
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, "上传台况数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "上传台况数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                // On success this endpoint returns no Data, so callers only get State.
                return new APIResult { State = true };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }

        /// <summary>
        /// 上传订单数据
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult UploadTableOrder(KZOrderState kz)
        {
            // Same steps as UploadTableAmt, but the order state is posted to the order endpoint on
            // KZAPIUrl3.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/tabTaskHandel";
            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(kz);
                KeZhiResult ret = KZRequest.Instance.Post<KeZhiResult>(url, json_param);
                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, "上传待结帐数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "上传待结帐数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }

        /// <summary>
        /// 从线上拉订单数据
        /// </summary>
        /// <param name="eqid"></param>
        /// <returns></returns>
        public APIResult GetOrderDetail(string eqid)
        {
            // Pulls order data for a task number; the reply is read as KeZhiOffLineResult, so the
            // payload comes from basePlatformResponseData.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/orderTaskHandel";

            // Unlike GetPosQueryOrderMes and QueryOrderForAntiSettlement, this method rejects an
            // empty id as well as null.
            if (!string.IsNullOrEmpty(eqid))
            {
                // The id is sent as a JSON object with one fTaskNum property, not as a bare
                // string.
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(new PushTaskModel { fTaskNum = eqid });

                KeZhiOffLineResult ret = KZRequest.Instance.Post<KeZhiOffLineResult>(url, json_param);
                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} error:{2}", url, json_param, "查询线上数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "上传结帐数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                // Data holds basePlatformResponseData untyped, so callers must cast it to the
                // shape they expect.
                return new APIResult { State = true, Data = ret.basePlatformResponseData };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }

        /// <summary>
        /// 上传客至结帐状态
        /// </summary>
        /// <param name="kzState"></param>
        /// <returns></returns>
        public APIResult UploadCheckOutDetail(KZOrderState kzState)
        {
            // Posts the checkout state; on success Data is taken from resultBody of a KeZhiResult,
            // not from basePlatformResponseData.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/tableOrderStateTaskHandel";

            if (kzState != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(kzState);

                KeZhiResult ret = KZRequest.Instance.Post<KeZhiResult>(url, json_param);

                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} error:{2}", url, json_param, "上传结帐数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "上传结帐数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true, Data = ret.resultBody };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }

        /// <summary>
        /// 上传结帐状态
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult UploadPosStartKzPay(KeZhiOrderPushBody kz)
        {
            // The reply is read as KeZhiOffLineResult, so on success Data is
            // basePlatformResponseData.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/posStartKzPay";

            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(kz);

                KeZhiOffLineResult ret = KZRequest.Instance.Post<KeZhiOffLineResult>(url, json_param);

                ClientLogger.Info(string.Format("url:{0} \r\n data:{1}  \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    // The error log holds only the server message, without a descriptive prefix;
                    // the returned Msg still carries one.
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "线下餐易支付上传结帐数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true, Data = ret.basePlatformResponseData };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }
        /// <summary>
        /// 线下查询餐易支付结帐明细
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult GetPosQueryOrderMes(string kz)
        {
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/posQueryOrderMes";

            // Only null is rejected here; an empty string is wrapped in PushTaskModel and posted
            // as it is.
            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(new PushTaskModel { fTaskNum = kz });

                KeZhiOffLineResult ret = KZRequest.Instance.Post<KeZhiOffLineResult>(url, json_param);

                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} '\r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, "线下餐易支付查询结帐明细数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "线下餐易支付查询结帐明细数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true, Data = ret.basePlatformResponseData };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }
        /// <summary>
        /// 线下反结账通知
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult AntiSettlementKzOrderNotice(KZReturnCheckout kz)
        {
            // This endpoint sits under orderExceptionCrtl, while the other order calls use
            // orderManageTaskCtrl.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderExceptionCrtl/posAntiSettlementKzOrderNotice";

            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(kz);

                KeZhiOffLineResult ret = KZRequest.Instance.Post<KeZhiOffLineResult>(url, json_param);

                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, "线下反结账通知失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "线下反结账通知失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true, Data = ret.basePlatformResponseData };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }
        /// <summary>
        /// 线下反结账取数据
        /// </summary>
        /// <param name="kz"></param>
        /// <returns></returns>
        public APIResult QueryOrderForAntiSettlement(string kz)
        {
            // Fetches the order data used for reverse checkout, keyed by task number; as in
            // GetPosQueryOrderMes, an empty string is still posted.
            string url = ClientContext.Current.KZAPIUrl3 + "kzPlatformOrder/orderManageTaskCtrl/posQueryOrderForAntiSettlement";

            if (kz != null)
            {
                string json_param = Newtonsoft.Json.JsonConvert.SerializeObject(new PushTaskModel { fTaskNum = kz });

                KeZhiOffLineResult ret = KZRequest.Instance.Post<KeZhiOffLineResult>(url, json_param);

                ClientLogger.Info(string.Format("url:{0} \r\n data:{1} \r\n ret:{2}", url, json_param, ret == null ? "" : Newtonsoft.Json.JsonConvert.SerializeObject(ret)));
                if (ret == null || ret.resultCode != "200")
                {
                    ClientLogger.Error(string.Format("url:{0}||data:{1} {2}", url, json_param, "线下反结账取数据失败 " + (ret == null ? "" : ret.resultMsg)));
                    return new APIResult { State = false, Msg = "线下反结账取数据失败 " + (ret == null ? "" : ret.resultMsg) };
                }

                return new APIResult { State = true, Data = ret.basePlatformResponseData };
            }
            return new APIResult { State = false, Msg = "传入数据异常" };
        }
    }

    /// <summary>
    /// Request body for the endpoints keyed by a single task number; it serializes to one property,
    /// fTaskNum.
    /// </summary>
    public class PushTaskModel
    {
        public string fTaskNum { get; set; }
    }
}
