/*
 * Marked IsCharValue; Normal shares 89 with PosBoolValue.Yes and Pause shares 78 with
 * PosBoolValue.No.
 */
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    [IsCharValue]
    public enum PosStatusValue {
        Pause = 78,
        Normal = 89
    }
}
