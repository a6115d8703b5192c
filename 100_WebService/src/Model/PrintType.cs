using System;

namespace WebService.Model
{
    /// <summary>
    /// What a till asks the master till to print; the numbers the tills send (1 kitchen, 2
    /// receipt, 4 total, 8 label) combine.
    /// </summary>
    [Flags]
    public enum PrintType
    {
        KitPrint = 1,
        SaleReceipt = 2,
        TotalReceipt = 4,
        PrintLabel = 8
    }
}
