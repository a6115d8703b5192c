/*
 * Handles checkout requests. Each method decodes a fixed-layout byte payload into a checkout
 * model, hands it to the checkout service and returns the service reply as JSON. GetCheckoutAmount
 * and Checkout share a leading layout: table number in bytes 0-3, discount type in bytes 4-6 and
 * operator id in bytes 7-10. Checkout adds three 4-byte amounts after that, while TableCheckOut
 * reads only a table number and an operator id. A zero-length payload gets a Code 0 error reply
 * instead of a service call.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class CheckoutManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;CheckoutManage&gt;.Instance, so every
        /// caller gets the same object.
        /// </summary>
        public static CheckoutManage Instance
        {
            get
            {
                if (Singleton<CheckoutManage>.Instance == null)
                {
                    Singleton<CheckoutManage>.Instance = new CheckoutManage();
                }
                return Singleton<CheckoutManage>.Instance;
            }
        }
        /// <summary>
        /// 获取金额
        /// </summary>
        /// <returns></returns>
        public string GetCheckoutAmount(byte[] data)
        {
            ReturnModel ret = new ReturnModel();

            var result = string.Empty;

            ICheckoutService tableService = ServiceFactory.CreateService<ICheckoutService>();

            // After this check the payload must hold at least 11 bytes. A shorter non-empty
            // payload makes the first Array.ConstrainedCopy that runs past its end throw.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("获取金额失败！") });
            }

            CheckOutAmountModel model = new CheckOutAmountModel();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            // The discount type is a 3-byte text field after the 4-byte table number, which puts
            // the operator id at offset 7 rather than 4.
            tabNo = new byte[3];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 3);
            model.DiscountsType = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 7, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.GetPayAmount(model));
        }
        /// <summary>
        /// 结账
        /// </summary>
        /// <returns></returns>
        public string Checkout(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            ICheckoutService tableService = ServiceFactory.CreateService<ICheckoutService>();

            // The Checkout payload needs 23 bytes: 11 bytes of text fields, then three integers
            // starting at offsets 11, 15 and 19.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("获取金额失败！") });
            }

            CashCheckModel model = new CashCheckModel();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[3];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 3);
            model.DiscountsType = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 7, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 11, tabNo, 0, 4);
            // BitConverter reads the four bytes as an Int32 in the machine's byte order. The value
            // is passed through TryDec and divided by 100, so the number sent is in hundredths of
            // the model's amount unit.
            model.Amount = BitConverter.ToInt32(tabNo, 0).TryDec() / 100;

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 15, tabNo, 0, 4);
            // Uses the same 4-byte integer format and scaling as Amount, taken from offset 15.
            model.RealAmount = BitConverter.ToInt32(tabNo, 0).TryDec() / 100;

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 19, tabNo, 0, 4);
            // Uses the same 4-byte integer format and scaling, taken from offset 19, which makes
            // this the last field of the layout.
            model.Change = BitConverter.ToInt32(tabNo, 0).TryDec() / 100;

            return JsonHelper.ObjectToJsonString(tableService.Checkout(model));
        }
        //快餐结账
        public string TableCheckOut(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            ICheckoutService tableService = ServiceFactory.CreateService<ICheckoutService>();

            // TableCheckOut uses a shorter 8-byte layout with no discount type or amounts, so its
            // operator id sits at offset 4 instead of 7.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("获取金额失败！") });
            }

            CashCheckModel model = new CashCheckModel();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 4);
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            // Only TableNo and OperId are set on this CashCheckModel; its amount and discount
            // fields are left at their defaults for TableCheckout.
            return JsonHelper.ObjectToJsonString(tableService.TableCheckout(model));
        }
    }
}
