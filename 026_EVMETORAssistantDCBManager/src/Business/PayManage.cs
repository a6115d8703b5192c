/*
 * Decodes fixed-layout binary payment requests for a payment link, a payment-code payment and a
 * payment result into payment models. Each model goes to a payment service from ServiceFactory,
 * and the service's ReturnModel is returned as JSON. Each method rejects empty or short input with
 * a Code 0 error model, then reads fields at fixed offsets and strips NUL padding from text. Order
 * ids are 20 bytes and operator ids are 4 bytes in every layout here.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    /// <summary>
    /// 支付管理
    /// </summary>
    public class PayManage : BaseManage
    {
        /// <summary>
        /// 支付管理内存实例
        /// </summary>
        public static PayManage Instance
        {
            get
            {
                // Lazily creates the shared instance the first time it is read, then keeps
                // returning it.
                if (Singleton<PayManage>.Instance == null)
                {
                    Singleton<PayManage>.Instance = new PayManage();
                }

                return Singleton<PayManage>.Instance;
            }
        }

        /// <summary>
        /// 获取订单支付二维码链接
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetPayUrl(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IPayService payService = ServiceFactory.CreateService<IPayService>();

            // Layout: table number 4 bytes, discount type 3, pay type 1, operator id 4; 12 bytes
            // in all.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 12)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("获取支付链接失败！")
                });
            }
            var payModel = new PayModel();
            byte[] temps = new byte[4];
            Array.ConstrainedCopy(data, 0, temps, 0, 4);
            payModel.TableNo = Encoding.Default.GetString(temps).Replace("\0", "");

            byte[] temp2 = new byte[3];
            Array.ConstrainedCopy(data, 4, temp2, 0, 3);
            payModel.DiscountsType = Encoding.Default.GetString(temp2).Replace("\0", "");

            byte[] temp3 = new byte[1];
            Array.ConstrainedCopy(data, 7, temp3, 0, 1);
            // The pay type is a single byte rendered as its decimal value, so byte 2 becomes "2"
            // rather than a decoded character.
            payModel.PayType = temp3[0].ToString();

            byte[] temps1 = new byte[4];
            Array.ConstrainedCopy(data, 8, temps1, 0, 4);
            // The operator id follows at bytes 8 to 11, the last of the required 12.
            payModel.OperId = Encoding.Default.GetString(temps1).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(payService.GetPayUrl(payModel));
        }

        /// <summary>
        /// 付款码支付
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string PayCodePay(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IPayService  payService = ServiceFactory.CreateService<IPayService>();

            // Layout: order id 20 bytes, payment code 20, operator id 4, totalling 44.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 44)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("付款吗付款失败！")
                });
            }

            PayCodeModel payCodeModel = new PayCodeModel();
            byte[] temps = new byte[20];
            Array.ConstrainedCopy(data, 0, temps, 0, 20);
            payCodeModel.OrderId = Encoding.Default.GetString(temps).Replace("\0", "");

            byte[] temp2 = new byte[20];
            Array.ConstrainedCopy(data, 20, temp2, 0, 20);
            // The payment code is bytes 20 to 39, so a shorter code must be NUL padded to keep the
            // operator id at offset 40.
            payCodeModel.Code = Encoding.Default.GetString(temp2).Replace("\0", "");


            byte[] temp3 = new byte[4];
            Array.ConstrainedCopy(data, 40, temp3, 0, 4);
            payCodeModel.OperId = Encoding.Default.GetString(temp3).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(payService.PayCodePay(payCodeModel));
        }

        /// <summary>
        /// 支付结果
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string PayResult(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IPayService payService = ServiceFactory.CreateService<IPayService>();
            // Layout: order id 20 bytes, then operator id 4; 24 bytes minimum.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 24)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("付款吗付款失败！")
                });
            }

            PayResultModel payResultModel = new PayResultModel();
            byte[] temps = new byte[20];
            Array.ConstrainedCopy(data, 0, temps, 0, 20);
            payResultModel.OrderId = Encoding.Default.GetString(temps).Replace("\0", "");

             
            byte[] temp3 = new byte[4];
            Array.ConstrainedCopy(data, 20, temp3, 0, 4);
            payResultModel.OperId = Encoding.Default.GetString(temp3).Replace("\0", "");

            // The service's result is serialized as it comes back.
            return JsonHelper.ObjectToJsonString(payService.PayResult(payResultModel));
        }
    }
}
