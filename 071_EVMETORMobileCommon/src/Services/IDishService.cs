using EVMETOR.Mobile.Common.ServiceModel;
namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 菜品接口
    /// </summary>
    public interface IDishService
    {
        /// <summary>
        /// 取得点菜目录（包括套菜）
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishSeries();

        /// <summary>
        /// 取得菜品列表
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishs();

        /// <summary>
        /// 取得菜品快速索引
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishCodeIndex();

        /// <summary>
        /// 取得菜品组
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishGroups();

        /// <summary>
        /// 取得菜品规格
        /// </summary>
        /// <returns></returns>
        ReturnModel GetDishSpecs();

        /// <summary>
        /// 取得退菜原因
        /// </summary>
        /// <returns></returns>
        ReturnModel GetReturnDishReason();

        /// <summary>
        /// 取得菜品及做法下拉信息
        /// </summary>
        /// <returns></returns>
        ReturnModel GetSpecialInfo();
    }
}
