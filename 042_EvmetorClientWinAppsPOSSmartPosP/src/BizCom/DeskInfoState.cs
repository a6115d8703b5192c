namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 桌台信息状态；数值与 DeskState 相同（Blank 即空台 Free）
    /// </summary>
    public enum DeskInfoState
    {
        Blank = DeskState.Free,
    }
}
