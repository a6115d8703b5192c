using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 操作员功能接口
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel Login(OperatorModel model);

        /// <summary>
        /// 修改操作员密码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        ReturnModel ChangePassword(OperChangePasswordModel model);
    }
}
