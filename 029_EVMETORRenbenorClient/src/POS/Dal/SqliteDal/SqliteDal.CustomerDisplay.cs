/*
 * Reads and writes POS data in local SQLite through two helpers: _posSaleHelper serves the
 * operator log, t_rm_pos_account and t_rm_cashier_payflow, while _posItemHelper serves the
 * customer display table t_sys_pos_display. Operator log commands are built from either a DataRow
 * or a model object, and log rows are read or deleted by sheet number. Display rows are keyed by
 * dev_name, and a seeding routine inserts a fixed set of presets only where no row with that name
 * exists. Pay flow rows are inserted inside one transaction, so a batch is either stored whole or
 * rolled back.
 */
using System;
using SqlLiteTranParm = EVMETOR.FOOD.DalHelper.SqlLiteTranParm;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.BLL.Common;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqliteDal
{
     /// <summary>
    /// POS端数据库本地存储类
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// Builds, but does not run, an insert command for one operator log row, and returns it for
        /// the caller to execute. isDr picks the source of every value: true reads each column by
        /// name from dr, false reads the matching property of operLog. The other argument is never
        /// touched, so it may be null. Each parameter is added and then its value is set by
        /// position, so index 0 to 12 must follow the Add order exactly. Inserting a new parameter
        /// in the middle shifts every later index and puts values into the wrong columns.
        /// </summary>
        private SqlLiteTranParm GetLogParam(DataRow dr, t_rm_operator_log operLog, bool isDr)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The column list and the placeholder list carry the same thirteen names. Binding is
            // by name, so the order inside the SQL text does not have to match the order of the
            // parameter list.
            sb.Append(
                "insert into t_rm_operator_log(oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id,card_no,cash_no,price,memo,award_grant) ");
            sb.Append(" values(@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id,@card_no,@cash_no,@price,@memo,@award_grant) ");
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = sb.ToString();
            parm.SqlParam = new List<SQLiteParameter>();
            parm.SqlParam.Add(new SQLiteParameter("@oper_date", System.Data.DbType.DateTime));
            // When reading from the DataRow, oper_date goes through SIString.TryDateTime with
            // DateTime.Now as the second argument. The model path uses operLog.oper_date as it is.
            parm.SqlParam[0].Value = isDr ? SIString.TryDateTime(dr["oper_date"], DateTime.Now) : operLog.oper_date;
            parm.SqlParam.Add(new SQLiteParameter("@sheet_no", System.Data.DbType.String));
            parm.SqlParam[1].Value = isDr ? SIString.TryStr(dr["sheet_no"]) : operLog.sheet_no;
            parm.SqlParam.Add(new SQLiteParameter("@item_no", System.Data.DbType.String));
            parm.SqlParam[2].Value = isDr ? SIString.TryStr(dr["item_no"]) : operLog.item_no;
            parm.SqlParam.Add(new SQLiteParameter("@cashier_no", System.Data.DbType.String));
            parm.SqlParam[3].Value = isDr ? SIString.TryStr(dr["cashier_no"]) : operLog.cashier_no;
            parm.SqlParam.Add(new SQLiteParameter("@oper_type", System.Data.DbType.String));
            parm.SqlParam[4].Value = isDr ? SIString.TryStr(dr["oper_type"]) : operLog.oper_type;
            parm.SqlParam.Add(new SQLiteParameter("@money", System.Data.DbType.Decimal));
            // money and price are the only decimal columns. On the DataRow path they pass through
            // SIString.TryDec, and every other column passes through SIString.TryStr.
            parm.SqlParam[5].Value = isDr ? SIString.TryDec(dr["money"]) : operLog.money;
            parm.SqlParam.Add(new SQLiteParameter("@shift", System.Data.DbType.String));
            parm.SqlParam[6].Value = isDr ? SIString.TryStr(dr["shift"]) : operLog.shift;
            parm.SqlParam.Add(new SQLiteParameter("@vip_id", System.Data.DbType.String));
            parm.SqlParam[7].Value = isDr ? SIString.TryStr(dr["vip_id"]) : operLog.vip_id;
            parm.SqlParam.Add(new SQLiteParameter("@card_no", System.Data.DbType.String));
            parm.SqlParam[8].Value = isDr ? SIString.TryStr(dr["card_no"]) : operLog.card_no;
            parm.SqlParam.Add(new SQLiteParameter("@cash_no", System.Data.DbType.String));
            parm.SqlParam[9].Value = isDr ? SIString.TryStr(dr["cash_no"]) : operLog.cash_no;
            parm.SqlParam.Add(new SQLiteParameter("@price", System.Data.DbType.Decimal));
            parm.SqlParam[10].Value = isDr ? SIString.TryDec(dr["price"]) : operLog.price;
            parm.SqlParam.Add(new SQLiteParameter("@memo", System.Data.DbType.String));
            parm.SqlParam[11].Value = isDr ? SIString.TryStr(dr["memo"]) : operLog.memo;
            parm.SqlParam.Add(new SQLiteParameter("@award_grant", System.Data.DbType.String));
            parm.SqlParam[12].Value = isDr ? SIString.TryStr(dr["award_grant"]) : operLog.award_grant; 
            return parm;
        }


        /// <summary>
        /// 根据交易单号删除操作表记录
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public int DeleteOperatorLog(string sheetNo)
        {
            // Removes every log row carrying this sheet number. The method returns the constant 1
            // and does not report the affected row count, so a sheet with no log rows still yields
            // 1. A failure inside ExecuteSql propagates to the caller.
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = "delete from t_rm_operator_log where sheet_no=@sheet_no ";
            parm.SqlParam = new List<SQLiteParameter>();
            parm.SqlParam.Add(new SQLiteParameter("@sheet_no", sheetNo));
            try
            {
                _posSaleHelper.ExecuteSql(parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return 1;
        }

        /// <summary>
        /// 销售过程中的操作记录表
        /// 本地存储，避免中断，现场无恢复措施
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetOperLog(string sheetNo)
        {
            // Returns all columns of every log row for the sheet, in the shape GetData produces.
            // The sheet number is bound as a parameter rather than joined into the SQL text.
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = "select * from t_rm_operator_log where sheet_no=@sheet_no ";
            parm.SqlParam = new List<SQLiteParameter>();
            parm.SqlParam.Add(new SQLiteParameter("@sheet_no", sheetNo));
            try
            {
                DataTable table = _posSaleHelper.GetData(parm);
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// 本地数据库操作表存储
        /// </summary>
        /// <returns></returns>
        public string GetLogSheetNo()
        {
            SqlLiteTranParm parm = new SqlLiteTranParm();
            // Without an order by clause, limit 1 returns one row that SQL does not pin down when
            // the table holds several sheets. The scalar is then passed through SIString.TryStr
            // before it is returned.
            parm.CommandText = "select sheet_no from t_rm_operator_log limit 1 ";
            try
            {
                object obj = _posSaleHelper.GetSingle(parm);
                return SIString.TryStr(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }      

         /// <summary>
          /// 获取所有顾显(用于登陆时同步)
          /// </summary>
        public DataTable GetListPosDisplay()
        {
            // Reads the whole display table, unfiltered, through _posItemHelper rather than the
            // sale helper that the log methods use.
            string strSql = "select * from t_sys_pos_display";
            return _posItemHelper.GetData(strSql);
        }

        /// <summary>
        /// 获取某个顾显
        /// </summary>
        public DataTable GetPosDisplay(string custDisplayer)
        {
            // Matches dev_name exactly, with no trimming or wildcard. InsertMostDisplayer uses the
            // row count of this result to decide whether a preset is already present.
            string strSql = "select * from t_sys_pos_display where dev_name = @devName";
            return _posItemHelper.GetData(strSql, new SQLiteParameter("@devName", custDisplayer));
        }

        /// <summary>
        /// 插入某个顾显
        /// </summary>
        /// <param name="displayer">顾显模型</param>
        /// <returns></returns>
        public bool AddPosDisplayer(EVMETOR.Renbenor.Model.t_sys_pos_display displayer)
        {
            // Writes all 29 columns of one display row. The parameters are named, so their order
            // in the call does not have to match the column order. Nothing here checks for an
            // existing dev_name, so avoiding duplicates depends on the caller, as
            // InsertMostDisplayer does by calling GetPosDisplay first.
            string strSql =
                "insert into t_sys_pos_display(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,disp_lines,disp_lang,disp_length,init_cmd,disp_cmd_10,disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22,disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound,sound_cmd1,sound_cmd2,sound_cmd3) values (@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@disp_lines,@disp_lang,@disp_length,@init_cmd,@disp_cmd_10,@disp_cmd_11,@disp_cmd_12,@disp_cmd_20,@disp_cmd_21,@disp_cmd_22,@disp_light,@disp_black,@disp_price,@disp_total,@disp_paid,@disp_chge,@func_sound,@sound_cmd1,@sound_cmd2,@sound_cmd3)";

            // parity is turned into text with ToString, so a char such as 'n' is stored as the
            // one-character string "n". UpdatePosDisplayer does the same.
            int retRows = _posItemHelper.ExecuteSql(strSql,
                                                    new SQLiteParameter("@dev_name", displayer.dev_name),
                                                    new SQLiteParameter("@dev_std", displayer.dev_std),
                                                    new SQLiteParameter("@port_type", displayer.port_type),
                                                    new SQLiteParameter("@baudrate", displayer.baudrate),
                                                    new SQLiteParameter("@parity", displayer.parity.ToString()),
                                                    new SQLiteParameter("@databit", displayer.databit),
                                                    new SQLiteParameter("@stopbit", displayer.stopbit),
                                                    new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                                                    new SQLiteParameter("@flag_rts", displayer.flag_rts),
                                                    new SQLiteParameter("@disp_lines", displayer.disp_lines),
                                                    new SQLiteParameter("@disp_lang", displayer.disp_lang),
                                                    new SQLiteParameter("@disp_length", displayer.disp_length),
                                                    new SQLiteParameter("@init_cmd", displayer.init_cmd),
                                                    new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                                                    new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                                                    new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                                                    new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                                                    new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                                                    new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                                                    new SQLiteParameter("@disp_light", displayer.disp_light),
                                                    new SQLiteParameter("@disp_black", displayer.disp_black),
                                                    new SQLiteParameter("@disp_price", displayer.disp_price),
                                                    new SQLiteParameter("@disp_total", displayer.disp_total),
                                                    new SQLiteParameter("@disp_paid", displayer.disp_paid),
                                                    new SQLiteParameter("@disp_chge", displayer.disp_chge),
                                                    new SQLiteParameter("@func_sound", displayer.func_sound),
                                                    new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                                                    new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                                                    new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3)                                                    
                                                    );
            // True only when the insert reported at least one affected row.
            return (retRows > 0);
        }

        /// <summary>
        /// 更新顾显
        /// </summary>
        /// <param name="displayer">顾显模型</param>
        /// <returns></returns>
        public bool UpdatePosDisplayer(EVMETOR.Renbenor.Model.t_sys_pos_display displayer)
        {
            // Overwrites every column except dev_name and dev_std for the row whose dev_name
            // matches. The name therefore cannot be renamed through this method, and dev_std keeps
            // its stored value. No row is created when the name is absent, so the method returns
            // false and the caller must use AddPosDisplayer instead.
            string strSql =
                "update t_sys_pos_display set port_type = @port_type,baudrate = @baudrate, parity = @parity, databit = @databit, stopbit = @stopbit,flag_dtr = @flag_dtr, flag_rts = @flag_rts,disp_lines = @disp_lines, disp_lang = @disp_lang, disp_length = @disp_length,init_cmd = @init_cmd, disp_cmd_10 = @disp_cmd_10, disp_cmd_11 = @disp_cmd_11, disp_cmd_12 = @disp_cmd_12,disp_cmd_20 = @disp_cmd_20, disp_cmd_21 = @disp_cmd_21, disp_cmd_22 = @disp_cmd_22,disp_light = @disp_light, disp_black = @disp_black, disp_price = @disp_price,disp_total = @disp_total, disp_paid = @disp_paid, disp_chge = @disp_chge,func_sound = @func_sound, sound_cmd1 = @sound_cmd1,sound_cmd2 = @sound_cmd2, sound_cmd3 = @sound_cmd3 where dev_name = @dev_name";
            // @dev_name is bound only to the where clause. The remaining 27 parameters map
            // one-to-one onto the SET list.
            int retRows = _posItemHelper.ExecuteSql(strSql,
                                                    new SQLiteParameter("@dev_name", displayer.dev_name),
                                                    new SQLiteParameter("@port_type", displayer.port_type),
                                                    new SQLiteParameter("@baudrate", displayer.baudrate),
                                                    new SQLiteParameter("@parity", displayer.parity.ToString()),
                                                    new SQLiteParameter("@databit", displayer.databit),
                                                    new SQLiteParameter("@stopbit", displayer.stopbit),
                                                    new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                                                    new SQLiteParameter("@flag_rts", displayer.flag_rts),
                                                    new SQLiteParameter("@disp_lines", displayer.disp_lines),
                                                    new SQLiteParameter("@disp_lang", displayer.disp_lang),
                                                    new SQLiteParameter("@disp_length", displayer.disp_length),
                                                    new SQLiteParameter("@init_cmd", displayer.init_cmd),
                                                    new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                                                    new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                                                    new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                                                    new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                                                    new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                                                    new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                                                    new SQLiteParameter("@disp_light", displayer.disp_light),
                                                    new SQLiteParameter("@disp_black", displayer.disp_black),
                                                    new SQLiteParameter("@disp_price", displayer.disp_price),
                                                    new SQLiteParameter("@disp_total", displayer.disp_total),
                                                    new SQLiteParameter("@disp_paid", displayer.disp_paid),
                                                    new SQLiteParameter("@disp_chge", displayer.disp_chge),
                                                    new SQLiteParameter("@func_sound", displayer.func_sound),
                                                    new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                                                    new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                                                    new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3)                                            
                                                    );
            // False means no row had the given dev_name.
            return (retRows > 0);
        }

        /// <summary>
        /// 删除顾显
        /// </summary>
        /// <param name="displayer">顾显模型</param>
        /// <returns></returns>
        public bool DelPosDisplayer(EVMETOR.Renbenor.Model.t_sys_pos_display displayer)
        {
            // Only displayer.dev_name is used from the model. It passes through SIString.TryStr
            // and then Trim before matching, whereas GetPosDisplay and UpdatePosDisplayer match
            // the name untrimmed. The result is true when at least one row was deleted.
            string strSql = "delete from t_sys_pos_display where dev_name = @devName ";
            return _posItemHelper.ExecuteSql(
                strSql,
                new SQLiteParameter("@devName", SIString.TryStr(displayer.dev_name).Trim())) > 0;
        }

        /// <summary>
        /// 初始化顾显数据
        /// </summary>
        /// <returns></returns>
        public bool InsertMostDisplayer()
        {
            // Seeds the display table with six built-in presets. It first builds them all in
            // memory, then inserts each one only if GetPosDisplay finds no row with its dev_name.
            // Running it again therefore adds nothing for names already stored and leaves edited
            // rows alone. The result of AddPosDisplayer is not checked, so true only means the
            // loop finished without an exception.
            try
            {
                List<EVMETOR.Renbenor.Model.t_sys_pos_display> listDisplayer = new List<EVMETOR.Renbenor.Model.t_sys_pos_display>();

                EVMETOR.Renbenor.Model.t_sys_pos_display displayer0 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                // Lookups match dev_name exactly. This name contains a full-width dash character,
                // so any code searching for this preset must use the same character.
                displayer0.dev_name = "PD－VFD8CV";
                displayer0.dev_std = 2;
                displayer0.port_type = "COM";
                // The serial settings of this preset are 2400 baud, parity 'n', 8 data bits and 1
                // stop bit. The other presets differ mainly in baud rate: this one and three more
                // use 2400, and two use 9600.
                displayer0.baudrate = 2400;
                displayer0.parity = 'n';
                displayer0.databit = 8;
                displayer0.stopbit = 1;
                displayer0.flag_dtr = 0;
                displayer0.flag_rts = 0;
                // disp_lang, disp_lines and disp_length describe the display layout. Here that is
                // one line of 8 positions, against two lines of 20 for the next two presets.
                displayer0.disp_lang = "di";
                displayer0.disp_lines = 1;
                displayer0.disp_length = 8;
                displayer0.disp_cmd_10 = string.Empty;
                // Command fields hold comma-separated text that is stored verbatim, including
                // non-numeric tokens such as d. The code reading t_sys_pos_display decides how
                // they are sent.
                displayer0.disp_cmd_11 = "27,81,65,d,13";
                displayer0.disp_cmd_12 = string.Empty;
                displayer0.disp_cmd_20 = string.Empty;
                displayer0.disp_cmd_21 = string.Empty;
                displayer0.disp_cmd_22 = string.Empty;
                displayer0.disp_light = 1;
                displayer0.disp_black = "27,115,48";
                displayer0.disp_price = "27,115,49";
                displayer0.disp_total = "27,115,50";
                displayer0.disp_paid = "27,115,51";
                displayer0.disp_chge = "27,115,52";

                listDisplayer.Add(displayer0);

                // This preset and the one before never assign init_cmd, so they insert whatever
                // default the model holds. No preset assigns func_sound or sound_cmd1 to
                // sound_cmd3.
                EVMETOR.Renbenor.Model.t_sys_pos_display displayer1 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                displayer1.dev_name = "HP-PD220VFD-NQ";
                displayer1.dev_std = 2;
                displayer1.port_type = "COM";
                displayer1.baudrate = 9600;
                displayer1.parity = 'n';
                displayer1.databit = 8;
                displayer1.stopbit = 1;
                displayer1.flag_dtr = 0;
                displayer1.flag_rts = 0;
                displayer1.disp_lang = "en";
                displayer1.disp_lines = 2;
                displayer1.disp_length = 20;
                displayer1.disp_cmd_10 = string.Empty;
                displayer1.disp_cmd_11 = "27,76,65,d,13";
                displayer1.disp_cmd_12 = string.Empty;
                displayer1.disp_cmd_20 = string.Empty;
                displayer1.disp_cmd_21 = "27,81,66,d,13";
                displayer1.disp_cmd_22 = string.Empty;
                displayer1.disp_light = 1;
                // Empty strings leave the mode command columns blank for this preset. Only
                // disp_cmd_11 and disp_cmd_21 carry command text.
                displayer1.disp_black = string.Empty;
                displayer1.disp_price = string.Empty;
                displayer1.disp_total = string.Empty;
                displayer1.disp_paid = string.Empty;
                displayer1.disp_chge = string.Empty;

                listDisplayer.Add(displayer1);

                EVMETOR.Renbenor.Model.t_sys_pos_display displayer2 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                // This preset sets init_cmd explicitly to an empty string. Every other command
                // field is also empty, and disp_light is 0.
                displayer2.dev_name = "IBM POS300/4614 P80";
                displayer2.dev_std = 2;
                displayer2.init_cmd = string.Empty;
                displayer2.port_type = "COM";
                displayer2.baudrate = 9600;
                displayer2.parity = 'n';
                displayer2.databit = 8;
                displayer2.stopbit = 1;
                displayer2.flag_dtr = 0;
                displayer2.flag_rts = 0;
                displayer2.disp_lang = "en";
                displayer2.disp_lines = 2;
                displayer2.disp_length = 20;
                displayer2.disp_cmd_10 = string.Empty;
                displayer2.disp_cmd_11 = string.Empty;
                displayer2.disp_cmd_12 = string.Empty;
                displayer2.disp_cmd_20 = string.Empty;
                displayer2.disp_cmd_21 = string.Empty;
                displayer2.disp_cmd_22 = string.Empty;
                displayer2.disp_light = 0;
                displayer2.disp_black = string.Empty;
                displayer2.disp_price = string.Empty;
                displayer2.disp_total = string.Empty;
                displayer2.disp_paid = string.Empty;
                displayer2.disp_chge = string.Empty;

                listDisplayer.Add(displayer2);

                EVMETOR.Renbenor.Model.t_sys_pos_display displayer3 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                displayer3.dev_name = "甘雨GY-1008L";
                displayer3.dev_std = 2;
                // Unlike the first three presets, this one stores a non-empty init_cmd.
                displayer3.init_cmd = "27,64";
                displayer3.port_type = "COM";
                displayer3.baudrate = 2400;
                displayer3.parity = 'n';
                displayer3.databit = 8;
                displayer3.stopbit = 1;
                displayer3.flag_dtr = 0;
                displayer3.flag_rts = 0;
                displayer3.disp_lang = "di";
                displayer3.disp_lines = 1;
                displayer3.disp_length = 8;
                displayer3.disp_cmd_10 = string.Empty;
                displayer3.disp_cmd_11 = "27,81,d,13";
                displayer3.disp_cmd_12 = string.Empty;
                displayer3.disp_cmd_20 = string.Empty;
                displayer3.disp_cmd_21 = string.Empty;
                displayer3.disp_cmd_22 = string.Empty;
                displayer3.disp_light = 1;
                // disp_price is assigned before disp_black here. Each field is set independently,
                // so the order of assignment has no effect on the stored row.
                displayer3.disp_price = "27,115,48";
                displayer3.disp_black = "27,115,50";
                displayer3.disp_total = "27,115,51";
                displayer3.disp_paid = "27,115,52";
                displayer3.disp_chge = "27,115,53";

                listDisplayer.Add(displayer3);

                // With this entry and the next, the list holds six presets in total. Names of the
                // local variables play no part in what is stored.
                EVMETOR.Renbenor.Model.t_sys_pos_display displayer5 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                displayer5.dev_name = "Posiflex PD-100";
                displayer5.dev_std = 2;
                displayer5.init_cmd = "21,20,02";
                displayer5.port_type = "COM";
                displayer5.baudrate = 2400;
                displayer5.parity = 'n';
                displayer5.databit = 8;
                displayer5.stopbit = 1;
                displayer5.flag_dtr = 0;
                displayer5.flag_rts = 0;
                displayer5.disp_lang = "di";
                displayer5.disp_lines = 1;
                displayer5.disp_length = 8;
                displayer5.disp_cmd_10 = string.Empty;
                displayer5.disp_cmd_11 = "21,02,d,13";
                displayer5.disp_cmd_12 = string.Empty;
                displayer5.disp_cmd_20 = string.Empty;
                displayer5.disp_cmd_21 = string.Empty;
                displayer5.disp_cmd_22 = string.Empty;
                displayer5.disp_light = 1;
                displayer5.disp_price = string.Empty;
                displayer5.disp_black = string.Empty;
                // disp_total is the only display-mode command this preset defines. The other mode
                // fields stay empty.
                displayer5.disp_total = "21,01,48,01";
                displayer5.disp_paid = string.Empty;
                displayer5.disp_chge = string.Empty;

                listDisplayer.Add(displayer5);

                EVMETOR.Renbenor.Model.t_sys_pos_display displayer6 = new EVMETOR.Renbenor.Model.t_sys_pos_display();
                displayer6.dev_name = "PD8000A";
                displayer6.dev_std = 2;
                displayer6.init_cmd = "31,17";
                displayer6.port_type = "COM";
                displayer6.baudrate = 2400;
                displayer6.parity = 'n';
                displayer6.databit = 8;
                displayer6.stopbit = 1;
                displayer6.flag_dtr = 0;
                displayer6.flag_rts = 0;
                // This preset uses disp_lang "cn" with two lines of 8 positions. Its disp_cmd_11
                // ends with a trailing comma, which is stored as written.
                displayer6.disp_lang = "cn";
                displayer6.disp_lines = 2;
                displayer6.disp_length = 8;
                displayer6.disp_cmd_10 = string.Empty;
                displayer6.disp_cmd_11 = "31,";
                displayer6.disp_cmd_12 = string.Empty;
                displayer6.disp_cmd_20 = string.Empty;
                displayer6.disp_cmd_21 = string.Empty;
                displayer6.disp_cmd_22 = string.Empty;
                displayer6.disp_light = 0;
                displayer6.disp_price = string.Empty;
                displayer6.disp_black = string.Empty;
                displayer6.disp_total = string.Empty;
                displayer6.disp_paid = string.Empty;
                displayer6.disp_chge = string.Empty;

                listDisplayer.Add(displayer6);

                // Each preset costs one lookup query and, if its name is absent, one insert. The
                // inserts are not wrapped in a transaction, so a failure part way leaves the
                // earlier presets stored.
                foreach (var t in listDisplayer)
                {
                    if (GetPosDisplay(t.dev_name).Rows.Count == 0)
                    {
                        // Sets dev_std to 2 on every row that is inserted, whatever value the
                        // preset already held.
                        t.dev_std = 2;
                        AddPosDisplayer(t);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message. Callers cannot catch it by its original type.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 判断持久化存储数据库截止日期前是否还有未同步数据
        /// 有则返回截止日期，无返回null
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <param name="cashierId"></param>
        /// <returns></returns>
        public DateTime? GetLastEndtime(string branchNo, string posId, string cashierId)
        {
            // Returns the latest end_time among pos account rows for this cashier and POS number.
            // The branch is matched by prefix, because branchNo is given a trailing % and compared
            // with LIKE. For example, branchNo "01" matches branch_no "01", "0105" and "01A". Any
            // % or _ inside branchNo also acts as a wildcard.
            string strSql = @" select max(end_time) from t_rm_pos_account
	                           where cashier_id = @cashier_id and pos_no = @pos_no 
                                 and branch_no like @branch_no ";
            object obj = _posSaleHelper.GetSingle(strSql,
                                                  new SQLiteParameter("@cashier_id", cashierId),
                                                  new SQLiteParameter("@pos_no", posId),
                                                  new SQLiteParameter("@branch_no", branchNo + "%"));
            // When no row matches, max returns NULL, and that scalar is passed to the one-argument
            // TryDateTime. GetLocalEndtime instead passes DateTime.Now as a second argument.
            return SIString.TryDateTime(obj);
        }


        /// <summary>
        /// 本地收支统计截止时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetLocalEndtime()
        {
            SqlLiteTranParm parm = new SqlLiteTranParm();
            // Returns the earliest oper_date among pay flow rows whose com_flag is '0' or null,
            // since ifnull maps null to '0'. For example, rows dated 09:00 with flag '1' and 10:00
            // with flag null yield 10:00. When no such row exists, min gives NULL, and
            // DateTime.Now is passed to TryDateTime as its second argument.
            parm.CommandText = "select min(oper_date) from t_rm_cashier_payflow  where ifnull(com_flag,'0')='0' ";
            object obj = _posSaleHelper.GetSingle(parm);
            return SIString.TryDateTime(obj, DateTime.Now);
        }

        /// <summary>
        /// Inserts every pay flow item inside one transaction on _posSaleHelper and returns the sum
        /// of affected rows. An empty list commits an empty transaction and returns 0. A null list
        /// throws from the foreach inside the try block, so it takes the rollback path.
        /// </summary>
        public int SaveCashierPayFlow(List<t_rm_cashier_payflow> listPayflow)
        {
            SQLiteTransaction trans = null;
            int m = 0;
            try
            {
                trans = this._posSaleHelper.BeginSQLTrans();
                // One SQL text is reused for every item. Only the parameter set is built fresh for
                // each row.
                string strInsertSql = GetCashierPayFlowInsertSql();
                foreach (t_rm_cashier_payflow item in listPayflow)
                {
                    // Passing trans enlists each insert in the open transaction. Nothing is kept
                    // until the Commit below, and a single failing row discards the whole batch.
                    m += this._posSaleHelper.ExecuteSql(strInsertSql, GettCashierPayFlowParamete(item), trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // trans is still null if BeginSQLTrans itself threw, so the check stops Rollback
                // from being called on nothing. The exception is rethrown in either case, so the
                // caller never receives a partial count.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }
            return m;
        }

        /// <summary>
        /// Returns the fixed insert text for t_rm_cashier_payflow, with 21 columns, each bound to a
        /// placeholder of the same name. Any parameter builder used with it must supply all 21
        /// names, or the insert fails. com_flag, written here, is the column GetLocalEndtime
        /// filters on.
        /// </summary>
        public string GetCashierPayFlowInsertSql()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into t_rm_cashier_payflow(vip_no,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,cashier_no,memo,flow_id,voucher_no,shift_no,com_flag,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,card_id");
            sb.Append(") values (");
            sb.Append("@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,@oper_id,@counter_no,@sale_man,@cashier_no,@memo,@flow_id,@voucher_no,@shift_no,@com_flag,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,@card_no,@card_id");
            sb.Append(") ");
            return sb.ToString();
        }

    }
}
