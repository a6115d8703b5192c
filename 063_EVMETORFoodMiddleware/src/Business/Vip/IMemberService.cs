using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Vip;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// Member service contract: lookup, create, edit and delete of members, card issuing,
    /// franchisee accounts and the member analysis reports.
    /// </summary>
    public interface IMemberService
    {
        /// <summary>
        /// Searches members by the request filters; GetAllMember is the unfiltered-style
        /// counterpart.
        /// </summary>
        IList<VipMemberModel> FindMember(WebRequestModel parameter);

        /// <summary>
        /// Loads every member for import processing rather than for a paged list.
        /// </summary>
        IList<VipMemberModel> GetAllMember_ImportData();

        /// <summary>
        /// Returns only member numbers; useful for checking duplicates before a bulk add.
        /// </summary>
        IList<string> GetAllMemberno();

        /// <summary>
        /// Adds the whole list in one call, and the outcome comes back as one response.
        /// </summary>
        WebResponseModel AddMemberList(List<VipMemberModel> modelList);

        /// <summary>
        /// Writes member info and amounts in one call; the dictionary lists member numbers to
        /// delete as part of the same call.
        /// </summary>
        WebResponseModel AddMemberInfoAndAmtList(List<VipMemberModel> modelList, Dictionary<string, string> deleteMemberNoList);
        IList<VipMemberModel> GetAllMember(WebRequestModel parameter);

        /// <summary>
        /// Looks members up by a single string key, not a request model.
        /// </summary>
        IList<VipMemberModel> GetPMMember(string mn);

        /// <summary>
        /// Lists members for the distribution screen; SaveMemberByDistribution stores what is
        /// picked there.
        /// </summary>
        IList<VipMemberModel> GetAllMemberByDistribution(WebRequestModel parameter);

        /// <summary>
        /// The operation argument tells the save which distribution change to apply to the member
        /// and beneficial owner.
        /// </summary>
        WebResponseModel SaveMemberByDistribution(string vch_member, string beneficialOwner, string Typeno, string operation);

        /// <summary>
        /// Returns the members already chosen for distribution.
        /// </summary>
        IList<VipMemberModel> GetDistributionSelected(WebRequestModel parameter);
        /// <summary>
        /// Single member by number; GetMemberInfo2 has the same signature, so both stay callable.
        /// </summary>
        VipMemberModel GetMemberInfo(string memberNo);

        /// <summary>
        /// Same input as GetMemberInfo; callers choose which one to use.
        /// </summary>
        VipMemberModel GetMemberInfo2(string memberNo);


        /// <summary>
        /// The isExact flag picks exact or loose card matching, and isValid limits results to valid
        /// cards.
        /// </summary>
        List<VipMemberModel> GetMultMember(string cardID, bool isExact, bool isValid);
        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="vip"></param>
        [LogAttribute]
        WebResponseModel DeleteMember(VipMemberModel vip);
        /// <summary>
        /// 添加会员
        /// </summary>
        /// <param name="model"></param>
        [LogAttribute]
        WebResponseModel AddMember(VipMemberModel model);
        /// <summary>
        /// 修改会员基本信息
        /// </summary>
        /// <param name="vip"></param>
        [LogAttribute]
        WebResponseModel ModifyMemberInfo(string guid, VipMemberModel vip);
        /// <summary>
        /// 卡推荐人设置
        /// </summary>
        /// <returns></returns>
        List<VipMemberSaleModel> GetSale();

        /// <summary>
        /// 卡推荐人设置
        /// </summary>
        /// <returns></returns>
        WebResponseModel SaveSaleSetting(List<VipMemberSaleModel> list);
        /// <summary>
        /// Saves a batch member-creation setting; SendMultMember issues the cards for it.
        /// </summary>
        WebResponseModel SaveAddMultMember(MultMemberSetting setting);
        /// <summary>
        /// Issues cards for a batch member setting.
        /// </summary>
        WebResponseModel SendMultMember(MultMemberSetting setting);
        /// <summary>
        /// Sets a member password from a request model.
        /// </summary>
        WebResponseModel SetPassWord(WebRequestModel parameter);
        /// <summary>
        /// The computer argument records which workstation issued the card; the New variant takes
        /// the same inputs.
        /// </summary>
        WebResponseModel SendCardSave(VipMemberModel vip, string computer);
        /// <summary>
        /// Same inputs as SendCardSave.
        /// </summary>
        WebResponseModel SendCardSaveNew(VipMemberModel vip, string computer);
        /// <summary>
        /// Returns the card balance model; the tool service version returns it as a string.
        /// </summary>
        VipMemberCuramountModel GetCardCuramount(string memberNo);

        /// <summary>
        /// Deposit gift settings given as money.
        /// </summary>
        List<VipTypeDepositModel> GetGiftMoney();
        /// <summary>
        /// Deposit gift settings given as points.
        /// </summary>
        List<VipTypeDepositModel> GetGiftIntegral();
        /// <summary>
        /// 获取门店充值汇总
        /// </summary>
        /// <returns></returns>
        DataTable GetBranchRecharge(string BranchNo);
        /// <summary>
        /// 会员生日提醒
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        object BirthdayRemind(WebRequestModel parameter);

        /// <summary>
        /// 会员到期提醒
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        object ExpiryDateRemind(WebRequestModel parameter);

        /// <summary>
        /// 增长会员
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object GainsMemberReport(WebRequestModel parameter);
        /// <summary>
        /// 忠实会员
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object LoyalMemberReport(WebRequestModel parameter);
        /// <summary>
        /// 流失会员
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object LoseMemberReport(WebRequestModel parameter);
        /// <summary>
        /// 偏好会员
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object LoveMemberReport(WebRequestModel parameter);
        /// <summary>
        /// 获取菜品系列
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetDishSeries();
        /// <summary>
        /// 获取区域
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetBranchArea();
        /// <summary>
        /// 获取菜品类别
        /// </summary>
        /// <param name="serieNo"></param>
        /// <returns></returns>
        IList<DishTypeModel> GetDishTypes(string serieNo);
        /// <summary>
        /// 获取区域类别
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetBranchAreaType(string AreaNo);
        /// <summary>
        /// 获取菜品
        /// </summary>
        /// <returns></returns>
        IList<DishModel> GetDishs();
        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="isAllType"></param>
        /// <returns></returns>
        IList<VipMemberTypeModel> GetMemberTypes(bool isAllType = false);

        /// <summary>
        /// IBS会员报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        object IBSMemberReport(WebRequestModel parameter);

        /// <summary>
        /// IBS会员报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        object IBSMemberReportNew(WebRequestModel parameter);

        /// <summary>
        /// DPA会员报表
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        DataTable DPAMemberReport(WebRequestModel parameter);

        /// <summary>
        /// 关怀会员
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object CaredMemberReport(WebRequestModel parameter);
        /// <summary>
        /// 会员状态变更
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object QueryMemberStatusChangeOperationReportInfo(WebRequestModel parameter);

        /// <summary>
        /// 积分统计表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object ScoreStatisticsReport(WebRequestModel parameter);

        /// <summary>
        /// 会员储值报表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object MemberStoredValueReport(WebRequestModel parameter);

        /// <summary>
        /// 储蓄送卡转换记录
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        object TransitionReport(WebRequestModel parameter);

        /// <summary>
        /// Builds the recharge print data for a member number.
        /// </summary>
        RecargePrintModel GetRechargePring(string memberNo);

        /// <summary>
        /// 读卡
        /// </summary>
        /// <param name="no"></param>
        /// <param name="isExact"></param>
        /// <param name="isValid"></param>
        /// <param name="isCardflag"></param>
        /// <param name="isState"></param>
        /// <returns></returns>
        WebResponseModel GetReadCardModel(string no, bool isExact, bool isValid, bool isCardflag, bool isState);


        /// <summary>
        /// Returns a plain bool, while IsCardNoRepeat and IsExists wrap their result in a response
        /// model.
        /// </summary>
        bool IsHandPhoneNumRepeat(VipMemberModel model);

        /// <summary>
        /// 验证卡号
        /// </summary>
        /// <param name="model"></param>
        WebResponseModel IsCardNoRepeat(VipMemberModel model); 
        /// <summary>
        /// 验证手机号是否存在
        /// </summary>
        /// <param name="model"></param>
        WebResponseModel IsExists(VipMemberModel model);  

        /// <summary>
        /// Moves a member record according to the request; the outcome comes back as a response
        /// model.
        /// </summary>
        WebResponseModel TransferVIP(WebRequestModel request); 




        /// <summary>
        /// The dur argument gives the length of the span, counted from the business date.
        /// </summary>
        object GetMemberIndexData(DateTime bussnessDate,int dur);

        /// <summary>
        /// Chart data covering dayLength days around the business date.
        /// </summary>
        DataTable MemberIndexChartData(DateTime bussnessDate,int dayLength);


        /// <summary>
        /// 查询客户信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        List<GuestModel> QueryGuestInfo(WebRequestModel parameter);

        /// <summary>
        /// 导入客户信息
        /// </summary>
        /// <param name="guestList"></param>
        /// <returns></returns>
        WebResponseModel ImportDataToGuest(List<GuestModel> guestList, int excelRowCnt);

        /// <summary>
        /// 注册加盟商账号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel AddFranchisees(MemberIndependentFranchiseesModel model);

        /// <summary>
        /// 修改加盟商信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        WebResponseModel UpdateFranchisees(MemberIndependentFranchiseesModel model);

        /// <summary>
        /// 查询加盟商列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryFranchiseesList(WebRequestModel request);

        /// <summary>
        /// 加盟商登陆
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryFranchiseesListForLogin(WebRequestModel request);

        /// <summary>
        /// 根据编号查询加盟商
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        MemberIndependentFranchiseesModel QueryFranchiseesByNo(string no);

        /// <summary>
        /// 添加会员和保存会员保密界面批量处理
        /// </summary>
        /// <param name="requestParameter"></param>
        string SaveEditMultMember(WebRequestModel requestParameter);

        #region 全选获取会员
        /// <summary>
        /// 获取全部会员(仅后台-列表使用)
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns>
        IList<VipMemberModel> GetSelectAllMember(WebRequestModel requestParameter);
        #endregion 全选获取会员

        /// <summary>
        /// Returns an integer status for the card type setting check.
        /// </summary>
        int CheckVipCardTpeSetting();
    }
}
