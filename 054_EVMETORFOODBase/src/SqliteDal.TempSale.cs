/*
 * Keeps the till's in-progress sale lines and payment lines in the SQLite tables t_cur_saleflow
 * and t_cur_payflow, and reads, clears and checks them. It also reads, adds, updates and deletes
 * customer display rows in t_sys_pos_display. SaveTempPayRow writes payments by queueing a delete
 * of the whole payment table, then one insert per payment, and handing that batch to
 * _posSaleHelper.ExecBatchSql. The read methods map each row back into a model, rebuild derived
 * values such as flow_id, coin_no and convert_amt, and undo the per-unit price scaling that
 * GetCurSaleInsertParamete applies to multi-unit sale lines. Sale and payment tables go through
 * _posSaleHelper, while display rows go through _posItemHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.FOOD.DalHelper;
using System.Data;
using System.Data.SQLite;
using EVMETOR.Renbenor.Util;
using Newtonsoft.Json;
using EVMETOR.Renbenor.Model.Pos.Device;
using t_sys_pos_display = EVMETOR.Renbenor.Model.t_sys_pos_display;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        #region 零售录销售信息

        /// <summary>
        /// Builds the 43 named parameters for one sale line insert; the SQL that uses them is not
        /// built here. Each parameter is added and then given its value by list index, so the
        /// indices must stay in step with the order of the Add calls: adding a new parameter
        /// anywhere but the end shifts every later index. For multi-unit lines both prices are
        /// stored per base unit, and GetTempSaleRow multiplies them back.
        /// </summary>
        private List<SQLiteParameter> GetCurSaleInsertParamete(t_rm_saleflow saleflow)
        {
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();
            listParams.Add(new SQLiteParameter("@branch_no", DbType.String,6));
            listParams[0].Value = saleflow.branch_no;
            listParams.Add(new SQLiteParameter("@item_no", DbType.String, 50));
            listParams[1].Value = saleflow.item_no;
            listParams.Add(new SQLiteParameter("@source_price", DbType.Decimal));
            listParams[2].Value = saleflow.source_price;
            if (saleflow.is_muchunit)
            {//多单位
                // The price is divided by the units per package: a source_price of 12 with
                // unit_spec 6 is stored as 2, and GetTempSaleRow turns 2 back into 12. unit_spec
                // must be nonzero when is_muchunit is set, since decimal division by zero throws.
                listParams[2].Value = saleflow.source_price / saleflow.unit_spec;
            }
            listParams.Add(new SQLiteParameter("@sale_price", DbType.Decimal));
            listParams[3].Value = saleflow.sale_price;
            if (saleflow.is_muchunit)
            {//多单位
                // The same scaling as source_price, so both prices come back on the same footing
                // when read.
                listParams[3].Value = saleflow.sale_price / saleflow.unit_spec;
            }
            listParams.Add(new SQLiteParameter("@cost_price", DbType.Decimal));
            listParams[4].Value = saleflow.cost_price;
            listParams.Add(new SQLiteParameter("@sale_qnty", DbType.Decimal));
            listParams[5].Value = saleflow.sale_qnty;
            listParams.Add(new SQLiteParameter("@sale_money", DbType.Decimal));
            listParams[6].Value = saleflow.sale_money;
            listParams.Add(new SQLiteParameter("@sell_way", DbType.String));
            listParams[7].Value = saleflow.sell_way;
            listParams.Add(new SQLiteParameter("@sale_man", DbType.String));
            listParams[8].Value = saleflow.sale_man;
            listParams.Add(new SQLiteParameter("@shift_no", DbType.String));
            listParams[9].Value = saleflow.shift_no;
            listParams.Add(new SQLiteParameter("@spec_flag", DbType.String));
            listParams[10].Value = saleflow.spec_flag;
            listParams.Add(new SQLiteParameter("@pref_amt", DbType.Decimal));
            listParams[11].Value = saleflow.pref_amt;
            listParams.Add(new SQLiteParameter("@in_price", DbType.Decimal));
            listParams[12].Value = saleflow.in_price;
            listParams.Add(new SQLiteParameter("@ralvibex_num", DbType.Decimal));
            listParams[13].Value = saleflow.ralvibex_num;
            listParams.Add(new SQLiteParameter("@dec_rate", DbType.Decimal));
            listParams[14].Value = saleflow.dec_rate;
            listParams.Add(new SQLiteParameter("@card_id", DbType.String));
            listParams[15].Value = saleflow.card_id;
            listParams.Add(new SQLiteParameter("@card_no", DbType.String));
            listParams[16].Value = saleflow.card_no;
            listParams.Add(new SQLiteParameter("@pro_id", DbType.Int32));
            listParams[17].Value = saleflow.pro_id;
            listParams.Add(new SQLiteParameter("@clss_rate", DbType.Decimal));
            listParams[18].Value = saleflow.clss_rate;
            listParams.Add(new SQLiteParameter("@Brand_rate", DbType.Decimal));
            listParams[19].Value = saleflow.Brand_rate;
            listParams.Add(new SQLiteParameter("@sale_rate", DbType.Decimal));
            listParams[20].Value = saleflow.sale_rate;
            listParams.Add(new SQLiteParameter("@sale_duty_rate", DbType.Decimal));
            listParams[21].Value = saleflow.sale_duty_rate;
            listParams.Add(new SQLiteParameter("@plan_no", DbType.String));
            listParams[22].Value = saleflow.plan_no;
            listParams.Add(new SQLiteParameter("@posid", DbType.String));
            listParams[23].Value = saleflow.posid;
            listParams.Add(new SQLiteParameter("@item_clsno", DbType.String));
            listParams[24].Value = saleflow.item_clsno;
            listParams.Add(new SQLiteParameter("@vip_price", DbType.Decimal));
            listParams[25].Value = saleflow.vip_price;
            listParams.Add(new SQLiteParameter("@vip_price2", DbType.Decimal));
            listParams[26].Value = saleflow.vip_price2;
            listParams.Add(new SQLiteParameter("@vip_price3", DbType.Decimal));
            listParams[27].Value = saleflow.vip_price3;
            listParams.Add(new SQLiteParameter("@vip_price4", DbType.Decimal));
            listParams[28].Value = saleflow.vip_price4;
            listParams.Add(new SQLiteParameter("@vip_price5", DbType.Decimal));
            listParams[29].Value = saleflow.vip_price5;
            listParams.Add(new SQLiteParameter("@item_stock", DbType.String));
            listParams[30].Value = saleflow.item_stock;
            listParams.Add(new SQLiteParameter("@vip_ralvibex_num", DbType.Decimal));
            listParams[31].Value = saleflow.vip_ralvibex_num;
            listParams.Add(new SQLiteParameter("@dpfm_type", DbType.String));
            listParams[32].Value = saleflow.dpfm_type;
            listParams.Add(new SQLiteParameter("@vip_ralvibex_flag", DbType.String));
            listParams[33].Value = saleflow.vip_ralvibex_flag;
            listParams.Add(new SQLiteParameter("@item_name", DbType.String, 50));
            // The @item_name parameter takes its value from last_item_name, not from item_name.
            listParams[34].Value = saleflow.last_item_name;
            listParams.Add(new SQLiteParameter("@item_brand", DbType.String, 12));
            listParams[35].Value = saleflow.item_brand;
            listParams.Add(new SQLiteParameter("@item_subno", DbType.String, 50));
            listParams[36].Value = saleflow.item_subno;
            listParams.Add(new SQLiteParameter("@serials_no", DbType.String, 200));
            listParams[37].Value = saleflow.serials_no;
            listParams.Add(new SQLiteParameter("@item_subname", DbType.String, 20));
            listParams[38].Value =saleflow.item_subname;
            listParams.Add(new SQLiteParameter("@is_muchunit", DbType.String, 1));
            // The flag is stored as the text "1" or "0"; GetTempSaleRow treats only "1", after
            // trimming, as true.
            listParams[39].Value =saleflow.is_muchunit ? "1" : "0";
            listParams.Add(new SQLiteParameter("@unit_no2", DbType.String, 4));
            listParams[40].Value =saleflow.unit_no2;
            listParams.Add(new SQLiteParameter("@item_unitcode", DbType.String, 20));
            listParams[41].Value =saleflow.item_unitcode;
            listParams.Add(new SQLiteParameter("@unit_spec", DbType.Decimal));
            // unit_spec is stored unscaled, so the read side can multiply the prices back by the
            // same factor.
            listParams[42].Value =saleflow.unit_spec;
            return listParams;
        }

        #endregion

        #region 零售收银信息
        /// <summary>
        /// Replaces the whole content of t_cur_payflow with the given payments. An empty list still
        /// queues the delete, so the table is cleared. A null list throws at the foreach, and any
        /// exception is rethrown to the caller.
        /// </summary>
        public void SaveTempPayRow(List<t_rm_payflow> lstPayflow)
        {
            try
            {
                List<SqlLiteTranParm> transcationParams = new List<SqlLiteTranParm>();
                SqlLiteTranParm dParam = new SqlLiteTranParm();
                // This command is queued before the inserts, so they replace what the table held
                // instead of adding to it. It has no where clause, so every payment row goes.
                dParam.CommandText = "delete from t_cur_payflow ";
                transcationParams.Add(dParam);
                foreach (t_rm_payflow payflow in lstPayflow)
                {
                    SqlLiteTranParm insertParam = new SqlLiteTranParm();
                    // The remote_flag column takes the @jf_flag parameter, and GetTempPayRow reads
                    // remote_flag back into jf_flag, so the value survives a round trip under two
                    // names.
                    insertParam.CommandText = "insert into t_cur_payflow(sale_amount,pay_way,pay_name,sell_way,card_no,vip_no,coin_no,coin_rate,pay_amount,remote_flag,voucher_no,memo,remark,card_id)  values(@sale_amount,@pay_way,@pay_name,@sell_way,@card_no,@vip_no,@coin_no,@coin_rate,@pay_amount,@jf_flag,@voucher_no,@memo,@remark,@card_id) ";
                    insertParam.SqlParam = GetCurPayInsertParamete(payflow);

                    transcationParams.Add(insertParam);
                }
                // The delete and all inserts go in one call, in the order they were added to the
                // list.
                _posSaleHelper.ExecBatchSql(transcationParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the 14 parameters for one payment insert, named to match the placeholders in
        /// SaveTempPayRow. As with sale lines, each value is set by index right after its Add, so
        /// the order of the Add calls fixes the indices.
        /// </summary>
        private List<SQLiteParameter> GetCurPayInsertParamete(t_rm_payflow payflow)
        {
            List<SQLiteParameter> listParams = new List<SQLiteParameter>();
            listParams.Add(new SQLiteParameter("@sale_amount", DbType.Decimal));
            listParams[0].Value = payflow.sale_amount;
            listParams.Add(new SQLiteParameter("@pay_way", DbType.String));
            listParams[1].Value = payflow.pay_way;
            listParams.Add(new SQLiteParameter("@pay_name", DbType.String));
            listParams[2].Value = payflow.pay_name;
            listParams.Add(new SQLiteParameter("@sell_way", DbType.String));
            listParams[3].Value = payflow.sell_way;
            listParams.Add(new SQLiteParameter("@card_no", DbType.String));
            listParams[4].Value = payflow.card_no;
            listParams.Add(new SQLiteParameter("@vip_no", DbType.String));
            listParams[5].Value = payflow.vip_no;
            listParams.Add(new SQLiteParameter("@coin_no", DbType.String));
            listParams[6].Value = payflow.coin_no;
            listParams.Add(new SQLiteParameter("@coin_rate", DbType.Decimal));
            listParams[7].Value = payflow.coin_rate;
            listParams.Add(new SQLiteParameter("@pay_amount", DbType.Decimal));
            listParams[8].Value = payflow.pay_amount;
            listParams.Add(new SQLiteParameter("@jf_flag", DbType.String));
            listParams[9].Value = payflow.jf_flag;
            listParams.Add(new SQLiteParameter("@voucher_no", DbType.String));
            listParams[10].Value = payflow.voucher_no;
            listParams.Add(new SQLiteParameter("@memo", DbType.String));
            listParams[11].Value = payflow.memo;
            listParams.Add(new SQLiteParameter("@remark", DbType.String));
            listParams[12].Value = payflow.remark;
            listParams.Add(new SQLiteParameter("@card_id", DbType.String));
            listParams[13].Value = payflow.card_id;
            return listParams;
        }
        #endregion

        #region 获取零售录临时数据
        /// <summary>
        /// 获取零售录数据
        /// </summary>
        /// <returns></returns>
        public List<t_rm_saleflow> GetTempSaleRow()
        {
            // An empty list comes back when GetData returns null or the table has no rows.
            List<t_rm_saleflow> lstSaleFlow = new List<t_rm_saleflow>();
            string sql = "select * from t_cur_saleflow ";
            DataTable dt = _posSaleHelper.GetData(sql);
            if (dt != null)
            {
                // flow_id is renumbered 1, 2, 3 and so on in the order rows come back. The query
                // has no ORDER BY, so that order is whatever SQLite returns.
                int flow_id = 0;
                foreach (DataRow row in dt.Rows)
                {
                    // pro_id and vip_price2 to vip_price5 are written by GetCurSaleInsertParamete
                    // but are not set here.
                    t_rm_saleflow saleflow = new t_rm_saleflow();

                    saleflow.item_no = row["item_no"].TryStr();
                    saleflow.item_name = row["item_name"].TryStr();
                    saleflow.item_clsno = row["item_clsno"].TryStr();
                    saleflow.item_brand = row["item_brand"].TryStr();
                    saleflow.item_subname = row["item_subname"].TryStr();
                    saleflow.item_subno = row["item_subno"].TryStr();

                    saleflow.branch_no = row["branch_no"].TryStr();
                    saleflow.source_price = row["source_price"].TryDec();
                    saleflow.sale_price = row["sale_price"].TryDec();
                    saleflow.cost_price = row["cost_price"].TryDec();
                    saleflow.vip_price = row["vip_price"].TryDec();
                    saleflow.sale_qnty = row["sale_qnty"].TryDec();
                    saleflow.sale_money = row["sale_money"].TryDec();
                    saleflow.sell_way = row["sell_way"].TryStr();
                    saleflow.sale_man = row["sale_man"].TryStr();
                    saleflow.shift_no = row["shift_no"].TryDec();
                    saleflow.spec_flag = row["spec_flag"].TryStr();
                    saleflow.in_price = row["in_price"].TryDec();
                    saleflow.ralvibex_num = row["ralvibex_num"].TryDec();
                    saleflow.dec_rate = row["dec_rate"].TryDec();

                    saleflow.card_id = row["card_id"].TryStr();
                    saleflow.card_no = row["card_no"].TryStr();


                    saleflow.clss_rate = row["clss_rate"].TryDec();
                    saleflow.Brand_rate = row["Brand_rate"].TryDec();
                    saleflow.sale_rate = row["sale_rate"].TryDec();
                    saleflow.sale_duty_rate = row["sale_duty_rate"].TryDec();
                    saleflow.dpfm_type = row["dpfm_type"].TryStr();
                    // oper_date is not taken from the table; each read stamps the current local
                    // time.
                    saleflow.oper_date = DateTime.Now;
                    saleflow.posid = row["posid"].TryStr();
                    saleflow.serials_no = row["serials_no"].TryStr();
                    saleflow.vip_ralvibex_flag = row["vip_ralvibex_flag"].TryStr();
                    saleflow.vip_ralvibex_num = row["vip_ralvibex_num"].TryDec();
                    saleflow.item_stock = row["item_stock"].TryStr();

                    saleflow.pref_amt = row["pref_amt"].TryDec();
                    saleflow.plan_no = row["plan_no"].TryStr();
                    // Matches the "1" or "0" text written on insert; surrounding spaces are
                    // ignored, and any other text reads as false.
                    saleflow.is_muchunit = row["is_muchunit"].TryStr().Trim() == "1";
                    saleflow.unit_no2 = row["unit_no2"].TryStr();
                    saleflow.item_unitcode = row["item_unitcode"].TryStr();
                    saleflow.unit_spec = row["unit_spec"].TryDec();
                    // unit_qty starts equal to the stored quantity.
                    saleflow.unit_qty = saleflow.sale_qnty;
                    saleflow.flow_id = ++flow_id;

                    // A stored unit_spec of zero becomes 1, so the multiplication below leaves the
                    // prices as stored instead of turning them into zero.
                    if (saleflow.unit_spec == 0)
                    {
                        saleflow.unit_spec = 1;
                    }

                    if (saleflow.is_muchunit)
                    {
                        // Reverses the division done on write: a stored sale_price of 2 with
                        // unit_spec 6 comes back as 12. Lines that are not multi-unit keep the
                        // stored prices.
                        saleflow.source_price *= saleflow.unit_spec;
                        saleflow.sale_price *= saleflow.unit_spec;
                        saleflow.last_item_name = saleflow.last_item_name + "/" + saleflow.unit_no2;
                    }

                    lstSaleFlow.Add(saleflow);
                }
            }
            return lstSaleFlow;
        }
        /// <summary>
        /// 获取支付数据
        /// </summary>
        /// <returns></returns>
        public List<t_rm_payflow> GetTempPayRow()
        {
            // Payments are rebuilt the same way as sale lines: an empty list on a null result, and
            // flow_id renumbered from 1 in query order.
            List<t_rm_payflow> lstPayflow = new List<t_rm_payflow>();
            string sql = "select * from t_cur_payflow ";
            DataTable dt = _posSaleHelper.GetData(sql);
            if (dt != null)
            {
                int flow_id = 0;
                foreach (DataRow row in dt.Rows)
                {
                    t_rm_payflow payflow = new t_rm_payflow();
                    payflow.pay_way = row["pay_way"].TryStr();
                    payflow.pay_name = row["pay_name"].TryStr();
                    payflow.coin_rate = row["coin_rate"].TryDec();
                    // coin_no is derived, not read. A coin_rate of exactly 1 gives "RMB", and any
                    // other rate reuses pay_way, so the stored coin_no column is not used.
                    payflow.coin_no = payflow.coin_rate == 1 ? "RMB" : payflow.pay_way;
                    payflow.jf_flag = row["remote_flag"].TryStr();
                    payflow.sale_amount = row["sale_amount"].TryDec();
                    payflow.pay_amount = row["pay_amount"].TryDec();
                    // convert_amt is computed from stored values: for example, pay_amount 10 at
                    // coin_rate 0.5 gives 5.
                    payflow.convert_amt = payflow.pay_amount * payflow.coin_rate;
                    payflow.sell_way = row["sell_way"].TryStr();
                    payflow.card_no = row["card_no"].TryStr();
                    payflow.card_id = row["card_id"].TryStr();
                    payflow.vip_no = row["vip_no"].TryStr();
                    payflow.voucher_no = row["voucher_no"].TryStr();
                    payflow.memo = row["memo"].TryStr();
                    payflow.remark = row["remark"].TryStr();
                    payflow.flow_id = ++flow_id;

                    lstPayflow.Add(payflow);
                }
            }
            return lstPayflow;
        }
        /// <summary>
        /// 是否存在支付数据
        /// </summary>
        public bool IsExistPay()
        {
            // True when the table has at least one row; a null result from GetSingle counts as no
            // payments.
            string sql = "select count(1) from t_cur_payflow ";
            object obj = _posSaleHelper.GetSingle(sql);
            if (obj != null && obj.TryInt() >=1)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 数据清除
        /// <summary>
        /// 删除原零售录信息
        /// </summary>
        public void DeleteTempData(Model.DeleteModel deleteModel)
        {
            try
            {
                // All queues both deletes, Payflow queues only the payment delete, and Saleflow
                // queues only the sale line delete. Any other value leaves the list empty, and the
                // empty batch is still passed to ExecBatchSql.
                List<SqlLiteTranParm> transcationParams = new List<SqlLiteTranParm>();

                // When both deletes are requested, payments are queued first and sale lines
                // second.
                if(deleteModel == Model.DeleteModel.All || deleteModel == Model.DeleteModel.Payflow)
                {
                SqlLiteTranParm dParam = new SqlLiteTranParm();
                dParam.CommandText = "delete from t_cur_payflow ";
                    transcationParams.Add(dParam);
                }


                if (deleteModel == Model.DeleteModel.All || deleteModel == Model.DeleteModel.Saleflow)
                {
                    SqlLiteTranParm dParam = new SqlLiteTranParm();
                    dParam.CommandText = "delete from t_cur_saleflow ";
                    transcationParams.Add(dParam);
                }

                _posSaleHelper.ExecBatchSql(transcationParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region 客显屏为菜方便单独写  此处更改会在客显屏页面

        /// <summary>
        /// Display rows are read through _posItemHelper, not the _posSaleHelper used for the sale
        /// and payment tables. Every row is returned, unfiltered.
        /// </summary>
        public DataTable GetListPosDisplay()
        {
            string sql = "select * from t_sys_pos_display";
            return _posItemHelper.GetData(sql);
        }

        /// <summary>
        /// Returns only the rows whose dev_name equals custDisplayer, matched as a bound parameter;
        /// the table may be empty.
        /// </summary>
        public DataTable GetPosDisplay(string custDisplayer)
        {
            string sql = "select * from t_sys_pos_display where dev_name = @devName";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@devName", custDisplayer));
        }

        /// <summary>
        /// Inserts one display row with 29 columns, each bound from the matching property. Returns
        /// true when ExecuteSql reports at least one affected row.
        /// </summary>
        public bool AddPosDisplayer(t_sys_pos_display displayer)
        {
            string sql = "insert into t_sys_pos_display" +
             "(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,disp_lines,disp_lang,disp_length,init_cmd,disp_cmd_10" +
             ",disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22,disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound" +
             ",sound_cmd1,sound_cmd2,sound_cmd3) values " +
             "(@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@disp_lines,@disp_lang,@disp_length,@init_cmd" +
                 ",@disp_cmd_10" +
             ",@disp_cmd_11,@disp_cmd_12,@disp_cmd_20,@disp_cmd_21,@disp_cmd_22,@disp_light,@disp_black,@disp_price,@disp_total,@disp_paid,@disp_chge" +
                 ",@func_sound" +
             ",@sound_cmd1,@sound_cmd2,@sound_cmd3)";

            int OprCount = _posItemHelper.ExecuteSql(sql,
                new SQLiteParameter("@dev_name", displayer.dev_name),
                new SQLiteParameter("@dev_std", displayer.dev_std),
                new SQLiteParameter("@port_type", displayer.port_type),
                new SQLiteParameter("@baudrate", displayer.baudrate),
                new SQLiteParameter("@parity", displayer.parity.ToString()),
                new SQLiteParameter("@databit", displayer.databit),
                new SQLiteParameter("@stopbit", displayer.stopbit),
                new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                new SQLiteParameter("@flag_rts", displayer.flag_rts),
                new SQLiteParameter("@disp_lines", displayer.disp_lines),
                new SQLiteParameter("@disp_lang", displayer.disp_lang),
                new SQLiteParameter("@disp_length", displayer.disp_length),
                new SQLiteParameter("@init_cmd", displayer.init_cmd),
                new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                new SQLiteParameter("@disp_light", displayer.disp_light),
                new SQLiteParameter("@disp_black", displayer.disp_black),
                new SQLiteParameter("@disp_price", displayer.disp_price),
                new SQLiteParameter("@disp_total", displayer.disp_total),
                new SQLiteParameter("@disp_paid", displayer.disp_paid),
                new SQLiteParameter("@disp_chge", displayer.disp_chge),
                new SQLiteParameter("@func_sound", displayer.func_sound),
                new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3));
            return OprCount > 0;
        }

        /// <summary>
        /// Rewrites every setting of the row whose dev_name matches. Neither dev_name nor dev_std
        /// is in the set list, so this method changes neither of them.
        /// </summary>
        public bool UpdatePosDisplayer(t_sys_pos_display displayer)
        {
            string sql = "update t_sys_pos_display set port_type = @port_type,baudrate = @baudrate, " +
            "parity = @parity, databit = @databit, stopbit = @stopbit,flag_dtr = @flag_dtr, " +
            "flag_rts = @flag_rts,disp_lines = @disp_lines, disp_lang = @disp_lang, disp_length = @disp_length,init_cmd = @init_cmd, " +
            "disp_cmd_10 = @disp_cmd_10, disp_cmd_11 = @disp_cmd_11, disp_cmd_12 = @disp_cmd_12,disp_cmd_20 = @disp_cmd_20, " +
            "disp_cmd_21 = @disp_cmd_21, disp_cmd_22 = @disp_cmd_22,disp_light = @disp_light, disp_black = @disp_black, " +
            "disp_price = @disp_price,disp_total = @disp_total, disp_paid = @disp_paid, disp_chge = @disp_chge,func_sound = @func_sound, " +
            "sound_cmd1 = @sound_cmd1,sound_cmd2 = @sound_cmd2, sound_cmd3 = @sound_cmd3 where dev_name = @dev_name";

            int OprCount = _posItemHelper.ExecuteSql(sql,
                new SQLiteParameter("@dev_name", displayer.dev_name),
                new SQLiteParameter("@port_type", displayer.port_type),
                new SQLiteParameter("@baudrate", displayer.baudrate),
                new SQLiteParameter("@parity", displayer.parity.ToString()),
                new SQLiteParameter("@databit", displayer.databit),
                new SQLiteParameter("@stopbit", displayer.stopbit),
                new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                new SQLiteParameter("@flag_rts", displayer.flag_rts),
                new SQLiteParameter("@disp_lines", displayer.disp_lines),
                new SQLiteParameter("@disp_lang", displayer.disp_lang),
                new SQLiteParameter("@disp_length", displayer.disp_length),
                new SQLiteParameter("@init_cmd", displayer.init_cmd),
                new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                new SQLiteParameter("@disp_light", displayer.disp_light),
                new SQLiteParameter("@disp_black", displayer.disp_black),
                new SQLiteParameter("@disp_price", displayer.disp_price),
                new SQLiteParameter("@disp_total", displayer.disp_total),
                new SQLiteParameter("@disp_paid", displayer.disp_paid),
                new SQLiteParameter("@disp_chge", displayer.disp_chge),
                new SQLiteParameter("@func_sound", displayer.func_sound),
                new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3));
            // True only when a row with this dev_name was updated.
            return OprCount > 0;
        }

        /// <summary>
        /// Only dev_name of the passed object is used. Returns true when at least one row was
        /// deleted.
        /// </summary>
        public bool DelPosDisplayer(t_sys_pos_display displayer)
        {
            string sql = "delete from t_sys_pos_display where dev_name = @devName ";

            // The name is trimmed before matching, unlike in AddPosDisplayer and
            // UpdatePosDisplayer, so a stored name with spaces around it would not match.
            int count = _posItemHelper.ExecuteSql(sql, new SQLiteParameter("@devName", displayer.dev_name.TryStr().Trim()));
            return count > 0;
        }
        #endregion
    }
}
