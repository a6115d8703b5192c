/*
 * Supplies the per-row INSERT text and parameters for t_rm_payin_detail. BaseSheetDal.InsertSheet
 * and UpdateSheet call these with a rising index, after the DELETE of the sheet's existing detail
 * rows. The query methods throw NotSupportedException.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public class RMPayinMasterDal : BaseSheetDal
    {
        
        public override DataTable GetData(SheetQueryParamsEntity objWhere)
        {
            throw new NotSupportedException();
        }

        public override DataTable GetDetailsBySheetNo(string sheet_no)
        {
            
            throw new NotSupportedException();
            
        }

        public override string GetInsertSql(int index)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_payin_detail(sheet_no,pay_way,amount,par_value,rate,memo,casher_id");
            strSql.Append(") values (");
            strSql.Append("@sheet_no{0},@pay_way{0},@amount{0},@par_value{0},@rate{0},@memo{0},@casher_id{0}");
            strSql.Append(") ");
            // The "_index" suffix replaces every {0}. For example, index 3 gives @sheet_no_3
            // through @casher_id_3, which match the names built in GetInsertParamete.
            return string.Format(strSql.ToString(), "_" + index.ToString());
        }




        public override SqlParameter[] GetInsertParamete(IEntity entity, int index)
        {
            // The "as" cast yields null for any other entity type, and the first field access then
            // throws inside the caller's transaction.
            t_rm_payin_detail model = entity as t_rm_payin_detail;
            SqlParameter[] dataParams = new SqlParameter[]{
					new SqlParameter("@sheet_no_" + index.ToString() , SqlDbType.Char,18),
					new SqlParameter("@pay_way_" + index.ToString() , SqlDbType.Char,3),
					new SqlParameter("@amount_" + index.ToString() , SqlDbType.Int,4),
					new SqlParameter("@par_value_" + index.ToString() , SqlDbType.Decimal,9),
					new SqlParameter("@rate_" + index.ToString() , SqlDbType.Decimal,9),
					new SqlParameter("@memo_" + index.ToString() , SqlDbType.VarChar,40),
					new SqlParameter("@casher_id_" + index.ToString() , SqlDbType.Char,4)};
            // sheet_no is bound as it is. Each other null field is sent as DBNull.Value, so its
            // column is stored as NULL.
            dataParams[0].Value = model.sheet_no;
            if (model.pay_way == null)
                dataParams[1].Value = DBNull.Value;
            else
                dataParams[1].Value = model.pay_way;
            if (model.amount == null)
                dataParams[2].Value = DBNull.Value;
            else
                dataParams[2].Value = model.amount;
            if (model.par_value == null)
                dataParams[3].Value = DBNull.Value;
            else
                dataParams[3].Value = model.par_value;
            if (model.rate == null)
                dataParams[4].Value = DBNull.Value;
            else
                dataParams[4].Value = model.rate;
            if (model.memo == null)
                dataParams[5].Value = DBNull.Value;
            else
                dataParams[5].Value = model.memo;
            if (model.casher_id == null)
                dataParams[6].Value = DBNull.Value;
            else
                dataParams[6].Value = model.casher_id;
            return dataParams;
        }
    }
}
