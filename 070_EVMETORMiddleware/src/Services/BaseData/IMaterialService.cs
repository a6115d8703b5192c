using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Stm;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 原材料相关
    /// </summary>
    public interface IMaterialService
    {
        /// <summary>
        /// 获取原材料单价
        /// </summary>
        /// <param name="MaterialScope"></param>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        DataTable GetPurPricePart(string MaterialScope, string BranchNo);

        /// <summary>
        /// 获取原材料单价
        /// </summary>
        /// <param name="MaterialScope">原材料范围</param>
        /// <param name="BranchNO">门店编号</param>
        /// <param name="ProviderNO">供应商编号</param>
        /// <returns></returns>
        DataTable GetLatestPurPrice(string MaterialScope, string BranchNO, string ProviderNO);
        /// <summary>
        /// 查询原材料信息
        /// </summary>
        /// <param name="seriesNo">类别编号</param>
        /// <param name="typeNo">分类编号</param>
        /// <param name="condiction">原材料名称或者编号或者助记码</param>
        /// <param name="branchNo">分店编号</param>
        /// <param name="priceFlag1">是否有限价</param>
        /// <param name="priceFlag2">是否比较限价</param>
        /// <returns>原材料列表</returns>
        IList<MaterialModel> QueryMaterial(string seriesNo, string typeNo, string condiction, string branchNo,bool isSelectByMaterialNo = false, string providerNo = "", string priceFlag1 = "",string priceFlag2="", bool showAllMaterial = true,int topRows =0);
        /// <summary>
        /// 根据供应商编号和时间段查询原材料信息
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        IList<MaterialModel> QueryMaterialSection(string branchNO, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 获得原材料的预估供货价
        /// </summary>
        /// <param name="list">原材料列表</param>
        /// <param name="providerNo">供应商编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>原材料列表</returns>
        IList<MaterialModel> GetMaterialDataZB(IList<MaterialModel> list, string providerNo, string branchNo);
        /// <summary>
        /// 获得原材料的调出价格
        /// </summary>
        /// <param name="list">原材料列表</param>
        /// <param name="providerNo">供应商编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>原材料列表</returns>
        IList<VoucherPurDetailModel> GetMaterialDataZBE(IList<VoucherPurDetailModel> list, string providerNo, string branchNo);
        /// <summary>
        /// 获得原材料的调出价格
        /// </summary>
        /// <param name="list">原材料列表</param>
        /// <param name="providerNo">供应商编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>原材料列表</returns>
        IList<VoucherDetailModel> GetMaterialDataZBE2(IList<VoucherDetailModel> list, string providerNo, string branchNo);
        /// <summary>
        /// 获得原材料的预估供货价
        /// </summary>
        /// <param name="materialNO">原材料编号</param>
        /// <param name="providerNO">供应商编号</param>
        /// <param name="branchNO">门店编号</param>
        /// <returns>预估供货价</returns>
        decimal GetPurPriceSingle(string materialNO, string providerNO, string branchNO);
        /// <summary>
        /// 获得原材料的预估供货价
        /// </summary>
        /// <param name="list">原材料列表</param>
        /// <param name="providerNo">供应商编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>原材料列表</returns>
        IList<VoucherPurDetailModel> GetMaterialDataZBSetP(IList<VoucherPurDetailModel> list, string providerNo, string branchNo);
        /// <summary>
        /// 设置库存价格类型
        /// </summary>
        /// <returns></returns>
        string GetStockPriceState();

        /// <summary>
        /// 获得原材料类别列表
        /// </summary>
        /// <returns>原材料类别列表</returns>
        IList<MaterialSeriesModel> GetMaterialSeries();


        /// <summary>
        /// 获得原材料配送价
        /// </summary>
        /// <param name="branchNO">门店编号</param>
        /// <returns>原材料列表</returns>
        IList<MaterialModel> GetBranchDeliveryPrice(string branchNO);

        /// <summary>
        /// 查询原材料信息
        /// </summary>
        /// <param name="seriesNo">类别编号</param>
        /// <param name="typeNo">分类编号</param>
        /// <param name="condiction">原材料名称或者编号或者助记码</param>
        /// <param name="deptNo">部门编号</param>
        /// <returns>原材料列表</returns>
        IList<MaterialModel> QueryMaterialCouldCheck(string seriesNo, string typeNo, string condiction, string deptNo);

        /// <summary>
        /// 获得原料料库存数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="materialNo"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        decimal GetStockQty(string branchNo, string materialNo ,string deptNO = "00");
        /// <summary>
        /// 获得原材料库存价格
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="materialNo"></param>
        /// <returns></returns>
        decimal GetStockPrice(string branchNo, string materialNo);

        /// <summary>
        /// Returns stock prices for every material at the branch in one list, whereas GetStockPrice
        /// returns one material's price.
        /// </summary>
        IList<MaterialModel> GetStockPriceList(string branchNo);
        /// <summary>
        /// 获得原材料使用菜单列表
        /// </summary>
        /// <returns>菜品类别列表</returns>
        IList<DishSeriesModel> GetDishSeries();
        /// <summary>
        /// 获得原材料下载列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialDownloadModel> GetMaterialDownloadList(string branchno);

        /// <summary>
        /// 获取状态1的检验标准指标集合
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPrice1();
        /// <summary>
        /// 获取状态2的检验标准指标集合
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPrice2(string branchNo, string flag = "F");

        /// <summary>
        /// materialNos is a single string that carries several material numbers, so the caller must
        /// use the separator the implementation expects.
        /// </summary>
        IList<MaterialModel> GetMaterialTaxRateList(string materialNos);

        /// <summary>
        /// 获取供应商私有的原材料的下载配送价格
        /// </summary>
        /// <param name="materialNos"></param>
        /// <param name="providerNO"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialTaxRateList2(string materialNos, string providerNO);
        /// <summary>
        /// 获得现有的原料
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetExistsMaterial();
    }
}
