/*
 * Reads and writes POS settings kept in local SQLite tables: function-key assignments, printer
 * presets, branch rows and payment methods, plus the earliest sale date. Most methods run one
 * parameterized statement through _posItemHelper and either return a DataTable or report whether
 * any row changed. GetMinDate reads t_rm_payflow through _posSaleHelper instead. SetFuncKey is the
 * one multi-statement write, and it wraps its updates in a transaction from BeginItemTrans so they
 * are committed or rolled back together. InsertMostPrinter seeds the printer table by pairing
 * GetPosPrinter with AddPosPrinter and adds only names not yet present.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using EVMETOR.Renbenor.Model;
using System.Text;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
    /// <summary>
    /// SQLite 数据库操作类
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// 获得默认功能键
        /// </summary>
        /// <returns></returns>
        private List<t_rm_function> GetDefaultFuncKey()
        {
            // Builds the built-in key map in memory and touches no table. There are 20 entries,
            // and each one's func_name and func_udname are the same text. Every pos_key is
            // distinct and lowercase, which matches the lowercasing that SetFuncKey applies. All
            // keys are single characters except "enter".
            List<t_rm_function> funcKeys = new List<t_rm_function>();
            t_rm_function t_rm_function_plu = new t_rm_function();
            t_rm_function_plu.func_id = "plu";
            t_rm_function_plu.func_name = "PLU";
            t_rm_function_plu.func_udname = "PLU";
            t_rm_function_plu.pos_key = "enter";
            funcKeys.Add(t_rm_function_plu);

            t_rm_function t_rm_function_can = new t_rm_function();
            t_rm_function_can.func_id = "can";
            t_rm_function_can.func_name = "删除";
            t_rm_function_can.func_udname = "删除";
            t_rm_function_can.pos_key = "u";
            funcKeys.Add(t_rm_function_can);

            t_rm_function t_rm_function_num = new t_rm_function();
            t_rm_function_num.func_id = "num";
            t_rm_function_num.func_name = "数量";
            t_rm_function_num.func_udname = "数量";
            t_rm_function_num.pos_key = "*";
            funcKeys.Add(t_rm_function_num);

            t_rm_function t_rm_function_prc = new t_rm_function();
            t_rm_function_prc.func_id = "prc";
            t_rm_function_prc.func_name = "单价";
            t_rm_function_prc.func_udname = "单价";
            t_rm_function_prc.pos_key = "w";
            funcKeys.Add(t_rm_function_prc);

            t_rm_function t_rm_function_dct = new t_rm_function();
            t_rm_function_dct.func_id = "dct";
            t_rm_function_dct.func_name = "折扣";
            t_rm_function_dct.func_udname = "折扣";
            t_rm_function_dct.pos_key = "o";
            funcKeys.Add(t_rm_function_dct);

            t_rm_function t_rm_function_dou = new t_rm_function();
            t_rm_function_dou.func_id = "dou";
            t_rm_function_dou.func_name = "营业员";
            t_rm_function_dou.func_udname = "营业员";
            t_rm_function_dou.pos_key = "l";
            funcKeys.Add(t_rm_function_dou);

            t_rm_function t_rm_function_vip = new t_rm_function();
            t_rm_function_vip.func_id = "vip";
            t_rm_function_vip.func_name = "会员";
            t_rm_function_vip.func_udname = "会员";
            t_rm_function_vip.pos_key = "m";
            funcKeys.Add(t_rm_function_vip);

            // The local variable names do not follow the func_id they hold; this one holds "gdj",
            // and the entries below hold "ret", "ord", "giv" and others. Rely on func_id, not on
            // the variable name.
            t_rm_function t_rm_function_hh = new t_rm_function();
            t_rm_function_hh.func_id = "gdj";
            t_rm_function_hh.func_name = "挂单";
            t_rm_function_hh.func_udname = "挂单";
            t_rm_function_hh.pos_key = "p";
            funcKeys.Add(t_rm_function_hh);

            t_rm_function t_rm_function_dic = new t_rm_function();
            t_rm_function_dic.func_id = "ret";
            t_rm_function_dic.func_name = "退货";
            t_rm_function_dic.func_udname = "退货";
            t_rm_function_dic.pos_key = "a";
            funcKeys.Add(t_rm_function_dic);

            t_rm_function t_rm_function_sh = new t_rm_function();
            t_rm_function_sh.func_id = "ord";
            t_rm_function_sh.func_name = "订货";
            t_rm_function_sh.func_udname = "订货";
            t_rm_function_sh.pos_key = "z";
            funcKeys.Add(t_rm_function_sh);

            t_rm_function t_rm_function_hhj = new t_rm_function();
            t_rm_function_hhj.func_id = "hhj";
            t_rm_function_hhj.func_name = "换货";
            t_rm_function_hhj.func_udname = "换货";
            t_rm_function_hhj.pos_key = "h";
            funcKeys.Add(t_rm_function_hhj);

            t_rm_function t_rm_function_fd = new t_rm_function();
            t_rm_function_fd.func_id = "giv";
            t_rm_function_fd.func_name = "赠送";
            t_rm_function_fd.func_udname = "赠送";
            t_rm_function_fd.pos_key = "s";
            funcKeys.Add(t_rm_function_fd);

            t_rm_function t_rm_function_djt = new t_rm_function();
            t_rm_function_djt.func_id = "wgt";
            t_rm_function_djt.func_name = "重量";
            t_rm_function_djt.func_udname = "重量";
            t_rm_function_djt.pos_key = "/";
            funcKeys.Add(t_rm_function_djt);

            // func_id "prilevo" is the one multi-letter id in the list and has no relation to any
            // pay_way code used by the payment queries below.
            t_rm_function t_rm_function_djw = new t_rm_function();
            t_rm_function_djw.func_id = "prilevo";
            t_rm_function_djw.func_name = "非交易收入";
            t_rm_function_djw.func_udname = "非交易收入";
            t_rm_function_djw.pos_key = "t";
            funcKeys.Add(t_rm_function_djw);

            t_rm_function t_rm_function_gcj = new t_rm_function();
            t_rm_function_gcj.func_id = "djf";
            t_rm_function_gcj.func_name = "订金返还";
            t_rm_function_gcj.func_udname = "订金返还";
            t_rm_function_gcj.pos_key = "k";
            funcKeys.Add(t_rm_function_gcj);

            t_rm_function t_rm_function_ix = new t_rm_function();
            t_rm_function_ix.func_id = "dsh";
            t_rm_function_ix.func_name = "订金收取";
            t_rm_function_ix.func_udname = "订金收取";
            t_rm_function_ix.pos_key = "d";
            funcKeys.Add(t_rm_function_ix);

            t_rm_function t_rm_function_zx = new t_rm_function();
            t_rm_function_zx.func_id = "gsh";
            t_rm_function_zx.func_name = "挂账回款";
            t_rm_function_zx.func_udname = "挂账回款";
            t_rm_function_zx.pos_key = "g";
            funcKeys.Add(t_rm_function_zx);

            t_rm_function t_rm_function_key = new t_rm_function();
            t_rm_function_key.func_id = "key";
            t_rm_function_key.func_name = "切换键盘";
            t_rm_function_key.func_udname = "切换键盘";
            t_rm_function_key.pos_key = "q";
            funcKeys.Add(t_rm_function_key);

            t_rm_function t_rm_function_opd = new t_rm_function();
            t_rm_function_opd.func_id = "opd";
            t_rm_function_opd.func_name = "开钱箱";
            t_rm_function_opd.func_udname = "开钱箱";
            t_rm_function_opd.pos_key = "x";
            funcKeys.Add(t_rm_function_opd);

            // "tot" is added last, so it is the final element of the returned list.
            t_rm_function t_rm_Function_js = new t_rm_function();
            t_rm_Function_js.func_id = "tot";
            t_rm_Function_js.func_name = "结算";
            t_rm_Function_js.func_udname = "结算";
            t_rm_Function_js.pos_key = "+";
            funcKeys.Add(t_rm_Function_js);
            return funcKeys;
        }

        /// <summary>
        /// 设置预定义按键
        /// </summary>
        /// <returns></returns>
        public int SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            // The dictionary key is the key to assign, and the value supplies which function gets
            // it. Only pos_key is written; names and other columns stay as stored.
            string strSql = "UPDATE t_rm_function SET pos_key = @pos_key WHERE func_id = @func_id";
            // Holds the sum of affected-row counts. A func_id with no matching row adds 0, so the
            // total can be lower than funcKeys.Count. An empty dictionary commits nothing and
            // returns 0.
            int result = 0;

            IDbTransaction trans = null;

            try
            {
                // Every update shares this transaction, so one failure rolls back all earlier
                // updates in the loop.
                trans = BeginItemTrans();

                // A single command is reused for every row. Only its parameters change per
                // iteration, which is why they are cleared first.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = trans.Connection as SQLiteConnection;
                cmd.Transaction = trans as SQLiteTransaction;
                cmd.CommandText = strSql;

                foreach (KeyValuePair<string, t_rm_function> item in funcKeys)
                {
                    // Without this Clear, parameters from the previous row would pile up on the
                    // command.
                    cmd.Parameters.Clear();
                    // Keys are lowercased before storing; for example "U" and "u" are both saved
                    // as "u". Two keys that differ only in case therefore produce the same stored
                    // value.
                    cmd.Parameters.Add(new SQLiteParameter("@pos_key", item.Key.ToLower()));
                    // If two dictionary keys point at the same func_id, each UPDATE overwrites the
                    // last. The key enumerated last is what remains.
                    cmd.Parameters.Add(new SQLiteParameter("@func_id", item.Value.func_id));
                    result += cmd.ExecuteNonQuery();
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                // trans stays null if BeginItemTrans itself threw, so there is nothing to roll
                // back in that case.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 获得pos本地库销售单中最小日期
        /// </summary>
        /// <returns></returns>
        public DateTime GetMinDate()
        {
            // min() over an empty table yields NULL rather than raising an error.
            string strSql = " select min(oper_date) from t_rm_payflow ";
            object obj = _posSaleHelper.GetSingle(strSql);
            
            // The NULL case, and any value that will not convert, is handed to
            // SIString.TryDateTime with DateTime.Now as the fallback argument.
            return SIString.TryDateTime(obj, DateTime.Now);
        }

        #region 店铺信息表

        /// <summary>
        /// 得到店铺信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetBranchQureyData()
        {
            // Returns all columns of every branch row except those with trade_type '6' or '4'.
            // Under SQL comparison rules, <> is never true for NULL, so rows whose trade_type is
            // NULL are dropped as well.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_bd_branch_info  where trade_type <>'6' and trade_type <>'4'");
            return _posItemHelper.GetData(strSql.ToString());
        }

        #endregion 店铺信息表

        #region 打印机信息表

        /// <summary>
        /// 查询打印机信息
        /// </summary>
        /// <param name="prinerName">打印机名称</param>
        /// <returns>返回打印机信息记录集</returns>
        public DataTable GetPosPrinter(string prinerName)
        {
            // Exact match on dev_name with no trimming. InsertMostPrinter uses the row count of
            // this result to decide whether a preset already exists.
            string strSql = "select * from t_sys_pos_printer where dev_name = @devName";
            return _posItemHelper.GetData(strSql,
                new SQLiteParameter[]{
                new SQLiteParameter("@devName", prinerName)
                }
                );
        }

        /// <summary>
        /// 添加打印机
        /// </summary>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public bool AddPosPrinter(t_sys_pos_printer printer)
        {
            // Column list and placeholders are in the same order, and every field of
            // t_sys_pos_printer that the update also touches is written here, plus dev_name and
            // dev_std.
            string strSql = "insert into t_sys_pos_printer(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,"
            + "flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut) "
            + "values (@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,"
            + "@flag_rts,@printer_hz,@printer_type,@printer_delay,@printer_init,@printer_big,@printer_cut)";

            // The name is stored as given, without the Trim that DelPosPrinter applies when
            // matching.
            int cnt = _posItemHelper.ExecuteSql(strSql,
                new SQLiteParameter("@dev_name", printer.dev_name),
                new SQLiteParameter("@dev_std", printer.dev_std),
                new SQLiteParameter("@port_type", printer.port_type),
                new SQLiteParameter("@baudrate", printer.baudrate),
                new SQLiteParameter("@parity", printer.parity.ToString()),
                new SQLiteParameter("@databit", printer.databit),
                new SQLiteParameter("@stopbit", printer.stopbit),
                new SQLiteParameter("@flag_dtr", printer.flag_dtr),
                new SQLiteParameter("@flag_rts", printer.flag_rts),
                new SQLiteParameter("@printer_hz", printer.printer_hz),
                new SQLiteParameter("@printer_type", printer.printer_type),
                new SQLiteParameter("@printer_delay", printer.printer_delay),
                new SQLiteParameter("@printer_init", printer.printer_init),
                new SQLiteParameter("@printer_big", printer.printer_big),
                new SQLiteParameter("@printer_cut", printer.printer_cut));
            // True when at least one row was inserted. A failing insert surfaces as an exception
            // from the helper rather than as false.
            return cnt > 0;
        }

        /// <summary>
        /// 修改打印机信息
        /// </summary>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public bool UpdatePosPrinter(t_sys_pos_printer printer)
        {
            // dev_name acts as the row key here. It is only used in WHERE, so this method cannot
            // rename a printer. dev_std is not in the SET list either, so it keeps its stored
            // value.
            string strSql = "update t_sys_pos_printer set port_type = @port_type,baudrate = @baudrate,parity = @parity,databit = @databit,stopbit = @stopbit,"
            + "flag_dtr = @flag_dtr,flag_rts = @flag_rts,printer_hz = @printer_hz,printer_type = @printer_type,printer_delay = @printer_delay,printer_init = @printer_init,printer_big = @printer_big,"
            + "printer_cut = @printer_cut where dev_name = @dev_name";

            // Parameters are bound by name, so their order here does not need to match the order
            // in the SQL text.
            int cnt = _posItemHelper.ExecuteSql(strSql,
                new SQLiteParameter("@dev_name", printer.dev_name),
                new SQLiteParameter("@port_type", printer.port_type),
                new SQLiteParameter("@baudrate", printer.baudrate),
                new SQLiteParameter("@parity", printer.parity.ToString()),
                new SQLiteParameter("@databit", printer.databit),
                new SQLiteParameter("@stopbit", printer.stopbit),
                new SQLiteParameter("@flag_dtr", printer.flag_dtr),
                new SQLiteParameter("@flag_rts", printer.flag_rts),
                new SQLiteParameter("@printer_hz", printer.printer_hz),
                new SQLiteParameter("@printer_type", printer.printer_type),
                new SQLiteParameter("@printer_delay", printer.printer_delay),
                new SQLiteParameter("@printer_init", printer.printer_init),
                new SQLiteParameter("@printer_big", printer.printer_big),
                new SQLiteParameter("@printer_cut", printer.printer_cut));
            // False when no row carries that dev_name, so callers can tell "not found" from
            // success.
            return cnt > 0;
        }

        /// <summary>
        /// 删除打印机
        /// </summary>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public bool DelPosPrinter(t_sys_pos_printer printer)
        {
            string strSql = "delete from t_sys_pos_printer where dev_name = @devName ";

            // The name is passed through SIString.TryStr and then trimmed, so surrounding spaces
            // on the argument do not affect the match. Returns true only if at least one row was
            // deleted.
            return _posItemHelper.ExecuteSql(strSql,
                new SQLiteParameter("@devName", SIString.TryStr(printer.dev_name).Trim())) > 0;
        }

        /// <summary>
        /// 获打印机列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetListPosPrinter()
        {
            // Returns every printer row, presets and user-added ones alike, with no ordering
            // clause.
            string strSql = "select * from t_sys_pos_printer";

            try
            {
                // SQLite errors are caught and thrown again. Any other exception type passes
                // straight through to the caller.
                return _posItemHelper.GetData(strSql);
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 增加默认打印机记录
        /// </summary>
        /// <returns></returns>
        public bool InsertMostPrinter()
        {
            try
            {
                // Holds twelve built-in presets. All use port type COM, 8 data bits, 1 stop bit,
                // parity 'n', DTR 0, RTS 1, delay 0 and dev_std 2. Baud rate is 9600 for all but
                // one preset.
                List<t_sys_pos_printer> lt = new List<t_sys_pos_printer>();

                // One variable is reassigned for each preset. Each assignment creates a new
                // object, so the list holds twelve distinct instances.
                t_sys_pos_printer info;

                info = new t_sys_pos_printer();
                info.dev_name = "TP POS58热敏";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                // printer_init, printer_big and printer_cut hold comma-separated strings that are
                // stored exactly as written. string.Empty marks a preset with no value for that
                // field.
                info.printer_init = string.Empty;
                info.printer_big = "27,14,d,27,20";
                info.printer_cut = string.Empty;
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "Epson TM300兼容针打";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                // printer_type is 2 for three presets and 1 for the other nine.
                info.printer_type = 2;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                info.printer_cut = "27,105";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "Epson TM88III";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                info.printer_cut = "29,86,66";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "EPSON TM-U200";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                info.printer_cut = "29,86,1";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "RP-POS58NS-P热敏并口";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = string.Empty;
                info.printer_big = "27,14,d,27,20";
                info.printer_cut = string.Empty;
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "北洋BTP-2001CP热敏";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,14,d,27,20";
                info.printer_cut = "29,86,66";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "北洋BTP-2002CP热敏";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = string.Empty;
                info.printer_big = "27,14,d,27,20";
                info.printer_cut = "29,86,66";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "北洋BTP-R350";
                info.dev_std = 2;
                info.port_type = "COM";
                // The only preset that uses 38400 baud.
                info.baudrate = 38400;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "28,87,1,d,28,87,0";
                info.printer_cut = string.Empty;
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "IBM 4614(SureOne)系列";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 2;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,87,49,27,104,49,d,27,87,48,27,104,48";
                info.printer_cut = "27,100,49";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "思普瑞特SP-POS58热敏";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = string.Empty;
                info.printer_big = "27,14,d,27,20";
                info.printer_cut = string.Empty;
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "思普瑞特SP-POS76Ⅱ针打";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 1;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                info.printer_cut = "29,86,1";
                lt.Add(info);

                info = new t_sys_pos_printer();
                info.dev_name = "思普瑞特SP-POS88Ⅲ热敏";
                info.dev_std = 2;
                info.port_type = "COM";
                info.baudrate = 9600;
                info.parity = 'n';
                info.databit = 8;
                info.stopbit = 1;
                info.flag_dtr = 0;
                info.flag_rts = 1;
                info.printer_type = 2;
                info.printer_delay = 0;
                info.printer_init = "27,64";
                info.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                info.printer_cut = "27,105";
                lt.Add(info);

                // A preset is inserted only when no row with the exact same dev_name exists.
                // Repeated calls therefore add nothing new and never overwrite a printer the user
                // has already edited.
                foreach (t_sys_pos_printer printer in lt)
                {
                    if (GetPosPrinter(printer.dev_name).Rows.Count == 0)
                    {
                        // dev_std is set to 2 again just before inserting. Every preset already
                        // carries that value, so inserted rows always get 2.
                        printer.dev_std = 2;
                        AddPosPrinter(printer);
                    }
                }
                // True whenever no exception occurred, even when every preset already existed and
                // nothing was added.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in the lookup or the insert, is rethrown as a plain
                // Exception carrying only the original message text.
                throw new Exception(ex.Message);
            }
        }
        #endregion
        #region 提供本地数据库操作

        /// <summary>
        /// 取得全部非交易收入类支付方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayWayInfoPrilevo()
        {
            // pay_flag '1' selects the non-trading income methods. GetPayWayInfo() uses '0' and
            // GetAllPayWayInfo takes both.
            string strSql = " select * from t_bd_payment_info where pay_flag='1' ";

            DataTable dt = _posItemHelper.GetData(strSql);

            return dt;
        }

        /// <summary>
        /// 取得支付方式信息
        /// </summary>
        /// <returns></returns>
        public t_bd_payment_info GetPayWayInfo(string payWay)
        {
            // Stays null when no row matches, so callers must check for null before use.
            t_bd_payment_info info = null;
            // Looks up by pay_way alone with no pay_flag filter, so flag '0' and flag '1' rows are
            // both found.
            string strSql = " select * from t_bd_payment_info  where pay_way = @pay_way ";

            DataTable dt = _posItemHelper.GetData(
                strSql,
                new SQLiteParameter("@pay_way", payWay));

            if (dt.Rows.Count > 0)
            {
                // Only the first row is read if several share the same pay_way.
                DataRow row = dt.Rows[0];

                info = new t_bd_payment_info();
                info.pay_way = SIString.TryStr(row["pay_way"]);
                info.pay_flag = SIString.TryStr(row["pay_flag"]);
                info.pay_name = SIString.TryStr(row["pay_name"]);
                // rate and default_amt go through SIString.TryDec; the other fields are read as
                // strings through SIString.TryStr.
                info.rate = SIString.TryDec(row["rate"]);
                info.default_amt = SIString.TryDec(row["default_amt"]);
                info.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
                info.jf_flag = SIString.TryStr(row["jf_flag"]);
                info.pay_memo = SIString.TryStr(row["pay_memo"]);
            }

            return info;
        }

        /// <summary>
        /// 取得全部支付方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayWayInfo()
        {
            // Selects only pay_flag '0' rows; the flag '1' rows come from GetPayWayInfoPrilevo
            // instead.
            string strSql = " select * from t_bd_payment_info  where pay_flag = '0' ";

            DataTable dt = _posItemHelper.GetData(strSql);

            return dt;
        }

        /// <summary>
        /// 除了系统预定义的pay_way，剩下的都是销售结算时扫描条码做识别的支付
        /// </summary>
        public DataTable GetOtherPayWay()
        {
            // Keeps pay_flag '0' rows whose pay_way is not one of the 15 listed codes. A new
            // predefined code must be added to this list, or it will be treated as a
            // scan-identified method.
            string strSql = @"SELECT * 
                                FROM t_bd_payment_info  
                               WHERE ( t_bd_payment_info.pay_flag = '0' ) AND  
                                     ( t_bd_payment_info.pay_way not in ('RMB','CRD','SAV','SHC','GZH','DJF','VIP','CHG','ORD','LEV','LEP','SAX','KZ','GIF','SHP') )    ";

            DataTable dt = _posItemHelper.GetData(strSql);

            return dt;
        }

        /// <summary>
        /// 取得所有支付方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllPayWayInfo()
        {
            // Rows whose pay_flag is anything other than '0' or '1', including NULL, are left out.
            string strSql = " select * from t_bd_payment_info  where pay_flag = '1' or pay_flag='0' ";

            DataTable dt = _posItemHelper.GetData(strSql);

            return dt;
        }

        #endregion
    }
}
