/*
 * Stores and reads POS printer settings and does the database side of a cashier's sign-off, all
 * through parameterised SQLite commands. Printer rows go through _posItemHelper: add, update and
 * delete keyed on dev_name, a full listing, and seeding of preset printers that adds only names
 * not yet present. Payment rows go through _posSaleHelper, and the queries read time ranges and
 * per-pay-way totals only from rows whose com_flag is NULL or '0'. UpdateCashier sets com_flag to
 * '1' on payment rows, so they drop out of later totals, and DoAccountReport records the sign-off
 * and flags sales-flow rows the same way. The batch payment insert and the sign-off each run
 * inside one transaction, which is rolled back and rethrown on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        #region 添加打印机设置信息
        /// <summary>
        /// Inserts one printer row from the model and reports success as at least one affected row.
        /// Every column is written here, including dev_name and dev_std, which UpdatePosPrinter
        /// never changes. The parity char is stored through ToString, so 'n' goes in as the text
        /// "n".
        /// </summary>
        public bool AddPosPrinter(EVMETOR.Renbenor.Model.t_sys_pos_printer printer)
        {
            string sql = "insert into t_sys_pos_printer(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit," +
                         "flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut) " +
                         " values (@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit," +
                         " @flag_dtr,@flag_rts,@printer_hz,@printer_type,@printer_delay," +
                         " @printer_init,@printer_big,@printer_cut)";
            int ir = _posItemHelper.ExecuteSql(sql, new SQLiteParameter("@dev_name", printer.dev_name),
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
                                               new SQLiteParameter("@printer_cut", printer.printer_cut)
                                                );
            return ir > 0;

        }
        #endregion

        #region 更新打印机设置信息
        /// <summary>
        /// Rewrites the settings of the printer whose dev_name matches. dev_name is only the key
        /// and dev_std is left as stored. Returns false when no row has that name, because zero
        /// rows are affected.
        /// </summary>
        public bool UpdatePosPrinter(EVMETOR.Renbenor.Model.t_sys_pos_printer printer)
        {
            string sql = "update t_sys_pos_printer set port_type = @port_type,baudrate = @baudrate," +
                         "parity = @parity,databit = @databit,stopbit = @stopbit,flag_dtr = @flag_dtr,flag_rts = @flag_rts," +
                         "printer_hz = @printer_hz,printer_type = @printer_type,printer_delay = @printer_delay," +
                         "printer_init = @printer_init,printer_big = @printer_big,printer_cut = @printer_cut " +
                         "where dev_name = @dev_name";
            // Parameters bind by name, so their order here need not follow the SET list; @dev_name
            // feeds only the WHERE clause.
            int ir = _posItemHelper.ExecuteSql(sql, new SQLiteParameter("@dev_name", printer.dev_name),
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
                                              new SQLiteParameter("@printer_cut", printer.printer_cut)
                                               );
            return ir > 0;

        }
        #endregion

        #region 删除打印机设置信息
        /// <summary>
        /// Deletes by name alone and ignores the other fields of the passed model. If several rows
        /// share the name, all of them are removed and the result is still true.
        /// </summary>
        public bool DelPosPrinter(EVMETOR.Renbenor.Model.t_sys_pos_printer printer)
        {
            string sql = "delete from t_sys_pos_printer where dev_name = @devName ";
            // The name passes through TryStr and is trimmed before the comparison, so rows must
            // equal the trimmed value exactly to be removed.
            int ir = _posItemHelper.ExecuteSql(sql, new SQLiteParameter("@devName", printer.dev_name.TryStr().Trim())
                                               );
            return ir > 0;

        }
        #endregion

        #region 获取打印机设置列表信息
        /// <summary>
        /// 获取m打印机设置列表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetListPosPrinter()
        {
            // Returns every stored printer row with all columns, unfiltered and in no defined
            // order because there is no ORDER BY.
            string sql = "select * from t_sys_pos_printer";
            DataTable dtPosPrinter = null;
            try
            {
                // Only SQLiteException passes through the handler below and is rethrown; any other
                // exception leaves the method directly.
                dtPosPrinter = _posItemHelper.GetData(sql);
            }
            catch (SQLiteException ex)
            {
                throw ex;
            }
            return dtPosPrinter;
        }
        #endregion

        #region 插入常用打印机
        /// <summary>
        /// 插入常用打印机
        /// </summary>
        /// <returns></returns>
        public bool InsertMostPrinter()
        {
            // Seeds twelve preset printer definitions and skips any whose name already exists, so
            // a repeat call adds back only presets that have since been deleted. All presets use a
            // COM port with 8 data bits, parity 'n', one stop bit, DTR 0 and RTS 1. They differ in
            // baud rate, printer_type and the command strings.
            try
            {
                // The whole list is built first and written afterwards, so the existence check and
                // the insert run per preset in a single loop.
                List<EVMETOR.Renbenor.Model.t_sys_pos_printer> list = new List<EVMETOR.Renbenor.Model.t_sys_pos_printer>();

                EVMETOR.Renbenor.Model.t_sys_pos_printer pos58NP = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                pos58NP.dev_name = "TP POS58热敏";
                pos58NP.dev_std = 2;
                pos58NP.port_type = "COM";
                pos58NP.baudrate = 9600;
                pos58NP.parity = 'n';
                pos58NP.databit = 8;
                pos58NP.stopbit = 1;
                pos58NP.flag_dtr = 0;
                pos58NP.flag_rts = 1;
                pos58NP.printer_type = 1;
                pos58NP.printer_delay = 0;
                // An empty string, not null, is stored when a preset has no value for a command
                // field.
                pos58NP.printer_init = string.Empty;
                // Command fields hold comma-separated decimal numbers as text, and the printer_big
                // values also contain a literal d as one element.
                pos58NP.printer_big = "27,14,d,27,20";
                pos58NP.printer_cut = string.Empty;
                list.Add(pos58NP);

                EVMETOR.Renbenor.Model.t_sys_pos_printer tm300 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                tm300.dev_name = "Epson TM300兼容针打";
                tm300.dev_std = 2;
                tm300.port_type = "COM";
                tm300.baudrate = 9600;
                tm300.parity = 'n';
                tm300.databit = 8;
                tm300.stopbit = 1;
                tm300.flag_dtr = 0;
                tm300.flag_rts = 1;
                // printer_type is 2 for this preset, for ibm4614 and for srtPos88; the other nine
                // use 1. printer_hz is set on no preset, so the model's default value is what gets
                // inserted.
                tm300.printer_type = 2;
                tm300.printer_delay = 0;
                tm300.printer_init = "27,64";
                tm300.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                tm300.printer_cut = "27,105";
                list.Add(tm300);

                EVMETOR.Renbenor.Model.t_sys_pos_printer tm88 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                tm88.dev_name = "Epson TM88III";
                tm88.dev_std = 2;
                tm88.port_type = "COM";
                tm88.baudrate = 9600;
                tm88.parity = 'n';
                tm88.databit = 8;
                tm88.stopbit = 1;
                tm88.flag_dtr = 0;
                tm88.flag_rts = 1;
                tm88.printer_type = 1;
                tm88.printer_delay = 0;
                tm88.printer_init = "27,64";
                tm88.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                tm88.printer_cut = "29,86,66";
                list.Add(tm88);

                EVMETOR.Renbenor.Model.t_sys_pos_printer tmu200 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                tmu200.dev_name = "EPSON TM-U200";
                tmu200.dev_std = 2;
                tmu200.port_type = "COM";
                tmu200.baudrate = 9600;
                tmu200.parity = 'n';
                tmu200.databit = 8;
                tmu200.stopbit = 1;
                tmu200.flag_dtr = 0;
                tmu200.flag_rts = 1;
                tmu200.printer_type = 1;
                tmu200.printer_delay = 0;
                tmu200.printer_init = "27,64";
                tmu200.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                tmu200.printer_cut = "29,86,1";
                list.Add(tmu200);


                EVMETOR.Renbenor.Model.t_sys_pos_printer rpPos58np = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                rpPos58np.dev_name = "RP-POS58NS-P热敏并口";
                rpPos58np.dev_std = 2;
                rpPos58np.port_type = "COM";
                rpPos58np.baudrate = 9600;
                rpPos58np.parity = 'n';
                rpPos58np.databit = 8;
                rpPos58np.stopbit = 1;
                rpPos58np.flag_dtr = 0;
                rpPos58np.flag_rts = 1;
                rpPos58np.printer_type = 1;
                rpPos58np.printer_delay = 0;
                rpPos58np.printer_init = string.Empty;
                rpPos58np.printer_big = "27,14,d,27,20";
                rpPos58np.printer_cut = string.Empty;
                list.Add(rpPos58np);

                EVMETOR.Renbenor.Model.t_sys_pos_printer btP2001CP = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                btP2001CP.dev_name = "北洋BTP-2001CP热敏";
                btP2001CP.dev_std = 2;
                btP2001CP.port_type = "COM";
                btP2001CP.baudrate = 9600;
                btP2001CP.parity = 'n';
                btP2001CP.databit = 8;
                btP2001CP.stopbit = 1;
                btP2001CP.flag_dtr = 0;
                btP2001CP.flag_rts = 1;
                btP2001CP.printer_type = 1;
                btP2001CP.printer_delay = 0;
                btP2001CP.printer_init = "27,64";
                btP2001CP.printer_big = "27,14,d,27,20";
                btP2001CP.printer_cut = "29,86,66";
                list.Add(btP2001CP);

                EVMETOR.Renbenor.Model.t_sys_pos_printer btP2002CP = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                btP2002CP.dev_name = "北洋BTP-2002CP热敏";
                btP2002CP.dev_std = 2;
                btP2002CP.port_type = "COM";
                btP2002CP.baudrate = 9600;
                btP2002CP.parity = 'n';
                btP2002CP.databit = 8;
                btP2002CP.stopbit = 1;
                btP2002CP.flag_dtr = 0;
                btP2002CP.flag_rts = 1;
                btP2002CP.printer_type = 1;
                btP2002CP.printer_delay = 0;
                btP2002CP.printer_init = string.Empty;
                btP2002CP.printer_big = "27,14,d,27,20";
                btP2002CP.printer_cut = "29,86,66";
                list.Add(btP2002CP);

                EVMETOR.Renbenor.Model.t_sys_pos_printer btP350 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                btP350.dev_name = "北洋BTP-R350";
                btP350.dev_std = 2;
                btP350.port_type = "COM";
                // This preset alone uses 38400 baud; every other preset uses 9600.
                btP350.baudrate = 38400;
                btP350.parity = 'n';
                btP350.databit = 8;
                btP350.stopbit = 1;
                btP350.flag_dtr = 0;
                btP350.flag_rts = 1;
                btP350.printer_type = 1;
                btP350.printer_delay = 0;
                btP350.printer_init = "27,64";
                btP350.printer_big = "28,87,1,d,28,87,0";
                btP350.printer_cut = string.Empty;
                list.Add(btP350);

                EVMETOR.Renbenor.Model.t_sys_pos_printer ibm4614 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                ibm4614.dev_name = "IBM 4614(SureOne)系列";
                ibm4614.dev_std = 2;
                ibm4614.port_type = "COM";
                ibm4614.baudrate = 9600;
                ibm4614.parity = 'n';
                ibm4614.databit = 8;
                ibm4614.stopbit = 1;
                ibm4614.flag_dtr = 0;
                ibm4614.flag_rts = 1;
                ibm4614.printer_type = 2;
                ibm4614.printer_delay = 0;
                ibm4614.printer_init = "27,64";
                ibm4614.printer_big = "27,87,49,27,104,49,d,27,87,48,27,104,48";
                ibm4614.printer_cut = "27,100,49";
                list.Add(ibm4614);

                EVMETOR.Renbenor.Model.t_sys_pos_printer srtPos58np = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                srtPos58np.dev_name = "思普瑞特SP-POS58热敏";
                srtPos58np.dev_std = 2;
                srtPos58np.port_type = "COM";
                srtPos58np.baudrate = 9600;
                srtPos58np.parity = 'n';
                srtPos58np.databit = 8;
                srtPos58np.stopbit = 1;
                srtPos58np.flag_dtr = 0;
                srtPos58np.flag_rts = 1;
                srtPos58np.printer_type = 1;
                srtPos58np.printer_delay = 0;
                srtPos58np.printer_init = string.Empty;
                srtPos58np.printer_big = "27,14,d,27,20";
                srtPos58np.printer_cut = string.Empty;
                list.Add(srtPos58np);

                EVMETOR.Renbenor.Model.t_sys_pos_printer srtPos76 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                srtPos76.dev_name = "思普瑞特SP-POS76Ⅱ针打";
                srtPos76.dev_std = 2;
                srtPos76.port_type = "COM";
                srtPos76.baudrate = 9600;
                srtPos76.parity = 'n';
                srtPos76.databit = 8;
                srtPos76.stopbit = 1;
                srtPos76.flag_dtr = 0;
                srtPos76.flag_rts = 1;
                srtPos76.printer_type = 1;
                srtPos76.printer_delay = 0;
                srtPos76.printer_init = "27,64";
                srtPos76.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                srtPos76.printer_cut = "29,86,1";
                list.Add(srtPos76);

                EVMETOR.Renbenor.Model.t_sys_pos_printer srtPos88 = new EVMETOR.Renbenor.Model.t_sys_pos_printer();
                srtPos88.dev_name = "思普瑞特SP-POS88Ⅲ热敏";
                srtPos88.dev_std = 2;
                srtPos88.port_type = "COM";
                srtPos88.baudrate = 9600;
                srtPos88.parity = 'n';
                srtPos88.databit = 8;
                srtPos88.stopbit = 1;
                srtPos88.flag_dtr = 0;
                srtPos88.flag_rts = 1;
                srtPos88.printer_type = 2;
                srtPos88.printer_delay = 0;
                srtPos88.printer_init = "27,64";
                srtPos88.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                srtPos88.printer_cut = "27,105";
                list.Add(srtPos88);

                
                // GetPosPrinter looks each preset up by name, and the preset is inserted only when
                // that returns no rows. An existing row is left as it is, even if its settings
                // differ. All twelve names are distinct, so the list cannot insert one name twice.
                foreach (var printer in list)
                {
                    if (GetPosPrinter(printer.dev_name).Rows.Count == 0)
                    {
                        // dev_std is set to 2 just before the insert, which every preset already
                        // carries, so the stored value is 2 however the preset was filled.
                        printer.dev_std = 2;
                        // The boolean result of AddPosPrinter is not checked, so a zero-row insert
                        // still lets the method return true.
                        AddPosPrinter(printer);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from a lookup or insert partway through, is rethrown
                // as a plain Exception that carries only the original message. Presets inserted
                // before the failure stay in the table, since no transaction wraps the loop.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 删除断点信息

        /// <summary>
        /// Empties t_sys_cm_breakpoint completely, as there is no WHERE clause, and returns the
        /// number of rows removed, 0 when the table was already empty.
        /// </summary>
        public int DelSysCmBreakpoint()
        {
            string sql = " delete from t_sys_cm_breakpoint ";
            return _posItemHelper.ExecuteSql(sql);
        }

        #endregion

        #region 收银员签退

        /// <summary>
        /// 上次签退时间
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <param name="posId">POS机</param>
        /// <param name="cashierId">收银员</param>
        /// <returns></returns>
        public DateTime? GetLastEndtime(string branchNo, string posId, string cashierId)
        {
            // Reads the latest end_time among rows in t_rm_pos_account, the table DoAccountReport
            // inserts into, for this cashier and POS. The branch is a prefix match: branchNo "01"
            // becomes the pattern "01%", which matches "01" and "0105" alike. max() over no
            // matching rows yields NULL, and that is what TryDateTime receives.
            string sql = @" select max(end_time) from t_rm_pos_account
	                           where cashier_id = @cashier_id and pos_no = @pos_no 
                                 and branch_no like @branch_no ";
            object dt = _posSaleHelper.GetSingle(sql, new SQLiteParameter("@cashier_id", cashierId),
                                                 new SQLiteParameter("@pos_no", posId),
                                                 new SQLiteParameter("@branch_no", branchNo + "%"));
            return dt.TryDateTime();
        }

        /// <summary>
        /// 本机记录起始时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetLocalEndtime()
        {
            // Finds the earliest oper_date of payment rows not yet flagged; ifnull maps a NULL
            // com_flag to '0', so NULL and '0' both count as unflagged. No cashier, POS or branch
            // filter applies, so every unflagged row in the table is considered.
            string sql = "select min(oper_date) from t_rm_cashier_payflow  where ifnull(com_flag,'0')='0' ";
            object dt = _posSaleHelper.GetSingle(sql);
            return dt.TryDateTime(DateTime.Now);
        }

        /// <summary>
        /// 本机记录起始时间
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <param name="cashierId"></param>
        /// <param name="minLocalTime"></param>
        /// <param name="maxLocalTime"></param>
        /// <returns></returns>
        public void GetLocalTime(string branchNo, string posId, string cashierId,
                                      ref DateTime? minLocalTime, ref DateTime? maxLocalTime)
        {
            // Returns, through the ref arguments, the earliest and latest oper_date of this
            // cashier's unflagged payment rows on one POS. The POS number comes from flow_no:
            // every 'T' is removed and the first four characters kept, so "T000100005" becomes
            // "000100005" and then "0001", which must equal posId. The branch is a prefix match,
            // as in GetLastEndtime.
            string sql = @"select min(oper_date) as min_date,max(oper_date) as max_date from t_rm_cashier_payflow 
                           where cashier_no = @cashier_id 
                                 and substr(replace(flow_no,'T',''),1,4) = @pos_no 
                                 and branch_no like @branch_no 
                                 and ifnull(com_flag,'0')='0' ";

            DataTable dt = _posSaleHelper.GetData(sql, new SQLiteParameter("@cashier_id", cashierId),
                                                 new SQLiteParameter("@pos_no", posId),
                                                 new SQLiteParameter("@branch_no", branchNo + "%"));
            // An aggregate without GROUP BY returns exactly one row in SQLite even when nothing
            // matches, with both columns NULL. So this branch normally runs, and the ref values
            // keep what the caller passed only when GetData returns null or an empty table.
            if (dt != null && dt.Rows.Count > 0)
            {
                minLocalTime = dt.Rows[0]["min_date"].TryDateTime();
                maxLocalTime = dt.Rows[0]["max_date"].TryDateTime();
            }
        }

        /// <summary>
        /// Inserts all payment-flow rows in one transaction on the sale helper: either all go in,
        /// or on any failure all are rolled back and the exception is rethrown. Returns the summed
        /// affected-row counts, normally the list size. An empty list commits an empty transaction
        /// and returns 0.
        /// </summary>
        public int SaveCashierPayFlow(List<t_rm_cashier_payflow> listPayflow)
        {
            SQLiteTransaction tran = null;
            int num = 0;
            try
            {
                tran = _posSaleHelper.BeginSQLTrans();
                // The SQL text is built once and reused for every row, but a fresh parameter array
                // is created per row, so no values carry over from one row to the next.
                string sql = GetCashierPayFlowInsertSql();
                foreach (var item in listPayflow)
                {
                    num += _posSaleHelper.ExecuteSql(sql, GettCashierPayFlowParamete(item), tran);
                }

                tran.Commit();
            }
            catch (Exception ex)
            {
                // tran is null only when BeginSQLTrans itself threw, and then there is nothing to
                // roll back.
                if (tran != null)
                    tran.Rollback();
                throw ex;
            }
            return num;
        }

        public string GetCashierPayFlowInsertSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_cashier_payflow(");
            strSql.Append("vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,cashier_no,memo,flow_id,voucher_no,shift_no,com_flag,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,card_id");
            strSql.Append(") values (");
            strSql.Append("@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,@oper_id,@counter_no,@sale_man,@cashier_no,@memo,@flow_id,@voucher_no,@shift_no,@com_flag,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,@card_no,@card_id");
            strSql.Append(") ");
            return strSql.ToString();
        }

        /// <summary>
        /// Builds the 21 parameters for one payment-flow row. Values are assigned by array index,
        /// so index n must stay the parameter declared in position n; inserting a parameter in the
        /// middle of the initializer shifts every later index. The string fields tested for null
        /// below become DBNull, and the remaining fields are assigned directly.
        /// </summary>
        public SQLiteParameter[] GettCashierPayFlowParamete(t_rm_cashier_payflow model)
        {
            #region
            // The number after each DbType is the declared size of the parameter. The values
            // assigned below are not shortened to it anywhere in this method.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@vip_no", DbType.String,20),
					new SQLiteParameter("@coin_no", DbType.String,3),
					new SQLiteParameter("@coin_rate", DbType.Decimal,9),
					new SQLiteParameter("@pay_amount", DbType.Decimal,9),
					new SQLiteParameter("@oper_date", DbType.DateTime,8),
					new SQLiteParameter("@oper_id", DbType.String,4),
					new SQLiteParameter("@counter_no", DbType.String,4),
					new SQLiteParameter("@sale_man", DbType.String,4),
					new SQLiteParameter("@cashier_no", DbType.String,4),
					new SQLiteParameter("@memo", DbType.String,40),
					new SQLiteParameter("@flow_id", DbType.Decimal,5),
					new SQLiteParameter("@voucher_no", DbType.String,18),
					new SQLiteParameter("@shift_no", DbType.String,9),
					new SQLiteParameter("@com_flag", DbType.String,1),
					new SQLiteParameter("@flow_no", DbType.String,18),
					new SQLiteParameter("@sale_amount", DbType.Decimal,9),
					new SQLiteParameter("@branch_no", DbType.String,6),
					new SQLiteParameter("@pay_way", DbType.String,3),
					new SQLiteParameter("@sell_way", DbType.String,1),
						new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@card_id", DbType.String,20)};
            if (model.vip_no == null)
            {
                parameters[0].Value = DBNull.Value;
            }
            else
            {
                parameters[0].Value = model.vip_no;
            }
            parameters[1].Value = model.coin_no;
            parameters[2].Value = model.coin_rate;
            parameters[3].Value = model.pay_amount;

            parameters[4].Value = model.oper_date;
            parameters[5].Value = model.oper_id;
            if (model.counter_no == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.counter_no;
            }
            if (model.sale_man == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.sale_man;
            }

            if (model.cashier_no == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.cashier_no;
            }
            if (model.memo == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.memo;
            }

            parameters[10].Value = model.flow_id;
            if (model.voucher_no == null)
            {
                parameters[11].Value = DBNull.Value;
            }
            else
            {
                parameters[11].Value = model.voucher_no;
            }
            if (model.shift_no == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.shift_no;
            }
            if (model.com_flag == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.com_flag;
            }

            // coin_no, oper_id, flow_no, branch_no and sell_way are assigned as they are, without
            // the null-to-DBNull mapping used for the neighbouring fields.
            parameters[14].Value = model.flow_no;

            parameters[15].Value = model.sale_amount;
            parameters[16].Value = model.branch_no;
            if (model.pay_way == null)
            {
                parameters[17].Value = DBNull.Value;
            }
            else
            {
                parameters[17].Value = model.pay_way;
            }
            parameters[18].Value = model.sell_way;
            if (model.card_no == null)
            {
                parameters[19].Value = DBNull.Value;
            }
            else
            {
                parameters[19].Value = model.card_no;
            }
            if (model.card_id == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.card_id;
            }
            #endregion
            return parameters;
        }

        /// <summary>
        /// 收银员签退计算
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierId"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <returns></returns>
        public bool DoAccountReport(string branchNo, string cashierId, string Posid, DateTime dtFrom, DateTime dtTo, decimal sale_amt)
        {
            // Records a cashier sign-off and flags the covered sales in one transaction. A
            // t_rm_pos_account row is inserted, then matching t_rm_saleflow rows get com_flag '1'.
            // Both statements commit together or both roll back, and the method either returns
            // true or throws.
            SQLiteTransaction tran = null;

            try
            {
                tran = _posSaleHelper.BeginSQLTrans();

                // One parameter array serves both statements. The insert uses all six values,
                // while the update uses only @branchNo, @cashierId and @end_time.
                SQLiteParameter[] paramArr = new SQLiteParameter[]{
                          new SQLiteParameter("@branchNo",branchNo),
                        new SQLiteParameter("@cashierId",cashierId),
                        new SQLiteParameter("@Posid",Posid),
                      new SQLiteParameter("@start_time",dtFrom),
                      new SQLiteParameter("@end_time",dtTo),
                      new SQLiteParameter("@sale_amt",sale_amt)
                   };

                // oper_date comes from SQLite's datetime('now','localtime'), the database clock in
                // local time, not from the caller. The end_time stored here is what GetLastEndtime
                // later reads back as the maximum.
                _posSaleHelper.ExecuteSql(@" INSERT INTO t_rm_pos_account(branch_no,cashier_id,pos_no,start_time,end_time,oper_date,sale_amt) VALUES(@branchNo,@cashierId,@Posid,@start_time,@end_time,datetime('now','localtime'), @sale_amt )", paramArr, tran);

                // branchNo gets no trailing % here, so LIKE matches it as written unless the
                // caller includes wildcards. Only sell_way 'C' rows up to end_time are flagged,
                // and there is no lower bound, so older unflagged 'C' rows are flagged too. Here
                // unflagged means NULL or an empty string, whereas the payment-flow queries treat
                // NULL or '0' as unflagged.
                _posSaleHelper.ExecuteSql("UPDATE t_rm_saleflow SET com_flag='1' WHERE branch_no LIKE @branchNo AND sell_way='C' AND oper_id = @cashierId AND oper_date <= @end_time AND (com_flag IS NULL OR com_flag='')", paramArr, tran);


                tran.Commit();
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Flags this cashier's payment rows with com_flag '1' from dtFrom to dtTo, both ends
        /// inclusive, with the branch as a prefix. The affected-row count is discarded, so true
        /// comes back even when nothing matched; errors are rethrown. Flagged rows no longer count
        /// in any read query here that filters on com_flag being NULL or '0'.
        /// </summary>
        public bool UpdateCashier(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                string sql = @"UPDATE t_rm_cashier_payflow SET com_flag='1' WHERE branch_no LIKE @branchNo AND oper_id = @cashierId AND oper_date >= @begintime AND oper_date <= @endtime AND (com_flag IS NULL OR com_flag='0')";

                _posSaleHelper.ExecuteSql(sql, new SQLiteParameter("@branchNo", branchNo + "%"),
                                           new SQLiteParameter("@cashierId", cashierId),
                                           new SQLiteParameter("@begintime", dtFrom),
                                           new SQLiteParameter("@endtime", dtTo)
                                              );

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Counts distinct flow_no values, so several payment rows that share one flow_no count
        /// once, and returns the earliest and latest oper_date after dtFrom up to and including
        /// dtTo. The lower bound is sent as a millisecond-precision string, the upper bound as a
        /// DateTime. branchNo gets no % here, unlike GetPayWayAmount. With no match the single row
        /// holds 0 and two NULLs.
        /// </summary>
        public DataTable GetAccountCashierInfo(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            string sql = @"SELECT count(distinct flow_no) AS MYCOUNT, Min(oper_date) as min_date, Max(oper_date) as max_date FROM t_rm_cashier_payflow 
                              WHERE  branch_no like @branchNo and oper_id = @cashierId and oper_date > @begintime and oper_date <= @endtime and (com_flag is null or com_flag='0')";

            return _posSaleHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo),
                                                         new SQLiteParameter("@cashierId", cashierId),
                                                         new SQLiteParameter("@begintime", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                                         new SQLiteParameter("@endtime", dtTo)
                                                       );
        }

        /// <summary>
        /// Returns one row holding the number of distinct flow_no values and the pay_amount sum for
        /// one pay_way and one sell_way of this cashier, after dtFrom up to and including dtTo,
        /// unflagged rows only. With no match the count is 0 and the amount is NULL, because SUM
        /// over no rows is NULL.
        /// </summary>
        public DataTable GetPayWayAmount(string branchNo, string cashierId, string payWay, string sellWay, DateTime dtFrom, DateTime dtTo)
        {
            string sql = @"SELECT Count(distinct flow_no) as count, Sum(pay_amount) as amount FROM t_rm_cashier_payflow 
                         WHERE branch_no like @branchNo and pay_way = @payWay and sell_way = @sellway  
                              and  oper_id = @cashierId and oper_date > @begintime AND oper_date <= @endtime and (com_flag is null or com_flag='0')";

            return _posSaleHelper.GetData(sql, new SQLiteParameter("@branchNo", branchNo + "%"),
                                                         new SQLiteParameter("@payWay", payWay),
                                                         new SQLiteParameter("@sellway", sellWay),
                                                         new SQLiteParameter("@cashierId", cashierId),
                                                         new SQLiteParameter("@begintime", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                                         new SQLiteParameter("@endtime", dtTo)
                                                     );
        }

        /// <summary>
        /// Returns the net amount for the given pay ways: rows with sell_way A or B add pay_amount
        /// and rows with D subtract it, and the IN filter excludes every other sell_way. Example: A
        /// 100, B 20, D 30 gives 100 + 20 - 30 = 90. Branch and cashier are compared by exact
        /// equality after trimming the stored columns, with no prefix match.
        /// </summary>
        public decimal GetPayWayAmountForRMB(string branchNo, string cashierId, string payWay, DateTime dtFrom, DateTime dtTo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" SELECT Sum(CASE sell_way when 'A' THEN pay_amount when 'B' THEN (pay_amount) when 'D' THEN -(pay_amount) ELSE 0 END) FROM t_rm_cashier_payflow ");
            strSql.Append(" where trim(branch_no)=@branchNo and trim(oper_id)=@cashierId and oper_date>@begintime and oper_date<=@endtime and (com_flag is null or com_flag='0')");
            // payWay is written into the SQL text as it stands, so it must already be a
            // comma-separated list of quoted SQL literals to form a valid IN list.
            strSql.AppendFormat(" and sell_way in ('A', 'B', 'D') and pay_way in ({0}) ", payWay);
            // The lower bound is an exclusive '>' against a millisecond string. The upper bound is
            // formatted with milliseconds as well, so sub-second order is kept at both ends.
            object dt = _posSaleHelper.GetSingle(strSql.ToString(), new SQLiteParameter("@branchNo", branchNo),
                                                 new SQLiteParameter("@cashierId", cashierId),
                                                 new SQLiteParameter("@begintime", dtFrom.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                                 new SQLiteParameter("@endtime", dtTo.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            // SUM over no matching rows is NULL, and the value goes through TryDec to come back as
            // a decimal.
            return dt.TryDec();
        }
        #endregion

    }
}
