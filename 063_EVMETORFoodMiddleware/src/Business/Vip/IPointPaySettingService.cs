using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// Contract for paying with points: dish type choice, branch rules and branch dish rules, each
    /// with master and detail queries.
    /// </summary>
    public interface IPointPaySettingService
    {
        /// <summary>
        /// 菜品类型选择保存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string SavePointPayDishTypeSelectData(WebRequestModel request);

        /// <summary>
        /// 获取菜品类型数据
        /// </summary>
        /// <returns></returns>
        object GetPointPayDishTypeData();
        /// <summary>
        /// 删除菜品类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string DeletePointPayDishType(WebRequestModel request);

        /// <summary>
        /// 获取门店规则设置数据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        PointPayBranchRuleModel GetPointPayBranchRuleModel(string sheetNo);

        /// <summary>
        /// 门店规则数据操作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel BranchRuleDoAction(WebRequestModel request);

        /// <summary>
        /// 查询门店规则主数据列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryBranchRulesMasterData(WebRequestModel request);

        /// <summary>
        /// 查询门店规则细数据列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryBranchRulesDetail(WebRequestModel request);

        /// <summary>
        /// 门店菜品行为规则数据操作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel BanchDishRuleDoAction(WebRequestModel request);

        /// <summary>
        /// 获取门店菜品规则设置数据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        PointPayBranchRuleModel GetPointPayBranchDishRuleModel(string sheetNo);

        /// <summary>
        /// 查询门店菜品规则主数据列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryBranchDishRulesMasterData(WebRequestModel request);

        /// <summary>
        /// 查询门店门店平台查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryBranchDishRulesBranchDetail(WebRequestModel request);
        /// <summary>
        /// 查询门店菜品规则细数据列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryBranchDishRulesDetail(WebRequestModel request);

        /// <summary>
        /// Returns the branch list for the form choosing which branches a rule covers.
        /// </summary>
        object GetBranchList(WebRequestModel request);
    }
}
