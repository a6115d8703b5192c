/*
 * Local SQLite side of cashier shift handover and day-end. It builds parameters for cashier
 * payment-flow rows and summarises t_rm_cashier_payflow and t_rm_saleflow for a cashier, branch,
 * time window and POS. It also records day-end totals in t_rm_pos_account and marks payment flows
 * as settled. Sales and payment tables go through _posSaleHelper and item master data through
 * _posItemHelper, both shared fields of the partial class. The payment-flow summaries skip rows
 * whose com_flag is '1', and UpdateCashier sets that flag, so calling it after a report removes
 * those rows from later figures.
 */
using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model.Pos;
using System.Data.SQLite;
using EVMETOR.Renbenor.Util;
using System.Text;
using System.Collections.Generic;
using EVMETOR.Renbenor.Common;
namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    /// <summary>
    /// 本地数据库操作
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// 添加组装账务操作员付款账务参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GettCashierPayFlowParamete(t_rm_cashier_payflow model)
        {
            SQLiteParameter[] parm =
                {
                    new SQLiteParameter("@vip_no", DbType.String, 20),
                    new SQLiteParameter("@coin_no", DbType.String, 3),
                    new SQLiteParameter("@coin_rate", DbType.Decimal, 9),
                    new SQLiteParameter("@pay_amount", DbType.Decimal, 9),
                    new SQLiteParameter("@oper_date", DbType.DateTime, 8),
                    new SQLiteParameter("@oper_id", DbType.String, 4),
                    new SQLiteParameter("@counter_no", DbType.String, 4),
                    new SQLiteParameter("@sale_man", DbType.String, 4),
                    new SQLiteParameter("@cashier_no", DbType.String, 4),
                    new SQLiteParameter("@memo", DbType.String, 40),
                    new SQLiteParameter("@flow_id", DbType.Decimal, 5),
                    new SQLiteParameter("@voucher_no", DbType.String, 18),
                    new SQLiteParameter("@shift_no", DbType.String, 9),
                    new SQLiteParameter("@com_flag", DbType.String, 1),
                    new SQLiteParameter("@flow_no", DbType.String, 18),
                    new SQLiteParameter("@sale_amount", DbType.Decimal, 9),
                    new SQLiteParameter("@branch_no", DbType.String,6),    
                    new SQLiteParameter("@pay_way", DbType.String,3), 
                    new SQLiteParameter("@sell_way", DbType.String,1), 
                    new SQLiteParameter("@card_no", DbType.String,20),    
                    new SQLiteParameter("@card_id", DbType.String,20)    
                };
            //客户号(可为空)
            if (model.vip_no == null)
            {
                parm[0].Value = DBNull.Value;
            }
            else
            {
                parm[0].Value = model.vip_no;
            }
            parm[1].Value = model.coin_no;//币种（日元）
            parm[2].Value = model.coin_rate;//汇率
            parm[3].Value = model.pay_amount;//付款金额
            parm[4].Value = model.oper_date;//操作日期
            parm[5].Value = model.oper_id;//操作员
            //专柜号(可为空)
            if (model.counter_no == null)
            {
                parm[6].Value = DBNull.Value;
            }
            else
            {
                parm[6].Value = model.counter_no;
            }
            //营业员(可为空)
            if (model.sale_man == null)
            {
                parm[7].Value = DBNull.Value;
            }
            else
            {
                parm[7].Value = model.sale_man;
            }
            //收款员(可为空)
            if (model.cashier_no == null)
            {
                parm[8].Value = DBNull.Value;
            }
            else
            {
                parm[8].Value = model.cashier_no;
            }
            //备注(可为空)
            if (model.memo == null)
            {
                parm[9].Value = DBNull.Value;
            }
            else
            {
                parm[9].Value = model.memo;
            }
            //记录号（小票号）
            parm[10].Value = model.flow_id;
            //交款单号（可为空）
            if (model.voucher_no == null)
            {
                parm[11].Value = DBNull.Value;
            }
            else
            {
                parm[11].Value = model.voucher_no;
            }
            //班次号（可为空）
            if (model.shift_no == null)
            {
                parm[12].Value = DBNull.Value;
            }
            else
            {
                parm[12].Value = model.shift_no;
            }
            //是否轧账
            if (model.com_flag == null)
            {
                parm[13].Value = DBNull.Value;
            }
            else
            {
                parm[13].Value = model.com_flag;
            }
            parm[14].Value = model.flow_no;//流水号
            parm[15].Value = model.sale_amount;//成交价格
            parm[16].Value = model.branch_no;//分店号
            //付款代码
            if (model.pay_way == null)
            {
                parm[17].Value = DBNull.Value;
            }
            else
            {
                parm[17].Value = model.pay_way;
            }
            parm[18].Value = model.sell_way;//销售方式
            //卡号
            if (model.card_no == null)
            {
                parm[19].Value = DBNull.Value;
            }
            else
            {
                parm[19].Value = model.card_no;
            }
            //卡识别号
            if (model.card_id == null)
            {
                parm[20].Value = DBNull.Value;
            }
            else
            {
                parm[20].Value = model.card_id;
            }
            return parm;

        }
        #region 日结

        /// <summary>
        /// 增加本地日结金额记录
        /// </summary>
        /// <returns></returns>
        public bool DoAccountReport(string branchNo, string cashierId, string Posid, DateTime dtFrom, DateTime dtTo, decimal sale_amt)
        {
            // Start and end times are stored as 'yyyy-MM-dd HH:mm:ss' text, the same format the
            // report queries below compare against.
            string sqlStr = @" INSERT INTO t_rm_pos_account(branch_no,cashier_id,pos_no,start_time,end_time,oper_date,sale_amt)
                                   VALUES(@branchNo,@cashierId,@Posid,@start_time,@end_time,datetime('now','localtime'), @sale_amt )";

            SQLiteTransaction tran = null;
            try
            {
                tran = _posSaleHelper.BeginSQLTrans();
                _posSaleHelper.ExecuteSql(sqlStr,
                                         new SQLiteParameter[]
                                         {
                                             new SQLiteParameter("@branchNo", branchNo),
                                             new SQLiteParameter("@cashierId", cashierId),
                                             new SQLiteParameter("@Posid", Posid),
                                             new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")),
                                             new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss")),
                                             new SQLiteParameter("@sale_amt", sale_amt)
                                         },
                                         tran);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // tran is null only if BeginSQLTrans itself failed, in which case there is nothing
                // to roll back.
                if (tran != null) tran.Rollback();
                throw ex;
            }
            return true;
        }
        #endregion
        #region 交班账务表
        /// <summary>
        /// 获取操作员付款账务信息
        /// </summary>
        /// <param name="branchNo">分店编号</param>
        /// <param name="cashierId">操作员</param>
        /// <param name="dtFrom">开始日期</param>
        /// <param name="dtTo">结束日期</param>
        /// <returns></returns>
        public DataTable GetAccountCashierInfo(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo,string posId)
        {
            string sql = @"SELECT  COUNT(DISTINCT flow_no) AS MYCOUNT ,
                                            MIN(oper_date) AS min_date ,
                                            MAX(oper_date) AS max_date
                                    FROM    t_rm_cashier_payflow
                                    WHERE   branch_no LIKE @branchNo
                                            AND oper_id = @cashierId and ifnull(com_flag,'0') !='1'
                                            AND oper_date >= @start_time
                                            AND oper_date <= @end_time
                                            AND (flow_no LIKE @posId or 
                                                flow_no LIKE 'T' || @posId) ";
            SQLiteParameter[] pars =
            {
                new SQLiteParameter("@branchNo", (branchNo.Length>=3)? branchNo.Substring(0, 3) + "%" : branchNo +"%"),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@posId", posId + "%")
            };
            return _posSaleHelper.GetData(sql, pars);

        }

        /// <summary>
        /// 获取某一特定付款方式的交易笔数及金额合计
        /// </summary>
        /// <param name="branchNo">分店</param>
        /// <param name="cashierId">操作员</param>
        /// <param name="payWay">付款方式</param>
        /// <param name="sellWay">销售方式</param>
        /// <param name="dtFrom">甲</param>
        /// <param name="dtTo">乙</param>
        /// <returns></returns>
        public DataTable GetPayWayAmount(string branchNo, string cashierId, string payWay, string sellWay, DateTime dtFrom, DateTime dtTo,string posId)
        {

            string sql = @"SELECT  COUNT(DISTINCT flow_no) AS count ,
                                                SUM(pay_amount) AS amount
                                        FROM    t_rm_cashier_payflow
                                        WHERE   branch_no LIKE @branchNo and ifnull(com_flag,'0')!='1'
                                                AND pay_way = @payWay
                                                AND sell_way = @sellWay
                                                AND oper_id = @cashierId
                                                AND oper_date >= @start_time
                                                AND oper_date <= @end_time and ifnull(memo,'') not in ('订金收取','订金返还')
                                                AND (flow_no LIKE @posId or flow_no LIKE 'T' || @posId )";
            SQLiteParameter[] pars =
            {
                new SQLiteParameter("@branchNo", (branchNo.Length>=3)? branchNo.Substring(0, 3) + "%" :branchNo+"%"),
                new SQLiteParameter("@payWay", payWay),
                new SQLiteParameter("@sellWay", sellWay),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@posId", posId+"%")
            };
            return _posSaleHelper.GetData(sql, pars);

        }

        /// <summary>
        /// 获取某一类付款方式的累计金额（销售-退货）
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="payWay"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public decimal GetPayWayAmountForRMB(string branchNo, string cashierId, string payWay,DateTime dtFrom, DateTime dtTo)
        {
            StringBuilder sb = new StringBuilder();            
            sb.AppendFormat(" SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN (pay_amount) when 'D' THEN -(pay_amount) ELSE 0 END) FROM t_rm_cashier_payflow ");
            sb.Append(" where trim(branch_no) like @branchNo and  ifnull(memo,'') not in ('订金收取','订金返还') and ifnull(com_flag,'0')!='1' and trim(oper_id)=@cashierId and oper_date >= @start_time and oper_date <=@end_time ");
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            // A branch shorter than three characters is trimmed before '%' is appended; a longer
            // one is cut to its first three characters.
            pars.Add(new SQLiteParameter("@branchNo", (branchNo.Length >= 3 ? branchNo.Substring(0,3) : branchNo.Trim()) + "%"));
            pars.Add(new SQLiteParameter("@cashierId", cashierId));
            pars.Add(new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")));
            pars.Add(new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss")));
            List<string> wayNames = new List<string>();
            // payWay is a comma-separated list whose entries may be quoted SQL-style, and each
            // entry becomes its own parameter rather than SQL text. For example, "'RMB', 'C''D'"
            // yields @payWay0 = RMB and @payWay1 = C'D. A null payWay is treated as an empty
            // string.
            string[] ways = (payWay ?? string.Empty).Split(',');
            for (int i = 0; i < ways.Length; i++)
            {
                string way = ways[i].Trim();
                // Empty entries are skipped, but the loop index still advances, so 'RMB,,CRD'
                // produces @payWay0 and @payWay2.
                if (way.Length == 0) continue;
                if (way.Length >= 2 && way.StartsWith("'") && way.EndsWith("'"))
                {
                    way = way.Substring(1, way.Length - 2).Replace("''", "'");
                }
                string name = "@payWay" + i;
                wayNames.Add(name);
                pars.Add(new SQLiteParameter(name, way));
            }
            sb.AppendFormat(" and sell_way in ('A', 'B', 'D') and pay_way in ({0}) ", string.Join(",", wayNames.ToArray()));
            DataTable dt = _posSaleHelper.GetData(sb.ToString(), pars.ToArray());
            // Reads the single aggregate cell, or null when the table is missing or has no rows,
            // and converts it with TryDec.
            object obj = (dt != null && dt.Rows.Count > 0) ? dt.Rows[0][0] : null;
            return SIString.TryDec(obj);
        }

        /// <summary>
        /// 电子储值卡充值、订金收取、订金退还
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public DataTable GetMOYAmount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo,string posId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select memo,sum(pay_amount) as payAmount from t_rm_cashier_payflow ");
            sb.AppendFormat(" where (memo like '储值卡充值%' or memo like '订金收取%' or memo like '订金返还%') and pay_way='RMB' ");
            sb.Append(" and datetime(oper_date) >= @start_time and ifnull(com_flag,'0')!='1' and datetime(oper_date) <= @end_time and oper_id=@cashierId and branch_no like @branchNo and flow_no like @posId ");
            sb.Append(" group by memo ");
            SQLiteParameter[] pars =
            {
                new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@branchNo", (branchNo.Length >=3 ? branchNo.Substring(0,3)+"%" : branchNo) + "%"),
                new SQLiteParameter("@posId", posId + "%")
            };
            DataTable dt = _posSaleHelper.GetData(sb.ToString(), pars);
            return dt;
        }


        /// <summary>
        /// 删除32天前的收款员付款记录
        /// </summary>
        /// <returns></returns>
        public bool DeleteCashierPayflow()
        {
            string sqlStr = " delete from t_rm_cashier_payflow where oper_date < @oper_date ";
            DateTime date = DateTime.Now.AddDays(-32);
            try
            {
                _posSaleHelper.ExecuteSql(sqlStr,
                                         new SQLiteParameter("@oper_date", date.ToString("yyyy-MM-dd HH:mm:ss"))
                                         );
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }


        #endregion
        #region(备品账存表)
        /// <summary>
        /// 获取交班日结销售账表中的备品赠送账户，根据收银员号关联销售主表
        /// </summary>
        /// <param name="branchNo">分店</param>
        /// <param name="cashierId">操作员</param>
        /// <param name="dtFrom">甲</param>
        /// <param name="dtTo">乙</param>
        /// <returns></returns>
        public DataTable GetGiveAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo,string posId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT count(1) as count,sum(source_price*sale_qnty) as amount FROM t_rm_saleflow ");
            sb.Append(" WHERE branch_no like @branchNo and sell_way='C' and oper_id = @cashierId and datetime(oper_date) >= @start_time \r\nAND datetime(oper_date) <= @end_time and ( flow_no like @posId or flow_no like 'T' || @posId )");
            SQLiteParameter[] pars =
            {
                new SQLiteParameter("@branchNo", (branchNo.Length >= 3 ? branchNo.Substring(0,3) : string.Empty) + "%"),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@start_time", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@posId", posId + "%")
            };
            DataTable dt = _posSaleHelper.GetData(sb.ToString(), pars);
            return dt;

        }
        #endregion
        #region 商品帐存表
        /// <summary>
        /// 商品帐存表
        /// </summary>
        /// <param name="branchNo">分店</param>
        /// <param name="cashierId">操作员</param>
        /// <param name="dtFrom">甲</param>
        /// <param name="dtTo">乙</param>
        /// <returns></returns>
        public DataTable ItemAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo,bool isJbdzCtl)
        {
            DataTable itemDt = null;
            DataTable saleDt = null;
            string strSql = "SELECT * FROM t_bd_item_info where 1=1 {0}";
            string strWhere = "";
            if (isJbdzCtl)
            {
                strWhere = " and combine_sta in ('0','6','7')";
            }
            strSql = string.Format(strSql, strWhere);
            // Item data and sales come from two different helpers, so they are matched in memory
            // below rather than joined in SQL.
            itemDt = _posItemHelper.GetData(strSql);

            string sqlsale = @"SELECT t_rm_saleflow.item_no,   
                                             sum(t_rm_saleflow.sale_qnty) as sale_qnty,   
                                             t_rm_saleflow.sale_price         
                                        FROM t_rm_saleflow           
                                       WHERE  
                                             ( t_rm_saleflow.oper_date >= @begintime AND  
                                             t_rm_saleflow.oper_date <= @endtime ) AND  
                                             ( t_rm_saleflow.oper_id = @cashierId )  and
                                             (t_rm_saleflow.branch_no like @branchNo)
                                    GROUP BY t_rm_saleflow.item_no,   
                                             t_rm_saleflow.sale_price 
                                    ";

            SQLiteParameter[] pars = 
            {
                new SQLiteParameter("@branchNo",  branchNo + "%"),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@begintime", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@endtime", dtTo.ToString("yyyy-MM-dd HH:mm:ss"))
            };
            saleDt = _posSaleHelper.GetData(sqlsale, pars);
            if (saleDt != null)
            {
                // The two lookup columns are added empty and filled row by row in the loop below.
                saleDt.Columns.Add("item_name");
                saleDt.Columns.Add("item_clsno");  
            }
            foreach (DataRow row in saleDt.Rows)
            {
                string itemNo = row["item_no"].ToString().Trim().ToLower();
                // Single quotes are doubled so an item number containing one still forms a valid
                // literal in the Select filter. Only the first matching item row is used.
                DataRow[] itemDrs = itemDt.Select(string.Format("item_no='{0}'", itemNo.Replace("'", "''")));
                if (itemDrs != null && itemDrs.Length > 0)
                {
                    row["item_name"] = itemDrs[0]["item_name"];
                    row["item_clsno"] = itemDrs[0]["item_clsno"]; 
                }
            }

            DataView dtView = saleDt.DefaultView;
            dtView.Sort = "item_clsno";
            // ToTable copies the rows in the view's sort order, so the returned table is ordered
            // by item_clsno.
            saleDt = dtView.ToTable();
            return saleDt;
        }
        #endregion
        /// <summary>
        /// Works like ItemAccountStatement, but sales are summed per item only (quantity and money
        /// across all prices). The class name comes from a left join of the item table to the class
        /// table, so an item with no class row gets a null class name. The branch pattern again
        /// uses the full branchNo as the prefix.
        /// </summary>
        public DataTable ClassTypeAccountStatement(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            DataTable itemDt = null;
            DataTable saleDt = null;
            string strSql = @"SELECT  a.item_no ,
                                             a.item_name ,
                                             b.item_clsname ,
                                             b.item_clsno
                                     FROM    t_bd_item_info a
                                             LEFT JOIN t_bd_item_cls b ON a.item_clsno = b.item_clsno";
            itemDt = _posItemHelper.GetData(strSql);

            string sqlsale = @"SELECT    a.item_no ,
                                                SUM(a.sale_qnty) AS sale_qnty ,
                                                SUM(a.sale_money) AS sale_money
                                        FROM    t_rm_saleflow a
                                        WHERE   a.oper_date >= @begintime
                                                AND a.oper_date <= @endtime
                                                AND a.oper_id = @cashierId
                                                AND a.branch_no LIKE @branchNo
                                        GROUP BY a.item_no 
                                    ";
            SQLiteParameter[] pars =
            {
                new SQLiteParameter("@begintime", dtFrom.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@endtime", dtTo.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@branchNo", branchNo + "%")
            };
            saleDt = _posSaleHelper.GetData(sqlsale, pars);
            if (saleDt != null)
            {
                saleDt.Columns.Add("item_clsno");
                saleDt.Columns.Add("item_clsname");                
            }
            foreach (DataRow row in saleDt.Rows)
            {
                string itemNo = row["item_no"].ToString().Trim().ToLower();
                // The lookup follows the same quoting rule as the item report; sale rows with no
                // item match keep null class fields.
                DataRow[] itemDrs = itemDt.Select(string.Format("item_no='{0}'", itemNo.Replace("'", "''")));
                if (itemDrs != null && itemDrs.Length > 0)
                {
                    row["item_clsno"] = itemDrs[0]["item_clsno"];
                    row["item_clsname"] = itemDrs[0]["item_clsname"]; 
                }
            }

            DataView dtView = saleDt.DefaultView;
            dtView.Sort = "item_clsno";
            saleDt = dtView.ToTable();
            return saleDt;
        }
        /// <summary>
        /// Settles the cashier's open payment rows: every row with com_flag null or '0' and
        /// oper_date before dtTo gets com_flag '1', across all branches and POS numbers. Once
        /// flagged, these rows drop out of the payment summaries above. Returns true unless the
        /// update throws.
        /// </summary>
        public bool UpdateCashier(DateTime dtTo, string cashierId)
        {
            try
            {
                string strSql = "update t_rm_cashier_payflow set com_flag='1' where datetime(oper_date)<@end_time and (com_flag is null or com_flag='0') and oper_id=@cashierId ";
                _posSaleHelper.ExecuteSql(strSql,
                                         new SQLiteParameter[]
                                         {
                                             new SQLiteParameter("@end_time", dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                             new SQLiteParameter("@cashierId", cashierId)
                                         });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// 获取账目
        /// </summary>
        /// <returns></returns>
        public DataTable GetAccount()
        {
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = "select * from t_rm_pos_account ";
            try
            {
                DataTable dt = _posSaleHelper.GetData(parm);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除没上传成功的账
        /// </summary>
        /// <returns></returns>
        public int DeleteAccount()
        {
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = "delete from t_rm_pos_account ";
            try
            {
                _posSaleHelper.ExecuteSql(parm);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 是否首次下载基本资料
        /// </summary>
        /// <returns></returns>
        public bool IsFirstDownLoadByItem()
        {
            string sql2 = @"select * from t_bd_item_info limit 1 ";
            try
            {
                DataTable dtm = _posItemHelper.GetData(sql2);
                if (dtm == null || dtm.Rows.Count < 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return true ;
            }
        }
    }
}
