/*
 * Reads and writes the POS client's local SQLite tables through two helper fields:
 * `_posSaleHelper` for the current and stored sale, payment and points-ledger tables, and
 * `_posItemHelper` for item, VIP and hotkey data. The current transaction is read from
 * `t_cur_payflow`, and `DeleteTempData` clears the current tables. A stored sheet is found with
 * `GetSaleSheetNo`, read per table with `GetLocalFlow`, and removed with `DeleteLocalSale` across
 * its sale, payment and points rows. Points work comes from VIP rule tables, ledger inserts built
 * by `GetInsertSql` and `GetModelParamete`, and balance updates on `t_rm_vip_info`. Item lookups
 * trim codes on both sides of each comparison, and return rates are found by walking up parent
 * links.
 */
using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System.Data.SQLite;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    /// <summary>
    /// SQLITE数据库操作类
    /// </summary>
    public partial class SqliteDal
    {
        #region ====方法====
        /// <summary>
        ///  销售单付款方式查询
        /// </summary>
        /// <returns>付款方式列表</returns>
        public List<t_rm_payflow> GetTempPayRow()
        {
            // An empty list is returned when the query yields no table, so callers never get null
            // from this method.
            List<t_rm_payflow> listPayType = new List<t_rm_payflow>();

            string querySql = "select * from t_cur_payflow ";
            DataTable tempPay = _posSaleHelper.GetData(querySql);
            if (tempPay != null)
            {
                int iIndex = 0;
                foreach (DataRow dr in tempPay.Rows)
                {
                    t_rm_payflow newRow = new t_rm_payflow();
                    // Each column is read through the `SIString` converters, so a missing or
                    // non-convertible cell falls back to that converter's default rather than
                    // throwing here.
                    newRow.pay_way = SIString.TryStr(dr["pay_way"]);
                    newRow.pay_name = SIString.TryStr(dr["pay_name"]);
                    newRow.coin_rate = SIString.TryDec(dr["coin_rate"]);
                    // A rate of exactly 1 is treated as the base currency and labelled "RMB". Any
                    // other rate reuses the payment way code as the currency code.
                    newRow.coin_no = newRow.coin_rate == 1 ? "RMB" : newRow.pay_way;
                    newRow.jf_flag = SIString.TryStr(dr["remote_flag"]);
                    newRow.sale_amount = SIString.TryDec(dr["sale_amount"]);
                    newRow.pay_amount = SIString.TryDec(dr["pay_amount"]);
                    // This holds the payment converted at its rate. For example, pay_amount 50
                    // with coin_rate 6.5 gives convert_amt 325, and with rate 1 it stays 50.
                    newRow.convert_amt = newRow.pay_amount * newRow.coin_rate;
                    newRow.sell_way = SIString.TryStr(dr["sell_way"]);
                    newRow.card_no = SIString.TryStr(dr["card_no"]);
                    newRow.card_id = SIString.TryStr(dr["card_id"]);
                    newRow.vip_no = SIString.TryStr(dr["vip_no"]);
                    newRow.voucher_no = SIString.TryStr(dr["voucher_no"]);
                    newRow.memo = SIString.TryStr(dr["memo"]);
                    newRow.remark = SIString.TryStr(dr["remark"]);
                    // flow_id is assigned as 1, 2, 3… in the order the rows come back. It numbers
                    // the rows in this list only and is not read from the table.
                    newRow.flow_id = ++iIndex;
                    listPayType.Add(newRow);
                }
            }

            return listPayType;
        }

        /// <summary>
        ///  判断t_cur_payflow是否有数据
        /// </summary>
        public bool IsExistPay()
        {
            // Counting rows gives a single scalar, so the answer needs no row data. Any count of 1
            // or more means a payment is already recorded for the current sale.
            string querySql = "select count(1) from t_cur_payflow ";
            object objCount = _posSaleHelper.GetSingle(querySql);
            if (objCount != null && (SIString.TryInt(objCount) >= 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除临时表数据
        /// </summary>
        public void DeleteTempData(EVMETOR.Renbenor.Model.Pos.Model.DeleteModel deleteModel)
        {
            try
            {
                // Commands are gathered into one list and handed to `ExecuteSql` in a single call,
                // so both deletes go through together when `DeleteModel.All` is passed.
                List<SqlLiteTranParm> sqlTran = new List<SqlLiteTranParm>();

                //删除SQLITE临时付款数据
                if (deleteModel == EVMETOR.Renbenor.Model.Pos.Model.DeleteModel.All || deleteModel == EVMETOR.Renbenor.Model.Pos.Model.DeleteModel.Payflow)
                {
                    SqlLiteTranParm newTran = new SqlLiteTranParm();
                    newTran.CommandText = "delete from t_cur_payflow ";
                    sqlTran.Add(newTran);
                }

                //删除SQLITE临时销售数据
                if (deleteModel == EVMETOR.Renbenor.Model.Pos.Model.DeleteModel.All || deleteModel == EVMETOR.Renbenor.Model.Pos.Model.DeleteModel.Saleflow)
                {
                    SqlLiteTranParm newTran = new SqlLiteTranParm();
                    newTran.CommandText = "delete from t_cur_saleflow ";
                    sqlTran.Add(newTran);
                }

                _posSaleHelper.ExecuteSql(sqlTran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除本地SQLITE数据 
        /// </summary>
        public void DeleteLocalSale(string sheetNo)
        {
            // Three deletes keyed on the same flow number are batched into one `ExecuteSql` call.
            // They remove the sheet's sale lines, its payments and its points-ledger rows
            // together.
            List<SqlLiteTranParm> sqlTran = new List<SqlLiteTranParm>();

            SqlLiteTranParm deleteSaleFlow = new SqlLiteTranParm();
            deleteSaleFlow.CommandText = "delete from t_rm_saleflow where flow_no = @flow_no ";
            // Each command gets its own parameter list and parameter object, even though all three
            // share the name @flow_no and the same value.
            deleteSaleFlow.SqlParam = new List<SQLiteParameter>();
            deleteSaleFlow.SqlParam.Add(new SQLiteParameter("@flow_no", sheetNo));
            sqlTran.Add(deleteSaleFlow);

            SqlLiteTranParm deletePayflow = new SqlLiteTranParm();
            deletePayflow.CommandText = "delete from t_rm_payflow where flow_no = @flow_no ";
            deletePayflow.SqlParam = new List<SQLiteParameter>();
            deletePayflow.SqlParam.Add(new SQLiteParameter("@flow_no", sheetNo));
            sqlTran.Add(deletePayflow);

            //积分
            SqlLiteTranParm deleteVipRalvibex = new SqlLiteTranParm();
            deleteVipRalvibex.CommandText = "delete from t_rm_vip_acclist where flow_no = @flow_no ";
            deleteVipRalvibex.SqlParam = new List<SQLiteParameter>();
            deleteVipRalvibex.SqlParam.Add(new SQLiteParameter("@flow_no", sheetNo));
            sqlTran.Add(deleteVipRalvibex);

            try
            {
                _posSaleHelper.ExecuteSql(sqlTran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取当前要删除的流水单号
        /// </summary>
        public string GetSaleSheetNo()
        {
            SqlLiteTranParm newTran = new SqlLiteTranParm();
            // With no `ORDER BY`, this returns whichever flow_no SQLite yields first. It is
            // therefore only a "next sheet to process" pick, not the latest or oldest sheet.
            newTran.CommandText = "select flow_no from t_rm_payflow limit 1 ";

            try
            {
                object objSheetNo = _posSaleHelper.GetSingle(newTran);
                return SIString.TryStr(objSheetNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取流水单数据
        /// </summary>
        public DataTable GetLocalFlow(Model.TableType tableType, string sheetNo)
        {
            SqlLiteTranParm newTran = new SqlLiteTranParm();
            // tableType picks which stored table to read. All three queries share the single
            // @flow_no parameter added below.
            switch (tableType)
            {
                case Model.TableType.saleflow:
                    newTran.CommandText = "select * from t_rm_saleflow where flow_no = @flow_no ";
                    break;
                case Model.TableType.payflow:
                    newTran.CommandText = "select * from t_rm_payflow where flow_no = @flow_no ";
                    break;
                case Model.TableType.acclist:
                    newTran.CommandText = "select * from t_rm_vip_acclist where flow_no = @flow_no ";
                    break;
            }
            // The parameter is attached after the switch, so the same binding serves whichever
            // statement was chosen.
            newTran.SqlParam = new List<SQLiteParameter>();
            newTran.SqlParam.Add(new SQLiteParameter("@flow_no", sheetNo));

            try
            {
                DataTable dt = _posSaleHelper.GetData(newTran);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取上传所需要的参数
        /// </summary>
        public DataTable GetUploadParam(Model.TableType tableType)
        {
            SqlLiteTranParm newTran = new SqlLiteTranParm();
            // Each case returns only the key column needed to drive an upload, de-duplicated. For
            // example, a sheet with five sale lines appears once.
            switch (tableType)
            {
                case Model.TableType.saleflow:
                    newTran.CommandText = "select distinct flow_no from t_rm_saleflow ";
                    break;
                case Model.TableType.operatorLog:
                    newTran.CommandText = "select distinct sheet_no from t_rm_operator_log ";
                    break;
                case Model.TableType.posAcount:
                    // Only one branch number is taken from the account table, so a single row is
                    // expected to identify the branch.
                    newTran.CommandText = "select distinct branch_no from t_rm_pos_account limit 1 ";
                    break;
            }

            try
            {
                DataTable dt = _posSaleHelper.GetData(newTran);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新脚本更新时间表
        /// </summary>
        public int UpdateLastOperDate(DateTime dt)
        {
            // Deleting first and then inserting keeps the table at one row. The delete and the
            // insert are two separate calls, and the method returns the insert's affected-row
            // count.
            string sql = "delete from t_time_manage";
            _posSaleHelper.ExecuteSql(sql);

            sql = "INSERT INTO t_time_manage (last_oper_date) VALUES(@last_oper_date)";
            return _posSaleHelper.ExecuteSql(sql, new SQLiteParameter("@last_oper_date", dt));
        }
        /// <summary>
        ///获取last_oper_date
        /// </summary>
        public DateTime? GetLastOperDate()
        {
            // Ordering by date descending with `limit 1` yields the newest value even if more than
            // one row exists.
            string sql = "select last_oper_date from t_time_manage order by last_oper_date desc limit 1";
            object dt = _posSaleHelper.GetSingle(sql);
            return SIString.TryDateTime(dt);
        }
        /// <summary>
        /// 钱箱开启次数增加
        /// </summary>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            try
            {
                // The counter is keyed by the local calendar day and the cashier. A new day
                // therefore starts a fresh row for each cashier.
                string operDate = DateTime.Now.ToString("yyyy-MM-dd");
                string sql = " select count(1) from t_rm_opendrawer_number \r\n                                    where oper_date = @oper_date and cashier_id = @cashier_id";
                object obj = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@oper_date", operDate), new SQLiteParameter("@cashier_id", cashierId));
                // When no row exists yet for today and this cashier, a row is inserted with number
                // 1. Otherwise the existing number is incremented. For example, the third opening
                // on the same day leaves number at 3.
                if (SIString.TryInt(obj) == 0)
                {
                    sql = "Insert into t_rm_opendrawer_number (oper_date,cashier_id,number) Values (@oper_date, @cashier_id, 1)";
                }
                else
                {
                    sql = "Update t_rm_opendrawer_number set number = number + 1  where oper_date = @oper_date and cashier_id = @cashier_id";
                }
                // Both branches use the same two parameters, so one execute call serves either the
                // insert or the update statement.
                _posSaleHelper.ExecuteSql(sql, new SQLiteParameter("@oper_date", operDate), new SQLiteParameter("@cashier_id", cashierId));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 积分
        /// <summary>
        /// 获取积分规则
        /// </summary>
        public string GetVipRefValue(string vipType, string varID)
        {
            // Stored vip_type and sys_var_id are trimmed before comparison, but the passed values
            // are bound as given. Callers must therefore pass them without padding.
            string sql = " select sys_var_value  from t_rm_vip_reference \r\n\t\t\twhere LTRIM(RTRIM(vip_type))=@card_type and LTRIM(RTRIM(sys_var_id)) = @var_id ";
            object obj = _posItemHelper.GetSingle(sql,
                new SQLiteParameter("@card_type", vipType),
                 new SQLiteParameter("@var_id", varID));
            return SIString.TryStr(obj);
        }
        /// <summary>
        /// 新增会员积分记录
        /// </summary>
        /// <param name="modelInterface">积分记录</param>
        /// <param name="objTrans">事务</param>
        public int Insert(t_rm_vip_acclist modelInterface, IDbTransaction objTrans)
        {
            t_rm_vip_acclist model = modelInterface as t_rm_vip_acclist;
            // The SQL text and the parameter array come from the two methods below, whose column
            // order and parameter names must stay in step. The `IDbTransaction` is cast to
            // `SQLiteTransaction` so the insert joins the caller's transaction.
            return _posSaleHelper.ExecuteSql(GetInsertSql(), GetModelParamete(model), objTrans as SQLiteTransaction);
        }
        public string GetInsertSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_vip_acclist(");
            // These fourteen column names line up one for one with the @-names on the values line
            // and with the array order in `GetModelParamete`.
            strSql.Append("consum_amt,ralvibex_num,new_cardno,oper_des,memo,com_flag,card_id,card_no,card_type,branch_no,oper_type,oper_id,ope_date,flow_no");
            strSql.Append(") values (");
            strSql.Append("@consum_amt,@ralvibex_num,@new_cardno,@oper_des,@memo,@com_flag,@card_id,@card_no,@card_type,@branch_no,@oper_type,@oper_id,@ope_date,@flow_no");
            strSql.Append(") ");
            return strSql.ToString();

        }
        public SQLiteParameter[] GetModelParamete(t_rm_vip_acclist entity)
        {
            t_rm_vip_acclist model = entity as t_rm_vip_acclist;
            // Array positions 0–13 are written by index below, so adding or reordering a parameter
            // here means changing every index that follows. Length arguments give the declared
            // sizes, such as 20 for card and flow numbers.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@consum_amt", DbType.Decimal),
					new SQLiteParameter("@ralvibex_num", DbType.Decimal),
					new SQLiteParameter("@new_cardno", DbType.String),
					new SQLiteParameter("@oper_des", DbType.String),
					new SQLiteParameter("@memo", DbType.String),
					new SQLiteParameter("@com_flag", DbType.String,1),
					new SQLiteParameter("@card_id", DbType.String,20),
					new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@card_type", DbType.String,2),
					new SQLiteParameter("@branch_no", DbType.String,10),
					new SQLiteParameter("@oper_type", DbType.String,1),
					new SQLiteParameter("@oper_id", DbType.String,4),
					new SQLiteParameter("@ope_date", DbType.DateTime),
					new SQLiteParameter("@flow_no", DbType.String,20)};
            // consum_amt is assigned directly, while every other field goes through a null check
            // that stores DBNull so the column gets SQL NULL.
            parameters[0].Value = model.consum_amt;
            // The nullable ralvibex_num and ope_date are tested with `HasValue`. Reference-typed
            // strings are tested against null.
            if (!model.ralvibex_num.HasValue)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.ralvibex_num;
            }
            if (model.new_cardno == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.new_cardno;
            }
            if (model.oper_des == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.oper_des;
            }
            if (model.memo == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.memo;
            }
            if (model.com_flag == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.com_flag;
            }
            if (model.card_id == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.card_id;
            }
            if (model.card_no == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.card_no;
            }
            if (model.card_type == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.card_type;
            }
            if (model.branch_no == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.branch_no;
            }
            if (model.oper_type == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = model.oper_type;
            }
            if (model.oper_id == null)
            {
                parameters[11].Value = DBNull.Value;
            }
            else
            {
                parameters[11].Value = model.oper_id;
            }
            if (!model.ope_date.HasValue)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.ope_date;
            }
            if (model.flow_no == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.flow_no;
            }

            return parameters;
        }
        /// <summary>
        /// 根据会员卡号，实份金额更新积分情况
        /// </summary>
        /// <param name="cardID">会员卡号</param>
        /// <param name="saleAmt">总金额</param>
        /// <param name="totalPoints">积分</param>
        public int Update(string cardID, Decimal saleAmt, Decimal totalPoints)
        {
            // Each call counts one more purchase and adds the sale amount. It adds the points to
            // both now_ralvibex_num and ralvibex_num. The stored card_id is trimmed but cardID is not, so
            // padded input finds no row and 0 is returned.
            string sql = @"update t_rm_vip_info 
				                set consum_amt = consum_amt + @saleAmt,
					             consum_count = consum_count + 1,
					             now_ralvibex_num = now_ralvibex_num + @totalPoints ,
					             ralvibex_num = ralvibex_num + @totalPoints
			                  where trim(card_id) = @cardid";

            SQLiteParameter[] p ={
                                      new SQLiteParameter("@saleAmt", saleAmt),
                                      new SQLiteParameter("@cardid", cardID),
                                      new SQLiteParameter("@totalPoints", totalPoints)
                                  };
            return _posItemHelper.ExecuteSql(sql, p);
        }
        /// <param name="amt">金额</param>
        public DataTable GetVipSet(string vip_type, string jf_type, string item_clsno, decimal amt)
        {
            // This overload returns every rule for the VIP type, points type and item class whose
            // vip_amt threshold is at or below amt. For example, amt 120 matches rows with vip_amt
            // 50 and 100 but not 200, and the rows come back in no set order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            // Only the stored vip_type is trimmed. jf_type and vip_item_cls must match exactly.
            string strWhere = " where vip_amt <= @amt and LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type and vip_item_cls =@item_clsno ";
            SQLiteParameter[] p ={
                                      new SQLiteParameter("@vip_type", vip_type),
                                      new SQLiteParameter("@jf_type", jf_type),
                                      new SQLiteParameter("@item_clsno",item_clsno),
                                      new SQLiteParameter("@amt", amt)
                                  };
            // strWhere is a non-empty literal here, so the query branch is the one that runs.
            if (strWhere.Length > 0)
            {
                strSql.Append(strWhere);
                return _posItemHelper.GetData(strSql.ToString(), p);
            }
            return null;
        }
        public DataTable GetVipSet(string vip_type, string jf_type, string item_clsno)
        {

            // Unlike the amount overloads, this one applies no threshold and returns all rules for
            // the type, points type and item class.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            string strWhere = " where LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type and vip_item_cls =@item_clsno ";
            SQLiteParameter[] p ={
                                      new SQLiteParameter("@vip_type", vip_type),
                                      new SQLiteParameter("@jf_type", jf_type),
                                      new SQLiteParameter("@item_clsno",item_clsno)
                                  };
            if (strWhere.Length > 0)
            {
                strSql.Append(strWhere);
                return _posItemHelper.GetData(strSql.ToString(), p);
            }
            return null;
        }
        public DataTable GetVipSet(string vip_type, string js_type, decimal amt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            // This picks the single rule with the highest high_amt strictly below amt. For
            // example, high_amt values 100, 200 and 300 with amt 250 give the 200 row, and amt 100
            // gives no row. `limit 0,1` means offset 0, count 1.
            string strWhere = " where high_amt< @amt and LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type order by high_amt Desc limit 0,1";
            // The parameter named js_type is bound to @jf_type, so it filters the same jf_type
            // column as the other overloads.
            SQLiteParameter[] p ={
                                      new SQLiteParameter("@amt", amt),
                                      new SQLiteParameter("@vip_type", vip_type),
                                      new SQLiteParameter("@jf_type", js_type)
                                  };
            if (strWhere.Length > 0)
            {
                strSql.Append(strWhere);
                return _posItemHelper.GetData(strSql.ToString(), p);
            }
            return null;
        }
        /// <summary>
        /// 根据会员卡计算当前剩余点数
        /// </summary>
        /// <returns>剩余点数</returns>
        public decimal ComputerVipRemainPoint(string cardid)
        {
            // The remaining points are the points earned (ralvibex_num) minus the points used
            // (dec_num). If no card row is found, the default passed to TryDec is 0.
            string sql = " SELECT ralvibex_num - dec_num  FROM t_rm_vip_info WHERE trim(card_id)=@cardid";
            object obj = _posItemHelper.GetSingle(sql, new SQLiteParameter("@cardid", cardid));
            return SIString.TryDec(obj, 0);
        }
        /// <summary>
        /// 根据门店、流水单号和会员卡计算此次消费获得点数
        /// </summary>
        /// <param name="branchno">门店号</param>
        /// <param name="flowno">流水单号</param>
        /// <param name="cardid">会员卡号</param>
        /// <returns>本次获得点数</returns>
        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            // The points earned by one sale are read from the ledger row for this branch, flow
            // number and trimmed card with oper_type '0'. At most one such row is used.
            string sql = @" select ralvibex_num from t_rm_vip_acclist
		                                where branch_no = @branchno and flow_no=@flowno and trim(card_id) = @cardid 
		                                and oper_type = '0' limit 1";
            // The ledger is read through `_posSaleHelper`, while the member balance in
            // `ComputerVipRemainPoint` comes through `_posItemHelper`.
            object obj = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@branchno", branchno),
                                                    new SQLiteParameter("@flowno", flowno),
                                                    new SQLiteParameter("@cardid", cardid));
            // When no ledger row matches, the default of 0 is returned.
            return SIString.TryDec(obj, 0);
        }

        public decimal GetVipIfValue(string vipType, string itemNo, string priceType)
        {
            string sql = string.Empty;
            // The three price types share the same filter. A row matches when its vip_type equals
            // the given type, 'Y' or an empty string, and today's local midnight falls within
            // valid_date..end_date.
            if (priceType == "i")
            {
                sql = @" select ifnull(new_price,0)  from t_rm_vip_jf
			where item_no=@item_no and price_type=@price_type and  (vip_type=@vip_type or vip_type='Y' or vip_type='') 
            and (valid_date<=strftime('%Y-%m-%d 00:00:00','now','localtime') and end_date>=strftime('%Y-%m-%d 00:00:00','now','localtime')) 
            and (substr(week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1')  order by flow_id limit 1";
            }
            if (priceType == "c")
            {
                // Type "c" orders by item_no and then flow_id. Since item_no is already fixed by
                // the filter, the earliest flow_id is still the one picked.
                sql = @" select ifnull(new_price,0)  from t_rm_vip_jf
			where item_no = @item_no and price_type=@price_type and  (vip_type=@vip_type or vip_type='Y' or vip_type='') 
            and (valid_date<=strftime('%Y-%m-%d 00:00:00','now','localtime') and end_date>=strftime('%Y-%m-%d 00:00:00','now','localtime')) 
            and (substr(week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1')  order by item_no, flow_id limit 1";
            }
            if (priceType == "b")
            {
                sql = @" select ifnull(new_price,0)  from t_rm_vip_jf
			where item_no=@item_no and price_type=@price_type and  (vip_type=@vip_type or vip_type='Y' or vip_type='') 
            and (valid_date<=strftime('%Y-%m-%d 00:00:00','now','localtime') and end_date>=strftime('%Y-%m-%d 00:00:00','now','localtime')) 
            and (substr(week, strftime('%w', datetime('now','localtime')) + 1, 1) = '1')  order by flow_id limit 1";
            }
            // `ifnull` turns a NULL new_price into 0 inside SQLite, and the result is then
            // converted to decimal by `TryDec`.
            object obj = _posItemHelper.GetSingle(sql, new SQLiteParameter("@vip_type", vipType), new SQLiteParameter("@item_no", itemNo), new SQLiteParameter("@price_type", priceType));
            return SIString.TryDec(obj);
        }
        #endregion

        #region 商品快捷键
        /// <summary>
        /// 获取商品快捷键
        /// </summary>
        public DataTable GetItemKey(string branch_no, bool isDisplayPrice)
        {

            string strSql = "";
            // Without prices, only the hotkey rows joined to item names by trimmed item_no are
            // returned. With prices, unit and sale price columns are added.
            if (isDisplayPrice == false)
            {
                strSql = @"SELECT t_sys_plukey.item_no,t_bd_item_info.item_name,t_sys_plukey.plu_key,t_sys_plukey.memo from t_sys_plukey,t_bd_item_info
                              WHERE trim(t_bd_item_info.item_no) =trim(t_sys_plukey.item_no) ";
                return _posItemHelper.GetData(strSql);
            }
            else
            {
                // The branch price left join falls back to the item's own sale_price when the
                // branch has no price row. The base-code join with type 'UN' turns unit_no into a
                // unit name, falling back to the raw unit_no.
                strSql = @"SELECT t_sys_plukey.item_no,t_bd_item_info.item_name,t_sys_plukey.plu_key,t_sys_plukey.memo,
                              ifnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                              ifnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price)as sale_price
                              from t_sys_plukey,t_bd_item_info
                              left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                              WHERE trim(t_bd_item_info.item_no) =trim(t_sys_plukey.item_no) ";
                SQLiteParameter[] p ={
                                      new SQLiteParameter("@branch_no", branch_no)};
                return _posItemHelper.GetData(strSql, p);
            }
        }

        /// <summary>
        /// 设置商品快捷键
        /// </summary>
        public int SetItemKey(List<t_sys_plukey> listKey)
        {
            string strSql = @"INSERT INTO t_sys_plukey(item_no,item_name,plu_key,memo)
                              VALUES(@item_no,@item_name,@plu_key,@memo) ";
            // All existing hotkeys are deleted before any insert, in a separate call. An empty
            // list therefore leaves the table empty and returns 0.
            _posItemHelper.ExecuteSql("DELETE FROM t_sys_plukey");
            Int32 count = 0;
            try
            {
                // Rows are inserted one at a time. If one insert throws, rows inserted before it
                // stay and the exception propagates.
                foreach (t_sys_plukey key in listKey)
                {
                    SQLiteParameter[] p ={
                        new SQLiteParameter("@item_no",key.item_no),
                        new SQLiteParameter("@item_name",key.item_name),
                        new SQLiteParameter("@plu_key",key.plu_key),
                        new SQLiteParameter("@memo",key.memo)
                    };
                    // count accumulates each insert's affected-row count, so the return value is
                    // the number of keys actually written.
                    count += _posItemHelper.ExecuteSql(strSql, p);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }
        #endregion

        #region ====条码====
        /// <summary>
        /// 判断商品编码是否在SQLITE中存在
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        public bool ItemExists(string itemNo)
        {
            string querySql = @"select 1 from t_bd_item_info where trim(item_no) = @itemNo limit 1 ";
            // The code is trimmed here and the stored value is trimmed in SQL, so padding on
            // either side does not prevent a match. A null itemNo throws at `Trim()`.
            SQLiteParameter p = new SQLiteParameter("@itemNo", itemNo.Trim());
            object obj = _posItemHelper.GetSingle(querySql, p);

            // `select 1` yields 1 when a row exists. Otherwise the scalar converts to a value that
            // is not above 0, giving false.
            return SIString.TryInt(obj) > 0;
        }
        /// <summary>
        /// 根据自编码获取真实的商品编码
        /// </summary>
        /// <param name="itemNo">自编码</param>
        public string ItemBarcodeExist(string itemNo)
        {
            // `COLLATE NOCASE` makes the barcode comparison ignore ASCII letter case, so "ab12"
            // matches a stored "AB12".
            string querySql = @"select item_no from t_bd_item_barcode where trim(item_barcode) = @itemNo COLLATE NOCASE limit 1";
            SQLiteParameter p = new SQLiteParameter("@itemNo", itemNo.Trim());
            object obj = _posItemHelper.GetSingle(querySql, p);

            // The matched item_no is trimmed before return so it can be fed straight into the
            // trimmed item lookups below.
            return SIString.TryStr(obj).Trim();
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="itemNo">商品编码</param>
        public DataTable GetItemInfo(string branchNo, string itemNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_rem,en_gift,");
            sb.Append("sale_min_price,price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,");
            // clss_rate and Brand_rate are returned as constant 0 columns, and cost_price is a
            // second copy of price under another name.
            sb.Append("measure_flag,combine_sta,status,sale_flag,item_stock,en_dis,change_price,promote_flag,dpfm_type,return_rate,0 as clss_rate,0 as Brand_rate,");
            sb.Append("vip_ralvibex_flag,allow_flag,vip_ralvibex_num,price as cost_price,sup_rate,unit_no,ifnull(item_size,'') as item_size,print_1,print_2,print_3,print_4 ");
            // Items whose combine_sta is '4' or '6' are excluded. At most one item row is returned
            // for the trimmed code.
            sb.Append(" from t_bd_item_info where combine_sta <> '4' and combine_sta<>'6' and trim(item_no) = @itemNo limit 1 ");
            SQLiteParameter p = new SQLiteParameter("@itemNo", itemNo.Trim());

            return _posItemHelper.GetData(sb.ToString(), p);
        }

        public DataTable GetBranchPrice(string branchNo, string itemNo)
        {
            // Both branch and item codes are trimmed on both sides. The result holds this branch's
            // price row for the item, or no rows.
            string querySql = @"select price,sale_price,base_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price where trim(branch_no) = @branchNo and trim(item_no) = @itemNo limit 1 ";
            SQLiteParameter[] sp ={
                                      new SQLiteParameter("@branchNo", branchNo.Trim()),
                                      new SQLiteParameter("@itemNo", itemNo.Trim())
                                  };
            return _posItemHelper.GetData(querySql, sp);
        }

        public string GetItemCombineSta(string item_no)
        {
            string querySql = "select combine_sta from t_bd_item_info where  trim(item_no) = @itemNo ";
            SQLiteParameter sqlPara = new SQLiteParameter("@itemNo", item_no.Trim());
            object obj = _posItemHelper.GetSingle(querySql, sqlPara);
            return SIString.TryStr(obj);
        }
        /// <summary>
        /// 获取细类退货比率
        /// </summary>
        public decimal GetClsReturnRate(string itemClsno)
        {
            string itemCls = SIString.TryStr(itemClsno).Trim();
            decimal rate = 0;
            // The loop climbs the class tree until it finds a positive return_rate, a missing row
            // or an empty parent. For example, a class with rate 0 whose parent has rate 0.3
            // yields 0.3.
            while (!string.IsNullOrEmpty(itemCls))
            {
                string sqlGetRate = " select cls_parent,return_rate from t_bd_item_cls where trim(item_clsno) = @item_clsno limit 1 ";
                System.Data.DataTable clsDt = _posItemHelper.GetData(sqlGetRate, new SQLiteParameter("item_clsno", itemCls.Trim()));

                if (clsDt == null || clsDt.Rows.Count == 0)
                { break; }
                // If the chain ends without a positive rate, the value returned is the last rate
                // read, or 0 when no row was found.
                rate = SIString.TryDec(clsDt.Rows[0]["return_rate"]);
                if (rate > 0)
                { break; }
                // The parent code becomes the next class to look up, and an empty parent ends the
                // loop.
                itemCls = SIString.TryStr(clsDt.Rows[0]["cls_parent"]).Trim();
            }

            return rate;
        }
        /// <summary>
        /// 获取品牌退货比率
        /// </summary>
        public decimal GetBrandReturnRate(string itemBrandno)
        {
            string itemBrand = SIString.TryStr(itemBrandno).Trim();
            decimal rate = 0;
            // This is the same parent walk as `GetClsReturnRate`, applied to brands through
            // brand_parent.
            while (!string.IsNullOrEmpty(itemBrand))
            {
                string sqlGetRate = " select brand_parent,return_rate from t_bd_item_brand where trim(item_brandno) = @item_brandno limit 1 ";
                System.Data.DataTable clsDt = _posItemHelper.GetData(sqlGetRate, new SQLiteParameter("item_brandno", itemBrand.Trim()));

                if (clsDt == null || clsDt.Rows.Count == 0)
                { break; }
                rate = SIString.TryDec(clsDt.Rows[0]["return_rate"]);
                if (rate > 0)
                { break; }
                itemBrand = SIString.TryStr(clsDt.Rows[0]["brand_parent"]).Trim();
            }
            return rate;
        }

        public DataTable GetItemByItemSubNo(string itemSubNo)
        {
            // The passed sub-number is trimmed but the stored item_subno is not. Items with
            // sale_flag '2' are left out, and several items may match.
            string strSql = " select item_no from t_bd_item_info where item_subno = @item_subno AND sale_flag<>'2'";
            SQLiteParameter[] p ={
                                      new SQLiteParameter("@item_subno", itemSubNo.Trim())
                                  };

            return _posItemHelper.GetData(strSql, p);
        }
        #endregion
    }
}
