/*
 * Desk key actions numbered 0 to 3 (merge, transfer, share and open desk), each tagged with
 * SettingEnabled holding a key text and a caption.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

    public enum FunctionKeysDesk
    {
        [SettingEnabled(@"\", "并桌")]
        AndDesk,
        [SettingEnabled("[", "转桌")]
        TurnDesk,
        [SettingEnabled("]", "拼桌")]
        PutDesk,
        [SettingEnabled("", "开桌")]
        OpenDesk
    }
}
