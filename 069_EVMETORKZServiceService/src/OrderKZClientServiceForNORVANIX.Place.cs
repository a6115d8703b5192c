/*
 * Handles an order-placement message by deserializing the JSON payload into an order, replacing
 * the placeholder pay-mode codes "YY" and "WW" with values from the order header, and, when the
 * order flag is 9, making sure a matching pay mode holds the paid and change amounts. It then
 * writes the raw payload to a JSON file whose folders are built from the creation day, POS number,
 * table number and current timestamp, and returns the deserialized order. OrderFileSegment checks
 * each path piece first. Any exception is logged with its inner message and returned as result
 * text.
 */
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JALVINO.BCP;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using EVMETOR.Middleware;
using System;
using System.Collections.Generic;
using System.IO;
using EVMETOR.Client.Common;
using System.Linq;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {
        protected override void ChildInit(params object[] args)
        {

        }

 

        /// <summary>
        /// 点菜下单触发事件
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        APIResult IOrderClientService.Place(string Data)
        {
            try
            {
                #region ===初始化模型
                var PosControl = POSCommon.GetPosControl();//接收到socket配置设置
                var negativestock = PosControl.negativestock;//是否允许负数库存
                var CanPlaceAndServeOut = (PosControl.Canplaceandserveout ?? false);//下单与上菜
                var kitchenAdditional = PosControl.Kitchenadditional ?? false;
                UnitPosOrderCheckoutDetailModel Order = Newtonsoft.Json.JsonConvert.DeserializeObject<UnitPosOrderCheckoutDetailModel>(Data);
                var OrderMainInfo = Order.Order;//订单核心数据模型
                var CheckOutDetailModels = Order.CheckoutDetail;//结算数据模型
                // Pay modes are changed in place, so the returned Order carries the substituted
                // codes; a null Paymodeno throws here and ends in the catch below.
                foreach (PayModeModel payModeModel in Order.PaymodesModel)
                {
                    if (payModeModel.Paymodeno.Equals("YY"))
                    {
                        payModeModel.Paymodeno = OrderMainInfo.Payno;
                    }
                    else if (payModeModel.Paymodeno.Equals("WW"))
                    {
                        payModeModel.Paymodeno = OrderMainInfo.Accno.ToString();
                    }
                }
                var ReturnResult = new APIResult();//网络通讯模型
                #endregion
                #region 错单设置
                if (Order.Order.Flag.Equals((short)9))
                {
                    // If no pay mode matches the header's Paymodeno, one is created and appended,
                    // so the amounts below always have an entry to land on.
                    var paymode = Order.PaymodesModel.FirstOrDefault(p => p.Paymodeno.Equals(Order.Order.Paymodeno));
                    if (paymode == null)
                    {
                        paymode = new PayModeModel();
                        paymode.Paymodeno = Order.Order.Paymodeno;
                        Order.PaymodesModel.Add(paymode);
                    }
                    paymode.Payvalue = Order.Order.Realamt;
                    paymode.Changevalue = Order.Order.Changeamt;
                    // The checkout details on the order are replaced with an empty list.
                    Order.CheckoutDetail = new List<CheckoutDetailModel>();
                }
                #endregion
				
				// 持久订单信息
                var key  = OrderFileSegment(OrderMainInfo.Payno);
				var posno=OrderFileSegment(OrderMainInfo.Posno);
				var table=OrderFileSegment(OrderMainInfo.Tableno);
				// A null Credate falls back to DateTime.MinValue, which formats as "00010101".
				var serve=OrderMainInfo.Credate.GetValueOrDefault().ToString("yyyyMMdd");
				var dateNow = DateTime.Now.ToString("yyyyMMddHHmmssfff");
				// The path has the shape
				// <yyyyMMdd>//<posno>norvanix//<table>//<yyyyMMddHHmmssfff>; for example, POS "3"
				// and table "A1" give ".../3norvanix//A1/...". The millisecond stamp gives each
				// placement at the same table its own folder.
				var fileName = serve + "//" + posno + "norvanix//" + table +"//"+ dateNow ;
				// The original Data string is saved, not the modified Order, so the substituted
				// pay-mode codes do not appear in the file.
				LocalJsonHepler.WriteJsonFile(fileName,"Order-" + key + ".json", Data);

                return new APIResult() { State = true, Data = Order, Msg = "" };
            }
            catch (Exception e)
            {
                var logpre = "OrderKZClientServiceForNORVANIX Place catch错误:";
                var errmsg = e.Message;
                // The inner exception's message is appended so the log shows the root cause.
                if (e.InnerException != null)
                {
                    errmsg += "$inner错误:" + e.InnerException.Message;
                }
                EVMETOR.Middleware.Logger.KZLog(logpre + errmsg, true);
                return new APIResult()
                {
                    State = true,
                    Data = "",
                    Msg = "操作异常_OrderKZClientServiceForNORVANIX_" + e.Message
                };
            }

        }

        /// <summary>
        /// Converts the value to text and rejects it if it contains a character that is invalid in
        /// file names, which includes path separators, or if it is "." or "..". A segment therefore
        /// cannot leave its folder, and the exception stops Place before any file is written.
        /// </summary>
        private static string OrderFileSegment(object value)
        {
            var text = Convert.ToString(value);
            if (text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || text == "." || text == "..")
            {
                throw new ArgumentException("订单文件路径包含无效字符: " + text);
            }
            return text;
        }

    }


}
