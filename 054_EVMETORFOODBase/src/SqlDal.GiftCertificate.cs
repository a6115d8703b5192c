/*
 * Reads and writes gift certificate (coupon) data on SQL Server: the certificates, the branches
 * and item classes each certificate may be used with, a mobile payment log row, base codes and
 * downloadable online orders. Each insert is built from a pair of methods, one producing INSERT
 * text with a numeric suffix on every placeholder and one producing the matching SqlParameter
 * array. The caller must pass the same index to both so the names line up. Writes either run at
 * once through DBHelper or are appended as PosSqlClass entries to a caller-owned list that is
 * executed later. Lookups return DataTables or a yes/no answer.
 */
using System;
using SqlServerParam = EVMETOR.ElectronicScale.SqlServerParam;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using System.Data.SQLite;

namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {
        #region 储值卡往来账记录表
        /// <summary>
        /// Builds, without running it, one insert into t_rm_mobile_paylog from a DataRow that must
        /// contain every column read below; a missing column makes the DataRow indexer throw.
        /// Values are assigned by list position, 0 to 8, right after each Add, so inserting or
        /// reordering an Add shifts every later index onto the wrong parameter.
        /// </summary>
        private SqlServerParam GetPayLogParam(DataRow dr)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_mobile_paylog(pay_way,flow_no,oper_date,m_flow_no,success,memo,com_flag,branch_no,pay_amount");
            strSql.Append(") values (");
            strSql.Append("@pay_way,@flow_no,@oper_date,@m_flow_no,@success,@memo,@com_flag,@branch_no,@pay_amount");
            strSql.Append(") ");
            SqlServerParam param = new SqlServerParam();
            param.CommandText = strSql.ToString();
            param.IsStore = false;
            param.SqlParam = new List<SqlParameter>();
            //赋值
            param.SqlParam.Add(new SqlParameter("@pay_way", SqlDbType.VarChar, 10)); param.SqlParam[0].SqlValue = SIString.TryStr(dr["pay_way"]);
            param.SqlParam.Add(new SqlParameter("@flow_no", SqlDbType.VarChar, 50)); param.SqlParam[1].SqlValue = SIString.TryStr(dr["flow_no"]);
            // When oper_date cannot be read as a date, the current local time is stored in its
            // place.
            param.SqlParam.Add(new SqlParameter("@oper_date", SqlDbType.DateTime)); param.SqlParam[2].SqlValue = SIString.TryDateTime(dr["oper_date"], DateTime.Now);
            param.SqlParam.Add(new SqlParameter("@m_flow_no", SqlDbType.VarChar, 50)); param.SqlParam[3].SqlValue = SIString.TryStr(dr["m_flow_no"]);
            param.SqlParam.Add(new SqlParameter("@success", SqlDbType.VarChar, 1)); param.SqlParam[4].SqlValue = SIString.TryStr(dr["success"]);
            param.SqlParam.Add(new SqlParameter("@memo", SqlDbType.VarChar, 255)); param.SqlParam[5].SqlValue = SIString.TryStr(dr["memo"]);
            // com_flag does not come from the row; every log row built here gets "1".
            param.SqlParam.Add(new SqlParameter("@com_flag", SqlDbType.VarChar, 255)); param.SqlParam[6].SqlValue = "1";
            param.SqlParam.Add(new SqlParameter("@branch_no", SqlDbType.VarChar, 6)); param.SqlParam[7].SqlValue = SIString.TryStr(dr["branch_no"]);
            param.SqlParam.Add(new SqlParameter("@pay_amount", SqlDbType.Decimal)); param.SqlParam[8].SqlValue = SIString.TryDec(dr["pay_amount"]);
            return param;
        }
        #endregion

        #region t_rm_gift_certificate 礼券表

        /// <summary>
        /// Returns only certificates with status '1' whose validity window contains today. Style
        /// 121 turns a datetime into 'yyyy-mm-dd hh:mi:ss.mmm', and char(10) cuts that to the date
        /// part, so the times are ignored and both end days count. A certificate whose end_date is
        /// today at 00:00 still matches all day.
        /// </summary>
        public DataTable GetCertificate(string giftNo)
        {
            string sql = @"SELECT * FROM t_rm_gift_certificate WHERE giftcert_no = @giftcert_no
                              and status = '1' 
                              and (convert(char(10),getdate(),121) 
                              between convert(char(10),begin_date,121) and convert(char(10),end_date,121))";
            return DBHelper.GetData(sql, new SqlParameter("@giftcert_no", giftNo));
        }

        /// <summary>
        /// Marks a certificate as used (status '2') and records the sale flow number, the operator,
        /// the branch and the server's current time as pay_date. The statement runs at once inside
        /// the given transaction, and the method returns the value DBHelper.ExecuteSql returns. The
        /// WHERE clause matches on the certificate number alone.
        /// </summary>
        public int UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, IDbTransaction itrans)
        {
            string sql = "update t_rm_gift_certificate set flow_no = @flow_no,pay_oper = @pay_oper,pay_date =getdate(),pay_branch=@pay_branch, status = '2' WHERE giftcert_no = @giftcert_no ";
            return DBHelper.ExecuteSql(sql, new SqlParameter[]{
                new SqlParameter("@giftcert_no",giftNo),
                new SqlParameter("@flow_no",flowNo),
                new SqlParameter("@pay_oper",operId),
                new SqlParameter("@pay_branch",branchNo)},itrans);
        }

        /// <summary>
        /// 更新优惠券
        /// </summary>
        /// <param name="giftNo">优惠券号码 </param>
        /// <param name="flowNo">流水号,优惠券销售时返回的流水号</param>
        /// <param name="operId"> 操作员,销售小票的售货员</param>
        /// <param name="branchNo">网点,用券的地址</param>
        /// <param name="posSqlList">添加到事物的队列里的内容</param>
        /// <returns></returns>
        public int UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, List<PosSqlClass> posSqlList)
        {
            // Same statement as the transaction overload, but nothing is executed here. The
            // command is only queued, and the caller must run posSqlList later, usually together
            // with the sale it belongs to.
            string sql = "update t_rm_gift_certificate set flow_no = @flow_no,pay_oper = @pay_oper,pay_date =getdate(),pay_branch=@pay_branch, status = '2' WHERE giftcert_no = @giftcert_no ";
            SqlParameter[] spList ={ new SqlParameter("@giftcert_no",giftNo),
                                     new SqlParameter("@flow_no",flowNo),
                                     new SqlParameter("@pay_oper",operId),
                                     new SqlParameter("@pay_branch",branchNo)};

            PosSqlClass newPosClass = new PosSqlClass();
            newPosClass.Sql = sql;
            newPosClass.paramDetail = new List<SqlParameter>(spList);
            posSqlList.Add(newPosClass);

            // The fixed 1 only confirms that one command was queued; it does not mean any row was
            // updated.
            return 1;
        }
        #endregion

        #region t_sys_gift_item_cls 优惠券适应商品类表

        public DataTable GetSysGiftItemCls()
        {
            string sql = "SELECT * FROM t_sys_gift_item_cls";
            return DBHelper.GetData(sql);
        }
        #endregion

        #region t_rm_gift_certificate 礼券表-通用方法

        /// <summary>
        /// Turns each model into one suffixed INSERT and packs many inserts into a single
        /// PosSqlClass command. With 14 parameters per certificate, 107 rows give 1498 parameters,
        /// so the 108th row (1512) closes a batch. That keeps each batch under SQL Server's limit
        /// of 2100 parameters per command. index is never reset between batches, so names stay
        /// unique across the whole call; the second batch starts at _109. An empty list queues
        /// nothing.
        /// </summary>
        public int SaveGiftCertificate(List<t_rm_gift_certificate> listGiftCertificate, List<PosSqlClass> posSqlList)
        {
            string sql = string.Empty;
            List<SqlParameter> paramList = new List<SqlParameter>();

            int index = 1;
            int nparam = 0;
            foreach (t_rm_gift_certificate model in listGiftCertificate)
            {
                // The CRLF separates the statements so that one command text can carry many
                // inserts.
                sql += GetGiftCertificateSql(index) + "\r\n";
                foreach (SqlParameter param in GetGiftCertificateParamete(model, index))
                {
                    paramList.Add(param);
                    nparam++;
                }
                index++;

                // This check runs only after a whole row has been added, so a batch can exceed
                // 1500 by less than one row's parameter count but never splits a row's parameters
                // across commands.
                if (nparam >= 1500)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    // The batch takes ownership of paramList; a new list is created below instead
                    // of clearing this one, because clearing would empty the queued batch.
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);

                    sql = string.Empty;
                    paramList = new List<SqlParameter>();
                    nparam = 0;
                }
            }
            try
            {
                // Queues whatever is left after the loop. An empty sql string means the last row
                // closed a full batch or the input list was empty.
                if (sql != string.Empty)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            // index starts at 1 and goes up once per model, so the result is the row count plus
            // one: 3 certificates return 4, and an empty list returns 1.
            return index;
        }

        public string GetGiftCertificateSql(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_gift_certificate(giftcert_no ,gift_type ,gift_money ,oper_id ,oper_date ,status ,begin_date ,end_date ,send_branch ,flow_no ,pay_oper ,pay_date ,pay_branch ,memo ");
            strSql.Append(") values (");
            strSql.Append("@giftcert_no{0} ,@gift_type{0} ,@gift_money{0} ,@oper_id{0} ,@oper_date{0} ,@status{0} ,@begin_date{0} ,@end_date{0} ,@send_branch{0} ,@flow_no{0} ,@pay_oper{0} ,@pay_date{0} ,@pay_branch{0} ,@memo{0} ");
            strSql.Append(") ");
            return string.Format(strSql.ToString(), "_" + index);
        }

        /// <summary>
        /// Returns the 14 parameters for one certificate insert, named with the same "_" + index
        /// suffix as GetGiftCertificateSql. When isDr is true the values come from dr and model is
        /// ignored, so model may be null. Otherwise they come from model and dr is ignored. Each
        /// position below is tied to one column, and the assignments reference it by number.
        /// </summary>
        public SqlParameter[] GetGiftCertificateParamete(t_rm_gift_certificate model, int index, DataRow dr = null, bool isDr = false)
        {
            SqlParameter[] spList ={
			            new SqlParameter("@giftcert_no_" + index,SqlDbType.Char,20) ,            
                        new SqlParameter("@gift_type_" + index,SqlDbType.Char,2) ,            
                        new SqlParameter("@gift_money_" + index,SqlDbType.Decimal,9) ,            
                        new SqlParameter("@oper_id_" + index,SqlDbType.Char,6) ,            
                        new SqlParameter("@oper_date_" + index,SqlDbType.DateTime) ,            
                        new SqlParameter("@status_" + index,SqlDbType.Char,1) ,            
                        new SqlParameter("@begin_date_" + index,SqlDbType.DateTime) ,            
                        new SqlParameter("@end_date_" + index,SqlDbType.DateTime) ,            
                        new SqlParameter("@send_branch_" + index,SqlDbType.Char,6) ,            
                        new SqlParameter("@flow_no_" + index,SqlDbType.Char,18) ,            
                        new SqlParameter("@pay_oper_" + index,SqlDbType.Char,6) ,            
                        new SqlParameter("@pay_date_" + index,SqlDbType.DateTime) ,            
                        new SqlParameter("@pay_branch_" + index,SqlDbType.Char,6) ,            
                        new SqlParameter("@memo_" + index,SqlDbType.VarChar,255)             
              
              
};
            // From a DataRow, string columns go through SIString.TryStr and are never set to
            // DBNull here. From the model, a null property becomes DBNull.Value so that the column
            // is stored as NULL.
            if (isDr)
            {
                spList[0].Value = SIString.TryStr(dr["giftcert_no"]);
            }
            else
            {
                if (model.giftcert_no == null)
                    spList[0].Value = DBNull.Value;
                else
                    spList[0].Value = model.giftcert_no;
            }
            if (isDr)
            {
                spList[1].Value = SIString.TryStr(dr["gift_type"]);
            }
            else
            {
                if (model.gift_type == null)
                    spList[1].Value = DBNull.Value;
                else
                    spList[1].Value = model.gift_type;
            }
            if (isDr)
            {
                // From a row, the amount passes through SIString.TryDec; from the model, a null
                // gift_money is sent as NULL.
                spList[2].Value = SIString.TryDec(dr["gift_money"]);
            }
            else
            {
                if (model.gift_money == null)
                    spList[2].Value = DBNull.Value;
                else
                    spList[2].Value = model.gift_money;
            }
            if (isDr)
            {
                spList[3].Value = SIString.TryStr(dr["oper_id"]);
            }
            else
            {
                if (model.oper_id == null)
                    spList[3].Value = DBNull.Value;
                else
                    spList[3].Value = model.oper_id;
            }
            if (isDr)
            {
                // TryDateTime with no default can give null, and the cast to object lets ?? fall
                // back to DBNull, storing NULL when the value is not a date. The same pattern is
                // used for begin_date, end_date and pay_date.
                spList[4].Value = SIString.TryDateTime(dr["oper_date"]) ?? (DBNull.Value as object);
            }
            else
            {
                if (model.oper_date == null)
                    spList[4].Value = DBNull.Value;
                else
                    spList[4].Value = model.oper_date;
            }
            if (isDr)
            {
                spList[5].Value = SIString.TryStr(dr["status"]);
            }
            else
            {
                if (model.status == null)
                    spList[5].Value = DBNull.Value;
                else
                    spList[5].Value = model.status;
            }
            if (isDr)
            {
                // begin_date and end_date feed the validity window that GetCertificate compares
                // with today.
                spList[6].Value = SIString.TryDateTime(dr["begin_date"]) ?? (DBNull.Value as object);
            }
            else
            {
                if (model.begin_date == null)
                    spList[6].Value = DBNull.Value;
                else
                    spList[6].Value = model.begin_date;
            }
            if (isDr)
            {
                spList[7].Value = SIString.TryDateTime(dr["end_date"]) ?? (DBNull.Value as object);
            }
            else
            {
                if (model.end_date == null)
                    spList[7].Value = DBNull.Value;
                else
                    spList[7].Value = model.end_date;
            }
            if (isDr)
            {
                spList[8].Value = SIString.TryStr(dr["send_branch"]);
            }
            else
            {
                if (model.send_branch == null)
                    spList[8].Value = DBNull.Value;
                else
                    spList[8].Value = model.send_branch;
            }
            if (isDr)
            {
                spList[9].Value = SIString.TryStr(dr["flow_no"]);
            }
            else
            {
                if (model.flow_no == null)
                    spList[9].Value = DBNull.Value;
                else
                    spList[9].Value = model.flow_no;
            }
            if (isDr)
            {
                spList[10].Value = SIString.TryStr(dr["pay_oper"]);
            }
            else
            {
                if (model.pay_oper == null)
                    spList[10].Value = DBNull.Value;
                else
                    spList[10].Value = model.pay_oper;
            }
            if (isDr)
            {
                // pay_date, pay_oper and pay_branch are the columns UpdateCertificate later fills
                // when the certificate is used; an insert can still carry values for them.
                spList[11].Value = SIString.TryDateTime(dr["pay_date"]) ?? (DBNull.Value as object);
            }
            else
            {
                if (model.pay_date == null)
                    spList[11].Value = DBNull.Value;
                else
                    spList[11].Value = model.pay_date;
            }
            if (isDr)
            {
                spList[12].Value = SIString.TryStr(dr["pay_branch"]);
            }
            else
            {
                if (model.pay_branch == null)
                    spList[12].Value = DBNull.Value;
                else
                    spList[12].Value = model.pay_branch;
            }
            if (isDr)
            {
                spList[13].Value = SIString.TryStr(dr["memo"]);
            }
            else
            {
                if (model.memo == null)
                    spList[13].Value = DBNull.Value;
                else
                    spList[13].Value = model.memo;
            }
            return spList;
        }
        #endregion

        #region t_rm_gift_branch 优惠券适应网点表-通用方法

        /// <summary>
        /// Same batching as SaveGiftCertificate, but each branch row has 4 parameters. Exactly 375
        /// rows reach 1500 and close a batch, and any later rows start a new command. The return
        /// value is the row count plus one.
        /// </summary>
        public int SaveGiftBranch(List<t_rm_gift_branch> listGiftBranch, List<PosSqlClass> posSqlList)
        {
            string sql = string.Empty;
            List<SqlParameter> paramList = new List<SqlParameter>();

            int index = 1;
            int nparam = 0;
            foreach (t_rm_gift_branch model in listGiftBranch)
            {
                // The command text grows by one INSERT per row until the parameter threshold
                // queues it.
                sql += GetGiftBranchSql(index) + "\r\n";
                foreach (SqlParameter param in GetGiftBranchParamete(model, index))
                {
                    paramList.Add(param);
                    nparam++;
                }
                index++;

                if (nparam >= 1500)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);

                    sql = string.Empty;
                    paramList = new List<SqlParameter>();
                    nparam = 0;
                }
            }
            try
            {
                // Queues the rows left over after the last full batch; nothing is added when there
                // were none.
                if (sql != string.Empty)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return index;
        }

        public string GetGiftBranchSql(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_gift_branch(");
            strSql.Append("Gift_no,Gift_flow,Gift_branch,Use_branch)");
            strSql.Append(" values (");
            strSql.Append("@Gift_no{0} ,@Gift_flow{0},@Gift_branch{0},@Use_branch{0})");
            return string.Format(strSql.ToString(), "_" + index);
        }

        /// <summary>
        /// Returns the four branch-row parameters in column order. As with certificates, isDr
        /// selects the DataRow (model unused) or the model (null properties become DBNull).
        /// </summary>
        public SqlParameter[] GetGiftBranchParamete(t_rm_gift_branch model, int index, DataRow dr = null, bool isDr = false)
        {
            SqlParameter[] spList ={                        
			            new SqlParameter("@Gift_no_" + index,SqlDbType.VarChar,20)  ,            
                        new SqlParameter("@Gift_flow_" + index,SqlDbType.VarChar,20)  ,            
                        new SqlParameter("@Gift_branch_" + index,SqlDbType.VarChar,6)   ,            
                        new SqlParameter("@Use_branch_" + index,SqlDbType.VarChar,6)               
              
              
};
            if (isDr)
            {
                // Only the model path can produce NULL; row values always pass through
                // SIString.TryStr.
                spList[0].Value = SIString.TryStr(dr["Gift_no"]);
            }
            else
            {
                if (model.Gift_no == null)
                    spList[0].Value = DBNull.Value;
                else
                    spList[0].Value = model.Gift_no;
            }
            if (isDr)
            {
                spList[1].Value = SIString.TryStr(dr["Gift_flow"]);
            }
            else
            {
                if (model.Gift_flow == null)
                    spList[1].Value = DBNull.Value;
                else
                    spList[1].Value = model.Gift_flow;
            }
            if (isDr)
            {
                spList[2].Value = SIString.TryStr(dr["Gift_branch"]); ;
            }
            else
            {
                if (model.Gift_branch == null)
                    spList[2].Value = DBNull.Value;
                else
                    spList[2].Value = model.Gift_branch;
            }
            if (isDr)
            {
                // Use_branch is the column IsExistGiftBranch compares with 'ALL', an empty string
                // or the branch being checked.
                spList[3].Value = SIString.TryStr(dr["Use_branch"]);
            }
            else
            {
                if (model.Use_branch == null)
                    spList[3].Value = DBNull.Value;
                else
                    spList[3].Value = model.Use_branch;
            }
            return spList;
        }
        #endregion

        #region t_rm_gift_item_cls 优惠券适应商品类表-通用方法

        /// <summary>
        /// Same batching as SaveGiftBranch: 4 parameters per row, a batch queued every 375 rows,
        /// and a return value of count plus one.
        /// </summary>
        public int SaveGiftItemcls(List<t_rm_gift_item_cls> listGiftItemcls, List<PosSqlClass> posSqlList)
        {
            string sql = string.Empty;
            List<SqlParameter> paramList = new List<SqlParameter>();

            int index = 1;
            int nparam = 0;
            foreach (t_rm_gift_item_cls model in listGiftItemcls)
            {
                // One suffixed INSERT per item-class row is appended to the current batch text.
                sql += GetGiftItemclsSql(index) + "\r\n";
                foreach (SqlParameter param in GetGiftItemclsParamete(model, index))
                {
                    paramList.Add(param);
                    nparam++;
                }
                index++;

                if (nparam >= 1500)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);

                    sql = string.Empty;
                    paramList = new List<SqlParameter>();
                    nparam = 0;
                }
            }
            try
            {
                // Queues the leftover partial batch, if any rows remain after the loop.
                if (sql != string.Empty)
                {
                    PosSqlClass userPosSqlClass = new PosSqlClass();
                    userPosSqlClass.Sql = sql;
                    userPosSqlClass.paramDetail = paramList;
                    posSqlList.Add(userPosSqlClass);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return index;
        }

        /// <summary>
        /// Suffixes the placeholders with "_" + index; the names must match GetGiftItemclsParamete
        /// for the same index.
        /// </summary>
        public string GetGiftItemclsSql(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_gift_item_cls(");
            strSql.Append("Gift_no,Gift_flow,Gift_branch,Item_clsno)");
            strSql.Append(" values (");
            strSql.Append("@Gift_no{0} ,@Gift_flow{0},@Gift_branch{0},@Item_clsno{0})");
            return string.Format(strSql.ToString(), "_" + index);
        }

        /// <summary>
        /// Returns the four item-class parameters in column order, read from dr when isDr is true
        /// and otherwise from model, with null model properties sent as NULL.
        /// </summary>
        public SqlParameter[] GetGiftItemclsParamete(t_rm_gift_item_cls model, int index, DataRow dr = null, bool isDr = false)
        {
            SqlParameter[] spList ={                        
			            new SqlParameter("@Gift_no_" + index,SqlDbType.VarChar,20) ,            
                        new SqlParameter("@Gift_flow_" + index,SqlDbType.VarChar,20) ,            
                        new SqlParameter("@Gift_branch_" + index,SqlDbType.VarChar,6)  ,            
                        new SqlParameter("@Item_clsno_" + index,SqlDbType.VarChar,20)              
              
              
};
            if (isDr)
            {
                spList[0].Value = SIString.TryStr(dr["Gift_no"]);
            }
            else
            {
                if (model.Gift_no == null)
                    spList[0].Value = DBNull.Value;
                else
                    spList[0].Value = model.Gift_no;
            }
            if (isDr)
            {
                spList[1].Value = SIString.TryStr(dr["Gift_flow"]);
            }
            else
            {
                if (model.Gift_flow == null)
                    spList[1].Value = DBNull.Value;
                else
                    spList[1].Value = model.Gift_flow;
            }
            if (isDr)
            {
                spList[2].Value = SIString.TryStr(dr["Gift_branch"]);
            }
            else
            {
                if (model.Gift_branch == null)
                    spList[2].Value = DBNull.Value;
                else
                    spList[2].Value = model.Gift_branch;
            }
            if (isDr)
            {
                // Item_clsno is the column IsExistGiftItemCls compares with 'ALL', an empty string
                // or the class codes of the sale.
                spList[3].Value = SIString.TryStr(dr["Item_clsno"]);
            }
            else
            {
                if (model.Item_clsno == null)
                    spList[3].Value = DBNull.Value;
                else
                    spList[3].Value = model.Item_clsno;
            }
            return spList;
        }
        #endregion

        /// <summary>
        /// 判断优惠券是否允许该网点用
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="useBranch"></param>
        /// <returns></returns>
        public bool IsExistGiftBranch(string giftNo, string useBranch)
        {
            // A gift is allowed at a branch when it has a branch row whose Use_branch is 'ALL', is
            // empty or equals the given branch.
            string sql = "SELECT TOP 1 * FROM t_rm_gift_branch WHERE Gift_no=@giftNo AND (Use_branch='ALL' OR Use_branch='' OR Use_branch=@useBranch)";
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@giftNo",giftNo),
                new SqlParameter("@useBranch",useBranch)
            };
            object c = DBHelper.GetSingle(sql,sps);
            // The answer is true only when SIString.TryInt turns the single value returned by
            // DBHelper.GetSingle into a number above zero.
            return SIString.TryInt(c) > 0;
        }

        /// <summary>
        /// 判断优惠券是否允许该类别商品
        /// </summary>
        /// <param name="giftNo"></param>
        /// <param name="list_item_cls"></param>
        /// <returns></returns>
        public bool IsExistGiftItemCls(string giftNo, string list_item_cls)
        {
            // Splits a comma-separated list of class codes into one parameter per code, so the
            // codes never enter the SQL text.
            List<SqlParameter> sps = new List<SqlParameter>();
            sps.Add(new SqlParameter("@giftNo", giftNo));
            List<string> clsParamNames = new List<string>();
            // A null list is treated as empty. Split still yields one empty string, so one
            // parameter holding "" is created and the IN list is never empty.
            string[] clsCodes = (list_item_cls ?? string.Empty).Split(',');
            for (int i = 0; i < clsCodes.Length; i++)
            {
                string code = clsCodes[i].Trim();
                // Accepts codes already written as SQL literals: the list "'01', 'A''B'" becomes
                // the two values 01 and A'B. Surrounding quotes are removed and doubled quotes are
                // collapsed.
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                // Names follow the code's position in the list (@item_cls_0, @item_cls_1, …), and
                // the same names are joined into the IN clause below.
                string name = "@item_cls_" + i;
                clsParamNames.Add(name);
                sps.Add(new SqlParameter(name, code));
            }
            // A class code counts only if it also exists in t_bd_item_cls. A row of the gift with
            // Item_clsno 'ALL' or an empty string matches for any list.
            string sql = string.Format(@"  SELECT TOP 1
                                        *
                                FROM    t_rm_gift_item_cls
                                WHERE   Gift_no = @giftNo
                                        AND ( Item_clsno = 'ALL'
                                              OR Item_clsno = ''
                                              OR Item_clsno IN ( SELECT Item_clsno
                                                                 FROM   t_bd_item_cls
                                                                 WHERE  item_clsno IN ({0}) )
                                            )", string.Join(",", clsParamNames));
            object c = DBHelper.GetSingle(sql, sps.ToArray());
            // True only when SIString.TryInt turns the single returned value into a number above
            // zero.
            return SIString.TryInt(c) > 0;
        }

        /// <summary>
        /// 判断优惠券的流水号是否存在
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public bool IsExistGiftCert(string flow_no)
        {
            // The inner join means a flow number counts as existing only when it has at least one
            // branch row and at least one item-class row; a flow with only one kind gives false.
            string sql = @"  SELECT  TOP 1 *
                                FROM    t_rm_gift_branch a,t_rm_gift_item_cls b WHERE a.Gift_flow=b.Gift_flow AND a.Gift_flow=@flow_no ";
            SqlParameter[] sps = new SqlParameter[]{
                new SqlParameter("@flow_no",flow_no)
            };
            object c = DBHelper.GetSingle(sql, sps);
            // True only when the single value returned by DBHelper.GetSingle converts to an
            // integer above zero.
            return SIString.TryInt(c) > 0;
        }

        public DataTable GetGiftCert(string flow_no)
        {
            // Returns the certificates whose numbers appear as Gift_no on branch rows of the given
            // flow, and only when that flow also has item-class rows, following the same join as
            // IsExistGiftCert.
            string sql = @"  SELECT  *
                                FROM    t_rm_gift_certificate
                                WHERE   giftcert_no IN ( SELECT a.Gift_no
                                                         FROM   t_rm_gift_branch a ,
                                                                t_rm_gift_item_cls b
                                                         WHERE  a.Gift_flow = b.Gift_flow
                                                                AND a.Gift_flow = @flow_no ) ";
            return DBHelper.GetData(sql, new SqlParameter[]{
                new SqlParameter("@flow_no",flow_no)});
        }

        public DataTable GetGiftBranch(string flow_no)
        {
            // Returns every branch row recorded under the given flow number.
            string sql = @" SELECT * FROM t_rm_gift_branch WHERE Gift_flow = @flow_no ";
            return DBHelper.GetData(sql, new SqlParameter[]{
                new SqlParameter("@flow_no",flow_no)});
        }

        public DataTable GetGiftItemCls(string flow_no)
        {
            // Returns every item-class row recorded under the given flow number.
            string sql = @" SELECT * FROM t_rm_gift_item_cls WHERE Gift_flow = @flow_no ";
            return DBHelper.GetData(sql, new SqlParameter[]{
                new SqlParameter("@flow_no",flow_no)});
        }

        /// <summary>
        /// 保存优惠券数据
        /// </summary>
        public int SaveCertificateData(DataTable giftcerDt, DataTable giftbranchDt, DataTable giftitemclsDt)
        {
            // Builds one separate command per DataRow, in this order: certificates, then branches,
            // then item classes. All of them are handed to DBHelper.ExecuteBatchSQL in one call,
            // and its result is returned.
            List<SqlServerParam> sqlParmList = new List<SqlServerParam>();
            SqlServerParam param = new SqlServerParam();
            //优惠券数据
            foreach (DataRow dr in giftcerDt.Rows)
            {
                param = new SqlServerParam();
                // Index 0 gives every placeholder the suffix _0. This works because each row is
                // its own command, so names never repeat within one command.
                param.CommandText = GetGiftCertificateSql(0);
                param.SqlParam = new List<SqlParameter>();
                // model is null and isDr is true, so every value is read from the DataRow. Each
                // table must therefore carry every column the parameter builder indexes.
                foreach (SqlParameter parm in GetGiftCertificateParamete(null, 0, dr, true))
                    param.SqlParam.Add(parm);
                sqlParmList.Add(param);
            }
            //优惠券网点数据
            foreach (DataRow dr in giftbranchDt.Rows)
            {
                param = new SqlServerParam();
                param.CommandText = GetGiftBranchSql(0);
                param.SqlParam = new List<SqlParameter>();
                foreach (SqlParameter parm in GetGiftBranchParamete(null, 0, dr, true))
                    param.SqlParam.Add(parm);
                sqlParmList.Add(param);
            }
            //优惠券商品类别数据
            foreach (DataRow dr in giftitemclsDt.Rows)
            {
                param = new SqlServerParam();
                param.CommandText = GetGiftItemclsSql(0);
                param.SqlParam = new List<SqlParameter>();
                foreach (SqlParameter parm in GetGiftItemclsParamete(null, 0, dr, true))
                    param.SqlParam.Add(parm);
                sqlParmList.Add(param);
            }
            return DBHelper.ExecuteBatchSQL(sqlParmList);
        }

        public DataTable GetCodeData(string typeNo)
        {
            // Returns the rows of t_bd_base_code for one type number.
            string sql = " select * from t_bd_base_code where type_no = @type_no";
            return DBHelper.GetData(sql, new SqlParameter("@type_no", typeNo));
        }
        /// <summary>
        /// 获取单据数据
        /// </summary>
        /// <param name="BranchNo"></param>
        /// <param name="queryFilter"></param>
        /// <param name="dtiStart"></param>
        /// <param name="dtiEnd"></param>
        /// <returns></returns>
        public DataTable GetWddInfo(string BranchNo, string queryFilter, DateTime dtiStart, DateTime dtiEnd)
        {
            // Lists online orders not yet downloaded (IsDownload NULL or '0'), joined to
            // t_bd_branch_info for the branch name. The CASE columns translate the stored codes of
            // deal_type, paystatus and pay_type into display text, and any other code gives an
            // empty string. Optional filters add parameters only when the input is not null or
            // empty.
            List<SqlParameter> sps = new List<SqlParameter>();
            string sql = string.Format(@" select distinct 
            sheet_no,orderman,ordertel,oper_date,a.address,
            openid,shopid,
            ver,pay_type,deal_type,card_id,paystatus,a.branch_no,b.branch_name,memo,
            CASE WHEN deal_type = '0' THEN '到店自提' WHEN deal_type = '1' THEN '送货上门' ELSE '' END AS deal_type_name,
            CASE WHEN paystatus = '0' THEN '未支付' WHEN paystatus = '1'THEN '已支付' ELSE '' END AS paystatus_name,
            CASE WHEN pay_type = '0' THEN '线下支付' WHEN pay_type = '1' THEN '储值卡支付' WHEN pay_type = '2' THEN '微信支付' ELSE '' END AS pay_type_name
            from t_order_bill_weixin a,t_bd_branch_info b
            where a.branch_no = b.branch_no and (IsDownload is null or IsDownload = '0') 
             ");
            if (!string.IsNullOrEmpty(BranchNo))
            {
                // Without a branch number, orders from every branch are returned.
                sql += " and a.branch_no = @branch_no";
                sps.Add(new SqlParameter("@branch_no", BranchNo));
            }
            // The range covers whole days: the date part of dtiStart from 00:00:00 and the date
            // part of dtiEnd to 23:59:59, whatever times the two values carry. Equal start and end
            // dates cover that single day.
            sql += string.Format(" and oper_date between '{0}' and '{1}'", dtiStart.ToString("yyyy-MM-dd 00:00:00"), dtiEnd.ToString("yyyy-MM-dd 23:59:59"));
            if (!string.IsNullOrEmpty(queryFilter))
            {
                // Matches the text anywhere in the sheet number or the customer telephone; the
                // same parameter serves both LIKE tests.
                sql += " and (sheet_no like '%' + @query_filter + '%' or ordertel like '%' + @query_filter + '%')";
                sps.Add(new SqlParameter("@query_filter", queryFilter));
            }
            // Newest orders come first.
            sql += "order by oper_date desc";
            return DBHelper.GetData(sql, sps.ToArray());
        }
    }
}
