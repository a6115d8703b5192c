/*
 * Loads stored-value card flow rows for offline orders and attaches them either to one order or to
 * each order in a list, and updates the pay operator of one offline bill. AttachCardNoFlows runs
 * the statement that GetSQL builds for the "attach_cardnoflows" action on the caller's connection,
 * maps the rows, drops those without a bill number and sorts them by desk name. UpdatePayOperId
 * opens its own connection and transaction and reports failure through the result instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartLog;
using Npgsql;
using System.Data;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// 附加储值卡流水
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_offlineOrderData"></param>
        /// <param name="_orderList"></param>
        /// <param name="_conn"></param>
        public void AttachCardNoFlows(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            // With no single order and a null or empty list there is nothing to attach to, so the
            // query is skipped.
            if (_offlineOrderData == null)
            {
                if (_orderList == null || _orderList.Count == 0)
                {
                    return;
                }
            }

            // The query object is changed in place, so the caller sees this Action afterwards; it
            // decides which statement GetSQL returns.
            _saleOrderQuery.Action = "attach_cardnoflows";
            SQLStatementData sqlstatementdata = this.GetSQL(_saleOrderQuery, _conn);
            DataTable payitemdt = ComEntityBase.Select(sqlstatementdata.SQL, sqlstatementdata.Parameters, _conn, false).Table;
            List<SaleCardNoFlow> _chList = Table.ConvertTableToList<SaleCardNoFlow>(payitemdt, m_offlineCardNoFlowsMapping);
            // Rows without a bill number can never match an order's OrderNo and are dropped.
            _chList = _chList.Where(f => f.BillNo != null).ToList();
            //按收银机排序
            _chList = _chList.OrderBy(f => f.DeskName).ToList();
            // A single order receives the whole sorted list without any tenant or bill filtering.
            if (_offlineOrderData != null)
            {
                _offlineOrderData.SaleCardNoFlows = _chList;
            }
            else
            {
                if (_chList != null && _chList.Any())
                {
                    // Each order keeps any flows it already has and gains the rows whose TenantId
                    // and BillNo equal its TenantId and OrderNo; for example, an order in tenant 5
                    // numbered A1 gets only tenant 5, bill A1 rows, still in desk-name order.
                    _orderList.ForEach(f =>
                    {
                        if (f.SaleCardNoFlows != null && f.SaleCardNoFlows.Any())
                        {
                            f.SaleCardNoFlows.AddRange(_chList.Where(p => p.TenantId == f.TenantId && p.BillNo == f.OrderNo).ToList());
                        }
                        else
                        {
                            f.SaleCardNoFlows = _chList.Where(p => p.TenantId == f.TenantId && p.BillNo == f.OrderNo).ToList();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 更新payoper
        /// </summary>
        /// <param name="offlineOrderData"></param>
        public SQLResult<OfflineOrderData> UpdatePayOperId(OfflineOrderData offlineOrderData)
        {
            SQLResult<OfflineOrderData> result = new SQLResult<OfflineOrderData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Pay operator, tenant, branch and time are written into the text; only the
                    // bill number is bound, as DBNull when OrderNo is null.
                    using (NpgsqlCommand cmd = new NpgsqlCommand($"update OffBillinfo set payoperid = {offlineOrderData.PayOperId},UpdateTime = '{DateTime.Now.ToString()}' where  tenantId={offlineOrderData.TenantId} and branchId={offlineOrderData.BranchId} and BillNo = @billNo ", conn, trans))
                    {
                        cmd.Parameters.AddWithValue("@billNo", (object)offlineOrderData.OrderNo ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                    }
                    // An exception skips Commit, so disposing the transaction ends it without
                    // committing the update.
                    trans.Commit();
                    result.Data = offlineOrderData;
                }
                catch (Exception iex)
                {
                    // Nothing is rethrown: callers detect failure by a set ErrMessage and an unset
                    // Data.
                    result.ErrMessage = "error from OfflineOrderDao.UpdatePayOperId()" + iex.Message;
                    GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Server);
                }
            }
            return result;
        }
    }
}
