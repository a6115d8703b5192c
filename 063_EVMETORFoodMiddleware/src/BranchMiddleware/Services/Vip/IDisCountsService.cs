/*
 * Single-operation contract: Member checks a member from a DisCountsMemberModel, returns a string,
 * and passes a status code back through the ref parameter.
 */
using System.Web;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IDisCountsService
    {
        /// <summary>
        /// 检查会员
        /// </summary>
        /// <param name="model">会员扣数接口传参对象</param>
        /// <param name="code"> -1 表示操作异常</param>
        /// <returns></returns>
        string Member(DisCountsMemberModel model,ref int code);
    }
}
