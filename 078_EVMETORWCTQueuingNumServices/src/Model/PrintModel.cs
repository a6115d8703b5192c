/*
 * Plain set of string fields with no logic, grouping the values for one print job, such as goods
 * number, phone and time text.
 */
namespace EVMETOR.WCTQueuingNumServices.Model
{
    public class PrintModel
    {
        public string GoodsNo { get; set; }

        public string Phone { get; set; }

        public string Preson { get; set; }

        public string WaiteNum { get; set; }

        public string OperTimeStr { get; set; }

        public string TableType { get; set; }

        public string CodePath { get; set; }
    }
}
