using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    /// <summary>
    /// Service contract for set meals. The first half works on head-office data; the "门店" region
    /// holds store-level counterparts that take the same argument shapes.
    /// </summary>
    public interface IDishSuitService
    {
        /// <summary>
        /// 查询套菜（菜品）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishModel> FindDishSuits(WebRequestModel request);

        /// <summary>
        /// 查询套菜子项
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitItemModel> FindSuitDetailsNew(WebRequestModel request);

        /// <summary>
        /// 查询套菜子项
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitModel> FindSuitDetails(WebRequestModel request);

        /// <summary>
        /// 查询主菜在哪些以它为食材的套菜
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitModel> FindDishInSuitDetails(WebRequestModel request);

        /// <summary>
        /// 根据套菜索引和套菜编号获取套菜中的子项
        /// </summary>
        /// <param name="suitNo"></param>
        /// <param name="suitIndex"></param>
        /// <returns></returns>
        DishSuitItemModel GetSuitSet(string suitNo, int suitIndex);

        /// <summary>
        /// 复制菜品套菜
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="targetDishNo"></param>
        /// <returns></returns>
        WebResponseModel CopySuitDetail(string dishNo, string targetDishNo);

        /// <summary>
        /// 添加套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddSuitSet(DishSuitItemModel suitSet);

        /// <summary>
        /// 修改套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifySuitSet(DishSuitItemModel suitSet);

        /// <summary>
        /// 删除套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteSuitSet(DishSuitItemModel suitSet);

        /// <summary>
        /// 保件某个套菜明细的所有子项信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSuitSet(WebRequestModel request);
    
        /// <summary>
        /// Newer variant of SaveSuitSet that takes the same request shape; which variant a page
        /// calls decides the save path.
        /// </summary>
        [Log]
        WebResponseModel SaveSuitSetNew(WebRequestModel request);

        #region 门店

        /// <summary>
        /// 门店查询套菜（菜品）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishModel> FindDishSuitsBranch(WebRequestModel request);

        /// <summary>
        /// 门店查询套菜子项
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitModel> FindSuitDetailsBranch(WebRequestModel request);

        /// <summary>
        /// 门店查询套菜子项
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitItemModel> FindSuitDetailsBranchNew(WebRequestModel request);

        /// <summary>
        /// 门店查询主菜在哪些以它为食材的套菜
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSuitModel> FindDishInSuitDetailsBranch(WebRequestModel request);

        /// <summary>
        /// 门店套菜子项
        /// </summary>
        /// <param name="suitNo"></param>
        /// <param name="suitIndex"></param>
        /// <returns></returns>
        DishSuitItemModel GetSuitSetBranch(string suitNo, int suitIndex);

        /// <summary>
        /// 门店添加套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddSuitSetBranch(DishSuitItemModel suitSet);

        /// <summary>
        /// 门店修改套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifySuitSetBranch(DishSuitItemModel suitSet);

        /// <summary>
        /// 门店删除套菜子项
        /// </summary>
        /// <param name="suitSet"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteSuitSetBranch(DishSuitItemModel suitSet);

        /// <summary>
        /// 门店保件某个套菜明细的所有子项信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSuitSetBranch(WebRequestModel request);

        /// <summary>
        /// Newer variant of SaveSuitSetBranch for store-level set meal items, with the same request
        /// shape.
        /// </summary>
        [Log]
        WebResponseModel SaveSuitSetBranchNew(WebRequestModel request);

        /// <summary>
        /// 门店套菜明细重新加载总部套菜明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel ReLoadZBSuitDetail(WebRequestModel request);
        
        /// <summary>
        /// 门店套菜明细重新加载总部套菜明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel ReLoadZBSuitDetailNew(WebRequestModel request);

        /// <summary>
        /// 保存套菜包含的子项(智能餐厅)
        /// </summary>
        /// <param name="sunitDishNo"></param>
        /// <param name="suitItemList"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSuitData(string sunitDishNo, List<DishSuitModel> suitItemList);

        /// <summary>
        /// 保存导入的套菜设置信息-总助菜品配置中的导入
        /// </summary>
        /// <param name="suitList"></param>
        /// <param name="err_msg"></param>
        /// <returns></returns>
        bool SaveSuitSetImport(List<DishSuitItemModel> suitList, out string err_msg);

        #endregion

        /// <summary>
        /// Loads every child item of one set dish by its dish number, without going through a
        /// WebRequestModel.
        /// </summary>
        IList<DishSuitItemModel> FindSuitDetailsBySuitDishNo(string suitDishNo);

        /// <summary>
        /// Store-level version of FindSuitDetailsBySuitDishNo; needs both the set dish number and
        /// the store number.
        /// </summary>
        IList<DishSuitItemModel> FindSuitDetailsBranchBySuitDishNo(string suitDishNo, string branchNo);

        /// <summary>
        /// Import save for store-level set meal items. A false return means the save did not go
        /// through, and err_msg then carries the reason to show the user.
        /// </summary>
        [Log]
        bool SaveSuitSetBranchByImport(string branchNo, List<DishSuitItemModel> suitList, out string err_msg);
    }
}
