using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Entities.OperatingManagement;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Dish distribution to branches: which dishes each branch receives, plus their order and
    /// on-shelf flags.
    /// </summary>
    public interface IDishDownloadService
    {
        /// <summary>
        /// 按门店编号查询菜品下传
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<DishDownload> GetDishDownloadListById(string branchNo);

        /// <summary>
        /// Unpaged, while FindDishDownloadList pages the same kind of result.
        /// </summary>
        IList<DishDownloadModel> GetAllList(WebRequestModel requestParameter);

        /// <summary>
        /// 菜品下传分页查询
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<DishDownloadModel> FindDishDownloadList(WebRequestModel requestParameter);

        /// <summary>
        /// 不分页查询菜品
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<DishModel> SelectDishDownNoPage(WebRequestModel requestParameter);

        /// <summary>
        /// Paged counterpart of SelectDishDownNoPage.
        /// </summary>
        IList<DishModel> SelectDishDown(WebRequestModel requestParameter);

        /// <summary>
        /// 按门店删除菜品下传
        /// </summary>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel DeleteAllDishDownloadPresents(List<string> branchList);

        /// <summary>
        /// 批量删除菜品
        /// </summary>
        [LogAttribute]
        WebResponseModel DeleteDishDownloadPresent(List<DishDownload> list);

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel Add(List<String> branchList,List<DishDownload> list);

        /// <summary>
        /// 按查询条件复制门店菜品
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sourceBranchId"></param>
        /// <returns></returns>
        [LogAttribute]
        WebResponseModel CopyBranchDish(List<string> list, string sourceBranchId);

        /// <summary>
        /// 批量修改下传信息
        /// </summary>
        /// <returns></returns>
        WebResponseModel BatchSave(WebRequestModel requestParameter);

        /// <summary>
        /// 菜品下传分页查询V2,为营运平台获取菜品上下柜状态，应客户需求新增;
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        [LogAttribute]
        IList<DishDownloadModel> FindDishDownloadListForOnShelvesManagement(WebRequestModel requestParameter);

        /// <summary>
        /// 根据门店组查询菜品
        /// </summary>
        /// <returns></returns>
        IList<DishDownload> GetDownloadDishByShopIds(string shopIds);

        /// <summary>
        /// 下传菜品数据排序-单个门店
        /// </summary>
        /// <returns></returns>
        WebResponseModel BranchDishOrderSave(WebRequestModel requestParameter);
        /// <summary>
        /// 下传菜品数据排序----多个门店
        /// </summary>
        /// <returns></returns>
        WebResponseModel CopyDishOrderSave(WebRequestModel requestParameter);

        /// <summary>
        /// 批量修改下传上柜状态
        /// </summary>
        /// <returns></returns>
        WebResponseModel UpdateBranchItemDownFlag(WebRequestModel requestParameter);
    }
}
