/*
 * The members are numbered from 1, so the default value 0 matches no member.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public enum TextAlign
    {
        Left = 1,
        Right = 2,
        Center = 3,
    }
}
