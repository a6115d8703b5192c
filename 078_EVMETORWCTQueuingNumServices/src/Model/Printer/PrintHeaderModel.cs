/*
 * Holds string fields for a printout heading, such as company, sheet name and content, with no
 * logic.
 */
namespace EVMETOR.WCTQueuingNumServices.Model.Printer
{
    public class PrintHeaderModel
    {
        public string Company { get; set; }

        public string SheetName { get; set; }

        public string GoodsNo{ get; set; }

        public string TableType { get; set; }

        public string Content { get; set; }
    }
}
