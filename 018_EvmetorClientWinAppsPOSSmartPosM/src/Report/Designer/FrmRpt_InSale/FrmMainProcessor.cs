/*
 * Loads the in-sale report for the logged-in operator. SelectInit sends a "trade-search" query for
 * the bean's tenant through SaleOrderProxy. Any error message is shown and ends the call;
 * otherwise InitData asks TransferShiftProxy for the operator's current shift and hands it to the
 * form's ShowData.
 */
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    /// <summary>
    /// 销售
    /// </summary>
    public class FrmMainProcessor : FrmBaseProcessor<FrmMain, FrmMainBean, SaleOrderProxy>
    {      
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_face"></param>
        public FrmMainProcessor(FrmMain _face)
            : base()
        {
            // Face, Bean and Proxy must all be set here, because SelectInit reads Bean.TenantId
            // and Proxy, and InitData calls Face.
            this.Face = _face;
            this.Bean = new FrmMainBean();
            this.Proxy = new SaleOrderProxy();
        }

        #region --查询初始化--
        /// <summary>
        /// 单据数据加载
        /// </summary>
        public void SelectInit()
        {
            SaleOrderQuery _query = new SaleOrderQuery
            {
                Action = "trade-search",
                TenantId = Bean.TenantId
            };
            SQLResult<Dictionary<string, Object>> _result = Proxy.SelectInit(_query);
            // A non-empty ErrMessage counts as failure whatever Data holds, so InitData is
            // skipped.
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(_result.ErrMessage);
                return;
            }
            InitData(_result);
        }

        public void InitData(SQLResult<Dictionary<string, Object>> _result)
        {
            var _face = this.Face;
            var _data = _result.Data;
            // The figures are the sales of the shift: from the operator's last handover until now.
            var oper = SysEnvironment.LoginData.OperatorData;
            var query = new TransferShiftQuery
            {
                TenantId = oper.TenantId,
                BranchId = oper.BranchId,
                OperId = oper.UserId,
                OperCode = oper.UserCode,
                BeginOperDate = TransferShiftProxy.GetOperatorTransferShiftTime(),
                EndOperDate = DateTime.Now
            };
            TransferShiftData shift = new TransferShiftProxy().Select(query);
            // The returned shift is stamped with the query's own time window, so the form shows
            // the exact bounds that were queried.
            shift.BeginTime = query.BeginOperDate;
            shift.EndTime = query.EndOperDate;
            _face.ShowData(shift);
        }

        /// <summary>
        /// Merges two order lists. For each order in _orders, the first merged order with the same
        /// OrderNo is dropped; then every merged order that has a SourceBillNo is dropped; then
        /// _orders is appended. For example, orders [A, B] with merged [A, C (has SourceBillNo), D]
        /// give [D, A, B]. The result is the _mergerOrders list itself, changed in place. When that
        /// list is null or empty, _orders comes back unchanged.
        /// </summary>
        private List<SaleOrderData> OrdersToFilter(List<SaleOrderData> _orders, List<SaleOrderData> _mergerOrders)
        {
            if (_mergerOrders != null && _mergerOrders.Count > 0)
            {
                _orders.ForEach(f =>
                {
                    var _mergerOrder = _mergerOrders.Where(m => m.OrderNo.Equals(f.OrderNo));
                    if (_mergerOrder.Count() > 0) { _mergerOrders.Remove(_mergerOrder.FirstOrDefault()); }
                });

                _mergerOrders.RemoveAll(f => !string.IsNullOrEmpty(f.SourceBillNo));

                _mergerOrders.AddRange(_orders);

                _orders = _mergerOrders;
            }
            return _orders;
        }
        #endregion
    }
}
