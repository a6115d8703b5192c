namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// Only some of these are single bits: TemporarySaleReceipt is 9, the same as KitPrint |
    /// PrintLabel, and PrintInvoice is 10, so treating them as flags mixes them up.
    /// </summary>
    public enum PrintMode
    {
        None = 0,
        KitPrint = 1,
        TotalReceipt = 2,
        SaleReceipt = 4,
        TemporarySaleReceipt = 9,
        PrintLabel = 8,
        PrintInvoice = 10,
        // the bill screen's reprint kinds: kitchen ticket, total receipt, receipt, label; and-ticket has no list entry
        PrintTicket = KitPrint,
        ReceiptTemplate = TotalReceipt,
        PrintFormView = SaleReceipt,
        NormalTemplate = PrintLabel,
        ReceiptTemplateAndTicket = 11,
    }
}
