/*
 * Reads and deletes hung bills (tables t_rm_hungbill and t_rm_hungflow) through the sale-database
 * helper, and reads promotion plans, their detail rows and effective prices through the
 * item-database helper. A plan is one master row, a rule row matched on rule_no and range_flag,
 * and detail rows that act as key/value pairs (rule_para, rule_val) grouped by plan_no plus
 * row_id. Most plan queries repeat the same gates: approve_flag '1', a weekday mask in week, a
 * begin/end window checked against the local clock, and a vip_type filter. The hung-bill delete
 * runs on both tables in one transaction, and every other method is a single read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.FOOD.DalHelper;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {

        #region 辅助方法

        /// <summary>
        /// Maps one t_rm_saleflow model onto a positional array of 51 named parameters. Values are
        /// assigned by array index, so the declaration order below and the index in each assignment
        /// must change together, or values end up under the wrong parameter name.
        /// </summary>
        private SQLiteParameter[] GetHungBillParam(t_rm_saleflow model)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[]{   
                new SQLiteParameter("sale_money", DbType.Decimal),        
                new SQLiteParameter("sell_way", DbType.String),           
                new SQLiteParameter("oper_id", DbType.String),            
                new SQLiteParameter("sale_man", DbType.String),           
                new SQLiteParameter("counter_no", DbType.String),         
                new SQLiteParameter("oper_date", DbType.DateTime),        
                new SQLiteParameter("remote_flag", DbType.String),        
                new SQLiteParameter("shift_no", DbType.String),           
                new SQLiteParameter("com_flag", DbType.String),           
                new SQLiteParameter("spec_flag", DbType.String),          
                new SQLiteParameter("flow_id", DbType.Decimal),           
                new SQLiteParameter("flow_no", DbType.String),            
                new SQLiteParameter("branch_no", DbType.String),          
                new SQLiteParameter("item_no", DbType.String),            
                new SQLiteParameter("item_barcode", DbType.String),       
                new SQLiteParameter("source_price", DbType.Decimal),      
                new SQLiteParameter("sale_price", DbType.Decimal),        
                new SQLiteParameter("sale_qnty", DbType.Decimal),         
                new SQLiteParameter("vip_price", DbType.Decimal),         
                new SQLiteParameter("in_price", DbType.Decimal),          
                new SQLiteParameter("item_name", DbType.String),          
                new SQLiteParameter("item_subno", DbType.String),         
                new SQLiteParameter("item_brand", DbType.String),         
                new SQLiteParameter("item_clsno", DbType.String),         
                new SQLiteParameter("combine_sta", DbType.String),        
                new SQLiteParameter("item_status", DbType.String),        
                new SQLiteParameter("item_stock", DbType.String),         
                new SQLiteParameter("allowDiscount", DbType.String),        
                new SQLiteParameter("allowChgPrice", DbType.String),        
                new SQLiteParameter("color_code", DbType.String),         
                new SQLiteParameter("color_name", DbType.String),         
                new SQLiteParameter("size_code", DbType.String),          
                new SQLiteParameter("size_name", DbType.String),          
                new SQLiteParameter("vip_ralvibex_flag", DbType.String),       
                new SQLiteParameter("vip_ralvibex_num", DbType.Decimal),       
                new SQLiteParameter("cost_price", DbType.Decimal),        
                new SQLiteParameter("dpfm_type", DbType.String),          
                new SQLiteParameter("clss_rate", DbType.Decimal),         
                new SQLiteParameter("Brand_rate", DbType.Decimal),        
                new SQLiteParameter("sale_rate", DbType.Decimal),         
                new SQLiteParameter("sale_duty_rate", DbType.Decimal),    
                new SQLiteParameter("allow_flag", DbType.String),         
                new SQLiteParameter("ralvibex_num", DbType.Decimal),           
                new SQLiteParameter("vip_price2", DbType.Decimal),        
                new SQLiteParameter("vip_price3", DbType.Decimal),        
                new SQLiteParameter("vip_price4", DbType.Decimal),        
                new SQLiteParameter("vip_price5", DbType.Decimal),
                
                new SQLiteParameter("is_muchunit", DbType.String,1),
                new SQLiteParameter("unit_no2", DbType.String,4),
                new SQLiteParameter("item_unitcode", DbType.String,20),
                new SQLiteParameter("unit_spec", DbType.Decimal),
            };

            parameters[0].Value = model.sale_money;
            // Optional string fields are turned from null into DBNull.Value so the column is
            // written as SQL NULL; fields assigned directly, without this check, get no such
            // conversion.
            if (model.sell_way == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.sell_way;
            }
            parameters[2].Value = model.oper_id;
            if (model.sale_man == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.sale_man;
            }
            // counter_no, remote_flag and, further down, item_barcode and item_status receive
            // fixed literals instead of model values, so every parameter set built here carries
            // the same values in those slots whatever the model holds.
            parameters[4].Value = "9999";
            parameters[5].Value = model.oper_date;
            parameters[6].Value = "1";
            parameters[7].Value = model.shift_no;
            if (model.com_flag == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.com_flag;
            }
            if (model.spec_flag == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.spec_flag;
            }
            parameters[10].Value = model.flow_id;
            parameters[11].Value = model.flow_no;
            parameters[12].Value = model.branch_no;
            if (model.item_no == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.item_no;
            }
            
            parameters[14].Value = "";
            parameters[15].Value = model.source_price;
            parameters[16].Value = model.sale_price;
            parameters[17].Value = model.sale_qnty;
            parameters[18].Value = model.vip_price;
            parameters[19].Value = model.in_price;
            if (model.item_name == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.item_name;
            }
            if (model.item_subno == null)
            {
                parameters[21].Value = DBNull.Value;
            }
            else
            {
                parameters[21].Value = model.item_subno;
            }
            if (model.item_brand == null)
            {
                parameters[22].Value = DBNull.Value;
            }
            else
            {
                parameters[22].Value = model.item_brand;
            }
            if (model.item_clsno == null)
            {
                parameters[23].Value = DBNull.Value;
            }
            else
            {
                parameters[23].Value = model.item_clsno;
            }
            parameters[24].Value = model.combine_sta;
            parameters[25].Value = "0";
            if (model.item_stock == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = model.item_stock;
            }
            // The model's en_dis and change_price fill the allowDiscount and allowChgPrice slots;
            // the names differ, so the index is the only link between field and parameter.
            parameters[27].Value = model.en_dis;
            parameters[28].Value = model.change_price;
            if (model.vip_ralvibex_flag == null)
            {
                parameters[33].Value = DBNull.Value;
            }
            else
            {
                parameters[33].Value = model.vip_ralvibex_flag;
            }
            parameters[34].Value = model.vip_ralvibex_num;
            parameters[35].Value = model.cost_price;
            if (model.dpfm_type == null)
            {
                parameters[36].Value = DBNull.Value;
            }
            else
            {
                parameters[36].Value = model.dpfm_type;
            }
            parameters[37].Value = model.clss_rate;
            parameters[38].Value = model.Brand_rate;
            parameters[39].Value = model.sale_rate;
            parameters[40].Value = model.sale_duty_rate;
            if (model.allow_flag == null)
            {
                parameters[41].Value = DBNull.Value;
            }
            else
            {
                parameters[41].Value = model.allow_flag;
            }
            parameters[42].Value = model.ralvibex_num;
            parameters[43].Value = model.vip_price2;
            parameters[44].Value = model.vip_price3;
            parameters[45].Value = model.vip_price4;
            parameters[46].Value = model.vip_price5;
            // The boolean is_muchunit is stored as the string '1' or '0', which fits the
            // one-character string parameter declared for it.
            parameters[47].Value = model.is_muchunit ? "1" : "0";
            parameters[48].Value = model.unit_no2;
            parameters[49].Value = model.item_unitcode;
            parameters[50].Value = model.unit_spec;
            return parameters;
        }
        #endregion

        #region 数据獲取与处理（CPositem.cs 搬移内容）

        /// <summary>
        /// Returns every t_rm_hungflow row of one flow number, sorted ascending by flow_id.
        /// </summary>
        public DataTable GetHungBillSaleRow(string strFlowNo)
        {
            string sql = @"SELECT * FROM t_rm_hungflow WHERE flow_no = @flow_no ORDER BY flow_id ASC";
            DataTable dt = _posSaleHelper.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@flow_no", strFlowNo) });
            return dt;
        }

        /// <summary>
        /// Reads every row of t_rm_hungbill with no filter and no order by, so row order is
        /// whatever SQLite returns.
        /// </summary>
        public DataTable GetHungBill()
        {
            string sql = @" SELECT * FROM t_rm_hungbill ";
            return _posSaleHelper.GetData(sql);
        }

        /// <summary>
        /// A null sheet number is bound as an empty string, so the query still runs and matches
        /// only rows whose flow_no is literally that value.
        /// </summary>
        public DataTable GetHungBillBySheetNo(string sheetNo)
        {
            string sql = @" SELECT * FROM t_rm_hungbill where flow_no = @flow_no";
            return _posSaleHelper.GetData(sql, new SQLiteParameter[] { new SQLiteParameter("@flow_no", sheetNo ?? string.Empty) });
        }

        /// <summary>
        /// Deletes one flow number from t_rm_hungbill and t_rm_hungflow and returns the sum of rows
        /// affected in both. Example: one bill row and three flow rows return 4, and a flow number
        /// not present returns 0.
        /// </summary>
        public int DelHungBill(string flowNo)
        {
            int count = 0;
            string sqlBill = @"DELETE FROM t_rm_hungbill WHERE flow_no = @flow_no";
            string sqlFlow = @"DELETE FROM t_rm_hungflow WHERE flow_no = @flow_no";
            SQLiteTransaction trans = null;
            try
            {
                // Both deletes get the same transaction object, so on Commit both take effect and
                // on failure neither does.
                trans = _posSaleHelper.BeginSQLTrans();
                count += _posSaleHelper.ExecuteSql(sqlBill, new SQLiteParameter[] { new SQLiteParameter("@flow_no", flowNo) }, trans);
                count += _posSaleHelper.ExecuteSql(sqlFlow, new SQLiteParameter[] { new SQLiteParameter("@flow_no", flowNo) }, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                // trans is still null if BeginSQLTrans itself throws, so a rollback is only tried
                // once a transaction exists; the exception then goes back to the caller.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }
            return count;
        }

        /// <summary>
        /// count(1) yields one scalar, which SIString.TryInt converts to an int.
        /// </summary>
        public int GetHungBillCount()
        {
            string sql = @" SELECT count(1) FROM t_rm_hungbill ";
            return SIString.TryInt(_posSaleHelper.GetSingle(sql));
        }

        /// <summary>
        /// Lists active promotions other than 'PG'. Each result row is one detail row (row_id,
        /// rule_para, rule_val) joined to its master and its rule, so a plan with several detail
        /// rows appears several times. The rule join needs both rule_no and range_flag to match, so
        /// a plan whose pair has no t_rm_plan_rule row drops out.
        /// </summary>
        public DataTable GetPromoteMaster(string branchNo, string vipType, string pluFlag, bool isPre)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> sParams = new List<SQLiteParameter>();
            strSql.Append("select t_rm_plan_master.plan_no,t_rm_plan_master.confirm_date,t_rm_plan_master.plan_name,t_rm_plan_master.multiple_flag, t_rm_plan_master.amt, t_rm_plan_master.ex_amt, t_rm_plan_master.cross_flag, t_rm_plan_master.sale_price, ");
            strSql.Append("t_rm_plan_rule.rule_no,t_rm_plan_rule.range_flag,t_rm_plan_rule.rule_describe,t_rm_plan_rule.rule_condition,t_rm_plan_rule.rule_result,");
            strSql.Append("t_rm_plan_detail.row_id,t_rm_plan_detail.rule_para,t_rm_plan_detail.rule_val,t_rm_plan_master.vip_type ");
            strSql.Append(" from t_rm_plan_master inner join t_rm_plan_rule on (t_rm_plan_master.rule_no = t_rm_plan_rule.rule_no and t_rm_plan_master.range_flag = t_rm_plan_rule.range_flag) ");
            strSql.Append(" inner join t_rm_plan_detail on t_rm_plan_master.plan_no=t_rm_plan_detail.plan_no ");
            // Only approved plans pass, and 'PG' plans are excluded here; GetPlanOfPG is the
            // reader that selects them.
            strSql.Append(" where ( t_rm_plan_master.approve_flag = '1' ) and t_rm_plan_master.rule_no!='PG' ");
            // strftime('%w') gives the local weekday as 0 for Sunday up to 6. For 1 to 6 the first
            // branch checks that character of week, since substr is 1-based, and Sunday is caught
            // by the second branch at character 0 + 7 = 7. Example: on Thursday %w is 4, so
            // character 4 of week must be '1'; the second branch then reads character 11, which
            // lies past the end of a seven-character week and gives an empty string.
            strSql.Append(" and (  ( strftime( '%w', datetime( 'now', 'localtime' )  ) > 0 AND substr( t_rm_plan_master.week, strftime( '%w', datetime( 'now', 'localtime' ))  , 1 ) = '1' ) OR (substr( t_rm_plan_master.week, strftime( '%w', datetime( 'now', 'localtime' ))+ 7, 1 ) = '1' ) )");
            // Both ends are cut to dates and compared with between, so a plan counts as active for
            // the whole of its first and last day, inclusive.
            strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
            // When isPre is true the membership filter is skipped entirely, and plans of every
            // vip_type are returned.
            if (!isPre)
            {
                // With an empty vipType, plans marked empty, NULL, 'ALL', 'N' or '无' qualify. With
                // a vipType, plans of that exact type, 'ALL', 'Y' or '无' qualify. So 'N' plans
                // appear only when vipType is empty, and 'Y' plans only when it is set.
                if (string.IsNullOrEmpty(vipType))
                {
                    strSql.Append(" and (t_rm_plan_master.vip_type = '' or t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type is null  or t_rm_plan_master.vip_type = 'N' or t_rm_plan_master.vip_type = '无' ) ");
                }
                else
                {
                    strSql.Append(" and (t_rm_plan_master.vip_type = @vip_type or t_rm_plan_master.vip_type ='ALL'  or t_rm_plan_master.vip_type = 'Y' or t_rm_plan_master.vip_type = '无') ");
                    sParams.Add(new SQLiteParameter("@vip_type", vipType));
                }
            }
            // The plu_flag condition always applies; a null pluFlag is bound as an empty string.
            strSql.Append(" and (t_rm_plan_rule.plu_flag = @plu_flag) ");
            sParams.Add(new SQLiteParameter("@plu_flag", pluFlag ?? string.Empty));
            return _posItemHelper.GetData(strSql.ToString(), sParams.ToArray());
        }

        /// <summary>
        /// Reads approved, currently active 'PG' plans with the same weekday, date and vip_type
        /// gates as GetPromoteMaster. It does not join t_rm_plan_rule and has no isPre bypass, and
        /// each row is one detail key/value pair of a plan.
        /// </summary>
        public DataTable GetPlanOfPG(string branchNo, string vipType)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> sParams = new List<SQLiteParameter>();
            strSql.Append("select t_rm_plan_master.plan_no,t_rm_plan_detail.row_id,t_rm_plan_detail.rule_para,t_rm_plan_detail.rule_val ");
            strSql.Append(" from t_rm_plan_master inner join t_rm_plan_detail on t_rm_plan_master.plan_no=t_rm_plan_detail.plan_no ");
            strSql.Append(" where (t_rm_plan_master.approve_flag = '1') and t_rm_plan_master.rule_no='PG' ");
            strSql.Append(" and (  ( strftime( '%w', datetime( 'now', 'localtime' )  ) > 0 AND substr( t_rm_plan_master.week, strftime( '%w', datetime( 'now', 'localtime' ))  , 1 ) = '1' ) OR (substr( t_rm_plan_master.week, strftime( '%w', datetime( 'now', 'localtime' ))+ 7, 1 ) = '1' ) )");
            strSql.Append(" and (date('now','localtime') between date(begin_date) and date(end_date)) ");
            if (string.IsNullOrEmpty(vipType))
            {
                strSql.Append(" and (t_rm_plan_master.vip_type = '' or t_rm_plan_master.vip_type ='ALL' or t_rm_plan_master.vip_type is null  or t_rm_plan_master.vip_type = 'N' or t_rm_plan_master.vip_type = '无' ) ");
            }
            else
            {
                strSql.Append(" and (t_rm_plan_master.vip_type = @vip_type or t_rm_plan_master.vip_type ='ALL'  or t_rm_plan_master.vip_type = 'Y' or t_rm_plan_master.vip_type = '无') ");
                sParams.Add(new SQLiteParameter("@vip_type", vipType));
            }
            return _posItemHelper.GetData(strSql.ToString(), sParams.ToArray());
        }

        /// <summary>
        /// Returns the BARCODE and R detail rows of one row group of a plan, left-joined to item
        /// info on trimmed item number, so a row with no matching item still appears with NULL item
        /// columns.
        /// </summary>
        public DataTable GetSendDetail(string plan_no, int rowid)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select A.plan_no,A.rule_para,A.rule_val,B.item_no,B.item_name,B.unit_no,B.sale_price,");
                // para_id strips the key prefix. When no item matched it takes the text after the
                // first character, and otherwise the text from character 8, which follows the
                // seven letters of 'BARCODE'. Example: 'R2' gives '2', and 'BARCODE2' with a
                // matching item also gives '2'.
                strSql.Append("(case when b.item_no is null then ");
                strSql.Append("substr(A.rule_para,2, length(rtrim(A.rule_para))) else substr(A.rule_para,8,length(rtrim(A.rule_para))) end ) as para_id, ");
                strSql.Append("B.item_stock");
                strSql.Append(" from t_rm_plan_detail A left join t_bd_item_info B on rtrim(A.rule_val)=rtrim(B.item_no) ");
                // rowid goes into the SQL text as an integer literal while plan_no is bound.
                // SQLite's LIKE ignores ASCII case, so lower-case keys match as well.
                strSql.AppendFormat(" where A.plan_no=@plan_no and A.row_id={0} and (A.rule_para like 'BARCODE%' or A.rule_para like 'R%') ", rowid);

                SQLiteParameter[] sParams = new SQLiteParameter[] { new SQLiteParameter("@plan_no", plan_no ?? string.Empty) };

                return _posItemHelper.GetData(strSql.ToString(), sParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pairs each BARCODE detail row of a plan with the quantity held in the R row of the same
        /// row group, then left-joins item info on trimmed item number. Items missing from
        /// t_bd_item_info still come back, with NULL name, unit and price.
        /// </summary>
        public DataTable GetSendDetail(string plan_no, bool _FImultipleFlag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // When the flag is set, the quantity is returned a second time as base_real_qty,
                // which adds a column holding the same value as real_qty.
                strSql.Append("select plan1.item_no as item_no,plan1.real_qty as real_qty,B.item_name as item_name,B.unit_no as unit_no,B.sale_price as sale_price,B.item_stock" + (_FImultipleFlag ? ",plan1.real_qty as base_real_qty" : string.Empty) + " from ");
                strSql.Append("(select A.rule_val as item_no,");
                // 'R' || A.row_id builds the key for each row, so row_id 3 looks for rule_para
                // 'R3'. || binds tighter than =, so the whole concatenation is compared, and a
                // missing R row leaves real_qty NULL.
                strSql.Append("(select rule_val from t_rm_plan_detail temp where temp.plan_no=A.plan_no and temp.row_id=A.row_id and temp.rule_para='R' || A.row_id) as real_qty ");
                strSql.Append(" from t_rm_plan_detail A ");
                strSql.Append(" where A.plan_no=@plan_no and A.rule_para like 'BARCODE%') plan1 left join t_bd_item_info B on trim(plan1.item_no)=trim(B.item_no) ");

                SQLiteParameter[] sParams = new SQLiteParameter[] { new SQLiteParameter("@plan_no", plan_no) };

                return _posItemHelper.GetData(strSql.ToString(), sParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Searches priced items of one branch and caps the result at 50 rows. item_no is matched
        /// with LIKE, so the caller supplies any wildcards, and the branch price must not exceed
        /// maxPrice. brand and cls must not be null, because their Count is read.
        /// </summary>
        public DataTable GetSendDetail(string branch_no, List<string> brand, List<string> cls, string item_no, decimal maxPrice)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listSQLP = new List<SQLiteParameter>();

            strSql.Append(@"select A.item_no,A.item_name,B.sale_price 
                            from   t_bd_item_info as A,t_pc_branch_price as B 
                            where  B.branch_no = @branch_no and 
                            B.item_no like @item_no and 
                            B.item_no = A.item_no and ");

            // The brand/class group is built only when both lists have entries. The nested loops
            // make one clause per brand-class pair, so an empty list means no pairs and no
            // brand/class filter at all.
            if (brand.Count > 0 && cls.Count > 0)
            {
                strSql.Append("(");
            }
            int index = 0;
            foreach (string b in brand)
            {
                foreach (string c in cls)
                {
                    // A shared counter gives each pair its own parameter names. Example: brands
                    // [A, B] and classes [X] give (brand like @brand0 || '%' and cls like @cls0 ||
                    // '%') or the same with @brand1 and @cls1, which is prefix matches joined by
                    // OR. Null entries become empty strings, and an empty prefix matches any
                    // non-null value.
                    string brandName = "@brand" + index;
                    string clsName = "@cls" + index;
                    strSql.Append("(A.item_brand like ");
                    strSql.Append(brandName);
                    strSql.Append(" || '%' and A.item_clsno like ");
                    strSql.Append(clsName);
                    strSql.Append(" || '%') or");
                    listSQLP.Add(new SQLiteParameter(brandName, b ?? string.Empty));
                    listSQLP.Add(new SQLiteParameter(clsName, c ?? string.Empty));
                    index++;
                }
            }
            if (brand.Count > 0 && cls.Count > 0)
            {
                // Every clause ends in 'or', so the last two characters are cut before the group
                // is closed and joined to the price condition with 'and'.
                strSql.Remove(strSql.Length - 2, 2);
                strSql.Append(") and ");
            }
            // There is no order by, so which 50 matching rows come back is left to SQLite.
            strSql.Append(" B.sale_price<=@sale_price limit 50 offset 0 ");

            listSQLP.Add(new SQLiteParameter("@branch_no", branch_no));
            // Binding is by parameter name, so adding these after the pair parameters does not
            // matter.
            listSQLP.Add(new SQLiteParameter("@item_no", item_no));
            listSQLP.Add(new SQLiteParameter("@sale_price", maxPrice));

            return _posItemHelper.GetData(strSql.ToString(), listSQLP.ToArray());
        }

        /// <summary>
        /// Lists the classes or brands a plan targets as clsBrandNo/clsBrandName pairs, taken from
        /// its CLS or BRAND detail rows and joined to the class or brand table on trimmed codes.
        /// </summary>
        public DataTable GetMClsBrand(string plan_no, string range_flag)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // 'C' must match exactly, so any other value, including 'c' or ' C', builds the
                // brand query. A null range_flag throws here, and the catch rethrows it.
                if (range_flag.Equals("C"))
                {
                    strSql.Append("select item_clsno as clsBrandNo,item_clsname as clsBrandName ");
                    strSql.Append(" from t_rm_plan_detail detail inner join t_bd_item_cls cls on trim(detail.rule_val)=trim(cls.item_clsno) ");
                    strSql.Append(" where detail.plan_no=@plan_no and detail.rule_para like 'CLS%' ");
                }
                else
                {
                    strSql.Append("select brand.item_brandno as clsBrandNo,brand.item_brandname as clsBrandName ");
                    strSql.Append(" from t_rm_plan_detail detail inner join t_bd_item_brand brand on trim(detail.rule_val)=trim(brand.item_brandno) ");
                    strSql.Append(" where detail.plan_no=@plan_no and detail.rule_para like 'BRAND%' ");
                }

                string strCommSql = strSql.ToString();

                // The 'M' test trims and upper-cases first, so ' m ' also qualifies. It replaces
                // the query built above with a union all of classes then brands, and duplicates
                // are kept.
                if (range_flag.Trim().ToUpper() == "M")
                {
                    strCommSql = @"select item_clsno as clsBrandNo,item_clsname as clsBrandName 
                            from t_rm_plan_detail detail inner join t_bd_item_cls cls on trim(detail.rule_val)=trim(cls.item_clsno) 
                            where detail.plan_no=@plan_no and detail.rule_para like 'CLS%' 
                            union all
                            select brand.item_brandno as clsBrandNo,brand.item_brandname as clsBrandName 
                            from t_rm_plan_detail detail inner join t_bd_item_brand brand on trim(detail.rule_val)=trim(brand.item_brandno) 
                            where detail.plan_no=@plan_no and detail.rule_para like 'BRAND%' ";
                }

                SQLiteParameter[] sParams = new SQLiteParameter[] { 
                    new SQLiteParameter("@plan_no", plan_no)};
                return _posItemHelper.GetData(strCommSql, sParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region   促销
        /// <summary>
        /// Returns every detail row of one plan, with no approval, weekday or date checks.
        /// </summary>
        public DataTable GetMClsBrandByPlan_no(string plan_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from t_rm_plan_detail where plan_no = @plan_no");
                
            SQLiteParameter[] sParams = new SQLiteParameter[] { 
                    new SQLiteParameter("@plan_no", plan_no)};
            return _posItemHelper.GetData(strSql.ToString(), sParams);
       
        }
        #endregion

        /// <summary>
        /// 获取促销规则的详细信息数据
        /// </summary>
        /// <param name="rule_no">规则编号</param>
        /// <param name="item_no">商品编码</param>
        /// <returns></returns>
        public DataTable GetSpecialPriceData(string rule_no, string item_no)
        {
            // The inner subquery finds the (plan_no, row_id) groups whose ITEM key holds this item
            // number. The join then returns every detail row of those groups, the ITEM row
            // included, for approved plans of the given rule whose begin and end times strictly
            // surround the current local time. There is no weekday check here, and only plans with
            // vip_type 'ALL' in any case, NULL or '无' pass.
            string tSqlString = @"
                SELECT d.* FROM t_rm_plan_master m INNER JOIN t_rm_plan_detail d ON m.rule_no = @rule_no AND m.approve_flag = '1' AND begin_date < datetime('now','localtime') AND end_date > datetime('now','localtime')
                    AND (upper(m.vip_type) = 'ALL' OR m.vip_type IS NULL OR vip_type = '无') AND m.plan_no = d.plan_no INNER JOIN (SELECT plan_no, row_id FROM t_rm_plan_detail WHERE rule_para LIKE 'ITEM%' AND rule_val = @item_no) tmp ON d.plan_no = tmp.plan_no AND d.row_id = tmp.row_id
            ";

            SQLiteParameter[] tSqlParams = new SQLiteParameter[] {
                new SQLiteParameter("@rule_no", rule_no),
                new SQLiteParameter("@item_no", item_no) 
            };

            DataTable tDataTable = _posItemHelper.GetData(tSqlString, tSqlParams);

            return tDataTable;
        }

        /// <summary>
        /// 获取促销价
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="itemNO"></param>
        /// <returns></returns>
        public decimal GetPrice(string branch_no,string itemNO)
        {
            // The price is ifnull(promotion, branch price). The promotion side takes the
            // newest-confirmed active 'PS' row group for the item and the newest-confirmed active
            // 'PT' row group whose T1 and T2 times bracket the current local time. It collects the
            // R values of both and keeps the smallest; a PT group lacking T1 or T2, or whose value
            // has no ':', is skipped. Example: PS 8.5 and PT 9 give 8.5, and with no qualifying
            // plan the branch price, say 10, is used.
            try
            {
                //条件1：活动审核通过 
                //条件2：星期几  strftime('%w',date('now','localtime')) strftime('%w',date('now','localtime')
                //条件3： 开始时间不能大于系统当前时间 beigin_date< datetime('now','localtime')
                //条件4： 结束时间不能小于系统当前时间 end_date >datetime('now','localtime')
                string strSQL = string.Format(@"select ifnull
(
    (
        select MIN(x.rule_val) as rule_val 
        from 
        (
            select cast(b.rule_val as real) as rule_val 
            from 
            ( 
                select t_rm_plan_detail.*,t_rm_plan_master.confirm_date 
                from t_rm_plan_master, t_rm_plan_detail
                where 
                rule_no = 'PS' and 
                approve_flag = '1' and 
                ((cast(strftime('%w',date('now','localtime')) as integer)>0 and substr(week,strftime('%w',date('now','localtime')),1) = '1') OR (cast(strftime('%w',date('now','localtime')) as integer)=0 and substr(week, 7, 1) = '1')) and 	
                begin_date < datetime('now','localtime') and 
                end_date > datetime('now','localtime') and 
                (upper(vip_type) = 'ALL' or vip_type is null or vip_type = '无') and  
                t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no and 
                t_rm_plan_detail.rule_para like 'ITEM%' and 
                rule_val = @item_no 
                order by t_rm_plan_master.confirm_date DESC 
                limit 1 offset 0 
            ) a left join t_rm_plan_detail b on (b.plan_no = a.plan_no and a.row_id = b.row_id and  b.rule_para like 'R%')

            union all

            select cast(d.rule_val as real) as rule_val 
            from 
            ( 
                select * from
                (
                    select t_rm_plan_detail.*,t_rm_plan_master.confirm_date from t_rm_plan_master, t_rm_plan_detail
                    where 
                    rule_no = 'PT' and 
                    approve_flag = '1' and 
                    ((cast(strftime('%w',date('now','localtime')) as integer)>0 and substr(week,strftime('%w',date('now','localtime')),1) = '1') OR (cast(strftime('%w',date('now','localtime')) as integer)=0 and substr(week, 7, 1) = '1')) and 	
                    begin_date < datetime('now','localtime') and 
                    end_date > datetime('now','localtime') and 
                    (upper(vip_type) = 'ALL' or vip_type is null or vip_type = '无') and  
                    t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no and 
                    t_rm_plan_detail.rule_para like 'ITEM%' and 
                    rule_val = @item_no 
                ) r
                where 
                (
                    ifnull((
	                    select '1' 
	                    from t_rm_plan_detail 
	                    where t_rm_plan_detail.plan_no=r.plan_no and 
		                        t_rm_plan_detail.row_id=r.row_id and 
		                        t_rm_plan_detail.rule_para='T1' and                         
                            t_rm_plan_detail.rule_val like '%:%' and  
		                        datetime(date('now','localtime') || ' ' || ltrim(rtrim(ifnull(t_rm_plan_detail.rule_val,'00:00:00'))))<= datetime('now','localtime')  
                    ),'0')='1' and 

                    ifnull((
	                    select '1' 
	                    from t_rm_plan_detail 
	                    where t_rm_plan_detail.plan_no=r.plan_no and 
		                        t_rm_plan_detail.row_id=r.row_id and 
		                        t_rm_plan_detail.rule_para='T2' and                         
                               t_rm_plan_detail.rule_val like '%:%' and 
		                        datetime(date('now','localtime') || ' ' || ltrim(rtrim(ifnull(t_rm_plan_detail.rule_val,'23:59:59'))))>= datetime('now','localtime') 
                    ),'0')='1'
                )
                order by r.confirm_date DESC 
                limit 1 offset 0 
            ) c left join t_rm_plan_detail d on (d.plan_no = c.plan_no and c.row_id = d.row_id and  d.rule_para like 'R%')
        ) x 
    )
,
    (
        select cast(t_pc_branch_price.sale_price as real)
        from t_bd_item_info left join t_pc_branch_price 
        on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no )
        where 
            t_bd_item_info.status in ('1','0') and 
            t_bd_item_info.sale_flag<>'2' and 
            rtrim(t_bd_item_info.item_no)= @item_no  
    )
) as rule_val   ");

                // Both plan branches compare rule_val with @item_no untrimmed, while the fallback
                // compares rtrim(item_no). The fallback returns a price only for items with status
                // '1' or '0' and sale_flag other than '2', and only from the given branch.
                SQLiteParameter[] parm = new SQLiteParameter[] { 
                    new SQLiteParameter("@branch_no", branch_no),
                    new SQLiteParameter("@item_no", itemNO)
                };

                // Here the weekday test casts %w to an integer and reads character 7 of week on
                // Sunday. begin_date and end_date are compared as full datetimes, so a plan stops
                // at its exact end time rather than at the end of that day.
                object val = _posItemHelper.GetSingle(strSQL, parm);

                // The scalar is NULL when neither a promotion nor a branch price qualifies, for
                // example for an item not in t_bd_item_info; SIString.TryDec performs the
                // conversion.
                return SIString.TryDec(val);
            }
            catch
            {
                // Any exception from the query or the conversion is swallowed, and the price is
                // reported as 0.
                return 0;
            }
        }
        #endregion
    }
}
