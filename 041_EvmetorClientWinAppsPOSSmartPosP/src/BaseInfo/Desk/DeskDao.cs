/*
 * Reads and writes desk rows (the tables table, with areas, bills, reservations and lock columns)
 * in a PostgreSQL database through Npgsql, and fills desk objects with their orders and
 * reservations. Query methods ask GetSQL for a SQL template chosen by DeskQuery.Action, append the
 * WHERE clause built by GetFilter, run it, and map each row onto DeskData through the alias
 * strings set in the constructor. AttachOrders, AttachOffOrders and AttachSubcrible then query
 * SaleOrderDao and DeskSubDao and hang the results on each desk. Update and lock methods open
 * their own connection and transaction and commit a single statement. Most public methods catch
 * exceptions and report them through ErrMessage, while the attach helpers throw so that their
 * caller's catch records the failure.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using System.Text;
using Microsoft.Common;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.PCDataSync;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk
{
    /// <summary>
    /// The only instance state is the readonly SQL templates and mapping strings, so one instance
    /// can serve many calls; each public method that touches the database opens its own connection.
    /// </summary>
    public class DeskDao
    {
        /// <summary>
        /// Alias list in "column as Property" form used to copy desk rows onto DeskData; the
        /// Locked_* columns appear here and also in m_desk_lockedMapping, which GetCollapseConfig
        /// uses for the LockedInfo property.
        /// </summary>
        private readonly string m_deskMapping;
        /// <summary>
        /// Maps the three lock columns onto DeskLockedData; used by both SelectLockedData overloads
        /// and as the collapse mapping for DeskData.LockedInfo.
        /// </summary>
        private readonly string m_desk_lockedMapping;
        /// <summary>
        /// Maps the columns produced by m_stateSummarySQL onto DeskSummaryData; the istemporary
        /// column that query selects has no entry here, so it is not copied.
        /// </summary>
        private readonly string m_deskSummaryMapping;
        /// <summary>
        /// Maps rows of the waiting-order query onto WctWaitConfirmOrderData.
        /// </summary>
        private readonly string m_wctOrderMapping;
        /// <summary>
        /// Default template. GetSQL replaces {0} with the tenant id through string.Format, so no
        /// template may contain any other literal brace. Every template aliases the desk table as
        /// a, because GetFilter's conditions all refer to a.
        /// </summary>
        private readonly string m_deskSQL = @"select a.*,
        b.Name as AreaName
        from tables a
        left join tableAreas b on b.tenantId={0} and a.areaId = b.id";

        /// <summary>
        /// Same text as m_deskSQL; for "state-desks" the state narrowing is done entirely by
        /// GetFilter through DeskQuery.State.
        /// </summary>
        private readonly string m_state_deskSQL = @"select a.*,
        b.Name as AreaName
        from tables a
        left join tableAreas b on b.tenantId={0} and a.areaId = b.id";

        /// <summary>
        /// Starts from tableBill, so one row is returned per bill-to-desk link: a desk with two
        /// bills gives two rows and a desk with no bill gives none. If a bill's desk is missing,
        /// the a columns are null and GetFilter's tenant condition drops the row.
        /// </summary>
        private readonly string m_order_deskSQL = @"select a.*,
        m.orderId, 
        m.isMaster,
        m.orderno  as TableBillOrderNo,
        b.Name as AreaName
        from tableBill m
        left join tables a on a.tenantId={0} and m.deskId = a.id
        left join tableAreas b on b.tenantId={0} and a.areaId = b.id";

        /// <summary>
        /// Starts from the desks, so every desk appears; desks without a bill come back with null
        /// orderId and salemoney, and a desk with several bills appears once per bill.
        /// </summary>
        private readonly string m_mobile_order_deskSQL = @"select a.*,
        m.orderId, 
        m.isMaster,
        b.Name as AreaName,
        bi.salemoney
        from tables a
        left join tableBill m on a.tenantId={0} and m.deskId = a.id
        left join billinfo as bi on bi.tenantId={0} and bi.id=m.orderId
        left join tableAreas b on b.tenantId={0} and a.areaId = b.id  ";

        private readonly string m_mobile_temporaryorder_deskSQL = @"
select * from (           
       select a.*,
        bi.orderno as orderId, 
        '1' isMaster,
        b.Name as AreaName,
        bi.salemoney
        from tables a
        left join(
	    			select max(tt.orderno) as orderno,tt.deskid,sum(tt.salemoney) as salemoney from (
	    			     --已暂结过还有未付款      
	                    select tb.orderno  , tb.deskId, b.salemoney from tablebill as tb
	                    inner join billinfo as b on  tb.orderid= b.id
	                    where    tb.tenantId= @tenantId  
	                    union all  
	                    --已暂结部分
	                    select tb.orderno  , tb.deskId,b.salemoney from tablebill as tb
	                    inner join offbillinfo as b on b.createtime>'"+ DateTime.Now.Date.AddMonths(-3).Date.ToString("yyyy-MM-dd") +@"' and tb.orderno= b.billno
	                    where    tb.tenantId= @tenantId and b.istemporary=1  
	                    )as tt
	                    group by deskid                    
                    )as bi on bi.deskId=a.id
        left join tableAreas b on b.tenantId= @tenantId and a.areaId = b.id
        where a.tenantId=@tenantId and a.usestate=6  or a.usestate is null      
 --未暂结未付款
        union
       select a.*,
        bi.orderno as orderId, 
        '1' isMaster,
        b.Name as AreaName,
        bi.salemoney
        from tables a
        left join(
        			select tb.orderid as orderno, tb.deskId, sum(b.salemoney) salemoney from tablebill as tb
                    inner join billinfo as b on  tb.orderid= b.id
                    where   tb.tenantId= @tenantId and (b.fromtype!=16 or (b.fromtype=16 and (b.salemoney>0 or (b.flowno!='' and b.flowno is not null)) ))
                    group by tb.orderid, tb.deskId
                    )as bi on bi.deskId=a.id
        left join tableAreas b on b.tenantId= @tenantId and a.areaId = b.id
        where a.tenantId=@tenantId and a.usestate!=6  or a.usestate is null          
        ) as a    ";

        /// <summary>
        /// Lists the desks reserved by each subtable link together with the reservation id as
        /// DeskSubId; GetFilter's DeskSubid and DeskSubIds conditions reference d and so work only
        /// with this template.
        /// </summary>
        private readonly string m_subtableSQL = @"select d.Id as DeskSubId,a.*
        from subtable c
        left join tables a on a.tenantId={0} and c.tableid = a.id
        left join tablesubscribe d on c.tenantId={0} and c.subid=d.id";

        /// <summary>
        /// One row per desk-bill pair; coalesce turns a missing bill into empty master flag, order
        /// number and order id and state 99, and a desk with two bills gives two rows. row_number
        /// supplies a synthetic id.
        /// </summary>
        private readonly string m_stateSummarySQL = @"select        
        row_number() over() AS id,
        a.id as deskid,
        a.name as deskname,
        a.usestate,
        coalesce(m.ismaster,'') as ismaster,
        coalesce(m.orderno,'') as orderno,
        coalesce(m.orderid,'') as orderid,
        coalesce(i.state,99) as orderstate,
        coalesce(i.istemporary,99) as istemporary 
        from tables a
        left join tableBill m on a.tenantid=m.tenantid and a.id=m.deskid
        left join billInfo i on m.tenantid=i.tenantid and m.orderid=i.id";

        /// <summary>
        /// The inner join keeps only waiting orders whose desk exists under the same tenant, which
        /// also lets GetFilter's a.* conditions filter them.
        /// </summary>
        private readonly string m_wctOrderSQL =
            @"select b.*
        from wctwaitconfirmorders b
        join tables a on b.tenantid=a.tenantid and b.deskid=a.id";

        /// <summary>
        /// Builds the alias lists once; all later mapping calls reuse them.
        /// </summary>
        public DeskDao()
        {
            m_deskMapping = @"tenantId as TenantId,
        BranchId as BranchId,
        areaId as AreaId,
        areaName as AreaName,
        id as DeskId,
        Code as DeskCode,
        name as DeskName,
        seats as SeatCount,
        orderId as OrderId,
        isMaster as IsMaster,
        masterDeskId as MasterDeskId,

        Locked_State as Locked_State,
        Locked_LockedTime as Locked_LockedTime,
        Locked_OperCode as Locked_OperCode";

            m_desk_lockedMapping = @"Locked_State as State,
        Locked_LockedTime as LockedTime,
        Locked_OperCode as OperCode";
            m_deskSummaryMapping = @"deskid as DeskId,
        deskname as DeskName,
        usestate as UseState,
        ismaster as IsMaster,
        orderid as OrderId,
        orderno as OrderNo,
        orderstate as OrderState";
        m_wctOrderMapping = @"deskid as DeskId,
        deskname as DeskName,
        personNum as PersonNum,
        phoneNo as PhoneNo,
        memo as Memo,
        createTime as CreateTime";
        }

        #region Desk

        /// <summary>
        /// Reads a single desk: the query's filters are expected to match one desk, and only the
        /// Row of the select result is mapped. Only IsAttachOrder is honoured here; the off-order
        /// and reservation flags are ignored.
        /// </summary>
        public SQLResult<DeskData> SelectById(DeskQuery _deskQuery)
        {
            SQLResult<DeskData> result = new SQLResult<DeskData>();
            // Both the using block and the finally release the connection; a second Dispose on the
            // same connection has no further effect.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The collapse entry moves the Locked_* columns of each row into the nested
                    // LockedInfo object.
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    DataRow _deskRow = Microsoft.Common.ComEntitySQL.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn).Row;
                    result.Data = Microsoft.Common.Table.ConvertRowToData<DeskData>(_deskRow, m_deskMapping, null, _collapseList);
                    if (_deskQuery.IsAttachOrder == "1")
                    {
                        // The single-desk path passes a null list; AttachOrders then takes the
                        // desk id from the query, not from the mapped row.
                        AttachOrders(_deskQuery, result.Data, null, _conn);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown; callers must check ErrMessage, and Data may
                    // be unset.
                    result.ErrMessage = "error from DeskDao.SelectById():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// ib and realTimeMemberData are passed untouched to SaleOrderDao.Select through the attach
        /// helpers.
        /// </summary>
        public SQLResult<List<DeskData>> Select(DeskQuery _deskQuery, bool ib=false, bool realTimeMemberData=false)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    DataTable _deskTable = Microsoft.Common.ComEntitySQL.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<DeskData>(_deskTable, m_deskMapping, null, _collapseList);
                    // Off-orders win: when both IsAttachOffOrder and IsAttachOrder are "1", only
                    // off-orders are attached. Reservations are attached independently of either.
                    if (_deskQuery.IsAttachOffOrder=="1")
                    {
                        AttachOffOrders(_deskQuery, null, result.Data, _conn, ib, realTimeMemberData);
                    }
                    else if(_deskQuery.IsAttachOrder == "1")
                    {
                        AttachOrders(_deskQuery, null, result.Data, _conn, ib, realTimeMemberData);
                    }
                    if(_deskQuery.IsAttachSubcrible == "1")
                    {
                        this.AttachSubcrible(_deskQuery, null, result.Data, _conn);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.Select():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Unless called for mobile, the caller's query object is changed to force main orders and
        /// reservations to be attached, and those flags stay set after the call returns.
        /// </summary>
        public SQLResult<List<DeskData>> SelectForMp(DeskQuery _deskQuery, bool _isGetRecCount, bool IsMobileSelect = false)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                if(IsMobileSelect == false)
                {
                    _deskQuery.IsAttachOrder = "1";
                    _deskQuery.OnlyAttachMainOrder = true;
                    _deskQuery.IsAttachSubcrible = "1";
                }
                
                try
                {
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    DataTable _deskTable = Microsoft.Common.ComEntitySQL.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<DeskData>(_deskTable, m_deskMapping, null, _collapseList);
                    // The copy is taken before any orders are attached, so it keeps the UseState
                    // values exactly as read from the database.
                    var resultDate = Microsoft.Common.Serial.Copy(result.Data) as List<DeskData>;
                    if (_deskQuery.IsAttachOrder == "1")
                    {
                        AttachOrders(_deskQuery, null, result.Data, _conn);
                    }
                    if (_deskQuery.IsAttachSubcrible == "1")
                    {
                        this.AttachSubcrible(_deskQuery, null, result.Data, _conn);
                    }
                    // Repairs stored desk states: a desk read as Free but now carrying an order is
                    // written back as Using. For example, desk 12 stored Free with one attached
                    // master order gives isSave true and an update of desk 12 to Using.
                    foreach (var tbitem in resultDate)
                    {
                        if (tbitem.UseState == DeskState.Free)
                        {
                            // Find always succeeds because the copy and result.Data came from the
                            // same rows; OrderList must have been filled by AttachOrders for Any
                            // to run.
                            var isSave = result.Data.Find(c => c.DeskId == tbitem.DeskId).OrderList.Any();
                            if (isSave)
                            {
                                tbitem.UseState = DeskState.Using;
                                // Each repair uses the standalone UpdateState, which opens its own
                                // connection and commits separately from this read.
                                UpdateState(tbitem.TenantId, tbitem.BranchId, tbitem.DeskId, DeskState.Using);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectPage():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Paged version of SelectForMp with the same flag forcing and state repair; paging and the
        /// optional total count are done by ComEntityNpgsql.SelectPage on the full filtered and
        /// ordered SQL.
        /// </summary>
        public PaginationResult<List<DeskData>> SelectPage(DeskQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount, bool IsMobileSelect = false)
        {
            PaginationResult<List<DeskData>> result = new PaginationResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                if (IsMobileSelect == false)
                {
                    _deskQuery.IsAttachOrder = "1";
                    _deskQuery.OnlyAttachMainOrder = true;
                    _deskQuery.IsAttachSubcrible = "1";
                }
                try
                {
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    // This assignment replaces the result object created above, so the pagination
                    // details and Data come from the paged select.
                    result = Microsoft.Common.Entity.ConvertToPaginationResult<DeskData>(
                        Microsoft.Common.ComEntityNpgsql.SelectPage(
                        _sqlLine.SQL,
                        _sqlLine.Parameters,
                        _pageIndex, _pageSize, _isGetRecCount,
                        _conn),
                        m_deskMapping,
                        _collapseList);
                    // Snapshot taken before attaching orders, as in SelectForMp, so that a page
                    // desk stored Free but holding orders can be detected below.
                    var resultData = Microsoft.Common.Serial.Copy(result.Data) as List<DeskData>;
                    if (_deskQuery.IsAttachOrder == "1")
                    {
                        AttachOrders(_deskQuery, null, result.Data, _conn);
                    }
                    if (_deskQuery.IsAttachSubcrible == "1")
                    {
                        this.AttachSubcrible(_deskQuery, null, result.Data, _conn);
                    }
                    foreach (var tbitem in resultData)
                    {
                        if (tbitem.UseState == DeskState.Free)
                        {
                            var isSave = result.Data.Find(c => c.DeskId == tbitem.DeskId).OrderList.Any();
                            if (isSave)
                            {
                                tbitem.UseState = DeskState.Using;
                                UpdateState(tbitem.TenantId, tbitem.BranchId, tbitem.DeskId, DeskState.Using);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectPage():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }
        #endregion

        #region StateSummary

        /// <summary>
        /// The caller must set Action to "statusSummary" for GetSQL to pick the summary template;
        /// that action also suppresses the default Order By, whose columns the summary query does
        /// not expose.
        /// </summary>
        public SQLResult<List<DeskSummaryData>> SelectStatusSummary(DeskQuery _deskQuery)
        {
            SQLResult<List<DeskSummaryData>> result = new SQLResult<List<DeskSummaryData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    DataTable _table = Microsoft.Common.ComEntityBase.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn, "tableStatus", true).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<DeskSummaryData>(_table, m_deskSummaryMapping,null,null);
                    // SetStatusSummary only runs when rows came back, so an empty result stays an
                    // empty list.
                    if (result.Data != null && result.Data.Count > 0)
                    {
                        SetStatusSummary(result.Data);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectStatusSummary():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }

        #endregion

        #region Locked
        /// <summary>
        /// Looks the desk up by exact name through a parameter; no tenant or branch condition is
        /// applied, and a null name is sent as DBNull, which matches no row.
        /// </summary>
        public SQLResult<DeskLockedData> SelectLockedData(string deskName)
        {
            SQLResult<DeskLockedData> result = new SQLResult<DeskLockedData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLFilterData _filterData = new SQLFilterData();
                    _filterData.Parameters.Add(new Npgsql.NpgsqlParameter("@deskName", (object)deskName ?? DBNull.Value));
                    DataRow _table = Microsoft.Common.ComEntitySQL.Select("select Locked_State, Locked_LockedTime,Locked_OperCode from tables where name=@deskName", _filterData.Parameters, _conn).Row;
                    result.Data = Microsoft.Common.Table.ConvertRowToData<DeskLockedData>(_table, m_desk_lockedMapping);
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectLocked():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns lock info only for listed desks whose Locked_State is '1'; unlocked desks are
        /// simply absent from the result.
        /// </summary>
        public SQLResult<List<DeskLockedData>> SelectLockedData(List<DeskData> deskData)
        {
            SQLResult<List<DeskLockedData>> result = new SQLResult<List<DeskLockedData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    string _filter = string.Empty;
                    // GetIDS joins the DeskId values into text that is placed inside the IN list.
                    string _ids = Microsoft.Common.Entity.GetIDS<DeskData>(deskData, "DeskId", false);
                    DataTable _table = Microsoft.Common.ComEntitySQL.Select("select Locked_State, Locked_LockedTime,Locked_OperCode from tables where id in (" + _ids + ") and Locked_State='1'", _conn).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<DeskLockedData>(_table, m_desk_lockedMapping);
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectLocked():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }
        #endregion

        #region WctOrder
        /// <summary>
        /// Requires Action "wct-order" so GetSQL selects the waiting-order template; the tenant,
        /// area and other filters then apply through the joined desk alias a.
        /// </summary>
        public SQLResult<List<WctWaitConfirmOrderData>> SelectWctOrder(DeskQuery _deskQuery)
        {
            SQLResult<List<WctWaitConfirmOrderData>> result = new SQLResult<List<WctWaitConfirmOrderData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> _collapseList = GetCollapseConfig();
                    var _sqlLine = GetSQL(_deskQuery, _conn);
                    DataTable _deskTable = Microsoft.Common.ComEntitySQL.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<WctWaitConfirmOrderData>(_deskTable, m_wctOrderMapping, null);
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskDao.SelectWctOrder():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }
        #endregion

        #region Update
        /// <summary>
        /// Sets UseState and usedate for all listed desks in one statement and returns the same
        /// list unchanged.
        /// </summary>
        public SQLResult<List<DeskData>> UpdateState(List<DeskData> _deskData, DeskState _state,string _date)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The incoming _date value is replaced with the current local time before
                        // it is written.
                        _date = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        string _filter = string.Empty;
                        string _ids = Microsoft.Common.Entity.GetIDS<DeskData>(_deskData, "DeskId", false);
                        Microsoft.Common.ComEntityBase.Execute("update tables set UseState =" + (int)_state + ",usedate ='" + _date + "' where id in (" + _ids + ")", _trans);
                        _trans.Commit();
                        result.Data = _deskData;
                        // Sync notifications run only after the commit succeeded and only when a
                        // handler is registered, one call per desk with an empty first argument
                        // and the desk id.
                        if (PCDataSyncDao.SyncAction != null)
                            foreach (var item in result.Data)
                            {
                                PCDataSyncDao.SyncAction("", item.DeskId);
                            }
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DeskDao.UpdateState()" + ex.Message;
                        // Unlike the other update methods, this failure is also written to the
                        // log.
                        GLog.Instance.WriteLog("error from DeskDao.UpdateState()" + ex.Message);
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs inside the caller's transaction and never commits; the caller decides when the
        /// change becomes visible. tenantId and branchId do not narrow the update, which matches on
        /// the desk id alone.
        /// </summary>
        public bool UpdateState(long tenantId,long branchId,long deskId,DeskState _state, DbTransaction _trans)
        {
            try
            {
                string _newFilter = string.Format(" id={0} ", deskId);
                Microsoft.Common.ComEntityBase.Execute("update tables set usestate='" + (int)_state + "'  where " + _newFilter, _trans);
            }
            catch (Exception ex)
            {
                // Any failure is reduced to false; the exception text is discarded and the
                // caller's transaction is left for it to roll back or commit.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Standalone version: opens a connection, updates one desk's usestate and commits. It
        /// returns true only if no exception occurred.
        /// </summary>
        public bool UpdateState(long tenantId, long branchId, long deskId, DeskState _state)
        {
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _newFilter = string.Format(" id={0} ", deskId);
                        Microsoft.Common.ComEntityBase.Execute("update tables set usestate='" + (int)_state + "'  where " + _newFilter, _trans);
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Returning from the catch still runs the finally, so the transaction and
                        // connection are released on failure too.
                        return false;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Writes the WctState and sets usedate to SysEnvironment.WorkTime for every listed desk,
        /// then mirrors both values onto the passed objects only after the commit succeeded.
        /// </summary>
        public SQLResult<List<DeskData>> UpdataWctState(List<DeskData> _deskData, DeskWctState _state)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _filter = string.Empty;
                        string _ids = Microsoft.Common.Entity.GetIDS<DeskData>(_deskData, "DeskId", false);
                        var _time = SysEnvironment.WorkTime;
                        Microsoft.Common.ComEntityBase.Execute("update tables set WctState =" + (int)_state + ",usedate ='" + _time+ "' where id in (" + _ids + ")", _trans);
                        _trans.Commit();
                        _deskData.ForEach(item =>
                        {
                            item.WctState = _state;
                            item.UseDate = _time;
                        });
                        result.Data = _deskData;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DeskDao.UpdataWctState()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }
#endregion

#region Locked
        /// <summary>
        /// Sets or clears the lock flag on the listed desks, stamping the time from
        /// SysEnvironment.WorkTime and the operator code; calling it with the default locked=false
        /// unlocks.
        /// </summary>
        public SQLResult<bool> Locked(List<DeskData> deskData, bool locked = false)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _filter = string.Empty;
                        string _ids = Microsoft.Common.Entity.GetIDS<DeskData>(deskData, "DeskId", false);
                        var _time = SysEnvironment.WorkTime;
                        // "0000" is the operator code recorded when no login or operator data is
                        // present.
                        var opCode = "0000";
                        var isLocked = 0;
                        if (locked) { isLocked = 1; }
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            // Single quotes are doubled because the code is embedded in a SQL
                            // string literal; a null UserCode becomes an empty code.
                            opCode = (SysEnvironment.LoginData.OperatorData.UserCode??"").Replace("'", "''");
                        }
                        Microsoft.Common.ComEntityBase.Execute("update tables set Locked_State =" + isLocked + ",Locked_LockedTime ='" + _time + "',Locked_OperCode ='" + opCode + "' where id in (" + _ids + ")", _trans);
                        _trans.Commit();
                        // Data becomes true only after the commit; on failure it keeps its default
                        // false.
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DeskDao.Locked()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same as the list overload but selects desks by exact name; a null name becomes an empty
        /// string and so only matches desks whose name is empty.
        /// </summary>
        public SQLResult<bool> Locked(string deskName, bool locked = false)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _filter = string.Empty;
                        var _time = SysEnvironment.WorkTime;
                        var opCode = "0000";
                        var isLocked = 0;
                        if (locked) { isLocked = 1; }
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            opCode = (SysEnvironment.LoginData.OperatorData.UserCode??"").Replace("'", "''");
                        }
                        Microsoft.Common.ComEntityBase.Execute("update tables set Locked_State =" + isLocked + ",Locked_LockedTime ='" + _time + "',Locked_OperCode ='" + opCode + "' where name = '"+ deskName?.Replace("'", "''") + "'", _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DeskDao.Locked()" + ex.Message;
                        result.Data = false;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clears the lock flag on every row of the tables table with no tenant or branch
        /// condition; lock time and operator code are left as they were.
        /// </summary>
        public SQLResult<bool> CleanLocked()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _filter = string.Empty;
                        Microsoft.Common.ComEntityBase.Execute("update tables set Locked_State =" + 0, _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.ErrMessage = "error from DeskDao.CleanLocked()" + ex.Message;
                        result.Data = false;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }

        #endregion

        #region Wct
        /// <summary>
        /// CreatWctWaitConfirmOrder builds a one-row table inside the same transaction, so the
        /// schema read and the insert share it; it needs login data for tenant and branch.
        /// </summary>
        public SQLResult<bool> AddWctWaitConfirmOrder(WctWaitConfirmOrderData _data)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        Microsoft.Common.ComEntityBase.SaveTable(CreatWctWaitConfirmOrder(_data,_trans), _trans,"");
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.Data = false;
                        result.ErrMessage = "error from DeskDao.AddWctWaitConfirmOrder()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Removes every waiting order with this desk name for the logged-in tenant and branch, not
        /// just one row; missing login data throws and is reported through ErrMessage.
        /// </summary>
        public SQLResult<bool> DeleteWctWaitConfirmOrder(string _deskName)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _filter = string.Format(" DeskName = '{0}' and TenantId = {1} and BranchId = {2}", 
                            _deskName?.Replace("'", "''"),SysEnvironment.LoginData.OperatorData.TenantId,SysEnvironment.LoginData.OperatorData.BranchId);
                        Microsoft.Common.ComEntityBase.Delete("WctWaitConfirmOrders", _filter, _trans);
                        _trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        result.Data = false;
                        result.ErrMessage = "error from DeskDao.DeleteWctWaitConfirmOrder()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null) _trans.Dispose();
                        _conn.Dispose();
                    }
                }
            }
            return result;
        }
#endregion

        #region Private
        private SQLStatementData GetSQL(DeskQuery _deskQuery, DbConnection _conn)
        {
            string sql = "";
            switch (_deskQuery.Action)
            {
                case "statusSummary":
                    sql = m_stateSummarySQL;
                    break;
                case "state-desks":
                    sql = m_state_deskSQL;
                    break;
                // Both order actions share one template; GetFilter treats "mp_order-desks"
                // differently when a desk id and an order number are both given.
                case "mp_order-desks":
                case "order-desks":
                    sql = m_order_deskSQL;
                    break;
                case "sub_table":
                    sql = m_subtableSQL;
                    break;
                case "wct-order":
                    sql = m_wctOrderSQL;
                    break;
                case "mobile_table":
                    sql = m_mobile_order_deskSQL; 
                    break;
                case "mobile_temporary_table":
                    sql = m_mobile_temporaryorder_deskSQL;
                    break;
                default:
                    sql = m_deskSQL;
                    break;
            }            
            sql = string.Format(sql, _deskQuery.TenantId);
            SQLFilterData _filter = GetFilter(_deskQuery, _conn);
            // GetFilter always adds the tenant condition for a non-null query, so in practice the
            // WHERE clause is always present.
            if (_filter != null && !string.IsNullOrEmpty( _filter.Where))
            {
                sql += " WHERE " + _filter.Where;
            }
            // A caller-supplied OrderBy replaces the default; otherwise every template except the
            // summary is ordered by sort number, tenant, area and id.
            if (_deskQuery != null && !string.IsNullOrEmpty(_deskQuery.OrderBy))
            {
                sql += " Order By " + _deskQuery.OrderBy;
            }else if (_deskQuery.Action != "statusSummary")
            {
                sql += " Order By a.sortno, a.tenantId, areaId, a.Id";
            }
            SQLStatementData _result = new SQLStatementData();
            _result.SQL = sql;
            // The parameters (at least @tenantId) are the ones GetFilter registered for the
            // placeholders in its conditions.
            if (_filter != null)
            {
                _result.Parameters = _filter.Parameters;
            }
            return _result;
        }

        /// <summary>
        /// Collects conditions as " and X" fragments, then strips the first " and" so the text can
        /// follow WHERE. Raw-text inputs (Where, DeskIds, DeskSubIds, RemoveId_All, OrderIds,
        /// OrWhere) are inserted as they are; the others go through Npgsql parameters.
        /// </summary>
        private SQLFilterData GetFilter(DeskQuery _deskQuery, DbConnection _conn)
        {
            #region filter

            if (_deskQuery == null)
            {
                return null;
            }

            SQLFilterData _result = new SQLFilterData();
            StringBuilder filter = new StringBuilder();
            if (!string.IsNullOrEmpty(_deskQuery.Where))
            {
                // The caller's Where text comes first, so after the leading " and" is stripped it
                // opens the clause.
                filter.Append(" and " + _deskQuery.Where);
            }
            _result.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _deskQuery.TenantId));

            // Tenant 0 rows are treated as shared and match any tenant.
            filter.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");

            if (_deskQuery.AreaId > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@areaId", _deskQuery.AreaId));
                filter.Append(" and a.areaId = @areaId");
            }
            if (_deskQuery.BranchId > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@branchId", _deskQuery.BranchId));
                filter.Append(" and a.branchId = @branchId");
            }
            if (_deskQuery.DeskId > 0)
            {
                // With an order number on "mp_order-desks", a row matches either the desk or the
                // bill number, so a linked bill on another desk is also returned; m exists only in
                // the order templates.
                if(_deskQuery.Action == "mp_order-desks" && !string.IsNullOrWhiteSpace(_deskQuery.OrderNo))
                {
                    _result.Parameters.Add(new Npgsql.NpgsqlParameter("@deskId", _deskQuery.DeskId));
                    _result.Parameters.Add(new Npgsql.NpgsqlParameter("@orderNo", _deskQuery.OrderNo));
                    filter.Append(" and (a.id = @deskId or m.orderno = @orderNo)");
                }
                else
                {
                    _result.Parameters.Add(new Npgsql.NpgsqlParameter("@deskId", _deskQuery.DeskId));
                    filter.Append(" and a.id = @deskId");
                }
                
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskIds))
            {
                filter.AppendFormat(" and a.id in({0}) ", _deskQuery.DeskIds);
            }
            if (_deskQuery.DeskSubid > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@SubId", _deskQuery.DeskSubid));
                filter.Append(" and d.Id = @SubId");
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskSubIds))
            {
                filter.AppendFormat(" and d.Id in ({0})", _deskQuery.DeskSubIds);
            }
            //筛选门店桌台
            if (_deskQuery.State != DeskState.None)
            {
                // Runs a separate order query to find desks holding orders in the state values for
                // this desk state; the ids are inserted into the IN lists below.
                string _usingDeskIds = GetUsingDeskIdsByOrderState(_deskQuery, _conn);
                switch (_deskQuery.State)
                {
                    // Free means no order in the Using-related states and usestate not 2; null
                    // usestate counts as not 2 because of the explicit is null branch.
                    case DeskState.Free:
                        if (!string.IsNullOrEmpty(_usingDeskIds))
                        {
                            filter.AppendFormat(" and a.id not in({0})", _usingDeskIds);
                        }
                        filter.Append(" and (a.useState!=2 or a.usestate is null)");
                        break;                    
                    case DeskState.UnClean:
                        filter.Append(" and a.usestate='2' ");
                        break;
                    case DeskState.Temporary: //赛选出做过暂结的桌台（在用中）。  6-待暂结
                        filter.Append(" and a.usestate='6' ");
                        break;
                    // Using means holding such an order or having usestate 2; without any such
                    // order it narrows to usestate 2 alone.
                    case DeskState.Using:
                        if (!string.IsNullOrEmpty(_usingDeskIds))
                        {
                            filter.AppendFormat(" and (a.id in ({0}) or (a.useState=2))", _usingDeskIds);
                        }
                        else
                        {
                            filter.AppendFormat(" and a.useState='2'", _usingDeskIds);
                        }
                        break;
                    default:
                        if (!string.IsNullOrEmpty(_usingDeskIds))
                        {
                            filter.AppendFormat(" and a.id in ({0})", _usingDeskIds);
                        }
                        else
                        {
                            // No desk holds an order in the requested states, so the always-false
                            // condition returns no rows rather than all rows.
                            filter.AppendFormat(" and 1=0", _usingDeskIds);
                        }
                        break;

                }
            }
            if (_deskQuery.RemoveId > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@removeDeskId", _deskQuery.RemoveId));
                filter.Append(" and a.id != @removeDeskId");
            }
            if (!string.IsNullOrEmpty(_deskQuery.RemoveId_All))
            {
                filter.AppendFormat(" and a.id not in ({0}) ", _deskQuery.RemoveId_All);
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskCode))
            {
                // Spaces are removed and a trailing % added, so "A 1" becomes "A1%" and matches
                // codes starting with A1.
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@deskCode", _deskQuery.DeskCode.Replace(" ", "") + "%"));
                filter.Append(" and a.deskCode like @deskCode");
            }

            if (!string.IsNullOrEmpty(_deskQuery.DeskName))
            {
                // Spaces are removed, the text uppercased and wrapped in %, so "a 1" becomes
                // "%A1%"; PostgreSQL LIKE is case-sensitive, so stored names must contain the
                // uppercase form.
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@deskName", "%" + _deskQuery.DeskName.Replace(" ", "").ToUpper() + "%"));
                filter.Append(" and a.Name like @deskName");
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskNameDirect))
            {
                // Exact name match after trimming, unlike the DeskName substring search above.
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@deskNameDirect", _deskQuery.DeskNameDirect?.Trim()));
                filter.Append(" and a.Name =@deskNameDirect");
            }

            if (!string.IsNullOrEmpty(_deskQuery.OrderId))
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@orderId", _deskQuery.OrderId));
                // m.orderId exists only in the order and mobile templates; using it with another
                // Action makes the SQL fail.
                filter.Append(" and m.orderId = (@orderId)");
            }
            if (!string.IsNullOrEmpty(_deskQuery.OrderIds))
            {
                filter.AppendFormat(" and m.orderId in ({0})", _deskQuery.OrderIds);
            }
            if (!string.IsNullOrEmpty(_deskQuery.IsDisabled))
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@isDisabled", _deskQuery.IsDisabled));
                filter.Append(" and a.IsDisabled = @isDisabled");
            }
            string _newfilter = filter.ToString();
            if (_newfilter != "")
            {
                // Every fragment starts with " and", so dropping four characters removes the first
                // connector and leaves a leading space, e.g. " and (a.tenantId…" becomes "
                // (a.tenantId…".
                _newfilter = _newfilter.Substring(4);
            }
            if (!string.IsNullOrEmpty(_deskQuery.OrWhere))
            {
                // The text "@deskId" is swapped for the column a.id, so "@deskId in (7,8)" becomes
                // "a.id in (7,8)" and the result is "(all other conditions) or (a.id in (7,8))";
                // rows matching the OrWhere part are returned even when they fail the tenant and
                // other conditions.
                var _newstrWhere = _deskQuery.OrWhere.Replace("@deskId", "a.id");
                _newfilter = string.Format("({0}) or ({1})", _newfilter, _newstrWhere);
            }
            _result.Where = _newfilter;
            return _result;

            #endregion
        }

        /// <summary>
        /// A fresh list per call holding one entry that gathers the lock columns into the
        /// LockedInfo property of each DeskData.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            List<CollapseData> _collapseList = new List<CollapseData>();
            _collapseList.Add(new CollapseData()
            {
                PropertyName = "LockedInfo",
                Mapping = m_desk_lockedMapping,
                EmptyField = "",
                EmptyValue = ""
            });
            return _collapseList;
        }

        /// <summary>
        /// Attaches to one desk (_deskData, desk id taken from the query) or to each desk of
        /// _deskList; when _deskData is null the list must not be null. Master orders go first,
        /// then unlinked non-master orders, then MasterDesk links are set.
        /// </summary>
        public void AttachOrders(DeskQuery _deskQuery, DeskData _deskData, List<DeskData> _deskList, DbConnection _conn, bool ib=false, bool realTimeMemberData=false)
        {
            if (_deskData == null && _deskList.Count == 0)
            {
                return;
            }
            // Full details (items, member info, ascending order, off-pay items) are requested
            // unless only main orders are wanted; IsAttachOrderItemlist brings back items even in
            // main-only mode.
            var orderQry = new SaleOrderQuery();
            orderQry.Action = "desk-orders";
            orderQry.TenantId = _deskQuery.TenantId;
            orderQry.BillDate = _deskQuery.BillDate;
            orderQry.BeforeBillDateTime = _deskQuery.BeforeBillDateTime;
            orderQry.TimeSegment = _deskQuery.TimeSegment;
            orderQry.IsAttachDesks = "1";
            if (!_deskQuery.OnlyAttachMainOrder)
            {
                orderQry.IsAttachItems = "1";
                orderQry.IsAttachMemberInfo = "1";
                orderQry.IsAscOrderBy = "1";
                orderQry.IsAttachOffPayItems = "1";
            }
            orderQry.IsAttachSaleItems_AttachItem= _deskQuery.IsAttachSaleItems_AttachItem;
            if (_deskQuery.IsAttachOrderItemlist)
            {
                orderQry.IsAttachItems = "1";
            }
            if (_deskData != null)
            {
                orderQry.DeskId = _deskQuery.DeskId;
            }
            else
            {
                orderQry.DeskIds = Microsoft.Common.Entity.GetIDS<DeskData>(_deskList, "DeskId", false);
            }
            // Keeps every order except those with Fromtype '1' and State '0' at the same time.
            orderQry.Where = string.Format("(a.Fromtype!='1' or a.State!='0')");
            SaleOrderDao orderDao = new SaleOrderDao();
            SQLResult<List<SaleOrderData>> result = orderDao.Select(orderQry,ib, realTimeMemberData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // Throwing lets the calling select method's catch record the order query failure
                // in its own ErrMessage.
                throw new Exception(result.ErrMessage);
            }
            List<SaleOrderData> _orderList = result.Data;
            if (_orderList!=null)
            {
                // Cache-state orders are kept only when the query carries a non-blank sxid equal
                // to the order's sxid; all others pass.
                _orderList =_orderList.FindAll(f => f.State != OrderState.Cache || (!string.IsNullOrWhiteSpace(f.sxid) && f.sxid==_deskQuery.sxid));
            }
            
            // Master orders are those whose IsMaster is "1"; the matching below pairs them to
            // desks by both TenantId and DeskId.
            List<SaleOrderData> _masterList = Microsoft.Common.Entity.GetChildList<SaleOrderData>(_orderList, "IsMaster", "1", "=");
            if (_deskData != null)
            {
                _deskData.OrderList = _masterList;
            }
            else if (_masterList != null && _masterList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if(f.OrderList!=null && f.OrderList.Any())
                    {
                        // Orders are appended when the desk already has some, so repeated attach
                        // calls on the same list add to OrderList rather than replacing it.
                        f.OrderList.AddRange(_masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }
                    
                });
            }
            // Non-master orders whose order id is not among the known master ids; they are
            // attached to their own desk like masters.
            List<SaleOrderData> _linkList = GetAloneOrders(_orderList);

            if (_deskData != null)
            {
                if (_deskData.OrderList != null)
                {
                    _deskData.OrderList.AddRange(_linkList);
                }
                else
                {
                    _deskData.OrderList = _linkList;
                }
                    
            }
            else if (_linkList != null && _linkList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if (f.OrderList != null && f.OrderList.Any())
                    {
                        f.OrderList.AddRange(_linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }

                });
            }

            Dictionary<long, DeskData> _deskDict = 
                Microsoft.Common.Entity.ConvertListToLongDictionary<DeskData>(_deskList, "DeskId");
            Dictionary<string, SaleOrderData> _OrderDict =
                Microsoft.Common.Entity.ConvertListToDictionary<SaleOrderData>(_masterList, "OrderId");
            // Iterates the unfiltered result, including Cache rows. For a non-master row on desk 4
            // whose OrderId matches a master order on desk 3, desk 4's MasterDesk becomes desk 3;
            // the master's desk must also be in the list or the lookup throws.
            foreach (SaleOrderData item in result.Data)
            {
                if (item.IsMaster == "0" && _deskDict.ContainsKey(item.DeskId) && _OrderDict.ContainsKey(item.OrderId))
                {
                    long _deskId = _OrderDict[item.OrderId].DeskId;
                    _deskDict[item.DeskId].MasterDesk = _deskDict[_deskId];
                }
            }
        }

        /// <summary>
        /// Same attach flow as AttachOrders but for off-orders: action "desk-offorders", the
        /// temporary order number is passed on, and there is no Fromtype/State condition or Cache
        /// filtering.
        /// </summary>
        public void AttachOffOrders(DeskQuery _deskQuery, DeskData _deskData, List<DeskData> _deskList, DbConnection _conn,bool ib=false, bool realTimeMemberData=false)
        {
            if (_deskData == null && _deskList.Count == 0)
            {
                return;
            }
            var orderQry = new SaleOrderQuery();
            orderQry.Action = "desk-offorders";
            orderQry.TenantId = _deskQuery.TenantId;
            orderQry.BillDate = _deskQuery.BillDate;
            orderQry.TimeSegment = _deskQuery.TimeSegment;
            orderQry.IsAttachDesks = "1";
            orderQry.TemporayOrderNo = _deskQuery.TemporaryOrderNo;
            if (!_deskQuery.OnlyAttachMainOrder)
            {
                orderQry.IsAttachOffItems = "1";
                orderQry.IsAttachMemberInfo = "1";
                orderQry.IsAscOrderBy = "1";
                orderQry.IsAttachOffPayItems = "1";
            }
            orderQry.IsAttachSaleItems_AttachItem = _deskQuery.IsAttachSaleItems_AttachItem;
            // This sets the regular items flag, not IsAttachOffItems, even though off-orders are
            // being loaded.
            if (_deskQuery.IsAttachOrderItemlist)
            {
                orderQry.IsAttachItems = "1";
            }
            if (_deskData != null)
            {
                orderQry.DeskId = _deskQuery.DeskId;
            }
            else
            {
                orderQry.DeskIds = Microsoft.Common.Entity.GetIDS<DeskData>(_deskList, "DeskId", false);
            }
            SaleOrderDao orderDao = new SaleOrderDao();
            SQLResult<List<SaleOrderData>> result = orderDao.Select(orderQry,ib, realTimeMemberData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<SaleOrderData> _orderList = result.Data;
            List<SaleOrderData> _masterList = Microsoft.Common.Entity.GetChildList<SaleOrderData>(_orderList, "IsMaster", "1", "=");
            if (_deskData != null)
            {
                _deskData.OrderList = _masterList;
            }
            else if (_masterList != null && _masterList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if (f.OrderList != null && f.OrderList.Any())
                    {
                        f.OrderList.AddRange(_masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }

                });
            }
            List<SaleOrderData> _linkList = GetAloneOrders(_orderList);

            if (_deskData != null)
            {
                if (_deskData.OrderList != null)
                {
                    _deskData.OrderList.AddRange(_linkList);
                }
                else
                {
                    _deskData.OrderList = _linkList;
                }

            }
            else if (_linkList != null && _linkList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if (f.OrderList != null && f.OrderList.Any())
                    {
                        f.OrderList.AddRange(_linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }

                });
            }

            Dictionary<long, DeskData> _deskDict =
                Microsoft.Common.Entity.ConvertListToLongDictionary<DeskData>(_deskList, "DeskId");
            Dictionary<string, SaleOrderData> _OrderDict =
                Microsoft.Common.Entity.ConvertListToDictionary<SaleOrderData>(_masterList, "OrderId");
            foreach (SaleOrderData item in result.Data)
            {
                if (item.IsMaster == "0" && _deskDict.ContainsKey(item.DeskId) && _OrderDict.ContainsKey(item.OrderId))
                {
                    long _deskId = _OrderDict[item.OrderId].DeskId;
                    _deskDict[item.DeskId].MasterDesk = _deskDict[_deskId];
                }
            }
        }

#region 
        /// <summary>
        /// Forces Action to "sub_table" on the caller's query object and maps the rows without the
        /// lock collapse, so LockedInfo is not filled.
        /// </summary>
        public SQLResult<List<DeskData>> SelectSubTable(DeskQuery _deskSubQuery)
        {
            SQLResult<List<DeskData>> result = new SQLResult<List<DeskData>>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    _deskSubQuery.Action = "sub_table";
                    var _sqlLine = GetSQL(_deskSubQuery, _conn);
                    DataTable _deskTable = Microsoft.Common.ComEntitySQL.Select(_sqlLine.SQL, _sqlLine.Parameters, _conn).Table;
                    result.Data = Microsoft.Common.Table.ConvertTableToList<DeskData>(_deskTable, m_deskMapping, null);
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from DeskSubDao.Select():" + ex.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return result;
        }
     /// <summary>
     /// Gives each desk in _deskList the first booked reservation whose desk list contains it, or
     /// null when none does; branch id comes from the logged-in operator.
     /// </summary>
     public void AttachSubcrible(DeskQuery _deskQuery, DeskData _deskData, List<DeskData> _deskList, DbConnection _conn)
        {
            if (_deskData == null && _deskList.Count == 0)
            {
                return;
            }
            var qry = new DeskSubQuery();
            qry.TenantId = _deskQuery.TenantId;
            qry.Branchid =SysEnvironment.LoginData.OperatorData.BranchId;
            qry.Timetype = _deskQuery.Timetype;
            qry.Subdate = _deskQuery.Subdate;
            qry.Phone = _deskQuery.Phone;
            qry.Name = _deskQuery.Name;
            qry.Desksubstate = DeskSubState.Booked;   
            // Unless kind is "1", only reservations whose show time has passed and whose expiry
            // has not are considered, both compared with the current local time.
            if(_deskQuery.kind != "1"){
                qry.Where = "exprietime >= '" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "' and  showtime <= '" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            }
            if (_deskData != null)
            {
                qry.Deskid = _deskQuery.DeskId;
            }
            else
            {
                qry.DeskIds = Microsoft.Common.Entity.GetIDS<DeskData>(_deskList, "DeskId", false);
            }
            DeskSubDao Subcridedao = new DeskSubDao();
            SQLResult<List<DeskSubData>> result = Subcridedao.Select(qry);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<DeskSubData> _Subcribe = result.Data;
            Dictionary<long, DeskData> _deskDict =
                Microsoft.Common.Entity.ConvertListToLongDictionary<DeskData>(_deskList, "DeskId");
            _deskList.ForEach(item =>
                                  {
                                      DeskSubData _Subcribeitem = null;
                                      // When several reservations include the same desk, only the
                                      // first one returned by DeskSubDao is kept.
                                      _Subcribeitem = _Subcribe.Where(f => f.DeskList.Exists(c => c.DeskId == item.DeskId)).FirstOrDefault();
                                      item.DeskSubdata = _Subcribeitem;
                                  });                                
        }
#endregion
        /// <summary>
        /// Same order-attach flow as AttachOrders, but always with items, member info and ascending
        /// order, with no order-state condition, no Cache filtering and no ib or member flags
        /// passed through.
        /// </summary>
        public void SelectAll(DeskQuery _deskQuery, DeskData _deskData, List<DeskData> _deskList, DbConnection _conn)
        {
            if (_deskData == null && _deskList.Count == 0)
            {
                return;
            }

            #region OrderList
            var orderQry = new SaleOrderQuery();
            orderQry.Action = "desk-orders";
            orderQry.TenantId = _deskQuery.TenantId;
            orderQry.BillDate = _deskQuery.BillDate;
            orderQry.TimeSegment = _deskQuery.TimeSegment;
            orderQry.IsAttachItems = "1";
            orderQry.IsAttachMemberInfo = "1";
            orderQry.IsAttachDesks = "1";
            orderQry.IsAscOrderBy = "1";
            if (_deskData != null)
            {
                orderQry.DeskId = _deskQuery.DeskId;
            }
            else
            {
                orderQry.DeskIds = Microsoft.Common.Entity.GetIDS<DeskData>(_deskList, "DeskId", false);
            }
            SaleOrderDao orderDao = new SaleOrderDao();
            SQLResult<List<SaleOrderData>> result = orderDao.Select(orderQry, false);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<SaleOrderData> _orderList = result.Data;
            List<SaleOrderData> _masterList = Microsoft.Common.Entity.GetChildList<SaleOrderData>(_orderList, "IsMaster", "1", "=");
            if (_deskData != null)
            {
                _deskData.OrderList = _masterList;
            }
            else if (_masterList != null && _masterList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if (f.OrderList != null && f.OrderList.Any())
                    {
                        f.OrderList.AddRange(_masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _masterList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }

                });
            }
            List<SaleOrderData> _linkList = GetAloneOrders(_orderList);

            if (_deskData != null)
            {
                if (_deskData.OrderList != null)
                {
                    _deskData.OrderList.AddRange(_linkList);
                }
                else
                {
                    _deskData.OrderList = _linkList;
                }

            }
            else if (_linkList != null && _linkList.Any())
            {
                _deskList.ForEach(f =>
                {
                    if (f.OrderList != null && f.OrderList.Any())
                    {
                        f.OrderList.AddRange(_linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList());
                    }
                    else
                    {
                        f.OrderList = _linkList.Where(p => p.TenantId == f.TenantId && p.DeskId == f.DeskId)
                        .ToList();
                    }

                });
            }

            Dictionary<long, DeskData> _deskDict =
                Microsoft.Common.Entity.ConvertListToLongDictionary<DeskData>(_deskList, "DeskId");
            Dictionary<string, SaleOrderData> _OrderDict =
                Microsoft.Common.Entity.ConvertListToDictionary<SaleOrderData>(_masterList, "OrderId");
            foreach (SaleOrderData item in result.Data)
            {
                if (item.IsMaster == "0" && _deskDict.ContainsKey(item.DeskId) && _OrderDict.ContainsKey(item.OrderId))
                {
                    long _deskId = _OrderDict[item.OrderId].DeskId;
                    _deskDict[item.DeskId].MasterDesk = _deskDict[_deskId];
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the distinct DeskId values, as text for an IN list, of orders in the states
        /// matching the requested desk state; Free looks up the Using states because free desks are
        /// found by exclusion.
        /// </summary>
        private string GetUsingDeskIdsByOrderState(DeskQuery _deskQuery, DbConnection _conn)
        {
            string _value = "";
            if (_deskQuery.State != DeskState.None)
            {
                if (_deskQuery.State == DeskState.Free)
                {
                    _value = DeskTool.ConvertToOrderStateValue(DeskState.Using);
                }
                else
                {
                    _value = DeskTool.ConvertToOrderStateValue(_deskQuery.State);
                }
            }
            // No desk ids are set on this query, so it covers all desks of the tenant for the bill
            // date and time segment.
            var _orderQuery = new SaleOrderQuery();
            _orderQuery.Action = "desk-orders";
            _orderQuery.TenantId = _deskQuery.TenantId;
            _orderQuery.BillDate = _deskQuery.BillDate;
            _orderQuery.TimeSegment = _deskQuery.TimeSegment;
            _orderQuery.StateValues = _value;
            SaleOrderDao saleOrderDao = new SaleOrderDao();
            SQLResult<List<SaleOrderData>> result
                = saleOrderDao.Select(_orderQuery,false,false);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            return Microsoft.Common.Entity.GetDistinctValueString(result.Data, "DeskId");
        }

        /// <summary>
        /// Fetches the comma-separated master order ids and keeps the non-master orders whose
        /// OrderId is not among them. For master ids "A,B" and non-master orders B and C, only C is
        /// returned.
        /// </summary>
        private List<SaleOrderData> GetAloneOrders(List<SaleOrderData> _orderList)
        {
            SaleOrderDao orderDao = new SaleOrderDao();
            var result = orderDao.GetMasterIds();
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<string> _masterIdList = Microsoft.Common.Tool.ConvertStringToList(result.Data, ",");
            List<SaleOrderData> _linkList = _orderList.Where(f => f.IsMaster == "0").ToList();
            List<SaleOrderData> _aloneList = new List<SaleOrderData>();
            foreach (var item in _linkList)
            {
                if (!_masterIdList.Contains(item.OrderId))
                {
                    _aloneList.Add(item);
                }
            }
            return _aloneList;
        }

        /// <summary>
        /// A non-master row whose order id also appears on a master row is blanked and marked
        /// Cancel, which leaves that order shown only on the master desk's row. For rows (desk 3,
        /// master, O1) and (desk 4, non-master, O1), desk 4 ends with empty order fields.
        /// </summary>
        private void SetStatusSummary(List<DeskSummaryData> _deskSummaryList)
        {
            List<string> _masterIdList = _deskSummaryList.
                Where(f => f.IsMaster == "1").
                Select(f => f.OrderId).
                ToList();
            _deskSummaryList.ForEach(f =>
            {
                if (f.IsMaster == "0")  //分摊
                {
                    if (_masterIdList.Contains(f.OrderId))
                    {
                        f.OrderId = string.Empty;
                        f.OrderNo = string.Empty;
                        f.OrderState = (int)OrderState.Cancel;
                    }
                }
            });
        }
        #endregion
        #region Creat Data Table

        /// <summary>
        /// Reads the column layout of WctWaitConfirmOrders within the transaction, then fills one
        /// new row: tenant and branch from the logged-in operator, the rest from _data.
        /// </summary>
        private DataTable CreatWctWaitConfirmOrder(WctWaitConfirmOrderData _data, NpgsqlTransaction _trans)
        {
            DataTable _table = Microsoft.Common.ComEntityBase.GetTableStruct("WctWaitConfirmOrders", _trans);
            DataRow _row = _table.NewRow();
            Microsoft.Common.Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Microsoft.Common.Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Microsoft.Common.Table.SetValue(_row, "DeskId", _data.DeskId);
            Microsoft.Common.Table.SetValue(_row, "DeskName", _data.DeskName);
            Microsoft.Common.Table.SetValue(_row, "PersonNum", _data.PersonNum);
            Microsoft.Common.Table.SetValue(_row, "PhoneNo", _data.PhoneNo);
            Microsoft.Common.Table.SetValue(_row, "Memo", _data.Memo);
            Microsoft.Common.Table.SetValue(_row, "CreateTime", _data.CreateTime);
            _table.Rows.Add(_row);
            return _table;
        }
        #endregion
    }
}
