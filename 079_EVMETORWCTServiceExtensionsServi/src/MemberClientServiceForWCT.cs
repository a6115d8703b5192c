/*
 * Serves member operations for a dining client: it looks members up and registers them, handles
 * stored-value recharges, calculates and settles points, and runs deposit, ticket, queue-number
 * and stored-drink queries. Most methods build Dapper parameters, call a stored procedure or
 * scalar SQL function on the shared Conn, log the call and wrap the outcome in an APIResult, where
 * State marks success and Msg usually carries the exception text. GetMember is the common read
 * path: LoginRegist, GetMemberInfo and RechargeOrPay all go through it, and it decrypts stored
 * balances with DESHelper before anyone uses them. Point settlement is split across calls that the
 * caller must sequence: GetPointFirst or GetPointFirstBySeries produces a first-round total, and
 * that total is then passed to GetPointSecond. The queue and stored-drink queries open their own
 * PGSqlHelper connection from PgConfig instead of using Conn, and several interface members return
 * fixed results without touching any database.
 */
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class MemberClientServiceForWCT : BaseService, IMemberClientService, JALVINO.BCP.ISocketServiceBase
    {
        /// <summary>
        /// Ignores all nine arguments and returns a new APIResult with no fields set.
        /// </summary>
        public APIResult EditMemberInfo2(string a1, string a2, string a3, string a4, string a5, string a6, string a7, string a8, int a9)
        {
            return new APIResult();
        }
        #region 通过数据库查询获取卡的会员 
        /// <summary>
        /// Reports success without storing anything. LoginRegist calls the LoginViewModel overload
        /// further down, which is the one that writes to the database.
        /// </summary>
        public bool Regist(MemberModel member)
        {
            return true;
        }

        /// <summary>
        /// Returns State true with no Data, whatever member or paging values are passed.
        /// </summary>
        public APIResult GetAllTikets(string memberno, int pageIndex, int pageSize)
        {
            return new APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Returns State true with no Data and ignores its three arguments.
        /// </summary>
        public APIResult GetAllUseOrLimitTikets(string a, int b, int c)
        {
            return new APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Returns State true with no Data for any member, dish list, branch or use mode.
        /// </summary>
        public APIResult GetDishFavTikets(string memberno, string dishnos, string branchno, string ch_usemode)
        {
            return new APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Returns State true with no Data. The one-argument GetTikets overload further down is the
        /// one that queries tickets.
        /// </summary>
        public APIResult GetTikets(string memberno, decimal adecamt, string branchno, string ch_usemode)
        {
            return new APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Returns State true with no Data for any member and ticket number.
        /// </summary>
        public APIResult GetTicketInfo(string memberno, string ticketno)
        {
            return new APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Takes three strings and does nothing with them.
        /// </summary>
        public void SetParameter(string a, string b, string c)
        {
        }

        /// <summary>
        /// Returns an empty APIResult. The one-argument GetDepositPresent overload is the one that
        /// queries the database.
        /// </summary>
        public APIResult GetDepositPresent(string memberno, string branchNo, decimal floatRecharge_amount)
        {
            return new APIResult();
        }

        /// <summary>
        /// Returns an empty APIResult without recording any deposit use.
        /// </summary>
        public APIResult Deposituse(string vch_memberno, string vch_depositno)
        {
            return new APIResult();
        }

        /// <summary>
        /// Writes a point record through pr_wct_add_t_mhq_point. Unlike most methods here, it
        /// rethrows after logging, so the caller sees the failure as an exception rather than as a
        /// State flag.
        /// </summary>
        public void AddMemberPointRecord(string branchno, string memberno, decimal num_point, string cardno, string payno)
        {
            try
            {
                // branchno is not passed to the procedure; it only appears in the log line, which
                // helps tell branches apart in the log.
                var param = new DynamicParameters();
                param.Add("@vch_memberno", memberno);
                param.Add("@ch_payno", payno);
                param.Add("@num_point", num_point);
                param.Add("@vch_cardno", cardno);
                ClientLogger.Info($"branchno:{branchno} 执行pr_wct_add_t_mhq_point '{memberno}', '{payno}', '{num_point}'");
                Conn.Execute("pr_wct_add_t_mhq_point", param, null, null, System.Data.CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_add_t_mhq_point", ex);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

        }

        /// <summary>
        /// Settles points for a payment inside an explicit transaction. The procedure returns rows
        /// of (retcode, message). A retcode of "N" rolls the work back and reports the message; any
        /// other outcome commits. The connection is closed again on every path before the method
        /// returns.
        /// </summary>
        public APIResult CheckOutPoint(string payno, string memberno, decimal point, string branchno, decimal amount)
        {
            // Closing and then reopening puts the shared connection into a known open state, which
            // BeginTransaction requires. Whatever state an earlier caller left it in is discarded.
            Conn.Close();
            Conn.Open();
            IDbTransaction trans = Conn.BeginTransaction();
            // Declared outside the try block so the catch block can close a reader that was opened
            // before the failure.
            IDataReader reader = null;
            try
            {
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("@payno", payno);
                param.Add("@memberno", memberno);
                param.Add("@point", point);
                param.Add("@as_hqflag", as_hqflag);
                // The type code "2" is fixed for this call, and the hq flag "Y" is passed just as
                // the other point procedures pass it.
                param.Add("@as_type", "2");
                param.Add("@as_branchno", branchno);
                param.Add("@ldec_amt", amount);//发送买单的总金额（抵了代金）
                reader = base.Conn.ExecuteReader("pr_wct_m_checkout_point", param, trans, null, System.Data.CommandType.StoredProcedure);
                string retcode = "";
                string message = "";
                // Only the last row counts, because each row overwrites the previous values. If no
                // rows come back, retcode stays "" and the transaction commits.
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    message = reader.GetString(1);
                }
                // The reader is closed before the transaction ends, so the connection is free for
                // the Commit or Rollback that follows.
                reader.Close();
                ClientLogger.Info($"pr_wct_m_checkout_point '{payno}','{memberno}',{point},'{as_hqflag}','2','{branchno}',{amount} 结果：retcode:{retcode}:message:{message}");
                // For example, a row ("N", "insufficient points") gives State false with that
                // message and rolls back, while ("Y", "") commits and gives State true.
                if (retcode == "N")
                {
                    trans.Rollback();
                    return new APIResult() { State = false, Msg = message };
                }
                else
                {
                    trans.Commit();
                    return new APIResult() { State = true };
                }
            }
            catch (Exception ex)
            {
                // reader is still null if ExecuteReader itself threw, so the null-conditional call
                // skips closing it in that case.
                reader?.Close();
                trans.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_point", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                // This runs after every return and every caught exception, so the shared Conn is
                // always left closed when this method finishes.
                base.Conn.Close();
            }
        }

        /// <summary>
        /// Returns the first row of pr_wct_companyinfo_get mapped to ClientHQConfigModel. If there
        /// is no row, Data is null but State is still true.
        /// </summary>
        public APIResult GetCompanyInfo()
        {
            try
            {


                var hqModel = Conn.Query<ClientHQConfigModel>("pr_wct_companyinfo_get", commandType: System.Data.CommandType.StoredProcedure).FirstOrDefault();
                return new APIResult()
                {
                    State = true,
                    Data = hqModel,
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_companyinfo_get", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Returns every row that pr_wxsf_member_deposit_present produces for the member, mapped to
        /// MemberDepositPresent.
        /// </summary>
        public APIResult GetDepositPresent(string memberno)
        {
            try
            {


                var param = new DynamicParameters();
                param.Add("memberno", memberno);
                ClientLogger.Info($"'执行pr_wxsf_member_deposit_present '{memberno}'");
                // The buffered flag is true, so Dapper reads all rows into a list before
                // returning, and Data stays usable after the command has finished.
                var record = Conn.Query<MemberDepositPresent>("pr_wxsf_member_deposit_present", param, null, true, null, CommandType.StoredProcedure);

                return new APIResult()
                {
                    State = true,
                    Data = record
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_deposit_present", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Pages through the member's deposit records, passing a start date of one month before now
        /// together with the page index and size.
        /// </summary>
        public APIResult GetDepositlList(string memberno, int pageIndex, int pageSize)
        {
            try
            {

                // AddMonths clamps the day of the month. Called on the 31st of a month that
                // follows a 30-day month, it gives the 30th of the earlier month at the same time
                // of day.
                var time = DateTime.Now.AddMonths(-1);
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("@memberno", memberno);
                param.Add("@as_hqflag", as_hqflag);
                param.Add("@operdate", time);
                param.Add("@pageIndex", pageIndex);
                param.Add("@pageSize", pageSize);
                ClientLogger.Info($"pr_wct_get_member_depositlist '{memberno}', '{as_hqflag}', '{time}',{pageIndex},{pageSize}");
                var record = Conn.Query<DepositPay>("pr_wct_get_member_depositlist", param, null, true, null, System.Data.CommandType.StoredProcedure);

                return new APIResult()
                {
                    State = true,
                    Data = record
                };


            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_member_depositlist", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }

        }

        /// <summary>
        /// Built the same way as GetDepositlList, but calls pr_wct_get_member_deposit_pay_list,
        /// again with a one-month start date and paging.
        /// </summary>
        public APIResult GetDepositlPayList(string memberno, int pageIndex, int pageSize)
        {
            try
            {

                var time = DateTime.Now.AddMonths(-1);
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("@memberno", memberno);
                param.Add("@as_hqflag", as_hqflag);
                param.Add("@operdate", time);
                param.Add("@pageIndex", pageIndex);
                param.Add("@pageSize", pageSize);
                ClientLogger.Info($"pr_wct_get_member_deposit_pay_list '{memberno}', '{as_hqflag}', '{time}',{pageIndex},{pageSize}");
                var record = Conn.Query<DepositPay>("pr_wct_get_member_deposit_pay_list", param, null, true, null, System.Data.CommandType.StoredProcedure);

                return new APIResult()
                {
                    State = true,
                    Data = record
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_member_deposit_pay_list", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }


        /// <summary>
        /// Builds eleven identical in-memory members, each with MemberNo "001" and MemberName
        /// "Test", without any query.
        /// </summary>
        public List<MemberModel> GetList()
        {
            return new List<MemberModel>
            {
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
            };
        }

        /// <summary>
        /// Echoes memberNo back with a fixed name and does not look anything up.
        /// </summary>
        public MemberModel GetMember(string memberNo)
        {
            return new MemberModel() { MemberNo = memberNo, MemberName = "Test" };
        }

        /// <summary>
        /// sxid is not used in the lookup. State is true even when no member is found, in which
        /// case Data is null. Exceptions from GetMember are not caught here, so they propagate to
        /// the caller.
        /// </summary>
        public APIResult GetMemberInfo(string openid, string phone, string memberno = "", string sxid = "")
        {
            var resmodel = GetMember(openid, phone, memberno);
            return new APIResult() { State = true, Data = resmodel };

        }

        /// <summary>
        /// Looks up a member by openid, mobile and memberno through pr_wct_get_memberinfo, and
        /// leaves any choice between those keys to the procedure. It returns the first row, or null
        /// if there is none, and it does not catch exceptions.
        /// </summary>
        public MemberInfo GetMember(string openid, string phone, string memberno)
        {
            var param = new DynamicParameters();
            param.Add("openid", openid);
            param.Add("mobile", phone);
            param.Add("memberno", memberno);
            var res = Conn.Query<MemberInfo>("pr_wct_get_memberinfo", param, null, true, null, System.Data.CommandType.StoredProcedure);
            var record = res.FirstOrDefault();
            if (record != null)
            {
                // The stored balances are encrypted. Both are decrypted here so that callers, such
                // as RechargeOrPay, can do arithmetic on amount and realamount directly.
                record.amount = DESHelper.MemAmountDecrypt(record.money);
                record.realamount = DESHelper.MemAmountDecrypt(record.vch_realamount);
            }
            return record;
        }

        /// <summary>
        /// Computes the first-round point total for a bill from a member serialized as JSON. Only
        /// area flags "1", "2" and "4" call the SQL function; every other flag yields 0 with State
        /// true.
        /// </summary>
        public APIResult GetPointFirst(string tableno, string billno, string payno, string memberJson, decimal aa)
        {
            try
            {
                var member = JsonConvert.DeserializeObject<JalviNo.Dinner.SocketMiddleware.Model.MemberInfo>(memberJson);
                decimal ldec_point_all = decimal.Zero;
                // For example, a member with ch_area_flag "3" skips this block and gets 0; flags
                // "3" and "5" are handled by GetPointFirstBySeries. If the JSON is "null", reading
                // member throws, and the catch returns State false with Data 0.
                if (member.ch_area_flag == "1" || member.ch_area_flag == "2" || member.ch_area_flag == "4")
                {
                    // The first argument is the fixed literal '0'. The remaining placeholders must
                    // match the member property names used in the anonymous object below.
                    var sql = "select dbo.f_wct_clear_point_calc('0',@tableno,@billno,@payno,@memberCard,@typeno,@ch_area_flag,@ch_calc_type,@num_amount,@int_calc_time,@int_calc,@ch_spec_calc,@ch_int_calc)";
                    ClientLogger.Info("执行 " + sql);
                    // Dapper turns each anonymous-object member into a parameter with the same
                    // name, so member.memberCard binds to @memberCard, member.typeno to @typeno,
                    // and so on.
                    ldec_point_all = base.Conn.ExecuteScalar<decimal>(sql, new { tableno, billno, payno, member.memberCard, member.typeno, member.ch_area_flag, member.ch_calc_type, member.num_amount, member.int_calc_time, member.int_calc, member.ch_spec_calc, member.ch_int_calc }, null, null, null);
                }
                ClientLogger.Info("第一轮积分：" + ldec_point_all.ToString());

                return new APIResult()
                {
                    Data = ldec_point_all,
                    State = true,
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_wct_clear_point_calc", ex);
                return new APIResult()
                {
                    Data = 0,
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Computes the first-round point total for flags "3" and "5" by calling
        /// f_wct_clear_point_calc_type once for each dish-type entry in the JSON and summing the
        /// results. Other flags return 0.
        /// </summary>
        public APIResult GetPointFirstBySeries(string payno, string memberJson, string dishTyoeCalcJson)
        {
            try
            {
                var member = JsonConvert.DeserializeObject<JalviNo.Dinner.SocketMiddleware.Model.MemberInfo>(memberJson);
                var dishCalcModel = JsonConvert.DeserializeObject<List<DishTyoeCalc>>(dishTyoeCalcJson);
                decimal ldec_point_all = decimal.Zero;
                if (member.ch_area_flag == "3" || member.ch_area_flag == "5")
                {
                    // The lambda captures ldec_point_all, so += accumulates across entries. For
                    // example, two entries scoring 12.5 and 7.5 give 20. If any call throws, the
                    // catch returns 0 and the partial sum is dropped.
                    dishCalcModel.ForEach(p =>
                    {
                        var sql = "select dbo.f_wct_clear_point_calc_type(@payno,@ch_type,@num_amount,@num_calc,@ch_spec_calc,@ch_calc_type,@ch_area_flag,@ch_int_calc)";
                        ClientLogger.Info(sql);
                        var res = base.Conn.ExecuteScalar<decimal>(sql, new { payno, p.ch_type, p.num_amount, p.num_calc, member.ch_spec_calc, member.ch_calc_type, member.ch_area_flag, member.ch_int_calc }, null, null, null);
                        ldec_point_all += res;
                        ClientLogger.Info("score:" + res.ToString() + "||ldec_point_all:" + ldec_point_all.ToString());
                    });
                }

                ClientLogger.Info("第一轮积分：" + ldec_point_all.ToString());

                return new APIResult()
                {
                    Data = ldec_point_all,
                    State = true,
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_wct_clear_point_calc_type", ex);
                return new APIResult()
                {
                    Data = 0,
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Pages through the member's point records, passing a start date of one month before now
        /// and the hq flag "Y".
        /// </summary>
        public APIResult GetPointList(string memberno, int pageIndex, int pageSize)
        {
            try
            {
                var time = DateTime.Now.AddMonths(-1);
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("@memberno", memberno);
                param.Add("@as_hqflag", as_hqflag);
                param.Add("@operdate", time);
                param.Add("@pageIndex", pageIndex);
                param.Add("@pageSize", pageSize);
                ClientLogger.Info($"pr_wct_get_member_pointlist '{memberno}', '{as_hqflag}', '{time}',{pageIndex},{pageSize}");
                var record = Conn.Query<JalviNo.Dinner.SocketMiddleware.Model.Point>("pr_wct_get_member_pointlist", param, null, true, null, System.Data.CommandType.StoredProcedure);

                return new APIResult()
                {
                    State = true,
                    Data = record
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_member_pointlist", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }

        }

        /// <summary>
        /// Runs the second round on a first-round total through f_save_clear_point_calc_mul. A zero
        /// total skips the database and is returned as 0; any other total is replaced by the
        /// function's result.
        /// </summary>
        public APIResult GetPointSecond(string memberno, decimal ldec_point_all)
        {
            try
            {
                if (ldec_point_all != decimal.Zero)
                {

                    var sql = "select dbo.f_save_clear_point_calc_mul(@memberno,@point)";
                    ClientLogger.Info(sql);
                    ldec_point_all = base.Conn.ExecuteScalar<decimal>(sql, new { memberno, point = ldec_point_all }, null, null, null);
                    ClientLogger.Info("第二轮计算出的积分：" + ldec_point_all.ToString());
                }
                return new APIResult() { State = true, Data = ldec_point_all };
            }
            catch (Exception ex)
            {
                // On failure it logs the error and returns the value it was given, with State
                // true, so the caller continues with the first-round total.
                ClientLogger.Error("f_save_clear_point_calc_mul", ex);
                return new APIResult()
                {
                    Data = ldec_point_all,
                    State = true,
                };
            }
        }

        /// <summary>
        /// Returns the member type's DishTyoeCalc rows as a list. This is the same type that
        /// GetPointFirstBySeries expects in its JSON argument.
        /// </summary>
        public APIResult GetPointSeriesType(string typeno)
        {
            try
            {
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("typeno", typeno);
                param.Add("hqflag", as_hqflag);
                ClientLogger.Info($"pr_wct_point_series_type '{typeno}','{as_hqflag}'");
                var record = Conn.Query<DishTyoeCalc>("pr_wct_point_series_type", param, null, true, null, CommandType.StoredProcedure).ToList();
                return new APIResult()
                {
                    State = true,
                    Data = record
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_point_series_type", ex);

                // On error, Data is the string "[]" rather than a list, and State is still true.
                return new APIResult()
                {
                    State = true,
                    Data = "[]"
                };
            }
        }

        /// <summary>
        /// Returns State false and changes nothing.
        /// </summary>
        public APIResult EditMemberInfo(string memberNo, string name, string birthday, string sex, string address)
        {
            return new APIResult()
            {
                State = false,
            };
        }

        /// <summary>
        /// Reads the deposit present for a recharge amount. The SQL function returns a
        /// '|'-separated string, and only the first segment is passed back. A null or empty result
        /// gives Data as the integer 0, while otherwise Data is a string.
        /// </summary>
        public APIResult GetPresent(string memberno, decimal amount)
        {
            try
            {
                var sql = "SELECT dbo.f_get_deposit_present(@memberno,@amount,NULL)";
                ClientLogger.Info(sql);
                string res = base.Conn.ExecuteScalar<string>(sql, new { memberno, amount }, null, null, null);
                if (string.IsNullOrEmpty(res))
                {
                    return new APIResult()
                    {
                        State = true,
                        Data = 0
                    };
                }
                // For example, "20|x" yields "20". A result with no '|' is returned whole, because
                // Split then gives a single element.
                var ss = res.Split('|')[0];
                return new APIResult()
                {
                    State = true,
                    Data = ss,
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_get_deposit_present", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Returns the member's first privilege row and cuts dt_limit down to its year-month-day
        /// form. With no row, Data is null and State is true.
        /// </summary>
        public APIResult GetPrivilege(string memberno)
        {
            try
            {
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                // Dapper accepts parameter names with or without the @ prefix, so "memberno" and
                // "@as_hqflag" both bind.
                param.Add("memberno", memberno);
                param.Add("@as_hqflag", as_hqflag);
                var res = Conn.Query<Privilege>("pr_wct_get_member_tequan", param, null, true, null, System.Data.CommandType.StoredProcedure);
                var record = res.FirstOrDefault();
                if (record != null)
                {
                    // Convert.ToDateTime turns a null string into DateTime.MinValue, which gives
                    // "0001-01-01". An unparseable string throws, and the catch reports State
                    // false.
                    var dt = Convert.ToDateTime(record.dt_limit);
                    record.dt_limit = dt.ToString("yyyy-MM-dd");
                }
                return new APIResult()
                {
                    State = true,
                    Data = record
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_member_tequan", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }

        }

        /// <summary>
        /// Returns every ticket row that pr_wct_m_get_ticket produces for the member.
        /// </summary>
        public APIResult GetTikets(string memberno)
        {
            try
            {
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("memberno", memberno);
                param.Add("@as_hqflag", as_hqflag);
                var res = Conn.Query<Ticket>("pr_wct_m_get_ticket", param, null, true, null, System.Data.CommandType.StoredProcedure);
                return new APIResult()
                {
                    State = true,
                    Data = res
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_get_ticket", ex);

                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Ignores topNum and always returns the same eleven test members as GetList.
        /// </summary>
        public List<MemberModel> GetTopList(int topNum)
        {
            return new List<MemberModel>
            {
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
                new MemberModel(){ MemberNo="001",MemberName="Test"},
            };
        }

        /// <summary>
        /// 微信等渠道会员登录
        /// </summary>
        /// <param name="loginViewModel"></param>
        /// <returns></returns>
        public APIResult LoginRegist(LoginViewModel loginViewModel)
        {

            // Looks the member up by SXId and phone. If there is no match, it registers the member
            // through Regist(LoginViewModel) and then looks the member up again. If the second
            // lookup also finds nothing, the result is State true with null Data.
            try
            {
                //查询会员
                MemberInfo res = GetMember(loginViewModel.SXId, loginViewModel.PhoneNo, "");

                if (res == null)//代表没有会员 进行开卡
                {
                    //注册会员
                    if (!Regist(loginViewModel))
                    {
                        return new APIResult() { State = false, Msg = "注册会员失败" };
                    }
                    //注册完再查询返回会员
                    res = GetMember(loginViewModel.SXId, loginViewModel.PhoneNo, "");
                }

                return new APIResult()
                {
                    State = true,
                    Data = res
                };
            }
            catch (Exception ex)
            {
                // The exception message is logged and then placed in Data, not Msg.
                ClientLogger.Error(ex.Message, null);

                return new APIResult()
                {
                    State = false,
                    Data = ex.Message
                };
            }
            

        }

        /// <summary>
        /// Creates a member card in two ordered procedure calls, first a write step and then a
        /// process step. The shared flow_no GUID links the two calls. It returns false on any
        /// exception, and LoginRegist turns that into its registration-failed message.
        /// </summary>
        public bool Regist(LoginViewModel loginViewModel)
        {
            try
            {
               
                var flow_no = Guid.NewGuid();
                var param = new DynamicParameters();
                param.Add("flow_no", flow_no);
                param.Add("shopid", base.ShopId);
                // The phone number serves as both the card id and the mobile number.
                param.Add("card_id", loginViewModel.PhoneNo);
                param.Add("openid", loginViewModel.SXId);
                param.Add("vip_name", loginViewModel.NickName);
                param.Add("birthday", loginViewModel.Birthday);
                // Sex "1" maps to 男, and any other value, including null, maps to 女.
                param.Add("vip_sex", loginViewModel.Sex == "1" ? "男" : "女");
                param.Add("oper_type", 1);
                param.Add("mobile", loginViewModel.PhoneNo);
                param.Add("ch_ver", 1);
                base.Conn.Execute("pr_wxsf_member_bind_write_mid_wct", param, null, null, System.Data.CommandType.StoredProcedure);
                var param2 = new DynamicParameters();
                param2.Add("flow_no", flow_no);
                param2.Add("card_id", loginViewModel.PhoneNo);
                param2.Add("oper_type", 1);
                // The new card starts with an encrypted zero balance, in the same encrypted form
                // that GetMember later decrypts.
                param2.Add("card_amount", DESHelper.MemAmountEncrypt(0));
                base.Conn.Execute("pr_wxsf_member_bind_proc_mid_wct", param2, null, null, System.Data.CommandType.StoredProcedure);
               
             
                return true;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_bind_proc_mid_wct", ex);

                return false;
            }
        }

        /// <summary>
        /// Applies a point change through pr_wct_m_point with the given type. The returned row is
        /// read and discarded; the query is there only to execute the procedure.
        /// </summary>
        public APIResult LotterySignPoint(string memberno, decimal point, string as_type)
        {
            try
            {
                var as_hqflag = "Y";
                var param = new DynamicParameters();
                param.Add("@memberno", memberno);
                param.Add("@point", point);
                param.Add("@as_hqflag", as_hqflag);
                param.Add("@as_type", as_type);
                ClientLogger.Info($"exec pr_wct_m_point '{memberno}',{point},'{as_hqflag}','{as_type}'");
                Conn.Query<Privilege>("pr_wct_m_point", param, null, true, null, System.Data.CommandType.StoredProcedure).FirstOrDefault();
                return new APIResult()
                {
                    State = true,
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_point", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }
        }

        /// <summary>
        /// Returns its input unchanged.
        /// </summary>
        public string MuiltyRequest(string random)
        {
            return random;
        }

        /// <summary>
        /// Recharges a member's stored value. It writes a charge record, then processes it with the
        /// new encrypted balances, and returns the generated flow number as Data.
        /// </summary>
        public APIResult RechargeOrPay(string branchno, string sxid, string phoneno, decimal amount, decimal presentAmount, string wx_flow_no, string tableno, string MarketingPlanNo, int OtherPresentID, string pay_way, string oper_type, string memberno, string empno)
        {
            try
            {
                // For example, a payment of 100 with a present of 20 credits 120, while the
                // received amount stays 100.
                decimal realamount = amount + presentAmount;
                decimal adec_amt = amount;//充值金额
                int xindex = new Random().Next(0, 10000);
                // Builds the flow number from a 17-character millisecond timestamp plus a random
                // value from 0 to 9999 padded to five digits, so 42 becomes "00042" and the result
                // is 22 characters long.
                string flow_no = DateTime.Now.ToString("yyyyMMddHHmmssfff") + xindex.ToString().PadLeft(5, '0');
                //查询会员
                MemberInfo member = GetMember(sxid, phoneno, "");

                // The member is found by sxid and phone. If none is found, member.memberNo throws,
                // the catch reports State false, and nothing is written.
                var param = new DynamicParameters();
                param.Add("flow_no", flow_no);
                param.Add("card_id", member.memberNo);
                param.Add("oper_type", "0");
                param.Add("oper_date", DateTime.Now);
                param.Add("amt", realamount);
                param.Add("receipt_amt", adec_amt);
                param.Add("wx_flow_no", wx_flow_no);
                param.Add("branch_no", branchno);
                param.Add("is_proc", "0");
                param.Add("ch_ver", "1");
                ClientLogger.Info($"branchno:{branchno} 执行:pr_wxsf_member_charge_write_mid_wct '{flow_no}','{member.memberCard}','{0}','{DateTime.Now}',{realamount},{adec_amt},'{wx_flow_no}','{branchno}','0','1'");
                base.Conn.Execute("pr_wxsf_member_charge_write_mid_wct", param, null, null, System.Data.CommandType.StoredProcedure);

                //加密
                string card_amount = DESHelper.MemAmountEncrypt(member.amount + amount + presentAmount);
                // The new balance is the decrypted old balance plus the payment and the present;
                // the new received total adds only the payment. For example, old values of 50 and
                // 40 with payment 100 and present 20 give 170 and 140, and both are encrypted
                // before being stored.
                string card_receiptamount = DESHelper.MemAmountEncrypt(member.realamount + amount);

                var param2 = new DynamicParameters();
                param2.Add("flow_no", flow_no);
                param2.Add("card_id", member.memberNo);
                param2.Add("oper_type", "0");
                param2.Add("card_amount", card_amount);
                param2.Add("card_receiptamount", card_receiptamount);
                // The decrypted values from before the recharge are passed alongside the new
                // encrypted ones.
                param2.Add("num_amount", member.amount);
                param2.Add("pre_amount", member.num_amount);
                param2.Add("num_receiptamount", member.realamount);
                param2.Add("vch_salebranchno", "");
                param2.Add("tableno", "");
                param2.Add("FlowNo_UUID", "");
                ClientLogger.Info($"branchno:{branchno} 执行pr_wxsf_member_charge_proc_mid_wct '{flow_no}','{member.memberCard}','{card_amount}','{card_receiptamount}',{member.amount},{member.realamount} ");
                base.Conn.Execute("pr_wxsf_member_charge_proc_mid_wct", param2, null, null, System.Data.CommandType.StoredProcedure);
                // The caller receives the same flow_no that links the two procedure calls.
                return new APIResult()
                {
                    State = true,
                    Data = flow_no
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_member_charge_write_mid_wct||pr_wxsf_member_charge_proc_mid_wct", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message,
                };
            }

        }

        #endregion

        #region 排队叫号

        /// <summary>
        /// 更新排队号微信信息
        /// +recv主机更新排队微信Id，+发送推送
        /// </summary>
        /// <param name="number"></param>
        /// <param name="sxidoropenid"></param>
        /// <param name="flowid"></param>
        /// <returns></returns>
        public APIResult QueueUpdateMember(string number, string sxidoropenid, string flowid)
        {
            // Binds a user id to a queue number. If any row was updated, it reads that row, works
            // out the display details and asks the remote VIP service to push them. Empty inputs
            // are rejected before any database work.
            try
            {
                if (string.IsNullOrEmpty(number))
                {
                    return new APIResult() { State = false, Msg = "排队号不能为空" };
                }
                else if (string.IsNullOrEmpty(sxidoropenid))
                {
                    return new APIResult() { State = false, Msg = "微信ID不能为空" };
                }


                // Single quotes in both values are doubled before they are placed in the SQL text,
                // so O'x becomes O''x inside the literal.
                var sql = $"update  t_bt_wct_queuing_num set ch_wxoperId='{sxidoropenid.Replace("'", "''")}'   where ch_getfoodno='{number.Replace("'", "''")}'";
                // The helper is disposed when the block ends, which also covers the exception
                // path.
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // If no row matches the number, the push is skipped and the method still
                    // returns State true.
                    if (helper.Execute(sql) > 0)
                    {
                        sql = "select * From t_bt_wct_queuing_num where ch_getfoodno=@number";
                        var dt = helper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("number", number) });

                        #region 通知主机进行 微信推送
                        if (dt!=null && dt.Rows.Count > 0)
                        {
                            // Creates a client proxy for IVipMember at the configured server
                            // address, which is used only for the final push.
                            IVipMember vipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);

                            // The push goes to the owner branch's VchCompany when an owner branch
                            // is configured, and otherwise to the local BranchNo.
                            var ch_dest_branchno = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany;
                            var sxidoropenid_req = sxidoropenid;
                            var number_req = number;
                            var dt_operdate = Convert.ToDateTime(dt.Rows[0]["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            // The type is trimmed, and the lookup below applies rtrim to the
                            // column, so padded values still match.
                            var ch_tabletype = dt.Rows[0]["ch_tabletype"].ToString().Trim();
                            string num_customer_count = "";//人数
                            string num_queue_count = "";//排队桌数
                            string table_type_desc = "";//排队类型
                            var objType = helper.ExecuteQueryAsSingle("select vch_typename from selrofen_bt_table_type where rtrim(ch_typeno)=@tabletype limit 1", CommandType.Text, new DbParameter[] { new NpgsqlParameter("tabletype", ch_tabletype) });
                            if (objType != null)
                            {
                                table_type_desc = objType.ToString();
                            }

                            #region 人数
                            // Picks today's most recently updated row of the same table type with
                            // state '1' or '-1', and returns its queue number as
                            // num_customer_count. If there is no such row, the value stays "".
                            var objOption = helper.ExecuteQueryAsSingle(string.Format(@"select ch_getfoodno from t_bt_wct_queuing_num where ch_tabletype=@tabletype 
                                                        and (ch_state='1' or ch_state='-1') and dt_operdate>='{0}' and dt_operdate<='{1}' order by dt_update desc limit 1", DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"), CommandType.Text, new DbParameter[] { new NpgsqlParameter("tabletype", ch_tabletype) });
                            if (objOption != null)
                            {
                                num_customer_count = objOption.ToString();
                            }
                            #endregion

                            #region 排队桌数

                            // Counts today's state '0' rows of the same table type, other than
                            // this number, whose operdate is no later than this number's. For
                            // example, three such rows taken earlier give "3".
                            var sqlCount = $" select count(1) From t_bt_wct_queuing_num where  ch_state='0' and ch_getfoodno!=@number and ch_tabletype=@tabletype and dt_operdate>='{ DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00" }' and dt_operdate<=(select dt_operdate From t_bt_wct_queuing_num where  ch_tabletype=@tabletype and ch_getfoodno=@number and dt_operdate>='{DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00"}' and dt_operdate<='{ DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"}' limit 1)";

                            var obj = helper.ExecuteQueryAsSingle(sqlCount, CommandType.Text, new DbParameter[] { new NpgsqlParameter("number", number), new NpgsqlParameter("tabletype", ch_tabletype) });
                            // Convert.ToInt32 turns a null result into 0.
                            if (Convert.ToInt32(obj) == 0)
                            {
                                num_queue_count = "0";
                            }
                            else
                            {
                                num_queue_count = Convert.ToInt32(obj).ToString();
                            }
                            #endregion

                            vipMember.WctPushPaiHaoInfoToQuHao(ch_dest_branchno, sxidoropenid_req, number_req, dt_operdate, num_customer_count, num_queue_count, table_type_desc);
                        }
                       #endregion
                    }
                }

                return new APIResult()
                {
                    State = true
                };
            }
            catch (Exception ex)
            {
                // Nothing is logged on this path; only the exception text in Msg reports the
                // failure.
                return new APIResult() { State = false, Msg = ex.Message };
            }


        }
        #endregion


        #region 佣金相关类 API 暂不实现

        /// <summary>
        /// 携带已弃用
        /// </summary>
        /// <param name="memberno"></param>
        /// <returns></returns>
        public APIResult GetCommissionEtc(string memberno)
        {
            // Returns State false with a fixed not-implemented message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }

        public APIResult GetCommissionSituation(string memberno)
        {
            // Returns State false with the same fixed not-implemented message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }

        public APIResult GetCommissionUnregistered(string memberno)
        {
            // Returns State false with the fixed not-implemented message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }

        public APIResult GetDishTicketInfo(string memberno, string ticketno, int int_id)
        {
            // Returns State false with the fixed not-implemented message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }

        public APIResult SendTicketShare(string memberno, string vch_ticketname, DateTime begin, DateTime end, decimal num, decimal ticket_amt, decimal num_amt, DateTime begin_time, DateTime end_time, string origin, string ticket_type, string share_ticketno, string oldmemberno)
        {
            // Ignores every argument and returns State false with the fixed not-implemented
            // message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }
        #endregion

        public APIResult GetMemberTypes()
        {
            // Returns State false with the fixed not-implemented message.
            return new APIResult() { State = false, Msg = "方法未实现" };
        }

        #region 代金 会员积分

        public APIResult CheckOutPrint(string billno, string payno, string tableno, string memberno, decimal num_point, string type, string kind)
        {
            // Returns State true without printing or recording anything.
            return new APIResult()
            {
                State = true,
            };
        }
        #endregion

        #region [m_drink] 会员存取酒
        /// <summary>
        /// 根据会员号或者电话号码 查询会员存取酒
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="phoneno"></param>
        /// <returns></returns>
        public APIResult MDrinkQuery(string memberno, string phoneno)
        {
            try
            {
                // If both keys are blank, it returns an empty list with State true and never opens
                // a connection.
                if (string.IsNullOrWhiteSpace(memberno) && string.IsNullOrWhiteSpace(phoneno))
                    return new APIResult() { State = true, Data = new List<m_drink>() };

                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // Selects drinks still held under active masters (state 'N') with a positive
                    // remainder, matched on trimmed phone or member number. For example, num_num 6
                    // with num_finish 2 gives "4" as text.
                    string sql = @" SELECT  a.vch_dishname as dishname,---名称
                                                        ----concat_ws('',coalesce(d.num_num,0) - coalesce(d.num_finish,0),d.vch_spec) as num_num,---数量（包含单位,非品项单位，自己输入的单位）
                                                        concat_ws('',coalesce(d.num_num,0) - coalesce(d.num_finish,0)) as num_num,---数量
                                                        to_char(d.dt_validdate,'yyyy-MM-dd') as dt_validdate,---有效期
                                                        m.vch_deposit as person_name, ---存酒人
                                                        m.vch_tel as vch_tel, ----电话
                                                        d.memo as memo ---备注
                                                FROM    selrofen_u_drink_master m
                                                        INNER JOIN selrofen_u_drink_detail d ON m.vch_cofferno = d.vch_cofferno
                                                        INNER JOIN selrofen_bt_dish a ON a.ch_dishno = d.vch_no
                                                where  m.ch_state = 'N'
                                                       and coalesce(d.num_num,0) - coalesce(d.num_finish,0) > 0 
                                                       and (trim(m.vch_tel) = @tel or trim(m.vch_memberno) = @memberno)      
                                                ";

                    // A blank key is sent as "", and the other key is trimmed before it is bound.
                    var res = helper.ExecuteQueryAsListWithMapper<m_drink>(sql, CommandType.Text, new DbParameter[]
                    {
                        new NpgsqlParameter("tel", string.IsNullOrWhiteSpace(phoneno) ? "" : phoneno.Trim()),
                        new NpgsqlParameter("memberno", string.IsNullOrWhiteSpace(memberno) ? "" : memberno.Trim())
                    });

                    // A null or empty result is replaced by an empty list, so callers always
                    // receive a list in Data.
                    if (res != null && res.Count > 0)
                        return new APIResult() { State = true, Data = res };

                    return new APIResult() { State = true, Data = new List<m_drink>() };
                }
            }
            catch (Exception ex)
            {
                // The error goes to the middleware logger, and the caller gets only a generic
                // failure message rather than the exception text.
                EVMETOR.Middleware.Logger.Error(ex, true);
                return new APIResult() { State = false,Data = new List<m_drink>(), Msg = "查询失败！"};
            }
        }

        #endregion

        #region 会员存取酒 2021-8-9 新增存酒领取接口
        /// <summary>
        /// Returns the point-deduction settings for the member's type, found in two steps: first
        /// the member's type number, then that type's settings. Blank input returns an empty list
        /// with State true and a message.
        /// </summary>
        public APIResult GetPointChange(string memberno)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(memberno))
                {
                    return new APIResult()
                    {
                        State = true,
                        Data = new List<t_m_type_point_change>(),
                        Msg = "会员编号不能为空！"
                    };
                }
                var ch_typeno = string.Empty;
                // ISNULL turns a null type into '', and a missing member makes ExecuteScalar
                // return null. Both cases lead to the member-not-found result, which still has
                // State true.
                string sql = "SELECT ISNULL(ch_typeno,'') AS ch_typeno FROM t_hq_m_member WHERE vch_memberno=@memberno";
                object ch_typenoObj = Conn.ExecuteScalar(sql, new { memberno = memberno.Trim() }, null, null, CommandType.Text);
                if (ch_typenoObj == null || string.IsNullOrWhiteSpace(ch_typenoObj.ToString()))
                {
                    return new APIResult()
                    {
                        State = true,
                        Data = new List<t_m_type_point_change>(),
                        Msg = "会员不存在！"
                    };
                }
                ch_typeno = ch_typenoObj.ToString().Trim();
                // Each row pairs num_point with num_amt for the type, and null values are read as
                // 0.
                sql = "SELECT ISNULL(num_point,0) AS num_point,ISNULL(num_amt,0) AS num_amt FROM wct_PointDeduction_setting WHERE ch_typeno=@ch_typeno";
                var list = Conn.Query<t_m_type_point_change>(sql, new { ch_typeno }, null, true, null, CommandType.Text).ToList();
                // If the type has no settings, an empty list is returned with State true and no
                // message.
                if (list != null && list.Count > 0)
                {
                    return new APIResult()
                    {
                        State = true,
                        Data = list
                    };
                }
                return new APIResult()
                {
                    State = true,
                    Data = new List<t_m_type_point_change>()
                };
            }
            catch (Exception ex)
            {
                // As in MDrinkQuery, the error is logged and the caller receives only a generic
                // message together with an empty list.
                EVMETOR.Middleware.Logger.Error(ex, true);
                return new APIResult()
                {
                    State = false,
                    Data = new List<t_m_type_point_change>(),
                    Msg = "查询失败！"
                };
            }
        }
        #endregion
    }
}
