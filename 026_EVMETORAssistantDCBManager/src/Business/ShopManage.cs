/*
 * Answers shop information requests by asking a shop service from ServiceFactory for its details
 * and returning the result serialized as JSON.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    /// <summary>
    /// 店铺管理
    /// </summary>
    public class ShopManage : BaseManage
    {
        /// <summary>
        /// 店铺管理内存实例
        /// </summary>
        public static ShopManage Instance
        {
            get
            {
                // Creates the shared instance on first access and reuses it afterwards.
                if (Singleton<ShopManage>.Instance == null)
                {
                    Singleton<ShopManage>.Instance = new ShopManage();
                }

                return Singleton<ShopManage>.Instance;
            }
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetShopInfo(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IShopService shopService = ServiceFactory.CreateService<IShopService>();
            string dataStr = Encoding.Default.GetString(data);
             
            // The shop service call takes no arguments, so the reply does not depend on the
            // request bytes.
            return JsonHelper.ObjectToJsonString(shopService.GetShopInfo());
        }

    }
}
