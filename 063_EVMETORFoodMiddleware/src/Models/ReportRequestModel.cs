/*
 * Carries report print and grid settings as plain strings; flags such as isPrintDetail and dates
 * such as BeginDate and EndDate are kept as text with no parsing here.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class ReportRequestModel
    {
        public string PrintTitle { get; set; }
        public string ShowTitle { get; set; }
        public string GridColumns { get; set; }
        public string GridData { get; set; }
        public string FooterData { get; set; }
        public string BranchName { get; set; }
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string HeadInfo { get; set; }
        public string isPrintDetail { get; set; }
        public string OldKey { get; set; }
        public string dcNo { get; set; }
    }
}
