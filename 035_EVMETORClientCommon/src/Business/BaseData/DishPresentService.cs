/*
 * Finds which gift (present) rules apply right now and loads a rule's gift details. The
 * constructor picks a PostgreSQL or SQLite helper from ClientConfig.IsSqlite, and the methods send
 * their SQL through it. GetUsefulGivePresentRules reads the rules with state 'N' in two forms: the
 * rule row itself, flagged 'Y', and one row per detail line, flagged 'N'. It then keeps only rules
 * whose date range includes today and whose flag for today's weekday is set. Where the SQL uses
 * ifnull, it is rewritten to coalesce for PostgreSQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using System.Data;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Core;
using EVMETOR.PGSQLServer;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public class DishPresentService : IDishPresentService, IDisposable
    {
        /// <summary>
        /// Chosen once in the constructor; the SQLite branch opens the item data file with its
        /// password.
        /// </summary>
        private IDatabaseHelper _dataHelper = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DishPresentService()
        {
            if (!ClientConfig.Current.IsSqlite)
            {
                _dataHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            }
            else
            {
                 _dataHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
        }
        /// <summary>
        /// 获取所有的赠送商品规则
        /// </summary>
        /// <returns>赠送商品集合</returns>
        public IList<DishPresentModel> GetUsefulGivePresentRules()
        {
            // In the second branch each detail line becomes its own row: its dish is the gift and
            // its num_qty the quantity, while the dates, weekdays and state come from the parent
            // rule. A rule with three details gives one 'Y' row plus three 'N' rows. A null state
            // counts as 'N'.
            string sql = @"SELECT * from   
                (select int_flowID as FlowID,
                trim(ch_dishno) as DishNo,
                ifnull(trim(vch_spec),'') as Spec,
                trim(ch_presentno) as PresentNo,
                ifnull(trim(vch_pre_spec),'') as PreSpec,
                num_base as Base,
                num_num as Num,
                dt_begin as Begin,
                dt_end as End,
                dt_begintime as BeginTime,
                dt_endtime as EndTime,
                trim(ch_sun) as Sun,
                trim(ch_mon) as Mon,
                trim(ch_tues) as Tues,
                trim(ch_wed) as Wed,
                trim(ch_thurs) as Thurs,
                trim(ch_friday) as Friday,
                trim(ch_sat) as Sat,
                trim(ch_state) as State,
                trim(vch_operid) as OperId,
                dt_operdate as OperDate,
                'Y' as PresentFlag
                FROM selrofen_bt_dish_present WHERE UPPER(ifnull(ch_state,'N')) = 'N'

                union all

                SELECT a.int_flowID as FlowID,
                trim(a.ch_dishno) as DishNo,                
                ifnull(trim(a.vch_spec),'') as Spec,
                trim(b.ch_dishno) as PresentNo,
                ifnull(trim(b.vch_spec),'') as PreSpec,
                a.num_base as Base,
                b.num_qty as Num,
                a.dt_begin as Begin,
                a.dt_end as End,
                a.dt_begintime as BeginTime,
                a.dt_endtime as EndTime,
                trim(a.ch_sun) as Sun,
                trim(a.ch_mon) as Mon,
                trim(a.ch_tues) as Tues,
                trim(a.ch_wed) as Wed,
                trim(a.ch_thurs) as Thurs,
                trim(a.ch_friday) as Friday,
                trim(a.ch_sat) as Sat,
                trim(a.ch_state) as State,
                trim(a.vch_operid) as OperId,   
                dt_operdate as OperDate ,
                'N' as PresentFlag
                FROM selrofen_bt_dish_present a 
                INNER JOIN  cyhq_bt_dish_present_details b 
                ON a.int_flowID = b.int_flowID WHERE UPPER(ifnull(a.ch_state,'N')) = 'N') t
                 ORDER BY t.OperDate DESC";

            // Rewrites every ifnull, including those in the ORDER BY subquery, to coalesce for
            // PostgreSQL.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            } 
            IList<DishPresentModel> lstPresent = _dataHelper.ExecuteQueryAsList<DishPresentModel>(sql,CommandType.Text);

            // Filtering happens in memory after the query, on date range and weekday only.
            // BeginTime and EndTime are returned to callers without being checked here.
            lstPresent = lstPresent.Where(r => DateTime.Now.IsBetweenDate(r.Begin,r.End)).
                 Where(r =>
                {
                    bool flag;
                    // Maps today's weekday to the rule's matching day column, e.g. a Tuesday
                    // checks Tues.
                    switch (DateTime.Now.DayOfWeek)
                    {
                        case DayOfWeek.Friday:
                            flag = r.Friday.IsTrue();
                            break;
                        case DayOfWeek.Monday:
                            flag = r.Mon.IsTrue();
                            break;
                        case DayOfWeek.Saturday:
                            flag = r.Sat.IsTrue();
                            break;
                        case DayOfWeek.Sunday:
                            flag = r.Sun.IsTrue();
                            break;
                        case DayOfWeek.Thursday:
                            flag = r.Thurs.IsTrue();
                            break;
                        case DayOfWeek.Tuesday:
                            flag = r.Tues.IsTrue();
                            break;
                        case DayOfWeek.Wednesday:
                            flag = r.Wed.IsTrue();
                            break;
                        // Reached only by a value outside the seven DayOfWeek members; such a rule
                        // is dropped.
                        default:
                            flag = false;
                            break;
                    }

                    return  flag;

                }).ToList();
            return lstPresent;
        }
        /// <summary>
        /// 获取赠送商品详细信息
        /// </summary>
        /// <param name="flowId">标志ID</param>
        /// <returns>赠送商品详细集合</returns>
        public IList<DishPresentDetailModel> GetDishPresentDetail(Int32 flowId)
        {
            // flowId is an Int32 and is placed in the text without quotes. The left join keeps
            // detail lines with no matching dish, with null name and price.
            string sql = string.Format(@"SELECT  a.* ,
        b.vch_dishname as vch_dishname,
        b.num_price1 as num_price1
FROM    cyhq_bt_dish_present_details AS a
        LEFT JOIN v_bt_dish AS b ON trim(a.ch_dishno) = trim(b.ch_dishno)
                                       AND ifnull(a.vch_spec, '') = ifnull(b.vch_spec,
                                                              '')
WHERE   a.int_flowID = {0} ", flowId);
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            } 
            IList<DishPresentDetailModel> lstPresentDetail = _dataHelper.ExecuteQueryAsList<DishPresentDetailModel>(sql, CommandType.Text);

            return lstPresentDetail;
        }

        public void Dispose()
        {
            // Disposes the helper as a PGSqlHelper only when ClientType is not "0"; a SQLite
            // helper is left as it is.
            if (ClientConfig.Current.ClientType != "0")
            {
                (_dataHelper as PGSqlHelper).Dispose();
            }
        }
    }
}
