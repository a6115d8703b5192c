/*
 * Bundles a handover print model with untyped print rows in an ArrayList and a list of summary
 * strings.
 */
using System.Collections;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    public class MobileShopHandoverDataModel
    {
        public HandoverPrintModel HandoverData { get; set; }

        public ArrayList ListPrintData { get; set; }
        public List<string> ListSummary { get; set; }


    }
}
