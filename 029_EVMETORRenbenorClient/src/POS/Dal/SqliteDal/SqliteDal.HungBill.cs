/*
 * Data access for the POS client's local SQLite stores. It reads the special prices and promotions
 * that apply right now, steps through sale and payment flows by flow number, saves, reads and
 * deletes held bills, replaces scale item data, and reads system parameters and function keys.
 * Item, price, scale, payment-name, parameter and key data go through _posItemHelper, while sale,
 * payment and held-bill rows go through _posSaleHelper; GetSaleFlowData and GetPayFlowInfo join
 * the two in memory to fill display fields. A held bill is one t_rm_hungbill header plus
 * t_rm_hungflow detail lines that share a flow_no: InsertHungBill writes both,
 * GetHungBillBySheetNo and GetHungBillSaleRow read them back, and DelHungBill removes both.
 * Multi-statement writes are passed to ExecuteSql as one list of SqlLiteTranParm command and
 * parameter pairs.
 */
using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using log4net;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    public partial class SqliteDal
    {
        #region 特价处理

        /// <summary>
        /// 取得特价、品种特价商品
        /// </summary>
        /// <param name="branchNo">shop no</param>
        /// <returns></returns>
        public DataTable GetSpecPriceOfPHAndPZ(string branchNo)
        {
            // A row qualifies when the local date and time fall between start_date and end_date,
            // both ends included, compared as text, so stored dates need the same 'YYYY-MM-DD
            // HH:MM:SS' layout. The week column is read as a seven-character day mask:
            // strftime('%w') gives 0 for Sunday to 6 for Saturday, so on a Wednesday (3) character
            // 4 must be '1'. A null or blank begin_time means all day; otherwise the current
            // HH:MM:SS must lie between begin_time and end_time. Only special_type '9' is kept.
            string sql = @"select t_rm_spec_price.*,t_bd_item_info.item_name from t_rm_spec_price 
                                    join t_bd_item_info on  t_rm_spec_price.item_no =t_bd_item_info.item_no 
                                    where trim(branch_no) = @branchNo  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type) ='9' and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            // The inner join drops any special price whose item_no has no row in t_bd_item_info.
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
        }

        /// <summary>
        /// 取得品种特价商品
        /// </summary>
        /// <param name="branchNo">shop no</param>
        /// <returns></returns>
        public DataTable GetSpecPriceOfPZ(string branchNo)
        {
            // Same date, weekday and time-of-day filters as GetSpecPriceOfPHAndPZ, but only
            // special_type 'E' rows are kept.
            string sql = @"select t_rm_spec_price.*,t_bd_item_info.item_name from t_rm_spec_price 
                                    join t_bd_item_info on  t_rm_spec_price.item_no =t_bd_item_info.item_no 
                            where trim(branch_no) = @branchNo  AND datetime('now', 'localtime')
                            BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')
                            AND trim(special_type) ='E' and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
        }
        /// <summary>
        /// 取得促销商品记录
        /// </summary>
        /// <param name="branchNo">shop no</param>
        /// <returns></returns>
        public DataTable GetPromotionOfSG(string branchNo)
        {
            // Only approved rules (approve_flag '1') inside their date range are returned; unlike
            // the special price queries there is no weekday or time-of-day filter.
            string sql = @"SELECT * FROM t_rm_protion_rule  
                           WHERE trim(branch_no) =@branchNo AND
                            datetime(CURRENT_TIMESTAMP,'localtime') 
                           BETWEEN start_date AND end_date AND approve_flag='1'";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
        }

        // <summary>
        // 取得特价商品
        // </summary>
        // <param name="branchNo">shop no</param>
        // <param name="item_no">item no</param>
        // <returns></returns>
        public DataTable GetSpecPriceDataTable(string branchNo, string item_no)
        {
            // No special_type filter is applied, so every type that passes the date, weekday and
            // time checks comes back. The left join keeps special prices with no matching item,
            // and for those item_name is null.
            string sql = @"SELECT  item.item_name,spec.*
                            FROM    t_rm_spec_price spec left join t_bd_item_info item on spec.item_no=item.item_no
                            WHERE   trim(branch_no) = @branchNo
                            AND datetime('now', 'localtime')
                                    BETWEEN start_date AND end_date                                                                          
                            AND ( substr(week,strftime('%w','now','localtime')+1,1)='1')  and (begin_time is null or trim(begin_time) ='' or (begin_time is not null and 
trim(begin_time) !='' and 
strftime('%H:%M:%S','now','localtime') between begin_time and end_time
)) ";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo));
        }

        #endregion

        #region 交班查看流水

        /// <summary>
        /// 判断流水单是否已经存在
        /// </summary>
        /// <param name="branchNo">门店ID</param>
        /// <param name="FlowNo">流水单号</param>
        /// <returns></returns>
        public bool SaleFlowExists(string branchNo, string FlowNo)
        {
            // FlowNo is trimmed before binding. With no % or _ in the number, LIKE matches the
            // whole value, and SQLite's default LIKE ignores ASCII case.
            string sql = @"select count(1) from t_rm_saleflow 
                              where  flow_no like upper(@FlowNo)";
            object count = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@FlowNo", FlowNo.Trim()));
            // Any count of one or more matching sale lines means the flow exists.
            return SIString.TryInt(count) > 0;
        }

        /// <summary>
        /// Finds the next payment flow after FlowNo for the branch, limited to flow numbers that
        /// contain posID anywhere, because posID is wrapped in % wildcards. Flow numbers are
        /// compared as text, so fixed-width numbers sort as numbers do: with 0012, 0015 and 0020
        /// stored and FlowNo 0015, the result is 0020.
        /// </summary>
        public string GetDownFlowNo(string branchNo, string FlowNo, string posID)
        {
            string sql = @"select  min(flow_no) from t_rm_payflow 
                              where   branch_no =@branchNo and flow_no > @FlowNo 
                              and flow_no like @posID ";
            object count = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@branchNo", branchNo), new SQLiteParameter("@FlowNo", FlowNo), new SQLiteParameter("@posID", "%" + posID + "%"));
            return SIString.TryStr(count);
        }

        /// <summary>
        /// 向上流水
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public string GetUpFlowNo(string branchNo, string FlowNo, string posID)
        {
            string sql = @"select  max(flow_no) from t_rm_payflow 
                              where   branch_no =@branchNo and flow_no < @FlowNo 
                              and flow_no like @posID ";
            object count = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@branchNo", branchNo), new SQLiteParameter("@FlowNo", FlowNo), new SQLiteParameter("@posID", "%" + posID + "%"));
            return SIString.TryStr(count);
        }

        /// <summary>
        /// Highest flow_no in t_rm_saleflow for the branch, by text order.
        /// </summary>
        public string SaleFlowMax(string branchNo)
        {
            string sql = @"select max(flow_no) from t_rm_saleflow 
                                where branch_no =@branchNo";
            object maxFlow = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@branchNo", branchNo));
            return SIString.TryStr(maxFlow);
        }

        // <summary>
        // 取得当前流水单所有商品编码
        //  </summary>
        //  <param name="branchNo">门店ID</param>
        //  <param name="FlowNo">流水单号</param>
        //  <returns></returns>
        public DataTable GetSaleFlowData(string branchNo, string FlowNo)
        {
            // Unlike SaleFlowExists, this uses = against the upper-cased number, so it matches
            // only stored numbers that are already upper case. sell_way codes A, B and C become
            // display labels, and any other code becomes 其他. Rows are ordered by flow_id within
            // the flow.
            string sql = @"select flow_id,flow_no,branch_no,rtrim(t_rm_saleflow.item_no) as item_no,t_rm_saleflow.source_price,t_rm_saleflow.sale_price,cost_price,
                                 sale_qnty,sale_money,(case when sell_way ='C' then '赠送' when sell_way ='B' then '退货'  when sell_way ='A' then '销售' else '其他' end  ) as sell_way,t_rm_saleflow.oper_id,
                                 sale_man ,   
                                 t_rm_saleflow.oper_date,shift_no,spec_flag,pref_amt,t_rm_saleflow.in_price,
                                 ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,certificateno
                                from t_rm_saleflow
                                where  flow_no = upper(@FlowNo)
                                order by flow_no,flow_id";
            // item_no is right-trimmed in the select so that it can be looked up exactly in the
            // item table below.
            DataTable dt = _posSaleHelper.GetData(sql, new SQLiteParameter("@FlowNo", FlowNo.Trim()));

            // The whole item table is loaded once through the item helper and searched in memory
            // for each sale line, not joined in SQL, because the sale rows come from the sale
            // helper.
            string iSql = string.Format(@"SELECT * FROM t_bd_item_info");
            DataTable dtItem = _posItemHelper.GetData(iSql);
            // When the item table returns no rows, the four item columns are not added at all, so
            // callers cannot count on unit_no, item_name, item_subname or item_size being present.
            if (dtItem != null && dtItem.Rows.Count > 0)
            {
                dt.Columns.Add("unit_no");
                dt.Columns.Add("item_name");
                dt.Columns.Add("item_subname");
                dt.Columns.Add("item_size");
                foreach (DataRow dr in dt.Rows)
                {
                    // Single quotes are doubled so an item number containing ' stays a valid
                    // DataTable.Select filter literal.
                    string itemNo = SIString.TryStr(dr["item_no"]).Replace("'", "''");
                    // If several item rows match, only the first is used. Sale lines with no
                    // matching item keep the four new columns empty (DBNull).
                    DataRow[] dtArr = dtItem.Select(string.Format(" item_no='{0}' ", itemNo));
                    if (dtArr != null && dtArr.Length > 0)
                    {
                        dr["unit_no"] = dtArr[0]["unit_no"];
                        dr["item_name"] = dtArr[0]["item_name"];
                        dr["item_subname"] = dtArr[0]["item_subname"];
                        dr["item_size"] = dtArr[0]["item_size"];
                    }
                }
            }

            return dt;
        }

        // <summary>
        // 根据流水单号获取相关付款信息
        //  </summary>
        //  <param name="branchNo">门店ID</param>
        //  <param name="FlowNo">流水单号</param>
        //  <returns></returns>
        public DataTable GetPayFlowInfo(string branchNo, string FlowNo)
        {
            // Exact, case-sensitive match on the upper-cased, trimmed flow number, as in
            // GetSaleFlowData.
            string sql = @"select * from t_rm_payflow 
                              where  flow_no =upper(@FlowNo) ";
            DataTable dtPayFlowInfo = _posSaleHelper.GetData(sql, new SQLiteParameter("@FlowNo", FlowNo.Trim()));

            // Payment names come from t_bd_payment_info through the item helper and are matched in
            // memory.
            string iSql = string.Format(@"SELECT * FROM t_bd_payment_info");
            DataTable dtPaymentInfo = _posItemHelper.GetData(iSql);
            if (dtPaymentInfo != null && dtPaymentInfo.Rows.Count > 0)
            {
                foreach (DataRow dr in dtPayFlowInfo.Rows)
                {
                    // Quotes are doubled for the Select filter, as in GetSaleFlowData.
                    string payWay = SIString.TryStr(dr["pay_way"]).Replace("'", "''");
                    DataRow[] dtArr = dtPaymentInfo.Select(string.Format(" pay_way='{0}' ", payWay));
                    if (dtArr != null && dtArr.Length > 0)
                    {
                        // The pay_way column is overwritten in place, so in the returned table it
                        // holds the payment name where a match was found and the original code
                        // where none was.
                        dr["pay_way"] = dtArr[0]["pay_name"];
                    }
                }
            }

            return dtPayFlowInfo;
        }

        #endregion

        #region 挂单

        #region 获取信息
        /// <summary>
        /// 查找挂单流水单
        /// </summary>
        /// <returns></returns>
        public string GetMaxHungBillFlow()
        {
            // Highest flow_no over all held-bill headers, trimmed.
            string sql = @" SELECT MAX(flow_no) FROM t_rm_hungbill ";
            object maxHflow = _posSaleHelper.GetSingle(sql);
            return SIString.TryStr(maxHflow).Trim();
        }

        /// <summary>
        /// 指定的流水单是否挂单
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int CheckHungBill(string flowNo)
        {
            // Returns the number of headers with this flow_no, so 0 means the flow is not held.
            string sql = @"SELECT count(flow_no) FROM t_rm_hungbill WHERE flow_no = @flow_no";
            object count = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@flow_no", flowNo));
            return SIString.TryInt(count);
        }

        /// <summary>
        /// 查找挂单流水的单数
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public int CheckOperIdHungFlow(string operId)
        {
            // Counts distinct flow numbers in the detail table, so a bill with several lines
            // counts once: three lines for bill A and two for bill B give 2.
            string sql = @"SELECT count(distinct(flow_no)) FROM t_rm_hungflow ";
            object count = _posSaleHelper.GetSingle(sql);
            return SIString.TryInt(count);
        }

        /// <summary>
        /// 查找挂单数量
        /// </summary>
        /// <returns></returns>
        public int GetHungBillCount()
        {
            // Counts header rows, one per held bill.
            string sql = @" SELECT count(1) FROM t_rm_hungbill ";
            return SIString.TryInt(_posSaleHelper.GetSingle(sql));
        }
        #endregion

        #region 储存
        /// <summary>
        /// 储存单次挂单信息
        /// </summary>
        /// <param name="lstSaleflow"></param>
        /// <param name="hungbillInfo"></param>
        /// <returns></returns>
        public int InsertHungBill(List<t_rm_saleflow> lstSaleflow, t_rm_hungbill hungbillInfo)
        {
            // The header command is added first and the detail commands after it, and the whole
            // list goes to ExecuteSql in one call.
            List<SqlLiteTranParm> lstSqlParam = new List<SqlLiteTranParm>();

            SqlLiteTranParm spHungBill = GetHungBillParam(null, hungbillInfo, false);
            lstSqlParam.Add(spHungBill);

            SqlLiteTranParm spHungFlow;
            foreach (t_rm_saleflow item in lstSaleflow)
            {
                // Each detail line's flow_no is overwritten with the header's flow_no before its
                // command is built. This changes the caller's objects and ties every line to the
                // header. An empty list writes only the header.
                item.flow_no = hungbillInfo.flow_no;
                spHungFlow = GetHungFlowParam(null, item, false);
                lstSqlParam.Add(spHungFlow);
            }

            try
            {
                return _posSaleHelper.ExecuteSql(lstSqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the t_rm_hungflow insert for one line. When isDr is true, every value is read
        /// from dr and saleflow is ignored; when false, dr is ignored and may be null, as
        /// InsertHungBill passes. On the DataRow path, dr must have all 25 columns named below,
        /// because the DataRow indexer throws ArgumentException for a missing column.
        /// </summary>
        private SqlLiteTranParm GetHungFlowParam(DataRow dr, t_rm_saleflow saleflow, bool isDr)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_hungflow(sale_money,sell_way,oper_id,sale_man,shift_no,spec_flag,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,vip_price,in_price,cost_price,dpfm_type,clss_rate,Brand_rate,sale_rate,sale_duty_rate,flow_id,item_name,stock_num,memo,maf_price_memo) ");
            strSql.Append("values(@sale_money,@sell_way,@oper_id,@sale_man,@shift_no,@spec_flag,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@vip_price,@in_price,@cost_price,@dpfm_type,@clss_rate,@Brand_rate,@sale_rate,@sale_duty_rate,@flow_id,@item_name,@stock_num,@memo,@maf_price_memo) ");

            SqlLiteTranParm sqlParam = new SqlLiteTranParm();
            sqlParam.CommandText = strSql.ToString();
            sqlParam.SqlParam = new List<SQLiteParameter>();
            // Each value is assigned by list index right after its Add, so indexes 0 to 24 must
            // follow the Add order. Inserting a parameter in the middle shifts every later index.
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_money", DbType.String));
            sqlParam.SqlParam[0].Value = isDr ? dr["sale_money"] : saleflow.sale_money;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sell_way", DbType.String));
            sqlParam.SqlParam[1].Value = isDr ? dr["sell_way"] : saleflow.sell_way;
            sqlParam.SqlParam.Add(new SQLiteParameter("@oper_id", DbType.String));
            sqlParam.SqlParam[2].Value = isDr ? dr["oper_id"] : saleflow.oper_id;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_man", DbType.String));
            sqlParam.SqlParam[3].Value = isDr ? dr["sale_man"] : saleflow.sale_man;
            sqlParam.SqlParam.Add(new SQLiteParameter("@shift_no", DbType.Decimal));
            // From an object, shift_no is stored only when dpfm_type is "1". For any other
            // dpfm_type, ralvibex_num is stored in the shift_no column instead.
            sqlParam.SqlParam[4].Value = isDr ? dr["shift_no"] : (saleflow.dpfm_type == "1" ? saleflow.shift_no : saleflow.ralvibex_num);
            sqlParam.SqlParam.Add(new SQLiteParameter("@spec_flag", DbType.String));
            sqlParam.SqlParam[5].Value = isDr ? dr["spec_flag"] : saleflow.spec_flag;
            sqlParam.SqlParam.Add(new SQLiteParameter("@flow_no", DbType.String));
            sqlParam.SqlParam[6].Value = isDr ? dr["flow_no"] : saleflow.flow_no;
            sqlParam.SqlParam.Add(new SQLiteParameter("@branch_no", DbType.String));
            sqlParam.SqlParam[7].Value = isDr ? dr["branch_no"] : saleflow.branch_no;
            sqlParam.SqlParam.Add(new SQLiteParameter("@item_no", DbType.String));
            sqlParam.SqlParam[8].Value = isDr ? dr["item_no"] : saleflow.item_no;
            sqlParam.SqlParam.Add(new SQLiteParameter("@source_price", DbType.Decimal));
            sqlParam.SqlParam[9].Value = isDr ? dr["source_price"] : saleflow.source_price;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_price", DbType.Decimal));
            sqlParam.SqlParam[10].Value = isDr ? dr["sale_price"] : saleflow.sale_price;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_qnty", DbType.Decimal));
            sqlParam.SqlParam[11].Value = isDr ? dr["sale_qnty"] : saleflow.sale_qnty;
            sqlParam.SqlParam.Add(new SQLiteParameter("@vip_price", DbType.Decimal));
            sqlParam.SqlParam[12].Value = isDr ? dr["vip_price"] : saleflow.vip_price;
            sqlParam.SqlParam.Add(new SQLiteParameter("@in_price", DbType.Decimal));
            // On the object path, the in_price column receives saleflow.price, while the DataRow
            // path reads the in_price column.
            sqlParam.SqlParam[13].Value = isDr ? dr["in_price"] : saleflow.price;
            sqlParam.SqlParam.Add(new SQLiteParameter("@cost_price", DbType.Decimal));
            sqlParam.SqlParam[14].Value = isDr ? dr["cost_price"] : saleflow.cost_price;
            sqlParam.SqlParam.Add(new SQLiteParameter("@dpfm_type", DbType.String));
            sqlParam.SqlParam[15].Value = isDr ? dr["dpfm_type"] : saleflow.dpfm_type;
            sqlParam.SqlParam.Add(new SQLiteParameter("@clss_rate", DbType.Decimal));
            sqlParam.SqlParam[16].Value = isDr ? dr["clss_rate"] : saleflow.clss_rate;
            sqlParam.SqlParam.Add(new SQLiteParameter("@Brand_rate", DbType.Decimal));
            sqlParam.SqlParam[17].Value = isDr ? dr["Brand_rate"] : saleflow.Brand_rate;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_rate", DbType.Decimal));
            sqlParam.SqlParam[18].Value = isDr ? dr["sale_rate"] : saleflow.sale_rate;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_duty_rate", DbType.Decimal));
            sqlParam.SqlParam[19].Value = isDr ? dr["sale_duty_rate"] : saleflow.sale_duty_rate;
            sqlParam.SqlParam.Add(new SQLiteParameter("@flow_id", DbType.Decimal));
            sqlParam.SqlParam[20].Value = isDr ? dr["flow_id"] : saleflow.flow_id;
            sqlParam.SqlParam.Add(new SQLiteParameter("@item_name", DbType.String));
            sqlParam.SqlParam[21].Value = isDr ? dr["item_name"] : saleflow.item_name;
            sqlParam.SqlParam.Add(new SQLiteParameter("@stock_num", DbType.Decimal));
            sqlParam.SqlParam[22].Value = isDr ? dr["stock_num"] : saleflow.stock_num;
            sqlParam.SqlParam.Add(new SQLiteParameter("@memo", DbType.String));
            sqlParam.SqlParam[23].Value = isDr ? dr["memo"] : saleflow.memo;

            sqlParam.SqlParam.Add(new SQLiteParameter("@maf_price_memo", DbType.String));
            sqlParam.SqlParam[24].Value = isDr ? dr["maf_price_memo"] : saleflow.maf_price_memo;

            // The command carries 25 parameters, matching the 25 columns and placeholders in the
            // insert text.
            return sqlParam;
        }

        /// <summary>
        /// Builds the four-column header insert. The isDr switch works as in GetHungFlowParam, and
        /// InsertHungBill always uses the object path.
        /// </summary>
        private SqlLiteTranParm GetHungBillParam(DataRow dr, t_rm_hungbill hungBill, bool isDr)
        {
            SqlLiteTranParm sqlParam = new SqlLiteTranParm();
            sqlParam.CommandText = "INSERT INTO t_rm_hungbill(flow_no,sale_man,vip_cardid,kz_vip_no) VALUES(@flow_no,@sale_man,@vip_cardid,@kz_vip_no) ";

            sqlParam.SqlParam = new List<SQLiteParameter>();
            sqlParam.SqlParam.Add(new SQLiteParameter("@flow_no", DbType.String));
            sqlParam.SqlParam[0].Value = isDr ? dr["flow_no"] : hungBill.flow_no;
            sqlParam.SqlParam.Add(new SQLiteParameter("@sale_man", DbType.String));
            sqlParam.SqlParam[1].Value = isDr ? dr["sale_man"] : hungBill.sale_man;
            sqlParam.SqlParam.Add(new SQLiteParameter("@vip_cardid", DbType.String));
            sqlParam.SqlParam[2].Value = isDr ? dr["vip_cardid"] : hungBill.vip_cardid;
            sqlParam.SqlParam.Add(new SQLiteParameter("@kz_vip_no", DbType.String));
            sqlParam.SqlParam[3].Value = isDr ? dr["kz_vip_no"] : hungBill.kz_vip_no;
            return sqlParam;
        }
        #endregion

        #region 取出
        /// <summary>
        /// 取得挂单商品明细
        /// </summary>
        /// <param name="strFlowNo">流水单号</param>
        /// <returns></returns>
        public DataTable GetHungBillSaleRow(string strFlowNo)
        {
            try
            {
                SqlLiteTranParm sqlParam = new SqlLiteTranParm();
                // Detail lines for one held bill, ordered by ascending flow_id. An unknown flow
                // number gives a table with no rows.
                sqlParam.CommandText = @"SELECT * FROM t_rm_hungflow where flow_no =@flow_no order by flow_id asc ";
                sqlParam.SqlParam = new List<SQLiteParameter>();
                sqlParam.SqlParam.Add(new SQLiteParameter("@flow_no", strFlowNo));
                DataTable dt = _posSaleHelper.GetData(sqlParam);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 条件查找挂单单号
        /// </summary>
        /// <returns></returns>
        public DataTable GetHungBill()
        {
            // All held-bill headers in no particular order.
            string sql = @" SELECT * FROM t_rm_hungbill ";
            return _posSaleHelper.GetData(sql);
        }

        /// <summary>
        /// 查找挂单表头信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetHungBillBySheetNo(string sheetNo)
        {
            try
            {
                SqlLiteTranParm sqlParam = new SqlLiteTranParm();
                // sheetNo is matched against the header's flow_no column.
                sqlParam.CommandText = @"SELECT * FROM t_rm_hungbill where flow_no =@flow_no ";
                sqlParam.SqlParam = new List<SQLiteParameter>();
                sqlParam.SqlParam.Add(new SQLiteParameter("@flow_no", sheetNo));
                DataTable dt = _posSaleHelper.GetData(sqlParam);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除挂单流水单
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int DelHungBill(string flowNo)
        {
            // The header delete comes first and the detail delete second, both keyed by the same
            // flow_no and sent together in one ExecuteSql call. A flow number that is not held
            // deletes nothing.
            List<SqlLiteTranParm> lstSqlParam = new List<SqlLiteTranParm>();

            SqlLiteTranParm spHungBill = new SqlLiteTranParm();
            spHungBill.CommandText = @"DELETE FROM t_rm_hungbill WHERE flow_no = @flow_no ";
            spHungBill.SqlParam = new List<SQLiteParameter>();
            spHungBill.SqlParam.Add(new SQLiteParameter("@flow_no", flowNo));
            lstSqlParam.Add(spHungBill);

            SqlLiteTranParm spHungFlow = new SqlLiteTranParm();
            spHungFlow.CommandText = @"DELETE FROM t_rm_hungflow WHERE flow_no = @flow_no ";
            spHungFlow.SqlParam = new List<SQLiteParameter>();
            spHungFlow.SqlParam.Add(new SQLiteParameter("@flow_no", flowNo));
            lstSqlParam.Add(spHungFlow);

            try
            {
                return _posSaleHelper.ExecuteSql(lstSqlParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #endregion
        #region 电子秤
        /// <summary>
        /// 获取电子称称重信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemOfWgt()
        {
            // This is an inner join on trimmed item numbers, so scale rows with no matching item
            // are left out. The weighing column returned here is the item's measure_flag, not the
            // value that SaveBalance stores in t_rm_balance.weighing.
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
        /// 保存很称服务器连接数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SaveBalance(DataTable dt)
        {
            int result = 0;
            // The whole t_rm_balance table is replaced by the rows in dt: everything is deleted
            // first, then each non-deleted row is inserted.
            string sql = @" INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,
                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,
                               other7,other8) 
                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,
                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,
                               @other7,@other8) ";
            if (dt.Rows.Count < 0)
            {
                return 0;
            }
            string weighing = "";
            try
            {
                // tare and packweight are converted for every row first, so a bad value throws
                // before the old rows are deleted.
                foreach (DataRow row in dt.Rows)
                {
                    // Rows in the Deleted state are skipped in both loops, because reading their
                    // current values throws DeletedRowInaccessibleException.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        Convert.ToDecimal(row["tare"].ToString());
                        Convert.ToDecimal(row["packweight"].ToString());
                    }
                }
                // result starts as the count ExecuteSql returns for the DELETE, and each insert's
                // count is added to it. With 5 old rows and 3 new rows, if each call reports the
                // rows it affected, the result is 8.
                result = _posItemHelper.ExecuteSql("DELETE FROM t_rm_balance");
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        SQLiteParameter[] param = new SQLiteParameter[21];
                        param[0] = new SQLiteParameter("@flow", row["flow"].ToString());
                        param[1] = new SQLiteParameter("@partno", row["partno"].ToString());
                        param[2] = new SQLiteParameter("@id", row["id"].ToString());
                        param[3] = new SQLiteParameter("@item_no", row["item_no"].ToString());
                        // The display text 计数 is stored as "2", and any other value, including
                        // empty, is stored as "1".
                        if (row["weighing"].ToString().Equals("计数"))
                        {
                            weighing = "2";
                        }
                        else
                        {
                            weighing = "1";
                        }
                        param[4] = new SQLiteParameter("@weighing", weighing);
                        param[5] = new SQLiteParameter("@usedate", row["usedate"].ToString());
                        param[6] = new SQLiteParameter("@bartype", row["bartype"].ToString());
                        param[7] = new SQLiteParameter("@unit", row["unit"].ToString());
                        // tare and packweight go through Convert.ToDecimal. An empty or
                        // non-numeric value has already thrown in the check above, before any
                        // row was deleted.
                        param[8] = new SQLiteParameter("@tare", Convert.ToDecimal(row["tare"].ToString()));
                        param[9] = new SQLiteParameter("@packtype", row["packtype"].ToString());
                        param[10] = new SQLiteParameter("@packweight", Convert.ToDecimal(row["packweight"].ToString()));
                        param[11] = new SQLiteParameter("@packerror", row["packerror"].ToString());
                        param[12] = new SQLiteParameter("@account", row["account"].ToString());
                        param[13] = new SQLiteParameter("@other1", row["other1"].ToString());
                        param[14] = new SQLiteParameter("@other2", row["other2"].ToString());
                        param[15] = new SQLiteParameter("@other3", row["other3"].ToString());
                        param[16] = new SQLiteParameter("@other4", row["other4"].ToString());
                        param[17] = new SQLiteParameter("@other5", row["other5"].ToString());
                        param[18] = new SQLiteParameter("@other6", row["other6"].ToString());
                        param[19] = new SQLiteParameter("@other7", row["other7"].ToString());
                        param[20] = new SQLiteParameter("@other8", row["other8"].ToString());
                        // Each row is inserted with its own ExecuteSql call.
                        result += _posItemHelper.ExecuteSql(sql, param);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
            return result;
        }
        #endregion
        #region 系统参数
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetSystemData(string branchNo)
        {
            // Returns every parameter row for the branch.
            string sql = @" select * from t_sys_system where branch_no = @branch_no ";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 获取系统参数的值
        /// </summary>
        /// <param name="sys_var_id"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetParamValue(string sys_var_id, string branchNo)
        {
            // Looks up one parameter value by id and branch; the result is passed through
            // SIString.TryStr.
            string sql = @" select sys_var_value from t_sys_system where sys_var_id=@sys_var_id and branch_no = @branch_no ";
            object strVal = _posItemHelper.GetSingle(sql, new SQLiteParameter("@sys_var_id", sys_var_id)
                                                        , new SQLiteParameter("@branch_no", branchNo));
            return SIString.TryStr(strVal);
        }
        #endregion

        #region 快捷键

        /// <summary>
        /// 获取指定门店所有快捷键
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetFuncKeys(string branchNo)
        {
            // ifnull turns a null type into '', so keys with no type are included. A plain NOT IN
            // against NULL would drop them. Only keys of type 'p' are left out.
            string sql = @"select * from t_rm_function where branch_no = @branch_no and ifnull(type,'')not in ('p')";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 获取收银机自定义快捷键
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetFuncKeys2(string branchNo)
        {
            // The exact complement of GetFuncKeys for the branch: only type 'p'. Rows with a null
            // type are not returned.
            string sql = @"select * from t_rm_function where branch_no = @branch_no and ifnull(type,'') in ('p')";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 增加默认快捷键
        /// </summary>
        /// <returns></returns>
        public bool InsertMostFuncKey()
        {
            try
            {
                // Default keys come from GetDefaultFuncKey and are added only when their func_id
                // is not already stored.
                List<t_rm_function> lstDefFunc = GetDefaultFuncKey();
                // The existence check is by func_id alone, with no branch_no condition, so a
                // func_id stored for any branch counts as present.
                string chkSql = @" select func_id from t_rm_function where func_id = @funcId ";
                string insertSql = @" insert into t_rm_function(func_id,func_name,func_udname,pos_key)
                                      values (@func_id,@func_name,@func_udname,@pos_key) ";

                object count;
                foreach (t_rm_function func in lstDefFunc)
                {
                    count = _posItemHelper.GetSingle(chkSql, new SQLiteParameter("@funcId", func.func_id));
                    // A func_id whose lookup yields no value after trimming is treated as absent
                    // and inserted; existing keys are never updated.
                    if (SIString.TryStr(count).Trim() == string.Empty)
                    {
                        // pos_key is stored in lower case.
                        _posItemHelper.ExecuteSql(insertSql, new SQLiteParameter("@func_id", func.func_id)
                            , new SQLiteParameter("@func_name", func.func_name)
                            , new SQLiteParameter("@func_udname", func.func_udname)
                             , new SQLiteParameter("@pos_key", func.pos_key.ToLower()));
                    }
                }
                // The method returns true once the loop finishes. Any failure is rethrown, so it
                // never returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
