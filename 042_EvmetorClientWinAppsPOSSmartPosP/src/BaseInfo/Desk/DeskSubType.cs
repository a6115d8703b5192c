/*
 * Two desk sub-types: Default (0) and WKB (1).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    public enum DeskSubType
    {
        Default,
        WKB
    }
}
