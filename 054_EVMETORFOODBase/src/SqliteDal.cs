/*
 * Builds SQLite parameter arrays and SQL text for the t_rm_vip_info member table, and runs a few
 * parameterized lookups through the _posItemHelper field. GetModelParamete maps the entity's
 * columns, in a fixed order, onto a positional parameter array and turns many null properties into
 * DBNull. The update path pairs the fixed UPDATE text from GetUpdateSql with the smaller array
 * from GetUpdateParamete, and UpdateVip executes them together against the row whose card_id
 * matches. The two read methods return a card's branch class number through a nested select, and
 * the printer rows for a device name. The one rule the methods share is that every @name in the
 * SQL text must match a parameter name in its array.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;


namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// POS的sqlite数据访问类
    /// </summary>
    public partial class SqliteDal
    {
        #region GetModelParamete获取需要创建的SQL参数

        /// <summary>
        /// 获取model的参数 t_rm_vip_info
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetModelParamete(EVMETOR.FOOD.Model.t_rm_vip_info entity)
        {
            // Declares 78 parameters, one per t_rm_vip_info column, each with a DbType and, for
            // most of them, a declared size. The assignments below reach each parameter by array
            // index, not by name. Inserting, removing or reordering an entry here therefore shifts
            // every later index, and values would land on the wrong @name unless all the index
            // numbers below are renumbered to match. The birthday, sav_start_date, sav_end_date
            // and vip_spec_date entries carry no size argument.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@card_id", DbType.String,20),
					new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@card_type", DbType.String,2),
					new SQLiteParameter("@vip_name", DbType.String,8),
					new SQLiteParameter("@vip_sex", DbType.String,2),
					new SQLiteParameter("@vip_add", DbType.String,80),
					new SQLiteParameter("@vip_zip", DbType.String,10),
					new SQLiteParameter("@vip_tel", DbType.String,20),
					new SQLiteParameter("@vip_email", DbType.String,30),
					new SQLiteParameter("@vip_tax", DbType.Decimal,9),
					new SQLiteParameter("@card_status", DbType.String,1),
					new SQLiteParameter("@oper_id", DbType.String,4),
					new SQLiteParameter("@oper_date", DbType.DateTime,8),
					new SQLiteParameter("@vip_start_date", DbType.DateTime,8),
					new SQLiteParameter("@vip_end_date", DbType.DateTime,8),
					new SQLiteParameter("@use_num", DbType.Int32,4),
					new SQLiteParameter("@birthday", DbType.DateTime),
					new SQLiteParameter("@social_id", DbType.String,18),
					new SQLiteParameter("@save_amt", DbType.Decimal,9),
					new SQLiteParameter("@residual_amt", DbType.String,30),
					new SQLiteParameter("@consum_amt", DbType.Decimal,9),
					new SQLiteParameter("@consum_count", DbType.Int32,4),
					new SQLiteParameter("@company", DbType.String,40),
					new SQLiteParameter("@duty", DbType.String,20),
					new SQLiteParameter("@degree", DbType.String,20),
					new SQLiteParameter("@mobile", DbType.String,20),
					new SQLiteParameter("@homeplace", DbType.String,20),
					new SQLiteParameter("@reg_place", DbType.String,20),
					new SQLiteParameter("@live_place", DbType.String,20),
					new SQLiteParameter("@marriage", DbType.String,20),
					new SQLiteParameter("@salary_level", DbType.String,20),
					new SQLiteParameter("@nation", DbType.String,4),
					new SQLiteParameter("@height", DbType.Decimal,5),
					new SQLiteParameter("@weight", DbType.Decimal,5),
					new SQLiteParameter("@blood_type", DbType.String,2),
					new SQLiteParameter("@favor", DbType.String,50),
					new SQLiteParameter("@now_ralvibex_num", DbType.Decimal,9),
					new SQLiteParameter("@ralvibex_num", DbType.Decimal,9),
					new SQLiteParameter("@dec_num", DbType.Decimal,9),
					new SQLiteParameter("@pass", DbType.String,20),
					new SQLiteParameter("@modify_date", DbType.DateTime,8),
					new SQLiteParameter("@com_flag", DbType.String,1),
					new SQLiteParameter("@photo", DbType.String,255),
					new SQLiteParameter("@memo", DbType.String,60),
					new SQLiteParameter("@father_card", DbType.String,20),
					new SQLiteParameter("@item_amt", DbType.Decimal,9),
					new SQLiteParameter("@branch_no", DbType.String,6),
					new SQLiteParameter("@sav_start_date", DbType.DateTime),
					new SQLiteParameter("@sav_end_date", DbType.DateTime),
					new SQLiteParameter("@source_card_id", DbType.String,20),
					new SQLiteParameter("@vip_add1", DbType.String,255),
					new SQLiteParameter("@vip_add2", DbType.String,255),
					new SQLiteParameter("@annex_property1", DbType.String,40),
					new SQLiteParameter("@annex_property2", DbType.String,40),
					new SQLiteParameter("@annex_property3", DbType.String,40),
					new SQLiteParameter("@annex_property4", DbType.String,40),
					new SQLiteParameter("@annex_property5", DbType.String,40),
					new SQLiteParameter("@annex_property6", DbType.String,40),
					new SQLiteParameter("@annex_property7", DbType.String,40),
					new SQLiteParameter("@annex_property8", DbType.String,40),
					new SQLiteParameter("@annex_property9", DbType.String,40),
					new SQLiteParameter("@annex_property10", DbType.String,40),
					new SQLiteParameter("@picture_type", DbType.String,4),
					new SQLiteParameter("@vip_spec_date1", DbType.DateTime),
					new SQLiteParameter("@vip_spec_date2", DbType.DateTime),
					new SQLiteParameter("@vip_spec_date3", DbType.DateTime),
					new SQLiteParameter("@bth_flag", DbType.String,10),
					new SQLiteParameter("@vip_credentials", DbType.String,2),
					new SQLiteParameter("@vip_work", DbType.String,2),
					new SQLiteParameter("@vip_intent", DbType.String,2),
					new SQLiteParameter("@pur_hobbies", DbType.String,255),
					new SQLiteParameter("@characteristics", DbType.String,255),
					new SQLiteParameter("@vip_trade", DbType.String,1),
					new SQLiteParameter("@vip_rem", DbType.String,20),
					new SQLiteParameter("@oper_id_make", DbType.String,4),
					new SQLiteParameter("@oper_date_make", DbType.DateTime,8),
					new SQLiteParameter("@oper_date_gi", DbType.DateTime,8),
					new SQLiteParameter("@oper_id_gi", DbType.String,4)
					};
            // card_id, card_no and card_type are assigned as they are, with no null check.
            // Whatever the entity holds is passed straight through, so a null here is not turned
            // into DBNull the way the later string fields are.
            parameters[0].Value = entity.card_id;
            parameters[1].Value = entity.card_no;
            parameters[2].Value = entity.card_type;
            // Each null check below follows one pattern: a null property becomes DBNull.Value so
            // the provider sends SQL NULL, and any other value is passed on unchanged. For
            // example, vip_name "Li" gives parameters[3].Value "Li", while a null vip_name gives
            // DBNull.Value. An empty string is not null, so it is passed on as a value and is not
            // written as NULL.
            if (entity.vip_name == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = entity.vip_name;
            }
            if (entity.vip_sex == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = entity.vip_sex;
            }
            if (entity.vip_add == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = entity.vip_add;
            }
            if (entity.vip_zip == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = entity.vip_zip;
            }
            if (entity.vip_tel == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = entity.vip_tel;
            }
            if (entity.vip_email == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = entity.vip_email;
            }
            if (entity.vip_tax != null)
            {
                parameters[9].Value = entity.vip_tax;
            }
            else
            {
                parameters[9].Value = entity.vip_tax;
            }
            if (entity.card_status == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = entity.card_status;
            }
            // oper_id and oper_date are assigned directly with no null check, the same way as the
            // first three key fields.
            parameters[11].Value = entity.oper_id;
            parameters[12].Value = entity.oper_date;
            if (entity.vip_start_date != null)
            {
                parameters[13].Value = entity.vip_start_date;
            }
            else
            {
                parameters[13].Value = entity.vip_start_date;
            }
            if (entity.vip_end_date != null)
            {
                parameters[14].Value = entity.vip_end_date;
            }
            else
            {
                parameters[14].Value = entity.vip_end_date;
            }
            if (entity.use_num != null)
            {
                parameters[15].Value = entity.use_num;
            }
            else
            {
                parameters[15].Value = entity.use_num;
            }
            // birthday is declared without a size, but otherwise uses the same null-to-DBNull rule
            // as the string fields. A null date is stored as NULL, and a set date is passed as the
            // property value.
            if (entity.birthday == null)
            {
                parameters[16].Value = DBNull.Value;
            }
            else
            {
                parameters[16].Value = entity.birthday;
            }
            if (entity.social_id == null)
            {
                parameters[17].Value = DBNull.Value;
            }
            else
            {
                parameters[17].Value = entity.social_id;
            }
            // The amount and count fields save_amt, consum_amt and consum_count use the DBNull
            // substitution, so null means no value in the table rather than zero.
            if (entity.save_amt == null)
            {
                parameters[18].Value = DBNull.Value;
            }
            else
            {
                parameters[18].Value = entity.save_amt;
            }
            // residual_amt is declared as DbType.String with size 30, unlike the Decimal amount
            // fields around it. Whatever the property holds is passed on with that parameter type.
            if (entity.residual_amt == null)
            {
                parameters[19].Value = DBNull.Value;
            }
            else
            {
                parameters[19].Value = entity.residual_amt;
            }
            if (entity.consum_amt == null)
            {
                parameters[20].Value = DBNull.Value;
            }
            else
            {
                parameters[20].Value = entity.consum_amt;
            }
            if (entity.consum_count == null)
            {
                parameters[21].Value = DBNull.Value;
            }
            else
            {
                parameters[21].Value = entity.consum_count;
            }
            if (entity.company == null)
            {
                parameters[22].Value = DBNull.Value;
            }
            else
            {
                parameters[22].Value = entity.company;
            }
            if (entity.duty == null)
            {
                parameters[23].Value = DBNull.Value;
            }
            else
            {
                parameters[23].Value = entity.duty;
            }
            if (entity.degree == null)
            {
                parameters[24].Value = DBNull.Value;
            }
            else
            {
                parameters[24].Value = entity.degree;
            }
            if (entity.mobile == null)
            {
                parameters[25].Value = DBNull.Value;
            }
            else
            {
                parameters[25].Value = entity.mobile;
            }
            if (entity.homeplace == null)
            {
                parameters[26].Value = DBNull.Value;
            }
            else
            {
                parameters[26].Value = entity.homeplace;
            }
            if (entity.reg_place == null)
            {
                parameters[27].Value = DBNull.Value;
            }
            else
            {
                parameters[27].Value = entity.reg_place;
            }
            if (entity.live_place == null)
            {
                parameters[28].Value = DBNull.Value;
            }
            else
            {
                parameters[28].Value = entity.live_place;
            }
            if (entity.marriage == null)
            {
                parameters[29].Value = DBNull.Value;
            }
            else
            {
                parameters[29].Value = entity.marriage;
            }
            if (entity.salary_level == null)
            {
                parameters[30].Value = DBNull.Value;
            }
            else
            {
                parameters[30].Value = entity.salary_level;
            }
            if (entity.nation == null)
            {
                parameters[31].Value = DBNull.Value;
            }
            else
            {
                parameters[31].Value = entity.nation;
            }
            // height and weight are Decimal parameters of size 5 and follow the same rule: a null
            // property becomes DBNull, and any other value is passed as it is.
            if (entity.height == null)
            {
                parameters[32].Value = DBNull.Value;
            }
            else
            {
                parameters[32].Value = entity.height;
            }
            if (entity.weight == null)
            {
                parameters[33].Value = DBNull.Value;
            }
            else
            {
                parameters[33].Value = entity.weight;
            }
            if (entity.blood_type == null)
            {
                parameters[34].Value = DBNull.Value;
            }
            else
            {
                parameters[34].Value = entity.blood_type;
            }
            if (entity.favor == null)
            {
                parameters[35].Value = DBNull.Value;
            }
            else
            {
                parameters[35].Value = entity.favor;
            }
            if (entity.now_ralvibex_num != null)
            {
                parameters[36].Value = entity.now_ralvibex_num;
            }
            else
            {
                parameters[36].Value = entity.now_ralvibex_num;
            }
            if (entity.ralvibex_num != null)
            {
                parameters[37].Value = entity.ralvibex_num;
            }
            else
            {
                parameters[37].Value = entity.ralvibex_num;
            }
            if (entity.dec_num != null)
            {
                parameters[38].Value = entity.dec_num;
            }
            else
            {
                parameters[38].Value = entity.dec_num;
            }
            // pass goes into the parameter as the property holds it, with no transformation in
            // this method. Only a null is replaced, by DBNull.
            if (entity.pass == null)
            {
                parameters[39].Value = DBNull.Value;
            }
            else
            {
                parameters[39].Value = entity.pass;
            }
            if (entity.modify_date != null)
            {
                parameters[40].Value = entity.modify_date;
            }
            else
            {
                parameters[40].Value = entity.modify_date;
            }
            if (entity.com_flag == null)
            {
                parameters[41].Value = DBNull.Value;
            }
            else
            {
                parameters[41].Value = entity.com_flag;
            }
            if (entity.photo == null)
            {
                parameters[42].Value = DBNull.Value;
            }
            else
            {
                parameters[42].Value = entity.photo;
            }
            if (entity.memo == null)
            {
                parameters[43].Value = DBNull.Value;
            }
            else
            {
                parameters[43].Value = entity.memo;
            }
            if (entity.father_card == null)
            {
                parameters[44].Value = DBNull.Value;
            }
            else
            {
                parameters[44].Value = entity.father_card;
            }
            if (entity.item_amt == null)
            {
                parameters[45].Value = DBNull.Value;
            }
            else
            {
                parameters[45].Value = entity.item_amt;
            }
            if (entity.branch_no == null)
            {
                parameters[46].Value = DBNull.Value;
            }
            else
            {
                parameters[46].Value = entity.branch_no;
            }
            // The savings date range sav_start_date and sav_end_date has no declared size and uses
            // the DBNull substitution, so either end of the range can be stored as NULL on its
            // own.
            if (entity.sav_start_date == null)
            {
                parameters[47].Value = DBNull.Value;
            }
            else
            {
                parameters[47].Value = entity.sav_start_date;
            }
            if (entity.sav_end_date == null)
            {
                parameters[48].Value = DBNull.Value;
            }
            else
            {
                parameters[48].Value = entity.sav_end_date;
            }
            if (entity.source_card_id == null)
            {
                parameters[49].Value = DBNull.Value;
            }
            else
            {
                parameters[49].Value = entity.source_card_id;
            }
            if (entity.vip_add1 == null)
            {
                parameters[50].Value = DBNull.Value;
            }
            else
            {
                parameters[50].Value = entity.vip_add1;
            }
            if (entity.vip_add2 == null)
            {
                parameters[51].Value = DBNull.Value;
            }
            else
            {
                parameters[51].Value = entity.vip_add2;
            }
            // The ten annex_property fields occupy parameters 52 to 61 in order. annex_propertyN
            // sits at index 51 + N, so annex_property1 is 52 and annex_property10 is 61.
            if (entity.annex_property1 == null)
            {
                parameters[52].Value = DBNull.Value;
            }
            else
            {
                parameters[52].Value = entity.annex_property1;
            }
            if (entity.annex_property2 == null)
            {
                parameters[53].Value = DBNull.Value;
            }
            else
            {
                parameters[53].Value = entity.annex_property2;
            }
            if (entity.annex_property3 == null)
            {
                parameters[54].Value = DBNull.Value;
            }
            else
            {
                parameters[54].Value = entity.annex_property3;
            }
            if (entity.annex_property4 == null)
            {
                parameters[55].Value = DBNull.Value;
            }
            else
            {
                parameters[55].Value = entity.annex_property4;
            }
            if (entity.annex_property5 == null)
            {
                parameters[56].Value = DBNull.Value;
            }
            else
            {
                parameters[56].Value = entity.annex_property5;
            }
            if (entity.annex_property6 == null)
            {
                parameters[57].Value = DBNull.Value;
            }
            else
            {
                parameters[57].Value = entity.annex_property6;
            }
            if (entity.annex_property7 == null)
            {
                parameters[58].Value = DBNull.Value;
            }
            else
            {
                parameters[58].Value = entity.annex_property7;
            }
            if (entity.annex_property8 == null)
            {
                parameters[59].Value = DBNull.Value;
            }
            else
            {
                parameters[59].Value = entity.annex_property8;
            }
            if (entity.annex_property9 == null)
            {
                parameters[60].Value = DBNull.Value;
            }
            else
            {
                parameters[60].Value = entity.annex_property9;
            }
            if (entity.annex_property10 == null)
            {
                parameters[61].Value = DBNull.Value;
            }
            else
            {
                parameters[61].Value = entity.annex_property10;
            }
            if (entity.picture_type == null)
            {
                parameters[62].Value = DBNull.Value;
            }
            else
            {
                parameters[62].Value = entity.picture_type;
            }
            // vip_spec_date1 to vip_spec_date3 sit at indices 63 to 65, declared without a size,
            // and are set to DBNull when null.
            if (entity.vip_spec_date1 == null)
            {
                parameters[63].Value = DBNull.Value;
            }
            else
            {
                parameters[63].Value = entity.vip_spec_date1;
            }
            if (entity.vip_spec_date2 == null)
            {
                parameters[64].Value = DBNull.Value;
            }
            else
            {
                parameters[64].Value = entity.vip_spec_date2;
            }
            if (entity.vip_spec_date3 == null)
            {
                parameters[65].Value = DBNull.Value;
            }
            else
            {
                parameters[65].Value = entity.vip_spec_date3;
            }
            if (entity.bth_flag == null)
            {
                parameters[66].Value = DBNull.Value;
            }
            else
            {
                parameters[66].Value = entity.bth_flag;
            }
            if (entity.vip_credentials == null)
            {
                parameters[67].Value = DBNull.Value;
            }
            else
            {
                parameters[67].Value = entity.vip_credentials;
            }
            if (entity.vip_work == null)
            {
                parameters[68].Value = DBNull.Value;
            }
            else
            {
                parameters[68].Value = entity.vip_work;
            }
            if (entity.vip_intent == null)
            {
                parameters[69].Value = DBNull.Value;
            }
            else
            {
                parameters[69].Value = entity.vip_intent;
            }
            if (entity.pur_hobbies == null)
            {
                parameters[70].Value = DBNull.Value;
            }
            else
            {
                parameters[70].Value = entity.pur_hobbies;
            }
            if (entity.characteristics == null)
            {
                parameters[71].Value = DBNull.Value;
            }
            else
            {
                parameters[71].Value = entity.characteristics;
            }
            if (entity.vip_trade == null)
            {
                parameters[72].Value = DBNull.Value;
            }
            else
            {
                parameters[72].Value = entity.vip_trade;
            }
            if (entity.vip_rem == null)
            {
                parameters[73].Value = DBNull.Value;
            }
            else
            {
                parameters[73].Value = entity.vip_rem;
            }
            // The two operator pairs, oper_id_make with oper_date_make and oper_id_gi with
            // oper_date_gi, sit at indices 74 to 77. Unlike the primary oper_id and oper_date
            // above, these are null-checked.
            if (entity.oper_id_make == null)
            {
                parameters[74].Value = DBNull.Value;
            }
            else
            {
                parameters[74].Value = entity.oper_id_make;
            }
            if (entity.oper_date_make == null)
            {
                parameters[75].Value = DBNull.Value;
            }
            else
            {
                parameters[75].Value = entity.oper_date_make;
            }
            if (entity.oper_date_gi == null)
            {
                parameters[76].Value = DBNull.Value;
            }
            else
            {
                parameters[76].Value = entity.oper_date_gi;
            }
            // oper_id_gi is the last entry, index 77, which closes the 78-element array. A new
            // column belongs after it, with both a new declaration and a new index 78 assignment.
            if (entity.oper_id_gi == null)
            {
                parameters[77].Value = DBNull.Value;
            }
            else
            {
                parameters[77].Value = entity.oper_id_gi;
            }
            // The array is returned with every element's Value set, either from the entity or as
            // DBNull.Value. The caller chooses the SQL text these names are bound into.
            return parameters;
        }

        #endregion

        #region UpdateVip更新会员信息
        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="model">当前的会员信息实体</param>
        /// <returns></returns>
        public int UpdateVip(EVMETOR.FOOD.Model.t_rm_vip_info model)
        {
            // Builds the UPDATE text and its 12 parameters for the given model, then hands both to
            // _posItemHelper.ExecuteSql and returns whatever integer that call returns. Only the
            // columns named in GetUpdateSql are written, so the model's other properties, such as
            // vip_sex or vip_add, have no effect on the stored row.
            return _posItemHelper.ExecuteSql(GetUpdateSql(), GetUpdateParamete(model));
        }
        #endregion

        #region GetUpdateSql获取需要修改的SQL

        /// <summary>
        /// 获取需要修改的SQL
        /// </summary>
        /// <returns>返回修改的SQL</returns>
        public string GetUpdateSql()
        {
            // Builds a fixed UPDATE for one member row. It sets 11 columns and matches the row by
            // card_id. Every @name used here must also appear in GetUpdateParamete, and the two
            // lists are kept in step by hand.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_rm_vip_info set ");
            // Each SET clause ends with a comma except the last one. A new column inserted before
            // bth_flag needs its own trailing comma, and a column appended after bth_flag needs a
            // comma added to the bth_flag line, or the statement will not parse.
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
            // bth_flag is the last assignment, so it has no comma before the WHERE clause.
            strSql.Append(" bth_flag = @bth_flag ");
            // The row is chosen by card_id. A model whose card_id matches no row updates nothing,
            // and no error is raised here.
            strSql.Append(" where card_id=@card_id  ");
            // The result holds no values; every value is bound through the parameters, so member
            // text such as names or memos never becomes part of the SQL string.
            return strSql.ToString();
        }
        #endregion

        #region GetUpdateParamete获取需要修改的SQL参数

        /// <summary>
        /// 获取需要修改的SQL参数 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public SQLiteParameter[] GetUpdateParamete(EVMETOR.FOOD.Model.t_rm_vip_info model)
        {
            // Declares the 12 parameters that GetUpdateSql refers to: card_id for the WHERE clause
            // plus the 11 SET columns. The SQL uses them by name, so the array's order only has to
            // agree with the index numbers used in the assignments below, not with the order of
            // the SET clauses.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@card_id", DbType.String,20),
					new SQLiteParameter("@card_no", DbType.String,20),
					new SQLiteParameter("@card_type", DbType.String,2),
					new SQLiteParameter("@vip_name", DbType.String,8),
					new SQLiteParameter("@vip_tel", DbType.String,20),
					new SQLiteParameter("@vip_email", DbType.String,30),
					new SQLiteParameter("@birthday", DbType.DateTime),
					new SQLiteParameter("@mobile", DbType.String,20),
					new SQLiteParameter("@pass", DbType.String,20),
					new SQLiteParameter("@modify_date", DbType.DateTime,8),
					new SQLiteParameter("@memo", DbType.String,60),
                    new SQLiteParameter("@bth_flag", DbType.String,10),
					};
            // card_id, card_no and card_type are assigned with no null check, matching
            // GetModelParamete. card_id is the row key here.
            parameters[0].Value = model.card_id;
            parameters[1].Value = model.card_no;
            parameters[2].Value = model.card_type;
            // The same null-to-DBNull rule as in GetModelParamete applies to each field below, so
            // a null property clears that column to NULL in the updated row instead of leaving the
            // old value. For example, a model with mobile null and memo "VIP" stores NULL in
            // mobile and "VIP" in memo.
            if (model.vip_name == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.vip_name;
            }
            if (model.vip_tel == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.vip_tel;
            }
            if (model.vip_email == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.vip_email;
            }
            // A null birthday writes NULL to the column, so callers that only want to change other
            // fields must still supply the current birthday or it is cleared.
            if (model.birthday == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.birthday;
            }
            if (model.mobile == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.mobile;
            }
            if (model.pass == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.pass;
            }
            // modify_date uses the DBNull substitution in this method. A null value here clears
            // the stored modify_date.
            if (model.modify_date == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.modify_date;
            }
            if (model.memo == null)
            {
                parameters[10].Value = DBNull.Value;
            }
            else
            {
                parameters[10].Value = model.memo;
            }
            // bth_flag is index 11, the last element. A new SET column needs a new declaration and
            // an index 12 assignment here, as well as its clause in GetUpdateSql.
            if (model.bth_flag == null)
            {
                parameters[11].Value = DBNull.Value;
            }
            else
            {
                parameters[11].Value = model.bth_flag;
            }
            // Returns the array with all 12 values set, ready to pass with GetUpdateSql's text to
            // ExecuteSql.
            return parameters;
        }
        #endregion

        #region GetVipBranchClsNo获取会员建档门店类别编号
        /// <summary>
        /// 获取会员建档门店类别编号
        /// </summary>
        /// <param name="cardId">会员ID</param>
        /// <returns></returns>
        public string GetVipBranchClsNo(string cardId)
        {
            // Resolves the branch class in one query. The inner select finds the branch_no stored
            // on the member row for the card, and the outer select reads branch_clsno for that
            // branch. For example, a card whose row has branch_no "001" returns the branch_clsno
            // of branch "001". If the card is not found, the inner select yields NULL, branch_no =
            // NULL matches no branch, and the result set is empty.
            string sql = @" select branch_clsno
                               from t_bd_branch_info
                               where branch_no=(select branch_no from t_rm_vip_info where card_id=@cardId)";
            // cardId is bound as a parameter, not spliced into the SQL, so any characters in it
            // are treated as data.
            DataTable dt = _posItemHelper.GetData(sql, new SQLiteParameter("@cardId", cardId));
            // The helper's table is checked for both null and zero rows. Either case falls through
            // to string.Empty below, so callers see the same result for an unknown card, a member
            // without a matching branch row, and a null table.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row and first column are read. A branch_clsno that is NULL in the
                // table comes back as DBNull, whose ToString gives an empty string, so that case
                // cannot be told apart from the no-row case below.
                string result = dt.Rows[0][0].ToString();
                return result;
            }
            // Reached when no row was found or the helper returned no table. The method never
            // returns null.
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 获取打印机串口号
        /// </summary>
        /// <param name="prinerName">打印机名称</param>
        /// <returns></returns>
        public DataTable GetPosPrinter(string prinerName)
        {
            // Selects every column of t_sys_pos_printer for rows whose dev_name equals the given
            // name. The match is exact, with no pattern, and the name is bound as a parameter.
            string sql = "select * from t_sys_pos_printer where dev_name = @devName";
            // The helper's DataTable is returned as it is. It may hold zero, one or several rows,
            // and callers pick the columns they need, such as the serial port, from it.
            return _posItemHelper.GetData(sql, new SQLiteParameter("@devName", prinerName));
        }
    }
}
