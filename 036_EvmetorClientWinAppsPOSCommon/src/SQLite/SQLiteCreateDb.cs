/*
 * Creates and upgrades the local SQLite schema through ComEntityBase.Execute, and every statement
 * uses the one connection obtained in the static constructor. CreateTables issues
 * create-if-not-exists statements for SysParms and MainLocks. UpdateSql probes SysParms with
 * HasField, adds the ClientIP, IsOnline and Category columns when a probe fails, and then assigns
 * Category values to fixed lists of KeyId values. HasField and both public methods read the static
 * _connectstring field, which stays null when SysConnection throws or hands back a connection that
 * is not open. Each public method wraps its steps in one try block that logs the exception message
 * to GLog.
 */
using System;
using System.Data.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common.SQLite
{
    /// <summary>
    /// SQLite数据库创建操作
    /// </summary>
    public class SQLiteCreateDb
    {
        /// <summary>
        /// Holds the connection used by every statement in the class. It is assigned only in the
        /// static constructor, and only when the returned connection is already open; otherwise it
        /// keeps its default null.
        /// </summary>
        private static readonly DbConnection _connectstring;
        /// <summary>
        /// Runs once, before the first use of the class. Any exception from SysConnection is
        /// swallowed, so the field is left null and later statements get that null connection.
        /// </summary>
        static SQLiteCreateDb()
        {
            try
            {
                //建立数据库连接字符串
                DbConnection connectionstring = SysConnection.GetSQLiteConnectionSQL();
                // The connection is kept only when it arrives in the Open state. A closed
                // connection is not opened here, and it is not stored.
                if (connectionstring.State == System.Data.ConnectionState.Open)
                {
                    _connectstring = connectionstring;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 表结构有变，无法完美的适应新业务
        /// 1、故放弃删表操作，改用同构的Postgre库数据库中的表操作
        /// 2、参考SQLiteCreateDbss.SQL库数据库中的表结构创建
        /// </summary>
        public static void DropTables()
        {
        }
        /// <summary>
        /// 创建表格
        /// </summary>
        public static void CreateTables()
        {
            // Both statements use "if not exists", so calling CreateTables on an existing database
            // leaves the tables and their rows as they are. An exception in the first statement
            // skips the second one.
            try
            {
                // SysParms is keyed on the pair (TenantId, KeyId), so a KeyId can appear once per
                // tenant. ClientIP is already created here, so on a new database the HasField
                // probe in UpdateSql finds it and no ALTER runs for it.
                ComEntityBase.Execute(@"
                create table if not exists SysParms (
	                TenantId bigint not null,
	                KeyId varchar(30) not null,
	                KeyValue nvarchar(2000),
                    ClientIP nvarchar(2000),
	                primary key (TenantId, KeyId)
                    );
                ", _connectstring);
                ComEntityBase.Execute(@"    create table if not exists MainLocks(
                                        Id serial PRIMARY KEY , 
                                        TenantId bigint, 
                                        BranchId bigint, 
                                        Type int, 
                                        Mark varchar(120),
                                        Locked_State int,
                                        Locked_Reason varchar(1024),
                                        Locked_LockedTime timestamp, 
                                        Locked_User varchar(500), 
                                        Locked_OperCode varchar(30), 
                                        Locked_IP varchar(512)
                                        );", _connectstring);
            }
            catch (Exception e)
            {
                // The exception message is appended straight after the prefix with no separator.
                // The exception is not rethrown, so the caller returns normally whether or not the
                // tables were created.
                GLog.Instance.WriteLog("error from SQLiteCreateDb.CreateTables()" + e.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 新版软件升级后，若表结构有变化，则进行数据库升级
        /// </summary>
        public static void UpdateSql()
        {
            try
            {
                // Each column is added only when HasField's probe fails. On a second run every
                // probe succeeds and no ALTER is issued, which makes the column steps repeatable.
                if (!HasField("ClientIP", "SysParms"))
                    ComEntityBase.Execute("alter table SysParms add column [ClientIP] nvarchar(2000)", _connectstring);

                if (!HasField("IsOnline", "SysParms"))
                {
                    // Rows that already exist receive the default 0 in the new IsOnline column.
                    ComEntityBase.Execute("alter table SysParms add COLUMN [IsOnline] int default 0", _connectstring);
                }

                // The Category backfill runs on every pass, so a backfill cut short by an error
                // is completed on the next run.
                if (!HasField("Category", "SysParms"))
                {
                    // The new Category column defaults to 0, so any KeyId not named in the updates
                    // below keeps Category 0.
                    ComEntityBase.Execute("alter table SysParms add COLUMN  [Category] int default 0", _connectstring);
                }
                {
                    // Each update sets one Category value for an explicit KeyId list, and a listed
                    // KeyId that is absent from the table matches no row. The WHERE clause has no
                    // TenantId condition, so every tenant's matching rows are changed. The keys in
                    // this list, mostly TO_-prefixed, get 5.
                    ComEntityBase.Execute(@"update sysparms set Category=5
      where  keyid in('IsPrintBillList','IsPrintBillSubTotalList','IsPrintSingleDishList','TO_BillFootCustomNote','TO_BillFootCustomNoteEx','TO_BillFootLine','TO_BillFootPicPath','TO_BillHeadCustomNote',
'TO_BillHeadCustomNoteEx','TO_BillHeadLine','TO_BillHeadPicPath','TO_BillTitle','TO_IsBoldContent','TO_IsBoldGrade','TO_IsBoldHeader','TO_IsBoldRemark','TO_IsBoldSuffix',
'TO_IsMergeSameItem','TO_PrintHeadDblWidth','TO_PrinterBaudRate','TO_PrinterByteSize','TO_PrinterDriverName','TO_PrinterLptPort','TO_PrinterNoteSleep','TO_PrinterOpened',
'TO_PrinterParity','TO_PrinterSerialPort','TO_PrinterSize','TO_PrinterStopBits','TO_PrinterTcpIP','TO_PrinterTcpPort','TO_ReceiptCardNoFonts','TO_ReceiptContentFont',
'TO_ReceiptEndFont','TO_ReceiptMemoFont','TO_ReceiptTitleFont','TO_TotalPrinterNoteCount','TO_UsePrinter','TO_WinPrintType','TO_xp_cnt_len','TO_xp_info_len','TO_xp_item_len',
'TO_xp_pay_len','TO_xp_payway_len','TO_xp_prc_len','TO_xp_prt_enableNew','TO_xp_prt_len','TO_xp_prt_op_base_more','TO_xp_prt_op_new','TO_xp_qty_len','TO_xp_specialamount_len')", _connectstring);

                    // Category 1 covers the unprefixed bill and printer keys. No KeyId appears in
                    // more than one of these lists, so the order of the updates does not change
                    // the final values.
                    ComEntityBase.Execute(@"update sysparms set Category=1
      where  keyid in('BillFootCustomNote','BillFootCustomNoteEx','BillFootLine','BillFootPicHeight','BillFootPicPath','BillFootPicWidth','BillHeadCustomNote','BillHeadCustomNoteEx','BillHeadLine','BillHeadPicHeight',
'BillHeadPicPath','BillHeadPicWidth','BillTitle','CardNoFontBold','ContentFontBold','EndFontBold','IsMergeSameItem','MemoFontBold','PrintHeadDblWidth','PrinterBaudRate','PrinterByteSize',
'PrinterDriverName','PrinterLptPort','PrinterNoteCount','PrinterNoteSleep','PrinterOpened','PrinterParity','PrinterSerialPort','PrinterSize','PrinterStopBits','PrinterTcpIP','PrinterTcpPort',
'ReceiptCardNoFonts','ReceiptContentFont','ReceiptEndFont','ReceiptMemoFont','ReceiptTitleFont','TitleFontBold','TotalPrinterNoteCount','UsePrinter','WinPrintType','xp_cnt_len','xp_info_len',
'xp_item_len','xp_pay_len','xp_payway_len','xp_prc_len','xp_prt_enableNew','xp_prt_len','xp_prt_op_base_more','xp_prt_op_new','xp_qty_len','xp_specialamount_len')", _connectstring);
                    // The last three updates each tag one group: TypeVisible gets 12, the label
                    // printer keys get 3 and the cash box keys get 7.
                    ComEntityBase.Execute(@"update sysparms set Category=12
                                  where  keyid in('TypeVisible')", _connectstring);
                    ComEntityBase.Execute(@"update sysparms set Category=3
                                  where  keyid in('LabelPrintOrderFromData','LabelPrinterContent','LabelPrinterLeftMargin','LabelPrinterModel','LabelPrinterName','LabelPrinterOpen','LabelPrinterSize','LabelPrinterTopMargin',
'LabelPrinterWay','PrintLabelSelfdefine')", _connectstring);
                    ComEntityBase.Execute(@"update sysparms set Category=7
                                  where  keyid in('CashBoxInst','CashBoxPort')", _connectstring);
                }
            }
            catch (Exception e)
            {
                // One failure stops the remaining steps and is only logged.
                GLog.Instance.WriteLog("error from SQLiteCreateDb.UpdateSql()" + e.Message, GLogEnum.Error);
            }
        }

        /// <summary>
        /// 判断表中是否已经有该字段
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        private static bool HasField(string fieldName, string table)
        {
            // WHERE 1 = 2 is always false, so the query returns no rows, yet it still fails when
            // the column or the table does not exist. The names are placed into the SQL text
            // exactly as given.
            string sql = string.Format("select {0} from {1} where 1 = 2", fieldName, table);
            try
            {
                ComEntityBase.Execute(sql, _connectstring);
                return true;
            }
            catch
            {
                // Every exception is read as "field absent", not only an unknown-column error. If
                // the connection itself fails, the result is also false, and UpdateSql then goes
                // on to attempt the ALTER.
                return false;
            }
        }
    }
}
