/*
 * Replaces the stored scale barcode rows for a store with a new list, choosing the target by
 * product version. For ESHOP4 and ESHOP5, SaveData hands the list to SaveBalance, which builds a
 * batch of one DELETE of the whole local SQLite t_rm_balance table followed by one INSERT per row
 * and runs it through the inherited dbPosItem helper. For other versions, SaveData opens a
 * DBHelper transaction, deletes the t_rm_balance_branch rows of the given branch, then inserts
 * each model. Each insert uses the SQL text from GetInsertSqlForSave and the parameters from
 * GetModelParamete, both built with the same index suffix.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Text;

namespace EVMETOR.ElectronicScale.DAL
{
    /// <summary>
    /// 数据访问类:RMBalanceBranchDal
    /// </summary>
    public class RMBalanceBranchDal : DalSQLite
    {
        //商超电子秤

        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            // On this path branchNo is not used, and the result is true only when SaveBalance
            // reports at least one inserted row, so an empty list returns false.
            if (GParam.CurrProductVer == ProductVer.ESHOP5 ||
                GParam.CurrProductVer == ProductVer.ESHOP4)
            {
                return SaveBalance(listfunc) > 0;
            }

            // The delete and the inserts share this transaction, so a failure partway through the
            // list leaves the branch's previous rows in place rather than a partial set.
            IDbTransaction trans = DBHelper.BeginSQLTrans();
            try
            {
                string strSql = string.Empty;

                List<SqlParameter> parms = new List<SqlParameter>();

                strSql = " delete from t_rm_balance_branch where branch_no = @branch_no \r\n";
                // A null branchNo is bound as an empty string, so the delete then matches only
                // rows whose branch_no is empty. The delete is scoped by this argument while each
                // insert takes branch_no from its model, so the two have to agree for the branch's
                // rows to be replaced exactly.
                parms.Add(new SqlParameter("@branch_no", branchNo ?? string.Empty));

                DBHelper.ExecuteSqlEx(strSql, parms, trans);
                // Cleared so that the first row starts from an empty parameter list rather than
                // carrying the delete's parameter along.
                parms.Clear();
                // Every row uses the same suffix, so the SQL text is built once and reused: with
                // index 1 the placeholders read @flow_1, @tare_1 and so on, matching the names
                // GetModelParamete produces for the same index.
                int index = 1;
                strSql = GetInsertSqlForSave(index);
                foreach (t_rm_balance_branch model in listfunc)
                {
                    foreach (var item in GetModelParamete(model, index))
                    {
                        parms.Add(item);
                    }
                    DBHelper.ExecuteSqlEx(strSql, parms, trans);
                    // Cleared after each execution so the next row adds its own set of names
                    // instead of a second copy of the same ones.
                    parms.Clear();
                }

                // Commit is reached only if the delete and every insert succeed; on this path
                // success is signalled by returning true and failure by an exception.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback undoes the delete as well, then the error is raised again carrying only
                // the original message.
                trans.Rollback();
                throw new Exception(e.Message);
            }

            return true;
        }

        /// <summary>
        /// 同DataRow顺序，拼出插入的SQL语句
        /// </summary>
        private string GetInsertSqlForSave(int index)
        {
            // Columns and placeholders are listed in the same order as the parameter array of
            // GetModelParamete. Each {0} is replaced by "_" plus the index, so index 1 turns
            // @branch_no{0} into @branch_no_1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_balance_branch(");
            strSql.Append("flow,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,branch_no,other6,other7,other8,partno,id,item_no,weighing,usedate,bartype,unit");
            strSql.Append(") values (");
            strSql.Append("@flow{0},@tare{0},@packtype{0},@packweight{0},@packerror{0},@account{0},@other1{0},@other2{0},@other3{0},@other4{0},@other5{0},@branch_no{0},@other6{0},@other7{0},@other8{0},@partno{0},@id{0},@item_no{0},@weighing{0},@usedate{0},@bartype{0},@unit{0}");
            strSql.Append(") ");

            return string.Format(strSql.ToString(), "_" + index);
        }

        public SqlParameter[] GetModelParamete(IEntity entity, int index)
        {
            // entity has to be a t_rm_balance_branch; any other type makes model null, and the
            // first field read below then throws.
            t_rm_balance_branch model = entity as t_rm_balance_branch;
            // The assignments below rely on array positions 0 to 21, which follow the column list
            // of GetInsertSqlForSave. Adding a column means changing both places and shifting
            // every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@flow_" + index,SqlDbType.Char,6),
					new SqlParameter("@tare_" + index,SqlDbType.Decimal,9),
					new SqlParameter("@packtype_" + index,SqlDbType.Char,1),
					new SqlParameter("@packweight_" + index,SqlDbType.Decimal,9),
					new SqlParameter("@packerror_" + index,SqlDbType.Char,2),
					new SqlParameter("@account_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other1_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other2_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other3_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other4_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other5_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@branch_no_" + index,SqlDbType.VarChar,6),
					new SqlParameter("@other6_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other7_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@other8_" + index,SqlDbType.VarChar,10),
					new SqlParameter("@partno_" + index,SqlDbType.Char,6),
					new SqlParameter("@id_" + index,SqlDbType.Char,6),
					new SqlParameter("@item_no_" + index,SqlDbType.Char,13),
					new SqlParameter("@weighing_" + index,SqlDbType.Char,1),
					new SqlParameter("@usedate_" + index,SqlDbType.Char,3),
					new SqlParameter("@bartype_" + index,SqlDbType.Char,2),
					new SqlParameter("@unit_" + index,SqlDbType.Char,1)};

            //流水号
            if (model.flow == null)
                parameters[0].Value = DBNull.Value;
            else
                parameters[0].Value = model.flow;
            //皮重
            if (model.tare == null)
                parameters[1].Value = DBNull.Value;
            else
                parameters[1].Value = model.tare;
            //包装类型
            if (model.packtype == null)
                parameters[2].Value = DBNull.Value;
            else
                parameters[2].Value = model.packtype;
            //包装重
            if (model.packweight == null)
                parameters[3].Value = DBNull.Value;
            else
                parameters[3].Value = model.packweight;
            //包装允差
            if (model.packerror == null)
                parameters[4].Value = DBNull.Value;
            else
                parameters[4].Value = model.packerror;
            //帐户
            if (model.account == null)
                parameters[5].Value = DBNull.Value;
            else
                parameters[5].Value = model.account;
            //备用1
            if (model.other1 == null)
                parameters[6].Value = DBNull.Value;
            else
                parameters[6].Value = model.other1;
            //备用2
            if (model.other2 == null)
                parameters[7].Value = DBNull.Value;
            else
                parameters[7].Value = model.other2;
            //备用3
            if (model.other3 == null)
                parameters[8].Value = DBNull.Value;
            else
                parameters[8].Value = model.other3;
            //备用4
            if (model.other4 == null)
                parameters[9].Value = DBNull.Value;
            else
                parameters[9].Value = model.other4;
            //备用5
            if (model.other5 == null)
                parameters[10].Value = DBNull.Value;
            else
                parameters[10].Value = model.other5;
            //一级帐套
            parameters[11].Value = model.branch_no;
            //备用6
            if (model.other6 == null)
                parameters[12].Value = DBNull.Value;
            else
                parameters[12].Value = model.other6;
            //备用7
            if (model.other7 == null)
                parameters[13].Value = DBNull.Value;
            else
                parameters[13].Value = model.other7;
            //备用8
            if (model.other8 == null)
                parameters[14].Value = DBNull.Value;
            else
                parameters[14].Value = model.other8;
            //商品代码
            parameters[15].Value = model.partno;
            //货位代码
            parameters[16].Value = model.id;
            //EAN代码
            parameters[17].Value = model.item_no;
            //计价方式
            if (model.weighing == null)
                parameters[18].Value = DBNull.Value;
            else
                parameters[18].Value = model.weighing;
            //保质天数
            if (model.usedate == null)
                parameters[19].Value = DBNull.Value;
            else
                parameters[19].Value = model.usedate;
            //条码类型
            if (model.bartype == null)
                parameters[20].Value = DBNull.Value;
            else
                parameters[20].Value = model.bartype;
            //计量单位
            if (model.unit == null)
                parameters[21].Value = DBNull.Value;
            else
                parameters[21].Value = model.unit;
            // Only branch_no, partno, id and item_no are assigned without a DBNull fallback, so a
            // caller must set them; every other null field is stored as a database NULL.
            return parameters;
        }

        /// <summary>
        /// 保存本地总部条码表数据
        /// </summary>
        /// <param name="listfunc"></param>
        /// <returns></returns>
        public int SaveBalance(List<t_rm_balance_branch> listfunc)
       {
           // The column list has no branch_no, so rows written here are not tied to a store. The
           // DELETE queued below clears the whole table rather than one branch.
           string sql = " INSERT INTO t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,\r\n" +
                              "                               packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,\r\n" +
                              "                               other7,other8) \r\n" +
                              "                               VALUES(@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,\r\n" +
                              "                               @packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,\r\n" +
                              "                               @other7,@other8) ";
            if (listfunc.Count < 0) { return 0; }
            // Statements are held in execution order: index 0 is the delete, followed by one
            // insert per model.
            List<SqlLiteTranParam> list = new List<SqlLiteTranParam>();
           // Reused across iterations; it holds the pricing code that is bound to @weighing for
           // the current row.
           string bartype = "";
            try
            {
                // This delete is the first statement handed to ExecuteSqlTran, so it is undone
                // together with the inserts if the batch fails.
                list.Add(new SqlLiteTranParam { sql = "DELETE FROM t_rm_balance", param = new SQLiteParameter[0] });//先清空临时表；
                foreach (t_rm_balance_branch barModel in listfunc)
                {
                    SqlLiteTranParam param = new SqlLiteTranParam();
                    // Optional string fields go through ToDbValue, so a null is mapped to DBNull as
                    // on the server path in SaveData; partno, id and item_no must be supplied.
                    SQLiteParameter[] sqlParams = new SQLiteParameter[21];
                    sqlParams[0] = new SQLiteParameter("@flow", ToDbValue(barModel.flow));
                    sqlParams[1] = new SQLiteParameter("@partno", barModel.partno.ToString());
                    sqlParams[2] = new SQLiteParameter("@id", barModel.id.ToString());
                    sqlParams[3] = new SQLiteParameter("@item_no", barModel.item_no.ToString());
                    // The pricing mode is mapped to a code. A weighing text of 计数 gives "2"; any
                    // other text, or null (which ToDbValue turns into DBNull, not equal to the
                    // string), gives "1".
                    if ("计数".Equals(ToDbValue(barModel.weighing)))
                        bartype = "2";
                    else
                        bartype = "1";
                    sqlParams[4] = new SQLiteParameter("@weighing", bartype);
                    sqlParams[5] = new SQLiteParameter("@usedate", ToDbValue(barModel.usedate));
                    sqlParams[6] = new SQLiteParameter("@bartype", ToDbValue(barModel.bartype));
                    sqlParams[7] = new SQLiteParameter("@unit", ToDbValue(barModel.unit));
                    // tare and packweight are passed as the raw model values rather than through
                    // ToDbValue, so they are not turned into text.
                    sqlParams[8] = new SQLiteParameter("@tare", barModel.tare);
                    sqlParams[9] = new SQLiteParameter("@packtype", ToDbValue(barModel.packtype));
                    sqlParams[10] = new SQLiteParameter("@packweight", barModel.packweight);
                    sqlParams[11] = new SQLiteParameter("@packerror", ToDbValue(barModel.packerror));
                    sqlParams[12] = new SQLiteParameter("@account", ToDbValue(barModel.account));
                    sqlParams[13] = new SQLiteParameter("@other1", ToDbValue(barModel.other1));
                    sqlParams[14] = new SQLiteParameter("@other2", ToDbValue(barModel.other2));
                    sqlParams[15] = new SQLiteParameter("@other3", ToDbValue(barModel.other3));
                    sqlParams[16] = new SQLiteParameter("@other4", ToDbValue(barModel.other4));
                    sqlParams[17] = new SQLiteParameter("@other5", ToDbValue(barModel.other5));
                    sqlParams[18] = new SQLiteParameter("@other6", ToDbValue(barModel.other6));
                    sqlParams[19] = new SQLiteParameter("@other7", ToDbValue(barModel.other7));
                    sqlParams[20] = new SQLiteParameter("@other8", ToDbValue(barModel.other8));
                    // Every insert shares the same SQL text and differs only in its parameter
                    // array. That array is created fresh on each pass, so earlier entries are not
                    // overwritten.
                    param.sql = sql;
                    param.param = sqlParams;
                    list.Add(param);
                }
                // Nothing is written until this call, which receives the delete and all inserts at
                // once.
                this.dbPosItem.ExecuteSqlTran(list);
            }
            catch (System.Data.SQLite.SQLiteException er)
            {
                throw er;
            }
            // The count excludes the delete at index 0: for three models the list holds four
            // statements and 3 is returned.
            return list.Count - 1;
        }

        /// <summary>
        /// Non-null values are bound as their ToString() text, so any field passed through here
        /// reaches SQLite as a string whatever its type in the model.
        /// </summary>
        private static object ToDbValue(object value)
        {
            return value == null ? DBNull.Value : (object)value.ToString();
        }

    }
}
