using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models.BaseData;
using System.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// 物料服务
    /// </summary>
    public interface IMaterialService
    {
        /// <summary>
        /// 获取所有物料编码
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialNo();
        /// <summary>
        /// 获取所有加工间部门编码
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllMaterialDeptNo();
        /// <summary>
        /// 批量增加物料
        /// </summary>
        /// <param name="modelList"></param>
        /// <returns></returns>
        WebResponseModel ImportMaterialInfo(List<Material> modelList);


        /// <summary>
        /// 获取所有物料
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetAllMaterialForPrint(WebRequestModel queryParameter = null);

        /// <summary>
        /// 获取所有物料
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetAllMaterial(WebRequestModel queryParameter = null);

        /// <summary>
        /// 获取所有物料进货价
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPurchasePrice(WebRequestModel queryParameter = null);

        /// <summary>
        /// 根据物料编码获取物料
        /// </summary>
        /// <param name="materialNo"></param>
        /// <returns></returns>
        MaterialModel GetMaterialByNo(string materialNo);
        /// <summary>
        /// 根据物料编码查找物料 
        /// </summary>
        /// <param name="materialNoArr"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialsByNo(string[] materialNoArr, string dcenterNo, string stockNo, bool showHalf);
        /// <summary>
        /// 根据物料编码查找物料 
        /// </summary>
        /// <param name="materialNoArr"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialsByNoOtherTypes(string[] materialNoArr, string dcenterNo, string stockNo, bool showHalf, string Type,string branchNoE="",string providerNo="");
        /// <summary>
        /// 根据物料编码查找物料（dc-branch）
        /// </summary>
        /// <param name="materialNoArr"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialsByNoOtherTypesProcess(string[] materialNoArr, string dcenterNo, string stockNo, bool showHalf, string Type, string branchNoE="", string providerNo="");
        /// <summary>
        /// 获取物料信息
        /// </summary>
        /// <param name="materialNoArr"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialsByNoStockInit(string[] materialNoArr);

        /// <summary>
        /// 验证物料名称和规格是否存在
        /// </summary>
        /// <param name="materialName"></param>
        /// <param name="spec"></param>
        /// <param name="materialNo"></param>
        /// <returns></returns>
        WebResponseModel CheckNameExist(string materialName, string spec, string materialNo);

        /// <summary>
        /// 增加物料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveMaterial(MaterialModel model);

        /// <summary>
        /// 修改物料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyMaterial(MaterialModel model);

        /// <summary>
        /// 删除物料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteMaterial(MaterialModel model);
        /// <summary>
        /// 获取新物料编码
        /// </summary>
        /// <param name="typeno"></param>
        /// <param name="seriesNo"></param>
        /// <param name="err_msg"></param>
        /// <returns></returns>
        string GetNewMaterialNo(string typeno, string seriesNo, out string err_msg);

        /// <summary>
        /// 批量修改物料所属大类、小类 、加工位置
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel UpdateTypes(MaterialModel model);

        /// <summary>
        /// 批量修改物料
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel batchUpdatePY(string Type, string DL, string XL, string isAll);

        /// <summary>
        /// 批量修改物料状态
        /// </summary>
        /// <returns></returns>
        [Log]
        WebResponseModel UpdateStates(List<Setting> list);

        /// <summary>
        /// 获取物料库存数量
        /// </summary>
        /// <param name="materialNo"></param>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        decimal GetMaterialInventory(string materialNo, string stockNo = "", System.DateTime? dateTime = null);

        /// <summary>
        /// 根据物料大类和物料类型取物料
        /// </summary>
        /// <param name="dept">大类 ,分隔</param>
        /// <param name="type">小类 ,分隔</param>
        /// <returns>物料列表</returns>
        IList<MaterialModel> GetMaterialStockData2(string dept, string type, string materialStr);
        /// <summary>
        /// 根据物料大类和物料类型取物料--没有分页
        /// </summary>
        /// <param name="request"></param>
        /// <returns>物料列表</returns>
        IList<MaterialModel> GetMaterialDataNoPage(WebRequestModel request);
        /// <summary>
        /// 根据物料大类和物料类型取物料
        /// </summary>
        /// <param name="request"></param>
        /// <returns>物料列表</returns>
        IList<MaterialModel> GetMaterialData(WebRequestModel request);

        /// <summary>
        /// 增加物料数据较WEB 这边优化
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialDataBetterLevel(WebRequestModel request);

        /// <summary>
        /// 获取物料的通用库存量，标准单价，配方用量，进货配送类型，通用仓库
        /// </summary>
        /// <param name="materialList"></param>
        /// <param name="dcNO"></param>
        /// <param name="deptno"></param>
        /// <returns></returns>
        DataTable GetStockPriceBatch(string materialList, string dcNO, string deptno);
        /// <summary>
        /// 根据物料大类和物料类型取物料--缓存相关的
        /// </summary>
        /// <param name="request"></param>
        /// <returns>物料列表</returns>
        IList<MaterialModelForCache> GetMaterialDataForCache(WebRequestModel request);


        /// <summary>
        /// Returns stock data for the given category and type filters plus a material string. dcNo
        /// defaults to an empty string, so a caller that leaves it out passes "" rather than null.
        /// Unlike GetMaterialStockData2, this overload takes the extra distribution centre
        /// argument. Keep the two in step when the filter format changes, because both accept the
        /// same dept, type and materialStr parameters.
        /// </summary>
        IList<MaterialModel> GetMaterialStockData(string dept, string type, string materialStr, string dcNo = "");

        /// <summary>
        /// Takes the same three filters as GetMaterialStockData, but without a distribution centre
        /// argument. The result is a typed MaterialModel list, so the quantity and price fields
        /// come back on the model rather than as loose columns.
        /// </summary>
        IList<MaterialModel> GetMaterialStockNumPrice(string dept, string type, string materialStr);

        /// <summary>
        /// Takes only a branch number and no category filters, so the result covers whatever the
        /// implementation associates with that one branch.
        /// </summary>
        IList<MaterialModel> GetStockPriceList(string branchNo);

        /// <summary>
        /// Returns an untyped DataTable for one branch. Callers depend on the column names the
        /// implementation produces, and the compiler will not flag a renamed column.
        /// </summary>
        DataTable GetMaterialBindBranchWarehouse(string branchNo);

        /// <summary>
        /// Takes a BranchNo argument, capitalised unlike the branchNo of its neighbours. Its result
        /// is an untyped DataTable, so column names form the contract with callers.
        /// </summary>
        DataTable GetDownloadMaterial(string BranchNo);

        /// <summary>
        /// A separate download query for the same BranchNo argument, also returning an untyped
        /// DataTable. Keep its columns consistent with whatever consumer reads it alongside
        /// GetDownloadMaterial.
        /// </summary>
        DataTable GetDownloadMaterialInfo(string BranchNo);
        /// <summary>
        /// 是否有品控分区权限
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        int isScopeEffective(string BranchNo);

        /// <summary>
        /// 品控分区,只绑定直送物料
        /// </summary>
        /// <param name="isDirect"></param>
        /// <returns></returns>
        DataTable GetDirectMaterial(string isDirect);

        /// <summary>
        /// 物料编码信息
        /// </summary>
        /// <returns></returns>
        DataTable GetMaterialNoInfo();
        /// <summary>
        /// 物料库存数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPurStockData(WebRequestModel request);

        /// <summary>
        /// 拼装查询数据
        /// </summary>
        /// <param name="materialData"></param>
        /// <param name="rqParas"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialData(IList<MaterialModel> materialData, WebRequestModel rqParas);

        /// <summary>
        /// 缓存专用
        /// 拼装查询数据
        /// </summary>
        /// <param name="materialData"></param>
        /// <param name="rqParas"></param>
        /// <returns></returns>
        IList<MaterialModelForCache> GetMaterialDataForCache(IList<MaterialModelForCache> materialData, WebRequestModel rqParas);
        /// <summary>
        /// 检查物料编码规则
        /// </summary>
        /// <returns></returns>
        bool CheckRule();
        /// <summary>
        /// 获取新物料编码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string CreateMaterialNo(WebRequestModel request);

        /// <summary>
        /// 获取规则
        /// </summary>
        IList<RuleModel> GetRule();

        /// <summary>
        /// 设置规则
        /// </summary>
        /// <param name="ruleModel"></param>
        WebResponseModel SetRule(RuleModel ruleModel);
        /// <summary>
        /// Takes a single dept argument and returns an untyped DataTable. Callers read columns by
        /// name, so changing the query's column list can break them without a compile error.
        /// </summary>
        DataTable GetMaterialSgelvesData(string dept);

        /// <summary>
        /// 获取所有采购物料信息
        /// </summary>
        /// <returns></returns>
        DataTable GetAllPurchaseMaterial();
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="list"></param>
        /// <param name="materials"></param>
        /// <returns></returns>
        WebResponseModel SaveBatchUpdate(List<Setting> list,string materials);

        /// <summary>
        /// Returns the count as a long, so callers should not narrow it to int without a range
        /// check.
        /// </summary>
        long GetMaterialCount();
    }
}
