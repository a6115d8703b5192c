/*
 * Carries one grid column-settings request: the grid control id, operator, report key, displayed
 * and hidden columns, grid columns and settings. Every value is a string.
 */
namespace EVMETOR.Food.Middleware.Models.Report
{
    public class ColSettingRequestModel
    {
        public string gridCtrlID { get; set; }
        public string OperID { get; set; }
        public string reportKey { get; set; }
        public string displayColumns { get; set; }
        public string hideColumns { get; set; }
        public string GridColumns { get; set; }
        public string ColSettings { get; set; }
    }
}
