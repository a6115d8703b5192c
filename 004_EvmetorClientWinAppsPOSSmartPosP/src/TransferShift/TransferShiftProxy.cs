/*
 * Builds the shift handover report from local data and passes the cashier's counted amount on to a
 * service. Select first asks the local handover DAO for the shift's first and last operation
 * times. Only if both are present does it load the payment-flow sums, the business summary and the
 * category sales. Each of these three reads follows the same pattern: an error message is logged
 * and replaced by an empty result, so one failed query does not stop the rest of the report.
 * UploadAmountPaid only hands its arguments to TransferShiftService.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.TransferShift;
using Bradavio.Client.WinAppb.POb.SmartPob.LocalDAL.TransferShift;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.TransferShift
{
    public class TransferShiftProxy
    {

        public TransferShiftProxy() { }

        /// <summary>
        /// 交接班
        /// </summary>
        /// <param name="_transferShiftQuery"></param>
        /// <returns></returns>
        public TransferShiftData Select(TransferShiftQuery _transferShiftQuery)
        {
            TransferShiftData _transferShiftData;
            // A new DAO is created on each call, and nothing is kept between calls.
            Bradavio.Client.WinAppb.POb.SmartPob.LocalDAL.TransferShift.HandoverReportDao _handoverReportDao = new Bradavio.Client.WinAppb.POb.SmartPob.LocalDAL.TransferShift.HandoverReportDao();
            CategorySaleReportDao _categorySaleReportDao = new CategorySaleReportDao();

            #region 本地交接班数据
            // These defaults are what a caller receives when the shift has no operation times.
            _transferShiftData = new TransferShiftData();
            _transferShiftData.BusinessData = new BusinessReportData();
            _transferShiftData.CategorySaleDataList = new List<CategorySaleData>();
            TransferOperDateData _operDateData = _handoverReportDao.SelectOperDateItem(_transferShiftQuery).Data;

            // Both times are needed. Without them, the report comes back with an empty business
            // summary and an empty category list. DateTime.Parse throws if a stored time string
            // cannot be parsed.
            if (_operDateData != null && _operDateData.OperFirstTime != null && _operDateData.OperEndTime != null)
            {
                _transferShiftData.OperFirstTime = DateTime.Parse(_operDateData.OperFirstTime);
                _transferShiftData.OperEndTime = DateTime.Parse(_operDateData.OperEndTime);

                SQLResult<List<HandoverData>> _payFlowSumResult = _handoverReportDao.PayFlowsSumNew(_transferShiftQuery);

                if (!string.IsNullOrEmpty(_payFlowSumResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(_payFlowSumResult.ErrMessage, GLogEnum.Error);
                    // The empty list replaces the failed result so that the Count and Sum calls
                    // below do not act on missing data.
                    _payFlowSumResult.Data = new List<HandoverData>();
                }

                //合计
                if(_payFlowSumResult.Data.Count > 0)
                {
                    // The subtotal row is built before it is added, so it is never counted in its
                    // own sums. It goes at the end of the list. For example, payment rows with
                    // SaleAmt 10 and 5 gain a final "小计" row with SaleAmt 15.
                    HandoverData _totalItem = new HandoverData();
                    _totalItem.PaymentName = "小计";
                    _totalItem.ReturnAmt = _payFlowSumResult.Data.Sum(f => f.ReturnAmt);
                    _totalItem.ReturnCount = _payFlowSumResult.Data.Sum(f => f.ReturnCount);
                    _totalItem.SaleAmt = _payFlowSumResult.Data.Sum(f => f.SaleAmt);
                    _totalItem.SaleCount = _payFlowSumResult.Data.Sum(f => f.SaleCount);
                    _totalItem.SavingAmt = _payFlowSumResult.Data.Sum(f => f.SavingAmt);
                    _totalItem.SavingCount = _payFlowSumResult.Data.Sum(f => f.SavingCount);
                    _payFlowSumResult.Data.Add(_totalItem);
                }

                _transferShiftData.HandoverDataList = _payFlowSumResult.Data;

                SQLResult<BusinessReportData> _businessReportResult = _handoverReportDao.GetBusinessReport(_transferShiftQuery);
                if (!string.IsNullOrEmpty(_businessReportResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(_businessReportResult.ErrMessage, GLogEnum.Error);
                    // A failed summary query leaves a blank BusinessReportData instead of stopping
                    // the report.
                    _businessReportResult.Data = new BusinessReportData();
                }
                _transferShiftData.BusinessData = _businessReportResult.Data;
               
                SQLResult<List<CategorySaleData>> _categorySaleResult = _categorySaleReportDao.SelectCategorySaleColumn(_transferShiftQuery);
                if (!string.IsNullOrEmpty(_categorySaleResult.ErrMessage))
                {
                    GLog.Instance.WriteLog(_categorySaleResult.ErrMessage, GLogEnum.Error);
                    _categorySaleResult.Data = new List<CategorySaleData>();
                }
                _transferShiftData.CategorySaleDataList = _categorySaleResult.Data;

                // Merges the category-sale rows by category id and name, adding up PayCount and
                // PayAmt. For example, rows (A, count 2, 10) and (A, count 1, 5) become (A, 3,
                // 15). Fields other than these four are left unset in the merged rows.
                _transferShiftData.ItemCategoryList = _categorySaleResult.Data.GroupBy(x => new { x.CategoryId, x.CategoryName })
                    .Select(x => new CategorySaleData()
                    {
                        CategoryId = x.Key.CategoryId,
                        CategoryName = x.Key.CategoryName,
                        PayCount = x.Sum(y => y.PayCount),
                        PayAmt=x.Sum(y=>y.PayAmt)
                    })
                    .ToList();


            }
            #endregion

            return _transferShiftData;
             
        }

        /// <summary>
        /// Passes the system-computed and operator-entered amounts, the period bounds and the memo
        /// straight to the service, with no checks or local storage.
        /// </summary>
        public void UploadAmountPaid(decimal _sysAmountPaid, decimal _operAmountPaid, string _fromDate, string _toDate, string _memo)
        {
            TransferShiftService _transferShiftService = new TransferShiftService();
            _transferShiftService.UploadAmountPaid(_sysAmountPaid, _operAmountPaid, _fromDate, _toDate, _memo);
        }

    }
}
