/*
 * Serves queue tickets and a few shop lookups over PostgreSQL and remote service proxies. PaiHao
 * checks the phone and picks the table type with the lowest minimum whose seat range fits the
 * party. It refuses a second waiting ticket for the same phone and type today, then, under a
 * process-wide lock, numbers the ticket through GetFoodNo and inserts it. PaiHaoQuery reports, per
 * table type, today's latest waiting and called ticket and, for a given ticket, its state or how
 * many waiting tickets are ahead of it. The remaining methods check a bill's table state, forward
 * address QR code changes, read an identifier and assemble invoice data, each returning an
 * APIResult.
 */
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.ClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// Declares no instance fields; the only shared state is the static lock below, and each
    /// database method opens and disposes its own PGSqlHelper.
    /// </summary>
    public class ShopServicecsForWCT : BaseService, IShopConfigService
    {
        /// <summary>
        /// Static, so a single lock is shared by every instance in the process; only PaiHao takes
        /// it.
        /// </summary>
        private static readonly object _paiHaoLock = new object();
       
        /// <summary>
        /// 排号取号接口
        /// </summary>
        /// <param name="typeno">桌台类型</param>
        /// <returns></returns>
        public APIResult PaiHao(string typeno, string sxid, string memberno, string moblie,int persernum)
        {
            // Logs the raw arguments before any normalisation, so the logged mobile may differ
            // from the one stored.
            Logger.WriteWCT3Log("PaiHao：" + string.Format("{0}--{1}--{2}--{3}--{4}", typeno, sxid, memberno, moblie, persernum));
            try
            {
                // Phone rule: an empty value, or one containing 线上取号, is replaced by memberno and
                // skips the length check. Any other value must have at least 11 characters, so a
                // 10-character number is rejected, while longer values pass because only the
                // minimum is checked.
                if (string.IsNullOrEmpty(moblie))
                {
                    moblie = memberno;
                }
                else
                {
                    if (moblie.Contains("线上取号"))
                    {
                        moblie = memberno;
                    }
                    else
                    {
                        if (moblie.Length < 11)
                        {
                            return new APIResult { State = false, Msg = "手机号不是11位" };
                        }
                    }
                }

                // One helper serves every lookup and the insert of this call, and it is disposed
                // on every return path, including the early rejections inside the block.
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    // The table type comes from party size, not from the typeno argument: it is
                    // the first type, ordered by lowest int_minPreson, whose min..max range
                    // contains persernum.
                    DataTable maxTable = helper.ExecuteQueryAsDataTable(string.Format(" select ch_typeno From selrofen_bt_table_type where {0} >= int_minPreson and {0} <= int_maxpreson order by int_minPreson ", persernum), CommandType.Text, null);
                    if (maxTable == null || maxTable.Rows == null || maxTable.Rows.Count <= 0)
                    {
                        Logger.WriteWCT3Log($"未匹配到就餐人数范围内允许【{persernum}】人就餐的餐桌类型！进一步查找大餐桌！");
                        // The fallback drops the minimum bound, so a larger table type may be
                        // chosen. For 1 person when the smallest type seats 2 to 4, the first
                        // query finds nothing and this one returns the 2-4 type. If persernum
                        // exceeds every maximum, both queries are empty and the call fails below.
                        maxTable = helper.ExecuteQueryAsDataTable(string.Format(" select ch_typeno From selrofen_bt_table_type where {0} <= int_maxpreson order by int_minPreson ", persernum), CommandType.Text, null);
                    }
                    if (maxTable == null || maxTable.Rows == null || maxTable.Rows.Count <= 0)
                    {
                        return new APIResult() { State = false, Msg = $"未匹配到满足【{persernum}】人就餐的餐桌类型！" };
                    }
                    // Overwrites the caller's typeno; from here on it holds only the matched type
                    // code.
                    typeno = maxTable.Rows[0]["ch_typeno"].TryStr();
                    if (string.IsNullOrWhiteSpace(typeno))
                    {
                        return new APIResult() { State = false, Msg = $"匹配到满足【{persernum}】人就餐的餐桌类型数据不完整！" };
                    }

                    //检查桌台类型是否存在
                    DataTable dt = helper.ExecuteQueryAsDataTable("select * From selrofen_bt_table_type where ch_typeno=@typeno::bpchar", CommandType.Text, new DbParameter[] { new NpgsqlParameter("@typeno", typeno) });
                    // Re-reads the matched type; a null result and an empty result both give the
                    // same 不存在此餐桌类型 rejection.
                    if (dt == null)
                    {
                        return new APIResult() { State = false, Msg = "不存在此餐桌类型" };
                    }
                    if (dt.Rows.Count == 0)
                    {
                        return new APIResult() { State = false, Msg = "不存在此餐桌类型" };
                    }
                    //已查询是否存在
                    string foodNoStar = "A";
                    // The ticket prefix is the type's ch_goodsTitle upper-cased, so b gives
                    // tickets like B001; A is used when that column is null or empty.
                    object json_A = helper.ExecuteQueryAsSingle("select  ch_goodsTitle From selrofen_bt_table_type where ch_typeno=@typeno::bpchar limit 1", CommandType.Text, new DbParameter[] { new NpgsqlParameter("@typeno", typeno) });
                    if (json_A != null && !string.IsNullOrEmpty(json_A.ToString()))
                    {
                        foodNoStar = json_A.ToString().ToUpper();
                    }

                    // Ticket lifetime in minutes is 120 by default, or the goodsExcepetTime system
                    // parameter. A non-numeric value makes Convert.ToInt32 throw, which the outer
                    // catch turns into a failed result with the exception text.
                    int exceptTime = 2 * 60;
                    object json_B = helper.ExecuteQueryAsSingle("select vch_value From selrofen_sys_parameter where vch_parameter='goodsExcepetTime' limit 1", CommandType.Text, null);
                    if (json_B != null && !string.IsNullOrEmpty(json_B.ToString()))
                    {
                        exceptTime = Convert.ToInt32(json_B.ToString());
                    }

                    //判断是否已经排队
                    if (Convert.ToInt32(helper.ExecuteQueryAsSingle(string.Format("select count(1)  From "
                                                           + "t_bt_wct_queuing_num   "
                                                           + "where "
                                                           + "ch_tabletype=@typeno::bpchar "
                                                           + "and ch_mobile=@mobile "
                                                           + "and  "
                                                           + "ch_state='0' "
                                                           + "and dt_operdate>='{2}' "
                                                           + "and dt_operdate<='{3}'", typeno, moblie, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00",
                                                           DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"), CommandType.Text,
                                                           new DbParameter[] { new NpgsqlParameter("@typeno", typeno), new NpgsqlParameter("@mobile", moblie ?? string.Empty) }).ToString()) > 0)
                    {
                        // Reached when this phone already holds a waiting (state 0) ticket of the
                        // same table type dated today; tickets of other types, other states or
                        // earlier days do not block a new one.
                        return new APIResult() { State = false, Msg = "该手机号已排队取号" };
                    }
                    lock (_paiHaoLock)
                    {
                        // GetFoodNo opens its own helper and uses the default three-digit format.
                        // It must run before the insert, or the new row would be counted towards
                        // its own number.
                        string foodNo = GetFoodNo(foodNoStar, typeno);
                        string dtNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // Expiry is now plus exceptTime minutes, so 120 minutes after a 10:00:00
                        // ticket gives 12:00:00. Both stamps use the same text format as the
                        // day-range filters.
                        string dtExpiration = DateTime.Now.AddMinutes(Convert.ToDouble(exceptTime)).ToString("yyyy-MM-dd HH:mm:ss");
                        // Every ticket is inserted with state 0 (waiting) and is_vip Y. Mobile and
                        // type are bound parameters; the other values are formatted into the text.
                        string insText = string.Format("insert into t_bt_wct_queuing_num(ch_mobile,num_preson,ch_tableType,ch_getfoodno,ch_state,dt_operdate,is_vip,ExpirationTime)" +
                            "values(@mobile,'{1}',@typeno,'{3}','{4}','{5}','{6}','{7}')", moblie, persernum, typeno, foodNo, "0", dtNow, "Y", dtExpiration);
                        helper.ExecuteNonQuery(insText, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@mobile", moblie ?? string.Empty), new NpgsqlParameter("@typeno", typeno) });

                        // Data carries the ticket number, e.g. A001 for the first ticket of a type
                        // today.
                        return new APIResult() { State = true, Data = foodNo };
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the database or from parsing, ends as State false
                // with its message; nothing is logged here.
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Returns one PaiHaoQuery row per table type, or a single row when typeno is non-empty.
        /// When number is also given, each row's msg gets the ticket's state or its queue position.
        /// Only today's tickets count towards the latest waiting and called numbers.
        /// </summary>
        public APIResult PaiHaoQuery(string typeno, string number)
        {
            Logger.WriteWCT3Log(string.Format("PaiHaoQuery0：参数[{0},{1}]",typeno,number));
            // Starts as failed, so an exception leaves State false; it is set true only after the
            // list is built.
            APIResult result = new APIResult() { State = false };
            try
            {
                List<PaiHaoQuery> list = new List<PaiHaoQuery>();
                using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    string commandText = string.Empty;
                    DbParameter[] queryParams = null;
                    // An empty typeno lists every table type; queryParams stays null because this
                    // text has no parameters.
                    if (string.IsNullOrEmpty(typeno))
                    {
                        // int_numerber_max is the most recently created waiting ticket today.
                        // int_numerber_call is the called (state 1) ticket with the latest
                        // dt_getfoodnoTime, whereas the single-type query below orders the called
                        // ticket by dt_update.
                        commandText = string.Format(@"    
                                     select 
                                             tt.ch_typeno as typeno,
                                             tt.vch_typename as typename,
                                             CAST(tt.int_minPreson AS INTEGER) as int_person1,
                                             CAST(tt.int_maxpreson AS INTEGER) as int_person2,
                                             (select ch_getfoodno from t_bt_wct_queuing_num 
                                                                 where ch_tabletype=tt.ch_typeno 
                                                                       and ch_state='0' 
                                                                       and dt_operdate>='{0}'  
                                                                       and  dt_operdate<='{1}' 
                                                              order by dt_operdate desc limit 1
                                             ) as int_numerber_max,
                                             (select ch_getfoodno from t_bt_wct_queuing_num 
                                                                 where ch_tabletype=tt.ch_typeno 
                                                                       --and ( ch_state='1' or ch_state='-1' ) .
                                                                       and ch_state='1'  
                                                                       and dt_operdate>='{0}' 
                                                                       and dt_operdate<='{1}' 
                                                              order by dt_getfoodnoTime desc limit 1
                                             ) as int_numerber_call, ---当前叫号，与jrz确认，过号的不算当前叫号
                                             'Y' as is_send
                                     From selrofen_bt_table_type as tt "
                                                         , DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00"
                                                         , DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"
                                                         );
                        // With typeno empty, the position message below is skipped even if number
                        // was given.
                        typeno = "";
                    }
                    else
                    {
                        // Any non-empty typeno triggers a lookup of the type from the ticket
                        // number across all days. The first matching row replaces the caller's
                        // typeno; with no match, the caller's value is kept.
                        commandText = @"SELECT ch_tabletype FROM t_bt_wct_queuing_num WHERE ch_getfoodno = @number ";
                        var table2 = helper.ExecuteQueryAsDataTable(commandText, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@number", number ?? string.Empty) });
                        if (table2 != null && table2.Rows != null && table2.Rows.Count > 0)
                        {
                            typeno = table2.Rows[0]["ch_tabletype"].TryStr();
                        }
                            // Same columns as the all-types query, restricted to one type through
                            // the @typeno parameter.
                            commandText = string.Format(@"    
                                     select 
                                             tt.ch_typeno as typeno,
                                             tt.vch_typename as typename,
                                             CAST(tt.int_minPreson AS INTEGER) as int_person1,
                                             CAST(tt.int_maxpreson AS INTEGER) as int_person2,
                                             (select ch_getfoodno from t_bt_wct_queuing_num 
                                                                 where ch_tabletype=tt.ch_typeno
                                                                       and ch_state='0' 
                                                                       and dt_operdate>='{1}'  
                                                                       and  dt_operdate<='{2}' 
                                                              order by dt_operdate desc limit 1
                                              ) as int_numerber_max,
                                             (select ch_getfoodno from t_bt_wct_queuing_num 
                                                                 where ch_tabletype=tt.ch_typeno
                                                                       and ch_state='1'  
                                                                       and dt_operdate>='{1}' 
                                                                       and dt_operdate<='{2}'
                                                             order by dt_update desc limit 1
                                              ) as int_numerber_call, ---当前叫号，与jrz确认，过号的不算当前叫号
                                             'Y' as is_send
                                     From selrofen_bt_table_type as tt
                                     where tt.ch_typeno=@typeno::bpchar ", typeno,
                                                                                                                     DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00"
                                                                                                                    , DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"
                                                                                                                    );
                        queryParams = new DbParameter[] { new NpgsqlParameter("@typeno", typeno ?? string.Empty) };
                    }
                   
                    var table = helper.ExecuteQueryAsDataTable(commandText, CommandType.Text, queryParams);
                    // A null table leaves the list empty, and the call still succeeds with an
                    // empty Data list.
                    if(table!=null)
                    {
                        Logger.WriteWCT3Log("PaiHaoQuery1：" + JsonConvert.SerializeObject(table)+"---"+ typeno);
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            // Latest or called numbers that are NULL, because no such ticket
                            // exists today, show as 暂无. The person bounds go through TryInt and
                            // back to text.
                            list.Add(new PaiHaoQuery()
                            {
                                typeno = table.Rows[i]["typeno"].ToString(),
                                typename = table.Rows[i]["typename"].ToString(),
                                int_person1 = table.Rows[i]["int_person1"].TryInt().ToString(),
                                int_person2 = table.Rows[i]["int_person2"].TryInt().ToString(),
                                int_numerber_call = table.Rows[i]["int_numerber_call"] == null || table.Rows[i]["int_numerber_call"] == DBNull.Value ? "暂无" : table.Rows[i]["int_numerber_call"].ToString(),
                                int_numerber_max = table.Rows[i]["int_numerber_max"] == null || table.Rows[i]["int_numerber_max"] == DBNull.Value ? "暂无" : table.Rows[i]["int_numerber_max"].ToString(),
                                is_send = table.Rows[i]["is_send"].ToString(),
                            });
                        }
                    }

                    // The position text needs both a resolved type and a ticket number.
                    if (!string.IsNullOrWhiteSpace(typeno) && !string.IsNullOrWhiteSpace(number))
                    {
                        // States 1, -1, 3 and 8 map to fixed labels. Otherwise the query counts
                        // today's waiting tickets of the same type whose number sorts lower, so
                        // A003 with A001 and A002 still waiting gives 2桌. Only a ticket dated
                        // today matches.
                        commandText = string.Format(@"select   case when a.ch_state = '1' then '已叫号'
		                                                    when a.ch_state = '-1' then '已过号'
		                                                    when a.ch_state = '3' then '已开台'
		                                                    when a.ch_state = '8' then '已留号'
			                                                else ( select   count(0) || '桌' 
			  		                                                from    t_bt_wct_queuing_num b
				                                                    where   b.ch_tabletype = a.ch_tabletype
					                                                        and b.ch_state = '0'
					                                                        and b.dt_operdate >= '{1}'
					                                                        and b.dt_operdate <= '{2}'
					                                                        and b.ch_getfoodno < a.ch_getfoodno)
			                                            end as msg
                                                from  t_bt_wct_queuing_num a
                                                where a.ch_tabletype=@typeno::bpchar  
                                                        and a.dt_operdate>='{1}'
	                                                    and a.dt_operdate<='{2}'
	                                                    and a.ch_getfoodno = @number	", typeno, DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00"
                                 , DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59", number);
                        var dbTable = helper.ExecuteQueryAsSingle(commandText, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@typeno", typeno), new NpgsqlParameter("@number", number) });
                        // When the query yields null, msg stays 暂无; otherwise TryStr is given 暂无
                        // as its fallback.
                        string msg = "暂无";
                        if (dbTable != null)
                        {
                            msg = dbTable.TryStr("暂无");
                        }
                        // The same msg is written to every row in the list.
                        list.ForEach(p => { p.msg = msg; });
                    }

                    result.State = true;
                    result.Data = list;

                    Logger.WriteWCT3Log("PaiHaoQuery2：" + JsonConvert.SerializeObject(result)+"---"+typeno);
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and returned as failure; Data stays unset, so a partly
                // built list is not returned.
                result.State = false;
                result.Msg = ex.Message;

                Logger.WriteWCT3Log("PaiHaoQuery3 发生异常", ex);
            }

            return result;
        }

        /// <summary>
        /// 获取取号编码
        /// </summary>
        /// <param name="foodNoStar">字母开头</param>
        /// <param name="tableType">桌台类型</param>
        /// <param name="createFoodNoLength">取号结尾数字长度，3或4</param>
        /// <returns></returns>
        public string GetFoodNo(string foodNoStar, string tableType, string createFoodNoLength = "3")
        {
            // Stays empty when createFoodNoLength is neither 3 nor 4, so the result is then an
            // empty string without the prefix.
            string foodNo = string.Empty;
            using (PGSqlHelper helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // Counts every state for today, so numbers keep rising after tickets are called or
                // expire; PaiHao serialises count-then-insert within this process so simultaneous
                // calls get distinct numbers.
                string sql = string.Format("select count(1) From t_bt_wct_queuing_num where dt_operdate>='{0} 00:00:00' and ch_tabletype=@typeno::bpchar",
                    DateTime.Now.ToString("yyyy-MM-dd"));
                // Counts today's rows of this type in every state. Convert.ToDecimal keeps the
                // divisions below exact, so 99 / 100 is 0.99, not 0.
                decimal count = Convert.ToDecimal(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("@typeno", tableType ?? string.Empty) }).ToString());
                // The result is count + 1, padded with zeros to three digits and unpadded past
                // 999. Count 0 gives 001, 9 gives 010, 42 gives 043, 99 gives 100, 150 gives 151
                // and 999 gives 1000. The count == 9 and count == 99 cases are where count + 1
                // gains a digit and needs one zero fewer.
                if (createFoodNoLength == "3")
                {
                    //生成3为取号数
                    if (count == 0)
                    {
                        foodNo = foodNoStar + "001";
                    }
                    else
                    {
                        if (count / 100 >= 1)
                        {
                            foodNo = foodNoStar + (count + 1).ToString();
                        }
                        else
                        {
                            if (count / 10 >= 1)
                            {
                                if (count == 99)
                                {
                                    foodNo = foodNoStar + (count + 1).ToString();
                                }
                                else
                                {
                                    foodNo = foodNoStar + "0" + (count + 1).ToString();
                                }
                            }
                            else
                            {
                                if (count == 9)//去掉01、02、03.....
                                {
                                    foodNo = foodNoStar + "0" + (count + 1).ToString();
                                }
                                else
                                {
                                    foodNo = foodNoStar + "00" + (count + 1).ToString();
                                }
                            }
                        }
                    }
                }
                else if (createFoodNoLength == "4")
                {
                    //生成4位取号数
                    if (count == 0)
                    {
                        // The four-digit form follows the same rule. Count 0 gives 0001, 9 gives
                        // 0010, 99 gives 0100, 500 gives 0501 and 999 gives 1000; counts from 1000
                        // up are unpadded, so 1500 gives 1501.
                        foodNo = foodNoStar + "0001";
                    }
                    else
                    {
                        if (count / 1000 >= 1)
                        {
                            foodNo = foodNoStar + (count + 1).ToString();
                        }
                        else
                        {
                            if (count / 100 >= 1)
                            {
                                if (count == 999)
                                {
                                    foodNo = foodNoStar + (count + 1).ToString();
                                }
                                else
                                {
                                    foodNo = foodNoStar + "0" + (count + 1).ToString();
                                }
                            }
                            else
                            {
                                if (count / 10 >= 1)
                                {
                                    if (count == 99)
                                    {
                                        foodNo = foodNoStar + "0" + (count + 1).ToString();
                                    }
                                    else
                                    {
                                        foodNo = foodNoStar + "00" + (count + 1).ToString();
                                    }
                                }
                                else
                                {
                                    if (count == 9)//去掉001、002、003.....
                                    {
                                        foodNo = foodNoStar + "00" + (count + 1).ToString();
                                    }
                                    else
                                    {
                                        foodNo = foodNoStar + "000" + (count + 1).ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return foodNo;
        }

        /// <summary>
        /// 解决落庄问题
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult ShopCheck(string billno = null, string tableno = null)
        {
            try
            {
                // The version text contains AppVersion.CurrentVersion twice: V9_ followed by the
                // version, then @ and the version again.
                string version = $"";
                version += ("V9_" + AppVersion.CurrentVersion);
                version += ("@" + AppVersion.CurrentVersion);

                // Stays 1 unless both billno and tableno are non-blank, so a missing argument is
                // reported as not opened rather than as an error.
                int tabState = 1;//餐桌状态【1 未开台，2 开台，3 已变更餐桌】
                if (!string.IsNullOrWhiteSpace(tableno) && !string.IsNullOrWhiteSpace(billno))
                {
                    // A null or empty table list for the bill is reported as 3.
                    List<DiningTableModel> tableList = ServiceProxy.Create<IDiningTableService>().GetTableByBillno(billno);
                    if (tableList == null || tableList.Count <= 0)
                    {
                        tabState = 3;
                    }
                    else
                    {
                        // Table numbers are compared after trimming both sides, so padded codes
                        // still match; a bill that is not on this table gives 3.
                        DiningTableModel curTab = tableList.Where(t => t.Tableno.Trim() == tableno.Trim()).FirstOrDefault();
                        if (curTab == null)
                        {
                            tabState = 3;
                        }
                        else if (!string.IsNullOrWhiteSpace(curTab.State) && curTab.State.ToUpper() == "P")
                        {
                            // State P in any letter case gives 2; any other or blank state gives
                            // 1.
                            tabState = 2;
                        }
                        else
                        {
                            tabState = 1;
                        }
                    }
                }
                // Success carries the version in Data and the table state in Code.
                return new APIResult { State = true, Data = version, Code = tabState };
            }
            catch (Exception ex)
            {
                // Failures are logged through ClientLogger under the label pr_wxsf_get_prod_ver.
                ClientLogger.Error("pr_wxsf_get_prod_ver", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult AddWMFixedAddressQrcode(t_wm_fixed_address_qrcode m)
        {
            APIResult ret = new APIResult() { State = false };
            // Passes the record's fields, with id as text, to TCAddressSave on the configured
            // server and returns its boolean as State. Exceptions are not caught here and reach
            // the caller.
            var bol = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).TCAddressSave(m.address, m.branchno, m.code, m.id.ToString(), m.shopid, m.shortname);
            ret.State = bol;
            return ret;
        }

        public APIResult StopWMFixedAddressQrcode(string code, bool b)
        {
            APIResult ret = new APIResult() { State = false };
            var clt = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            // b true sends N and b false sends Y to TCAddressStateChange; as with the add call,
            // exceptions propagate.
            var opsv = "Y";
            if (b) { opsv = "N"; }
            var bol = clt.TCAddressStateChange(code, opsv);
            ret.State = bol;
            return ret; ;
        }

        public APIResult GetDogId()
        {
            APIResult Result = new APIResult();
            try
            {
                string dogId = ServerUtils.GetDogId();
                // A blank value or 00000000 leaves Data unset while State is still true; only an
                // exception gives State false.
                if (!string.IsNullOrWhiteSpace(dogId) && dogId != "00000000")
                {
                    Result.Data = dogId;
                }
                Result.State = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog($"微餐厅： GetDogId 发生异常！", ex);
                Result.State = false;
                Result.Data = "";
                Result.Msg = ex.Message;
            }
            return Result;
        }

        public APIResult GetInvoiceSupplementRestaurantOrder(string orderno)
        {
            APIResult result = new APIResult();
            try
            {
                // Checks run in order, and the first failure sets its message. They reject a blank
                // orderno, an fp_iseinvoice other than 1, an fp_trade_type of 1, an order that is
                // not found, and then a zero or negative amount.
                if (string.IsNullOrWhiteSpace(orderno))
                {
                    result.State = false;
                    result.Msg = "无法开票！原因：当前操作传参【orderno】为空，无法找到开票单据！";
                }
                else if (ClientConfig.Current.fp_iseinvoice != "1")
                {
                    result.State = false;
                    result.Msg = "无法开票！原因：总部后台【电子发票】设置未开启【前台结算支付开发票】！";
                }
                else if (ClientConfig.Current.fp_trade_type == "1")
                {
                    result.State = false;
                    result.Msg = "无法开票！原因：当前门店的【开票类型】设置为【零售】，请到收银台开票！";
                }
                else
                {
                    CheckoutMasterModel model = ServiceProxy.Create<IOrderMasterService>().GetCheckOutMaster(orderno);
                    if (model == null)
                    {
                        result.State = false;
                        result.Msg = "无法开票！原因：找不到开票单据！";
                    }
                    else
                    {
                        List<CheckoutMasterModel> list = new List<CheckoutMasterModel>();
                        list.Add(model);
                        decimal ServiceFeeAmt;
                        // The amount is computed on a one-element list holding this order.
                        decimal invoiceAmt = EVMETOR.Client.Common.Business.EVMETOREinvoiceManage.GetEinviceAmtForLS(list, out ServiceFeeAmt);
                        if (invoiceAmt <= 0M)
                        {
                            result.State = false;
                            result.Msg = "无法开票！原因：开票金额为0！";
                        }
                        else
                        {
                            // Filled from the amount, the branch and invoice settings in
                            // ClientConfig, the order number and the order's operation date as
                            // yyMMdd, then returned in Data.
                            SupplementRestaurantOrder data = new SupplementRestaurantOrder();
                            data.a = invoiceAmt;
                            data.b = ClientConfig.Current.BranchNo;
                            data.d = ClientConfig.Current.fp_einvoicedays;
                            data.o = orderno;
                            data.r = ClientConfig.Current.fp_einvoicetax;
                            data.t = model.DtOperdate.ToString("yyMMdd");
                            data.s = ClientConfig.Current.fp_merchant_no;
                            result.State = true;
                            result.Data = data;
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned as failure, with the exception text in Msg.
                Logger.ErrorLog($"EVMETOR.WCTServiceExtensions开发扩展接口 GetInvoiceSupplementRestaurantOrder 发生异常！", ex);
                result.State = false;
                result.Msg = $"开票信息获取时发生异常！异常信息：{ex.Message}";
            }

            return result;
        }
    }
}
