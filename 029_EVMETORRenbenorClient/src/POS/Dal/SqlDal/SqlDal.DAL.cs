/*
 * Builds and runs the insert for one member record in t_rm_vip_info, and builds a single key
 * parameter for card_id queries. Insert takes the fixed statement from GetInsertSqlForVip, pairs
 * it with the parameter array from GetModelParamete, and runs it through DBHelper.ExecuteSql,
 * returning that call's result.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    public partial class SqlDal
    {
        public int Insert(t_rm_vip_info modelInterface)
        {
            t_rm_vip_info model = modelInterface;
            // Every @ placeholder in the statement needs a parameter of the same name in the
            // array, or the command fails when executed.
            return DBHelper.ExecuteSql(GetInsertSqlForVip(),
                GetModelParamete(model));
        }


        public string GetInsertSqlForVip()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_rm_vip_info(");
            // The column list and the value list below are parallel: each placeholder is the
            // column name prefixed with @, in the same order, so adding or removing a column means
            // editing both lines and the parameters that fill them.
            strSql.Append("card_id,card_no,card_type,vip_name,vip_sex,vip_add,vip_zip,vip_tel,vip_email,vip_tax,card_status,oper_id,oper_date,vip_start_date,vip_end_date,use_num,birthday,social_id,save_amt,residual_amt,consum_amt,consum_count,company,duty,degree,mobile,homeplace,reg_place,live_place,marriage,salary_level,nation,height,weight,blood_type,favor,now_ralvibex_num,ralvibex_num,dec_num,pass,modify_date,com_flag,photo,memo,father_card,item_amt,branch_no,sav_start_date,sav_end_date,source_card_id,vip_add1,vip_add2,annex_property1,annex_property2,annex_property3,annex_property4,annex_property5,annex_property6,annex_property7,annex_property8,annex_property9,annex_property10,picture_type,vip_spec_date1,vip_spec_date2,vip_spec_date3,bth_flag,vip_credentials,vip_work,vip_intent,pur_hobbies,characteristics,vip_trade,vip_rem,oper_id_make,oper_date_make,oper_date_gi,oper_id_gi");
            strSql.Append(") values (");
            strSql.Append("@card_id,@card_no,@card_type,@vip_name,@vip_sex,@vip_add,@vip_zip,@vip_tel,@vip_email,@vip_tax,@card_status,@oper_id,@oper_date,@vip_start_date,@vip_end_date,@use_num,@birthday,@social_id,@save_amt,@residual_amt,@consum_amt,@consum_count,@company,@duty,@degree,@mobile,@homeplace,@reg_place,@live_place,@marriage,@salary_level,@nation,@height,@weight,@blood_type,@favor,@now_ralvibex_num,@ralvibex_num,@dec_num,@pass,@modify_date,@com_flag,@photo,@memo,@father_card,@item_amt,@branch_no,@sav_start_date,@sav_end_date,@source_card_id,@vip_add1,@vip_add2,@annex_property1,@annex_property2,@annex_property3,@annex_property4,@annex_property5,@annex_property6,@annex_property7,@annex_property8,@annex_property9,@annex_property10,@picture_type,@vip_spec_date1,@vip_spec_date2,@vip_spec_date3,@bth_flag,@vip_credentials,@vip_work,@vip_intent,@pur_hobbies,@characteristics,@vip_trade,@vip_rem,@oper_id_make,@oper_date_make,@oper_date_gi,@oper_id_gi");
            strSql.Append(") ");
            return strSql.ToString();
        }


        public SqlParameter[] GetKeyParamete(string card_id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@card_id", SqlDbType.VarChar,20)			};
            // The array holds one VarChar parameter of size 20 named @card_id, so it binds to any
            // statement that uses that placeholder.
            parameters[0].Value = card_id;

            return parameters;
        }
    }
}
