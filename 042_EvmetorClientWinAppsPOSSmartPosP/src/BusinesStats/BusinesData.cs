/*
 * Holds one business-statistics result: the reporting period, four filter labels and the summary
 * sections that callers fill in. Each label starts as the literal 全部 (all) until a caller sets a
 * narrower value.
 */
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BusinesStats
{
    public class BusinesData
    {
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }

        public string AreaName { get; set; } = "全部";
        public string SiteName { get; set; } = "全部";
        public string BillTypeName { get; set; } = "全部";
        public string ChannelName { get; set; } = "全部";

        public IntegratedSummaryData IntegratedSummaryData { get; set; }
        /// <summary>
        /// These lists and sections have no initialiser and start null, so readers must check for
        /// null before iterating or dereferencing them.
        /// </summary>
        public List<PaySummaryData> PaySummaryDataList { get; set; }
        public List<OrderTypeSummaryData> OrderTypeSummaryDataList { get; set; }
        public List<ItemCategoryData> ItemCategoryDataList { get; set; }
        public List<CategoryRanking> CategoryRankingList { get; set; }
        public List<SaleRankingData> SaleRankingDataList { get; set; }
        public MemberSummaryData MemberSummaryData { get; set; }
        public TaxesData TaxesData { get; set; }
    }
}
