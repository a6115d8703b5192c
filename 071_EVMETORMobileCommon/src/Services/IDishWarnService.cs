using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 菜品警告接口
    /// </summary>
    public interface IDishWarnService
    {
        /// <summary>
        /// 查询菜品警告信息
        /// </summary>
        /// <returns></returns>
        ReturnModel QueryDishWarn(string operId);
    }
}
