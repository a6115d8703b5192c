/*
 * Builds SQLite parameters for payment and sale-line rows, sums item quantities on stored bills,
 * and keeps the sale being entered in two scratch tables, t_cur_saleflow and t_cur_payflow.
 * SaveTempSaleRow and SaveTempPayRow each pass _posSaleHelper.ExecuteSql one list: a delete of the
 * whole scratch table, then one insert per row, with parameters from GetCurSaleInsertParamete or
 * GetCurPayInsertParamete. GetTempSaleRow reads t_cur_saleflow back, numbers the lines again and
 * fills catalog fields through GetItemInfo. GetPayInsertParamete only builds parameters, and the
 * insert that uses them is written elsewhere.
 */
using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    public partial class SqliteDal
    {
        #region t_RM_Payflow//钱箱付款参数

        /// <summary>
        /// Returns a fixed array of 22 parameters for a t_rm_payflow row, with no SQL. Values are
        /// set by array position, so each index below must match the slot in the initializer.
        /// Adding a parameter in the middle shifts every later index.
        /// </summary>
        public SQLiteParameter[] GetPayInsertParamete(t_rm_payflow model)
        {
            // The sizes are the declared parameter sizes, for example 20 for vip_no and 18 for
            // flow_no. Only the names have to match the placeholders in the caller's SQL.
            SQLiteParameter[] parameters =
			{
			    new SQLiteParameter("@vip_no",DbType.String,20),
			    new SQLiteParameter("@coin_no",DbType.String,3),
			    new SQLiteParameter("@coin_rate",DbType.Decimal,9),
			    new SQLiteParameter("@pay_amount",DbType.Decimal,9),
			    new SQLiteParameter("@oper_date",DbType.DateTime,8),
			    new SQLiteParameter("@oper_id",DbType.String,4),
			    new SQLiteParameter("@counter_no",DbType.String,4),
			    new SQLiteParameter("@sale_man",DbType.String,4),
			    new SQLiteParameter("@cashier_no",DbType.String,4),
			    new SQLiteParameter("@memo",DbType.String,40),
			    new SQLiteParameter("@flow_id",DbType.Decimal,5),
			    new SQLiteParameter("@voucher_no",DbType.String,18),
			    new SQLiteParameter("@shift_no",DbType.String,9),
			    new SQLiteParameter("@com_flag",DbType.String,1),
			    new SQLiteParameter("@flow_no",DbType.String,18),
			    new SQLiteParameter("@sale_amount",DbType.Decimal,9),
			    new SQLiteParameter("@branch_no",DbType.String,6),
			    new SQLiteParameter("@pay_way",DbType.String,3),
			    new SQLiteParameter("@sell_way",DbType.String,1) ,
                new SQLiteParameter("@card_no",DbType.String,20),
				new SQLiteParameter("@card_id",DbType.String,20),
			    new SQLiteParameter("@rdm_no",DbType.String,30)               
			};
            // A null string is replaced with DBNull.Value so the column is written as SQL NULL.
            // The same pattern repeats for each optional field below.
            if (model.vip_no == null)
            {
                parameters[0].Value = DBNull.Value;
            }
            else
            {
                parameters[0].Value = model.vip_no;
            }
            // coin_no, coin_rate, pay_amount, oper_date and oper_id are copied with no null check,
            // so whatever the model holds is bound as it is.
            parameters[1].Value = model.coin_no;
            parameters[2].Value = model.coin_rate;
            parameters[3].Value = model.pay_amount;
            parameters[4].Value = model.oper_date;
            parameters[5].Value = model.oper_id;
            if (model.counter_no == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.counter_no;
            }
            if (model.sale_man == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.sale_man;
            }
            if (model.cashier_no == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.cashier_no;
            }
            if (model.memo == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.memo;
            }
            // flow_id is bound as Decimal with size 5, whatever numeric type the model uses for
            // it.
            parameters[10].Value = model.flow_id;
            if (model.voucher_no == null)
            {
                parameters[11].Value = DBNull.Value;
            }
            else
            {
                parameters[11].Value = model.voucher_no;
            }
            if (model.shift_no == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.shift_no;
            }
            if (model.com_flag == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.com_flag;
            }
            // flow_no, sale_amount and branch_no are also copied straight across, with no DBNull
            // substitution.
            parameters[14].Value = model.flow_no;
            parameters[15].Value = model.sale_amount;
            parameters[16].Value = model.branch_no;
            if (model.pay_way == null)
            {
                parameters[17].Value = DBNull.Value;
            }
            else
            {
                parameters[17].Value = model.pay_way;
            }
            // sell_way is copied with no null check, unlike pay_way just above it.
            parameters[18].Value = model.sell_way;
            if (model.card_no == null)
            {
                parameters[19].Value = DBNull.Value;
            }
            else
            {
                parameters[19].Value = model.card_no;
            }
            if (model.card_id == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.card_id;
            }
            // RandomNo is tested with IsNullOrEmpty, not just null, so an empty string is also
            // stored as NULL. An empty memo, by contrast, is stored as an empty string.
            if (string.IsNullOrEmpty(model.RandomNo))
            {
                parameters[21].Value = DBNull.Value;
            }
            else
            {
                parameters[21].Value = model.RandomNo;
            }
            return parameters;
        }
        #endregion

        #region 销售单中明细货号已有的数量
        /// <summary>
        /// Sums sale_qnty over every line of one bill (branch_no and flow_no) that carries the
        /// given item_no. The branch must match exactly here, unlike the prefix match in
        /// GetRetItemNum. When no line matches, SUM yields NULL, and that value is what reaches
        /// SIString.TryDec.
        /// </summary>
        public decimal GetSaleBillItemNum(string branchNo,string flowNo,string itemNo)
        {
            string sql = " SELECT sum(sale_qnty) FROM t_rm_saleflow WHERE branch_no = @branch_no AND flow_no = @flow_no AND item_no = @item_no";
            object obj = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@branch_no",branchNo),new SQLiteParameter("@flow_no", flowNo), new SQLiteParameter("@item_no", itemNo));
            return SIString.TryDec(obj);
        }
        #endregion

        #region 销售退货，获取原单中同商品货号退货数量
        public decimal GetRetItemNum(string branchNo, string flowNo, string itemNo)
        {
            // Sums return lines whose payment row has sell_way 'B' and points back to the original
            // bill through voucher_no. Sale lines are matched to flows by flow_no, so each sale
            // line is counted once however many payment rows its flow has.
            string sql = @"SELECT SUM(T2.SALE_QNTY)  FROM T_RM_SALEFLOW T2  WHERE T2.ITEM_NO =@ITEM_NO AND T2.FLOW_NO IN (SELECT T1.FLOW_NO FROM T_RM_PAYFLOW T1 WHERE T1.VOUCHER_NO=@VOUCHER_NO AND T1.SELL_WAY='B' AND T1.BRANCH_NO LIKE @BRANCH_NO) ";
            // branchNo gets a trailing "%" for the LIKE, so it matches as a prefix. For example,
            // "01" becomes "01%" and matches branch "01" and also "0102". The parameters are bound
            // by name, so their order here does not have to follow the SQL.
            object obj = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@BRANCH_NO", branchNo+"%"), new SQLiteParameter("@VOUCHER_NO", flowNo), new SQLiteParameter("@ITEM_NO", itemNo));
            return SIString.TryDec(obj);
        }
        #endregion

        #region 销售明细临时保存
        /// <summary>
        /// 销售明细临时保存
        /// </summary>
        /// <returns></returns>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow, t_rm_vip_info vipInfo = null)
        {
            try
            {
                // The delete goes first in the list and the inserts follow it, so the scratch
                // table ends up holding only the rows passed in this call. An empty listSaleflow
                // leaves just the delete, which empties the table.
                List<SqlLiteTranParm> parmList = new List<SqlLiteTranParm>();
                SqlLiteTranParm delInfo = new SqlLiteTranParm();
                // This delete has no WHERE clause, so it removes every row in t_cur_saleflow,
                // whatever its branch or posid.
                delInfo.CommandText = "delete from t_cur_saleflow ";
                parmList.Add(delInfo);
                foreach (t_rm_saleflow itemInfo in listSaleflow)
                {
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // The oper_id column gets the literal '1001' in the SQL itself, so
                    // GetCurSaleInsertParamete builds no @oper_id. Every other column has a
                    // matching @name parameter.
                    parm.CommandText = "Insert into t_cur_saleflow(branch_no,item_no,source_price,sale_price,cost_price,sale_qnty,sale_money,sell_way,sale_man,shift_no,spec_flag,pref_amt,in_price,ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,posid,certificateno,item_clsno,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,item_stock,vip_ralvibex_num,dpfm_type,vip_ralvibex_flag,item_name,item_brand,item_subno,serials_no,oper_id,stock_num)  values(@branch_no,@item_no,@source_price,@sale_price,@cost_price,@sale_qnty,@sale_money,@sell_way,@sale_man,@shift_no,@spec_flag,@pref_amt,@in_price,@ralvibex_num,@dec_rate,@card_id,@card_no,@pro_id,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@plan_no,@posid,@certificateno,@item_clsno,@vip_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@item_stock,@vip_ralvibex_num,@dpfm_type,@vip_ralvibex_flag,@item_name,@item_brand,@item_subno,@serials_no,'1001',@stock_num) ";
                    // The same vipInfo is passed for every line, so all saved lines get the same
                    // card_id and card_no.
                    parm.SqlParam = GetCurSaleInsertParamete(itemInfo, vipInfo);
                    parmList.Add(parm);
                }
                // All the commands go to ExecuteSql together as one list. What happens when one of
                // them fails is decided there.
                _posSaleHelper.ExecuteSql(parmList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 销售明细临时保存参数
        /// <summary>
        /// Builds the 40 parameters for one t_cur_saleflow insert. Each Add is followed at once by
        /// a Value set at index n, where n is the number of parameters added before it, so a new
        /// Add must go at the end or every later index must shift. SQLite binds by name, so the
        /// list order does not have to follow the column order in the SQL.
        /// </summary>
        private List<SQLiteParameter> GetCurSaleInsertParamete(t_rm_saleflow saleflow, t_rm_vip_info vipInfo)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            parameters.Add(new SQLiteParameter("@branch_no", DbType.String, 6));
            // No value here is swapped for DBNull, so a null model field is bound as null.
            parameters[0].Value = saleflow.branch_no;
            parameters.Add(new SQLiteParameter("@item_no", DbType.String, 50));
            parameters[1].Value = saleflow.item_no;
            parameters.Add(new SQLiteParameter("@source_price", DbType.Decimal));
            parameters[2].Value = saleflow.source_price;
            parameters.Add(new SQLiteParameter("@sale_price", DbType.Decimal));
            parameters[3].Value = saleflow.sale_price;
            parameters.Add(new SQLiteParameter("@cost_price", DbType.Decimal));
            parameters[4].Value = saleflow.cost_price;
            parameters.Add(new SQLiteParameter("@sale_qnty", DbType.Decimal));
            parameters[5].Value = saleflow.sale_qnty;
            parameters.Add(new SQLiteParameter("@sale_money", DbType.Decimal));
            parameters[6].Value = saleflow.sale_money;
            parameters.Add(new SQLiteParameter("@sell_way", DbType.String));
            parameters[7].Value = saleflow.sell_way;
            parameters.Add(new SQLiteParameter("@sale_man", DbType.String));
            parameters[8].Value = saleflow.sale_man;
            parameters.Add(new SQLiteParameter("@shift_no", DbType.String));
            parameters[9].Value = saleflow.shift_no;
            parameters.Add(new SQLiteParameter("@spec_flag", DbType.String));
            parameters[10].Value = saleflow.spec_flag;
            parameters.Add(new SQLiteParameter("@pref_amt", DbType.Decimal));
            parameters[11].Value = saleflow.pref_amt;
            parameters.Add(new SQLiteParameter("@in_price", DbType.Decimal));
            parameters[12].Value = saleflow.in_price;
            parameters.Add(new SQLiteParameter("@ralvibex_num", DbType.Decimal));
            parameters[13].Value = saleflow.ralvibex_num;
            parameters.Add(new SQLiteParameter("@dec_rate", DbType.Decimal));
            parameters[14].Value = saleflow.dec_rate;
            parameters.Add(new SQLiteParameter("@card_id", DbType.String));
            // When vipInfo is null, the card columns get an empty string, not NULL. When vipInfo
            // is given, Trim is called directly, so card_id and card_no must not be null.
            parameters[15].Value = vipInfo == null ? "" : vipInfo.card_id.Trim();
            parameters.Add(new SQLiteParameter("@card_no", DbType.String));
            parameters[16].Value = vipInfo == null ? "" : vipInfo.card_no.Trim();
            parameters.Add(new SQLiteParameter("@pro_id", DbType.Int32));
            // pro_id is the only parameter typed Int32.
            parameters[17].Value = saleflow.pro_id;
            parameters.Add(new SQLiteParameter("@clss_rate", DbType.Decimal));
            parameters[18].Value = saleflow.clss_rate;
            parameters.Add(new SQLiteParameter("@Brand_rate", DbType.Decimal));
            parameters[19].Value = saleflow.Brand_rate;
            parameters.Add(new SQLiteParameter("@sale_rate", DbType.Decimal));
            parameters[20].Value = saleflow.sale_rate;
            parameters.Add(new SQLiteParameter("@sale_duty_rate", DbType.Decimal));
            parameters[21].Value = saleflow.sale_duty_rate;
            parameters.Add(new SQLiteParameter("@plan_no", DbType.String));
            parameters[22].Value = saleflow.plan_no;
            parameters.Add(new SQLiteParameter("@posid", DbType.String));
            parameters[23].Value = saleflow.posid;
            parameters.Add(new SQLiteParameter("@item_clsno", DbType.String));
            parameters[24].Value = saleflow.item_clsno;
            parameters.Add(new SQLiteParameter("@vip_price", DbType.Decimal));
            parameters[25].Value = saleflow.vip_price;
            parameters.Add(new SQLiteParameter("@vip_price2", DbType.Decimal));
            parameters[26].Value = saleflow.vip_price2;

            parameters.Add(new SQLiteParameter("@vip_price3", DbType.Decimal));
            parameters[27].Value = saleflow.vip_price3;
            parameters.Add(new SQLiteParameter("@vip_price4", DbType.Decimal));
            parameters[28].Value = saleflow.vip_price4;
            parameters.Add(new SQLiteParameter("@vip_price5", DbType.Decimal));
            parameters[29].Value = saleflow.vip_price5;
            parameters.Add(new SQLiteParameter("@item_stock", DbType.String));
            parameters[30].Value = saleflow.item_stock;
            parameters.Add(new SQLiteParameter("@vip_ralvibex_num", DbType.Decimal));
            parameters[31].Value = saleflow.vip_ralvibex_num;
            parameters.Add(new SQLiteParameter("@dpfm_type", DbType.String));
            parameters[32].Value = saleflow.dpfm_type;
            parameters.Add(new SQLiteParameter("@vip_ralvibex_flag", DbType.String));
            parameters[33].Value = saleflow.vip_ralvibex_flag;
            parameters.Add(new SQLiteParameter("@item_name", DbType.String, 50));
            parameters[34].Value = saleflow.item_name;
            parameters.Add(new SQLiteParameter("@item_brand", DbType.String, 12));
            parameters[35].Value = saleflow.item_brand;
            parameters.Add(new SQLiteParameter("@item_subno", DbType.String, 50));
            parameters[36].Value = saleflow.item_subno;
            // serials_no allows up to 200 characters, far more than the other string parameters.
            parameters.Add(new SQLiteParameter("@serials_no", DbType.String, 200));
            parameters[37].Value = saleflow.serials_no;

            // stock_num is read back in GetTempSaleRow, so it survives the scratch-table round
            // trip.
            parameters.Add(new SQLiteParameter("@stock_num", DbType.Decimal));
            parameters[38].Value = saleflow.stock_num;

            // certificateno is added last with an initializer, although it sits in the middle of
            // the column list in the SQL. This works because binding is by name. The model's
            // CertNo is read back from the certificateno column in GetTempSaleRow.
            parameters.Add(new SQLiteParameter("@certificateno", DbType.String, 64) { Value = saleflow.CertNo });


            return parameters;
        }
        #endregion

        #region 销售付款临时保存
        /// <summary>
        /// 销售付款临时保存
        /// </summary>
        /// <returns></returns>
        public void SaveTempPayRow(List<t_rm_payflow> lstPayflow)
        {
            // Follows the same delete-then-insert pattern as SaveTempSaleRow, for the payment rows
            // of the current sale.
            try
            {
                List<SqlLiteTranParm> parmList = new List<SqlLiteTranParm>();
                SqlLiteTranParm delInfo = new SqlLiteTranParm();
                // This clears every row of t_cur_payflow, so an empty lstPayflow leaves the table
                // empty.
                delInfo.CommandText = "delete from t_cur_payflow ";
                parmList.Add(delInfo);
                foreach (t_rm_payflow itemInfo in lstPayflow)
                {
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // The remote_flag column is filled from the @jf_flag placeholder, that is,
                    // from payflow.jf_flag. Renaming the placeholder here means renaming the
                    // parameter in GetCurPayInsertParamete as well.
                    parm.CommandText = "insert into t_cur_payflow(sale_amount,pay_way,pay_name,sell_way,card_no,vip_no,coin_no,coin_rate,pay_amount,remote_flag,voucher_no,memo,remark,card_id)  values(@sale_amount,@pay_way,@pay_name,@sell_way,@card_no,@vip_no,@coin_no,@coin_rate,@pay_amount,@jf_flag,@voucher_no,@memo,@remark,@card_id) ";
                    // Each payment row gets its own parameter list, built freshly by
                    // GetCurPayInsertParamete.
                    parm.SqlParam = GetCurPayInsertParamete(itemInfo);
                    parmList.Add(parm);
                }
                _posSaleHelper.ExecuteSql(parmList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 钱箱流水保存参数
        /// <summary>
        /// Builds the 14 parameters for a t_cur_payflow insert, using the same
        /// add-then-set-by-index pattern. Unlike GetPayInsertParamete, it does no DBNull
        /// substitution, so null fields are bound as null.
        /// </summary>
        private List<SQLiteParameter> GetCurPayInsertParamete(t_rm_payflow payflow)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            parameters.Add(new SQLiteParameter("@sale_amount", DbType.Decimal));
            parameters[0].Value = payflow.sale_amount;
            parameters.Add(new SQLiteParameter("@pay_way", DbType.String));
            parameters[1].Value = payflow.pay_way;
            parameters.Add(new SQLiteParameter("@pay_name", DbType.String));
            parameters[2].Value = payflow.pay_name;
            parameters.Add(new SQLiteParameter("@sell_way", DbType.String));
            parameters[3].Value = payflow.sell_way;
            parameters.Add(new SQLiteParameter("@card_no", DbType.String));
            parameters[4].Value = payflow.card_no;
            parameters.Add(new SQLiteParameter("@vip_no", DbType.String));
            parameters[5].Value = payflow.vip_no;
            parameters.Add(new SQLiteParameter("@coin_no", DbType.String));
            parameters[6].Value = payflow.coin_no;
            parameters.Add(new SQLiteParameter("@coin_rate", DbType.Decimal));
            parameters[7].Value = payflow.coin_rate;
            parameters.Add(new SQLiteParameter("@pay_amount", DbType.Decimal));
            parameters[8].Value = payflow.pay_amount;
            // The parameter is named @jf_flag to match the placeholder in SaveTempPayRow, even
            // though the column it fills is remote_flag.
            parameters.Add(new SQLiteParameter("@jf_flag", DbType.String));
            parameters[9].Value = payflow.jf_flag;
            parameters.Add(new SQLiteParameter("@voucher_no", DbType.String));
            parameters[10].Value = payflow.voucher_no;
            parameters.Add(new SQLiteParameter("@memo", DbType.String));
            parameters[11].Value = payflow.memo;
            parameters.Add(new SQLiteParameter("@remark", DbType.String));
            parameters[12].Value = payflow.remark;
            parameters.Add(new SQLiteParameter("@card_id", DbType.String));
            parameters[13].Value = payflow.card_id;
            return parameters;
        }
        #endregion

        #region 获取临时保存的销售明细
        /// <summary>
        /// Rebuilds the current sale lines from t_cur_saleflow. A null DataTable gives an empty
        /// list. The query has no ORDER BY, so the lines come back in whatever order SQLite returns
        /// them.
        /// </summary>
        public List<t_rm_saleflow> GetTempSaleRow()
        {
            List<t_rm_saleflow> retList = new List<t_rm_saleflow>();
            string sql = "select * from t_cur_saleflow ";
            // Every row of the scratch table is read, with no branch or posid filter, matching the
            // unfiltered delete in SaveTempSaleRow.
            DataTable dt = _posSaleHelper.GetData(sql);
            if (dt != null)
            {
                // A running counter used to give each reloaded line a fresh flow_id.
                int item = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    t_rm_saleflow info = new t_rm_saleflow();
                    // The string columns are trimmed as they are read back. The decimal columns go
                    // through SIString.TryDec.
                    info.item_no = SIString.TryStr(dr["item_no"]).Trim();
                    info.branch_no = SIString.TryStr(dr["branch_no"]).Trim();
                    info.source_price = SIString.TryDec(dr["source_price"]);
                    info.sale_price = SIString.TryDec(dr["sale_price"]);
                    info.cost_price = SIString.TryDec(dr["cost_price"]);
                    info.vip_price = SIString.TryDec(dr["vip_price"]);
                    info.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                    info.sale_money = SIString.TryDec(dr["sale_money"]);
                    info.sell_way = SIString.TryStr(dr["sell_way"]).Trim();
                    info.sale_man = SIString.TryStr(dr["sale_man"]).Trim();
                    info.shift_no = SIString.TryDec(dr["shift_no"]);
                    info.spec_flag = SIString.TryStr(dr["spec_flag"]).Trim();
                    info.in_price = SIString.TryDec(dr["in_price"]);
                    info.ralvibex_num = SIString.TryDec(dr["ralvibex_num"]);
                    info.dec_rate = SIString.TryDec(dr["dec_rate"]);
                    info.card_id = SIString.TryStr(dr["card_id"]).Trim();
                    info.card_no = SIString.TryStr(dr["card_no"]).Trim();
                    info.clss_rate = SIString.TryDec(dr["clss_rate"]);
                    info.Brand_rate = SIString.TryDec(dr["Brand_rate"]);
                    info.sale_rate = SIString.TryDec(dr["sale_rate"]);
                    info.sale_duty_rate = SIString.TryDec(dr["sale_duty_rate"]);
                    info.dpfm_type = SIString.TryStr(dr["dpfm_type"]).Trim();
                    // oper_date is not saved to the scratch table, so every reloaded line gets the
                    // time of the reload.
                    info.oper_date = System.DateTime.Now;
                    info.posid = SIString.TryStr(dr["posid"]).Trim();
                    info.serials_no = SIString.TryStr(dr["serials_no"]).Trim();
                    info.pref_amt = SIString.TryDec(dr["pref_amt"]);
                    info.plan_no = SIString.TryStr(dr["plan_no"]).Trim();
                    info.stock_num = SIString.TryDec(dr["stock_num"]);
                    // CertNo is the one string taken without Trim.
                    info.CertNo = SIString.TryStr(dr["certificateno"]);
                    // The pre-increment numbers the lines from 1. For example, three stored rows
                    // get flow_id 1, 2 and 3 in read order.
                    info.flow_id = ++item;
                    // Catalog lookup by item number only. If the item is no longer found, name,
                    // brand, class, flags and the other catalog fields keep their defaults. That
                    // includes item_name and vip_ralvibex_flag, which were saved but are not read back
                    // here.
                    DataTable dtItem = GetItemInfo("", info.item_no.Trim());
                    if (dtItem!=null && dtItem.Rows.Count > 0)
                    {
                        // Only the first catalog row is used, even if the lookup returns several.
                        DataRow drItem = dtItem.Rows[0];
                        info.item_name = SIString.TryStr(drItem["item_name"]).Trim();
                        // last_item_name starts out equal to the current catalog name.
                        info.last_item_name = info.item_name;
                        info.item_clsno = SIString.TryStr(drItem["item_clsno"]).Trim();
                        info.item_brand = SIString.TryStr(drItem["item_brand"]).Trim();
                        info.item_subname = SIString.TryStr(drItem["item_subname"]).Trim();
                        info.item_subno = SIString.TryStr(drItem["item_subno"]).Trim();
                        info.item_stock = SIString.TryStr(drItem["item_stock"]).Trim();
                        info.measure_flag = SIString.TryInt(drItem["measure_flag"]);
                        info.unit_no = SIString.TryStr(drItem["unit_no"]).Trim();
                        info.item_size = SIString.TryStr(drItem["item_size"]).Trim();
                        info.combine_sta = SIString.TryInt(drItem["combine_sta"]);
                        info.en_dis = SIString.TryStr(drItem["en_dis"]).Trim();
                        info.change_price = SIString.TryStr(drItem["change_price"]).Trim();
                        info.promote_flag = SIString.TryStr(drItem["promote_flag"]).Trim();
                        info.vip_ralvibex_flag = SIString.TryStr(drItem["vip_ralvibex_flag"]).Trim();
                        // unit_no and item_size are read again in the next two lines without Trim,
                        // so their untrimmed values are what the line keeps.
                        info.allow_flag = SIString.TryStr(drItem["allow_flag"]);
                        info.unit_no = SIString.TryStr(drItem["unit_no"]);
                        info.item_size = SIString.TryStr(drItem["item_size"]);
                        info.sale_min_price = SIString.TryDec(drItem["sale_min_price"]);
                        info.item_rem = SIString.TryStr(drItem["item_rem"]).Trim();
                        info.en_gift = SIString.TryStr(drItem["en_gift"]).Trim();
                        info.vip_ralvibex_num = SIString.TryDec(drItem["vip_ralvibex_num"]);
                        // Joins the four print flags in order print_1 to print_4, with "0" passed
                        // to TryStr as the fallback for each. For example, flags 1, 0, 1 and 0
                        // give "1010".
                        info.KitchenPrintSetting = SIString.TryStr(drItem["print_1"], "0") + SIString.TryStr(drItem["print_2"], "0")
                            + SIString.TryStr(drItem["print_3"], "0") + SIString.TryStr(drItem["print_4"], "0");
                        
                    }
                    // The line is added even when the catalog lookup finds nothing, so it keeps
                    // only the values read from the scratch table.
                    retList.Add(info);
                }
            }
            return retList;
        }
        #endregion
    }
}
