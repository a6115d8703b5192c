/*
 * WCT desk states: Confirm, WaitConfim and WctState share 1 with UnReceive, while Close and
 * DefaultNull share -99 with None.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum DeskWctState
    {
        None = -99,
        UnReceive = 1,
        Confirm = UnReceive,
        Receive = 2,
        微店开台 = 3,
        Received = 4,
        Close = None,
        WaitConfim = UnReceive,
        DefaultNull = None,
        WctState = UnReceive,
    }
}
