/*
 * Brings an existing PostgreSQL database's column types, nullability, primary keys and
 * order-output, printer and queue tables up to the shape the POS expects, issuing ALTER and CREATE
 * statements only where catalog checks say they are needed. TestSqlite or TestNpgsql must first
 * store an already open connection in the shared static _connectstring, and every catalog check
 * and DDL statement here runs on it. The migration methods ask small private predicates that query
 * pg_class, pg_attribute and pg_constraint, then run DDL through ComEntityBase.Execute. Failures
 * are caught and mostly logged through GLog; only DropMakeOutTables lets errors reach its caller.
 * UpdateColumnPrimarykeySql disposes the shared connection when it finishes, so it has to run
 * after the other methods that need it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// Shared connection, assigned by TestSqlite or TestNpgsql only when the connection they
        /// receive is already open. All queries and DDL in this class run on it, and
        /// UpdateColumnPrimarykeySql disposes it in its finally block.
        /// </summary>
        static System.Data.Common.DbConnection _connectstring = null;
        /// <summary>
        /// 各种列数据格式的更新
        /// PostgreSQL支持更改数据类型 更改类型并不会损坏数据 自适应
        /// 列修改
        /// </summary>
        public static void UpdateColumnSql()
        {
            // One try wraps every step, so the first statement that throws skips all later checks
            // and is only logged. Two test shapes recur. A plain DiffFieldType call alters
            // whenever the current type differs from the target, including when the column cannot
            // be found, because DiffFieldType then returns true. A "== false" call alters only
            // while the column still has one specific old type, so after one successful run it
            // stops matching.
            try
            {
                if (DiffFieldType("Code", "Members", "character varying(256)"))
                {
                    ComEntityBase.Execute("alter table Members alter COLUMN Code type varchar(256)", _connectstring);
                }
                // Example: if KeyValue still reads character varying(2000) it is widened to 4000.
                // From then on the type text no longer equals the 2000 form, so later runs do
                // nothing.
                if (DiffFieldType("KeyValue", "SysParms", "character varying(2000)") == false)
                {
                    ComEntityBase.Execute("alter table SysParms alter COLUMN  KeyValue type varchar(4000)", _connectstring);
                }

                // BeginTime and EndTime are converted to varchar(20) only while they are still
                // smallint. Once converted, the check no longer matches.
                if (DiffFieldType("BeginTime", "PromotionItems", "smallint")==false)
                {
                    ComEntityBase.Execute("alter table PromotionItems alter  COLUMN  BeginTime  type varchar(20)", _connectstring);
                }
                if (DiffFieldType("EndTime", "PromotionItems", "smallint") == false)
                {
                    ComEntityBase.Execute("alter table PromotionItems alter  COLUMN  EndTime  type varchar(20)", _connectstring);
                }

                // OffBillInfo and BillInfo get the same targets for CardNo, TakeNo and AreaName:
                // 256, 64 and 64 characters.
                if (DiffFieldType("CardNo", "OffBillInfo", "character varying(256)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  CardNo type varchar(256)", _connectstring);
                }
                if (DiffFieldType("TakeNo", "OffBillInfo", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  TakeNo type varchar(64)", _connectstring);
                }
                if (DiffFieldType("AreaName", "OffBillInfo", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  AreaName type varchar(64)", _connectstring);
                }
                if (DiffFieldType("CardNo", "offsaleflows", "character varying(256)"))
                {
                    ComEntityBase.Execute("alter table offsaleflows alter COLUMN  CardNo type varchar(256)", _connectstring);
                }
                if (DiffFieldType("CardNo", "BillInfo", "character varying(256)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  CardNo type varchar(256)", _connectstring);
                }
                if (DiffFieldType("TakeNo", "BillInfo", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  TakeNo type varchar(64)", _connectstring);
                }
                if (DiffFieldType("AreaName", "BillInfo", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  AreaName type varchar(64)", _connectstring);
                }

                if (DiffFieldType("CardNo", "saleflows", "character varying(256)"))
                {
                    ComEntityBase.Execute("alter table saleflows alter COLUMN  CardNo type varchar(256)", _connectstring);
                }
                if (DiffFieldType("deskname", "offcardnoflows", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table offcardnoflows alter COLUMN  deskname type varchar(64)", _connectstring);
                }
                if (DiffFieldType("areaname", "offcardnoflows", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table offcardnoflows alter COLUMN  areaname type varchar(64)", _connectstring);
                }
                if (DiffFieldType("SourceBillNo", "OffBillInfo", "character varying(64)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  SourceBillNo type varchar(64)", _connectstring);
                }
                if (DiffFieldType("AttachPositionJson", "SaleFlows", "character varying(10240)"))
                {
                    ComEntityBase.Execute("alter table SaleFlows alter COLUMN AttachPositionJson type varchar(10240)", _connectstring);
                }

                // SaleQty goes from two to four decimal places, and only while its type reads
                // exactly numeric(15,2). format_type prints decimal columns as numeric, which is
                // why the test string and the DDL are spelled differently.
                if (DiffFieldType("SaleQty", "OffSaleFlows", "numeric(15,2)") == false)
                {
                    ComEntityBase.Execute("alter table OffSaleFlows alter COLUMN  SaleQty type decimal(15, 4)", _connectstring);
                }

                if (DiffFieldType("AttachPositionJson", "OffSaleFlows", "character varying(10240)"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows alter COLUMN AttachPositionJson type varchar(10240)", _connectstring);
                }
                //锁台标识改为长度60
                if (DiffFieldType("Locked_OperCode", "tablelocks", "character varying(60)"))
                {
                    ComEntityBase.Execute("alter table tablelocks alter COLUMN  Locked_OperCode type varchar(60)", _connectstring);
                }

                // For varchar, PostgreSQL stores the declared length plus 4 in atttypmod, so
                // CheckColumnLength takes the 4 off before comparing.
                if (CheckColumnLength("savinggiftsheets", "giftcoupon", 3000))
                {
                    // GiftCoupon and GiftCouponStr are both widened based on the length of
                    // giftcoupon alone. The table and column names are passed in lowercase because
                    // CheckColumnLength does not lowercase them itself.
                    ComEntityBase.Execute("alter table SavingGiftSheets alter column GiftCoupon type character varying(3000)", _connectstring);
                    ComEntityBase.Execute("alter table SavingGiftSheets alter column GiftCouponStr type character varying(3000)", _connectstring);
                }

                // Example: a varchar(20) billno has atttypmod 24, and 24 - 4 = 20 < 30, so it is
                // widened to 30. A column already at 30 or longer is left alone.
                if (CheckColumnLength("savingflows", "billno", 30))
                {
                    ComEntityBase.Execute("alter table savingflows alter column BillNo type varchar(30)", _connectstring);
                }


                if (CheckColumnLength("invoicesets", "sellerbankcardnumber", 250))
                {
                    ComEntityBase.Execute("alter table InvoiceSets alter column SellerBankCardNumber type varchar(250)", _connectstring);
                }

                // ItemBranch.id is widened from a fixed character(6) to char(13) only while it
                // still reads character(6).
                if (DiffFieldType("id", "ItemBranch", "character(6)") == false)
                {
                    ComEntityBase.Execute("alter table ItemBranch alter column id type char(13)", _connectstring);
                }

                // RewardCoupon becomes unbounded text, but only while it is still character
                // varying(256).
                if (DiffFieldType("RewardCoupon", "SavingFlows", "character varying(256)") == false)
                {
                    ComEntityBase.Execute("alter table SavingFlows alter COLUMN  RewardCoupon type text", _connectstring);
                }
                //厨显打印修改

                if (ColumnIsNotNull("KitchenPrintSchemes", "ManufBeepNum"))
                {
                    // DeleteNotNull logs its own errors instead of throwing, so a failure here
                    // does not abort the remaining steps of this method.
                    DeleteNotNull("KitchenPrintSchemes", "ManufBeepNum");
                }

                if (ColumnIsNotNull("KitchenPrintSchemes", "KitPrintBeepNum"))
                {
                    DeleteNotNull("KitchenPrintSchemes", "KitPrintBeepNum");
                }


                // TableNo is widened from varchar(10) to varchar(512). Any other current type is
                // left unchanged.
                if (DiffFieldType("TableNo", "DepositInfo", "character varying(10)") == false)
                {
                    ComEntityBase.Execute("alter table DepositInfo alter COLUMN  TableNo type varchar(512)", _connectstring);
                }

                // Tables that CreateMakeOutTables makes fresh already declare vch_print_memoall
                // and vch_memo as text. These checks therefore match only databases where those
                // columns are still varchar(50) and varchar(30).
                if (DiffFieldType("vch_print_memoall", "selrofen_u_out_log", "character varying(50)") == false)
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log alter COLUMN vch_print_memoall type text ", _connectstring);
                }
                if (DiffFieldType("vch_memo", "selrofen_u_out_log", "character varying(30)") == false)
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log alter COLUMN vch_memo  type text", _connectstring);
                }


                if (DiffFieldType("vch_print_memoall", "selrofen_u_out", "character varying(50)") == false)
                {
                    ComEntityBase.Execute("alter table selrofen_u_out alter COLUMN vch_print_memoall  type text", _connectstring);
                }
                if (DiffFieldType("vch_memo", "selrofen_u_out", "character varying(30)") == false)
                {
                    ComEntityBase.Execute("alter table selrofen_u_out alter COLUMN vch_memo  type text", _connectstring);
                }

                // Memo and the customer_arrive columns go to varchar(512) in both OffBillInfo and
                // BillInfo. returnreason is adjusted only in OffBillInfo.
                if (DiffFieldType("Memo", "OffBillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  Memo type varchar(512)", _connectstring);
                }
                if (DiffFieldType("returnreason", "OffBillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  returnreason type varchar(512)", _connectstring);
                }
                if (DiffFieldType("customer_arriveaddress", "OffBillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  customer_arriveaddress type varchar(512)", _connectstring);
                }
                if (DiffFieldType("customer_arrivenote", "OffBillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo alter COLUMN  customer_arrivenote type varchar(512)", _connectstring);
                }


                if (DiffFieldType("Memo", "BillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  Memo type varchar(512)", _connectstring);
                }
                if (DiffFieldType("customer_arriveaddress", "BillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  customer_arriveaddress type varchar(512)", _connectstring);
                }
                if (DiffFieldType("customer_arrivenote", "BillInfo", "character varying(512)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  customer_arrivenote type varchar(512)", _connectstring);
                }


                // flowno and thirdflowno are forced to varchar(32) in BillInfo only.
                if (DiffFieldType("flowno", "BillInfo", "character varying(32)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  flowno type varchar(32)", _connectstring);
                }
                if (DiffFieldType("thirdflowno", "BillInfo", "character varying(32)"))
                {
                    ComEntityBase.Execute("alter table BillInfo alter COLUMN  thirdflowno type varchar(32)", _connectstring);
                }

                // A DisplayText column of any type other than text is converted to text.
                if (DiffFieldType("DisplayText", "CustomPrintParams", "text"))
                {
                    ComEntityBase.Execute("alter table CustomPrintParams alter COLUMN  DisplayText type text", _connectstring);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateColumnSql()" + ex.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 主键调整
        /// </summary>
        public static void UpdateColumnPrimarykeySql()
        {
            // Both steps share one try, so if the loginlogs key change throws, the ItemFlavors key
            // is not attempted during this call.
            try
            {
                //变动表
                if (HasPrimarykey("loginlogs_pkey"))
                {
                    // The key is re-added under the new name loginlogs_pkey1 on (OperId,
                    // ClientGuid). On later runs HasPrimarykey no longer finds loginlogs_pkey, so
                    // this pair of statements is skipped.
                    ComEntityBase.Execute($"alter table loginlogs drop CONSTRAINT loginlogs_pkey", _connectstring);
                    ComEntityBase.Execute($" alter table loginlogs add CONSTRAINT loginlogs_pkey1 primary key(OperId,ClientGuid)", _connectstring);

                }
                if (HasPrimarykey("pk_itemflavors") == false)
                {
                    // The ItemFlavors primary key on Id is added only when no constraint named
                    // pk_itemflavors exists. HasPrimarykey also returns false on a query error,
                    // which leads here too.
                    ComEntityBase.Execute("alter table ItemFlavors add constraint pk_itemflavors primary key (Id)", _connectstring);
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateColumnPrimarykeySql()" + ex.Message, GLogEnum.Error);
            }
            finally
            {
                // Disposing here ends the shared connection for every method in this class. Later
                // calls need TestSqlite or TestNpgsql to assign an open connection again.
                _connectstring.Dispose();
            }
        }
        /// <summary>
        /// 测试SQLLite
        /// </summary>
        /// <returns></returns>
        public static bool TestSqlite()
        {
            try
            {
                // The connection from SysConnection is not opened here. It is accepted only if it
                // is already Open, and then it becomes the shared _connectstring. Any exception
                // yields false without logging.
                System.Data.Common.DbConnection sqlConn = SysConnection.GetSQLiteConnectionSQL();
                if (sqlConn.State == ConnectionState.Open)
                {
                    _connectstring = sqlConn;
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 测试Npgsql
        /// </summary>
        /// <returns></returns>
        public static bool TestNpgsql()
        {
            try
            {
                // Same acceptance rule as TestSqlite: only a connection already in the Open state
                // is stored. Unlike TestSqlite, exceptions are logged before returning false.
                NpgsqlConnection sqlConn = SysConnection.GetNpgsqlConnectionSql();
                if (sqlConn.State == ConnectionState.Open)
                {
                    _connectstring = sqlConn;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"打开数据_conn 失败：{ex.Message}", GLogEnum.Error);
                return false;
            }
        }

        /// <summary>
        /// Checks whether a PostgreSQL server at RemoteIP can be reached, using a separate
        /// connection built for that address. This method opens it itself, the using block disposes
        /// it, and _connectstring is left untouched. Open failures are logged and return false.
        /// </summary>
        public static bool TestNpgsqlLink(string RemoteIP)
        {
            try
            {
                using (NpgsqlConnection sqlConn = SysConnection.GetNpgsqlConnectionSql(RemoteIP))
                {
                    sqlConn.Open();
                    if (sqlConn.State == ConnectionState.Open)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"测试打开数据_conn 失败：{ex.Message}", GLogEnum.Error);
                return false;
            }
        }

        /// <summary>
        /// 检查表中字段是否存在
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        private static bool HasField(string fieldName, string table)
        {
            // The where 1 = 2 clause returns no rows, so the statement only tests whether the
            // table and column resolve. An unknown name makes Execute throw, and the method
            // returns false. Unquoted identifiers are folded by PostgreSQL, so the caller's letter
            // case does not matter.
            string strSql = string.Format(@"select {0} from {1} where 1 = 2", fieldName, table);
            try
            {
                ComEntityBase.Execute(strSql, _connectstring);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 检查表中字段数据类型是否相同
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="table"></param>
        /// <param name="fieldType"></param>
        /// <returns></returns>
        private static bool DiffFieldType(string fieldName, string table, string fieldType)
        {
            // format_type gives the type as PostgreSQL spells it, with its modifier, so callers
            // must pass that spelling. For example, varchar(256) comes back as character
            // varying(256) and char(6) as character(6). Names are lowercased because unquoted
            // identifiers are stored in lowercase, and attnum > 0 drops system columns. There is
            // no schema filter, so a table of that name in any schema can match.
            string strSql = string.Format(@"select format_type(a.atttypid, a.atttypmod) FROM pg_class as c
                                            inner join  pg_attribute as a on a.attrelid = c.oid
                                            where c.relname = '{0}' and a.attname = '{1}' and a.attnum > 0", table.ToLower(), fieldName.ToLower());
            try
            {
                DataRow dr = ComEntitySQL.Select(strSql, _connectstring).Row;
                // Returns false only when a row was found and its type text equals fieldType,
                // ignoring case and surrounding spaces. An empty result, a missing table or a
                // missing column all fall through to true.
                if (dr != null && dr.ItemArray != null && dr.ItemArray.Length > 0)
                {
                    if (dr[0].ToString().ToLower().Trim() == fieldType.ToLower().Trim())
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from SysCreateDb.DiffFieldType()" + ex.Message, GLogEnum.Error);
                // A query error also reports a difference. Callers that alter on true will then
                // attempt their ALTER, and callers using "== false" will not.
                return true;
            }
        }

        /// <summary>
        /// 检测列是否存在非空标识
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private static bool ColumnIsNotNull(string tableName, string columnName)
        {
            // Lowercasing matches how PostgreSQL stores unquoted names in pg_class and
            // pg_attribute.
            tableName = tableName.ToLower();
            columnName = columnName.ToLower();

            // Only the sixth selected column, attnotnull, is read. The other columns and the
            // pg_description join do not affect the result.
            string strSql = string.Format(
        @"SELECT a.attnum,
                            a.attname AS field,
                            t.typname AS type,
                            a.attlen AS length,
                            a.atttypmod AS lengthvar,
                            a.attnotnull AS notnull
                            FROM pg_class c,
                            pg_attribute a
                            LEFT OUTER JOIN pg_description b ON a.attrelid = b.objoid AND a.attnum = b.objsubid,
                            pg_type t
                            WHERE c.relname = '{0}'
                            and a.attnum > 0
                            and a.attrelid = c.oid
                            and a.atttypid = t.oid
                            and a.attname = '{1}'
                            ORDER BY a.attnum ", tableName, columnName);

            try
            {
                DataRow dr = ComEntitySQL.Select(strSql, _connectstring)?.Row;
                if (dr != null && dr.ItemArray != null && dr.ItemArray.Length > 0)
                {
                    // attnotnull arrives as a boolean whose string form is True or False, hence
                    // the lowercase comparison with "true". A missing column, missing table or
                    // query error yields false, so the caller does not try to drop the constraint.
                    if (dr.ItemArray[5].ToString().ToLower() == "true")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from this method are logged under the tag
                // SysCreateDb.GetTableStructure(), which is the text to search for in the log.
                GLog.Instance.WriteLog("error from SysCreateDb.GetTableStructure():" + ex?.ToString(), GLogEnum.Error);
            }
            return false;
        }

        /// <summary>
        /// 删除列的非空标识
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        private static void DeleteNotNull(string tableName, string columnName)
        {
            // Names are concatenated unquoted, so PostgreSQL folds them to lowercase and they
            // match the lowercase catalog names that ColumnIsNotNull checked.
            string strSql = @"alter table " + tableName + " alter " + columnName + " drop not null";

            try
            {
                ComEntityBase.Execute(strSql, _connectstring);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from SysCreateDb.DeleteNotNull():" + ex?.ToString(), GLogEnum.Error);
            }
        }

        /// <summary>
        /// 检查表是否存在
        /// </summary>
        /// <param name="_tableName"></param>
        /// <returns></returns>
        private static bool HasTable(string _tableName)
        {
            // to_regclass returns NULL instead of raising an error when no relation of that name
            // is visible on the search path. An existing table returns its name.
            string strSql = string.Format(@"SELECT to_regclass('{0}') ", _tableName);
            try
            {
                object obj = ComEntityBase.Select(strSql, _connectstring, false).Value;
                // A NULL result, read either as null or as a value whose string form is empty,
                // gives false. Only a non-empty relation name gives true.
                if (obj != null && string.IsNullOrEmpty(obj.ToString()) == false)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 检查表中属性是否为主键
        /// </summary>
        /// <param name="fieldName">属性名字</param>
        /// <param name="table">表名</param>
        /// <param name="keyName">返回的主键约束名称</param>
        /// <returns></returns>
        private static bool HasKeyField(string fieldName, string table, out string keyName)
        {
            // Lists the columns of the table's primary key constraint (contype 'p'). The join
            // compares attnum with only the first three entries of conkey, so a key column in the
            // fourth or a later position is never returned.
            string strSql = string.Format(@"select pg_attribute.attname as colname,pg_constraint.conname as pk_name from 
                         pg_constraint  inner join pg_class
                         on pg_constraint.conrelid = pg_class.oid
                         inner join pg_attribute on pg_attribute.attrelid = pg_class.oid
                         and(pg_attribute.attnum = pg_constraint.conkey[1] or pg_attribute.attnum = pg_constraint.conkey[2] or pg_attribute.attnum = pg_constraint.conkey[3])
                         where pg_class.relname = '{0}'
                         and pg_constraint.contype = 'p'", table.ToLower());
            try
            {
                DataTable dttab2 = ComEntityBase.Select(strSql, _connectstring, false).Table;
                // dttab2.Columns[0].Table is dttab2 itself, so the loop walks every returned row,
                // comparing its column name with the lowercased fieldName.
                for (int i = 0; i < dttab2.Columns[0].Table.Rows.Count; i++)
                {
                    if (dttab2.Columns[0].Table.Rows[i][0].ToString() == fieldName.ToLower())
                    {
                        // keyName comes from the first row. All rows belong to the same primary
                        // key constraint, because a table has at most one, so any row gives the
                        // same name.
                        keyName = dttab2.Rows[0][1].ToString();
                        return true;
                    }
                }
                // When no row matches, reading Rows[0] throws if the table has no primary key, and
                // the catch then sets keyName to "" and returns false.
                keyName = dttab2.Rows[0][1].ToString();
                return false;
            }
            catch
            {
                keyName = "";
                return false;
            }
        }

        /// <summary>
        /// 检查主键约束是否存在 query=pk_itemflavors
        /// </summary>
        /// <param name="fieldName">主键约束名称</param>

        /// <returns></returns>
        private static bool HasPrimarykey(string fieldName)
        {
            // conname is lowercased in SQL but fieldName is not, so callers must pass the name in
            // lowercase. There is no contype or table filter, so a constraint of any kind with
            // that name, on any table, counts.
            string strSql = string.Format(@"select * from pg_constraint where lower(conname)='{0}'", fieldName);
            try
            {
                DataRow dr = ComEntitySQL.Select(strSql, _connectstring).Row;
                // Any returned row means a constraint with that name exists. An empty result or a
                // query error gives false.
                if (dr != null && dr.ItemArray != null && dr.ItemArray.Length > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("查询主键[{0}]是否存在异常:{1}", fieldName, ex.Message), GLogEnum.Error);
                return false;
            }
        }
        /// <summary>
        /// 检查长度
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="Length">比对长度</param>
        /// <returns></returns>
        private static bool CheckColumnLength(string TableName, string ColumnName, int Length)
        {


            // Unlike DiffFieldType, the names go into the query exactly as given, so callers pass
            // them in lowercase to match pg_class and pg_attribute.
            string strSql = string.Format(@"SELECT a .atttypmod AS lengthvar from pg_class c,pg_attribute a,pg_type t where c.relname='{0}' and a.attname='{1}'  and a.attrelid=c.oid and a.atttypid=t.oid", TableName, ColumnName);
            try
            {
                DataRow dr = ComEntitySQL.Select(strSql, _connectstring).Row;
                if (dr != null && dr.ItemArray != null && dr.ItemArray.Length > 0)
                {
                    // atttypmod minus 4 is the declared varchar length. Example: varchar(250)
                    // stores 254, and 254 - 4 = 250 is not below 250, so the result is false. A
                    // column with no declared length, such as text, stores -1, giving -5, which is
                    // below any positive Length and returns true. A value int.Parse cannot read
                    // goes to the catch and gives false.
                    if (int.Parse(dr[0].ToString()) - 4 < Length)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // When the column is not found the result is false, so nothing is altered for a
                // missing table or column.
                return false;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("判断表[{0}]列长度[{1}]异常:{2}", TableName, ColumnName, ex.Message), GLogEnum.Error);
                return false;
            }
        }

        /// <summary>
        /// 删除先前外卖表
        /// </summary>
        public static void DropMakeOutTables()
        {
            // There is no try block here, so an error from Execute reaches the caller. "if exists"
            // makes each drop do nothing when the table is absent.
            ComEntityBase.Execute(@"
                drop table if exists PromotionItems;", _connectstring);
            ComEntityBase.Execute(@"
                drop table if exists TakeawayItems;", _connectstring);
        }
        /// <summary>
        /// 创建外卖表
        /// </summary>
        public static void CreateMakeOutTables()
        {
            string strSql = string.Empty;
            try
            {
                // Each table is created only when HasTable cannot find it, and the DDL also says
                // "if not exists". An existing table therefore keeps its current columns even if
                // this DDL changes. UpdateColumnSql is where existing columns get altered.
                if (HasTable("selrofen_u_out") == false)
                {
                    // One Execute sends both the CREATE TABLE and its CREATE INDEX, separated by a
                    // semicolon. The index names TenantId unquoted, so it resolves to the tenantid
                    // column.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_u_out (
                                int_flowid serial PRIMARY KEY, 
                                tenantid bigint NOT NULL, 
                                branchid bigint NOT NULL, 
                                ch_billno Varchar(24) NOT NULL, -- 消费单号，对应 billinfo.billno
                                ch_tableno Varchar(256) NOT NULL,-- 餐桌号，对应 billinfo.cardno
                                vch_tablename Varchar(30) null,-- 餐桌名称
                                itemid bigint NOT NULL, 
                                ch_dishno Varchar(24) null, -- 菜品编码
                                vch_dishname Varchar(64), -- 菜品名称
                                vch_spec Varchar(20) null, -- 菜品规格
                                int_id integer NOT NULL, -- 点菜序号
                                num_num numeric null, -- 点菜数量
                                num_out numeric null, -- 已出品数量
                                num_price numeric null, -- 售价

                                vch_print_memo text null, -- 做法
                                vch_operid Varchar(6) null,  
                                dt_operdate timestamp,-- 操作时间
                                dt_warn timestamp, -- 一级警告时间
                                dt_warn2 timestamp, -- 二级警告时间
                                int_barcode integer null, -- 对应saleflows.id
                                vch_memo text null, -- 备注
                                ch_printflag Varchar(4), -- 打印标记
                                ch_hurry bpchar(1) null, -- 标记：Y加菜, C催菜
                                ch_dishflag bpchar(1) null, -- 标记：T退菜
                                ch_getfoodno Varchar(10) null, -- 取餐号
                                dt_lastcall timestamp,-- 叫号时间
                                category_name Varchar(32),-- 菜类名称

                                vch_print_memoall text null,-- 整单备注
                                vch_maintablename Varchar(30) null,-- 主桌号
                                unitname Varchar(40) null, -- 单位
                                areaid bigint null, -- 餐桌区域， 外卖：-2

                                dinetype Varchar(6) null, -- 用餐模式：堂食，外卖，外带
                                mainOrderNo Varchar(30) null, -- 消费主桌单号
                                SubdId bigint, --小类id
                                CategoryId bigint,
                                PositionMemo text
                                );
                                create index if not exists Index1_selrofen_u_out on selrofen_u_out (TenantId ASC, ch_billno asc,ch_tableno asc)", _connectstring);
                }
                if (HasTable("selrofen_u_out_log") == false)
                {
                    // This log table mirrors selrofen_u_out minus its last three columns (SubdId,
                    // CategoryId, PositionMemo).
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_u_out_log (
                                int_flowid serial PRIMARY KEY, 
                                tenantid bigint NOT NULL, 
                                branchid bigint NOT NULL, 
                                ch_billno Varchar(24) NOT NULL, -- 消费单号，对应 billinfo.billno
                                ch_tableno Varchar(256) NOT NULL, -- 餐桌号，对应 billinfo.cardno
                                vch_tablename Varchar(30), -- 餐桌名称
                                itemid bigint NOT NULL, 
                                ch_dishno Varchar(24) null, -- 菜品编码
                                vch_dishname Varchar(64) null, -- 菜品名称
                                vch_spec Varchar(20) null, -- 菜品规格
                                int_id integer NOT NULL, -- 点菜序号
                                num_num numeric null, -- 点菜数量
                                num_out numeric null, -- 已出品数量
                                num_price numeric null, -- 售价

                                vch_print_memo text null, -- 做法
                                vch_operid Varchar(6) null, 
                                dt_operdate timestamp, -- 操作时间
                                dt_warn timestamp, -- 一级警告时间
                                dt_warn2 timestamp, -- 二级警告时间
                                int_barcode integer, -- 对应saleflows.id
                                vch_memo text null, -- 备注
                                ch_printflag Varchar(4) null, -- 打印标记
                                ch_hurry bpchar(1) null, -- 标记：Y加菜, C催菜
                                ch_dishflag bpchar(1) null, -- 标记：T退菜
                                ch_getfoodno Varchar(10) null, -- 取餐号
                                dt_lastcall timestamp,-- 叫号时间
                                category_name Varchar(32) null,-- 菜类名称

                                vch_print_memoall text null, -- 整单备注
                                vch_maintablename Varchar(30) null,-- 主桌号
                                unitname Varchar(40) null,-- 单位
                                areaid bigint null,-- 餐桌区域， 外卖：-2

                                dinetype Varchar(6) null,-- 用餐模式：堂食，外卖，外带
                                mainOrderNo Varchar(30) null -- 消费主桌单号
                                );
                                create index if not exists Index1_selrofen_u_out_log on selrofen_u_out_log (TenantId ASC, ch_billno asc,ch_tableno asc)", _connectstring);
                }

                if (HasTable("selrofen_u_settings") == false)
                {
                    // Settings are keyed by (tenantid, branchid, key), and both ids default to 0
                    // when an insert omits them.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_u_settings(
                                tenantid bigint NOT NULL default 0, 
                                branchid bigint NOT NULL default 0,
                                key Varchar(50) NOT NULL,
                                value Varchar(500),
                                description Varchar(200),
                                CONSTRAINT PK_selrofen_u_settings1 PRIMARY KEY(tenantid, branchid, key))", _connectstring);
                }

                if (HasTable("selrofen_sys_pos_printer") == false)
                {
                    // Printer definitions are keyed per tenant and branch by dev_name, and dev_std
                    // is required.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_sys_pos_printer(
                                tenantid bigint NOT NULL default 0, 
                                branchid bigint NOT NULL default 0, 
                                dev_name Varchar(60) NOT NULL,
                                dev_std smallint NOT NULL, 
                                port_type Varchar(3), 
                                baudrate numeric,
                                parity bpchar(1),
                                databit smallint, 
                                stopbit smallint, 
                                flag_dtr smallint, 
                                flag_rts smallint, 
                                printer_hz bpchar(1), 
                                printer_type integer, 
                                printer_delay integer, 
                                printer_init Varchar(40),
                                printer_big Varchar(40), 
                                printer_cut Varchar(40),
                                CONSTRAINT PK_selrofen_sys_pos_printer1 PRIMARY KEY (tenantid, branchid, dev_name))", _connectstring);
                }

                if (HasTable("selrofen_bt_queuetype") == false)
                {
                    // Id is a plain bigint, not serial, so inserts must supply it. Revision is
                    // also required and has no default.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_bt_queuetype(
                                Id bigint NOT NULL, 
                                tenantid bigint NOT NULL DEFAULT (0),
                                branchid bigint NOT NULL DEFAULT (0), 
                                ch_typeno char(2) NOT NULL,
                                vch_name varchar(30) NULL,
                                int_person1 int NULL,
                                int_person2 int NULL,
                                int_waitmin int NULL,
                                Revision bigint not NULL,
                                CONSTRAINT PK_SELROFEN_BT_queuetype PRIMARY KEY (Id))", _connectstring);
                }

                if (HasTable("t_qu_queue") == false)
                {
                    // int_flowid is serial, so the database generates it. int_number is
                    // varchar(5), not an integer, so it compares and indexes as text. Three
                    // separate indexes cover tenantid, int_number and vch_tel.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists t_qu_queue(
                                int_flowid serial PRIMARY KEY,
                                tenantid bigint NOT NULL,
                                branchid bigint NOT NULL,
                                ch_type char(1) NOT NULL,
                                ch_queue char(2) NOT NULL,
                                vch_queuename varchar(12) NULL,
                                int_number varchar(5) NULL,
                                dt_send timestamp NULL,
                                vch_operid varchar(6) NULL,
                                dt_operdate timestamp NULL,
                                ch_state char(1) NULL,
                                vch_tel varchar(30) NULL,
                                int_person int NULL DEFAULT (1),
                                ch_change char(1) NULL,
                                dt_call timestamp NULL,
                                ch_pushmsg_flag char(1) NULL DEFAULT ('N'),
                                ch_bookno varchar(20) NULL ,
                                ch_memberflag char(1) NULL DEFAULT ('N'),
                                ch_hqflag char(1) NULL DEFAULT ('N'),
                                MemberId bigint NULL, 
                                vch_memberno varchar(20) NULL,
                                vch_membernname varchar(40) NULL,
                                vch_cardno varchar(20) NULL,
                                vch_openid varchar(50) NULL,
                                int_call integer NULL,
                                vch_line_openid varchar(50) NULL,
                                queueid bigint not null default (0)
                                );
                                create index if not exists Index1_t_qu_queue on t_qu_queue (tenantid ASC) ;
                                create index if not exists Index2_t_qu_queue on t_qu_queue (int_number ASC);
                                create index if not exists Index3_t_qu_queue on t_qu_queue (vch_tel ASC);", _connectstring);
                }
            }
            catch (Exception ex)
            {
                // All creations share one try, so a failure in one table's DDL skips the tables
                // after it. Only the message is logged.
                GLog.Instance.WriteLog("error from SysCreateDb.CreateMakeOutTables()" + ex.Message, GLogEnum.Error);
            }
        }
    }
}
