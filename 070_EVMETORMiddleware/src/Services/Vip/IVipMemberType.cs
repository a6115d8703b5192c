using System.Collections.Generic;
using System.ServiceModel;
using EVMETOR.Middleware.Entities.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member type contract: which types each branch may use, plus the collected-card records and
    /// shift handover totals.
    /// </summary>
    public interface IVipMemberType
    {
        /// <summary>
        /// Returns member types that match the raw filter string.
        /// </summary>
        IList<VipMemberTypeModel> GetAllMemberType(string filter);
        /// <summary>
        /// 根据门店号获取此门店可用的会员类型
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        IList<VipMemberTypeModel> GetMemberTypesByBranchNo(string branchNo);
        /// <summary>
        /// Returns the usage range records for one member type.
        /// </summary>
        IList<VipMemberTypeUseModel> GetMemberTypeUseRange(string typeNo);
        /// <summary>
        /// Returns whether this member type may be used at the branch.
        /// </summary>
        bool CurrentMemberIsCanUse(VipMemberTypeModel memberType, string branchNo);
        /// <summary>
        /// Finds a member type from a z7Type value.
        /// </summary>
        VipMemberTypeModel GetMemberTypeByZ7(string z7Type);

        /// <summary>
        /// 查询门店需要收卡的类型的编码
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <returns></returns>
        int GetPickupVipCardMaxIntId(string plazaCheckoutCenterBranchNo);

        /// <summary>
        /// 保存收卡记录
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool SavePickupVipCardInfo(List<PickupVIPCardModel> list);

        /// <summary>
        /// 查询收卡记录
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <param name="operID"></param>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <returns></returns>
        IList<PickupVIPCardModel> GetPickupLogByOperId(string plazaCheckoutCenterBranchNo, string operID, string dtBeginStr, string dtEndStr);
        /// <summary>
        /// 查询收卡在交班时间要用的数据
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <param name="operID"></param>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <returns></returns>
        PlazaCheckoutCenterHandoverModel QueryPlazaCenterHandoverInfo(string plazaCheckoutCenterBranchNo, string operId, string dtBeginStr, string dtEndStr);

        /// <summary>
        /// 更新收卡纪录的handoverflag
        /// </summary>
        /// <param name="plazaCheckoutCenterBranchNo"></param>
        /// <param name="operID"></param>
        /// <param name="dtBeginStr"></param>
        /// <param name="dtEndStr"></param>
        /// <returns></returns>
        bool UpdatePickupVipCardInfo(string plazaCheckoutCenterBranchNo, string operID, string dtBeginStr, string dtEndStr, string dtHnadoverStr, string handoverFlag = "Y");
    }
}
