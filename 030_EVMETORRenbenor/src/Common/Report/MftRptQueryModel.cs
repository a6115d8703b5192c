using System;

namespace EVMETOR.Renbenor.Common.Report
{
    /// <summary>
    /// Conditions of the production (Mft) reports: the query forms bind their date, branch,
    /// class, item, order-man, status and sheet-number controls to these properties by name, and
    /// RptForMftDal reads them.
    /// </summary>
    public class MftRptQueryModel : BaseQueryModel
    {
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public string BranchNo { get; set; }

        public string ClassNo { get; set; }

        public string ItemNo { get; set; }

        public string OrderMan { get; set; }

        public string SheetStatus { get; set; }

        public string SheetNo { get; set; }
    }
}
