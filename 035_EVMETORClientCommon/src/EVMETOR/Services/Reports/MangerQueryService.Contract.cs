using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Reports;

namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// The contract's newer report members. The day ranges of the new daily report are those of
    /// GetDaySumupTime (which payments count is the report's business, not the ranges'); the
    /// daily report may go ahead when a day closing lies within the dates asked for; the earliest
    /// time is the first checkout's, as GetDaySumupTime falls back on it. Table deposits and the
    /// cash query's further data are kept by no table of the branch: empty.
    /// </summary>
    public partial class MangerQueryService
    {
        public IList<DaySumupModel> GetDaySumupTimeNew(string branchNo, DateTime beginDate, DateTime endDate)
        {
            return GetDaySumupTime(branchNo, beginDate, endDate);
        }

        public bool QueryDaySumupInfoCheck(ReportQueryParameterModel model)
        {
            DateTime begin, end;
            if (!DateTime.TryParse(model.BeginDate, out begin) || !DateTime.TryParse(model.EndDate, out end))
                return false;
            var days = _dataHelper.ExecuteQueryAsList<DaySumupModel>("SELECT dt_date FROM selrofen_u_day_sumup", CommandType.Text);
            return days.Any(d => d.dt_date.Date >= begin.Date && d.dt_date.Date <= end.Date);
        }

        public DataTable GetEarliestTime(string type)
        {
            return _dataHelper.ExecuteQueryAsDataTable("SELECT dt_operdate FROM selrofen_u_checkout_master ORDER BY dt_operdate ASC limit 1", CommandType.Text);
        }

        public DataTable TableDepositQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            return new DataTable();
        }

        public DataSet GetCashQueryOtherData(ReportQueryParameterModel rptQueryParamsModel)
        {
            return new DataSet();
        }
    }
}
