/*
 * Runs the shop's stored procedures through Dapper on the inherited Conn: the client version and
 * bill check, the queue query and ticket issue, and adding or stopping takeaway pickup QR codes.
 * Each method builds DynamicParameters, calls one procedure, logs the call with ClientLogger and
 * wraps the outcome in an APIResult. Exceptions are caught and returned as State false with the
 * exception message instead of being thrown. Every method closes Conn in finally. The only cached
 * state is clientVersion, which is filled once per instance under a static lock.
 */
using Dapper;
using log4net;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JALVINO.BCP;
using System;
using System.Data;
using System.Linq;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// The bill-check, queue and QR-code methods are independent of one another and share only the
    /// connection, so they can be called in any order.
    /// </summary>
    public class ShopServicecs : BaseService, IShopConfigService, ISocketServiceBase
    {
        /// <summary>
        /// Holds the version text once the procedure has returned at least one row; after that
        /// ShopCheck does not query it again on this instance.
        /// </summary>
        private string clientVersion = "";
        /// <summary>
        /// The lock is static, so it is shared by every instance, while the cached version is per
        /// instance, so each new instance still runs the query once.
        /// </summary>
        private static object LOCK_ITEM = new object();
        /// <summary>
        /// 获取客户端版本
        /// </summary>
        public APIResult ShopCheck(string billno = null, string tableno = null)
        {
            try
            {
                if (string.IsNullOrEmpty(clientVersion))
                {
                    lock (LOCK_ITEM)
                    {
                        // The second check stops a thread that waited on the lock from querying
                        // again after the thread ahead of it has already filled the cache.
                        if (string.IsNullOrEmpty(clientVersion))
                        {
                            // The value is built by appending below, so it must start empty. If
                            // the procedure returns no rows it stays empty and the next call
                            // queries again.
                            string version = "";
                            DynamicParameters paramerter = new DynamicParameters();
                            ClientLogger.Info($"call " +
                                $"pr_wxsf_get_prod_ver");
                            var reader = SqlMapper.ExecuteReader(Conn, "pr_wxsf_get_prod_ver", paramerter, null, null, CommandType.StoredProcedure);
                            while (reader.Read())
                            {
                                version += reader.GetString(3);
                                version += "@";
                                version += reader.GetString(2);
                            }
                            reader.Close();
                            clientVersion = version;
                        }
                    }

                }
                // The bill check runs only when billno is given; otherwise only the cached version
                // is returned.
                if (!string.IsNullOrEmpty(billno))
                {
                    try
                    {
                        DynamicParameters paramerter = new DynamicParameters();
                        paramerter.Add("tableno", tableno.ToStr());
                        paramerter.Add("billno", billno.ToStr());
                        ClientLogger.Info($"pr_wct_billcheck '{tableno}','{billno}'");
                        var reader = SqlMapper.ExecuteReader(Conn, "pr_wct_billcheck", paramerter, null, null, CommandType.StoredProcedure);
                        string result = "";
                        string msg = "";
                        // When several rows come back, only the last row's values are kept; msg is
                        // read but not put in the result.
                        while (reader.Read())
                        {
                            result = reader.GetString(0);
                            msg = reader.GetString(1); ;
                        }
                        // The procedure's first column becomes Code. If it returned no rows,
                        // result is still empty, int.Parse throws and the catch below answers
                        // instead.
                        return new APIResult
                        {
                            State = true,
                            Data = clientVersion,
                            Code = int.Parse(result),
                        };
                    }
                    catch (Exception ex)
                    {
                        ClientLogger.Error("pr_wct_queue_query", ex);
                        // A failed bill check still reports State true with the version, but
                        // leaves Code unset, so callers can tell the two cases apart only by Code.
                        return new APIResult
                        {
                            State = true,
                            Data = clientVersion
                        };
                    }


                }
                return new APIResult
                {
                    State = true,
                    Data = clientVersion
                };
            }
            catch (Exception ex)
            {
                // Failures in the version query arrive here and return State false.
                ClientLogger.Error("pr_wxsf_get_prod_ver", ex);
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            finally
            {
                // This runs after every return above, including the ones inside the inner try.
                Conn.Close();
            }
        }

        /// <summary>
        /// 获取最新排号队列
        /// </summary>
        public APIResult PaiHaoQuery(string typeno, string number)
        {
            try
            {
                DynamicParameters paramerter = new DynamicParameters();
                // typeno is sent as the table type and number as the queue number to start from.
                paramerter.Add("tabletype", typeno.ToStr());
                paramerter.Add("queueno", number.ToStr());
                // The whole result set is turned into a list before the connection is closed in
                // finally.
                var list = SqlMapper.Query<PaiHaoQuery>(Conn, "pr_wct_queue_query", paramerter, null, true, null, CommandType.StoredProcedure)
                    .ToList();
                // This is logged only after a successful query; failures are recorded only by the
                // Error call below.
                ClientLogger.Info($"pr_wct_queue_query '{typeno}','{number}'");
                return new APIResult
                {
                    State = true,
                    Data = list
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_queue_query", ex);
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// 排号取号
        /// </summary>
        public APIResult PaiHao(string typeno, string sxid, string memberno, string moblie, int persernum)
        {
            try
            {
                DynamicParameters paramerter = new DynamicParameters();
                paramerter.Add("@sxid", sxid);
                paramerter.Add("@MemberNo", memberno);
                paramerter.Add("@mobile", moblie);
                paramerter.Add("@tabletype", typeno);
                paramerter.Add("@person", persernum);
                var reader = SqlMapper.ExecuteReader(Conn, "pr_wct_queue_send", paramerter, null, null, CommandType.StoredProcedure);
                string result = "";
                string number = "";
                string msg = "";
                // The columns are read in order as the result flag, the issued number and a
                // message, and the last row wins if there are several.
                while (reader.Read())
                {
                    result = reader.GetString(0);
                    number = reader.GetString(1);;
                    msg = reader.GetString(2);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_queue_send '{sxid}','{memberno}','{moblie}','{typeno}',{persernum} 结果：{result}" +
                    $":message:{msg},number:{number}");
                // Only the flag "N" counts as a refusal. Any other value, including the empty
                // string when no row came back, is treated as success.
                if (result == "N")
                {
                    return new APIResult
                    {
                        State = false,
                        Msg = msg
                    };
                }

                // On success the caller gets only the issued number; the message is only logged.
                return new APIResult
                {
                    State = true,
                    Data = number
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_queue_send", ex);
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// 添加外卖自提二维码
        /// </summary>
        public APIResult AddWMFixedAddressQrcode(t_wm_fixed_address_qrcode model)
        {
            try
            {
                DynamicParameters paramerter = new DynamicParameters();
                paramerter.Add("@code", model.code);
                paramerter.Add("@address", model.address);
                paramerter.Add("@shortname", model.shortname);
                // The affected-row count is ignored, so success means only that the procedure did
                // not throw.
                SqlMapper.Execute(Conn, "pr_wct_add_wm_fixed_address", paramerter, null, null, CommandType.StoredProcedure);
                ClientLogger.Info($"pr_wct_add_wm_fixed_address '{model.code}','{model.address}','{model.shortname}'");
                return new APIResult
                {
                    State = true
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_add_wm_fixed_address", ex);
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            finally
            {
                Conn.Close();
            }

        }
        /// <summary>
        /// 停用外卖自提二维码
        /// </summary>
        public APIResult StopWMFixedAddressQrcode(string code,bool stopflag)
        {
            try
            {
                DynamicParameters paramerter = new DynamicParameters();
                paramerter.Add("@code", code);
                // The procedure receives the flag as "Y" or "N" rather than as a boolean.
                paramerter.Add("@stopflag", stopflag?"Y":"N");
                SqlMapper.Execute(Conn, "pr_wct_stop_wm_fixed_address", paramerter, null, null, CommandType.StoredProcedure);
                // The flag is logged in the same "Y"/"N" form that was sent to the procedure.
                ClientLogger.Info($"pr_wct_stop_wm_fixed_address '{code}','{(stopflag ? "Y" : "N")}'");
                return new APIResult
                {
                    State = true
                };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_stop_wm_fixed_address", ex);
                return new APIResult
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            finally
            {
                Conn.Close();
            }

        }
    }


}
