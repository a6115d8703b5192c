using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 菜品做法功能接口
    /// </summary>
    public interface IMakeService
    {
        /// <summary>
        /// 查询做法及下拉针对做法编号的信息
        /// </summary>
        /// <returns></returns>
        ReturnModel GetMakes();

        /// <summary>
        /// 查询下拉针对做法编号的信息
        /// </summary>
        /// <returns></returns>
        ReturnModel GetMakeIndex();

        /// <summary>
        /// 查询菜品做法关系
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishMakes();
    }
}
