/*
 * Static facade over GCommonDal that feeds lookups, search-form data, system parameters, prices
 * and sheet numbers to callers. Most methods forward their arguments unchanged and return what the
 * data layer gives back. A few methods add their own logic. Some build a ListParams filter and
 * turn the returned DataTable into a Hashtable keyed by trimmed code. GetOperatorFunctionGrant
 * assembles an eight-character permission string from a menu table. Several methods wrap the call
 * in a try/catch that rethrows, and CheckTransferModeFirstLogin turns any exception into true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// The class declares no fields, so no state is shared between calls and the methods can be
    /// called in any order without setup.
    /// </summary>
    public static class GCommonBll
    {
        /// <summary>
        /// GetSex and GetBrand pass straight to the data layer and return its DataTable unchanged,
        /// with no filter or caching added here.
        /// </summary>
        public static DataTable GetSex()
        {
            return GCommonDal.GetSex();
        }

        public static DataTable GetBrand()
        {
            return GCommonDal.GetBrand();
        }

        /// <summary>
        /// Builds a branch_no to branch_name lookup, limited by the filter below to rows whose
        /// trade_type equals the char value "1".
        /// </summary>
        public static Hashtable GetStockHashTable()
        {
            var listParams = new ListParams();

            listParams.Add("trade_type", ComparOperators.Equal, ParamDataType.Char, "1");

            // The data layer must return a table rather than null, because dt.Rows is read
            // directly in the loop.
            DataTable dt = GCommonDal.GetStockHashTable(listParams);

            var hashTable = new Hashtable();

            foreach (DataRow row in dt.Rows)
            {
                // Keys and values are trimmed so padded char codes match typed codes.
                // Hashtable.Add throws ArgumentException if two rows trim to the same branch_no,
                // so the query has to yield unique codes.
                hashTable.Add(row["branch_no"].ToString().Trim(), row["branch_name"].ToString().Trim());
            }

            return hashTable;
        }

        /// <summary>
        /// Takes no filter; the table from GCommonDal.GetBranchNoStockTable is returned as it
        /// comes.
        /// </summary>
        public static DataTable GetBranchStockTable()
        {
            var listParams = new ListParams();

            DataTable dt = GCommonDal.GetBranchNoStockTable();

            return dt;
        }

        /// <summary>
        /// Same shape as GetStockHashTable, but it maps oper_id to oper_name and keeps only rows
        /// whose oper_status equals the literal given below. A duplicate trimmed oper_id makes
        /// Hashtable.Add throw.
        /// </summary>
        public static Hashtable GetOperManHashTable()
        {
            var listParams = new ListParams();

            listParams.Add("oper_status", ComparOperators.Equal, ParamDataType.Char, "正常");

            DataTable dt = GCommonDal.GetOperManHashTable(listParams);

            var hashTable = new Hashtable();

            foreach (DataRow row in dt.Rows)
            {
                hashTable.Add(row["oper_id"].ToString().Trim(), row["oper_name"].ToString().Trim());
            }

            return hashTable;
        }

        public static Hashtable GetProjRechargePayWayHashTable()
        {
            var listParams = new ListParams();

            // The IN operator is given one value that is already a quoted, comma-separated list,
            // so the quotes belong to the value itself. The second condition is added to the same
            // ListParams.
            listParams.Add("pay_flag", ComparOperators.IN, ParamDataType.Char, "'0','2'");
            listParams.Add("pay_way", ComparOperators.IN, ParamDataType.Char, "'RMB','CRD'");

            // Uses the generic table lookup on t_bd_payment_info. The loop below then maps trimmed
            // pay_way to trimmed pay_name, for example a row with pay_way "RMB " becomes key
            // "RMB".
            DataTable dt = GCommonDal.GetHashTable("t_bd_payment_info", listParams);

            var hashTable = new Hashtable();

            foreach (DataRow row in dt.Rows)
            {
                hashTable.Add(row["pay_way"].ToString().Trim(), row["pay_name"].ToString().Trim());
            }

            return hashTable;
        }

        /// <summary>
        /// 获取Hashtable
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="listParms">查询条件</param>
        /// <returns></returns>
        public static DataTable GetHashTable(string tableName, ListParams listParms)
        {
            // Unlike the four-argument overload below, this returns the raw DataTable, and the
            // caller reads whatever columns it needs.
            return GCommonDal.GetHashTable(tableName, listParms);
        }

        /// <summary>
        /// 获取Hashtable
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="keyColumn"></param>
        /// <param name="valueColumn"></param>
        /// <param name="listParms">查询条件</param>
        /// <returns></returns>
        public static Hashtable GetHashTable(string tableName, string keyColumn,string valueColumn,ListParams listParms)
        {
            // The same keyColumn and valueColumn are passed to the query and then used as row
            // indexers, so both must name columns in the result. For example, keys
            // "branch_no"/"branch_name" and a row " 01 "/" Main " give the entry "01" to "Main".
            // Rows whose keys collide after trimming make Add throw.
            DataTable dt = GCommonDal.GetHashTable(tableName,keyColumn,valueColumn,listParms);

            var hashTable = new Hashtable();

            foreach (DataRow row in dt.Rows)
            {
                hashTable.Add(row[keyColumn].ToString().Trim(), row[valueColumn].ToString().Trim());
            }

            return hashTable;
        }

        /// <summary>
        /// 获取供应商的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSupplySearchFormData(ListParams listParms)
        {
            // Each ...SearchFormData method in this class forwards its argument unchanged to the
            // GCommonDal method of the same name and returns that DataTable. Filtering and the
            // columns returned are decided in the data layer.
            return GCommonDal.GetSupplySearchFormData(listParms);
        }

        /// <summary>
        /// 获取商品类别的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetClsSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetClsSearchFormData(listParms);
        }

        /// <summary>
        /// 获取商品的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetItemSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetItemSearchFormData(listParms);
        }

        /// <summary>
        /// 获取销售员的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSaleManSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetSaleManSearchFormData(listParms);
        }

        public static DataTable GetPosPayWaySearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPosPayWaySearchFormData(listParms);
        }

        /// <summary>
        /// 获取支付方式的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPosNoSavPayWaySearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPosNoSavPayWaySearchFormData(listParms);
        }

        /// <summary>
        /// 获取支付方式的查询组件FormData(CurrData, PaymentInfo)
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPayWaySearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPayWaySearchFormData(listParms);
        }

        /// <summary>
        /// 获取子码信息的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetItemSubnoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetItemSubnoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取货位号的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPlaceNoSearchFormData(ListParams listParms)
        {

            return GCommonDal.GetPlaceNoSearchFormData(listParms);
        }

        /// <summary>
        /// 获取配送流水号查询组件
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTransNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetTransNoSearchFormData(listParms);
        }        

        /// <summary>
        /// 获取客户的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCustomerSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCustomerSearchFormData(listParms);
        }

        /// <summary>
        /// 获取客户片区的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCustomerAreaSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCustomerAreaSearchFormData(listParms);
        }

        /// <summary>
        /// 获取品牌的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBrandNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetBrandNoSearchFormData(listParms);
        }

        /// <summary>
        /// 盘点单号
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCheckNoSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCheckNoSearchFormData(listParms);
        }

        public static DataTable GetCheckNoAppSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetCheckNoAppSearchFormData(listParms);
        }

        /// <summary>
        /// 退货查询
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetCRSelectYPSheetNO(ListParams listParms)
        {
            // The sheet-selection lookups here and further down (GetQBSelectYPSheetNO,
            // GetDISelectDOSheetNO, GetDOSelect... and similar) are also plain pass-throughs that
            // add no checks.
            return GCommonDal.GetCRSelectYPSheetNO(listParms);
        }

        /// <summary>
        /// 取样查询
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetQBSelectYPSheetNO(ListParams listParms)
        {
            return GCommonDal.GetQBSelectYPSheetNO(listParms);
        }

        /// <summary>
        /// 获取会员单号的查询组件FormData
        /// </summary>
        /// <returns></returns>
        public static DataTable GetVipListSearchFormData(string value)
        {
            // Takes a single string instead of a ListParams, and it is handed on exactly as given.
            return GCommonDal.GetVipListSearchFormData(value);
        }

        /// <summary>
        /// 获取订单号的查询组件FormData
        /// 采购单按供应商
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPOListForPISearchFormData(ListParams listParms)
        {
            return GCommonDal.GetPOListForPISearchFormData(listParms);
        }

        /// <summary>
        /// 获取订单号的查询组件FormData
        /// 零售单按客户
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSSListForSOSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetSSListForSOSearchFormData(listParms);
        }

        public static DataTable GetCHSelectCH(ListParams listParms)
        {
            return GCommonDal.GetCHSelectCH(listParms);
        }

        /// <summary>
        /// 退货查询
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSOListForSSSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetSOListForSSSearchFormData(listParms);
        }

        /// <summary>
        /// 获取会员卡类型
        /// </summary>
        /// <returns></returns>
        public static Hashtable GetVipTypeHash()
        {
            // Returns the Hashtable built by the data layer. The hashtable methods above instead
            // build their Hashtable here from a DataTable.
            return GCommonDal.GetVipTypeHash();
        }

        /// <summary>
        /// 门店
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetBranchSearchFormData(listParms);
        }

        /// <summary>
        /// 获取库存信息
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetALLStockSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetALLStockSearchFormData(listParms);
        }

        /// <summary>
        /// 获取操作员信息
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetOpertorSearchFormData(ListParams listParms)
        {
            return GCommonDal.GetOpertorSearchFormData(listParms);
        }

        /// <summary>
        /// 获取操作员权限
        /// </summary>
        /// <param name="menuDt">权限菜单表</param>
        /// <param name="funcId">功能ID</param>
        /// <returns></returns>
        public static string GetOperatorFunctionGrant(DataTable menuDt,string funcId)
        {
            // With no menu table, the result has '1' in all eight positions. A table that has no
            // row for funcId gives all '0' instead.
            if (menuDt == null)
            {
                return "11111111";
            }

            // Finds rows with DataTable.Select using the filter func_id = '<funcId>'. When several
            // rows match, only the first is used.
            DataRow[] rows = menuDt.Select(string.Format(" func_id = '{0}' ",funcId));

            if (rows.Length > 0)
            {
                // The eight grant columns are not read in numeric order: the sequence is grant0,
                // grant3, grant7, grant1, grant6, grant2, grant4, grant5. Each value is passed to
                // SIString.TryStr with "0" and then trimmed. For example, grant0..grant7 =
                // 1,1,0,0,1,0,0,1 produces "10110010".
                return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", SIString.TryStr(rows[0]["grant0"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant3"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant7"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant1"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant6"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant2"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant4"],"0").Trim(),
                                                                 SIString.TryStr(rows[0]["grant5"],"0").Trim());
            }
            else
            {
                // A matching row was not found, so every position is '0'.
                return "00000000";
            }
        }

        /// <summary>
        /// 获取调入门店
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToAO(ListParams listParms)
        {
            // GetBranchListToAO, GetBranchListToDY and GetBranchListToDO each forward the filter
            // list unchanged and differ only in the data-layer method they call.
            return GCommonDal.GetBranchListToAO(listParms);
        }

        /// <summary>
        /// 获取调出门店
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToDY(ListParams listParms)
        {
            return GCommonDal.GetBranchListToDY(listParms);
        }

        /// <summary>
        /// 获取配送门店
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBranchListToDO(ListParams listParms)
        {
            return GCommonDal.GetBranchListToDO(listParms);
        }

        public static DataTable GetDISelectDOSheetNO(ListParams listParms, string AreaNo)
        {
            // AreaNo travels as its own argument beside the filter list rather than inside it.
            return GCommonDal.GetDISelectDOSheetNO(listParms, AreaNo);
        }

        public static DataTable GetDOSelectAPSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectAPSheetNO(listParms);
        }

        public static DataTable GetROSelectDISheetNO(ListParams listParms)
        {
            return GCommonDal.GetROSelectDISheetNO(listParms);
        }

        public static DataTable GetDOSelectPISheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectPISheetNO(listParms);
        }

        public static DataTable GetDOSelectMDSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectMDSheetNO(listParms);
        }

        public static DataTable GetDOSelectDYSheetNO(ListParams listParms)
        {
            return GCommonDal.GetDOSelectDYSheetNO(listParms);
        }

        public static DataTable GetRptSelectDYDheetN0(ListParams listParms)
        {
            return GCommonDal.GetRptSelectDYDheetN0(listParms);
        }

        /// <summary>
        /// 获取销售类型
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetBaseCode(ListParams listParms)
        {
            // GetBaseCode, GetSaleWay and the two GetSysDefault... methods return the data layer's
            // DataTable without change.
            return GCommonDal.GetBaseCode(listParms);
        }

        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSaleWay(ListParams listParms)
        {
            return GCommonDal.GetSaleWay(listParms);
        }
        /// <summary>
        /// 商品对应默认值
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSysDefaultParam(ListParams listParms)
        {
            return GCommonDal.GetSysDefaultParam(listParms);
        }
        /// <summary>
        /// pos商品对应默认值
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public static DataTable GetSysDefaultPOSParam(ListParams listParms)
        {
            return GCommonDal.GetSysDefaultPOSParam(listParms);
        }


        public static DataTable GetVipSch(string columName, string value)
        {
            // The column name and its value are passed as two separate strings for the data layer
            // to combine.
            return GCommonDal.GetVipSch(columName, value);
        }
        public static string GetSheetMMNo(string sheetNo)
        {
            return GCommonDal.GetSheetMMNo(sheetNo);
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public static System.DateTime GetServerTime()
        {
            return GCommonDal.GetServerTime();
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="hashTableWithDefaultValue">变量ID及默认值</param>
        /// <returns></returns>
        public static Hashtable GetSysParm(string branchNo, Hashtable hashTableWithDefaultValue)
        {
            // This GetSysParm overload, like the other three and SetSysParm, only forwards to the
            // GCommonDal method of the same name. Defaults and branch handling are applied there.
            return GCommonDal.GetSysParm(branchNo, hashTableWithDefaultValue);
        }

        public static Hashtable GetProItemCode(string itemProCode)
        {
            return GCommonDal.GetProItemCode(itemProCode);
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="varId">变量ID数组</param>
        /// <param name="defaultValue">默认值数组</param>
        /// <returns></returns>
        public static Dictionary<string,string> GetSysParm(string branchNo, string[] varId,string[] defaultValue)
        {
            // The two arrays are passed through as they are, and the data layer returns a
            // string-to-string Dictionary.
            return GCommonDal.GetSysParm(branchNo,varId,defaultValue);
        }


        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="varId">变量ID</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetSysParm(string branchNo, string varId, string defaultValue)
        {
            return GCommonDal.GetSysParm(branchNo, varId, defaultValue);
        }

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="varId"></param>
        /// <param name="varValue"></param>
        public static bool SetSysParm(string branchNo, string varId, string varValue)
        {
            // The bool comes straight from the data layer, and nothing is retried or checked here.
            return GCommonDal.SetSysParm(branchNo, varId, varValue);
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="varId">变量ID</param>
        /// <returns></returns>
        public static string GetSysParm(string varId)
        {
            return GCommonDal.GetSysParm(varId);
        }

        /// <summary>
        /// 购进价格
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="supcustNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public static decimal GetValidPrice(string itemNo, string supcustNo, string branchNo)
        {
            // The three price lookups (GetValidPrice, GetBasePrice, GetSchemePrice) return the
            // data layer's decimal unchanged. GetBasePrice also forwards wmPrice.
            return GCommonDal.GetValidPrice(itemNo, supcustNo, branchNo);
        }

        /// <summary>
        /// 零售价格
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="supcustNo"> </param>
        /// <param name="branchNo"></param>
        /// <param name="wmPrice"> 售价码类型</param>
        /// <returns></returns>
        public static decimal GetBasePrice(string itemNo, string supcustNo, string branchNo,string wmPrice)
        {
            return GCommonDal.GetBasePrice(itemNo, supcustNo, branchNo, wmPrice);
        }

        /// <summary>
        /// 调配价格
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="toBranchNo"></param>
        /// <param name="fromBranchNo"></param>
        /// <param name="loginBranchNo"></param>
        /// <returns></returns>
        public static decimal GetSchemePrice(string itemNo, string toBranchNo, string fromBranchNo, string loginBranchNo)
        {
            return GCommonDal.GetSchemePrice(itemNo, toBranchNo, fromBranchNo, loginBranchNo);
        }
        /// <summary>
        /// 获取实体字段值
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static string GetEntityFieldValue(IEntity entity, string fieldName)
        {
            // Reading and writing a named field both go through the data layer. The setter returns
            // the IEntity that the data layer hands back.
            return GCommonDal.GetEntityFieldValue(entity, fieldName);
        }

        /// <summary>
        /// 设置实体字段值
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        public static IEntity SetEntityFieldValue(IEntity entity, string fieldName, string fieldValue)
        {
            return GCommonDal.SetEntityFieldValue(entity, fieldName, fieldValue);
        }

        /// <summary>
        /// 取得单据号
        /// </summary>
        /// <param name="sheetFlag">单据标志</param>
        /// <param name="masterTableName">表名</param>
        /// <param name="branchNo">门店号</param>
        /// <returns></returns>
        public static string GetSheetNo(string sheetFlag, string masterTableName, string branchNo)
        {
            // The sheet number is produced entirely by the data layer from the flag, the master
            // table name and the branch.
            return GCommonDal.GetSheetNo(sheetFlag, masterTableName, branchNo);
        }

        /// <summary>
        /// 检查库存
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static string CheckStock(string sheet_no)
        {
            // CheckStock and both CheckSumStock overloads return the data layer's string without
            // interpreting it. The two-argument overload also passes branch_no.
            return GCommonDal.CheckStock(sheet_no);
        }

        public static string CheckSumStock(string sheet_no, string branch_no)
        {
            return GCommonDal.CheckSumStock(sheet_no,branch_no);
        }

        public static string CheckSumStock(string sheet_no)
        {
            return GCommonDal.CheckSumStock(sheet_no);
        }
        /// <summary>
        /// 获取操作员折让率
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        public static decimal GetSavRate(string operID)
        {
            return GCommonDal.GetSavRate(operID);
        }
        /// <summary>
        /// 创建Blob读取器
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static System.Data.SqlClient.SqlDataReader GetBlobReader(string fileName)
        {
            // The SqlDataReader comes from the data layer and is handed to the caller. The caller
            // owns it and should close or dispose it once the blob has been read, since an open
            // reader keeps its connection busy.
            return GCommonDal.GetBlobReader(fileName);
        }

        /// <summary>
        /// 取得更新压缩包文件名
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="isEqual">是否精确查找，否则模糊查找</param>
        /// <returns></returns>
        public static DataTable GetUpdateZipFileName(string fileName, bool isEqual)
        {
            return GCommonDal.GetUpdateZipFileName(fileName, isEqual);
        }

        /// <summary>
        /// 获取POS更新状态
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetPosUpdateVersion(string fileName)
        {
            return GCommonDal.GetPosUpdateVersion(fileName);
        }

        /// <summary>
        /// 取得自编码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public static string GetAutoItemNo(string itemNo)
        {
            return GCommonDal.GetAutoItemNo(itemNo);
        }

        /// <summary>
        /// 获得商品临期值
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public static string GetItemValidDays(string itemNo)
        {
            return GCommonDal.GetItemValidDays(itemNo);
        }

        /// <summary>
        /// 取得自编码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public static string GetAutoItemNo(string itemNo,out string mainItemSaleFlag)
        {
            // mainItemSaleFlag is assigned by GCommonDal.GetAutoItemNo through the out parameter
            // and flows back to the caller unchanged.
            return GCommonDal.GetAutoItemNo(itemNo,out mainItemSaleFlag);
        }

        /// <summary>
        /// 获取前N项重点商品
        /// </summary>
        /// <param name="days">天数</param>
        /// <param name="topN">前N项</param>
        /// <returns>重点商品列表</returns>
        public static DataTable GetCXItem(string branchNo,int days, int topN)
        {
            // The catch only rethrows the caught exception, so callers receive whatever the data
            // layer raised. Nothing is logged or replaced.
            try
            {
                return GCommonDal.GetCXItem(branchNo,days, topN);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 检查数据库连接状态
        /// </summary>
        /// <returns></returns>
        public static bool CheckDbConnect()
        {
            return GCommonDal.CheckDbConnect();
        }
         /// <summary>
        /// 获得combo内容
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DataTable GetCombData(string type)
        {
            return GCommonDal.GetCombData(type);
        }
        /// <summary>
        /// 取得编码
        /// </summary>
        /// <param name="strParamSet">参数集</param>
        /// <param name="supNo">供应商</param>
        /// <param name="clsNo">类别</param>
        /// <param name="itemNo">商品编码</param>
        /// <param name="autoFlg">自动判断2</param>
        /// <returns></returns>
        public static string AutoItemNo(string strParamSet, string supNo, string clsNo, string itemNo, string autoFlg)
        {
            try
            {
                // As in GetCXItem, any exception from the data layer is rethrown as is.
                return GCommonDal.AutoItemNo(strParamSet, supNo, clsNo, itemNo, autoFlg);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取Pul码
        /// </summary>
        /// <param name="itemno"></param>
        /// <returns></returns>
        public static string GetPLU(string itemno)
        {
            try
            {
                // Exceptions propagate to the caller through the rethrowing catch.
                return GCommonDal.GetPLU(itemno);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断商品是否属于类别或品牌
        /// </summary>
        /// <param name="judgeType">商品类别</param>
        /// <param name="judgeNo">类别编态或品牌编码</param>
        /// <param name="jugParent">如果是类别，是否判断父类</param>
        /// <returns></returns>
        public static bool JudgeClsBrandItem(string judgeType, string judgeNo, string jugParent)
        {
            try
            {
                // The bool result and any exception both come from the data layer, and the catch
                // rethrows.
                return GCommonDal.JudgeClsBrandItem(judgeType, judgeNo, jugParent);
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 根据供应商ID取得对应的购销方式
        /// </summary>
        /// <param name="suplyNo">供应商编码</param>
        /// <returns></returns>
        public static string GetSuplySaleWay(string suplyNo)
        {
            try
            {
                // The catch rethrows, so a failed lookup reaches the caller as an exception rather
                // than as an empty string.
                return GCommonDal.GetSuplySaleWay(suplyNo);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 刷新当前门店的价格信息
        /// </summary>
        public static void RefreshPrice()
        {
            try
            {
                // Returns nothing. Success is signalled only by the absence of an exception, which
                // the catch rethrows.
                GCommonDal.RefreshPrice();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 检查转账模式：是否由于关闭数据库引起的
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns>true网络模式 false转账模式</returns>
        public static bool CheckTransferModeFirstLogin(string dbPath)
        {

            try
            {
                // Unlike the other wrapped calls, this one swallows any exception and returns
                // true, which the returns description maps to network mode. Callers therefore get
                // false only when the data layer itself returns false.
                return GCommonDal.CheckTransferModeFirstLogin(dbPath);
            }
            catch (System.Exception e)
            {
                string s= e.Message;
                return true;
            }
        }
    }
}
