namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 报表查看权限
    /// </summary>
    public enum ReportGrant
    {
        /// <summary>
        /// 0x7F sets all seven report bits, 0x01 through 0x40; a new report needs 0x80 and ALL
        /// widened.
        /// </summary>
        ALL = 0x7F,
        None = 0x00, // 0x00000000
        RptSaleFlow = 0x01, // 0x00000001
        RptSaleItem = 0x02, // 0x00000002
        RptPayFlow = 0x04, // 0x00000004
        RptSaleDaily = 0x08, // 0x00000008
        RptSaleMonthly = 0x10, // 0x00000010
        RptMemberSaving = 0x20, // 0x00000020
        RptHomeData = 0x40 // 0x00000040
    }
}
