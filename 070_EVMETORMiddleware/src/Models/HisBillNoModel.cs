using System;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// A bill number that replaced the temporary one the bill's records were written under.
    /// </summary>
    [Serializable]
    public class HisBillNoModel
    {
        public string TempBillNo { get; set; }

        public string BillNo { get; set; }
    }
}
