/*
 * Builds the SQL text and SqlParameter arrays for the t_rm_vip_info member table, and runs member
 * reads and writes through DBHelper. Update joins GetUpdateSql with GetUpdateParamete, and the
 * placeholder names in that SQL must match the names in the parameter array. GetModelParamete
 * fills a parameter for every column of the same record, by index in the same way. The other
 * methods each run one statement keyed by card id: they check and set the IsAlive flag, list a
 * member's latest purchases of items with a usage-day count, summarise purchases per usage code,
 * and read the member's health and mother-and-baby rows. No state is kept between calls, because
 * each method builds its own SQL and parameters.
 */
using System.Data.SqlClient;
using System.Text;
using EVMETOR.Renbenor;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
 public   partial class SqlDal
    {
     
/// <summary>
/// Builds 78 parameters, one per column of a t_rm_vip_info entity, each named after its column. The
/// array is tied to no SQL in this file, so a caller must pair it with a statement whose
/// placeholders use these same names. A new array is built on each call. That matters because a
/// SqlParameter can belong to only one command's parameter collection at a time.
/// </summary>
public SqlParameter[] GetModelParamete(t_rm_vip_info entity)
{
    // When a size is given for a string type, SqlClient sends at most that many characters of the
    // value. For example, a vip_name longer than 8 characters is sent cut to 8. DateTime and Int
    // parameters have fixed sizes, so the entries declared without a size, such as birthday,
    // behave the same as those with one.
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
    // Values are filled strictly by index. parameters[n] must be the n-th declaration above. For
    // example, index 36 is @now_ralvibex_num and index 77 is @oper_id_gi.
    t_rm_vip_info myEntity = entity;

        // card_id, card_no and card_type are copied with no null check. If one of these properties
        // is null, Value is left as a C# null. SqlClient treats that as a parameter with no value,
        // not as SQL NULL, so callers must always set these three.
        parameters[0].Value = myEntity.card_id;
        parameters[1].Value = myEntity.card_no;
        parameters[2].Value = myEntity.card_type;
        // Each guarded pair below turns a null property into DBNull.Value, so the column receives
        // SQL NULL. For a value-type property, the check can only be true if the entity declares
        // it nullable.
        if (myEntity.vip_name == null)
        {
            parameters[3].Value = System.DBNull.Value;
        }
        else
        {
            parameters[3].Value = myEntity.vip_name;
        }
        if (myEntity.vip_sex == null)
        {
            parameters[4].Value = System.DBNull.Value;
        }
        else
        {
            parameters[4].Value = myEntity.vip_sex;
        }
        if (myEntity.vip_add == null)
        {
            parameters[5].Value = System.DBNull.Value;
        }
        else
        {
            parameters[5].Value = myEntity.vip_add;
        }
        if (myEntity.vip_zip == null)
        {
            parameters[6].Value = System.DBNull.Value;
        }
        else
        {
            parameters[6].Value = myEntity.vip_zip;
        }
        if (myEntity.vip_tel == null)
        {
            parameters[7].Value = System.DBNull.Value;
        }
        else
        {
            parameters[7].Value = myEntity.vip_tel;
        }
        if (myEntity.vip_email == null)
        {
            parameters[8].Value = System.DBNull.Value;
        }
        else
        {
            parameters[8].Value = myEntity.vip_email;
        }
        // vip_tax has no null guard, and neither do oper_id and oper_date just below. All three
        // are sent exactly as the entity holds them, with no DBNull mapping.
        parameters[9].Value = myEntity.vip_tax;
        if (myEntity.card_status == null)
        {
            parameters[10].Value = System.DBNull.Value;
        }
        else
        {
            parameters[10].Value = myEntity.card_status;
        }
        parameters[11].Value = myEntity.oper_id;
        parameters[12].Value = myEntity.oper_date;
        // Trace: an entity whose vip_start_date is null gives parameters[13].Value = DBNull.Value.
        // An entity holding a date gives that DateTime boxed into Value.
        if (myEntity.vip_start_date == null)
        {
            parameters[13].Value = System.DBNull.Value;
        }
        else
        {
            parameters[13].Value = myEntity.vip_start_date;
        }
        if (myEntity.vip_end_date == null)
        {
            parameters[14].Value = System.DBNull.Value;
        }
        else
        {
            parameters[14].Value = myEntity.vip_end_date;
        }
        // use_num follows the null rule, as do the later numeric fields save_amt, consum_amt and
        // consum_count. A zero count or amount is therefore sent as 0, and only a null one becomes
        // SQL NULL.
        if (myEntity.use_num == null)
        {
            parameters[15].Value = System.DBNull.Value;
        }
        else
        {
            parameters[15].Value = myEntity.use_num;
        }
        if (myEntity.birthday == null)
        {
            parameters[16].Value = System.DBNull.Value;
        }
        else
        {
            parameters[16].Value = myEntity.birthday;
        }
        if (myEntity.social_id == null)
        {
            parameters[17].Value = System.DBNull.Value;
        }
        else
        {
            parameters[17].Value = myEntity.social_id;
        }
        if (myEntity.save_amt == null)
        {
            parameters[18].Value = System.DBNull.Value;
        }
        else
        {
            parameters[18].Value = myEntity.save_amt;
        }
        if (myEntity.residual_amt == null)
        {
            parameters[19].Value = System.DBNull.Value;
        }
        else
        {
            parameters[19].Value = myEntity.residual_amt;
        }
        if (myEntity.consum_amt == null)
        {
            parameters[20].Value = System.DBNull.Value;
        }
        else
        {
            parameters[20].Value = myEntity.consum_amt;
        }
        if (myEntity.consum_count == null)
        {
            parameters[21].Value = System.DBNull.Value;
        }
        else
        {
            parameters[21].Value = myEntity.consum_count;
        }
        // From company through favor (indexes 22 to 35), every field is guarded the same way.
        // Adding a column inside this run shifts the index of every parameter after it, in both
        // the declaration list and these assignments.
        if (myEntity.company == null)
        {
            parameters[22].Value = System.DBNull.Value;
        }
        else
        {
            parameters[22].Value = myEntity.company;
        }
        if (myEntity.duty == null)
        {
            parameters[23].Value = System.DBNull.Value;
        }
        else
        {
            parameters[23].Value = myEntity.duty;
        }
        if (myEntity.degree == null)
        {
            parameters[24].Value = System.DBNull.Value;
        }
        else
        {
            parameters[24].Value = myEntity.degree;
        }
        if (myEntity.mobile == null)
        {
            parameters[25].Value = System.DBNull.Value;
        }
        else
        {
            parameters[25].Value = myEntity.mobile;
        }
        if (myEntity.homeplace == null)
        {
            parameters[26].Value = System.DBNull.Value;
        }
        else
        {
            parameters[26].Value = myEntity.homeplace;
        }
        if (myEntity.reg_place == null)
        {
            parameters[27].Value = System.DBNull.Value;
        }
        else
        {
            parameters[27].Value = myEntity.reg_place;
        }
        if (myEntity.live_place == null)
        {
            parameters[28].Value = System.DBNull.Value;
        }
        else
        {
            parameters[28].Value = myEntity.live_place;
        }
        if (myEntity.marriage == null)
        {
            parameters[29].Value = System.DBNull.Value;
        }
        else
        {
            parameters[29].Value = myEntity.marriage;
        }
        if (myEntity.salary_level == null)
        {
            parameters[30].Value = System.DBNull.Value;
        }
        else
        {
            parameters[30].Value = myEntity.salary_level;
        }
        if (myEntity.nation == null)
        {
            parameters[31].Value = System.DBNull.Value;
        }
        else
        {
            parameters[31].Value = myEntity.nation;
        }
        if (myEntity.height == null)
        {
            parameters[32].Value = System.DBNull.Value;
        }
        else
        {
            parameters[32].Value = myEntity.height;
        }
        if (myEntity.weight == null)
        {
            parameters[33].Value = System.DBNull.Value;
        }
        else
        {
            parameters[33].Value = myEntity.weight;
        }
        if (myEntity.blood_type == null)
        {
            parameters[34].Value = System.DBNull.Value;
        }
        else
        {
            parameters[34].Value = myEntity.blood_type;
        }
        if (myEntity.favor == null)
        {
            parameters[35].Value = System.DBNull.Value;
        }
        else
        {
            parameters[35].Value = myEntity.favor;
        }
        // now_ralvibex_num, ralvibex_num and dec_num (indexes 36 to 38) have no DBNull mapping. A
        // null in any of them reaches SqlClient as a parameter with no value.
        parameters[36].Value = myEntity.now_ralvibex_num;
        parameters[37].Value = myEntity.ralvibex_num;
        parameters[38].Value = myEntity.dec_num;
        // pass is copied into the parameter as the entity holds it, with no transformation in this
        // method.
        if (myEntity.pass == null)
        {
            parameters[39].Value = System.DBNull.Value;
        }
        else
        {
            parameters[39].Value = myEntity.pass;
        }
        if (myEntity.modify_date == null)
        {
            parameters[40].Value = System.DBNull.Value;
        }
        else
        {
            parameters[40].Value = myEntity.modify_date;
        }
        if (myEntity.com_flag == null)
        {
            parameters[41].Value = System.DBNull.Value;
        }
        else
        {
            parameters[41].Value = myEntity.com_flag;
        }
        if (myEntity.photo == null)
        {
            parameters[42].Value = System.DBNull.Value;
        }
        else
        {
            parameters[42].Value = myEntity.photo;
        }
        if (myEntity.memo == null)
        {
            parameters[43].Value = System.DBNull.Value;
        }
        else
        {
            parameters[43].Value = myEntity.memo;
        }
        if (myEntity.father_card == null)
        {
            parameters[44].Value = System.DBNull.Value;
        }
        else
        {
            parameters[44].Value = myEntity.father_card;
        }
        if (myEntity.item_amt == null)
        {
            parameters[45].Value = System.DBNull.Value;
        }
        else
        {
            parameters[45].Value = myEntity.item_amt;
        }
        if (myEntity.branch_no == null)
        {
            parameters[46].Value = System.DBNull.Value;
        }
        else
        {
            parameters[46].Value = myEntity.branch_no;
        }
        if (myEntity.sav_start_date == null)
        {
            parameters[47].Value = System.DBNull.Value;
        }
        else
        {
            parameters[47].Value = myEntity.sav_start_date;
        }
        if (myEntity.sav_end_date == null)
        {
            parameters[48].Value = System.DBNull.Value;
        }
        else
        {
            parameters[48].Value = myEntity.sav_end_date;
        }
        // source_card_id at index 49 is the last single field before the two address lines and the
        // ten annex properties.
        if (myEntity.source_card_id == null)
        {
            parameters[49].Value = System.DBNull.Value;
        }
        else
        {
            parameters[49].Value = myEntity.source_card_id;
        }
        if (myEntity.vip_add1 == null)
        {
            parameters[50].Value = System.DBNull.Value;
        }
        else
        {
            parameters[50].Value = myEntity.vip_add1;
        }
        if (myEntity.vip_add2 == null)
        {
            parameters[51].Value = System.DBNull.Value;
        }
        else
        {
            parameters[51].Value = myEntity.vip_add2;
        }
        // annex_property1 to annex_property10 take indexes 52 to 61 in order. Removing one would
        // move picture_type off index 62 and misalign every assignment after it.
        if (myEntity.annex_property1 == null)
        {
            parameters[52].Value = System.DBNull.Value;
        }
        else
        {
            parameters[52].Value = myEntity.annex_property1;
        }
        if (myEntity.annex_property2 == null)
        {
            parameters[53].Value = System.DBNull.Value;
        }
        else
        {
            parameters[53].Value = myEntity.annex_property2;
        }
        if (myEntity.annex_property3 == null)
        {
            parameters[54].Value = System.DBNull.Value;
        }
        else
        {
            parameters[54].Value = myEntity.annex_property3;
        }
        if (myEntity.annex_property4 == null)
        {
            parameters[55].Value = System.DBNull.Value;
        }
        else
        {
            parameters[55].Value = myEntity.annex_property4;
        }
        if (myEntity.annex_property5 == null)
        {
            parameters[56].Value = System.DBNull.Value;
        }
        else
        {
            parameters[56].Value = myEntity.annex_property5;
        }
        if (myEntity.annex_property6 == null)
        {
            parameters[57].Value = System.DBNull.Value;
        }
        else
        {
            parameters[57].Value = myEntity.annex_property6;
        }
        if (myEntity.annex_property7 == null)
        {
            parameters[58].Value = System.DBNull.Value;
        }
        else
        {
            parameters[58].Value = myEntity.annex_property7;
        }
        if (myEntity.annex_property8 == null)
        {
            parameters[59].Value = System.DBNull.Value;
        }
        else
        {
            parameters[59].Value = myEntity.annex_property8;
        }
        if (myEntity.annex_property9 == null)
        {
            parameters[60].Value = System.DBNull.Value;
        }
        else
        {
            parameters[60].Value = myEntity.annex_property9;
        }
        if (myEntity.annex_property10 == null)
        {
            parameters[61].Value = System.DBNull.Value;
        }
        else
        {
            parameters[61].Value = myEntity.annex_property10;
        }
        if (myEntity.picture_type == null)
        {
            parameters[62].Value = System.DBNull.Value;
        }
        else
        {
            parameters[62].Value = myEntity.picture_type;
        }
        // vip_spec_date1 to vip_spec_date3 sit at indexes 63 to 65 and map null to DBNull like the
        // other dates.
        if (myEntity.vip_spec_date1 == null)
        {
            parameters[63].Value = System.DBNull.Value;
        }
        else
        {
            parameters[63].Value = myEntity.vip_spec_date1;
        }
        if (myEntity.vip_spec_date2 == null)
        {
            parameters[64].Value = System.DBNull.Value;
        }
        else
        {
            parameters[64].Value = myEntity.vip_spec_date2;
        }
        if (myEntity.vip_spec_date3 == null)
        {
            parameters[65].Value = System.DBNull.Value;
        }
        else
        {
            parameters[65].Value = myEntity.vip_spec_date3;
        }
        if (myEntity.bth_flag == null)
        {
            parameters[66].Value = System.DBNull.Value;
        }
        else
        {
            parameters[66].Value = myEntity.bth_flag;
        }
        if (myEntity.vip_credentials == null)
        {
            parameters[67].Value = System.DBNull.Value;
        }
        else
        {
            parameters[67].Value = myEntity.vip_credentials;
        }
        if (myEntity.vip_work == null)
        {
            parameters[68].Value = System.DBNull.Value;
        }
        else
        {
            parameters[68].Value = myEntity.vip_work;
        }
        if (myEntity.vip_intent == null)
        {
            parameters[69].Value = System.DBNull.Value;
        }
        else
        {
            parameters[69].Value = myEntity.vip_intent;
        }
        if (myEntity.pur_hobbies == null)
        {
            parameters[70].Value = System.DBNull.Value;
        }
        else
        {
            parameters[70].Value = myEntity.pur_hobbies;
        }
        if (myEntity.characteristics == null)
        {
            parameters[71].Value = System.DBNull.Value;
        }
        else
        {
            parameters[71].Value = myEntity.characteristics;
        }
        if (myEntity.vip_trade == null)
        {
            parameters[72].Value = System.DBNull.Value;
        }
        else
        {
            parameters[72].Value = myEntity.vip_trade;
        }
        if (myEntity.vip_rem == null)
        {
            parameters[73].Value = System.DBNull.Value;
        }
        else
        {
            parameters[73].Value = myEntity.vip_rem;
        }
        // Unlike oper_id and oper_date above, oper_id_make and oper_date_make are null-guarded. An
        // unset maker id or date is therefore written as SQL NULL.
        if (myEntity.oper_id_make == null)
        {
            parameters[74].Value = System.DBNull.Value;
        }
        else
        {
            parameters[74].Value = myEntity.oper_id_make;
        }
        if (myEntity.oper_date_make == null)
        {
            parameters[75].Value = System.DBNull.Value;
        }
        else
        {
            parameters[75].Value = myEntity.oper_date_make;
        }
        // oper_date_gi and oper_id_gi are the last two entries. GetUpdateParamete sends the same
        // two names, and GetUpdateSql writes them only while both are still NULL.
        if (myEntity.oper_date_gi == null)
        {
            parameters[76].Value = System.DBNull.Value;
        }
        else
        {
            parameters[76].Value = myEntity.oper_date_gi;
        }
        if (myEntity.oper_id_gi == null)
        {
            parameters[77].Value = System.DBNull.Value;
        }
        else
        {
            parameters[77].Value = myEntity.oper_id_gi;
        }
    // The caller owns the returned array. Nothing here attaches it to a command or runs it.
    return parameters;
}

        /// <summary>
        /// 修改一列数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(t_rm_vip_info model)
        {
            // The SQL and the parameters come from two separate builders, and their placeholder
            // names must agree. A name used in GetUpdateSql but missing from GetUpdateParamete
            // makes the batch fail when it runs.
            string strSql = GetUpdateSql();
            SqlParameter[] parameters = GetUpdateParamete(model);
            // The return value is whatever DBHelper.ExecuteSql reports for the two-statement batch
            // that GetUpdateSql produces.
            return DBHelper.ExecuteSql(strSql, parameters);
        }
        /// <summary>
        /// 修改VIP信息记录表SQL
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Builds one batch of two UPDATE statements on the same card_id. The first overwrites
            // 14 profile columns, from card_no through card_status. Columns not listed, such as
            // save_amt or branch_no, are left as stored.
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
            strSql.Append(" bth_flag = @bth_flag,");
            strSql.Append(" vip_sex = @vip_sex, ");
            strSql.Append(" vip_add = @vip_add, ");
            // card_status is the last item in the SET list, so it has no trailing comma. Appending
            // a column after it means adding a comma here.
            strSql.Append(" card_status = @card_status ");          
            strSql.Append(" where card_id=@card_id  ");

            // The second statement writes oper_date_gi and oper_id_gi only while both are NULL.
            // Example: a first Update carrying oper_id_gi "01" stamps both columns. A later Update
            // carrying "02" still changes the profile columns, but its where clause now matches no
            // row, so "01" stays. The leading space keeps the two statements apart in the batch
            // text.
            strSql.Append(" update t_rm_vip_info set ");
            strSql.Append(" oper_date_gi = @oper_date_gi, oper_id_gi = @oper_id_gi ");
            strSql.Append(" where card_id=@card_id and oper_date_gi is null and oper_id_gi is null ");

            return strSql.ToString();
        }

        /// <summary>
        /// 修改列数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SqlParameter[] GetUpdateParamete(t_rm_vip_info model)
        {
            // Declares the 17 parameters that GetUpdateSql uses: card_id for both where clauses,
            // the 14 profile columns and the two gi stamp columns. @card_id is declared once,
            // because one named SqlParameter can be referenced several times in the same batch.
            SqlParameter[] parameters = {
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
					new SqlParameter("@bth_flag", SqlDbType.VarChar,10),                
					new SqlParameter("@vip_sex", SqlDbType.Char,2),                 
					new SqlParameter("@vip_add", SqlDbType.VarChar,80),
					new SqlParameter("@card_status", SqlDbType.Char,1),
                    new SqlParameter("@oper_date_gi", SqlDbType.DateTime),
					new SqlParameter("@oper_id_gi", SqlDbType.VarChar,20)};
            
            // card_id, card_no and card_type are copied without a null check, so they must be set.
            // card_id selects the row, and a card_id that matches no row makes both statements
            // change nothing.
            parameters[0].Value = model.card_id;
            parameters[1].Value = model.card_no;
            parameters[2].Value = model.card_type;
            // Every remaining field maps null to DBNull.Value, which writes SQL NULL and clears
            // the stored column. There is no skip for null, so a caller who wants to keep a stored
            // value must load it into the model before calling Update.
            if (model.vip_name == null)
            {
                parameters[3].Value = System.DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.vip_name;
            }

            if (model.vip_tel == null)
            {
                parameters[4].Value = System.DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.vip_tel;
            }
            if (model.vip_email == null)
            {
                parameters[5].Value = System.DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.vip_email;
            }
            if (model.birthday == null)
            {
                parameters[6].Value = System.DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.birthday;
            }
          
            // The indexes here follow the order of this method's own declaration list, not the
            // order used in GetModelParamete. For example, mobile is index 7 here but index 25
            // there.
            if (model.mobile == null)
            {
                parameters[7].Value = System.DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.mobile;
            }
            if (model.pass == null)
            {
                parameters[8].Value = System.DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.pass;
            }
            if (model.modify_date == null)
            {
                parameters[9].Value = System.DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.modify_date;
            }

            if (model.memo == null)
            {
                parameters[10].Value = System.DBNull.Value;
            }
            else
            {
                parameters[10].Value = model.memo;
            }

            if (model.bth_flag == null)
            {
                parameters[11].Value = System.DBNull.Value;
            }
            else
            {
                parameters[11].Value = model.bth_flag;
            }


            if (model.vip_sex == null)
            {
                parameters[12].Value = System.DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.vip_sex;
            }
            if (model.vip_add == null)
            {
                parameters[13].Value = System.DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.vip_add;
            }
            if (model.card_status == null)
            {
                parameters[14].Value = System.DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.card_status;
            }

            // When the model's oper_date_gi is null, the second statement sets the column to NULL.
            // The row then still passes that statement's is-null test on the next call. Only
            // non-null values fix the stamp in place.
            if (model.oper_date_gi == null)
            {
                parameters[15].Value = System.DBNull.Value;
            }
            else
            {
                parameters[15].Value = model.oper_date_gi;
            }
            if (model.oper_id_gi == null)
            {
                parameters[16].Value = System.DBNull.Value;
            }
            else
            {
                parameters[16].Value = model.oper_id_gi;
            }
            // Indexes 15 and 16 of the returned array are the gi stamp pair, and index 0 is the
            // card_id shared by both statements.
            return parameters;
        }

        /// <summary>
        /// 判断是否是潜在会员
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool IsAlive(string cardId)
        {
            // The card id is placed into the SQL text. Each single quote is doubled, so a value
            // such as O'K becomes 'O''K' inside the literal. A null cardId is replaced before
            // escaping, so Replace is never called on null.
            string sql = string.Format(@"select 1 from t_rm_vip_info where card_id = '{0}' and IsAlive='Y' ", (cardId ?? string.Empty).Replace("'", "''"));
            // The query returns 1 only for a row whose IsAlive is exactly 'Y'. The method answers
            // true only when TryInt turns the scalar result into a value above zero.
            int cnt = DBHelper.GetSingle(sql).TryInt();
            return cnt > 0;
        }
        /// <summary>
        /// 更新是否是潜在会员
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool UpdateAlive(string cardId)
        {
            // Sets IsAlive to 'Y' and oper_date to the server's current time, but only on a row
            // whose IsAlive is still NULL. Example: the first call on a card with no flag returns
            // true, and a second call returns false because the row now holds 'Y'. A row holding
            // any other non-null value is also left unchanged.
            string sql = @"update t_rm_vip_info set IsAlive='Y',oper_date=getdate() where card_id = @cardId and IsAlive is null ";
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@cardId", (object)cardId ?? System.DBNull.Value) };
            int intResult = DBHelper.ExecuteSql(sql, paras);
            return intResult > 0;
        }
        #region  询问用药
        /// <summary>
        /// GetSaleForUD
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cardId">会员卡号</param>
        /// <returns></returns>
        public DataTable GetSaleForUD(string branchNo, string cardId)
        {
            try
            {
                // Derived table t sums sale_qnty for this card per item and per exact oper_date.
                // It keeps only items whose used_days is above zero. That test on the joined table
                // also drops sale lines whose item has no t_bd_item_info row. The NOT EXISTS
                // repeats the same grouping and discards any group that has a later oper_date for
                // the same item, so each item keeps only its latest purchase time. Sales at
                // different times form separate groups, and only lines sharing the latest
                // timestamp are summed.
                string sql = @" select *,Convert(varchar(100),t.oper_date,23) as sale_date,t.sale_qnty*t.used_days as u_days,
        Convert(varchar(100),DATEADD(day,t.sale_qnty*t.used_days,t.oper_date),23) as used_date
        from (select  a.item_no,b.item_name,sum(a.sale_qnty) as sale_qnty,a.oper_date,b.used_days  from t_rm_saleflow a 
                left join t_bd_item_info b on a.item_no=b.item_no 
                where a.card_id=@cardId and b.used_days>0 
                group by a.item_no,b.item_name,b.used_days,a.oper_date,b.used_days) t
                where not exists(select 1 from (select  a.item_no,b.item_name,sum(a.sale_qnty) as sale_qnty,a.oper_date,b.used_days  from t_rm_saleflow a 
                left join t_bd_item_info b on a.item_no=b.item_no 
                where a.card_id=@cardId and b.used_days>0 
                group by a.item_no,b.item_name,b.used_days,a.oper_date,b.used_days) b where b.item_no=t.item_no and b.oper_date>t.oper_date)  ";

                // Of the output columns, u_days is sale_qnty times used_days, and used_date adds
                // that many days to oper_date. Both dates are formatted with style 23 as
                // yyyy-mm-dd. Example: 2 units of an item with used_days 15 give u_days 30 and a
                // used_date 30 days after that purchase. The single @cardId parameter covers both
                // places the text uses it.
                SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@cardId", cardId) };
                return DBHelper.GetData(sql, paras, false);
            }
            catch (System.Exception ex)
            {
                // The caught exception is thrown again, so any failure from building or running
                // the query still reaches the caller.
                throw ex;
            }
        }
        #endregion

        #region  询问用品
        /// <summary>
        /// GetSaleForUS
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cardId">会员卡号</param>
        /// <returns></returns>
        public DataTable GetSaleForUS(string branchNo, string cardId)
        {
            try
            {
                // Starts from every t_bd_base_code row with type_no 'US'. It left joins items
                // whose item_usage equals that code_id, then this card's sale lines for those
                // items. The card test sits in the ON clause, so codes the member never bought
                // still appear, once each. max(c.oper_date) is the latest purchase: issale is '是'
                // (yes) when one exists and '否' (no) otherwise.
                string sql = @"select a.code_name,issale=(case when max(c.oper_date)  is null then '否' else '是' end),
                Convert(varchar(100),max(c.oper_date),23) as sale_date,DATEDIFF(Day,max(c.oper_date),getdate()) as coosdays
                 from dbo.t_bd_base_code a
                left join t_bd_item_info b on b.item_usage=a.code_id
                left join t_rm_saleflow c on (c.item_no=b.item_no and c.card_id=@cardId)
                where a.type_no='US'  group by a.code_id,a.code_name ";

                // sale_date is the latest purchase formatted as yyyy-mm-dd, and coosdays counts
                // day boundaries from it to the server's current date. Example: a last purchase 10
                // days ago gives issale '是' and coosdays 10. A code with no purchase gives '否'
                // with NULL sale_date and NULL coosdays. Rows are grouped by code_id, so two codes
                // sharing a name stay separate.
                SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@cardId", cardId) };
                return DBHelper.GetData(sql, paras, false);
            }
            catch (System.Exception ex)
            {
                // Failures are thrown again to the caller, as in GetSaleForUD.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 查询会员特别人群详细
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public DataTable GetBJYP(string card_id)
        {
            // Returns every column of every t_rm_vip_health_identity row for the card. The id is
            // bound as a parameter, so no quote handling is applied to it.
            string sql = "select * from t_rm_vip_health_identity where card_id=@card_id ";
            SqlParameter[] paras = { new SqlParameter("@card_id", card_id) };
            DataTable dt = DBHelper.GetData(sql, paras);
            return dt;
        }

        /// <summary>
        /// 获取宝宝姓名
        /// </summary>
        /// <returns></returns>
        public string GetVipBabyName(string cardId)
        {
            // Uses the same quote doubling and null replacement as IsAlive to place the card id
            // into the SQL text. Only the baby_name column is selected.
            string sql = string.Format(@"select baby_name from t_rm_vip_motherhood_identity where card_id='{0}' ", (cardId ?? string.Empty).Replace("'", "''"));
            string result = string.Empty;
            // The string.Empty set just above is always replaced by TryStr's result. If the card
            // has several rows, the result is whatever single value GetSingle yields.
            result = DBHelper.GetSingle(sql).TryStr();
            return result;
        }

        /// <summary>
        /// 获取VIP母婴信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable GetVipMotherHood(string cardId)
        {
            try
            {
                // Unlike GetVipBabyName, this returns every mother-and-baby row for the card with
                // five columns, so a card with several babies gives several rows.
                string sql = @"select card_id,baby_birthday_date,baby_sex,baby_name,baby_rem from t_rm_vip_motherhood_identity where card_id=@cardId ";
                SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@cardId", cardId) };
                return DBHelper.GetData(sql, paras, false);
            }
            catch (System.Exception ex)
            {
                // Failures are passed on to the caller unchanged in type, as in the other query
                // methods.
                throw ex;
            }
        }
    }
}
