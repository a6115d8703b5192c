/*
 * Handles discount requests. GetDiscPlan returns the service's discount plans as JSON. Discount
 * decodes a 14-byte payload into a DiscountManageInfo and returns the result of applying it
 * through IDiscountService. A zero-length payload sent to Discount gets a Code 0 error reply.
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
    public class DiscountManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;DiscountManage&gt;.Instance, so every
        /// caller shares one object.
        /// </summary>
        public static DiscountManage Instance
        {
            get
            {
                if (Singleton<DiscountManage>.Instance == null)
                {
                    Singleton<DiscountManage>.Instance = new DiscountManage();
                }
                return Singleton<DiscountManage>.Instance;
            }
        }
        /// <summary>
        /// 获取打折方案
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDiscPlan(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDiscountService tableService = ServiceFactory.CreateService<IDiscountService>();

            result = Encoding.Default.GetString(data);

            // GetDiscPlans takes no arguments, so every request gets the same plan list whatever
            // the payload holds.
            return JsonHelper.ObjectToJsonString(tableService.GetDiscPlans());
        }
        /// <summary>
        /// 打折
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string Discount(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDiscountService tableService = ServiceFactory.CreateService<IDiscountService>();

            // The Discount payload is 14 bytes: table number 0-3, discount type 4, ratio 5-6, plan
            // 7-9 and operator id 10-13.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)))
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel() { Code = 0, Datas = GetErrorResponse("查询失败！") });
            }

            DiscountManageInfo model = new DiscountManageInfo();

            byte[] tabNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tabNo, 0, 4);
            model.TableNo = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[1];
            Array.ConstrainedCopy(data, 4, tabNo, 0, 1);
            // The discount type is the raw value of a single byte passed to TryConvert<int>, not
            // text decoded through Encoding.Default like the other fields. The sender therefore
            // puts the number itself into this byte.
            model.DiscountType = tabNo[0].TryConvert<int>();

            tabNo = new byte[2];
            Array.ConstrainedCopy(data, 5, tabNo, 0, 2);
            // The ratio stays a 2-byte text field and the plan a 3-byte text field, both with NUL
            // padding stripped.
            model.DiscountRatio = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[3];
            Array.ConstrainedCopy(data, 7, tabNo, 0, 3);
            model.DiscountPlan = Encoding.Default.GetString(tabNo).Replace("\0", "");

            tabNo = new byte[4];
            Array.ConstrainedCopy(data, 10, tabNo, 0, 4);
            // The operator id comes last, at offset 10, after 4 + 1 + 2 + 3 bytes of earlier
            // fields.
            model.OperId = Encoding.Default.GetString(tabNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(tableService.Discount(model));
        }
    }
}
