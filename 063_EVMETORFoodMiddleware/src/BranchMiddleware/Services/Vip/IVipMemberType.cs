/*
 * Declares member-type lookups: all types, types by branch, and one type by Z7 code. It also
 * covers use-range reads and a branch usability check. Pickup VIP card logs for a plaza checkout
 * center are handled here too: reading the highest log id, bulk saving, querying by operator and
 * time window, summarising a handover, and updating the handover flag.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    public interface IVipMemberType
    {
        /// <summary>
        /// 获取所有会员类型
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        IList<VipMemberTypeModel> GetAllMemberType(string filter);

        IList<VipMemberTypeModel> GetMemberTypesByBranchNo(string branchNo);

        // 获取会员类型- 会员可使用范围
        IList<VipMemberTypeUseModel> GetMemberTypeUseRange(string typeNo);

        /// <summary>
        /// Takes an already loaded member-type model instead of a type number, plus the branch, and
        /// answers with a bool.
        /// </summary>
        bool CurrentMemberIsCanUse(VipMemberTypeModel memberType, string branchNo);

        // 根据Z7获取会员类型信息
        VipMemberTypeModel GetMemberTypeByZ7(string z7Type);

        // 查询ID 吃货会员卡上门办理日志的最大值
        int GetPickupVipCardMaxIntId(string plazaCheckoutCenterBranchNo);

        // 批量导入吃货会员卡上门办理日志到吃货虚拟！！
        bool SavePickupVipCardInfo(List<PickupVIPCardModel> list);

        IList<PickupVIPCardModel> GetPickupLogByOperId(string plazaCheckoutCenterBranchNo, string operID, string dtBeginStr, string dtEndStr);

        /// <summary>
        /// Takes the same center, operator and begin/end strings as GetPickupLogByOperId, but
        /// returns one handover summary model.
        /// </summary>
        PlazaCheckoutCenterHandoverModel QueryPlazaCenterHandoverInfo(string plazaCheckoutCenterBranchNo, string operId, string dtBeginStr, string dtEndStr);

        /// <summary>
        /// The time window and handover time are strings, so parsing is left to the implementation;
        /// handoverFlag defaults to "Y" when omitted.
        /// </summary>
        bool UpdatePickupVipCardInfo(string plazaCheckoutCenterBranchNo, string operID, string dtBeginStr, string dtEndStr, string dtHnadoverStr, string handoverFlag = "Y");
    }
}
