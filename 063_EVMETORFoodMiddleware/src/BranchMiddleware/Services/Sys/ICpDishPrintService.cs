/*
 * Declares the contract for dish-to-station print settings: a query filtered by class number,
 * filter text and level, and two saves that each take a list and report success as a bool.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// 接口：出品菜品对应设置
    /// </summary>
    public interface ICpDishPrintService
    {
        List<CpDishPrintModel> QueryCpDishPrint(string clsNo, string strfilter, int level);

        /// <summary>
        /// Takes a list of CpDishPrintModel, unlike the single-model SaveProject in
        /// ICpProjectService.
        /// </summary>
        bool SaveProject(List<CpDishPrintModel> project);
        /// <summary>
        /// 直接保存菜品出料设置
        /// </summary>
        /// <param name="listDish"></param>
        /// <returns></returns>
        bool SaveDishOut(List<DishOutModel> listDish);
    }
}
