/*
 * Manages dish warn records in the selrofen_u_dish_warn table through three operations: cancel the
 * active record for a dish and spec, add a new one after validation and a conflict check, and list
 * the records active right now. A record counts as active when ch_state is '1' and its end time
 * has not passed; Cancel and AddWarn also treat a null ch_state as '1', while Query requires
 * exactly '1'. Cancel opens its own PGSqlHelper from the configured connection string, while
 * AddWarn and Query share the helper made in the constructor. Every method catches exceptions and
 * returns a failed APIResult whose message includes the exception text.
 */
using Castle.Core;

using EVMETOR.Core.Data;

using EVMETOR.MobileShop.Common;

using EVMETOR.Middleware;

using EVMETOR.Middleware.Data;



using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;

using System.Collections.Generic;

using System.Data;

using System.Data.Common;

using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;

using JalviNo.Dinner.MobileShop.NetworkMiddleware;



namespace EVMETOR.MobileShop.Service

{

    [ProductFlag(ProductCodes.Restaurant)]

    public class DishWarnServices : IDishWarnService, IBaseBusiness

    {

        /// <summary>
        /// Helper from DataProviderFactory, used by AddWarn and Query; Cancel declares a local of
        /// the same name, so it never touches this field.
        /// </summary>
        protected IDatabaseHelper _dbHelper;

        /// <summary>

        /// 构造函数

        /// </summary>

        public DishWarnServices()

        {

            _dbHelper = DataProviderFactory.CreateDataProvider();

        }



        /// <summary>

        /// 取消沽清

        /// </summary>

        /// <param name="uuid">平板设备唯一标识</param>

        /// <param name="dishNo">菜品编号</param>

        /// <param name="dishSpec">菜品规格</param>
        /// <param name="operId">操作员iD</param>

        public APIResult Cancel(string uuid, string dishNo, string dishSpec, string operId)

        {

            APIResult result = new APIResult();

            string cmdText = string.Empty;

            try

            {

                // The local PGSqlHelper hides the field for the whole using block, so every call
                // below runs on this connection and its transaction.
                using (PGSqlHelper _dbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
                {
                    _dbHelper.BeginTransaction();

                    DateTime now = DateTime.Now;

                    // The operator must hold permission "0756" with flag "Y"; without it the
                    // transaction is aborted and nothing is read or written.
                    bool ishasPermission = _dbHelper.CheckHasPermission(operId, "0756", "Y");

                    if (!ishasPermission)

                    {
                        _dbHelper.AbortTransaction();
                        return new APIResult() { State = false, Msg = "当前操作员没有估清管理的权限" };

                    }

                    // A record matches when its dish number is equal, a null spec on either side
                    // compares as '', its state is null or '1', and its end time is later than
                    // now; a record ending exactly now is not matched.
                    cmdText = "SELECT int_flowID,ch_state ,dt_end FROM selrofen_u_dish_warn WHERE ch_dishno = @ch_dishno AND COALESCE(vch_spec,'')=COALESCE(@vch_spec,'') AND COALESCE(ch_state,'1')='1' AND dt_end > @getData";

                    var dbParameters = new DbParameter[]

                {

                    _dbHelper.CreateParameter("@ch_dishno", dishNo),

                    _dbHelper.CreateParameter("@vch_spec", dishSpec),
                    _dbHelper.CreateParameter("@getData", now.ToString("yyyy-MM-dd HH:mm:ss"))

                };

                    //替换参数

                    _dbHelper.ReNameParams = true;

                    var dt = _dbHelper.FillDataTable(cmdText, dbParameters);

                    // Holds the flow id of the current row; it is only read inside the loop.
                    int int_flowID = 0;

                    if (dt != null && dt.Rows.Count > 0)

                    {
                        foreach (DataRow dr in dt.Rows)

                        {
                            // Each matching row is updated separately by its int_flowID, so if
                            // several active records exist for the dish and spec, all of them are
                            // cancelled.
                            int_flowID = Convert.ToInt32(dr["int_flowID"]);

                            //更新沽清记录

                            cmdText = string.Format("Update selrofen_u_dish_warn set ch_state =0,vch_cancel =@vch_cancel,dt_cancel ='{0}' where int_flowID ={1}", now.ToString("yyyy-MM-dd HH:mm:ss"), int_flowID);

                            _dbHelper.Execute(cmdText, _dbHelper.CreateParameter("@vch_cancel", operId ?? string.Empty));

                            _dbHelper.CompleteTransaction();
                            
                        }
                        return new APIResult() { State = true, Msg = "取消沽清成功" };

                    }

                    else

                    {

                        // No active record was found, so the transaction is aborted and the call
                        // reports failure instead of success.
                        _dbHelper.AbortTransaction();

                        return new APIResult() { State = false, Msg = "此菜品当前没有沽清记录或已取消!" };

                    }
                }

            }

            catch (Exception ex)

            {

                return new APIResult() { State = false, Msg = "取消沽清失败" + ex.ToString() };

            }

        }



        /// <summary>

        /// 沽清设置

        /// </summary>

        /// <param name="uuid">平板设备唯一标识</param>

        /// <param name="dishNo">菜品编号</param>

        /// <param name="dishSpec">菜品规格</param>

        /// <param name="beginDate">开始时间</param>

        /// <param name="endDate">结束时间</param>

        /// <param name="num_warn">沽清数量</param>

        /// <param name="num_warn_inform">预警数量</param>

        /// <param name="operId">操作员iD</param>

        public APIResult AddWarn(string uuid, string dishNo, string dishSpec, string beginDate, string endDate, int num_warn, int num_warn_inform, string operId)
        {
            using (var tran = _dbHelper.BeginTransaction())

            {

                try

                {
                    // The beginDate argument is replaced with the current time, so a record always
                    // starts when it is added, and the empty check below is made on this value.
                    beginDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    if (num_warn < 0)
                    {
                        return new APIResult() { State = false, Msg = "沽清数量应大于或等于0!" };
                    }

                    if (string.IsNullOrWhiteSpace(beginDate))
                    {
                        return new APIResult() { State = false, Msg = "开始时间不能为空!" };
                    }

                    if (string.IsNullOrWhiteSpace(endDate))
                    {
                        return new APIResult() { State = false, Msg = "结束时间不能为空!" };
                    }

                    // DateTime.Parse throws on an unreadable endDate, and the catch turns that
                    // into a failure result. For example, if now is 10:00 and endDate is 09:00 on
                    // the same day, Compare returns a positive value and the call is rejected.
                    if (DateTime.Compare(DateTime.Parse(beginDate), DateTime.Parse(endDate)) > 0)
                    {
                        return new APIResult() { State = false, Msg = "结束时间应大于沽清时间!" };
                    }

                    // The reminder count may not exceed the warn count: num_warn 10 with
                    // num_warn_inform 12 is rejected, while 10 and 10 passes.
                    if (num_warn < num_warn_inform)
                    {
                        return new APIResult() { State = false, Msg = "提醒数量不能大于沽清数量!" };
                    }

                    /****************沽清时间段有冲突不能新增*****************/

                    var cmd = tran.Connection.CreateCommand();

                    // Any record for the trimmed dish number and spec that is still active and has
                    // not yet ended blocks the insert, whatever the new end time is. ExecuteScalar
                    // returns only the first column of the first row, and a non-empty dish number
                    // means such a record exists.
                    cmd.CommandText = String.Format("Select ch_dishno from selrofen_u_dish_warn where trim(ch_dishno) = @dishNo and coalesce(vch_spec,'') = @dishSpec AND coalesce(ch_state,'1')='1' AND dt_end >= '{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    AddParameter(cmd, "@dishNo", dishNo ?? string.Empty);

                    AddParameter(cmd, "@dishSpec", dishSpec ?? string.Empty);

                    object obj = cmd.ExecuteScalar();

                    string result = obj == null ? string.Empty : obj.ToString();

                    if (!string.IsNullOrWhiteSpace(result))

                    {
                        // On conflict the transaction is rolled back and, for PostgreSQL, the
                        // shared connection is closed before returning.
                        tran.Rollback();
                        if (_dbHelper is PGSqlHelper)
                        {
                            (_dbHelper as PGSqlHelper).CloseSharedConnection();
                        }
                        return new APIResult() { State = false, Msg = "与前面沽清存在冲突，不能增加!" };

                    }

                    // The same command object is reused for the insert, so the lookup parameters
                    // are cleared before the insert parameters are added.
                    cmd.Parameters.Clear();

                    var dbParameters = new List<DbParameter>()

                    {

                        _dbHelper.CreateParameter("@ch_dishno",dishNo),

                        _dbHelper.CreateParameter("@vch_spec",dishSpec),

                        _dbHelper.CreateParameter("@num_warn",num_warn),

                        _dbHelper.CreateParameter("@num_warn_inform",num_warn_inform),

                        _dbHelper.CreateParameter("@dt_operdate",beginDate),

                        _dbHelper.CreateParameter("@dt_end",endDate),

                        _dbHelper.CreateParameter("@operID",operId),

                        _dbHelper.CreateParameter("@getDate",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))

                    };

                    cmd.FillParameters(dbParameters);

                    // The new record starts with a sale count of 0 and state 1. The reminder count
                    // goes into num_awoke, which Query later reads back as num_warn_inform.
                    cmd.CommandText = @"INSERT INTO selrofen_u_dish_warn(ch_dishno,vch_spec,num_warn,num_awoke,num_sale,dt_operdate,dt_end,ch_state,vch_operID) VALUES(@ch_dishno,@vch_spec,@num_warn,@num_warn_inform,0,@dt_operdate,@dt_end,1,@operID)";

                    var exResult = cmd.ExecuteNonQuery();

                    // The commit happens before exResult is checked, so the insert is saved even
                    // though success is reported only when at least one row was affected.
                    tran.Commit();

                    if (_dbHelper is PGSqlHelper)
                    {
                        (_dbHelper as PGSqlHelper).CloseSharedConnection();
                    }

                    return exResult > 0 ? new APIResult() { State = true, Msg = "增加沽清成功!" } : new APIResult() { State = false, Msg = "增加沽清失败!" };

                }

                catch (Exception ex)

                {

                    return new APIResult() { State = false, Msg = "新增沽清失败" + ex.ToString() };

                }

            }

        }

        /// <summary>
        /// 查询当前沽清
        /// </summary>
        /// <param name="uuid">平板设备唯一标识</param>
        public APIResult Query(string uuid)

        {

            APIResult result = new APIResult();

            try

            {

                // The current time is formatted into the SQL and must fall between dt_operdate and
                // dt_end. A row is only listed if its dish is in selrofen_bt_dish with ch_stopflag
                // 'N' and ch_downflag 'Y'. The dish name comes from the first v_bt_dish row whose
                // right-trimmed dish number and spec match.
                string cmdText = string.Format(@"select	
                                                int_flowID,
                                                ch_dishno,
                                                (select vch_dishname From v_bt_dish where rtrim(ch_dishno)=rtrim(selrofen_u_dish_warn.ch_dishno) and rtrim(coalesce(vch_spec,''))=rtrim(coalesce(selrofen_u_dish_warn.vch_spec,'')) limit 1) as vch_dishname,
                                                vch_spec,
                                                num_warn - num_sale as num_warn,
                                                num_awoke as num_warn_inform,
                                                num_sale,
                                                vch_operID,
                                                dt_operdate,
                                                dt_end,
                                                ch_state,
                                                vch_cancel,
                                                dt_cancel,
                                                ch_typeflag 
                                                from	selrofen_u_dish_warn
                                                where	'{0}' between dt_operdate and dt_end and ch_state = '1' 
                                                AND exists(
                                                SELECT 1 FROM selrofen_bt_dish WHERE trim(selrofen_u_dish_warn.ch_dishno) =trim(selrofen_bt_dish.ch_dishno) 
                                                AND selrofen_bt_dish.ch_stopflag='N' and selrofen_bt_dish.ch_downflag='Y')",

                                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                                    );

                // No parameters are passed, because the only variable value, the current time, is
                // already part of the SQL text.
                var dt = _dbHelper.ExecuteQueryAsDataTable(cmdText, CommandType.Text, null);

                List<object> Data = new List<object> { };

                if (dt != null)

                {

                    foreach (DataRow row in dt.Rows)

                    {

                        // Only six fields reach the caller. Both times are cut to minute
                        // precision, and a null spec or dish name becomes an empty string through
                        // ToString.
                        Data.Add(new

                        {

                            ch_dishno = row["ch_dishno"].ToString(),

                            vch_spec = row["vch_spec"].ToString(),

                            vch_dishname = row["vch_dishname"].ToString(),

                            num_warn = row["num_warn"].ToString(),

                            dt_operdate = Convert.ToDateTime(row["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm"),

                            dt_end = Convert.ToDateTime(row["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm")

                        });

                    }

                }

                result = new APIResult() { State = true, Msg = "查询沽清成功", Data = Data };

            }

            catch (Exception ex)

            {

                result = new APIResult() { State = false, Msg = "查询沽清失败" + ex.ToString() };

            }

            return result;
        }

        /// <summary>
        /// Builds the parameter through the command's own CreateParameter, so it matches the
        /// command's data provider, then attaches it under the given name.
        /// </summary>
        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

    }

}
