/*
 * Reads item, price, class and parameter data from a local SQLite database through the inherited
 * dbPosItem, and rewrites its scale item table. Read methods build SQL text with values quoted by
 * EscapeSql; the item-info queries cut branch numbers to four characters. SaveData calls
 * SaveBalance, which replaces every row of t_rm_balance with the given list in one transaction and
 * reports the row count taken before the delete. GetPSPrice reads promotion plans to find an
 * item's lowest special price.
 */
using System.Text;
using System.Data;
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;

namespace EVMETOR.ElectronicScale.DAL.eShop4
{
    /// <summary>
    /// eShop4的数据库访问
    /// </summary>
    public class eShop4Dal : DalSQLite
    {
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public DataTable GetSystemData(string branchNo, string posId)
        {
            // Every row of t_sys_system is returned without a filter.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("select * FROM t_sys_system ");
            return this.dbPosItem.GetData(sqlStr.ToString());
        }

        /// <summary>
        /// 获取商品信息-称重商品
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <returns>商品信息</returns>
        public DataTable GetItemOfWgt(string branchNo)
        {
            try
            {
                // Items join on trimmed item numbers, so padding spaces do not block a match. The
                // ifnull test keeps a scale row when its item has no price row or has one for this
                // branch. An item whose only price rows belong to other branches drops out.
                // sale_price falls back to the item's own price, and multiplying by 1.00 makes
                // SQLite return a real number. branchNo is used in full here.
                string cmdText = @"   SELECT a.flow,a.id,b.measure_flag as weighing,a.partno,a.item_no,b.change_price,b.en_dis,   
                                     a.usedate, a.bartype,b.unit_no AS unit, a.tare, a.packtype, a.packweight,a.packerror,  
                                     a.other1,a.other2,a.other3,a.other4,a.account,a.other5,a.other6,a.other7,
                                     a.other8, b.item_name,  b.item_subname, b.price, b.base_price,ifnull(c.sale_price,b.sale_price)*1.00 as sale_price,b.item_subno
                                     FROM t_rm_balance a
                                     inner join t_bd_item_info b on  trim(a.item_no) = trim(b.item_no)
                                     left join t_pc_branch_price c on   trim(a.item_no) = trim(c.item_no)
                                     WHERE 1=1 and ifnull(c.branch_no,'" + EscapeSql(branchNo) + "')='" + EscapeSql(branchNo) + "' and ifnull(c.sale_flag,'0') in('0','3')";
                return this.dbPosItem.GetData(cmdText);
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品分类信息
        /// </summary>
        /// <returns>商品分类信息</returns>
        public DataTable GetItemCls()
        {
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("select * ");
            cmdText.Append(" FROM t_bd_item_cls ");
            return this.dbPosItem.GetData(cmdText.ToString());
        }

        public DataTable GetItemInfoByBas(string branchNo, string itemNo, t_bd_item_info_select selectModel)
        {
            try
            {
                // string.Format below fills {0} with a space or nothing, {1} with the branch
                // number and {2} with the item number. The branch and sale_flag tests behave as in
                // GetItemOfWgt, keeping items that have no price row.
                string cmdText = @"   SELECT {0} t_bd_item_info.item_no,item_name,item_subno,item_subname,t_bd_item_info.item_stock,
                                                item_brand,t_bd_item_info.item_clsno,main_supcust,unit_no,item_size,change_price,en_dis,ifnull(valid_days,15) as usedate,
                                                ifnull(t_bd_item_info.measure_flag,'0') as measure_flag,t_bd_item_cls.item_clsname,
                                                t_pc_branch_price.price,
                                                t_pc_branch_price.base_price,
                                                t_pc_branch_price.sale_price,
                                                t_pc_branch_price.vip_price
                                         FROM t_bd_item_info left join t_pc_branch_price on   trim(t_bd_item_info.item_no) = trim(t_pc_branch_price.item_no)
                                              left join t_bd_item_cls on (trim(t_bd_item_cls.item_clsno) = trim(t_bd_item_info.item_clsno))
                                         WHERE 1=1 and ifnull(t_pc_branch_price.branch_no,'{1}')='{1}' and ifnull(t_pc_branch_price.sale_flag,'0') in('0','3')";
                // The shared filter text is appended before formatting, so it also passes through
                // string.Format and must hold no braces beyond format items.
                cmdText += MainDLL.GetPublicWhereSql(selectModel, false);
                if (selectModel.IsSelectSingle)
                {
                    // Without IsSelectSingle there is no {2}, and string.Format simply leaves
                    // itemNo unused.
                    cmdText += " and t_bd_item_info.item_no = '{2}' ";
                }
                cmdText += " order by t_bd_item_info.item_no asc ";
                if (selectModel.IsSelectTop)
                {
                    // limit 0,100 skips no rows and returns at most 100, taken after the ordering
                    // by item_no.
                    cmdText += " limit 0,100 ";//SQLite的TOP
                }
                // The branch is cut to its first four characters, or "0000" when shorter: "00012"
                // gives "0001" and "01" gives "0000". branchNo must not be null, since Length is
                // read.
                cmdText = string.Format(cmdText,
                    selectModel.IsSelectTop ? " " : string.Empty,
                    EscapeSql(branchNo.Length < 4 ? "0000" : branchNo.Substring(0, 4)),
                    EscapeSql(itemNo));//format
                DataTable result = this.dbPosItem.GetData(cmdText);
                return result;
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品的价格
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="itemNo">商品号</param>
        /// <returns></returns>
        public Decimal GetPSPrice(string branchNo, string itemNo)
        {
            // The inner query finds detail rows of approved 'PS' plans that meet all of these
            // tests: their dates strictly enclose the current local time, their vip_type is 'ALL',
            // NULL or '无', and their ITEM rule names this item. Each row is paired with the detail
            // row of the same plan and row_id whose rule_para starts with 'R', and the lowest of
            // those rule_val values is returned. Example: two active plans giving 6.80 and 7.20
            // yield 6.80.
            string PSSql = " select min( b.rule_val)  from ";
            PSSql += "( select  t_rm_plan_detail.* from t_rm_plan_master, t_rm_plan_detail ";
            PSSql += "     where rule_no = 'PS' and approve_flag = '1' and datetime(begin_date) < datetime('now','localtime') and datetime(end_date) > datetime('now','localtime')";
            PSSql += "     and (vip_type = 'ALL' or vip_type is null or vip_type = '无')";
            PSSql += "     and t_rm_plan_master.plan_no = t_rm_plan_detail.plan_no ";
            PSSql += "     and t_rm_plan_detail.rule_para like 'ITEM%' and rule_val ='" + EscapeSql(itemNo) + "'";
            PSSql += ") a left join t_rm_plan_detail b on (b.plan_no = a.plan_no and a.row_id = b.row_id and  b.rule_para like 'R%')";
            return SIString.TryDec(this.dbPosItem.GetObjectSingle(PSSql.Trim()));
        }

        /// <summary>
        /// 保存电子秤数据
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="listfunc">数据集合</param>
        /// <returns></returns>
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            // Exceptions from SaveBalance reach the caller; false comes back only for a negative
            // count.
            int burialpoint;
            // SaveBalance returns the number of rows deleted, not inserted, so an already empty
            // table yields zero and is still a successful save.
            burialpoint = SaveBalance(listfunc);
            if (burialpoint < 0)
                return false;

            return true;
        }

        /// <summary>
        /// 保存电子秤商品数据
        /// </summary>
        /// <param name="listfunc"></param>
        /// <returns></returns>
        public int SaveBalance(List<t_rm_balance_branch> listfunc)
        {
            // result keeps the COUNT(*) taken before the delete and is returned as is after the
            // transaction.
            int result = 0;
            string sql = @" INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,
                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,
                               other7,other8) 
                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,
                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,
                               @other7,@other8) ";

            if (listfunc.Count < 0)
                return 0;

            // ExecuteSqlTran runs the statements in list order, so the delete at index 0 clears
            // the table before any insert.
            List<SqlLiteTranParam> sqlStringList = new List<SqlLiteTranParam>();
            try
            {
                string weig = "";

                // The delete runs as the first statement of the transaction, so it is undone if the
                // inserts fail.
                result = Convert.ToInt32(this.dbPosItem.GetObjectSingle("SELECT COUNT(*) FROM t_rm_balance"));
                SqlLiteTranParam deleteModel = new SqlLiteTranParam();
                deleteModel.sql = "DELETE FROM t_rm_balance";
                deleteModel.param = new SQLiteParameter[0];
                sqlStringList.Add(deleteModel);

                foreach (t_rm_balance_branch p in listfunc)
                {
                    SqlLiteTranParam sqlModel = new SqlLiteTranParam();
                    // Only a weighing whose text is exactly "计数" is stored as "2"; any other text,
                    // including an empty string, is stored as "1".
                    if (p.weighing.ToString().Equals("计数"))
                    {
                        weig = "2";
                    }
                    else
                    {
                        weig = "1";
                    }
                    // Each row gets its own parameter array, while the INSERT text is shared. tare
                    // and packweight are bound as their own values and every other field as text,
                    // so no field read with ToString may be null.
                    SQLiteParameter[] parameters =  {
						new SQLiteParameter("@flow", p.flow.ToString()),
						new SQLiteParameter("@partno", p.partno.ToString()),
						new SQLiteParameter("@id", p.id.ToString()),
						new SQLiteParameter("@item_no", p.item_no.ToString()),
						new SQLiteParameter("@weighing", weig),
						new SQLiteParameter("@usedate", p.usedate.ToString()),
						new SQLiteParameter("@bartype", p.bartype.ToString()),
						new SQLiteParameter("@unit", p.unit.ToString()),
						new SQLiteParameter("@tare",p.tare),
						new SQLiteParameter("@packtype",p.packtype.ToString()),
						new SQLiteParameter("@packweight",p.packweight),
						new SQLiteParameter("@packerror",p.packerror.ToString()),
						new SQLiteParameter("@account",p.account.ToString()),
						new SQLiteParameter("@other1", p.other1.ToString()),
						new SQLiteParameter("@other2", p.other2.ToString()),
						new SQLiteParameter("@other3", p.other3.ToString()),
						new SQLiteParameter("@other4", p.other4.ToString()),
						new SQLiteParameter("@other5", p.other5.ToString()),
						new SQLiteParameter("@other6", p.other6.ToString()),
						new SQLiteParameter("@other7", p.other7.ToString()),
						new SQLiteParameter("@other8",p.other8.ToString())};
                    sqlModel.sql = sql;
                    sqlModel.param = parameters;
                    sqlStringList.Add(sqlModel);
                }
                // The delete and all inserts go through one transactional call, so they succeed or fail together.
                this.dbPosItem.ExecuteSqlTran(sqlStringList);
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 获取商品信息-称重商品和计重商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoByAllWeight(string branchNo)
        {
            try
            {
                // Follows GetItemInfoByBas without the class join or extra filters, and keeps only
                // items whose measure_flag is '1' or '2'. The single placeholder {0} takes the
                // four-character branch number.
                string cmdText = @"   SELECT t_bd_item_info.item_no,item_name,item_subno,item_subname,t_bd_item_info.item_stock,
                                                item_brand,item_clsno,main_supcust,unit_no,item_size,change_price,en_dis,ifnull(valid_days,15) as usedate,
                                                ifnull(t_bd_item_info.measure_flag,'0') as measure_flag,
                                                t_pc_branch_price.price,
                                                t_pc_branch_price.base_price,
                                                t_pc_branch_price.sale_price,
                                                t_pc_branch_price.vip_price
                                         FROM t_bd_item_info left join t_pc_branch_price 
                                              on trim(t_bd_item_info.item_no) = trim(t_pc_branch_price.item_no)
                                         WHERE 1=1 and ifnull(t_pc_branch_price.branch_no,'{0}')='{0}' 
                                               and ifnull(t_pc_branch_price.sale_flag,'0') in('0','3')
                                               and ( t_bd_item_info.measure_flag = '1' or t_bd_item_info.measure_flag = '2' ) ";
                cmdText += " order by t_bd_item_info.item_no asc ";
                cmdText = string.Format(cmdText,
                    EscapeSql(branchNo.Length < 4 ? "0000" : branchNo.Substring(0, 4)));//format
                DataTable result = this.dbPosItem.GetData(cmdText);
                return result;
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, e.g. a'b becomes a''b. Null is returned as is, and
            // concatenation or string.Format then writes it as nothing, giving the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
