/*
 * Takes the table number from the first 4 bytes of the payload, asks IDishWarnService for that
 * table's dish warnings, and returns the reply as JSON.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using System;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    public class DishWarnManage : BaseManage
    {
        /// <summary>
        /// Created on first access and kept in Singleton&lt;DishWarnManage&gt;.Instance, so every
        /// caller shares one object.
        /// </summary>
        public static DishWarnManage Instance
        {
            get
            {
                if (Singleton<DishWarnManage>.Instance == null)
                {
                    Singleton<DishWarnManage>.Instance = new DishWarnManage();
                }
                return Singleton<DishWarnManage>.Instance;
            }
        }
        /// <summary>
        /// 劃菜預警
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string QueryDishWarn(byte[] data)
        {
            ReturnModel ret = new ReturnModel();
            string result = string.Empty;
            IDishWarnService dishWarnService = ServiceFactory.CreateService<IDishWarnService>();
            result = Encoding.Default.GetString(data);
            // There is no empty-payload check here, so the payload must hold at least 4 bytes or
            // Array.ConstrainedCopy throws. Bytes after offset 3 are ignored, and NUL padding is
            // stripped, so "7" followed by three zero bytes becomes "7".
            byte[] table = new byte[4];
            Array.ConstrainedCopy(data, 0, table, 0, 4);
            string tableNo = Encoding.Default.GetString(table).Replace("\0", "");
            return JsonHelper.ObjectToJsonString(dishWarnService.QueryDishWarn(tableNo));
        }
    }
}
