using System;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// Filter for sheet queries: a date range, status, branch and type.
    /// </summary>
    [Serializable]
    public class SheetQueryModel
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public SheetStatus SheetStatus { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// Plain int status, kept apart from the SheetStatus enum.
        /// </summary>
        public int DistributionSheetStaus { get; set; }
        public string BM { get; set; }
        public string Type { get; set; }
    }
}
