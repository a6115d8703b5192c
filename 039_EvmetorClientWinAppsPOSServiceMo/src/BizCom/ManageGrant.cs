/*
 * Bit flags for operator management rights, where ALL combines Branch, Operator and Table into 7.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 操作员管理权限
    /// </summary>
    public enum ManageGrant
    {
        ALL = 1 | 2 | 4,
        None = 0,
        Branch = 1,
        Operator = 2,
        Table = 4
    }
}
