/*
 * Seeds the printer table with a fixed catalog of device rows, but only when that table holds
 * nothing yet. GenerateDefaultData opens a connection from SysConnection and counts rows through
 * ComEntityBase.Select. When the count is zero or no row comes back, it builds 40 literal INSERT
 * statements, joins them with semicolons and hands the whole batch to ComEntityBase.Execute on the
 * same connection. Any exception from connecting, counting or inserting is written to GLog as an
 * error rather than thrown, and the connection is disposed in finally on every path. Each call
 * re-checks the count and keeps no state between calls, so a second call after a successful seed
 * inserts nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data.Common;
using Microsoft.Common;
using System.Data;
using System.Data.SQLite;
using Npgsql;
using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.WinControls;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// Nested holder of three string-typed properties with no logic or validation;
        /// GenerateDefaultData never reads or fills it, and even Length is kept as text, so any
        /// numeric meaning has to be parsed by whoever uses it.
        /// </summary>
        public class TableStructure
        {
            public String fileId { get; set; }
            public String Type { get; set; }
            public String Length { get; set; }
        }
        /// <summary>
        /// This fills selrofen_sys_pos_printer with the stock printer list, but only when the table has
        /// no rows. It never updates or deletes existing rows.
        /// </summary>
        public static void GenerateDefaultData()
        {
            // Starts as null so the finally block can tell whether a connection was ever obtained;
            // if GetNpgsqlConnectionSql throws, conn stays null and there is nothing to dispose.
            DbConnection conn = null;
            try
            {
                // The count query and the insert batch both run on this one connection, and it is
                // released only in the finally block below.
                conn = SysConnection.GetNpgsqlConnectionSql();
                //printer
                var printer_ex_sql = "select count(*) as cnt from selrofen_sys_pos_printer";
                // The count comes back as a single row whose column is read by the alias "cnt";
                // Row is treated as possibly null, which the next condition handles.
                var printer_ex_dr = ComEntityBase.Select(printer_ex_sql, conn, false).Row;
                // A missing row or a count of zero both lead to seeding, so an empty table with
                // count 0 inserts the catalog, while a table with even one row, say count 3, skips
                // the whole block. Convert.ToInt16 throws OverflowException for a count above
                // 32767, and the catch then logs it, so nothing is inserted in that case either.
                if ((printer_ex_dr == null) || Convert.ToInt16(printer_ex_dr["cnt"]) <= 0)
                {
                    // Keys are the complete SQL texts and every value is null, because the
                    // statements carry their values as literals and only the keys are read when
                    // the batch is built. Dictionary.Add throws ArgumentException on a duplicate
                    // key, so two identical statements would abort the method before anything is
                    // executed; each statement here differs at least in dev_name.
                    var sqls = new Dictionary<String, DbParameter[]>();
                    // Every row shares tenantid 0, branchid 0, dev_std 2, parity 'n', databit 8,
                    // stopbit 1, flag_dtr 0, printer_hz '1' and printer_delay 0. Rows differ only
                    // in dev_name, port_type, baudrate, flag_rts, printer_type (1 or 2) and the
                    // three comma-separated command strings printer_init, printer_big and
                    // printer_cut. These strings are stored verbatim as text, and a model without
                    // a given string gets an empty string, not NULL.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'DIGI-WEBPRIME-S+', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,14,d,27,20', '')", null);
                    // Several dev_name literals, starting here, contain non-ASCII characters
                    // written directly into the SQL text, so they reach the table only as
                    // faithfully as the connection and the database's text encoding carry them.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'Epson TM300兼容针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'Epson TM88III', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '29,86,66')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'EPSON TM-U200', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '29,86,1')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'GP-5890热敏打印', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'IBM 4610-1NR', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,24,28,33,8,d', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'IBM 4614(SureOne)系列', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,87,49,27,104,49,d,27,87,48,27,104,48', '27,100,49')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'POS2000针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '', '27,33,33,28,33,12,d,28,33,1,27,33,1', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'Posiflex PP3000', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'Posiflex PP4000', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '28,116,1', '28,87,1,d,28,87,0', '29,86,49')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'RP-POS58NS-P热敏并口', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'RP-POS58NS-S热敏串口', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,14,d,27,20', '')", null);
                    // Every non-empty printer_big value in this catalog contains exactly one d
                    // token among the numbers, as in '14,d,20' here or the bare 'd' further down,
                    // so a row added to this list should keep that same shape.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'SEIKO LTP2342兼容热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '14,d,20', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'SEWOO LK-T200', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'StarSP512MC针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,87,49,27,104,49,d,27,87,48,27,104,48', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'StarSP542MC针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '', '27,87,49,27,104,49,d,27,87,48,27,104,48', '27,100,48')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'TP 100针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'TP POS58热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'WINCOR TM80 热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,116,144,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, 'WP-T610热敏打印', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '北洋BTP-2001CP热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '29,86,66')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '北洋BTP-2002CP热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '29,86,66')", null);
                    // This is the only row with a baudrate other than 9600 apart from the 57600
                    // row below; Numeric(8, 0) holds whole numbers of up to eight digits, so both
                    // 38400 and 57600 fit.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '北洋BTP-R350', 2, 'COM', CAST(38400 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '28,87,1,d,28,87,0', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '碧彩XC100', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '')", null);
                    // This row and the next are the only ones with port_type 'LPT', yet they still
                    // carry the same baudrate, parity, data-bit and stop-bit values as the serial
                    // rows, and those values are stored as written.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '博施-160K热敏并口', 2, 'LPT', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,10', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '博施-300K并口针打', 2, 'LPT', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '', '10,d,10', '10,10,10,27,1')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '东芝A00/A10/A15', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '理财通EPOS58A热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '思普瑞特SP-POS58热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '27,14,d,27,20', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '思普瑞特SP-POS76Ⅱ针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '29,86,1')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '思普瑞特SP-POS88Ⅲ热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '寺冈RM-5800', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '通用文本打印机', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '托利多ISMART', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '', '27,105')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '亿利达POS9000针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', 'd', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '英泰WIN76PD针打', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 2, 0, '27,64', '27,33,33,28,33,12,d,28,33,1,27,33,1', '29,86,1')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '中崎AB-58K热敏', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '27,64', '27,33,48,d,27,33,0', '')", null);
                    // The only row with flag_rts 0 and the only one at 57600 baud; all other rows
                    // use flag_rts 1.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '天宝TBOX', 2, 'COM',  CAST(57600 AS Numeric(8, 0)), 'n', 8, 1, 0, 0, '1', 1, 0, '27,64', '27,33,48,27,20,1,d,27,33,0', '')", null);
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '中科英泰ACS-S363', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '', '27,105')", null);
                    // Last entry of the catalog. A new default device needs its own Add call
                    // placed before the Execute below, with a statement text that differs from
                    // every existing key.
                    sqls.Add("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES ( 0, 0, '中科英泰ACS-S313', 2, 'COM', CAST(9600 AS Numeric(8, 0)), 'n', 8, 1, 0, 1, '1', 1, 0, '', '', '27,105')", null);
                    // The keys are joined with ';' into one command string, so all 40 inserts
                    // reach Execute in a single call on the same connection; the Select(f => f) is
                    // an identity projection before ToArray. An exception from Execute is caught
                    // below like any other, and the method reports nothing back to its caller.
                    ComEntityBase.Execute(String.Join(";", sqls.Keys.Select(f => f).ToArray()), conn);
                }
            }
            catch (Exception err)
            {
                // Only err.Message is logged, appended directly after the fixed prefix; because
                // the exception is swallowed here, a caller cannot tell from the method itself
                // whether seeding happened, was skipped or failed.
                GLog.Instance.WriteLog("error from SysCreateDb.GenerateDefaultData()" + err.Message, GLogEnum.ERROR);
            }
            finally
            {
                // Runs on success, on a skipped seed and after a logged exception alike, so the
                // connection from SysConnection is never left open by this method once it was
                // obtained.
                if (conn != null)
                {
                    // Dispose releases the connection; nothing else in this method touches conn
                    // afterwards, and a later call obtains a new connection from SysConnection.
                    conn.Dispose();
                }
            }
        }
    }
}
