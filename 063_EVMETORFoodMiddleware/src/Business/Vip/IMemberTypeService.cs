/*
 * Declares member-type management: lookups filtered by type code and branch, add, modify and
 * delete, per-type deposit, integral, use, calc and count-dish settings, plus member upgrade,
 * count and recharge saves. The single-record add, modify and delete carry LogAttribute. Per-type
 * detail lookups are keyed by a typeno string.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    public interface IMemberTypeService
    {
        /// <summary>
        /// A call with no arguments passes type "0" and isTreeData false.
        /// </summary>
        IList<VipMemberTypeModel> GetMemberTypesByFavourable(string type/*会员类别0收费1*/ = "0", bool isTreeData = false);
        IList<string> GetAllMemberTypeno();

        /// <summary>
        /// Omitted arguments default to type "0" with both flags false.
        /// </summary>
        IList<VipMemberTypeModel> GetMemberTypeList(string type = "0",/*会员类别0收费1*/ bool isTreeData = false/*是否参照优惠方案设置*/, bool isAllType = false/*是否获取所有方案（包含单位卡等）*/);

        IList<VipMemberTypeModel> GetMemberTypeLookupForBranch(string branchNo, string type = "0"/*会员类别0收费1*/);

        IList<VipMemberTypeModel> GetMemberTypeTreeForBranch(string branchNo, string type = "0"/*会员类别0收费1*/);

        [LogAttribute]
        WebResponseModel AddMemberType(VipMemberTypeModel model);

        /// <summary>
        /// Unlike the single-record AddMemberType, this batch add carries no LogAttribute.
        /// </summary>
        WebResponseModel AddMemberTypeList(List<VipMemberTypeModel> modelList);

        [LogAttribute]
        WebResponseModel ModifyMemberType(VipMemberTypeModel model);

        [LogAttribute]
        WebResponseModel DeleteMemberType(VipMemberTypeModel model);
        /// <summary>
        /// The parameterless call passes false for avaliableOnly.
        /// </summary>
        IList<DiscountProjectModel> GetAllDiscountProject(bool avaliableOnly = false);

        IList<MemberTypeDepositModel> GetTypeDeposit(string typeno);

        IList<MemberTypeDepositModel> GetTypeIntegral(string typeno);

        IList<MemberTypeUseModel> GetTypeUse(string typeno);

        VipMemberTypeModel GetSingleTypeModel(string typeno);

        IList<DishSeriesCalcModel> GetTypeCalc(string typeno);

        IList<DishSeriesCalcModel> GetSeriesCalc(string typeno);

        IList<MemberTypeCountDishModel> GetCountDish(string typeno);

        WebResponseModel ChangeMemberType(WebRequestModel parameter);

        /// <summary>
        /// Takes no filter and returns a raw DataTable rather than models.
        /// </summary>
        DataTable GetMemberUpdate();

        WebResponseModel SaveMemberUpdate(WebRequestModel parameter);

        WebResponseModel SaveMemberCount(WebRequestModel parameter);

        WebResponseModel SaveMemberRecharge(WebRequestModel parameter);

        /// <summary>
        /// Shares its signature with SaveMemberRecharge, so only the implementation tells the two
        /// apart.
        /// </summary>
        WebResponseModel SaveMemberRecharge2(WebRequestModel parameter);

        IList<VipMemberTypeModel> GetMemberCounts();
    }
}
