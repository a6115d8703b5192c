/*
 * Declares queries that return dish data, and dish series and type listings, as untyped
 * DataTables.
 */
using System.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface ITakeAwayDishSelectService
    {
        /// <summary>
        /// Takes a level, serino, name-or-number text, type and branch. The returned columns are
        /// not fixed by this contract.
        /// </summary>
        DataTable GetLoaclDish(int level, string serino, string dishNameOrNo, string type, string branchNo);
        /// <summary>
        /// 获取菜品所有系列和类型
        /// </summary>
        /// <returns></returns>
        System.Data.DataTable GetSeriesAndTypes();
        /// <summary>
        /// 获用套餐取菜品系列细类
        /// </summary>
        /// <returns></returns>
        System.Data.DataTable GetSeriesAndTypesTao();
    }
}
