/*
 * Member lookup modes numbered 0 to 5; All is 0, and byMemberCode is explicitly 5.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    /// <summary>
    /// 会员查询类型
    /// </summary>
    public enum MemberQueryType
    {
        All,
        Code,
        Phone,
        ShortPhone,
        Name,
        byMemberCode = 5,
    }
}
