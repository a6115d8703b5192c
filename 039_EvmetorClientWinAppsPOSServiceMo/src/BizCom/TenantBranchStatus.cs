/*
 * Branch status values, where Pause is zero, so an unset value reads as paused.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 租户部门状态
    /// </summary>
    public enum TenantBranchStatus
    {
        Pause = 0,
        Normal = 1,
        Trial = 2,
        Deleted = 3,
    }
}
