/*
 * Declares the Vip business contract for dish-ticket and coupon reports, member search, marketing
 * tags, registration marketing plans and share-gift schemes. Nearly all queries and reports take a
 * WebRequestModel and return a plain object, so callers must know the concrete shape each
 * implementation returns. Writes return WebResponseModel, and a few lookups return ADO.NET
 * DataTable or DataSet. The contract declares no call order and no shared state between members.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.MemberMarketing;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IMemberTicketService
    {
        object GetItemsByTicketno(WebRequestModel parameter);

        object DishTicketReport4(WebRequestModel parameter);

        object DishTicketReport3(WebRequestModel parameter);

        object DishTicketReport2(WebRequestModel parameter);

        object DishTicketReport2Better(WebRequestModel parameter);

        object DishTicketReport1(WebRequestModel parameter);

        object CouponAnalysis(WebRequestModel parameter);

        object MemberAnalysis(WebRequestModel parameter);

        object FindMember(WebRequestModel parameter);

        object FindMemberNew(WebRequestModel parameter);

        object FindMemberNewPM(WebRequestModel parameter);

        /// <summary>
        /// Unlike the surrounding queries, this takes its two keys as plain strings rather than a
        /// WebRequestModel.
        /// </summary>
        object GetPower(string parentID, string systemType);

        DataTable GetMarketingMembers(string markingTagNo);
        /// <summary>
        /// The DataSet variants can carry several result tables, unlike the single DataTable above.
        /// Which tables they hold and in what order is fixed only by the implementation.
        /// </summary>
        DataSet GetMarketingMembersNew(string markingTagNo);
        DataSet GetMarketingMembersNewPM(string markingTagNo);

        object TicketSummaryReport(WebRequestModel parameter);

        object TicketDetailReport(WebRequestModel parameter);

        object TicketDetailReportNew(WebRequestModel parameter);

        object StopDZorCPTickets(WebRequestModel parameter);

        object EcouponReport(WebRequestModel parameter);

        WebResponseModel Save(WebRequestModel request);

        WebResponseModel SaveNew(WebRequestModel request);

        WebResponseModel SaveNewForImport(WebRequestModel request);

        /// <summary>
        /// Member numbers arrive as an array and every tag field as a string, so the compiler
        /// checks none of tagType or type. Their accepted values lie with the implementation.
        /// </summary>
        WebResponseModel ImportMember(string[] memberNOArry,  string tagType,  string tagName,string markingTagNo,string type);
        #region 菜品券
        object FindDishTickets(WebRequestModel parameter);

        /// <summary>
        /// Dates and flags are passed as strings, so parsing them and deciding what happens on
        /// empty or malformed values fall to the implementation.
        /// </summary>
        object FindDishTickets2(string parameter, string state, string BeginDate, string EndDate, string showStop);

        WebResponseModel SaveDishTickets(DishTicketModel model);

        WebResponseModel AuditDishTicket(string ticketNo);

        /// <summary>
        /// The state flag picks enable or disable in one call, whereas marketing tags use separate
        /// EnableTag and DisableTag methods.
        /// </summary>
        WebResponseModel EnableDishTicket(string ticketNo, bool state);

        WebResponseModel CancelDishTicket(string ticketNo);

        WebResponseModel UpdateDishTicket(DishTicketModel model);

        /// <summary>
        /// Returns untyped objects, while GetAllDishTicket below returns typed DishTicketModel
        /// items.
        /// </summary>
        IList<object> GetDishTicket();

        IList<DishTicketModel> GetAllDishTicket();

        WebResponseModel SendDishTicket(WebRequestModel request);

        object DishCouponReport(WebRequestModel parameter);
        #endregion

        DishTicketModel GetDishTicketByNo(string no);

        string GetMemberMarketingTagType(string type, string level);
        /// <summary>
        /// 获取营销标签数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetMarkingTagData(WebRequestModel request);
        object GetMarkingTagData2(WebRequestModel request);

        object GetMarkingTagListData(WebRequestModel request);
        object GetMarkingTagListDataNew(WebRequestModel request);

        WebResponseModel SaveMarkingTage(WebRequestModel parameter);
        /// <summary>
        /// Takes a SearchModel instead of the WebRequestModel used by SaveMarkingTage.
        /// </summary>
        WebResponseModel SaveMarkingTageNew(SearchModel parameter);
        /// <summary>
        /// 删除营销标签
        /// </summary>
        /// <param name="markingTagNo"></param>
        WebResponseModel DeleteMarkingTage(string markingTagNo);

        WebResponseModel EnableTag(string markingTagNo);

        WebResponseModel DisableTag(string markingTagNo);

        /// <summary>
        /// Several tag numbers arrive in one string rather than a list, so caller and
        /// implementation must agree on how they are joined.
        /// </summary>
        WebResponseModel DeleteMarkingTages(string markingTagNos);

        WebResponseModel UpdateMarkingTag(WebRequestModel parameter);

        WebResponseModel UpdateMarkingTagNew(WebRequestModel parameter);

        /// <summary>
        /// Returns a plain string rather than a model, so the caller must read it in whatever
        /// format the implementation writes.
        /// </summary>
        string QueryMarkingTagByMarkingTagNo(string markingTagNo);

        #region 小程序会员注册营销活动

        WebResponseModel SettingSmallProgramVipRegistMarkingPlan(WebRequestModel parameter);

        /// <summary>
        /// 获取会员注册营销计划
        /// </summary>
        /// <returns></returns>
        WebResponseModel GetSettingSmallProgramVipRegistMarkingPlan();
        #endregion

        /// <summary>
        /// 获取导入会员列表
        /// </summary>
        /// <param name="memberNos"></param>
        /// <returns></returns>
        DataTable GetImportMembers(IList<string> memberNos);

        #region 分享有礼

        /// <summary>
        /// 查询套餐信息
        /// </summary>
        /// <returns></returns>
        object QueryTicketSharePoliteData(WebRequestModel parameter);

        /// <summary>
        /// 查询套餐详情
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object QueryTicketSharePoliteDetial(WebRequestModel parameter);

        /// <summary>
        /// 分享动作
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object ShareDoAction(WebRequestModel parameter);

        /// <summary>
        /// 新分享动作
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object ShareDoActionNew(WebRequestModel parameter);

        /// <summary>
        /// 查询主方案和检查方案正常
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object FindShareProjectModel(WebRequestModel parameter);

        /// <summary>
        /// The New, Detail and DetailNew variants share one signature. Only the implementation
        /// tells them apart.
        /// </summary>
        object FindShareProjectModelNew(WebRequestModel parameter);

        object FindShareProjectModelDetail(WebRequestModel parameter);

        object FindShareProjectModelDetailNew(WebRequestModel parameter);

        /// <summary>
        /// 添加实物券或电子券
        /// </summary>
        /// <returns></returns>
        object SaveShareTicket(string protcetNo, string protectItemNo, string ticketType, SendDishTicketModel dishTicketModel, MemberTicketMasterModel eTicketModel, MemberTicketModel memberTicket);

        /// <summary>
        /// 删除分享有礼方案
        /// </summary>
        /// <param name="FlowId"></param>
        /// <param name="depositno"></param>
        /// <returns></returns>
        string DeleteShareProDetail(string FlowId, string depositno);

        /// <summary>
        /// Like the other share-gift queries, this returns an untyped object built from the
        /// request.
        /// </summary>
        object GetTicketSharePoliteReportData(WebRequestModel parameter);
        #endregion 

    }
}
