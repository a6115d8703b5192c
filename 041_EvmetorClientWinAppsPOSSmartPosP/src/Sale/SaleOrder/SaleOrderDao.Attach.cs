/*
 * Turns a sale order into in-memory DataTables for pay flows, desk links and returned-item logs,
 * and loads member records and sale lines onto orders read from the database. Each table builder
 * reads a column structure inside the given transaction, removes the columns named in _exFields,
 * then adds one row per list entry. Each loader works either on one order or, when that order is
 * null, on a list of orders. The two line loaders query lines by bill number, attach item master
 * data, then rebuild the parent/child line tree before assigning the top-level lines to their
 * orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using BaseInfo = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using BaseInfo_Item = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    /// <summary>
    /// 销售单 数据操作类
    /// </summary>
    public partial class SaleOrderDao
    {
        #region ==方法==

        /// <summary> 生成付款流表 </summary>
        public DataTable CreatePayFlowTable(SaleOrderData _saleOrderData, string _exFields, DbTransaction _trans)
        {
            // The column layout comes from the stored "PayFlows" structure read within _trans, and
            // the _exFields columns are removed before any row is written.
            DataTable flow_table = ComEntityBase.GetTableStruct("PayFlows", _trans);
            SysTool.RemoveColumns(flow_table, _exFields);

            // A null PayList yields an empty table that still has the columns, not null.
            if (_saleOrderData.PayList == null) { return flow_table; }

            List<PayItemData> payList = _saleOrderData.PayList;
            // One row is added per pay item in list order; RowNo is copied from the item, not
            // derived from the loop index m.
            for (int m = 0; m < payList.Count; m++)
            {
                PayItemData payItem = payList[m];

                DataRow dr = flow_table.NewRow();
                Table.SetValue(dr, "TenantId", payItem.TenantId);
                Table.SetValue(dr, "BranchId", payItem.BranchId);
                Table.SetValue(dr, "RowNo", payItem.RowNo);
                Table.SetValue(dr, "PayFlag", payItem.PayAction);
                // All payment and currency columns are read from the item's PayMode.
                Table.SetValue(dr, "PaymentId", payItem.PayMode.PayModeId);
                Table.SetValue(dr, "PaymentCode", payItem.PayMode.PayModeCode);
                Table.SetValue(dr, "PaymentName", payItem.PayMode.PayModeName);
                Table.SetValue(dr, "CurrencyId", payItem.PayMode.CurrencyId);
                Table.SetValue(dr, "CurrencyCode", payItem.PayMode.CurrencyCode);
                Table.SetValue(dr, "CurrencyName", payItem.PayMode.CurrencyName);
                Table.SetValue(dr, "CurrencyRate",payItem.PayMode.CurrencyRate);
                Table.SetValue(dr, "PayAmt", payItem.PayAmount);
                Table.SetValue(dr, "PayDiffAmt", payItem.PayDiffAmount);
                Table.SetValue(dr, "ChgAmount", payItem.ReturnAmount);
                Table.SetValue(dr, "PayCardNo", payItem.PayCardNo);
                Table.SetValue(dr, "PayQrCode", payItem.PayQrCode);
                Table.SetValue(dr, "ReferenceNo", payItem.ReferenceNo);
                Table.SetValue(dr, "TerminalNo", payItem.TerminalNo);
                Table.SetValue(dr, "IsDeposit", payItem.IsDeposit);
                Table.SetValue(dr, "BillNo", _saleOrderData.OrderNo);
                Table.SetValue(dr, "Memo", payItem.Memo);
                Table.SetValue(dr, "PayChannel", payItem.PayChannel);
                Table.SetValue(dr, "MemberId", payItem.MemberId);
                Table.SetValue(dr, "PayScore", payItem.PayScore);
                Table.SetValue(dr, "Qty", payItem.Qty);
                Table.SetValue(dr, "createTime", payItem.CreateTime);
                Table.SetValue(dr, "updateTime", payItem.UpdateTime);
                // None means the pay item never had a source set, so the order's FromType,
                // converted, is used instead.
                if (payItem.PayFromType == PayFromType.None)
                {
                    Table.SetValue(dr, "PayFromType", _saleOrderData.FromType.ConvertToPayFrom());
                }
                else
                {
                    Table.SetValue(dr, "PayFromType", payItem.PayFromType);
                }

                // A zero balance on the pay item counts as not set. When the order has member
                // info, it falls back to the current member figures. Example: PayItem
                // MemberRemainAmount 0 with MemberInfoNow.RemainAmount 120.50 writes 120.50, while
                // a pay item value of 80 stays 80.
                decimal MemberRemainAmount = payItem.MemberRemainAmount;
                int MemberRemainScore = payItem.MemberRemainScore;
                decimal MemberBookUpAmount = payItem.MemberBookUpAmount;//计算会员冲预押金

                if (_saleOrderData.MemberInfo != null)
                {
                    MemberRemainAmount = MemberRemainAmount == 0 ? _saleOrderData.MemberInfoNow.RemainAmount : MemberRemainAmount;
                    MemberRemainScore = MemberRemainScore == 0 ? _saleOrderData.MemberInfoNow.RemainScore : MemberRemainScore;
                    MemberBookUpAmount = MemberBookUpAmount == 0 ? _saleOrderData.MemberInfoNow.BookUpAmount : MemberBookUpAmount;
                }

                // These columns get the merged values, not the raw pay item fields.
                Table.SetValue(dr, "MemberRemainAmount", MemberRemainAmount);
                Table.SetValue(dr, "MemberRemainScore", MemberRemainScore);
                Table.SetValue(dr, "MemberBookUpAmount", MemberBookUpAmount);

                // A blank CreateTime or UpdateTime is replaced with SysEnvironment.WorkTime and
                // stored back on payItem, so the caller's pay list is changed too. The later
                // SetValue then replaces the value written for the same column earlier in the
                // loop.
                if (string.IsNullOrWhiteSpace(payItem.CreateTime))
                {
                    payItem.CreateTime = SysEnvironment.WorkTime;
                }
                Table.SetValue(dr, "createTime", payItem.CreateTime);
                if (string.IsNullOrWhiteSpace(payItem.UpdateTime))
                {
                    payItem.UpdateTime = SysEnvironment.WorkTime;
                }
                Table.SetValue(dr, "updateTime", payItem.UpdateTime);
                // The row is added before it is logged, so the log shows the final column values.
                flow_table.Rows.Add(dr);
                WriteDBlogs("CreatePayFlowTable,Add:", dr);
            }

            return flow_table;
        }

        /// <summary> 生成餐桌流表 </summary>
        private DataTable CreateDeskTable(SaleOrderData _saleOrderData, string _exFields, DbTransaction _trans)
        {
            // Unlike the other builders, a null DeskList returns the table before the _exFields
            // columns are removed.
            DataTable desk_table = ComEntityBase.GetTableStruct("TableBill", _trans);
            if (_saleOrderData.DeskList == null) return desk_table;
            SysTool.RemoveColumns(desk_table, _exFields);

            List<DeskData> deskList = _saleOrderData.DeskList;
            foreach (DeskData item in deskList)
            {
                // The caller's DeskData objects are overwritten with the order's tenant and
                // branch. The row's create and update times come from the order, not from the
                // desk.
                item.TenantId = _saleOrderData.TenantId;
                item.BranchId = _saleOrderData.BranchId;
                DataRow dr = desk_table.NewRow();
                Table.SetValue(dr, "tenantId", item.TenantId);
                Table.SetValue(dr, "branchId", item.BranchId);
                Table.SetValue(dr, "orderId", _saleOrderData.OrderId);
                Table.SetValue(dr, "orderNo", _saleOrderData.OrderNo);
                Table.SetValue(dr, "deskId", item.DeskId);
                Table.SetValue(dr, "isMaster", item.IsMaster);
                Table.SetValue(dr, "createTime", _saleOrderData.CreateTime);
                Table.SetValue(dr, "updateTime", _saleOrderData.UpdateTime);
                desk_table.Rows.Add(dr);
                WriteDBlogs("Add:", dr);
            }
            return desk_table;
        }

        /// <summary> 生成退货项目表 </summary>
        private DataTable CreateReturnItemTable(SaleOrderData _saleOrderData, string _exFields, DbTransaction _trans)
        {
            // Rows go into the "returnItemLogs" structure, and the whole ItemList is logged as
            // returned.
            DataTable logs_table = ComEntityBase.GetTableStruct("returnItemLogs", _trans);
            SysTool.RemoveColumns(logs_table, _exFields);
            if (_saleOrderData.ItemList == null) { return logs_table; }

            // One timestamp is taken from the local clock, so every row in this batch shares the
            // same OperDate. Pay flows use SysEnvironment.WorkTime instead.
            string log_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            foreach (var item in _saleOrderData.ItemList)
            {
                // Tenant, branch and branch code on each sale item are overwritten with the
                // order's values, which changes the caller's items.
                item.TenantId = _saleOrderData.TenantId;
                item.BranchId = _saleOrderData.BranchId;
                item.BranchCode = _saleOrderData.BranchCode;

                DataRow dr = logs_table.NewRow();
                Table.SetValue(dr, "TenantId", item.TenantId);
                Table.SetValue(dr, "BranchId", item.BranchId);

                Table.SetValue(dr, "BillNo", _saleOrderData.OrderNo);
                Table.SetValue(dr, "ItemId", item.ItemData.ItemId);
                Table.SetValue(dr, "ItemName", item.ItemData.ItemName);
                Table.SetValue(dr, "Price", item.SalePrice);
                Table.SetValue(dr, "Qty", item.SaleQuantity);
                Table.SetValue(dr, "OperDate", log_time);
                // The operator is the user currently logged in, not whoever created the order.
                Table.SetValue(dr, "OperId", SysEnvironment.LoginData.OperatorData.UserId);
                // These fixed values mark every row as a return-order entry that is unpaid ("N"),
                // with Flag 1 and DataStatus 0.
                Table.SetValue(dr, "Type", (int)ReturnItemType.ReturnOrder);
                Table.SetValue(dr, "IsPaid", "N");
                Table.SetValue(dr, "Reason", _saleOrderData.ReturnReason);
                Table.SetValue(dr, "Flag", 1);
                Table.SetValue(dr, "UnitName", item.UnitName);
                Table.SetValue(dr, "DataStatus", 0);
                Table.SetValue(dr, "FlowId", item.FlowId);
                logs_table.Rows.Add(dr);
            }

            return logs_table;
        }

        #region 加载数据

        /// <summary> 查询单据，并关联会员信息
        /// 如果 _saleOrderData != null，那么 为此销售单，附加会员资料
        /// 如果 _saleOrderData == null，那么 为销售单列表，附加会员资料
        /// </summary>
        public void AttachMemberInfo(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn)
        {
            // Returns without a query when there is no single order and the list is empty.
            if (_saleOrderData == null && _orderList.Count == 0)
            {
                return;
            }

            MemberQuery _memberQuery = new MemberQuery();
            _memberQuery.TenantId = _saleOrderQuery.TenantId;

            if (_saleOrderData != null)
            {
                // A single order with no positive MemberId is left unchanged, and no query is run.
                if (_saleOrderData.MemberId <= 0)
                {
                    return;
                }
                _memberQuery.MemberId = _saleOrderData.MemberId;
            }
            else //_orderList.Count > 0
            {
                // The list path queries all member ids collected from the orders in one call.
                _memberQuery.MemberIds = Entity.GetIDS(_orderList, "MemberId", true);
            }

            MemberDao _memberDao = new MemberDao();
            SQLResult<List<MemberData>> saveResult = _memberDao.Select(_memberQuery);
            // A non-blank error message from MemberDao.Select becomes an exception. A successful
            // query with no rows just attaches nothing.
            if (!string.IsNullOrWhiteSpace(saveResult.ErrMessage))
            {
                throw new Exception(saveResult.ErrMessage);
            }
            List<MemberData> memberList = saveResult.Data;

            if (_saleOrderData != null)
            {
                // The single order gets a member only when exactly one record comes back. Zero or
                // several records set MemberInfo to null.
                _saleOrderData.MemberInfo = (memberList.Count == 1) ? memberList[0] : null;
            }
            else //_orderList.Count > 0
            {
                foreach (SaleOrderData _order in _orderList)
                {
                    // Orders whose member is not found keep their existing MemberInfo. Each match
                    // stores the result of Serial.Copy(md), not md itself.
                    var md = memberList.Where(f => f.MemberId == _order.MemberId).FirstOrDefault();
                    if (md != null)
                    {
                        _order.MemberInfo = Serial.Copy(md) as MemberData;
                    }
                }
            }
        }

        /// <summary> 查询单据，并关联销售明细 </summary>
        public void AttachSaleItems(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn, bool ib = false)
        {
            if (_saleOrderData == null && _orderList.Count == 0)
            {
                return;
            }

            string whereString;
            if (_saleOrderData != null)
            {
                // For a single order the bill number is quoted with its single quotes doubled, and
                // a null OrderNo becomes an empty string.
                whereString = string.Format("BillNo='{0}'", (_saleOrderData.OrderNo ?? "").Replace("'", "''"));
            }
            else
            {
                string OrderNos = Entity.GetIDS(_orderList, "OrderNo", true);
                // The string from GetIDS goes into the SQL without further escaping. A comma
                // selects IN, otherwise equality is used. Example: two orders give "BillNo in
                // (...)" and one order gives "BillNo = ...".
                whereString = OrderNos.Contains(",") ? string.Format("BillNo in ({0})", OrderNos) : string.Format("BillNo = {0}", OrderNos);
            }

            string sql = "";

            // The ib flag chooses the alternate line SQL here and the alternate column mapping at
            // the conversion below. Both choices follow the same flag, so query and mapping stay
            // paired.
            if (ib == false)
            {
                // Sorting by RowNo sets the order of the top-level list and of each parent's
                // ChildItems.
                sql = m_saleItemSQL + " where " + whereString + " order by a.RowNo";
            }
            else
            {
                sql =  m_saleNewItemSQL + " where " + whereString + " order by a.RowNo";
            }

            // Item master data is attached before the tree is built, because the parent lookup
            // below reads ItemData.ChildItems.
            List<SaleItemData> itemList = Table.ConvertTableToList<SaleItemData>(ComEntitySQL.Select(sql, _conn).Table, ib ? m_NewsaleOrder_saleItemMapping : m_saleOrder_saleItemMapping);

            //附加商品资料
            AttachSaleItems_Item(_saleOrderQuery, itemList, _conn,ib);

            //  组合子商品
            Dictionary<String, SaleItemData> _itemDict = Entity.ConvertListToDictionary<SaleItemData>(itemList, "OrderNo,RowNo");
            // Holds only top-level lines. Child lines reach orders only through their parent's
            // ChildItems.
            List<SaleItemData> _newList = new List<SaleItemData>();

            foreach (var item in itemList)
            {
                string key = item.OrderNo + "_" + item.ParentNo.ToString();
                // A ParentNo of 0 marks a top-level line, which is shown expanded.
                if (item.ParentNo == 0)
                {
                    item.IsCollapsed = false;
                    _newList.Add(item);
                }
                else if (_itemDict.ContainsKey(key))
                {
                    // Each child points back to its parent through Owner. If the child's item has
                    // no ParentId yet, ParentId and PackageQuantity are copied from the matching
                    // entry in the parent item's child definitions.
                    SaleItemData _parentItem = _itemDict[key];
                    item.Owner = _parentItem;
                    if (_parentItem != null && _parentItem.ItemData != null && _parentItem.ItemData.ChildItems != null)
                    {
                        foreach (var child in _parentItem.ItemData.ChildItems)
                        {
                            if (item.ItemData != null && item.ItemData.ParentId < 1 && item.ItemData.ItemId == child.ItemId)
                            {
                                item.ItemData.ParentId = child.ParentId;
                                item.ItemData.PackageQuantity = child.PackageQuantity;
                            }
                        }
                    }
                    // A child whose parent key is not found is added to neither list, so it is
                    // dropped from the result.
                    _parentItem.ChildItems.Add(item);
                }
            }

            // A single order's ItemList is replaced outright.
            if (_saleOrderData != null)
            {
                _saleOrderData.ItemList = _newList;
            }
            else
            {
                // In the list path, lines are matched to orders by tenant and order number and
                // appended to any existing ItemList. Running the load twice on the same orders
                // therefore duplicates lines.
                if (_newList != null && _newList.Any())
                {
                    _orderList.ForEach(f =>
                    {
                        if (f.ItemList != null && f.ItemList.Any())
                        {
                            f.ItemList.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                        }
                        else
                        {
                            f.ItemList = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                        }
                    });
                }
            }

            //  销售商品以后，还要去商品表查询是否存在附加项目，如果有，则附加到销售商品中（临时性的查询）
            if (_saleOrderQuery.IsAttachSaleItems_AttachItem == "1")
            {
                // Attached items are loaded for every line, children included, and only when the
                // query flag is exactly "1".
                AttachSaleItems_AttachItem(_saleOrderQuery, itemList, _conn);
            }
        }

        /// <summary> 查询单据，并关联销售明细 </summary>
        public void AttachOffSaleItems(SaleOrderQuery _saleOrderQuery, SaleOrderData _saleOrderData, List<SaleOrderData> _orderList, DbConnection _conn, bool ib = false)
        {
            // The whole load runs inside a try block so that any failure is logged before it
            // reaches the caller.
            try
            {
                if (_saleOrderData == null && _orderList.Count == 0)
                {
                    return;
                }

                string whereString;
                if (_saleOrderData != null)
                {
                    // The filter is built the same way as in AttachSaleItems: a single order uses
                    // a quoted bill number, and a list uses the GetIDS string.
                    whereString = string.Format("BillNo='{0}'", (_saleOrderData.OrderNo ?? "").Replace("'", "''"));
                }
                else
                {
                    string OrderNos = Entity.GetIDS(_orderList, "OrderNo", true);
                    whereString = OrderNos.Contains(",") ? string.Format("BillNo in ({0})", OrderNos) : string.Format("BillNo = {0}", OrderNos);
                }

                string sql = "";

                if (ib == false)
                {
                    // Only the SQL source differs from AttachSaleItems; the mappings and the tree
                    // building are shared.
                    sql = m_offsaleItemSQL + " where " + whereString + " order by a.RowNo";
                }
                else
                {
                    sql = m_offsaleNewItemSQL + " where " + whereString + " order by a.RowNo";
                }

                List<SaleItemData> itemList = Table.ConvertTableToList<SaleItemData>(ComEntitySQL.Select(sql, _conn).Table, ib ? m_NewsaleOrder_saleItemMapping : m_saleOrder_saleItemMapping);

                //附加商品资料
                AttachSaleItems_Item(_saleOrderQuery, itemList, _conn, ib);

                //  组合子商品
                Dictionary<String, SaleItemData> _itemDict = Entity.ConvertListToDictionary<SaleItemData>(itemList, "OrderNo,RowNo");
                List<SaleItemData> _newList = new List<SaleItemData>();

                foreach (var item in itemList)
                {
                    string key = item.OrderNo + "_" + item.ParentNo.ToString();
                    if (item.ParentNo == 0)
                    {
                        item.IsCollapsed = false;
                        _newList.Add(item);
                    }
                    else if (_itemDict.ContainsKey(key))
                    {
                        SaleItemData _parentItem = _itemDict[key];
                        item.Owner = _parentItem;
                        if (_parentItem != null && _parentItem.ItemData != null && _parentItem.ItemData.ChildItems != null)
                        {
                            foreach (var child in _parentItem.ItemData.ChildItems)
                            {
                                if (item.ItemData != null && item.ItemData.ParentId < 1 && item.ItemData.ItemId == child.ItemId)
                                {
                                    item.ItemData.ParentId = child.ParentId;
                                    item.ItemData.PackageQuantity = child.PackageQuantity;
                                }
                            }
                        }
                        _parentItem.ChildItems.Add(item);
                    }
                }

                if (_saleOrderData != null)
                {
                    // As in AttachSaleItems, a single order's ItemList is replaced and list orders
                    // have lines appended.
                    _saleOrderData.ItemList = _newList;
                }
                else
                {
                    if (_newList != null && _newList.Any())
                    {
                        _orderList.ForEach(f =>
                        {
                            if (f.ItemList != null && f.ItemList.Any())
                            {
                                f.ItemList.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                            }
                            else
                            {
                                f.ItemList = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                            }
                        });
                    }
                }

                //  销售商品以后，还要去商品表查询是否存在附加项目，如果有，则附加到销售商品中（临时性的查询）
                if (_saleOrderQuery.IsAttachSaleItems_AttachItem == "1")
                {
                    AttachSaleItems_AttachItem(_saleOrderQuery, itemList, _conn);
                }
            }
            catch (Exception ex)
            {
                // The log includes the whole query serialized as JSON, plus the full exception
                // text.
                GLog.Instance.WriteLog("SaleOrderDao_AttachOffSaleItems出错了，_saleOrderQuery：" + Newtonsoft.Json.JsonConvert.SerializeObject(_saleOrderQuery) + ",_err:" + ex.ToString(), GLogEnum.Error);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }

}
        #endregion

        #endregion
    }
}
