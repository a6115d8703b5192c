/*
 * Reads and writes the point-of-sale tables for operation logs, function-key bindings, operator
 * passwords, daily gift random codes, and gift certificates with their allowed branches and item
 * classes. Every statement is parameterised SQL passed to one of two helpers. Function keys,
 * operators, t_sys_gift_item_cls and the certificate insert go through _posItemHelper, and the
 * rest go through _posSaleHelper. A gift certificate is stored as three kinds of record: the
 * certificate row, branch rows and item-class rows, linked by gift number and flow number. The
 * caller writes them with SaveGiftCertificate, SaveGiftBranch and SaveGiftItemcls under its own
 * transaction, the flow-number queries read them back, and DeleteLocalData removes all three by
 * gift number. Function keys are seeded by InsertMostFuncKey and rebound by SetFuncKey, and both
 * store pos_key in lower case.
 */
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace EVMETOR.FOOD.Base
{
    public partial class SqliteDal
    {
        #region 运营日志
        /// <summary>
        /// 增加一条运营日志
        /// </summary>
        public int WritePosOperLog(t_rm_operator_log model)
        {
            // Fifteen columns and fifteen @-placeholders. System.Data.SQLite binds named
            // parameters by name, so each placeholder must match a parameter name in the array
            // below, not just its position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_operator_log(card_no,cash_no,price,process,com_flag,memo,award_grant,oper_date,sheet_no,item_no,cashier_no,oper_type,money,shift,vip_id");
            strSql.Append(") values (");
            strSql.Append("@card_no,@cash_no,@price,@process,@com_flag,@memo,@award_grant,@oper_date,@sheet_no,@item_no,@cashier_no,@oper_type,@money,@shift,@vip_id");
            strSql.Append(") ");

            try
            {
                // Only card_no and cash_no pass through SIString.TryStr; the other fields are
                // bound exactly as the model holds them. A null model throws here, before any SQL
                // runs.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@card_no", SIString.TryStr(model.card_no)),
                    new SQLiteParameter("@cash_no",SIString.TryStr(model.cash_no)),
					new SQLiteParameter("@price",model.price),
					new SQLiteParameter("@process",model.process),
					new SQLiteParameter("@com_flag",model.com_flag),
					new SQLiteParameter("@memo",model.memo),
					new SQLiteParameter("@award_grant",model.award_grant),
					new SQLiteParameter("@oper_date",model.oper_date),
					new SQLiteParameter("@sheet_no",model.sheet_no),
					new SQLiteParameter("@item_no",model.item_no),
					new SQLiteParameter("@cashier_no",model.cashier_no),
					new SQLiteParameter("@oper_type",model.oper_type),
					new SQLiteParameter("@money",model.money),
					new SQLiteParameter("@shift",model.shift),
                    new SQLiteParameter("@vip_id",model.vip_id)};
                // The log row goes through _posSaleHelper, while the function-key and operator
                // methods below use _posItemHelper. The insert's result from ExecuteSql is
                // returned unchanged.
                return _posSaleHelper.ExecuteSql(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 功能键设置

        public DataTable GetFuncKeys(string branchNo)
        {
            // ifnull turns a NULL type into '' so untyped rows pass the NOT IN test. Without it,
            // NULL NOT IN ('p') is NULL and those rows would be dropped.
            string sql = "select * from t_rm_function where branch_no = @branch_no and ifnull(type,'')not in ('p')";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        public DataTable GetFuncKeys2(string branchNo)
        {
            // This is the complement of GetFuncKeys for the same branch: only rows whose type is
            // exactly 'p'. Together the two calls return every row of the branch once.
            string sql = "select * from t_rm_function where branch_no = @branch_no and ifnull(type,'') in ('p')";
            return _posItemHelper.GetData(sql, new SQLiteParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 插入默认的功能键
        /// </summary>
        /// <returns></returns>
        public bool InsertMostFuncKey()
        {
            try
            {
                // Seeds defaults without overwriting. A default is inserted only when no row with
                // its func_id exists, so rerunning this keeps any pos_key already changed by
                // SetFuncKey.
                List<t_rm_function> funcKeyLists = GetDefaultFuncKey();
                string sqlOne = " select func_id from t_rm_function where func_id = @funcId ";
                string sqlTwo = @" insert into t_rm_function(func_id,func_name,func_udname,pos_key)
                                      values (@func_id,@func_name,@func_udname,@pos_key) ";
                object ovb = null;
                foreach (t_rm_function funcKey in funcKeyLists)
                {
                    ovb = _posItemHelper.GetSingle(sqlOne, new SQLiteParameter("@funcId", funcKey.func_id));
                    // The lookup result is read through SIString.TryStr and trimmed. Only an empty
                    // result leads to the insert, so any existing func_id skips its default.
                    if (SIString.TryStr(ovb).Trim() == string.Empty)
                    {
                        // Only func_id, func_name, func_udname and pos_key are set. pos_key is
                        // lowercased to match how SetFuncKey stores keys. Each insert runs on its
                        // own, so a failure part way leaves earlier defaults in place, and a rerun
                        // only adds the ones still missing.
                        _posItemHelper.ExecuteSql(sqlTwo, new SQLiteParameter("@func_id", funcKey.func_id),
                            new SQLiteParameter("@func_name", funcKey.func_name),
                            new SQLiteParameter("@func_udname", funcKey.func_udname), 
                            new SQLiteParameter("@pos_key", funcKey.pos_key.ToLower()));
                    }
                }
                // Returns true whenever it returns at all; a failure comes back as the rethrown
                // exception, never as false.
                return true;                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 初始默认值
        /// </summary>
        /// <returns></returns>
        private List<t_rm_function> GetDefaultFuncKey()
        {
            // Builds twenty default bindings in a fixed order. Each has identical func_name and
            // func_udname, and no two share a pos_key, so a freshly seeded table has no key
            // clashes. Most keys are single lower-case letters, plus "enter", "*", "/" and "+".
            List<t_rm_function> funcKeyLists = new List<t_rm_function>();
            t_rm_function keyPlu = new t_rm_function();
            keyPlu.func_id = "plu";
            keyPlu.func_name = "PLU";
            keyPlu.func_udname = "PLU";
            keyPlu.pos_key = "enter";
            funcKeyLists.Add(keyPlu);

            t_rm_function keyCan = new t_rm_function();
            keyCan.func_id = "can";
            keyCan.func_name = "删除";
            keyCan.func_udname = "删除";
            keyCan.pos_key = "u";
            funcKeyLists.Add(keyCan);

            t_rm_function keyNum = new t_rm_function();
            keyNum.func_id = "num";
            keyNum.func_name = "数量";
            keyNum.func_udname = "数量";
            keyNum.pos_key = "*";
            funcKeyLists.Add(keyNum);

            t_rm_function keyPrc = new t_rm_function();
            keyPrc.func_id = "prc";
            keyPrc.func_name = "单价";
            keyPrc.func_udname = "单价";
            keyPrc.pos_key = "w";
            funcKeyLists.Add(keyPrc);

            t_rm_function keyDct = new t_rm_function();
            keyDct.func_id = "dct";
            keyDct.func_name = "折扣";
            keyDct.func_udname = "折扣";
            keyDct.pos_key = "o";
            funcKeyLists.Add(keyDct);

            t_rm_function keyDou = new t_rm_function();
            keyDou.func_id = "dou";
            keyDou.func_name = "营业员";
            keyDou.func_udname = "营业员";
            keyDou.pos_key = "l";
            funcKeyLists.Add(keyDou);

            t_rm_function keyVip = new t_rm_function();
            keyVip.func_id = "vip";
            keyVip.func_name = "会员" ;
            keyVip.func_udname = "会员";
            keyVip.pos_key = "m";
            funcKeyLists.Add(keyVip);

            t_rm_function keyGdj = new t_rm_function();
            keyGdj.func_id = "gdj";
            keyGdj.func_name = "挂单";
            keyGdj.func_udname = "挂单";
            keyGdj.pos_key = "p";
            funcKeyLists.Add(keyGdj);

            t_rm_function keyRet = new t_rm_function();
            keyRet.func_id = "ret";
            keyRet.func_name = "退货";
            keyRet.func_udname = "退货";
            keyRet.pos_key = "a";
            funcKeyLists.Add(keyRet);

            t_rm_function keyOrd = new t_rm_function();
            keyOrd.func_id = "ord";
            keyOrd.func_name = "订货" ;
            keyOrd.func_udname = "订货";
            keyOrd.pos_key = "z";
            funcKeyLists.Add(keyOrd);

            t_rm_function keyHhj = new t_rm_function();
            keyHhj.func_id = "hhj";
            keyHhj.func_name = "换货" ;
            keyHhj.func_udname = "换货";
            keyHhj.pos_key = "h";
            funcKeyLists.Add(keyHhj);

            t_rm_function keyGiv = new t_rm_function();
            keyGiv.func_id = "giv";
            keyGiv.func_name = "赠送";
            keyGiv.func_udname = "赠送";
            keyGiv.pos_key = "s";
            funcKeyLists.Add(keyGiv);

            t_rm_function keyWgt = new t_rm_function();
            keyWgt.func_id = "wgt";
            keyWgt.func_name = "重量";
            keyWgt.func_udname = "重量";
            keyWgt.pos_key = "/";
            funcKeyLists.Add(keyWgt);

            t_rm_function keyPrilevo = new t_rm_function();
            keyPrilevo.func_id = "prilevo";
            keyPrilevo.func_name = "非交易收入" ;
            keyPrilevo.func_udname = "非交易收入";
            keyPrilevo.pos_key = "t";
            funcKeyLists.Add(keyPrilevo);

            t_rm_function keyDjf = new t_rm_function();
            keyDjf.func_id = "djf";
            keyDjf.func_name = "订金返还";
            keyDjf.func_udname = "订金返还";
            keyDjf.pos_key = "k";
            funcKeyLists.Add(keyDjf);

            t_rm_function keyDsh = new t_rm_function();
            keyDsh.func_id = "dsh";
            keyDsh.func_name = "订金收取";
            keyDsh.func_udname = "订金收取";
            keyDsh.pos_key = "d";
            funcKeyLists.Add(keyDsh);

            t_rm_function keyGsh = new t_rm_function();
            keyGsh.func_id = "gsh";
            keyGsh.func_name = "挂账回款";
            keyGsh.func_udname = "挂账回款";
            keyGsh.pos_key = "g";
            funcKeyLists.Add(keyGsh);

            t_rm_function keyKey = new t_rm_function();
            keyKey.func_id = "key";
            keyKey.func_name = "切换键盘";
            keyKey.func_udname = "切换键盘";
            keyKey.pos_key = "q";
            funcKeyLists.Add(keyKey);

            t_rm_function keyOpd = new t_rm_function();
            keyOpd.func_id = "opd";
            keyOpd.func_name = "开钱箱";
            keyOpd.func_udname = "开钱箱";
            keyOpd.pos_key = "x";
            funcKeyLists.Add(keyOpd);

            t_rm_function keyTot = new t_rm_function();
            keyTot.func_id = "tot";
            keyTot.func_name = "结算";
            keyTot.func_udname = "结算";
            keyTot.pos_key = "+";
            funcKeyLists.Add(keyTot);
            // The list is built fresh on every call, so editing the returned list does not change
            // the defaults seen by the next call.
            return funcKeyLists; 
        }

        /// <summary>
        /// 设置功能建
        /// </summary>
        /// <param name="funcKeys"></param>
        /// <returns></returns>
        public int SetFuncKey(Dictionary<string, t_rm_function> funcKeys)
        {
            // Each dictionary key is the new pos_key and its value supplies the func_id to update.
            // Because dictionary keys are unique, one call cannot give two functions the same key.
            // The WHERE has no branch_no, so every row with that func_id, in any branch, gets the
            // new key.
            string strSql = "UPDATE t_rm_function SET pos_key = @pos_key WHERE func_id = @func_id";
            int ractNum = 0;
            IDbTransaction dbTran = null;
            try
            {
                // All updates share this transaction; the command borrows its connection and
                // transaction so each ExecuteNonQuery runs inside it.
                dbTran = BeginItemTrans();
                SQLiteCommand sQLiteCommand = new SQLiteCommand();
                sQLiteCommand.Connection = dbTran.Connection as SQLiteConnection;
                sQLiteCommand.Transaction = dbTran as SQLiteTransaction;
                sQLiteCommand.CommandText = strSql;
                foreach (var funcKey in funcKeys)
                {
                    // One command is reused for every entry, so parameters are cleared first;
                    // otherwise a second @pos_key and @func_id would pile up on the next pass.
                    sQLiteCommand.Parameters.Clear();
                    sQLiteCommand.Parameters.Add(new SQLiteParameter("@pos_key", funcKey.Key.ToLower()));
                    sQLiteCommand.Parameters.Add(new SQLiteParameter("@func_id", funcKey.Value.func_id));
                    // Adds the rows each update touched, 0 when the func_id is not in the table.
                    // Example: three entries, one naming an unknown function and the others one
                    // row each, return 2 and still commit.
                    ractNum += sQLiteCommand.ExecuteNonQuery();
                }
                dbTran.Commit();
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                {
                    // A failure in any update undoes the earlier ones from this call, so the
                    // bindings change all together or not at all.
                    dbTran.Rollback();
                }
                throw ex;
            }
            return ractNum;
        }

        #endregion

        /// <summary>
        /// 获取管理员信息
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public DataTable GetOperInfo(string operId)
        {
            // Returns every column of the operator rows with this oper_id; an unknown id matches
            // no rows.
            string strSql = " select * from t_sys_operator where  oper_id = @oper_id ";
            SQLiteParameter[] parameters = { 
                                           new SQLiteParameter("@oper_id",operId)};
            return _posItemHelper.GetData(strSql, parameters);
        }

        /// <summary>
        /// 设置操作员密码
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="operPw"></param>
        public int SetOperPwd(string operId,string operPw)
        {
            // Stores operPw exactly as passed. The returned count of affected rows is 0 when no
            // operator has that oper_id.
            string strSql = " update t_sys_operator set oper_pw = @oper_pw where  oper_id = @oper_id ";
            SQLiteParameter[] parameters = { 
                                           new SQLiteParameter("@oper_id",operId),
                                           new SQLiteParameter("@oper_pw",operPw)};
            return _posItemHelper.ExecuteSql(strSql,parameters);
        }

        public DataTable GetSysGiftItemCls()
        {
            // Reads the whole t_sys_gift_item_cls table through _posItemHelper with no filter,
            // unlike the flow-based t_rm_gift_item_cls queries further down.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM t_sys_gift_item_cls");
            return _posItemHelper.GetData(strSql.ToString());
        }

        /// <summary>
        ///  判断当天提货券随机码是否存在
        /// </summary>
        /// <param name="randcode"></param>
        /// <returns></returns>
        public bool IsExistGiftRandCode(string randcode)
        {
            StringBuilder strSql = new StringBuilder();
            // Both sides are trimmed, and only rows dated on the current day count. SQLite's
            // date('now') is UTC, and InsertGiftRandcode stamps rows with datetime('now'), so both
            // sides use the same UTC day. A null randcode throws on Trim.
            strSql.Append("select rand_code from t_gift_randcode where trim(rand_code)=@rand_code and date(oper_date)=date('now')");
            DataTable dt = _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@rand_code", randcode.Trim()));
            // True needs a returned table with at least one matching row; a null table counts as
            // not found.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public int InsertGiftRandcode(List<string> lrandcode)
        {
            try
            {
                int num = 0;
                List<SqlLiteTranParm> lparm = new List<SqlLiteTranParm>();
                SqlLiteTranParm parm1 = new SqlLiteTranParm();
                // Purges old codes before inserting. The cutoff is local DateTime.Now minus seven
                // days. For example, run on day D, it deletes rows dated before D-7 and keeps D-7
                // through D, eight calendar days. The stored Oper_date comes from datetime('now'),
                // which is UTC.
                parm1.CommandText = string.Format("delete from t_gift_randcode where date(Oper_date)<date('{0}')", DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd"));
                // The purge is always the first command in the batch. An empty lrandcode still
                // yields a one-command batch that only purges.
                lparm.Add(parm1);
                foreach (string randcode in lrandcode)
                {
                    SqlLiteTranParm parm = new SqlLiteTranParm();
                    // Each code gets its own command and parameter list. Nothing here checks for
                    // duplicates; IsExistGiftRandCode is the lookup for that.
                    parm.CommandText = "insert into t_gift_randcode(Oper_date,Rand_code) values(datetime('now'),@rand_code) ";
                    parm.SqlParam = new List<SQLiteParameter>();
                    parm.SqlParam.Add(new SQLiteParameter("@rand_code", randcode));
                    lparm.Add(parm);
                }
                // The result is whatever ExecBatchSql reports for the whole batch, purge included.
                num += _posSaleHelper.ExecBatchSql(lparm);
                return num;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 保存礼券
        /// </summary>
        /// <param name="listGiftCertificate"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int SaveGiftCertificate(List<t_rm_gift_certificate> listGiftCertificate, IDbTransaction iTrans)
        {
            // Inserts each certificate with the same SQL text and a fresh parameter array per row,
            // inside the caller's transaction, and sums the affected rows; an empty list returns
            // 0. iTrans is converted with as, so a transaction of another type arrives as null.
            // This insert uses _posItemHelper, while SaveGiftBranch and SaveGiftItemcls use
            // _posSaleHelper.
            string strSql = GetGiftCertificateSql();
            int res = 0;
            foreach (t_rm_gift_certificate tm in listGiftCertificate)
            {
                res += _posItemHelper.ExecuteSql(strSql, GetGiftCertificateParamete(tm), iTrans as SQLiteTransaction);
            }
            return res;

        }
        /// <summary>
        /// t_rm_gift_certificate
        /// </summary>
        /// <returns></returns>
        public string GetGiftCertificateSql()
        {
            StringBuilder strSql = new StringBuilder();
            // Fourteen columns; each placeholder must match a parameter name in
            // GetGiftCertificateParamete, since binding is by name.
            strSql.Append("insert into t_rm_gift_certificate(giftcert_no ,gift_type ,gift_money ,oper_id ,oper_date ,status ,begin_date ,end_date ,send_branch ,flow_no ,pay_oper ,pay_date ,pay_branch ,memo ");
            strSql.Append(") values (");
            strSql.Append("@giftcert_no,@gift_type,@gift_money,@oper_id,@oper_date,@status,@begin_date,@end_date,@send_branch ,@flow_no,@pay_oper,@pay_date,@pay_branch,@memo");
            strSql.Append(") ");
            return strSql.ToString();
        }
        /// <summary>
        /// t_rm_gift_certificate
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetGiftCertificateParamete(t_rm_gift_certificate model)
        {
            // Parameters are declared with DbType and size, then filled by index below. The array
            // order must stay in step with those spa[...] assignments, running from spa[0]
            // giftcert_no to spa[13] memo.
            SQLiteParameter[] spa = new SQLiteParameter[]{
					new SQLiteParameter("@giftcert_no",System.Data.DbType.String,20),
					new SQLiteParameter("@gift_type",System.Data.DbType.String,1),
					new SQLiteParameter("@gift_money",System.Data.DbType.Decimal,9),
					new SQLiteParameter("@oper_id",System.Data.DbType.String,6),
					new SQLiteParameter("@oper_date",System.Data.DbType.DateTime),
					new SQLiteParameter("@status",System.Data.DbType.String,1),
					new SQLiteParameter("@begin_date",System.Data.DbType.DateTime),
					new SQLiteParameter("@end_date",System.Data.DbType.DateTime),
					new SQLiteParameter("@send_branch",System.Data.DbType.String,6),
					new SQLiteParameter("@flow_no",System.Data.DbType.String,18),
					new SQLiteParameter("@pay_oper",System.Data.DbType.String,6),
					new SQLiteParameter("@pay_date",System.Data.DbType.DateTime),
					new SQLiteParameter("@pay_branch",System.Data.DbType.String,6),
					new SQLiteParameter("@memo",System.Data.DbType.String,255)};
            // Each null field is sent as DBNull.Value, the ADO.NET value for SQL NULL, so missing
            // model fields are stored as NULL.
            if (model.giftcert_no == null)
            {
                spa[0].Value = DBNull.Value;
            }
            else
            {
                spa[0].Value = model.giftcert_no;
            }
            if (model.gift_type == null)
            {
                spa[1].Value = DBNull.Value;
            }
            else
            {
                spa[1].Value = model.gift_type;
            }
            if (model.gift_money == null)
            {
                spa[2].Value = DBNull.Value;
            }
            else
            {
                spa[2].Value = model.gift_money;
            }
            if (model.oper_id == null)
            {
                spa[3].Value = DBNull.Value;
            }
            else
            {
                spa[3].Value = model.oper_id;
            }
            if (model.oper_date == null)
            {
                spa[4].Value = DBNull.Value;
            }
            else
            {
                spa[4].Value = model.oper_date;
            }
            if (model.status == null)
            {
                spa[5].Value = DBNull.Value;
            }
            else
            {
                spa[5].Value = model.status;
            }
            if (model.begin_date == null)
            {
                spa[6].Value = DBNull.Value;
            }
            else
            {
                spa[6].Value = model.begin_date;
            }
            if (model.end_date == null)
            {
                spa[7].Value = DBNull.Value;
            }
            else
            {
                spa[7].Value = model.end_date;
            }
            if (model.send_branch == null)
            {
                spa[8].Value = DBNull.Value;
            }
            else
            {
                spa[8].Value = model.send_branch;
            }
            if (model.flow_no == null)
            {
                spa[9].Value = DBNull.Value;
            }
            else
            {
                spa[9].Value = model.flow_no;
            }
            if (model.pay_oper == null)
            {
                spa[10].Value = DBNull.Value;
            }
            else
            {
                spa[10].Value = model.pay_oper;
            }
            if (model.pay_date == null)
            {
                spa[11].Value = DBNull.Value;
            }
            else
            {
                spa[11].Value = model.pay_date;
            }
            if (model.pay_branch == null)
            {
                spa[12].Value = DBNull.Value;
            }
            else
            {
                spa[12].Value = model.pay_branch;
            }
            if (model.memo == null)
            {
                spa[13].Value = DBNull.Value;
            }
            else
            {
                spa[13].Value = model.memo;
            }
            return spa;
        }

        /// <summary>
        /// 保存领用商品分店
        /// </summary>
        /// <param name="listGiftBranch"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int SaveGiftBranch(List<t_rm_gift_branch> listGiftBranch, IDbTransaction iTrans)
        {
            // Same pattern as SaveGiftCertificate: one insert per t_rm_gift_branch model under the
            // caller's transaction, with summed row counts.
            string strSql = GetGiftBranchSql();
            int res = 0;
            foreach (t_rm_gift_branch tm in listGiftBranch)
            {
                res += _posSaleHelper.ExecuteSql(strSql, GetGiftBranchParamete(tm), iTrans as SQLiteTransaction);
            }
            return res;
        }
        /// <summary>
        /// t_rm_gift_branch
        /// </summary>
        /// <returns></returns>
        public string GetGiftBranchSql()
        {
            StringBuilder strSql = new StringBuilder();
            // Four columns, filled by name from the parameters built in GetGiftBranchParamete.
            strSql.Append("insert into t_rm_gift_branch(");
            strSql.Append("Gift_no,Gift_flow,Gift_branch,Use_branch)");
            strSql.Append(" values (");
            strSql.Append("@Gift_no ,@Gift_flow,@Gift_branch,@Use_branch)");
            return strSql.ToString();
        }
        /// <summary>
        /// t_rm_gift_branch
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetGiftBranchParamete(t_rm_gift_branch model)
        {
            // Index order fixes the mapping used below: spp[0] Gift_no, spp[1] Gift_flow, spp[2]
            // Gift_branch, spp[3] Use_branch. Null fields become DBNull.Value.
            SQLiteParameter[] spp = new SQLiteParameter[]{
					new SQLiteParameter("@Gift_no",System.Data.DbType.String,20),
					new SQLiteParameter("@Gift_flow",System.Data.DbType.String,20),
					new SQLiteParameter("@Gift_branch",System.Data.DbType.String,6),
					new SQLiteParameter("@Use_branch",System.Data.DbType.String,6)};
            if (model.Gift_no == null)
            {
                spp[0].Value = DBNull.Value;
            }
            else
            {
                spp[0].Value = model.Gift_no;
            }
            if (model.Gift_flow == null)
            {
                spp[1].Value = DBNull.Value;
            }
            else
            {
                spp[1].Value = model.Gift_flow;
            }
            if (model.Gift_branch == null)
            {
                spp[2].Value = DBNull.Value;
            }
            else
            {
                spp[2].Value = model.Gift_branch;
            }
            if (model.Use_branch == null)
            {
                spp[3].Value = DBNull.Value;
            }
            else
            {
                spp[3].Value = model.Use_branch;
            }
            return spp;
        }
        /// <summary>
        /// 保存领用商品大类
        /// </summary>
        /// <param name="listGiftItemcls"></param>
        /// <param name="iTrans"></param>
        /// <returns></returns>
        public int SaveGiftItemcls(List<t_rm_gift_item_cls> listGiftItemcls, IDbTransaction iTrans)
        {
            // Same pattern again, for t_rm_gift_item_cls rows, summed row counts, caller's
            // transaction.
            string strSql = GetGiftItemclsSql();
            int res = 0;
            foreach (t_rm_gift_item_cls tm in listGiftItemcls)
            {
                res += _posSaleHelper.ExecuteSql(strSql, GetGiftItemclsParamete(tm), iTrans as SQLiteTransaction);
            }
            return res;
        }
        /// <summary>
        /// t_rm_gift_item_cls
        /// </summary>
        /// <returns></returns>
        public string GetGiftItemclsSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_gift_item_cls(");
            strSql.Append("Gift_no,Gift_flow,Gift_branch,Item_clsno)");
            strSql.Append(" values (");
            strSql.Append("@Gift_no ,@Gift_flow,@Gift_branch,@Item_clsno)");
            return strSql.ToString();
        }
        /// <summary>
        /// t_rm_gift_item_cls
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetGiftItemclsParamete(t_rm_gift_item_cls model)
        {
            // Index order fixes the mapping used below: spp[0] Gift_no, spp[1] Gift_flow, spp[2]
            // Gift_branch, spp[3] Item_clsno. Null fields become DBNull.Value.
            SQLiteParameter[] spp = new SQLiteParameter[]{
					new SQLiteParameter("@Gift_no",System.Data.DbType.String,20),
					new SQLiteParameter("@Gift_flow",System.Data.DbType.String,20),
					new SQLiteParameter("@Gift_branch",System.Data.DbType.String,6),
					new SQLiteParameter("@Item_clsno",System.Data.DbType.String,20)};
            if (model.Gift_no == null)
            {
                spp[0].Value = DBNull.Value;
            }
            else
            {
                spp[0].Value = model.Gift_no;
            }
            if (model.Gift_flow == null)
            {
                spp[1].Value = DBNull.Value;
            }
            else
            {
                spp[1].Value = model.Gift_flow;
            }
            if (model.Gift_branch == null)
            {
                spp[2].Value = DBNull.Value;
            }
            else
            {
                spp[2].Value = model.Gift_branch;
            }
            if (model.Item_clsno == null)
            {
                spp[3].Value = DBNull.Value;
            }
            else
            {
                spp[3].Value = model.Item_clsno;
            }
            return spp;
        }
        /// <summary>
        /// 判断礼券是否按已使用(非离线)
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public bool IsExistGiftCert(string flow_no)
        {
            StringBuilder strSql = new StringBuilder();
            // True only when this flow has at least one t_rm_gift_branch row and at least one
            // t_rm_gift_item_cls row. A flow present in just one of the tables gives false. The
            // input is trimmed but the stored Gift_flow is compared as stored.
            strSql.Append(" SELECT  a.Gift_no,a.Gift_flow FROM t_rm_gift_branch a,t_rm_gift_item_cls b WHERE a.Gift_flow=b.Gift_flow AND a.Gift_flow=@flow_no ");
            DataTable dt = _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@flow_no", flow_no.Trim()));
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 查询礼券信息
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable GetGiftCert(string flow_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Certificates are found by gift number, not by their own flow_no column. giftcert_no
            // must appear as Gift_no on a branch row of this flow that also has item-class rows.
            // IN returns each certificate once. For example, a flow with 2 branches and 3 classes
            // joins to 6 pairs but still yields one certificate row.
            strSql.Append(@"  SELECT  *
                                    FROM    t_rm_gift_certificate
                                    WHERE   giftcert_no IN ( SELECT a.Gift_no
                                                         FROM   t_rm_gift_branch a ,
                                                                t_rm_gift_item_cls b
                                                         WHERE  a.Gift_flow = b.Gift_flow
                                                                AND a.Gift_flow = @flow_no ) ");
            // flow_no is trimmed before binding; a null flow_no throws on Trim.
            DataTable dt = _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@flow_no", flow_no.Trim()));
            return dt;
        }
        /// <summary>
        /// 查询领用商品分店(礼券要直接查询，提货券要加限定条件)
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable GetGiftBranch(string flow_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike IsExistGiftCert and GetGiftCert, this reads its table alone, so it returns
            // rows even when the flow has no item-class rows.
            strSql.Append(" SELECT * FROM t_rm_gift_branch WHERE Gift_flow = @flow_no ");
            DataTable dt = _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@flow_no", flow_no.Trim()));
            return dt;
        }
        /// <summary>
        /// 查询领用商品大类(礼券要直接查询，提货券要加限定条件)
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable GetGiftItemCls(string flow_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Likewise reads only t_rm_gift_item_cls, so rows come back even when the flow has no
            // branch rows.
            strSql.Append(" SELECT * FROM t_rm_gift_item_cls WHERE Gift_flow = @flow_no ");
            DataTable dt = _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@flow_no", flow_no.Trim()));
            return dt;
        }
        /// <summary>
        /// 根据礼券编码获取删除所需数据
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="tableType"></param>
        /// <returns></returns>
        public DataTable GetCertiDataByGiftNo(string giftNo, string tableType) 
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // tableType picks one of three tables by exact, case-sensitive match, and each is
                // filtered by gift number, not flow number. Any other value leaves strSql empty,
                // and that empty text is what GetData receives.
                switch (tableType)
                {
                    case "giftCerti"://删除礼券主表
                        strSql.Append("select * from t_rm_gift_certificate where giftcert_no=@giftNo");
                        break;
                    case "giftBranch"://删除领用分店表
                        strSql.Append("select * from t_rm_gift_branch where Gift_no=@giftNo");
                        break;
                    case "giftItemcls"://删除领用商品大类表
                        strSql.Append("select * from t_rm_gift_item_cls where Gift_no=@giftNo");
                        break;
                }
                try
                {
                    return _posSaleHelper.GetData(strSql.ToString(), new SQLiteParameter("@giftNo", giftNo));
                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 删除本地数据
        /// </summary>
        /// <param name="giftNo"></param>
        public void DeleteLocalData(string giftNo)
        {
            // Builds three deletes keyed by gift number and hands them to ExecBatchSql as one
            // batch, in the order certificate, branches, item classes. A giftNo with no rows
            // deletes nothing.
            List<SqlLiteTranParm> lparm = new List<SqlLiteTranParm>();
            SqlLiteTranParm parm = new SqlLiteTranParm();
            parm.CommandText = "delete from t_rm_gift_certificate where giftcert_no=@giftNo ";
            parm.SqlParam = new List<SQLiteParameter>();
            parm.SqlParam.Add(new SQLiteParameter("@giftNo", giftNo));
            lparm.Add(parm);

            SqlLiteTranParm parm1 = new SqlLiteTranParm();
            parm1.CommandText = "delete from t_rm_gift_branch where Gift_no=@giftNo ";
            parm1.SqlParam = new List<SQLiteParameter>();
            parm1.SqlParam.Add(new SQLiteParameter("@giftNo", giftNo));
            lparm.Add(parm1);

            SqlLiteTranParm parm2 = new SqlLiteTranParm();
            parm2.CommandText = "delete from t_rm_gift_item_cls where Gift_no=@giftNo ";
            parm2.SqlParam = new List<SQLiteParameter>();
            parm2.SqlParam.Add(new SQLiteParameter("@giftNo", giftNo));
            lparm.Add(parm2);

            // The batch result is discarded, so callers cannot tell from this method how many rows
            // were removed.
            _posSaleHelper.ExecBatchSql(lparm);
        }
    }
}
