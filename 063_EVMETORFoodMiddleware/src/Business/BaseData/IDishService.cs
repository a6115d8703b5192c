using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Main dish contract: codes, specs, mobile-ordering must-order dishes, recipes, numbering
    /// rules, finance categories and branch dish links. Writes report their result through
    /// WebResponseModel.
    /// </summary>
    public interface IDishService
    {
        /// <summary>
        /// 获取所有菜品编码
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllDishNo();

        /// <summary>
        /// Returns dish codes only.
        /// </summary>
        IList<string> GetAllHasDefaultSpecDishNo();

        /// <summary>
        /// 获取所有参加微点餐的菜品编码
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllItemFlagYDishNo();

        /// <summary>
        /// 获取所有菜品SPEC属性为"1"编码和Spec
        /// </summary>
        /// <returns>(dish_no,-1或所有菜品编码集合)</returns>
        IList<string> GetAllHasDefaultSpecDishNoAndSpec();

        /// <summary>
        /// 获取所有菜品编码和菜品规格
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllDishNoAndSpec();



        /// <summary>
        /// ImportDishInfo and ImportDishSpecInfo bulk import dishes and specs, each returning one
        /// response for the batch.
        /// </summary>
        WebResponseModel ImportDishInfo(List<DishModel> modelList);

        WebResponseModel ImportDishSpecInfo(List<DishSpecModel> modelList);

        /// <summary>
        /// 批量获取菜品信息
        /// </summary>
        /// <returns></returns>
        IList<DishModel> FindDishNoPage(WebRequestModel parameter);

        /// <summary>
        /// Overload that filters by explicit CondictionRule items instead of a request model.
        /// </summary>
        IList<DishModel> FindDishNoPage(List<CondictionRule> rules);

        /// <summary>
        /// FindDish, FindDishWct and FindDishAll all take a request model and return dish models.
        /// </summary>
        IList<DishModel> FindDish(WebRequestModel parameter);

        IList<DishModel> FindDishWct(WebRequestModel parameter);

        /// <summary>
        /// Takes an extra ts string along with the request model.
        /// </summary>
        IList<DishModel> GetDishsBS(string ts, WebRequestModel parameter);
        IList<DishModel> FindDishAll(WebRequestModel parameter);
        /// <summary>
        /// 通过门店获取微餐厅必选菜品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<DishModel> GetWctMustDishData(string branchNo);
        /// <summary>
        /// 设置门店微餐厅必点菜
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
        WebResponseModel SetWctMustDishData(WebRequestModel parameter);

        /// <summary>
        /// 删除门店微餐厅必点菜
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel DeleteWctMustDishData(WebRequestModel parameter);

        /// <summary>
        /// 设置门店微餐厅必点菜(批量窗口编辑)
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
        WebResponseModel SettingWctCanDianSubType(string branchNo, string typeNos);
        /// <summary>
        /// 获取菜品子分类信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetDishSubTypeData(WebRequestModel parameter);

        /// <summary>
        /// 获取菜品中规格为空以及不为空的两种信息
        /// </summary>
        /// <param name="no">菜品编码</param>
        /// <param name="asSpec">是否存在菜品规格</param>
        /// <param name="suitFlag">是否套菜</param>
        /// <returns></returns>
        DishModel GetDishByNo(string no, bool asSpec, bool suitFlag = false);
        /// <summary>
        /// Same parameters and defaults as GetDishByNo.
        /// </summary>
        DishModel GetDishByNoNew(string no, bool asSpec, bool suitFlag = false);

        /// <summary>
        /// 通过门店和菜品编码获取菜品信息
        /// </summary>
        /// <param name="no"></param>
        /// <param name="branchNos"></param>
        /// <returns></returns>
        IList<DishModel> GetBranchDishByNo(string no, string branchNos);

        /// <summary>
        /// 检车门店菜品是否是新品
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <param name="branchNos"></param>
        /// <returns></returns>
        bool CheckBranchDish(string dishNo, string spec, string branchNos);

        /// <summary>
        /// 获取所有菜品原料类型集合信息
        /// </summary>
        /// <returns></returns>
        object GetAllMaterialSeries();

        /// <summary>
        /// Returns a string.
        /// </summary>
        string GetWctIsTest();

        /// <summary>
        /// franchisees_no defaults to the literal "00".
        /// </summary>
        string GetWctShopId(string franchisees_no = "00");
        /// <summary>
        /// 获取菜品原料系列以及对应原料类型
        /// </summary>
        /// <returns></returns>
        object GetMaterialSeriesAndType();

        /// <summary>
        /// Returns an untyped object, like GetMaterialSeriesAndType.
        /// </summary>
        object GetMemoCPSeriesAndType();


        /// <summary>
        /// ForEdit variant of GetMaterialSeriesAndType, also untyped.
        /// </summary>
        object GetMaterialSeriesAndTypeForEdit();

        /// <summary>
        /// 获取菜品系列以及对应菜品类型
        /// </summary>
        /// <param name="seriesNo"></param>
        /// <returns></returns>
        object GetDishSeriesAndType();

        /// <summary>
        /// ForEdit variant of GetDishSeriesAndType.
        /// </summary>
        object GetDishSeriesAndTypeForEdit();

        /// <summary>
        /// 获取对应原料类型
        /// </summary>
        /// <param name="seriesNo"></param>
        /// <returns></returns>
        object GetMaterialType(string seriesNo);

        /// <summary>
        /// 获取菜品原料单位集合
        /// </summary>
        /// <returns></returns>
        object GetMaterialUnit();

        /// <summary>
        /// 校验是否存在菜品配方
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        bool CheckDishMaterial(string dishNo);

        /// <summary>
        /// Takes the same dish number as CheckDishMaterial.
        /// </summary>
        bool CheckAutoDishMaterial(string dishNo);

        /// <summary>
        /// 效验是否是套菜
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        bool CheckDishSpec(string dishNo);

        /// <summary>
        /// 是否允许删除
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        WebResponseModel CheckDishUsed(string dishNo);

        /// <summary>
        /// 判断是否存在自定义编码规则
        /// </summary>
        /// <returns></returns>
        bool CheckRule();

        /// <summary>
        /// 删掉菜品规格信息
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DelSpec(string dishNo, string spec);
        /// <summary>
        /// Takes the same dish and spec pair as DelSpec but is not marked [Log].
        /// </summary>
        WebResponseModel DelSpecCheck(string dishNo, string spec);

        /// <summary>
        /// 通过编码规则生成菜品编码(网页端自动调用)
        /// </summary>
        /// <returns></returns>
        string CreateDishNo(WebRequestModel request);
        /// <summary>
        /// Parameterless overload of CreateDishNo.
        /// </summary>
        string CreateDishNo();
        /// <summary>
        /// 生成菜品编码(移动端自动调用)
        /// </summary>
        /// <param name="seriesNo"></param>
        /// <param name="typeNo"></param>
        /// <returns></returns>
        string MobileCreateDishNo(string seriesNo, string typeNo);
        /// <summary>
        /// 获取菜品编码规则
        /// </summary>
        /// <returns></returns>
        IList<RuleModel> GetRule();
        /// <summary>
        /// 删除菜品信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(WebRequestModel request);
        /// <summary>
        /// 更新菜品
        /// </summary>
        /// <param name="dishModel"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(DishModel dishModel);
        /// <summary>
        /// 保存菜品信息
        /// </summary>
        /// <param name="dishModel"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(DishModel dishModel);

        /// <summary>
        /// Variant of Add that takes the same DishModel but is not marked [Log].
        /// </summary>
        WebResponseModel AddDXB(DishModel dishModel);
        /// <summary>
        /// 导入菜品资料
        /// </summary>
        /// <param name="upLoadData">上传内容。</param>
        /// <returns>
        /// 成功:成功,沽菜:港菜
        ///</returns>
        [Log]
        WebResponseModel AddZG(List<Dictionary<string, object>> upLoadData);
        /// <summary>
        /// 菜品批量操作
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        WebResponseModel Batch(IList<DishStatusModel> list, DishStatusOtherModel other);
        /// <summary>
        /// 保存编码规则
        /// </summary>
        /// <param name="ruleModel"></param>
        /// <returns></returns>
        WebResponseModel SetRule(RuleModel ruleModel);
        /// <summary>
        /// 修改系列/类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WebResponseModel CodeAndType(WebRequestModel request);
        /// <summary>
        /// 获取菜品类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishType(int selectType);

        /// <summary>
        /// 查询菜品资料扫码点餐时需要展示的数据
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        DataTable FindSaoMaDishPic(WebRequestModel parameter);
        /// <summary>
        /// 获取门店待设置菜品分类信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="queryType">0=已添加,1=未添加,默认空为全量</param>
        /// <returns></returns>
        string GetWctSettingDishSubType(string branchNo, string queryType="");

        /// <summary>
        /// 获取菜品父类别
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GetDishParentTypeData(WebRequestModel parameter);
        /// <summary>
        /// 检测新增菜品编码是否重复
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        WebResponseModel CheckDishNo(string dishNo);
        /// <summary>
        /// 检测新增菜品名称是否重复
        /// </summary>
        /// <param name="dishName"></param>
        /// <returns></returns>
        WebResponseModel CheckDishName(string dishName);
        /// <summary>
        /// 设置备点菜菜品
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel SetWctWmMustDishData(WebRequestModel parameter);
        /// <summary>
        /// 获取备点菜菜品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<DishModel> GetWctWmMustDishData(string branchNo);
        /// <summary>
        /// 删除备点菜菜品
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel DeleteWctWmMustDishData(WebRequestModel parameter);

        /// <summary>
        /// Takes a branch number and type numbers as strings, with the same shape as
        /// SettingWctCanDianSubType.
        /// </summary>
        WebResponseModel SettingWctWmCanDianSubType(string branchNo, string typeNos);

        /// <summary>
        /// UpdateTypes, GetItemCustAttr and UpdateItemCustAttr return WebResponseModel, even the
        /// getter.
        /// </summary>
        WebResponseModel UpdateTypes(DishModel model);

        /// <summary>
        /// type and dishno are both strings.
        /// </summary>
        WebResponseModel GetItemCustAttr(string type, string dishno);

        /// <summary>
        /// Takes a CustAttrModel.
        /// </summary>
        WebResponseModel UpdateItemCustAttr(CustAttrModel model);

        /// <summary>
        /// 通过菜品编码批量获取信息
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        IList<DishModel> GetALLDishByNo(string[] nos);

        /// <summary>
        /// Materials are passed as a single string alongside the settings list.
        /// </summary>
        WebResponseModel SaveBatchUpdate(List<Setting> list, string materials);

        /// <summary>
        /// 获取菜品财务分类
        /// </summary>
        /// <returns></returns>
        IList<DishFinancialModel> GetFinancialData();
        /// <summary>
        /// 添加菜品财务分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddFinancial(DishFinancialModel model);
        /// <summary>
        /// 更新菜品财务分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel UpdateFinancial(DishFinancialModel model);
        /// <summary>
        /// 删除菜品财务分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel DeleteFinancial(DishFinancialModel model);

        /// <summary>
        /// Returns the count as a long.
        /// </summary>
        long GetDishCount();

        /// <summary>
        /// Same signature as IBranchInfoService.GetCurrUserEditPermission.
        /// </summary>
        List<int> GetCurrUserEditPermission(string userId);

        /// <summary>
        /// Filters dishes by branch number.
        /// </summary>
        IList<DishModel> GetAllDishs(string branchNo);

        /// <summary>
        /// Parameterless list of dish models.
        /// </summary>
        IList<DishModel> GetAllDishsByImport();

        /// <summary>
        /// SetBranchDish and DeleteBranchDish both take only a request model.
        /// </summary>
        WebResponseModel SetBranchDish(WebRequestModel request);

        WebResponseModel DeleteBranchDish(WebRequestModel request);

        /// <summary>
        /// Returns void, so the caller gets no result back.
        /// </summary>
        void UpdateDishPhoto(List<string> dishnos);
    }
}
