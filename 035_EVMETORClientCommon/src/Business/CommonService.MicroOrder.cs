/*
 * Reads and updates scan-code orders held in the local table t_u_tmp_orderdish_qu, plus a parallel
 * KB table, for a client that may run on SQLite or on another database. Each order list is built
 * from SQL written in SQLite dialect and adjusted by plain text replacement (ifnull to coalesce,
 * and the date expressions) when ClientConfig.Current.IsSqlite is false. The SQL is run through
 * _localDbHelper, and the rows are turned into models by a DataTable-to-JSON round trip, then
 * given their dish lines and renumbered memos. The update methods move an order between the sets
 * those queries select, through ch_state ('0', '1', '4'), ch_billno_old, ch_print and status. Each
 * value formatted into SQL text here has its single quotes doubled first, and most methods catch
 * and log exceptions, then return false, 0 or whatever result was built so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using System.Data.Common;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Core;
using System.Linq;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// 公共服务类
    /// </summary>
    public partial class CommonService
    {
        #region 扫码点单

        /// <summary>
        /// Returns the rows with ch_print 'N' or 'O' and ch_state '0', collapsed by DISTINCT to one
        /// row per distinct set of header columns, each with its dish lines attached. NumAmount
        /// sums ((num_num - num_back) * num_price + num_price_add) * int_discount * 0.01 over all
        /// rows of the bill for the configured branch. For example, num_num 3, num_back 1,
        /// num_price 10, num_price_add 2 and int_discount 90 give (2 * 10 + 2) * 90 * 0.01 = 19.8.
        /// </summary>
        public IList<UTmpOrderdishQuModel> GetMircroNewOrder()
        {
            // Stays null if the query or deserialization throws. If a later dish lookup throws,
            // the orders already built are returned, and the remaining ones have no dish list set.
            IList<UTmpOrderdishQuModel> result = null;
            try
            {
                // In the SQLite form, datetime(a.dt_operdate) normalises the stored time to
                // SQLite's 'YYYY-MM-DD HH:MM:SS' text. '{0}' is left as a placeholder for
                // string.Format below, so the text must not contain any other braces.
                string selectSql = @"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          '小程序扫码单' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          datetime(a.dt_operdate) AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw聚合pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount
                                          FROM t_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='0'";
                // On the other database the whole text is swapped for a copy that reads
                // a.dt_operdate directly. The two copies must be kept in step, because a column
                // added to only one of them appears only on that database.
                if (!ClientConfig.Current.IsSqlite)
                {
                    selectSql = @"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          '小程序扫码单' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          a.dt_operdate AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw聚合pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount
                                          FROM t_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='0'";
                // A blanket text replacement: every ifnull, including the one nested inside the
                // NumAmount sum, becomes coalesce, which takes the same two arguments here.
                selectSql = selectSql.Replace("ifnull", "coalesce");

                }
                // Formatting runs after the dialect rewrite, so the branch number is not touched
                // by it. A null BranchNo becomes an empty string, which then matches only rows
                // whose ch_branchno is empty.
                selectSql = string.Format(selectSql, (ClientConfig.Current.BranchNo ?? string.Empty).Replace("'", "''"));
                // The DataTable goes to JSON and back so that Json.NET matches each column alias
                // (Billno, Tableno, NumAmount and so on) to the model property of that name. A
                // column with no matching property is ignored, but a value that cannot convert to
                // its property type makes deserialization throw.
                DataTable result_dt = _localDbHelper.ExecuteQueryAsDataTable(selectSql, CommandType.Text);
                //将DataTable序列化成 String
                string tab_String = JsonConvert.SerializeObject(result_dt);

                //再將 result_String 反序列化
                result = JsonConvert.DeserializeObject<IList<UTmpOrderdishQuModel>>(tab_String);
                //递增Memo实体
                int memoCount = 0;
                // memoCount is declared outside this loop, so memo numbering runs on across orders
                // instead of restarting for each one.
                foreach (UTmpOrderdishQuModel order in result)
                {
                    //查询订单的菜品
                    order.OrderDishList = GetOrderDishByBillNo(order.Billno, ClientConfig.Current.BranchNo);
                    // Every dish returned by GetOrderDishByBillNo must have a non-null Memo, or
                    // the inner loop throws and the remaining orders keep no dish list.
                    foreach (OrderDishModel orderDish in order.OrderDishList)
                    {//递增Memo实体
                        foreach (OrderDishMemoModel memo in orderDish.Memo)
                        {
                            // For example, order A has two dishes with 2 and 1 memos, and order B
                            // has one dish with 1 memo. IntPmId then becomes 1, 2 and 3 in A and 4
                            // in B, so each memo in the returned set has a distinct number.
                            memoCount++;
                            // Each memo is tied back to its dish by copying the dish's IntId.
                            memo.IntId = orderDish.IntId;
                            memo.IntPmId = memoCount;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
            }

            return result;
        }
        /// <summary>
        /// 通过线下单号，返回扫码单（只有线上付款才能补号，目前定的id为B4）
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns>返回扫码单</returns>
        public UTmpOrderdishQuModel GetUTmpOrderdishQuByOldBillNo(string billNo)
        {
            UTmpOrderdishQuModel result = null;
            try
            {
                // Finds the order by ch_billno_old, the column CheckMircroOrderDishQu writes.
                // Unlike the list queries there is no ch_state or ch_print filter, so an order in
                // any state is found. Both values are formatted into the SQLite text first, and
                // the dialect rewrite below runs on the finished string.
                string selectSql = string.Format(@"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          '小程序扫码单' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          datetime(a.dt_operdate) AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw聚合pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{1}'),0) as NumAmount
                                          FROM t_u_tmp_orderdish_qu a
                                          where ch_billno_old='{0}'", (billNo ?? string.Empty).Replace("'", "''"), (ClientConfig.Current.BranchNo ?? string.Empty).Replace("'", "''"));
                if (!ClientConfig.Current.IsSqlite)
                {
                    // As in the list query, ifnull is rewritten and the datetime() wrapper is
                    // dropped for this database.
                    selectSql = selectSql.Replace("ifnull", "coalesce").Replace("datetime(a.dt_operdate)", "a.dt_operdate");

                }
                // Rows are deserialized through the same DataTable-to-JSON round trip as in
                // GetMircroNewOrder.
                DataTable result_dt = _localDbHelper.ExecuteQueryAsDataTable(selectSql, CommandType.Text);
                //将DataTable序列化成 String
                string tab_String = JsonConvert.SerializeObject(result_dt);

                //再將 result_String 反序列化
                List<UTmpOrderdishQuModel> ordList = JsonConvert.DeserializeObject<List<UTmpOrderdishQuModel>>(tab_String);
                // When several distinct header rows share this offline bill number, only the first
                // is used. When no row matches, FirstOrDefault gives null, and null is what the
                // method returns.
                result = ordList.FirstOrDefault();
                //递增Memo实体
                int memoCount = 0;
                //查询订单的菜品
                result.OrderDishList = GetOrderDishByBillNo(result.Billno, ClientConfig.Current.BranchNo);
                // Memo numbering here starts at 1, because only this single order is numbered.
                foreach (OrderDishModel orderDish in result.OrderDishList)
                {//递增Memo实体
                    foreach (OrderDishMemoModel memo in orderDish.Memo)
                    {
                        memoCount++;
                        memo.IntId = orderDish.IntId;
                        memo.IntPmId = memoCount;
                    }
                }
            }
            catch (System.Exception err)
            {
                // The returned value is whatever result held when the exception occurred.
                Logger.Error(err, true);
            }

            return result;
        }

        /// <summary>
        /// 获取微信当日订单
        /// </summary>
        /// <param name="queryDate"></param>
        /// <returns></returns>
        public IList<UTmpOrderdishQuModel> GetMircroDoOrder(string queryDate)
        {
            IList<UTmpOrderdishQuModel> result = null;
            try
            {
                // Lists orders whose ch_state is not '0' and whose operation day equals queryDate,
                // with no ch_print filter. queryDate must have the '%Y-%m-%d' shape (four-digit
                // year, two-digit month and day, dashes), since the comparison is plain text
                // equality. On SQLite the day comes from the operdate column shifted to local
                // time. Paymode is the constant 'ZW' on every row, and Operdate is read without
                // datetime() on both databases.
                string selectSql = string.Format(@"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          '小程序扫码单' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          a.dt_operdate AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          'ZW' AS Paymode,--付款方式：0(餐到付款),1储值卡付款,2微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{1}'),0) as NumAmount
                                          FROM t_u_tmp_orderdish_qu a
                                          where  ch_state<>'0' and strftime('%Y-%m-%d',operdate,'localtime')='{0}'", (queryDate ?? string.Empty).Replace("'", "''"), (ClientConfig.Current.BranchNo ?? string.Empty).Replace("'", "''"));
                if (!ClientConfig.Current.IsSqlite)
                {
                    // On the non-SQLite path the SQLite date expression is swapped, text for text,
                    // for to_char on a.dt_operdate. The match is exact, so any change to the strftime text above
                    // must be mirrored here or the replacement will not happen.
                    selectSql = selectSql.Replace("ifnull", "coalesce").Replace("strftime('%Y-%m-%d',operdate,'localtime')", "to_char(a.dt_operdate,'YYYY-MM-DD')");

                }
                // Rows are turned into models the same way as in the other list queries.
                DataTable result_dt = _localDbHelper.ExecuteQueryAsDataTable(selectSql, CommandType.Text);
                //将DataTable序列化成 String
                string tab_String = JsonConvert.SerializeObject(result_dt);

                //再將 result_String 反序列化
                result = JsonConvert.DeserializeObject<IList<UTmpOrderdishQuModel>>(tab_String);
                //递增Memo实体
                int memoCount = 0;
                // As in GetMircroNewOrder, IntPmId keeps counting across all orders of the day.
                foreach (UTmpOrderdishQuModel order in result)
                {
                    //查询订单的菜品
                    order.OrderDishList = GetOrderDishByBillNo(order.Billno, ClientConfig.Current.BranchNo);
                    foreach (OrderDishModel orderDish in order.OrderDishList)
                    {//递增Memo实体
                        foreach (OrderDishMemoModel memo in orderDish.Memo)
                        {
                            memoCount++;
                            memo.IntId = orderDish.IntId;
                            memo.IntPmId = memoCount;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                // Any result already deserialized is still returned after logging.
                Logger.Error(err, true);
            }

            return result;
        }

        /// <summary>
        /// 确认微点点菜单
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        public bool CheckMircroOrderDishQu(UTmpOrderdishQuModel order)
        {
            try
            {
                // Moves every row of the bill to ch_state '1' and stores the offline bill number.
                // This takes the order out of GetMircroNewOrder's set and into GetMircroDoOrder's,
                // and makes it findable by GetUTmpOrderdishQuByOldBillNo. A null Billnoold is
                // stored as an empty string.
                string sql = string.Format(@"update t_u_tmp_orderdish_qu set ch_state='1',ch_billno_old='{0}' where ch_billno='{1}'", (order.Billnoold ?? string.Empty).Replace("'", "''"), (order.Billno ?? string.Empty).Replace("'", "''"));
                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                // True when at least one row of the bill was updated; an unknown bill number gives
                // false without an exception.
                return result > 0;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                // A database failure is reported the same way as an unknown bill: false.
                return false;
            }
        }

        /// <summary>
        /// 修改扫码单状态为线上
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool CheckMircroSMBillState(UTmpOrderdishQuModel order)
        {
            try
            {
                // Counts the bill's rows whose ch_print is 'N' or NULL and whose status is not
                // '2', and true means at least one such row exists. A row with NULL status is not
                // counted, because NULL != '2' is not true in SQL.
                string sql = string.Format(@"select count(1) from  t_u_tmp_orderdish_qu where ch_billno='{1}' and ifnull(ch_print,'N')= 'N' and  status != '2'", order.Billnoold, (order.Billno ?? string.Empty).Replace("'", "''"));
                if (!ClientConfig.Current.IsSqlite)
                {
                    // Only ifnull needs rewriting here; this query has no date expression.
                    sql = sql.Replace("ifnull", "coalesce");

                }
                object result = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                // Convert.ToInt32 turns a null scalar into 0, which gives false.
                return Convert.ToInt32(result) > 0;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }

        /// <summary>
        /// 设置未部份付款的扫码单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool CheckMircroMOBillQu(UTmpOrderdishQuModel order)
        {
            try
            {
                // Marks every row of the bill with ch_upflag 'Y', status '2' and ch_print 'Y'.
                // After this, CheckMircroSMBillState returns false for the bill, because both of
                // its conditions now fail. GetMircroNewOrder and GetNewMicroNum also stop listing
                // it, since ch_print is no longer 'N' or 'O'.
                string sql = string.Format(@"update t_u_tmp_orderdish_qu set ch_upflag = 'Y', status = '2' , ch_print = 'Y' where ch_billno='{1}'", order.Billnoold, (order.Billno ?? string.Empty).Replace("'", "''"));
                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                // True when at least one row of the bill was changed.
                return result > 0;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }

        /// <summary>
        /// 反审核微点点菜单
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        public bool BackCheckMircroOrderDishQu(UTmpOrderdishQuModel order)
        {
            try
            {
                // Undoes CheckMircroOrderDishQu by setting ch_state back to '0' and emptying
                // ch_billno_old. The order reappears in GetMircroNewOrder's list if its ch_print
                // is still 'N' or 'O', and GetUTmpOrderdishQuByOldBillNo can no longer find it by
                // the old number.
                string sql = string.Format(@"update t_u_tmp_orderdish_qu set ch_state='0',ch_billno_old='' where ch_billno='{0}' ", (order.Billno ?? string.Empty).Replace("'", "''"));
                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                // False means no row has this bill number, or the update failed.
                return result > 0;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }

        /// <summary>
        /// 设置未部份付款的扫码单
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        public bool CheckMricroMOBillQu(UTmpOrderdishQuModel order)
        {
            try
            {
                // Runs the same update text as CheckMircroMOBillQu, with the same effect on the
                // pending list and the online-state check.
                string sql = string.Format(@"update t_u_tmp_orderdish_qu set ch_upflag = 'Y', status = '2' , ch_print = 'Y' where ch_billno='{1}'", order.Billnoold, (order.Billno ?? string.Empty).Replace("'", "''"));
                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                return result > 0;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }


        /// <summary>
        /// 判断是否存在取消微点点菜单状态
        /// </summary>
        /// <param name="billnoArry">订单号 多个以逗号分隔  如'1','2'</param>
        /// <returns>true  存在   false 不存在</returns>
        public bool IsExistsCancelOrder(string billnoArry)
        {
            try
            {
                string sql = string.Empty;
                // Matches rows of any listed bill with ch_state '4', the state CancelMicroOrder
                // writes. Because the list goes through QuoteBillnoList, quoted and bare entries
                // both work. A null or empty argument becomes in (''), which matches only rows
                // whose ch_billno is empty.
                sql = string.Format(@"select count(0) from t_u_tmp_orderdish_qu where ch_billno in ({0}) and ch_state = '4'", QuoteBillnoList(billnoArry));

                object result = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                // Any count above zero means at least one row of a listed bill is cancelled. A
                // failure is logged and reported as false, the same as none found.
                return result.TryInt() > 0 ? true : false;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }

        /// <summary>
        /// 将逗号分隔的单号列表转换为带引号的SQL字面量列表
        /// </summary>
        private static string QuoteBillnoList(string billnoArry)
        {
            // Each comma-separated entry is trimmed. If it is already wrapped in single quotes,
            // the wrapper is removed and doubled quotes inside are undone, and then the value is
            // escaped and wrapped again. For example, "'A1', B'2 ,'C''3'" becomes
            // 'A1','B''2','C''3'. An entry cannot itself contain a comma, since the split happens
            // before any quote handling.
            string[] items = (billnoArry ?? string.Empty).Split(',')
                .Select(s => s.Trim())
                .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s)
                .Select(s => "'" + s.Replace("'", "''") + "'")
                .ToArray();
            // A null input still yields one '' entry, so the in list is never empty.
            return string.Join(",", items);
        }

        /// <summary>
        /// 取消微点菜单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <returns></returns>
        public bool CancelMicroOrder(IList<UTmpOrderdishQuModel> orderList)
        {
            try
            {
                // Keys are the SQL texts and values are parameter arrays, null for the updates
                // added here. The whole batch goes to _localDbHelper in a single ExecuteNonQuery
                // call at the end, so nothing is sent unless every order was prepared.
                IDictionary<string, DbParameter[]> dic = new Dictionary<string, DbParameter[]>();
                int tongbu = 0;
                string yushenghui = string.Empty;
                foreach (UTmpOrderdishQuModel order in orderList)
                {
                    // Each statement is left-padded with tongbu spaces, the order's position in
                    // the list: no space for the first, one for the second, and so on. This keeps
                    // every key different even when two orders share a Billno; a repeated key
                    // would make Dictionary.Add throw and the cancel return false. The update sets
                    // ch_state '4', which IsExistsCancelOrder looks for, and isUserCancel '6'.
                    string sql = "".PadLeft(tongbu, ' ') + string.Format(@"update t_u_tmp_orderdish_qu set ch_state='4', isUserCancel = '6' where ch_billno='{0}'", (order.Billno ?? string.Empty).Replace("'", "''"));
                    dic.Add(sql, null);
                    // Only paid orders with Paymode "1" (after trimming) get extra statements from
                    // GetCancelSql, which receives the same dictionary and position and may add to
                    // it. On a paid order a null Paymode throws, and the method returns false.
                    if(order.IfPay && order.Paymode.Trim().Equals("1"))
                    {
                        //会员取消订单时需返回会员消费金额
                        var bResult = _uTmpOrderdishQuService.GetCancelSql(tongbu, order, ClientConfig.Current.BranchNo, Singleton<OperatorModel>.Instance.VchOperID, dic, ref yushenghui);
                        // A false from GetCancelSql ends the method before anything runs, so no
                        // order in the list is cancelled, including the earlier ones.
                        if (!bResult)
                        {
                            return false;
                        }
                    }
                    // tongbu is incremented only after GetCancelSql, so that call sees the same
                    // position as the order's own update.
                    tongbu++;
                }

                // With an empty orderList the dictionary is empty, and the result is whatever
                // ExecuteNonQuery returns for an empty batch.
                bool result = _localDbHelper.ExecuteNonQuery(dic);
                return result;
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                return false;
            }
        }

        /// <summary>
        /// 获取要审核的微点菜单数量
        /// </summary>
        /// <returns></returns>
        public int GetNewMicroNum()
        {
            try
            {
                // Counts the DISTINCT rows under the same pending filter as GetMircroNewOrder
                // (ch_print 'N' or 'O', ch_state '0'). The column list differs slightly from that
                // method's: Paymode is the constant 'ZW' and Operdate is read without datetime().
                // So the number is the count of distinct header rows under this list.
                string sql = @"select count(1) as orderNum From (SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          '小程序扫码单' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          a.dt_operdate AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          'ZW' AS Paymode,--付款方式：0(餐到付款),1储值卡付款,2微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount
                                          FROM t_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='0') T";
                if (!ClientConfig.Current.IsSqlite)
                {
                    // Same blanket ifnull-to-coalesce rewrite as in the list queries.
                    sql = sql.Replace("ifnull", "coalesce");
                }
                object itemDic = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                if (itemDic != null)
                {
                    // A null or empty scalar counts as 0; otherwise the text form of the count is
                    // parsed as an int.
                    return string.IsNullOrEmpty(itemDic.ToString()) ? 0 : Convert.ToInt32(itemDic.ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch (System.Exception err)
            {
                Logger.Error(err, true);
                // A failure gives the same answer as no pending orders.
                return 0;
            }
        }


        /// <summary>
        /// 根据单号查询点菜明细
        /// </summary>
        /// <param name="billno">单号</param>
        /// <returns></returns>
        private IList<OrderDishModel> GetOrderDishByBillNo(string billno, string branchNo)
        {
            // Reads every row of the bill, one per dish line, and maps each column alias onto the
            // OrderDishModel property of that name. The ifnull defaults turn missing flags into
            // 'N', missing amounts into 0.00, and missing memo text and daySeq into ''. There is
            // no ch_branchno condition, so the bill's rows from any branch are included.
            string orderDishDishSelectSql = string.Format(@"select ch_billno as ChBillno,
	                                       ch_tableno as ChTableno,
                                           ch_memberno AS VchMemberno,
	                                       int_id as IntId,
	                                       ch_dishno as ChDishno,
	                                       vch_spec as VchSpec,
	                                       num_num as NumNum,
	                                       num_back as NumBack,
	                                       num_price as NumPrice,
	                                       num_price_org as NumPriceOrg,
	                                       num_price_add as NumPriceAdd,
	                                       int_discount as IntDiscount,
	                                       ch_consult as ChConsult,
	                                       ch_suitflag as ChSuitflag,
	                                       ch_suitno as ChSuitno,
	                                       ifnull(ch_specialflag,'N') as ChSpecialflag,
	                                       ifnull(ch_faviurable,'N') as ChFaviurable,
	                                       ch_presentflag as ChPresentflag,
	                                       ch_hungflag as ChHungflag,
	                                       vch_operID as VchOperID,
	                                       dt_operdate as DtOperdate,
	                                       vch_computer as VchComputer,
	                                       ch_payno as ChPayno,
	                                       wirless_no as WirlessNo,
	                                       Vch_Orspe as VchOrspe,
	                                       Ch_Ordishno as ChOrdishno,
	                                       Ch_Saveflag as ChSaveflag,
	                                       Ch_Alreadypay as ChAlreadypay,
	                                       Parent_Flowid as ParentFlowid,
	                                       Ch_Upflag as ChUpflag,
	                                       Int_Suititem as IntSuititem,
	                                       ifnull(Num_Price_Add_Suit,0.00) as NumPriceAddSuit,
	                                       Ch_Dishflag as ChDishflag,
	                                       Vch_Table_Print as VchTablePrint,
	                                       Ch_Hand as ChHand,
	                                       Ch_Orderstate as ChOrderstate,
	                                       Dt_Orderdate as DtOrderdate,
	                                       Vch_Chktext as VchChktext,
	                                       num_amount as NumAmount,
	                                       Ch_Specialflag_M as ChSpecialflagM,
	                                       Int_Oldid as IntOldid,
	                                       ifnull(Num_Changamt,0.00) as NumChangamt,
	                                       Ch_Mcountflag as ChMcountflag,
	                                       Num_Mcount as NumMcount,
	                                       ifnull(Ch_Allowanceflag,'N') as ChAllowanceflag,
	                                       Ch_Allowanceno as ChAllowanceno,
	                                       Num_Allowance as NumAllowance,
                                           ifnull(vch_dish_memo,'') as DishMemo ,--做法备注
                                           ifnull(daySeq,'') as DaySeq,
                                           ch_billno_old as Billnoold, --线下单号
                                           ch_getfoodno as Getfoodno --取餐号
	                                     from t_u_tmp_orderdish_qu WHERE ch_billno='{0}'", (billno ?? string.Empty).Replace("'", "''"));
            // Only the dialect rewrite; the column list is the same on both databases.
            if (!ClientConfig.Current.IsSqlite)
            {
                orderDishDishSelectSql = orderDishDishSelectSql.Replace("ifnull", "coalesce");

            }
            // There is no try block here, so a query failure reaches the caller, where it ends
            // that caller's loop over orders.
            IList<OrderDishModel> result = _localDbHelper.ExecuteQueryAsListWithMapper<OrderDishModel>(orderDishDishSelectSql, CommandType.Text);
            // The as cast yields null when the mapper returns an IList that is not a
            // List<OrderDishModel>, and GetMircroOrderDish then receives that null.
            List<OrderDishModel> result_ = result as List<OrderDishModel>;

            // Callers get the list that _uTmpOrderdishQuService.GetMircroOrderDish builds from
            // these rows and the bill number, not the raw query result. The memo loops iterate
            // that list.
            IList<OrderDishModel> result_1 = _uTmpOrderdishQuService.GetMircroOrderDish(result_, billno);
            return result_1;
        }

        public bool CheckNewMircroOrder(IList<UTmpOrderdishQuModel> orderList)
        {
            bool bResult = false;
            try
            {
            }
            catch (Exception err)
            {
                Logger.Error(err, true);
            }
            return bResult;
        }
        #endregion
        #region 快点

        public IList<UTmpOrderdishQuModel> GetKbNewOrder()
        {
            IList<UTmpOrderdishQuModel> result = null;
            // With KB disabled in ClientConfig, the method returns an empty list without touching
            // the database, so callers get an empty list rather than null.
            if (!ClientConfig.Current.EnableKB)
            {
                return result = new List<UTmpOrderdishQuModel>() { };
            }
            try
            {
                // Same shape as GetMircroNewOrder, but reads t_kb_u_tmp_orderdish_qu with BillType
                // 'KB' and one extra column. num_disamt is defaulted and negated, so a stored 5
                // reads as -5 and NULL reads as 0.
                string selectSql = @"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          'KB' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          datetime(a.dt_operdate) AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw聚合pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount,
                                          -ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='0'";
                if (!ClientConfig.Current.IsSqlite)
                {
                    // A full copy without datetime(); both KB copies must change together, like
                    // the pair in GetMircroNewOrder.
                    selectSql = @"SELECT DISTINCT 
                                          a.ch_billno AS Billno,
                                          orderno AS Orderno,
                                          orderno AS FullOrderno, -- 完整的orderno
                                          'KB' as  BillType ,
                                          ch_memberno AS ChMemberno,
                                          ifnull(a.ch_tableno,'') AS Tableno,
                                          (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno ) as TableName ,
                                          a.vch_operID AS Operid,
                                          a.dt_operdate AS Operdate,
                                          ifnull( mobile,'') AS Mobile,
                                          Note, 
                                          people AS People,--人数
                                          ifnull(contact,'') AS Contact,--联系人
                                          vch_address AS Address,--地址
                                          diningtime AS Diningtime,--送餐时间
                                          ifnull(ch_payflag,'N') AS Payflag,--付款标识
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw聚合pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount,
                                          -ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='0'";
                    // Every ifnull, including the ones in NumAmount and num_disamt, becomes
                    // coalesce.
                    selectSql = selectSql.Replace("ifnull", "coalesce");

                }
                // The branch number is formatted in after the rewrite, and a null BranchNo becomes
                // an empty string.
                selectSql = string.Format(selectSql, (ClientConfig.Current.BranchNo ?? string.Empty).Replace("'", "''"));
                DataTable result_dt = _localDbHelper.ExecuteQueryAsDataTable(selectSql, CommandType.Text);
                //将DataTable序列化成 String
                string tab_String = JsonConvert.SerializeObject(result_dt);
                //再將 result_String 反序列化
                result = JsonConvert.DeserializeObject<IList<UTmpOrderdishQuModel>>(tab_String);
                //递增Memo实体
                int memoCount = 0;
                // Memo numbering runs on across all KB orders. The dish lines come from
                // GetKbOrderDishByBillNo, which takes only the bill number.
                foreach (UTmpOrderdishQuModel order in result)
                {
                    //查询订单的菜品
                    order.OrderDishList = GetKbOrderDishByBillNo(order.Billno);
                    foreach (OrderDishModel orderDish in order.OrderDishList)
                    {//递增Memo实体
                        foreach (OrderDishMemoModel memo in orderDish.Memo)
                        {
                            memoCount++;
                            memo.IntId = orderDish.IntId;
                            memo.IntPmId = memoCount;
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                // Orders deserialized before the failure are still returned, possibly without
                // their dish lists.
                Logger.Error(err, true);
            }
            return result;
        }
        #endregion
    }
}
