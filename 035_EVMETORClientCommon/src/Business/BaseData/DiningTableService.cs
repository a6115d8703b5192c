/*
 * Serves dining tables, table types, areas, ways (seat positions), staff lookups, banquet types
 * and reservations from the local database, using raw SQL through the repository's DatabaseHelper.
 * The SQL is written with SQLite's ifnull, and every query rewrites it to coalesce when the client
 * is not on SQLite. GetAllTables builds the floor view from three row queries: plain tables, open
 * way seats and reopened bills. It then adds prepaid checkout amounts to each row's Cost, and
 * GetTableByNo and GetTableList filter that result. Table-info and table-type edits also go
 * through the server proxy and stop if it refuses. Area, way, bulk-insert, print-project and
 * card-number edits write only to the local database.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Client.Common.DataTransfer;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// Implements IDiningTableService on the client, with IDisposable releasing the local database
    /// helper.
    /// </summary>
    public class DiningTableService : IDiningTableService, IDisposable
    {
        #region 私有字段

        /// <summary>
        /// Local DiningTable repository whose DatabaseHelper runs every query in this class,
        /// including queries on area, type, way, staff and reservation tables.
        /// </summary>
        private IRepository<DiningTable> _tableRepository = null;
        /// <summary>
        /// Server-side IDiningTableService reached through ServiceProxy; the save and delete
        /// methods that call it return its result and strError as soon as it refuses.
        /// </summary>
        private IDiningTableService _forSM = null;
        /// <summary>
        /// Set only by SaveMultAdd, which creates a fresh Uploader on each successful bulk insert.
        /// </summary>
        private Uploader _uploader = null;

        #endregion 私有字段

        #region 构造函数

        public DiningTableService()
        {
            // Opens the local store named by ClientConfig's data file with the configured
            // password; this happens for every new instance.
            _tableRepository = new LocalRepository<DiningTable>(
                ClientConfig.Current.ItemDataFile,
                ClientConfig.Current.LoalDbPassword
                );
            // The proxy is built once per instance against the configured server address, so a
            // change of address needs a new DiningTableService.
            _forSM = ServiceProxy.Create<IDiningTableService>(ClientConfig.Current.ServerAddress);
        }

        #endregion 构造函数

        #region 公共方法

        /// <summary>
        /// Returns one row per table, ordered by table number, with its area, type and open-bill
        /// figures, then fills in the names of receipt print projects. Any failure in the main
        /// query returns an empty list instead of throwing.
        /// </summary>
        public List<DiningTableModel> GetTables()
        {
            try
            {
                // The temp-table join (e) goes through the master row (d), so a bill with no
                // selrofen_u_tmp_master row yields no print flag or cost: Int_print falls back to
                // 0, Cost to 0, and CurrentPerson to the table's own int_person. Area and type
                // codes are trimmed on both sides before matching.
                string strSql = @"         SELECT  a.ch_tableno AS Tableno ,
                                            ifnull(e.int_print,0) as Int_print,
                                            a.ch_temp AS Temp ,
                                            a.int_id AS Id ,
                                            a.vch_tablename AS Tablename ,
                                            a.ch_typeno AS Typeno ,
                                            a.ch_areano AS Areano ,
                                            a.int_person AS Person ,
                                            a.ch_billno AS Billno ,
                                            a.ch_lockflag AS Lockflag ,
                                            a.ch_state AS State ,
                                            dt_opertime AS Opertime ,
                                            ch_kind AS Kind ,
                                            ch_lockman AS Lockman ,
                                            a.ch_stopflag as Stopflag,
                                            a.vch_cardid as CardId,
                                            b.vch_areaname AS AreaName ,
                                            c.vch_typename AS TypeName ,
                                            c.vch_picname AS Picname,
		                                    ifnull(e.int_person,a.int_person) AS CurrentPerson,
		                                    ifnull(e.num_cost,0) AS Cost,
                                            ifnull(d.int_flowNo,0) as  FlowNo,
                                            a.ReceiptPrePrintProjectId as  ReceiptPrePrintProjectId,
                                            a.ReceiptTotalPrintProjectId as  ReceiptTotalPrintProjectId
                                    FROM    selrofen_bt_table AS a
                                            LEFT JOIN selrofen_bt_table_area b ON trim(a.ch_areano) = trim(b.ch_areano)
                                            LEFT JOIN selrofen_bt_table_type c ON trim(a.ch_typeno) = trim(c.ch_typeno)
		                                    LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno 
		                                    LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = d.ch_billno  AND a.ch_tableno = e.ch_tableno order by a.ch_tableno";
                // The rewrite is plain text replacement, so every occurrence of ifnull in the
                // statement becomes coalesce.
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }

                // If the mapper returned null, ToList would throw here, and the outer catch would
                // turn that into an empty list.
                var dataIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTableModel>(strSql, CommandType.Text);
                List<DiningTableModel> dataList = dataIList.ToList();
                if (dataList != null && dataList.Count > 0)
                {
                    try
                    {
                        // Only projects flagged 'Y' as receipt print-area projects are candidates
                        // for the name lookup below.
                        strSql = string.Format(@" select * from selrofen_cp_project where IsReceiptPrintAreaProject is not null and IsReceiptPrintAreaProject = 'Y' ");
                        var projectIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Middleware.Entities.Sys.CpProject>(strSql, CommandType.Text);
                        if (projectIList != null)
                        {
                            // Maps the entity rows to models so each table can be matched by
                            // project Id.
                            List<CpProjectModel> kzPrintProjectsModel = Mapper.Map<IList<CpProjectModel>>(projectIList).ToList();
                            if (kzPrintProjectsModel != null && kzPrintProjectsModel.Count > 0)
                            {
                                foreach (DiningTableModel tableItem in dataList)
                                {
                                    // A table whose pre-print id matches no flagged project keeps
                                    // whatever ReceiptPrePrintProjectName the mapper gave it; the
                                    // total-print name below follows the same rule.
                                    CpProjectModel cpProjectModelT = kzPrintProjectsModel.Where(p => p.Id == tableItem.ReceiptPrePrintProjectId).FirstOrDefault();
                                    if (cpProjectModelT != null)
                                    {
                                        tableItem.ReceiptPrePrintProjectName = cpProjectModelT.ProjectName;
                                    }

                                    cpProjectModelT = kzPrintProjectsModel.Where(p => p.Id == tableItem.ReceiptTotalPrintProjectId).FirstOrDefault();
                                    if (cpProjectModelT != null)
                                    {
                                        tableItem.ReceiptTotalPrintProjectName = cpProjectModelT.ProjectName;
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Failure while loading project names is logged and swallowed, so the
                        // tables are still returned, only without the project names.
                        Logger.ErrorLog("GetTables 小票区域 打印方案获取异常！", ex);
                    }
                }
                return dataList;
            }
            catch (Exception e)
            {
                Logger.ErrorLog("GetTables 餐桌信息获取异常！", e);
                // Callers see an empty list both when there are no tables and when the query
                // failed; only the log tells them apart.
                return new List<DiningTableModel>();
            }
        }

        /// <summary>
        /// Only rows whose current ch_billno equals billno are returned. Shared-seat entries live
        /// in selrofen_u_tmp_table and are not found here.
        /// </summary>
        public List<DiningTableModel> GetTableByBillno(string billno)
        {
            // EscapeSql doubles single quotes so the value stays inside the literal. A null billno
            // is formatted as an empty string, so the query then looks for ch_billno = ''.
            string strSql = string.Format(@"SELECT a.*
FROM    selrofen_bt_table AS a
       where ch_billno = '{0}'", EscapeSql(billno));
            var dataIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTableModel>(strSql, CommandType.Text);
            List<DiningTableModel> dataList = dataIList.ToList();
            return dataList;
        }

        /// <summary>
        /// Builds the floor view in stages. First come plain tables, then way-seat rows and
        /// reopened bills, each appended and re-sorted. Last, each row's Cost gains the positive
        /// prepaid sums recorded for its bill, table and way. Errors are not caught here and reach
        /// the caller.
        /// </summary>
        public List<DiningTableModel> GetAllTables()
        {
            #region 获取开台的餐台信息
            // First query: one row per table whose stop flag is not 'Y'. Temp-table data joins
            // only when it belongs to the table's current bill and has no way number. A payno on
            // that temp row appends '(反)' to the name. NumPrePay counts state-'Y' checkout rows
            // for the bill and table. Multiplying Cost by 1.00 makes it a decimal value. The
            // template goes through string.Format, so it must hold no curly braces other than {0}.
            string sqlt = @"SELECT  a.ch_tableno AS Tableno ,
        ifnull(e.int_print,0) as Int_print,
        a.ch_temp AS Temp ,
        a.int_id AS Id ,
        case when ifnull(e.ch_payno,'') != '' then a.vch_tablename || '(' || '反' || ')'
else a.vch_tablename end as Tablename,
     --   a.vch_tablename AS Tablename ,
        a.ch_typeno AS Typeno ,
        a.ch_areano AS Areano ,
        a.int_person AS Person ,
        a.ch_billno AS Billno ,
        a.ch_lockflag AS Lockflag ,
         a.vch_cardid as CardId,
        a.ch_state AS State ,
        a.dt_opertime as OperTime,
        a.ch_stopflag as Stopflag,
        ch_kind AS Kind ,
        ifnull(e.ch_wayno,'') AS WayNo ,
        '' as WayName,
        ch_lockman AS Lockman ,
        b.vch_areaname AS AreaName ,
        c.vch_typename AS TypeName ,
        ifnull(c.vch_picname,'') AS Picname,
		ifnull(e.int_person,a.int_person) AS CurrentPerson,
		ifnull(e.num_cost,0) * 1.00 AS Cost,
        (select count(1) from selrofen_u_checkout_master where ch_billno = a.ch_billno and ch_tableno =  a.ch_tableno and ch_state = 'Y' ) as NumPrePay,
        {0} AS ReservationState,
        ifnull(d.int_flowNo,0) as  FlowNo,
        e.vch_waiter as Waiter,
        e.vch_markid as MarkId,
        e.vch_BanquetTypeNo as BanquetTypeNo 
FROM    selrofen_bt_table AS a
        LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
        LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
		LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno 
		LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno  AND a.ch_tableno = e.ch_tableno
AND  ifnull(e.ch_wayno ,'') = ''
where  ifnull(a.ch_stopflag ,'') != 'Y'
ORDER BY a.ch_tableno
";

            // Only PostgreSQL fills ReservationState with a subquery. SQLite always gets the
            // literal '0'. The subquery looks for a reservation on this table that has not yet
            // passed ch_time plus ch_limit minutes and that falls inside the current business
            // period from selrofen_bt_bustype. It returns the booking person, time, phone, reservation
            // id and detail state joined by '$'.
            sqlt = string.Format(sqlt,
                ClientConfig.Current.IsSqlite
                ? "'0'"
                : @"(
                SELECT  y.ch_bookingperson||'$'||to_char(y.ch_time, 'yyyy-MM-dd HH24:MI:SS')||'$'||y.ch_appointmentphone||'$'|| y.int_id ||'$'|| x.ch_state 
	            FROM    selrofen_bt_table_reservationdetail x,selrofen_bt_table_reservation y
	            WHERE   y.int_id = x.ch_reservationid 
		        AND now()<(Y.ch_time + (Y.ch_limit || ' min')::interval)
		        AND (   SELECT to_timestamp(to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS.MS')
			        FROM selrofen_bt_bustype 
			        WHERE to_timestamp( to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin, 'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS.MS')<now()
			        ORDER by dt_begin desc limit 1
			        ) <=  y.ch_time
	           AND (   SELECT to_timestamp(to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin,'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS')
			        FROM selrofen_bt_bustype
			        WHERE to_timestamp( to_char(now(),'yyyy-MM-dd ')|| to_char(dt_begin, 'HH24:MI:SS'),'YYYY-mm-dd HH24:MI:SS')>now()
			        ORDER by dt_begin asc limit 1
			        )> y.ch_time
			    AND x.ch_tableno = a.ch_tableno 
			    AND x.CH_STATE IN('1','4')
	            order by y.int_id limit 1 )  "
                );

            // Applied after the format, so ifnull is replaced in both the main text and any
            // inserted subquery.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlt = sqlt.Replace("ifnull", "coalesce");
            }

            // A null result from the mapper would make ToList throw, and nothing in this method
            // catches it.
            List<DiningTableModel> dataList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTableModel>(sqlt).ToList();

            // Second query: one row per open way seat. This covers each temp-table row in state
            // '1' with a way number and no payno. Temp is forced to 'Y', and bill, lock flag and
            // time come from the temp row. The name gets the way name in parentheses, or the raw
            // way number when the way has no name. Example: table name "Hall 1", way '2' with no
            // selrofen_bt_way row, gives "Hall 1(2)". The table's stop flag is not checked here.
            sqlt = @"
SELECT  a.ch_tableno AS Tableno ,
 ifnull(e.int_print,0) as Int_print,
        'Y' AS Temp ,
        a.int_id AS Id ,
           case when ifnull(f.ch_wayname,'') = '' then a.vch_tablename || '(' || e.ch_wayno || ')'
         else a.vch_tablename || '('||f.ch_wayname||')' end  AS Tablename ,
        a.ch_typeno AS Typeno ,
        a.ch_areano AS Areano ,
        a.int_person AS Person ,
        e.ch_billno AS Billno ,
        e.ch_lockflag AS Lockflag ,
         a.vch_cardid as CardId,
        a.ch_state AS State ,
        e.dt_operdate as OperTime,
        ch_kind AS Kind ,
        ifnull(e.ch_wayno,'') AS Wayno ,        
        ifnull(f.ch_wayname,'') as WayName,
        ch_lockman AS Lockman ,
        b.vch_areaname AS AreaName ,
        c.vch_typename AS TypeName ,
        c.vch_picname AS Picname,
		ifnull(e.int_person,a.int_person) AS CurrentPerson,
		ifnull(e.num_cost,0) * 1.00 AS Cost,
--搭台餐桌在cybr_bt_table中不存在，所以管理billno时，需要关联【selrofen_u_tmp_table e】
(select count(1) from selrofen_u_checkout_master where ch_billno = e.ch_billno and ch_tableno =  a.ch_tableno and ch_state = 'Y') as NumPrePay,
        ifnull(d.int_flowNo,0) as  FlowNo,
        e.vch_waiter as Waiter,
        e.vch_markid as MarkId,
        e.vch_BanquetTypeNo as BanquetTypeNo  
FROM    selrofen_bt_table AS a
        LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
        LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
		LEFT JOIN selrofen_u_tmp_table e ON  a.ch_tableno = e.ch_tableno
		LEFT JOIN selrofen_u_tmp_master d ON  e.ch_billno = d.ch_billno 
   left join selrofen_bt_way f on e.ch_wayno = f.ch_wayno
where ifnull(e.ch_wayno ,'') != '' and e.ch_state = '1'  and ifnull(e.ch_payno ,'') = '' ";
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlt = sqlt.Replace("ifnull", "coalesce");
            }

            // A mapper result of null or zero rows leaves dataList untouched and unsorted beyond
            // the first query's ORDER BY.
            IList<DiningTableModel> payList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTableModel>(sqlt);
            if (dataList != null && payList != null && payList.Count > 0)
            {
                dataList.AddRange(payList.ToList());
                // LINQ OrderBy is stable, so rows sharing a table number keep their order: the
                // plain table row comes first, then its way seats.
                dataList = dataList.OrderBy(x => x.Tableno).ToList();
            }

            #region 本柜台会议第一个桌台因为反结单状态下，不查询会导致做反结单的所有台号都消失
            // Third query: reopened bills, meaning temp-table rows in state '1' that carry a
            // payno, with or without a way. The name is tagged '(反)' after the optional way name.
            // Rows whose bill equals the table's current bill are excluded, since for non-way rows
            // the first query already shows them with the tag.
            sqlt = @"
SELECT  a.ch_tableno AS Tableno ,
 ifnull(e.int_print,0) as Int_print,
        'Y' AS Temp ,
        a.int_id AS Id ,
           case when ifnull(f.ch_wayname,'') = '' then a.vch_tablename || '(' || '反' || ')'
         else a.vch_tablename || '('||f.ch_wayname||')'|| '(' || '反' || ')' end  AS Tablename ,
        a.ch_typeno AS Typeno ,
        a.ch_areano AS Areano ,
        a.int_person AS Person ,
        e.ch_billno AS Billno ,
        e.ch_lockflag AS Lockflag ,
         a.vch_cardid as CardId,
        a.ch_state AS State ,
        e.dt_operdate as OperTime,
        ch_kind AS Kind ,
        ifnull(e.ch_wayno,'') AS Wayno ,        
        ifnull(f.ch_wayname,'') as WayName,
        ch_lockman AS Lockman ,
        b.vch_areaname AS AreaName ,
        c.vch_typename AS TypeName ,
        c.vch_picname AS Picname,
		ifnull(e.int_person,a.int_person) AS CurrentPerson,
		ifnull(e.num_cost,0) * 1.00 AS Cost,
  (select count(1) from selrofen_u_checkout_master where ch_billno = e.ch_billno and ch_tableno =  a.ch_tableno and ch_state = 'Y') as NumPrePay,
        ifnull(d.int_flowNo,0) as  FlowNo,
        e.vch_waiter as Waiter,
        e.vch_markid as MarkId,
        e.vch_BanquetTypeNo as BanquetTypeNo  
FROM    selrofen_bt_table AS a
        LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
        LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
	    LEFT JOIN selrofen_u_tmp_table e ON  a.ch_tableno = e.ch_tableno 
		LEFT JOIN selrofen_u_tmp_master d ON  e.ch_billno = d.ch_billno 
   left join selrofen_bt_way f on e.ch_wayno = f.ch_wayno
where ifnull(e.ch_payno ,'') != '' and e.ch_state = '1' and ifnull(a.ch_billno ,'') != ifnull(e.ch_billno ,'')";
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlt = sqlt.Replace("ifnull", "coalesce");
            }

            IList<DiningTableModel> payList2 = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTableModel>(sqlt);
            if (dataList != null && payList2 != null && payList2.Count > 0)
            {
                dataList.AddRange(payList2.ToList());
                dataList = dataList.OrderBy(x => x.Tableno).ToList();
            }
            #endregion

            // Prepaid totals per bill, table and way: the checkout rows' cost minus discount,
            // present and allowance, summed over all states. Only groups with a positive sum are
            // kept. A temp row with no checkout rows sums to 0 and drops out. string.Format is
            // called with no arguments, so the text must contain no curly braces.
            sqlt = string.Format(@"SELECT  ifnull(SUM(b.num_cost - b.num_discount - b.num_present-num_allowance), 0)*1.00 AS Cost ,
        ifnull(a.ch_billno,'') as  ch_billno,
        ifnull(a.ch_tableno,'') as ch_tableno,
        ifnull(a.ch_wayno,'') AS ch_wayno
FROM    selrofen_u_tmp_table a
        LEFT JOIN selrofen_u_checkout_master b ON a.ch_billno = b.ch_billno
                                                  AND a.ch_tableno = b.ch_tableno
GROUP BY a.ch_billno ,
        a.ch_tableno,ifnull(a.ch_wayno,'') 
having ifnull(SUM(b.num_cost - b.num_discount - b.num_present-num_allowance), 0) > 0 ");

            if (!ClientConfig.Current.IsSqlite)
            {
                sqlt = sqlt.Replace("ifnull", "coalesce");
            }

            DataTable dt = _tableRepository.DatabaseHelper.ExecuteQueryAsDataTable(sqlt, CommandType.Text);
            if (dt != null && dt.Rows.Count > 0)
            {
                // For each floor row, adds every matching prepaid sum to its Cost. Example: Cost
                // 100 with matching sums 30 and 20 ends at 150, and a row with no match keeps its
                // Cost. nowCost is reloaded from the row in both branches, so the final value is
                // always the row's own Cost plus the matched sums.
                for (int i = 0; i < dataList.Count; i++)
                {
                    decimal dectCost = default(decimal);
                    decimal nowCost = default(decimal);
                    foreach (DataRow row in dt.Rows)
                    {
                        // Only table numbers are trimmed; bill and way must match exactly. A row
                        // with a null Billno never equals the empty string the query returns for a
                        // missing bill, so it gets no addition. Each query fills Wayno through
                        // ifnull, so it is never null here.
                        if ((dataList[i].Tableno.Trim() == row["ch_tableno"].ToString().Trim()) && (dataList[i].Billno == row["ch_billno"].ToString()) && (dataList[i].Wayno == row["ch_wayno"].ToString()))
                        {
                            // TryDec is given decimal.Zero as its fallback for a Cost value it
                            // cannot read.
                            decimal iCost = row["Cost"].ToString().TryDec( decimal.Zero);

                            dectCost += iCost;
                            nowCost = dataList[i].Cost;
                        }
                        else {
                            nowCost = dataList[i].Cost;
                        }
                    }
                    dataList[i].Cost = nowCost + dectCost;
                }
            }
            #endregion

            return dataList;
        }

        /// <summary>
        /// Runs the full GetAllTables and returns the first row with an exactly equal table number,
        /// Id 0 and a trimmed way equal to wayno. The default "" selects the plain table rather
        /// than a way seat. Returns null when nothing matches.
        /// </summary>
        public DiningTableModel GetTableByNo(string tableNo, string wayno = "")
        {
            DiningTableModel result = GetAllTables().Find(x => x.Tableno == tableNo
            && x.Id == 0 && x.Wayno.Trim() == wayno);

            return result;
        }

        public DiningTableModel GetOpenTableByNo(string tableNo, string wayno = "")
        {
            OrderTempTableModel orderTempTableModel = null;
            // Reads the table's temp-table rows for one way, newest operation time first. ifnull
            // makes a stored null way match the default "". Both values are quote-escaped and
            // compared without trimming.
            string sql = string.Format(@"  SELECT  a.ch_tableno AS TableNo ,
                                                a.int_person AS Person ,
                                                a.vch_memo AS Memo ,
                                                a.vch_markid AS MarkId ,
                                                a.vch_waiter AS Waiter ,
                                                a.ch_workno AS Workno ,
                                                b.vch_cardid AS CardId ,
                                                a.vch_operID AS OperID ,
                                                a.dt_operdate AS DtOperdate ,
                                                a.ch_wayno AS WayNo ,
                                                a.ch_billno AS Billno ,
                                                b.vch_tablename AS TableName,
                                                a.vch_BanquetTypeNo as BanquetTypeNo
                                        FROM    selrofen_u_tmp_table a
                                                LEFT JOIN selrofen_bt_table b ON a.ch_tableno = b.ch_tableno
                                        WHERE   ifnull(a.ch_tableno, '') = '{0}'
                                                AND ifnull(a.ch_wayno, '') = '{1}'
                                        ORDER BY a.dt_operdate DESC  ", EscapeSql(tableNo), EscapeSql(wayno));

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            List<OrderTempTableModel> orderTempTableModellst = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderTempTableModel>(sql, CommandType.Text).ToList();
            if (orderTempTableModellst != null && orderTempTableModellst.Count > 0)
            {
                // Only the newest temp row is used when several share the table and way.
                orderTempTableModel = orderTempTableModellst.FirstOrDefault();
                DiningTableModel result = new DiningTableModel
                {
                    Tableno = orderTempTableModel.TableNo,
                    Tablename = orderTempTableModel.TableName,
                    CurrentPerson = orderTempTableModel.Person,
                    Memo = orderTempTableModel.Memo,
                    MarkId = orderTempTableModel.MarkId,
                    Waiter = orderTempTableModel.Waiter,
                    Workno = orderTempTableModel.Workno,
                    OperID = orderTempTableModel.OperID,
                    DtOperdate = orderTempTableModel.DtOperdate,
                    Billno = orderTempTableModel.Billno,
                    Wayno = orderTempTableModel.WayNo,
                    BanquetTypeNo = orderTempTableModel.BanquetTypeNo
                };
                return result;
            }
            // When the table has no temp row, the result is an empty model, not null, so callers
            // must test its fields, such as Billno, to see whether the table is open.
            return new DiningTableModel();
        }

        /// <summary>
        /// 保存餐桌信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveTableInfo(DiningTableModel model, bool isNew, ref string strError)
        {
            // Mapping happens first so the reserved-number check sees the entity value; a null
            // Tableno would throw on Trim here.
            DiningTable tmp = Mapper.Map<DiningTable>(model);
            // "Q000", after trimming, is refused for both add and edit before anything is sent to
            // the server.
            if (string.Equals(tmp.Tableno.Trim(), "Q000"))
            {
                strError = "餐桌号：" + tmp.Tableno + "是系统桌号，不允许添加！";
                return false;
            }

            // The server save comes before the local existence and open-bill checks, so those
            // checks below run only after the server has already accepted the change.
            bool result = _forSM.SaveTableInfo(model, isNew, ref strError);
            if (!result)
                return result;

            // The match is case-insensitive, so 'a01' finds an existing 'A01'. isTableNo is 1 when
            // a row exists and is treated as 0 otherwise.
            object ri = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("select 1 from selrofen_bt_table where LOWER(ch_tableno) = LOWER('{0}')", EscapeSql(model.Tableno)), CommandType.Text);
            int isTableNo = ri.TryInt();
            bool isResult = true;
            if (isNew)
            {
                if (isTableNo > 0)
                {
                    strError = "餐桌号：" + tmp.Tableno + "已经存在，请重新输入！";
                    return false;
                }
                isResult = _tableRepository.Insert(tmp);
            }
            else
            {
                if (isTableNo == 0)
                {
                    strError = "餐桌号：" + tmp.Tableno + "不存在，请检查界面数据或退出刷新后重新修改！";
                    return false;
                }
                // Only an exact "Y" stop flag on a table holding a bill number is refused;
                // clearing or keeping the flag on an open table is allowed.
                if ("Y".Equals(tmp.Stopflag) && !string.IsNullOrEmpty(tmp.Billno))
                {
                    strError = "餐桌号：" + tmp.Tableno + "已经开单，无法停用！";
                    return false;
                }
                isResult = _tableRepository.Update(tmp);
            }
            return isResult;
        }

        /// <summary>
        /// 删除餐桌信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool DeleteTableInfo(DiningTableModel model, ref string strError)
        {
            string tableNo = model.Tableno;
            // Looks the table up by the repository key: the given number with Id 0 and Temp "N". A
            // table stored under other key values is reported as missing.
            DiningTable dt = _tableRepository.GetById(new DiningTable { Tableno = tableNo, Id = 0, Temp = "N" });
            if (dt == null)
            {
                strError = "餐桌号：" + tableNo + "不存在，可能已经删除，请刷新界面！";
                return false;
            }

            // A table holding a bill number is neither sent to the server nor deleted.
            if (!string.IsNullOrEmpty(dt.Billno))
            {
                strError = "餐桌号：" + dt.Tableno + "已经开单，无法停用！";
                return false;
            }

            // The server delete runs only after the local checks pass. If it refuses, the local
            // row is kept and strError carries the server's message.
            bool result = _forSM.DeleteTableInfo(model, ref strError);
            if (!result)
                return result;

            bool isResult = _tableRepository.Delete(dt);
            return isResult;
        }

        /// <summary>
        /// 批量新增餐桌信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveMultAdd(TableMultAddModel model, ref string strError)
        {
            // Inserts tables numbered BeforeNo to EndNo inclusive, zero-padded to Lenth digits, as
            // one batch. Numbers matching an excluded suffix are skipped silently. Numbers that
            // already exist are skipped and reported in strError, without failing the batch.
            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            if (model.BeforeNo > model.EndNo)
            {
                strError = "起始编号不能大于终止编号";
                return false;
            }

            // All rows reuse the DiningTable mapping's insert statement, with per-row parameters.
            EntityMapping mapp = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
            string strSql = mapp.InsertSql;
            ArrayList arrayList = new ArrayList();
            // NoExist must not be null. An empty NoExist splits to one empty entry, which the
            // check below treats as "no exclusions".
            string[] noExists = model.NoExist.Split(',');
            int index = 0;
            // Example: BeforeNo 1, EndNo 12, Lenth 3 and NoExist "4" produce 001 through 012
            // without 004.
            for (int i = model.BeforeNo; i < model.EndNo + 1; i++)
            {
                // Entries are not trimmed, so with "4, 13" the second entry is " 13" and never
                // matches a padded number. Only the first entry is tested for emptiness.
                if (noExists.Length > 0 && noExists[0].Trim() != "" && IsEndWith(noExists, i.ToString().PadLeft(model.Lenth, '0')))
                {
                    continue;
                }
                DiningTable dt = new DiningTable();
                dt.Tableno = i.ToString().PadLeft(model.Lenth, '0');
                DiningTable dtResult = _tableRepository.GetById(new DiningTable { Tableno = dt.Tableno, Id = 0, Temp = "N" });
                if (dtResult != null)
                {
                    // The unpadded loop number is recorded, so existing table 007 is reported as
                    // 7.
                    arrayList.Add(i);
                    continue;
                }
                dt.Tablename = dt.Tableno;
                dt.Person = model.Person;
                dt.State = "N";
                dt.Temp = "N";
                dt.Id = 0;
                dt.Areano = model.AreaNo;
                dt.Typeno = model.TypeNo;
                dt.Kind = "0";
                dt.Lockflag = "N";
                dt.Stopflag = "N";
                DbParameter[] parameters = _tableRepository.GetParametersFromEntity(dt, strSql);
                // The dictionary needs a unique key per statement, so the same SQL is padded with
                // one more trailing space per row: the first row uses the bare text, the second
                // one space, and so on.
                mDictionary.Add(strSql + "".PadLeft(index, ' '), parameters);
                index++;
            }
            // All collected inserts go to the helper in one call, and its single bool is the
            // method's result.
            bool isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            if (arrayList != null && arrayList.Count > 0)
            {
                foreach (var item in arrayList)
                {
                    // Appends to whatever strError already held, because it is a ref parameter.
                    // Duplicates 3 and 5 from an empty start give the numbers "3,5" inside the
                    // message.
                    strError += item + ",";
                }
                strError = "编号" + strError.TrimEnd(',') + "重复，将不进行生成";
            }
            if (isResult)
            {
                // Upload runs only after a successful insert. Its failure is logged and does not
                // change the returned result.
                _uploader = new Uploader();
                try
                {
                    _uploader.UploadSpecific("selrofen_bt_table", "餐桌");
                }
                catch (Exception ex)
                {
                    Logger.Error("餐桌资料上传报错", ex);
                }
            }
            return isResult;
        }


        #region  保存餐桌静态方案

        /// <summary>
        /// 保存餐桌静态方案
        /// </summary>
        /// <param name="tableList"></param>
        /// <returns></returns>
        public bool SaveTablePrintProject(List<DiningTableModel> tableList)
        {
            try
            {
                // Writes every given table back with the mapping's update statement, in one helper
                // call. Mapping or execution errors are logged and return false. Nothing is sent
                // to the server.
                var dataList = Mapper.Map<List<DiningTable>>(tableList);
                IDictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
                EntityMapping mapp = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];

                int index = 0;
                foreach (DiningTable item in dataList)
                {
                    string strSql = mapp.UpdateSql;
                    DbParameter[] parameters = _tableRepository.GetParametersFromEntity(item, strSql);
                    // Same trailing-space key scheme as SaveMultAdd, so repeated identical SQL
                    // text stays distinct in the dictionary.
                    mDictionary.Add(strSql + "".PadLeft(index, ' '), parameters);
                    index++;
                }
                var isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);

                return isResult;
            }
            catch (Exception e)
            {
                Logger.ErrorLog("SaveTablePrintProject 发生异常！", e);
                return false;
            }

        }

        #endregion 保存餐桌静态方案结束


        #region 餐桌类型管理

        /// <summary>
        /// 获取全部餐桌类型
        /// </summary>
        /// <returns></returns>
        public IList<TableTypeModel> GetAllTableType()
        {
            // Reads all rows through the helper's GetAll for TableType and maps them to models.
            IList<TableType> dataIList = _tableRepository.DatabaseHelper.GetAll<TableType>();
            IList<TableTypeModel> result = Mapper.Map<IList<TableTypeModel>>(dataIList);
            return result;
        }

        /// <summary>
        /// 保存餐桌类型
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveTableType(TableTypeModel model, bool isNew, ref string strError)
        {
            // Chooses insert or update from isNew after checking the type number's row count. A
            // duplicate on add or a missing row on edit stops the save before the server is
            // contacted.
            TableType dataEntity = Mapper.Map<TableType>(model);
            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            EntityMapping mapp = EntityMappingCollection.Mappings[typeof(TableType).FullName];
            string strSql = string.Empty;

            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_table_type where ch_typeno = '" + EscapeSql(dataEntity.Typeno) + "'", CommandType.Text);
            bool isResult = true;
            if (isNew)
            {
                if (result.TryInt() > 0)
                {
                    strError = "餐桌类型：" + dataEntity.Typeno + "已经存在，请重新输入！";
                    return false;
                }
                strSql = mapp.InsertSql;
            }
            else
            {
                if (result.TryInt() == 0)
                {
                    strError = "餐桌类型：" + dataEntity.Typeno + "不存在，请检查界面数据或退出刷新后重新修改！";
                    return false;
                }
                strSql = mapp.UpdateSql;
            }

            // Unlike SaveTableInfo, the server is called only after the local checks pass; the
            // local write follows only if the server accepts.
            bool results = _forSM.SaveTableType(model, isNew, ref strError);
            if (!results)
                return results;

            DbParameter[] parameters = _tableRepository.GetParametersFromEntity(dataEntity, strSql);
            // Padding by zero adds nothing, so the key is the statement itself.
            mDictionary.Add(strSql + "".PadLeft(0, ' '), parameters);

            isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        /// <summary>
        /// 删除餐桌类型信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool DeleteTableType(TableTypeModel model, ref string strError)
        {
            // The value read here is a type number, despite the local's name.
            string tableNo = model.Typeno;
            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_table_type where ch_typeno = '" + EscapeSql(tableNo) + "'", CommandType.Text);
            if (result.TryInt() == 0)
            {
                strError = "餐桌类型：" + tableNo + "不存在，可能已经删除，请刷新界面！";
                return false;
            }

            // A type still used by any table cannot be deleted; this check runs before the server
            // call.
            result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("SELECT COUNT(1) FROM selrofen_bt_table where ch_typeno='{0}'", EscapeSql(tableNo)));
            if (result.TryInt() > 0)
            {
                strError = "当前桌类存在餐桌资料，不能删除！";
                return false;
            }

            var r = _forSM.DeleteTableType(model, ref strError);
            if (!r)
                return r;

            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            // The delete is plain SQL with the escaped number inline, so no parameters are passed.
            mDictionary.Add("delete from selrofen_bt_table_type where ch_typeno = '" + EscapeSql(tableNo) + "'", null);

            bool isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        #endregion 餐桌类型管理


        #region 餐桌区域管理

        /// <summary>
        /// 获取全部餐桌区域
        /// </summary>
        /// <returns></returns>
        public IList<TableAreaModel> GetAllTableArea()
        {
            // Reads all areas through the helper's GetAll for TableArea and maps them.
            IList<TableArea> dataIList = _tableRepository.DatabaseHelper.GetAll<TableArea>();
            IList<TableAreaModel> result = Mapper.Map<IList<TableAreaModel>>(dataIList);
            return result;
        }

        /// <summary>
        /// 保存餐桌区域
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveTableArea(TableAreaModel model, bool isNew, ref string strError)
        {
            // Same existence-then-insert-or-update flow as SaveTableType, but with no server call:
            // the change is written only to the local database.
            TableArea dataEntity = Mapper.Map<TableArea>(model);
            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            EntityMapping mapp = EntityMappingCollection.Mappings[typeof(TableArea).FullName];
            string strSql = string.Empty;

            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_table_area where ch_areano = '" + EscapeSql(dataEntity.Areano) + "'", CommandType.Text);
            bool isResult = true;
            if (isNew)
            {
                if (result.TryInt() > 0)
                {
                    strError = "餐桌区域：" + dataEntity.Areano + "已经存在，请重新输入！";
                    return false;
                }
                strSql = mapp.InsertSql;
            }
            else
            {
                if (result.TryInt() == 0)
                {
                    strError = "餐桌区域：" + dataEntity.Areano + "不存在，请检查界面数据或退出刷新后重新修改！";
                    return false;
                }
                strSql = mapp.UpdateSql;
            }
            DbParameter[] parameters = _tableRepository.GetParametersFromEntity(dataEntity, strSql);
            mDictionary.Add(strSql + "".PadLeft(0, ' '), parameters);

            isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        /// <summary>
        /// 删除餐桌区域
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool DeleteTableArea(string tableNo, ref string strError)
        {
            // The parameter holds an area number. "Q1" is refused before any query runs, and the
            // comparison is exact, so " Q1" or "q1" is not caught here.
            if (tableNo == "Q1")
            {
                strError = "餐桌区域：" + tableNo + "为系统默认区域，不能删除！";
                return false;
            }
            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_table_area where ch_areano = '" + EscapeSql(tableNo) + "'", CommandType.Text);
            if (result.TryInt() == 0)
            {
                strError = "餐桌区域：" + tableNo + "不存在，可能已经删除，请刷新界面！";
                return false;
            }

            // An area still used by any table is kept; the delete below runs only for an unused,
            // existing area.
            result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(string.Format("SELECT COUNT(1) FROM selrofen_bt_table where ch_areano='{0}'", EscapeSql(tableNo)));
            if (result.TryInt() > 0)
            {
                strError = "当前餐桌区域存在餐桌资料时，不能删除！";
                return false;
            }

            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            mDictionary.Add("delete from selrofen_bt_table_area where ch_areano = '" + EscapeSql(tableNo) + "'", null);

            bool isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        #endregion 餐桌区域管理


        #region 营业点管理

        /// <summary>
        /// 获取营业点信息集合
        /// </summary>
        /// <returns></returns>
        public IList<OperatorModel> GetMarks()
        {
            // Employees joined to the branch operator table by right-trimmed number and flagged
            // ch_markflag 'Y'. An employee with several matching branch rows appears once per row.
            string sql = string.Format(@"SELECT  a.vch_empno as VchOperID,a.vch_empname as VchOperator from selrofen_sys_emp a ,
                                        selrofen_sys_oper_branchyg b   
                                        WHERE RTRIM(a.vch_empno)=RTRIM(b.vch_operID) and a.ch_markflag='Y'");
            var dataIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperatorModel>(sql, CommandType.Text);
            return dataIList;
        }

        #endregion 营业点管理


        #region 服务员管理

        /// <summary>
        /// 获取服务员信息集合
        /// </summary>
        /// <returns></returns>
        public IList<OperatorModel> GetWaiters()
        {
            // Same join as GetMarks without the flag filter, so every listed employee counts as a
            // waiter.
            string sql = string.Format(@"SELECT a.vch_empno as VchOperID,a.vch_empname as VchOperator from selrofen_sys_emp a ,
                                        selrofen_sys_oper_branchyg b   
                                        WHERE RTRIM(a.vch_empno)=RTRIM(b.vch_operID)");
            var dataIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperatorModel>(sql, CommandType.Text);
            return dataIList;
        }

        public OperatorModel GetName(string id)
        {
            // The union adds a fixed '0000'/'system' row, so that id resolves without an employee
            // record. Only the stored number is right-trimmed; the id is compared as given.
            string sql = string.Format(@"select * from (
                                        SELECT  vch_empno as VchOperID,vch_empname as VchOperator from selrofen_sys_emp  
                                        union all select '0000' as VchOperID,'system' as VchOperator )a
                                        WHERE RTRIM(a.VchOperID)='{0}'", EscapeSql(id));

            // SingleOrDefault returns null for no match and throws InvalidOperationException when
            // more than one row matches, as with an employee also numbered '0000'.
            var result = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OperatorModel>(sql, CommandType.Text).ToList().SingleOrDefault();
            return result;
        }

        #endregion 服务员管理


        #region 餐桌方位管理

        /// <summary>
        /// 获取全部餐桌方位
        /// </summary>
        /// <returns></returns>
        public IList<TableWayModel> GetAllTableWay()
        {
            // Reads all ways through the helper's GetAll for TableWay and maps them.
            IList<TableWay> dataTableW = _tableRepository.DatabaseHelper.GetAll<TableWay>();
            IList<TableWayModel> model = Mapper.Map<IList<TableWayModel>>(dataTableW);
            return model;
        }

        /// <summary>
        /// 保存餐桌方位
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveTableWay(TableWayModel model, bool isNew, ref string strError)
        {
            // Same local-only existence-then-insert-or-update flow as SaveTableArea, keyed on the
            // way number.
            TableWay dataEntity = Mapper.Map<TableWay>(model);
            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            EntityMapping mapp = EntityMappingCollection.Mappings[typeof(TableWay).FullName];
            string strSql = string.Empty;

            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_way where Ch_wayno = '" + EscapeSql(dataEntity.WayNo) + "'", CommandType.Text);
            bool isResult = true;
            if (isNew)
            {
                if (result.TryInt() > 0)
                {
                    strError = "餐桌方位：" + dataEntity.WayNo + "已经存在，请重新输入！";
                    return false;
                }
                strSql = mapp.InsertSql;
            }
            else
            {
                if (result.TryInt() == 0)
                {
                    strError = "餐桌方位：" + dataEntity.WayNo + "不存在，请检查界面数据或退出刷新后重新修改！";
                    return false;
                }
                strSql = mapp.UpdateSql;
            }
            DbParameter[] parameters = _tableRepository.GetParametersFromEntity(dataEntity, strSql);
            mDictionary.Add(strSql + "".PadLeft(0, ' '), parameters);

            isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        /// <summary>
        /// 删除餐桌方位
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool DeleteTableWay(string tableNo, ref string strError)
        {
            // The parameter holds a way number. Unlike types and areas, no check is made for temp
            // rows or tables using the way before it is deleted.
            object result = _tableRepository.DatabaseHelper.ExecuteQueryAsSingle(
                "select count(1) from selrofen_bt_way where Ch_wayno = '" + EscapeSql(tableNo) + "'", CommandType.Text);
            if (result.TryInt() == 0)
            {
                strError = "餐桌方位：" + tableNo + "不存在，可能已经删除，请刷新界面！";
                return false;
            }

            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            mDictionary.Add("delete from selrofen_bt_way where Ch_wayno = '" + EscapeSql(tableNo) + "'", null);

            bool isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
            return isResult;
        }

        #endregion 餐桌方位管理


        #region 迁移上来的方法

        /// <summary>
        /// True when word ends with any entry. An empty entry, as from the trailing comma in "4,",
        /// matches every word, because EndsWith("") is true.
        /// </summary>
        private bool IsEndWith(string[] strArr, string word)
        {
            foreach (string str in strArr)
            {
                if (word.EndsWith(str))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted SQL literal, e.g. O'Brien becomes
        /// O''Brien. Null passes through, and string.Format then renders it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批量修改桌台卡号
        /// </summary>
        /// <param name="model"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool SaveMultTableCardID(List<DiningTableModel> ListSource, ref string strError)
        {
            // strError is cleared first, so on success it is always empty.
            strError = string.Empty;
            Dictionary<string, DbParameter[]> mDictionary = new Dictionary<string, DbParameter[]>();
            try
            {
                string strSql = string.Empty;
                foreach (DiningTableModel entity in ListSource)
                {
                    // One update per model, with the card number and table number quote-escaped.
                    strSql = string.Format(" update selrofen_bt_table set vch_cardid = '{0}' where ch_tableno = '{1}'", EscapeSql(entity.CardId), EscapeSql(entity.Tableno));

                    // An identical statement, meaning same table and same card, is queued only
                    // once. Different cards for the same table are both queued.
                    if (!mDictionary.ContainsKey(strSql))
                    {
                        mDictionary.Add(strSql, null);
                    }
                }

                bool isResult = _tableRepository.DatabaseHelper.ExecuteNonQuery(mDictionary);
                return isResult;
            }
            catch (Exception ex)
            {
                // Build or execution errors are logged with the full exception and returned
                // through strError as the message only.
                Logger.Error("修改餐台卡失败：" + ex.ToString());
                strError = ex.Message;
                return false;
            }
        }

        public List<DiningTableModel> GetTableList(List<string> tableNoAndWayNoList)
        {
            try
            {
                // Keys are the trimmed table number followed directly by the trimmed way, e.g.
                // "A01" with way "2" is "A012", and a plain table is just "A01". Only Id 0 rows
                // are considered.
                var li = GetAllTables().FindAll(x => tableNoAndWayNoList.Contains(string.Format("{0}{1}", x.Tableno.Trim(), x.Wayno.Trim())) && x.Id == 0);
                return li;

            }
            catch
            {
                // Any failure, including a null key list, returns null rather than an empty list.
                return null;
            }
        }

        #endregion


        #region 宴席类型设置
        /// <summary>
        /// 获取宴席类型
        /// </summary>
        /// <returns></returns>
        public IList<BanquetTypeModel> GetBanquetTypeList()
        {
            try
            {
                // string.Format is called with no arguments, so the text must not contain curly
                // braces.
                string sql = string.Format(@"  select vch_BanquetTypeNo as BanquetTypeNo,
                                                      vch_BanquetTypeName as BanquetTypeName,
                                                      vch_Memo as Memo,
                                                      vch_Tag as Tag,
                                                      vch_Tag2 as Tag2
                                               FROM selrofen_bt_banquettypeinfo ");
                var dataIList = _tableRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BanquetTypeModel>(sql, CommandType.Text);
                // A null result from the helper is turned into an empty list, matching the error
                // path.
                if (dataIList == null)
                {
                    return new List<BanquetTypeModel>();
                }
                return dataIList;
            }
            catch (Exception e)
            {
                Logger.ErrorLog("获取宴席类型发生异常！", e);
                return new List<BanquetTypeModel>();
            }
        }


        #endregion

        /// <summary>
        /// 餐桌今天在某市别的有效预订(预订与明细状态有效)
        /// </summary>
        public DataTable GetTableReservationData(string tableno, string busType)
        {
            var db = _tableRepository.DatabaseHelper;
            // Parameterised query, unlike the rest of this class. The day window runs from local
            // midnight today up to, but not including, midnight tomorrow. Both sides of the table
            // number are trimmed, and a null table or business type becomes an empty string.
            return db.ExecuteQueryAsDataTable(@"select d.ch_tableno, r.int_id, r.ch_bookingperson, r.ch_time, r.ch_appointmentphone
                  from selrofen_bt_table_reservation r inner join selrofen_bt_table_reservationdetail d on r.int_id = d.ch_reservationid
                 where trim(d.ch_tableno) = @tableno and r.ch_bustype = @bustype and r.ch_state = '1' and d.ch_state in ('1','4')
                   and r.ch_time >= @today and r.ch_time < @tomorrow", CommandType.Text,
                db.CreateParameter("@tableno", (tableno ?? "").Trim()), db.CreateParameter("@bustype", busType ?? ""),
                db.CreateParameter("@today", DateTime.Today), db.CreateParameter("@tomorrow", DateTime.Today.AddDays(1)));
        }

        // The members below are the server's work (bookings, fixed-position devices, waiter calls,
        // voucher use over all tables): they go to its IDiningTableService, as the edits above do.
        public List<ReservationModel> GetNeedSendRR(int RRTime) { return _forSM.GetNeedSendRR(RRTime); }

        public void WriteRRLog(ReservationModel rm) { _forSM.WriteRRLog(rm); }

        public DataTable GetWaterConfirmOrderData(string tableList, string operid) { return _forSM.GetWaterConfirmOrderData(tableList, operid); }

        public IList<TableFixedPositionModel> GetAllFixedPositionInfo() { return _forSM.GetAllFixedPositionInfo(); }

        public TableFixedPositionModel GetFixedPositionInfoByKey(string deviceId) { return _forSM.GetFixedPositionInfoByKey(deviceId); }

        public bool SaveFixedPositionInfo(TableFixedPositionModel model) { return _forSM.SaveFixedPositionInfo(model); }

        /// <summary>
        /// Answered by the server, unlike GetAllTableType, which reads types from the local
        /// database.
        /// </summary>
        public TableTypeModel GetTableTypeByTableno(string tableno) { return _forSM.GetTableTypeByTableno(tableno); }

        public IList<OrderDishModel> GetUsedCouponsDishInfoForAllTables() { return _forSM.GetUsedCouponsDishInfoForAllTables(); }

        #endregion 公共方法

        #region 释放托管资源
        /// <summary>
        /// Only clients whose ClientType is not "0" dispose the helper, treating it as a
        /// PGSqlHelper. For type "0" nothing is released here, and the server proxy is never
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            if (ClientConfig.Current.ClientType != "0")
            {
                var helper = _tableRepository.DatabaseHelper as PGSqlHelper;
                helper.Dispose();
            }
        }
        #endregion
    }
}
