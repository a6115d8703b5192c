using System.Data;

namespace EVMETOR.Middleware.Services.Pos
{
    /// <summary>
    /// Contract for searching local dishes when mapping them to online delivery dishes.
    /// </summary>
    public interface ITakeAwayDishSelectService
    {
        /// <summary>
        /// 获取本地菜品
        /// </summary>
        /// <param name="level">菜品级别</param>
        /// <param name="serino">菜系</param>
        /// <param name="dishNameOrNo">菜品名称或者菜品编号</param>
        /// <param name="type">大类</param>
        /// <param name="branchNo">品牌店号</param>
        /// <returns></returns>
        DataTable GetLoaclDish(int level, string serino, string dishNameOrNo, string type, string branchNo);
        /// <summary>
        /// 取菜系和大类
        /// </summary>
        /// <returns></returns>
        DataTable GetSeriesAndTypes();

        /// <summary>
        /// Variant of GetSeriesAndTypes with the Tao suffix. The shape of the returned table is set
        /// by its implementation.
        /// </summary>
        DataTable GetSeriesAndTypesTao();
    }
}
