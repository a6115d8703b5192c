/*
 * Gifts a dish row, cancels a gift, or submits a make-out request for a dish, each inside one
 * database transaction opened on _dbHelper. Each public entry point differs from its pair only in
 * whether it passes a bill number; an empty one makes the queries use the bill currently recorded
 * on the table. Both private workers run a chain of lookups and guards. Each failing guard rolls
 * back, closes the PostgreSQL helper's shared connection when that helper is in use, and returns
 * an unsuccessful APIResult with a message. Gifting then rewrites flags, recomputes the table
 * total and writes a journal row before committing, while make-out hands a bill, table and dish
 * string to NORVANIXHelper.DishSaveMakeOut; AddParameter binds every value.
 */
using EVMETOR.Middleware.Models.Pos;
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.MobileShop.Common;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.ClientService;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices
    {
        #region 菜品赠送
        /// <summary>
        /// 菜品菜品的赠送状态
        /// </summary>
        public APIResult PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            // Passing an empty bill number makes the row lookup in PresentBillDish match only the
            // bill currently recorded on the table in selrofen_bt_table.
            return PresentBillDish(tableNo, "", dishIntId, dishNo, presentFlag, memo, operId);
        }

        /// <summary>
        /// 共享台单赠菜：赠送台上该方账单的菜品
        /// </summary>
        public APIResult SharePresentDish(string uuid, string tableNo, string billno, string wayNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            // The given bill number is trimmed and used directly, so the gift applies to that bill
            // on the table rather than to the table's current bill.
            return PresentBillDish(tableNo, billno, dishIntId, dishNo, presentFlag, memo, operId);
        }

        /// <summary>
        /// Gifts a dish row when presentFlag is "Y" and cancels a gift when it is "N"; any value
        /// other than "N" follows the gifting branch. Guards run first, then the flag and gift-log
        /// change, then the table total is recomputed into selrofen_u_tmp_table.num_cost and a
        /// journal row is inserted before Commit. Every early return rolls back and closes the
        /// PostgreSQL shared connection, so any new exit path has to repeat both steps.
        /// </summary>
        private APIResult PresentBillDish(string tableNo, string shareBillNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            APIResult d = new APIResult();
            // One transaction covers every query and update below. Commit is reached only after
            // the journal insert, so a guard failure or an exception leaves the order rows as they
            // were.
            using (var trans = _dbHelper.BeginTransaction())
            {
                // A single command is reused for almost every statement. Its parameter collection
                // grows as values become known, and each SQL text binds only the names it needs.
                var cmd = trans.Connection.CreateCommand();

                try
                {
                    // A row here means the table is locked (ch_lockflag 'Y') and is not temporary.
                    // That stops the operation before the permission and dish checks run.
                    cmd.CommandText = "SELECT 1 from selrofen_bt_table where ch_tableno = @tableNo AND ch_lockflag='Y' AND ch_temp = 'N'";
                    AddParameter(cmd, "@tableNo", tableNo);
                    var lockTable = cmd.ExecuteScalar();
                    if (lockTable != null)
                    {
                        // Rollback followed by CloseSharedConnection is the exit pattern repeated
                        // at every return in this method. The close happens only when _dbHelper is
                        // a PGSqlHelper.
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "餐台已锁定！"
                        };
                    }


                    //检查权限
                    cmd.Parameters.Clear();
                    // The collection is cleared first so the permission check starts without
                    // @tableNo. It checks code "0715" with flag "Y" for operId.
                    if (!cmd.CheckHasPermission(operId, "0715", "Y"))
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "操作员" + operId + "无菜品赠送权限" };
                    }

                    #region 获取订单信息 
                    // The collection is cleared again after the permission check, and then the
                    // parameters for all following queries are added at once.
                    cmd.Parameters.Clear();
                    AddParameter(cmd, "@tableNo", tableNo);
                    // dishNo, and tableNo a few lines later, are trimmed here, so a null value
                    // throws inside the try block and is reported through the catch as a failed
                    // operation.
                    AddParameter(cmd, "@dishNo", dishNo.Trim());
                    AddParameter(cmd, "@dishIntId", dishIntId.TryInt());
                    AddParameter(cmd, "@operId", operId);
                    // A blank or whitespace memo is stored as an empty string, both in the gift
                    // log and in the order row's vch_reason.
                    AddParameter(cmd, "@memo", string.IsNullOrWhiteSpace(memo) ? "" : memo);
                    // A null bill number becomes "", which is the value that selects the table's
                    // current bill in the row query below.
                    AddParameter(cmd, "@shareBillNo", (shareBillNo ?? "").Trim());
                    // This query only checks that the dish number exists in the dish master. The
                    // name it returns is kept for the journal text.
                    cmd.CommandText = "select vch_dishname from selrofen_bt_dish where trim(ch_dishno) = @dishNo";
                    Object objDishName = cmd.ExecuteScalar();
                    if (objDishName == null)
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "赠送失败，菜品不存在或菜品输入错误!" };
                    }
                    var dishName = objDishName.ToString();

                    AddParameter(cmd, "@trimTableNo", tableNo.Trim());
                    // When @shareBillNo is empty, the order row must belong to the bill that
                    // selrofen_bt_table records for the table; otherwise it must belong to the
                    // named bill. The parentheses group the OR because AND binds tighter. Rows
                    // with a payment number are excluded, and when several bills match the highest
                    // bill number wins. ldec_amount is the net quantity times the price plus the
                    // surcharge: 3 ordered, 1 returned, price 20 and surcharge 5 give 2*20+5 = 45.
                    cmd.CommandText = @"select
                                                                 A.ch_billno as  billno, 
                                                                 A.int_flowID as ll_flowID, 
                                                                 A.ch_suitflag as as_suitflag,
                                                                 A.ch_consult as ch_consult ,
                                                                 A.parent_flowid AS ParentFlowid ,
                                                                 coalesce(A.vch_spec,'') as spec,
                                                                 A.ch_presentflag as present, 
                                                                 ((A.num_num - A.num_back) * A.num_price + A.num_price_add) as ldec_amount, 
                                                                 A.num_price  as ldec_price, 
                                                                 A.num_price_add as ldec_add_price
                                                         from    selrofen_u_tmp_orderdish A, selrofen_bt_table B
                                                         WHERE   (@shareBillNo = '' AND trim(A.ch_billno) = trim(B.ch_billno) OR trim(A.ch_billno) = @shareBillNo)
                                                                 AND trim(A.ch_tableno)= trim(B.ch_tableno)
                                                                 AND B.ch_temp = 'N'
                                                                 AND trim(A.ch_dishno) = @dishNo 
                                                                 AND A.int_id = @dishIntId 
                                                                 AND trim(A.ch_tableno) = @trimTableNo 
                                                                 AND coalesce(ch_payno,'') = ''
                                                        order by A.ch_billno desc limit 1;";
                    string billno = string.Empty;
                    int flowId = 0, parentFid = 0;
                    string suitFlag = string.Empty;
                    string chconsult = string.Empty;

                    string spec = string.Empty;
                    string present = string.Empty;
                    decimal amount = 0, price = 0, addPrice = 0;

                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read. No row means the dish is not on an unpaid
                        // bill of this table, and that case returns the same message as an unknown
                        // dish number.
                        if (reader.Read())
                        {
                            billno = reader["billno"].ToString();
                            flowId = reader["ll_flowID"].TryInt();
                            parentFid = reader["ParentFlowid"].TryInt();
                            suitFlag = reader["as_suitflag"].ToString();
                            chconsult = reader["ch_consult"].ToString();
                            spec = reader["spec"].ToString();
                            present = reader["present"].ToString();
                            amount = Convert.ToDecimal(reader["ldec_amount"]);
                            price = Convert.ToDecimal(reader["ldec_price"]);
                            addPrice = Convert.ToDecimal(reader["ldec_add_price"]);
                        }
                        else
                        {
                            trans.Rollback();
                            if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                            {
                                ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                            }
                            return new APIResult { State = false, Msg = "赠送失败，菜品不存在或菜品输入错误!" };

                        }
                    }
                    // @billNo is added only after the reader closes. From here on, every statement
                    // is scoped to the bill found by the row lookup.
                    AddParameter(cmd, "@billNo", billno);
                    #endregion
                    #region 判断
                    // Suit component rows (ch_suitflag "Y") are refused. Package header rows ("P")
                    // pass this check, and the cancel branch clears their components' flags.
                    if (suitFlag == "Y")
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "套菜明细，不能进行本次操作!" };
                    }
                    // Rows with ch_consult "4" are refused before any flag changes.
                    if (chconsult == "4")
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "优惠券菜品不能赠送!" };

                    }
                    // Gifting a row that is already gifted, or cancelling a gift on a row that is
                    // not gifted, is rejected, so each successful call flips the flag.
                    if (present == "Y" && presentFlag == "Y")
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "所选菜品已赠送，不能再进行赠送处理!" };
                    }
                    if (present == "N" && presentFlag == "N")
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult { State = false, Msg = "所选菜品不是赠送菜品，无须取消赠送!" };
                    }

                    //不是子菜品 看看是不是有做法加菜
                    if (parentFid <= 0)
                    {
                        cmd.CommandText = @"Select count(0) 
                               from selrofen_u_tmp_orderdish
                               where ch_billno = @billNo and ch_tableno = @trimTableNo and parent_flowid = @dishIntId ";
                        objDishName = cmd.ExecuteScalar();
                        int parentCount = objDishName.TryInt();
                        if (parentCount > 0)
                        {
                            trans.Rollback();
                            if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                            {
                                ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                            }
                            return new APIResult { State = false, Msg = "当前品项已进行过品项促销，无法赠送!" };
                        }
                    }

                    #endregion
                    string zsguid = string.Empty;
                    //如果取消赠送 则要系统有记录 A.ch_presentflag 表示 Y  有记录，无或  Nh
                    if (presentFlag == "N")
                    {
                        // flowId is formatted into the SQL as an integer. The type '3' log row's
                        // vch_impower holds the operator who recorded the gift, and only that
                        // operator may cancel it. A row with no such log entry can be cancelled by
                        // any operator who passed the permission check.
                        cmd.CommandText = string.Format(@"Select vch_impower from selrofen_u_orderdish_log where int_orderflow ={0} and ch_type = '3'", flowId);
                        objDishName = cmd.ExecuteScalar();
                        if (objDishName != null)
                        {
                            var oldOper = objDishName.ToString();
                            if (oldOper != operId)
                            {
                                trans.Rollback();
                                if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                                {
                                    ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                                }
                                return new APIResult { State = false, Msg = "取消奉送人:" + operId + ",与原奉送人:" + oldOper + ",不一样,不能取消奉送!" };
                            }
                        }

                        // Both statements run in one batch: the gift log entry for the row's flow
                        // id is removed, and the flag is cleared on the row matched by int_id.
                        cmd.CommandText = string.Format(@"delete from selrofen_u_orderdish_log where int_orderflow ={0} and ch_type = '3';
                            update selrofen_u_tmp_orderdish  set ch_presentflag = 'N' where trim(ch_billno) = @billNo and trim(ch_tableno) = @tableNo and int_id = @dishIntId;", flowId);
                        cmd.ExecuteNonQuery();


                        // Cancelling a package header also clears every component row that follows
                        // it in flow-id order, up to the next row that is not a component.
                        if (suitFlag == "P")
                        {
                            int min = 0, lldishid = 0;
                            // Finds the first later row on the bill that is not a component. The
                            // coalesce yields 0 when no such row exists.
                            cmd.CommandText = string.Format(@"select coalesce(Min(int_flowID),0) from selrofen_u_tmp_orderdish
			                                                  where trim(ch_billno) = @billNo and trim(ch_tableno) = @tableNo AND int_flowID >{0} and ch_suitflag <> 'Y'", flowId);
                            objDishName = cmd.ExecuteScalar();
                            if (objDishName != null)
                            {
                                min = Convert.ToInt32(objDishName);
                            }

                            // For example, a header with flow 10, components 11 and 12, and an
                            // ordinary row 13 give min 13 and the list 11, 12. If no ordinary row
                            // follows, min is 0 and every later row on the bill is listed.
                            cmd.CommandText = string.Format(@"SELECT int_flowid  
			                                                    from selrofen_u_tmp_orderdish 
			                                                    where int_flowid >{0} and ( {1} > int_flowid or {1} = 0 )
				                                                and trim(ch_billno) = @billNo and trim(ch_tableno) = @tableNo", flowId, min);
                            // The ids are collected first, so the reader is closed before any
                            // update runs.
                            List<int> lst = new List<int>();
                            using (IDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    lst.Add(Convert.ToInt32(reader["int_flowid"]));
                                }
                            }
                            // A separate command carries only @billNo and @tableNo for the per-row
                            // updates, which keeps it apart from the larger parameter set on cmd.
                            var updateCmd = trans.Connection.CreateCommand();
                            AddParameter(updateCmd, "@billNo", billno);
                            AddParameter(updateCmd, "@tableNo", tableNo);
                            // Each component row has its flag cleared and its type '3' log entry
                            // deleted. Here rows are matched by int_flowid, not int_id.
                            foreach (int oneLstId in lst)
                            {
                                lldishid = oneLstId;
                                updateCmd.CommandText = string.Format(@"update selrofen_u_tmp_orderdish  set ch_presentflag = 'N' 
                                                                      where trim(ch_billno) = @billNo and trim(ch_tableno) = @tableNo and int_flowid ={0};
                                                                     ", lldishid);
                                updateCmd.ExecuteNonQuery();

                                updateCmd.CommandText = string.Format(@"
                                                delete from selrofen_u_orderdish_log where int_orderflow ={0} and ch_type = '3';", lldishid);
                                updateCmd.ExecuteNonQuery();
                            }
                        }

                    }
                    else
                    {
                        #region 【1】先看操作员是否超限次数
                        // decpresent holds the operator's gift limit and decallpresent the running
                        // gift total. The mode defaults to "1".
                        decimal decpresent = 0, decallpresent = 0;
                        string ls_present_mode = "1";
                        // Operator "0000" skips the whole limit check.
                        if (operId != "0000")
                        {
                            // If the operator row is missing, the limit stays 0, which the check
                            // below treats as unlimited, and the mode stays "1".
                            cmd.CommandText = @"Select coalesce(num_present,0) as ldec_present,coalesce(ch_present_mode,'1') as as_mode 
				                                                 from selrofen_sys_operator where vch_operID = @operId";
                            using (IDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    decpresent = Convert.ToDecimal(reader["ldec_present"]);
                                    ls_present_mode = reader["as_mode"].ToString();
                                }
                            }

                            switch (ls_present_mode)
                            {
                                // Mode 1 sums this operator's gifted rows on this bill that have
                                // the same dish number.
                                case "1":
                                    cmd.CommandText = @"select coalesce(sum(((a.num_num - a.num_back) * a.num_price + a.num_price_add)),0)
				                                                      from selrofen_u_tmp_orderdish a,selrofen_u_orderdish_log b
				                                                      where a.int_flowid=b.int_orderflow and a.ch_presentflag = 'Y'
				                                                      and a.ch_billno = @billNo and a.ch_tableno = @tableNo and b.vch_impower = @operId and b.ch_type = '3'
				                                                      and trim(a.ch_dishno) = @dishNo;";
                                    break;
                                // Mode 2 sums all of this operator's gifted rows on this bill,
                                // whatever the dish.
                                case "2":
                                    cmd.CommandText = @"Select  coalesce(sum(((a.num_num - a.num_back) * a.num_price + a.num_price_add)),0)
				                                                  from selrofen_u_tmp_orderdish a,selrofen_u_orderdish_log b
				                                                  where a.int_flowid=b.int_orderflow and a.ch_presentflag = 'Y' 
				                                                  and trim(a.ch_billno) = @billNo and trim(a.ch_tableno) = @tableNo and b.vch_impower = @operId and b.ch_type = '3'";
                                    break;
                                // Mode 3 sums this operator's gifts on any bill whose log time is
                                // after the latest dt_end in selrofen_u_day_sumup. The coalesce
                                // default applies when that table has no rows.
                                case "3":
                                    cmd.CommandText = @"Select coalesce(sum(((a.num_num - a.num_back) * a.num_price + a.num_price_add)),0)
				                                             from selrofen_u_tmp_orderdish a,selrofen_u_orderdish_log b
				                                             where a.int_flowid=b.int_orderflow and a.ch_presentflag = 'Y' 
				                                             and b.dt_operdate >(Select  coalesce(max(dt_end),'2007-01-01') from selrofen_u_day_sumup) 
				                                             and b.vch_impower = @operId and b.ch_type = '3'";
                                    break;
                                // Mode 4 sums gifts logged after the earliest dt_begin of the
                                // sumup rows that fall in the calendar month of the day after the
                                // latest dt_date. strftime and date are SQLite date functions, so
                                // this text relies on that dialect.
                                case "4":
                                    cmd.CommandText = @"Select coalesce(sum(((a.num_num - a.num_back) * a.num_price + a.num_price_add)),0)
				                                        from selrofen_u_tmp_orderdish a,selrofen_u_orderdish_log b
				                                        where a.int_flowid=b.int_orderflow and a.ch_presentflag = 'Y' 
				                                        and b.dt_operdate > (
				                                        Select min(dt_begin) from selrofen_u_day_sumup
				                                        where strftime('%Y-%m',dt_date,'localtime') = strftime('%Y-%m',(select  date(MAX(dt_date),'start of day','1 days') from selrofen_u_day_sumup),'localtime') )" +
                                      "and b.vch_impower = @operId and b.ch_type = '3';";
                                    break;
                                // Mode 5 counts only this gift, so no earlier gifts are summed.
                                case "5":
                                    cmd.CommandText = "select 0";
                                    break;


                            }
                            // A null scalar leaves the earlier total at 0.
                            objDishName = cmd.ExecuteScalar();
                            if (objDishName != null)
                            {
                                decallpresent = Convert.ToDecimal(objDishName);
                            }
                            // Mode 5 adds one unit price plus the surcharge, while the other modes
                            // add the row's full net amount. With net quantity 2, price 20 and
                            // surcharge 5, mode 5 adds 25 and the others add 45.
                            if (ls_present_mode == "5")
                            {
                                decallpresent = decallpresent + price + addPrice;
                            }
                            else
                            {
                                decallpresent = decallpresent + amount;//本次赠送的金额
                            }

                            // A limit of 0 means no limit, and a total equal to the limit passes.
                            // With limit 100 and earlier gifts of 60, a row of 45 gives 105 and is
                            // refused, while a row of 40 gives exactly 100 and passes.
                            if (decpresent > 0 && decallpresent > decpresent)
                            {
                                trans.Rollback();
                                if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                                {
                                    ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                                }
                                return new APIResult { State = false, Msg = "赠送人:" + operId + ",超出赠送金额,赠送失败!" };
                            }
                        }
                        #endregion

                        #region 【2】修改赠送Flag
                        // If a type '3' log row already exists for this flow id, it is rewritten
                        // with the operator, the memo and the current time formatted by
                        // DateTime.ToString.
                        cmd.CommandText = string.Format("Select Count(*) from selrofen_u_orderdish_log where int_orderflow={0} and ch_type = '3';", flowId);
                        if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                        {
                            cmd.CommandText = string.Format(@"Update selrofen_u_orderdish_log 
			                                                       Set vch_impower = @operId,vch_reason = @memo,vch_operID = @operId,dt_operdate ='{0}' 
			                                                       where int_orderflow={1} and ch_type = '3';    ", DateTime.Now.ToString(), flowId);
                        }

                        // The += appends the flag update so that one ExecuteNonQuery runs both
                        // statements; when no log row exists, the appended text follows the count
                        // query instead. The gifted row's int_discount is set to 100.
                        cmd.CommandText += @"update selrofen_u_tmp_orderdish set ch_presentflag = 'Y', int_discount = 100 , vch_reason = @memo  
		                                                    where trim(ch_dishno) = @dishNo and int_id = @dishIntId and ch_tableno = @tableNo and ch_billno = @billNo";
                        cmd.ExecuteNonQuery();
                        #endregion
                    }
                    #region  【4】桌台总金额修改
                    // Runs after both the gift and the cancel path, so the total reflects the new
                    // flag. It sums the non-gifted rows with a nonzero net quantity, scaled by
                    // their int_discount percentage, and the join keeps only rows whose dish
                    // number exists in the dish master. Net 2, price 20, surcharge 5 and discount
                    // 90 give 45*90/100 = 40.5.
                    cmd.CommandText = @"select coalesce(sum(((a.num_num - a.num_back ) * a.num_price + a.num_price_add) *  a.int_discount  / 100),0)
                                                        from v_u_orderdish a, selrofen_bt_dish b
                                                        where trim(a.ch_dishno) = trim(b.ch_dishno) and a.ch_tableno = @tableNo and a.ch_presentflag <> 'Y' and a.ch_billno = @billNo and num_num - num_back <> 0;
                                                        ";
                    // amount is overwritten here, so the journal text below reports this table
                    // total rather than the dish row's amount.
                    amount = Convert.ToDecimal(cmd.ExecuteScalar());
                    cmd.CommandText = string.Format(@"Update selrofen_u_tmp_table Set num_cost ={0} where ch_billno = @billNo and ch_tableno = @tableNo", amount);
                    cmd.ExecuteNonQuery();

                    #endregion

                    #region 【5】日志
                    {
                        // The description is bound as a parameter. The timestamp is formatted into
                        // the SQL text.
                        string jouStr = "赠送菜品 " + dishName + " ，金额：￥" + amount.ToString() + "元。";
                        AddParameter(cmd, "@description", jouStr);
                        cmd.CommandText = string.Format(@"InSert Into t_sys_journal(vch_module, vch_function, vch_description, vch_billtype, vch_billno, vch_operid, dt_operdate, vch_computer)
	                                                      Values ('前台营业日志', '点菜', @description , '前台营业单', @billNo, @operId ,'{0}', '' )", System.DateTime.Now.ToString());
                        cmd.ExecuteNonQuery();

                        // Committing only after the journal insert makes the flag change, the new
                        // total and the journal entry visible together.
                        trans.Commit();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        // The success message depends only on presentFlag being "Y"; every other
                        // value gets the cancel message.
                        if (presentFlag == "Y")
                        {
                            return new APIResult { State = true, Msg = "赠送菜品成功" };
                        }
                        return new APIResult { State = true, Msg = "取消菜品赠送状态成功" };
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception, including a Trim on a null argument or a failed conversion,
                    // rolls back, and its message is appended to the failure text.
                    trans.Rollback();
                    if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                    {
                        ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                    }
                    return new APIResult { State = false, Msg = "菜品赠送操作失败:" + ex.Message };
                }
            }
        }
        #endregion

        /// <summary>
        /// 自动划菜
        /// </summary>
        public APIResult DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string operId)
        {
            // An empty bill number makes MakeOutBillDish look up the table's current open bill.
            return MakeOutBillDish(tableNo, "", dishNo, dishIntId, operId);
        }

        /// <summary>
        /// 共享台单厨打划菜：划台上该方账单的菜品
        /// </summary>
        public APIResult ShareDishMakeOut(string uuid, string tableNo, string wayNo, string billNo, string dishNo, string dishIntId, string operId)
        {
            // billNo is passed as the bill number, so the lookup uses that bill instead of the
            // table's current one.
            return MakeOutBillDish(tableNo, billNo, dishNo, dishIntId, operId);
        }

        /// <summary>
        /// Runs guards and then submits the make-out request. Every statement this method issues is
        /// a SELECT, so its only lasting effect is the DishSaveMakeOut call. The transaction is
        /// committed before that call's result is checked, and a failing result leaves nothing in
        /// it to undo.
        /// </summary>
        private APIResult MakeOutBillDish(string tableNo, string shareBillNo, string dishNo, string dishIntId, string operId)
        {
            bool IsUpload = false;
            // In UploadDown mode, dish rows are read from selrofen_u_orderdish. Otherwise they are
            // read from selrofen_u_tmp_orderdish.
            if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.UploadDown)
            {
                IsUpload = true;
            }

            APIResult apiResult = new APIResult();
            using (var trans = _dbHelper.BeginTransaction())
            {
                var cmd = trans.Connection.CreateCommand();
                try
                {
                    // The parameters are bound once and reused. dishNo is bound untrimmed while
                    // the SQL compares it with trim(ch_dishno), so the caller must pass it without
                    // padding.
                    AddParameter(cmd, "@tableNo", tableNo);
                    AddParameter(cmd, "@dishNo", dishNo);
                    AddParameter(cmd, "@dishIntId", dishIntId.TryInt());
                    AddParameter(cmd, "@shareBillNo", (shareBillNo ?? "").Trim());
                    //先判断是否做过反结账操作
                    cmd.CommandText = @"select count(1) From selrofen_bt_table a
                                                         LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno  AND a.ch_tableno = e.ch_tableno
                                                         where a.ch_tableno = @tableNo and coalesce(e.ch_payno,'') != ''";
                    // Counts rows for this table whose matching selrofen_u_tmp_table row has a
                    // payment number. Any such row refuses the request, whatever bill number was
                    // passed.
                    Object couOage = cmd.ExecuteScalar();
                    if (Convert.ToInt32(couOage) > 0)
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "餐桌已反结账,不需要再次划菜"
                        };
                    }

                    // The bill lookup needs an open bill (ch_state '1') with no payment number on
                    // a non-temporary table. Its bill-number filter works like the one in the gift
                    // row lookup, and the highest bill number wins.
                    string billNo = string.Empty;
                    //获取单据号
                    cmd.CommandText = @"select a.ch_billno  from selrofen_u_tmp_table a,selrofen_bt_table b
	                                                    where (@shareBillNo = '' AND a.ch_billno = coalesce(b.ch_billno,'') OR trim(a.ch_billno) = @shareBillNo) AND a.ch_tableno = b.ch_tableno 
	                                                    AND b.ch_tableno = @tableNo and a.ch_state = '1'
	                                                    AND b.ch_temp = 'N' 
	                                                    and coalesce( ch_payno,'') = '' 
                                                        order by a.ch_billno desc limit 1 ";
                    Object cob = cmd.ExecuteScalar();
                    // A null result means the table has no matching open bill.
                    if (cob == null)
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "没有开台，划菜不成功"
                        };
                    }


                    billNo = cob.ToString();
                    AddParameter(cmd, "@billNo", billNo);

                    //获取菜品名称
                    cmd.CommandText = @"select vch_dishname  from selrofen_bt_dish where trim(ch_dishno) = @dishNo";
                    // Only checks that the dish exists; the returned name is not kept.
                    cob = cmd.ExecuteScalar();
                    if (cob == null)
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "指定划菜,出品菜品系统不存在"
                        };
                    }

                    //获取菜品的出品ID
                    cmd.CommandText = @"select int_flowID From selrofen_u_out Where trim(ch_tableno) = @tableNo And trim(ch_billno) = @billNo and trim(ch_dishno) = @dishNo  And coalesce(ch_dishflag, 'S') <> 'T'";
                    // Requires a selrofen_u_out row for this table, bill and dish whose
                    // ch_dishflag is not 'T'. A null flag counts as 'S'.
                    cob = cmd.ExecuteScalar();
                    if (cob == null)
                    {
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "指定划菜,出品菜品系统不存在"
                        };
                    }

                    string outId = cob.ToString();
                    int nmax = 0;

                    //取出此菜品信息
                    cmd.CommandText = string.Format(@"select count(1) as li_yesno,MAX(int_flowid) as int_flowid_dish  from {0}
	                                                 where trim(ch_billno) = @billNo and int_id = @dishIntId and trim(ch_tableno) = @tableNo and coalesce(ch_hungflag, '') <> 'Y'",
                                                      IsUpload ? "selrofen_u_orderdish" : "selrofen_u_tmp_orderdish"
                                                                                   );
                    // Counts this bill's rows with the given int_id that are not hung. A null hung
                    // flag counts as not hung.
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            nmax = Convert.ToInt32(reader["li_yesno"]);
                            int flowId = Convert.ToInt32(string.IsNullOrEmpty(reader["int_flowid_dish"].ToString()) ? "0" : reader["int_flowid_dish"]);
                        }
                        else
                        {
                            trans.Rollback();
                            if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                            {
                                ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                            }
                            return new APIResult
                            {
                                State = false,
                                Msg = "找不到菜品信息或该菜品已被挂起，划菜失败！"
                            };
                        }
                    }

                    //判断是否能划菜
                    if (nmax > 0)
                    {
                        // For bill "B01", table "T3" and dish "1002", the request string is
                        // "B01,T3,1002", wrapped as the "request" property of a JSON object.
                        string li_dealrt = string.Format("{0}", billNo) + "," + tableNo + "," + dishNo.ToString();
                        Newtonsoft.Json.Linq.JObject obj = new Newtonsoft.Json.Linq.JObject();
                        obj.Add("request", Newtonsoft.Json.Linq.JToken.FromObject(li_dealrt));
                        // Only the string result of this call is used to decide the outcome.
                        var result = NORVANIXHelper.DishSaveMakeOut(obj);
                        trans.Commit();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        // A null or empty result counts as failure. A result containing "成功"
                        // counts as success, and any other text is returned as the failure
                        // message.
                        if (string.IsNullOrEmpty(result))
                        {
                            return new APIResult { State = false, Msg = "划菜失败" };
                        }
                        else
                        {
                            if (result.Contains("成功"))
                            {
                                return new APIResult { State = true, Msg = "划菜成功" };
                            }
                            else
                            {
                                return new APIResult { State = false, Msg = result };
                            }
                        }
                    }
                    else
                    {
                        // When no row with this int_id remains unhung on the bill, the request is
                        // refused without calling the helper.
                        trans.Rollback();
                        if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                        {
                            ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                        }
                        return new APIResult
                        {
                            State = false,
                            Msg = "找不到菜品信息或该菜品已被挂起，划菜失败！"
                        };
                    }
                }
                catch (Exception ex)
                {
                    // Any exception rolls back the read-only transaction and returns the failure
                    // text with the exception message.
                    trans.Rollback();
                    if (_dbHelper is EVMETOR.Middleware.Data.PGSqlHelper)
                    {
                        ((EVMETOR.Middleware.Data.PGSqlHelper)_dbHelper).CloseSharedConnection();
                    }
                    return new APIResult
                    {
                        State = false,
                        Msg = "出品失败:" + ex.Message
                    };
                }
            }
        }

        /// <summary>
        /// Creates the parameter through the command so it has the provider's type. A null value is
        /// bound as DBNull.Value, so it reaches the SQL as NULL. The name must match the
        /// placeholder used in the command text.
        /// </summary>
        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }
    }
}
