/*
 * Reads item, brand, category and branch price data from a SQLite store through the inherited
 * dbPosItem helper, and keeps a per-branch weighing list in table t_rm_balance_branch. The item
 * queries and GetPSPrice take the branch number and bind it only to the price join, so an item
 * without a price row for that branch still appears, with null prices. SaveData replaces a
 * branch's list in one transaction: it deletes the branch's rows, then adds one insert per model,
 * each bound through GetModelParamete. CreateTable and CheckDB report the schema state as booleans
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;


namespace EVMETOR.ElectronicScale.DAL.ZM9
{
    internal class ZM9Dal : DalSQLite
    {



        public System.Data.DataTable GetItemCls()
        {
            string sql = @"select * FROM t_bd_item_cls ";
            return dbPosItem.GetData(sql);
        }

        public System.Data.DataTable GetItemBrand()
        {
            string sql = @"select *  FROM t_bd_item_brand ";
            return dbPosItem.GetData(sql);
        }


        /// <summary>
        /// Returns sellable items (status '1' or '0' and the item's own sale_flag not '2') with
        /// brand and category names and the branch's prices. The returned sale_flag is the branch
        /// price's flag when it is not '0', otherwise the item's own flag, and '0' when both are
        /// null. purchase_spec is always reported as 1, and usedate falls back to 15 when
        /// valid_days is null. The three parameters are always bound, whether or not the appended
        /// filters refer to them.
        /// </summary>
        public System.Data.DataTable GetItemInfoByBas(string branchNo, string stockNo, string itemNo, t_bd_item_info_select selectModel)
        {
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
                                                  t_pc_branch_price.base_price,
                                                  t_pc_branch_price.sale_price,
                                                  t_pc_branch_price.vip_price,
                                                  t_pc_branch_price.scheme_price,
                                                  main_supcust
                                           from t_bd_item_info left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no )
									left join t_bd_item_brand on (t_bd_item_brand.item_brandno = t_bd_item_info.item_brand )
								left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                                            where t_bd_item_info.status in ('1','0') and t_bd_item_info.sale_flag<>'2' ";
            // Extra conditions from selectModel are appended after the fixed where clause, so they
            // are combined with it by whatever connective the returned text starts with.
            sql += MainDLL.GetPublicWhereSql(selectModel, true);
            if (selectModel.IsSelectSingle)
            {
                sql += " and t_bd_item_info.item_no = @item_no ";
            }

            // The sort comes before the limit, so the 100-row cap keeps the lowest item numbers in
            // ascending order.
            sql += " order by t_bd_item_info.item_no asc ";
            if (selectModel.IsSelectTop)
            {
                // SQLite "limit 0,100" means offset 0 and at most 100 rows.
                sql += " limit 0,100 ";
            }
            SQLiteParameter[] parameters = { 
			                   new SQLiteParameter("@branch_no",  branchNo), 
                               new SQLiteParameter("@item_no",  itemNo), 
			                   new SQLiteParameter("@stock_no",  stockNo) 
			            };
            return this.dbPosItem.GetData(sql, parameters);
        }
        /// <summary>
        /// Same columns and joins as GetItemInfoByBas, but purchase_spec is read from the item row
        /// and only items with measure_flag '1' or '2' are returned. There is no caller filter and
        /// no row limit, so every matching item comes back.
        /// </summary>
        public System.Data.DataTable GetItemInfoByAllWeight(string branchNo)
        {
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
            SQLiteParameter[] parameters = { 
			                   new SQLiteParameter("@branch_no",  branchNo) 
			            };
            return this.dbPosItem.GetData(sql, parameters);
        }

        /// <summary>
        /// 获取PLU最新平销/折扣价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // Two candidate prices are built. The PS part takes the most recently confirmed
            // approved plan row whose ITEM rule names this item, whose weekday mask is set for
            // today, which is within its begin and end dates, and whose vip_type is All, null or
            // '无'. It then joins that row's R rule values. The PT part applies the same tests and
            // also requires a T1 start time at or before now and a T2 end time at or after now.
            // MIN over the union picks the lower value and ignores nulls. If both are null, ifnull
            // falls back to the branch sale_price.
            string sql = @"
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
            SQLiteParameter[] parameters ={ 
			                   new SQLiteParameter("@item_no",  itemNo),
                               new SQLiteParameter("@branch_no",  branchNo) 
			            };
            DataTable dt = this.dbPosItem.GetData(sql, parameters);
            // The outer select produces a single row, so this branch is normally taken. 0 is
            // returned only when GetData gives null or an unexpected row count.
            if (dt != null && dt.Rows.Count == 1)
            {
                return SIString.TryDec(dt.Rows[0]["rule_val"]);
            }

            return 0;
        }


        /// <summary>
        /// 称重清单--从电子秤数据同步
        /// </summary>
        public System.Data.DataTable GetBalanceBranchList(string branchNo)
        {
            // The branch filter sits inside the inner join's condition, so it removes every list
            // row belonging to another branch. Prices come from a left join on the list row's own
            // branch, so entries without a price row keep null prices. All key comparisons trim
            // both sides. flow is cast to INT, and usedate defaults to the string '15'.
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
            return this.dbPosItem.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 更新称重清单
        /// </summary>
        /// <param name="listfunc"></param>
        /// <returns></returns>
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {


            // Any exception is rethrown as a plain Exception that carries only the original
            // message, so its type and stack trace are lost.
            try
            {
                string strError = string.Empty;
                //设置事务集合变量
                List<SqlLiteTranParam> sqlTranList = new List<SqlLiteTranParam>();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();


                // The delete goes first in the list so that the branch's old entries are cleared
                // before the new ones are added. With an empty list, the transaction only clears
                // the branch.
                sb.Append(" delete from t_rm_balance_branch where branch_no = @branch_no ");
                SqlLiteTranParam LiteTranParam = new SqlLiteTranParam(sb.ToString(),
                    new SQLiteParameter("@branch_no", branchNo)
                );
                sqlTranList.Add(LiteTranParam);


                sb = new System.Text.StringBuilder();
                // The column order here must match the parameter order built in GetModelParamete,
                // because parameters are filled by array position.
                sb.Append("insert into t_rm_balance_branch(flow,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,branch_no,other6,other7,other8,partno,id,item_no,weighing,usedate,bartype,unit");
                sb.Append(") values (");
                sb.Append("@flow{0},@tare{0},@packtype{0},@packweight{0},@packerror{0},@account{0},@other1{0},@other2{0},@other3{0},@other4{0},@other5{0},@branch_no{0},@other6{0},@other7{0},@other8{0},@partno{0},@id{0},@item_no{0},@weighing{0},@usedate{0},@bartype{0},@unit{0}");
                sb.Append(") ");


                // The numbering starts at 1 and must use the same index that is passed to
                // GetModelParamete. For example, i = 2 formats the placeholders as "@flow_2" and
                // so on, which matches the parameter names "@flow_2" and so on.
                int i = 1;
                foreach (t_rm_balance_branch model in listfunc)
                {
                    // Each row's branch_no comes from the model itself, not from branchNo. Only
                    // the delete is scoped by the branchNo argument.
                    sqlTranList.Add(new SqlLiteTranParam(string.Format(sb.ToString(), "_" + i.ToString()), GetModelParamete(model, i)));

                    i = i + 1;
                }



                //开始事务集合操作
                if (!dbPosItem.ExecuteSqlTran(sqlTranList))
                {
                    // A false result from ExecuteSqlTran is passed straight back to the caller,
                    // and no exception is raised for it.
                    return false;
                }
                return true;

            }
            catch (System.Exception rtnE)
            {
                throw new Exception(rtnE.Message);
            }

        }

        /// <summary>
        /// Produces the same insert text that SaveData builds inline. For example, index 3 makes
        /// every placeholder end in "_3", which matches the names GetModelParamete creates for
        /// index 3.
        /// </summary>
        private string GetInsertSqlForSave(int index)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append("insert into t_rm_balance_branch(flow,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,branch_no,other6,other7,other8,partno,id,item_no,weighing,usedate,bartype,unit");
            sql.Append(") values (");
            sql.Append("@flow{0},@tare{0},@packtype{0},@packweight{0},@packerror{0},@account{0},@other1{0},@other2{0},@other3{0},@other4{0},@other5{0},@branch_no{0},@other6{0},@other7{0},@other8{0},@partno{0},@id{0},@item_no{0},@weighing{0},@usedate{0},@bartype{0},@unit{0}");
            sql.Append(") ");

            return string.Format(sql.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// 获取实例参数对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetModelParamete(IEntity entity, int index)
        {
            t_rm_balance_branch model = entity as t_rm_balance_branch;
            SQLiteParameter[] parameters = {
					            new SQLiteParameter("@flow_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@tare_" + index.ToString(), DbType.Decimal),
					            new SQLiteParameter("@packtype_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@packweight_" + index.ToString(), DbType.Decimal),
					            new SQLiteParameter("@packerror_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@account_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other1_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other2_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other3_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other4_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other5_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@branch_no_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other6_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other7_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@other8_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@partno_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@id_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@item_no_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@weighing_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@usedate_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@bartype_" + index.ToString(), DbType.String),
					            new SQLiteParameter("@unit_" + index.ToString(), DbType.String)};

            // Each nullable field is sent as DBNull when it is null, so the column stores SQL
            // NULL.
            if (model.flow == null)
            {
                parameters[0].Value = DBNull.Value;
            }
            else
            {
                parameters[0].Value = model.flow;
            }
            if (model.tare == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.tare;
            }
            if (model.packtype == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.packtype;
            }
            if (model.packweight == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.packweight;
            }
            if (model.packerror == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.packerror;
            }
            if (model.account == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.account;
            }
            if (model.other1 == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.other1;
            }
            if (model.other2 == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.other2;
            }
            if (model.other3 == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.other3;
            }
            if (model.other4 == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.other4;
            }
            if (model.other5 == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = model.other5;
            }
            // branch_no, partno, id and item_no are assigned without a null check. These are the
            // columns that CreateTable declares NOT NULL.
            parameters[11].Value = model.branch_no;
            if (model.other6 == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.other6;
            }
            if (model.other7 == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.other7;
            }
            if (model.other8 == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.other8;
            }
            parameters[15].Value = model.partno;
            parameters[16].Value = model.id;
            parameters[17].Value = model.item_no;
            if (model.weighing == null)
            {
                parameters[18].Value = DBNull.Value;
            }
            else
            {
                parameters[18].Value = model.weighing;
            }

            if (model.usedate == null)
            {
                parameters[19].Value = DBNull.Value;
            }
            else
            {
                parameters[19].Value = model.usedate;
            }

            if (model.bartype == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.bartype;
            }
            if (model.unit == null)
            {
                parameters[21].Value = DBNull.Value;
            }
            else
            {
                parameters[21].Value = model.unit;
            }

            return parameters;
        }

        /// <summary>
        /// There is no "if not exists", so calling this when the table already exists fails. Every
        /// failure is swallowed and reported as false, so false does not tell an existing table
        /// apart from another error.
        /// </summary>
        public bool CreateTable()
        {
            // SQLite accepts these bracketed SQL Server style type names and maps them to its own
            // type affinities, so the lengths are not enforced.
            string sql = @"CREATE TABLE t_rm_balance_branch(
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
                dbPosItem.ExecuteSql(sql.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads at most one row from t_bd_item_info and treats the store as usable only when the
        /// result has a purchase_tax column. A null result, a missing column or any exception all
        /// give false.
        /// </summary>
        public bool CheckDB()
        {
            string sql = @"select * from t_bd_item_info limit 0,1 ";
            try
            {
                DataTable table = dbPosItem.GetData(sql);
                if (table != null)
                {
                    if (table.Columns.Contains("purchase_tax"))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
