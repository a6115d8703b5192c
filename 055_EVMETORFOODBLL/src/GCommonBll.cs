/*
 * Supplies a stateless set of shared lookups for the business layer: code lists, search-form data
 * sets, system parameters, prices, sheet numbers and POS update data. Most methods pass their
 * arguments straight to GCommonDal and return its result unchanged. A few do work here. The
 * Hashtable builders query a table through GCommonDal and fold each row into a map from a trimmed
 * key to a trimmed name. GetOperatorFunctionGrant builds an eight-character permission string from
 * a menu-rights table that the caller holds. The class has no fields, so its methods may be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 公共查询业务
    /// </summary>
    public static class GCommonBll
    {
        /// <summary>
        /// 获取组
        /// </summary>
        /// <returns>组数据集</returns>
        public static DataTable GetSex()
        {
            // The DAL table is returned as is, with no filtering and no Hashtable conversion,
            // unlike the map builders further down.
            return GCommonDal.GetSex();
        }

        /// <summary>
        /// 获取牌子
        /// </summary>
        /// <returns>牌子数据集</returns>
        public static DataTable GetBrand()
        {
            // Passed through the same way as GetSex, so the caller reads brand columns directly
            // from the returned rows.
            return GCommonDal.GetBrand();
        }

        /// <summary>
        /// 获取门店HashTable
        /// </summary>
        /// <returns>门店HashTable</returns>
        public static Hashtable GetStockHashTable()
        {
            // A new condition list is built on each call, and only rows whose trade_type equals
            // the string "1" reach the map, so branches with any other trade_type are left out of
            // the lookup.
            ListParams parms = new ListParams();
            parms.Add("trade_type", ComparOperators.Equal, ParamDataType.String, "1");
            // The query goes through the branch-specific DAL method rather than the generic
            // GetHashTable, so its result must contain the branch_no and branch_name columns read
            // below, or the row indexer throws.
            DataTable dt = GCommonDal.GetStockHashTable(parms);

            // Hashtable.Add throws ArgumentException when a key is already present, so two rows
            // with the same trimmed branch_no abort the build; an empty result table yields an
            // empty map, not null.
            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                // Key and value are both trimmed, so a code stored with trailing padding is found
                // by its bare code; for example, a stored "0001  " becomes the key "0001".
                ht.Add(dr["branch_no"].ToString().Trim(), dr["branch_name"].ToString().Trim());
            }

            return ht;
        }

        /// <summary>
        /// 操作员HashTable
        /// </summary>
        /// <returns>操作员HashTable</returns>
        public static Hashtable GetOperManHashTable()
        {
            ListParams parms = new ListParams();
            // Only operators whose oper_status equals the literal "正常" are loaded; any other
            // status leaves the operator out of the map.
            parms.Add("oper_status", ComparOperators.Equal, ParamDataType.String, "正常");
            DataTable dt = GCommonDal.GetOperManHashTable(parms);

            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                // Each trimmed oper_id is mapped to its trimmed oper_name, and a repeated oper_id
                // makes Add throw, as in the branch map.
                ht.Add(dr["oper_id"].ToString().Trim(), dr["oper_name"].ToString().Trim());
            }

            return ht;
        }

        /// <summary>
        /// 收款方式HashTable
        /// </summary>
        /// <returns>收款方式HashTable</returns>
        public static Hashtable GetProjRechargePayWayHashTable()
        {
            ListParams parms = new ListParams();
            // For the In comparison the value is already a quoted, comma-separated list, so
            // pay_flag must be '0' or '2'; the next condition also requires pay_way to be 'RMB' or
            // 'CRD', and every row must meet both.
            parms.Add("pay_flag", ComparOperators.In, ParamDataType.String, "'0','2'");
            parms.Add("pay_way", ComparOperators.In, ParamDataType.String, "'RMB','CRD'");
            // The generic DAL overload that takes only a table name is used here with
            // t_bd_payment_info as the source, and the loop below reads pay_way and pay_name by
            // column name.
            DataTable dt = GCommonDal.GetHashTable("t_bd_payment_info", parms);

            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                // Each pay_way becomes a trimmed key mapped to its trimmed pay_name; two rows with
                // the same pay_way make Add throw.
                ht.Add(dr["pay_way"].ToString().Trim(), dr["pay_name"].ToString().Trim());
            }

            return ht; 
        }

        /// <summary>
        /// 取得数据库表的HashTable的内存表
        /// ***每一列均为字符串类型。***
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="listParms">条件列表</param>
        /// <returns>DataTable</returns>
        public static DataTable GetHashTable(string tableName, ListParams listParms)
        {
            // Unlike the four-argument overload, no map is built here; the caller gets the
            // DataTable and reads the rows itself, which suits callers that need more than one
            // value per row.
            return GCommonDal.GetHashTable(tableName, listParms);
        }

        /// <summary>
        /// 取得数据库表的HashTable
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="keyColumn">键列</param>
        /// <param name="valueColumn">值列</param>
        /// <param name="listParms">条件列表</param>
        /// <returns>HashTable</returns>
        public static Hashtable GetHashTable(string tableName, string keyColumn, string valueColumn, ListParams listParms)
        {
            // The key and value column names are sent to the DAL and then used again to read each
            // row, so the returned table must have columns with exactly those names, or the
            // DataRow indexer throws ArgumentException.
            DataTable dt = GCommonDal.GetHashTable(tableName, keyColumn, valueColumn, listParms);

            // Every entry is stored as a trimmed string whatever the column type, so a numeric key
            // 12 is stored as "12" and callers must look it up with a string; a duplicate key
            // makes Add throw and aborts the whole map.
            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dt.Rows)
            {
                ht.Add(dr[keyColumn].ToString().Trim(), dr[valueColumn].ToString().Trim());
            }

            return ht;
        }

        /// <summary>
        /// 获取供应商搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetSupplySearchFormData(ListParams listParms)
        {
            // This method, like the search-form methods after it, passes the caller's condition
            // list on without adding filters, so GCommonDal decides which rows and columns the
            // result holds.
            return GCommonDal.GetSupplySearchFormData(listParms);
        }

        /// <summary>
        /// 获取商品类别搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetClsSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetClsSearchFormData(listParms);
        }

        /// <summary>
        /// 获取商品搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetItemSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetItemSearchFormData(listParms);
        }

        /// <summary>
        /// 获取售货员搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetSaleManSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetSaleManSearchFormData(listParms);
        }

        /// <summary>
        /// 获取收银台搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetPosPayWaySearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPosPayWaySearchFormData(listParms);
        }

        /// <summary>
        /// 获取付款方式搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetPayWaySearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPayWaySearchFormData(listParms);
        }

        /// <summary>
        /// 获取商品的分店商品货号搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetItemSubnoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetItemSubnoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取产地搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetPlaceNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPlaceNoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取运送方式搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetTransNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetTransNoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取客户搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetCustomerSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCustomerSearchFormData(listParms);
        }

        /// <summary>
        /// 获取客户地区搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetCustomerAreaSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCustomerAreaSearchFormData(listParms);
        }

        /// <summary>
        /// 获取品牌搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetBrandNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetBrandNoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取采购订单（审核状态）搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetCheckNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCheckNoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取采购退换货（审核状态）搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetCheckNoAppSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCheckNoAppSearchFormData(listParms);
        }

        /// <summary>
        /// 获取会员列表搜索窗体的数据集
        /// </summary>
        /// <param name="value">查询条件</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetVipListSearchFormData(string value)
        {
            // This search takes one raw value instead of a ListParams list, and GCommonDal decides
            // how that value is matched.
            return GCommonDal.GetVipListSearchFormData(value);
        }

        /// <summary>
        /// 获取采购收货（采购订单）搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetPOListForPISearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPOListForPISearchFormData(listParms);
        }

        /// <summary>
        /// 获取配货单（要货单）搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetSSListForSOSearchFormData(ListParams listParms)
        {
            // This search and the next one take the caller's condition list unchanged; nothing
            // here links one sheet type to the other.
            return GCommonDal.GetSSListForSOSearchFormData(listParms);
        }

        /// <summary>
        /// 获取要货单收单（配货单）搜索窗体的数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetSOListForSSSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetSOListForSSSearchFormData(listParms);
        }

        /// <summary>
        /// 获取会员卡类别HASHTABLE
        /// </summary>
        /// <returns>会员卡类别中键值为0->失效；1->有效</returns>
        public static Hashtable GetVipTypeHash()
        {
            // The map comes straight from GCommonDal; unlike the builders above, this class does
            // no trimming or key conversion.
            return GCommonDal.GetVipTypeHash();
        }

        /// <summary>
        /// 获取会员卡可使用次数
        /// 返回值为：-1->立即失效；0->无限次使用；>0->可用次数
        /// </summary>
        /// <param name="typeId">会员卡ID</param>
        /// <returns>会员卡可使用次数</returns>
        public static object GetUseLimitNum(string typeId)
        {
            // The value is returned as object with no conversion here, so callers must cast or
            // parse it before using it as a count.
            return GCommonDal.GetUseLimitNum(typeId);
        }

        /// <summary>
        /// 获取分店(所有)的数据集
        /// </summary>
        /// <param name="listParms">条件</param>
        /// <returns>分店(所有)的数据集</returns>
        public static DataTable GetBranchSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetBranchSearchFormData(listParms);
        }

        /// <summary>
        /// 获取操作员(所有)的数据集
        /// </summary>
        /// <param name="listParms">条件</param>
        /// <returns>操作员(所有)的数据集</returns>
        public static DataTable GetOpertorSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetOpertorSearchFormData(listParms);
        }

        /// <summary>
        /// 获取操作员对某个功能的权限
        /// </summary>
        /// <param name="menuDt">操作员入口菜单权限</param>
        /// <param name="funcId">功能编码</param>
        /// <returns>权限（8个数字）</returns>
        public static string GetOperatorFunctionGrant(DataTable menuDt, string funcId)
        {

            // With no menu table at all, every position is granted and "11111111" is returned;
            // when the table exists but has no row for the function, the result is all zeros
            // instead.
            if (menuDt == null)
            {
                return "11111111";
            }

            // Select takes a DataTable filter expression with funcId placed inside single quotes;
            // if several rows share the func_id, only the first matching row is used.
            DataRow[] rows = menuDt.Select(String.Format(" func_id = '{0}' ", funcId));            
            if (rows.Length > 0)
            {
                // The eight positions are not in column order; they read grant0, grant3, grant7,
                // grant1, grant6, grant2, grant4, grant5. For example, a row with grant0=1,
                // grant1=1 and every other grant 0 gives "10010000", because grant1 sits in the
                // fourth position. Each cell is read through TryStr with "0" as the fallback
                // argument and then trimmed, so callers must index the result by position, not by
                // grant number.
                return String.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                    SIString.TryStr(rows[0]["grant0"],"0").Trim(), SIString.TryStr(rows[0]["grant3"], "0").Trim(), 
                    SIString.TryStr(rows[0]["grant7"], "0").Trim(), SIString.TryStr(rows[0]["grant1"], "0").Trim(),
                    SIString.TryStr(rows[0]["grant6"], "0").Trim(), SIString.TryStr(rows[0]["grant2"], "0").Trim(), 
                    SIString.TryStr(rows[0]["grant4"], "0").Trim(), SIString.TryStr(rows[0]["grant5"], "0").Trim());
            }
            // A table that exists but has no row for funcId denies every right, so an empty menu
            // table also yields "00000000".
            return "00000000";
        }

        /// <summary>
        /// 按入完库标志获取分店搜索窗体数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetBranchListToAO(ListParams listParms)
        {
            // This lookup, like the other completion-flag branch lists and sheet-number lookups
            // below, hands the condition list to the matching GCommonDal method unchanged.
            return GCommonDal.GetBranchListToAO(listParms);
        }

        /// <summary>
        /// 按调运完成标志获取分店搜索窗体数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetBranchListToDY(ListParams listParms)
        {
            return GCommonDal.GetBranchListToDY(listParms);
        }

        /// <summary>
        /// 按配送完成标志获取分店搜索窗体数据集
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetBranchListToDO(ListParams listParms)
        {
            return GCommonDal.GetBranchListToDO(listParms);
        }

        /// <summary>
        /// 按出库单完成标志获取出库单号
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetDISelectDOSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDISelectDOSheetNO(listParms);
        }
        /// <summary>
        /// 按预约发货完成标志获取出库单号
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetDOSelectAPSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectAPSheetNO(listParms);
        }

        /// <summary>
        /// 按单据完成标志获取配送单
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>数据集</returns>
        public static DataTable GetROSelectDISheetNO(ListParams listParms)
        {
            return GCommonDal.GetROSelectDISheetNO(listParms);
        }

        /// <summary>
        /// 按配货收货完成标志获取收货单
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>数据集</returns>
        public static DataTable GetDOSelectPISheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectPISheetNO(listParms);
        }

        /// <summary>
        /// 按与会员交易标志获取
        /// </summary>
        /// <param name="listParms">条件</param>
        /// <returns>数据集</returns>
        public static DataTable GetDOSelectMDSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectMDSheetNO(listParms);
        }

        /// <summary>
        /// GetDOSelectDYSheetNO
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetDOSelectDYSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectDYSheetNO(listParms);
        }

        /// <summary>
        /// GetROSelectRTSheetNO
        /// </summary>
        /// <param name="listParms">查询条件集合</param>
        /// <returns>所需数据集</returns>
        public static DataTable GetROSelectRTSheetNO(ListParams listParms)
        {
            return GCommonDal.GetROSelectRTSheetNO(listParms);
        }

        /// <summary>
        /// 获取基础代码数据集
        /// </summary>
        /// <param name="listParms">条件</param>
        /// <returns>基础代码数据集</returns>
        public static DataTable GetBaseCode(ListParams listParms)
        {
            return GCommonDal.GetBaseCode(listParms);
        }

        /// <summary>
        /// 获取销售方式数据集
        /// </summary>
        /// <param name="listParms">条件</param>
        /// <returns>销售方式数据集</returns>
        public static DataTable GetSaleWay(ListParams listParms)
        {
            return GCommonDal.GetSaleWay(listParms);
        }

        /// <summary>
        /// 获取系统默认参数
        /// </summary>
        /// <param name="listParms">条件列表</param>
        /// <returns>系统默认参数</returns>
        public static DataTable GetSysDefaultParam(ListParams listParms)
        {
            return GCommonDal.GetSysDefaultParam(listParms);
        }

        /// <summary>
        /// 获取系统默认参数
        /// </summary>
        /// <param name="listParms">条件列表</param>
        /// <returns>系统默认参数</returns>
        public static DataTable GetSysDefaultPOSParam(ListParams listParms)
        {
            // This has the same signature as GetSysDefaultParam but runs a separate DAL query,
            // GetSysDefaultPOSParam.
            return GCommonDal.GetSysDefaultPOSParam(listParms);
        }

        /// <summary>
        /// 获取会员卡表信息
        /// </summary>
        /// <param name="columName">条件列名</param>
        /// <param name="value">条件值</param>
        /// <returns>会员卡表数据</returns>
        public static DataTable GetVipSch(string columName, string value)
        {
            // Both the column name and its value are sent to GCommonDal, and the chosen column
            // decides which field of the membership-card table the value is matched against.
            return GCommonDal.GetVipSch(columName, value);
        }

        /// <summary>
        /// 获取会员卡详细
        /// </summary>
        /// <param name="sheetNo">会员卡号</param>
        /// <returns>会员卡详细</returns>
        public static string GetSheetMDNo(string sheetNo)
        {
            return GCommonDal.GetSheetMDNo(sheetNo);
        }

        /// <summary>
        /// 取得数据库服务器的时间
        /// </summary>
        /// <returns>服务器的时间</returns>
        public static DateTime GetServerTime()
        {
            // No local clock is read here; the DateTime is whatever GCommonDal returns, so it can
            // differ from DateTime.Now on this machine.
            return GCommonDal.GetServerTime();
        }

        /// <summary>
        /// 获取系统配置的参数
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="hashTableWithDefaultValue">系统配置参数清单（参数名称为参数键，参数值可以是默认值）</param>
        /// <returns>系统配置的参数</returns>
        public static Hashtable GetSysParm(string branchNo, Hashtable hashTableWithDefaultValue)
        {
            return GCommonDal.GetSysParm(branchNo, hashTableWithDefaultValue);
        }

        /// <summary>
        /// 获取系统配置的参数
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="varId">系统配置参数清单</param>
        /// <param name="defaultValue">系统配置参数默认值清单</param>
        /// <returns>系统配置的参数</returns>
        public static Dictionary<string, string> GetSysParm(string branchNo, string[] varId, string[] defaultValue)
        {
            // The two arrays are passed as given with no length check here, so GCommonDal handles
            // how the ids are paired with the defaults.
            return GCommonDal.GetSysParm(branchNo, varId, defaultValue);
        }

        /// <summary>
        /// 获取系统配置的参数值
        /// 1.首先根据门店编码去t_bd_branch_sys_parm_table表里获取，
        /// 2.如果不存在相应的记录，则自动去t_bd_sys_parm_table表里获取，
        /// 3.如果不存在相应的记录，则返回给定的默认值。
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="varId">参数编码（'A001','A002',...）</param>
        /// <param name="defaultValue">默认值(在没有配置的情况下)</param>
        /// <returns>系统配置参数的值</returns>
        public static string GetSysParm(string branchNo, string varId)
        {
            // The two-argument form forwards to the three-argument overload with string.Empty as
            // the default, so both forms share one lookup path.
            return GetSysParm(branchNo, varId, string.Empty);
        }

        /// <summary>
        /// Both branch-scoped single-value overloads end here. This one lets the caller choose the
        /// value to fall back on when no parameter is configured, and it hands the whole lookup to
        /// GCommonDal.
        /// </summary>
        public static string GetSysParm(string branchNo, string varId, string defaultValue)
        {
            return GCommonDal.GetSysParm(branchNo, varId, defaultValue);
        }

        /// <summary>
        /// 设置门店系统参数表信息
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="varId">参数ID</param>
        /// <param name="varValue">参数值</param>
        /// <returns>true/false</returns>
        public static bool SetSysParm(string branchNo, string varId, string varValue)
        {
            // The write goes through GCommonDal and its bool comes back as given; a false result
            // triggers no retry and no exception here.
            return GCommonDal.SetSysParm(branchNo, varId, varValue);
        }

        /// <summary>
        /// 获取系统配置的参数值（来源于>=门店类型的SYSPARM表>主SYSPARM表）
        /// </summary>
        /// <param name="varId">系统配置参数的编码</param>
        /// <returns>系统配置的参数值</returns>
        public static string GetSysParm(string varId)
        {
            // This overload takes no branch code, so any branch used in the lookup is chosen
            // inside GCommonDal.
            return GCommonDal.GetSysParm(varId);
        }

        /// <summary>
        /// 取得指定商品在指定供应商或门店的售价
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <param name="supcustNo">供应商或门店编码</param>
        /// <param name="branchNo">AD=总部供应商，其他="门店类型[供应商或门店编码]"</param>
        /// <returns>售价</returns>
        public static decimal GetValidPrice(string itemNo, string supcustNo, string branchNo)
        {
            // branchNo is forwarded without parsing, so the caller must build the AD or
            // branch-type form described in the parameter note.
            return GCommonDal.GetValidPrice(itemNo, supcustNo, branchNo);
        }

        /// <summary>
        /// 获取供应商基本资料配置
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <param name="supcustNo">供应商或门店编码</param>
        /// <param name="branchNo">门店编码</param>
        /// <returns>供应商基本资料配置</returns>
        public static decimal GetBasePrice(string itemNo, string supcustNo, string branchNo)
        {
            return GCommonDal.GetBasePrice(itemNo, supcustNo, branchNo);
        }

        /// <summary>
        /// 取得指定商品在要货方案中的该门店的要货量
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <param name="toBranchNo">配送方门店编码</param>
        /// <param name="fromBranchNo">要货方门店编码</param>
        /// <param name="loginBranchNo">本店编码</param>
        /// <returns>要货量</returns>
        public static decimal GetSchemePrice(string itemNo, string toBranchNo, string fromBranchNo, string loginBranchNo)
        {
            return GCommonDal.GetSchemePrice(itemNo, toBranchNo, fromBranchNo, loginBranchNo);
        }

        /// <summary>
        /// GetEntityFieldValue
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段值</returns>
        public static string GetEntityFieldValue(IEntity entity, string fieldName)
        {
            return GCommonDal.GetEntityFieldValue(entity, fieldName);
        }

        /// <summary>
        /// SetEntityFieldValue
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns>Entity</returns>
        public static IEntity SetEntityFieldValue(IEntity entity, string fieldName, string fieldValue)
        {
            // Callers should take the returned IEntity; GCommonDal decides whether it is the same
            // instance as the argument.
            return GCommonDal.SetEntityFieldValue(entity, fieldName, fieldValue);
        }

        /// <summary>
        /// 获取新的单号
        /// </summary>
        /// <param name="sheetFlag">单据类型</param>
        /// <param name="masterTableName">相应的主表名</param>
        /// <param name="branchNo">门店编码</param>
        /// <returns>新的单号</returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {
            // GCommonDal builds the number from the sheet type, the master table and the branch,
            // and nothing is cached here, so each call goes back to the DAL.
            return GCommonDal.GetSheetNo(sheetFlag, masterTableName, branchNo);
        }

        /// <summary>
        /// 取得操作员的让利比率
        /// </summary>
        /// <param name="operID">操作员ID</param>
        /// <returns>操作员的让利比率</returns>
        public static decimal GetSavRate(string operID)
        {
            // The rate comes back from GCommonDal as a decimal with no range check in this layer.
            return GCommonDal.GetSavRate(operID);
        }

        /// <summary>
        /// GetBlobReader:
        /// 注意1：取出Blob后，必须先关闭_dataReader，然后关闭_connection.
        /// 注意2：在打开这两者期间，决对不能做其他的操作，否则会出错.
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader GetBlobReader(string fileName)
        {
            // The reader is returned open and this method does not close it, so from here the
            // caller owns the reader.
            return GCommonDal.GetBlobReader(fileName);
        }

        /// <summary>
        /// GetUpdateZipFileName
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="isEqual">true是按指定版本，false是大于指定版本</param>
        /// <param name="posid">POSID</param>
        /// <returns>数据集</returns>
        public static DataTable GetUpdateZipFileName(string fileName, bool isEqual, string posid)
        {
            // isEqual is forwarded as is, and GCommonDal makes the choice between an exact version
            // and later versions.
            return GCommonDal.GetUpdateZipFileName(fileName, isEqual, posid);
        }

        /// <summary>
        /// 获取程序集的版本
        /// </summary>
        /// <param name="fileName">文件名字，比如posmain.exe,chinese.dll等等</param>
        /// <returns>程序集的版本</returns>
        public static string GetPosUpdateVersion(string fileName)
        {
            return GCommonDal.GetPosUpdateVersion(fileName);
        }

        /// <summary>
        /// 获取POS机的POSID
        /// </summary>
        /// <param name="machineIp">机器名字或者格式如A001-LCB的机器名字</param>
        /// <returns>POSID</returns>
        public static string GetMachinePosId(string machineIp)
        {
            // The machine name string is forwarded untouched, including the A001-LCB style form.
            return GCommonDal.GetMachinePosId(machineIp);
        }

        /// <summary>
        /// 获取商品证照期
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns>证照期</returns>
        public static string GetItemValidDays(string itemNo)
        {
            return GCommonDal.GetItemValidDays(itemNo);
        }

         /// <summary>
        /// 获取自编码
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns>自编码</returns>
        public static string GetAutoItemNo(string itemNo)
        {
            return GCommonDal.GetAutoItemNo(itemNo);
        }

        /// <summary>
        /// 获取自编码
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <param name="mainItemSaleFlag">主商品编码销售标识</param>
        /// <returns>自编码</returns>
        public static string GetAutoItemNo(string itemNo,out string mainItemSaleFlag)
        {
            // The out parameter is assigned by the GCommonDal call itself, so when this method
            // returns, mainItemSaleFlag holds whatever that call set.
            return GCommonDal.GetAutoItemNo(itemNo,out mainItemSaleFlag);
        }

        /// <summary>
        /// 通用参数unit类型查询
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>对应数据</returns>
        public static DataTable  GetCombData(string type)
        {
            return GCommonDal.GetCombData(type);
        }

        /// <summary>
        /// 得到WCF访问地址
        /// </summary>
        /// <returns>WCF访问地址</returns>
        public static string GetWcfAddress()
        {
            return GCommonDal.GetWcfAddress();
        }

        /// <summary>
        /// 获得是否启用WCF服务
        /// </summary>
        /// <returns>是否启用WCF服务</returns>
        public static bool GetWcfEnable()
        {
            // The flag is read through GCommonDal on each call, and nothing is cached in this
            // static class.
            return GCommonDal.GetWcfEnable();
        }

        /// <summary>
        /// 查询供应商送货类型
        /// </summary>
        /// <param name="suplyNo">供应商编码</param>
        /// <returns>供应商送货类型</returns>
        public static string GetSuplySaleWay(string suplyNo)
        {
            // The try/catch adds no handling; any exception from GCommonDal is thrown again, so
            // the caller receives the same exception object it would get from the DAL directly.
            try
            {
                return GCommonDal.GetSuplySaleWay(suplyNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断类别，品牌编码是否存在，各自是否导致上级类别编码不合法
        /// </summary>
        /// <param name="judgeType">判断类型</param>
        /// <param name="judgeNo">判断编码</param>
        /// <param name="jugParent">父编码</param>
        /// <returns>true=存在，false=不存在</returns>
        public static bool JudgeClsBrandItem(string judgeType, string judgeNo, string jugParent)
        {
            try
            {
                // As in GetSuplySaleWay, the catch only rethrows, and the bool comes from
                // GCommonDal unchanged.
                return GCommonDal.JudgeClsBrandItem(judgeType, judgeNo, jugParent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询内码
        /// </summary>
        /// <param name="itemno">商品编码</param>
        /// <returns>内码</returns>
        public static string GetPLU(string itemno)
        {
            try
            {
                // Any failure from GCommonDal reaches the caller through the same rethrow; the
                // returned code is not trimmed here.
                return GCommonDal.GetPLU(itemno);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 自编码生成规则
        /// </summary>
        /// <param name="strParamSet">参数组 格式：XXXXX'类别编码'XXXXXX'牌子编码'XXXXXX</param>
        /// <param name="supNo">供应商</param>
        /// <param name="clsNo">类别编码</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="autoFlg">自编码生成规则类型：0-未启用 1-简单自编码 2-复杂编码</param>
        /// <returns>编码结果</returns>
        public static string AutoItemNo(string strParamSet, string supNo, string clsNo, string itemNo,string autoFlg)
        {
            try
            {
                // strParamSet and autoFlg are passed on unchanged, so only GCommonDal interprets
                // the rule-type values and the parameter-string format listed above.
                return GCommonDal.AutoItemNo(strParamSet, supNo, clsNo, itemNo,autoFlg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
