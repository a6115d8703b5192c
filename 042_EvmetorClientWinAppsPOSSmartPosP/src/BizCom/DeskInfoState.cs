namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 桌台信息状态；数值与 DeskState 相同（Blank 即不按状态筛选，同状态栏第一项“全部”）
    /// </summary>
    public enum DeskInfoState
    {
        Blank = DeskState.None,
    }
}
