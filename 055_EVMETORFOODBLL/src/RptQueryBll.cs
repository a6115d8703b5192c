using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// A pass-through facade over RptQueryDal. Each report method hands the query filter entity and
    /// the paging model straight to the data layer method of the same name and returns its
    /// DataTable unchanged. Filtering, paging and empty results are decided entirely below this
    /// class.
    /// </summary>
    public class RptQueryBll
    {
        /// <summary>
        /// Each RptQueryBll instance owns its own data layer object, created when the instance is
        /// constructed. It is never replaced afterwards.
        /// </summary>
        private RptQueryDal _rptQueryDal = new RptQueryDal();

        /// <summary>
        /// The reports this line's RptQueryDal lacks stand in line A's (031), on the same tables.
        /// </summary>
        private EVMETOR.Renbenor.DAL.RptQueryDal _lineARptQueryDal = new EVMETOR.Renbenor.DAL.RptQueryDal();

        /// <summary>
        /// Runs a line A report with this line's paging model: order, page and totals go across,
        /// and the rows, row count and sums come back.
        /// </summary>
        private static DataTable ByLineA(PagingDataModel dataModel, System.Func<EVMETOR.Renbenor.Model.PagingDataModel, DataTable> query)
        {
            EVMETOR.Renbenor.Model.PagingDataModel lineA = new EVMETOR.Renbenor.Model.PagingDataModel
            {
                OrderStr = dataModel.DefaultOrder,
                ColSortStr = dataModel.CustomOrder,
                PageIndex = dataModel.PageIndex,
                PageSize = dataModel.PageSize,
                GeAllData = dataModel.GeAllData,
                DicSum = dataModel.DicSum
            };
            DataTable dt = query(lineA);
            dataModel.RowCount = lineA.RowCount;
            dataModel.ResultDt = lineA.ResultDt;
            dataModel.DicSum = lineA.DicSum;
            return dt;
        }
        #region 会员报表控件

        #region 会员储值消耗统计(YHCX004)/ 会员售卡充值明细(YHCX005)/ 分类充值汇总(YHCX006)/ 会员积分统计(YHCX033) 控件

        /// <summary>
        /// 会员储值消耗统计(YHCX004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipTendCardConsumeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipTendCardConsumeRecord(model, dataModel);
        }

        /// <summary>
        /// 会员售卡充值明细(YHCX005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipTendCardRechargeRecord(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipTendCardRechargeRecord(model, dataModel);
        }

        /// <summary>
        /// 分类充值汇总(YHCX006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemRechargeSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemRechargeSummary(model, dataModel);
        }

        #endregion

        #region 20150307

        /// <summary>
        /// 会员积分统计(YHCX033)-------根据会员卡号获取会员信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipAlive(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipAlive(model, dataModel);
        }

        /// <summary>
        /// 会员积分统计(YHCX033)-------会员积分统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSaleSumary(model, dataModel);
        }

        #endregion

        #region 会员营业汇总(YHCX001)/ 会员商品汇总(YHCX002)/ 会员商品明细(YHCX003)/ 会员销售员商品汇总(YHCX007)控件

        /// <summary>
        /// 会员营业汇总(YHCX001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipItemSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipItemSaleSumary(model, dataModel);
        }

        /// <summary>
        /// 会员商品汇总(YHCX002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipItemSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipItemSaleDetail(model, dataModel);
        }

        /// <summary>
        /// 会员商品明细(YHCX003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerItemSummary(model, dataModel);
        }

        /// <summary>
        /// 会员销售员商品汇总(YHCX007)------品牌
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerBrandSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerBrandSummary(model, dataModel);
        }

        /// <summary>
        /// 会员销售员商品汇总(YHCX007)------分类
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerClsSummary(model, dataModel);
        }

        /// <summary>
        /// 会员销售员商品汇总(YHCX007)------商品
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerSavSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerSavSummary(model, dataModel);
        }

        /// <summary>
        /// 会员销售员商品汇总(YHCX007)----职务(柜组)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSalerDutySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipSalerDutySummary(model, dataModel);
        }

        #endregion

        #region 会员积分查询(YHCX008)控件

        /// <summary>
        /// 会员积分查询(YHCX008)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipBonusPointsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipBonusPointsQuery(model, dataModel);
        }

        #endregion

        #region 会员核销提现查询(YHCX010)控件

        /// <summary>
        /// 会员核销提现查询(YHCX010)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipIntegralExchangeQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipIntegralExchangeQuery(model, dataModel);
        }

        #endregion

        #region 会员充值记录(YHCX012)

        /// <summary>
        /// 会员充值记录(YHCX012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipRechargeRecordsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipRechargeRecordsQuery(model, dataModel);
        }

        #endregion

        #region 会员充值付款查询(YHCX013)

        /// <summary>
        /// 会员充值付款查询(YHCX013)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipRechargePaidQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetVipRechargePaidQuery(model, dataModel);
        }

        #endregion

        #region 会员积分活动明细(YHCX011)

        /// <summary>
        /// 获取会员积分活动明细数据
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipProjectDetail(string cardId)
        {
            // This takes a card id instead of the filter entity, so this result is not paged by
            // this layer.
            return _rptQueryDal.GetVipProjectDetail(cardId);
        }

        #endregion

        #endregion

        #region 客户往来报表控件

        #region 亮冻周期查询(WLBB012)控件

        /// <summary>
        /// 亮冻周期查询(WLBB012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusDueExpire(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusDueExpire(model, dataModel);
        }

        #endregion

        #region 往来欠款汇总(WLBB001)/往来欠款明细(WLBB002)/往来发生明细(WLBB003)/往来收款明细(WLBB004)/往来付款明细(WLBB005)/往来费用明细(WLBB006)控件

        /// <summary>
        /// 往来欠款汇总(WLBB001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPayableSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPayableSummary(model, dataModel);
        }

        /// <summary>
        /// 往来欠款明细(WLBB002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPayableDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPayableDetail(model, dataModel);
        }

        /// <summary>
        /// 往来发生明细(WLBB003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRecpayDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRecpayDetail(model, dataModel);
        }

        /// <summary>
        /// 往来收款明细(WLBB004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusPaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusPaidDetail(model, dataModel);
        }

        /// <summary>
        /// 往来费用明细(WLBB006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusChargeDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusChargeDetail(model, dataModel);
        }

        #endregion

        #region 往来发生合计(WLBB007)/往来收款合计(WLBB008)/往来付款合计(WLBB009)/往来费用合计(WLBB010)控件

        /// <summary>
        /// 往来发生合计(WLBB007)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRecpayDetailByCus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRecpayDetailByCus(model, dataModel);
        }

        /// <summary>
        /// 往来收款合计(WLBB008)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimCusRepaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimCusRepaidDetail(model, dataModel);
        }

        #endregion

        #region 应付账款明细(WLBB019)/费用分析表(WLBB021)/部门费用统计(WLBB022)控件

        /// <summary>
        /// 应付账款明细(WLBB019)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimAoDetail(model, dataModel);
        }

        /// <summary>
        /// 费用分析表(WLBB021)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoAnalysis(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimAoAnalysis(model, dataModel);
        }

        /// <summary>
        /// 部门费用统计(WLBB022)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetFimAoBranch(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetFimAoBranch(model, dataModel);
        }

        #endregion

        #endregion

        #region 批发单据报表控件

        #region 客户销售汇总(PFBB001)/商品销售汇总(PFBB002)/销售员销售汇总(PFBB003)/品牌销售汇总(PFBB004)控件

        /// <summary>
        /// 客户销售汇总(PFBB001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSaleSumary(model, dataModel);
        }

        /// <summary>
        /// 商品销售汇总(PFBB002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusItemSumary(model, dataModel);
        }

        /// <summary>
        /// 销售员销售汇总(PFBB003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSalerSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSalerSumary(model, dataModel);
        }

        /// <summary>
        /// 品牌销售汇总(PFBB004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusPpSumary(model, dataModel);
        }

        #endregion

        #region 销售单据汇总(PFBB005)

        /// <summary>
        /// 销售单据汇总(PFBB005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusSheetSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusSheetSumary(model, dataModel);
        }

        #endregion

        #region 批发销售明细(PFBB006)

        /// <summary>
        /// 批发销售明细(PFBB006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusItemDetail(model, dataModel);
        }

        #endregion

        #region 销售地区统计(PFBB009)

        /// <summary>
        /// 销售地区统计(PFBB009)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmCusAreaSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmCusAreaSumary(model, dataModel);
        }

        #endregion

        #region 经营（商品）成本核算(PFBB010)/经营（商品）成本核算(PFBB011)/品牌经营汇总(PFBB012)/分类经营汇总(PFBB013)控件

        /// <summary>
        /// 经营（商品）成本核算(PFBB010)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommSumary(model, dataModel);
        }

        /// <summary>
        /// 经营（商品）成本核算(PFBB011)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommDetail(model, dataModel);
        }

        /// <summary>
        /// 品牌经营汇总(PFBB012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommPpSummary(model, dataModel);
        }

        /// <summary>
        /// 分类经营汇总(PFBB013)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmOperCommClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmOperCommClsSummary(model, dataModel);
        }

        #endregion

        #region 批发销售汇总(PFBB014)/批发销售分类毛利汇总(PFBB015)/批发销售明细(PFBB016)控件

        /// <summary>
        /// 批发销售汇总(PFBB014)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleSummary(model, dataModel);
        }

        /// <summary>
        /// 批发销售分类毛利汇总(PFBB015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmSaleClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleClsSummary(model, dataModel);
        }

        /// <summary>
        /// 批发销售明细(PFBB016)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetWsmSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetWsmSaleDetail(model, dataModel);
        }

        #endregion

        #endregion

        #region 配货报表控件

        #region 配货追踪明细(PH002)

        /// <summary>
        /// 配货追踪明细(PH002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenishTraceDetailList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishTraceDetailList(model, dataModel);
        }

        #endregion

        #region 配货商品汇总(PH005)/配货分类汇总(PH006)/配货店铺汇总(PH007)/配货单据汇总(PH009)/配货大类汇总(PH010)/配货出库状态汇总(PH020)

        /// <summary>
        /// 配货商品汇总(PH005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemHZ(model, dataModel);
        }

        /// <summary>
        /// 配货分类汇总(PH006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetClsHZ(model, dataModel);
        }

        /// <summary>
        /// 配货店铺汇总(PH007)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBranchHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBranchHZ(model, dataModel);
        }

        /// <summary>
        /// 配货单据汇总(PH009)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSheetHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetSheetHZ(model, dataModel);
        }

        /// <summary>
        /// 配货大类汇总(PH010)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBigClsHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBigClsHZ(model, dataModel);
        }

        /// <summary>
        /// 配货出库状态汇总(PH020)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetOutStateHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetOutStateHZ(model, dataModel);
        }

        #endregion

        #region 配货出入库分析(PH011)

        /// <summary>
        /// 配货出入库分析(PH011)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenisAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenisAnalyse(model, dataModel);
        }

        #endregion

        #region 商品出入库统计(PH012)

        /// <summary>
        /// 商品出入库统计(PH012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemAnalyse(model, dataModel);
        }

        #endregion

        #region 店铺出入库统计(PH013)

        /// <summary>
        /// 店铺出入库统计(PH013)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetBranchAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetBranchAnalyse(model, dataModel);
        }

        #endregion

        #region 分类出入库统计(PH014)

        /// <summary>
        /// 分类出入库统计(PH014)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetClsAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetClsAnalyse(model, dataModel);
        }

        #endregion

        #region 商品配货明细(PH015)

        /// <summary>
        /// 商品配货明细(PH015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenishDetails(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishDetails(model, dataModel);
        }

        #endregion

        #region 单据流转状态(PH017)

        /// <summary>
        /// 单据流转状态(PH017)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetDYSheetState(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetDYSheetState(model, dataModel);
        }

        #endregion

        #region 商品调入统计(PH019)

        /// <summary>
        /// 商品调入统计(PH019)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetInItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetInItemAnalyse(model, dataModel);
        }

        #endregion

        #region 配货追踪单据(PH004)
        /// <summary>
        /// 配货追踪单据(PH004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetReplenishTraceStore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetReplenishTraceStore(model, dataModel);
        }
        #endregion

        #endregion

        #region 监控查询控件

        #region 报警信息列表(JKCX002)

        /// <summary>
        /// 报警信息列表(JKCX002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetDcmDIAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return ByLineA(dataModel, lineA => _lineARptQueryDal.GetDcmDIAlarm(model, lineA));
        }

        #endregion

        #region 系统管理日志(XTCX001)/ POS日志查询(XTCX002)报表

        #region POS日志查询(XTCX002)

        /// <summary>
        /// POS日志查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSysPosLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return ByLineA(dataModel, lineA => _lineARptQueryDal.GetSysPosLog(model, lineA));
        }

        #endregion

        #region 系统管理日志(XTCX001)

        /// <summary>
        /// 系统管理日志(XTCX001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetSysLog(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return ByLineA(dataModel, lineA => _lineARptQueryDal.GetSysLog(model, lineA));
        }

        #endregion


        #endregion

        #region dj_item

        /// <summary>
        /// GetItemList
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemList(model, dataModel);
        }

        #endregion


        #endregion

        #region 库存管理报表控件

        #region 商品库存汇总(KCGL001)/商品价值汇总(KCGL014)控件

        /// <summary>
        /// 商品库存汇总(KCGL001)/商品价值汇总(KCGL014)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // One method backs both the quantity report KCGL001 and the value report KCGL014. Any
            // difference between them has to come from the filter entity, not from this layer.
            return _rptQueryDal.GetStmItemSumary(model, dataModel);
        }

        #endregion

        #region 分类库存汇总(KCGL002)/分类价值汇总(KCGL015)控件

        /// <summary>
        /// 分类库存汇总(KCGL002)/分类价值汇总(KCGL015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This is shared by KCGL002 and KCGL015 in the same way as the item summary above.
            return _rptQueryDal.GetStmClsSumary(model, dataModel);
        }

        /// <summary>
        /// 库存收发统计(KCGL003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmIOSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmIOSumary(model, dataModel);
        }

        /// <summary>
        /// 库存收发明细(KCGL012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmIODetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmIODetail(model, dataModel);
        }

        /// <summary>
        /// 大类库存汇总(KCGL004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmBigClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmBigClsSumary(model, dataModel);
        }

        /// <summary>
        /// 品牌库存汇总(KCGL005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPpSumary(model, dataModel);
        }

        /// <summary>
        /// 商品收发存统计(KCGL013)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmItemSumaryE(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmItemSumaryE(model, dataModel);
        }

        /// <summary>
        /// 商品库存预警(KCGL006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmStockAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmStockAlarm(model, dataModel);
        }

        /// <summary>
        /// 商品负库存预警(KCGL007)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmStockMinus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmStockMinus(model, dataModel);
        }

        /// <summary>
        /// 商品盘点差异统计(KCGL024)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemSummary(model, dataModel);
        }

        /// <summary>
        /// 分类盘点差异统计(KCGL025)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDClsSummary(model, dataModel);
        }

        /// <summary>
        /// 盘点差异明细(KCGL026)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemDetail(model, dataModel);
        }

        /// <summary>
        /// 盘点商品差异汇总(KCGL016)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDiff(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemDiff(model, dataModel);
        }
        #endregion

        #endregion

        #region 商品价格管理报表控件

        #region 商品价格调订汇总(SPGG004)/分类价格调订汇总(SPGG005)/品牌价格调订汇总(SPGG006)控件

        /// <summary>
        /// 大类盘点差异统计(KCGL027)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDBigClsSummary(model, dataModel);
        }

        /// <summary>
        /// 品牌盘点差异统计(KCGL028)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDPpSummary(model, dataModel);
        }

        /// <summary>
        /// 商品货损汇总(KCGL017)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSeep(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemSeep(model, dataModel);
        }

        /// <summary>
        /// 商品盘点盈亏汇总(KCGL018)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemMore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPDItemMore(model, dataModel);
        }

        /// <summary>
        /// 商品价格调订汇总(SPGG004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPmItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPmItemSummary(model, dataModel);
        }

        /// <summary>
        /// 商品价格调订明细(SPGG015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPmItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetStmPmItemDetail(model, dataModel);
        }

        #endregion

        #endregion

        #region 零售流水与支付

        #region 零售流水(LSBB001)

        /// <summary>
        /// 零售流水(LSBB001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSaleFlow(model, dataModel);
        }

        #endregion

        #region 支付信息(LSBB021)

        /// <summary>
        /// 支付信息(LSBB021)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPayFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPayFlow(model, dataModel);
        }

        #endregion

        #endregion

        #region 零售流水 弹出窗体 控件

        /// <summary>
        /// 获取门店详情
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetBranchInfo(string branchNo)
        {
            // A single lookup by branch number, used by the sale flow popup window.
            return _lineARptQueryDal.GetBranchInfo(branchNo);
        }

        /// <summary>
        /// 获取销售流水记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleflowList(string branchNo, string FlowNo)
        {
            // This goes to the branch and flow number overload of GetMivotorSaleFlow, not the paged
            // report overload. It returns the lines of one sale for the popup window.
            return _rptQueryDal.GetMivotorSaleFlow(branchNo, FlowNo);
        }

        /// <summary>
        /// 获取支付流水记录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetPayflowList(string branchNo, string FlowNo)
        {
            // This goes to the branch and flow number overload of GetMivotorPayFlow. It returns the
            // payments of one sale rather than the paged report.
            return _rptQueryDal.GetMivotorPayFlow(branchNo, FlowNo);
        }

        #endregion

        #region 小票打印机

        /// <summary>
        /// 获取零售小票打印机
        /// </summary>
        /// <param name="prinerName"></param>
        /// <returns></returns>
        public DataTable GetPosPrinter(string prinerName)
        {
            // A lookup by printer name. The argument is passed through as given.
            return _lineARptQueryDal.GetPosPrinter(prinerName);
        }

        /// <summary>
        /// 获取营业员名称
        /// </summary>
        /// <param name="saleMan"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan, string branchNo)
        {
            string saleManName = string.Empty;

            // The data layer does the lookup by salesperson code and branch. Only the first
            // returned row is read, so if a code matches several rows, the first one the data
            // layer returns wins.
            DataTable dtSale = this._rptQueryDal.GetSaleManInfo(saleMan, branchNo);
            // A null table and an empty table are handled the same way. Both fall through to the
            // fallback below instead of throwing.
            if (dtSale != null && dtSale.Rows.Count > 0)
            {
                DataRow row = dtSale.Rows[0];
                // SIString.TryStr converts the cell to a string, so a DBNull sale_name gives
                // whatever that helper returns for it rather than an exception.
                saleManName = SIString.TryStr(row["sale_name"]);
            }
            else
            {
                // Reached only when no row was found. Here saleMan must not be null, because Trim
                // is called on it. Surrounding spaces are ignored, so " 9999 " still matches.
                if (saleMan.Trim().Equals("9999"))
                {
                    // The code 9999 has no salesperson row of its own, so it gets this fixed
                    // display name. Any other unknown code returns an empty string.
                    saleManName = "默认营业员";
                }
            }

            // This is never null. It is the stored name, the fixed name for 9999, or string.Empty.
            return saleManName;
        }

        #endregion

        #region 零售订货销退查询(LSBB003)

        /// <summary>
        /// 零售订货销退查询(LSBB003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOrderBack(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderBack(model, dataModel);
        }

        #endregion

        #region 零售订货查询(LSBB004)

        /// <summary>
        /// Same pass-through shape as the other reports. The filters and paging are applied by the
        /// data layer.
        /// </summary>
        public DataTable GetMivotorOrderQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderQuery(model, dataModel);
        }

        #endregion

        #region 零售临时流水查询(LSBB005)

        /// <summary>
        /// 零售临时流水查询(LSBB005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorTempSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorTempSaleFlow(model, dataModel);
        }

        #endregion

        #region 无换货查询(LSBB006)

        /// <summary>
        /// 无换货查询(LSBB006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNonExchange(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNonExchange(model, dataModel);
        }

        #endregion

        #region 订金收退查询(LSBB007)

        /// <summary>
        /// 订金收退查询(LSBB007)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOrderGoodsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOrderGoodsQuery(model, dataModel);
        }

        #endregion

        #region 零售支付汇总(LSBB008)/零售操作员支付汇总(LSBB009)/零售营业员支付汇总(LSBB010)/零售每日支付监控(LSBB011)/零售支付明细查询(LSBB012)/零售支付统计图(LSBB013)控件

        /// <summary>
        /// 零售操作员支付汇总(LSBB009)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorOperPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorOperPay(model, dataModel);
        }

        /// <summary>
        /// 零售营业员支付汇总(LSBB010)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerPay(model, dataModel);
        }

        /// <summary>
        /// 零售支付汇总(LSBB008)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPay(model, dataModel);
        }

        /// <summary>
        /// 零售每日支付监控(LSBB011)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorDayPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorDayPay(model, dataModel);
        }

        /// <summary>
        /// 零售支付明细查询(LSBB012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPOSPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPOSPay(model, dataModel);
        }

        #endregion

        #region 商品销售汇总(LSBB013)/商品门店汇总(LSBB022)/商品分类汇总(LSBB014)/分类门店汇总(LSBB023)/大类汇总(LSBB015)/门店汇总(LSBB016)/特货历史查询(LSBB017)控件

        /// <summary>
        /// 商品销售汇总(LSBB013)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemSummary(model, dataModel);
        }

        /// <summary>
        /// 商品门店汇总(LSBB022)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorItemBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemBranchSummary(model, dataModel);
        }

        /// <summary>
        /// 商品分类汇总(LSBB014)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorItemClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorItemClsSummary(model, dataModel);
        }

        /// <summary>
        /// 分类门店汇总(LSBB023)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorClsBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorClsBranchSummary(model, dataModel);
        }

        /// <summary>
        /// 大类汇总(LSBB015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBigClsSummary(model, dataModel);
        }

        /// <summary>
        /// 门店汇总(LSBB016)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBranchSummary(model, dataModel);
        }

        /// <summary>
        /// 特货历史查询(LSBB017)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecQuery(model, dataModel);
        }

        #endregion

        #region 品牌分类销售分析(LSBB044)/品牌门店销售分析(LSBB045)控件

        /// <summary>
        /// 品牌分类销售分析(LSBB044)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecClsPp(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecClsPp(model, dataModel);
        }

        /// <summary>
        /// 品牌门店销售分析(LSBB045)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecDm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecDm(model, dataModel);
        }

        /// <summary>
        /// 商品档案信息分析(LSBB045)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSpecPm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSpecPm(model, dataModel);
        }
        #endregion

        #region 促销查询

        #region 促销优惠统计(CXYH001)/促销活动统计(CXYH002)/品牌促销活动统计(CXYH003)/门店促销优惠统计(CXYH004)/门店促销活动统计(CXYH005)/门店品牌促销统计(CXYH006)/促销优惠明细表(CXYH007)/促销活动明细表(CXYH008)/促销活动品牌明细表(CXYH009)/分类促销活动统计(CXYH016)/分类门店促销优惠统计(CXYH017)/分类门店促销活动统计(CXYH018)控件

        /// <summary>
        /// 促销优惠统计(CXYH001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorProjectQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorProjectQuery(model, dataModel);
        }

        /// <summary>
        /// 门店促销活动统计(CXYH005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteQuery(model, dataModel);
        }

        /// <summary>
        /// 促销活动主题统计(CXYH025)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteHistoryQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteHistoryQuery(model, dataModel);
        }

        /// <summary>
        /// 促销活动统计(CXYH002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfCls(model, dataModel);
        }
        /// <summary>
        /// 特惠活动统计(CXYH019)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfSpe(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfSpe(model, dataModel);
        }

        /// <summary>
        /// 品牌促销活动统计(CXYH003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorPromoteSummaryOfPro(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorPromoteSummaryOfPro(model, dataModel);
        }

        #endregion

        #endregion

        #region 营业汇总分析

        #region 营业员商品销量分析(YYJZ003)/营业员品牌汇总(YYJZ004)/营业员分类汇总(YYJZ006)/营业员营业汇总(YYJZ007)控件

        /// <summary>
        /// 营业员商品销量分析(YYJZ003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerItemCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerItemCommSummary(model, dataModel);
        }

        /// <summary>
        /// 营业员商品销量明细(YYJZ016)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerItemCommDetail(model, dataModel);
        }

        /// <summary>
        /// 营业员品牌汇总(YYJZ004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerPpCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerPpCommSummary(model, dataModel);
        }

        /// <summary>
        /// 营业员会员卡汇总(YYJZ005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerVipCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerVipCommSummary(model, dataModel);
        }

        /// <summary>
        /// 营业员会员卡明细(YYJZ017)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerVipCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerVipCommDetail(model, dataModel);
        }

        /// <summary>
        /// 营业员分类汇总(YYJZ006)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerClsCommSummary(model, dataModel);
        }

        /// <summary>
        /// 营业员分类明细(YYJZ018)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerClsCommDetail(model, dataModel);
        }

        /// <summary>
        /// 营业员营业汇总(YYJZ007)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerCommSummary(model, dataModel);
        }

        #endregion

        #region 营业员分类汇总(YYJZ009)

        /// <summary>
        /// 营业员分类汇总(YYJZ009)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorSalerClsCommSummaryEx(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorSalerClsCommSummaryEx(model, dataModel);
        }

        #endregion

        #region 零售小时分析(YYJZ008)/ 小票分析(YYJZ010) / 分类分析(YYJZ011)控件

        /// <summary>
        /// 零售小时分(YYJZ008)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorHourAnalyzeByBill(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorHourAnalyzeByBill(model, dataModel);
        }

        /// <summary>
        /// 分类分析(YYJZ011)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorHourAnalyzeByCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorHourAnalyzeByCls(model, dataModel);
        }

        #endregion

        #region 超低折扣统计(YYJZ015)控件

        /// <summary>
        /// 超低折扣汇总(YYJZ015)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKSummary(model, dataModel);
        }

        #endregion

        #region 零售缴款记录(LSBB025)
        /// <summary>
        /// 零售缴款记录(LSBB025)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorJkRecords(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorJkRecords(model, dataModel);
        }
        #endregion

        #region 低折扣核准统计(YYJZ012)/低折扣核准明细(YYJZ014)控件

        /// <summary>
        /// 低折扣核准统计(YYJZ012)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKDaySummary(model, dataModel);
        }

        /// <summary>
        /// 低折扣核准明细(YYJZ014)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorCDKDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorCDKDay(model, dataModel);
        }

        #endregion

        #endregion

        #region 商品资料控件
        /// <summary>
        /// 商品基本信息(SPZL001)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfo(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemInfo(model, dataModel);
        }

        /// <summary>
        /// 商品条码信息(SPZL002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemBarcode(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemBarcode(model, dataModel);
        }

        /// <summary>
        /// 商品价格信息(SPZL003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemPrice(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetItemPrice(model, dataModel);
        }
       
        #endregion

        #region 毛利汇总分析

        #region 商品毛利汇总分析(MLHZ005)

        /// <summary>
        /// 商品毛利汇总分析(MLHZ005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitItem(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitItem(model, dataModel);
        }

        #endregion

        #region 分类毛利汇总(MLHZ004)

        /// <summary>
        /// 分类毛利汇总(MLHZ004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitCls(model, dataModel);
        }

        #endregion

        #region 品牌毛利汇总(MLHZ003)

        /// <summary>
        /// 品牌毛利汇总(MLHZ003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitBrand(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitBrand(model, dataModel);
        }

        #endregion

        #region 每日毛利分析(MLHZ002)

        /// <summary>
        /// 每日毛利分析(MLHZ002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorGrossProfitDay(model, dataModel);
        }

        #endregion

        #endregion

        #region 品牌销售汇总(LSBB018)

        /// <summary>
        /// 品牌销售汇总(LSBB018)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorBrandSaleSummary(model, dataModel);
        }

        #endregion

        #region 销售员提成

        /// <summary>
        /// 销售员商品提成汇总(WSLT002)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerCommSummary(model, dataModel);
        }

        /// <summary>
        /// 销售员商品提成明细(WSLT005)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerItemCommDetail(model, dataModel);
        }

        /// <summary>
        /// 销售员品牌提成汇总(WSLT003)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerBrandCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerBrandCommSummary(model, dataModel);
        }

        /// <summary>
        /// 销售员分类提成汇总(WSLT004)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorNewSalerClsCommSummary(model, dataModel);
        }
        #endregion

        #region 外卖流水
        /// <summary>
        /// 外卖流水(LSBB026)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorDeliverySaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return _rptQueryDal.GetMivotorDeliverySaleFlow(model, dataModel);
        }
        #endregion
    }
}
