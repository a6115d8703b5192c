/*
 * Pairs a table number and name with a URL on top of BaseViewModel, with no logic.
 */
namespace EVMETOR.Middleware.Models.Pos
{
    public class TableBarCodeModel:BaseViewModel
    {
        public string ch_tableno { get; set; }

        public string ch_tablename { get; set; }

        public string url { get; set; }
    }
}
