/*
 * Reads and writes SQLite tables through the inherited dbPosItem helper: item categories and
 * brands, item rows joined with branch prices, a resolved promotional price, the per-branch table
 * t_rm_balance_branch, and t_sys_system parameters. GetBalanceBranchList reads t_rm_balance_branch
 * joined to item and price data. SaveData rewrites a branch's rows in one batch, pairing
 * GetInsertSqlForSave and GetModelParamete by a shared index so each row's parameter names stay
 * distinct. CreateTable builds that table when it is absent. SaveSystemData updates or inserts
 * parameter rows inside one transaction, and GetInsertSqlForSYSSystem and GetParameteForSYSSystem
 * must be called with the same index to produce a matching statement and parameter set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale.DAL.ZMBALV3
{
    /// <summary>
    /// Adds no state of its own; every method runs its SQL through the dbPosItem member inherited
    /// from DalSQLite.
    /// </summary>
    internal class ZMBALV3Dal : DalSQLite
    {
        #region 加载物品分类信息
        /// <summary>
        /// 获取物品分类信息
        /// </summary>
        /// <returns>物品分类表</returns>
        public DataTable GetItemCls()
        {
             string sql = "select * FROM t_bd_item_cls ";
             // Returns every row and column of the category table with no filter or ordering.
             return dbPosItem.GetData(sql);
        }
        #endregion 

        #region 获取物品品牌信息
        /// <summary>
        /// 获取物品品牌信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemBrand()
        {
            string sql = "select *  FROM t_bd_item_brand ";
            // Returns every row and column of the brand table with no filter or ordering.
            return dbPosItem.GetData(sql);
        }
        #endregion

        #region 根据条件获取物品零售价格，标签和条码用
        /// <summary>
        /// 根据条件获取物品零售价格，标签和条码用
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <param name="selectModel"></param>
        /// <returns></returns>
        public DataTable ZMBALV3_GetItemInfoByBas(string branchNo, string stockNo, string itemNo, t_bd_item_info_select selectModel)//物品信息一次性查出来
        {
            //物品信息一次性查出来
            string sql = @" select change_price,en_dis, t_bd_item_info.item_no,t_bd_item_info.item_name,t_bd_item_info.item_subname,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                                           ifnull((case when t_pc_branch_price.sale_flag <>'0' then t_pc_branch_price.sale_flag else t_bd_item_info.sale_flag end),'0') as sale_flag,
                                                  t_bd_item_info.unit_no,t_bd_item_info.item_size,
                                                  1 as purchase_spec,
                                                  t_bd_item_info.item_brand,t_bd_item_info.item_stock,t_bd_item_info.combine_sta,
                                                  t_bd_item_info.item_clsno,
                                                  t_bd_item_info.sale_tax,
                                                  t_bd_item_info.purchase_tax,
                                                  t_bd_item_info.measure_flag,
                                                  cast(ifnull(t_bd_item_info.valid_days,15) as int) as usedate,
                                                  t_bd_item_brand.item_brandname,
                                                  t_bd_item_cls.item_clsname,
                                                  t_pc_branch_price.price,
                                                  t_pc_branch_price.base_price,t_pc_branch_price.sale_price,t_pc_branch_price.vip_price,t_pc_branch_price.scheme_price,
                                                  main_supcust
                                           from t_bd_item_info left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no )
									left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
									left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                                            where t_bd_item_info.status in ('1','0') and t_bd_item_info.sale_flag<>'2' " + MainDLL.GetPublicWhereSql(selectModel, true);
            // The base query keeps items whose status is '1' or '0' and whose sale_flag is not
            // '2', then appends the fragment from MainDLL.GetPublicWhereSql. Its sale_flag column
            // prefers the branch price row's flag when that flag is not '0'. When no branch price
            // row joins, that flag is NULL, NULL <> '0' is not true, so the item's own flag is
            // used, and ifnull turns a remaining NULL into '0'. usedate becomes 15 when valid_days
            // is NULL, and purchase_spec is always the constant 1 here.
            if (selectModel.IsSelectSingle)//如果查询单条的话还是按物品查
            {
                // Narrows the result to the one item bound to @item_no; without this flag the
                // itemNo argument does not filter anything.
                sql += " and t_bd_item_info.item_no = @item_no ";
            }
            // Ordering has to follow every WHERE addition and precede LIMIT, which is why the
            // clauses are appended in this sequence.
            sql += " order by t_bd_item_info.item_no asc ";
            if (selectModel.IsSelectTop)
            {
                // SQLite's "limit offset,count" form, so this returns at most the first 100 rows
                // in item_no order.
                sql += " limit 0,100 ";
            }

            // All three parameters are bound whatever flags are set, so the fragment appended from
            // GetPublicWhereSql can refer to any of them.
            SQLiteParameter[] parameters = {
                                          new SQLiteParameter("@branch_no",branchNo),
                                          new SQLiteParameter("@item_no",itemNo),
                                          new SQLiteParameter("@stock_no",stockNo)
                                               };
            // Returns whatever GetData produces for the assembled statement.
            return dbPosItem.GetData(sql, parameters);
        }


        /// <summary>
        /// 获取门店所有称重物品信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByAllWeight(string branchNo)//物品信息一次性查出来
        {
            //物品信息一次性查出来
            string sql = @" 
                        select 
                            change_price,en_dis,t_bd_item_info.item_no,t_bd_item_info.item_name,
                            t_bd_item_info.item_subname,t_bd_item_info.item_subno,t_bd_item_info.item_rem,
                            ifnull((case when t_pc_branch_price.sale_flag <>'0' then t_pc_branch_price.sale_flag else t_bd_item_info.sale_flag end),'0') as sale_flag,t_bd_item_info.unit_no,t_bd_item_info.item_size,
                            t_bd_item_info.purchase_spec,
                            t_bd_item_info.item_brand,t_bd_item_info.item_stock,t_bd_item_info.combine_sta,
                            t_bd_item_info.item_clsno,
                            t_bd_item_info.sale_tax,
                            t_bd_item_info.purchase_tax,
                            t_bd_item_info.measure_flag,
                            cast(ifnull(t_bd_item_info.valid_days,15) as int) as usedate,
                            t_bd_item_brand.item_brandname,
                            t_bd_item_cls.item_clsname,
                            t_pc_branch_price.price,
                            t_pc_branch_price.base_price,t_pc_branch_price.sale_price,t_pc_branch_price.vip_price,t_pc_branch_price.scheme_price,
                            main_supcust
                        from 
                            t_bd_item_info left join t_pc_branch_price 
                            on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
									
								left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
								left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                            where t_bd_item_info.status in ('1','0') and t_bd_item_info.sale_flag<>'2' and ( t_bd_item_info.measure_flag = '1' or t_bd_item_info.measure_flag = '2' )
                        order by t_bd_item_info.item_no asc ";

            // The query above differs from ZMBALV3_GetItemInfoByBas in three ways: it keeps only
            // items whose measure_flag is '1' or '2', it reads purchase_spec from the item column
            // instead of the constant 1, and it has no extra filter or row limit. It returns every
            // matching item in item_no order, with branch prices left-joined for the given branch.
            SQLiteParameter[] parameters = {
                                          new SQLiteParameter("@branch_no",branchNo)                                                                               
                                               };
            // Only @branch_no is referenced, inside the price join condition, so items without a
            // price row for this branch still appear with NULL price columns.
            return dbPosItem.GetData(sql, parameters);
        }
        #endregion

        #region 获取商品实时促销价格
        /// <summary>
        /// 获取商品实时促销价格
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <param name="itemNo">商品编号</param>
        /// <returns>最终的促销价格</returns>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // Stays 0 unless the query comes back as a single row, so callers cannot tell a zero
            // price from a failed lookup.
            decimal result = 0;
            string sqlText = $@"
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

            // The SQL takes two candidate sets: the most recently confirmed approved 'PS' plan row
            // for the item, and the most recently confirmed approved 'PT' plan row that also
            // passes a time-of-day window. Each contributes the real values of its 'R%' detail
            // rows, and MIN picks the lowest across both. MIN over no rows is NULL, so ifnull then
            // falls back to the branch sale_price. Plans must be active strictly between
            // begin_date and end_date, and their vip_type must be 'All', NULL or '无'.
            SQLiteParameter[] parameters =
               {
                    new SQLiteParameter("@item_no",itemNo),
                    new SQLiteParameter("@branch_no",branchNo),
                };
            // strftime('%w') gives '0' for Sunday through '6' for Saturday. Monday to Saturday
            // read that position of the week string, and Sunday reads position 7. On a Wednesday,
            // for example, the third character of week must be '1'. For 'PT' plans, a T1 row with
            // a colon-bearing time such as '08:00:00' and a T2 row such as '20:00:00' must both
            // exist and bracket the current local time. A plan lacking either row fails because
            // ifnull turns the empty subquery into '0'.
            var dtable = dbPosItem.GetData(sqlText, parameters);

            // The outer SELECT has no FROM clause, so SQLite yields exactly one row whenever the
            // statement runs, even when both the promotion and fallback values are NULL.
            if (dtable != null && dtable.Rows.Count == 1)
            {
                 // Converts through SIString.TryDec, which also handles the NULL left when the
                 // item has no qualifying row or no branch sale_price.
                 result = SIString.TryDec(dtable.Rows[0]["rule_val"]);
            }
            return result;
        }
        #endregion

        #region 获取结算表的信息
        /// <summary>
        /// 获取结算表的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetBalanceBranchList(string branchNo)
        {
            // The inner join drops any t_rm_balance_branch row whose item_no has no item record.
            // The branch filter sits in that join condition, so it acts like a WHERE clause. Both
            // sides are trimmed because the stored codes are fixed-width char columns that may
            // carry padding. weighing and unit come from the item's measure_flag and unit_no, not
            // from the stored columns of the same names. usedate is given as '15' when empty, and
            // flow is cast to an integer.
            string sql = @"
            SELECT 
                CAST(a.flow AS INT) as flow,
                ltrim(rtrim(a.id)) as id,
                b.measure_flag as weighing,
                a.partno,a.item_no,   
                ltrim(rtrim(ifnull(a.usedate,'15'))) as usedate,
                a.bartype,  
                a.tare, 
                a.packtype, 
                a.packweight,
                a.packerror,  
                a.other1,
                a.other2,
                a.other3,
                a.other4,
                a.account,
                a.other5,
                a.other6,
                a.other7,
                a.other8, 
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
            // The price join matches on both item and branch, so balance rows without a branch
            // price still appear with NULL price, base_price and sale_price.
            return this.dbPosItem.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }
        #endregion

        /// <summary>
        /// Replaces all of a branch's t_rm_balance_branch rows with the given list and returns the
        /// result of ExecuteSqlTran. Rows are deleted by the branchNo argument but inserted with
        /// each model's own branch_no, so models should carry the same branch number for a later
        /// save to replace them.
        /// </summary>
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {

            try
            {
                // The delete goes first in the batch so the inserts that follow do not add to the
                // branch's old rows; both are handed over together in one ExecuteSqlTran call.
                List<SqlLiteTranParam> list = new List<SqlLiteTranParam>();
                var deleteSql = " delete from t_rm_balance_branch where branch_no = @branch_no ";
                var param = new SQLiteParameter("@branch_no",branchNo);
                var deleteParam = new SqlLiteTranParam(deleteSql, param);
                list.Add(deleteParam);
                // Starts at 1 and rises once per item, giving each insert its own suffix; the
                // third item, for example, binds @flow_3, @tare_3 and so on.
                int index = 1;
                foreach (t_rm_balance_branch item in listfunc)
                {
                    // GetInsertSqlForSave and GetModelParamete take the same index, so the
                    // placeholder names in the statement match the parameter names exactly. An
                    // empty list leaves only the delete, which clears the branch.
                    list.Add(new SqlLiteTranParam(this.GetInsertSqlForSave(index), this.GetModelParamete(item, index)));
                    index++;
                }
                // A false result from the batch is passed straight back as false; only exceptions
                // take the catch path.
                if (!this.dbPosItem.ExecuteSqlTran(list))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message, without
                // its type or inner exception.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Builds one INSERT with 22 columns and 22 placeholders in the same order as the parameter
        /// array from GetModelParamete.
        /// </summary>
        private string GetInsertSqlForSave(int index)
        {
            StringBuilder builder = new StringBuilder();
            // Each value placeholder is written as @name{0}, so one string.Format call can suffix
            // every name at once.
            builder.Append("insert into t_rm_balance_branch(flow,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,branch_no,other6,other7,other8,partno,id,item_no,weighing,usedate,bartype,unit");
            builder.Append(") values (");
            builder.Append("@flow{0},@tare{0},@packtype{0},@packweight{0},@packerror{0},@account{0},@other1{0},@other2{0},@other3{0},@other4{0},@other5{0},@branch_no{0},@other6{0},@other7{0},@other8{0},@partno{0},@id{0},@item_no{0},@weighing{0},@usedate{0},@bartype{0},@unit{0}");
            builder.Append(") ");
            // With index 2, "@flow{0}" becomes "@flow_2", which matches the name GetModelParamete
            // gives the same column.
            return string.Format(builder.ToString(), "_" + index);
        }



        /// <summary>
        /// Builds the 22 named parameters for one t_rm_balance_branch insert. Positions 0 to 21
        /// follow the column order of GetInsertSqlForSave, and the value assignments below depend
        /// on those fixed positions.
        /// </summary>
        public SQLiteParameter[] GetModelParamete(IEntity entity, int index)
        {
            // The "as" cast yields null for any entity that is not a t_rm_balance_branch, and the
            // first member access below then throws NullReferenceException.
            t_rm_balance_branch model = entity as t_rm_balance_branch;

            // tare and packweight are typed Decimal and every other parameter String, matching the
            // decimal and char/varchar columns declared in CreateTable.
            SQLiteParameter[] parameters = {
         new SQLiteParameter("@flow_" + index, DbType.String),
         new SQLiteParameter("@tare_" + index, DbType.Decimal),
         new SQLiteParameter("@packtype_" + index, DbType.String),
         new SQLiteParameter("@packweight_" + index, DbType.Decimal),
         new SQLiteParameter("@packerror_" + index, DbType.String),
         new SQLiteParameter("@account_" + index, DbType.String),
         new SQLiteParameter("@other1_" + index, DbType.String),
         new SQLiteParameter("@other2_" + index, DbType.String),
         new SQLiteParameter("@other3_" + index, DbType.String),
         new SQLiteParameter("@other4_" + index, DbType.String),
         new SQLiteParameter("@other5_" + index, DbType.String),
         new SQLiteParameter("@branch_no_" + index, DbType.String),
         new SQLiteParameter("@other6_" + index, DbType.String),
         new SQLiteParameter("@other7_" + index, DbType.String),
         new SQLiteParameter("@other8_" + index, DbType.String),
         new SQLiteParameter("@partno_" + index, DbType.String),
         new SQLiteParameter("@id_" + index, DbType.String),
         new SQLiteParameter("@item_no_" + index, DbType.String),
         new SQLiteParameter("@weighing_" + index, DbType.String),
         new SQLiteParameter("@usedate_" + index, DbType.String),
         new SQLiteParameter("@bartype_" + index, DbType.String),
         new SQLiteParameter("@unit_" + index, DbType.String)
          };

            // Each nullable member is mapped to DBNull.Value, because a parameter whose Value is a
            // C# null is not sent as SQL NULL in ADO.NET.
            if (model.flow == null)
                parameters[0].Value = System.DBNull.Value;
            else
                parameters[0].Value = model.flow;
            if (model.tare == null)
                parameters[1].Value = System.DBNull.Value;
            else
                parameters[1].Value = model.tare;
            if (model.packtype == null)
                parameters[2].Value = System.DBNull.Value;
            else
                parameters[2].Value = model.packtype;
            if (model.packweight == null)
                parameters[3].Value = System.DBNull.Value;
            else
                parameters[3].Value = model.packweight;
            if (model.packerror == null)
                parameters[4].Value = System.DBNull.Value;
            else
                parameters[4].Value = model.packerror;
            if (model.account == null)
                parameters[5].Value = System.DBNull.Value;
            else
                parameters[5].Value = model.account;
            if (model.other1 == null)
                parameters[6].Value = System.DBNull.Value;
            else
                parameters[6].Value = model.other1;
            if (model.other2 == null)
                parameters[7].Value = System.DBNull.Value;
            else
                parameters[7].Value = model.other2;
            if (model.other3 == null)
                parameters[8].Value = System.DBNull.Value;
            else
                parameters[8].Value = model.other3;
            if (model.other4 == null)
                parameters[9].Value = System.DBNull.Value;
            else
                parameters[9].Value = model.other4;
            if (model.other5 == null)
                parameters[10].Value = System.DBNull.Value;
            else
                parameters[10].Value = model.other5;
            // branch_no is assigned without a DBNull mapping, as are partno, id and item_no below;
            // those four are the NOT NULL columns in CreateTable.
            parameters[11].Value = model.branch_no;
            if (model.other6 == null)
                parameters[12].Value = System.DBNull.Value;
            else
                parameters[12].Value = model.other6;
            if (model.other7 == null)
                parameters[13].Value = System.DBNull.Value;
            else
                parameters[13].Value = model.other7;
            if (model.other8 == null)
                parameters[14].Value = System.DBNull.Value;
            else
                parameters[14].Value = model.other8;
            // Indices 15 to 17 are partno, id and item_no, in the same order as the insert's
            // column list.
            parameters[15].Value = model.partno;
            parameters[16].Value = model.id;
            parameters[17].Value = model.item_no;
            if (model.weighing == null)
                parameters[18].Value = System.DBNull.Value;
            else
                parameters[18].Value = model.weighing;
            if (model.usedate == null)
                parameters[19].Value = System.DBNull.Value;
            else
                parameters[19].Value = model.usedate;
            if (model.bartype == null)
                parameters[20].Value = System.DBNull.Value;
            else
                parameters[20].Value = model.bartype;
            if (model.unit == null)
                parameters[21].Value = System.DBNull.Value;
            else
                parameters[21].Value = model.unit;

            return parameters;
        }


        /// <summary>
        /// 新建表
        /// 用于表不存在的情况
        /// </summary>
        /// <returns>
        /// 创建成功返回 true
        /// 创建失败（如表已存在）返回 false
        /// </returns>
        public bool CreateTable()
        {
           

            // SQLite accepts the bracketed type names through type affinity. The char and varchar
            // columns get TEXT affinity and the decimal columns NUMERIC, and the declared lengths
            // are not enforced.
            string createSql = @"CREATE TABLE t_rm_balance_branch(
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

            // There is no IF NOT EXISTS, so running this against an existing table makes SQLite
            // raise an error, which the catch turns into false.
            try
            {
                dbPosItem.ExecuteSql(createSql.ToString());
                return true;
            }
            catch
            {
                // Every exception, not only "table already exists", ends up here as false, so a
                // false result does not tell the caller why creation failed.
                return false;
            }
        }

        #region 系统参数设置(SCP)
        /// <summary>
        /// 取得系统参数设置
        /// </summary>
        /// <param name="posId">机号</param>
        /// <param name="branchNo">门店</param>
        /// <returns>参数设定</returns>
        public DataTable GetSystemData(string branchNo, string posId, string paramString = null)
        {
            // Matches rows stored under either the branch number or the POS id, so both levels of
            // settings come back together in one table.
            string sql = " select * from t_sys_system where (branch_no = @branch_no or  branch_no = @pos_id) ";
            if (!string.IsNullOrEmpty(paramString))
            {
                // paramString is inserted verbatim inside IN(...), so it must already be a valid
                // SQL value list with its own quoting and commas; null or empty leaves the filter
                // off and returns all matching rows.
                sql += "and sys_var_id in(" + paramString + ") ";
            }

            // Only the branch and POS values are bound as parameters; the IN list is plain text in
            // the statement.
            return dbPosItem.GetData(sql,
                new SQLiteParameter("@branch_no", branchNo),
                new SQLiteParameter("@pos_id", posId));
        }
        #endregion 

        #region 系统参数SCP 更新或者删除
        /// <summary>
        /// 系统参数SCP 更新或者删除
        /// </summary>
        /// <param name="dt">提交的数据</param>
        /// <returns>成功或失败</returns>
        public bool SaveSystemData(DataTable dt)
        {
            // Declared outside the try so the catch can reach it; it stays null when BeginSQLTrans
            // itself throws, and the catch checks for that before rolling back.
            SQLiteTransaction scope = null;
            try
            {
                // Every update and insert below runs on this one transaction, so the rows of dt
                // are applied all together or not at all.
                scope = dbPosItem.BeginSQLTrans();

                foreach (DataRow row in dt.Rows)
                {
                    // Each row is keyed by the trimmed branch_no and sys_var_id, so values that
                    // differ only by surrounding spaces count as the same parameter.
                    string existsSql = "SELECT 1 FROM t_sys_system where branch_no = @branch_no and sys_var_id = @sys_var_id ";
                    var existsTable = dbPosItem.GetData(existsSql,
                        new SQLiteParameter("@branch_no", SIString.TryStr(row["branch_no"]).Trim()),
                        new SQLiteParameter("@sys_var_id", SIString.TryStr(row["sys_var_id"]).Trim()));
                    // "SELECT 1" yields 1 when a row exists, so a non-zero first cell means
                    // update; an empty result, or a null table, falls through to insert.
                    if (existsTable != null && existsTable.Rows.Count > 0 && SIString.TryDec(existsTable.Rows[0][0]) != 0)
                    {
                        var updateSql = "Update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no ";
                       
                        // The update changes only sys_var_value, leaving sys_var_name as it was
                        // when the row was first inserted.
                        SQLiteParameter[] paras = {
                                               new SQLiteParameter("@sys_var_id",SIString.TryStr(row["sys_var_id"]).Trim()),
                                                  new SQLiteParameter("@sys_var_value",SIString.TryStr(row["sys_var_value"]).Trim()),
                                                               new SQLiteParameter("@branch_no",SIString.TryStr(row["branch_no"]).Trim())
                                                   };
                        dbPosItem.ExecuteSql(scope, updateSql, paras);
                    }
                    else
                    {
                        // A new row gets id, name, value and branch, each trimmed and taken from
                        // the current DataRow.
                        string insertSql = "insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value,branch_no) values(@sys_var_id,@sys_var_name,@sys_var_value,@branch_no)";
                      
                        SQLiteParameter[] paras = {
                                                  new SQLiteParameter("@sys_var_id",SIString.TryStr(row["sys_var_id"]).Trim()),
                                                new SQLiteParameter("@sys_var_name",SIString.TryStr(row["sys_var_name"]).Trim()),
                                                  new SQLiteParameter("@sys_var_value",SIString.TryStr(row["sys_var_value"]).Trim()),
                                                               new SQLiteParameter("@branch_no",SIString.TryStr(row["branch_no"]).Trim())
                                                   };
                        dbPosItem.ExecuteSql(scope, insertSql, paras);
                    }
                }

                // Committed only after every row has run; an empty dt commits an empty transaction
                // and the method returns true.
                scope.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back whatever this call has already written, then rethrows.
                if (scope != null)
                {
                    scope.Rollback();
                }
                // Failures always reach the caller as exceptions, never as a false return.
                throw ex;
            }
            // The method has only one return, reached only after a successful commit.
            return true;
        }



        /// <summary>
        /// 生成单个参数的修改SQL语句
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetInsertSqlForSYSSystem(int index)
        {
            // Builds one statement for table t_sys_system_branch: an update when a row with the
            // same branch_no and sys_var_id exists, otherwise an insert. It is meant to pair with
            // GetParameteForSYSSystem called with the same index.
            StringBuilder builder = new StringBuilder();

            // The condition uses @branch_no{0} and @sys_var_id{0}, the same placeholders as the
            // update and insert, so one parameter set serves all three parts.
            builder.Append("if exists(SELECT sys_var_id FROM t_sys_system_branch where branch_no = @branch_no{0} and sys_var_id =@sys_var_id{0}) ");
            builder.Append(" begin ");
            builder.Append("Update t_sys_system_branch set sys_var_value = @sys_var_value{0} where sys_var_id = @sys_var_id{0} and branch_no = @branch_no{0}");
            builder.Append(" end ");
            builder.Append("else ");
            builder.Append(" begin ");
            builder.Append("insert into t_sys_system_branch(sys_var_id,sys_var_name,sys_var_value,branch_no");
            builder.Append(") values (");
            builder.Append("@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@branch_no{0}");
            builder.Append(") ");
            builder.Append(" end ");

            // With index 4, for example, every {0} becomes "_4", giving names such as
            // @sys_var_id_4 that match GetParameteForSYSSystem(row, 4).
            return string.Format(builder.ToString(), "_" + index);
        }

        /// <summary>
        /// 生成单个参数的修改参数
        /// </summary>
        /// <param name="row"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetParameteForSYSSystem(DataRow row, int index)
        {
            // The four names carry the same "_index" suffix that GetInsertSqlForSYSSystem writes
            // into its placeholders.
            SQLiteParameter[] parameters = {
                                               new SQLiteParameter("@sys_var_id_" + index, DbType.String),
                                                new SQLiteParameter("@sys_var_name_" + index, DbType.String),
                                                  new SQLiteParameter("@sys_var_value_" + index, DbType.String),
                                                               new SQLiteParameter("@branch_no_"+index, DbType.String)
                                                   };

            // Values are read by column name from the row and trimmed, in the same way
            // SaveSystemData reads them, so the row must contain sys_var_id, sys_var_name,
            // sys_var_value and branch_no columns.
            parameters[0].Value = SIString.TryStr(row["sys_var_id"]).Trim();
            parameters[1].Value = SIString.TryStr(row["sys_var_name"]).Trim();
            parameters[2].Value = SIString.TryStr(row["sys_var_value"]).Trim();
            parameters[3].Value = SIString.TryStr(row["branch_no"]).Trim();

            return parameters;
        }
        #endregion
    }
}
