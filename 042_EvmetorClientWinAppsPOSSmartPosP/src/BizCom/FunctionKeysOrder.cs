/*
 * Order-screen keys: save order on HOME (0), take order on END (1), and pick item on the backquote
 * key (2).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Attributes;

    public enum FunctionKeysOrder
    {
        [SettingEnabled("HOME", "存单")]
        SaveOrder,
        [SettingEnabled("END", "取单")]
        TakeOrder,
        [SettingEnabled("`", "点品项")]
        DC
    }
}
