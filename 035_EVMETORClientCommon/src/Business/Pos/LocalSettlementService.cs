/*
 * Records, reverses and queries the daily settlement of this client in the selrofen_u_day_sumup
 * table, on either a local SQLite file or a PostgreSQL database chosen once in the constructor.
 * SaveLocalSettlement writes one row per business day and moves checkout masters made after the
 * period onto the next business day, and DeleteBackSettlement undoes both steps for a given day.
 * GetNextSettlementDate works out the next day to settle from the latest saved row or, when there
 * is none, from the earliest checkout record. The remaining queries test whether a moment falls
 * inside a saved period and report the overall span of saved periods. Every statement is built as
 * SQL text, with dates formatted into quoted literals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Core.Data;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// Implements ILocalSettlementService, and every method goes through the one helper picked by
    /// the constructor.
    /// </summary>
    public class LocalSettlementService : ILocalSettlementService
    {
        /// <summary>
        /// Set once by the constructor and used by every query and update in this class.
        /// </summary>
        private IDatabaseHelper _databaseHelper = null;

        public LocalSettlementService()
        {
            // ClientType "0" selects the SQLite helper on the local item data file and its
            // password. Any other value, null included, selects the PostgreSQL helper built from
            // the global connection string.
            if (ClientConfig.Current.ClientType == "0")
            {
                _databaseHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _databaseHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        /// <summary>
        /// Saves the settlement of businessDay for beginDate to endDate, reassigns later checkouts
        /// and returns the helper's result for the batch. Statements go into a dictionary keyed by
        /// their own SQL text, so each must be distinct. They reach ExecuteNonQuery together in one
        /// call, and with no try block here any exception from the helper reaches the caller.
        /// </summary>
        public bool SaveLocalSettlement(DateTime businessDay, DateTime beginDate, DateTime endDate)
        {
            IDictionary<string, DbParameter[]> dicSql = new Dictionary<string, DbParameter[]>();
            string sql = string.Empty;

            //判断之前是否已经结账，如果已经日结则先删除，再新增
            int count = Convert.ToInt32(_databaseHelper.ExecuteQueryAsSingle(string.Format("select count(*) from selrofen_u_day_sumup  WHERE dt_date = '{0}'",
                businessDay.ToString("yyyy-MM-dd 00:00:00")), CommandType.Text, null));
            // dt_date is matched against the day at midnight, the same text the INSERT below
            // writes, so the lookup and the delete find rows saved by this method.
            if (count > 0)
            {
                sql = "DELETE FROM selrofen_u_day_sumup WHERE  dt_date = '" + businessDay.ToString("yyyy-MM-dd 00:00:00") + "' ; ";
                dicSql.Add(sql, null);
            }
            // ch_upflag and ch_delflag start as 'N'. dt_operdate is the local clock at save time,
            // vch_operID is the current operator and UUID is a fresh value from SequentialGUID.
            sql=string.Format(@"INSERT INTO selrofen_u_day_sumup
                                        ( dt_date ,
                                          dt_begin ,
                                          dt_end ,
                                          vch_operID ,
                                          dt_operdate ,
                                          ch_upflag ,
                                          ch_delflag ,UUID
                                        )
                                VALUES  ( '{0}',
                                          '{1}' , -- dt_begin - datetime
                                          '{2}' , -- dt_end - datetime
                                          '{3}' , -- vch_operID - varchar(6)
                                          '{4}' , -- dt_operdate - datetime
                                          'N' , -- ch_upflag - char(1)
                                          'N' ,'{5}'
                                        )",
               new object[] { businessDay.ToString("yyyy-MM-dd 00:00:00"),
                    beginDate.ToString("yyyy-MM-dd HH:mm:ss"),
                endDate.ToString("yyyy-MM-dd HH:mm:ss"),
                OperatorModel.Instance.VchOperID,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                Guid.NewGuid().SequentialGUID()}
                );
            dicSql.Add(sql, null);

            //日结结束时间之后或未设置业务日的付款单，业务日设置为下一业务日
            sql = string.Format(@"update selrofen_u_checkout_master set dt_date ='{1}' where (dt_operdate > '{0}' or dt_date is null) ", endDate.ToString("yyyy-MM-dd HH:mm:ss"), businessDay.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            // Example: settling day D with endDate at 23:00 on D moves a checkout made at 23:30 on
            // D, and any checkout with no business day, to D+1 at midnight. There is no upper time
            // limit, so checkouts made after endDate that already sit on a later day are also set
            // to D+1.
            dicSql.Add(sql, null);
            bool result = _databaseHelper.ExecuteNonQuery(dicSql);
            return result;
        }


        /// <summary>
        /// 获取下一次结账日期
        /// </summary>
        public DateTime GetNextSettlementDate()
        {
            string sql = string.Empty;
            sql = "SELECT  MAX(dt_date) FROM    selrofen_u_day_sumup ";
            object dtDate = _databaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
            // The check treats null and a value whose text is empty, as DBNull's is, as having no
            // settlement yet.
            if (dtDate == null || string.IsNullOrEmpty(dtDate.ToString()))
            {
                // Before the first settlement, the start day is the earliest checkout across the
                // detail and master tables. An empty table yields '1900-01-01', and the year
                // checks below replace that with the current time.
                string orderSql = "select ifnull(Min(dt_operdate),'1900-01-01') from selrofen_u_checkout_detail ";
                if (!ClientConfig.Current.IsSqlite)
                {
                    orderSql = orderSql.Replace("ifnull", "coalesce"); //兼容pgsql的方法
                }
                DateTime orderMin = Convert.ToDateTime(_databaseHelper.ExecuteQueryAsSingle(orderSql, CommandType.Text));
                orderSql = "select ifnull(Min(dt_operdate),'1900-01-01') from selrofen_u_checkout_master ";
                if (!ClientConfig.Current.IsSqlite)
                {
                    orderSql = orderSql.Replace("ifnull", "coalesce"); //兼容pgsql的方法
                }
                DateTime orderMinMaster = Convert.ToDateTime(_databaseHelper.ExecuteQueryAsSingle(orderSql, CommandType.Text));
                // Example: an empty detail table and a master whose earliest checkout is at 09:30
                // on day D give D. With both tables empty the result is today's date.
                if (orderMin.Year == 1900)
                {
                    orderMin = DateTime.Now;
                }
                if (orderMinMaster.Year == 1900)
                {
                    orderMinMaster = DateTime.Now;
                }
                // The earlier of the two times wins, and .Date drops the time part, so the result
                // is midnight of that day.
                DateTime takeOrderMin = orderMin;
                if (takeOrderMin > orderMinMaster)
                {
                    takeOrderMin = orderMinMaster;
                }
                return takeOrderMin.Date;
            }
            else
            {
                // Once settlements exist, the next day is the latest settled business day plus
                // one.
                DateTime? nextDate = dtDate.TryDateTime();
                return nextDate.Value.AddDays(1);
            }

        }

        /// <summary>
        /// 删除最后一次结账
        /// </summary>
        public bool DeleteBackSettlement(DateTime businessDay)
        {
            // Undoes the settlement of businessDay in two statements sent in one batch. Every
            // checkout master on that day or later, or with no business day, is put back onto
            // businessDay, and then that day's settlement row is deleted.
            IDictionary<string, DbParameter[]> dicSql = new Dictionary<string, DbParameter[]>();
            // Checkouts on later days, such as D+1 from SaveLocalSettlement, are moved back too,
            // so the next save for D sorts them again by their operation time.
            string sql = string.Format(@"update selrofen_u_checkout_master set dt_date ='{0}' where (dt_date >= '{0}' or dt_date is null) ", businessDay.ToString("yyyy-MM-dd 00:00:00"));
            dicSql.Add(sql, null);
            sql = "DELETE FROM selrofen_u_day_sumup WHERE  dt_date = '" + businessDay.ToString("yyyy-MM-dd 00:00:00") + "'";
            dicSql.Add(sql, null);
            bool result = _databaseHelper.ExecuteNonQuery(dicSql);
            return result;
        }

        /// <summary>
        /// 获取最近结账
        /// </summary>
        /// <returns></returns>
        public DataTable GetEarlySettlementDate()
        {
            // Returns at most one row, the settlement with the greatest dt_end, taken by the
            // descending order and limit 1.
            string sql = "SELECT  * FROM  selrofen_u_day_sumup order by dt_end desc limit 1";
            DataTable result = _databaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            return result;
        }

        /// <summary>
        /// Returns true when a saved settlement period contains OperDate, with both ends inclusive.
        /// When the query yields no value the result is false.
        /// </summary>
        public bool CheckSettime(DateTime OperDate)
        {
            string sql = string.Empty;
            sql = string.Format("SELECT  dt_date FROM    selrofen_u_day_sumup  where dt_begin <='{0}' AND dt_end >= '{0}'", OperDate.ToString("yyyy-MM-dd HH:mm:ss "));
            object dtDate = _databaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
            if (dtDate != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询并返回单据查询的时间范围
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetCheckTime(string beginDate, string endDate)
        {
            string sql = string.Empty;
            // beginDate and endDate are compared as given against dt_date, with both bounds
            // inclusive, so they need the same text form as the stored day values. When no day
            // falls in the range, the two aggregates still form one row with both columns null.
            sql = string.Format("SELECT  MIN(dt_begin), MAX(dt_end) FROM    selrofen_u_day_sumup where dt_date>= '{0}' and dt_date<= '{1}'", EscapeSqlText(beginDate), EscapeSqlText(endDate));
            DataTable data = _databaseHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            if (data == null || data.Rows.Count == 0)
            {
                return null;
            }
            return data;
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside the quoted SQL literal it is
        /// formatted into, e.g. ab'c becomes ab''c. A null input stays null, which string.Format
        /// writes as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
