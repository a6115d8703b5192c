namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    /// <summary>
    /// 品项备注标记: a row whose memo carries ":" and the tag's name (as the takeaway proxies
    /// write it, e.g. ":NoPrintReceipt") is left off the receipt.
    /// </summary>
    public enum NeedMemoEnum
    {
        NoPrintReceipt
    }
}
