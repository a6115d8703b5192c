/*
 * Static data-access helpers for a SQL Server back end. Most search methods share one pattern: a
 * fixed SELECT is extended with the condition text from ListParams.GetWhereSentence(), and
 * ListParams.SqlParms is passed alongside it to DBHelper.GetData. System parameters are read from
 * and written to t_sys_system through the GetSysParm overloads, and several sheet queries read
 * those parameters to decide which filters to add. GetSheetNo issues document numbers from a
 * per-flag, per-branch counter row in t_sys_sheetno_flow under a static lock. AutoItemNo builds
 * item codes from a counter in t_bd_auto_subno, retries by calling itself while a code is taken,
 * and can append a check digit through GetPLU. Apart from the lock objects the class keeps no
 * state between calls.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Collections;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL.Common
{
    /// <summary>
    /// 通用数据访问层
    /// </summary>
    public static class GCommonDal
    {
        /// <summary>
        /// 获取性别
        /// </summary>
        /// <returns>性别列表</returns>
        public static DataTable GetSex()
        {
            // Built in memory with no database access; a new table is created on every call, so
            // callers may add or remove rows freely. Sex_Value 1 is paired with 男 and 2 with 女,
            // and bound controls should use Sex_Value as the stored value.
            DataTable dtSex = new DataTable()
            {
                Columns = { { "Sex_Text",typeof(string)}, { "Sex_Value",typeof(int) } },
                Rows =  { { "男", 1 }, { "女", 2 } }
            };

            return dtSex;
        }
        /// <summary>
        /// 获取品牌
        /// </summary>
        /// <returns>品牌列表</returns>
        public static DataTable GetBrand()
        {
            // Returns every column and row of t_bd_item_brand with no filter; whatever
            // DBHelper.GetData returns, including its handling of an empty table, is passed
            // straight through.
            DataTable dt = DBHelper.GetData("select * from t_bd_item_brand ");
            return dt;
        }
        /// <summary>
        /// 获取机构哈希表
        /// </summary>
        /// <param name="listParms">列表参数</param>
        /// <returns>机构哈希表</returns>
        public static DataTable GetStockHashTable(ListParams listParms)
        {
            // Template for most search methods below: a bare SELECT on one table is followed by
            // the caller's condition text, and the matching parameters come from the same
            // ListParams so placeholders and values stay in step.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info ");
            // The text is appended right after the table name, so it has to carry its own WHERE
            // keyword; methods further down whose base query already has a WHERE swap that keyword
            // for AND.
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            // An empty condition returns null rather than an empty table, so an unfiltered read of
            // the whole table never happens here and callers must check for null.
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(),match);
            }
            return null;
        }

        /// <summary>
        /// 获取操作员哈希表
        /// </summary>
        /// <returns>操作员哈希表</returns>
        public static DataTable GetOperManHashTable(ListParams listParms)
        {
            // Same pattern as GetStockHashTable over t_sys_operator; with no condition text the
            // result is null, not an empty table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_sys_operator ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }

        /// <summary>
        /// 获取用户哈希表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>用户哈希表</returns>
        public static DataTable GetHashTable(string tableName, ListParams listParms)
        {
            // Generic form of the lookup above for any table. It selects every column, and it
            // returns null when the caller supplies no condition.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            // tableName goes into the SQL text as given, so it must already be a valid table name;
            // identifiers cannot be passed as SqlParameter values.
            strSql.AppendFormat(" FROM {0} ", tableName);
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(),match);
            }
            return null;
        }
        #region 流通环节的添加
        /// <summary>
        /// 获取用户哈希表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>用户哈希表</returns>
        public static DataTable GetHashTable(string tableName,string keyColumn,string valueColumn, ListParams listParms)
        {
            // Two-column variant that selects only the key and value columns, which keeps the
            // result small when a caller builds a code-to-name map from it.
            StringBuilder strSql = new StringBuilder();
            // keyColumn and valueColumn are inserted verbatim, so each may be a column name or any
            // expression the table accepts.
            strSql.AppendFormat("select {0},{1} ",keyColumn,valueColumn);
            strSql.AppendFormat(" FROM {0} ", tableName);
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 获取供应商搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSupplySearchFormData(ListParams listParms)
        {
            // Supplier search over t_bd_supcust_info; any row-type restriction has to come from
            // the caller's condition, since none is added here. No condition gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_supcust_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                DataTable dt = DBHelper.GetData(strSql.ToString(), match);
                return dt;
            }
            return null;
        }
        /// <summary>
        /// 获取商品类别搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetClsSearchFormData(ListParams listParms)
        {
            // Item-class search over t_bd_item_cls in the shared pattern; an empty condition
            // yields null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_cls ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取商品搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetItemSearchFormData(ListParams listParms)
        {
            // Item search over t_bd_item_info in the shared pattern; an empty condition yields
            // null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取业务员搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSaleManSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // sale_dutyName is looked up per row from base codes of type 'ZW' whose code_id equals
            // sale_duty; no match gives NULL, and more than one matching code row makes SQL Server
            // reject the subquery at run time.
            strSql.Append("select (select code_name from t_bd_base_code where type_no='ZW' and code_id=t_rm_saleman.sale_duty)as sale_dutyName,* ");
            strSql.Append(" FROM t_rm_saleman ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取POS收款方式(pay_flag = '0')搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetPosPayWaySearchFormData(ListParams listParms)
        {
            // POS payment methods: the caller's condition is kept and pay_flag '0' is added after
            // it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_payment_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                // Can be appended with a leading "and" only because this branch runs when the
                // condition text is non-empty and therefore already opened a WHERE clause.
                strSql.Append(" and pay_flag='0'");//pos机收款方式
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }

        /// <summary>
        /// 获取收款方式(pay_flag = '2')搜索窗体数据表 
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetPayWaySearchFormData(ListParams listParms)
        {
            // Payment-method search whose extra filter depends on the first SQL parameter's value,
            // so the caller must supply at least one parameter or match[0] throws.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_payment_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                // Value equal to the exact string "%%%": both the cash entry named 人民币现金 and every
                // pay_flag '2' method are returned.
                if (match[0].Value.Equals("%%%"))
                {
                    strSql.Append(" and (pay_name='人民币现金' or pay_flag='2')");
                }
                else if (match[0].Value.Equals("%RMB%%"))
                {
                    // Value equal to the exact string "%RMB%%": only the row named 人民币现金 is
                    // returned.
                    strSql.Append(" and pay_name='人民币现金' ");
                }
                else
                {
                    // Any other first-parameter value: only pay_flag '2' methods remain.
                    strSql.Append(" and pay_flag='2' ");
                }

                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }



        /// <summary>
        /// 获取分销商品搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetItemSubnoSearchFormData(ListParams listParms)
        {
            // Same query as GetItemSearchFormData over t_bd_item_info; the two differ only in the
            // condition text callers pass.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取仓位搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetPlaceNoSearchFormData(ListParams listParms)
        {
            // Storage-place search over t_bd_place_info in the shared pattern; an empty condition
            // yields null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_place_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }

        /// <summary>
        /// 获取单号搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetTransNoSearchFormData(ListParams listParms)
        {
            // Sheet-number search over t_sys_sheet_no restricted to a fixed list of sheet types.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_sys_sheet_no ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                // Sixteen two-letter sheet_id codes are allowed; a sheet type outside this list
                // never appears even if the caller's condition matches it.
                strSql.Append(" and sheet_id in ('DI','DO','PI','SO','RI','CS','GI','IN','JO','MI','MO','OO','PD','PT','RO','SI')");
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }

        /// <summary>
        /// 会员类型列表
        /// </summary>
        /// <returns></returns>
        public static Hashtable GetVipTypeHash()
        {
            // Builds a type_id to type_name map over all VIP types with no filter; both key and
            // value are trimmed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_type ");
            DataTable dt = DBHelper.GetData(strSql.ToString());
            Hashtable hashTable = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                // Hashtable.Add throws ArgumentException on a repeated key, so two rows whose
                // type_id is equal after trimming make the whole call fail.
                hashTable.Add(dr["type_id"].ToString().Trim(), dr["type_name"].ToString().Trim());
            }
            return hashTable;
        }
        /// <summary>
        /// 会员类型的使用次数
        /// </summary>
        /// <returns></returns>
        public static object GetUseLimitNum(string typeId)
        {
            // Looks up limit_times for one VIP type.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select limit_times ");
            strSql.Append(" FROM t_rm_vip_type ");
            strSql.Append(" where type_id=@type_id ");
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@type_id",typeId)
            };
            // The raw scalar is returned untyped, so converting it and telling apart a missing row
            // from a NULL column is left to the caller.
            return DBHelper.GetSingle(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取顾客搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetCustomerSearchFormData(ListParams listParms)
        {
            // Reads the same t_bd_supcust_info table as GetSupplySearchFormData; the caller's
            // condition alone decides which rows count as customers.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_supcust_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取顾客商圈搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetCustomerAreaSearchFormData(ListParams listParms)
        {
            // Customer-area search over t_bd_supcust_area in the shared pattern; an empty
            // condition yields null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_supcust_area ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取品牌搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBrandNoSearchFormData(ListParams listParms)
        {
            // Brand search over t_bd_item_brand; unlike GetBrand it requires a condition and
            // otherwise returns null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_brand ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取机构搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchSearchFormData(ListParams listParms)
        {
            // Branch search over t_bd_branch_info; identical to GetStockHashTable apart from its
            // name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }
        /// <summary>
        /// 获取盘点单号搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetCheckNoSearchFormData(ListParams listParms)
        {
            // Stock-count sheet search over t_im_check_init. Unlike the methods above, it still
            // queries when there is no condition, because its base query already filters rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sheet_no, branch_no,oper_range, check_cls,oper_date,approve_flag,");
            // oper_range codes '0', '1' and '2' get fixed labels; every other value, NULL
            // included, falls into the ELSE label 品牌.
            strSql.Append("(case oper_range when '0' then '全场' when '1' then '单品' when '2' then '类别' else '品牌' end ) as oper_range_name,");
            strSql.Append("check_cls as check_cls_name");
            // isnull(successFlag, 2) turns NULL into 2, so only rows whose successFlag is exactly
            // 0 are dropped.
            strSql.Append(" from t_im_check_init where isnull(successFlag, 2) <> 0");

            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                // String.Replace swaps every case-sensitive occurrence of "WHERE" in the condition
                // text for "AND", not only the leading keyword.
                strSql.Append(where.Replace("WHERE", "AND"));
                return DBHelper.GetData(strSql.ToString(), match);
            }
            // Reached with an empty condition; both branches end in the same call, so the result
            // is all rows passing the base filter.
            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 获取盘点单号搜索窗体数据表（除过已审核）
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetCheckNoAppSearchFormData(ListParams listParms)
        {
            // Same as GetCheckNoSearchFormData, but only sheets whose approve_flag is '0' are
            // kept.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sheet_no, branch_no,oper_range, check_cls,oper_date,approve_flag,");
            strSql.Append("(case oper_range when '0' then '全场' when '1' then '单品' when '2' then '类别' else '品牌' end ) as oper_range_name,");
            strSql.Append("check_cls as check_cls_name");
            strSql.Append(" from t_im_check_init ");
            strSql.Append(" where  approve_flag ='0' and isnull(successFlag, 2) <> 0");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;
            if (where.Length > 0)
            {
                where = where.Replace("WHERE", "AND");
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }

            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 获取会员搜索翻页表格数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetVipListSearchFormData(string value)
        {
            // Prefix search for active stored-value VIP cards: the card type must have saving_flag
            // '1' and the card must have card_status '0'.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT  t_rm_vip_info.card_id ,t_rm_vip_info.vip_name ,t_rm_vip_info.vip_start_date ,t_rm_vip_info.vip_end_date , t_rm_vip_info.consum_amt ,t_rm_vip_info.consum_count ,t_rm_vip_info.residual_amt,t_rm_vip_info.card_no ");
            strSql.Append(" FROM t_rm_vip_info,t_rm_vip_type ");
            strSql.Append(" WHERE (t_rm_vip_info.card_type = t_rm_vip_type.type_id) and (t_rm_vip_type.saving_flag = '1') and t_rm_vip_info.card_status = '0' ");
            // The prefix is tried against both card_id and card_no. % or _ inside value act as
            // LIKE wildcards, because the string is not escaped.
            strSql.Append(" and (card_id like @value + '%' or card_no like @value + '%') ");
            // A null value becomes an empty string, so the pattern is just '%' and every card
            // passing the other filters is returned.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@value", value ?? string.Empty) };
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取用于进货的定货单搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetPOListForPISearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();

            // order_status is replaced by a text label (2 全部进货, 1 部分进货, anything else 未进货). Only
            // approved PO or YX sheets count, and only those not in status 2 or 3 or with NULL
            // status. valid_date and today are both turned into yyyymmdd text (style 112), so a
            // sheet stays listed for its whole expiry day whatever the time part.
            strSql.Append(@"SELECT order_status=(CASE order_status  WHEN '2' then '全部进货'    WHEN '1' then '部分进货'   ELSE '未进货'   END ),  
	                               sheet_no,
	                               supcust_no,  
	                               sup_name=(select sup_name from t_bd_supcust_info where supcust_no=t_pm_sheet_master.supcust_no ),
	                               oper_date, 
	                               oper_id, 
	                               valid_date,
	                               memo   
                            FROM t_pm_sheet_master  
                            WHERE (approve_flag = '1') 
	                               and (trans_no = 'PO' or trans_no = 'YX') 
                                   and	((order_status<>'2' and order_status<>'3') or order_status is null) 
                                   and  ( convert(char(10),valid_date,112) >= convert(char(10),getdate(),112))
	                            --   and (branch_no in (select branch_no from t_bd_branch_info where trade_type = '5')) 
	                               ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                where = where.Replace("WHERE", "AND");
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }

            // With no condition the query runs without parameters, which is fine because the base
            // text contains no placeholders.
            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 获取用于销售的定货单搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSSListForSOSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();

            // Sales-order (SS) counterpart of GetPOListForPISearchFormData with sales labels. It
            // also resolves the order_man's name, where top 1 keeps the subquery single-valued if
            // oper_id repeats.
            strSql.Append(@"SELECT order_status=(CASE order_status  WHEN '2' then '全部销售'  WHEN '1' then '部分销售'   ELSE '未销售'   END ),  
	                               sheet_no, 
	                               supcust_no,sup_name=(select sup_name from t_bd_supcust_info where supcust_no=t_wm_sheet_master.supcust_no ),
	                               order_man, 
	                               oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_wm_sheet_master.order_man),
	                               oper_date, 
	                               oper_id, 
	                               valid_date   
                            FROM   t_wm_sheet_master  
                            WHERE (approve_flag = '1') 
	                              and (trans_no = 'SS') 
                                  and ((order_status<>'2' and order_status<>'3') or order_status is null) 
	                              --and branch_no in(select branch_no from t_bd_branch_info where trade_type='5') 
	                               ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                where = where.Replace("WHERE", "AND");
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }

            // Same no-condition path as the purchase version: the fixed text has no placeholders,
            // so no parameters are needed.
            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 获取用于销售的定货单搜索窗体数据表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSOListForSSSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();

            // Approved SO sheets whose order_status is exactly '0'; a NULL status fails the
            // comparison and is left out. The order_man name comes from the dbo.fn_get_oper_name
            // database function.
            strSql.Append(@"SELECT sheet_no, 
	                               supcust_no,sup_name=(select sup_name from t_bd_supcust_info where supcust_no=t_wm_sheet_master.supcust_no ),
	                               order_man, 
	                               oper_name=dbo.fn_get_oper_name(t_wm_sheet_master.order_man),
	                               oper_date, 
	                               oper_id, 
	                               valid_date   
                            FROM   t_wm_sheet_master  
                            WHERE (approve_flag = '1') 
	                              and (trans_no = 'SO') 
	                              and  order_status='0' 
	                               ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                where = where.Replace("WHERE", "AND");
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 操作员搜索窗体
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetOpertorSearchFormData(ListParams listParms)
        {
            // Operator search over t_sys_operator; same query as GetOperManHashTable.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_sys_operator ");
            string where = listParms.GetWhereSentence();
            SqlParameter[] match = listParms.SqlParms;

            if (where.Length > 0)
            {
                strSql.Append(where);
                return DBHelper.GetData(strSql.ToString(), match);
            }
            return null;
        }


        /// <summary>
        /// 进销调价获取门店列表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToAO(ListParams listParms)
        {
            // Branches for purchase-sale price adjustment: trade_type other than 5 and zbtg_flag
            // '0'. The query always runs, even with no condition.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  FROM t_bd_branch_info where trade_type <> 5 and zbtg_flag='0' ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                // Appending an empty condition changes nothing, so without a condition the result
                // is every branch passing the base filter.
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 店中调价获取门店列表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToDY(ListParams listParms)
        {
            // In-store price-adjustment list: the mirror of GetBranchListToAO, keeping only
            // trade_type 5.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  FROM t_bd_branch_info where trade_type = 5 and zbtg_flag='0' ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 按机构进行查询「出库单查询及GridEditItemSelect」
        /// </summary>
        /// <param name="listParms">查询条件</param>
        /// <returns>列表</returns>
        public static DataTable GetBranchListToDO(ListParams listParms)
        {
            // Branch list for outbound-sheet lookups: any trade_type except 0, with zbtg_flag '0'.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  FROM t_bd_branch_info where trade_type <> 0 and zbtg_flag='0' ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 获取调入单的DO单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDISelectDOSheetNO(ListParams listParms)
        {
            // When system parameter dm_import_once of branch "000" is "1" (the default is "0"),
            // sheets already quoted as another sheet's voucher_no are hidden from both halves of
            // the union.
            bool dm_flag = SIString.TryStr(GetSysParm("000", "dm_import_once", "0")) == "1";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select t_im_sheet_master.*, ");
            //合并查询
            strSql.Append("( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,");
            strSql.Append("( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name ");
            // First half: approved DO sheets, with branch and operator names resolved per row.
            strSql.Append("  from t_im_sheet_master where  approve_flag=1 and trans_no='DO' ");

            // md_flag<>'1' also drops rows whose md_flag is NULL, because a comparison with NULL
            // is not true. DO sheets whose voucher_no starts with MD are excluded here.
            strSql.Append(" and (in_flag<>'2' or in_flag is null) and (md_flag<>'1') and left(ISNULL(voucher_no,''),2)!='MD' ");
            if (dm_flag)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where isnull(voucher_no,'') != '') ");
            }
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }

            // The caller's condition had to be appended before this point so it filters the first
            // SELECT; UNION also removes duplicate rows and needs both SELECTs to list the same
            // columns.
            strSql.AppendLine(" union "); //处理MD多门店批发 往中心店提的货 中心店提的货 包括本门店的MD单DO单
            strSql.AppendLine(" select t_im_sheet_master.*, ");
            //合并查询
            strSql.Append("( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,");
            strSql.Append("( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,");
            strSql.Append("( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name ");
            // Second half: MD sheets with db_no '-' whose in_flag is not '2' (NULL counts as '0');
            // no approve_flag test is applied to these.
            strSql.Append("  from t_im_sheet_master where  trans_no='MD' and (db_no='-') and isnull(in_flag,'0')<>'2' ");

            if (dm_flag)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where isnull(voucher_no,'') != '') ");
            }

            // The same condition text is repeated for the second SELECT, so its placeholders
            // appear twice while one parameter array still supplies them.
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 获取收货单的AP单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectAPSheetNO(ListParams listParms)
        {
            // Approved AP sheets whose order_status is not '2' (NULL treated as '0'), with the
            // same dm_import_once exclusion as GetDISelectDOSheetNO.
            bool dm_flag = GetSysParm("000", "dm_import_once", "0") == "1";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select t_im_sheet_master.*, 
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                    from t_im_sheet_master
                    where  approve_flag=1 and trans_no in ('AP') and isnull(order_status, '0') <> '2'");
            if (dm_flag)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where isnull(voucher_no,'') != '') ");
            }
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 获取退货单的PI单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectPISheetNO(ListParams listParms)
        {
            // Two independent switches for branch "000": quit_oneoff hides PI sheets already
            // quoted by an RO sheet, and dm_import_once hides PI sheets quoted by any
            // t_im_sheet_master row.
            bool dm_flag = GetSysParm("000", "quit_oneoff", "0") == "1";  // 进货单只能退货一次
            bool dm_flag1 = GetSysParm("000", "dm_import_once", "0") == "1"; // 已被引用的单据不再显示
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select t_pm_sheet_master.*,");
            strSql.Append(@"(select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_pm_sheet_master.branch_no) as branch_name,");
            strSql.Append(@"(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.oper_id) as oper_name,");
            strSql.Append(@"(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.order_man) as order_name,");
            strSql.Append(@"(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.confirm_man) as confirm_name ");
            strSql.Append(@" from t_pm_sheet_master where approve_flag='1' and trans_no = 'PI' ");
            if (dm_flag)
            {
                // Looks only at RO rows in t_pm_sheet_master with a non-empty voucher_no, so a
                // single RO sheet quoting a PI is enough to hide that PI.
                strSql.Append(" and sheet_no not in (select voucher_no from t_pm_sheet_master where trans_no='RO' and isnull(voucher_no,'')!='') ");
            }
            if (dm_flag1)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where isnull(voucher_no,'') != '') ");
            }
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 获取订货单的DY单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectDYSheetNO(ListParams listParms)
        {
            // Approved DY sheets with resolved names; unlike the neighbouring sheet queries, no
            // order-status or reuse filter is applied.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select t_im_sheet_master.*, 
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                    from t_im_sheet_master
                    where  approve_flag=1 and trans_no in ('DY') ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 获取收货单的DI单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetROSelectDISheetNO(ListParams listParms)
        {
            // Approved DI sheets whose d_branch_no starts with "000"; here branch_name is the name
            // of d_branch_no, not of branch_no.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select t_im_sheet_master.*,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as branch_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                            from t_im_sheet_master 
                            where  (approve_flag = '1') 
                            and (trans_no = 'DI') and (d_branch_no like '000%') ");
            // The window width in days comes from Order_Valid_Day of branch "000", default "30".
            int ValidDay = SIString.TryInt(GetSysParm("000", "Order_Valid_Day", "30"));
            // Dates come from the client clock and are written into the text as literals. With 30,
            // sheets whose oper_date falls within 30 days before or after now are kept.
            strSql.AppendFormat(" and oper_date between '{0}' and '{1}' ", DateTime.Now.AddDays(-ValidDay).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddDays(ValidDay).ToString("yyyy-MM-dd HH:mm:ss"));
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 获取收货单的MD单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectMDSheetNO(ListParams listParms)
        {
            // MD sheets with db_no '+' whose order_status is not '2'; no approval test is made.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select t_im_sheet_master.*,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                            from t_im_sheet_master 
                            where (trans_no = 'MD') and (db_no='+') and isnull(order_status,'0')<>'2' ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }


        /// <summary>
        /// 获取收货单的RT单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetROSelectRTSheetNO(ListParams listParms)
        {
            // Approved RT sheets that are not fully returned (status not '2'). A sheet is hidden
            // while any RO with approve_flag '0' quotes it as voucher_no, so it cannot get a
            // second pending return.
            string strSql = @"
                SELECT order_status = ( CASE order_status WHEN '2' THEN '全部退货' WHEN '1' THEN '部分退货' ELSE '未退货' END ),  sheet_no, supcust_no, oper_date, oper_id, valid_date   
                FROM t_pm_sheet_master
                WHERE approve_flag = '1' AND trans_no = 'RT' AND ISNULL(order_status, '0') <> '2'
                    AND NOT EXISTS(SELECT 1 FROM t_pm_sheet_master a WHERE a.trans_no = 'RO' AND a.voucher_no = t_pm_sheet_master.sheet_no AND a.approve_flag = '0')
            ";
            // Plain string concatenation instead of StringBuilder; the outcome is the same as in
            // the methods above.
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql += where.Replace("WHERE", "AND");
            }
            else
            {
                strSql += where;
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql, match);
        }
        #region 代码表基础数据管理（包括字母符号，如BANK，初始化，在建模块，如费用模块，员工职务，等等）
        /// <summary>
        /// 获取代码表基础数据「t_bd_base_code」
        /// </summary>
        /// <returns>返回代码表基础表t_bd_base_code的数据</returns>
        public static DataTable GetBaseCode(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // "where 1=1" lets the caller's condition always be appended as AND ... whether or not
            // it contains anything.
            strSql.Append(" select * from t_bd_base_code where 1=1 ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// Same 1=1 pattern over t_bd_supcust_saleway; with no condition every row is returned.
        /// </summary>
        public static DataTable GetSaleWay(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from t_bd_supcust_saleway where 1=1 ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }

        /// <summary>
        /// 获取系统参数——门店参数信息
        /// </summary>
        /// <returns>返回各门店的参数数量</returns>
        public static DataTable GetSysDefaultParam(ListParams listParms)
        {
            // Counts parameter rows per branch for branch numbers other than '000' that are six
            // characters long after left-trimming; the name comes from dbo.fn_get_branch_name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select count(1) as num ,dbo.fn_get_branch_name(branch_no) as branch_name,branch_no
                             from t_sys_system where branch_no <>'000' and len(ltrim(t_sys_system.branch_no)) = 6  ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            // GROUP BY is added after the caller's condition because SQL requires WHERE conditions
            // before grouping.
            strSql.Append(" group by branch_no ");
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        /// <summary>
        /// 获取系统参数——Pos参数信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSysDefaultPOSParam(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // POS counterpart: four-character branch_no values are matched to
            // t_sys_pos_status.posid. The left join keeps ids with no status row, whose hostname
            // (reported as branch_name) is then NULL.
            strSql.Append(@"  select count(1) as num ,t_sys_pos_status.hostname as branch_name,t_sys_system.branch_no
                               from t_sys_system left join t_sys_pos_status on(t_sys_pos_status.posid = t_sys_system.branch_no) 
                               where t_sys_system.branch_no <>'000'  and len(ltrim(t_sys_system.branch_no)) = 4 ");
            string where = listParms.GetWhereSentence();
            if (where.Length > 0)
            {
                strSql.Append(where.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(where);
            }
            strSql.Append(" group by t_sys_pos_status.hostname,t_sys_system.branch_no ");
            SqlParameter[] match = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), match);
        }
        #endregion

        /// <summary>
        /// 根据会员类型、会员姓名、会员卡号匹配下拉值
        /// </summary>
        /// <param name="columName">列名</param>
        /// <param name="value">过滤的值</param>
        /// <returns></returns>
        public static DataTable GetVipSch(string columName, string value)
        {
            // columName is inserted verbatim in several places. The value is returned twice, the
            // copy named tempother, and only non-empty values from active cards (card_status '0')
            // whose type has item_flag '1' are kept.
            string strSql = string.Format("select {0},{0} as tempother from t_rm_vip_info where isnull({0},'')!='' and card_type in (select type_id from t_rm_vip_type where item_flag='1') and card_status='0' ", columName);
            if (!string.IsNullOrEmpty(value))
            {
                // A column whose name contains "date" is compared by calendar day. Style 121
                // yields yyyy-mm-dd..., the first 10 characters keep only the date, and @value
                // must parse as that day.
                if (columName.Contains("date"))
                {
                    strSql += string.Format(" and convert(datetime, convert(varchar(10),{0},121))=@value ", columName);
                }
                else
                {
                    // LIKE uses value exactly as passed, so the caller adds any % wildcards. An
                    // empty or null value skips the filter, though @value is still sent.
                    strSql += string.Format(" and {0} like @value ", columName);
                }
            }
            // Sorted by the same column, so the drop-down lists values in column order.
            strSql += string.Format(" order by {0} ", columName);
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@value", value ?? string.Empty) };
            return DBHelper.GetData(strSql, parameters);
        }
        /// <summary>
        /// 根据总部调入单，取门店调入单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static string GetSheetMDNo(string sheetNo)
        {
            string returnValue = string.Empty;
            // Finds MD sheets whose voucher_no equals the voucher_no of the given DI sheet; a DI
            // sheet with an empty voucher_no finds nothing.
            string strSql = "select sheet_no from t_im_sheet_master where trans_no='MD' and voucher_no in (select voucher_no from t_im_sheet_master where trans_no='DI' and ISNULL(voucher_no,'')<>''  and sheet_no=@sheet_no) ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) };
            DataTable dt = DBHelper.GetData(strSql, parameters);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each number is followed by a comma. Two matches A and B give "A,B,", and no
                    // match gives an empty string.
                    returnValue += string.Format("{0},", dr[0].ToString());
                }
            }
            return returnValue;
        }
        /// <summary>
        /// 获取服务器时间.
        /// </summary>
        /// <returns>服务器时间</returns>
        public static DateTime GetServerTime()
        {
            DateTime dt = DateTime.Now;
            // sysobjects only supplies a row so GETDATE() runs on the database server, which makes
            // the result the server clock rather than the client's.
            string strSql = "SELECT top 1 GETDATE() FROM sysobjects ";
            object obj = DBHelper.GetSingle(strSql);
            // Falls back to the local clock only when the scalar is DBNull.
            if (obj != DBNull.Value)
            {
                dt = Convert.ToDateTime(obj);
            }
            return dt;
        }

        /// <summary>
        /// 获取指定门店的系统参数.
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>返回指定门店的系统参数</returns>
        public static Hashtable GetSysParm(string branchNo, Hashtable hashTableWithDefaultValue)
        {
            // Fills a caller-supplied table of id to default value from one branch's t_sys_system
            // rows and returns that same instance, updated in place.
            StringBuilder btr = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            int index = 0;

            // One numbered placeholder per key. Three keys give
            // "@sys_var_id_0,@sys_var_id_1,@sys_var_id_2," before the trailing comma is removed.
            foreach (string key in hashTableWithDefaultValue.Keys)
            {
                btr.AppendFormat("@sys_var_id_{0},", index);
                parameters.Add(new SqlParameter("@sys_var_id_" + index.ToString(), key));
                index++;
            }

            // Needs at least one key; with an empty table the builder is empty, the index becomes
            // -1 and the indexer throws.
            if (btr[btr.Length - 1].ToString() == ",")
            {
                btr = btr.Remove(btr.Length - 1, 1);
            }

            StringBuilder strSql = new StringBuilder();

            strSql.Append("select lower(sys_var_id) as sys_var_id,ltrim(rtrim(sys_var_value)) as sys_var_value,vch_file  ");
            strSql.Append("from t_sys_system  ");
            // The IN list holds only placeholder names, and the ids themselves go in as parameter
            // values.
            strSql.AppendFormat(" where branch_no =@branch_no and sys_var_id in ({0})  ", btr.ToString());
            parameters.Add(new SqlParameter("@branch_no", branchNo ?? string.Empty));

            DataTable dt = DBHelper.GetData(strSql.ToString(), parameters.ToArray());

            try
            {
                string sys_value = string.Empty;

                // Ids come back lower-cased from SQL and keys are lower-cased here, so matching
                // ignores case. Keys with no row keep the caller's default.
                foreach (DataRow dr in dt.Rows)
                {
                    sys_value = SIString.TryStr(dr["sys_var_id"]).Trim().ToLower();
                    foreach (string key in hashTableWithDefaultValue.Keys)
                    {
                        if (SIString.TryStr(key).ToLower() == sys_value)
                        {
                            // The four alipay key ids, plain or followed by "_" and
                            // AppInfo.BranchNo, take their value from vch_file instead of
                            // sys_var_value.
                            if (sys_value == "alipay_key" || sys_value == "alipay_public_key" || sys_value == "alipay_key" + "_" + AppInfo.BranchNo || sys_value == "alipay_public_key" + "_" + AppInfo.BranchNo)
                            {
                                hashTableWithDefaultValue[key] = SIString.TryStr(dr["vch_file"]);
                                break;
                            }
                            // The break right after each assignment matters: changing a Hashtable
                            // entry invalidates the running Keys enumeration, so continuing the
                            // inner loop would throw.
                            hashTableWithDefaultValue[key] = SIString.TryStr(dr["sys_var_value"]);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception in the loop is caught and ignored, so the table may come back partly
            // filled, with remaining keys still at their defaults.
            return hashTableWithDefaultValue;
        }

        /// <summary>
        /// 获取指定门店的系统参数.
        /// </summary>
        /// <param name="branchNo">门店编号</param>
        /// <returns>返回指定门店的系统参数</returns>
        public static Dictionary<string, string> GetSysParm(string branchNo, string[] varId, string[] defaultValue)
        {
            // Returns a new dictionary of trimmed id to trimmed value. Ids with no row get the
            // default at the same index, so varId and defaultValue are paired by position.
            try
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select sys_var_id,ltrim(rtrim(sys_var_value)) as sys_var_value ");
                strSql.Append("  from t_sys_system ");
                // {0} is a placeholder for string.Format, filled later with the generated list of
                // parameter names.
                strSql.Append(" where branch_no = @branch_no and sys_var_id in ({0}) ");
                // Both checks run before any database call. An empty id array or a length mismatch
                // throws with a message, and the catch below passes the exception on.
                if (varId.Length <= 0)
                {
                    throw new Exception("系统参数未配置！");
                }
                if (varId.Length != defaultValue.Length)
                {
                    throw new Exception("系统参数和默认值数量不一致，请配置！");
                }
                string varIdList = string.Empty;
                //参数IN列表
                for (int i = 0; i < varId.Length; i++)
                {
                    varIdList += "@sys_var_id_" + i.ToString() + ",";
                }
                // Removes the final comma. This is valid here because the check above guarantees
                // at least one entry.
                varIdList = varIdList.Substring(0, varIdList.Length - 1);
                //参数
                SqlParameter[] parameters = new SqlParameter[varId.Length + 1];
                // The array has one slot per id plus a last slot for @branch_no, so index
                // varId.Length is the branch parameter.
                for (int i = 0; i < varId.Length; i++)
                {
                    parameters[i] = new SqlParameter("@sys_var_id_" + i.ToString(), SqlDbType.VarChar, 20);
                    parameters[i].Value = SIString.TryStr(varId[i]).Trim();
                }
                parameters[varId.Length] = new SqlParameter("@branch_no", SqlDbType.VarChar, 6);
                parameters[varId.Length].Value = SIString.TryStr(branchNo).Trim();

                // string.Format fills the IN list into the command text just before execution.
                DataTable dt = DBHelper.GetData(string.Format(strSql.ToString(), varIdList), parameters);
                foreach (DataRow item in dt.Rows)
                {
                    // Dictionary.Add throws if two returned rows have the same trimmed id, so
                    // duplicate rows for one branch make the call fail.
                    result.Add(SIString.TryStr(item["sys_var_id"]).Trim(), SIString.TryStr(item["sys_var_value"]).Trim());
                }
                // ContainsKey compares with the default case-sensitive comparer, so a default is
                // added only when no row came back under exactly the trimmed requested id.
                for (int i = 0; i < varId.Length; i++)
                {
                    if (!result.ContainsKey(SIString.TryStr(varId[i]).Trim()))
                    {
                        result.Add(SIString.TryStr(varId[i]).Trim(), SIString.TryStr(defaultValue[i]).Trim());
                    }
                }

                return result;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so the validation messages above reach
                // the caller unchanged.
                throw;
            }
        }
        /// <summary>
        /// 根据机构编号和参数编号，获取参数值
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="varId"></param>
        /// <returns></returns>
        private static string GetSysParm(string branchNo, string varId)
        {
            // Reads one trimmed parameter value for a branch and returns an empty string when no
            // value comes back. Only the three-argument overload below calls it.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select ltrim(rtrim(sys_var_value))  ");
            strSql.Append("  from t_sys_system ");
            strSql.Append(" where branch_no = @branch_no and sys_var_id=@sys_var_id ");

            SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@sys_var_id",SqlDbType.VarChar,30),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)  
                };
            parameters[0].Value = varId;
            parameters[1].Value = branchNo;

            object result = DBHelper.GetSingle(strSql.ToString(), parameters);
            if (result != null)
            {
                return result.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取系统参数（不区分门店）。
        /// </summary>
        /// <param name="varId"></param>
        /// <returns></returns>
        public static string GetSysParm(string varId)
        {
            StringBuilder strSql = new StringBuilder();
            // There is no branch filter and no ORDER BY, so when several branches define the id,
            // the query does not fix which one's value is returned.
            strSql.Append("select ltrim(rtrim(sys_var_value)) from t_sys_system where sys_var_id=@sys_var_id ");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@sys_var_id", varId ?? string.Empty) };
            object result = DBHelper.GetSingle(strSql.ToString(), parameters);
            if (result != null)
            {
                return result.ToString();
            }
            // A missing value gives "0" here, not the empty string the branch-specific overload
            // returns.
            return "0";
        }


        /// <summary>
        /// 获取系统参数配置值，如果没有设置获取默认值
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="varId"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetSysParm(string branchNo, string varId, string defaultValue)
        {
            // Empty counts as unset, so a stored value of only spaces trims to "" and the default
            // is returned.
            string value = GetSysParm(branchNo, varId);
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            return value;
        }


        /// <summary>
        /// 设置系统参数——Pos参数信息
        /// </summary>
        /// <returns></returns>
        public static bool SetSysParm(string branchNo, string varId, string varValue)
        {
            // Upsert of one branch parameter: an existing row gets the new value, otherwise a row
            // is inserted.
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@sys_var_id",SqlDbType.VarChar,20),
                    new SqlParameter("@sys_var_value",SqlDbType.VarChar,80),
                    new SqlParameter("@sys_var_name",SqlDbType.VarChar,40) ,
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)  
                };
                parameters[0].Value = varId ?? string.Empty;
                parameters[1].Value = varValue ?? string.Empty;
                parameters[2].Value = varId ?? string.Empty;
                parameters[3].Value = branchNo ?? string.Empty;
                // On insert, sys_var_name receives the id itself. The existence test and the write
                // run as one batch.
                string strSql = @" if not exists(SELECT sys_var_id FROM t_sys_system where branch_no = @branch_no and sys_var_id =@sys_var_id) 
                                        Insert into t_sys_system (sys_var_id, sys_var_value,sys_var_name,branch_no) values (@sys_var_id, @sys_var_value,@sys_var_id,@branch_no) 
                                   else
                                        Update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no ";
                // Reports success when DBHelper.ExecuteSql gives a count above zero.
                return DBHelper.ExecuteSql(strSql, parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 获取商品参考编号
        /// <summary>
        /// 获取当前价格
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="supcustNo"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public static decimal GetValidPrice(string itemNo, string supcustNo, string branch_no)
        {
            // Asks the database function dbo.fn_get_valid_price for the item, supplier and branch;
            // a DBNull result becomes 0.
            decimal result = 0;
            string strSql = "SELECT dbo.fn_get_valid_price(@item_no,@supcust_no,@branch_no) ";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty),
                new SqlParameter("@branch_no", branch_no ?? string.Empty)
            };
            object obj = DBHelper.GetSingle(strSql, parameters);
            if (obj != DBNull.Value)
            {
                result = Convert.ToDecimal(obj);
            }
            return result;
        }
        /// <summary>
        /// 获取当前基价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="supcustNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public static decimal GetBasePrice(string itemNo, string supcustNo, string branchNo)
        {
            // Same shape as GetValidPrice but through dbo.fn_get_base_price; DBNull gives 0.
            decimal result = 0;
            string strSql = "SELECT dbo.fn_get_base_price(@item_no,@supcust_no,@branch_no) ";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty)
            };
            object obj = DBHelper.GetSingle(strSql, parameters);
            if (obj != DBNull.Value)
            {
                result = Convert.ToDecimal(obj);
            }
            return result;
        }
        //获取调价单价
        public static decimal GetSchemePrice(string itemNo, string toBranchNo, string fromBranchNo, string loginBranchNo)
        {
            // Asks dbo.fn_get_scheme_price using the target, source and login branch together;
            // DBNull gives 0.
            decimal result = 0;
            string strSql = "SELECT dbo.fn_get_scheme_price(@item_no,@to_branch_no,@from_branch_no,@login_branch_no) ";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@to_branch_no", toBranchNo ?? string.Empty),
                new SqlParameter("@from_branch_no", fromBranchNo ?? string.Empty),
                new SqlParameter("@login_branch_no", loginBranchNo ?? string.Empty)
            };
            object obj = DBHelper.GetSingle(strSql, parameters);
            if (obj != DBNull.Value)
            {
                result = Convert.ToDecimal(obj);
            }
            return result;
        }
        #endregion

        #region 常用数据库公间接口

        /// <summary>
        /// 根据模型和字段名获取其字段值.
        /// </summary>
        /// <param name="entity">实体.</param>
        /// <param name="fieldName">字段名.</param>
        /// <returns>返回其字段值</returns>
        public static string GetEntityFieldValue(IEntity entity, string fieldName)
        {
            // Finds a public property by exact, case-sensitive name and returns its value as a
            // string. With no match the result is an empty string.
            string fieldvalue = string.Empty;
            // 使用.Net的反射机制来获取实体类中的所有属性.
            Type t = entity.GetType();
            foreach (System.Reflection.PropertyInfo info in t.GetProperties())
            {
                // 指定要获取的字段.
                if (info.Name == fieldName)
                {
                    // The direct cast needs a string property: a property of another type throws
                    // InvalidCastException, and a null property value is returned as null.
                    fieldvalue = (string)t.GetProperty(info.Name).GetValue(entity, null);
                    break;
                }
            }

            return fieldvalue;
        }

        /// <summary>
        /// 根据模型和字段名设置其字段值.
        /// </summary>
        /// <param name="entity">实体.</param>
        /// <param name="fieldName">字段名.</param>
        /// <param name="fieldValue">要设置的字段新值.</param>
        /// <returns>返回已设置的模型</returns>
        public static IEntity SetEntityFieldValue(IEntity entity, string fieldName, string fieldValue)
        {
            // Writes a string into the named public property of the given entity and returns that
            // same object. An unknown name leaves it unchanged.
            Type t = entity.GetType();
            foreach (System.Reflection.PropertyInfo info in t.GetProperties())
            {
                // 指定要获取的对象.
                if (info.Name == fieldName)
                {
                    // The property type must accept a string, because SetValue does not convert
                    // and rejects other types with an exception.
                    info.SetValue(entity, fieldValue, null);
                    break;
                }
            }
            return entity;
        }
        #endregion
        #region 处理分页以及排序查询的sql
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dataModel"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetPagingData(PagingDataModel dataModel, string sql, SqlParameter[] parameters)
        {
            // Fills dataModel.ResultDt and dataModel.RowCount, and returns the table, either for
            // all rows or for one page.
            int rcount = 0;

            if (dataModel.GeAllData)
            {
                // The full-data path always sorts by DefaultOrder; CustomOrder is ignored here.
                dataModel.ResultDt = DBHelper.GetAllDataTable(sql, null, parameters, dataModel.DefaultOrder, dataModel.DicSum, out rcount);
            }
            else
            {
                // A non-empty CustomOrder overrides DefaultOrder for paged reads.
                string orderCondtion = dataModel.DefaultOrder;
                if (!string.IsNullOrEmpty(dataModel.CustomOrder))
                {
                    orderCondtion = dataModel.CustomOrder;
                }
                // PageIndex is one-based. Page 3 with size 20 skips (3-1)*20 = 40 rows and takes
                // 20, and page 1 skips none.
                dataModel.ResultDt = DBHelper.GetPagingDataTable(sql, parameters, orderCondtion, (dataModel.PageIndex - 1) * dataModel.PageSize, dataModel.PageSize, dataModel.DicSum, out rcount);
            }

            // rcount is the total reported by DBHelper, not the row count of the current page.
            dataModel.RowCount = rcount;
            return dataModel.ResultDt;
        }
        #endregion

        #region 单号生成

        /// <summary>
        /// 单号生成处理线程锁
        /// </summary>
        private static object LOCKTEMPSHEETNO = new object();
        /// <summary>
        /// 单号生成处理线程锁，用于获取sheet_no
        /// </summary>
        private static object LOCKSHEETNO = new object();
        /// <summary>
        /// 单号生成处理线程锁
        /// </summary>
        private static object LOCKSALESHEETNO = new object();
        // 流程单号
        #region 流程单号

        /// <summary>
        /// 单号流水表的查询参数
        /// </summary>
        private static SqlParameter[] GetSheetFlowParameters(string sheetFlag, string branchNo)
        {
            // A fresh array is built for every command because a SqlParameter object can belong to
            // only one command's parameter collection at a time.
            return new SqlParameter[]
            {
                new SqlParameter("@sheet_id", sheetFlag ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty)
            };
        }

        /// <summary>
        /// 获取单据号「t_sys_sheetno_flow」
        /// </summary>
        /// <param name="sheetFlag">单据标识「前两位」</param>
        /// <param name="masterTableName">主表名称，用于检查单号是否重复</param>
        /// <param name="branchNo">机构（门店）编号</param>
        /// <returns>返回当前表的最新单号</returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {
            // Numbers have the form flag + branch + yyMMdd + 4-digit serial. The lock orders
            // callers inside this process only, so the counter row is read and written without
            // interleaving among them.
            lock (LOCKSHEETNO)
            {
                string strNo = string.Empty;
                int nNo = 1;
                StringBuilder strSql = new StringBuilder();
                // An empty sheetFlag skips all database work and returns an empty string.
                if (sheetFlag != "")
                {
                    strSql.Append(" SELECT sheet_value ");
                    strSql.Append(" FROM t_sys_sheetno_flow    ");
                    strSql.Append(" WHERE sheet_id =@sheet_id ");
                    strSql.Append(" and branch_no=@branch_no ");
                    // No counter row yet: one is inserted with sheet_value '1' and today's time,
                    // and serial 0001 is issued without checking the master table.
                    if (DBHelper.GetSingle(strSql.ToString(), GetSheetFlowParameters(sheetFlag, branchNo)) == null)
                    {
                        string sqlInsert = "insert into t_sys_sheetno_flow(sheet_id,branch_no,sheet_value,temp_value,last_time)";
                        sqlInsert += "values(@sheet_id,@branch_no,'1','0',getdate())";
                        DBHelper.GetSingle(sqlInsert.ToString(), GetSheetFlowParameters(sheetFlag, branchNo));
                        // Example: flag "PI", branch "0001" and today's yyMMdd yield "PI0001" +
                        // yyMMdd + "0001".
                        strNo = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + "0001";
                    }
                    else
                    {
                        // The select runs a second time to read the stored value itself.
                        string value = DBHelper.GetSingle(strSql.ToString(), GetSheetFlowParameters(sheetFlag, branchNo)).ToString();
                        string sql = string.Empty;
                        DateTime nowTime = DateTime.Now;
                        string nowDate = nowTime.ToString("yyyy-MM-dd");
                        string sqlSelDate = "SELECT convert(char(10),last_time,121) FROM t_sys_sheetno_flow  WHERE sheet_id =@sheet_id and branch_no=@branch_no";
                        // last_time is cut to yyyy-mm-dd (style 121, 10 characters) so it can be
                        // compared with the client's date string in the same format.
                        string lastDate = DBHelper.GetSingle(sqlSelDate, GetSheetFlowParameters(sheetFlag, branchNo)).ToString();
                        //同一天+1
                        if (nowDate == lastDate)
                        {
                            // sheet_value holds the last number issued today. int.Parse throws if
                            // it is not numeric, and a stored 0 is handled as 1, so the next
                            // number is 2.
                            nNo = int.Parse(value);
                            if (nNo == 0)//单号不会为0
                            {
                                nNo = 1;
                            }
                            // Increments up to 9999. Example: 41 becomes 42 and suffix "0042";
                            // 9999 wraps to 1, so the next suffix repeats "0001".
                            if (nNo < 9999)
                            {
                                sql = "Update t_sys_sheetno_flow set sheet_value = " + (nNo + 1).ToString() + ",last_time=getdate()  WHERE sheet_id =@sheet_id and branch_no=@branch_no";
                                value = (nNo + 1).ToString();
                            }
                            else
                            {
                                sql = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id =@sheet_id and branch_no=@branch_no";
                                value = "1";
                            }
                            // PadLeft keeps the serial at four digits, which lets string order in
                            // the max() query below match numeric order.
                            strNo = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + value.PadLeft(4, '0');

                        }
                        else
                        {
                            // 从主表获取最大日期的单号
                            string tableName = masterTableName;
                            // On a new day, the master table is checked for numbers already
                            // carrying today's prefix. PS sheets keep it in plan_no, PT numbers
                            // live in t_rm_saleflow.flow_no, and everything else in
                            // masterTableName.sheet_no.
                            string fileName = "sheet_no";
                            if (sheetFlag == "PS")
                            {
                                fileName = "plan_no";
                            }
                            else if (sheetFlag == "PT")
                            {
                                tableName = "t_rm_saleflow";
                                fileName = "flow_no";
                            }
                            //计算单号重复的情况
                            strNo = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + "0001";
                            // Only the candidate ...0001 is looked up; if it is free the counter
                            // restarts at 1.
                            string sheetNum = "select count(1) from " + tableName + " where " + fileName + "=@sheet_no";
                            if (SIString.TryInt(DBHelper.GetSingle(sheetNum, new SqlParameter[] { new SqlParameter("@sheet_no", strNo) })) > 0)
                            {
                                // The candidate exists, so the highest number with today's prefix
                                // is taken. Example: a maximum ending in 0007 gives serial 8,
                                // number ...0008, and a stored counter of 8.
                                string sql1 = "select max(" + fileName + ") from " + tableName + " where " + fileName + " like @sheet_prefix";
                                string sheetNo = DBHelper.GetSingle(sql1, new SqlParameter[] { new SqlParameter("@sheet_prefix", sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + "%") }).ToString().Trim();
                                // The serial is whatever follows the flag+branch+date prefix,
                                // parsed as an integer.
                                nNo = int.Parse(sheetNo.Substring((sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd")).Length)) + 1;
                                strNo = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + nNo.ToString().PadLeft(4, '0');
                                sql = "Update t_sys_sheetno_flow set sheet_value = '" + nNo + "',last_time=getdate() WHERE sheet_id =@sheet_id and branch_no=@branch_no";
                            }
                            else
                                sql = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id =@sheet_id and branch_no=@branch_no";
                        }
                        // The counter update runs inside the lock after the number is built, so
                        // the next caller in this process sees the new value.
                        DBHelper.ExecuteSql(sql, GetSheetFlowParameters(sheetFlag, branchNo));
                    }
                }
                return strNo;
            }
        }
        #endregion


        // 临时单号生成
        #region 临时单号生成

        /// <summary>
        /// 获取业务员单次折扣
        /// </summary>
        /// <param name="operID">业务员ID</param>
        /// <returns>业务员折扣</returns>
        public static decimal GetSavRate(string operID)
        {
            // Reads save_discount for one operator; when GetSingle returns null (no row), 0 is
            // returned.
            string sql = "select save_discount from t_sys_operator where oper_id=@oper_id ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@oper_id", operID ?? string.Empty) };
            object obj = DBHelper.GetSingle(sql, parameters);
            if (obj != null)
            {
                return Convert.ToDecimal(obj);
            }
            return 0;
        }

        #endregion
        #endregion

        /// <summary>
        /// 数据权限的SQL
        /// </summary>
        /// <param name="branchTable">如果为空则不生成机构的过滤条件</param>
        /// <param name="clsTable">如果为空则不生成商品类别的过滤条件</param>
        /// <param name="brandTable">如果为空则不生成商品品牌的过滤条件</param>
        /// <returns></returns>
        public static string GetGrantSQL(string branchTable,string clsTable,string brandTable,string dataGrantBranch,string dataGrantType,
            string itemClsDataGrant, string itemBrandDataGrant)
        {
            // Builds " AND ..." fragments for a query that already has a WHERE. Passing an empty
            // table alias turns off that part of the filter.
            StringBuilder strDataRight = new StringBuilder();
            if (!string.IsNullOrEmpty(branchTable)&&!string.IsNullOrEmpty(dataGrantBranch))
            {
                // branch_no is written as a quoted literal, for example " AND (a.branch_no =
                // 'X01')" for alias a and branch X01.
                strDataRight.AppendFormat(" AND ({0}.branch_no = '{1}')  ", branchTable, dataGrantBranch);
            }
            //数据权限类型：0=商品类别，1=商品品牌，如果为0且商品类别不为空
            if (!string.IsNullOrEmpty(clsTable) && dataGrantType.Equals("0"))//商品类别
            {
                if (!string.IsNullOrEmpty(itemClsDataGrant))
                {
                    // Type "0" filters on the first two characters of item_clsno. The grant string
                    // goes inside IN(...) as given, so it must already be a list of quoted codes
                    // such as "'01','02'".
                    strDataRight.AppendFormat(" AND ( left({0}.item_clsno,2) IN({1}) ) ", clsTable, itemClsDataGrant);
                }
            }
            else
            if (!string.IsNullOrEmpty(brandTable) && dataGrantType.Equals("1"))//品牌
            {
                if (!string.IsNullOrEmpty(itemBrandDataGrant))
                {
                    // Type "1" filters on item_brand with the same raw list form. Class and brand
                    // are exclusive, because they sit in an if/else on dataGrantType.
                    strDataRight.AppendFormat(" AND ( {0}.item_brand IN({1}) )", brandTable, itemBrandDataGrant);
                }
            }
            return strDataRight.ToString();
        }




        #region 更新用到的方法
        /// <summary>
        /// 返回要更新文件的 SqlDataReader 
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>文件SqlDataReader</returns>
        public static SqlDataReader GetBlobReader(string fileName)
        {
            // The file name is put in the text with each single quote doubled, which keeps it one
            // SQL string literal.
            string sql = string.Format("select version,filename,filesize,filebody from sys_verfile where is_branch_file='1' and filename='{0}' ", (fileName ?? string.Empty).Replace("'", "''"));

            // A SqlDataReader stays tied to its connection until closed, so the caller must
            // dispose it.
            return DBHelper.GetBlobReader(sql);
        }

        /// <summary>
        /// 返回要更新的文件列表
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>文件列表</returns>
        public static DataTable GetUpdateZipFileName(string fileName,bool isEqual,string posid)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@posid", posid ?? string.Empty) };
            // Lists branch files except the named zip. A status row joins only for this POS when
            // its down_flag is not '1', so a file shows a flag other than '1' only when such a row
            // exists.
            return DBHelper.GetData(@"select version = a.version,filename = a.filename, down_flag=isnull(b.down_flag,'1')
                           from sys_verfile a left join t_sys_pos_downfile_status b
                            on a.filename = b.filename and b.posid=@posid and isnull(b.down_flag,'') <>'1'
                           where a.is_branch_file='1' and 
                           a.filename!='posupdate_zmbalv3.zip'", parameters);
        }


        /// <summary>
        /// 返回更新文件的版本
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>返回版本</returns>
        public static string GetPosUpdateVersion(string fileName)
        {
            // Version of one branch file by exact name, converted with SIString.TryStr.
            string sql = "select version from sys_verfile where is_branch_file='1' and filename=@filename ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@filename", fileName ?? string.Empty) };
            object result = DBHelper.GetSingle(sql, parameters);
            return SIString.TryStr(result);
        }

        /// <summary>
        /// 根据IP获取posid
        /// </summary>
        /// <param name="machineIp">IP地址</param>
        /// <returns>返回posid</returns>
        public static string GetMachinePosId(string machineIp)
        {
            // Looks up the POS id whose hostname column equals the given string.
            string sql = @"SELECT posid FROM t_sys_pos_status WHERE hostname=@hostname ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@hostname", machineIp ?? string.Empty) };
            object result = DBHelper.GetSingle(sql, parameters);

            return SIString.TryStr(result);
        }
        #endregion










        /// <summary>
        /// 获取商品的有效期
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        /// <returns>商品的有效期</returns>
        public static string GetItemValidDays(string itemNo)
        {
            // valid_days of the first matching item as trimmed text, or an empty string when the
            // item is missing.
            string sql = @" select B.valid_days from t_bd_item_info B where B.item_no=@item_no";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@item_no", itemNo ?? string.Empty) };

            DataTable dt = DBHelper.GetData(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["valid_days"].ToString().Trim();
            }
            return string.Empty;
        }

        #region 转货商品编号
        /// <summary>
        /// 返回转货商品编号。
        /// </summary>
        /// <param name="itemNo">商品编号。</param>
        /// <returns>返回该商品的转货商品编号，如果没有，则返回空字符串。</returns>
        public static string GetAutoItemNo(string itemNo)
        {
            // Follows t_bd_item_combsplit from the item to its comb_item_no and keeps that target
            // only if its combine_sta is '6', the value labelled 自动转货 in GetCombData's ItemType
            // list.
            string sql = @"select B.item_no from t_bd_item_combsplit A,t_bd_item_info B where A.item_no=@item_no and A.comb_item_no=B.item_no and B.combine_sta='6' ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@item_no", itemNo ?? string.Empty) };

            object result = DBHelper.GetSingle(sql, parameters);

            return SIString.TryStr(result);
        }
        /// <summary>
        /// 返回转货商品编号。
        /// </summary>
        /// <param name="itemNo">商品编号。</param>
        /// <param name="mainItemSaleFlag">主商品的销售标识「0正常,  1赠品}」</param>
        /// <returns></returns>
        public static string GetAutoItemNo(string itemNo,out string mainItemSaleFlag)
        {
            // The out value is set first so it is assigned on every path. An empty string means no
            // transfer item was found.
            mainItemSaleFlag = string.Empty;
            string sql = @"select B.item_no,B.sale_flag from t_bd_item_combsplit A,t_bd_item_info B where A.item_no=@item_no and A.comb_item_no=B.item_no and B.combine_sta='6' ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@item_no", itemNo ?? string.Empty) };

            DataTable dt = DBHelper.GetData(sql, parameters);
            if (dt !=null&&dt.Rows.Count>0)
            {
                // sale_flag is read from the joined t_bd_item_info row B, that is, from the item
                // reached through comb_item_no, not from the item passed in.
                mainItemSaleFlag = dt.Rows[0]["sale_flag"].ToString();
                return dt.Rows[0]["item_no"].ToString().Trim();
            }

            return string.Empty;
        }
        #endregion
        /// <summary>
        /// 返回供应商、商品的供应商等的下拉列表
        /// </summary>
        /// <param name="type">通过类型来获取下拉列表</param>
        /// <returns></returns>
        public static DataTable GetCombData(string type)
        {
            // Fixed value/text lists for drop-downs, built in memory. An unknown type returns a
            // table with no columns and no rows.
            DataTable returnDt = new DataTable();
            if (type.Equals("ItemType"))
            {
                returnDt.Columns.Add("value", typeof(int));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { 0, "普通商品" });
                returnDt.Rows.Add(new Object[] { 1, "捆绑商品" });
                returnDt.Rows.Add(new Object[] { 2, "制单拆分" });
                returnDt.Rows.Add(new Object[] { 3, "制单组合" });
                // The ItemType codes skip 4 and 5, so bound controls must not assume consecutive
                // values.
                returnDt.Rows.Add(new Object[] { 6, "自动转货" });
            }
            else if (type.Equals("PurStatus"))
            {
                returnDt.Columns.Add("value", typeof(int));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { 0, "停购" });
                returnDt.Rows.Add(new Object[] { 1, "正常" });
            }
            else if (type.Equals("PlanModel"))
            {
                returnDt.Columns.Add("value", typeof(string));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { "D", "折扣" });
                returnDt.Rows.Add(new Object[] { "P", "特价" });
                returnDt.Rows.Add(new Object[] { "F", "买满送" });
            }
            else if (type.Equals("PlanRange"))
            {
                returnDt.Columns.Add("value", typeof(string));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { "A", "全场" });
                returnDt.Rows.Add(new Object[] { "C", "类别" });
                returnDt.Rows.Add(new Object[] { "B", "品牌" });
                returnDt.Rows.Add(new Object[] { "I", "商品" });
            }
            else if (type.Equals("PlanItem"))
            {
                returnDt.Columns.Add("value", typeof(string));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { "DA", "买满多少金额打折" });
                returnDt.Rows.Add(new Object[] { "DD", "直接折扣" });
                returnDt.Rows.Add(new Object[] { "DQ", "件数折" });
                returnDt.Rows.Add(new Object[] { "FG", "买满N个数量商品送赠品" });
                returnDt.Rows.Add(new Object[] { "FI", "买满N元加M元送商品" });
                returnDt.Rows.Add(new Object[] { "FL", "买满N元送M元购物券" });
                returnDt.Rows.Add(new Object[] { "FR", "买满N元减M元" });
                returnDt.Rows.Add(new Object[] { "FS", "买满N元送M元" });
                returnDt.Rows.Add(new Object[] { "PE", "偶数特价" });
                returnDt.Rows.Add(new Object[] { "PG", "条件组合特价" });
                returnDt.Rows.Add(new Object[] { "PQ", "买满N个特价" });
                returnDt.Rows.Add(new Object[] { "PS", "直接特价" });
                returnDt.Rows.Add(new Object[] { "PT", "时段特价" });
            }
            else if (type.ToUpper().Equals("DOWNLOADTYPE"))
            {
                // This key and MEASUREFLAG are compared after ToUpper, so any letter case matches;
                // the four keys above must match exactly.
                returnDt.Columns.Add("value", typeof(int));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { 0, "商品" });
                returnDt.Rows.Add(new Object[] { 1, "供应商" });
                returnDt.Rows.Add(new Object[] { 2, "机构" });
            }
            else if (type.ToUpper().Equals("MEASUREFLAG"))
            {
                returnDt.Columns.Add("value", typeof(int));
                returnDt.Columns.Add("text", typeof(string));
                returnDt.Rows.Add(new Object[] { 0, "普通" });
                returnDt.Rows.Add(new Object[] { 1, "计重" });
                returnDt.Rows.Add(new Object[] { 2, "计数" });
            }
            return returnDt;
        }

        #region WCF配置
        /// <summary>
        /// 获取WCF配置地址
        /// </summary>
        public static string GetWcfAddress()
        {
            // Reads wcf_address with no branch filter and trims the value in C#; a missing row
            // gives what SIString.TryStr makes of the scalar, then trimmed.
            string sql = @"select sys_var_value from dbo.t_sys_system WHERE sys_var_id='wcf_address'";
            object result = DBHelper.GetSingle(sql);
            return SIString.TryStr(result).Trim();
        }
        /// <summary>
        /// 获取WCF是否启用标识
        /// </summary>
        public static bool GetWcfEnable()
        {
            //和原WCF的前端查询判断机制保持一致
            string sql = @"SELECT ISNULL(sys_var_value,'0') FROM dbo.t_sys_system WHERE sys_var_id='wcf_enable'";
            // ISNULL turns a stored NULL into '0'.
            object result = DBHelper.GetSingle(sql);
            // False for DBNull, null, an empty string, or "0" after trimming. Any other value,
            // such as "1" or "yes", enables it.
            if (object.Equals(result, DBNull.Value) || result == null || object.Equals(result, string.Empty) || SIString.TryStr(result).Trim().Equals("0"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// 获取供应商的经营方式
        /// </summary>
        /// <param name="suplyNo">供应商编号</param>
        /// <returns>经营方式</returns>
        public static string GetSuplySaleWay(string suplyNo)
        {
            try
            {
                // Reads the sale_way of the first matching supplier with supcust_flag 'S'.
                string strSql = "select top 1 sale_way from t_bd_supcust_info where supcust_no=@suplyNo and supcust_flag='S' ";
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@suplyNo", suplyNo) };
                object result = DBHelper.GetSingle(strSql, parameters);
                return SIString.TryStr(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 类别、品牌、供应商、商品编号绑定前判断是否存在
        /// </summary>
        /// <param name="judgeType">cls=类别;brand=品牌;sup=供应商;item=商品;itemApp=搭配商品；如果值为空，则传入相反的类型</param>
        /// <param name="judgeNo"></param>
        /// <param name="jugParent"></param>
        /// <returns></returns>
        public static bool JudgeClsBrandItem(string judgeType, string judgeNo, string jugParent)
        {
            // Picks an existence query by judgeType. Some types test judgeNo and others jugParent,
            // and a non-empty jugParent switches cls and brand to a test for child rows.
            string strSql = "";
            if (judgeType.Equals("cls"))
            {
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_item_cls where item_clsno=@judgeNo ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_item_cls where cls_parent=@jugParent ";
                }
            }
            else if (judgeType.Equals("brand"))
            {
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_item_brand where item_brandno=@judgeNo ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_item_brand where brand_parent=@jugParent ";
                }
            }
            else if (judgeType.Equals("item"))
            {
                // item and itemApp look the code up through jugParent, not judgeNo.
                strSql = "select top 1 1 from t_bd_item_info a where a.item_no=@jugParent ";
            }
            else if (judgeType.Equals("itemApp"))
            {
                strSql = "select top 1 1 from t_bd_appitem_info a where a.item_no=@jugParent ";
            }
            else if (judgeType.Equals("sup"))
            {
                strSql = "select top 1 1 from t_bd_supcust_info where supcust_flag='S' and supcust_no=@judgeNo ";
            }
            else if (judgeType.Equals("itemName"))
            {
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_name=@judgeNo ";
                }
                else
                {
                    // With jugParent set, the item itself is excluded, so renaming an item does
                    // not count its own current name as a clash; subno below works the same way.
                    strSql = "select top 1 1 from t_bd_appitem_info where item_name=@judgeNo and item_no!=@jugParent ";
                }
            }
            else if (judgeType.Equals("subno"))
            {
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_subno=@judgeNo ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_subno=@judgeNo and item_no!=@jugParent ";
                }
            }
            try
            {
                // Both parameters are always supplied, and a query that does not reference one
                // simply ignores it.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@judgeNo", judgeNo ?? string.Empty),
                    new SqlParameter("@jugParent", jugParent ?? string.Empty)
                };
                object result = DBHelper.GetSingle(strSql, parameters);
                // "select top 1 1" yields 1 when a row exists, so any positive result means it
                // exists.
                return SIString.TryInt(result) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region PLU
        /// <summary>
        /// 获取PLU编码
        /// </summary>
        /// <param name="itemno"></param>
        /// <returns></returns>
        public static string GetPLU(string itemno)
        {
            // Appends an EAN check digit to all-digit codes of length 7, 8, 12 or 13; any other
            // input comes back unchanged.
            int len = itemno.Length;
            if (len != 7 && len != 8 && len != 12 && len != 13)
                return itemno;
            try
            {
                // Only validates that the code is numeric. A FormatException or overflow reaches
                // the catch, which returns the input as it was.
                Convert.ToInt64(itemno);
                if (len > 8)
                    len = 12;
                else
                    len = 7;
                // 8- and 13-digit codes lose their last digit here, so an existing check digit is
                // recomputed rather than kept.
                itemno = itemno.Substring(0, len);
                int oddSum = 0;//奇数和
                int evenSum = 0;//偶数和
                int sum = 0;//总和
                // EAN-8 body: digits at positions 0, 2, 4 and 6 are weighted 3 and positions 1, 3
                // and 5 weight 1. For "1234567": 3×16 + 12 = 60.
                if (len == 7)
                {
                    //首位奇数
                    oddSum += 3 * int.Parse(itemno.Substring(0, 1));
                    for (int i = 1; i <= 3; i++)
                    {
                        oddSum += 3 * int.Parse(itemno.Substring(2 * i, 1));
                        evenSum += int.Parse(itemno.Substring(2 * i - 1, 1));
                    }
                }
                else //New EAN13 Code
                {
                    // EAN-13 body: odd positions are weighted 3 and even positions 1. For
                    // "123456789012": 3×22 + 26 = 92.
                    for (int i = 1; i <= 6; i++)
                    {
                        oddSum += 3 * int.Parse(itemno.Substring(2 * i - 1, 1));
                        evenSum += int.Parse(itemno.Substring(2 * i - 2, 1));
                    }
                }

                sum = oddSum + evenSum;
                // oddSum is reused for the check digit: 10 minus the last digit of the sum, with
                // 10 becoming 0. So 60 gives "12345670" and 92 gives "1234567890128".
                oddSum = 10 - int.Parse(sum.ToString().Substring(sum.ToString().Length - 1, 1));
                if (oddSum == 10)
                    itemno += "0";
                else
                    itemno += oddSum.ToString();
                return itemno;
            }
            catch
            {
                return itemno;
            }
        }
        #endregion

        #region 自动商品编号生成
        /// <summary>
        /// 生成自动商品编号
        /// </summary>
        /// <param name="strParamSet">参数</param>
        /// <param name="supNo">供应商编号</param>
        /// <param name="clsNo">类别</param>
        /// <param name="itemNo">商品内码</param>
        /// <param name="autoFlg">生成商品编号还是分销编号 itemno/subno</param>
        /// <returns></returns>
        public static string AutoItemNo(string strParamSet, string supNo, string clsNo, string itemNo, string autoFlg)
        {
            // strParamSet is a '/'-separated list. Part 0 picks the mode (gd, cls or hh), part 1
            // is mode-specific, part 3 is added to the counter, part 4 is the total length and
            // part 5 the PLU switch. Part 6 is read for gd/cls item numbers, so that case needs
            // seven parts.
            string strSql = string.Empty;
            // Parts 0, 3 and 4 are always indexed, so fewer than five parts throws
            // IndexOutOfRangeException.
            string[] strParams = strParamSet.Split('/');
            string strNum = strParams[0];
            string strItemNo = string.Empty;
            int PrefixLen = SIString.TryInt(strParams[3]);
            string iLen = strParams[4];
            string matSearch = string.Empty;

            // "itemno" uses counter series 1 and anything else series 2, so item codes and
            // distribution codes with the same prefix keep separate counters.
            int mege1 = (autoFlg == "itemno") ? 1 : 2;

            int serialNum = 1;
            object result = null;

            int prefixLen = 0;
            #region 判断要提取前面的多少位
            // gd: the prefix is part 1 as written; for item numbers the last N characters of supNo
            // are appended, with N from part 6, when supNo is long enough.
            if (strNum == "gd")//供应商
            {
                matSearch = strParams[1];
                if (autoFlg.Equals("itemno"))//grid自动修改时调用
                {
                    prefixLen = SIString.TryInt(strParams[6]);
                    if (prefixLen > 0 && supNo.Length >= prefixLen)
                    {
                        string supSuffix = supNo.Substring(supNo.Length - prefixLen, prefixLen);
                        matSearch += supSuffix;
                    }
                }
            }
            else if (strNum == "cls")//类别+供应商
            {
                // cls: the first p characters of clsNo (the whole clsNo if shorter), plus the same
                // supplier suffix for item numbers.
                int p = SIString.TryInt(strParams[1]);
                string clsSup = clsNo;
                if (clsNo.Length >= p)
                    clsSup = clsNo.Substring(0, p);
                matSearch = clsSup;
                if (autoFlg.Equals("itemno"))//grid自动修改时调用
                {
                    prefixLen = SIString.TryInt(strParams[6]);
                    if (prefixLen > 0 && supNo.Length >= prefixLen)
                    {
                        string supSuffix = supNo.Substring(supNo.Length - prefixLen, prefixLen);
                        matSearch += supSuffix;
                    }
                }
            }
            else if (strNum == "hh")
            {
                // hh: empty prefix, except that distribution codes take the last N characters of
                // itemNo, with N from part 1. Any other mode also leaves the prefix empty.
                matSearch = "";
                if (autoFlg.Equals("subno"))//grid自动修改时调用
                {
                    prefixLen = SIString.TryInt(strParams[1]);
                    if (prefixLen > 0 && itemNo.Length >= prefixLen)
                    {
                        string itemSuffix = itemNo.Substring(itemNo.Length - prefixLen, prefixLen);
                        matSearch = itemSuffix;
                    }
                }
            }

            #endregion

            // The counter row is keyed by the prefix (stored in item_clsno) and the series number.
            strSql = string.Format("SELECT num1 FROM t_bd_auto_subno WHERE item_clsno = @item_clsno AND auto_num={0} ", mege1);
            result = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("@item_clsno", matSearch) });
            if (result != null)
            {
                // The next serial is the stored num1 plus the amount SIString.TryInt returns for
                // PrefixLen with fallback 1.
                serialNum = SIString.TryInt(result) + SIString.TryInt(PrefixLen, 1);
                if (SIString.TryInt(iLen) >= matSearch.Length)
                {
                    // Padding fills up to the total length. Prefix "0105", length 8 and serial 42
                    // give "01050042". PadLeft never truncates, so a wider serial makes the code
                    // longer.
                    strItemNo = matSearch + serialNum.ToString().PadLeft(SIString.TryInt(iLen) - matSearch.Length, '0');
                }
                else
                {
                    strItemNo = matSearch;
                }

                // The counter is written before the uniqueness checks below, so each retry uses up
                // a number.
                strSql = string.Format("UPDATE t_bd_auto_subno SET num1={0} WHERE item_clsno = @item_clsno and auto_num={1} ", serialNum, mege1);
            }
            else
            {
                if (SIString.TryInt(iLen) >= matSearch.Length)
                {
                    strItemNo = matSearch + serialNum.ToString().PadLeft(SIString.TryInt(iLen) - matSearch.Length, '0');
                }
                else
                {
                    strItemNo = matSearch;
                }
                // First use of this prefix and series: serial 1 is issued and a counter row is
                // inserted.
                strSql = string.Format(" INSERT into t_bd_auto_subno (item_clsno,auto_num,num1) VALUES (@item_clsno,{0},{1})", mege1, serialNum);
            }

            //逻辑处理，是否向商品表插入数据（QPOS向商品编号和分销编号插）
            DBHelper.ExecuteSql(strSql.ToString(), new SqlParameter[] { new SqlParameter("@item_clsno", matSearch) });

            // {0} becomes an item_no or item_subno test depending on the series.
            strSql = "select top 1 1 from t_bd_item_info where 1=1 {0} ";
            string condiWhere = string.Empty;
            if (mege1 == 1)
                condiWhere = " and item_no=@item_no ";
            else
                condiWhere = " and item_subno=@item_no ";
            strSql = string.Format(strSql, condiWhere);
            result = DBHelper.GetSingle(strSql, new SqlParameter[] { new SqlParameter("@item_no", strItemNo) });
            // The code already exists, so the method calls itself; the counter has advanced, and
            // the recursive call runs all checks again on its new code.
            if (result != null && SIString.TryInt(result) > 0)
            {
                strItemNo = AutoItemNo(strParamSet, supNo, clsNo, itemNo, autoFlg);
            }

            //增加判断生成的商品编号也不能在条码表存在
            if (mege1 == 1)
            {
                // Item numbers must also not clash with any barcode in t_bd_item_barcode.
                strSql = "select top 1 1 from t_bd_item_barcode where item_barcode=@item_no ";
                result = DBHelper.GetSingle(strSql.ToString(), new SqlParameter[] { new SqlParameter("@item_no", strItemNo) });
                if (result != null && SIString.TryInt(result) > 0)
                {
                    strItemNo = AutoItemNo(strParamSet, supNo, clsNo, itemNo, autoFlg);
                }
            }

            // For item numbers with part 5 equal to 1, GetPLU appends a check digit, so a total
            // length of 7 or 12 yields 8 or 13 characters.
            if (autoFlg.Equals("itemno") && strParams != null && strParams.Length > 5 && SIString.TryInt(strParams[5]) == 1)//如果是生成条码 并且是根据plu规则生成则需要处理
            {
                strItemNo = EVMETOR.FOOD.DAL.Common.GCommonDal.GetPLU(strItemNo);
            }

            return strItemNo;
        }
        #endregion
    }
}
