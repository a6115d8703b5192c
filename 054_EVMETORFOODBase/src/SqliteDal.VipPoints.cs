/*
 * Provides the SQLite data access for quick price changes at the POS, payment method lookups,
 * scale barcode settings and member points. Two SqliteHelper instances are passed in through the
 * constructor and split the work. The item helper holds price plans, payment methods, balance
 * settings, member info and point rules. The sale helper holds the operator log and the member
 * account flow. ChangeSalePrice writes one plan across three plan tables, and IfExistEndedPlan and
 * DeleteEndedPlan later find and remove the plans whose end time has passed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using System.Data.SQLite;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Base
{
	/// <summary>
	/// 商品基础档案模块Dal
	/// </summary>
	public partial class SqliteDal
	{
        /// <summary>
        /// Helper for the item database, which holds the price plans, payment methods, balance
        /// rows, member info, member reference values and point rules.
        /// </summary>
        private SqliteHelper _posItemHelper;
        /// <summary>
        /// Helper for the sale database, which holds the operator log and the member account flow;
        /// transactions for Insert must come from this helper through BeginSaleTrans.
        /// </summary>
        private SqliteHelper _posSaleHelper;


        /// <summary>
        /// Creates a one-item price plan from today until the end of endTime's day, then logs the
        /// change; returns true whenever nothing throws, and any exception from either database
        /// call propagates to the caller.
        /// </summary>
        public bool ChangeSalePrice(string posID, string itemNo, string branchNo, string operID, decimal oldSalePrice, decimal newSalePrice, DateTime endTime)
        {
            // Holds the highest existing daily sequence number; if the parse fails, TryParse
            // leaves it at 0, so the first plan of the day gets suffix 0001.
            int i = 0;

            // 计算促销编号 
            int.TryParse(_posItemHelper.GetSingle("SELECT MAX(CAST(REPLACE(plan_no, @prefix, '') AS INT)) FROM t_rm_plan_master WHERE plan_no LIKE @prefix || '%'",
                new SQLiteParameter("@prefix", string.Format("{0}{1:yyMMdd}", posID, DateTime.Now))).ToString(), out i);

            // The five plan inserts are collected here and handed to ExecBatchSql together, so the
            // master row, its detail rows and its end row are written in one call.
            List<SqlLiteTranParm> parmList = new List<SqlLiteTranParm>();
            SqlLiteTranParm tran = new SqlLiteTranParm();

            // Plan number is POS id, six date digits and a four-digit sequence; for example, with
            // POS id P1 and a highest stored suffix of 12, the REPLACE/CAST query yields 12 and
            // the new number is P1, the date digits, then 0013, so numbering restarts every day
            // for each POS.
            string planNo = string.Format("{0}{1:yyMMdd}{2}", posID, DateTime.Now, (++i).ToString().PadLeft(4, '0'));
            
            // 插入活动主表
            tran.CommandText = @"INSERT INTO t_rm_plan_master(plan_no, begin_date, end_date, week, vip_type, confirm_date, approve_flag, rule_no, range_flag, multiple_flag, cross_flag)
                                                            VALUES(@plan_no, @begin_date, @end_date, @week, @vip_type, @confirm_date, @approve_flag, @rule_no, @range_flag, @multiple_flag, @cross_flag)";
            // begin_date is today's date only, while end_date has a late time appended so the
            // whole last day still falls inside the plan; week uses seven 1s, one for each
            // weekday.
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@begin_date", DateTime.Now.ToString("yyyy-MM-dd")),
                                                                             new SQLiteParameter("@end_date", endTime.ToString("yyyy-MM-dd") + " 23:59:59.099"),
                                                                             new SQLiteParameter("@week", "1111111"),
                                                                             new SQLiteParameter("@vip_type", "无"),
                                                                             new SQLiteParameter("@confirm_date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                                                             new SQLiteParameter("@approve_flag", "1"),
                                                                             new SQLiteParameter("@rule_no", "PS"),
                                                                             new SQLiteParameter("@range_flag", "I"),
                                                                             new SQLiteParameter("@multiple_flag", "0"),
                                                                             new SQLiteParameter("@cross_flag", "0")});
            // The master row is added first, so the detail and end rows that reference the same
            // plan_no follow it in the batch.
            parmList.Add(tran);

                //插入促销商品条件
            tran = new SqlLiteTranParm();
            // The item condition row; every detail row of this plan uses row_id 1 and is told
            // apart only by rule_para.
            tran.CommandText = @"INSERT INTO t_rm_plan_detail(plan_no, row_id, rule_para, rule_val)
                                                            VALUES(@plan_no, 1, 'ITEM1', @item_no)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@item_no", itemNo)});
            // After this insert, tran is replaced by a new object rather than reused, because each
            // list entry must keep its own command and parameters.
            parmList.Add(tran);

            //插入促销商品条件
            tran = new SqlLiteTranParm();
            // Stores the new price as a decimal parameter, while the T1 and T2 rows below store
            // fixed text values.
            tran.CommandText = @"INSERT INTO t_rm_plan_detail(plan_no, row_id, rule_para, rule_val)
                                                            VALUES(@plan_no, 1, 'R1', @sale_price)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@sale_price", newSalePrice)});
            parmList.Add(tran);

            //插入全价
            tran = new SqlLiteTranParm();
            // T1 is always written as the text 0.00 for these quick price plans.
            tran.CommandText = @"INSERT INTO t_rm_plan_detail(plan_no, row_id, rule_para, rule_val)
                                                            VALUES(@plan_no, 1, 'T1', @T1)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@T1", "0.00")});
            parmList.Add(tran);

            // 插入会员类型
            tran = new SqlLiteTranParm();
            // T2 is always written empty here.
            tran.CommandText = @"INSERT INTO t_rm_plan_detail(plan_no, row_id, rule_para, rule_val)
                                                            VALUES(@plan_no, 1, 'T2', @T2)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@T2", "")});
            parmList.Add(tran);

            // 插入结束时间
            tran = new SqlLiteTranParm();
            // end_time keeps the full time of endTime, unlike end_date in the master row, and it
            // is the value that IfExistEndedPlan and DeleteEndedPlan compare against.
            tran.CommandText = @"INSERT INTO t_rm_plan_end(plan_no, end_time)
                                                            VALUES(@plan_no, @end_time)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] {new SQLiteParameter("@plan_no", planNo), 
                                                                             new SQLiteParameter("@end_time", endTime.ToString("yyyy-MM-dd HH:mm:ss"))});
            parmList.Add(tran);

            // Only the plan tables go through the item helper; the operator log below goes to the
            // other database, so it is written only after the batch returns without throwing.
            _posItemHelper.ExecBatchSql(parmList);

            // The description records item, old and new price to two decimals, and POS id;
            // computer_name takes SysEnvironment.MachineIP.
            _posSaleHelper.ExecuteSql("INSERT INTO t_sys_operator_log(oper_date, oper_id, computer_name, trans_no, description, branch_no) VALUES(@oper_date, @oper_id, @computer_name, @trans_no, @description, @branch_no)",
                new SQLiteParameter("@oper_date", DateTime.Now),
                new SQLiteParameter("@oper_id", operID),
                new SQLiteParameter("@computer_name", SysEnvironment.MachineIP),
                new SQLiteParameter("@trans_no", "商品档案"),
                new SQLiteParameter("@description", string.Format("门店前台断网快速调价 商品：{0} 原零售价：{1:0.00} 新零售价：{2:0.00} POS机号：{3}", itemNo, oldSalePrice, newSalePrice, posID)),
                new SQLiteParameter("@branch_no", branchNo));
            return true;
        }

        /// <summary>
        /// Returns true when at least one plan end time lies before the current time; any exception
        /// is swallowed, and the method then returns false.
        /// </summary>
        public bool IfExistEndedPlan()
        {
            bool result = false;
            try
            {
                // The comparison is between text values, which orders correctly only because both
                // sides use the same fixed-width yyyy-MM-dd HH:mm:ss layout; for example, a stored
                // value ending in 09:05:00 sorts before a current time ending in 10:00:00.
                DataTable dt = _posItemHelper.GetData("SELECT 1 FROM t_rm_plan_end WHERE end_time < @end_time",
                new SQLiteParameter("@end_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Removes every plan whose end time is before now from the detail, master and end tables,
        /// ignoring any exception from the batch.
        /// </summary>
        public void DeleteEndedPlan()
        {
            // Read once so all three statements use the same cutoff; separate reads could let the
            // end rows be cut at a later moment than the detail rows.
            DateTime now = DateTime.Now;
            List<SqlLiteTranParm> parmList = new List<SqlLiteTranParm>();
            SqlLiteTranParm tran = new SqlLiteTranParm();
            // Detail and master rows must be deleted before the end rows, because their subqueries
            // find plan numbers through t_rm_plan_end; reversing the order would leave them
            // nothing to match.
            tran.CommandText = "DELETE FROM t_rm_plan_detail WHERE plan_no IN (SELECT plan_no FROM t_rm_plan_end WHERE end_time < @end_time)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] { new SQLiteParameter("@end_time", now.ToString("yyyy-MM-dd HH:mm:ss")) });
            parmList.Add(tran);

            tran = new SqlLiteTranParm();
            tran.CommandText = "DELETE FROM t_rm_plan_master WHERE plan_no IN (SELECT plan_no FROM t_rm_plan_end WHERE end_time < @end_time)";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] { new SQLiteParameter("@end_time", now.ToString("yyyy-MM-dd HH:mm:ss")) });
            parmList.Add(tran);

            tran = new SqlLiteTranParm();
            // Runs last, once the other two tables no longer need these end rows for their
            // subqueries.
            tran.CommandText = "DELETE FROM t_rm_plan_end WHERE end_time < @end_time";
            tran.SqlParam = new List<SQLiteParameter>(new SQLiteParameter[] { new SQLiteParameter("@end_time", now.ToString("yyyy-MM-dd HH:mm:ss")) });
            parmList.Add(tran);

            try
            {
                _posItemHelper.ExecBatchSql(parmList);
            }
            catch {}
        }


        #region 付款方式查询方法

        /// <summary>
        ///  读取出来的是在收银打开的付款方式配置，
        ///  维护通过读取配置信息来进行销售付款，退货限制退款，在POS机打开零钱，count金额的校验。。。
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayWayInfoPrilevo()
        {
            // Returns all columns for the rows with pay_flag 1, as a DataTable with no ordering
            // applied.
            string sql_par = @" select * from t_bd_payment_info where pay_flag='1' ";
            DataTable dt = _posItemHelper.GetData(sql_par);
            return dt;
        }

        /// <summary>
        /// 获取某一特定支付方式的数据
        /// </summary>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            t_bd_payment_info payWayInfo = null;
            // Matches on the trimmed pay_way, so stored codes with padding spaces still match;
            // only rows with pay_flag 0 are considered.
            string sql_par = @" select * from t_bd_payment_info   where pay_flag = '0' and  trim(pay_way) = @pay_way ";
            DataTable dt = _posItemHelper.GetData(sql_par, new SQLiteParameter("@pay_way", payWay));
            // When several rows match, only the first returned row is mapped; with no rows the
            // method returns null.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                payWayInfo = new t_bd_payment_info();
                payWayInfo.pay_way = SIString.TryStr(row["pay_way"]);
                payWayInfo.pay_flag = SIString.TryStr(row["pay_flag"]);
                payWayInfo.pay_name = SIString.TryStr(row["pay_name"]);
                payWayInfo.rate = SIString.TryDec(row["rate"]);
                payWayInfo.default_amt= SIString.TryDec(row["default_amt"]);
                payWayInfo.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
                payWayInfo.jf_flag = SIString.TryStr(row["jf_flag"]);
                payWayInfo.pay_memo = SIString.TryStr(row["pay_memo"]);
                // Only status 2 makes the method unavailable; any other value, including an empty
                // one, marks it available.
                if (SIString.TryStr(row["status"]) == "2") //1启用    2停用
                {
                    payWayInfo.available = false;
                }
                else
                {
                    payWayInfo.available = true;;
                }

            }
            return payWayInfo;
        }

        public DataTable GetPayWayInfo()
        {
            // Returns every pay_flag 0 row, the same set from which GetPayWayInfo(string) picks a
            // single method.
            string sql_par = @" select * from t_bd_payment_info  where pay_flag = '0' ";
            DataTable dt = _posItemHelper.GetData(sql_par);
            return dt;
        }
        public DataTable GetOtherPayWay()
        {
            // Lists the pay_flag 0 methods except those whose pay_way is one of the fixed codes in
            // the NOT IN list; the match is exact, without trimming.
            string sql_par = @"SELECT *
                                FROM t_bd_payment_info  
                               WHERE ( t_bd_payment_info.pay_flag = '0' ) AND  
                                     ( t_bd_payment_info.pay_way not in ('RMB','CRD','SAV','SHP','SHC','ZFB','DJF','WXZ','WXP','VIP','CHG','ORD','LEV','LEP','SAX') )    ";
            DataTable dt = _posItemHelper.GetData(sql_par);
            return dt;
        }

        public DataTable GetAllPayWayInfo()
        {
            // Combines the two flag values used by the other queries; rows with any other pay_flag
            // value are excluded.
            string sql_par = @" select * from t_bd_payment_info  where pay_flag = '1' or pay_flag='0' ";           
            DataTable dt = _posItemHelper.GetData(sql_par);
            return dt;
        }  
        
        #endregion

        /// <summary>
        /// Both helpers are stored as given and used by every method in this class, so neither may
        /// be null when a query runs.
        /// </summary>
        public SqliteDal(SqliteHelper itemHelper,SqliteHelper saleHelper)
        {
            _posItemHelper = itemHelper;
            _posSaleHelper = saleHelper;
        }

        /// <summary>
        /// Exposes the item helper to other code in this assembly, so it can run statements on the
        /// same item database.
        /// </summary>
        internal SqliteHelper GetItemHelper()
        {
            return _posItemHelper;
        }

        internal SqliteHelper GetSaleHelper()
        {
            return _posSaleHelper;
        }

        #region Balance读取数据和插入数据
        /// <summary>
        /// Starts a transaction on the item database only; it does not cover statements run through
        /// the sale helper.
        /// </summary>
        public IDbTransaction BeginItemTrans()
        {
            return _posItemHelper.BeginSQLTrans();
        }
        /// <summary>
        /// The transaction to pass to Insert, because Insert runs on the sale helper and casts its
        /// argument to SQLiteTransaction.
        /// </summary>
        public IDbTransaction BeginSaleTrans()
        {
            return _posSaleHelper.BeginSQLTrans();
        }

        public DataTable GetItemOfWgt()  //拿商品表的条码
        {
           
            // Inner join on trimmed item numbers, so balance rows without a matching item are left
            // out; measure_flag from the item table is returned under the name weighing.
            string sql = @"   SELECT a.flow,a.id,b.measure_flag as weighing,a.partno,a.item_no,   
                                     a.usedate, a.bartype,a.unit, a.tare, a.packtype, a.packweight,a.packerror,  
                                     a.other1,a.other2,a.other3,a.other4,a.account,a.other5,a.other6,a.other7,
                                     a.other8, b.item_name,  b.item_subname, b.price, b.base_price,   b.sale_price,  
                                     b.item_subno   
                                     FROM t_rm_balance a,t_bd_item_info b  
                                     WHERE ( trim(a.item_no) = trim(b.item_no) ) ";
            return _posItemHelper.GetData(sql);
        }

        /// <summary>
        /// Replaces the whole t_rm_balance table with the non-deleted rows of dt; the result adds
        /// the deleted count to the inserted count, for example 5 old rows and 3 new rows give 8.
        /// </summary>
        public int SaveBalance(DataTable dt)
        {
            int result = 0;
            string sqlinsert = @" INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,
                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,
                               other7,other8) 
                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,
                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,
                               @other7,@other8) ";
            if (dt.Rows.Count < 0)
            {
                return 0;
            }
            string ww;
            try
            {
                // tare and packweight are converted for every row first, so a bad value throws
                // before the old rows are deleted.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        Convert.ToDecimal(dr["tare"].ToString());
                        Convert.ToDecimal(dr["packweight"].ToString());
                    }
                }
                // Clears the table completely before the insert loop, so rows left out of dt
                // disappear from it.
                result = _posItemHelper.ExecuteSql("DELETE FROM t_rm_balance");

                foreach (DataRow dr in dt.Rows)
                {
                    // Rows marked Deleted are skipped, because their current values cannot be read
                    // and they are not meant to be stored.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        // The parameter names must match the placeholders in sqlinsert; tare and
                        // packweight are sent as decimals and every other column as text.
                        SQLiteParameter[] parameter = new SQLiteParameter[21] { 
							       new SQLiteParameter("@flow",dr["flow"].ToString()),
                                   new SQLiteParameter("@partno",dr["partno"].ToString()),
                                   new SQLiteParameter("@id",dr["id"].ToString()),
                                   new SQLiteParameter("@item_no",dr["item_no"].ToString()),
                                   new SQLiteParameter("@weighing",(ww=(dr["weighing"].ToString().Equals("计数")?"2":"1"))),

                                   new SQLiteParameter("@usedate",dr["usedate"].ToString()),
							       new SQLiteParameter("@bartype",dr["bartype"].ToString()),
                                   new SQLiteParameter("@unit",dr["unit"].ToString()),
                                   new SQLiteParameter("@tare",Convert.ToDecimal(dr["tare"].ToString())),
                                   new SQLiteParameter("@packtype",dr["packtype"].ToString()),
                                   new SQLiteParameter("@packweight",Convert.ToDecimal(dr["packweight"].ToString())),
                                   new SQLiteParameter("@packerror",dr["packerror"].ToString()),
                                   new SQLiteParameter("@account",dr["account"].ToString()),
                                   new SQLiteParameter("@other1",dr["other1"].ToString()),
                                   new SQLiteParameter("@other2",dr["other2"].ToString()),
                                   new SQLiteParameter("@other3",dr["other3"].ToString()),
                                   new SQLiteParameter("@other4",dr["other4"].ToString()),
                                   new SQLiteParameter("@other5",dr["other5"].ToString()),
                                   new SQLiteParameter("@other6",dr["other6"].ToString()),
                                   new SQLiteParameter("@other7",dr["other7"].ToString()),
                                   new SQLiteParameter("@other8",dr["other8"].ToString())    
                          };
                   // Each insert adds its affected-row count, normally 1, to the running result.
                   result += _posItemHelper.ExecuteSql(sqlinsert, parameter);
                    }
                }
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is caught and rethrown; a FormatException from the decimal
                // checks also reaches the caller.
                throw (e);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取会员参考数据
        /// </summary>
        /// <param name="vipType"></param>
        /// <param name="varID"></param>
        /// <returns></returns>
        public string GetVipRefValue(string vipType, string varID)
        {
            // Both sides are trimmed, so stored vip_type and sys_var_id values with padding spaces
            // still match the given arguments.
            string strSql = @" select sys_var_value  from t_rm_vip_reference 
			where LTRIM(RTRIM(vip_type))=@card_type and LTRIM(RTRIM(sys_var_id)) = @var_id ";

            object objVipRef = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@card_type", vipType), new SQLiteParameter("@var_id", varID));
            // The single value from the first matching row is passed through SIString.TryStr
            // before it is returned.
            return SIString.TryStr(objVipRef);
        }


        #region 增加会员消费流水()
        /// <summary>
        /// 增加会员消费流水
        /// </summary>
        /// <param name="modelInterface">t_rm_vip_acclist实体</param>
        /// <param name="objTrans">交易事务</param>
        /// <returns></returns>

        public int Insert(t_rm_vip_acclist modelInterface, IDbTransaction objTrans)
        {
            // Writes one member account row on the sale database inside the given transaction; the
            // command text and parameters come from GetInsertSql and GetModelParamete.
            t_rm_vip_acclist model = modelInterface as t_rm_vip_acclist;
            return _posSaleHelper.ExecuteSql(this.GetInsertSql(), this.GetModelParamete(model), objTrans as SQLiteTransaction);
        }

        /// <summary>
        /// 获取插入SQL
        /// </summary>
        /// <returns></returns>
        public string GetInsertSql()
        {
            // The column list and the value placeholder list must stay in the same order and
            // count, since each column takes the placeholder in the same position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_vip_acclist(");
            strSql.Append("consum_amt,ralvibex_num,new_cardno,oper_des,memo,com_flag,card_id,card_no,card_type,branch_no,oper_type,oper_id,ope_date,flow_no");
            strSql.Append(") values (");
            strSql.Append("@consum_amt,@ralvibex_num,@new_cardno,@oper_des,@memo,@com_flag,@card_id,@card_no,@card_type,@branch_no,@oper_type,@oper_id,@ope_date,@flow_no");
            strSql.Append(") ");
            return strSql.ToString();
        }
        /// <summary>
        /// 获取模型参数
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns></returns>
        public SQLiteParameter[] GetModelParamete(t_rm_vip_acclist entity)
        {
            // Builds the fourteen parameters in a fixed order; the index-based assignments below
            // depend on that order, so a new parameter has to be added with its own index.
            t_rm_vip_acclist model = entity as t_rm_vip_acclist;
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
            // consum_amt is assigned only when it is not null; every other field below maps null
            // to DBNull.Value.
            if (model.consum_amt != null)
            {
                parameters[0].Value = model.consum_amt;
            }
            if (model.ralvibex_num == null)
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
            if (model.ope_date == null)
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
        #endregion

        /// <summary>
        /// 汇总统计更新VIP信息表
        /// 累计消费金额，累计消费次数，现有积分，累计积分
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="saleAmt"></param>
        /// <param name="totalPoints"></param>
        /// <returns></returns>
        public int Update(string cardID,decimal saleAmt,decimal totalPoints )
        {
           // Adds the sale to the running totals in one statement; for example, consum_amt 100
           // with saleAmt 25.5 becomes 125.5, consum_count goes up by 1, and totalPoints 10 raises
           // both point columns by 10.
           string  strSql = @"update t_rm_vip_info 
				                set consum_amt = consum_amt + @saleAmt,
					             consum_count = consum_count + 1,
					             now_ralvibex_num = now_ralvibex_num + @totalPoints ,
					             ralvibex_num = ralvibex_num + @totalPoints
			                  where card_id = @cardid";
            SQLiteParameter[] paramValue = new SQLiteParameter[3]{new SQLiteParameter("@saleAmt",saleAmt),
                                                                 new SQLiteParameter("@cardid",cardID),
                                                                 new SQLiteParameter("@totalPoints",totalPoints)};

           // Returns the affected-row count, which is 0 when no row has the given card_id.
           return _posItemHelper.ExecuteSql(strSql, paramValue);
        }

        #region 根据会员类型和积分类型读取对应积分设置值  IF_T_RM_VIP_SET
        /// <summary>
        /// 根据会员类型和积分类型读取积分设置值		
        /// </summary>
        /// <param name="vip_type">会员类型</param>
        /// <param name="jf_type">积分类型--是十元积一分方式还是将一元积一分方式</param>
        /// <param name="item_clsno">商品大类</param>
        /// <param name="amt">消费金额</param>
        /// <returns></returns>
        public DataTable GetVipSet(string vip_type, string jf_type, string item_clsno, decimal amt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            // Keeps only rules whose vip_amt is at most the amount, with vip_type trimmed and the
            // other filters exact; no ORDER BY is given, so row order is not defined.
            string filterSql = " where vip_amt <= @amt and LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type and vip_item_cls =@item_clsno ";

            SQLiteParameter[] paramValue = new SQLiteParameter[4] { new SQLiteParameter("@vip_type", vip_type),
                                                                new SQLiteParameter("@jf_type", jf_type),
                                                                new SQLiteParameter("@item_clsno", item_clsno),
                                                                new SQLiteParameter("@amt", amt) };

            // filterSql is a non-empty literal, so the query always runs.
            if (filterSql.Length > 0)
            {
                strSql.Append(filterSql);
                return _posItemHelper.GetData(strSql.ToString(), paramValue);
            }
            return null;
        }
        /// <summary>
        /// 根据会员类型和积分类型读取积分设置值		
        /// </summary>
        /// <param name="vip_type">会员类型</param>
        /// <param name="jf_type">积分类型--是十元积一分方式还是将一元积一分方式</param>
        /// <param name="item_clsno">商品大类</param>
        /// <returns></returns>
        public DataTable GetVipSet(string vip_type, string jf_type, string item_clsno)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            // Same filters as the amount overload but without any amount condition, so every rule
            // for this member type, point type and item class is returned.
            string filterSql = " where LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type and vip_item_cls =@item_clsno ";

            SQLiteParameter[] paramValue = new SQLiteParameter[3] { new SQLiteParameter("@vip_type", vip_type),
                                                                new SQLiteParameter("@jf_type", jf_type),
                                                                new SQLiteParameter("@item_clsno", item_clsno)};

            if (filterSql.Length > 0)
            {
                strSql.Append(filterSql);
                return _posItemHelper.GetData(strSql.ToString(), paramValue);
            }
            return null;
        }
        /// <summary>
        /// 根据会员类型和积分类型读取积分设置值
        /// </summary>
        /// <param name="vip_type">会员类型</param>
        /// <param name="js_type">积分类型</param>
        /// <param name="amt">消费金额</param>
        /// <returns></returns>
        public DataTable GetVipSet(string vip_type, string js_type, decimal amt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_set ");
            // low_amt must be strictly below the amount, and the descending order puts the highest
            // qualifying tier first; for example, tiers starting at 0, 100 and 500 with amt 300
            // return 100 then 0, while amt 100 returns only 0.
            string filterSql = " where low_amt< @amt and LTRIM(RTRIM(vip_type))=@vip_type and jf_type = @jf_type order by low_amt Desc,high_amt Desc";

            // The js_type argument is bound to the @jf_type placeholder; the parameters are named,
            // so their order in the array does not matter.
            SQLiteParameter[] paramValue = new SQLiteParameter[3] { new SQLiteParameter("@amt", amt),
                                                                    new SQLiteParameter("@vip_type", vip_type),
                                                                    new SQLiteParameter("@jf_type", js_type) };

            if (filterSql.Length > 0)
            {
                strSql.Append(filterSql);
                return _posItemHelper.GetData(strSql.ToString(), paramValue);
            }
            return null;
        }
        /// <summary>
        /// 根据卡号计算会员剩余积分
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <returns></returns>
        public decimal ComputerVipRemainPoint(string cardid)
        {
            // Remaining points are the accumulated points minus dec_num, read from the item
            // database for one card.
            string strSql = @" SELECT ralvibex_num - dec_num  FROM t_rm_vip_info WHERE card_id=@cardid";
            object objVipRef = this._posItemHelper.GetSingle(strSql, new SQLiteParameter("@cardid", cardid));

            // The single value is converted by SIString.TryDec, with 0m given as the fallback
            // value.
            return SIString.TryDec(objVipRef, 0m);
        }

        /// <summary>
        /// 计算会员本次流水获得积分
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <returns></returns>
        public decimal ComputerVipCurPoint(string branchno, string flowno, string cardid)
        {
            // Reads the points written for this flow on the sale database; oper_type 0 limits the
            // search to one kind of record, and limit 1 returns only the first match, with no
            // ORDER BY to pick among several.
            string strSql = @" select ralvibex_num from t_rm_vip_acclist
		                                where branch_no = @branchno and flow_no=@flowno and card_id = @cardid 
		                                and oper_type = '0' limit 1";
            object objVipRef = this._posSaleHelper.GetSingle(strSql,
                new SQLiteParameter("@branchno", branchno),
                new SQLiteParameter("@flowno", flowno), 
                new SQLiteParameter("@cardid",cardid));

            return SIString.TryDec(objVipRef, 0m);
        }

        #endregion

	}
}
