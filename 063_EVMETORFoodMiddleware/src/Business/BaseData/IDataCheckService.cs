/*
 * Declares two checks: Check maps a code to a string result, and GetExceptionDataCheck maps a web
 * request to an untyped object.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IDataCheckService
    {
        /// <summary>
        /// 检查修改或者删除的途径
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        [Log]
        string Check(string no);
        object GetExceptionDataCheck(WebRequestModel request);
    }
}
