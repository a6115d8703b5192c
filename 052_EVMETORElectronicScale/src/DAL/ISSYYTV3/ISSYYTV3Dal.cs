/*
 * Reads item master data, branch prices, promotion-plan prices and the local scale item table from
 * a SQLite database through the inherited dbPosItem helper, and rewrites that scale table. The
 * read methods build SQL text, bind named parameters and return the helper's DataTable as is,
 * except GetPSPrice, which reduces its one-row result to a decimal. SaveData replaces a branch's
 * scale rows with one transaction list, pairing GetInsertSqlForSave and GetModelParamete for each
 * row through a shared numeric suffix so that every insert has distinct parameter names.
 * CreateTable and CheckDB report schema state as booleans and turn any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using EVMETOR.ElectronicScale.Model;

namespace EVMETOR.ElectronicScale.DAL.ISSYYTV3
{
    /// <summary>
    /// ISS餐饮V3的数据适配器
    /// </summary>
    internal class ISSYYTV3Dal : DalSQLite
    {
        /// <summary>
        /// 获取商品类别
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetItemCls()
        {
            // Unfiltered, so every category row is returned in whatever order SQLite yields them.
            string strSql = "select * FROM t_bd_item_cls ";
            DataTable dt = this.dbPosItem.GetData(strSql);
            return dt;
        }

        /// <summary>
        /// 获取商品品牌
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetItemBrand()
        {
            // Unfiltered read of every brand row, with no ordering.
            string strSql = "select *  FROM t_bd_item_brand ";
            DataTable dt = this.dbPosItem.GetData(strSql);
            return dt;
        }

        /// <summary>
        /// 按商品编码获取商品资料
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="itemNo">商品编码</param>
        /// <returns></returns>
        public System.Data.DataTable GetItemInfoByBas(string branchNo, string stockNo, string itemNo, t_bd_item_info_select selectModel)
        {
            // The branch price join sits in the ON clause, not the WHERE clause, so items with no
            // price row for the branch still appear, with null price columns. The sale_flag
            // expression prefers the branch's flag unless it is '0'; when there is no branch row
            // the comparison is null, so the item's own flag is used, and '0' is the final
            // fallback. usedate defaults to 15 when valid_days is null. Status '1' or '0' and
            // sale_flag other than '2' limit the result to items that can be sold.
            string strSql = @" select change_price,en_dis, t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subname,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                           ifnull((case when t_pc_branch_price.sale_flag <>'0' then t_pc_branch_price.sale_flag else t_bd_item_info.sale_flag end),'0') as sale_flag,
                                                  t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                                  1 as purchase_spec,
                                                  t_bd_item_info.item_brand,t_bd_item_info.item_stock,t_bd_item_info.combine_sta,
                                                  t_bd_item_info.item_clsno,
                                                  0 as sale_tax,
                                                  0 as purchase_tax,
                                                  t_bd_item_info.measure_flag,
                                                  cast(ifnull(t_bd_item_info.valid_days,15) as int) as usedate,
                                                  t_bd_item_brand.item_brandname,
                                                  t_bd_item_cls.item_clsname,
                                                  t_pc_branch_price.price,
                                                  t_pc_branch_price.base_price,
                                                  t_pc_branch_price.sale_price,
                                                  t_pc_branch_price.vip_price,
                                                  t_pc_branch_price.scheme_price,
                                                  main_supcust
                                           from t_bd_item_info left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no )
                                                left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
                                                left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                                            where t_bd_item_info.status in ('1','0') and t_bd_item_info.sale_flag<>'2' ";
            // Extra filters come from the caller's selectModel and are appended before the
            // single-item and ordering clauses, so they must be plain AND conditions.
            strSql += MainDLL.GetPublicWhereSql(selectModel, true);
            if (selectModel.IsSelectSingle)
            {
                // Without this flag @item_no is still bound but unused, and all matching items are
                // returned.
                strSql += " and t_bd_item_info.item_no = @item_no ";
            }
            // ORDER BY must be appended before LIMIT, or the SQL would be invalid; it also makes
            // the top-100 cut deterministic by item number.
            strSql += " order by t_bd_item_info.item_no asc ";
            if (selectModel.IsSelectTop)
            {
                // SQLite "limit offset,count" form: skip 0 rows and return at most 100.
                strSql += " limit 0,100 ";
            }

            // All three parameters are always supplied; any the assembled SQL does not reference
            // are not used by the query.
            SQLiteParameter[] parameters = new SQLiteParameter[] { 
                new SQLiteParameter("@branch_no", branchNo),
                new SQLiteParameter("@item_no", itemNo),
                new SQLiteParameter("@stock_no", stockNo)
            };
            DataTable dt = this.dbPosItem.GetData(strSql, parameters);
            return dt;
        }

        /// <summary>
        /// 获取全部散秤-称重商品
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <returns></returns>
        public System.Data.DataTable GetItemInfoByAllWeight(string branchNo)
        {
            // The same column set as GetItemInfoByBas, fixed to weighed items (measure_flag '1' or
            // '2') and with no caller filters, single-item option or row limit.
            string strSql = @" 
                        select 
                            change_price,en_dis,t_bd_item_info.item_no,t_bd_item_info.item_name,
                            t_bd_item_info.item_subname,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                            ifnull((case when t_pc_branch_price.sale_flag <>'0' then t_pc_branch_price.sale_flag else t_bd_item_info.sale_flag end),'0') as sale_flag,t_bd_item_info.unit_no,t_bd_item_info.item_size,
                            1 purchase_spec,
                            t_bd_item_info.item_brand,t_bd_item_info.item_stock,t_bd_item_info.combine_sta,
                            t_bd_item_info.item_clsno,
                            0 sale_tax,
                            0 purchase_tax,
                            t_bd_item_info.measure_flag,
                            cast(ifnull(t_bd_item_info.valid_days,15) as int) as usedate,
                            t_bd_item_brand.item_brandname,
                            t_bd_item_cls.item_clsname,
                            t_pc_branch_price.price,
                            t_pc_branch_price.base_price,
                            t_pc_branch_price.sale_price,
                            t_pc_branch_price.vip_price,
                            t_pc_branch_price.scheme_price,
                            main_supcust
                        from 
                            t_bd_item_info left join t_pc_branch_price 
                            on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                                left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
                                left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                            where t_bd_item_info.status in ('1','0') and t_bd_item_info.sale_flag<>'2' and ( t_bd_item_info.measure_flag = '1' or t_bd_item_info.measure_flag = '2' )
                        order by t_bd_item_info.item_no asc ";

            // Only the branch parameter is needed because the filter on weighed items is literal
            // SQL.
            SQLiteParameter[] parameters = new SQLiteParameter[] { 
                new SQLiteParameter("@branch_no", branchNo)
            };
            DataTable dt = this.dbPosItem.GetData(strSql, parameters);
            return dt;
        }

        /// <summary>
        /// 获取商品的计划价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // Returns one scalar row. The first branch takes the newest approved 'PS' plan whose
            // ITEM rule equals the item and that is active today, then reads the R-prefixed rows
            // of that plan row as prices. The second branch does the same for 'PT' plans and also
            // requires T1 and T2 rows whose times bracket the current local time; a plan with
            // either row missing is excluded. MIN over both branches picks the lower price, for
            // example PS 8.5 and PT 7.9 give 7.9, and nulls from unmatched left joins are ignored.
            // When neither branch yields a value, ifnull falls back to the branch's sale_price.
            string strSql = @"
            select ifnull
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
                            ((strftime('%w',date('now','localtime'))>'0' and substr(week,strftime('%w',date('now','localtime')),1) = '1') OR (strftime('%w',date('now','localtime'))='0' and substr(week, 7, 1) = '1')) and 	
                            begin_date < datetime('now','localtime') and 
                            end_date > datetime('now','localtime') and 
                            (vip_type = 'All' or vip_type is null or vip_type = '无') and  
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
                                ((strftime('%w',date('now','localtime'))>'0' and substr(week,strftime('%w',date('now','localtime')),1) = '1') OR (strftime('%w',date('now','localtime'))='0' and substr(week, 7, 1) = '1')) and 	
                                begin_date < datetime('now','localtime') and 
                                end_date > datetime('now','localtime') and 
                                (vip_type = 'All' or vip_type is null or vip_type = '无') and  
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
            ) as rule_val  
            ";

            // @item_no feeds the ITEM rule match in both plan branches and the sale_price
            // fallback, and @branch_no is used only in that fallback.
            SQLiteParameter[] parameters = new SQLiteParameter[] { 
                new SQLiteParameter("@item_no", itemNo) ,
                new SQLiteParameter("@branch_no", branchNo) 
            };
            DataTable dt = this.dbPosItem.GetData(strSql, parameters);
            // The outer SELECT has no FROM clause, so it returns exactly one row even when its
            // value is null; the check only guards an unexpected result shape.
            if(dt != null && dt.Rows.Count == 1)
            {
                // rule_val may be null when there is no plan price and no branch sale price; the
                // conversion of that case is left to SIString.TryDec.
                return SIString.TryDec(dt.Rows[0]["rule_val"]);
            }
            else
            {
                // Reached only if the helper returns null or a row count other than one.
                return 0;
            }
        }

        /// <summary>
        /// 获取平台本地秤商品列表
        /// </summary>
        public System.Data.DataTable GetBalanceBranchList(string branchNo)
        {
            // The inner join keeps only scale rows of the given branch whose item exists in
            // t_bd_item_info; the price join stays left, so price columns can be null. Trimming
            // both sides is needed because the columns created by CreateTable are fixed-width char
            // columns that may hold padded values. measure_flag is exposed as weighing and unit_no
            // as unit, and usedate defaults to '15' when empty.
            string strSql = @"
            SELECT 
                CAST(a.flow AS INT) as flow,
                ltrim(rtrim(a.id)) as id,
                b.measure_flag as weighing,
                a.partno,a.item_no,   
                ltrim(rtrim(ifnull(a.usedate,'15'))) as usedate,
                a.bartype,  
                a.tare, 
                a.packtype, 
                a.packweight,a.packerror,  
                a.other1,a.other2,a.other3,a.other4,a.account,a.other5,
                a.other6,a.other7,a.other8, 
                b.item_name, 
                b.item_subname, 
                c.price, 
                c.base_price,   
                c.sale_price,  
                b.item_subno,
                a.branch_no,
                b.change_price,
                b.en_dis,
                b.unit_no as [unit] 
            FROM t_rm_balance_branch a 
                inner join t_bd_item_info b   
                on ltrim(rtrim(a.item_no)) = ltrim(rtrim(b.item_no)) and ltrim(rtrim(a.branch_no)) = @branch_no
                left join t_pc_branch_price c 
                on ltrim(rtrim(a.item_no)) = ltrim(rtrim(c.item_no)) AND ltrim(rtrim(a.branch_no))= ltrim(rtrim(c.branch_no)) 
            ";
            // The same helper instance used by the other methods, held in a local for this call
            // only.
            SqlLiteHelper clientDB = this.dbPosItem;
            DataTable dt = clientDB.GetData(strSql, new SQLiteParameter[] { 
                new SQLiteParameter("@branch_no", branchNo)
            });
            return dt;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="listfunc"></param>
        /// <returns></returns>
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            // Any exception is rethrown as a new Exception carrying only the original message, so
            // callers see either false or an exception, never a partial silent result.
            try
            {
                string strBalanceSql = string.Empty;

                // The delete and every insert go into one list so that the helper runs them
                // together in one transaction.
                List<SqlLiteTranParam> listTran = new List<SqlLiteTranParam>();

                //删除门店下所有的称重商品
                string strDelBalanceSql = " delete from t_rm_balance_branch where branch_no = @branch_no ";
                SQLiteParameter[] delBalanceParameters = new SQLiteParameter[] {
                        new SQLiteParameter("@branch_no",branchNo) };
                // The delete is queued first so the branch's old rows are gone before the new ones
                // are inserted; with an empty listfunc only the delete runs and the branch is left
                // with no scale rows.
                SqlLiteTranParam delBalanceTranParam = new SqlLiteTranParam(strDelBalanceSql, delBalanceParameters);
                listTran.Add(delBalanceTranParam);

                // Starts at 1 and gives each row a distinct suffix, for example the third item
                // binds @flow_3, @id_3 and so on, so the parameter names of the inserts never
                // clash within the transaction.
                int index = 1;
                foreach (var item in listfunc)
                {
                    // The SQL and its parameters must be built with the same index, or the named
                    // placeholders would not match any bound parameter.
                    SqlLiteTranParam sqlInsert = new SqlLiteTranParam(GetInsertSqlForSave(index), GetModelParamete(item, index));
                    listTran.Add(sqlInsert);
                    index = index + 1;
                }

                // A false result is returned as is; whether earlier statements are rolled back is
                // up to ExecuteSqlTran.
                var aa = this.dbPosItem.ExecuteSqlTran(listTran);
                if (!aa)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return true;
        }

        private string GetInsertSqlForSave(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_balance_branch(flow,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,branch_no,other6,other7,other8,partno,id,item_no,weighing,usedate,bartype,unit");
            strSql.Append(") values (");
            strSql.Append("@flow{0},@tare{0},@packtype{0},@packweight{0},@packerror{0},@account{0},@other1{0},@other2{0},@other3{0},@other4{0},@other5{0},@branch_no{0},@other6{0},@other7{0},@other8{0},@partno{0},@id{0},@item_no{0},@weighing{0},@usedate{0},@bartype{0},@unit{0}");
            strSql.Append(") ");
            // string.Format needs the SQL to contain no other braces, which holds for this fixed
            // text.
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// Expects a t_rm_balance_branch and builds one parameter per insert column, with the same
        /// suffix as GetInsertSqlForSave. The values are assigned by array position, so the order
        /// of this array and the positions used below must stay in step.
        /// </summary>
        public SQLiteParameter[] GetModelParamete(IEntity entity, int index)
        {
            t_rm_balance_branch item = entity as t_rm_balance_branch;
            // tare and packweight are typed Decimal to match the decimal(14,4) columns, and every
            // other parameter is typed String.
            SQLiteParameter[] parameters = new SQLiteParameter[]
			{
				new SQLiteParameter("@flow_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@tare_"+index.ToString(),		DbType.Decimal),
				new SQLiteParameter("@packtype_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@packweight_"+index.ToString(),		DbType.Decimal),
				new SQLiteParameter("@packerror_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@account_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other1_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other2_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other3_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other4_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other5_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@branch_no_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other6_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other7_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@other8_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@partno_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@id_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@item_no_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@weighing_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@usedate_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@bartype_"+index.ToString(),		DbType.String),
				new SQLiteParameter("@unit_"+index.ToString(),		DbType.String)};
            // Each nullable property maps null to DBNull.Value so the column is stored as SQL
            // NULL.
            if (item.flow != null)
                parameters[0].Value = item.flow;
            else
                parameters[0].Value = DBNull.Value;
            if (item.tare != null)
                parameters[1].Value = item.tare;
            else
                parameters[1].Value = DBNull.Value;
            if (item.packtype != null)
                parameters[2].Value = item.packtype;
            else
                parameters[2].Value = DBNull.Value;
            if (item.packweight != null)
                parameters[3].Value = item.packweight;
            else
                parameters[3].Value = DBNull.Value;
            if (item.packerror != null)
                parameters[4].Value = item.packerror;
            else
                parameters[4].Value = DBNull.Value;
            if (item.account != null)
                parameters[5].Value = item.account;
            else
                parameters[5].Value = DBNull.Value;
            if (item.other1 != null)
                parameters[6].Value = item.other1;
            else
                parameters[6].Value = DBNull.Value;
            if (item.other2 != null)
                parameters[7].Value = item.other2;
            else
                parameters[7].Value = DBNull.Value;
            if (item.other3 != null)
                parameters[8].Value = item.other3;
            else
                parameters[8].Value = DBNull.Value;
            if (item.other4 != null)
                parameters[9].Value = item.other4;
            else
                parameters[9].Value = DBNull.Value;
            if (item.other5 != null)
                parameters[10].Value = item.other5;
            else
                parameters[10].Value = DBNull.Value;
            // branch_no is assigned without a null check; it comes from the item, not from
            // SaveData's branchNo, and the column is NOT NULL.
            parameters[11].Value = item.branch_no;

            if (item.other6 != null)
                parameters[12].Value = item.other6;
            else
                parameters[12].Value = DBNull.Value;
            if (item.other7 != null)
                parameters[13].Value = item.other7;
            else
                parameters[13].Value = DBNull.Value;
            if (item.other8 != null)
                parameters[14].Value = item.other8;
            else
                parameters[14].Value = DBNull.Value;
            // partno, id and item_no are also set directly, matching the NOT NULL columns in
            // CreateTable.
            parameters[15].Value = item.partno;
            parameters[16].Value = item.id;
            parameters[17].Value = item.item_no;
            if (item.weighing != null)
                parameters[18].Value = item.weighing;
            else
                parameters[18].Value = DBNull.Value;
            if (item.usedate != null)
                parameters[19].Value = item.usedate;
            else
                parameters[19].Value = DBNull.Value;
            if (item.bartype != null)
                parameters[20].Value = item.bartype;
            else
                parameters[20].Value = DBNull.Value;
            if (item.unit != null)
                parameters[21].Value = item.unit;
            else
                parameters[21].Value = DBNull.Value;
            return parameters;
        }

        /// <summary>
        /// 创建本地表
        /// </summary>
        /// <returns></returns>
        public bool CreateTable()
        {
            // A plain CREATE TABLE without IF NOT EXISTS, so running it when the table already
            // exists throws and the method returns false.
            string str = @"CREATE TABLE t_rm_balance_branch(
	                        [flow] [char](6) NULL,
	                        [branch_no] [varchar](6) NOT NULL,
	                        [partno] [char](6) NOT NULL,
	                        [id] [char](6) NOT NULL,
	                        [item_no] [char](13) NOT NULL,
	                        [weighing] [char](1) NULL,
	                        [usedate] [char](3) NULL,
	                        [bartype] [char](2) NULL,
	                        [unit] [char](1) NULL,
	                        [tare] [decimal](14, 4) NULL,
	                        [packtype] [char](1) NULL,
	                        [packweight] [decimal](14, 4) NULL,
	                        [packerror] [char](2) NULL,
	                        [account] [varchar](10) NULL,
	                        [other1] [varchar](10) NULL,
	                        [other2] [varchar](10) NULL,
	                        [other3] [varchar](10) NULL,
	                        [other4] [varchar](10) NULL,
	                        [other5] [varchar](10) NULL,
	                        [other6] [varchar](10) NULL,
	                        [other7] [varchar](10) NULL,
	                        [other8] [varchar](10) NULL
                        )";
            try
            {
                // ExecuteSql is used because the statement returns no rows.
                this.dbPosItem.ExecuteSql(str.ToString());
                return true;
            }
            catch
            {
                // Any failure, including an existing table, is reported only as false, with no
                // detail.
                return false;
            }
        }
        /// <summary>
        /// 检查数据库表结构
        /// </summary>
        /// <returns></returns>
        public bool CheckDB()
        {
            // Reads at most one row; only the column set of the result matters here.
            string strSql = "select * from t_bd_item_info limit 0,1 ";
            try
            {
                DataTable dt = this.dbPosItem.GetData(strSql);
                // The schema counts as valid only when the result includes a purchase_tax column.
                if (dt != null && dt.Columns.Contains("purchase_tax"))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                // A missing table or any query error also yields false.
                return false;
            }
        }
    }
}
