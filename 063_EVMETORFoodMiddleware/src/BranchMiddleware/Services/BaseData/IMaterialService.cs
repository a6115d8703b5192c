using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// Contract for stock materials: search, purchase and stock pricing, downloads to the branch,
    /// and expiry label handling.
    /// </summary>
    public interface IMaterialService
    {
        #region 物资检索
        /// <summary>
        /// Returns purchase prices for a material scope at one branch as a raw DataTable.
        /// </summary>
        DataTable GetPurPricePart(string MaterialScope, string BranchNo);
        /// <summary>
        /// Returns the most recent purchase prices for a material scope, narrowed to one branch and
        /// one provider.
        /// </summary>
        DataTable GetLatestPurPrice(string MaterialScope, string BranchNO, string ProviderNO);

        /// <summary>
        /// 查询物资数据
        /// </summary>
        /// <param name="seriesNo">物资系列</param>
        /// <param name="typeNo">物资类别</param>
        /// <param name="condiction">查询条件：用户在检索框里输的条件</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="isSelectByMaterialNo">是否使用物资等于查询（目前叫货是用的物资系列等于查询）</param>
        /// <param name="providerNo">供应链编号：包括门店、中央厨房、供应链总仓、供应商</param>
        /// <param name="priceFlag1">定价方式：包括定存到和永不过期</param>
        /// <param name="priceFlag2">定价方式：包括定价和浮动</param>
        /// <param name="showAllMaterial">是否展示所有物资：true展示所有的 false只展示门店常用的</param>

        /// <param name="topRows">返回的数量：0不限制，>0则返回topRows条数据</param>
        /// <returns></returns>
        IList<MaterialModel> QueryMaterial(string seriesNo, string typeNo, string condiction, string branchNo,
                                                  bool isSelectByMaterialNo = false, string providerNo = "",
                                                  string priceFlag1 = "", string priceFlag2 = "",
                                                  bool showAllMaterial = true, int topRows = 0);

        /// <summary>
        /// 查询盘点日期区间内物资
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        IList<MaterialModel> QueryMaterialSection(string branchNO, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 查询物资的定价
        /// </summary>
        /// <param name="list"></param>
        /// <param name="providerNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialDataZB(IList<MaterialModel> list, string providerNo, string branchNo);

        /// <summary>
        /// 查询物资的定价
        /// </summary>
        /// <param name="list"></param>
        /// <param name="providerNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<VoucherPurDetailModel> GetMaterialDataZBE(IList<VoucherPurDetailModel> list, string providerNo, string branchNo);

        /// <summary>
        /// 查询物资的定价
        /// </summary>
        /// <param name="list"></param>
        /// <param name="providerNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<VoucherDetailModel> GetMaterialDataZBE2(IList<VoucherDetailModel> list, string providerNo, string branchNo);

        /// <summary>
        /// 查询单个物资的定价
        /// </summary>
        /// <param name="materialNO"></param>
        /// <param name="providerNO"></param>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        decimal GetPurPriceSingle(string materialNO, string providerNO, string branchNO);
        #endregion

        /// <summary>
        /// 查询物资的定价
        /// </summary>
        /// <param name="list"></param>
        /// <param name="providerNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<VoucherPurDetailModel> GetMaterialDataZBSetP(IList<VoucherPurDetailModel> list, string providerNo, string branchNo);

        /// <summary>
        /// 获取物资库存计价规则
        /// </summary>
        /// <returns></returns>
        string GetStockPriceState();

        /// <summary>
        /// 获取物资系列
        /// </summary>
        /// <returns></returns>
        IList<MaterialSeriesModel> GetMaterialSeries();

        /// <summary>
        ///  查询配送价格列表
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        IList<MaterialModel> GetBranchDeliveryPrice(string branchNO);

        /// <summary>
        /// 根据指定条件查询物资可盘点物资列表（实时库存中考虑初始化库存）
        /// </summary>
        /// <param name="seriesNo"></param>
        /// <param name="typeNo"></param>
        /// <param name="condiction"></param>
        /// <returns></returns>
        IList<MaterialModel> QueryMaterialCouldCheck(string seriesNo, string typeNo, string condiction, string deptNo);
        #region 免扣减操作期初盘点相关变动(需求号：122521)
        /// <summary>
        /// Reads the stock quantity of one material at a branch; deptNO defaults to "00" when no
        /// department is given.
        /// </summary>
        decimal GetStockQty(string branchNo, string materialNo, string deptNO = "00");
        #endregion

        /// <summary>
        /// 读库存价格
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="materialNo"></param>
        /// <returns>21123 当前库存单价计算方式 0-移动平均 1-期初库存</returns>
        decimal GetStockPrice(string branchNo, string materialNo);

        /// <summary>
        /// 获取库存价格列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns>21123 当前库存单价计算方式 0-移动平均 1-期初库存</returns>
        IList<MaterialModel> GetStockPriceList(string branchNo);

        /// <summary>
        /// 获取菜品系列
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishSeries();

        /// <summary>
        /// 查询门店物资下载列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialDownloadModel> GetMaterialDownloadList(string branchno);

        /// <summary>
        /// 门店下载物资列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPrice1();

        /// <summary>
        /// 门店下载物资列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialPrice2(string branchNo, string flag = "F");

        /// <summary>
        /// 门店下载物资的物资税率的列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialTaxRateList(string materialNos);

        /// <summary>
        /// 门店下载物资的物资税率的列表
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetMaterialTaxRateList2(string materialNos,string providerNO);

        /// <summary>
        /// 获取所有物资
        /// </summary>
        /// <returns></returns>
        IList<MaterialModel> GetExistsMaterial();
        /// <summary>
        /// 雷达有效期标签
        /// 取得雷达有效期标签集合
        /// </summary>
        /// <returns></returns>
        List<MaterialLabelValidModel> GetMaterialLabelValidList(MaterialLabelValidQueryModel queryModel, ref string msg);
        /// <summary>
        /// 雷达有效期标签
        /// 保存标签信息
        /// </summary>
        /// <returns></returns>
        bool SaveMaterialLabelValid(MaterialLabelValidModel model, ref string msg);
        /// <summary>
        /// 雷达有效期标签
        /// 更新标签状态
        /// </summary>
        /// <returns></returns>
        bool UpdateMaterialLabelValidState(MaterialLabelValidModel model, ref string msg);
        /// <summary>
        /// 雷达有效期标签
        /// 外围标签打印
        /// </summary>
        /// <returns></returns>
        bool PrintMaterialLabelValid(MaterialLabelValidModel model, ref string msg);
        /// <summary>
        /// 雷达有效期标签
        /// 获取门店即将预警的物资总数
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        int GetBranchMaterialLabelWarnCount(string branchno);
        /// <summary>
        /// 雷达有效期标签
        /// 通过类别获取日志标签原因
        /// </summary>
        /// <param name="typeno"></param>
        /// <returns></returns>
        List<CommonKeyValueModel> GetReasonByType(string typeno);
    }
}
