/*
 * Reads and writes a point-of-sale store in SQLite through two helpers: `_posSaleHelper` for sale,
 * payment and cash-drawer tables, and `_posItemHelper` for item, class, price, system-setting and
 * PLU-key tables. Report queries filter by cashier, time window and branch, and return aggregates
 * in a DataTable. Item and class lists run the full query, then copy one page of rows into a
 * cloned table and report the total row count through an out parameter. Some results are enriched
 * in memory: the code loads a second lookup table and fills added columns row by row with
 * `DataTable.Select`. The flow-number methods strip the letter T before comparing numbers as text,
 * so neighbours are found in numeric order when the numbers have equal width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.FOOD.DalHelper;
using System.Data;
using System.Data.SQLite;
using EVMETOR.Renbenor.Util; 
using System.Data.SqlClient;
using System.Data.Common;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        /// <summary>
        /// Sums cash pay amounts per memo for one cashier in the window (dtFrom, dtTo]. It only
        /// counts memos that start with one of three fixed prefixes, and pay_way must be RMB. The
        /// result has one row per distinct memo.
        /// </summary>
        public DataTable GetMOYAmount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select memo,sum(pay_amount) as payAmount from t_rm_cashier_payflow ");
            strSql.AppendFormat(" where (memo like '储值卡充值%' or memo like '订金收取%' or memo like '订金返还%') and pay_way='RMB' ", branchNo);
            // datetime(oper_date) returns text, so both bounds are compared as strings. dtFrom is
            // formatted with milliseconds and dtTo without them, so a row stamped in dtTo's last
            // second is still included. branch_no is matched as a prefix, and rows whose com_flag
            // is neither null nor '0' are left out.
            strSql.Append(" and datetime(oper_date)>@dtFrom and datetime(oper_date)<=@dtTo and oper_id=@cashierId and branch_no like @branchNo and (com_flag is null or com_flag='0')");
            strSql.Append(" group by memo ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@dtFrom", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@dtTo", dtTo.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@branchNo", branchNo + "%")};
            System.Data.DataTable dt = _posSaleHelper.GetData(strSql.ToString(), parameters);
            return dt;
        }

        /// <summary>
        /// Removes cashier pay-flow rows whose oper_date is earlier than one month before the
        /// current local time. It returns true when the delete completes; a failure propagates as
        /// an exception.
        /// </summary>
        public bool DeleteCashierPayflow()
        {
            string sql = " delete from t_rm_cashier_payflow where oper_date < @oper_date ";
            DateTime dt = DateTime.Now.AddMonths(-1);
            try
            {
                _posSaleHelper.ExecuteSql(sql, new SQLiteParameter("@oper_date", dt));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Counts gift lines (sell_way 'C') for one cashier in the window and totals them at
        /// source_price times quantity, so the amount reflects list price rather than the sale
        /// price. With no matching rows the count is 0 and the SQL sum is NULL.
        /// </summary>
        public DataTable GetGiveAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            System.Text.StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT count(1) as count,sum(source_price*sale_qnty) as amount FROM t_rm_saleflow ");
            strSql.Append(" WHERE branch_no like @branchNo and sell_way='C' and oper_id = @cashierId and datetime(oper_date) > @dtFrom AND datetime(oper_date) <= @dtTo AND (com_flag IS NULL OR com_flag='0')");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@branchNo", branchNo + "%"),
                new SQLiteParameter("@cashierId", cashierId),
                new SQLiteParameter("@dtFrom", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                new SQLiteParameter("@dtTo", dtTo.ToString("yyyy-MM-dd HH:mm:ss"))};
            System.Data.DataTable dt = _posSaleHelper.GetData(strSql.ToString(), parameters);
            return dt;
        }

        /// <summary>
        /// Builds a per-item sales statement for one cashier and an exact branch number. The date
        /// bounds are bound as DateTime values and compared to oper_date directly, without
        /// datetime(). The item names come from a separate query against the item database.
        /// </summary>
        public DataTable ItemAccountStatement(String branchNo, string cashierId, DateTime dtFrom, DateTime dtTo, bool isItemGroup)
        {
            DataTable dtItemInfo = null;
            DataTable dt = null;

            // 查询商品名称
            string sqlItemInfo = "SELECT item_no,item_name FROM t_bd_item_info";
            // The whole item table is loaded once, so each result row can be named by an in-memory
            // lookup instead of a query per row.
            dtItemInfo = _posItemHelper.GetData(sqlItemInfo);

            string sql = @"SELECT t_rm_saleflow.item_no, total(t_rm_saleflow.sale_qnty) AS sale_qnty, ";
            // In grouped mode each item gets one row, and sale_price is a quantity-weighted
            // average that ignores negative-quantity lines. Example: lines (10, 2), (12, 1) and
            // (10, -1) give 32/3 ≈ 10.67 as the price, 2 as sale_qnty and 22 as sale_amt. If every
            // line is negative, the divisor is 0 and SQLite yields NULL.
            if (isItemGroup)
                sql += @"total(t_rm_saleflow.sale_price * (CASE WHEN t_rm_saleflow.sale_qnty < 0 THEN 0 ELSE t_rm_saleflow.sale_qnty END)) / total((CASE WHEN t_rm_saleflow.sale_qnty < 0 THEN 0 ELSE t_rm_saleflow.sale_qnty END)) AS sale_price, SUM(t_rm_saleflow.sale_price * t_rm_saleflow.sale_qnty) AS sale_amt";
            else
                sql += "t_rm_saleflow.sale_price";

            sql += @" FROM t_rm_saleflow 
                                            WHERE (t_rm_saleflow.oper_date >= @begintime AND t_rm_saleflow.oper_date <= @endtime) AND
                                                    (t_rm_saleflow.oper_id = @cashierId) AND
                                                    (t_rm_saleflow.branch_no = @branchNo)
                                            GROUP BY t_rm_saleflow.item_no";
            // In ungrouped mode the grouping also includes sale_price, so an item sold at two
            // prices produces two rows.
            if (!isItemGroup)
                sql += " ,t_rm_saleflow.sale_price";

            SQLiteParameter[] parameters = {
			    new SQLiteParameter("@branchNo", branchNo),
			    new SQLiteParameter("@cashierId", cashierId),
			    new SQLiteParameter("@begintime",dtFrom),
			    new SQLiteParameter("@endtime",dtTo)};
            dt = _posSaleHelper.GetData(sql, parameters);

            if (dt != null)
            {
                dt.Columns.Add("item_name");
            }
            // 获得商品名称
            foreach (DataRow dr in dt.Rows)
            {
                // The key is trimmed and lower-cased, and any single quotes are doubled so that
                // the quote cannot end the literal in the Select filter expression.
                string strItemNo = dr["item_no"].ToString().Trim().ToLower();
                DataRow[] foundRows = dtItemInfo.Select(string.Format("item_no='{0}'", strItemNo.Replace("'", "''")));
                
                if (foundRows != null && foundRows.Length > 0)
                {
                    dr["item_name"] = foundRows[0]["item_name"];
                }
            }

            return dt;
        }


        /// <summary>
        /// Inserts one mobile-payment log row and returns the helper's ExecuteSql result. Each
        /// nullable text field is stored as DBNull when null, while oper_date and pay_amount are
        /// bound as given.
        /// </summary>
        public int SavePayLog(t_rm_mobile_paylog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_mobile_paylog(");
            strSql.Append("pay_way,flow_no,oper_date,m_flow_no,success,memo,com_flag,branch_no,pay_amount");
            strSql.Append(") values (");
            strSql.Append("@pay_way,@flow_no,@oper_date,@m_flow_no,@success,@memo,@com_flag,@branch_no,@pay_amount");
            strSql.Append(") ");

            // The array order differs from the column list in the SQL. Values are matched by
            // parameter name, and the indexes used below follow this array's order, not the SQL's.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@oper_date"),
					new SQLiteParameter("@pay_way"),
					new SQLiteParameter("@flow_no"),
					new SQLiteParameter("@m_flow_no"),
					new SQLiteParameter("@success"),
					new SQLiteParameter("@memo"),
					new SQLiteParameter("@com_flag"),
					new SQLiteParameter("@branch_no"),
					new SQLiteParameter("@pay_amount")};
            parameters[0].Value = model.oper_date;
            if (model.pay_way == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.pay_way;
            }
            if (model.flow_no == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.flow_no;
            }
            if (model.m_flow_no == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.m_flow_no;
            }
            if (model.success == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.success;
            }
            if (model.memo == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.memo;
            }
            if (model.com_flag == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.com_flag;
            }
            if (model.branch_no == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.branch_no;
            }
            parameters[8].Value = model.pay_amount;

            return _posSaleHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns every stored mobile-payment log row, unfiltered and in storage order.
        /// </summary>
        public DataTable GetPayLog()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from t_rm_mobile_paylog");
            return _posSaleHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// Clears the whole mobile-payment log. It returns 1 after the delete runs, whatever the
        /// number of rows removed; a failure propagates as an exception.
        /// </summary>
        public int DeletePayLog()
        {
            string sql = "delete from t_rm_mobile_paylog";
            try
            {
                _posSaleHelper.ExecuteSql(sql);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// 全部商品
        /// </summary>
        public DataTable GetItemAllData(string branchNo, string orderBy, bool isNoComponent, bool isSetSaleCls)
        {
            // Lists sellable items for a branch. The price is the branch price when one exists,
            // otherwise the item's own price, and multiplying by 1.0 makes it a real number. The
            // unit shows the UN-type code name when one is found, else the raw unit_no.
            System.Data.DataTable dt = null;
            // The sale_flag test accepts NULL because the left join yields NULL for items with no
            // branch price row. Those items stay listed at their base price.
            string sql = @" select t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_rem,ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                               ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) * 1.0 as sale_price from t_bd_item_info 
                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                               where (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null) ";
            // This clause drops any item listed as an element of a combination item whose
            // combine_sta is 'A' within this branch, so components are not offered on their own.
            if (isNoComponent)
            {
                sql += @" AND trim(t_bd_item_info.item_no) not in ( SELECT  t_bd_item_element.item_no FROM t_bd_item_element WHERE ( t_bd_item_element.branch_no = @branch_no
                             AND ( trim(t_bd_item_element.comb_item_no) IN ( SELECT trim(item_no) FROM t_bd_item_info WHERE t_bd_item_info.combine_sta = 'A' ))))";
            }
           

            // "名称" orders by item name and "价格" by effective price. Any other key, including null,
            // orders by item number.
            switch (orderBy)
            {
                case "名称":
                    sql += " order by t_bd_item_info.item_name asc ";
                    break;
                case "价格":
                    sql += " order by ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) asc ";
                    break;
                default:
                    sql += " order by t_bd_item_info.item_no asc ";
                    break;
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@branch_no",branchNo)
            };
            dt = _posItemHelper.GetData(sql,parameters);
            return dt;
        }

        /// <summary>
        /// 指定助记符查询商品
        /// </summary>
        public DataTable GetItemDataByRem(string branchNo, string rem, string orderBy, bool isNoComponent)
        {
            System.Data.DataTable dt = null;
            string sql = @" select t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_rem,ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                               ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) * 1.0 as sale_price from t_bd_item_info 
                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                               where (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null) 
                                 and (t_bd_item_info.item_rem like @rem or t_bd_item_info.item_no like @itemNo )";
            if (isNoComponent)
            {
                sql += @" AND trim(t_bd_item_info.item_no) not in ( SELECT  t_bd_item_element.item_no FROM t_bd_item_element WHERE ( t_bd_item_element.branch_no = @branch_no
                             AND ( trim(t_bd_item_element.comb_item_no) IN ( SELECT trim(item_no) FROM t_bd_item_info WHERE t_bd_item_info.combine_sta = 'A' ))))";
            }
           

            switch (orderBy)
            {
                case "名称":
                    sql += " order by t_bd_item_info.item_name asc ";
                    break;
                case "价格":
                    sql += " order by ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) asc ";
                    break;
                default:
                    sql += " order by t_bd_item_info.item_no asc ";
                    break;
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@branch_no",branchNo),
                    new SQLiteParameter("@rem","%"+rem+"%"),
                    new SQLiteParameter("@itemNo","%"+rem+"%")
            };
            dt = _posItemHelper.GetData(sql,parameters);
            return dt;
        }

        /// <summary>
        /// 指定条件的商品
        /// </summary>
        public DataTable GetItemPage(string branchNo, string itemclsNo, int iStartPosition, int pageSize, out int count,string orderBy, bool isNoComponent)
        {
            return GetItemPage(branchNo, itemclsNo, iStartPosition, pageSize, out count, orderBy, isNoComponent,false);
        }
        /// <summary>
        /// Pages the sellable items of a class prefix. iStartPosition is a zero-based row offset,
        /// not a page number. For example, offset 20 with pageSize 10 returns rows 20 through 29.
        /// </summary>
        public DataTable GetItemPage(string branchNo,string itemclsNo, int iStartPosition, int pageSize, out int count,string orderBy, bool isNoComponent, bool isFresh)
        {
            string sql = @" select t_bd_item_info.item_no,t_bd_item_info.item_name,ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                               ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) * 1.0 as sale_price from t_bd_item_info 
                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                               where t_bd_item_info.item_clsno like @item_clsno and (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null)  ";
            if (isNoComponent)
            {
                sql += @" AND trim(t_bd_item_info.item_no) not in ( SELECT  t_bd_item_element.item_no FROM t_bd_item_element WHERE ( t_bd_item_element.branch_no = @branch_no
                             AND ( trim(t_bd_item_element.comb_item_no) IN ( SELECT trim(item_no) FROM t_bd_item_info WHERE t_bd_item_info.combine_sta = 'A' ))))";
            }
            // isFresh keeps only items whose fresh_sque is '1'. The five-argument overload always
            // passes false.
            if (isFresh)
            {
                sql += " AND t_bd_item_info.fresh_sque = '1'";
            }

            switch (orderBy)
            {
                case "名称":
                    sql += "order by t_bd_item_info.item_name ";
                    break;
                case "价格":
                    sql += " order by ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) ";
                    break;
                default:
                    sql += " order by t_bd_item_info.item_no ";
                    break;
            }
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@item_clsno", itemclsNo + "%"),
                    new SQLiteParameter("@branch_no",branchNo)
            };
            DataTable dt = _posItemHelper.GetData(sql, parameters);

            // Clone copies the schema without rows, so the page keeps the same columns. An offset
            // past the end gives an empty table while count still reports the full total.
            DataTable dtTemp = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i >= iStartPosition && i < iStartPosition + pageSize)
                {
                    dtTemp.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return dtTemp;
        }

        /// <summary>
        /// 指定大中
        /// </summary>
        public DataTable GetClsPage( string itemclsNo, int pageIndex, int pageSize, out int count)
        {
            string sql = @" select item_clsno,item_clsname from t_bd_item_cls where item_clsno like @item_clsno order by item_clsno asc";
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@item_clsno", itemclsNo + "%") };
            DataTable dt = _posItemHelper.GetData(sql, parameters);
            DataTable dtTemp = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i >= (pageIndex * pageSize) && i < (pageIndex * pageSize + pageSize))
                {
                    dtTemp.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return dtTemp;
        }

        /// <summary>
        /// 大类
        /// </summary>
        public DataTable GetBigClsPage(int pageIndex, int pageSize, out int count)
        {
            // Only classes whose trimmed code is exactly two characters long are selected, which
            // this code treats as the big-class level.
            string sql = @"  select item_clsno,item_clsname from t_bd_item_cls where  length(ltrim(rtrim(item_clsno))) =2  order by item_clsno asc ";
            DataTable dt = _posItemHelper.GetData(sql);
            DataTable dtTemp = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i >= (pageIndex * pageSize) && i < (pageIndex * pageSize + pageSize))
                {
                    dtTemp.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return dtTemp;
        }

        /// <summary>
        /// 指定销售大类
        /// </summary>
        public DataTable GetSaleClsPage(string pos_id, int pageIndex, int pageSize, out int count)
        {
            // Pages the big classes assigned to one POS. The left join keeps a sale-class row even
            // when no two-character item class matches it, and then its class columns are NULL. A
            // null pos_id is bound as an empty string.
            string sql = @"  select item_clsno,item_clsname from t_rm_salecls_info left join t_bd_item_cls on ltrim(rtrim(t_bd_item_cls.item_clsno)) = ltrim(rtrim(t_rm_salecls_info.big_cls)) and length(ltrim(rtrim(item_clsno))) =2 where t_rm_salecls_info.pos_id=@pos_id order by item_clsno asc ";
            DataTable dt = _posItemHelper.GetData(sql, new SQLiteParameter("@pos_id", pos_id ?? string.Empty));
            DataTable dtTemp = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i >= (pageIndex * pageSize) && i < (pageIndex * pageSize + pageSize))
                {
                    dtTemp.ImportRow(dt.Rows[i]);
                }
            }
            count = dt.Rows.Count;
            return dtTemp;
        }

        public int GetSaleClsCount(string pos_id)
        {
            // Counts the same joined rows that GetSaleClsPage pages. Because the join is a left
            // join, this equals the number of t_rm_salecls_info rows for the POS.
            string sql = " select count(*) from t_rm_salecls_info a left join t_bd_item_cls b  on ltrim(rtrim(b.item_clsno)) =ltrim(rtrim(a.big_cls)) and length(ltrim(rtrim(item_clsno))) =2 where a.pos_id=@pos_id ";
            return Convert.ToInt32(_posItemHelper.GetSingle(sql, new SQLiteParameter("@pos_id", pos_id ?? string.Empty)));
        }
        

        /// <summary>
        /// 获取系统配置
        /// </summary>
        public DataTable GetSystemData(string branchNo)
        {
            // Returns every system setting row for the branch, one row per variable.
            string sql = " select * from t_sys_system where branch_no = @branch_no ";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 获取系统配置
        /// </summary>
        public string GetParamValue(string sys_var_id, string branchNo)
        {
            // Reads one setting value for a variable and branch. The raw result goes through
            // SIString.TryStr, so the caller gets a string rather than a database object.
            string sql = " select sys_var_value from t_sys_system where sys_var_id=@sys_var_id and branch_no = @branch_no ";
            object result = _posItemHelper.GetSingle(sql, new SQLiteParameter("@sys_var_id", sys_var_id), new SQLiteParameter("@branch_no", branchNo));
            return SIString.TryStr(result);
        }


        /// <summary>
        /// 是否存在销售记录
        /// </summary>
        public bool IsExistSaleBill(string flowNo)
        {
            // Counts matching rows in both the sale flow and the pay flow. UNION ALL keeps both
            // counts, and the outer SUM adds them, so the method is true if either table holds the
            // trimmed flow number.
            string sql = "select SUM(ifnull(SaleCOunt,0)) from (select COUNT(1) as SaleCOunt from t_rm_saleflow where trim(flow_no)=@flowNo union all select COUNT(1) as SaleCOunt from t_rm_payflow where trim(flow_no)=@flowNo) B";
            object result = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@flowNo", flowNo ?? string.Empty));
            return SIString.TryInt(result) > 0;
        }
        /// <summary>
        /// 按流水号查询是否存在销售明细
        /// </summary>
        public bool SaleFlowExists(string branchNo, string FlowNo)
        {
            // LIKE with no wildcard in the value works as a match on the whole string. FlowNo must
            // not be null, because Trim is called on it before binding.
            const string strSql = @"select count(1) from t_rm_saleflow 
                              where  flow_no like upper(@FlowNo)";
            object result = _posSaleHelper.GetSingle(strSql, new SQLiteParameter("@FlowNo",FlowNo.Trim()));
            return SIString.TryInt(result) > 0;
        }
        /// <summary>
        /// 下个流水号
        /// </summary>
        public string GetDownFlowNo(string branchNo, string FlowNo, string posID)
        {
            // Finds the next flow number after FlowNo for a branch and POS. Letters T are removed
            // on both sides and the remaining strings are compared as text. Example: "T0010"
            // becomes "0010", and the smallest larger value among "0011" and "0012" picks the row
            // for "0011".
            const string strSql = @"select flow_no from t_rm_payflow  where   branch_no =@branchNo and REPLACE(flow_no,'T','') > REPLACE(@FlowNo,'T','') 
                              and flow_no like @posID   order by replace(flow_no,'T','') ASC  limit 1   ";
            // posID is wrapped in % so that it may appear anywhere inside the flow number.
            object result = _posSaleHelper.GetSingle(strSql, new SQLiteParameter("@branchNo",branchNo),new SQLiteParameter("@FlowNo",FlowNo), new SQLiteParameter("@posID","%"+posID+"%"));
            return SIString.TryStr(result);
        }
        /// <summary>
        /// 上个流水号
        /// </summary>
        public string GetUpFlowNo(string branchNo, string FlowNo, string posID)
        {
            // Mirror of GetDownFlowNo: it keeps values smaller than FlowNo and sorts descending,
            // so LIMIT 1 yields the nearest earlier flow number.
            const string strSql = @"select flow_no from t_rm_payflow  where   branch_no =@branchNo and REPLACE(flow_no,'T','') < REPLACE(@FlowNo ,'T','')
                              and flow_no like @posID   order by replace(flow_no,'T','') desc  limit 1   ";
            object result = _posSaleHelper.GetSingle(strSql , new SQLiteParameter("@branchNo",branchNo),new SQLiteParameter("@FlowNo",FlowNo), new SQLiteParameter("@posID","%"+posID+"%"));
            return SIString.TryStr(result);
        }

        /// <summary>
        /// 获取最大销售流水号
        /// </summary>
        public string SaleFlowMax(string branchNo)
        {
            // Picks the branch's sale-flow number that sorts highest once letters T are removed.
            // It compares as text, so the widths must match for this to be the numeric maximum.
            const string strSql = @"select flow_no  flow_no from t_rm_saleflow   
                            where branch_no =@branchNo  order by replace(flow_no,'T','') desc  limit 1 ";

            object result = _posSaleHelper.GetSingle(strSql, new SQLiteParameter("@branchNo",branchNo));
            return SIString.TryStr(result);
        }
        /// <summary>
        /// 按流水号查询销售明细数据
        /// </summary>
        public DataTable GetSaleFlowData(string branchNo, string FlowNo)
        {
            // sell_way codes C, B and A are mapped to display labels, and any other code gets the
            // fallback label. The flow number is upper-cased in SQL after being trimmed in C#.
            string strSql = @"select flow_id,flow_no,branch_no,rtrim(t_rm_saleflow.item_no) as item_no,t_rm_saleflow.source_price,t_rm_saleflow.sale_price,cost_price,
                                 sale_qnty,sale_money,(case when sell_way ='C' then '赠送' when sell_way ='B' then '退货'  when sell_way ='A' then '销售' else '其他' end  ) as sell_way,t_rm_saleflow.oper_id,
                                 sale_man ,   
                                 t_rm_saleflow.oper_date,shift_no,spec_flag,pref_amt,t_rm_saleflow.in_price,
                                 ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,item_unitcode,unit_no2,unit_qty
                                from t_rm_saleflow
                                where  flow_no = upper(@FlowNo)
                                order by flow_no,flow_id";

            System.Data.DataTable dt = _posSaleHelper.GetData(strSql, new SQLiteParameter("@FlowNo", FlowNo.Trim()));
            // The full item and multi-unit tables are loaded so that each line can be enriched in
            // memory. The five extra columns are only added when the item table has rows, so
            // callers cannot rely on them otherwise.
            System.Data.DataTable dt2 = _posItemHelper.GetData("SELECT item_no, unit_no, item_name, item_subname, item_size FROM t_bd_item_info");
            System.Data.DataTable dtUnits = _posItemHelper.GetData("SELECT item_no, unit_no, unit_spec FROM t_bd_item_much_unit");
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                dt.Columns.Add("unit_no");
                dt.Columns.Add("item_name");
                dt.Columns.Add("item_subname");
                dt.Columns.Add("item_size");
                dt.Columns.Add("unit_spec");
                foreach (DataRow dr in dt.Rows)
                {
                    string strItemNo = SIString.TryStr(dr["item_no"]).Replace("'", "''");
                    // unit_no2 is the unit sold on this line. Together with item_no it selects the
                    // matching unit_spec from the multi-unit table.
                    string unit_no2 = SIString.TryStr(dr["unit_no2"]).Replace("'", "''");
                    DataRow[] foundRows = dt2.Select(string.Format("item_no='{0}'", strItemNo));
                    //重量单位规格
                    DataRow[] drUnits = dtUnits.Select(string.Format("item_no = '{0}' AND unit_no = '{1}'", strItemNo, unit_no2));
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        dr["unit_no"] = foundRows[0]["unit_no"];
                        dr["item_name"] = foundRows[0]["item_name"];
                        dr["item_subname"] = foundRows[0]["item_subname"];
                        dr["item_size"] = foundRows[0]["item_size"];
                    }
                    if (drUnits != null && drUnits.Length > 0)
                    {
                        dr["unit_spec"] = drUnits[0]["unit_spec"];
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 按流水号查询付款记录
        /// </summary>
        public DataTable GetPayFlowInfo(string branchNo, string FlowNo)
        {
            // Returns the raw payment rows of one flow number. FlowNo must be non-null, because it
            // is trimmed before binding.
            const string strSql = @"select * from t_rm_payflow 
                              where  flow_no =upper(@FlowNo) ";
            return _posSaleHelper.GetData(strSql, new SQLiteParameter("@FlowNo", FlowNo.Trim()));
        }
        public object GetPayWayName(string strPay)
        {
            // Only payment methods with pay_flag '0' are matched. The raw scalar is returned, so
            // the caller handles a missing name.
            string sql = " select pay_name from t_bd_payment_info where pay_flag ='0' and pay_way = @pay_way ";
            return _posItemHelper.GetSingle(sql, new SQLiteParameter("@pay_way", strPay));
        }

        /// <summary>
        /// 按流水号汇总销售明细
        /// </summary>
        public DataTable GetSaleFlowGather(string branchNo, string flowNo)
        {
            // Collapses a flow's lines to one row per item, with total quantity and money. Returns
            // and gifts are summed together with sales.
            string strSql = @"select item_no,SUM(sale_qnty) sale_qnty,SUM(sale_money) sale_money  
                              from t_rm_saleflow where flow_no=upper(@FlowNo)
                              group by item_no ";
            return _posSaleHelper.GetData(strSql, new SQLiteParameter("@FlowNo", flowNo.Trim()));
        }
        /// <summary>
        /// 查询数据库最小日期
        /// </summary>
        public DateTime GetMinDate()
        {
            // MIN over the pay flow gives the earliest recorded oper_date. DateTime.Now is passed
            // to SIString.TryDateTime as the fallback for an empty table.
            string sql = " select min(oper_date) from t_rm_payflow ";
            object result = _posSaleHelper.GetSingle(sql);
            return SIString.TryDateTime(result, DateTime.Now);
        }
        
        /// <summary>
        /// 获取PLU快捷键
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemKey()
        {
            // Inner join through WHERE, with trimmed item numbers on both sides, so PLU keys whose
            // item is missing from t_bd_item_info do not appear.
            string sql = @"SELECT t_sys_plukey.item_no,t_bd_item_info.item_name,t_sys_plukey.plu_key,t_sys_plukey.memo from t_sys_plukey,t_bd_item_info
                              WHERE trim(t_bd_item_info.item_no) =trim(t_sys_plukey.item_no) ";
            return _posItemHelper.GetData(sql);
        }

        /// <summary>
        /// 获取PLU快捷键
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemKey(string branch_no, string orderBy, bool isNoComponent)
        {
            string sql = "";
            string strSql = string.Empty;
            // The ORDER BY text is chosen first and appended last, after the optional component
            // filter. This keeps ORDER BY at the end of the statement.
            switch (orderBy)
            {
                case "名称":
                    strSql = " order by t_bd_item_info.item_name ";
                    break;
                case "价格":
                    strSql = " order by ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) ";
                    break;
                default:
                    strSql = " order by t_bd_item_info.item_no ";
                    break;
            }

            // t_sys_plukey is joined by comma, and the left joins attach to t_bd_item_info. Each
            // key row therefore gets the branch price and unit name of its item, with the same
            // fallbacks as the item lists.
            sql = @"SELECT t_sys_plukey.item_no,t_bd_item_info.item_name,t_sys_plukey.plu_key,t_sys_plukey.memo,
                              ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                              ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) * 1.0 as sale_price
                              from t_sys_plukey,t_bd_item_info
                              left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                              WHERE trim(t_bd_item_info.item_no) =trim(t_sys_plukey.item_no) ";
            if (isNoComponent)
            {
                sql += @" AND trim(t_bd_item_info.item_no) not in ( SELECT  t_bd_item_element.item_no FROM t_bd_item_element WHERE ( t_bd_item_element.branch_no = @branch_no
                             AND ( trim(t_bd_item_element.comb_item_no) IN ( SELECT trim(item_no) FROM t_bd_item_info WHERE t_bd_item_info.combine_sta = 'A' ))))";
            }
            sql += strSql;

            SQLiteParameter[] parameters = {
					new SQLiteParameter("@branch_no",branch_no)
            };
            return _posItemHelper.GetData(sql, parameters);
        }
         

        /// <summary>
        /// 下载PLU快捷键
        /// </summary>
        /// <param name="listKey"></param>
        /// <returns></returns>
        public int SetItemKey(List<t_sys_plukey> listKey)
        {
            // Replaces all PLU keys with the given list and returns the sum of the per-row insert
            // results. An empty list clears the table and returns 0.
            string strSql = @"INSERT INTO t_sys_plukey(item_no,item_name,plu_key,memo)
                              VALUES(@item_no,@item_name,@plu_key,@memo) ";
            // The delete runs before any insert, so the table holds exactly the list's rows once
            // every insert succeeds.
            _posItemHelper.ExecuteSql(@"DELETE FROM t_sys_plukey");
            int count = 0;
            try
            {
                foreach (t_sys_plukey pkey in listKey)
                {
                    // @plu_key is bound and written to the plu_key column by the insert statement.
                    SQLiteParameter[] PlukeyPara = { 
						new SQLiteParameter("@item_no", pkey.item_no),
                        new SQLiteParameter("@item_name", pkey.item_name),
                        new SQLiteParameter("@plu_key", pkey.plu_key),
                        new SQLiteParameter("@memo", pkey.memo)};
                    count += _posItemHelper.ExecuteSql(strSql, PlukeyPara);
                }
            }
            catch (System.Exception E)
            {
                throw E;
            }
            return count;
        }

        /// <summary>
        /// 累计一次钱箱流水
        /// </summary>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            try
            {
                // Only the date part is formatted, so every call on the same day targets the same
                // row.
                string operDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                string sql = @" select count(1) from t_rm_opendrawer_number 
                                    where oper_date = @oper_date and cashier_id = @cashier_id";
                object result = _posSaleHelper.GetSingle(sql,
                    new SQLiteParameter("@oper_date", operDate),
                    new SQLiteParameter("@cashier_id", cashierId));
                // A count of 0 means the first opening of the day, so a row is created with number
                // 1. Otherwise the existing row is incremented in place.
                if (SIString.TryInt(result) == 0)
                {
                    sql = "Insert into t_rm_opendrawer_number (oper_date,cashier_id,number) Values (@oper_date, @cashier_id, 1)";
                }
                else
                {
                    sql = "Update t_rm_opendrawer_number set number = number + 1  where oper_date = @oper_date and cashier_id = @cashier_id";
                }
                // The same date is used here, so the check and the write refer to one day.
                _posSaleHelper.ExecuteSql(sql,
                  new SQLiteParameter("@oper_date", operDate),
                  new SQLiteParameter("@cashier_id", cashierId));
            }
            catch (System.Exception E)
            {
                throw E;
            }
        }
    }
}
