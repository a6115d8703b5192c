/*
 * Table is 1 and Area is 2, so the enum's default value 0 matches no member.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium {
    public enum ApplyObjectType {
        Table = 1,
        Area,
    }
}
