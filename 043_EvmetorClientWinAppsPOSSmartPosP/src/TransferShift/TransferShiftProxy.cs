/*
 * Builds a shift handover report from local POS data and keeps the shift start times that the
 * report windows rely on. Select can first draw a random sample of the offline orders billed
 * inside the query's time window. It then passes the sampled order numbers (ids) and a scale
 * factor (_num) to the report DAOs for payment totals and the business summary, and the ids alone
 * to the category-sales query. When a DAO returns an error message, the message is logged and
 * replaced with an empty result, so the report is still built. Static helpers read and write shift
 * start timestamps as system parameters, keyed per operator or shared, and test other timestamps
 * against them.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.TransferShift;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShift
{
    public class TransferShiftProxy
    {
        /// <summary>
        /// scale is a percentage, and 100 means the full, unsampled data. For example, scale 30
        /// samples about 30% of the window's orders and sets _num to 0.30.
        /// </summary>
        public TransferShiftData Select(TransferShiftQuery _transferShiftQuery, int scale = 100)
        {
            decimal _num = Convert.ToDecimal(scale) / 100;
            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            // The begin and end dates are formatted as text and written straight into the SQL
            // condition on a.billdate. BETWEEN includes both ends of the window.
            OfflineOrderQuery _query = new OfflineOrderQuery()
            {
                TenantId = _transferShiftQuery.TenantId,
                TenantCode = _transferShiftQuery.TenantCode,
                Where = "a.billdate BETWEEN '" + _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss") + "'",
                Status = -1,
                NoHavSaleFlow = true
            };
            List<string> ids = new List<string>();
            SQLResult<List<OfflineOrderData>> offlineOrderDataResult = offlineOrderDao.Select(_query);
            // Sampling happens only when the order query succeeded, returned rows, and scale is
            // not 100.
            if (string.IsNullOrEmpty(offlineOrderDataResult.ErrMessage) && offlineOrderDataResult.Data != null && offlineOrderDataResult.Data.Count > 0 && scale != 100)
            {
                // This is the sample size. For example, 250 orders at scale 30 gives 75.0, so 75
                // orders are kept. With 2 orders at 30% it is 0.6, so nothing is sampled and ids
                // stays empty, while _num stays 0.30.
                float num = Convert.ToSingle(offlineOrderDataResult.Data.Count) * scale / 100f;
                if (num >= 1)
                {
                    offlineOrderDataResult.Data = SysTool.GetRamdonList(offlineOrderDataResult.Data, (int)num);
                    List<string> items = offlineOrderDataResult.Data.Select(x => "'" + x.OrderNo + "'").ToList();
                    int chunkSize = 1000;
                    // This is a ceiling division, so 2500 order numbers give 3 chunks (1000, 1000,
                    // 500). Each chunk becomes one entry like ('A','B',...) for the DAOs to use.
                    int chunkCount = (items.Count % chunkSize > 0) ? (items.Count / chunkSize + 1) : (items.Count / chunkSize);
                    for (int i = 1; i < chunkCount + 1; i++)
                    {
                        // Take then Skip selects the i-th block of 1000. For i = 3 with 2500
                        // items, that is items 2000 to 2499.
                        List<string> chunkOrderNos = items.Take(i * chunkSize).Skip((i - 1) * chunkSize).ToList();
                        string s = string.Join(",", chunkOrderNos);
                        ids.Add("(" + s + ")");
                    }
                }
            }
            // At full scale the factor is forced to 1 and any ids are dropped, so the DAOs get an
            // empty list.
            if (scale == 100)
            {
                _num = Decimal.One;
                ids = new List<string>();
            }
            HandoverReportDao handoverReportDao = new HandoverReportDao();
            CategorySaleReportDao categorySaleReportDao = new CategorySaleReportDao();
            TransferShiftData transferShiftData = new TransferShiftData();
            transferShiftData.BusinessData = new BusinessReportData();
            transferShiftData.CategorySaleDataList = new List<CategorySaleData>();
            // The report is filled only when the DAO returns both a first and a last operation
            // time. Otherwise the caller gets only the empty BusinessData and CategorySaleDataList
            // set above. DateTime.Parse throws if either string is not a valid date.
            TransferOperDateData data = handoverReportDao.SelectOperDateItem(_transferShiftQuery).Data;
            if (data != null && data.OperFirstTime != null && data.OperEndTime != null)
            {
                transferShiftData.OperFirstTime = DateTime.Parse(data.OperFirstTime);
                transferShiftData.OperEndTime = DateTime.Parse(data.OperEndTime);
                SQLResult<List<HandoverData>> sQLResult = handoverReportDao.PayFlowsSumNew(_transferShiftQuery, ids, _num);
                // Swapping the errored result for an empty list lets the Count check below run
                // without a null list.
                if (!string.IsNullOrEmpty(sQLResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(sQLResult.ErrMessage);
                    sQLResult.Data = new List<HandoverData>();
                }
                if (sQLResult.Data.Count > 0)
                {
                    foreach (HandoverData data2 in sQLResult.Data)
                    {
                        // Each payment row's IncomeAmt is sale + saving + dinner cash + member
                        // cash. For example, 100 + 20 + 0 + 5 gives 125.
                        data2.IncomeAmt = data2.SaleAmt + data2.SavingAmt + data2.DinnerCashAmt + data2.MemberCashAmt;
                    }
                    // A subtotal row named 小计 is appended last, and only when there is at least
                    // one payment row. Its IncomeAmt is rebuilt from the summed parts, so it
                    // equals the sum of the per-row IncomeAmt values.
                    HandoverData handoverData = new HandoverData();
                    handoverData.PaymentName = "小计";
                    handoverData.ReturnAmt = sQLResult.Data.Sum((HandoverData f) => f.ReturnAmt);
                    handoverData.ReturnCount = sQLResult.Data.Sum((HandoverData f) => f.ReturnCount);
                    handoverData.SaleAmt = sQLResult.Data.Sum((HandoverData f) => f.SaleAmt);
                    handoverData.SaleCount = sQLResult.Data.Sum((HandoverData f) => f.SaleCount);
                    handoverData.RealIncomeAmt = sQLResult.Data.Sum((HandoverData f) => f.RealIncomeAmt);
                    handoverData.NoIncomeAmt = sQLResult.Data.Sum((HandoverData f) => f.NoIncomeAmt);
                    handoverData.SavingAmt = sQLResult.Data.Sum((HandoverData f) => f.SavingAmt);
                    handoverData.SavingCount = sQLResult.Data.Sum((HandoverData f) => f.SavingCount);
                    handoverData.DinnerCashAmt = sQLResult.Data.Sum((HandoverData f) => f.DinnerCashAmt);
                    handoverData.MemberCashAmt = sQLResult.Data.Sum((HandoverData f) => f.MemberCashAmt);
                    handoverData.IncomeAmt = handoverData.SaleAmt + handoverData.SavingAmt + handoverData.DinnerCashAmt + handoverData.MemberCashAmt;
                    sQLResult.Data.Add(handoverData);
                }
                transferShiftData.HandoverDataList = sQLResult.Data;
                SQLResult<BusinessReportData> businessReport = handoverReportDao.GetBusinessReport(_transferShiftQuery, ids, _num);
                if (!string.IsNullOrEmpty(businessReport.ErrMessage))
                {
                    GLog.Instance.WriteLog(businessReport.ErrMessage);
                    businessReport.Data = new BusinessReportData();
                }
                transferShiftData.BusinessData = businessReport.Data;
                // Deposit and saving income are added on top of the figures the DAO returned. For
                // example, RealIncomeAmt 1000 + IncomeDepositAmount 200 + IncomeSaving 50 gives
                // 1250.
                transferShiftData.BusinessData.RealIncomeAmt += transferShiftData.BusinessData.IncomeDepositAmount + transferShiftData.BusinessData.IncomeSaving;
                transferShiftData.BusinessData.NoIncomeAmt += transferShiftData.BusinessData.NoIncomeDepositAmount + transferShiftData.BusinessData.NoIncomeSaving;
                // Category sales are limited to the sampled ids, but unlike the two calls above
                // they are not given _num.
                SQLResult<List<CategorySaleData>> categorySaleColumn = categorySaleReportDao.SelectCategorySaleColumn(_transferShiftQuery, ids);
                if (!String.IsNullOrEmpty(categorySaleColumn.ErrMessage))
                {
                    GLog.Instance.WriteLog(categorySaleColumn.ErrMessage);
                    categorySaleColumn.Data = new List<CategorySaleData>();
                }
                transferShiftData.CategorySaleDataList = categorySaleColumn.Data;
                // Rows are rolled up per (CategoryId, CategoryName) pair, with only PayCount and
                // PayAmt summed. For example, rows with PayAmt 10 and 15 in one category become a
                // single row of 25.
                transferShiftData.ItemCategoryList = (from x in categorySaleColumn.Data
                                                      group x by new { x.CategoryId, x.CategoryName } into x
                                                      select new CategorySaleData
                                                      {
                                                          CategoryId = x.Key.CategoryId,
                                                          CategoryName = x.Key.CategoryName,
                                                          PayCount = x.Sum(y => y.PayCount),
                                                          PayAmt = x.Sum(y => y.PayAmt),
                                                      }).ToList();
                // This is the same roll-up as above, keyed by (SubdId, SubdName).
                transferShiftData.ItemSubdList = (from x in categorySaleColumn.Data
                                                  group x by new { x.SubdId, x.SubdName } into x
                                                  select new CategorySaleData
                                                  {
                                                      SubdId = x.Key.SubdId,
                                                      SubdName = x.Key.SubdName,
                                                      PayCount = x.Sum(y => y.PayCount),
                                                      PayAmt = x.Sum(y => y.PayAmt),
                                                  }).ToList();
                // Member deposits are passed neither ids nor _num.
                SQLResult<List<MemberDepositReportData>> memberDepositResult = handoverReportDao.MemberDepositSum(_transferShiftQuery);
                if (!string.IsNullOrEmpty(memberDepositResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(memberDepositResult.ErrMessage);
                    memberDepositResult.Data = new List<MemberDepositReportData>();
                }
                transferShiftData.MemberDepositList = memberDepositResult.Data;
            }
            return transferShiftData;
        }

        /// <summary>
        /// Returns only the category sales rows. It passes null instead of an id list and has no
        /// scale factor and no operation-time check, so the other report parts stay empty.
        /// </summary>
        public TransferShiftData SelectForSaleSummary(TransferShiftQuery _transferShiftQuery)
        {
            HandoverReportDao handoverReportDao = new HandoverReportDao();
            CategorySaleReportDao categorySaleReportDao = new CategorySaleReportDao();
            TransferShiftData transferShiftData = new TransferShiftData();
            transferShiftData.BusinessData = new BusinessReportData();
            transferShiftData.CategorySaleDataList = new List<CategorySaleData>();

            SQLResult<List<CategorySaleData>> categorySaleColumn = categorySaleReportDao.SelectCategorySaleColumn(_transferShiftQuery, null);
            if (!String.IsNullOrEmpty(categorySaleColumn.ErrMessage))
            {
                GLog.Instance.WriteLog(categorySaleColumn.ErrMessage);
                categorySaleColumn.Data = new List<CategorySaleData>();
            }

            transferShiftData.CategorySaleDataList = categorySaleColumn.Data;

            return transferShiftData;
        }

        /// <summary>
        /// Reads the shared TransferShiftTime parameter. An empty value yields today at midnight.
        /// An unparseable value also yields today, because the reset below undoes the
        /// DateTime.MinValue that TryParse writes on failure.
        /// </summary>
        public static DateTime GetTransferShiftTime()
        {
            DateTime dt = System.DateTime.Today;
            string dtStr = SystemParmProxy.GetValue("TransferShiftTime", "");
            if (!string.IsNullOrEmpty(dtStr) && !DateTime.TryParse(dtStr, out dt))
            {
                dt = System.DateTime.Today;
            }
            return dt;
        }
        /// <summary>
        /// A parsable per-operator value wins and, as a side effect, blanks the shared
        /// TransferShiftTime parameter. Otherwise the shared value is read, and an unparseable
        /// shared value is replaced with today at midnight.
        /// </summary>
        public static DateTime GetOperatorTransferShiftTime(long operId = 0)
        {
            DateTime dt = System.DateTime.Today;
            if (operId <= 0)
            {
                // An operId of zero or less means the currently logged-in operator.
                operId = SysEnvironment.LoginData.OperatorData.UserId;
            }
            string dtStr = SystemParmProxy.GetValue($"TransferShiftTime_{operId}", "");
            if (!string.IsNullOrEmpty(dtStr) && DateTime.TryParse(dtStr, out dt))
            {
                SystemParmProxy.SetValue("TransferShiftTime", "");
                return dt;
            }
            dtStr = SystemParmProxy.GetValue("TransferShiftTime", "");
            if (!string.IsNullOrEmpty(dtStr) && !DateTime.TryParse(dtStr, out dt))
            {
                dt = System.DateTime.Today;
            }
            return dt;
        }

        /// <summary>
        /// Returns true only when dtStr parses and falls before the operator's shift start, and
        /// that start is not exactly today at midnight, which is the default. For example, start
        /// today 14:00 and dtStr today 09:30 gives true. A start of exactly today 00:00 gives false
        /// for any dtStr.
        /// </summary>
        public static bool GetIsTransferShiftTime(string dtStr, long operId = 0)
        {
            if (string.IsNullOrEmpty(dtStr))
            {
                return false;
            }
            if (operId <= 0)
            {
                operId = SysEnvironment.LoginData.OperatorData.UserId;
            }
            DateTime dt;
            if (!DateTime.TryParse(dtStr, out dt))
            {
                return false;
            }
            DateTime operbeginDt = TransferShiftProxy.GetOperatorTransferShiftTime(operId);
            if (operbeginDt != System.DateTime.Today && System.DateTime.Compare(dt, operbeginDt) < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the current time under the per-operator key in the shared-parameter category. The
        /// yyyy-MM-dd HH:mm:ss format is the one GetOperatorTransferShiftTime parses back.
        /// </summary>
        public static void SetOperatorTransferShiftTime(long operid = 0)
        {
            if (operid <= 0)
            {
                operid = SysEnvironment.LoginData.OperatorData.UserId;
            }
            SystemParmProxy.SetValue($"TransferShiftTime_{operid}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), -1, null, 0, SysParmsCategory.共享参数);
        }

        /// <summary>
        /// Passes the system-computed and operator-entered paid amounts, the date range strings and
        /// the memo through unchanged to a new TransferShiftService.
        /// </summary>
        public void UploadAmountPaid(decimal _sysAmountPaid, decimal _operAmountPaid, string _fromDate, string _toDate, string _memo)
        {
            TransferShiftService transferShiftService = new TransferShiftService();
            transferShiftService.UploadAmountPaid(_sysAmountPaid, _operAmountPaid, _fromDate, _toDate, _memo);
        }
    }
}
