/*
 * Loads and builds the sale lines and payments of offline orders on a local database connection.
 * For one order, the filter is its quoted bill number; for a list of orders, it is an IN list of
 * their order numbers. Sale lines are linked into parent and child trees by order and row number.
 * Each line's attached property and position JSON is then parsed into typed lists. The pay rows
 * come back as flat lists, and the two row builders turn in-memory pay data into rows for the
 * "OffPayFlows" and "PayFlowRecords" tables.
 */
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Offline
{
    public partial class OfflineOrderDao
    {
        /// <summary>
        /// Builds a DataTable with the "OffPayFlows" layout and one row per entry in the order's
        /// PayList, in list order. Columns named in _exFields are removed first, so SetValue must
        /// handle a column that is no longer there. A null PayList gives the empty table with its
        /// structure only.
        /// </summary>
        private DataTable CreatePayFlowTable(OfflineOrderData _offlineOrderData, string _exFields = null, DbTransaction _trans = null)
        {
            DataTable payflowTable = ComEntityBase.GetTableStruct("OffPayFlows", _trans);
            SysTool.RemoveColumns(payflowTable, _exFields);
            if (_offlineOrderData.PayList == null) return payflowTable;
            List<OfflinePayItemData> payList = _offlineOrderData.PayList;
            for (int i = 0; i < payList.Count; i++)
            {
                OfflinePayItemData payItemData = payList[i];
                DataRow row = payflowTable.NewRow();
                row.SetValue("TenantId", payItemData.TenantId);
                row.SetValue("BranchId", payItemData.BranchId);
                row.SetValue("RowNo", payItemData.RowNo);
                row.SetValue("PayFlag", payItemData.PayAction);
                row.SetValue("PaymentId", payItemData.PayModeId);
                row.SetValue("PaymentCode", payItemData.PayModeCode);
                row.SetValue("PaymentName", payItemData.PayModeName);
                row.SetValue("CurrencyId", payItemData.CurrencyId);
                row.SetValue("CurrencyCode", payItemData.CurrencyCode);
                row.SetValue("CurrencyName", payItemData.CurrencyName);
                row.SetValue("CurrencyRate", payItemData.CurrencyRate);
                row.SetValue("PayAmt", payItemData.PayAmount);
                row.SetValue("PayDiffAmt", payItemData.PayDiffAmount);
                row.SetValue("PayCardNo", payItemData.PayCardNo);
                row.SetValue("PayQrCode", payItemData.PayQrCode);
                row.SetValue("ReferenceNo", payItemData.ReferenceNo);
                row.SetValue("TerminalNo", payItemData.TerminalNo);
                row.SetValue("IsDeposit", payItemData.IsDeposit);
                // BillNo comes from the owning order, not from the pay item, so every row carries
                // the same bill number.
                row.SetValue("BillNo", _offlineOrderData.OrderNo);
                row.SetValue("PayScore", payItemData.PayScore);
                row.SetValue("Qty", payItemData.Qty);
                row.SetValue("Memo", payItemData.Memo);
                row.SetValue("PayChannel", payItemData.PayChannel);
                row.SetValue("MemberId", payItemData.MemberId);
                row.SetValue("MemberRemainAmount", payItemData.MemberRemainAmount);
                row.SetValue("MemberRemainScore", payItemData.MemberRemainScore);
                row.SetValue("MemberBookUpAmount", payItemData.MemberBookUpAmount);
                row.SetValue("TemporaryOrderNo", payItemData.TemporaryOrderNo);
                row.SetValue("payfromtype", payItemData.PayFromType);
                // A blank CreateTime or UpdateTime is filled with SysEnvironment.WorkTime and
                // written back onto the pay item itself. The caller's data therefore keeps the
                // same time as the row.
                if (string.IsNullOrWhiteSpace(payItemData.CreateTime))
                    payItemData.CreateTime = SysEnvironment.WorkTime;
                row.SetValue("createTime", payItemData.CreateTime);
                if (string.IsNullOrWhiteSpace(payItemData.UpdateTime))
                    payItemData.UpdateTime = SysEnvironment.WorkTime;
                row.SetValue("updateTime", payItemData.UpdateTime);
                payflowTable.Rows.Add(row);
            }
            return payflowTable;
        }

        /// <summary>
        /// 创建支付记录表
        /// </summary>
        private DataRow CreatePayflowRecordTable(PayItemData payItemData, DbTransaction trans)
        {
            // The row is created from the "PayFlowRecords" layout before the null check, so a null
            // payItemData still yields a blank row rather than null.
            var row = ComEntityBase.CreateRow("PayFlowRecords", trans);
            if (payItemData == null)
                return row;
            row.SetValue("TenantId", payItemData.TenantId);
            row.SetValue("BranchId", payItemData.BranchId);
            row.SetValue("RowNo", payItemData.RowNo);
            row.SetValue("PayFlag", payItemData.PayAction);
            // Payment and currency fields are read through PayMode, so PayMode must be set
            // whenever payItemData is not null.
            row.SetValue("PaymentId", payItemData.PayMode.PayModeId);
            row.SetValue("PaymentCode", payItemData.PayMode.PayModeCode);
            row.SetValue("PaymentName", payItemData.PayMode.PayModeName);
            row.SetValue("CurrencyId", payItemData.PayMode.CurrencyId);
            row.SetValue("CurrencyCode", payItemData.PayMode.CurrencyCode);
            row.SetValue("CurrencyName", payItemData.PayMode.CurrencyName);
            row.SetValue("CurrencyRate", payItemData.PayMode.CurrencyRate);
            row.SetValue("PayAmt", payItemData.PayAmount);
            row.SetValue("PayDiffAmt", payItemData.PayDiffAmount);
            // This record maps ReturnAmount to ChgAmount, a column the OffPayFlows builder does
            // not fill.
            row.SetValue("ChgAmount", payItemData.ReturnAmount);
            row.SetValue("PayCardNo", payItemData.PayCardNo);
            row.SetValue("PayQrCode", payItemData.PayQrCode);
            row.SetValue("ReferenceNo", payItemData.ReferenceNo);
            row.SetValue("TerminalNo", payItemData.TerminalNo);
            row.SetValue("IsDeposit", payItemData.IsDeposit);
            row.SetValue("BillNo", payItemData.OrderNo);
            row.SetValue("PayScore", payItemData.PayScore);
            row.SetValue("Memo", payItemData.Memo);
            // "-1" stands in for the operator code when the logged-in operator has none; a null
            // CreateTime falls back to the current work time.
            row.SetValue("OperCode", SysEnvironment.LoginData.OperatorData.UserCode ?? "-1");
            row.SetValue("CreateTime", payItemData.CreateTime ?? SysEnvironment.WorkTime);
            row.SetValue("PayChannel", payItemData.PayChannel);
            return row;
        }

        /// <summary>
        /// Loads the sale lines for either one order (_offlineOrderData) or a batch (_orderList),
        /// with the single order taking priority when both are given. It then links the lines into
        /// trees and parses their attached JSON.
        /// </summary>
        public void AttachSaleItems(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0) return;
            string strWhere;
            if (_offlineOrderData != null)
                strWhere = string.Format("a.BillNo='{0}'", (_offlineOrderData.OrderNo ?? string.Empty).Replace("'", "''"));
            else
            {
                string orderNos = Entity.GetIDS<OfflineOrderData>(_orderList, "OrderNo");
                strWhere = string.Format("a.BillNo in ({0})", orderNos);
            }
            // Rows are ordered by b.RowNo, so within an order a parent row comes before the
            // children that follow it, and ChildItems are filled in row order.
            List<OfflineSaleItemData> itemList = Table.ConvertTableToList<OfflineSaleItemData>(ComEntityBase.Select(m_ordersaleitemSQL + " where " + strWhere + " order by b.RowNo", _conn).Table, m_offlineSaleitemMapping);
            // The lookup below builds "OrderNo_ParentNo", which must match the key this dictionary
            // forms from OrderNo and RowNo. For example, line RowNo 2 with ParentNo 1 in order "A"
            // finds the line keyed "A_1".
            Dictionary<string, OfflineSaleItemData> hashMap = Entity.ConvertListToDictionary<OfflineSaleItemData>(itemList, "OrderNo,RowNo");
            List<OfflineSaleItemData> _newList = new List<OfflineSaleItemData>();
            foreach (OfflineSaleItemData child in itemList)
            {
                string keys = child.OrderNo + "_" + child.ParentNo;
                // A ParentNo of 0 marks a top-level line. A child whose parent row was not loaded
                // is kept in neither the top-level list nor any ChildItems, but it still reaches
                // the JSON parsing below.
                if (child.ParentNo == 0)
                    _newList.Add(child);
                else if (hashMap.ContainsKey(keys))
                {
                    OfflineSaleItemData parentData = hashMap[keys];
                    child.Owner = parentData;
                    parentData.ChildItems.Add(child);
                }
            }
            if (_offlineOrderData != null)
                _offlineOrderData.ItemList = _newList;
            else if (_newList != null && _newList.Any())
            {
                // For a batch, each order receives the top-level lines that match both its
                // TenantId and its OrderNo. Lines are appended when the order already has items,
                // otherwise its list is replaced; orders with no match get an empty list.
                _orderList.ForEach(f =>
                {
                    if (f.ItemList != null && f.ItemList.Any())
                    {
                        f.ItemList.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                    }
                    else f.ItemList = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                });
            }

            // The full flat itemList is passed, not _newList, so child lines also get their
            // attached JSON parsed.
            AttachSaleItems_AttachItem(_saleOrderQuery, itemList, _conn);
        }

        /// <summary>
        /// Does the same loading as AttachSaleItems, but the SQL and parameters come from GetSQL
        /// with the query's Action set to "attach_saleitem". That assignment stays on the caller's
        /// query object after the call.
        /// </summary>
        public void AttachSaleItemsV1(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0) return;
            {
                _saleOrderQuery.Action = "attach_saleitem";
                var sqlInfo = GetSQL(_saleOrderQuery, _conn);
                List<OfflineSaleItemData> itemList = Table.ConvertTableToList<OfflineSaleItemData>(ComEntityBase.Select(sqlInfo.SQL, sqlInfo.Parameters, _conn).Table, m_offlineSaleitemMapping);
                // The rows are sorted by RowNo in memory because the order of the query result is
                // not set here. OrderBy is stable, so equal row numbers keep the order they came
                // back in.
                itemList = itemList.OrderBy(f => f.RowNo).ToList();
                Dictionary<string, OfflineSaleItemData> hashMap = Entity.ConvertListToDictionary<OfflineSaleItemData>(itemList, "OrderNo,RowNo");
                List<OfflineSaleItemData> _newList = new List<OfflineSaleItemData>();
                foreach (OfflineSaleItemData child in itemList)
                {
                    string keys = child.OrderNo + "_" + child.ParentNo;
                    if (child.ParentNo == 0)
                        _newList.Add(child);
                    else if (hashMap.ContainsKey(keys))
                    {
                        OfflineSaleItemData parentData = hashMap[keys];
                        child.Owner = parentData;
                        parentData.ChildItems.Add(child);
                    }
                }
                if (_offlineOrderData != null)
                    _offlineOrderData.ItemList = _newList;
                else if (_newList != null && _newList.Any())
                {
                    _orderList.ForEach(f =>
                    {
                        if (f.ItemList != null && f.ItemList.Any())
                        {
                            f.ItemList.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                        }
                        else f.ItemList = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                    });
                }
                AttachSaleItems_AttachItem(_saleOrderQuery, itemList, _conn);
            }
        }

        /// <summary>
        /// Parses the property and position JSON for every line in the list; a null or empty list
        /// does nothing.
        /// </summary>
        public void AttachSaleItems_AttachItem(OfflineOrderQuery _saleOrderQuery, List<OfflineSaleItemData> _saleItemList, DbConnection _conn)
        {
            if (_saleItemList == null || _saleItemList.Count == 0) return;

            foreach (OfflineSaleItemData item in _saleItemList)
            {
                AttachPropertyItem(item);
                AttachPositionItem(item);
            }
        }

        public void AttachPropertyItem(OfflineSaleItemData _item)
        {
            string attachPropertyJson = _item.AttachPropertyJson;
            // An empty value or the literal "[]" leaves AttachPropertyItemList as it was instead
            // of assigning a new empty list.
            if (string.IsNullOrEmpty(attachPropertyJson) || attachPropertyJson == "[]") return;

            ScriptData attachPropertyData = new ScriptData(attachPropertyJson);
            // The empty path with false reads the JSON root itself as the array of property items.
            _item.AttachPropertyItemList = attachPropertyData.GetList<AttachPropertyItemData>("", false);
        }

        public void AttachPositionItem(OfflineSaleItemData _item)
        {
            string attachPositionJson = _item.AttachPositionJson;
            // This uses the same guard as the property JSON: an empty value or "[]" leaves
            // AttachPositionItemList untouched.
            if (string.IsNullOrEmpty(attachPositionJson) || attachPositionJson == "[]") return;

            ScriptData attachPositionData = new ScriptData(attachPositionJson);
            _item.AttachPositionItemList = attachPositionData.GetList<AttachPositionItemData>("", false);
        }

        /// <summary>
        /// Loads the pay rows for one order or a batch, using the same filter rules as
        /// AttachSaleItems. The rows are ordered by b.RowNo and mapped into flat OfflinePayItemData
        /// lists without any parent links.
        /// </summary>
        public void AttachPay(OfflineOrderQuery _saleOrderQuery, OfflineOrderData _offlineOrderData, List<OfflineOrderData> _orderList, DbConnection _conn)
        {
            if (_offlineOrderData == null && _orderList.Count == 0) return;
            string strWhere;
            if (_offlineOrderData != null)
                strWhere = string.Format("a.BillNo='{0}'", (_offlineOrderData.OrderNo ?? string.Empty).Replace("'", "''"));
            else
            {
                string orderNos = Entity.GetIDS<OfflineOrderData>(_orderList, "OrderNo");
                strWhere = string.Format("a.BillNo in ({0})", orderNos);
            }
            DataTable payTable = ComEntityBase.Select(m_orderpayitemSQL + " where " + strWhere + " order by b.RowNo", _conn).Table;
            List<OfflinePayItemData> _chList = Table.ConvertTableToList<OfflinePayItemData>(payTable, m_offlinePayitemMapping);
            // A single order always has its PayList replaced, even with an empty result. In a
            // batch, an order only changes when some pay rows were found.
            if (_offlineOrderData != null)
                _offlineOrderData.PayList = _chList;
            else if (_chList != null && _chList.Any())
            {
                // Each order appends or takes the pay rows matching its TenantId and OrderNo, the
                // same rule that sale lines follow.
                _orderList.ForEach(f =>
                {
                    if (f.PayList != null && f.PayList.Any())
                    {
                        f.PayList.AddRange(_chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                    }
                    else f.PayList = _chList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                });
            }
        }
    }
}
