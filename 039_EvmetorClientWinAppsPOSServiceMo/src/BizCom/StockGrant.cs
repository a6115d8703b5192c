namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 库存作业权限
    /// </summary>
    public enum StockGrant
    {
        /// <summary>
        /// ALL is 7, covering StockEdit, IOSheet and CRSheet.
        /// </summary>
        ALL = 1 | 2 | 4,
        None = 0x00, // 0x00000000
        StockEdit = 1, // 0x00000001
        IOSheet = 2, // 0x00000002
        CRSheet = 4 // 0x00000004
    }
}
