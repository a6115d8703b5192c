/*
 * Declares a one-member int enum whose member holds 2, so the default value 0 names no member.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes
{
    public enum ParamTypeEnum
    {
        s = 2
    }
}
