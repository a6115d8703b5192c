/*
 * Reads branch and salesperson master data through _posItemHelper, and writes completed sales
 * through _posSaleHelper into the sale-line table t_rm_saleflow and the payment table
 * t_rm_payflow. Each Save method builds its INSERT text once. It then pairs that text, row by row,
 * with a parameter array from the matching Get...Paramete method, so the column list, the
 * parameter names and the array indexes must be changed together. Both saves take a transaction
 * from the caller, so sale lines and payments can be written under one transaction. Two summing
 * queries report how much of an item was sold on a receipt and how much was already returned
 * against it. SaveTempSaleRow replaces the contents of t_cur_saleflow with a given list of rows in
 * one batch.
 */
using System.Data;
using EVMETOR.FOOD.Common;
using System.Text;
using System;
using EVMETOR.FOOD.DalHelper;
using System.Data.SQLite;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;


namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 与本地数据库SQLite交互
    /// </summary>
    public partial class SqliteDal
    {
        #region 分公司
        /// <summary>
        /// Returns every branch row whose trade_type is neither '6' nor '4'. Because &lt;&gt;
        /// against NULL is not true in SQL, rows with a NULL trade_type are left out as well.
        /// </summary>
        public DataTable GetBranchQureyData()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info  where trade_type <>'6' and trade_type <>'4'");
            return _posItemHelper.GetData(strSql.ToString());
        }
        #endregion

        #region 营业员

        /// <summary>
        /// 查询营业员
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public DataTable GetSaleManInfo(string saleMan, string branchNo)
        {
            // The stored columns are trimmed before comparing, so padding in the table is ignored,
            // but the arguments are bound untrimmed. A row matches when its branch equals branchNo
            // or is the shared value 'ALL', so more than one row can come back. Only rows whose
            // status is '正常' qualify.
            string strSql = " select * from t_rm_saleman where trim(sale_id) = @sale_id and (trim(branch_no) =@branch_no or trim(branch_no) ='ALL') and sale_status ='正常'";
            return _posItemHelper.GetData(strSql, new SQLiteParameter("@sale_id", saleMan), new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 查询营业员
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public DataTable GetSaleManInfo(string saleMan)
        {
            // Same lookup without any branch filter. Limit 1 keeps a single row when the same
            // sale_id exists for several branches, and with no ORDER BY the query does not fix
            // which of them SQLite returns.
            string strSql = " select * from t_rm_saleman where trim(sale_id) = @sale_id and sale_status ='正常' limit 1 ";
            return _posItemHelper.GetData(strSql, new SQLiteParameter("@sale_id", saleMan));
        }

        #endregion
        #region 营业明细表
        /// <summary>
        /// 保存营业明细表
        /// </summary>
        /// <param name="listSaleflow"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, IDbTransaction iTrans)
        {
            // The SQL text is built once and reused for every row; only the parameter array is
            // rebuilt per item.
            string strSql = this.GetSaleInsertSql();
            // Holds the sum of the counts ExecuteSql reports for each insert. An empty list
            // inserts nothing and returns 0.
            int intRet = 0;
            foreach (var item in listSaleflow)
            {
                // The as cast yields null rather than throwing when iTrans is some other
                // IDbTransaction type.
                intRet += _posSaleHelper.ExecuteSql(strSql, GetSaleInsertParamete(item), iTrans as SQLiteTransaction);
            }
            return intRet;
        }
        #endregion
        #region 营业流水表
        /// <summary>
        /// 保存营业流水表
        /// </summary>
        /// <param name="listPayflow"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int SavePayFlow(List<t_rm_payflow> listPayflow, IDbTransaction iTrans)
        {
            // Mirrors SaveSaleFlow for payment rows: one SQL text, a fresh parameter array per
            // row, and the affected counts added up.
            string strSql = this.GetPayInsertSql();
            int intRet = 0;
            foreach (var item in listPayflow)
            {
                intRet += _posSaleHelper.ExecuteSql(strSql, GetPayInsertParamete(item), iTrans as SQLiteTransaction);
            }
            return intRet;
        }
        #endregion
        #region 营业明细表
        /// <summary>
        /// 获取营业明细表插入Sql
        /// </summary>
        /// <returns></returns>
        public string GetSaleInsertSql()
        {
            StringBuilder strSql = new StringBuilder();
            // The 33 columns listed here pair by name with the 33 @-placeholders below and with
            // the 33-entry array built in GetSaleInsertParamete. Adding a column means touching
            // all three places.
            strSql.Append("insert into t_rm_saleflow(sale_money,sell_way,oper_id,sale_man,oper_date,shift_no,com_flag,spec_flag,pref_amt,in_price,flow_id,ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,flow_no,branch_no,item_no,source_price,sale_price,cost_price,sale_qnty,serials_no,gift_msg,item_unitcode,unit_no2,unit_qty");
            strSql.Append(") values (");
            strSql.Append("@sale_money,@sell_way,@oper_id,@sale_man,@oper_date,@shift_no,@com_flag,@spec_flag,@pref_amt,@in_price,@flow_id,@ralvibex_num,@dec_rate,@card_id,@card_no,@pro_id,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@plan_no,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@cost_price,@sale_qnty,@serials_no,@gift_msg,@item_unitcode,@unit_no2,@unit_qty");
            strSql.Append(") ");
            return strSql.ToString();
        }

        /// <summary>
        /// 获取营业明细表插入参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetSaleInsertParamete(t_rm_saleflow model)
        {
            // Parameters bind by name, so this array need not follow the column order of the SQL.
            // Here flow_no sits at index 20 and plan_no at 27, the reverse of the column list. The
            // numeric indexes used below must follow this array, not the SQL.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@sale_money", DbType.Decimal,9),
					new SQLiteParameter("@sell_way", DbType.String,1),
					new SQLiteParameter("@oper_id", DbType.String,6),
					new SQLiteParameter("@sale_man", DbType.String,6),
					new SQLiteParameter("@oper_date", DbType.DateTime,8),
					new SQLiteParameter("@shift_no", DbType.String,9),
					new SQLiteParameter("@com_flag", DbType.String,1),
					new SQLiteParameter("@spec_flag", DbType.String,10),
					new SQLiteParameter("@pref_amt", DbType.Decimal,9),
					new SQLiteParameter("@in_price", DbType.Decimal,9),
					new SQLiteParameter("@flow_id", DbType.Decimal,5),
					new SQLiteParameter("@ralvibex_num", DbType.Decimal,9),
					new SQLiteParameter("@dec_rate", DbType.Decimal,9),
					new SQLiteParameter("@card_id", DbType.String,20),
					new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@pro_id", DbType.Int32,4),
					new SQLiteParameter("@clss_rate", DbType.Decimal,9),
					new SQLiteParameter("@Brand_rate", DbType.Decimal,9),
					new SQLiteParameter("@sale_rate", DbType.Decimal,9),
					new SQLiteParameter("@sale_duty_rate", DbType.Decimal,9),
					new SQLiteParameter("@flow_no", DbType.String,18),
					new SQLiteParameter("@branch_no", DbType.String,6),
					new SQLiteParameter("@item_no", DbType.String,50),
					new SQLiteParameter("@source_price", DbType.Decimal,9),
					new SQLiteParameter("@sale_price", DbType.Decimal,9),
					new SQLiteParameter("@cost_price", DbType.Decimal,9),
					new SQLiteParameter("@sale_qnty", DbType.Decimal,9),
					new SQLiteParameter("@plan_no", DbType.String,20),
					new SQLiteParameter("@serials_no", DbType.String,200),
                    new SQLiteParameter("@gift_msg", DbType.String),
                    new SQLiteParameter("@item_unitcode", DbType.String,20),
                    new SQLiteParameter("@unit_no2", DbType.String,4),
                    new SQLiteParameter("@unit_qty", DbType.Decimal)};
            // Money, price and rate fields are bound as four-decimal strings, so for example 12.5
            // becomes "12.5000".
            parameters[0].Value = model.sale_money.ToString("0.0000");
            // Optional text fields are mapped from null to DBNull, so a missing value is stored as
            // SQL NULL.
            if (model.sell_way == null)
                parameters[1].Value = DBNull.Value;
            else
                parameters[1].Value = model.sell_way;
            // oper_id, oper_date and shift_no are bound as they are, with no null mapping.
            parameters[2].Value = model.oper_id;
            if (model.sale_man == null)
                parameters[3].Value = DBNull.Value;
            else
                parameters[3].Value = model.sale_man;
            parameters[4].Value = model.oper_date;
            parameters[5].Value = model.shift_no;
            if (model.com_flag == null)
                parameters[6].Value = DBNull.Value;
            else
                parameters[6].Value = model.com_flag;
            if (model.spec_flag == null)
                parameters[7].Value = DBNull.Value;
            else
                parameters[7].Value = model.spec_flag;
            parameters[8].Value = model.pref_amt.ToString("0.0000");
            parameters[9].Value = model.in_price.ToString("0.0000");
            parameters[10].Value = model.flow_id;
            parameters[11].Value = model.ralvibex_num.ToString("0.0000");
            parameters[12].Value = model.dec_rate.ToString("0.0000");
            if (model.card_id == null)
                parameters[13].Value = DBNull.Value;
            else
                parameters[13].Value = model.card_id;
            if (model.card_no == null)
                parameters[14].Value = DBNull.Value;
            else
                parameters[14].Value = model.card_no;
            // pro_id, flow_no and branch_no are likewise copied straight from the model.
            parameters[15].Value = model.pro_id;
            parameters[16].Value = model.clss_rate.ToString("0.0000");
            parameters[17].Value = model.Brand_rate.ToString("0.0000");
            parameters[18].Value = model.sale_rate.ToString("0.0000");
            parameters[19].Value = model.sale_duty_rate.ToString("0.0000");
            parameters[20].Value = model.flow_no;
            parameters[21].Value = model.branch_no;
            if (model.item_no == null)
                parameters[22].Value = DBNull.Value;
            else
                parameters[22].Value = model.item_no;
            // For multi-unit items the stored price is per base unit: the first assignment is
            // overwritten by the price divided by unit_spec. For example, sale_price 30 with
            // unit_spec 6 stores "5.0000".
            parameters[23].Value = model.source_price.ToString("0.0000");
            if (model.is_muchunit)
                parameters[23].Value = (model.source_price / model.unit_spec).ToString("0.0000");
            parameters[24].Value = model.sale_price.ToString("0.0000");
            if (model.is_muchunit)
                parameters[24].Value = (model.sale_price / model.unit_spec).ToString("0.0000");
            // cost_price is never divided by unit_spec, even for multi-unit rows.
            parameters[25].Value = model.cost_price.ToString("0.0000");
            // The quantity is multiplied by unit_spec whatever is_muchunit says. With unit_spec 6
            // and sale_qnty 2 the row records 12.0000, so 5.0000 × 12 still equals 30 × 2 = 60.
            parameters[26].Value = (model.sale_qnty * model.unit_spec).ToString("0.0000");
            if (model.plan_no == null)
                parameters[27].Value = DBNull.Value;
            else
                parameters[27].Value = model.plan_no;
            // serials_no and the gift text fall back to an empty string, not NULL, when missing.
            if (model.serials_no == null)
                parameters[28].Value = string.Empty;
            else
                parameters[28].Value = model.serials_no;
            if (model.Gift_Msg == null)
                parameters[29].Value = string.Empty;
            else
                parameters[29].Value = model.Gift_Msg;
            // The unit code, the secondary unit and unit_qty are filled only for multi-unit rows;
            // for every other row all three are NULL. unit_qty keeps the quantity before
            // conversion, so in the example above it holds 2 beside sale_qnty 12.
            if (model.is_muchunit)
                parameters[30].Value = model.item_unitcode;
            else
                parameters[30].Value = DBNull.Value;
            if (model.is_muchunit)
                parameters[31].Value = model.unit_no2;
            else
                parameters[31].Value = DBNull.Value;
            if (model.is_muchunit)
                parameters[32].Value = model.sale_qnty;
            else
                parameters[32].Value = DBNull.Value;
            return parameters;
        }
        #endregion
        #region 营业流水表
        /// <summary>
        /// 获取营业流水表插入Sql
        /// </summary>
        /// <returns></returns>
        public string GetPayInsertSql()
        {
            StringBuilder strSql = new StringBuilder();
            // These 23 columns pair by name with the 23 placeholders below and with the array
            // built in GetPayInsertParamete.
            strSql.Append("insert into t_rm_payflow(vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,cashier_no,memo,flow_id,voucher_no,shift_no,com_flag,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,card_id,rdm_no,remark");
            strSql.Append(") values (");
            strSql.Append("@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,@oper_id,@counter_no,@sale_man,@cashier_no,@memo,@flow_id,@voucher_no,@shift_no,@com_flag,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,@card_no,@card_id,@rdm_no,@remark");
            strSql.Append(") ");
            return strSql.ToString();
        }

        /// <summary>
        /// 获取营业流水表插入参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetPayInsertParamete(t_rm_payflow model)
        {
            // Unlike the sale-line parameters, amounts and rates here are bound as the model
            // values themselves, not as formatted strings.
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@vip_no", DbType.String,20),
                new SQLiteParameter("@coin_no", DbType.String,3),
                new SQLiteParameter("@coin_rate", DbType.Decimal,9),
                new SQLiteParameter("@pay_amount", DbType.Decimal,9),
                new SQLiteParameter("@oper_date", DbType.DateTime,8),
                new SQLiteParameter("@oper_id", DbType.String,4),
                new SQLiteParameter("@counter_no", DbType.String,4),
                new SQLiteParameter("@sale_man", DbType.String,4),
                new SQLiteParameter("@cashier_no", DbType.String,4),
                new SQLiteParameter("@memo", DbType.String,40),
                new SQLiteParameter("@flow_id", DbType.Decimal,5),
                new SQLiteParameter("@voucher_no", DbType.String,18),
                new SQLiteParameter("@shift_no", DbType.String,9),
                new SQLiteParameter("@com_flag", DbType.String,1),
                new SQLiteParameter("@flow_no", DbType.String,18),
                new SQLiteParameter("@sale_amount", DbType.Decimal,9),
                new SQLiteParameter("@branch_no", DbType.String,6),
                new SQLiteParameter("@pay_way", DbType.String,3),
                new SQLiteParameter("@sell_way", DbType.String,1),
                new SQLiteParameter("@card_no", DbType.String,20),
                new SQLiteParameter("@card_id", DbType.String,20),
                new SQLiteParameter("@rdm_no", DbType.String,30),
                new SQLiteParameter("@remark", DbType.String,255)
            };
            if (model.vip_no == null)
                parameters[0].Value = DBNull.Value;
            else
                parameters[0].Value = model.vip_no;
            // coin_no, coin_rate, pay_amount, oper_date and oper_id are copied with no null
            // mapping.
            parameters[1].Value = model.coin_no;
            parameters[2].Value = model.coin_rate;
            parameters[3].Value = model.pay_amount;
            parameters[4].Value = model.oper_date;
            parameters[5].Value = model.oper_id;
            if (model.counter_no == null)
                parameters[6].Value = DBNull.Value;
            else
                parameters[6].Value = model.counter_no;
            if (model.sale_man == null)
                parameters[7].Value = DBNull.Value;
            else
                parameters[7].Value = model.sale_man;
            if (model.cashier_no == null)
                parameters[8].Value = DBNull.Value;
            else
                parameters[8].Value = model.cashier_no;
            if (model.memo == null)
                parameters[9].Value = DBNull.Value;
            else
                parameters[9].Value = model.memo;
            parameters[10].Value = model.flow_id;
            if (model.voucher_no == null)
                parameters[11].Value = DBNull.Value;
            else
                parameters[11].Value = model.voucher_no;
            if (model.shift_no == null)
                parameters[12].Value = DBNull.Value;
            else
                parameters[12].Value = model.shift_no;
            if (model.com_flag == null)
                parameters[13].Value = DBNull.Value;
            else
                parameters[13].Value = model.com_flag;
            parameters[14].Value = model.flow_no;
            parameters[15].Value = model.sale_amount;
            parameters[16].Value = model.branch_no;
            if (model.pay_way == null)
                parameters[17].Value = DBNull.Value;
            else
                parameters[17].Value = model.pay_way;
            // sell_way is bound directly here, although the sale-line insert maps a null sell_way
            // to DBNull.
            parameters[18].Value = model.sell_way;
            if (model.card_no == null)
                parameters[19].Value = DBNull.Value;
            else
                parameters[19].Value = model.card_no;
            if (model.card_id == null)
                parameters[20].Value = DBNull.Value;
            else
                parameters[20].Value = model.card_id;
            // rdm_no is taken from RandomNo. Here an empty string as well as null is stored as
            // NULL, whereas the other optional fields map only null.
            if (string.IsNullOrEmpty(model.RandomNo))
                parameters[21].Value = DBNull.Value;
            else
                parameters[21].Value = model.RandomNo;
            // remark is bound directly, with no DBNull mapping.
            parameters[22].Value = model.remark;
            return parameters;
        }
        #endregion
        /// <summary>
        /// 获取某单据下某种商品的销售数量
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="flowNo">单据号</param>
        /// <param name="itemNo">商品号</param>
        /// <returns>数量</returns>
        public decimal GetSaleBillItemNum(string branchNo, string flowNo, string itemNo)
        {
            // Sums every line of the item on that receipt, so an item entered on several lines is
            // totalled. When no row matches, SUM yields NULL, and that value is passed to TryDec
            // like any other.
            string strSql = " SELECT sum(sale_qnty) FROM t_rm_saleflow WHERE branch_no = @branch_no AND flow_no = @flow_no AND item_no = @item_no";
            object ret = _posSaleHelper.GetSingle(strSql, new SQLiteParameter("@branch_no", branchNo),
                                           new SQLiteParameter("@flow_no", flowNo),
                                           new SQLiteParameter("@item_no", itemNo));
            return ret.TryDec();
        }
        /// <summary>
        /// 计算退货单已退商品数量 退货量等于已退商品量时就不能重复退货
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="flowNo">单据号</param>
        /// <param name="itemNo">商品编码</param>
        /// <returns>已退数量</returns>
        public decimal GetRetItemNum(string branchNo, string flowNo, string itemNo)
        {
            // Returned quantity is found through payment rows whose voucher_no equals the original
            // receipt number and whose sell_way is 'B'. Sale lines of those flows are matched by
            // flow_no, once each however many payment rows a flow has, and limited to the given
            // item.
            string strSql = "SELECT SUM(T2.SALE_QNTY)  FROM T_RM_SALEFLOW T2  WHERE T2.ITEM_NO =@ITEM_NO AND T2.FLOW_NO IN (SELECT T1.FLOW_NO FROM T_RM_PAYFLOW T1 WHERE T1.VOUCHER_NO=@VOUCHER_NO AND T1.SELL_WAY='B' AND T1.BRANCH_NO LIKE @BRANCH_NO) ";
            // branchNo gets a trailing % for LIKE, so "01" also matches branch numbers such as
            // "0102". Only the payment rows are filtered by branch; the sale lines are matched by
            // flow_no alone. flowNo is bound to the VOUCHER_NO placeholder.
            object ret = _posSaleHelper.GetSingle(strSql, new SQLiteParameter("@BRANCH_NO", branchNo + "%"),
                                           new SQLiteParameter("@VOUCHER_NO", flowNo),
                                           new SQLiteParameter("@ITEM_NO", itemNo));
            return ret.TryDec();
        }

        /// <summary>
        /// Replaces the whole content of t_cur_saleflow with the given rows. It queues one delete
        /// and then one insert per item, and passes them together as a single list to ExecBatchSql.
        /// An empty list leaves the table cleared.
        /// </summary>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow)
        {
            try
            {
                
                var sqlLiteTrans = new List<SqlLiteTranParm>();
                SqlLiteTranParm current = new SqlLiteTranParm();
                //清空当前数据
                current.CommandText = "delete from t_cur_saleflow ";
                // The delete is queued first so old rows go before the new ones are written.
                // Queued later, it would also remove the rows this batch just inserted.
                sqlLiteTrans.Add(current);

                SqlLiteTranParm newsqlLite;
                //插入
                foreach (var item in listSaleflow)
                {
                    newsqlLite = new SqlLiteTranParm();
                    // oper_id is written as the fixed literal '1001' instead of a parameter. The
                    // other 43 placeholders are filled by GetCurSaleInsertParamete, whose
                    // parameter names must match them.
                    newsqlLite.CommandText = "Insert into t_cur_saleflow(branch_no,item_no,source_price,sale_price,cost_price,sale_qnty,sale_money,sell_way,sale_man,shift_no,spec_flag,pref_amt,in_price,ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,posid,item_clsno,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,item_stock,vip_ralvibex_num,dpfm_type,vip_ralvibex_flag,item_name,item_subname,item_brand,item_subno,serials_no,oper_id,is_muchunit,unit_no2,item_unitcode,unit_spec)  values(@branch_no,@item_no,@source_price,@sale_price,@cost_price,@sale_qnty,@sale_money,@sell_way,@sale_man,@shift_no,@spec_flag,@pref_amt,@in_price,@ralvibex_num,@dec_rate,@card_id,@card_no,@pro_id,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@plan_no,@posid,@item_clsno,@vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@item_stock,@vip_ralvibex_num,@dpfm_type,@vip_ralvibex_flag,@item_name,@item_subname,@item_brand,@item_subno,@serials_no,'1001',@is_muchunit,@unit_no2,@item_unitcode,@unit_spec) ";
                    newsqlLite.SqlParam = this.GetCurSaleInsertParamete(item);
                    sqlLiteTrans.Add(newsqlLite);
                }

                // Nothing is written until this call, which receives the complete list built
                // above.
                _posSaleHelper.ExecBatchSql(sqlLiteTrans);

            }
            catch (Exception ex)
            {
                
                // Any exception from building or running the batch is caught and thrown again, so
                // the failure still reaches the caller.
                throw ex;
            }
            
        }
    }
}
