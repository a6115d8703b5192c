/*
 * Declares the online takeaway contract. It covers branch binding and cancellation, dish relation
 * lookup and saving, takeaway order and abnormal-order handling, equity binding, several Get,
 * Consume and Cancel groups, ticket-use settings, and stock upload. Most Sx operations take a
 * WebRequestModel and return a raw string. Lookups mostly return DataTable. The DY regions return
 * WebResponseModel or typed lists, so callers handle three result styles.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.OnlineBusiness
{
    public interface IOnlineTakeOutService
    {
        /// <summary>
        /// Both filters are optional parameters, so the method can be called with no arguments or
        /// with only a businessType.
        /// </summary>
        DataTable QueryBindBranch(string businessType = "", string branchNo = "");
        DataTable QueryOnlineDish(WebRequestModel requestParameter);

        /// <summary>
        /// AutoDishRelation returns a DataTable, while SaveDishRelation returns only a bool, so the
        /// save gives a pass or fail without rows.
        /// </summary>
        DataTable AutoDishRelation(WebRequestModel requestParameter);

        bool SaveDishRelation(WebRequestModel requestParameter);

        DataTable GetDishRelationData(string businessType);

        /// <summary>
        /// GetBranchBindList defaults businessType to "0", whereas GetDishRelationData requires the
        /// caller to supply it.
        /// </summary>
        DataTable GetBranchBindList(string businessType = "0");

        /// <summary>
        /// Binding takes the local branchno together with a PoiId. The cancel below is keyed by
        /// online_branchno instead, so the caller needs the online-side value to undo a bind.
        /// </summary>
        string BranchAccreditBind(string businessType, string branchno, string PoiId);

        string BranchAccreditCancel(string businessType, string online_branchno);

        string GetWaiMaiShopid();

        /// <summary>
        /// Both validation methods, this one and ValidWCT3Url, report through a returned string
        /// rather than a bool or WebResponseModel.
        /// </summary>
        string ValidWaimaiUrl(string title, string url2);

        /// <summary>
        /// 返回外卖订单处理结果
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string SxTakeAwayOrderOper(WebRequestModel requestParameter);

        /// <summary>
        /// 返回外卖异常订单
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string SxTakeAwayGetAbnormalOrderList(WebRequestModel requestParameter);

        /// <summary>
        /// 插入外卖异常订单处理结果
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string SxTakeAwayWriteAbnormalOrder(WebRequestModel requestParameter);

        /// <summary>
        /// 查询商家权益列表
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string GetEquityList(WebRequestModel requestParameter);

        /// <summary>
        /// 绑定商家权益
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string SaveEquityBind(WebRequestModel requestParameter);

        /// <summary>
        /// The MTC group is the first of three Get, Consume and Cancel triplets, alongside Coupon
        /// and MTZ. All nine methods share the same WebRequestModel-in, string-out signature.
        /// </summary>
        string SxTakeAwayGetMTCData(WebRequestModel requestParameter);

        string SxTakeAwayConsumeMTC(WebRequestModel requestParameter);

        string SxTakeAwayCancelMTC(WebRequestModel requestParameter);

        /// <summary>
        /// The Coupon triplet mirrors the MTC one above, with identical parameter and return types.
        /// </summary>
        string SxTakeAwayGetCouponData(WebRequestModel requestParameter);

        string SxTakeAwayConsumeCoupon(WebRequestModel requestParameter);

        string SxTakeAwayCancelCoupon(WebRequestModel requestParameter);

        /// <summary>
        /// The MTZ triplet again uses the same Get, Consume and Cancel shape.
        /// </summary>
        string SxTakeAwayGetMTZData(WebRequestModel requestParameter);

        string SxTakeAwayConsumeMTZ(WebRequestModel requestParameter);

        string SxTakeAwayCancelMTZ(WebRequestModel requestParameter);

        /// <summary>
        /// QueryMTQDishUse and SaveMTQDishUse form a read and write pair over the same request
        /// type, both returning strings.
        /// </summary>
        string QueryMTQDishUse(WebRequestModel requestParameter);

        string SaveMTQDishUse(WebRequestModel requestParameter);

        string ValidWCT3Url(string id, string name);

        /// <summary>
        /// Unlike the other Sx operations, this one takes explicit branchno, begin and end values
        /// instead of a WebRequestModel.
        /// </summary>
        string SxTakeAwayGetReportSummary(string branchno, DateTime begin, DateTime end);
        /// <summary>
        /// Ties one branchNo to a single wxDeliveryShopId per call.
        /// </summary>
        WebResponseModel SaveWxDeliveryShopId(string branchNo, string wxDeliveryShopId);
        #region 抖音关联门店信息
        /// <summary>
        /// DY branch relations are saved as a whole list in one call. GetDYBranchRelation returns
        /// the same DYBranchRelationModel type, so a fetched list can be edited and passed back
        /// here.
        /// </summary>
        WebResponseModel SaveDYBranchRelation(List<DYBranchRelationModel> list);
        /// <summary>
        /// The accountid parameter is optional.
        /// </summary>
        WebResponseModel GetDYOnlineBranchData(string accountid="");

        List<DYBranchRelationModel> GetDYBranchRelation(string key_code, bool isShowNoMap);
        #endregion

        #region 抖音优惠券设置

        /// <summary>
        /// Each of the four ticket-use operations takes a tickettype argument, so reads and writes
        /// for one kind of setting must pass the same value.
        /// </summary>
        WebResponseModel GetOnlineTicketUse(string key_code, string tickettype);
        /// <summary>
        /// SaveOnlineTicketUse takes a list of masters and SaveOnlineTicketUseSingle takes one.
        /// Delete identifies a record by both flowid and ticketid.
        /// </summary>
        WebResponseModel SaveOnlineTicketUse(List<OnlineTicketUseModel> masters, string tickettype);
        WebResponseModel SaveOnlineTicketUseSingle(OnlineTicketUseModel master, string tickettype);
        WebResponseModel DeleteOnlineTicketUse(int flowid, string ticketid, string tickettype);

        /// <summary>
        /// 获取抖音菜品关联的系列
        /// </summary>
        /// <returns></returns>
        List<KeyValueModel> GetDishSeriesList();
        #endregion
        #region 抖音上传门店库存数据

        /// <summary>
        /// 抖音上传门店库存数据
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        string SxTakeAwayUploadStock(WebRequestModel requestParameter);

        /// <summary>
        /// 保存门店库存下载连接处理方式
        /// </summary>
        /// <param name="businessType"></param>
        /// <param name="branchno"></param>
        /// <param name="stockflag"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchStockFlag(string businessType, string branchno, string stockflag);
        /// <summary>
        /// 保存门店重置库存标记方式
        /// </summary>
        /// <param name="businessType"></param>
        /// <param name="branchno"></param>
        /// <param name="stockflag"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchResetStockFlag(string businessType, string branchno, string stockflag);
        #endregion
    }
}
