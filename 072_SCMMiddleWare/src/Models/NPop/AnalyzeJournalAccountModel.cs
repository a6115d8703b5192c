/*
 * One row giving the amount total for a payment mode, with its type and name.
 */
namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzeJournalAccountModel
    {
        public string PayModeType { get; set; }

        public string PayModeName { get; set; }

        public double Amt { get; set; }

    }
}
