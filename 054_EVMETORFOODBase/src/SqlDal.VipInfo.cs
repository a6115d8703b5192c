/*
 * Builds the SQL text and parameters that read and write member rows in t_rm_vip_info, plus a
 * lookup in t_rm_vip_motherhood_identity and change-purse writes that touch t_rm_vip_savelist.
 * Some methods run their statement at once through DBHelper: Update, IsAlive, UpdateAlive,
 * GetVipBabyName, GetResidualAmtByVip and the transaction overload of CardSmallAmtByRMB. The other
 * write path appends PosSqlClass entries (SQL text plus its parameter list) to a caller's
 * posSqlList, so a whole sale can be queued and executed later in list order. The stored residual
 * balance is kept as encrypted text of the amount times 10000: CardSmallAmtByRMB scales and
 * encrypts it, and GetResidualAmtByVip decrypts and scales it back. GetModelParamete, GetUpdateSql
 * and GetUpdateParamete form the parameter builders for member insert and update statements.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;
using System.Data;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
namespace EVMETOR.FOOD.Base
{
    public partial class SqlDal
    {
        #region t_rm_vip_info 表操作

        /// <summary>
        /// 会员信息—新增修改会员Sql参数
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SqlParameter[] GetModelParamete(EVMETOR.FOOD.Model.t_rm_vip_info entity)
        {
            // The method builds the full parameter set for a member insert or edit statement, one
            // SqlParameter per column of t_rm_vip_info. The SQL that uses it is supplied
            // elsewhere, and SqlClient binds parameters by name, so every name here must appear in
            // that statement's text.
            EVMETOR.FOOD.Model.t_rm_vip_info model = entity;

            // The Value assignments below address parameters by array index, so this list order is
            // a contract. Inserting or removing an entry shifts every later index, and a value
            // would then land in the wrong column without any error. There are 78 entries, indexes
            // 0 to 77. The sizes only cap what is sent; for example, vip_name is limited to 8
            // characters.
            SqlParameter[] parameters = {
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@card_no", SqlDbType.VarChar,20),
					new SqlParameter("@card_type", SqlDbType.Char,2),
					new SqlParameter("@vip_name", SqlDbType.VarChar,8),
					new SqlParameter("@vip_sex", SqlDbType.Char,2),
					new SqlParameter("@vip_add", SqlDbType.VarChar,80),
					new SqlParameter("@vip_zip", SqlDbType.Char,10),
					new SqlParameter("@vip_tel", SqlDbType.VarChar,20),
					new SqlParameter("@vip_email", SqlDbType.VarChar,30),
					new SqlParameter("@vip_tax", SqlDbType.Decimal,9),
					new SqlParameter("@card_status", SqlDbType.Char,1),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime,8),
					new SqlParameter("@vip_start_date", SqlDbType.DateTime,8),
					new SqlParameter("@vip_end_date", SqlDbType.DateTime,8),
					new SqlParameter("@use_num", SqlDbType.Int,4),
					new SqlParameter("@birthday", SqlDbType.DateTime),
					new SqlParameter("@social_id", SqlDbType.VarChar,18),
					new SqlParameter("@save_amt", SqlDbType.Decimal,9),
					new SqlParameter("@residual_amt", SqlDbType.VarChar,30),
					new SqlParameter("@consum_amt", SqlDbType.Decimal,9),
					new SqlParameter("@consum_count", SqlDbType.Int,4),
					new SqlParameter("@company", SqlDbType.VarChar,40),
					new SqlParameter("@duty", SqlDbType.VarChar,20),
					new SqlParameter("@degree", SqlDbType.VarChar,20),
					new SqlParameter("@mobile", SqlDbType.VarChar,20),
					new SqlParameter("@homeplace", SqlDbType.VarChar,20),
					new SqlParameter("@reg_place", SqlDbType.VarChar,20),
					new SqlParameter("@live_place", SqlDbType.VarChar,20),
					new SqlParameter("@marriage", SqlDbType.VarChar,20),
					new SqlParameter("@salary_level", SqlDbType.VarChar,20),
					new SqlParameter("@nation", SqlDbType.Char,4),
					new SqlParameter("@height", SqlDbType.Decimal,5),
					new SqlParameter("@weight", SqlDbType.Decimal,5),
					new SqlParameter("@blood_type", SqlDbType.Char,2),
					new SqlParameter("@favor", SqlDbType.VarChar,50),
					new SqlParameter("@now_ralvibex_num", SqlDbType.Decimal,9),
					new SqlParameter("@ralvibex_num", SqlDbType.Decimal,9),
					new SqlParameter("@dec_num", SqlDbType.Decimal,9),
					new SqlParameter("@pass", SqlDbType.VarChar,20),
					new SqlParameter("@modify_date", SqlDbType.DateTime,8),
					new SqlParameter("@com_flag", SqlDbType.VarChar,1),
					new SqlParameter("@photo", SqlDbType.VarChar,255),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@father_card", SqlDbType.VarChar,20),
					new SqlParameter("@item_amt", SqlDbType.Decimal,9),
					new SqlParameter("@branch_no", SqlDbType.Char,6),
					new SqlParameter("@sav_start_date", SqlDbType.DateTime),
					new SqlParameter("@sav_end_date", SqlDbType.DateTime),
					new SqlParameter("@source_card_id", SqlDbType.VarChar,20),
					new SqlParameter("@vip_add1", SqlDbType.VarChar,255),
					new SqlParameter("@vip_add2", SqlDbType.VarChar,255),
					new SqlParameter("@annex_property1", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property2", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property3", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property4", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property5", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property6", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property7", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property8", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property9", SqlDbType.VarChar,40),
					new SqlParameter("@annex_property10", SqlDbType.VarChar,40),
					new SqlParameter("@picture_type", SqlDbType.VarChar,4),
					new SqlParameter("@vip_spec_date1", SqlDbType.DateTime),
					new SqlParameter("@vip_spec_date2", SqlDbType.DateTime),
					new SqlParameter("@vip_spec_date3", SqlDbType.DateTime),
					new SqlParameter("@bth_flag", SqlDbType.VarChar,10),
					new SqlParameter("@vip_credentials", SqlDbType.Char,2),
					new SqlParameter("@vip_work", SqlDbType.Char,2),
					new SqlParameter("@vip_intent", SqlDbType.Char,2),
					new SqlParameter("@pur_hobbies", SqlDbType.VarChar,255),
					new SqlParameter("@characteristics", SqlDbType.VarChar,255),
					new SqlParameter("@vip_trade", SqlDbType.Char,1),
					new SqlParameter("@vip_rem", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id_make", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date_make", SqlDbType.DateTime,8),
					new SqlParameter("@oper_date_gi", SqlDbType.DateTime,8),
					new SqlParameter("@oper_id_gi", SqlDbType.VarChar,4)};
            // The key and card identity fields are copied as they are, with no null-to-DBNull
            // mapping. A null string here would leave the parameter without a value, and ADO.NET
            // reports that as a missing parameter when the command runs.
            parameters[0].Value = model.card_id;
            parameters[1].Value = model.card_no;
            parameters[2].Value = model.card_type;
            // This is the pattern used for most columns. A null model value becomes DBNull.Value,
            // so the column is written as SQL NULL. A plain null in SqlParameter.Value would
            // instead count as not supplied.
            if (model.vip_name == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.vip_name;
            }
            if (model.vip_sex == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.vip_sex;
            }
            if (model.vip_add == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.vip_add;
            }
            if (model.vip_zip == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.vip_zip;
            }
            if (model.vip_tel == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.vip_tel;
            }
            if (model.vip_email == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.vip_email;
            }
            // vip_tax is assigned directly, like the operator and date fields just below. A
            // missing value here is therefore not turned into SQL NULL.
            parameters[9].Value = model.vip_tax;
            if (model.card_status == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = model.card_status;
            }
            // The operator, date and use-count fields from index 11 to 15 are copied without a
            // null check.
            parameters[11].Value = model.oper_id;
            parameters[12].Value = model.oper_date;
            parameters[13].Value = model.vip_start_date;
            parameters[14].Value = model.vip_end_date;
            parameters[15].Value = model.use_num;
            // The null test on birthday, and on the decimal fields that follow, only matters if
            // the model declares them as nullable. For a non-nullable value type, the comparison
            // with null is always false, and the value is copied.
            if (model.birthday == null)
            {
                parameters[16].Value = DBNull.Value;
            }
            else
            {
                parameters[16].Value = model.birthday;
            }
            if (model.social_id == null)
            {
                parameters[17].Value = DBNull.Value;
            }
            else
            {
                parameters[17].Value = model.social_id;
            }
            if (model.save_amt == null)
            {
                parameters[18].Value = DBNull.Value;
            }
            else
            {
                parameters[18].Value = model.save_amt;
            }
            // residual_amt is declared VarChar rather than Decimal. The balance written by
            // CardSmallAmtByRMB is the encrypted text of the amount times 10000, not a number.
            if (model.residual_amt == null)
            {
                parameters[19].Value = DBNull.Value;
            }
            else
            {
                parameters[19].Value = model.residual_amt;
            }
            if (model.consum_amt == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = model.consum_amt;
            }
            if (model.consum_count == null)
            {
                parameters[21].Value = DBNull.Value;
            }
            else
            {
                parameters[21].Value = model.consum_count;
            }
            if (model.company == null)
            {
                parameters[22].Value = DBNull.Value;
            }
            else
            {
                parameters[22].Value = model.company;
            }
            if (model.duty == null)
            {
                parameters[23].Value = DBNull.Value;
            }
            else
            {
                parameters[23].Value = model.duty;
            }
            if (model.degree == null)
            {
                parameters[24].Value = DBNull.Value;
            }
            else
            {
                parameters[24].Value = model.degree;
            }
            if (model.mobile == null)
            {
                parameters[25].Value = DBNull.Value;
            }
            else
            {
                parameters[25].Value = model.mobile;
            }
            if (model.homeplace == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = model.homeplace;
            }
            if (model.reg_place == null)
            {
                parameters[27].Value = DBNull.Value;
            }
            else
            {
                parameters[27].Value = model.reg_place;
            }
            if (model.live_place == null)
            {
                parameters[28].Value = DBNull.Value;
            }
            else
            {
                parameters[28].Value = model.live_place;
            }
            if (model.marriage == null)
            {
                parameters[29].Value = DBNull.Value;
            }
            else
            {
                parameters[29].Value = model.marriage;
            }
            if (model.salary_level == null)
            {
                parameters[30].Value = DBNull.Value;
            }
            else
            {
                parameters[30].Value = model.salary_level;
            }
            if (model.nation == null)
            {
                parameters[31].Value = DBNull.Value;
            }
            else
            {
                parameters[31].Value = model.nation;
            }
            if (model.height == null)
            {
                parameters[32].Value = DBNull.Value;
            }
            else
            {
                parameters[32].Value = model.height;
            }
            if (model.weight == null)
            {
                parameters[33].Value = DBNull.Value;
            }
            else
            {
                parameters[33].Value = model.weight;
            }
            if (model.blood_type == null)
            {
                parameters[34].Value = DBNull.Value;
            }
            else
            {
                parameters[34].Value = model.blood_type;
            }
            if (model.favor == null)
            {
                parameters[35].Value = DBNull.Value;
            }
            else
            {
                parameters[35].Value = model.favor;
            }
            // now_ralvibex_num, ralvibex_num and dec_num are copied with no null check, like vip_tax.
            parameters[36].Value = model.now_ralvibex_num;
            parameters[37].Value = model.ralvibex_num;
            parameters[38].Value = model.dec_num;
            if (model.pass == null)
            {
                parameters[39].Value = DBNull.Value;
            }
            else
            {
                parameters[39].Value = model.pass;
            }
            // modify_date is copied without a null check, as in GetUpdateParamete.
            parameters[40].Value = model.modify_date;
            if (model.com_flag == null)
            {
                parameters[41].Value = DBNull.Value;
            }
            else
            {
                parameters[41].Value = model.com_flag;
            }
            if (model.photo == null)
            {
                parameters[42].Value = DBNull.Value;
            }
            else
            {
                parameters[42].Value = model.photo;
            }
            if (model.memo == null)
            {
                parameters[43].Value = DBNull.Value;
            }
            else
            {
                parameters[43].Value = model.memo;
            }
            if (model.father_card == null)
            {
                parameters[44].Value = DBNull.Value;
            }
            else
            {
                parameters[44].Value = model.father_card;
            }
            if (model.item_amt == null)
            {
                parameters[45].Value = DBNull.Value;
            }
            else
            {
                parameters[45].Value = model.item_amt;
            }
            if (model.branch_no == null)
            {
                parameters[46].Value = DBNull.Value;
            }
            else
            {
                parameters[46].Value = model.branch_no;
            }
            // The savings period dates follow the same null-to-DBNull rule as the other optional
            // columns.
            if (model.sav_start_date == null)
            {
                parameters[47].Value = DBNull.Value;
            }
            else
            {
                parameters[47].Value = model.sav_start_date;
            }
            if (model.sav_end_date == null)
            {
                parameters[48].Value = DBNull.Value;
            }
            else
            {
                parameters[48].Value = model.sav_end_date;
            }
            if (model.source_card_id == null)
            {
                parameters[49].Value = DBNull.Value;
            }
            else
            {
                parameters[49].Value = model.source_card_id;
            }
            if (model.vip_add1 == null)
            {
                parameters[50].Value = DBNull.Value;
            }
            else
            {
                parameters[50].Value = model.vip_add1;
            }
            if (model.vip_add2 == null)
            {
                parameters[51].Value = DBNull.Value;
            }
            else
            {
                parameters[51].Value = model.vip_add2;
            }
            if (model.annex_property1 == null)
            {
                parameters[52].Value = DBNull.Value;
            }
            else
            {
                parameters[52].Value = model.annex_property1;
            }
            if (model.annex_property2 == null)
            {
                parameters[53].Value = DBNull.Value;
            }
            else
            {
                parameters[53].Value = model.annex_property2;
            }
            if (model.annex_property3 == null)
            {
                parameters[54].Value = DBNull.Value;
            }
            else
            {
                parameters[54].Value = model.annex_property3;
            }
            if (model.annex_property4 == null)
            {
                parameters[55].Value = DBNull.Value;
            }
            else
            {
                parameters[55].Value = model.annex_property4;
            }
            if (model.annex_property5 == null)
            {
                parameters[56].Value = DBNull.Value;
            }
            else
            {
                parameters[56].Value = model.annex_property5;
            }
            if (model.annex_property6 == null)
            {
                parameters[57].Value = DBNull.Value;
            }
            else
            {
                parameters[57].Value = model.annex_property6;
            }
            if (model.annex_property7 == null)
            {
                parameters[58].Value = DBNull.Value;
            }
            else
            {
                parameters[58].Value = model.annex_property7;
            }
            if (model.annex_property8 == null)
            {
                parameters[59].Value = DBNull.Value;
            }
            else
            {
                parameters[59].Value = model.annex_property8;
            }
            if (model.annex_property9 == null)
            {
                parameters[60].Value = DBNull.Value;
            }
            else
            {
                parameters[60].Value = model.annex_property9;
            }
            if (model.annex_property10 == null)
            {
                parameters[61].Value = DBNull.Value;
            }
            else
            {
                parameters[61].Value = model.annex_property10;
            }
            if (model.picture_type == null)
            {
                parameters[62].Value = DBNull.Value;
            }
            else
            {
                parameters[62].Value = model.picture_type;
            }
            if (model.vip_spec_date1 == null)
            {
                parameters[63].Value = DBNull.Value;
            }
            else
            {
                parameters[63].Value = model.vip_spec_date1;
            }
            if (model.vip_spec_date2 == null)
            {
                parameters[64].Value = DBNull.Value;
            }
            else
            {
                parameters[64].Value = model.vip_spec_date2;
            }
            if (model.vip_spec_date3 == null)
            {
                parameters[65].Value = DBNull.Value;
            }
            else
            {
                parameters[65].Value = model.vip_spec_date3;
            }
            if (model.bth_flag == null)
            {
                parameters[66].Value = DBNull.Value;
            }
            else
            {
                parameters[66].Value = model.bth_flag;
            }
            if (model.vip_credentials == null)
            {
                parameters[67].Value = DBNull.Value;
            }
            else
            {
                parameters[67].Value = model.vip_credentials;
            }
            if (model.vip_work == null)
            {
                parameters[68].Value = DBNull.Value;
            }
            else
            {
                parameters[68].Value = model.vip_work;
            }
            if (model.vip_intent == null)
            {
                parameters[69].Value = DBNull.Value;
            }
            else
            {
                parameters[69].Value = model.vip_intent;
            }
            if (model.pur_hobbies == null)
            {
                parameters[70].Value = DBNull.Value;
            }
            else
            {
                parameters[70].Value = model.pur_hobbies;
            }
            if (model.characteristics == null)
            {
                parameters[71].Value = DBNull.Value;
            }
            else
            {
                parameters[71].Value = model.characteristics;
            }
            if (model.vip_trade == null)
            {
                parameters[72].Value = DBNull.Value;
            }
            else
            {
                parameters[72].Value = model.vip_trade;
            }
            if (model.vip_rem == null)
            {
                parameters[73].Value = DBNull.Value;
            }
            else
            {
                parameters[73].Value = model.vip_rem;
            }
            if (model.oper_id_make == null)
            {
                parameters[74].Value = DBNull.Value;
            }
            else
            {
                parameters[74].Value = model.oper_id_make;
            }
            if (model.oper_date_make == null)
            {
                parameters[75].Value = DBNull.Value;
            }
            else
            {
                parameters[75].Value = model.oper_date_make;
            }
            if (model.oper_date_gi == null)
            {
                parameters[76].Value = DBNull.Value;
            }
            else
            {
                parameters[76].Value = model.oper_date_gi;
            }
            // This is the last parameter, index 77, which matches the 78-entry array declared
            // above.
            if (model.oper_id_gi == null)
            {
                parameters[77].Value = DBNull.Value;
            }
            else
            {
                parameters[77].Value = model.oper_id_gi;
            }
            return parameters;
        }

        /// <summary>
        /// 会员信息-更新会员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(EVMETOR.FOOD.Model.t_rm_vip_info model)
        {
            // GetUpdateSql and GetUpdateParamete are built as a pair: every @name in the SQL must
            // have a matching parameter. The result is whatever DBHelper.ExecuteSql returns;
            // UpdateAlive treats that value as the count of changed rows.
            int backint = DBHelper.ExecuteSql(GetUpdateSql(), GetUpdateParamete(model));
            return backint; ;
        }

        /// <summary>
        /// 获取修改会员sql语句
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Only 11 columns are rewritten: card_no, card_type, name, phone, email, birthday,
            // mobile, pass, modify_date, memo and bth_flag. Every other member column, including
            // the balances, stays untouched by this update.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_rm_vip_info set ");
            strSql.Append(" card_no = @card_no ,");
            strSql.Append(" card_type = @card_type,");
            strSql.Append(" vip_name = @vip_name ,");
            strSql.Append(" vip_tel = @vip_tel,");
            strSql.Append(" vip_email = @vip_email,");
            strSql.Append(" birthday = @birthday , ");
            strSql.Append(" mobile = @mobile , ");
            strSql.Append(" pass = @pass , ");
            strSql.Append(" modify_date = @modify_date,");
            strSql.Append(" memo = @memo,");
            strSql.Append(" bth_flag = @bth_flag ");
            // card_id picks the row, so a card_id that matches no row changes nothing.
            strSql.Append(" where card_id=@card_id  ");
            return strSql.ToString();
        }

        /// <summary>
        /// 获取会员修改参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SqlParameter[] GetUpdateParamete(EVMETOR.FOOD.Model.t_rm_vip_info model)
        {
            // The twelve parameters here match the placeholders of GetUpdateSql. The index-based
            // Value assignments below depend on this order.
            SqlParameter[] paramet = {
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@card_no", SqlDbType.VarChar,20),
					new SqlParameter("@card_type", SqlDbType.Char,2),
					new SqlParameter("@vip_name", SqlDbType.VarChar,8),
					new SqlParameter("@vip_tel", SqlDbType.VarChar,20),
					new SqlParameter("@vip_email", SqlDbType.VarChar,30),
					new SqlParameter("@birthday", SqlDbType.DateTime),
					new SqlParameter("@mobile", SqlDbType.VarChar,20),
					new SqlParameter("@pass", SqlDbType.VarChar,20),
					new SqlParameter("@modify_date", SqlDbType.DateTime,8),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@bth_flag", SqlDbType.VarChar,10)};
            // card_id, card_no and card_type are taken as they are, with no null mapping.
            paramet[0].Value = model.card_id;
            paramet[1].Value = model.card_no;
            paramet[2].Value = model.card_type;
            // The object cast is needed so that both sides of ?? share one type, object, which
            // DBNull.Value does not otherwise share with string or a nullable value. A null field
            // becomes SQL NULL; for example, a member with no email gets vip_email set to NULL.
            paramet[3].Value = model.vip_name ?? (object)DBNull.Value;
            paramet[4].Value = model.vip_tel ?? (object)DBNull.Value;
            paramet[5].Value = model.vip_email ?? (object)DBNull.Value;
            paramet[6].Value = model.birthday ?? (object)DBNull.Value;
            paramet[7].Value = model.mobile ?? (object)DBNull.Value;
            paramet[8].Value = model.pass ?? (object)DBNull.Value;
            // modify_date is assigned directly, so the model is expected to carry the edit time.
            paramet[9].Value = model.modify_date;
            paramet[10].Value = model.memo ?? (object)DBNull.Value;
            paramet[11].Value = model.bth_flag ?? (object)DBNull.Value;
            return paramet;
        }

        /// <summary>
        /// 根据会员卡检查会员是否存在，存在则返回真
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool IsAlive(string cardId)
        {
            // The query returns the constant 1 when a row exists for the card with IsAlive equal
            // to 'Y'. A card whose IsAlive is null or has any other value counts as not alive.
            string sql = "select 1 from t_rm_vip_info where card_id = @cardId and IsAlive='Y' ";
            // The single value is passed through SIString.TryInt and cast to int. A found row
            // gives 1, so the test below comes out true.
            int i = (int)SIString.TryInt(DBHelper.GetSingle(sql, new SqlParameter[] { new SqlParameter("@cardId", (object)cardId ?? DBNull.Value) }));
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 修改会员是否存活状态
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool UpdateAlive(string cardId)
        {
            // The null check on IsAlive limits the update to cards not yet marked. The first call
            // on such a card sets 'Y' and stamps oper_date with the server time. A second call, or
            // a call for a card marked with another value, changes no row and returns false.
            string sql = "update t_rm_vip_info set IsAlive='Y',oper_date=getdate() where card_id = @cardId and IsAlive is null ";
            // The result is read as the number of rows changed: one changed row gives true, and
            // none gives false.
            int i = (int)DBHelper.ExecuteSql(sql, new SqlParameter[] { new SqlParameter("@cardId", (object)cardId ?? DBNull.Value) });
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取会员宝宝昵称
        /// </summary>
        /// <returns></returns>
        public string GetVipBabyName(string cardId)
        {
            // The name comes from t_rm_vip_motherhood_identity, not from the member table. The
            // same card_id key links the two tables.
            string sql = "select baby_name from t_rm_vip_motherhood_identity where card_id=@cardId ";
            string name = (String.Empty);
            // The value is passed through SIString.TryStr before it is returned, and name holds
            // String.Empty until then.
            name = SIString.TryStr(DBHelper.GetSingle(sql, new SqlParameter[] { new SqlParameter("@cardId", (object)cardId ?? DBNull.Value) }));
            return name;
        }
        #endregion

        #region t_rm_vip_savelist 表操作
        /// <summary>
        /// 根据会员Id返回余额
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns>余额</returns>
        public decimal GetResidualAmtByVip(string cardid)
        {
            // The member's change-purse balance is kept in residual_amt as encrypted text.
            string strSql = " SELECT  residual_amt from t_rm_vip_info where card_id = @cardid ";

            decimal decRemainAmt = 0;
            try
            {
                object objResult =
                    DBHelper.GetSingle(strSql,
                                       new SqlParameter("@cardid", cardid));
                // A missing row, a NULL column or a stored value of "0" all return 0 without an
                // attempt to decrypt.
                if (Equals(objResult, null) || Equals(objResult, DBNull.Value) || Equals(objResult, "0"))
                {
                    return decRemainAmt;
                }
                // Decryption gives back the text that CardSmallAmtByRMB encrypted, which is the
                // balance times 10000.
                string strDesRestValue = SIEncrypt.Decrypt(objResult.ToString());

                // If the decrypted text does not parse, TryParse leaves decRemainAmt at 0, so the
                // method returns 0 instead of failing. With the 10000 scale, a stored 125000.0
                // comes back as 12.5.
                decimal.TryParse(strDesRestValue, out decRemainAmt);

                //金额除10000
                decRemainAmt = decRemainAmt / 10000;

                return decRemainAmt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// CR消费（零钱包支付）
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cardNo"></param>
        /// <param name="decRemainAmt"></param>
        /// <param name="memo"></param>
        /// <param name="objTrans"></param>
        /// <returns></returns>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, IDbTransaction objTrans)
        {
            // This overload runs the balance update at once, on the transaction the caller passes
            // in. It neither commits nor rolls back; that stays with the owner of objTrans.
            bool bResult;

            string strSql = null;
            string strRemainAmt = null;

            // decRemainAmt is the full new balance to store, not an amount to subtract. For
            // example, 12.5 is scaled to 125000.0 and encrypted, and the result replaces whatever
            // residual_amt held before.
            SqlParameter[] objParams;

            //金额乘10000保存
            decimal cardMoneyDes = decRemainAmt * 10000;

            //对大额进行加密
            strRemainAmt = SIEncrypt.Encrypt(cardMoneyDes.ToString());

            // The row is matched on card_id, although the argument is named cardNo. Callers must
            // therefore pass the card_id value.
            strSql = "update t_rm_vip_info set  residual_amt = @strRemainAmt where card_id = @cardNo ";
            objParams = new[]{
                                 new SqlParameter("@strRemainAmt", strRemainAmt),
                                 new SqlParameter("@cardNo", cardNo)
                             };
            try
            {
                // The statement joins objTrans, so the balance write commits or rolls back
                // together with the caller's other work in that transaction.
                DBHelper.ExecuteSql(strSql, objParams, objTrans);
                bResult = true;
            }
            catch (Exception)
            {
                // Any exception from the update is swallowed and reported only as false. The
                // caller must check the result and decide whether to roll back its transaction.
                bResult = false;
            }


            return bResult;
        }

        /// <summary>
        /// This overload executes nothing. It appends the same residual_amt update to posSqlList,
        /// so the write runs later, in list order, with the caller's other queued statements.
        /// </summary>
        public bool CardSmallAmtByRMB(string branchNo, string cardNo, decimal decRemainAmt, string memo, List<PosSqlClass> posSqlList)
        {
            string strSql = null;
            string strRemainAmt = null;

            SqlParameter[] objParams;

            //金额乘10000保存
            decimal cardMoneyDes = decRemainAmt * 10000;

            //对大额进行加密
            strRemainAmt = SIEncrypt.Encrypt(cardMoneyDes.ToString());

            // The statement and the scaling are the same as in the transaction overload: the new
            // total balance, times 10000, is encrypted and written over residual_amt for the row
            // matched on card_id.
            strSql = "update t_rm_vip_info set  residual_amt = @strRemainAmt where card_id = @cardNo ";
            objParams = new[]{
                                 new SqlParameter("@strRemainAmt", strRemainAmt),
                                 new SqlParameter("@cardNo", cardNo)
                             };
            // Each queued entry holds the SQL text and its own list of parameters, copied from
            // objParams.
            PosSqlClass model = new PosSqlClass();
            model.Sql = strSql;
            model.paramDetail = new List<SqlParameter>(objParams);
            posSqlList.Add(model);


            // The result is always true, since nothing has run yet. Failures can only appear when
            // the queued list is executed.
            return true;
        }

        /// <summary>
        /// 零钱包存入
        /// </summary>
        /// <param name="vip"></param>
        /// <param name="payAmt"></param>
        /// <param name="oper_id"></param>
        /// <param name="flow_no"></param>
        /// <param name="residualAmt"></param>
        /// <param name="posSqlList"></param>
        public void UpdateResidualAmtBySmall(EVMETOR.FOOD.Model.t_rm_vip_info vip, decimal payAmt, string oper_id, string flow_no, decimal residualAmt,List<PosSqlClass> posSqlList)
        {
            //insert t_rm_vip_savelist
            string sqlSaveList = @"insert into t_rm_vip_savelist(card_id,card_no,card_type,branch_no,flow_no,consum_amt,oper_des,oper_type,oper_id,ope_date,real_amt,memo,payway,residue_amt)
                            values(@card_id,@card_no,@card_type,@branch_no,@flow_no,@consum_amt,@oper_des,@oper_type,@oper_id,convert(char(19),getdate(), 120),@real_amt,'','RMB',@residue_amt)";
            // Two statements are queued in this order, first the t_rm_vip_savelist log row and
            // then the save_amt increase. Nothing runs here. The log row takes ope_date from
            // server time, as a 19-character yyyy-mm-dd hh:mi:ss string (style 120). Its branch
            // comes from AppInfo.BranchNo, not from the member's own branch_no. It writes payway
            // as 'RMB' and memo as an empty string.
            PosSqlClass modelSave = new PosSqlClass();
            modelSave.Sql = sqlSaveList;
            modelSave.paramDetail = new List<SqlParameter>();
            // payAmt goes into both consum_amt and real_amt. residualAmt is only recorded in the
            // log's residue_amt column; neither queued statement changes the member's residual_amt
            // here.
            modelSave.paramDetail.AddRange(new SqlParameter[]{ 
            new SqlParameter("@card_id",vip.card_id)
            ,new SqlParameter("@card_no",vip.card_no)
            ,new SqlParameter("@card_type",vip.card_type)
            ,new SqlParameter("@branch_no",AppInfo.BranchNo)
            ,new SqlParameter("@flow_no",flow_no)
            ,new SqlParameter("@consum_amt",payAmt)
            ,new SqlParameter("@oper_des","零钱包存入")
            ,new SqlParameter("@oper_type","4")
            ,new SqlParameter("@oper_id",oper_id)
                ,new SqlParameter("@real_amt",payAmt)
                ,new SqlParameter("@residue_amt",residualAmt)
            });
            // The insert is appended before the member update, so the two run in that order when
            // the list is executed.
            posSqlList.Add(modelSave);

            //update t_rm_vip_info
            string sqlvip = @"update t_rm_vip_info set save_amt = isnull(save_amt,0) + @payAmt where card_id = @card_id";
            // isnull makes a missing save_amt count as 0: a NULL total plus a payAmt of 50 becomes
            // 50, while an existing 200 becomes 250. The increase is applied in SQL at execution
            // time, so the value already held in vip is not used for the total.
            PosSqlClass modelvip = new PosSqlClass();
            modelvip.Sql = sqlvip;
            modelvip.paramDetail = new List<SqlParameter>();
            modelvip.paramDetail.AddRange(new SqlParameter[]{ 
            new SqlParameter("@card_id",vip.card_id)
            ,new SqlParameter("@payAmt",payAmt)
            });
            // Both statements for this deposit are now queued on posSqlList. The executor of that
            // list decides whether they run as one unit.
            posSqlList.Add(modelvip);
   
        }
        #endregion
    }
}
