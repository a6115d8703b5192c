/*
 * A premium applies to a table (1) or an area (2); no member holds 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium
{
    public enum ApplyObjectType
    {
        Table = 1,
        Area = 2
    }
}
