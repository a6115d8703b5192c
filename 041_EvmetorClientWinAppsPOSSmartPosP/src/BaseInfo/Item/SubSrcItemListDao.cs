/*
 * Reads and writes reservation orders in the local PostgreSQL store: one header row per bill in
 * SubSrcItemOrder, and its item lines in SubcribleItemFlows. Queries build their SQL from
 * m_subSrcItemOrderSQL plus the WHERE text and tenant parameter from GetFilter, then map the rows
 * to SaleOrderData through an alias list. When asked, they also load each order's item lines and
 * rebuild the parent-child line tree from RowNo and ParentNo. Insert and Update write the header
 * with CreateSellOffRow and the lines with CreateSubcribleItemFlowTable, inside one transaction
 * per call. Select, SelectPage, Insert, Update and UpdateSubStatus each open their own connection,
 * catch exceptions and report them in ErrMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Npgsql;
using ComEntity = Microsoft.Common.ComEntityNpgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item
{
    /// <summary>
    /// 类别数据接口
    /// </summary>
    public class SubSrcItemListDao 
    {
        #region 基础查询

        /// <summary>
        /// Runs the query built by GetSQL and maps each row to SaleOrderData through
        /// m__subSrcItemOrderMapping. When IsAttachItems is the string "1", it also loads the item
        /// lines on the same connection. A failure while attaching leaves the mapped orders in Data
        /// and still sets ErrMessage.
        /// </summary>
        public SQLResult<List<SaleOrderData>> Select(SubSrcItemListQuery subSrcItemListQuery)
        {
            var retval = new SQLResult<List<SaleOrderData>>();

            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlInfo = GetSQL(subSrcItemListQuery, _conn);
                    DataTable table = ComEntity.Select(sqlInfo.SQL, sqlInfo.Parameters, _conn).Table;
                    retval.Data = Table.ConvertTableToList<SaleOrderData>(table, m__subSrcItemOrderMapping);
                   if(subSrcItemListQuery.IsAttachItems=="1")
                    {
                        // Passing null for the single order puts AttachSaleItems in list mode, so
                        // the lines for every returned order are fetched in one IN query.
                        AttachSaleItems(subSrcItemListQuery, null, retval.Data, _conn); 
                    }
                }
                catch (Exception exp)
                {
                    retval.ErrMessage = "error from SubSrcItemListDao.Select():" + exp.Message;
                }

            }

            return retval;
        }

        #endregion 基础查询

        #region 分页查询

        /// <summary>
        /// Runs the full Select first, including attached lines if requested, then the paged query
        /// over the same SQL. It then swaps each page row for the fully loaded order with the same
        /// OrderNo. The page order comes from the paged query, and the objects come from Select.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectPage(SubSrcItemListQuery _subSrcItemListQuery
            , int _pageIndex
            , int _pageSize
            , bool _isGetRecCount)
        {
            var retval = new PaginationResult<List<SaleOrderData>>();
            // This connection is disposed on the early return and in the finally block, so the
            // paged query is the only thing that uses it.
            var _conn = SysConnection.GetNpgsqlConnectionSql();
            // If the full query fails, its message is returned and no paged query runs.
            var res = this.Select(_subSrcItemListQuery);
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                retval.ErrMessage = res.ErrMessage;
                _conn.Dispose();
                return retval;
            }
            try
            {

                var sqlInfo = GetSQL(_subSrcItemListQuery, _conn);
                // If this throws, retval stays the fresh result with only ErrMessage set, and the
                // null-Data check below returns it unchanged.
                retval = ComEntityNpgsql.SelectPage(sqlInfo.SQL, sqlInfo.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn)
                    .ConvertToPaginationResult<SaleOrderData>(m__subSrcItemOrderMapping); 


            }
            catch (Exception exp)
            {
                retval.ErrMessage = "error from SubSrcItemListDao.SelectPage():" + exp.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            var itemno = retval.Data;
            if (itemno == null)
            {
                return retval;
            }
            var tempdata = res.Data;
            List<SaleOrderData> saleOrderDataLists = new List<SaleOrderData>();
            // Matching example: page rows B, A and full result A, B, C give B, A, taken from the
            // full result with their item lines. A page row with no OrderNo match is dropped. When
            // OrderNo repeats, the first match wins.
            foreach (var no in itemno)
            {
                foreach(var data in tempdata)
                {
                    if (no.OrderNo == data.OrderNo)
                    {
                        saleOrderDataLists.Add(data);
                        break;
                    }
                }
            }
            retval.Data = saleOrderDataLists;

            return retval;
        }

        #endregion 分页查询

        #region 新增

        /// <summary>
        /// Writes the header row and then all item lines, committing only after both succeed. On an
        /// exception the transaction is disposed uncommitted and the message goes into ErrMessage.
        /// </summary>
        public SQLResult<SaleOrderData> Insert(SaleOrderData saleOrderData)
        {
            var retval = new SQLResult<SaleOrderData>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        DataRow row = this.CreateSellOffRow( saleOrderData, _trans);
                        ComEntity.Insert(row ,_trans);

                        // A null ItemList yields an empty line table, so only the header is
                        // written.
                        var tbSaleItem = this.CreateSubcribleItemFlowTable(saleOrderData, saleOrderData.ItemList, _trans);
                        ComEntity.SaveTable(tbSaleItem, _trans);

                        _trans.Commit();
                        // The returned object is the input itself; CreateSubcribleItemFlowTable
                        // has already rewritten its items' RowNo, ParentNo, TenantId, BranchId and
                        // BranchCode.
                        retval.Data = saleOrderData;
                    }
                    catch (Exception exp)
                    {
                        retval.ErrMessage = "error from SubSrcItemListDao.Insert()" + exp.Message;
                    }
                }
            }
            return retval;
        }

        #endregion 新增

        #region 修改

        /// <summary>
        /// Replaces a bill in one transaction: it overwrites the header row matched by billno,
        /// deletes every existing line of that bill, and writes the lines again from ItemList.
        /// Deleting first stops the new lines from adding to the old ones.
        /// </summary>
        public SQLResult<SaleOrderData> Update( SaleOrderData saleOrderData)
        {
            var retval = new SQLResult<SaleOrderData>();

            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // EscapeSqlValue doubles quotes, so an OrderNo of A'1 becomes billno =
                        // 'A''1'.
                        var _filter = string.Format("billno = '{0}'", EscapeSqlValue(saleOrderData.OrderNo));
                        DataRow row = this.CreateSellOffRow(saleOrderData, _trans);
                        ComEntity.Update(row, _filter,_trans);

                        ComEntity.Delete("SubcribleItemFlows", _filter, _trans);
                        // GetMaxRowno inside CreateSubcribleItemFlowTable runs after the Delete,
                        // in the same transaction, so it sees the bill without its old lines.
                        var tbSaleItem = this.CreateSubcribleItemFlowTable(saleOrderData, saleOrderData.ItemList, _trans);
                        ComEntity.SaveTable(tbSaleItem, _trans);

                        _trans.Commit();
                        retval.Data = saleOrderData;
                    }
                    catch (Exception exp)
                    {
                        retval.ErrMessage = "error from DeskSubDao.Update()" + exp.Message;
                    }
                }
            }
            return retval;
        }
        #endregion 修改

        #region 修改预定状态

        /// <summary>
        /// Sets the same status on the header and on every line of one bill, inside one
        /// transaction. Data stays false on failure, and the error is also written to GLog.
        /// </summary>
        public SQLResult<bool> UpdateSubStatus(string Billno, SubscribleItemStatus subscribleItemStatus)
        {
            var retval = new SQLResult<bool>();

            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The enum is written into the SQL text as its integer value; only the
                        // bill number goes through quote escaping.
                        string subse = string.Format("update SubSrcItemOrder set SubStatus={1} where billno = '{0}'", EscapeSqlValue(Billno), (int)subscribleItemStatus);
                         ComEntity.Execute(subse, _trans);
                        string subFlow = string.Format("update SubcribleItemFlows set SubStatus={1} where billno = '{0}'", EscapeSqlValue(Billno), (int)subscribleItemStatus);
                        ComEntity.Execute(subFlow, _trans);
                        _trans.Commit();
                        retval.Data = true;
                    }
                    catch (Exception exp)
                    {
                        retval.ErrMessage = "error from SubSrcItemListDao.UpdateSubStatus()" + exp.Message;
                        GLog.Instance.WriteLog(retval.ErrMessage, GLogEnum.ERROR);
                    }
                    finally
                    {

                        // The transaction and connection are disposed here and again when the
                        // enclosing using blocks end.
                        if (_trans != null)
                        {
                            _trans.Dispose();
                        }
                        _conn.Dispose();
                    }
                }
            }
            return retval;
        }

        #endregion 预订状态

        #region  辅助方法

        /// <summary>
        /// 对传入List集合_list中的单据，加载其下的商品行及商品行附加数据
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="list"></param>
        /// <param name="_conn"></param>
        public void AttachSaleItems(SubSrcItemListQuery _subSrcItemListQuery, SaleOrderData saleOrderData, List<SaleOrderData> list, DbConnection _conn, bool ib = false)
        {
            // Two modes: a non-null saleOrderData loads the lines of that one bill, and list may
            // then be null. Otherwise every order in list is loaded, and list must not be null.
            // Nothing happens when there is no order and the list is empty.
            if (saleOrderData == null && list.Count == 0)
            {
                return;
            }

            string strWhere;
            if (saleOrderData != null)
            {
                strWhere = string.Format("BillNo='{0}'", EscapeSqlValue(saleOrderData.OrderNo));
            }
            else
            {
                // Builds the IN list from each order's OrderNo.
                string ids = list.GetIDS<SaleOrderData>("OrderNo");
                strWhere = string.Format("BillNo in ({0})", ids);
            }

            string _sql = "";

            _sql = this.m_saleItemSQL;
            // Only lines with SubStatus 0 are loaded, ordered with non-premium lines first
            // (IsPremium '0') and then by RowNo within each group.
            _sql += " where   " + strWhere + " and SubStatus=0 order by IsPremium, RowNo";
            DataTable _dataSaleItem = ComEntity.Select(_sql, _conn).Table;
            List<SaleItemData> _saleItemList = Table.ConvertTableToList<SaleItemData>(_dataSaleItem, this.m_saleOrder_saleItemMapping);

            SaleOrderQuery _temp = new SaleOrderQuery()
            {
                TenantId = _subSrcItemListQuery.TenantId,
                TenantCode = _subSrcItemListQuery.TenantCode
            };
            // Item details are filled by SaleOrderDao with a query carrying only tenant id and
            // tenant code; ib is passed through only to this call.
            new SaleOrderDao().AttachSaleItems_Item(_temp, _saleItemList, _conn, ib);

            Dictionary<string, SaleItemData> _dict = Entity.ConvertListToDictionary<SaleItemData>(_saleItemList, "OrderNo,RowNo");

            List<SaleItemData> _newList = new List<SaleItemData>();
            foreach (SaleItemData _item in _saleItemList)
            {
                // The parent lookup key joins OrderNo and ParentNo with an underscore, to meet the
                // dictionary built on OrderNo,RowNo. Example: rows (A,1,parent 0), (A,2,parent 1),
                // (A,3,parent 7) give row 1 at the top, row 2 as its child, and row 3 skipped
                // because no row 7 exists.
                string _key = _item.OrderNo + "_" + _item.ParentNo.ToString();
                if (_item.ParentNo == 0)
                {
                    // Top-level lines are the only ones placed directly in the order's ItemList,
                    // and they always start expanded.
                    _item.IsCollapsed = false;
                    _newList.Add(_item);
                    continue;
                }
                if (!_dict.ContainsKey(_key))
                {
                    continue;
                }

                SaleItemData _temp2 = _dict[_key];
                _item.Owner = _temp2;

                //伴随促销誤帶父码的商品
                if (_temp2 != null && _temp2.ItemData != null && _temp2.ItemData.ChildItems != null)
                {
                    foreach (ItemData _childItemData in _temp2.ItemData.ChildItems)
                    {
                        // A child whose own ParentId is below 1 takes the ParentId of the parent
                        // item's child entry with the same ItemId.
                        if (_item.ItemData != null && _item.ItemData.ParentId < 1 && _item.ItemData.ItemId == _childItemData.ItemId)
                        {
                            _item.ItemData.ParentId = _childItemData.ParentId;
                        }
                    }
                }

                // The parent's ChildItems list is assumed to exist here.
                _temp2.ChildItems.Add(_item);
            }

            if (saleOrderData != null)
            {
                saleOrderData.ItemList = _newList;
            }
            else
            {
                if (_newList != null && _newList.Any())
                {
                    // In list mode each order gets the top-level lines with its own TenantId and
                    // OrderNo, appended when it already has lines and assigned otherwise.
                    list.ForEach(f =>
                    {
                        if (f.ItemList != null && f.ItemList.Any())
                        { 
                            f.ItemList.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList());
                        }
                        else
                            f.ItemList = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.OrderNo).ToList();
                        
                    });
                }
            }

            // Attached data is loaded for the whole fetched list, including child lines and any
            // skipped lines whose parent was not found.
            new SaleOrderDao().AttachSaleItems_AttachItem(_temp, _saleItemList, _conn);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. A'B becomes
        /// A''B; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Puts the SQL together in this order: base select, then WHERE from GetFilter, then ORDER
        /// BY. OrderBy is inserted as given and always followed by desc, e.g. a.CreateTime gives
        /// "Order By a.CreateTime desc". Parameters come only from the filter.
        /// </summary>
        private SQLStatementData GetSQL(SubSrcItemListQuery subSrcItemListQuery, DbConnection _conn)
        {
            var retval = "";

                retval = m_subSrcItemOrderSQL;
            retval = string.Format(retval, subSrcItemListQuery.TenantId);

            SQLFilterData _filter = GetFilter(subSrcItemListQuery, _conn);
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                retval += " WHERE " + _filter.Where;
            }

            if (subSrcItemListQuery != null && !string.IsNullOrEmpty(subSrcItemListQuery.OrderBy))
            {
                retval += " Order By " + subSrcItemListQuery.OrderBy + " desc ";
            }

            var _data = new SQLStatementData();
            _data.SQL = retval;

            if (_filter != null)
            {
                _data.Parameters = _filter.Parameters;
            }

            return _data;
        }

        private SQLFilterData GetFilter(SubSrcItemListQuery subSrcItemListQuery, DbConnection _conn)
        {
            if (subSrcItemListQuery == null)
            {
                return null;
            }

     
            var _data = new SQLFilterData();
            StringBuilder _where = new StringBuilder();

            if (!string.IsNullOrEmpty(subSrcItemListQuery.Where))
            {
                // The caller's Where text goes into the SQL as raw text, ahead of the fixed
                // conditions.
                _where.Append(" and " + subSrcItemListQuery.Where);
            }

            _data.Parameters.Add(new NpgsqlParameter("@tenantId", subSrcItemListQuery.TenantId));
             // Tenant is the only value passed as a parameter; the table alias a comes from
             // m_subSrcItemOrderSQL.
             _where.Append(" and a.tenantId = @tenantId");
         
            if (!string.IsNullOrEmpty(subSrcItemListQuery.CreateTime))
            {
            // An inclusive lower bound on creation time, sent as a quoted literal string.
            _where.AppendFormat(" and a.CreateTime >= '{0}'", EscapeSqlValue(subSrcItemListQuery.CreateTime));
            }
            // Status is always filtered, as its integer value, even when the caller sets no other
            // condition.
            _where.AppendFormat(" and a.Substatus = {0}", (int)subSrcItemListQuery.Substatus);

            var strRet = _where.ToString();
            if (strRet != "")
            {
                strRet = strRet.Substring(4);
            }

            _data.Where = strRet;

            return _data;
        }


        /// <summary>
        ///   建立销售预订单
        /// </summary>
        /// <param name="_trans"></param>
        /// <param name="_row"></param>
        /// <returns></returns>
        private DataRow CreateSellOffRow(SaleOrderData saleOrderData,DbTransaction _trans, DataRow _row = null)
        {
            if (_row == null)
            {
                _row = ComEntity.CreateRow("SubSrcItemOrder", _trans);
            }
            Table.SetValue(_row, "TenantId", saleOrderData.TenantId);
            Table.SetValue(_row, "BranchId", saleOrderData.BranchId);          
            Table.SetValue(_row, "BillNo", saleOrderData.OrderNo);
            Table.SetValue(_row, "SaleAmount", saleOrderData.SaleAmount);
            Table.SetValue(_row, "UserId", saleOrderData.OperatorData.UserId);
            Table.SetValue(_row, "UserName", saleOrderData.OperatorData.UserName);
            Table.SetValue(_row, "CreateTime", saleOrderData.CreateTime);
            Table.SetValue(_row, "SubStatus", saleOrderData.SubStatus);

            return _row;
        }

        /// <summary>
        /// Flattens the item list two levels deep into rows of the SubcribleItemFlows structure.
        /// Numbering starts at the value returned by GetMaxRowno, and each top line is followed by
        /// its children. Example: start 5 with items X (children y, z) and W gives X=5, y=6 and z=7
        /// with parent 5, then W=8 with parent 0. The passed-in SaleItemData objects are changed in
        /// place.
        /// </summary>
        private DataTable CreateSubcribleItemFlowTable(SaleOrderData saleOrderData, List<SaleItemData> _itemList, DbTransaction _trans)
        {
            DataTable _tb = ComEntity.GetTableStruct("SubcribleItemFlows", _trans);
            // Every line is written with this status, whatever status the item carries.
            SubscribleItemStatus subscribleItemStatus = SubscribleItemStatus.NoSubscrible;
            if (_itemList == null)
            {
                return _tb;
            }
            // The transaction must be an NpgsqlTransaction for this cast to succeed.
            int _start = new DeskSubDao().GetMaxRowno(saleOrderData.OrderNo, (NpgsqlTransaction)_trans).Data;
            List<SaleItemData> _lst = new List<SaleItemData>();
            foreach (SaleItemData row in _itemList)
            {
                row.RowNo = _start++;
                row.ParentNo = 0;
                _lst.Add(row);
                if (row.ChildItems == null)
                {
                    continue;
                }
                foreach (SaleItemData row2 in row.ChildItems)
                {
                    row2.RowNo = _start++;
                    row2.ParentNo = row.RowNo;
                    _lst.Add(row2);
                }
            }
            // Tenant and branch are copied from the order onto each line before the row is filled;
            // ItemData must not be null for any line.
            for (int i = 0; i < _lst.Count; i++)
            {
                SaleItemData row3 = _lst[i];
                row3.TenantId = saleOrderData.TenantId;
                row3.BranchId = saleOrderData.BranchId;
                row3.BranchCode = saleOrderData.BranchCode;

                DataRow _row = _tb.NewRow();
                Table.SetValue(_row, "TenantId", row3.TenantId);
                Table.SetValue(_row, "BranchId", row3.BranchId);
                Table.SetValue(_row, "BillNo", saleOrderData.OrderNo);
                Table.SetValue(_row, "RowNo", row3.RowNo);
                Table.SetValue(_row, "ParentNo", row3.ParentNo);
                Table.SetValue(_row, "CategoryId", row3.ItemData.CategoryId);
                Table.SetValue(_row, "ItemId", row3.ItemData.ItemId);
                Table.SetValue(_row, "ItemCode", row3.ItemData.ItemCode);
                Table.SetValue(_row, "ItemName", row3.ItemData.ItemName);
                if (row3.ItemData.PriceData == null)
                {
                    // A missing price object is replaced with an empty one, so OriginalPrice takes
                    // that object's RetailPrice.
                    row3.ItemData.PriceData = new ItemPriceData();
                }
                Table.SetValue(_row, "OriginalPrice", row3.ItemData.PriceData.RetailPrice);
                Table.SetValue(_row, "SalePrice", row3.SalePrice);

                Table.SetValue(_row, "SaleQty", row3.SaleQuantity);
                Table.SetValue(_row, "SaleMoney", row3.SaleRealAmount);
                Table.SetValue(_row, "DiscountType", row3.DiscountType);
                Table.SetValue(_row, "Memo", row3.Memo);
                Table.SetValue(_row, "ProgressState", row3.ProgressState);
                Table.SetValue(_row, "ProgressTime", row3.ProgressTime);
                // Attached properties are stored as one JSON string per row.
                string _atts = JsonTool.Serialize(row3.AttachPropertyItemList);
                Table.SetValue(_row, "AttachPropertyJson", _atts);
                Table.SetValue(_row, "ServerRowNo", row3.ServerRowNo);
                Table.SetValue(_row, "PrinterNo", row3.PrinterNo);
                Table.SetValue(_row, "LabelPrint", row3.LabelPrint);
                Table.SetValue(_row, "UnitName", row3.UnitName);
                Table.SetValue(_row, "DiscountRate", row3.DiscountRate);
                Table.SetValue(_row, "WeightState", row3.WeightState);
                Table.SetValue(_row, "ItemDetailId", row3.ItemDetailId);
                Table.SetValue(_row, "PackageAddPrice", row3.PackageAddPrice);

                Table.SetValue(_row, "ReturnSaleQty", row3.ReturnSaleQty);
                Table.SetValue(_row, "OperCode", row3.OperCode);

                Table.SetValue(_row, "createTime", row3.CreateTime);
                Table.SetValue(_row, "updateTime", row3.UpdateTime);
                Table.SetValue(_row, "IsWeightConfrim", row3.IsWeightConfrim);
                Table.SetValue(_row, "WaiterId", row3.WaiterId);
                Table.SetValue(_row, "SaleterId", row3.SaleterId);
                Table.SetValue(_row, "ItemOperId", row3.ItemOperId);
                Table.SetValue(_row, "SubStatus", subscribleItemStatus);
                Table.SetValue(_row, "IsPresented", row3.IsPresented);

                _tb.Rows.Add(_row);
            }
            return _tb;
        }

        #endregion

        #region 私有变量

        /// <summary>
        /// Alias list of column-as-property pairs used by Select and SelectPage to map header rows
        /// into SaleOrderData.
        /// </summary>
        private readonly string m__subSrcItemOrderMapping = "Id as DeskSubId,\r\n        TenantId as  TenantId,\r\n        BranchId as BranchId,\r\n        BillNo  as OrderNo,\r\n        SaleAmount as SaleAmount,\r\n        UserId as UserId,\r\n        UserName as UserName,\r\n        CreateTime as CreateTime";

        /// <summary>
        /// Base header query; the alias a is what the GetFilter conditions refer to.
        /// </summary>
        private readonly string m_subSrcItemOrderSQL = "select  a.*\r\n        from SubSrcItemOrder a";

        /// <summary>
        /// Line query joining items by id, tenant and branch, and categories by id and tenant.
        /// AttachSaleItems appends its WHERE and ORDER BY after it. IsPremium is '1' only when Memo
        /// is 'Premium'. The category name falls back to the literal '其他' when no category matches.
        /// NULLIF turns an IsPresented of 'N' and warnings of '0' into NULL.
        /// </summary>
        private readonly string m_saleItemSQL = "     SELECT a.*,\r\n        a.salePrice as ActualPrice,\r\n        (case when a.Memo= 'Premium' then '1' else '0' end) as IsPremium,\r\n        b.defaultoption_isallowdiscount as IsItemDiscount,\r\n        b.defaultoption_isweight as IsItemWeight,\r\n        b.VipPrice as ItemVipPrice,\r\n        b.IsCurrentPrice as IsCurrentPrice,\r\n        b.printoption_labelprintopened as LabelPrintOpened,\r\n        a.categoryid as ItemNewCategoryId,\r\n        COALESCE(NULLIF(c.name,'其他'),'其他') as  ItemNewCategoryName,\r\n        b.imagepath as PictureData_FileName,\r\n        NULLIF(b.IsPresented,'N') as IsPresented,\r\n        NULLIF(b.WarnOne,'0') as WarnOne,\r\n        NULLIF(b.WarnTwo,'0') as WarnTwo\r\n        FROM  subcribleitemflows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid \r\n        LEFT JOIN categories c ON  a.categoryid = c.id and a.tenantid = c.tenantid ";

        /// <summary>
        /// Alias list mapping the line query's columns, including the computed ones, onto
        /// SaleItemData properties.
        /// </summary>
        private readonly string m_saleOrder_saleItemMapping = "Id as SaleItemId,\r\n        BillNo as OrderNo,\r\n        RowNo as RowNo,\r\n        ParentNo as ParentNo,        \r\n        ItemId as ItemId,\r\n        ItemCode as ItemCode,\r\n        ItemName as ItemName,\r\n\r\n        OriginalPrice as OriginalPrice,\r\n        SalePrice as SalePrice,\r\n\r\n        SaleQty as SaleQuantity, \r\n        SaleMoney as SaleAmount,\r\n        DiscountType as DiscountType,\r\n        Memo as Memo,\r\n        IsPremium as IsPremium,\r\n              \r\n        IsPrintedAccountBill as IsPrintedAccountBill,\r\n        ProgressState as ProgressState,\r\n        ProgressTime as ProgressTime,\r\n        AttachPropertyJson as AttachPropertyJson,\r\n        ServerRowNo as ServerRowNo,\r\n        DiscountRate as DiscountRate,\r\n        PrinterNo as PrinterNo,\r\n        LabelPrint as LabelPrint,\r\n        WeightState as WeightState,\r\n        ItemDetailId as ItemDetailId,\r\n        PackageAddPrice as PackageAddPrice,\r\n        IsItemDiscount as IsDiscount,\r\n        IsItemWeight as IsWeight,\r\n        ItemVipPrice as ItemVipPrice,\r\n        LabelPrintOpened as LabelPrintOpened,\r\n        ReturnSaleQty as ReturnSaleQty,\r\n        ItemNewCategoryId as ItemNewCategoryId,\r\n        ItemNewCategoryName as ItemNewCategoryName,\r\n        PictureData_FileName as PictureData_FileName,\r\n        PromotionID as PromotionID,\r\n        PromotionName as PromotionName,\r\n        sxid as sxid,\r\n        FromType as FromType,\r\n        OperId as OperId,\r\n        CreateTime as CreateTime,\r\n        UpdateTime as UpdateTime";

        #endregion 私有变量
    }
}
