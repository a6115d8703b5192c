/*
 * Reads and writes table reservations in the local PostgreSQL store through Npgsql. Queries start
 * from GetSQL, which joins the reservation table to desks, the subtable link rows and operators,
 * and uses GetFilter to build a parameterized WHERE clause from a DeskSubQuery. Select then adds
 * linked desks, deposits and, if asked, reserved items through the Attach helpers, which call
 * other DAOs. A save writes the reservation row, its subtable desk links and its item-flow rows in
 * one transaction, and the link rows need the reservation Id, so the order of steps matters. Query
 * and write methods report failures in ErrMessage, while the Attach helpers throw so that the
 * calling method's catch records the error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk
{
    /// <summary>
    /// Has no per-call fields, only readonly SQL and mapping strings. m_deskSubSQL keeps a {0}
    /// placeholder for the tenant id, which GetSQL fills, and has no WHERE clause. Its distinct
    /// collapses the repeated reservation rows that the subtable join produces when one reservation
    /// links several desks. m_saleItemSQL also has no WHERE clause, and AttachSaleItems appends
    /// one. In that SQL, IsPremium is '1' only when Memo is 'Premium', and a 'N' IsPresented or a
    /// '0' warning value becomes NULL.
    /// </summary>
    public class DeskSubDao
    {
        #region 私有构造变量
        /// <summary>
        /// 用餐预约栏位映射关系(Mapping)
        /// </summary>
        private readonly string m_deskSubMapping = @"Id as DeskSubId,
        TenantId as  TenantId,
        BranchId as BranchId,
        TableId as DeskId,
        SubPhone as SubPhone,
        SubName as SubCustomer,
        SubNum as SubNum,
        SubTime as SubTime,
        LateTime as LateTime,
        ExprieTime as ExprieTime,
        AdvanceTime as AdvanceTime,
        ShowTime as ShowTime,
        TimeType as Mealtimetype,
        SubState as Desksubstate,
        Memo as Memo,
        DeskName as DeskName";



        /// <summary>
        /// 用餐预约存储结构（表+视图）
        /// </summary>
        private readonly string m_deskSubSQL = @"select distinct a.*,d.name as MarketerName 
        from tablesubscribe a
        left join tables b on b.tenantId={0} and a.tableid = b.id
        left join subtable c on c.tenantId={0} and c.subid=a.id 
        left join operators d on d.tenantId={0} and d.id=a.MarketerId ";

        /// <summary>
        /// 预约品项存储结构（表+视图）
        /// </summary>
        private readonly string m_saleItemSQL = @"     SELECT a.*,
        a.salePrice as ActualPrice,
        (case when a.Memo= 'Premium' then '1' else '0' end) as IsPremium,
        b.defaultoption_isallowdiscount as IsItemDiscount,
        b.defaultoption_isweight as IsItemWeight,
        b.VipPrice as ItemVipPrice,
        b.IsCurrentPrice as IsCurrentPrice,
        b.printoption_labelprintopened as LabelPrintOpened,
        a.categoryid as ItemNewCategoryId,
        COALESCE(NULLIF(c.name,'其他'),'其他') as  ItemNewCategoryName,
        b.imagepath as PictureData_FileName,
        NULLIF(b.IsPresented,'N') as IsPresented,
        NULLIF(b.WarnOne,'0') as WarnOne,
        NULLIF(b.WarnTwo,'0') as WarnTwo
        FROM  subcribleitemflows a LEFT JOIN items b ON a.itemid=b.id and  a.tenantid = b.tenantid and a.branchid = b.branchid 
        LEFT JOIN categories c ON  a.categoryid = c.id and a.tenantid = c.tenantid ";

        /// <summary>
        /// 订单品项栏位映射关系(Mapping)
        /// </summary>
        private readonly string m_saleOrder_saleItemMapping = @"Id as SaleItemId,
        BillNo as OrderNo,
        RowNo as RowNo,
        ParentNo as ParentNo,        
        ItemId as ItemId,
        ItemCode as ItemCode,
        ItemName as ItemName,

        OriginalPrice as OriginalPrice,
        SalePrice as SalePrice,

        SaleQty as SaleQuantity, 
        SaleMoney as SaleAmount,
        DiscountType as DiscountType,
        Memo as Memo,
        IsPremium as IsPremium,
              
        IsPrintedAccountBill as IsPrintedAccountBill,
        ProgressState as ProgressState,
        ProgressTime as ProgressTime,
        AttachPropertyJson as AttachPropertyJson,
        attachpositionjson as AttachPositionJson,
        ServerRowNo as ServerRowNo,
        DiscountRate as DiscountRate,
        PrinterNo as PrinterNo,
        LabelPrint as LabelPrint,
        WeightState as WeightState,
        ItemDetailId as ItemDetailId,
        PackageAddPrice as PackageAddPrice,
        IsItemDiscount as IsDiscount,
        IsItemWeight as IsWeight,
        ItemVipPrice as ItemVipPrice,
        LabelPrintOpened as LabelPrintOpened,
        ReturnSaleQty as ReturnSaleQty,
        ItemNewCategoryId as ItemNewCategoryId,
        ItemNewCategoryName as ItemNewCategoryName,
        PictureData_FileName as PictureData_FileName,
        PromotionID as PromotionID,
        PromotionName as PromotionName,
        sxid as sxid,
        FromType as FromType,
        OperId as OperId,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";
        #endregion

        #region  构造函数
        /// <summary>
        /// Nothing to initialize; the SQL and mapping strings are assigned by their field
        /// initializers.
        /// </summary>
        public DeskSubDao() { }
        #endregion

        #region 用餐预约表
        /// <summary>
        /// 获取单条资料
        /// </summary>
        public SQLResult<DeskSubData> SelectById(DeskSubQuery _deskSubQuery)
        {
            // Returns the result object in every case. On failure Data stays unset and ErrMessage
            // holds the exception text.
            SQLResult<DeskSubData> results = new SQLResult<DeskSubData>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // No id is passed separately: the record is chosen by the query's filters, so
                    // the caller sets the query's id (GetFilter adds a.id = @Id when id > 0).
                    SQLStatementData sqlStart = GetSQL(_deskSubQuery, connection);
                    // Reads one row. Unlike Select, no desks, deposits or items are attached to
                    // it.
                    DataRow row = Microsoft.Common.ComEntitySQL.Select(sqlStart.SQL,
                        sqlStart.Parameters,
                        connection)
                        .Row;

                    // The mapping string renames columns to DeskSubData members, for example
                    // TableId to DeskId and SubState to Desksubstate.
                    results.Data = Table.ConvertRowToData<DeskSubData>(row, m_deskSubMapping);
                }
                catch (Exception ex)
                {
                    // Catching here keeps database or conversion errors from reaching the caller.
                    // They become a message instead.
                    results.ErrMessage = "error from DeskSubDao.SelectById():" + ex.Message;
                }
                finally
                {
                    connection.Dispose();
                }
            }

            return results;

        }

        /// <summary>
        /// 不分页资讯
        /// </summary>
        public SQLResult<List<DeskSubData>> Select(DeskSubQuery _deskSubQuery)
        {
            // Returns every matching reservation with its desks and deposits, and also its items
            // when the query asks for them. Any failure, including one thrown by an Attach helper,
            // ends in ErrMessage.
            SQLResult<List<DeskSubData>> results = new SQLResult<List<DeskSubData>>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlStart = GetSQL(_deskSubQuery, connection);
                    DataTable dt = Microsoft.Common.ComEntitySQL.Select(sqlStart.SQL,
                        sqlStart.Parameters,
                        connection)
                        .Table;

                    results.Data = Table.ConvertTableToList<DeskSubData>(dt, m_deskSubMapping);

                    // A null single record makes the Attach helpers take their list path and fill
                    // all loaded reservations in one lookup each. With an empty list they return
                    // at once.
                    AttachDesk(_deskSubQuery, null, results.Data, connection);
                    // AttachDeposit writes BillNos onto the caller's query object, so the query
                    // has changed when this method returns.
                    AttachDeposit(_deskSubQuery, null, results.Data, connection);

                    // Compared with the string "1". Any other value, including null, skips item
                    // loading.
                    if (_deskSubQuery.IsAttachItems == "1")
                    {
                        AttachSaleItems(_deskSubQuery, null, results.Data, connection);
                    }
                }
                catch (Exception ex)
                {
                    results.ErrMessage = "error from DeskSubDao.Select():" + ex.Message;
                }
                finally
                {
                    connection.Dispose();
                }
            }

            return results;
        }


        /// <summary>
        /// 分页结果查询
        /// </summary>
        public PaginationResult<List<DeskSubData>> SelectPage(DeskSubQuery _deskSubQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Builds a page in two passes. It first runs the full Select to get fully attached
            // reservations, then runs the paged query for the ids and order of one page. Finally
            // it swaps each page row for the attached record with the same DeskSubId.
            PaginationResult<List<DeskSubData>> results = new PaginationResult<List<DeskSubData>>();


            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                // Select opens its own connection and loads all matching reservations with their
                // related data, not just one page.
                SQLResult<List<DeskSubData>> ssResults = Select(_deskSubQuery);
                if (!string.IsNullOrEmpty(ssResults.ErrMessage))
                {
                    results.ErrMessage = ssResults.ErrMessage;
                    // If the full load failed, the paged query is never run and the message is
                    // passed on unchanged.
                    return results;
                }

                try
                {
                    SQLStatementData sqlStart = GetSQL(_deskSubQuery, connection);
                    // Replaces the whole result object with the converted page, including any
                    // paging counts that ComEntityNpgsql returns.
                    results = Entity.ConvertToPaginationResult<DeskSubData>(ComEntityNpgsql.SelectPage(sqlStart.SQL, sqlStart.Parameters, _pageIndex, _pageSize, _isGetRecCount, connection), m_deskSubMapping, null);

                }
                catch (Exception ex)
                {
                    results.ErrMessage = "error from DeskSubDao.SelectPage():" + ex.Message;
                    // Returns before the reordering below, so a failed page query yields only the
                    // error message.
                    return results;
                }
                finally
                {
                    connection.Dispose();
                }



                // The page rows come without desks, deposits or items, and are used only for their
                // ids and order.
                var x = results.Data;

                //排序 
                List<DeskSubData> newdesk = new List<DeskSubData>();
                // Keeps the page order while taking the attached objects. For example, page ids
                // [7, 3] with full results [3, 5, 7] give [record 7, record 3]. A page id missing
                // from the full results is dropped, and the search is a nested scan of page size
                // times total count.
                foreach (DeskSubData item in x)
                {
                    foreach (DeskSubData itemd in ssResults.Data)
                    {
                        if (item.DeskSubId == itemd.DeskSubId)
                        {
                            newdesk.Add(itemd);
                            break;
                        }
                    }
                }
                results.Data = newdesk;

            }
            return results;


        }

        /// <summary>
        /// 新增
        /// </summary>
        public SQLResult<DeskSubData> Insert(DeskSubData _deskSubData)
        {
            // Saves a new reservation and returns the same input object, now carrying its database
            // Id. Its item rows also carry the RowNo and ParentNo values assigned during the save.
            SQLResult<DeskSubData> results = new SQLResult<DeskSubData>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        // Inserts the main row first, with TableId 0. Desks are stored as subtable
                        // rows, not in this column.
                        ComEntityNpgsql.Insert(CreateSellOffRow(_deskSubData, trans), trans);

                        // Finds the new row again by tenant and bill number, so BillNo must be
                        // unique within a tenant for the read-back to return this reservation's
                        // Id. Quotes in the bill number are doubled so they stay inside the
                        // literal.
                        string _where = string.Format("tenantId={0} and BillNo='{1}'", _deskSubData.TenantId, EscapeSqlText(_deskSubData.BillNo));
                        // Must run before the two saves below: CreateSubTableRow copies DeskSubId
                        // into every link row's subid.
                        _deskSubData.DeskSubId = Microsoft.Common.ComEntityBase.GetValue<int>("TableSubscribe", "Id", _where, trans, 0);

                        Microsoft.Common.ComEntityBase.SaveTable(CreateSubTableRow(_deskSubData, trans), trans);

                        // Item rows are numbered after the highest RowNo already stored for this
                        // BillNo, as found by GetMaxRowno.
                        Microsoft.Common.ComEntityBase.SaveTable(CreateSubcribleItemFlowTable(_deskSubData, _deskSubData.SubItemFlows, trans), trans);

                        // Nothing is committed until all three tables are written. An exception
                        // before this line skips the commit, and disposing the uncommitted
                        // transaction rolls it back.
                        trans.Commit();
                        results.Data = _deskSubData;
                    }
                    catch (Exception ex)
                    {
                        results.ErrMessage = "error from DeskSubDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        trans?.Dispose();
                        connection.Dispose();
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public SQLResult<DeskSubData> Update(DeskSubData _deskSubData)
        {
            // Rewrites a reservation in one transaction. It updates the main row, then replaces
            // its desk links and item rows by deleting and reinserting them.
            SQLResult<DeskSubData> results = new SQLResult<DeskSubData>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = connection.BeginTransaction())
                {
                    try
                    {
                        //更新
                        string _where = string.Format("Id = {0}", _deskSubData.DeskSubId);
                        string _where1 = string.Format("subid = {0}", _deskSubData.DeskSubId);
                        string _where2 = string.Format("billno = '{0}'", EscapeSqlText(_deskSubData.BillNo));

                        // CreateSellOffRow builds a fresh row, so every column it sets is written
                        // here, including CreateTime and TableId 0. The target row is chosen only
                        // by DeskSubId.
                        ComEntityBase.Update(CreateSellOffRow(_deskSubData, _trans), _where, _trans);


                        // Deletes the old desk links before reinserting the current DeskList. A
                        // null or empty DeskList leaves the reservation with no links.
                        ComEntityBase.Delete("subtable", _where1, _trans);
                        ComEntityBase.SaveTable(CreateSubTableRow(_deskSubData, _trans), _trans);

                        // Deletes item rows by bill number alone, then writes the current
                        // SubItemFlows with newly assigned row numbers.
                        ComEntityBase.Delete("SubcribleItemFlows", _where2, _trans);
                        ComEntityBase.SaveTable(CreateSubcribleItemFlowTable(_deskSubData, _deskSubData.SubItemFlows, _trans), _trans);
                        _trans.Commit();
                        results.Data = _deskSubData;
                    }
                    catch (Exception ex)
                    {
                        results.ErrMessage = "error from DeskSubDao.Update()" + ex.Message;
                    }
                    finally
                    {
                        _trans?.Dispose();
                        connection.Dispose();
                    }
                }

            }

            return results;

        }


        /// <summary>
        /// 变更异常状态
        /// </summary>
        public SQLResult<List<DeskSubData>> UpdateStatus(DeskSubQuery deskSubQuery)
        {
            // Marks reservations of one tenant and branch with status 4. Only rows whose current
            // status equals the query's Desksubstate and which also match the query's raw Where
            // condition are changed.
            SQLResult<List<DeskSubData>> results = new SQLResult<List<DeskSubData>>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = connection.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sql = new StringBuilder();
                        // The Where text is placed after "and" exactly as given, so the caller
                        // must supply a complete SQL condition. An empty Where leaves a dangling
                        // "and", and the failure ends in ErrMessage. Data is never filled; only
                        // ErrMessage carries the outcome.
                        sql.AppendFormat(@"update tablesubscribe set substate = 4 where tenantid = {0} and branchid ={1} and substate ={2} and {3}", deskSubQuery.TenantId, deskSubQuery.Branchid, (int)deskSubQuery.Desksubstate, deskSubQuery.Where);


                        ComEntityBase.Execute(sql.ToString(), _trans);

                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        results.ErrMessage = "error from DeskSubDao.UpdateStatus()" + ex.Message;
                    }
                    finally
                    {
                        // The enclosing using blocks dispose the transaction and connection as
                        // well, so disposal does not depend on this check.
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            connection.Dispose();
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// 更新订单关联的桌台订单状态
        /// </summary>
        public SQLResult<List<DeskSubData>> UpdateStatusForBill(string billno,string tenantid,string branchid)
        {
            // Sets status 2 on the reservation that owns the given bill number in one tenant and
            // branch. All three values are quoted and have their quotes doubled.
            SQLResult<List<DeskSubData>> results = new SQLResult<List<DeskSubData>>();

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = connection.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sql = new StringBuilder();
                        sql.AppendFormat(@"update tablesubscribe set substate = 2 where tenantid = '{0}' and branchid ='{1}' and billno = '{2}' ", EscapeSqlText(tenantid), EscapeSqlText(branchid), EscapeSqlText(billno));


                        ComEntityBase.Execute(sql.ToString(), _trans);

                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        results.ErrMessage = "error from DeskSubDao.UpdateStatus()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            connection.Dispose();
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// 取桌台关联台头数据
        /// </summary>
        public void AttachDesk(DeskSubQuery _desksubQuery, DeskSubData _deskSubData, List<DeskSubData> _desksubList, DbConnection _conn)
        {
            // Nothing to do when neither a single record nor any list entries are given. When no
            // single record is given, the list must be non-null, because its Count is read here.
            if (_deskSubData == null && _desksubList.Count == 0)
            {
                return;
            }

            DeskQuery _deskQuery = new DeskQuery();
            _deskQuery.TenantId = _desksubQuery.TenantId;
            if (_deskSubData != null)
            {
                // A single record is looked up by its own DeskSubId; otherwise the ids of the
                // whole list are gathered for one query.
                _deskQuery.DeskSubid = _deskSubData.DeskSubId;
            }
            else
            {
                _deskQuery.DeskSubIds = Entity.GetIDS(_desksubList, "DeskSubId");
            }

            DeskDao _deskDao = new DeskDao();


            // Fetches desks through the subtable links; each returned desk carries the DeskSubId
            // of the reservation it belongs to.
            SQLResult<List<DeskData>> _deskResult = _deskDao.SelectSubTable(_deskQuery);
            if (!string.IsNullOrEmpty(_deskResult.ErrMessage))
            {
                // Throws instead of returning a message, so the calling method's catch turns this
                // into its own ErrMessage.
                throw new Exception(_deskResult.ErrMessage);
            }

            List<DeskData> _deskList = _deskResult.Data;

            // Desks are matched to reservations only through this dictionary built from the list,
            // keyed by DeskSubId.
            Dictionary<long, DeskSubData> _desksubDic = Entity.ConvertListToLongDictionary<DeskSubData>(_desksubList, "DeskSubId");

            foreach (var _desk in _deskList)
            {
                // Desks whose DeskSubId has no entry are skipped. Matches are appended, so
                // DeskList must already be non-null.
                if (_desksubDic.ContainsKey(_desk.DeskSubId))
                {
                    _desksubDic[_desk.DeskSubId].DeskList.Add(_desk);
                }
            }
        }

        /// <summary>
        /// 取桌台关联定金数据
        /// </summary>
        public void AttachDeposit(DeskSubQuery _desksubQuery, DeskSubData _deskSubData, List<DeskSubData> _desksubList, DbConnection _conn)
        {
            // Same early exit as AttachDesk. The list must be non-null when no single record is
            // given.
            if (_deskSubData == null && _desksubList.Count == 0)
            {
                return;
            }

            if (_deskSubData != null)
            {
                // Stores the bill numbers on the caller's query, a side effect that stays after
                // the call.
                _desksubQuery.BillNos = _deskSubData.BillNo;
            }
            else
            {
                string _bnids = Entity.GetIDS(_desksubList, "BillNo");
                // Wraps each bill number in quotes for an SQL IN list and doubles inner quotes.
                // For example "B1,O'K" becomes "'B1','O''K'", and an empty value becomes "''".
                _bnids = string.Join(",", _bnids.Split(',').Select(f => "'" + EscapeSqlText(f) + "'"));
                _desksubQuery.BillNos = _bnids;

            }

            DepositInfoQuery _depositQuery = new DepositInfoQuery();
            _depositQuery.TenantId = _desksubQuery.TenantId;
            _depositQuery.BillNos = _desksubQuery.BillNos;


            DepositInfoDao _packDao = new DepositInfoDao();
            // The deposit DAO receives the quoted bill-number list through its query.
            SQLResult<List<DepositInfoData>> _depositResult = _packDao.Select(_depositQuery);
            if (!string.IsNullOrEmpty(_depositResult.ErrMessage))
            {
                throw new Exception(_depositResult.ErrMessage);
            }

            List<DepositInfoData> _depositList = _depositResult.Data;

            // Deposits are linked by bill number. Each matching reservation's DepositList must
            // already be non-null, and deposits for bill numbers not in the dictionary are
            // ignored.
            Dictionary<string, DeskSubData> _desksubDic = Entity.ConvertListToDictionary<DeskSubData>(_desksubList, "BillNo");

            foreach (var _deposit in _depositList)
            {
                if (_desksubDic.ContainsKey(_deposit.BillNo))
                {
                    _desksubDic[_deposit.BillNo].DepositList.Add(_deposit);
                }
            }
        }

        /// <summary>
        /// 取预约关联明细数据
        /// </summary>
        public void AttachSaleItems(DeskSubQuery _desksubQuery, DeskSubData _deskSubData, List<DeskSubData> _desksubList, DbConnection _conn, bool ib = false)
        {
            // Loads the reserved item rows of one or more reservations and builds parent and child
            // item trees. It places the top-level rows into SubItemFlows. The list must be
            // non-null when no single record is given.
            if (_deskSubData == null && _desksubList.Count == 0)
            {
                return;
            }

            string _strWhere;

            if (_deskSubData != null)
            {
                // The single-record path compares BillNo with the escaped bill number. The list
                // path puts whatever GetIDS returns with its third argument true straight into the
                // IN list.
                _strWhere = string.Format("BillNo='{0}'", EscapeSqlText(_deskSubData.BillNo));
            }
            else
            {
                string _orderNos = Entity.GetIDS(_desksubList, "BillNo", true);
                _strWhere = string.Format("BillNo in ({0})", _orderNos);
            }

            // Only rows with SubStatus 0 are read. Ordering by IsPremium lists non-premium rows
            // ('0') before premium ones ('1'), and RowNo orders rows within each group.
            string _sql = m_saleItemSQL + " where   " + _strWhere + " and SubStatus=0 order by IsPremium, RowNo";
            DataTable _dt = ComEntitySQL.Select(_sql, _conn).Table;

            // Reuses the order-item mapping, so these rows become SaleItemData objects with BillNo
            // exposed as OrderNo.
            List<SaleItemData> _saleItemList = Table.ConvertTableToList<SaleItemData>(_dt, m_saleOrder_saleItemMapping);

            //订单初期化查询条件
            SaleOrderQuery _orderQuery = new SaleOrderQuery();
            _orderQuery.TenantId = _desksubQuery.TenantId;
            _orderQuery.TenantCode = _desksubQuery.TenantCode;

            //关联鼎级品项  
            new SaleOrderDao().AttachSaleItems_Item(_orderQuery, _saleItemList, _conn,ib);


            //关联附加品项  
            Dictionary<string, SaleItemData> _attrOwnDic = Entity.ConvertListToDictionary<SaleItemData>(_saleItemList, "OrderNo,RowNo");
            List<SaleItemData> _newList = new List<SaleItemData>();
            foreach (var item in _saleItemList)
            {
                // Example: bill B has row 5 with ParentNo 0 and row 6 with ParentNo 5. Row 5 goes
                // into the new list. Row 6 builds key "B_5", gets row 5 as its Owner and is added
                // to row 5's ChildItems.
                string _key = item.OrderNo + "_" + item.ParentNo.ToString();
                // Only top-level rows go into the new list. Child rows can be reached only through
                // their parent's ChildItems.
                if (item.ParentNo == 0)
                {
                    item.IsCollapsed = false;
                    _newList.Add(item);
                    continue;
                }
                // A child whose parent row was not loaded, for example because of its SubStatus,
                // is attached nowhere.
                if (_attrOwnDic.ContainsKey(_key))
                {
                    SaleItemData _attchItem = _attrOwnDic[_key];
                    item.Owner = _attchItem;

                    if (_attchItem?.ItemData?.ChildItems != null)
                    {
                        foreach (var child in _attchItem.ItemData.ChildItems)
                        {
                            // Copies the ParentId from the owner's matching child definition only
                            // when the row's own ParentId is below 1. If ItemData is null the
                            // lifted comparison is false and the row is skipped.
                            if (item?.ItemData?.ParentId < 1 && item.ItemData.ItemId == child.ItemId)
                            {
                                item.ItemData.ParentId = child.ParentId;
                            }
                        }
                    }
                    // The parent's ChildItems list must already exist. Because of the IsPremium
                    // ordering, a premium parent comes after its non-premium children, so the
                    // dictionary built beforehand is what lets children find it.
                    _attchItem.ChildItems.Add(item);
                }
            }

            if (_deskSubData != null)
            {
                // A single record receives every top-level row that was loaded, whatever its bill
                // number.
                _deskSubData.SubItemFlows = _newList;
            }
            else
            {
                // If no top-level rows were loaded, the reservations keep whatever SubItemFlows
                // they already had.
                if (_newList != null && _newList.Any())
                {
                    _desksubList.ForEach(f =>
                    {
                        if (f.SubItemFlows != null && f.SubItemFlows.Any())
                        {
                            // Rows are matched by tenant and by OrderNo equal to the reservation's
                            // BillNo. They are appended when the reservation already has items,
                            // and otherwise become its new list.
                            f.SubItemFlows.AddRange(_newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.BillNo).ToList());
                            return;
                        }
                        f.SubItemFlows = _newList.Where(p => p.TenantId == f.TenantId && p.OrderNo == f.BillNo).ToList();
                    });
                }
            }

            // Runs after grouping and covers every loaded row, child rows included.
            new SaleOrderDao().AttachSaleItems_AttachItem(_orderQuery, _saleItemList, _conn);
        }
        #endregion

        #region 变量
        /// <summary>
        /// 获取SQL Satement
        /// </summary>
        private SQLStatementData GetSQL(DeskSubQuery _deskQuery, DbConnection _conn)
        {
            // Builds the reservation query: the base SQL with the tenant id, then the filter from
            // GetFilter, then any raw OrderBy text. The parameters travel with the statement.
            string CSSql = "";

            string g_ActionType = _deskQuery.Action;

            CSSql += m_deskSubSQL;
            // Formatting happens before the WHERE and ORDER BY text is appended, so braces in
            // caller-supplied conditions do not disturb string.Format. The tenant id is filled
            // into all three join conditions.
            CSSql = string.Format(CSSql, _deskQuery.TenantId);

            #region 包含 Where 条件
            SQLFilterData _SQLFilterData = GetFilter(_deskQuery, _conn);
            if (_SQLFilterData != null && !string.IsNullOrEmpty(_SQLFilterData.Where))
            {
                CSSql += " WHERE " + _SQLFilterData.Where;
            }
            #endregion


            #region 包含 Order By 条件
            if (_deskQuery != null && !string.IsNullOrEmpty(_deskQuery.OrderBy))
            {
                // OrderBy is appended as given, so it must be valid SQL in terms of the aliases a
                // and d.
                CSSql += " Order By " + _deskQuery.OrderBy;
            }
            #endregion

            //返回一个SQL语句的SQLStatementData对象

            SQLStatementData sqlStatementData = new SQLStatementData();
            sqlStatementData.SQL = CSSql;
            if (_SQLFilterData != null)
            {
                sqlStatementData.Parameters = _SQLFilterData.Parameters;
            }

            return sqlStatementData;
        }

        /// <summary>
        /// 查询资料时所传入的过滤条件
        /// </summary>
        private SQLFilterData GetFilter(DeskSubQuery _deskQuery, DbConnection _conn)
        {
            // Joins every condition with "and". The caller's raw Where text comes first, then
            // tenant and branch, which are always added, then the optional filters. All values
            // except the raw Where and DeskIds text are passed as parameters.
            if (_deskQuery == null) return null;

            SQLFilterData _SQLFilterData = new SQLFilterData();
            StringBuilder _StringBuilder = new StringBuilder();

            if (!string.IsNullOrEmpty(_deskQuery.Where))
            {
                _StringBuilder.Append(" and " + _deskQuery.Where);
            }

            _SQLFilterData.Parameters.Add(new NpgsqlParameter("@tenantId", _deskQuery.TenantId));
            _StringBuilder.Append(" and a.tenantId = @tenantId");

            // The value -99 means no meal-time filter; any other value is matched exactly.
            if ((int)_deskQuery.Timetype != -99)
            {
                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@TimeType", (int)_deskQuery.Timetype));
                _StringBuilder.Append(" and a.TimeType = @TimeType");
            }

            _SQLFilterData.Parameters.Add(new NpgsqlParameter("@BranchId", _deskQuery.Branchid));
            _StringBuilder.Append(" and a.BranchId = @BranchId");
          
            // A state of 0 means reservations in any state are returned.
            if (_deskQuery.Desksubstate != 0)
            {
                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubState", (int)_deskQuery.Desksubstate));
                _StringBuilder.Append(" and a.SubState = @SubState");
            }

            if (_deskQuery.id > 0)
            {

                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@Id", _deskQuery.id));
                _StringBuilder.Append(" and a.id = @Id");
            }

            // Desk filters go through the subtable alias c, so a reservation is found by any of
            // its linked desks.
            if (_deskQuery.Deskid > 0)
            {

                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@TableId", _deskQuery.Deskid));
                _StringBuilder.Append(" and c.TableId = @TableId");
            }

            if (!string.IsNullOrEmpty(_deskQuery.DeskIds))
            {
                // DeskIds is inserted as raw text and must be a comma-separated list valid inside
                // IN (...).
                _StringBuilder.AppendFormat(" and c.TableId in ({0})", _deskQuery.DeskIds);
            }

            if (!string.IsNullOrEmpty(_deskQuery.Subdate))
            {
                // ">=" returns reservations from the start of the given day onward. Any other
                // operator limits them to that day, from midnight to the next midnight with both
                // ends included by BETWEEN. Text that DateTime.Parse cannot read throws, and the
                // calling method records the error.
                if (_deskQuery.SubdateEqual == ">=")
                {
                    _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubStartdate", DateTime.Parse(_deskQuery.Subdate).Date));
                    _StringBuilder.Append(" and a.subtime >= @SubStartdate ");
                }
                else
                {
                    _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubStartdate", DateTime.Parse(_deskQuery.Subdate).Date));
                    _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubEnddate", DateTime.Parse(_deskQuery.Subdate).Date.AddDays(1)));
                    _StringBuilder.Append(" and a.subtime between @SubStartdate and @SubEnddate ");
                }

            }

            if (!string.IsNullOrEmpty(_deskQuery.Name))
            {
                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubName", _deskQuery.Name));
                _StringBuilder.Append(" and a.SubName = @SubName ");
            }

            if (!string.IsNullOrEmpty(_deskQuery.Phone))
            {
                _SQLFilterData.Parameters.Add(new NpgsqlParameter("@SubPhone", _deskQuery.Phone));
                _StringBuilder.Append(" and a.SubPhone = @SubPhone ");
            }

            string sWhere = _StringBuilder.ToString();
            if (sWhere != "")
            {
                // Every clause begins with " and ", so cutting four characters removes the leading
                // " and". For example " and a.tenantId = @tenantId" becomes " a.tenantId =
                // @tenantId". Tenant and branch are always added, so the string is never empty
                // here.
                sWhere = sWhere.Substring(4);
            }

            _SQLFilterData.Where = sWhere;

            return _SQLFilterData;

        }

        /// <summary>
        /// 建立用餐预约主表对象
        /// </summary>
        private DataRow CreateSellOffRow(DeskSubData _deskSubData, DbTransaction _trans, DataRow _row = null)
        {
            // Fills a reservation row either passed in or created from the TableSubscribe table's
            // layout. Insert and Update both let it create a new one.
            if (_row == null)
            {
                _row = ComEntityBase.CreateRow("TableSubscribe", _trans);
            }

            Table.SetValue(_row, "TenantId", _deskSubData.TenantId);
            Table.SetValue(_row, "BranchId", _deskSubData.BranchId);
            // Always 0: desks are linked through the subtable rows instead.
            Table.SetValue(_row, "TableId",0);
            Table.SetValue(_row, "BillNo", _deskSubData.BillNo);
            Table.SetValue(_row, "SubPhone", _deskSubData.SubPhone);
            Table.SetValue(_row, "SubName", _deskSubData.SubCustomer);
            Table.SetValue(_row, "SubNum", _deskSubData.SubNum);
            Table.SetValue(_row, "SubTime", _deskSubData.SubTime);
            Table.SetValue(_row, "TimeType", (int)_deskSubData.Mealtimetype);
            // LateTime and AdvanceTime are held as strings but stored as integers. Null or
            // non-numeric text throws, and Insert or Update records the failure.
            Table.SetValue(_row, "LateTime", int.Parse(_deskSubData.LateTime));
            Table.SetValue(_row, "ExprieTime", _deskSubData.ExprieTime);
            Table.SetValue(_row, "AdvanceTime", int.Parse(_deskSubData.AdvanceTime));
            Table.SetValue(_row, "ShowTime", _deskSubData.ShowTime);
            Table.SetValue(_row, "SubState", (int)_deskSubData.Desksubstate);
            Table.SetValue(_row, "Memo", _deskSubData.Memo);
            Table.SetValue(_row, "CheckDeposit", _deskSubData.CheckDeposit);
            Table.SetValue(_row, "IsSubItem", _deskSubData.IsSubItem);
            Table.SetValue(_row, "SubType", _deskSubData.SubType);
            Table.SetValue(_row, "MarketerId", _deskSubData.MarketerId);
            Table.SetValue(_row, "CreateTime", _deskSubData.CreateTime);

            return _row;
        }

        /// <summary>
        /// 建立预约桌台表
        /// </summary>
        private DataTable CreateSubTableRow(DeskSubData _deskSubData, DbTransaction _trans)
        {
            // Builds one subtable row per desk from that table's layout. A null DeskList yields an
            // empty table, so nothing is linked.
            DataTable _dtSubTable = Microsoft.Common.ComEntityBase.GetTableStruct("subtable", _trans);

            if (_deskSubData.DeskList == null) return _dtSubTable;

            for (int i = 0; i < _deskSubData.DeskList.Count; i++)
            {
                DeskData _deskData = _deskSubData.DeskList[i];

                DataRow _row = _dtSubTable.NewRow();

                Table.SetValue(_row, "tenantid", _deskSubData.TenantId);
                Table.SetValue(_row, "branchid", _deskSubData.BranchId);
                Table.SetValue(_row, "tableid", _deskData.DeskId);
                // DeskSubId must already be the saved reservation's Id; Insert reads it back
                // before this method is called.
                Table.SetValue(_row, "subid", _deskSubData.DeskSubId);

                _dtSubTable.Rows.Add(_row);
            }

            return _dtSubTable;
        }


        /// <summary>
        /// 建立预约品项表
        /// </summary>
        private DataTable CreateSubcribleItemFlowTable(DeskSubData deskSubData, List<SaleItemData> _itemList, DbTransaction _trans)
        {
            // Builds the item-flow rows for a reservation. Every row gets a SubStatus derived from
            // the reservation's state, and row numbers continue from the highest already stored
            // for the bill.
            DataTable _dtSubItem = Microsoft.Common.ComEntityBase.GetTableStruct("SubcribleItemFlows", _trans);
            Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SubscribleItemStatus _substate = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SubscribleItemStatus.NoSubscrible;

            // NewBILL and SALEING give NoSubscrible, SELLOFF and CANCELSEATING give SUBSCRIBED,
            // and CHECKOUT gives Used. Any other state keeps the initial NoSubscrible.
            switch (deskSubData.Desksubstate)
            {
                case DeskSubState.NewBILL:
                case DeskSubState.SALEING:
                    _substate = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SubscribleItemStatus.NoSubscrible;
                    break;
                case DeskSubState.SELLOFF:
                case DeskSubState.CANCELSEATING:
                    _substate = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SubscribleItemStatus.SUBSCRIBED;
                    break;
                case DeskSubState.CHECKOUT:
                    _substate = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.SubscribleItemStatus.Used;
                    break;
                default:
                    break;
            }

            //订单主菜
            if (_itemList == null)
            {
                return _dtSubItem;
            }
            //每个订单品项设置行号(RowNo)
            int _currRowNo = GetMaxRowno(deskSubData.BillNo, (NpgsqlTransaction)_trans).Data;
            List<SaleItemData> _saleItemList = new List<SaleItemData>();
            // Flattens one level of parents and children while numbering them. If stored rows end
            // at 4, item A gets 5, its children 6 and 7 with ParentNo 5, and item B gets 8. The
            // input objects themselves are renumbered, and deeper nesting is not written.
            foreach (var itema in _itemList)
            {
                itema.RowNo = _currRowNo++;
                itema.ParentNo = 0;
                _saleItemList.Add(itema);
                //附加品项
                if (itema.ChildItems != null)
                {
                    foreach (var item in itema.ChildItems)
                    {
                        item.RowNo = _currRowNo++;
                        item.ParentNo = itema.RowNo;

                        _saleItemList.Add(item);
                    }
                }
            }


            for (int i = 0; i < _saleItemList.Count; i++)
            {
                SaleItemData _orderItemData = _saleItemList[i];

                // The caller's item objects are also given the reservation's tenant, branch and
                // branch code.
                _orderItemData.TenantId = deskSubData.TenantId;
                _orderItemData.BranchId = deskSubData.BranchId;
                _orderItemData.BranchCode = deskSubData.BranchCode;
                DataRow _row = _dtSubItem.NewRow();

                Table.SetValue(_row, "TenantId", _orderItemData.TenantId);
                Table.SetValue(_row, "BranchId", _orderItemData.BranchId);
                Table.SetValue(_row, "BillNo", deskSubData.BillNo);
                Table.SetValue(_row, "RowNo", _orderItemData.RowNo);
                Table.SetValue(_row, "ParentNo", _orderItemData.ParentNo);
                // Every row, children included, must have ItemData, because CategoryId, ItemId,
                // ItemCode and ItemName come from it.
                Table.SetValue(_row, "CategoryId", _orderItemData.ItemData.CategoryId);

                Table.SetValue(_row, "ItemId", _orderItemData.ItemData.ItemId);
                Table.SetValue(_row, "ItemCode", _orderItemData.ItemData.ItemCode);
                Table.SetValue(_row, "ItemName", _orderItemData.ItemData.ItemName);
                // An item with no price data gets an empty one, so OriginalPrice takes the
                // RetailPrice of a new ItemPriceData.
                if (_orderItemData.ItemData.PriceData == null)
                    _orderItemData.ItemData.PriceData = new ItemPriceData();
                Table.SetValue(_row, "OriginalPrice", _orderItemData.ItemData.PriceData.RetailPrice);
                Table.SetValue(_row, "SalePrice", _orderItemData.SalePrice);

                Table.SetValue(_row, "SaleQty", _orderItemData.SaleQuantity);
                // SaleMoney is taken from SaleRealAmount, not from SaleQuantity times SalePrice.
                Table.SetValue(_row, "SaleMoney", _orderItemData.SaleRealAmount);
                Table.SetValue(_row, "DiscountType", _orderItemData.DiscountType);
                Table.SetValue(_row, "Memo", _orderItemData.Memo);


                Table.SetValue(_row, "ProgressState", _orderItemData.ProgressState);
                Table.SetValue(_row, "ProgressTime", _orderItemData.ProgressTime);
                // The attached property list is stored as JSON text in one column.
                string _attachPropertyJsonStr = Microsoft.AjaxJsonEx.JsonTool.Serialize(_orderItemData.AttachPropertyItemList);
                Table.SetValue(_row, "AttachPropertyJson", _attachPropertyJsonStr);

                Table.SetValue(_row, "ServerRowNo", _orderItemData.ServerRowNo);
                Table.SetValue(_row, "PrinterNo", _orderItemData.PrinterNo);
                Table.SetValue(_row, "LabelPrint", _orderItemData.LabelPrint);
                Table.SetValue(_row, "UnitName", _orderItemData.UnitName);
                Table.SetValue(_row, "DiscountRate", _orderItemData.DiscountRate);
                Table.SetValue(_row, "WeightState", _orderItemData.WeightState);
                Table.SetValue(_row, "ItemDetailId", _orderItemData.ItemDetailId);
                Table.SetValue(_row, "PackageAddPrice", _orderItemData.PackageAddPrice);
                Table.SetValue(_row, "ReturnSaleQty", _orderItemData.ReturnSaleQty);
                Table.SetValue(_row, "OperCode", _orderItemData.OperCode);
                Table.SetValue(_row, "createTime", _orderItemData.CreateTime);
                Table.SetValue(_row, "updateTime", _orderItemData.UpdateTime);
                Table.SetValue(_row, "IsWeightConfrim", _orderItemData.IsWeightConfrim);
                Table.SetValue(_row, "WaiterId", _orderItemData.WaiterId);
                Table.SetValue(_row, "SaleterId", _orderItemData.SaleterId);
                Table.SetValue(_row, "ItemOperId", _orderItemData.ItemOperId);

                Table.SetValue(_row, "SubStatus", _substate);

                _dtSubItem.Rows.Add(_row);
            }
            return _dtSubItem;
        }
        #endregion

        /// <summary>
        /// 获得订单品项 当前最大行
        /// </summary>
        public SQLResult<int> GetMaxRowno(string _billno, NpgsqlTransaction _trans = null)
        {
            SQLResult<int> results = new SQLResult<int>();
            // Starts at 1, so a bill with no stored rows, or a failed query, numbers its first
            // item 1.
            results.Data = 1;


            bool _commit = false;

            using (NpgsqlConnection connection = SysConnection.GetNpgsqlConnectionSql())
            {
                // With no transaction passed in, the method opens and commits one of its own. A
                // transaction that is passed in is neither committed nor disposed here.
                if (_trans == null)
                {
                    _trans = connection.BeginTransaction();
                    _commit = true;
                }

                try
                {
                    List<DbParameter> _parameters = new List<DbParameter>();
                    _parameters.Add(new NpgsqlParameter("@billno", _billno ?? ""));

                    // The query runs on the connection this method opens, not on the connection of
                    // a passed-in transaction.
                    DataTable dt =
                    Microsoft.Common.ComEntityBase.Select(@"select max(rowno) from SubcribleItemFlows nolock where BillNo=@billno",
                                                        _parameters,
                                                        connection,
                                                        false).Table;

                    if (dt.Rows.Count > 0)
                    {

                        int rNo = 0;

                        // MAX over no rows returns one NULL cell, whose ToString gives an empty
                        // string, so TryParse fails and the result stays 1. A maximum of 9 gives
                        // 10.
                        if (int.TryParse(dt.Rows[0][0].ToString(), out rNo))
                        {
                            results.Data = rNo + 1;
                        }

                    }


                    if (_commit)
                    {
                        _trans.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // On failure Data stays 1, so callers that read only Data carry on numbering
                    // from 1.
                    results.ErrMessage = string.Format("获取订单[{0}]品项最大序号，原因:{1}", _billno, ex.Message);
                }
                finally
                {
                    // Disposes only what this method created; the using block disposes the
                    // connection in either case.
                    if (_trans != null && _commit)
                    {
                        _trans.Dispose();
                        connection.Dispose();
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string _value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example A'B becomes A''B. Null stays null, and string.Format then writes it as an
            // empty literal.
            return _value == null ? null : _value.Replace("'", "''");
        }


    }
}
