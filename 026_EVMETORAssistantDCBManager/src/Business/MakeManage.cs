/*
 * Serves preparation-method reference data. Each method calls one argument-less IMakeService
 * getter and returns the result as JSON, so the payload does not affect the reply. None of the
 * methods check the payload for emptiness.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class MakeManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;MakeManage&gt;.Instance, so every
        /// caller shares one object.
        /// </summary>
        public static MakeManage Instance
        {
            get
            {
                if (Singleton<MakeManage>.Instance == null)
                {
                    Singleton<MakeManage>.Instance = new MakeManage();
                }
                return Singleton<MakeManage>.Instance;
            }
        }
        /// <summary>
        /// 获取做法数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetMakeInfo(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IMakeService tableService = ServiceFactory.CreateService<IMakeService>();

            result = Encoding.Default.GetString(data);

            return JsonHelper.ObjectToJsonString(tableService.GetMakes());
        }
        /// <summary>
        /// Follows the same pattern as GetMakeInfo; only the service getter differs, here
        /// GetMakeIndex.
        /// </summary>
        public string GetMakeIndex(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IMakeService tableService = ServiceFactory.CreateService<IMakeService>();

            result = Encoding.Default.GetString(data);

            return JsonHelper.ObjectToJsonString(tableService.GetMakeIndex());
        }


        /// <summary>
        /// Also takes no input from the payload and returns whatever GetDishMakes yields,
        /// serialized as it is.
        /// </summary>
        public string GetDishMake(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IMakeService tableService = ServiceFactory.CreateService<IMakeService>();

            result = Encoding.Default.GetString(data);

            return JsonHelper.ObjectToJsonString(tableService.GetDishMakes());
        }
    }
}
