namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    /// <summary>
    /// 选桌窗体的选择方式：单选一桌、选桌及其订单、多选桌台（转菜、并桌）
    /// </summary>
    public enum SelecteMode
    {
        Desk = 0,
        Order = 1,
        DeskList = 2
    }
}
