/*
 * Serves read-only dish reference data. Each method calls one argument-less IDishService getter
 * and returns the result as JSON, so the request payload never changes the reply. The payload is
 * decoded but not parsed, and no method here checks it for emptiness. Requests for pre-ordered
 * dishes are answered through NoFunction.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class DishManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;DishManage&gt;.Instance, so every
        /// caller shares one object.
        /// </summary>
        public static DishManage Instance
        {
            get
            {
                if (Singleton<DishManage>.Instance == null)
                {
                    Singleton<DishManage>.Instance = new DishManage();
                }
                return Singleton<DishManage>.Instance;
            }
        }
        /// <summary>
        /// 获取翻菜类別
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDishSeries(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // Returns the dish series list. Its contents come entirely from the service, with no
            // filter applied here.
            return JsonHelper.ObjectToJsonString(tableService.GetDishSeries());
        }
        /// <summary>
        /// 获取翻菜数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDishInfo(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // Returns the full dish list from GetDishs; unlike the series and group calls, this is
            // the item-level data.
            return JsonHelper.ObjectToJsonString(tableService.GetDishs());
        }
        /// <summary>
        /// 翻快菜編碼及索引對應數據
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetCodeIndex(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // Returns the mapping between dish codes and their indexes, as built by
            // GetDishCodeIndex, without changing it here.
            return JsonHelper.ObjectToJsonString(tableService.GetDishCodeIndex());
        }
        /// <summary>
        ///获取快菜分類數據
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDishGroups(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // Returns the dish groups unfiltered; any grouping or ordering comes from the service.
            return JsonHelper.ObjectToJsonString(tableService.GetDishGroups());
        }
        /// <summary>
        /// 获取快菜備注
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDishSpecs(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // The spec list comes straight from GetDishSpecs and is serialized as it is.
            return JsonHelper.ObjectToJsonString(tableService.GetDishSpecs());
        }
        /// <summary>
        /// 获取退菜原因
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetDishReturn(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishService tableService = ServiceFactory.CreateService<IDishService>();

            result = Encoding.Default.GetString(data);

            // Returns dish-return reasons from GetReturnDishReason, using the same no-argument
            // call pattern as the other getters here.
            return JsonHelper.ObjectToJsonString(tableService.GetReturnDishReason());
        }

        public string GetBookDish(byte[] data)
        {
            // Pre-order lookup is not served. NoFunction answers with the feature name, and the
            // payload is never read.
            return NoFunction("查询预点菜单");
        }
    }
}
