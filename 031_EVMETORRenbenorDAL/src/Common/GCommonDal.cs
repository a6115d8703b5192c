/*
 * Supplies the database side of the program's screens: lookup tables for pickers and combo boxes,
 * sheet queries that feed one document type into another, system parameters, item prices, sheet
 * numbering and item code generation. Most query methods follow one path: a fixed SELECT, the
 * WHERE text and SqlParameter array from a ListParams, then DBHelper.GetData. Methods whose fixed
 * text already has a WHERE turn the caller's leading WHERE into AND. Values read through
 * GetSysParm switch filters on and off in several sheet queries. Sheet numbers and item codes come
 * from counter rows in t_sys_sheetno_flow and t_bd_auto_subno, which each call advances as well as
 * reads.
 */
using System;
using SqliteHelper = EVMETOR.FOOD.DalHelper.SqliteHelper;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using System.Windows.Forms;
using System.Data.SQLite;
using RecordType = System.Data.SqlDbType;

namespace EVMETOR.Renbenor.DAL.Common
{
    /// <summary>
    /// Holds no state besides three lock objects. The methods that touch the database go through
    /// DBHelper, except CheckTransferModeFirstLogin, which opens a SQLite file of its own. Some
    /// queries also read the login context from GVar.BranchNo and GVar.StockNo.
    /// </summary>
    public static class GCommonDal
    {
        #region 界面控制相关

        /// <summary>
        /// 获得性别画面数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSex()
        {
            // Built in memory rather than read from the database. Sex_Text and Sex_Value serve as
            // the display and value members, with 1 for male and 2 for female.
            DataTable dt = new DataTable();
            dt.Columns.Add("Sex_Text", typeof(string));
            dt.Columns.Add("Sex_Value", typeof(int));
            dt.Rows.Add(new object[] { "男", 1 });
            dt.Rows.Add(new object[] { "女", 2 });
            return dt;
        }
        #endregion

        #region 画面控件数据源相关
        /// <summary>
        /// 获得品牌画面数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBrand()
        {
            // No filter: every brand row comes back with all columns.
            string sql = "select * from t_bd_item_brand ";
            DataTable dt = DBHelper.GetData(sql);
            return dt;
        }

        /// <summary>
        /// 获取机构键值对表
        /// </summary>
        /// <param name="listParms">机构查询条件集合</param>
        /// <returns></returns>
        public static DataTable GetStockHashTable(ListParams listParms)
        {
            // Returns null, not an empty table, when the ListParams yields no WHERE text, so a
            // caller must check for null before binding. The null also means an empty filter never
            // loads the whole branch table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info ");

            // The clause and SqlParms must come from the same ListParams, because the parameter
            // names in the clause have to match the array passed alongside it.
            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取机构非库存店键值对表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBranchNoStockTable()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            // The {0} placeholder is filled with GVar.BranchNo below. Only trade type '5' branches
            // whose code starts with the login branch's three characters are returned; for
            // BranchNo 001 the test reads substring(branch_no,1,3)='001'.
            strSql.Append(" FROM t_bd_branch_info where trade_type='5' and substring(branch_no,1,3)='{0}'");

            return DBHelper.GetData(string.Format(strSql.ToString(), GVar.BranchNo));
        }

        /// <summary>
        /// 获取操作员键值对表
        /// </summary>
        /// <param name="listParms">操作员查询条件集合</param>
        /// <returns></returns>
        public static DataTable GetOperManHashTable(ListParams listParms)
        {
            // Same null-on-empty-filter rule as the branch lookup, applied to the operator table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_sys_operator ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取键值对表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="listParms">查询条件集合</param>
        /// <returns></returns>
        public static DataTable GetHashTable(string tableName, ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            // The table name is formatted straight into the text. Only the filter values travel as
            // SqlParameters.
            strSql.AppendFormat(" FROM {0} ", tableName);

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取键值对表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyColumn">键值键列</param>
        /// <param name="valueColumn">键值值列</param>
        /// <param name="listParms">查询条件集合</param>
        /// <returns></returns>
        public static DataTable GetHashTable(string tableName, string keyColumn, string valueColumn, ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // Selects just the key and value columns. For example, keyColumn code_id, valueColumn
            // code_name and table t_bd_base_code give "select code_id,code_name  FROM
            // t_bd_base_code " before the WHERE text is added.
            strSql.AppendFormat("select {0},{1} ", keyColumn, valueColumn);
            strSql.AppendFormat(" FROM {0} ", tableName);

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应供应商的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSupplySearchFormData(ListParams listParms)
        {
            // Reads the same table as GetCustomerSearchFormData and sets no supcust_flag of its
            // own, so the caller's WHERE text decides which kind of party is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_supcust_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                DataTable dt = DBHelper.GetData(strSql.ToString(), parameters);
                return dt;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获品类
        /// </summary>
        /// <returns></returns>
        public static DataTable GetClsSearchFormData(ListParams listParms)
        {
            // Item category search. Without a filter it returns null rather than the whole
            // category table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_cls ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应商品的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetItemSearchFormData(ListParams listParms)
        {
            // Item search on t_bd_item_info. An empty filter gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应营业员的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSaleManSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // For each salesman row, the correlated subquery finds the duty name in t_bd_base_code
            // under type 'ZW'. That name comes first as sale_dutyName, ahead of all t_rm_saleman
            // columns.
            strSql.Append("select (select code_name from t_bd_base_code where type_no='ZW' and code_id=t_rm_saleman.sale_duty)as sale_dutyName,* ");
            strSql.Append(" FROM t_rm_saleman ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// GetPosPayWaySearchFormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPosPayWaySearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_payment_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                // This AND only parses with the caller's WHERE in front of it, which the
                // empty-filter branch never reaches.
                strSql.Append(" and pay_flag='0' ");//pay_flag=0 Pos pay list
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// GetPosNoSavPayWaySearchFormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPosNoSavPayWaySearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_payment_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                // Adds the exclusion of the SAV pay way to the same pay_flag '0' filter.
                strSql.Append(" and pay_flag='0' and pay_way <> 'SAV'");//pay_flag=0 Pos pay No Sav list
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// GetPayWaySearchFormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPayWaySearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_payment_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                // The outer parentheses keep the OR inside the caller's conditions. A row passes
                // with pay_flag '2', or with pay_flag '3' only for the RMB way.
                strSql.Append(" and (pay_flag='2'");
                strSql.Append("  OR ( t_bd_payment_info.pay_flag = '3' AND t_bd_payment_info.pay_way = 'RMB' ))");  //包含总公司已删除的记录
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应商品的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetItemSubnoSearchFormData(ListParams listParms)
        {
            // Runs the same query as GetItemSearchFormData, so a sub-number picker gets every
            // column of t_bd_item_info and filters through its own WHERE text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_item_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取相关货位信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPlaceNoSearchFormData(ListParams listParms)
        {
            // Storage place search. An empty filter gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_place_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应单据的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTransNoSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * ");
            strSql.Append(" FROM t_sys_sheet_no ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                // Limits sheet types to a fixed set of sixteen codes. A sheet type whose code is
                // not in this list never appears in the result.
                strSql.Append(" and sheet_id in ('DI','DO','PI','SO','RI','CS','GI','IN','JO','MI','MO','MD','PD','PT','RO','SI')");
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取会员类型画面控件集合
        /// </summary>
        /// <returns></returns>
        public static Hashtable GetVipTypeHash()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_rm_vip_type ");

            // Runs without a filter, so every member type is loaded.
            DataTable dt = DBHelper.GetData(strSql.ToString());
            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                // Keys and values are trimmed. Hashtable.Add throws ArgumentException if two rows
                // trim to the same type_id.
                ht.Add(dr["type_id"].ToString().Trim(), dr["type_name"].ToString().Trim());
            }
            return ht;
        }

        /// <summary>
        /// 获相应往来单位的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCustomerSearchFormData(ListParams listParms)
        {
            // Customer search on t_bd_supcust_info. As with the supplier search, the kind of party
            // comes only from the caller's WHERE text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_supcust_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads t_bd_base_code with no type filter of its own, so the caller's WHERE text has to
        /// pick the area code type. An empty filter gives null.
        /// </summary>
        public static DataTable GetCustomerAreaSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_base_code ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应品牌的相关信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBrandNoSearchFormData(ListParams listParms)
        {
            // Also reads t_bd_base_code as a whole; the brand code type has to come from the
            // caller's WHERE text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_base_code ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取机构树的相关信息
        /// </summary>
        public static DataTable GetBranchSearchFormData(ListParams listParms)
        {
            // Branch tree source. An empty filter gives null, not every branch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// 获取全部库存店的相关信息
        /// </summary>
        public static DataTable GetALLStockSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info where len(branch_no)>3");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                // The fixed text already keeps branch codes longer than three characters, so the
                // caller's WHERE becomes AND. For example, "WHERE branch_no like @no" turns into
                // "AND branch_no like @no".
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获相应盘点单据的相关信息
        /// </summary>
        public static DataTable GetCheckNoSearchFormData(ListParams listParms)
        {
            // Unlike the lookups above, an empty filter does not return null. Both paths run the
            // query, and with no filter every check sheet comes back.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sheet_no, branch_no,oper_range, check_cls,oper_date,approve_flag,");
            // Maps oper_range to a display name. Any value other than '0', '1' or '2', NULL
            // included, gets the brand label.
            strSql.Append("(case oper_range when '0' then '全场' when '1' then '单品' when '2' then '类别' else '品牌' end ) as oper_range_name,");
            // check_cls_name carries the raw check_cls value under a second name; no lookup is
            // done.
            strSql.Append("check_cls as check_cls_name");
            strSql.Append(" from t_im_check_init ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获相应盘点单据的相关信息
        /// </summary>
        public static DataTable GetCheckNoAppSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sheet_no, branch_no,oper_range, check_cls,oper_date,approve_flag,");
            strSql.Append("(case oper_range when '0' then '全场' when '1' then '单品' when '2' then '类别' else '品牌' end ) as oper_range_name,");
            strSql.Append("check_cls as check_cls_name");
            strSql.Append(" from t_im_check_init ");
            // Same columns as GetCheckNoSearchFormData, limited to sheets whose approve_flag is
            // '0'. The caller's filter is joined with AND, and with no filter every unapproved
            // sheet is listed.
            strSql.Append(" where  approve_flag ='0'");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        //检查记录录入点击右键删除单据
        public static DataTable GetCRSelectYPSheetNO(ListParams listParms)
        {
            // Lists unapproved check record sheets. With no filter the else branch appends the
            // empty text, and all such sheets are returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"  SELECT sheet_no, branch_no, oper_id,oper_date  FROM t_im_checkrecord_master 
                                WHERE (approve_flag = '0') 
                                ");

            string whereSentense = listParms.GetWhereSentence();
            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            SqlParameter[] parameters = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 采购单查询
        /// </summary>
        /// <returns></returns>
        public static DataTable GetQBSelectYPSheetNO(ListParams listParms)
        {
            // A gift sheet is listed when it is approved, has trans type 'QS', has an order_status
            // other than '1' and '3' (NULL included), and its number is not the voucher_no of any
            // approved gift sheet. sheet_status shows the called label for '1' and the not-called
            // label otherwise.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"   SELECT sheet_status = ( CASE order_status
                     WHEN '1' THEN '已调用'
                     ELSE '未调用'
                   END ) ,
        sheet_no ,
        cust_no ,
        ( SELECT    sup_name
          FROM      t_bd_supcust_info
          WHERE     supcust_no = t_rm_gift_sheet_master.cust_no
        ) AS sup_name ,
        oper_date ,
        oper_id ,
        memo
 FROM   t_rm_gift_sheet_master
 WHERE  ( approve_flag = '1' )
        AND ( trans_no = 'QS' )
        AND ( ( order_status <> '1'
                AND order_status <> '3'
              )
              OR order_status IS NULL
            ) 
         and sheet_no  not IN
        (select voucher_no from t_rm_gift_sheet_master where approve_flag = '1' AND voucher_no IS NOT NULL AND voucher_no<>'' )
                                ");

            string whereSentense = listParms.GetWhereSentence();
            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            SqlParameter[] parameters = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        public static DataTable GetVipListSearchFormData(string value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"SELECT  t_rm_vip_info.card_id ,t_rm_vip_info.vip_name ,t_rm_vip_info.vip_start_date ,t_rm_vip_info.vip_end_date , t_rm_vip_info.consum_amt ,t_rm_vip_info.consum_count ,t_rm_vip_info.residual_amt,t_rm_vip_info.card_no ");
            strSql.Append(" FROM t_rm_vip_info,t_rm_vip_type ");
            // Joins member to type, keeping only types whose saving_flag is '1' and cards whose
            // status is '0'.
            strSql.Append(" WHERE (t_rm_vip_info.card_type = t_rm_vip_type.type_id) and (t_rm_vip_type.saving_flag = '1') and t_rm_vip_info.card_status = '0' ");
            // Prefix search on either card id or card number. A null value is sent as the empty
            // string, so the pattern becomes '%' and every qualifying card matches.
            strSql.Append(" and (card_id like @value + '%' or card_no like @value + '%') ");

            SqlParameter[] parameters = { new SqlParameter("@value", value ?? string.Empty) };
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        public static DataTable GetPOListForPISearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // An approved PO or YX order is offered while its order_status is neither '2' nor '3'
            // (or is NULL) and its valid date has not passed. Style 112 renders dates as yyyymmdd,
            // so the comparison is by calendar day: an order valid until today is still listed at
            // any time today.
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

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            // With no filter the query runs without the parameter array.
            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// Offers approved SS sheets whose order_status is not '2' or '3', or is NULL. Each row
        /// looks up the supplier name and the first operator whose id matches order_man.
        /// </summary>
        public static DataTable GetSSListForSOSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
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

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            return DBHelper.GetData(strSql.ToString());
        }


        /// <summary>
        /// Same pattern as the SS query, applied to approved CH sheets in t_shd_sheet_master.
        /// </summary>
        public static DataTable GetCHSelectCH(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"SELECT order_status=(CASE order_status  WHEN '2' then '全部销售'  WHEN '1' then '部分销售'   ELSE '未销售'   END ),  
	                               sheet_no, 
	                               supcust_no,sup_name=(select sup_name from t_bd_supcust_info where supcust_no=t_shd_sheet_master.supcust_no ),
	                               order_man, 
	                               oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_shd_sheet_master.order_man),
	                               oper_date, 
	                               oper_id, 
	                               valid_date   
                            FROM   t_shd_sheet_master  
                            WHERE (approve_flag = '1') 
	                              and (trans_no = 'CH') 
                                  and ((order_status<>'2' and order_status<>'3') or order_status is null) 
	                               
	                               ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            return DBHelper.GetData(strSql.ToString());
        }


        /// <summary>
        /// Gets the order man's name through dbo.fn_get_oper_name. Under SQL comparison rules
        /// order_status&lt;&gt;'2' is not true for NULL, so sheets with no order status drop out
        /// here, unlike the sibling queries that add "or order_status is null".
        /// </summary>
        public static DataTable GetSOListForSSSearchFormData(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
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
	                              and  order_status<>'2' 
	                               ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                whereSentense = whereSentense.Replace("WHERE", "AND");
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            return DBHelper.GetData(strSql.ToString());
        }

        /// <summary>
        /// 获取操作员信息
        /// </summary>
        public static DataTable GetOpertorSearchFormData(ListParams listParms)
        {
            // Operator search. An empty filter gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_sys_operator ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense);
                return DBHelper.GetData(strSql.ToString(), parameters);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取 区域调拨
        ///     dm_newbranch_method 与 AO调出机构必须属于dm_newbranch选择的机构 
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToAO(ListParams listParms)
        {
            // The fixed text keeps branches whose code has at most three characters, so the
            // caller's WHERE is joined as AND. With no filter all such branches are returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  FROM t_bd_branch_info where len(branch_no)<=3 ");
            string whereSentense = listParms.GetWhereSentence();

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            SqlParameter[] parameters = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), parameters);

        }


        public static DataTable GetBranchListToDY(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // "where 1=1" gives the caller's conditions something to join with AND. With no filter
            // every branch is returned.
            strSql.Append("select *  FROM t_bd_branch_info where 1=1 ");

            string whereSentense = listParms.GetWhereSentence();

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            SqlParameter[] parameters = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), parameters);


        }
        /// <summary>
        /// 获取 商品调拨
        ///     dm_newbranch_method 与 DO调出机构必须属于dm_newbranch选择的机构 
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToDO(ListParams listParms)
        {

            // Same three-character branch limit as the AO list.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  FROM t_bd_branch_info where len(branch_no)<=3 ");

            string whereSentense = listParms.GetWhereSentence();

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            SqlParameter[] parameters = listParms.SqlParms;
            return DBHelper.GetData(strSql.ToString(), parameters);


        }

        public static DataTable GetDISelectDOSheetNO(ListParams listParms, string AreaNo)
        {
            // When branch 000's dm_import_once is '1', a DO sheet whose number already appears as
            // a voucher_no longer than two characters is hidden, so each sheet can be pulled in
            // once.
            bool isDMImportOnce = SIString.TryStr(GetSysParm("000", "dm_import_once", "0")) == "1";

            StringBuilder strSql = new StringBuilder();
            #region 调出单及门店调拨单
            strSql.Append(@" select t_im_sheet_master.*, ");
            strSql.Append(@"( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,");
            strSql.Append(@"( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name ");
            // A non-empty AreaNo joins t_bd_branch_info and keeps sheets whose sending branch has
            // that branch_clsno. A null AreaNo also takes this path, and QuoteLiteral turns it
            // into a comparison with an empty class.
            if (AreaNo != "")
            {
                strSql.Append("  from t_im_sheet_master,t_bd_branch_info where  approve_flag=1 and trans_no='DO' and isnull(md_flag,'0')='0'");
                strSql.AppendFormat(" and t_im_sheet_master.branch_no = t_bd_branch_info.branch_no and t_bd_branch_info.branch_clsno = '{0}'", QuoteLiteral(AreaNo));
            }
            else
            {
                strSql.Append("  from t_im_sheet_master where  approve_flag=1 and trans_no='DO' and isnull(md_flag,'0')='0'");
            }
            // Drops sheets whose in_flag is '2' and sheets whose voucher_no starts with MM.
            strSql.Append(" and (in_flag<>'2' or in_flag is null) and left(ISNULL(voucher_no,''),2)!='MM' ");

            if (isDMImportOnce)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where len(voucher_no) >2 ) ");
            }

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            // The second half adds MM sheets with db_no '-' whose in_flag is not '2'. UNION needs
            // matching columns, which both halves have because each selects t_im_sheet_master.*
            // plus the same five lookups. UNION also removes rows that are identical in both
            // halves.
            strSql.AppendLine(" union ");
            strSql.AppendLine(@" select t_im_sheet_master.*, ");
            strSql.Append(@"( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,");
            strSql.Append(@"( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,");
            strSql.Append(@"( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name ");
            if (AreaNo != "")
            {
                strSql.Append("  from t_im_sheet_master,t_bd_branch_info  where  trans_no='MM' and (db_no='-') and isnull(in_flag,'0')<>'2' ");
                strSql.AppendFormat(" and t_im_sheet_master.branch_no = t_bd_branch_info.branch_no and t_bd_branch_info.branch_clsno = '{0}'", QuoteLiteral(AreaNo));
            }
            else
            {
                strSql.Append("  from t_im_sheet_master  where  trans_no='MM' and (db_no='-') and isnull(in_flag,'0')<>'2'");
            }

            // The caller's filter is appended to the second half too. Its parameter names appear
            // twice in the text but are bound once from the single parameters array.
            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            #endregion

            return DBHelper.GetData(strSql.ToString(), parameters);

        }

        public static DataTable GetDOSelectAPSheetNO(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // dy_import_once, not dm_import_once, decides here whether AP sheets already used as a
            // voucher are hidden.
            bool imported = SIString.TryStr(GetSysParm("000", "dy_import_once", "0")) == "1";
            // Lists AP sheets whose other_appr_flag is '0', '1' or '2' and whose branch code
            // starts with GVar.BranchNo. The branch prefix is formatted into the text.
            strSql.AppendFormat(@" select t_im_sheet_master.*, 
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                    ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                    ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                    from t_im_sheet_master
                    where  other_appr_flag IN ( '0','1', '2' )  and trans_no in ('AP') 
                           and LEFT(branch_no, 3) = '{0}'  ", GVar.BranchNo);
            if (imported)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where len(voucher_no) >2 ) ");
            }

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取 商品调拨 从进货单退单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectPISheetNO(ListParams listParms)
        {
            // quit_oneoff set to '1' hides PI sheets already named as the voucher_no of an RO
            // sheet. The raw parameter string is compared directly with "1".
            bool quitOneoff = GetSysParm("000", "quit_oneoff", "0") == "1";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select t_pm_sheet_master.*,");
            strSql.Append("(select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_pm_sheet_master.branch_no) as branch_name,");
            strSql.Append("(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.oper_id) as oper_name,");
            strSql.Append("(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.order_man) as order_name,");
            strSql.Append("(select oper_name from t_sys_operator where t_sys_operator.oper_id = t_pm_sheet_master.confirm_man) as confirm_name ");
            strSql.Append(" from t_pm_sheet_master where approve_flag='1' and trans_no = 'PI' ");
            // Whatever quit_oneoff says, a PI named as the voucher of any approved inventory sheet
            // is always left out.
            strSql.Append(" and sheet_no not IN(SELECT voucher_no  FROM dbo.t_im_sheet_master WHERE approve_flag=1 AND ISNULL(voucher_no,'')<>'') ");
            if (quitOneoff)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_pm_sheet_master where trans_no='RO' and isnull(voucher_no,'')!='') ");
            }

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }
        public static DataTable GetDOSelectDYSheetNO(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            bool imported = SIString.TryStr(GetSysParm("000", "dy_import_once", "0")) == "1";
            //根据资料需要的处理 21-01-18 日考虑当日和次日送货的情况
            //故valid_date > GETDATE() 时应为 DATEADD(dd,1, valid_date) > GETDATE() 
            DateTime getdate = DateTime.Now;
            string dateAfter = getdate.AddDays(1).ToShortDateString();
            // Lists approved DY sheets whose order_status is not '2' or '5', that were not sent
            // from GVar.StockNo, and whose destination code starts with GVar.BranchNo. Both GVar
            // values are formatted into the text.
            strSql.AppendFormat(@" select t_pm_sheet_master.*, 
                    ( select branch_name from t_bd_branch_info where branch_no = t_pm_sheet_master.branch_no ) as branch_name,
                    ( select branch_name from t_bd_branch_info where branch_no = t_pm_sheet_master.d_branch_no ) as d_branch_name,
                    ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.oper_id ) as oper_name,
                    ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.order_man ) as order_name,
                    ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.confirm_man ) as confirm_name
                    from t_pm_sheet_master
                    where approve_flag = '1' and  trans_no in ('DY') 
                    AND ( order_status <> '2'
                          OR order_status IS NULL
                        )
                    AND ( order_status <> '5'
                          OR order_status IS NULL
                        )
                    AND ( branch_no <> '{0}' )
                    AND ( LEFT(d_branch_no, 3) = '{1}' AND DATEADD(dd,1, valid_date) > GETDATE())", GVar.StockNo, GVar.BranchNo);
            // dy_import_once set to '1' hides DY sheets already used as an inventory sheet's
            // voucher.
            if (imported)
            {
                strSql.Append(" and sheet_no not in (select voucher_no from t_im_sheet_master where len(voucher_no) >2 ) ");
            }
            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取已调用收货单查询
        /// </summary>
        /// <returns></returns>
        public static DataTable GetRptSelectDYDheetN0(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();


            // Report of approved DY sheets whose branch starts with GVar.BranchNo. The appended %
            // turns the value into a prefix pattern such as '001%'.
            strSql.AppendFormat(@" select t_pm_sheet_master.*,
                                   ( select branch_name from t_bd_branch_info where branch_no = t_pm_sheet_master.branch_no ) as branch_name,
                                   ( select branch_name from t_bd_branch_info where branch_no = t_pm_sheet_master.d_branch_no ) as d_branch_name,
                                   ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.oper_id ) as oper_name,
                                   ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.order_man ) as order_name,
                                   ( select oper_name from t_sys_operator where oper_id = t_pm_sheet_master.confirm_man ) as confirm_name
                                from t_pm_sheet_master where ( approve_flag = '1' )
                             AND trans_no IN ( 'DY' ) and branch_no like '{0}'", GVar.BranchNo + "%");
            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            return DBHelper.GetData(strSql.ToString(), parameters);


        }
        /// <summary>
        /// 获取 进退补 退货单
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetROSelectDISheetNO(ListParams listParms)
        {
            // Order_Valid_Day sets a window of that many days on each side of now. With the
            // default of 30, the DI sheets shown were operated between 30 days ago and 30 days
            // ahead.
            int quitValidDay = SIString.TryInt(GetSysParm("000", "Order_Valid_Day", "30"));
            bool imported = SIString.TryStr(GetSysParm("000", "dm_import_once", "0")) == "1";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select t_im_sheet_master.*,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as branch_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                            from t_im_sheet_master 
                            where  (approve_flag = '1') 
                            and (trans_no = 'DI') ");
            // The ends are formatted as yyyy-MM-dd HH:mm:ss literals, so they carry the current
            // time of day rather than midnight.
            strSql.AppendFormat(" and oper_date between '{0}' and '{1}' ", DateTime.Now.AddDays(-quitValidDay).ToString("yyyy-MM-dd HH:mm:ss"),
                                                                           DateTime.Now.AddDays(quitValidDay).ToString("yyyy-MM-dd HH:mm:ss"));

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取 门店调拨
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetDOSelectMDSheetNO(ListParams listParms)
        {

            StringBuilder strSql = new StringBuilder();
            // Lists MM sheets with db_no '-' whose other_appr_flag is not '3'. A NULL
            // other_appr_flag fails the <> test and is also left out.
            strSql.Append(@" select t_im_sheet_master.*,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.branch_no ) as branch_name,
                            ( select branch_name from t_bd_branch_info where branch_no = t_im_sheet_master.d_branch_no ) as d_branch_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.oper_id ) as oper_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.order_man ) as order_name,
                            ( select oper_name from t_sys_operator where oper_id = t_im_sheet_master.confirm_man ) as confirm_name
                            from t_im_sheet_master 
                            where (trans_no = 'MM') and (db_no='-') and other_appr_flag <> '3'");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 获取个性化配置
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBaseCode(ListParams listParms)
        {
            StringBuilder strSql = new StringBuilder();
            // "where 1=1" lets the caller's filter join as AND. With no filter the whole code
            // table is returned.
            strSql.Append(" select * from t_bd_base_code where 1=1 ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取客户专用供应
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSaleWay(ListParams listParms)
        {

            StringBuilder strSql = new StringBuilder();
            // Same 1=1 pattern for t_bd_supcust_saleway.
            strSql.Append(" select * from t_bd_supcust_saleway where 1=1 ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }

            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取已下发的机构列表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSysDefaultParam(ListParams listParms)
        {

            StringBuilder strSql = new StringBuilder();
            // Counts parameter rows per branch for three-character branch codes other than '000',
            // with the branch name from dbo.fn_get_branch_name.
            strSql.Append(@" select count(1) as num ,dbo.fn_get_branch_name(branch_no) as branch_name,branch_no
                             from t_sys_system where branch_no <>'000' and len(ltrim(t_sys_system.branch_no)) = 3 ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            strSql.Append(" group by branch_no ");
            return DBHelper.GetData(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 获取已下发POS的机构列表
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSysDefaultPOSParam(ListParams listParms)
        {

            StringBuilder strSql = new StringBuilder();
            // Four-character ids in t_sys_system are matched to POS status rows by posid, and the
            // host name is returned as branch_name.
            strSql.Append(@"  select count(1) as num ,t_sys_pos_status.hostname as branch_name,t_sys_system.branch_no
                               from t_sys_system join t_sys_pos_status on(t_sys_pos_status.posid = t_sys_system.branch_no) 
                               where t_sys_system.branch_no <>'000'  and len(ltrim(t_sys_system.branch_no)) = 4 ");

            string whereSentense = listParms.GetWhereSentence();
            SqlParameter[] parameters = listParms.SqlParms;

            if (whereSentense.Length > 0)
            {
                strSql.Append(whereSentense.Replace("WHERE", "AND"));
            }
            else
            {
                strSql.Append(whereSentense);
            }
            // The GROUP BY is appended after the caller's filter, so that filter must end in plain
            // conditions with no grouping or ordering of its own.
            strSql.Append(" group by t_sys_pos_status.hostname,t_sys_system.branch_no ");
            return DBHelper.GetData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据会员起始日期获取日期类型的参考
        /// </summary>
        /// <param name="columName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DataTable GetVipSch(string columName, string value)
        {
            // columName goes into the select, filter and order unescaped. Selecting it twice gives
            // the caller a second copy named tempother. Only cards whose type has item_flag '1',
            // whose status is '0' and whose value in that column is not blank are listed.
            string sql = string.Format(@"select {0},{0} as tempother from t_rm_vip_info where isnull({0},'')!='' and card_type in (select type_id from t_rm_vip_type where item_flag='1') and card_status='0' ", columName);
            if (!string.IsNullOrEmpty(value))
            {
                // Columns whose name contains "date" are compared by day. Style 121 gives
                // yyyy-mm-dd hh:mi:ss.mmm, varchar(10) keeps the date part, and the cast back to
                // datetime compares it at midnight with @value.
                if (columName.Contains("date"))
                {
                    sql += string.Format(" and convert(datetime, convert(varchar(10),{0},121))=@value ", columName);
                }
                else
                {
                    // LIKE uses @value exactly as given, so the caller must add any wildcards.
                    sql += string.Format(" and {0} like @value ", columName);
                }
            }
            sql += string.Format(" order by {0} ", columName);
            // @value is always supplied, even when no condition refers to it.
            SqlParameter[] parameters = { new SqlParameter("@value", value ?? string.Empty) };
            return DBHelper.GetData(sql, parameters);
        }

        //根据当前连接查询关联MM单
        public static string GetSheetMMNo(string sheetNo)
        {
            string mmNo = string.Empty;
            // Follows a DI sheet's non-empty voucher_no to the MM sheets that carry the same
            // voucher_no.
            string sql = @"select sheet_no from t_im_sheet_master where trans_no='MM' and voucher_no in (select voucher_no from t_im_sheet_master where trans_no='DI' and ISNULL(voucher_no,'')<>''  and sheet_no=@sheet_no) ";
            SqlParameter[] parameters = { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) };
            DataTable dt = DBHelper.GetData(sql, parameters);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each number is followed by a comma, so two matches give "A,B," and none give
                    // the empty string. Callers have to strip the trailing comma.
                    mmNo += string.Format("{0},", dr[0].ToString());
                }
            }
            return mmNo;
        }

        public static DateTime GetServerTime()
        {
            DateTime retValue = DateTime.Now;
            // Reads GETDATE() from the server through any one row of sysobjects. "top 1" keeps the
            // result a single value.
            string sql = "SELECT top 1 GETDATE() FROM sysobjects ";
            object ret = DBHelper.GetSingle(sql);
            // The local clock is kept only when the value is DBNull. A null from GetSingle reaches
            // Convert.ToDateTime, which returns DateTime.MinValue for null.
            if (ret != DBNull.Value)
            {
                retValue = Convert.ToDateTime(ret);
            }
            return retValue;
        }
        #endregion

        #region 获取系统参数
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="hashTableWithDefaultValue"></param>
        /// <returns></returns>
        public static Hashtable GetSysParm(string branchNo, Hashtable hashTableWithDefaultValue)
        {
            // Builds a quoted, comma-separated IN list from the keys; keys a and b give 'a','b'.
            // The table needs at least one key, because the trailing-comma check reads the
            // builder's last character.
            StringBuilder defaultVar = new StringBuilder();
            foreach (string varId in hashTableWithDefaultValue.Keys)
            {
                defaultVar.AppendFormat("'{0}',", QuoteLiteral(varId));
            }
            if (defaultVar[defaultVar.Length - 1].ToString() == ",")
                defaultVar = defaultVar.Remove(defaultVar.Length - 1, 1);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select lower(sys_var_id) as sys_var_id,ltrim(rtrim(sys_var_value)) as sys_var_value  ");
            strSql.Append("from t_sys_system  ");
            strSql.AppendFormat(" where branch_no ='{0}' and sys_var_id in ({1})  ", QuoteLiteral(branchNo), defaultVar.ToString());
            // Branch and ids are escaped with QuoteLiteral and placed in the text. The SELECT
            // lowercases sys_var_id and trims the values.
            DataTable dtResult = DBHelper.GetData(strSql.ToString());
            try
            {
                string varId = string.Empty;
                foreach (DataRow drTemp in dtResult.Rows)
                {
                    varId = SIString.TryStr(drTemp["sys_var_id"]).Trim().ToLower();
                    foreach (string orgId in hashTableWithDefaultValue.Keys)
                    {
                        // A stored '0' for dy_order_valid_day is skipped, which leaves the
                        // caller's default in place.
                        if (varId == "dy_order_valid_day" && SIString.TryStr(drTemp["sys_var_value"]) == "0")
                        {
                            continue;
                        }
                        // Keys match case-insensitively. The break stops the Keys enumeration
                        // right after the value is changed through the indexer, which a Hashtable
                        // enumerator does not allow to continue. The scan then moves on to the
                        // next row.
                        if (SIString.TryStr(orgId).ToLower() == varId)
                        {
                            hashTableWithDefaultValue[orgId] = SIString.TryStr(drTemp["sys_var_value"]);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while copying values is caught and dropped. The table comes back with
                // whatever values were replaced before the error.
                string msg = ex.Message;
            }
            // Returns the caller's own Hashtable after changing it in place, not a copy.
            return hashTableWithDefaultValue;
        }

        /// <summary>
        /// 获取系统预设品类编码(供应商或自定义设置客户端)
        /// </summary>
        /// <param name="itemProCode"></param>
        /// <returns></returns>
        public static Hashtable GetProItemCode(string itemProCode)
        {
            string barnchID = "";
            Hashtable returnHashTable = new Hashtable();
            // Maps item_pro_code1 through item_pro_code6 to base code types s1 through s6. Any
            // other input leaves the type empty, and the query then looks for type_no ''.
            switch (itemProCode)
            {
                case "item_pro_code1":
                    barnchID = "s1";
                    break;
                case "item_pro_code2":
                    barnchID = "s2";
                    break;
                case "item_pro_code3":
                    barnchID = "s3";
                    break;
                case "item_pro_code4":
                    barnchID = "s4";
                    break;
                case "item_pro_code5":
                    barnchID = "s5";
                    break;
                case "item_pro_code6":
                    barnchID = "s6";
                    break;

            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT code_id,code_name FROM  t_bd_base_code  where type_no ='{0}'", barnchID);

            DataTable dtResult = DBHelper.GetData(strSql.ToString());

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                foreach (DataRow dr in dtResult.Rows)
                {
                    // Hashtable.Add throws if two rows carry the same code_id.
                    returnHashTable.Add(SIString.TryStr(dr["code_id"]), SIString.TryStr(dr["code_name"]));
                }
            }

            return returnHashTable;

        }


        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="varId">参数代码数组</param>
        /// <param name="defaultValue">默认值数组</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetSysParm(string branchNo, string[] varId, string[] defaultValue)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sys_var_id,ltrim(rtrim(sys_var_value)) as sys_var_value ");
            strSql.Append("  from t_sys_system ");
            strSql.Append(" where branch_no = @branch_no and sys_var_id in ({0}) ");
            // An empty id array, or one whose length differs from the defaults, throws before any
            // query runs.
            if (varId.Length <= 0)
            {
                throw new Exception("系统参数未配置！");
            }
            if (varId.Length != defaultValue.Length)
            {
                throw new Exception("系统参数和默认值数量不一致，请配置！");
            }
            string whereCondition = string.Empty;
            // Builds one placeholder per id. Three ids give
            // @sys_var_id_0,@sys_var_id_1,@sys_var_id_2 once the trailing comma is cut off.
            for (int i = 0; i < varId.Length; i++)
            {
                whereCondition += "@sys_var_id_" + i.ToString() + ",";
            }
            whereCondition = whereCondition.Substring(0, whereCondition.Length - 1);

            // The array has one slot beyond the ids for @branch_no. Ids are trimmed VarChar(20)
            // values, and the branch is a VarChar(6).
            SqlParameter[] parameters = new SqlParameter[varId.Length + 1];
            for (int i = 0; i < varId.Length; i++)
            {
                parameters[i] = new SqlParameter("@sys_var_id_" + i.ToString(), RecordType.VarChar, 20);
                parameters[i].Value = SIString.TryStr(varId[i]).Trim();
            }
            parameters[varId.Length] = new SqlParameter("@branch_no", RecordType.VarChar, 6);
            parameters[varId.Length].Value = SIString.TryStr(branchNo).Trim();

            DataTable dtResult = DBHelper.GetData(string.Format(strSql.ToString(), whereCondition), parameters);
            foreach (DataRow dr in dtResult.Rows)
            {
                result.Add(SIString.TryStr(dr["sys_var_id"]).Trim(), SIString.TryStr(dr["sys_var_value"]).Trim());
            }
            // Ids missing from the results get the default at the same position, so varId[i] pairs
            // with defaultValue[i]. A repeated id ends up with one entry, because ContainsKey
            // stops the second Add.
            for (int i = 0; i < varId.Length; i++)
            {
                if (!result.ContainsKey(SIString.TryStr(varId[i]).Trim()))
                {
                    result.Add(SIString.TryStr(varId[i]).Trim(), SIString.TryStr(defaultValue[i]).Trim());
                }
            }
            return result;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="varId">参数代码</param>
        /// <returns></returns>
        private static string GetSysParm(string branchNo, string varId)
        {
            // Returns the stored, trimmed value for one branch and id, or the empty string when
            // GetSingle yields null. The three-argument public overload turns that empty string
            // into its default.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ltrim(rtrim(sys_var_value))  ");
            strSql.Append("  from t_sys_system ");
            strSql.Append(" where branch_no = @branch_no and sys_var_id=@sys_var_id ");
            SqlParameter[] parameters = new SqlParameter[]{
            new SqlParameter("@sys_var_id", RecordType.VarChar, 30),
            new SqlParameter("@branch_no", RecordType.VarChar, 6)
            };
            parameters[0].Value = varId;
            parameters[1].Value = branchNo;

            object result = DBHelper.GetSingle(strSql.ToString(), parameters);

            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="varId">参数代码</param>
        /// <returns></returns>
        public static string GetSysParm(string varId)
        {
            // Looks for the id across all branches. When GetSingle yields null, the string "0" is
            // returned instead of an empty one.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ltrim(rtrim(sys_var_value)) from t_sys_system where sys_var_id=@sys_var_id ");
            SqlParameter[] parameters = { new SqlParameter("@sys_var_id", varId ?? string.Empty) };
            object result = DBHelper.GetSingle(strSql.ToString(), parameters);

            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="varId">参数代码</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetSysParm(string branchNo, string varId, string defaultValue)
        {
            // A missing value and a stored empty value both give defaultValue. For example,
            // GetSysParm("000", "quit_oneoff", "0") returns "0" when branch 000 has no such row.
            string result = GetSysParm(branchNo, varId);
            if (string.IsNullOrEmpty(result))
            {
                return defaultValue;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="varId">参数代码</param>
        /// <param name="varValue">参数值</param>
        /// <returns></returns>
        public static bool SetSysParm(string branchNo, string varId, string varValue)
        {
            try
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@sys_var_id", RecordType.VarChar, 20),
                    new SqlParameter("@sys_var_value", RecordType.VarChar, 80),
                    new SqlParameter("@sys_var_name", RecordType.VarChar, 40),
                    new SqlParameter("@branch_no", RecordType.VarChar, 6)};
                parameters[0].Value = varId;
                parameters[1].Value = varValue;
                parameters[2].Value = varId;
                parameters[3].Value = branchNo;
                // Inserts a row when branch and id are new, storing the id as sys_var_name as
                // well; otherwise only sys_var_value is updated.
                string sql = @" if not exists(SELECT sys_var_id FROM t_sys_system where branch_no = @branch_no and sys_var_id =@sys_var_id) 
                                        Insert into t_sys_system (sys_var_id, sys_var_value,sys_var_name,branch_no) values (@sys_var_id, @sys_var_value,@sys_var_id,@branch_no) 
                                   else
                                        Update t_sys_system set sys_var_value = @sys_var_value where sys_var_id = @sys_var_id and branch_no = @branch_no ";

                // Success means ExecuteSql reported at least one affected row.
                return DBHelper.ExecuteSql(sql, parameters) > 0;
            }
            catch (Exception ex)
            {
                // Errors reach the caller as exceptions.
                throw ex;
            }
        }

        #endregion

        #region 获取商品有效价格相关
        /// <summary>
        /// 获取商品变价 
        /// </summary>
        /// <param name="itemNo">商品信息</param>
        /// <param name="supcustNo">供应商信息</param>
        /// <param name="branch_no">机构信息</param>
        /// <returns></returns>
        public static decimal GetValidPrice(string itemNo, string supcustNo, string branch_no)
        {
            decimal retValue = 0;
            string sql = "";
            // The price rule lives in the database function fn_get_valid_price. Null arguments are
            // sent as empty strings.
            sql = "SELECT dbo.fn_get_valid_price(@item_no,@supcust_no,@branch_no) ";
            SqlParameter[] parameters = {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty),
                new SqlParameter("@branch_no", branch_no ?? string.Empty)};
            object ret = DBHelper.GetSingle(sql, parameters);
            // DBNull gives 0. A null from GetSingle gives 0 too, because Convert.ToDecimal returns
            // 0 for null.
            if (ret != DBNull.Value)
            {
                retValue = Convert.ToDecimal(ret);
            }
            return retValue;
        }

        /// <summary>
        /// 获取基本变价【供界门市配送价】
        /// </summary>
        /// <param name="itemNo">商品信息</param>
        /// <param name="supcustNo">供应商信息</param>
        /// <param name="branchNo">机构信息</param>
        /// <param name="wmPrice">重新定价</param>
        /// <returns></returns>
        public static decimal GetBasePrice(string itemNo, string supcustNo, string branchNo, string wmPrice)
        {
            decimal retValue = 0M;
            // Base price comes from fn_get_base_price with the same null-to-empty arguments.
            // DBNull or null gives 0.
            string sql = "SELECT dbo.fn_get_base_price(@item_no,@supcust_no,@branch_no,@wm_price) ";
            SqlParameter[] parameters = {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@wm_price", wmPrice ?? string.Empty)};
            object ret = DBHelper.GetSingle(sql, parameters);
            if (ret != DBNull.Value)
            {
                retValue = Convert.ToDecimal(ret);
            }
            return retValue;
        }

        /// <summary>
        /// 获得商品调拨配价
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <param name="toBranchNo">调入机构</param>
        /// <param name="fromBranchNo">调出机构</param>
        /// <param name="loginBranchNo">登录机构</param>
        /// <returns></returns>
        public static decimal GetSchemePrice(string itemNo, string toBranchNo, string fromBranchNo, string loginBranchNo)
        {
            decimal retValue = 0M;
            // The transfer price comes from fn_get_schema_price for an item moving from one branch
            // to another, as seen from the login branch. DBNull or null gives 0.
            string sql = "SELECT dbo.fn_get_schema_price(@item_no,@to_branch_no,@from_branch_no,@login_branch_no) ";
            SqlParameter[] parameters = {
                new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@to_branch_no", toBranchNo ?? string.Empty),
                new SqlParameter("@from_branch_no", fromBranchNo ?? string.Empty),
                new SqlParameter("@login_branch_no", loginBranchNo ?? string.Empty)};
            object ret = DBHelper.GetSingle(sql, parameters);
            if (ret != DBNull.Value)
            {
                retValue = Convert.ToDecimal(ret);
            }
            return retValue;
        }
        #endregion

        #region 列表控件相关

        /// <summary>
        /// 获取指定实体类对象中属性的值
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <param name="fieldName">属性名称</param>
        /// <returns></returns>
        public static string GetEntityFieldValue(this IEntity entity, string fieldName)
        {
            string tempValue = string.Empty;
            // Scans the public properties for an exact, case-sensitive name match. When nothing
            // matches, the empty string is returned.
            System.Type t = entity.GetType();
            System.Reflection.PropertyInfo[] info = t.GetProperties();
            foreach (System.Reflection.PropertyInfo v in info)
            {
                if (v.Name == fieldName)
                {
                    // The value is cast to string, so the property must be string-typed or the
                    // cast throws.
                    tempValue = (string)t.GetProperty(v.Name).GetValue(entity, null);
                    break;
                }
            }
            return tempValue;
        }

        /// <summary>
        /// 设置指定实体类对象中属性的值
        /// </summary>
        /// <param name="entity">实体类对象</param>
        /// <param name="fieldName">属性名称</param>
        /// <returns></returns>
        public static IEntity SetEntityFieldValue(this IEntity entity, string fieldName, string fieldValue)
        {
            string tempValue = string.Empty;
            System.Type t = entity.GetType();
            // Finds the property the same way as GetEntityFieldValue. An unknown name changes
            // nothing.
            System.Reflection.PropertyInfo[] info = t.GetProperties();
            foreach (System.Reflection.PropertyInfo v in info)
            {
                if (v.Name == fieldName)
                {
                    // SetValue with a string needs a property that accepts a string. The same
                    // entity is returned, so calls can be chained.
                    v.SetValue(entity, fieldValue, null);
                    break;
                }
            }
            return entity;
        }

        /// <summary>
        /// 获取数据模型，数据分页及排序后数据
        /// </summary>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public static DataTable GetPagingData(PagingDataModel dataModel, string sql, SqlParameter[] parameters)
        {
            int rowCount = 0;
            // Either loads the whole result ordered by OrderStr or loads one page. The page path
            // uses ColSortStr over OrderStr when a column sort is set.
            if (dataModel.GeAllData)
            {
                dataModel.ResultDt = DBHelper.GetAllDataTable(sql, null, parameters, dataModel.OrderStr, dataModel.DicSum, out rowCount);
            }
            else
            {
                string sort = dataModel.OrderStr;
                if (!string.IsNullOrEmpty(dataModel.ColSortStr))
                {
                    sort = dataModel.ColSortStr;
                }
                // Pages are numbered from 1. PageIndex 3 with PageSize 20 skips 40 rows and
                // returns the next 20.
                dataModel.ResultDt = DBHelper.GetPagingDataTable(sql, parameters, sort, (dataModel.PageIndex - 1) * dataModel.PageSize, dataModel.PageSize, dataModel.DicSum, out rowCount);
            }
            // RowCount is the total reported by DBHelper. ResultDt is both stored on the model and
            // returned.
            dataModel.RowCount = rowCount;
            return dataModel.ResultDt;
        }

        #endregion

        #region 单据号生成
        private static object LOCKTEMPSHEETNO = new object();
        /// <summary>
        /// Makes GetSheetNo's read and advance of a counter row happen one thread at a time within
        /// this process. It has no effect across processes sharing the database.
        /// </summary>
        private static object LOCKSHEETNO = new object();
        private static object LOCKSALESHEETNO = new object();
        /// <summary>
        /// 生成本地零售单号
        /// </summary>
        /// <param name="sheetFlag">类型</param>
        /// <param name="masterTableName">主表</param>
        /// <returns></returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {
            // A sheet number is sheetFlag + branchNo + yyMMdd + a four-digit counter, for example
            // PI, 001, today's date and 0008. The counter row in t_sys_sheetno_flow is advanced on
            // every call. An empty sheetFlag skips all work and returns the empty string.
            string tempChar = string.Empty;
            int tempInt = 1;
            lock (LOCKSHEETNO)
            {
                tempChar = string.Empty;
                tempInt = 1;
                StringBuilder strSql = new StringBuilder();
                if (sheetFlag != "")
                {
                    string sheetFlagText = QuoteLiteral(sheetFlag);
                    string branchNoText = QuoteLiteral(branchNo);
                    strSql.Append(@" SELECT sheet_value ");
                    strSql.Append(@" FROM t_sys_sheetno_flow    ");
                    strSql.Append(@" WHERE sheet_id ='" + sheetFlagText + "' ");
                    strSql.Append(@" and branch_no='" + branchNoText + "' ");
                    // No counter row yet: a row holding 1 is inserted and the first number, ending
                    // 0001, is returned.
                    if (DBHelper.GetSingle(strSql.ToString()) == null)
                    {
                        string sqlInsert = "insert into t_sys_sheetno_flow(sheet_id,branch_no,sheet_value,temp_value,last_time)";
                        sqlInsert += "values('" + sheetFlagText + "','" + branchNoText + "','1','0',getdate())";

                        // GetSingle runs the INSERT; its return value is not needed.
                        DBHelper.GetSingle(sqlInsert);
                        tempChar = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + "0001";
                    }
                    else
                    {
                        tempChar = DBHelper.GetSingle(strSql.ToString()).ToString();
                        string sqlUpdate = string.Empty;
                        // If the counter was last touched today, the stored value is the last
                        // number issued, and the next one is one higher.
                        if (DateTime.Now.ToString("yyyy-MM-dd") == DBHelper.GetSingle("SELECT convert(char(10),last_time,121) FROM t_sys_sheetno_flow  WHERE sheet_id ='" + sheetFlagText + "' and branch_no='" + branchNoText + "'").ToString())
                        {
                            tempInt = Int32.Parse(tempChar);
                            // A stored 0 counts as 1, so the next number ends 0002.
                            if (tempInt == 0)
                            {
                                tempInt = 1;
                            }
                            // Below 9999 the counter moves up by one: a stored 7 becomes 8 and the
                            // number ends 0008. At 9999 it restarts at 1 and the number ends 0001.
                            if (tempInt < 9999)
                            {
                                sqlUpdate = "Update t_sys_sheetno_flow set sheet_value = " + (tempInt + 1) + ",last_time=getdate()  WHERE sheet_id ='" + sheetFlagText + "'" + "and branch_no='" + branchNoText + "'";
                                tempChar = (tempInt + 1).ToString();
                            }
                            else
                            {
                                sqlUpdate = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id ='" + sheetFlagText + "'" + "and branch_no='" + branchNoText + "'";
                                tempChar = "1";
                            }
                            tempChar = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + tempChar.PadLeft(4, '0');
                            
                        }
                        else
                        {
                            string objMasterTable, objSql, objSheetNo, objTempColumnName;
                            objMasterTable = masterTableName;
                            // First call on a new day: the candidate ends 0001. If the master
                            // table already holds that number, the next number after today's
                            // highest one is used instead.
                            objSheetNo = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + "0001";
                            tempChar = objSheetNo;

                            objTempColumnName = "sheet_no";
                            // PS sheets keep their number in plan_no. PT numbers are checked
                            // against flow_no in t_rm_saleflow instead of the given master table.
                            if (sheetFlag == "PS")
                            {
                                objTempColumnName = "plan_no";
                            }
                            else if (sheetFlag == "PT")
                            {
                                objMasterTable = "t_rm_saleflow";
                                objTempColumnName = "flow_no";
                            }

                            objSql = "select count(1) from " + objMasterTable + " where " + objTempColumnName + "='" + QuoteLiteral(objSheetNo) + "'";
                            if (DBHelper.Exists(objSql))
                            {
                                string tempSql, tempSheetNo;
                                int tempValue;
                                tempSql = "select max(" + objTempColumnName + ") from " + objMasterTable + " where " + objTempColumnName + " like'" + sheetFlagText + branchNoText + DateTime.Now.ToString("yyMMdd") + "%'";
                                tempSheetNo = DBHelper.GetSingle(tempSql).ToString().Trim();
                                // The counter is the text after the fixed prefix. A highest number
                                // ending 0012 gives 13, and both the result and the stored counter
                                // become 13.
                                tempValue = Int32.Parse(tempSheetNo.Substring((sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd")).Length)) + 1;
                                tempChar = sheetFlag + branchNo + DateTime.Now.ToString("yyMMdd") + tempValue.ToString().PadLeft(4, '0');

                                sqlUpdate = "Update t_sys_sheetno_flow set sheet_value = '" + tempValue + "',last_time=getdate() WHERE sheet_id ='" + sheetFlagText + "'" + "and branch_no='" + branchNoText + "'";

                            }
                            else
                            {
                                // No clash: the counter restarts at 1 under today's date.
                                sqlUpdate = "Update t_sys_sheetno_flow set sheet_value = 1,last_time=getdate() WHERE sheet_id ='" + sheetFlagText + "'" + "and branch_no='" + branchNoText + "'";
                            }
                        }
                        // Every update also sets last_time, which is what the same-day test reads
                        // on the next call.
                        DBHelper.ExecuteSql(sqlUpdate);
                    }
                }
            }
            return tempChar;
        }

        public static string CheckStock(string sheet_no)
        {
            // Returns the row count for the sheet as text, "0" when there are no rows.
            string sql = "select count(*) from t_im_check_renbenor  where sheet_no = @sheet_no";
            SqlParameter[] parameters = { new SqlParameter("@sheet_no", sheet_no ?? string.Empty) };
            return DBHelper.GetSingle(sql, parameters).ToString();
        }

        public static string CheckSumStock(string sheet_no, string branch_no)
        {
            string sql;
            decimal count, count1;
            // Compares the sheet's total counted stock with the branch's total current stock over
            // items that are not in status '2', not item_stock '1' and not combine_sta '1'. Equal
            // totals give "1", anything else "0". isnull turns an empty sum into 0, so two empty
            // sides count as equal.
            sql = "select isnull(sum(stock_qty),0) from t_im_check_sum  where sheet_no = @sheet_no";
            SqlParameter[] sheetParameters = { new SqlParameter("@sheet_no", sheet_no ?? string.Empty) };
            count = SIString.TryDec(DBHelper.GetSingle(sql, sheetParameters).ToString());
            sql = "select isnull(sum(a.stock_qty),0) from t_im_branch_stock a,t_bd_item_info b  where a.branch_no = @branch_no and a.item_no=b.item_no and b.status<>'2' and b.item_stock<>'1' and b.combine_sta<>'1' ";
            SqlParameter[] branchParameters = { new SqlParameter("@branch_no", branch_no ?? string.Empty) };
            count1 = SIString.TryDec(DBHelper.GetSingle(sql, branchParameters).ToString());
            if (count == count1)
                return "1";
            else
                return "0";

        }
        public static string CheckSumStock(string sheet_no)
        {
            // Counts the sheet's rows with non-zero stock_qty and returns the count as text.
            string sql = "select count(*) from t_im_check_sum  where sheet_no = @sheet_no and stock_qty <> 0";
            SqlParameter[] parameters = { new SqlParameter("@sheet_no", sheet_no ?? string.Empty) };
            return DBHelper.GetSingle(sql, parameters).ToString();
        }

        public static decimal GetSavRate(string operID)
        {
            // Returns 0 when GetSingle yields null, such as for an unknown operator id.
            string sql = "select save_discount from t_sys_operator where oper_id=@oper_id ";
            SqlParameter[] parameters = { new SqlParameter("@oper_id", operID ?? string.Empty) };
            object obj = DBHelper.GetSingle(sql, parameters);
            if (obj != null)
            {
                return Convert.ToDecimal(obj);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 数据权限
        public static string GetGrantSQL(string branchTable, string clsTable, string brandTable, string dataGrantBranch, string dataGrantType, string itemClsDataGrant, string itemBrandDataGrant)
        {
            StringBuilder tempSql = new StringBuilder();
            // Returns AND fragments to append to a query that already has a WHERE; the empty
            // string means no restriction. Table names and grant lists go into the text as given,
            // so itemClsDataGrant must already be a quoted list such as '10','20'.
            if (!string.IsNullOrEmpty(branchTable) && !string.IsNullOrEmpty(dataGrantBranch))
            {
                tempSql.AppendFormat(" AND ({0}.branch_no = '{1}')  ", branchTable, dataGrantBranch);
            }

            // dataGrantType "0" filters on the first two characters of item_clsno and "1" on the
            // first two of item_brand; at most one applies. For example, clsTable b, type "0" and
            // list '10','20' add AND ( left(b.item_clsno,2) IN('10','20') ).
            if (!string.IsNullOrEmpty(clsTable) && dataGrantType.Equals("0"))
            {
                if (!string.IsNullOrEmpty(itemClsDataGrant))
                {
                    tempSql.AppendFormat(" AND ( left({0}.item_clsno,2) IN({1}) ) ", clsTable, itemClsDataGrant);
                }
            }
            else if (!string.IsNullOrEmpty(brandTable) && dataGrantType.Equals("1"))
            {
                if (!string.IsNullOrEmpty(itemBrandDataGrant))
                {
                    tempSql.AppendFormat(" AND ( left({0}.item_brand,2) IN({1}) )", brandTable, itemBrandDataGrant);
                }
            }

            return tempSql.ToString();
        }
        #endregion

        #region POS客户端数据交换相关

        /// <summary>
        /// 返回get blob values from.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>return data.</returns>
        public static SqlDataReader GetBlobReader(string fileName)
        {
            // Only files with zip '0' are read. The file name is escaped and placed in the text,
            // and the caller reads version, name, size and body from the returned reader and
            // closes it.
            string sql = string.Format("select version,filename,filesize,filebody from sys_verfile where zip='0' and filename='{0}' ", QuoteLiteral(fileName));
            SqlDataReader dr = DBHelper.GetBlobReader(sql);
            return dr;
        }

        /// <summary>
        /// 将字符串值中的单引号转义，用于SQL字符串常量
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Doubling single quotes lets a value sit inside '...' in SQL text, so a'b becomes
            // a''b. Null becomes the empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 返回getupdate zip file name.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <param name="isEqual">if set to <c>true</c> [is equal].</param>
        /// <returns>value.</returns>
        public static DataTable GetUpdateZipFileName(string fileName, bool isEqual)
        {
            // Lists every file with zip '0' except four fixed names.
            string sql = "select version,filename from sys_verfile where zip='0' and filename!='posupdate_bakev9.ZIP' and filename!='exec_bakev9.ZIP' and  filename!='viruses_file.rar' and  filename!='update.exe' ";
            DataTable dt = DBHelper.GetData(sql);
            return dt;
        }
       

        /// <summary>
        /// 返回get pos update version.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>System version.</returns>
        public static string GetPosUpdateVersion(string fileName)
        {
            // Returns the stored version for the given file name, converted by SIString.TryStr.
            string sql = "select version from sys_verfile where zip='0' and filename=@filename ";
            SqlParameter[] parameters = { new SqlParameter("@filename", fileName ?? string.Empty) };
            object obj = DBHelper.GetSingle(sql, parameters);
            return SIString.TryStr(obj);
        }
        #endregion

        #region 生成自动商品编码
        public static string GetAutoItemNo(string itemNo)
        {
            // Finds the combination item that t_bd_item_combsplit links to itemNo and whose
            // combine_sta is '6', and returns its item_no as a string.
            string sql = "select B.item_no from t_bd_item_combsplit A,t_bd_item_info B where A.item_no=@item_no and A.comb_item_no=B.item_no and B.combine_sta='6' ";
            SqlParameter[] parameters = { new SqlParameter("@item_no", itemNo ?? string.Empty) };
            object obj = DBHelper.GetSingle(sql, parameters);
            return SIString.TryStr(obj);
        }

        public static string GetItemValidDays(string itemNo)
        {
            // Returns the first row's trimmed valid_days, or the empty string when the item is not
            // found.
            string sql = "select B.valid_days from t_bd_item_info B where B.item_no=@item_no";
            SqlParameter[] parameters = { new SqlParameter("@item_no", itemNo ?? string.Empty) };
            DataTable dt = DBHelper.GetData(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["valid_days"].ToString().Trim();
            }
            return string.Empty;
        }

        //获取主商品编码
        public static string GetAutoItemNo(string itemNo, out string mainItemSaleFlag)
        {
            mainItemSaleFlag = string.Empty;
            // Same lookup, also returning the first row's sale_flag. With no row, both the result
            // and the flag are empty strings.
            string sql = "select B.item_no,B.sale_flag from t_bd_item_combsplit A,t_bd_item_info B where A.item_no=@item_no and A.comb_item_no=B.item_no and B.combine_sta='6' ";
            SqlParameter[] parameters = { new SqlParameter("@item_no", itemNo ?? string.Empty) };
            DataTable dt = DBHelper.GetData(sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                mainItemSaleFlag = dt.Rows[0]["sale_flag"].ToString();
                return dt.Rows[0]["item_no"].ToString().Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// 查询畅销日期
        /// </summary>
        /// <param name="days">天数</param>
        /// <param name="topN">取数</param>
        /// <returns>取数</returns>
        public static DataTable GetCXItem(string branchNo, int days, int topN)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Ranks items by quantity sold at the branch since midnight of the day "days" days
                // ago. Days 7 with topN 10 give the ten items with the highest positive totals
                // since that date. Only items with sale_flag '0' qualify, and memo and plu_key are
                // returned as empty columns.
                strSql.AppendFormat("select top {0} rtrim(B.item_no) as item_no,B.item_name,'' as memo,'' as plu_key from ", topN);
                strSql.AppendFormat(@"(select item_no,SUM(sale_qnty) as salecount from t_rm_saleflow where oper_date>='{0}' and branch_no=@branchNo group by item_no) A 
inner join t_bd_item_info B on A.item_no=B.item_no AND B.sale_flag='0' ", DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd"));
                strSql.Append(" where salecount>0 order by salecount desc ");

                SqlParameter[] listParams={
                          new SqlParameter("@branchNo", branchNo)
                     };

                DataTable dt = DBHelper.GetData(strSql.ToString(), listParams, false);


                return dt;
            }
            catch (Exception ex)
            {

                // Errors are passed on to the caller.
                throw ex;
            }
        }
        #endregion

        #region 数据下发

        public static bool CheckDbConnect()
        {
            // Reports DBHelper's connection check result.
            return DBHelper.DbConnect();
        }

        public static DataTable GetCombData(string type)
        {
            // Returns fixed value and text lists for combo boxes. Only DOWNLOADTYPE is matched
            // case-insensitively, and an unknown type gives an empty DataTable with no columns.
            // ItemType, PurStatus and DOWNLOADTYPE use int values; the plan lists use string
            // codes.
            DataTable dt = new DataTable();
            if (type.Equals("ItemType"))
            {
                dt.Columns.Add("value", typeof(int));
                dt.Columns.Add("text", typeof(string));
                dt.Rows.Add(new object[] { 0, "普通商品" });
                dt.Rows.Add(new object[] { 1, "捆绑商品" });
                dt.Rows.Add(new object[] { 2, "制单拆分" });
                dt.Rows.Add(new object[] { 3, "制单组合" });
                dt.Rows.Add(new object[] { 4, "原料" });
                dt.Rows.Add(new object[] { 5, "包装辅料" });
                dt.Rows.Add(new object[] { 6, "半成品" });
                dt.Rows.Add(new object[] { 7, "成品" });
            }
            else if (type.Equals("PurStatus"))
            {
                dt.Columns.Add("value", typeof(int));
                dt.Columns.Add("text", typeof(string));
                // PurStatus rows are listed as 0, 1, 3, 2, so bound controls show them in that
                // order.
                dt.Rows.Add(new object[] { 0, "停购" });
                dt.Rows.Add(new object[] { 1, "正常" });
                dt.Rows.Add(new object[] { 3, "停售" });
                dt.Rows.Add(new object[] { 2, "淘汰" });
            }
            else if (type.Equals("PlanModel"))
            {
                dt.Columns.Add("value", typeof(string));
                dt.Columns.Add("text", typeof(string));
                dt.Rows.Add(new object[] { "D", "折扣" });
                dt.Rows.Add(new object[] { "P", "特价" });
                dt.Rows.Add(new object[] { "F", "买满送" });
                dt.Rows.Add(new object[] { "M", "买满送(混合)" });
            }
            else if (type.Equals("PlanRange"))
            {
                dt.Columns.Add("value", typeof(string));
                dt.Columns.Add("text", typeof(string));
                dt.Rows.Add(new object[] { "A", "全场" });
                dt.Rows.Add(new object[] { "C", "类别" });
                dt.Rows.Add(new object[] { "B", "品牌" });
                dt.Rows.Add(new object[] { "I", "商品" });
            }
            else if (type.Equals("PlanItem"))
            {
                dt.Columns.Add("value", typeof(string));
                dt.Columns.Add("text", typeof(string));
                dt.Rows.Add(new object[] { "DA", "买满多少金额打折" });
                dt.Rows.Add(new object[] { "DD", "直接折扣" });
                dt.Rows.Add(new object[] { "DQ", "件数折" });
                dt.Rows.Add(new object[] { "FG", "买满N个数量商品送赠品" });
                dt.Rows.Add(new object[] { "FI", "买满N元加M元送商品" });
                dt.Rows.Add(new object[] { "FL", "买满N元送M元购物券" });
                dt.Rows.Add(new object[] { "FR", "买满N元减M元" });
                dt.Rows.Add(new object[] { "FS", "买满N元送M元" });
                dt.Rows.Add(new object[] { "PE", "偶数特价" });
                dt.Rows.Add(new object[] { "PG", "条件组合特价" });
                dt.Rows.Add(new object[] { "PQ", "买满N个特价" });
                dt.Rows.Add(new object[] { "PS", "直接特价" });
                dt.Rows.Add(new object[] { "PT", "时段特价" });
                dt.Rows.Add(new object[] { "MG", "买满N个数量商品送赠品" });
                dt.Rows.Add(new object[] { "MI", "买满N元加M元送商品" });
                dt.Rows.Add(new object[] { "ML", "买满N元送M元购物券" });
                dt.Rows.Add(new object[] { "MR", "买满N元减M元" });
                dt.Rows.Add(new object[] { "MS", "买满N元送M元" });
            }
            else if (type.ToUpper().Equals("DOWNLOADTYPE"))
            {
                dt.Columns.Add("value", typeof(int));
                dt.Columns.Add("text", typeof(string));
                dt.Rows.Add(new object[] { 0, "商品" });
                dt.Rows.Add(new object[] { 1, "供应商" });
                dt.Rows.Add(new object[] { 2, "机构" });
            }
            return dt;
        }
        #endregion

        #region 商品编码
        /// <summary>
        /// 生成商品编码
        /// </summary>
        /// <param name="strParamSet">编码规则设置</param>
        /// <param name="supNo">供应商</param>
        /// <param name="clsNo">商品品类</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="autoFlg">写入的商品编码（itemno） 还是 写入的商品条码（subno</param>
        /// <returns></returns>
        public static string AutoItemNo(string strParamSet, string supNo, string clsNo, string itemNo, string autoFlg)
        {
            string matchFlag = string.Empty;//规则
            string autoString = string.Empty;
            // strParamSet is split on '/'. Segment 0 is the rule (gd, cls or hh), segment 1 a
            // prefix or slice length, segment 3 the step, segment 4 the total length, segment 5
            // the check-digit switch and segment 6 the supplier slice length. Segments 3 and 4 are
            // read on every call.
            string[] strParamArr = strParamSet.Split('/');
            string pTypeValue = strParamArr[0];
            string strDept = string.Empty;
            int iX = SIString.TryInt(strParamArr[3]);
            string strY = strParamArr[4];
            string result = "";
            // Item numbers (1) and sub numbers (2) keep separate counters for the same prefix in
            // t_bd_auto_subno.
            int pTypeFg = (autoFlg == "itemno" ? 1 : 2);
            int iHavingNumber = 1;
            object objMax = null;
            int sliceLen = 0;

            // gd uses segment 1 as a fixed prefix. For item numbers, the last N characters of
            // supNo are added when segment 6 gives N > 0 and supNo is at least N long.
            if (pTypeValue.Equals("gd"))
            {
                strDept = strParamArr[1];
                if (autoFlg.Equals("itemno"))
                {
                    sliceLen = SIString.TryInt(strParamArr[6]);
                    if (sliceLen > 0 && supNo.Length >= sliceLen)
                    {
                        matchFlag = supNo.Substring(supNo.Length - sliceLen, sliceLen);
                        strDept += matchFlag;
                    }
                }
            }
            else if (pTypeValue.Equals("cls"))
            {
                // cls takes the first segment-1 characters of clsNo, or all of clsNo when it is
                // shorter. It then adds the supplier tail the same way as gd.
                sliceLen = SIString.TryInt(strParamArr[1]);
                matchFlag = clsNo;
                if (clsNo.Length >= sliceLen)
                {
                    matchFlag = clsNo.Substring(0, sliceLen);
                }
                strDept = matchFlag;
                if (autoFlg.Equals("itemno"))
                {
                    sliceLen = SIString.TryInt(strParamArr[6]);
                    if (sliceLen > 0 && supNo.Length >= sliceLen)
                    {
                        autoString = supNo.Substring(supNo.Length - sliceLen, sliceLen);
                        strDept += autoString;
                    }
                }
            }
            else if (pTypeValue.Equals("hh"))
            {
                // hh gives item numbers no prefix. For sub numbers, the last segment-1 characters
                // of itemNo become the prefix.
                strDept = "";
                if (autoFlg.Equals("subno"))
                {
                    sliceLen = SIString.TryInt(strParamArr[1]);
                    if (sliceLen > 0 && itemNo.Length >= sliceLen)
                    {
                        autoString = itemNo.Substring(itemNo.Length - sliceLen, sliceLen);
                        strDept = autoString;
                    }
                }
            }

            matchFlag = string.Format("SELECT num1 FROM t_bd_auto_subno WHERE item_clsno = '{0}' AND auto_num={1} ", QuoteLiteral(strDept), pTypeFg);
            objMax = DBHelper.GetSingle(matchFlag);
            // An existing counter moves by the step. With prefix 01, stored num1 41, step 1 and
            // total length 8, the number 42 is padded to six digits, giving 01000042. A prefix
            // longer than the total length is returned as it is, with no number.
            if (objMax != null)
            {
                iHavingNumber = SIString.TryInt(objMax) + SIString.TryInt(iX, 1);

                if (SIString.TryInt(strY) >= strDept.Length)
                {
                    result = strDept + iHavingNumber.ToString().PadLeft(SIString.TryInt(strY) - strDept.Length, '0');
                }
                else
                {
                    result = strDept;
                }
                matchFlag = string.Format("UPDATE t_bd_auto_subno SET num1={0} WHERE item_clsno = '{1}' and auto_num={2} ", iHavingNumber, QuoteLiteral(strDept), pTypeFg);
            }
            else
            {
                // No counter row yet: numbering starts at 1, so prefix 01 and length 8 give
                // 01000001, and a row holding 1 is inserted.
                if (SIString.TryInt(strY) >= strDept.Length)
                {
                    result = strDept + iHavingNumber.ToString().PadLeft(SIString.TryInt(strY) - strDept.Length, '0');
                }
                else
                {
                    result = strDept;
                }
                matchFlag = string.Format(" INSERT into t_bd_auto_subno (item_clsno,auto_num,num1) VALUES ('{0}',{1},{2})", QuoteLiteral(strDept), pTypeFg, iHavingNumber);
            }
            // The counter is written before the code is checked, so every call uses up a number
            // even when the code is then rejected.
            DBHelper.ExecuteSql(matchFlag.ToString());

            matchFlag = @"select top 1 1 from t_bd_item_info where 1=1 {0} ";
            string tmpsql = "";
            if (pTypeFg == 1)
            {
                tmpsql = string.Format(" and item_no='{0}' ", QuoteLiteral(result));
            }
            else
            {
                tmpsql = string.Format(" and item_subno='{0}' ", QuoteLiteral(result));
            }
            matchFlag = string.Format(matchFlag, tmpsql);
            object existObj = DBHelper.GetSingle(matchFlag);
            // If the code is already an item number or sub number, the method calls itself. Since
            // the counter has already moved, the retry makes the next code, and this repeats until
            // a free one is found.
            if (existObj != null && SIString.TryInt(existObj) > 0)
            {
                result = AutoItemNo(strParamSet, supNo, clsNo, itemNo, autoFlg);
            }

            existObj = null;


            // Item numbers also must not match an existing barcode in t_bd_item_barcode.
            if (pTypeFg == 1)
            {
                matchFlag = string.Format(@"select top 1 1 from t_bd_item_barcode where item_barcode='{0}' ", QuoteLiteral(result));

                existObj = DBHelper.GetSingle(matchFlag.ToString());
                if (existObj != null && SIString.TryInt(existObj) > 0)
                {
                    result = AutoItemNo(strParamSet, supNo, clsNo, itemNo, autoFlg);
                }
            }
            // When segment 5 is 1, item numbers get a check digit from GetPLU. An eight-digit code
            // such as 01000042 is cut to 0100004 and gets the digit 7, giving 01000047.
            if (autoFlg.Equals("itemno") && strParamArr != null && strParamArr.Length > 5 && SIString.TryInt(strParamArr[5]) == 1)
            {
                result = GetPLU(result);
            }

            return result;
        }
        /// <summary>
        /// 是否已存在品类
        /// </summary>
        /// <returns></returns>
        public static bool JudgeClsBrandItem(string judgeType, string judgeNo, string jugParent)
        {
            // Each query returns 1 when a match exists, so the result is true when GetSingle
            // yields a positive number. Both parameters are always bound, even when the text uses
            // only one.
            string strSql = "";
            if (judgeType.Equals("cls"))
            {
                // Without a parent, the category number itself is checked. With one, the query
                // asks whether that parent already has a child category, and judgeNo is not used.
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_item_cls where item_clsno=@judge_no ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_item_cls where cls_parent=@jug_parent ";
                }
            }
            else if (judgeType.Equals("brand"))
            {
                // For brands, a given parent is checked for existence as a PP code instead of
                // judgeNo.
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_base_code where type_no = 'PP' and code_id=@judge_no ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_base_code where type_no = 'PP' and code_id=@jug_parent ";
                }
            }
            else if (judgeType.Equals("item"))
            {
                // item checks both the pending item table and the item table for jugParent;
                // judgeNo is not used.
                strSql = @"select top 1 1 from t_bd_appitem_info where item_no=@jug_parent
                                    union  
                                    select top 1 1 from t_bd_item_info where item_no=@jug_parent ";
            }
            else if (judgeType.Equals("sup"))
            {
                strSql = "select top 1 1 from t_bd_supcust_info where supcust_flag='S' and supcust_no=@judge_no ";
            }
            else if (judgeType.Equals("itemName"))
            {
                // With jugParent given, the item with that number is excluded, so an item being
                // edited does not clash with its own name. The subno case below works the same
                // way.
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_name=@judge_no ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_name=@judge_no and item_no!=@jug_parent ";
                }
            }
            else if (judgeType.Equals("subno"))
            {
                if (string.IsNullOrEmpty(jugParent))
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_subno=@judge_no ";
                }
                else
                {
                    strSql = "select top 1 1 from t_bd_appitem_info where item_subno=@judge_no and item_no!=@jug_parent ";
                }
            }
            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@judge_no", judgeNo ?? string.Empty),
                    new SqlParameter("@jug_parent", jugParent ?? string.Empty)};
                object obj = DBHelper.GetSingle(strSql, parameters);
                return SIString.TryInt(obj) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 生成PLU
        /// </summary>
        /// <param name="itemno">itemno</param>
        /// <returns>PLUstring.</returns>
        public static string GetPLU(string itemno)
        {
            // Adds a check digit to numeric codes of 7, 8, 12 or 13 characters; other lengths come
            // back unchanged. Codes of 8 or 13 are first cut to 7 or 12, so an existing last digit
            // is replaced by a recomputed one. The weighting is that of EAN-8 and EAN-13.
            int newLength = itemno.Length;

            if (newLength != 7 && newLength != 8 && newLength != 12 && newLength != 13)
            {
                return itemno;
            }

            try
            {
                // Convert.ToInt64 only tests that the code is numeric. A non-numeric or
                // overflowing value ends in the catch, which returns the code as it came in.
                Convert.ToInt64(itemno);
                if (newLength > 8)
                {
                    newLength = 12;
                }
                else
                {
                    newLength = 7;
                }
                itemno = itemno.Substring(0, newLength);

                int iOddNumberCount1 = 0, iEvenNumberCount1 = 0, iAll = 0;
                // For seven digits, positions 0, 2, 4 and 6 weigh 3 and positions 1, 3 and 5 weigh
                // 1. 1234567 gives 3·(1+3+5+7)+(2+4+6)=60.
                if (newLength == 7)
                {
                    iOddNumberCount1 += 3 * int.Parse(itemno.Substring(0, 1));
                    for (int i = 1; i <= 3; i++)
                    {
                        iOddNumberCount1 += 3 * int.Parse(itemno.Substring(2 * i, 1));
                        iEvenNumberCount1 += int.Parse(itemno.Substring(2 * i - 1, 1));
                    }
                }
                else
                {
                    // For twelve digits, the odd positions 1 to 11 weigh 3 and the even positions
                    // weigh 1. 123456789012 gives 3·22+26=92.
                    for (int i = 1; i <= 6; i++)
                    {
                        iOddNumberCount1 += 3 * int.Parse(itemno.Substring(2 * i - 1, 1));
                        iEvenNumberCount1 += int.Parse(itemno.Substring(2 * i - 2, 1));
                    }
                }

                iAll = iOddNumberCount1 + iEvenNumberCount1;
                // The check digit is 10 minus the last digit of the sum. 92 gives 8, so
                // 123456789012 becomes 1234567890128.
                iOddNumberCount1 = 10 - int.Parse(iAll.ToString().Substring(iAll.ToString().Length - 1, 1));

                // A sum ending in 0 would give 10, which is written as 0. 1234567, with sum 60,
                // becomes 12345670.
                if (iOddNumberCount1 == 10)
                {
                    itemno = itemno + "0";
                }
                else
                {
                    itemno = itemno + iOddNumberCount1.ToString();
                }
                return itemno;

            }
            catch
            {
                return itemno;
            }

        }
        #endregion

        /// <summary>
        /// 获取供应商的默认供应方式
        /// </summary>
        /// <param name="suplyNo">供应商编号</param>
        /// <returns>供应方式</returns>
        public static string GetSuplySaleWay(string suplyNo)
        {
            try
            {
                // Returns the first matching supplier's sale_way, converted by SIString.TryStr.
                // Only rows with supcust_flag 'S' count.
                string sql = "select top 1 sale_way from t_bd_supcust_info where supcust_no=@suplyNo and supcust_flag='S' ";
                SqlParameter[] parameters = { new SqlParameter("@suplyNo", suplyNo) };
                object obj = DBHelper.GetSingle(sql, parameters);
                return SIString.TryStr(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行价格流水生效
        /// </summary>
        public static void RefreshPrice()
        {
            // Runs the stored procedure pr_pc_price_flow_effect with no parameters. The
            // affected-row count is not used.
            int rowsAffected = 0;
            IDataParameter[] parameters = null;
            DBHelper.RunProcedure("pr_pc_price_flow_effect", parameters, out rowsAffected);
        }

        #region 转储文件子线程

        /// <summary>
        /// 检查转储模式第一次登录
        /// </summary>
        /// <param name="dbPath">路经</param>
        /// <returns>bool</returns>
        public static bool CheckTransferModeFirstLogin(string dbPath)
        {
            // Opens the SQLite file at dbPath and treats an empty item table as a first login. One
            // row, which "limit 1" fetches, gives false. Any error, such as a missing table, gives
            // true.
            string sql = "select * from t_bd_item_info limit 1 ";
            try
            {
                string connString = "Data Source=" + dbPath + ";Emulator=True;Encoding=UTF8;";
                SqliteHelper dbHelper = new SqliteHelper();
                dbHelper.ConnectString = connString;
                DataTable dt = dbHelper.GetData(sql);
                if (dt == null || dt.Rows.Count < 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                string a = ex.Message;
                return true;
            }
        }

        #endregion
    }
}
