/*
 * Purchase query result: a Total count and rows. Each row is one purchase with its time, provider
 * number and name, product name, quantity and amount.
 */
using System;
using System.Collections.Generic;

namespace SCM.MiddleWare.Models.NPop
{
    public class AnalyzePurQueryModel
    {
        public int Total { get; set; }

        public IList<AnalyzePurQueryDetail> Rows { get; set; }
    }

    public class AnalyzePurQueryDetail
    {
        public DateTime PurTime { get; set; }

        public string ProviderNo { get; set; }

        public string ProviderName { get; set; }

        public string ProductName { get; set; }

        public double PurQty { get; set; }

        public double PurAmt { get; set; }
    }
}
