/*
 * Declares chart helpers. One method builds ChartsCommonArgs from condition rules and a
 * MaxSearchCircle count, and the others reshape DataTables, in one overload into a supplied result
 * table.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Charts
{
    public interface IChartsUtilService
    {
        ChartsCommonArgs GetConditionArgs(IList<CondictionRule> conditions, int MaxSearchCircle);
        DataTable RowsTransferTable(DataTable tab);
        DataTable RowsTransferTable(DataTable tab, DataTable resultTab);
        /// <summary>
        /// The mixed transfer takes two year values and an optional string mapping function that
        /// defaults to null.
        /// </summary>
        DataTable RowsTransferMixTable(DataTable sroucrTab, DataTable result, int lastYear, int targetYear, Func<string, string> func = null);
    }
}
