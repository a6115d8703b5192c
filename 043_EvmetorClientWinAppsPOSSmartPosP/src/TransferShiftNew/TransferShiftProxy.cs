/*
 * Builds the shift handover report and manages the stored shift-change times for the store and for
 * each operator. Select can reduce the period's offline orders to a percentage, turn the chosen
 * order numbers into parenthesized comma lists of up to 1000 entries, and pass those lists with a
 * scale factor to most report DAO queries. Errors from the report DAO calls are logged and missing
 * data is replaced with empty objects, so one failing section does not stop the report. The
 * shift-time methods share the system parameters "TransferShiftTime" and
 * "TransferShiftTime_{operId}": SetOperatorTransferShiftTime writes the operator key,
 * GetOperatorTransferShiftTime prefers it and clears the store key when it parses, and
 * GetIsTransferShiftTime compares a timestamp against that result.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.TransferShiftNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.TransferShiftNew;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShiftNew
{
    public class TransferShiftProxy
    {
        /// <summary>
        /// 班次信息统计查询
        /// </summary>
        /// <returns></returns>
        public TransferShiftData Select(TransferShiftQuery _transferShiftQuery, int scale = 100)
        {
            // scale is a percentage of orders to include: 50 gives scaleValue 0.5, which is passed
            // to the amount queries below, while 100 means the full data set with no order filter.
            decimal scaleValue = scale / 100m;

            OfflineOrderDao offlineOrderDao = new OfflineOrderDao();
            // Loads the offline orders whose bill date falls inside the query's operation period,
            // formatted to seconds; this list is used only to choose the order numbers for the
            // filter.
            OfflineOrderQuery offlineOrderQuery = new OfflineOrderQuery
            {
                TenantId = _transferShiftQuery.TenantId,
                TenantCode = _transferShiftQuery.TenantCode,
                Where = string.Format("a.billdate BETWEEN '{0}' AND '{1}'", _transferShiftQuery.BeginOperDate.ToString("yyyy-MM-dd HH:mm:ss"), _transferShiftQuery.EndOperDate.ToString("yyyy-MM-dd HH:mm:ss")),
                Status = -1,
                NoHavSaleFlow = true,
            };

            // Stays empty unless the reduction below keeps at least one order, and the DAO calls
            // then receive an empty list.
            var selectedList = new List<string>();
            var funSelectOrderResult = offlineOrderDao.Select(offlineOrderQuery);
            if (string.IsNullOrEmpty(funSelectOrderResult.ErrMessage) && funSelectOrderResult.Data != null && funSelectOrderResult.Data.Count > 0)
            {
                if (scale != 100)
                {
                    // Number of orders to keep, truncated by the int cast below: 7 orders at scale
                    // 50 give 3.5, so 3 are kept. A result below 1 skips the reduction entirely,
                    // which leaves selectedList empty while scaleValue stays below 1.
                    var dataCount = (float)funSelectOrderResult.Data.Count * scale / 100;
                    if (dataCount >= 1)
                    {
                        // The order list is replaced by what SysTool.GetRamdonList returns for the
                        // current list and the target count.
                        funSelectOrderResult.Data = SysTool.GetRamdonList(funSelectOrderResult.Data, (int)dataCount);

                        #region 多个in
                        // Each order number is quoted, and the list is cut into chunks of 1000,
                        // each joined with commas inside parentheses. With 1250 numbers intNum is
                        // 2: for i=1 the code takes items 0 to 999, and for i=2 it takes 2000 and
                        // skips the first 1000, leaving the last 250.
                        var listOder = funSelectOrderResult.Data.Select(x => "'" + x.OrderNo + "'").ToList();
                        int count = 1000;
                        var intNum = listOder.Count % count > 0 ? listOder.Count / count + 1 : listOder.Count / count;
                        for (int i = 1; i < intNum + 1; i++)
                        {
                            var subOrderList = listOder.Take(i * count).Skip((i - 1) * count).ToList();
                            string listOrderNo = string.Join(",", subOrderList); 
                            selectedList.Add($"({listOrderNo})");
                        }
                        #endregion
                    }
                }
            }

            // Forces the full-data case whatever the block above did: the factor is exactly 1 and
            // no order filter is passed.
            if(scale == 100)
            {
                scaleValue = 1;
                selectedList = new List<string>();
            }

            HandoverReportDao handoverReportDao = new HandoverReportDao();
            CategorySaleReportDao categorySaleReportDao = new CategorySaleReportDao();

            var result = new TransferShiftData();
            result.BusinessData = new BusinessReportData();
            result.CategorySaleDataList = new List<CategorySaleData>();

            // The remaining sections run only when the period has both a first and a last
            // operation time; otherwise the result keeps only the empty BusinessData and
            // CategorySaleDataList set above. DateTime.Parse throws if either stored string is not
            // a valid date.
            var operDateData = handoverReportDao.SelectOperDateItem(_transferShiftQuery).Data;
            if (operDateData != null && operDateData.OperFirstTime != null && operDateData.OperEndTime != null)
            {
                result.OperFirstTime = DateTime.Parse(operDateData.OperFirstTime);
                result.OperEndTime = DateTime.Parse(operDateData.OperEndTime);
                var handoverDataList = handoverReportDao.PayFlowsSumNew(_transferShiftQuery, selectedList,scaleValue);
                if (!string.IsNullOrEmpty(handoverDataList.ErrMessage))
                {
                    GLog.Instance.WriteLog(handoverDataList.ErrMessage, GLogEnum.Err);
                    handoverDataList.Data = new List<HandoverData>();
                }
                // Each payment row's IncomeAmt is its sale, saving, dinner-cash and member-cash
                // amounts added together. A subtotal row is then appended last, so consumers find
                // the totals in the final list element; when there are no rows, no subtotal row is
                // added.
                if(handoverDataList.Data.Count > 0)
                {
                    foreach (var item in handoverDataList.Data)
                    {
                        item.IncomeAmt = item.SaleAmt + item.SavingAmt + item.DinnerCashAmt + item.MemberCashAmt;
                    }
                    var handoverDataTotal = new HandoverData();
                    handoverDataTotal.PaymentName = "小计";
                    handoverDataTotal.ReturnAmt = handoverDataList.Data.Sum(f => f.ReturnAmt);
                    handoverDataTotal.ReturnCount = handoverDataList.Data.Sum(f => f.ReturnCount);
                    handoverDataTotal.SaleAmt = handoverDataList.Data.Sum(f => f.SaleAmt);
                    handoverDataTotal.SaleCount = handoverDataList.Data.Sum(f => f.SaleCount);
                    handoverDataTotal.RealIncomeAmt = handoverDataList.Data.Sum(f => f.RealIncomeAmt);
                    handoverDataTotal.NoIncomeAmt = handoverDataList.Data.Sum(f => f.NoIncomeAmt);
                    handoverDataTotal.SavingAmt = handoverDataList.Data.Sum(f => f.SavingAmt);
                    handoverDataTotal.SavingCount = handoverDataList.Data.Sum(f => f.SavingCount);
                    handoverDataTotal.DinnerCashAmt = handoverDataList.Data.Sum(f => f.DinnerCashAmt);
                    handoverDataTotal.MemberCashAmt = handoverDataList.Data.Sum(f => f.MemberCashAmt);
                    // The subtotal's IncomeAmt is rebuilt from the summed components, so it equals
                    // the sum of the per-row IncomeAmt values.
                    handoverDataTotal.IncomeAmt = handoverDataTotal.SaleAmt + handoverDataTotal.SavingAmt + handoverDataTotal.DinnerCashAmt + handoverDataTotal.MemberCashAmt;
                    handoverDataList.Data.Add(handoverDataTotal);
                }

                result.HandoverDataList = handoverDataList.Data;

                // 营业数据
                var businessReport = handoverReportDao.GetBusinessReport(_transferShiftQuery, selectedList, scaleValue);
                if (!string.IsNullOrEmpty(businessReport.ErrMessage))
                {
                    GLog.Instance.WriteLog(businessReport.ErrMessage, GLogEnum.Err);
                    businessReport.Data = new BusinessReportData();
                }
                result.BusinessData = businessReport.Data;
                // RealIncomeAmt and NoIncomeAmt are widened in place to include deposit and saving
                // income, overwriting the values the DAO returned.
                result.BusinessData.RealIncomeAmt = result.BusinessData.RealIncomeAmt + result.BusinessData.IncomeDepositAmount + result.BusinessData.IncomeSaving;
                result.BusinessData.NoIncomeAmt = result.BusinessData.NoIncomeAmt + result.BusinessData.NoIncomeDepositAmount + result.BusinessData.NoIncomeSaving;


                // 商品分类销售统计
                var categorySaleListColumn = categorySaleReportDao.SelectCategorySaleColumn(_transferShiftQuery, selectedList);
                if (!string.IsNullOrEmpty(categorySaleListColumn.ErrMessage))
                {
                    GLog.Instance.WriteLog(categorySaleListColumn.ErrMessage, GLogEnum.Err);
                    categorySaleListColumn.Data = new List<CategorySaleData>();
                }
                // The raw rows are kept as they are and then rolled up twice below, once by
                // CategoryId and CategoryName and once by SubdId and SubdName, summing PayCount
                // and PayAmt. For example, two rows in one category with PayAmt 10 and 15 become
                // one row with 25.
                result.CategorySaleDataList = categorySaleListColumn.Data;


                // 商品分类销售统计
                result.ItemCategoryList = categorySaleListColumn.Data.GroupBy(x => new { x.CategoryId, x.CategoryName }).Select(x => new CategorySaleData
                {
                    CategoryId = x.Key.CategoryId,
                    CategoryName = x.Key.CategoryName,
                    PayCount = x.Sum(y => y.PayCount),
                    PayAmt = x.Sum(y => y.PayAmt),
                }).ToList();

                // 菜单分类销售统计
                result.ItemSubdList = categorySaleListColumn.Data.GroupBy(x => new { x.SubdId, x.SubdName }).Select(x => new CategorySaleData
                {
                    SubdId = x.Key.SubdId,
                    SubdName = x.Key.SubdName,
                    PayCount = x.Sum(y => y.PayCount),
                    PayAmt = x.Sum(y => y.PayAmt),
                }).ToList();

                // 会员充值统计
                var memberDepositResult = handoverReportDao.MemberDepositSum(_transferShiftQuery);
                // Member deposits receive neither the order list nor the scale factor, so this
                // section is not reduced when scale is below 100.
                if (!string.IsNullOrEmpty(memberDepositResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(memberDepositResult.ErrMessage, GLogEnum.Err);
                    memberDepositResult.Data = new List<MemberDepositReportData>();
                }
                result.MemberDepositList = memberDepositResult.Data;

                // 充值渠道统计
                var channelStatsListColumn = handoverReportDao.GetChannelStatsData(_transferShiftQuery, selectedList, scaleValue);
                // Null data is replaced before the error check. On error, any data that was
                // returned is kept rather than cleared, unlike the sections above.
                result.ChannelStatsList = channelStatsListColumn.Data ?? new List<ChannelStatsData>();
                if (!string.IsNullOrEmpty(channelStatsListColumn.ErrMessage))
                {
                    GLog.Instance.WriteLog(channelStatsListColumn.ErrMessage, GLogEnum.Err);
                }

                // 退单统计
                var returnOrderDataColumn = handoverReportDao.GetReturnData(_transferShiftQuery, selectedList, scaleValue);
                // Same pattern as the channel statistics: the code falls back to an empty object
                // only when Data is null.
                result.ReturnOrderData = returnOrderDataColumn.Data??new ReturnOrderData();
                if (!string.IsNullOrEmpty(returnOrderDataColumn.ErrMessage))
                {
                    GLog.Instance.WriteLog(returnOrderDataColumn.ErrMessage, GLogEnum.Err);
                }

                // 并台统计
                var deskSubDataListColumn = handoverReportDao.GetDeskSubData(_transferShiftQuery);
                // Desk statistics, like member deposits, ignore the order list and the scale
                // factor.
                result.DeskSubDataList = deskSubDataListColumn.Data ?? new List<DeskSubData>();
                if (!string.IsNullOrEmpty(deskSubDataListColumn.ErrMessage))
                {
                    GLog.Instance.WriteLog(deskSubDataListColumn.ErrMessage, GLogEnum.Err);
                }
            }


            // When the operation period is missing, HandoverDataList and the later sections are
            // not assigned in this method.
            return result;
        }

        /// <summary>
        /// 班次信息统计查询(销售统计)
        /// </summary>
        /// <returns></returns>
        public TransferShiftData SelectForSaleSummary(TransferShiftQuery _transferShiftQuery)
        {

            // Loads only the category sales rows, with a null order list, no scale factor and no
            // operation-period check; BusinessData stays empty.
            HandoverReportDao handoverReportDao = new HandoverReportDao();
            CategorySaleReportDao categorySaleReportDao = new CategorySaleReportDao();

            var result = new TransferShiftData();
            result.BusinessData = new BusinessReportData();
            result.CategorySaleDataList = new List<CategorySaleData>();

            var categorySaleListColumn = categorySaleReportDao.SelectCategorySaleColumn(_transferShiftQuery, null);
            if (!string.IsNullOrEmpty(categorySaleListColumn.ErrMessage))
            {
                GLog.Instance.WriteLog(categorySaleListColumn.ErrMessage, GLogEnum.Err);
                categorySaleListColumn.Data = new List<CategorySaleData>();
            }
            result.CategorySaleDataList = categorySaleListColumn.Data;
            return result;
        }

        /// <summary>
        /// 获取交班时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetTransferShiftTime()
        {
            // Falls back to today at midnight when the store-level parameter is absent or
            // unparseable. The reset after TryParse is needed because a failed parse sets shirtDt
            // to DateTime.MinValue.
            DateTime shirtDt = System.DateTime.Today;
            var shirtDtStr = SystemParmProxy.GetValue("TransferShiftTime", "");
            if (!string.IsNullOrEmpty(shirtDtStr))
            {
                var shirtDtCanChange = DateTime.TryParse(shirtDtStr, out shirtDt);
                if (!shirtDtCanChange)
                    shirtDt = System.DateTime.Today;
            }

            return shirtDt;
        }

        /// <summary>
        /// 获取员工的交班时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetOperatorTransferShiftTime(long operId = 0)
        {
            DateTime shirtDt = System.DateTime.Today;
            // Zero or negative ids fall back to the logged-in operator.
            if (operId <= 0)
                operId = SysEnvironment.LoginData.OperatorData.UserId;

            // Per-operator key; for example, operator 42 reads "TransferShiftTime_42".
            var shirtDtStr = SystemParmProxy.GetValue(string.Format("TransferShiftTime_{0}", operId), "");
            if (!string.IsNullOrEmpty(shirtDtStr))
            {
                var shirtDtCanChange = DateTime.TryParse(shirtDtStr, out shirtDt);
                // A valid operator time wins and also clears the store-level time, so this read
                // changes what GetTransferShiftTime returns afterwards.
                if (shirtDtCanChange)
                {
                    //如果能获取员工的交班时间，则 清空门店的交班时间
                    SystemParmProxy.SetValue("TransferShiftTime", "");
                    return shirtDt;
                }
            }

            //当没有获取到员工交班时间时，还是要走门店的交班时间
            var systemShirtDtStr = SystemParmProxy.GetValue("TransferShiftTime", "");
            // Store-level fallback, which becomes today at midnight when the value is absent or
            // unparseable.
            if (!string.IsNullOrEmpty(systemShirtDtStr))
            {
                var shirtDtCanChange = DateTime.TryParse(systemShirtDtStr, out shirtDt);
                if (!shirtDtCanChange)
                    shirtDt = System.DateTime.Today;
            }

            return shirtDt;
        }

        /// <summary>
        /// 是否已交班（表示有新营业期）
        /// </summary>
        /// <returns></returns>
        public static bool GetIsTransferShiftTime(string dtStr, long operId = 0)
        {
            // Empty or unparseable input counts as not shifted.
            if (string.IsNullOrEmpty(dtStr))
                return false;

            if (operId <= 0)
                operId = SysEnvironment.LoginData.OperatorData.UserId;

            DateTime dt;
            var isDtCanChange = DateTime.TryParse(dtStr, out dt);
            if (!isDtCanChange)
                return false;

            // This call can clear the store-level shift time as a side effect, as described in
            // GetOperatorTransferShiftTime.
            var operShirtDt = GetOperatorTransferShiftTime(operId);
            // Today at midnight is the fallback value, so it is read as no recorded shift and
            // gives false. Otherwise the result is true only when dtStr is earlier than the shift
            // time: with a shift at 14:30 today, 09:00 today gives true and 15:00 gives false.
            if (operShirtDt != DateTime.Today && DateTime.Compare(dt, operShirtDt) < 0)
            {
                return true;
            }
            return false;
        }

        public static void SetOperatorTransferShiftTime(long operid = 0)
        {
            if (operid <= 0)
                operid = SysEnvironment.LoginData.OperatorData.UserId;
            // The time is stored as yyyy-MM-dd HH:mm:ss, which GetOperatorTransferShiftTime reads
            // back with DateTime.TryParse.
            SystemParmProxy.SetValue(string.Format("TransferShiftTime_{0}", operid), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public void UploadAmountPaid(decimal _sysAmountPaid, decimal _operAmountPaid, string _fromDate, string _toDate, string _memo)
        {
            // Creates a new service instance on each call and passes the arguments through
            // unchanged.
            TransferShiftService tansferShiftSerice = new TransferShiftService();
            tansferShiftSerice.UploadAmountPaid(_sysAmountPaid, _operAmountPaid, _fromDate, _toDate, _memo);
        }
    }
}
