/*
 * Declares three report queries: financial, general and analysis. Each takes a list of
 * CondictionRule filters and returns an untyped object that the caller must cast or serialize.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    public interface IDcenterReportService
    {
        object GetFinancialData(IList<CondictionRule> rules);

        object GetDcenterData(IList<CondictionRule> rules);

        object GetDcenterAnalysisData(IList<CondictionRule> rules);
        
    }
}
