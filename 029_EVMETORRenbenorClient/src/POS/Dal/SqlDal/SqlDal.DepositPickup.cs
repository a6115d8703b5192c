/*
 * Reads and writes the point-of-sale database for shift reconciliation, deposit and pickup of
 * goods, operator lookups and store messages. Most methods build SQL text, bind branch, cashier,
 * flow or item numbers as SqlParameters, and hand it to DBHelper. The result comes back as a
 * DataTable, a scalar, or a decimal taken from the first row. The two save methods run everything
 * inside one DBHelper transaction in a fixed order: an optional outbound sheet header, then
 * per-item sheet details and t_rm_saleflow_jc rows, then approval of the sheet, then commit. The
 * private and public builders near the end produce those statements and their matching parameter
 * arrays. In them, sell_way "A" versus anything else picks the stock direction sign and the sheet
 * label.
 */
using Newtonsoft.Json.Linq;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    public partial class SqlDal
    {
        #region 根据DataRow获取账号核对参数
        /// <summary>
        /// 根据DataRow获取账号核对参数
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public SqlServerParam GetAccountSqlParam(DataRow dr)
        {
            // Only builds the command and does not touch the database; the caller executes the
            // returned SqlServerParam. Each value is assigned by list position right after its
            // Add, so the Add order fixes which index holds which parameter (0 is branch_no
            // through 7 is hand_amt).
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("insert into t_rm_pos_account(branch_no,pos_no,cashier_id,oper_date,start_time,end_time,sale_amt,hand_amt) ");
            sbSql.Append(" values(@branch_no,@pos_no,@cashier_id,@oper_date,@start_time,@end_time,@sale_amt,@hand_amt) ");
            SqlServerParam sqlParam = new SqlServerParam();
            sqlParam.CommandText = sbSql.ToString();
            sqlParam.SqlParam = new List<SqlParameter>();
            sqlParam.SqlParam.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 8));
            sqlParam.SqlParam[0].SqlValue = dr["branch_no"].TryStr();
            sqlParam.SqlParam.Add(new SqlParameter("@pos_no", SqlDbType.VarChar, 4));
            sqlParam.SqlParam[1].SqlValue = dr["pos_no"].TryStr();
            sqlParam.SqlParam.Add(new SqlParameter("@cashier_id", SqlDbType.VarChar, 4));
            sqlParam.SqlParam[2].SqlValue = dr["cashier_id"].TryStr();
            sqlParam.SqlParam.Add(new SqlParameter("@oper_date", SqlDbType.DateTime));
            sqlParam.SqlParam[3].SqlValue = dr["oper_date"].TryDateTime();
            //区分早晚班功能in
            sqlParam.SqlParam.Add(new SqlParameter("@start_time", SqlDbType.DateTime));
            sqlParam.SqlParam[4].SqlValue = dr["start_time"].TryDateTime();
            sqlParam.SqlParam.Add(new SqlParameter("@end_time", SqlDbType.DateTime));
            sqlParam.SqlParam[5].SqlValue = dr["end_time"].TryDateTime();
            //区分早晚班功能out
            sqlParam.SqlParam.Add(new SqlParameter("@sale_amt", SqlDbType.Decimal));
            sqlParam.SqlParam[6].SqlValue = dr["sale_amt"].TryDec();
            sqlParam.SqlParam.Add(new SqlParameter("@hand_amt", SqlDbType.Decimal));
            sqlParam.SqlParam[7].SqlValue = dr["hand_amt"].TryDec();
            return sqlParam;
        }
        #endregion
        /// <summary>
        /// 获取挂账回款金额
        /// </summary>
        /// <returns></returns>
        public decimal GetGZHKamt(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Totals pay_amount in t_rm_payflow for rows whose memo starts with '挂账回款', whose
            // branch_no starts with branchNo, whose oper_id equals cashierId, and whose oper_date
            // falls in the inclusive range. The inner ISNULL counts null amounts as 0. The outer
            // ISNULL turns "no matching rows" into 0, so the aggregate always yields exactly one
            // row.
            decimal dhAmt = 0m;
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("select ISNULL(sum(ISNULL(pay_amount,0)),0) as payAmount from  t_rm_payflow");
            // Both bounds are written into the SQL as literals with millisecond precision, and
            // both ends are inclusive. A range ending at 23:59:59.999 therefore keeps rows stamped
            // in that last millisecond.
            SBSQL.AppendFormat(@" WHERE (memo like '挂账回款%') and branch_no like @branchNo + '%' and oper_id = @cashierId and oper_date >= '{0}' AND oper_date <= '{1}' ",
                dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")
            );
            // A null branchNo becomes empty, so the LIKE pattern is just '%' and every branch
            // matches. A null cashierId only matches rows whose oper_id is an empty string.
            DataTable dt = DBHelper.GetData(SBSQL.ToString(), new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty)
                });
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first cell is read, because the ungrouped SUM produces a single row and
                // column.
                dhAmt = decimal.Parse(dt.Rows[0][0].ToString());
            }
            return dhAmt;
        }

        /// <summary>
        /// 获取挂账回款金额
        /// </summary>
        /// <returns></returns>
        public DataTable GetGZHKTypeamt(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // Same filter as GetGZHKamt, but grouped by pay_way, so each payment method gets its
            // own total row. With GROUP BY, a range with no matching payments returns an empty
            // table rather than a zero row.
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("select ISNULL(sum(ISNULL(pay_amount,0)),0) as payAmount,pay_way from  t_rm_payflow");
            SBSQL.AppendFormat(@" WHERE (memo like '挂账回款%') and branch_no like @branchNo + '%' and oper_id = @cashierId and oper_date >= '{0}' AND oper_date <= '{1}' GROUP BY pay_way ",
                dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")
            );
            DataTable dt = DBHelper.GetData(SBSQL.ToString(), new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty)
                });
            return dt;
        }

        /// <summary>
        /// 获取订单定金（新版中定金和做单金额通过t_rm_order_saleflow的other1字段区分）
        /// 总金额算在第一条记录上
        /// </summary>
        /// <returns></returns>
        public decimal GetDHDGamt(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, string strType)
        {
            // Sums order_amt from t_rm_order_saleflow per order, for rows whose other1 equals
            // strType within the branch prefix, cashier and inclusive time range. The inner SELECT
            // DISTINCT on (flow_no, order_amt) collapses an order's several lines. For example,
            // lines of order F1 with amounts 100, 0, 0 become (F1,100) and (F1,0), giving 100
            // rather than counting the amount per line.
            decimal dhAmt = 0m;
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("select isnull(SUM(payAmount),0) as payAmount from (");
            SBSQL.Append("select distinct flow_no,ISNULL(order_amt,0) as payAmount from  t_rm_order_saleflow");
            SBSQL.AppendFormat(@" WHERE other1=@strType and branch_no like @branchNo + '%' and oper_id = @cashierId and oper_date >= '{0}' AND oper_date <= '{1}' ",
                dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")
            );
            // The alias closes the derived table. Without it SQL Server rejects the outer SELECT
            // over a subquery.
            SBSQL.Append(") t");
            DataTable dt = DBHelper.GetData(SBSQL.ToString(), new SqlParameter[] {
                new SqlParameter("@strType", strType ?? string.Empty),
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty)
                });
            // ISNULL on the outer SUM guarantees one row holding 0 when nothing matched.
            if (dt != null && dt.Rows.Count > 0)
            {
                dhAmt = decimal.Parse(dt.Rows[0][0].ToString());
            }
            return dhAmt;
        }

        /// <summary>
        /// 获取订单定金和退订金（老定单结算）
        /// </summary>
        /// <returns></returns>
        public decimal GetDHDGamtFromPayFlow(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, string strType)
        {
            // Reads deposit and deposit-refund payments from t_rm_payflow for the branch prefix
            // and inclusive time range. Unlike the neighbouring methods, the cashier is matched on
            // cashier_no, not oper_id. Rows are grouped per memo, and the per-memo totals are then
            // added together in C#.
            decimal dhAmt = 0m;
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("SELECT  SUM(ISNULL(pay_amount,0)) AS payAmount,memo FROM    dbo.t_rm_payflow");
            SBSQL.AppendFormat(@" WHERE branch_no like @branchNo + '%' and cashier_no = @cashierId and oper_date >= '{0}' AND oper_date <= '{1}' ",
                dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")
            );
            // This restricts the result to the two memo values '订金' and '退订金' before any narrower
            // filter is applied.
            SBSQL.Append(" AND memo IN ('订金','退订金')  ");
            // An empty strType keeps both memos. "0" keeps only '订金' and "2" keeps only '退订金'. Any
            // other value, including null (null is not equal to ""), leaves memoText empty. That
            // adds memo = '', which cannot coexist with the IN list, so the method returns 0.
            if (strType != "")
            {
                string memoText = "";
                switch (strType)
                {
                    case "0":
                        memoText = "订金";
                        break;
                    case "2":
                        memoText = "退订金";
                        break;
                }
                SBSQL.Append(" AND memo = '" + memoText + "'");
            }
            SBSQL.Append(" GROUP BY memo ");
            DataTable dt = DBHelper.GetData(SBSQL.ToString(), new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty)
                });
            if (dt != null && dt.Rows.Count > 0)
            {
                // The totals are added exactly as stored. Whether refunds lower the result
                // therefore depends on the sign of their pay_amount in the table.
                foreach (DataRow dr in dt.Rows)
                {
                    dhAmt += decimal.Parse(dr["payAmount"].ToString());
                }
            }
            return dhAmt;
        }

        /// <summary>
        /// 获取联机支付流的操作时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetOnlinePayflowDate(string branchNo, string cashier, DateTime dtFrom, DateTime dtTo)
        {
            // Looks for payflow rows with a non-empty memo for the cashier in the time range,
            // newest first. The first returned value is therefore the latest oper_date.
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.AppendLine("select oper_date from  t_rm_payflow");
            // This query formats the bounds to whole seconds. A dtTo of 18:00:00.500 becomes
            // 18:00:00, so rows later in that second fall outside the range.
            SBSQL.AppendFormat(@" WHERE memo<>'' and memo is not null AND branch_no like @branchNo + '%' and oper_id = @cashier and oper_date >= '{0}' AND oper_date <= '{1}' ORDER BY oper_date DESC",
                dtFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                dtTo.ToString("yyyy-MM-dd HH:mm:ss")
            );
            string strSql = SBSQL.ToString();
            // The branch filter uses at most the first three characters, so "00123" matches every
            // branch starting with "001". branchNo must not be null, because .Length is read
            // before any null handling.
            var result = DBHelper.GetSingle(strSql, new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo.Length >= 3 ? branchNo.Substring(0, 3) : branchNo.Trim()),
                new SqlParameter("@cashier", cashier ?? string.Empty)
                });
            return result.TryDateTime();
        }

        /// <summary>
        /// 获取门店的特价促销促销信息
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>数据集</returns>
        public DataTable GetPromotionOfSG(string branchNo)
        {
            // Returns approved rules (approve_flag '1') for exactly this branch whose
            // start_date..end_date window, inclusive, contains the database server's current time,
            // not the client clock.
            string strSql = @"SELECT * FROM t_rm_protion_rule  
                           WHERE branch_no =@branchNo AND GETDATE() BETWEEN start_date AND end_date AND approve_flag='1'";
            return DBHelper.GetData(strSql, new SqlParameter[] { new SqlParameter("@branchNo", branchNo ?? string.Empty) });
        }

        /// <summary>
        /// 获取操作员资料
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public DataTable GetOperInfo(string operId)
        {
            // operId is passed through unchanged; unlike the query methods above, it is not
            // replaced with an empty string.
            string strSql = " select * from t_sys_operator where  oper_id = @oper_id ";
            SqlParameter[] sqlParam = new SqlParameter[] { new SqlParameter("@oper_id", operId) };
            return DBHelper.GetData(strSql, sqlParam);
        }

        /// <summary>
        /// 操作员某一功能的权限行(t_sys_oper_grant)
        /// </summary>
        public DataTable GetSysOperGrant(string operId, string funcId)
        {
            // Returns every t_sys_oper_grant row matching both the operator and the function id.
            // An empty table means no grant row exists for that pair.
            return DBHelper.GetData("select * from t_sys_oper_grant where oper_id = @oper_id and func_id = @func_id",
                new SqlParameter("@oper_id", operId), new SqlParameter("@func_id", funcId));
        }

        /// <summary>
        /// 设置操作员密码
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int SetOperPwd(string operId, string operPw)
        {
            // The IF compares the current oper_pw with confirm_pw before the update runs, so it
            // sees the old password. When they are equal, confirm_pw is cleared first. If either
            // column is NULL, the comparison is not true and confirm_pw stays. The new oper_pw is
            // written in both cases.
            string strSql = @" if (select oper_pw from t_sys_operator where oper_id = @oper_id) = (select confirm_pw from t_sys_operator where oper_id = @oper_id)
                                begin
                                    update t_sys_operator 
                                    set confirm_pw = null
                                    where  oper_id = @oper_id
                                end
                                update t_sys_operator 
                                set oper_pw = @oper_pw where  oper_id = @oper_id ";
            SqlParameter[] sqlParam = new SqlParameter[] { new SqlParameter("@oper_id", operId), new SqlParameter("@oper_pw", operPw) };
            return DBHelper.ExecuteSql(strSql, sqlParam);
        }

        #region 完结代码汇总部分

        /// <summary>
        /// 通过流水号得到数据
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowJcData(string branchNo, string flowNo)
        {
            // Returns the lines of one sale flow that still have undeposited quantity. sale_qnty
            // is reported as sold minus jc_qty, and jc_qnty starts at 0 for the caller to fill in.
            // For example, sold 5 with jc_qty 2 gives a row with sale_qnty 3, while sold 5 with
            // jc_qty 5 is excluded. The left joins keep lines whose item or salesman record is
            // absent, with null names.
            string strSql = string.Empty;
            strSql = @"select  t_rm_saleflow.branch_no,flow_no,flow_id,t_rm_saleflow.item_no,item_name,item_stock,combine_sta,cost_price,
                        t_rm_saleflow.sale_price,sale_qnty-isnull(jc_qty,0) as sale_qnty,jc_qnty=0,sale_man,t_rm_saleman.sale_name,sale_money,
                        t_rm_saleflow.source_price,t_rm_saleflow.in_price,t_bd_item_info.item_subname,t_bd_item_info.item_subno,
                        t_rm_saleflow.ret_qty,
                        card_id = isnull(card_id,''),card_no = isnull(card_no,'') 
            from t_rm_saleflow 
                        left join t_bd_item_info  on t_bd_item_info.item_no=t_rm_saleflow.item_no
                        left join t_rm_saleman on t_rm_saleman.sale_id=t_rm_saleflow.sale_man
                        where t_rm_saleflow.branch_no=@branchNo and flow_no=@flowNo and sale_qnty>isnull(jc_qty,0) ";
            // flowNo is upper-cased before binding, so it must not be null. Lower-case input still
            // matches upper-case stored flow numbers.
            return DBHelper.GetData(strSql, new SqlParameter[] { 
                new SqlParameter("@flowNo", flowNo.ToUpper()), 
                new SqlParameter("@branchNo", branchNo)
                });
        }

        

        /// <summary>
        /// 获取流水
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowRetData(string branchNo, string flowNo)
        {
            // Finds sale flows referenced by a payflow row whose voucher_no equals the given
            // number; the given number is not matched against flow_no itself. It then sums
            // quantity per item and price. Two lines of item X at price 3 with quantities 1 and 2
            // become one row with quantity 3.
            string strSql = string.Empty;
            strSql = @"select  t_rm_saleflow.item_no,
                        t_rm_saleflow.sale_price,sum(t_rm_saleflow.sale_qnty) as sale_qnty from t_rm_saleflow 
                        where t_rm_saleflow.branch_no=@branchNo and 
                        exists(select 1 from t_rm_payflow where voucher_no=@flowNo and t_rm_saleflow.flow_no=t_rm_payflow.flow_no) 
                        group by t_rm_saleflow.item_no,t_rm_saleflow.sale_price";
            return DBHelper.GetData(strSql, new SqlParameter[] { 
                new SqlParameter("@flowNo", flowNo.ToUpper()), 
                new SqlParameter("@branchNo", branchNo) });
        }

        /// <summary>
        /// 获取商品表中差异商品的数据
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetDepItmesData(string branchNo, string flowNo)
        {
            // Returns deposit ledger lines still awaiting pickup (jc_qnty greater than take_qnty)
            // for one or more flow numbers. sale_qnty is the remaining amount and take_qnty is
            // reset to 0. The inner join drops lines whose item is missing from t_bd_item_info. A
            // missing salesman falls back to '默认营业员'.
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            sqlParams.Add(new SqlParameter("@branchNo", branchNo));
            List<string> flowParamNames = new List<string>();
            // flowNo may be a comma-separated list, optionally with quoted entries. Each entry
            // gets its own parameter, so "'A1','B2'" yields @flowNo0='A1' and @flowNo1='B2'.
            foreach (string flow in SplitFlowNoList(flowNo.ToUpper()))
            {
                string paramName = "@flowNo" + flowParamNames.Count;
                flowParamNames.Add(paramName);
                sqlParams.Add(new SqlParameter(paramName, flow));
            }
            // Only the generated parameter names go into the SQL text, and the values travel as
            // parameters. An empty list becomes IN (NULL), which matches no row.
            string flowInList = flowParamNames.Count > 0 ? string.Join(",", flowParamNames.ToArray()) : "NULL";
            string strSql = string.Empty;
            strSql = string.Format(@"SELECT a.branch_no,
			        a.flow_no,
			        a.flow_id,
			        a.item_no,dbo.fn_get_avg_cost(@branchNo,a.item_no) as cost_price,
			        a.sale_price,
			        sale_qnty=a.jc_qnty-a.take_qnty,
                    take_qnty=0,b.item_stock,
                    a.sale_money,
                    a.sale_man,b.item_name,b.combine_sta,
                    isnull((select top 1 sale_name from t_rm_saleman where sale_id=a.sale_man),'默认营业员') as sale_name,
                    a.source_price,a.in_price,b.item_subname,b.item_subno,
			        card_id = isnull(a.card_id,''),
			        card_no = isnull(a.card_no,''),
                    a.oper_date
            FROM t_rm_saleflow_jc_master a,   
                 t_bd_item_info  b
           WHERE ( a.item_no = b.item_no ) and  
                 ( a.branch_no =@branchNo ) and a.jc_qnty>a.take_qnty and 
                 ( a.flow_no in ({0}) ) ", flowInList);
            // The array holds @branchNo first and then the flow parameters in list order, which
            // matches the names in the IN list.
            return DBHelper.GetData(strSql, sqlParams.ToArray());

        }

        /// <summary>
        /// Splits on every comma, trims each part, strips one surrounding pair of single quotes,
        /// and turns doubled quotes into one. Empty parts are dropped. For example, " 'AB''C' , ,X"
        /// gives ["AB'C", "X"]. Commas inside quotes still split, so "'A,B'" yields "'A" and "B'"
        /// with their quotes kept.
        /// </summary>
        private static List<string> SplitFlowNoList(string flowNo)
        {
            List<string> result = new List<string>();
            foreach (string part in flowNo.Split(','))
            {
                string value = part.Trim();
                // The length check stops a lone "'" from being treated as both the opening and
                // closing quote; it is kept as is.
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                if (value.Length > 0)
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// 得到解除单头
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetDepFlwosData(string branchNo, string flowNo)
        {
            // Matches the input against flow_no, card_id or card_no of the branch's deposit
            // ledger, so a member card can also locate deposits. Only rows with remaining quantity
            // are kept. There is no DISTINCT, so a flow appears once for each ledger line still
            // awaiting pickup.
            string strSql = string.Empty;
            strSql = @"select flow_no,card_id from (SELECT a.flow_no,a.card_id, a.card_no,b.vip_name,b.vip_tel,b.mobile,
		    oper_name=(select top 1 oper_name from t_sys_operator where oper_id=a.oper_id),
		    a.oper_date, sale_qnty=a.jc_qnty-a.take_qnty
			FROM t_rm_saleflow_jc_master a
			left join t_rm_vip_info b on a.card_id=b.card_id
            where (a.branch_no=@branchNo) 
            and (a.flow_no=@flowNo or a.card_id=@flowNo or a.card_no=@flowNo)) t where sale_qnty>0";
            return DBHelper.GetData(strSql, new SqlParameter[] { 
                new SqlParameter("@flowNo", flowNo.ToUpper()), 
                new SqlParameter("@branchNo", branchNo)
                });
        }

        /// <summary>
        /// 通过组合编码得到分拆子项
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public DataTable GetCombineSta(string itemNo)
        {
            // Returns the split components of a combination item, keyed by comb_item_no. An empty
            // table means the item has no split definition.
            string strSql = string.Empty;
            strSql = @"select * from t_bd_item_combsplit where comb_item_no=@itemNo ";
            return DBHelper.GetData(strSql, new SqlParameter[] { 
                new SqlParameter("@itemNo", itemNo)
                });
        }
        #endregion

        #region 插入解除寄存

        /// <summary>
        /// 保存解除数据
        /// </summary>
        /// <param name="jcList"></param>
        /// <param name="sheetNo"></param>
        /// <param name="createOO"></param>
        public void SaveDepItemAndChangeStock(List<t_rm_saleflow_jc> jcList, string sheetNo, bool createOO)
        {
            // Releases deposited items in one transaction. It optionally inserts the sheet header,
            // then for each item inserts the sheet detail, the t_rm_saleflow_jc row and the
            // t_rm_saleflow jc_qty change, according to the item flags. It approves the sheet last
            // and then commits. Unlike SavePickItemAndChangeStock, this path also updates
            // t_rm_saleflow.
            string sqlStr = string.Empty;
            SqlTransaction sqlTran = null;
            try
            {
                //开启事务执行以下操作
                sqlTran = DBHelper.BeginSQLTrans();
                //插入单据
                if (createOO)
                {
                    sqlStr = GetIMSheetMasterSql(jcList, sheetNo);
                    // The header is built from jcList[0] and the sum of all items' sale_money.
                    // This requires a non-empty list, and every item must have sale_money and the
                    // first item oper_date set.
                    DBHelper.ExecuteSql(sqlStr, null, sqlTran);
                }
                //插入单据明细
                int index = 1;
                foreach (t_rm_saleflow_jc jc in jcList)
                {
                    // item_oo false skips the sheet detail. With item_oo true, item_flag "1"
                    // inserts only the jc row and update, "2" writes only the sheet detail, and
                    // any other value writes both.
                    if (jc.item_oo && jc.item_flag != "1") //管理机构==1则写出数据库，每个取货单中的商品都具有OO标志，但可能与商品档案中的不一致，此时则以商品档案中的为准。
                    {
                        DBHelper.ExecuteSql(GetIMSheetDetailSql(index), GetIMSheetDetailtParamete(jc, index, sheetNo), sqlTran);
                    }
                    // Items flagged "2" leave t_rm_saleflow_jc and jc_qty unchanged.
                    if (jc.item_flag != "2")
                    {
                        //插入解除数据
                        DBHelper.ExecuteSql(GetInsetJcSql(index), GetInsetJcParamete(jc, index), sqlTran);
                        //更新流水
                        DBHelper.ExecuteSql(UpdateSaleflowSql(jc), null, sqlTran);
                    }
                }
                //审核OO
                if (createOO)
                {
                    // Approval runs after every detail insert, so the sheet is marked '1' only
                    // once its lines exist in the same transaction.
                    DBHelper.ExecuteSql("update t_im_sheet_master set approve_flag ='1' where sheet_no =@sheet_no ", new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }, sqlTran);
                }
                // Commit is reached only if every statement above succeeded; any exception jumps
                // to the rollback.
                sqlTran.Commit();
            }
            catch (Exception ex)
            {
                // After a commit or rollback, SqlTransaction.Connection returns null. This check
                // therefore rolls back only a transaction that is still active.
                if (sqlTran != null && sqlTran.Connection != null)
                {
                    sqlTran.Rollback();
                }
                // The exception reaches the caller after the rollback attempt.
                throw ex;
            }
            finally
            {
                // This closes the connection only while the transaction still reports one that is
                // not closed.
                if (sqlTran != null && sqlTran.Connection != null && sqlTran.Connection.State != System.Data.ConnectionState.Closed)
                {
                    sqlTran.Connection.Close();
                }
            }
        }


        /// <summary>
        /// 保存取货数据
        /// </summary>
        /// <param name="jcList"></param>
        /// <param name="sheetNo"></param>
        /// <param name="createOO"></param>
        public void SavePickItemAndChangeStock(List<t_rm_saleflow_jc> jcList, string sheetNo, bool createOO)
        {
            // Saves a pickup with the same header, detail and approval sequence as
            // SaveDepItemAndChangeStock, but inserts only t_rm_saleflow_jc rows and never changes
            // t_rm_saleflow.jc_qty. The using block disposes the transaction when the block exits.
            string sqlStr = string.Empty;
            SqlTransaction sqlTran = null;
            try
            {
                //开启事务执行以下操作
                using (sqlTran = DBHelper.BeginSQLTrans())
                {
                    //插入单据
                    if (createOO)
                    {
                        // As in the deposit path, the header depends on jcList[0] and on each
                        // item's sale_money.
                        sqlStr = GetIMSheetMasterSql(jcList, sheetNo);
                        DBHelper.ExecuteSql(sqlStr, null, sqlTran);
                    }
                    //插入单据明细
                    int index = 1;
                    foreach (t_rm_saleflow_jc jc in jcList)
                    {
                        // Same flag rules as the deposit path: "1" skips the sheet detail, and "2"
                        // skips the jc row.
                        if (jc.item_oo && jc.item_flag != "1") //管理机构==1则写出数据库，每个取货单中的商品都具有OO标志，但可能与商品档案中的不一致，此时则以商品档案中的为准。
                        {
                            DBHelper.ExecuteSql(GetIMSheetDetailSql(index), GetIMSheetDetailtParamete(jc, index, sheetNo), sqlTran);
                        }
                        if (jc.item_flag != "2")
                        {
                            //插入解除数据
                            DBHelper.ExecuteSql(GetInsetJcSql(index), GetInsetJcParamete(jc, index), sqlTran);
                        }
                    }
                    //审核OO
                    if (createOO)
                    {
                        DBHelper.ExecuteSql("update t_im_sheet_master set approve_flag ='1' where sheet_no =@sheet_no ", new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }, sqlTran);
                    }
                    // Commit is the last step inside the using block; any earlier failure leaves
                    // it uncommitted.
                    sqlTran.Commit();
                }
            }
            catch (Exception ex)
            {
                // The error is logged before any cleanup, so it is recorded even if the rollback
                // itself throws.
                Logger.Instance.Error(ex);
                // Rollback and closing happen only while the transaction still reports an open
                // connection.
                if (sqlTran != null && sqlTran.Connection != null && sqlTran.Connection.State != System.Data.ConnectionState.Closed)
                {
                    sqlTran.Rollback();
                    sqlTran.Connection.Close();
                    sqlTran.Connection.Dispose();
                    sqlTran.Dispose();
                }
                // A bare throw rethrows the original exception to the caller.
                throw;
            }
        }

        #region Sql语句
        /// <summary>
        /// 插入出库单
        /// </summary>
        /// <param name="jcList"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private string GetIMSheetMasterSql(List<t_rm_saleflow_jc> jcList, string sheetNo)
        {
            // Builds the t_im_sheet_master insert as literal text. sheet_amt is the sum of every
            // item's sale_money, so 10.5 and 4.5 give '15.0'. Voucher, branch, dates and operator
            // come from the first item only. approve_flag starts at '0', and the save methods
            // later set it to '1'.
            StringBuilder SBSQL = new StringBuilder();
            decimal sheetAmt = 0;
            foreach (t_rm_saleflow_jc jcm in jcList)
            {
                sheetAmt += jcm.sale_money.Value;
            }
            // sell_way "A" writes db_no '+' with memo '商品寄存'. Any other sell_way writes '-' with
            // '商品取货'. The trans_no column itself is always the literal 'MD'.
            string vd = jcList[0].sell_way == "A" ? "+" : "-";
            string trans_no = jcList[0].sell_way == "A" ? "商品寄存" : "商品取货";
            SBSQL.Append("insert into t_im_sheet_master ( sheet_no , voucher_no , trans_no , db_no , branch_no , coin_no , approve_flag , oper_date ,                                         work_date , order_man , oper_id , confirm_man , sheet_amt , com_flag , memo ");
            SBSQL.Append(") values (");
            // oper_date fills both oper_date and work_date, and oper_id fills order_man, oper_id
            // and confirm_man.
            SBSQL.Append("'" + sheetNo + "' , '" + jcList[0].flow_no + "' , 'MD' , '" + vd + "' , '" + jcList[0].branch_no + "' , 'RMB' , '0' , '" + jcList[0].oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss.fff") + "', '" + jcList[0].oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss.fff") + "' , '" + jcList[0].oper_id + "' , '" + jcList[0].oper_id + "' ,");
            SBSQL.Append("'" + jcList[0].oper_id + "' , '" + sheetAmt + "' , '0' , '" + trans_no + "' ");
            SBSQL.Append(") ");
            return SBSQL.ToString();
        }

        /// <summary>
        /// 更新流水
        /// </summary>
        /// <param name="jc"></param>
        /// <returns></returns>
        private string UpdateSaleflowSql(t_rm_saleflow_jc jc)
        {
            // Builds the t_rm_saleflow update for one item. "A" adds sale_qnty to jc_qty and "G"
            // subtracts it, and both set jc_flag '1'. Starting from jc_qty 2, a deposit of 3 gives
            // 5 and a later pickup of 1 gives 4. Any other sell_way returns an empty string.
            StringBuilder SBSQL = new StringBuilder();
            if (jc.sell_way == "A") //寄存为A、取货为G
            {
                SBSQL.Append(" update t_rm_saleflow set jc_flag='1',jc_qty=isnull(jc_qty,0)+" + jc.sale_qnty + " where flow_no='" + jc.flow_no + "' and flow_id=" + jc.flow_id);
            }
            if (jc.sell_way == "G") //寄存为A、取货为G
            {
                SBSQL.Append(" update t_rm_saleflow set jc_flag='1',jc_qty=isnull(jc_qty,0)-" + jc.sale_qnty + " where flow_no='" + jc.flow_no + "' and flow_id=" + jc.flow_id);
            }
            return SBSQL.ToString();
        }

        /// <summary>
        /// 生成单据明细sql
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetIMSheetDetailSql(int index)
        {
            // The {0} placeholders become "_" + index, so index 1 produces @sheet_no_1 through
            // @memo_1. These names must match those built in GetIMSheetDetailtParamete for the
            // same index.
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("insert into t_im_sheet_detail ( sheet_no , item_no , real_qty , valid_price , sale_price , memo");
            SBSQL.Append(") values (");
            SBSQL.Append("@sheet_no{0},@item_no{0},@real_qty{0},@valid_price{0},@sale_price{0},@memo{0}");
            SBSQL.Append(") ");
            return string.Format(SBSQL.ToString(), "_" + index);
        }

        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public SqlParameter[] GetIMSheetDetailtParamete(t_rm_saleflow_jc model, int index, string sheetNo)
        {
            // Values are assigned by array position, so this order must stay aligned with the
            // column list of GetIMSheetDetailSql. Null model values become DBNull.
            SqlParameter[] parameters = {
					new SqlParameter("@sheet_no_" + index,System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@item_no_" + index,System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@real_qty_" + index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@valid_price_" + index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@sale_price_"+ index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@memo_"+ index,System.Data.SqlDbType.VarChar,400)};
            // This uses the same sell_way rule as the sheet header, so every detail memo agrees
            // with its master memo.
            string trans_no = model.sell_way == "A" ? "商品寄存" : "商品取货";
            parameters[0].Value = sheetNo;
            if (model.item_no == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.item_no;
            }
            if (model.sale_qnty == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.sale_qnty;
            }
            // The detail's valid_price column is filled from the item's cost_price.
            if (model.cost_price == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.cost_price;
            }
            if (model.sale_price == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.sale_price;
            }
            parameters[5].Value = trans_no;
            return parameters;
        }

        /// <summary>
        /// 生成解除表Sql
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetInsetJcSql(int index)
        {
            // Builds the 18-column t_rm_saleflow_jc insert with "_" + index suffixes. The
            // placeholders must stay in the same order and with the same names as the array from
            // GetInsetJcParamete.
            StringBuilder SBSQL = new StringBuilder();
            SBSQL.Append("insert into t_rm_saleflow_jc ( flow_no , flow_id , branch_no ,item_no,source_price , sale_price , cost_price,sale_qnty,");
            SBSQL.Append(" sale_money, sell_way,oper_id ,sale_man,oper_date,card_id,card_no, jc_flag, jc_qty,ret_qty"); // 此处的两个字段为预留字段
            SBSQL.Append(") values (");
            SBSQL.Append("@flow_no{0},@flow_id{0},@branch_no{0},@item_no{0},@source_price{0},@sale_price{0},");
            SBSQL.Append("@cost_price{0},@sale_qnty{0},@sale_money{0},@sell_way{0},@oper_id{0},@sale_man{0},");
            SBSQL.Append("@oper_date{0},@card_id{0},@card_no{0}, @jc_flag{0},@jc_qty{0},@ret_qty{0}"); // 此处的两个字段为预留字段
            SBSQL.Append(") ");
            return string.Format(SBSQL.ToString(), "_" + index);
        }

        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public SqlParameter[] GetInsetJcParamete(t_rm_saleflow_jc model, int index)
        {
            // Positions 0 through 17 mirror the insert's column order. Changing either one alone
            // misaligns columns and values.
            SqlParameter[] parameters = {
					new SqlParameter("@flow_no_" + index,System.Data.SqlDbType.VarChar,18),
					new SqlParameter("@flow_id_" + index,System.Data.SqlDbType.Decimal,3),
					new SqlParameter("@branch_no_" + index,System.Data.SqlDbType.VarChar,6),
					new SqlParameter("@item_no_" + index,System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@source_price_" + index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@sale_price_" + index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@cost_price_"+ index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@sale_qnty_"+ index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@sale_money_"+ index,System.Data.SqlDbType.Decimal,9),
					new SqlParameter("@sell_way_"+ index,System.Data.SqlDbType.Char,1),
					new SqlParameter("@oper_id_"+ index,System.Data.SqlDbType.Char,6),
					new SqlParameter("@sale_man_"+ index,System.Data.SqlDbType.Char,6),
					new SqlParameter("@oper_date_"+ index,System.Data.SqlDbType.DateTime),
					new SqlParameter("@card_id_"+ index,System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@card_no_"+ index,System.Data.SqlDbType.VarChar,20), // 此处的两个字段为预留字段
                    new SqlParameter("@jc_flag_"+index,SqlDbType.Char,1),//解除标示  1 为已解除,空为未解除
                    new SqlParameter("@jc_qty_"+index,SqlDbType.Decimal,9),//当前商品已解除的数量
                    new SqlParameter("@ret_qty_"+index,SqlDbType.Decimal,9)};//已退货数量
            // flow_no, flow_id, branch_no and item_no are assigned directly without null-to-DBNull
            // mapping, unlike the nullable price and quantity fields below.
            parameters[0].Value = model.flow_no;
            parameters[1].Value = model.flow_id;
            parameters[2].Value = model.branch_no;
            parameters[3].Value = model.item_no;
            if (model.source_price == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.source_price;
            }
            if (model.sale_price == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.sale_price;
            }
            if (model.cost_price == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.cost_price;
            }
            if (model.sale_qnty == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.sale_qnty;
            }
            if (model.sale_money == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.sale_money;
            }
            // sell_way, oper_id and sale_man are also assigned directly. sell_way is the value
            // UpdateSaleflowSql and the sheet builders test against "A" and "G".
            parameters[9].Value = model.sell_way;
            parameters[10].Value = model.oper_id;
            parameters[11].Value = model.sale_man;
            if (model.oper_date == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.oper_date;
            }
            if (model.card_id == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.card_id;
            }
            if (model.card_no == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.card_no;
            }
            if (model.jc_flag == null)
            {
                parameters[15].Value = DBNull.Value;
            }
            else
            {
                parameters[15].Value = model.jc_flag;
            }
            if (model.jc_qty == null)
            {
                parameters[16].Value = DBNull.Value;
            }
            else
            {
                parameters[16].Value = model.jc_qty;
            }
            // ret_qty is assigned directly, unlike jc_flag and jc_qty just above, which map null
            // to DBNull.
            parameters[17].Value = model.ret_qty;
            return parameters;
        }
        #endregion
        #endregion

        /// <summary>
        /// 从数据库中根据流水号获取寄存台帐信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable Get_t_rm_saleflow_jc_master(string flowNo)
        {
            // Returns every ledger line for the flow number as given, with no branch filter and no
            // case conversion.
            string strSql = "select * from t_rm_saleflow_jc_master where flow_no=@flow_no";
            DataTable dt = DBHelper.GetData(strSql, new SqlParameter[] { new SqlParameter("@flow_no", flowNo) });
            return dt;
        }

        /// <summary>
        /// 寄存单打印取数据
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable Get_ItemSaleFlow(string flowNo)
        {
            // Returns the flow's sale lines with sell_way 'A' or 'C', in flow_id order, so printed
            // lines follow entry order.
            string strSql = @"select * from t_rm_saleflow 
                           where (sell_way='A' or sell_way='C') and flow_no=@flow_no 
                           order by flow_id asc";
            DataTable dt = DBHelper.GetData(strSql, new SqlParameter[] { new SqlParameter("@flow_no", flowNo) });
            return dt;
        }
        #region 门店信息和消息管理

        /// <summary>
        /// 检查门店是否有新消息
        /// </summary>
        /// <returns></returns>
        public bool CheckNewMailMsg(string branchNo)
        {
            // Counts unread messages (com_flag '0') whose msg_branch contains branchNo. GROUP BY
            // yields one count per oper_date, newest first, so only the latest date's count is
            // read.
            string strSql = @"select count(flow_id) from t_sys_mailmsg_info 
                               where oper_date>=@oper_date and com_flag='0' 
                                     and msg_branch like @branchNo
                                group by oper_date order by oper_date desc";
            // Converting the short date string back to DateTime strips the time. A call at 15:20
            // therefore uses midnight three days earlier as the cutoff. branchNo is trimmed and
            // wrapped in %, so "001" also matches "10010". A null branchNo throws at Trim.
            object outs = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("@oper_date", Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-3)),new SqlParameter("@branchNo","%"+branchNo.Trim()+"%") });
            // Any positive count for the newest date means new messages; a result that TryInt does
            // not read as positive returns false.
            return (outs.TryInt()) > 0;
        }

        #endregion
    }
}
