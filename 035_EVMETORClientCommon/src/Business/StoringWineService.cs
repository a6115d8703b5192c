/*
 * Runs the wine-storage feature against a local database. It keeps a list of storage positions
 * (drink types), creates and edits deposits made of one master row and numbered detail rows, and
 * records withdrawals, cancellations and expiry. It also stores two settings and pushes expiry
 * reminders to a remote member service. The constructor picks the database helper once, and the
 * data methods build SQL text with string.Format, escaping quoted values through SqlText or
 * SqlTextList, and send it through that shared helper. Most write methods join several statements
 * into one batch for a single ExecuteNonQuery call, and most of them set ch_upflag back to 'N' on
 * the rows they touch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using Newtonsoft.Json;

using EVMETOR.Core;
using EVMETOR.Core.Data;

using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.StoringWine;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Vip;


namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// Write methods report through strings: "sucess" on success, a Chinese failure text when no
    /// row was affected, and usually the exception message when an exception is caught and logged.
    /// </summary>
    public class StoringWineService : IStoringWineService, IDisposable
    {
        /// <summary>
        /// Set only by the constructor and used by every data method, so each method relies on the
        /// constructor having run without throwing.
        /// </summary>
        private IDatabaseHelper _localDbHelper = null;
        public StoringWineService()
        {
            // A client type of "0" opens the password-protected SQLite item file; any other value
            // connects to PostgreSQL with the connection string from the global configuration.
            if (ClientConfig.Current.ClientType == "0")
            {
                _localDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _localDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, for example
        /// O'Brien becomes O''Brien; a null value stays null, which string.Format writes as
        /// nothing, so '{0}' becomes ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        private static string SqlTextList(string values)
        {
            // Splits a comma list, trims spaces and any surrounding single quotes from each item,
            // then escapes and re-quotes it, so "N, 'Y'" becomes 'N','Y' for an IN (...) clause;
            // an empty string yields '' and a null input throws on Split.
            return string.Join(",", values.Split(',').Select(v => "'" + SqlText(v.Trim().Trim('\'')) + "'").ToArray());
        }

        public List<EVMETOR.Middleware.Models.StoringWine.WineLocalModel> GetAllWineLocal()
        {
            try
            {
                // An empty table gives an empty list; null is returned only when an exception is
                // caught.
                List<EVMETOR.Middleware.Models.StoringWine.WineLocalModel> wineLocalModelList = new List<Middleware.Models.StoringWine.WineLocalModel>();
                // Query
                string sql = string.Format("select ch_typeno,vch_typename From selrofen_u_drink_type order by ch_typeno");
                // Both columns are read with ToString, so a DBNull code or name becomes an empty
                // string rather than null.
                var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (result != null)
                {
                    if (result.Rows.Count > 0)
                    {
                        foreach (DataRow row in result.Rows)
                        {
                            WineLocalModel model = new WineLocalModel()
                            {
                                TypeNo =row["ch_typeno"].ToString(),
                                TypeName=row["vch_typename"].ToString()
                            };
                            wineLocalModelList.Add(model);
                        }
                    }
                }
                return wineLocalModelList;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return null;
            }
        }

        /// <summary>
        /// "Add" checks for a duplicate code and then leaves the switch to reach the insert at the
        /// bottom; "Update" and "Delete" return from inside the switch; any other doType returns an
        /// empty string without touching the database.
        /// </summary>
        public string SaveWineLocal(string no,string name,string doType)
        {
            try
            {
                string sql = string.Empty;
                string resultMsg = string.Empty;
                switch (doType)
                {
                    case "Add":
                        //检查编号是否存在
                         sql = string.Format(" select count(1) From selrofen_u_drink_type where rtrim(ch_typeno)='{0}'", SqlText(no.Trim()));
                        var cnt = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                        // Any existing row with the same trimmed code stops the add and returns
                        // the "same number already exists" text instead of inserting.
                        if (Convert.ToInt32(cnt) > 0)
                        {
                            resultMsg = "已经存在相同编号的存酒位"; return resultMsg;
                        }
                        break;
                    case "Update":
                        //更新数据
                        sql = string.Format(" update selrofen_u_drink_type set vch_typename='{1}'  where rtrim(ch_typeno)='{0}'", SqlText(no), SqlText(name));
                        var res1 = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                        if (res1>0)
                        {
                            resultMsg = "sucess";
                        }
                        else
                        {
                            resultMsg="数据库操作失败！";
                        }
                        return resultMsg;
                    case "Delete":
                        // Deleting a code that is not present affects zero rows and returns the
                        // failure text.
                        sql = string.Format(" delete from selrofen_u_drink_type where rtrim(ch_typeno)='{0}'", SqlText(no));
                        var res2 = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                         if (res2>0)
                        {
                            resultMsg = "sucess";
                        }
                        else
                        {
                           resultMsg="数据库操作失败！";
                        }
                        return resultMsg;
                    default:
                        return resultMsg;
                }
                // Only the "Add" branch reaches this insert, after the duplicate check has passed;
                // the code and name are stored as given, without the Trim used in the check.
                sql = string.Format("insert into selrofen_u_drink_type(ch_typeno,vch_typename)values('{0}','{1}')", SqlText(no), SqlText(name));
                var ret = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (ret > 0)
                {
                    resultMsg = "sucess";
                }
                else
                {
                    resultMsg = "数据库操作失败！";
                }
                return resultMsg;

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns every detail row of one deposit, ordered by int_no. A ch_cancel of 'G' always
        /// shows as expired; otherwise num_finish &gt; 0 shows as taken and anything else as not
        /// taken. An operator id of '0000' shows as 'system', and other ids come from a left join,
        /// so an unknown id gives null. The num column is what remains, for example num_num 3 and
        /// num_finish 1 give 2.00, with a null num_finish counted as 0.
        /// </summary>
        public DataTable SerachProductDetail(string productNo)
        {
            DataTable dt = null;
            try
            {
                string sql = string.Format(@"SELECT 
                             case when num_finish>0 then  (case when ch_cancel='G' then '已过期' else '已取' end )   else  (case when ch_cancel='G' then '已过期' else '未取' end ) end  as state,
                             selrofen_u_drink_detail.vch_cofferno,   
                             selrofen_u_drink_detail.Int_no,   
                             selrofen_u_drink_detail.Vch_no,   
                             selrofen_u_drink_detail.num_num,   
                             selrofen_u_drink_detail.num_amount,   
                             selrofen_u_drink_detail.num_receivable,   
                             selrofen_u_drink_detail.num_realamount,   
                             selrofen_u_drink_detail.memo,   
                             selrofen_u_drink_detail.ch_cancel,   
                             case when selrofen_u_drink_detail.vch_operid='0000' then 'system' else op.vch_operator end as vch_operId,
                             selrofen_u_drink_detail.dt_operdate,
                             case when selrofen_u_drink_detail.vch_operid1='0000' then 'system' else op1.vch_operator end as vch_operid1,
                             selrofen_u_drink_detail.dt_operdate1,
                             selrofen_u_drink_detail.ch_upflag,   
                             selrofen_u_drink_detail.dt_validdate,   
                             selrofen_u_drink_detail.num_finish ,
                             ( select vch_dishname from selrofen_bt_dish where rtrim(ch_dishno) = rtrim(selrofen_u_drink_detail.vch_no) ) as vch_dishname,
                             vch_spec as ch_unitno,
                             now() as cur_date,
                             (num_num - coalesce ( num_finish,0 ))*1.00 num,
                              0.00 as num_out,
                             '0' as ch_print
                             FROM selrofen_u_drink_detail
                             left join selrofen_sys_operator op on op.vch_operid=selrofen_u_drink_detail.vch_operid
                             left join selrofen_sys_operator op1 on op1.vch_operid=selrofen_u_drink_detail.vch_operid1
                             WHERE vch_cofferno = '{0}' 
                             ORDER BY int_no 
                             ", SqlText(productNo));
                dt = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            // Stays null when the query throws, so callers must handle a null table.
            return dt;
        }


        /// <summary>
        /// Same detail columns as SerachProductDetail, but across many deposits: the deposit
        /// numbers come from a master subquery built in wherePm and placed inside IN (...).
        /// </summary>
        public DataTable MobileShopSerachProductDetail(string serchDate,string state,string paramFilter,string memberNo)
        {
            DataTable dt = null;
            try
            {

                // The date is only an upper bound on the master's dt_operdate; there is no lower
                // bound, unlike SerachProductMaster.
                string wherePm = string.Format(@"select vch_cofferno 
                                                            From selrofen_u_drink_master dm
                                                            left join selrofen_u_drink_type dt on dm.ch_safedepositno=dt.ch_typeno
                                                            left join selrofen_sys_operator op on op.vch_operid=dm.vch_operid
                                                            where dm.dt_operdate <='{0}'",SqlText(serchDate));
                // "0" means no state filter; any other value is taken as a comma list of state
                // codes, for example "N,Y" becomes ch_state in ('N','Y').
                if (state!="0")
                {
                    wherePm += string.Format(" and ch_state in ({0})",SqlTextList(state));
                }
                if (!string.IsNullOrEmpty(memberNo))
                {
                    wherePm += string.Format(" and vch_memberno='{0}'",SqlText(memberNo));
                }
                if (!string.IsNullOrEmpty(paramFilter))
                {
                    // The one filter text is searched in the type name, deposit number, depositor
                    // and phone; only quotes are escaped, so % and _ typed by the user keep their
                    // LIKE meaning.
                    wherePm +=string.Format(" and (dt.vch_typename like '%{0}%' or vch_cofferno like '%{0}%' or dm.vch_deposit like '%{0}%' or dm.vch_tel like '%{0}%') ",SqlText(paramFilter));
                }

                // wherePm is inserted as is because each value inside it was already escaped when
                // it was appended.
                string sql = string.Format(@"SELECT 
                             case when num_finish>0 then  (case when ch_cancel='G' then '已过期' else '已取' end )   else  (case when ch_cancel='G' then '已过期' else '未取' end ) end  as state,
                             selrofen_u_drink_detail.vch_cofferno,   
                             selrofen_u_drink_detail.Int_no,   
                             selrofen_u_drink_detail.Vch_no,   
                             selrofen_u_drink_detail.num_num,   
                             selrofen_u_drink_detail.num_amount,   
                             selrofen_u_drink_detail.num_receivable,   
                             selrofen_u_drink_detail.num_realamount,   
                             selrofen_u_drink_detail.memo,   
                             selrofen_u_drink_detail.ch_cancel,   
                             case when selrofen_u_drink_detail.vch_operid='0000' then 'system' else op.vch_operator end as vch_operId,
                             selrofen_u_drink_detail.dt_operdate,
                             case when selrofen_u_drink_detail.vch_operid1='0000' then 'system' else op1.vch_operator end as vch_operid1,
                             selrofen_u_drink_detail.dt_operdate1,
                             selrofen_u_drink_detail.ch_upflag,   
                             selrofen_u_drink_detail.dt_validdate,   
                             selrofen_u_drink_detail.num_finish ,
                             ( select vch_dishname from selrofen_bt_dish where rtrim(ch_dishno) = rtrim(selrofen_u_drink_detail.vch_no) ) as vch_dishname,
                             vch_spec as ch_unitno,
                             now() as cur_date,
                             (num_num - coalesce ( num_finish,0 ))*1.00 num,
                              0.00 as num_out,
                             '0' as ch_print
                             FROM selrofen_u_drink_detail
                             left join selrofen_sys_operator op on op.vch_operid=selrofen_u_drink_detail.vch_operid
                             left join selrofen_sys_operator op1 on op1.vch_operid=selrofen_u_drink_detail.vch_operid1
                             WHERE vch_cofferno in ({0})
                             ORDER BY int_no 
                             ", wherePm);
                // Returns null when the query throws, like SerachProductDetail.
                dt = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            return dt;
        }


        /// <summary>
        /// Maps ch_state N, C and Y to the normal, cancelled and taken texts, with any other code
        /// shown as other. The empty table created first is what is returned if the query throws.
        /// </summary>
        public DataTable SerachProductMasterByProductNo(string productNo)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql=string.Format(@"select 
                                             case when ch_state='N' then '正常' when ch_state='C' then '已取消' when ch_state='Y' then '已取' else '其它' end as status,
                                             vch_cofferno,vch_other,vch_otherid,vch_address,
                                             vch_voucherno,
                                             ch_safedepositno,
                                             dm.vch_deposit,
                                             dm.vch_cardid,
                                             dm.vch_tel,
                                             dm.memo,
                                             case when dm.vch_operid='0000' then 'system' else op.vch_operator end as vch_operator,
                                             dm.dt_operdate
                                             From selrofen_u_drink_master dm
                                             left join selrofen_u_drink_type dt on dm.ch_safedepositno=dt.ch_typeno
                                             left join selrofen_sys_operator op on op.vch_operid=dm.vch_operid
                                             where vch_cofferno='{0}' ",SqlText(productNo));
                dt = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            return dt;
        }


        /// <summary>
        /// Both date bounds are inclusive and are compared as quoted text against dt_operdate.
        /// </summary>
        public DataTable SerachProductMaster(string beginDate,string endDate, string state,string paramFilter,string memberNo)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql=string.Format(@"select 
                                             case when ch_state='N' then '正常' when ch_state='C' then '已取消' when ch_state='Y' then '已取' else '其它' end as status,
                                             vch_cofferno,
                                             dt.vch_typename,
                                             dm.vch_deposit,
                                             dm.vch_cardid,
                                             dm.vch_tel,
                                             dm.memo,
                                             case when dm.vch_operid='0000' then 'system' else op.vch_operator end as vch_operator,
                                             dm.dt_operdate
                                             From selrofen_u_drink_master dm
                                             left join selrofen_u_drink_type dt on dm.ch_safedepositno=dt.ch_typeno
                                             left join selrofen_sys_operator op on op.vch_operid=dm.vch_operid
                                             where dm.dt_operdate>='{0}' and dm.dt_operdate<='{1}' ",SqlText(beginDate),SqlText(endDate));
                // Here state is a single code matched with =, not a list as in the mobile
                // variants.
                if (state != "0")
                {
                    sql += string.Format(" and ch_state='{0}'", SqlText(state));
                }
                if (!string.IsNullOrEmpty(memberNo))
                {
                    sql += string.Format(" and vch_memberno='{0}'", SqlText(memberNo));
                }
                if (!string.IsNullOrEmpty(paramFilter))
                {
                    sql += string.Format(" and (dt.vch_typename like '%{0}%' or vch_cofferno like '%{0}%' or dm.vch_deposit like '%{0}%' or dm.vch_tel like '%{0}%') ",SqlText(paramFilter));
                }
                dt = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            return dt;
        }

        /// <summary>
        /// Mirrors SerachProductMaster but with only an upper date bound and a comma list of states
        /// through SqlTextList, matching the subquery used by MobileShopSerachProductDetail.
        /// </summary>
        public DataTable MobileShopSerachProductMaster(string serchDate, string state, string paramFilter, string memberNo)
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = string.Format(@"select 
                                             case when ch_state='N' then '正常' when ch_state='C' then '已取消' when ch_state='Y' then '已取' else '其它' end as status,
                                             vch_cofferno,
                                             dt.vch_typename,
                                             dm.vch_deposit,
                                             dm.vch_cardid,
                                             dm.vch_tel,
                                             dm.memo,
                                             case when dm.vch_operid='0000' then 'system' else op.vch_operator end as vch_operator,
                                             dm.dt_operdate
                                             From selrofen_u_drink_master dm
                                             left join selrofen_u_drink_type dt on dm.ch_safedepositno=dt.ch_typeno
                                             left join selrofen_sys_operator op on op.vch_operid=dm.vch_operid
                                             where  dm.dt_operdate<='{0}' ", SqlText(serchDate));
                if (state != "0")
                {
                    sql += string.Format(" and ch_state in ({0})", SqlTextList(state));
                }
                if (!string.IsNullOrEmpty(memberNo))
                {
                    sql += string.Format(" and vch_memberno='{0}'", SqlText(memberNo));
                }
                if (!string.IsNullOrEmpty(paramFilter))
                {
                    sql += string.Format(" and (dt.vch_typename like '%{0}%' or vch_cofferno like '%{0}%' or dm.vch_deposit like '%{0}%' or dm.vch_tel like '%{0}%') ", SqlText(paramFilter));
                }
                dt = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            return dt;
        }
        /// <summary>
        /// Saves a whole deposit in one batch. A new number is always computed, but it is used only
        /// when the master has no vch_cofferno, in which case a master row is inserted. Detail rows
        /// with Int_no 0 are inserted with fresh sequence numbers, and other rows only get their
        /// valid date updated. sheetNo returns the number that was used.
        /// </summary>
        public string SaveWineData(WineMasterModel wineMasterModel, List<WineDetialModel> wineDetialModelList,out string sheetNo)
        {
            try
            {
                string sql = string.Empty;
                // Starts the new number as yyyyMMdd followed by a dash; the century is cut off
                // after the sequence is appended.
                string productNo = DateTime.Now.ToString("yyyyMMdd")+"-";//产生新编号

                string lsh = "00000";
                 // Counts master rows whose dt_operdate falls on today's date, with a missing date
                 // treated as now, so the next sequence is that count plus one.
                 sql = string.Format(@"SELECT COUNT(1) FROM selrofen_u_drink_master WHERE to_char(coalesce(dt_operdate,now()),'yyyy-mm-dd')='{0}'    ",DateTime.Now.ToString("yyyy-MM-dd"));
                object result=_localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);
                int a = Convert.ToInt32(result.ToString()) + 1;
                // Left-pads the sequence to five digits, for example a = 7 gives "00007" and a =
                // 123 gives "00123". A count above 99998 makes the Substring length negative, and
                // the throw is caught below.
                if (lsh.Length == a.ToString().Length)
                {
                    lsh = a.ToString();
                }
                else
                {
                    lsh = lsh.Substring(0, lsh.Length - a.ToString().Length) + a.ToString();
                }
                sql = string.Empty;
                productNo += lsh;
                // Removes the first two characters, so yyyyMMdd-00007 becomes yyMMdd-00007.
                productNo = productNo.Substring(2, productNo.Length-2);
                // An empty deposit number means a new deposit: the master is inserted with state
                // 'N', ch_upflag 'N' and dt_operdate now(), and it leads the batch.
                if (string.IsNullOrEmpty(wineMasterModel.vch_cofferno))
                {
                    
                    //产生批次号

                    sql = string.Format(@"INSERT INTO selrofen_u_drink_master(vch_cofferno,ch_safedepositno,vch_voucherno,vch_deposit,vch_cardID,vch_other,vch_otherid,vch_address,vch_tel,ch_state,memo,vch_operID,dt_operdate,ch_upflag,vch_memberno)
                                      VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','N','{9}','{10}',now(),'N','{11}');  ",
         productNo, SqlText(wineMasterModel.ch_safedepositno), SqlText(wineMasterModel.vch_voucherno), SqlText(wineMasterModel.vch_deposit), SqlText(wineMasterModel.vch_cardID), SqlText(wineMasterModel.vch_other), SqlText(wineMasterModel.vch_otherID), SqlText(wineMasterModel.vch_address), SqlText(wineMasterModel.vch_tel), SqlText(wineMasterModel.memo), SqlText(wineMasterModel.vch_operID), SqlText(wineMasterModel.memberNo));
                }
                else//更新
                {
                    // For an existing deposit the freshly computed number is discarded and the
                    // stored one is used for the detail rows.
                    productNo = SqlText(wineMasterModel.vch_cofferno);
                }
                // Starts at 1 and adds one for each row already numbered, so new rows follow them.
                // For example, a list holding rows 1 and 2 plus one new row gives the new row
                // number 3. This relies on the list containing every existing row of the deposit.
                int index = 1;//序号
                foreach (WineDetialModel model in wineDetialModelList)
                {
                    if (model.Int_no.ToString() != "0")
                    {
                        index += 1;
                    }
                }
                foreach (WineDetialModel model in wineDetialModelList)
                {
                    // Int_no 0 marks a row that is not in the database yet.
                    if (string.IsNullOrEmpty(model.Int_no.ToString()) || model.Int_no.ToString()=="0")
                    {
                        sql += string.Format(@"INSERT INTO selrofen_u_drink_detail(vch_cofferno,Int_no,Vch_no,num_num,num_amount,num_receivable,num_realamount,memo,ch_cancel,vch_operID,ch_upflag,dt_validdate,num_finish,dt_operdate,vch_spec)
                                           VALUES('{0}',{1},'{2}',{3},{4},{5},{6},'{7}','N','{8}','N','{9}',0,now(),'{10}');  ",
                       productNo, index, SqlText(model.Vch_no), model.num_num, model.num_amount, model.num_receivable, model.num_realamount, SqlText(model.memo), SqlText(model.vch_operID), model.dt_validdate.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss"),SqlText(model.spec));
                        // Advanced only after an insert, so several new rows get consecutive
                        // numbers.
                        index += 1;
                    }
                    else//更新
                    {
                        // Existing rows are matched by the master's vch_cofferno and Int_no, and
                        // only dt_validdate changes; quantities and amounts are left alone.
                        sql += string.Format("update selrofen_u_drink_detail set dt_validdate='{0}' where vch_cofferno='{1}' and Int_no={2};  ",
                             model.dt_validdate.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss"),
                            SqlText(wineMasterModel.vch_cofferno),model.Int_no);
                    }
                }
                // Runs last in the batch, after every insert and update, so every detail row of
                // the deposit ends with ch_upflag 'N'.
                sql += string.Format(@"update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}'",productNo);

                // The affected-row count is not checked, so the method reports success whenever
                // the batch does not throw.
                _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                sheetNo = string.IsNullOrEmpty(wineMasterModel.vch_cofferno) ? productNo : wineMasterModel.vch_cofferno;
                return "sucess";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                // The out parameter must be assigned on every path, so failures return an empty
                // number together with the exception message.
                sheetNo = "";
                return ex.Message;
            }

        }

        /// <summary>
        /// Removes one detail row and resets ch_upflag on the rest. The remaining rows keep their
        /// Int_no values, and a non-numeric detialNo throws in Convert.ToInt32 and comes back as
        /// the exception message.
        /// </summary>
        public string DeleteDetial(string productNo, string detialNo)
        {
            try
            {
                string sql = string.Format(@"DELETE from selrofen_u_drink_detail WHERE vch_cofferno='{0}' AND Int_no={1}; update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}' ", SqlText(productNo), Convert.ToInt32(detialNo));

                _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                return "sucess";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }

        }


        /// <summary>
        /// Appends every given model as a new detail row, numbered after the current row count. For
        /// example, 3 existing rows make the new rows 4, 5 and so on. The operator id is written
        /// empty, and vch_spec is not set here.
        /// </summary>
        public string SaveWineDetial(string productNo, List<WineDetialModel> wineDetialModelList)
        {
            try
            {

                //插入或者更新明细数据
                int index = 1;//序号
                // This count query is also the start of the batch string, so the final
                // ExecuteNonQuery runs the same SELECT again before the inserts.
                string sql = string.Format(@"SELECT COUNT(1) FROM selrofen_u_drink_detail WHERE vch_cofferno='{0}';  ",SqlText(productNo));

                object result = _localDbHelper.ExecuteQueryAsSingle(sql, CommandType.Text);

                index += Convert.ToInt32(result.ToString());
                foreach (WineDetialModel model in wineDetialModelList)
                {

                    sql += string.Format(@"INSERT INTO selrofen_u_drink_detail(vch_cofferno,Int_no,Vch_no,num_num,num_amount,num_receivable,num_realamount,memo,ch_cancel,vch_operID,ch_upflag,dt_validdate,num_finish,dt_operdate)
                                           VALUES('{0}',{1},'{2}',{3},{4},{5},{6},'{7}','N','{8}','N','{9}',0,now());  ",
                    SqlText(productNo), index, SqlText(model.Vch_no), model.num_num, model.num_amount, model.num_receivable, model.num_realamount, SqlText(model.memo), "", model.dt_validdate.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss"));
                    index += 1;
                }
                sql += string.Format(@"  update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}';  ", SqlText(productNo));
                _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                return "sucess";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }

        }

        public string GetWine(string productNo, string detailNo, int getNum)
        {
            return "";
        }

        /// <summary>
        /// Adds addNum to num_num of one row, so a negative value lowers the stored quantity. Both
        /// numbers are parsed first, so malformed text throws before any SQL is sent.
        /// </summary>
        public string UpdateWineDetialNum(string productNo, string wineDetialNo, string addNum)
        {
            try
            {

                string sql = string.Format(@"update selrofen_u_drink_detail set num_num=num_num+{0},ch_upflag='N' where vch_cofferno='{1}' and Int_no={2};  ",Convert.ToDecimal(addNum),SqlText(productNo),Convert.ToInt32(wineDetialNo));
                sql += string.Format(@"update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}'", SqlText(productNo));
                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (result > 0)
                {
                    return "sucess";
                }

                return "数据库操作失败";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }
        }

        /// <summary>
        /// Records a withdrawal from one detail row. It first sums quantities over the whole
        /// deposit and closes the master when this withdrawal takes the last of it; then it adds
        /// getNum to that row's num_finish, stores the real amount and operator, and marks the row
        /// 'Y'.
        /// </summary>
        public string GetWine(string productNo, string wineDetialNo,string getNum,string shijiAmount,string operId)
        {
          
            try
            {

                string sql=string.Format(@"   select sum(num_num) as num_num,sum(num_finish) as num_finish From selrofen_u_drink_detail where vch_cofferno='{0}';   ",SqlText(productNo));
                var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                sql = "";
                if (result != null)
                {
                    if (result.Rows.Count > 0)
                    {
                        // The sums come back as text. A deposit with no detail rows, or one whose
                        // num_finish values are all null, gives an empty string here, which makes
                        // Convert.ToDecimal throw.
                        decimal num_num = Convert.ToDecimal(result.Rows[0]["num_num"].ToString());
                        decimal num_finish = Convert.ToDecimal(result.Rows[0]["num_finish"].ToString());
                        
                        // Closes the master only on an exact match. For example, 5 stored and 3
                        // already taken plus a getNum of 2 sets the master to 'Y' with dt_out
                        // now(); taking more or less leaves the master open.
                        if (num_num == Convert.ToDecimal(getNum) + num_finish)
                        {
                            sql = string.Format(@"update selrofen_u_drink_master set dt_out=now(),ch_state='Y',ch_upflag='N' where vch_cofferno='{0}';   ",SqlText(productNo));
                        }
                    }
                }
                // The real amount is written as a quoted number, and the row's ch_cancel becomes
                // 'Y' even when part of its quantity remains.
                sql += string.Format(@"update selrofen_u_drink_detail set num_finish=num_finish+{2},num_realamount='{3}',ch_upflag='N',vch_operid1='{4}',dt_operdate1=now(),ch_cancel='Y' where vch_cofferno='{0}'and int_no={1};   ",
                SqlText(productNo), Convert.ToInt32(wineDetialNo.Trim()), Convert.ToDecimal(getNum), Convert.ToDecimal(shijiAmount), SqlText(operId));
                sql += string.Format(@"update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}';  ",SqlText(productNo));

                int fs = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (fs>0)
                {
                    return "sucess";
                }

                return "数据库操作失败"; 
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
            // Unlike the other write methods, a caught exception leads to an empty string instead
            // of the exception message.
            return "";
        }

        /// <summary>
        /// Cancels a deposit: the master gets state 'C' and every detail row gets ch_cancel 'C',
        /// both with ch_upflag 'N', in one batch.
        /// </summary>
        public string CancelWine(string productNo)
        {
            try
            {
                string sql = string.Format(@"update selrofen_u_drink_master set  ch_state='C',ch_upflag='N'  where vch_cofferno='{0}';   ",SqlText(productNo));
                sql += string.Format(@"update selrofen_u_drink_detail set ch_upflag='N',ch_cancel='C' where vch_cofferno='{0}'",SqlText(productNo));

                int fs = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (fs > 0)
                {
                    return "sucess";
                }

                return "数据库操作失败";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }
        }

        /// <summary>
        /// Deleting before inserting keeps exactly one row per parameter: wine_validdate_tip holds
        /// the reminder day count and wine_get_print the withdrawal print format. Both changes go
        /// in one batch.
        /// </summary>
        public string  AddWineParam(string numDay,string checkPrint)
        {
            try
            {

                string sql = "delete from  selrofen_sys_parameter where vch_parameter='wine_validdate_tip'; delete from  selrofen_sys_parameter where vch_parameter='wine_get_print';  ";
                sql += string.Format(@"insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('wine_validdate_tip','{0}','存酒有效期提醒天数');
                                             insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain)values('wine_get_print','{1}','取酒打印格式')",SqlText(numDay),SqlText(checkPrint));

                int result = _localDbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (result>0){
                    return "sucess";
                }
                return "数据库操作失败";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return ex.Message;
            }
        }


        /// <summary>
        /// Reads both parameters in one row through two scalar subqueries, and falls back to "0"
        /// for any value that is missing or empty.
        /// </summary>
        public void GetWineParam(out string numDay, out string checkPrint)
        {
            try
            {
                string wine_validdate_tip = "0";//有效期提醒
                string wine_get_print = "0";//取酒提醒
                string sql = string.Format(@"select
                                             (select vch_value From selrofen_sys_parameter where vch_parameter='wine_validdate_tip') as wine_validdate_tip,
                                             (select vch_value From selrofen_sys_parameter where vch_parameter='wine_get_print') as wine_get_print");
                var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (result != null)
                {
                    if (result.Rows.Count > 0)
                    {
                        // A missing parameter arrives as DBNull, not null, so the == null test
                        // does not catch it; DBNull.ToString() gives an empty string, which the
                        // checks below turn into "0".
                        wine_validdate_tip = result.Rows[0]["wine_validdate_tip"] ==null?"0": result.Rows[0]["wine_validdate_tip"].ToString();
                        wine_get_print = result.Rows[0]["wine_get_print"]==null?"0":result.Rows[0]["wine_get_print"].ToString();
                    }
                }
               
                numDay = string.IsNullOrEmpty(wine_validdate_tip)?"0":wine_validdate_tip;
                checkPrint = string.IsNullOrEmpty(wine_get_print) ? "0" : wine_get_print;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                // The out parameters must be set on every path, so a failed query yields "0" for
                // both.
                numDay = "0";
                checkPrint ="0";
            }
        }

        /// <summary>
        /// Marks expired stock. The query returns one 'D' row for each detail whose valid date is
        /// on or before today and whose ch_cancel is not already 'G', plus one 'M' row for each
        /// deposit holding such details. 'M' rows set the master to state 'C', and 'D' rows set the
        /// detail to 'G', which includes details already taken or cancelled.
        /// </summary>
        public void CheckOverdueSaveWine()
        {
            //过期，更新状态
            try
            {
                //计算当前时间
                DateTime currentDate = DateTime.Now;
                string currentstr = currentDate.ToString("yyyy-MM-dd");
                // The date is compared as yyyy-MM-dd text, and the 'G' test keeps a detail that
                // was already expired from being selected again.
                string sql=string.Format(@"select vch_cofferno,int_no,'D' as type From selrofen_u_drink_detail where dt_validdate<='{0}' and ch_cancel<>'G'
                                            union all
                                           select vch_cofferno,0,'M' From selrofen_u_drink_detail where dt_validdate<='{0}' and ch_cancel<>'G' group by vch_cofferno",currentstr);
                var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);

                string sq = "";//数据库操作
                if (result != null)
                {
                    foreach (DataRow row in result.Rows)
                    {
                        if (row["type"].ToString() == "M")//master
                        {
                            sq += string.Format("update selrofen_u_drink_master set ch_state='C',ch_upflag='N' where vch_cofferno='{0}'; ", SqlText(row["vch_cofferno"]));
                        }
                        else//detial
                        {

                            sq += string.Format("update selrofen_u_drink_detail set ch_cancel='G' where vch_cofferno='{0}' and int_no={1}; ", SqlText(row["vch_cofferno"]), Convert.ToInt32(row["int_no"]));
                            // The flag reset for the whole deposit is repeated once per expired
                            // detail, which leaves the same result each time.
                            sq += string.Format("update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}';  ", SqlText(row["vch_cofferno"]));

                        }

                    }
                    // When nothing has expired, no statement is sent.
                    if (!string.IsNullOrEmpty(sq))
                    {

                        _localDbHelper.ExecuteNonQuery(sq, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }


        /// <summary>
        /// 补丁操作
        /// </summary>
        public void HistoryDoOverdueSaveWine()
        {
            // Sets ch_upflag to 'N' on every master that has detail rows and on all of their
            // detail rows, with no date or state test; masters without any detail rows are not
            // touched. The detail statement is repeated once per detail row of the deposit.
            try
            {
                //计算当前时间
                DateTime currentDate = DateTime.Now;
                string currentstr = currentDate.ToString("yyyy-MM-dd");
                string sql = string.Format(@"select vch_cofferno,int_no,'D' as type From selrofen_u_drink_detail  
                                            union all
                                           select vch_cofferno,0,'M' From selrofen_u_drink_detail   group by vch_cofferno");
                var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);

                string sq = "";//数据库操作
                if (result != null)
                {
                    foreach (DataRow row in result.Rows)
                    {
                        if (row["type"].ToString() == "M")//master
                        {
                            sq += string.Format("update selrofen_u_drink_master set ch_upflag='N' where vch_cofferno='{0}'; ", SqlText(row["vch_cofferno"]));
                        }
                        else//detial
                        {
                            sq += string.Format("update selrofen_u_drink_detail set ch_upflag='N' where vch_cofferno='{0}';  ", SqlText(row["vch_cofferno"]));

                        }

                    }
                    if (!string.IsNullOrEmpty(sq))
                    {

                        _localDbHelper.ExecuteNonQuery(sq, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// Sends reminders for deposits about to expire. It reads the reminder day count, and if it
        /// is above 0 it selects open details ('N') whose valid date equals today plus that many
        /// days. It adds the dish name, depositor, phone and member number, then serialises the
        /// table to JSON for the remote member service together with the company and the day count.
        /// </summary>
        public void SaveWinePushMessage()
        {
            
            try
            {

                //取出需要提醒天数
                string wine_validdate_tip = "0";//有效期提醒
                string wine_get_print = "0";//取酒提醒
                GetWineParam(out wine_validdate_tip,out wine_get_print);
                // A reminder setting of "0", or a missing one that GetWineParam turned into "0",
                // disables the push; a non-numeric value throws and is logged.
                if (Convert.ToInt32(wine_validdate_tip) > 0)
                {
                    DateTime currentDate = DateTime.Now;
                    currentDate = currentDate.AddDays(Convert.ToInt32(wine_validdate_tip));
                    string currentstr = currentDate.ToString("yyyy-MM-dd");
                    // The date test is an equality, so each detail falls into exactly one day's
                    // reminder run; a day without a run sends nothing for that detail.
                    string sql = string.Format(@"select *,
                                                (select vch_dishname from selrofen_bt_dish where ch_dishno = selrofen_u_drink_detail.vch_no ) as vch_dishname,
                                                 (select vch_deposit from selrofen_u_drink_master where vch_cofferno = selrofen_u_drink_detail.vch_cofferno ) as vch_depositName,
                                                 (select vch_tel from selrofen_u_drink_master where vch_cofferno = selrofen_u_drink_detail.vch_cofferno ) as vch_tel,
                                                  (select vch_memberno from selrofen_u_drink_master where vch_cofferno = selrofen_u_drink_detail.vch_cofferno ) as vch_memberno
                                                 From selrofen_u_drink_detail 
                                              where dt_validdate = '{0}' and ch_cancel = 'N'", currentstr);
                    var result = _localDbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                    if (result!=null)
                    {
                        if (result.Rows.Count>0)
                        {
                             // A new service proxy is created for each push, and the returned flag
                             // is not used.
                             IVipMember _member = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                             bool picc = _member.PushSaveWineMessage(JsonConvert.SerializeObject(result), ClientConfig.Current.OwnerBranch.VchCompany, wine_validdate_tip);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// Releases nothing; the database helper is left as it is.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
