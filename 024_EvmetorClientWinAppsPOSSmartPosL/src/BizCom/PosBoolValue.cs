/*
 * Yes/No flag marked IsCharValue, with Yes as 89 and No as 78; the default 0 matches neither.
 */
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    [IsCharValue]
    public enum PosBoolValue {
        Yes = 89,
        No = 78
    }
}
