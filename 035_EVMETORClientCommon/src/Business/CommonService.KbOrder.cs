/*
 * Reads and updates the local t_kb_u_tmp_orderdish_qu table, where each bill is stored as several
 * rows that share ch_billno, and holds a few static database-password and Base64 helpers. The
 * loader methods write SQLite-flavoured SQL. When ClientConfig.Current.IsSqlite is false they
 * rewrite it with string replacements. Each runs it through _localDbHelper, maps the rows to
 * UTmpOrderdishQuModel, and attaches dish lists from GetKbOrderDishByBillNo. The state methods
 * change ch_state, refund flags and offline bill links on the same rows. Single values are escaped
 * by EscapeSqlLiteral, but the billNos lists for IN clauses are inserted exactly as the caller
 * supplies them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EVMETOR.Core.Data;
using System.Data;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using EVMETOR.Middleware;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Win;
using EVMETOR.Middleware.Data;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Client.Common.Business
{
    public partial class CommonService
    {
        /// <summary>
        /// 获取所有协议的单
        /// </summary>
        /// <returns></returns>
        public IList<UTmpOrderdishQuModel> GetOnlineApprovedKbOrder()
        {
            // Stays null only if the query or mapping throws before the assignment; in that case
            // the caller gets null rather than an empty list.
            IList<UTmpOrderdishQuModel> onlineApprovedKBOrder = null;
            if (!ClientConfig.Current.EnableKB)
            {
                // With the feature switched off, no query runs and callers get an empty list, so
                // they can iterate the result without a null check.
                return onlineApprovedKBOrder = new List<UTmpOrderdishQuModel>();
            }
            try
            {
                // Picks out bills with ch_state '9' whose ch_print is 'N' or 'O'. DISTINCT folds
                // the per-dish rows of one bill into one header row. NumAmount sums ((num_num -
                // num_back) * num_price + num_price_add) * int_discount * 0.01 over the bill's
                // rows for the configured branch. For example, 3 ordered, 1 returned, price 10,
                // add-on 2 and discount 90 gives (2*10+2)*0.9 = 19.8. num_disamt is returned
                // negated.
                string sql = @"SELECT DISTINCT 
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
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw思迅pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount,-ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='9'";
                // The non-SQLite text has the same columns, but dt_operdate is read directly
                // without SQLite's datetime() wrapper.
                if (!ClientConfig.Current.IsSqlite)//SQLserver语法兼容
                {
                    sql = @"SELECT DISTINCT 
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
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw思迅pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{0}'),0) as NumAmount,  -ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where ch_print in ('N','O') and ch_state='9'";

                    // A plain text swap, so every "ifnull" in the statement, including those
                    // inside the subquery, becomes coalesce.
                    sql = sql.Replace("ifnull", "coalesce");
                }
                // Replace is used instead of string.Format, so every "{0}" in whichever statement
                // was chosen gets the escaped branch number.
                sql = sql.Replace("{0}", EscapeSqlLiteral(ClientConfig.Current.BranchNo));
                var kbDataTable = _localDbHelper.ExecuteQueryAsDataTable(sql);
                // The DataTable is serialized to a JSON array of row objects and read back as
                // models. Column aliases such as Billno and NumAmount therefore have to match the
                // model's property names for the values to land.
                string jsonString = JsonConvert.SerializeObject(kbDataTable);
                onlineApprovedKBOrder = JsonConvert.DeserializeObject<IList<UTmpOrderdishQuModel>>(jsonString);

                // The counter is declared outside the order loop, so memo ids run on across all
                // bills in the result. For example, two memos on bill A get 1 and 2, and one memo
                // on bill B gets 3.
                int orderDishMemoIntPmId = 0;   // orderDishMemo car的intPmId 递增。
                foreach (var utmpOrderdishQu in onlineApprovedKBOrder)
                {
                    // Each header row triggers its own dish query, so one bill costs one extra
                    // round trip plus whatever GetMircroOrderDish does.
                    utmpOrderdishQu.OrderDishList = GetKbOrderDishByBillNo(utmpOrderdishQu.Billno);

                    foreach (var orderDish in utmpOrderdishQu.OrderDishList)
                    {
                        // Each memo takes its dish's IntId as a link back to the dish, plus a
                        // fresh sequential IntPmId. The loop assumes every dish has a non-null
                        // Memo collection.
                        foreach (var orderDishMemo in orderDish.Memo)
                        {
                            orderDishMemoIntPmId++;
                            orderDishMemo.IntId = orderDish.IntId;
                            orderDishMemo.IntPmId = orderDishMemoIntPmId;
                        }
                    }
                }


            }
            catch (Exception ex)
            {

                // Exceptions are only logged. The method then returns whatever had been built so
                // far, which may be null or a list whose later bills lack dishes.
                Logger.Error(ex);
            }
            return onlineApprovedKBOrder;
        }

        /// <summary>
        /// 根据旧的Billno 查询协议单
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public UTmpOrderdishQuModel GetKbUTmpOrderdishQuByOldBillNo(string billNo)
        {
            // Returns null when nothing matches or when any step throws; both cases go through the
            // catch below.
            UTmpOrderdishQuModel kbUTmpOrderdishQu = null;
            try
            {
                // Looks up by ch_billno_old, the offline bill number, rather than by ch_billno,
                // and also returns ch_payno as Payno. The NumAmount subquery here sums every row
                // with that ch_billno_old, without the branch filter the other loaders use.
                string sql = string.Format(@"SELECT DISTINCT 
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
                                          ch_paymode AS Paymode,--付款方式：0(餐到付款),zw思迅pay微信,wx微信付款
                                          ifnull(ch_wxpayno,'') AS Wxpayno,
                                          ch_state as State,
                                          daySeq as DaySeq,
                                          ch_getfoodno as Getfoodno, --取餐号
                                          ch_billno_old as Billnoold, --线下单号
                                          ch_payno as Payno,
                                          ifnull((select sum(((num_num - num_back)*num_price + ifnull(num_price_add,0))*int_discount*0.01)
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno_old = '{0}'),0) as NumAmount,  -ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where ch_billno_old='{0}'", EscapeSqlLiteral(billNo));
                // The statement is built once and adapted by text replacement instead of being
                // kept as two copies.
                if (!ClientConfig.Current.IsSqlite)//SQLserver语法兼容
                {
                    sql = sql.Replace("ifnull", "coalesce");
                    // Deleting the word "datetime" turns datetime(a.dt_operdate) into
                    // (a.dt_operdate), a plain column reference.
                    sql = sql.Replace("datetime", "");
                }
                var kbDataTable = _localDbHelper.ExecuteQueryAsDataTable(sql);
                string jsonString = JsonConvert.SerializeObject(kbDataTable);
                var onlineApprovedKBOrder = JsonConvert.DeserializeObject<List<UTmpOrderdishQuModel>>(jsonString);
                // Several online bills could share one offline number; only the first row returned
                // is used.
                kbUTmpOrderdishQu = onlineApprovedKBOrder.FirstOrDefault();
                int orderDishMemoIntPmId = 0;   // orderDishMemo car的intPmId 递增。
                // If FirstOrDefault found no row, this line throws. The exception is logged below
                // and null is returned.
                kbUTmpOrderdishQu.OrderDishList = GetKbOrderDishByBillNo(kbUTmpOrderdishQu.Billno);
                foreach (var orderDish in kbUTmpOrderdishQu.OrderDishList)
                {
                    foreach (var orderDishMemo in orderDish.Memo)
                    {
                        orderDishMemoIntPmId++;
                        orderDishMemo.IntId = orderDish.IntId;
                        orderDishMemo.IntPmId = orderDishMemoIntPmId;
                    }
                }


            }
            catch (Exception ex)
            {

                // Logged, not rethrown; callers see null.
                Logger.Error(ex);
            }
            return kbUTmpOrderdishQu;
        }

        /// <summary>
        /// 获取当天小程序扫码单
        /// </summary>
        /// <param name="queryDate">小程序下单的日期，查询当下的单</param>
        /// <returns></returns>
        public IList<UTmpOrderdishQuModel> GetKbDoOrder(string queryDate)
        {
            IList<UTmpOrderdishQuModel> kbDoOrder = null;
            try
            {
                // Reads every bill with ch_state other than '0' whose operdate falls on queryDate,
                // compared as local time in yyyy-MM-dd form, so queryDate must use that exact
                // format. BillType is a fixed label and Paymode is the constant 'ZW' for every
                // row. The branch number fills {1}, which is used only in the NumAmount subquery.
                string sql = string.Format(@"SELECT DISTINCT 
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
                                          from t_kb_u_tmp_orderdish_qu  where ch_billno = a.ch_billno AND ch_branchno='{1}'),0) as NumAmount,-ifnull(a.num_disamt,0) AS num_disamt
                                          FROM t_kb_u_tmp_orderdish_qu a
                                          where  ch_state<>'0' and strftime('%Y-%m-%d',operdate,'localtime')='{0}'", EscapeSqlLiteral(queryDate), EscapeSqlLiteral(ClientConfig.Current.BranchNo));
                if (!ClientConfig.Current.IsSqlite)//SQLserver语法兼容
                {
                    // The SQLite date expression is swapped for to_char on a.dt_operdate. The
                    // replacement only matches if the strftime text above stays
                    // character-for-character the same.
                    sql = sql.Replace("ifnull", "coalesce").Replace("strftime('%Y-%m-%d',operdate,'localtime')", "to_char(a.dt_operdate,'YYYY-MM-DD')"); ;
                }
                var kbDataTable = _localDbHelper.ExecuteQueryAsDataTable(sql);
                string jsonString = JsonConvert.SerializeObject(kbDataTable);
                kbDoOrder = JsonConvert.DeserializeObject<IList<UTmpOrderdishQuModel>>(jsonString);

                // Memo numbering works as in GetOnlineApprovedKbOrder, running on across all bills
                // of the day.
                int orderDishMemoIntPmId = 0;   // orderDishMemo car的intPmId 递增。
                foreach (var utmpOrderdishQu in kbDoOrder)
                {
                    utmpOrderdishQu.OrderDishList = GetKbOrderDishByBillNo(utmpOrderdishQu.Billno);

                    foreach (var orderDish in utmpOrderdishQu.OrderDishList)
                    {
                        foreach (var orderDishMemo in orderDish.Memo)
                        {
                            orderDishMemoIntPmId++;
                            orderDishMemo.IntId = orderDish.IntId;
                            orderDishMemo.IntPmId = orderDishMemoIntPmId;
                        }
                    }
                }


            }
            catch (Exception ex)
            {

                // As in the other loaders, a failure is logged and the partial result, or null, is
                // returned.
                Logger.Error(ex);
            }
            return kbDoOrder;
        }

        /// <summary>
        /// 根据单号获取协议单菜品
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        private IList<OrderDishModel> GetKbOrderDishByBillNo(string billno)
        {
            // Reads every dish row of one bill. upper() puts dish numbers into upper case, and the
            // ifnull defaults give 'N' flags, zero amounts and empty memo text when the columns
            // are null. Unlike the header loaders, this method has no try/catch, so query errors
            // reach the calling loader's catch.
            string sql = string.Format(@"select ch_billno as ChBillno,
	                                       ch_tableno as ChTableno,
                                           ch_memberno AS VchMemberno,
	                                       int_id as IntId,
	                                       upper(ch_dishno) as ChDishno,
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
	                                     from t_kb_u_tmp_orderdish_qu WHERE ch_billno='{0}'", EscapeSqlLiteral(billno));
            if (!ClientConfig.Current.IsSqlite)//SQLserver语法兼容
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            // The mapper binds columns to OrderDishModel by the aliases above.
            var orderDish = _localDbHelper.ExecuteQueryAsListWithMapper<OrderDishModel>(sql);

            // The cast with "as" gives null if the mapper returns a different IList
            // implementation; GetMircroOrderDish then receives null.
            var orderDishs = orderDish as List<OrderDishModel>;
            // The list passed back to callers is the one returned by GetMircroOrderDish, not the
            // raw query result.
            IList<OrderDishModel> orderDishs2 = _uTmpOrderdishQuService.GetMircroOrderDish(orderDishs, billno);//获取小程序外卖菜品

            return orderDishs2;
        }

        /// <summary>
        /// (createqrcode)根据单号 查询当前单是否存在取消单（状态='4'）
        /// 该方法仅限于扫码创建二维码时调用
        /// </summary>
        /// <param name="billNos"></param>
        /// <returns></returns>
        public bool IsExistsCancelKbOrder(string billNos)
        {
            string sql = string.Empty;
            // billNos is placed into IN (...) without escaping or quoting. Callers must pass an
            // already quoted, comma-separated list such as 'A','B'.
            sql = string.Format("select count(0) from t_kb_u_tmp_orderdish_qu where ch_billno in ({0}) and ch_state = '4'", billNos);
            object count = _localDbHelper.ExecuteQueryAsSingle(sql);
            // TryInt converts the scalar count; any matching row in state '4' gives true.
            return (count.TryInt() > 0);
        }

        /// <summary>
        /// (createqrcode)根据单号 查询下单是否已经同意
        /// 该方法仅限于扫码创建二维码时调用
        /// </summary>
        /// <param name="billNos"></param>
        /// <returns></returns>
        public int QueryApprovedKbOrder(string billNos, out int approvedCnt)
        {
            // Like IsExistsCancelKbOrder, this takes a pre-quoted IN list. The out parameter gets
            // the count of rows in state '1'.
            approvedCnt = 0;
            string sql = string.Format("select count(0) from t_kb_u_tmp_orderdish_qu where  ch_billno in ({0}) and ch_state = '1'", billNos);
            object approveResult = _localDbHelper.ExecuteQueryAsSingle(sql);
            approvedCnt = approveResult.TryInt();

            int rejectedCnt = 0;
            // The second query counts rows in state '9' over the same bills, and that count is the
            // return value. Both figures count table rows, not distinct bills, so a bill with
            // three dish rows counts three times.
            string sql2 = string.Format("select count(0) from t_kb_u_tmp_orderdish_qu where  ch_billno in ({0}) and ch_state = '9'", billNos);
            object rejectedResult = _localDbHelper.ExecuteQueryAsSingle(sql2);
            rejectedCnt = rejectedResult.TryInt();
            return rejectedCnt;
        }

        /// <summary>
        ///  根据业务需求。修改的状态是 '1' 还是'4' 进行方法区分。方便理解
        /// </summary>
        /// <param name="orderdishQuModel">单</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public bool BackWriteCheckKbOrderDishQu(UTmpOrderdishQuModel orderdishQuModel, string state = "4")
        {
            try
            {
                // Sets ch_state to the given value (default '4'), stores the offline bill number
                // and blanks ch_payno on every row of the bill. A null Billnoold escapes to null,
                // and string.Format renders that as '', so the column is set to empty.
                string sql = string.Format("update t_kb_u_tmp_orderdish_qu set ch_state='{0}',ch_billno_old='{1}', ch_payno='' where ch_billno='{2}'", EscapeSqlLiteral(state), EscapeSqlLiteral(orderdishQuModel.Billnoold), EscapeSqlLiteral(orderdishQuModel.Billno));
                int result = _localDbHelper.ExecuteNonQuery(sql);
                // True when at least one row of the bill was updated; an unknown Billno gives
                // false.
                return result > 0;
            }
            catch (Exception ex)
            {
                // Database errors are logged and reported as false rather than thrown.
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 接收单，
        /// </summary>
        /// <param name="orderdishQuModel"> 后续没有修改的模型，没有orderDish只有表里的字段</param>
        /// <returns></returns>
        public bool CheckKbOrderDishQu(UTmpOrderdishQuModel orderdishQuModel)
        {
            string sql = "";
            // Payflag must not be null, or ToUpper throws; this method has no try/catch. "Y" in
            // any case, or "1", counts as paid, and only then is Payno written into ch_payno.
            if (orderdishQuModel.Payflag.ToUpper().Equals("Y") || orderdishQuModel.Payflag.Equals("1"))
            {
                sql = string.Format("update t_kb_u_tmp_orderdish_qu set ch_state='1',ch_billno_old='{0}', ch_payno='{2}' where ch_billno='{1}'",
                    EscapeSqlLiteral(orderdishQuModel.Billnoold), EscapeSqlLiteral(orderdishQuModel.Billno), EscapeSqlLiteral(orderdishQuModel.Payno));
            }
            else
            {
                // For unpaid bills ch_payno is left as it was.
                sql = string.Format("update t_kb_u_tmp_orderdish_qu set ch_state='1',ch_billno_old='{0}' where ch_billno='{1}' ",
               EscapeSqlLiteral(orderdishQuModel.Billnoold), EscapeSqlLiteral(orderdishQuModel.Billno));
            }
            int result = _localDbHelper.ExecuteNonQuery(sql);
            return result > 0;
        }

        /// <summary>
        /// 查询目前是否还有未取消完成协议单
        /// </summary>
        /// <param name="billNoOld"></param>
        /// <returns></returns>
        public bool IsWaitReturnForOnlineKb(string billNoOld)
        {
            // A bill counts as waiting when at least one row has RefundStatus 1 together with
            // isUserCancel '3' for this offline bill number.
            string sql = string.Format(@" SELECT   COUNT(0)
                                        FROM   t_kb_u_tmp_orderdish_qu
                                        WHERE   ( RefundStatus = 1
                                                  AND isUserCancel = '3')
                                                AND ch_billno_old = '{0}';", EscapeSqlLiteral(billNoOld));
            object count = _localDbHelper.ExecuteQueryAsSingle(sql);
            // The null check means an empty scalar result is read as "nothing waiting".
            if (count != null && count.TryInt() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 批量修改为用户取消该单
        /// </summary>
        /// <param name="orderDishQuList"></param>
        /// <returns></returns>
        public bool CancleKbOrderDishQu(IList<UTmpOrderdishQuModel> orderDishQuList)
        {
            // All updates go in one ExecuteNonQuery call as a dictionary of SQL text to
            // parameters. The parameters are null because values are inlined.
            IDictionary<string, System.Data.Common.DbParameter[]> dic = new Dictionary<string, System.Data.Common.DbParameter[]>();
            int index = 0;
            foreach (var orderDishQu in orderDishQuList)
            {
                // Leading spaces, one per position, make each SQL key unique. Without them the
                // same Billno appearing twice would produce identical keys, and Dictionary.Add
                // would throw ArgumentException. For example, the second item gets one leading
                // space and the third gets two.
                string sql = "".PadLeft(index, ' ') + string.Format("update t_kb_u_tmp_orderdish_qu set ch_state='4', isUserCancel = '6' where ch_billno='{0}'", EscapeSqlLiteral(orderDishQu.Billno));
                dic.Add(sql, null);
                index++;
            }
            // The helper's bool result is returned as is; an empty input list yields an empty
            // dictionary.
            bool result = _localDbHelper.ExecuteNonQuery(dic);
            return result;
        }

        /// <summary>
        /// 获取协议外卖待退单
        /// </summary>
        /// <returns></returns>
        public IList<UTmpOrderdishQuModel> GetKbWaitReturnUTmpOrderdishQuList(string filter, string source, bool isDesc, int wmHours)
        {
            // Selects bills with a user refund request (RefundStatus 1 with isUserCancel '3'). The
            // first two characters of ch_billno choose the BillType label through CASE. Orderno is
            // cut to its last 16 characters, while FullOrderno keeps the whole value. The
            // statement is written with isnull, limit, right and LEFT; isnull and ifnull are
            // rewritten further down.
            string sql = string.Format(@"SELECT DISTINCT a.ch_billno AS Billno,
                        a.ch_billno_old AS Billnoold,--线下单号
                        a.ch_payno AS Payno,
			            right(rtrim(orderno),16) AS Orderno,
                        orderno AS FullOrderno,  -- 完整的orderno
                        CASE WHEN LEFT(ch_billno, 2) = 'MT' THEN '美团订单'
                             WHEN LEFT(ch_billno, 2) = 'EL' THEN '饿了么订单'
                             WHEN LEFT(ch_billno, 2) = 'BD' THEN '百度订单'
                             ELSE '未知'
                        END AS BillType,
                        CASE 
                             WHEN (RefundStatus = 1 and isUserCancel = '3') THEN '用户申请退单'
                             ELSE '未知'
                        END AS OrderCancelStatus,
                        ch_memberno AS ChMemberno,
			            rtrim(isnull(a.ch_tableno,'')) AS Tableno,
                        (SELECT vch_tablename FROM selrofen_bt_table WHERE  ch_tableno =a.ch_tableno) as TableName,
			            a.vch_operID AS Operid,
			            (select  dt_operdate from t_kb_u_tmp_orderdish_qu b where a.ch_billno = b.ch_billno limit 1)
			            AS Operdate,
                         ( SELECT 
                                            -isnull(num_disamt,0)
                                  FROM      t_kb_u_tmp_orderdish_qu b
                                  WHERE     a.ch_billno = b.ch_billno limit 1
                                ) AS num_disamt ,
			            isnull( mobile,'') AS Mobile,
			            Note, 
			            people AS People,--人数
			            --ch_print AS Print,
		                isnull(contact,'') AS Contact,--联系人
			            vch_address AS Address,--地址
			            diningtime AS Diningtime,--送餐时间
			            isnull(ch_payflag,'N') AS Payflag,--付款标识
			            isnull(ch_paymode,'0') AS Paymode,--付款方式：0(餐到付款),1储值卡付款,2微信付款
		                isnull(ch_wxpayno,'') AS Wxpayno,
                        ch_state as State,
                        daySeq as DaySeq,
                        ch_getfoodno as Getfoodno, --取餐号
			            isnull((select sum(((num_num - num_back)*num_price + isnull(num_price_add,0))*int_discount*0.01)
			            from t_kb_u_tmp_orderdish_qu where ch_billno = a.ch_billno ),0) as  NumAmount,  -ifnull(a.num_disamt,0) AS num_disamt
                FROM t_kb_u_tmp_orderdish_qu a     
                where (RefundStatus = 1 AND isUserCancel = '3')");

            // A value of zero or less skips the time window and returns requests of any age.
            if (wmHours > 0)
            {
                // Only the lower bound takes effect, because the upper-bound text sits after "--"
                // as an SQL comment. The verbatim string ends with a newline, so filters appended
                // later are not commented out. For example, at 18:00 with wmHours 6, rows from
                // 12:00 onward qualify.
                sql += string.Format(@" AND dt_operdate >= '{0}' -- AND dt_operdate <= '{1}'
                        ", DateTime.Now.AddHours(-wmHours).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            if (!string.IsNullOrEmpty(filter))
            {
                // The filter matches a substring of the last 8 characters of ch_billno, a
                // substring of mobile, or daySeq exactly. Single quotes are doubled by hand, and
                // the value is trimmed first.
                sql += string.Format(@" and (right(RTRIM(ch_billno), 8) like '%{0}%' or isnull( mobile,'') like '%{0}%' or isnull(daySeq, '') = '{0}')", filter.Trim().Replace("'", "''"));
            }

            if (!string.IsNullOrEmpty(source))
            {
                // source is compared with the two-character bill prefix, so it has to be a prefix
                // such as the ones in the CASE above.
                sql += string.Format(@" and LEFT(ch_billno, 2) = '{0}'", source.Trim().Replace("'", "''"));
            }

            if (isDesc)
            {
                // The query is wrapped in a derived table so ORDER BY can use the Operdate alias
                // produced by the subquery.
                sql = "SELECT  * FROM    (" + sql + string.Format(@"        ) AS a  ORDER BY Operdate DESC")
                       ;

            }
            else
            {
                sql = "SELECT  * FROM    (" + sql + string.Format(@"        ) AS a  ORDER BY Operdate ASC")
                      ;

            }
            // Three replacements adapt the query; the strftime replacement has no matching text in
            // this query.
            if (!ClientConfig.Current.IsSqlite)//SQLserver语法兼容
            {
                sql = sql.Replace("ifnull", "coalesce").Replace("isnull", "coalesce").Replace("strftime('%Y-%m-%d',operdate,'localtime')", "to_date(operdate,'yyyy-mm-dd')");
            }
            else
            {
                // On SQLite the method returns an empty list without running the query.
                return new List<UTmpOrderdishQuModel>();
            }

            // Unlike the other loaders, this one maps rows directly, with no JSON round trip.
            var UTmpOrderdishQuList = _localDbHelper.ExecuteQueryAsListWithMapper<UTmpOrderdishQuModel>(sql);
            foreach (var UTmpOrderdishQu in UTmpOrderdishQuList)
            {
                // Dishes are attached, but memo ids are not numbered here, unlike the other
                // loaders.
                UTmpOrderdishQu.OrderDishList = GetKbOrderDishByBillNo(UTmpOrderdishQu.Billno);
            }

            return UTmpOrderdishQuList;
        }

        /// <summary>
        /// (打印小票)查询下单是否已经拒绝
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool IsKbOnLineRejectedOrder(string billNo)
        {
            int cnt = 0;
            // Rejection is read from the pair RefundStatus 5 and isUserCancel '5' on any row of
            // the bill.
            string sql = string.Format("select count(0) from t_kb_u_tmp_orderdish_qu where ch_billno = '{0}' and RefundStatus = 5 and isUserCancel = '5'", EscapeSqlLiteral(billNo));
            object result = _localDbHelper.ExecuteQueryAsSingle(sql);
            cnt = result.TryInt();

            return cnt > 0;
        }

        /// <summary>
        /// (打印小票)查询下单是否已经同意
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public bool IsKbOnLineAgreedOrder(string billNo)
        {
            int cnt = 0;
            // Agreement is read from the pair RefundStatus 3 and isUserCancel '4'.
            string sql = string.Format("select count(0) from t_kb_u_tmp_orderdish_qu where  ch_billno = '{0}' and RefundStatus = 3 and isUserCancel = '4'", EscapeSqlLiteral(billNo));
            object result = _localDbHelper.ExecuteQueryAsSingle(sql);
            cnt = result.TryInt();
            return cnt > 0;
        }

        /// <summary>
        /// 将值转义为SQL字符串字面量内容（单引号加倍）
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so a value can sit inside '...' in SQL; for example, a'b
            // becomes a''b. Null is passed through, and string.Format then renders it as an empty
            // string.
            return value == null ? null : value.Replace("'", "''");
        }
        #region 数据库安全设置

        #region 检查数据库密码是否发生变化
        /// <summary>
        /// 检查数据库密码是否发生变化
        /// </summary>
        public static int CheckDbPwd()
        {
            // 如果是服务器模式,不判断密码是否发生变更,只有客户端模式需要检查密码是否更新
            if (ClientConfig.Current.ClientType != "0") return 0;

            // The shared static helper is created once, with whatever password is configured at
            // that moment.
            if (_staticDbHelper == null)
            {
                _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            // The expected password is read from t_hq_branch_info for the configured branch.
            object objDbHelper = _staticDbHelper.ExecuteQueryAsSingle(
                    "SELECT pospwd FROM t_hq_branch_info WHERE ch_branchno='" + EscapeSqlLiteral(ClientConfig.Current.BranchNo) + "'");
            // A missing row or an empty value is treated as "no change", so the local password is
            // kept.
            if (objDbHelper == null || objDbHelper.ToString() == "") return 0;

            // A second helper opened with the current password performs the rekey. The message box
            // is shown before ChangePassWord runs, so the change happens only after the user
            // closes it.
            if (objDbHelper.ToString() != ClientConfig.Current.LoalDbPassword)///数据库密码发现变更时
            {
                //1.应用变更数据库密码
                SqliteHelper theDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                //新密码
                string newDbPwd = objDbHelper.ToString();
                MsgBox.Information("数据库密码修改成功，程序将重新登陆!");
                // The database file is rekeyed first. Config and memory are updated after that, so
                // a failure here leaves the old password stored everywhere.
                theDbHelper.ChangePassWord(newDbPwd);

                //2.保存新密码成本地配置文件
                ClientConfig.Current.SaveSetting("PosPwd", newDbPwd);
                // Updating the in-memory value keeps the next comparison from seeing a difference
                // again.
                ClientConfig.Current.LoalDbPassword = newDbPwd;

                //记录系统日志
                string desc = "修改数据库密码";
                // The change is written to the system log through SaveSystemLog before 1 is
                // returned, which tells the caller a change was applied.
                SaveSystemLog("修改数据库密码成功", "修改", desc, "", "", "0000", "");
                return 1;
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// 可逆加密
        /// </summary>
        /// <param name="encodeType">加密采用的编码方式</param>
        /// <param name="source">待加密的明文</param>
        /// <returns></returns>
        public static string Base64Encode(System.Text.Encoding encodeType, string source)
        {
            string result = string.Empty;
            // GetBytes runs outside the try, so a null source throws instead of using the
            // fallback.
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                // Plain Base64 of the encoded bytes; reversing it needs only Base64Decode with the
                // same encoding.
                result = Convert.ToBase64String(bytes);
            }
            catch
            {
                // If encoding fails, the input text is returned unchanged.
                result = source;
            }

            return result;
        }

        /// <summary>
        /// 可逆解码
        /// </summary>
        /// <param name="encodeType">解码采用的编码方式，注意和加密时采用的方式一致</param>
        /// <param name="result">待解密的密文</param>
        /// <returns></returns>
        public static string Base64Decode(System.Text.Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // FromBase64String runs outside the try, so input that is not valid Base64 throws
            // FormatException to the caller.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                // Decoding must use the same Encoding as Base64Encode. For example, UTF8 on both
                // sides restores the original text.
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                // The fallback covers only GetString failures and returns the Base64 text
                // unchanged.
                decode = result;
            }
            return decode;
        }

        #endregion
    }
}
