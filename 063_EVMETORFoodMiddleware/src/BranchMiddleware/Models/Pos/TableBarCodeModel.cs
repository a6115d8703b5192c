/*
 * Holds a table number, table name and url on top of the members inherited from BaseViewModel.
 */
using System.Web;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    public class TableBarCodeModel : BaseViewModel
    {
        public string ch_tableno { get; set; }
        public string ch_tablename { get; set; }
        public string url { get; set; }
    }
}
