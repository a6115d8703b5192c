/*
 * Purchase analysis result: a Total count and rows giving each provider's number, name and
 * purchase amount.
 */
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzePurModel
    {
        public int Total { get; set; }

        public IList<AnalyzePurDetail> Rows { get; set; }
    }
    public class AnalyzePurDetail
    {
        public string ProviderNo { get; set; }

        public string ProviderName { get; set; }

        public double PurAmt { get; set; }
    }
}
