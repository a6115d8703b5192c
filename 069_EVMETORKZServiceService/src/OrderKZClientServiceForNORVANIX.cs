/*
 * Implements the KZ order client service on a PostgreSQL store: each data method opens its own
 * PGSqlHelper from PgConfig.Current, and each returns an APIResult whose State and Msg report the
 * outcome. Settings live as key/value rows in selrofen_sys_parameter. SaveConfig replaces the four
 * kz_* keys, and GetConfig and GetHQConfig read them back with fallbacks. The order-taking methods
 * are linked by the bill number: GetBillNo reuses a table's open bill or generates one, putting a
 * T in front for immediate checkout, and GetOrderIntId maps that T back to B when it looks for the
 * next dish sequence. Confirm parses the JSON dishes and memos and hands them to Finish, which
 * saves the order in one transaction and then prints. CheckPay checks a bill before payment, and
 * GetPayNo issues payment numbers from the same generator GetBillNo uses.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.KZClient;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using JALVINO.BCP;
using System.Collections.Generic;
using Newtonsoft.Json;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.PGSQLServer;
using GeneralSetting = EVMETOR.Middleware.Models.Sys.SysSettingModel.GeneralSettingModel;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService, ISocketServiceBase
    {
        public JalviNo.Dinner.KZSocketMiddleware.Model.APIResult CheckOutPay(string payno, decimal amt, string memberJson)
        {
            return new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult();
        }

        public APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno)
        {
            return new APIResult();
        }

        public APIResult UploadScanBarCodeOrders(string midDishJson, string midDishDetailJson)
        {
            return new APIResult() { State = false, Msg= "" };
        }

        public void OrderDishWriteMid(MidOrderDish model)
        {
        }

        public void OrderDishDetailWriteMid(MidOrderDishDetail model, int index)
        {
        }

        public APIResult OrderDishQu(string orderNo)
        {
            return new APIResult() { State = false, Msg= "" };
        }

        public APIResult CallPay(string tableNo, string memberJson)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public APIResult RemoveMemberPrice(string tableNo)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public APIResult DiscMember(string tableno, string memberJson)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public APIResult OrderFinish(string tableNo, string billno, string pay_way, string out_trade_no, string payAmount, string memberno = "", string vch_cardno = "", string ch_typeno = "", DateTime? dt_birthday = null, string bth_flag = "" , decimal num_card_remain=0, decimal num_card_point=0)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public APIResult GetOrderFinishResult(string orderno)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public string GetCheckText(string itemNo, DateTime? operdate)
        {
            return "";
        }
        public APIResult RequestOfflineData(string midDishDetailJson, string memberJson)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public void InsertOrderDetailTemp(BeforemMidOrderDishDetail model)
        {
        }
        public APIResult DiscmemberCalcTemp(MemberInfo member, string orderno)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        public APIResult DiscmemberOrderQuery(string orderno, MemberInfo member)
        {
            return new APIResult() { State = false, Msg = "" };
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal in the SQL
        /// strings built below, so a'b becomes a''b. Null stays null, which string.Format then
        /// writes as an empty string. Every caller in this class places the result between single
        /// quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //WCT3 写配置信息
        public APIResult SaveConfig(string shopmode, string paymode, string fastmode, string qucantip)
        {
            // All eight statements share one transaction, so a failure in any of them is rolled
            // back and the old settings remain.
            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    sqlHelper.BeginTransaction();
                    // Deleting each key before inserting it makes the write a replace: after a
                    // successful commit each of the four keys has exactly one row, even if it had
                    // several before.
                    string sql = string.Format(@" DELETE from  selrofen_sys_parameter
        WHERE   vch_parameter = 'kz_paymode' ");
                    sqlHelper.Execute(sql);

                    sql = string.Format(@" DELETE  from selrofen_sys_parameter
        WHERE   vch_parameter = 'kz_fastmode'");
                    sqlHelper.Execute(sql);


                    sql = string.Format(@" DELETE from selrofen_sys_parameter
        WHERE   vch_parameter = 'kz_shopmode' ");
                    sqlHelper.Execute(sql);

                    sql = string.Format(@" DELETE from selrofen_sys_parameter
        WHERE   vch_parameter = 'kz_qucantip' ");
                    sqlHelper.Execute(sql);

                    // Because string.Format writes a null argument as nothing, a null value is
                    // stored as the empty string '' rather than NULL. GetConfig then returns ""
                    // for that key, not its default.
                    sql = string.Format(@"  INSERT  INTO selrofen_sys_parameter
                ( vch_parameter ,
                  vch_value ,
                  vch_explain
		        )
        VALUES  ( 'kz_paymode' , -- vch_parameter - varchar(20)
                  '{0}' , -- vch_value - varchar(255)
                  '微餐厅支付方式'  -- vch_explain - varchar(40)
		        );  ", EscapeSql(paymode));
                    sqlHelper.Execute(sql);


                    sql = string.Format(@"INSERT  INTO selrofen_sys_parameter
                ( vch_parameter ,
                  vch_value ,
                  vch_explain
		        )
        VALUES  ( 'kz_fastmode' , -- vch_parameter - varchar(20)
                  '{0}' , -- vch_value - varchar(255)
                  '微餐厅快餐模式详细'  -- vch_explain - varchar(40)
		        ); ", EscapeSql(fastmode));
                    sqlHelper.Execute(sql);


                    sql = string.Format(@"INSERT  INTO selrofen_sys_parameter
                ( vch_parameter ,
                  vch_value ,
                  vch_explain
		        )
        VALUES  ( 'kz_shopmode' , -- vch_parameter - varchar(20)
                  '{0}', -- vch_value - varchar(255)
                  '微餐厅营业模式'  -- vch_explain - varchar(40)
		        ); ", EscapeSql(shopmode));
                    sqlHelper.Execute(sql);


                    sql = string.Format(@"INSERT  INTO selrofen_sys_parameter
                ( vch_parameter ,
                  vch_value ,
                  vch_explain
		        )
        VALUES  ( 'kz_qucantip' , -- vch_parameter - varchar(20)
                   '{0}' , -- vch_value - varchar(255)
                  '微餐厅取餐号叫餐提示信息'  -- vch_explain - varchar(40)
		        );", EscapeSql(qucantip));
                    sqlHelper.Execute(sql);



                    // The log line records the raw arguments in the order paymode, fastmode,
                    // shopmode, qucantip, which differs from the method's parameter order. It is
                    // written before the commit, so it also appears when the commit itself throws.
                    Logger.KZLog(string.Format("pr_wct_saveconfig '{0}','{1}','{2}','{3}'", paymode, fastmode, shopmode, qucantip));
                    sqlHelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    // Rolling back here leaves all four keys as they were, and the exception text
                    // goes back to the caller in Msg.
                    sqlHelper.AbortTransaction();
                    Logger.KZLog("GetConfig", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
            // Success carries no Data; callers read the values back through GetConfig.
            return new APIResult() { State = true };
        }

        //WCT3取总部的支付通道配置
        public APIResult GetHQConfig()
        {
            // Only the merchant code is read. lower() makes the key match whatever casing it was
            // stored in, and limit 1 picks a single row if several casings exist. The other
            // ClientConfigModel fields keep their constructor values.
            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    sqlHelper.BeginTransaction();
                    ClientConfigModel cm = new ClientConfigModel();
                    string sql = @"select vch_value from selrofen_sys_parameter  where lower(vch_parameter) = 'zalreno_id' limit 1";
                    // No ?? fallback is applied here, unlike in GetConfig, so the merchant code is
                    // passed on exactly as the scalar comes back.
                    string spid = sqlHelper.ExecuteScalar<string>(sql);
                    cm.ZalreNoMerchantCode = spid;
                    sqlHelper.CompleteTransaction();
                    return new APIResult() { State = true, Data = cm };
                }
                catch (Exception ex)
                {
                    sqlHelper.AbortTransaction();
                    Logger.KZLog("GetConfig", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
        }

        //WCT3 获取配置
        public APIResult GetConfig()
        {
            // All five settings are read in one transaction into one ClientConfigModel. If any
            // read throws, the partly filled model is dropped and only the error is returned.
            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                ClientConfigModel cm = new ClientConfigModel();
                try
                {
                    sqlHelper.BeginTransaction();

                    // COALESCE only covers a row whose vch_value is NULL, and the ?? on the
                    // following assignment covers a null scalar coming back. A key saved with an
                    // empty value passes through both, so ScanCodePayWay becomes "" and not "1".
                    string sql = @"Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'kz_paymode'	";
                    //支付方式
                    string paymode = sqlHelper.ExecuteScalar<string>(sql);
                    cm.ScanCodePayWay = paymode ?? "1";

                    sql = @"Select COALESCE(vch_value,'1') from selrofen_sys_parameter 
	where vch_parameter = 'kz_fastmode'		";
                    string fastmode = sqlHelper.ExecuteScalar<string>(sql);
                    cm.ScanCodeFastFoodMode = fastmode ?? "1";

                    // Shop mode falls back to "0", not "1". GetBillNo treats shop mode "0" as the
                    // only case in which an immediate checkout may skip the table lookup.
                    sql = @"Select COALESCE(vch_value,'0') from selrofen_sys_parameter 
	where vch_parameter = 'kz_shopmode'	";
                    string shopmode = sqlHelper.ExecuteScalar<string>(sql);
                    cm.ShopMode = shopmode ?? "0";

                    // The key is compared in lower case, as in GetHQConfig, so both find the same
                    // row whatever casing it was stored with.
                    sql = @"Select COALESCE(vch_value,'') from selrofen_sys_parameter 
	where lower(vch_parameter) = 'zalreno_id'";
                    string spid = sqlHelper.ExecuteScalar<string>(sql);
                    cm.ZalreNoMerchantCode = spid ?? "";

                    sql = @"SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter
	WHERE vch_parameter = 'kz_qucantip'";
                    string qutip = sqlHelper.ExecuteScalar<string>(sql);
                    cm.QucanTip = qutip ?? "";

                    sqlHelper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    sqlHelper.AbortTransaction();
                    Logger.KZLog("GetConfig", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }

                // Reached only after a commit; the error path has already returned with State
                // false and no Data.
                return new APIResult() { State = true, Data = cm };
            }

        }


        /// <summary>
        /// The checks run in sequence and stop at the first one that fails. Each exit commits the
        /// read-only transaction and logs bill, table, kind and outcome. Exceptions are not caught
        /// here, so they reach the caller after the helper is disposed.
        /// </summary>
        public APIResult CheckPay(string billno, string tableno, string kind)
        {
            APIResult ar = new APIResult() { State = false };
            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                sqlHelper.BeginTransaction();
                // First check, which applies to every kind: the bill must have at least one row in
                // selrofen_u_tmp_orderdish. An empty scalar means nothing has been ordered.
                string sql = string.Format("SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", EscapeSql(billno));
                string tt = sqlHelper.ExecuteScalar<string>(sql);
                if (string.IsNullOrEmpty(tt))
                {
                    sqlHelper.CompleteTransaction();
                    ar.State = false;
                    ar.Msg = "没有消费明细，请刷新后再试!";
                    Logger.KZLog(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}", billno, tableno, kind, ar.State, ar.Msg));
                    return ar;
                }
                // 如果kind是0，即为立即结账，则无须验证开台及锁定状态
                if (kind == "0")
                {
                    sqlHelper.CompleteTransaction();
                    ar.State = true;
                    ar.Msg = "成功";
                    Logger.KZLog(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}", billno, tableno, kind, ar.State, ar.Msg));
                    return ar;
                }
                // For any kind other than "0", the bill must be open on that table, meaning a
                // selrofen_u_tmp_table row with the same bill and table and ch_state '1'. COUNT
                // always yields one row, so the usual "not open" result is 0 rather than empty.
                sql = string.Format(@"Select COUNT(ch_billno)
	from selrofen_u_tmp_table 
	where ch_billno = '{0}' AND ch_tableno = '{1}' and ch_state = '1'", EscapeSql(billno), EscapeSql(tableno));

                tt = sqlHelper.ExecuteScalar<string>(sql);

                if (string.IsNullOrEmpty(tt) || tt.TryInt() == 0)
                {
                    sqlHelper.CompleteTransaction();
                    ar.State = false;
                    ar.Msg = "指定桌台没有开台或者不存在";
                    Logger.KZLog(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}", billno, tableno, kind, ar.State, ar.Msg));
                    return ar;
                }
                // The lock flag comes from the same row. Only an exact "Y" blocks payment, so
                // null, empty, "N" and lower-case "y" all pass.
                sql = string.Format(@"Select ch_lockflag
	from selrofen_u_tmp_table 
	where ch_billno = '{0}' AND ch_tableno = '{1}' and ch_state = '1'", EscapeSql(billno), EscapeSql(tableno));

                tt = sqlHelper.ExecuteScalar<string>(sql);

                if (!string.IsNullOrEmpty(tt) && tt == "Y")
                {
                    sqlHelper.CompleteTransaction();
                    ar.State = false;
                    ar.Msg = "指定桌台已经锁定";
                    Logger.KZLog(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}", billno, tableno, kind, ar.State, ar.Msg));
                    return ar;
                }
                // All checks passed. Msg is empty here, while the kind "0" success returns with a
                // message.
                sqlHelper.CompleteTransaction();
                ar.State = true;
                ar.Msg = "";
                Logger.KZLog(string.Format("CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}", billno, tableno, kind, ar.State, ar.Msg));
                return ar;
            }
        }


        /// <summary>
        /// 验证没开台时怎么生成订单号
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind">0为立即结账，1为后付，2为返单</param>
        /// <returns></returns>
        public APIResult GetBillNo(string tableno, string kind, bool isbackbill = false,string shopmode="",string fThirdOrderNum="")
        {
           
            Logger.KZLog(string.Format("GetBillNo获取餐桌单号 : tableno:{0}  kind :{1}", tableno, kind));
            APIResult ar = new APIResult() { State = false };
            try
            {
                using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                string billno = "";
                //是快餐模式点单
                string fastmode = shopmode == "0" ? "0" : "1";

                // fastmode is "0" only when shopmode is exactly "0"; the default "" counts as "1".
                // The table lookup is skipped only for an immediate checkout (kind "0") that is
                // not a back bill, in shop mode "0". For example, kind "1" with shopmode "0" still
                // looks up the table, and so does kind "0" with shopmode "".
                if (!(kind == "0" && !isbackbill && fastmode == "0"))
                {
                    // In POS sale mode, compared upper-cased so "pos" matches too, every request
                    // that reaches the table path is refused before the table is looked up.
                    if (ClientConfig.Current.SaleMode.ToUpper() == "POS")
                    {
                        Logger.KZLog(string.Format("GetBillNo返回异常 : {0}", "当前柜台模式，不能生成后付单号！"));
                        return new APIResult() { State = false, Msg = "当前柜台模式，不能生成后付单号！" };
                    }
                    IDiningTableService service = ServiceProxy.Create<IDiningTableService>();
                    DiningTableModel table = service.GetTableByNo(tableno);

                    if (table == null)
                    {
                        ar.State = false;
                        ar.Msg = string.Format("餐桌[{0}]不存在，处理失败", tableno);
                        Logger.KZLog(string.Format("GetBillNo返回结果：{0} ", JsonConvert.SerializeObject(ar)));
                        return ar;
                    }
                    // Looks for the bill already open on the table. The LEFT JOIN keeps the
                    // selrofen_bt_table row even without a matching tmp-table row, and COALESCE
                    // turns a missing bill into ''. In either case billno stays empty and a new
                    // number is generated below.
                    DataTable dt = sqlHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT COALESCE(a.ch_billno,''),COALESCE(b.int_person,1) FROM selrofen_bt_table a
LEFT JOIN selrofen_u_tmp_table b ON  b.ch_billno =a.ch_billno AND a.ch_tableno=b.ch_tableno 
WHERE a.ch_tableno ='{0}' limit 1", EscapeSql(tableno)));

                    if (dt != null && dt.Rows.Count > 0)
                    {

                        billno = dt.Rows[0][0].ToString();
                        int int_person = dt.Rows[0][1].TryInt();

                    }
                }
                // A new order number is drawn when the table path found no open bill or was
                // skipped. A blank result is reported as too many requests. The whitespace check
                // also guarantees at least one character, so the Substring(1) below cannot throw.
                if (string.IsNullOrEmpty(billno))
                {
                   
                    CommonService cs = new CommonService();


             
                    billno = cs.GenerateNewNum(SheetType.Order, "yyMMdd"
                        , string.Empty, 4, null);
                    if (string.IsNullOrWhiteSpace(billno))
                    {
                        return new APIResult() { State = false, Msg = "当前请求过多，请稍后重试！" };
                    }
                }
               // For an immediate checkout that is not a back bill, the first character is
               // replaced by T, whether the number was just generated or reused from the table.
               // For example, X0001 becomes T0001.
               if (kind == "0"&&!isbackbill)
                {
                    billno = "T" + billno.Substring(1);
                }
                
                Logger.KZLog(string.Format("GetBillNo返回 :  billno :{0}", billno));
                return new APIResult() { State = true, Data = billno };
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the table service or the number generator,
                // becomes State false with its message. The using has already disposed the helper.
                Logger.KZLog(string.Format("GetBillNo返回异常 : {0}", ex.ToString()));
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        public APIResult GetOrderIntId(string billno, string tableno)
        {
            Logger.KZLog(string.Format("GetOrderIntId获取最新点菜序号 : billno:{0}  tableno :{1}", billno, tableno));
            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // A T-prefixed immediate-checkout number is looked up under its B form, matching
                // the T substitution in GetBillNo. billno must not be null here, or StartsWith
                // throws outside any catch.
                if (billno.StartsWith("T"))
                {
                    billno = "B" + billno.Substring(1);
                }
                string sql =
                    string.Format(@"SELECT max(int_id) FROM v_u_orderdish
	WHERE ch_billno =  '{0}' AND ch_tableno = '{1}'", EscapeSql(billno), EscapeSql(tableno));
                // MAX always yields one row and is NULL when the bill has no dishes on that table.
                // The result is the largest int_id plus one: existing ids 1, 2 and 5 give 6, and a
                // null max gives 1.
                object orderIntId = sqlHelper.ExecuteQueryAsSingle(sql);
                var retId = 0;


                if (orderIntId != null)
                {
                    retId = orderIntId.TryInt();
                }
                retId++;
                Logger.KZLog(string.Format("GetOrderIntId返回 '{0}','{1}' 结果:{2}", billno, tableno, retId));
                return new APIResult() { State = true, Data = retId };
            }

        }

        /// <summary>
        /// kind is only logged. Every call draws a fresh SheetType.Payment number from the
        /// generator GetBillNo uses, and a blank number is reported as too many requests.
        /// </summary>
        public APIResult GetPayNo(string kind)
        {
            try
            {
                Logger.KZLog(string.Format("GetPayNo获取本次结账单号 : kind:{0} ", kind));
                string payno = "";
                CommonService cs = new CommonService();

                payno = cs.GenerateNewNum(SheetType.Payment, "yyMMdd"
                    , string.Empty, 4, null);
                if (string.IsNullOrWhiteSpace(payno))
                {
                    return new APIResult() { State = false, Msg = "当前请求过多，请稍后重试！" };
                }

                Logger.KZLog(string.Format("GetPayNo返回结果payno:{0}", payno));
                return new APIResult() { State = true, Data = payno };
            }
            catch (Exception ex)
            {
                Logger.KZLog(string.Format("KZ  GetPayNo返回异常 : {0}", ex.ToString()));
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        public APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string kzorderno)
        {
            Logger.KZLog(string.Format("Confirm落单保存 : midDishDetailJson:{0}\r\n  midMemosJson :{1}\r\n  int_people:{2}\r\n   kzorderno:{3} ", midDishDetailJson,
                midMemosJson, int_people.ToString(), kzorderno));

            try
            {

                // Bill and table for the whole order come from the first dish. An empty or null
                // dish list therefore throws in First, and the catch below returns State false
                // with that message.
                var dishDetail = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                var billno = dishDetail.First().billno;
                var tableno = dishDetail.First().tableno;
                OrderTempMasterModel order = GetMasterModel(billno, tableno, dishDetail, memos);
                // The guest count is set only on the first table of the order that GetMasterModel
                // built.
                order.Tables[0].Person = int_people;
                var apiResult = Finish(order, kzorderno);
                Logger.KZLog( "Confirm落单保存finish"+apiResult.State+"  "+apiResult.Msg);

                return apiResult;
            }
            catch (Exception ex)
            {
                Logger.KZLog("Confirm落单保存异常", ex);
                return new APIResult() { State = false, Msg= ex.Message };
            }

        }



        /// <summary>
        /// The order is saved in one transaction, and the work done after the commit cannot change
        /// the result. An exception before the commit rolls back and returns State false with the
        /// message.
        /// </summary>
        public APIResult Finish(OrderTempMasterModel order, string kzorderno)
        {
            APIResult apiResult = new APIResult() { State = false };

            using (EVMETOR.Middleware.Data.PGSqlHelper sqlHelper = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    sqlHelper.BeginTransaction();
                    string msg = string.Empty;

                    // Every dish on every table gets the same computer label, the prefix followed
                    // by this machine's name, passed through CutString with a limit of 30.
                    string vchcomputer = string.Format("餐易:{0}", Computer.Instance.ComputerName);
                    vchcomputer = CommonService.CutString(vchcomputer, 30, true);
                    foreach (var table in order.Tables)
                    {
                        foreach (var dish in table.OrderDishes)
                        {
                            dish.VchComputer = vchcomputer;
                        }
                    }

                    // SaveTmpOrder alone sets the returned State and Msg. SaveKZOrder runs after
                    // it, in the same transaction, just before the commit.
                    var success = Wct3BusinessService.SaveTmpOrder(sqlHelper, order, ref msg);

                    apiResult.State = success;
                    apiResult.Msg = msg;
                    if (success)
                    {
                        success = Wct3BusinessService.SaveKZOrder(sqlHelper, order,kzorderno, ref msg);
                        // After the commit, the diagnostic read-back and the printing each run in
                        // their own try. A failure in either is only logged, and the committed
                        // order and returned result stay as they are.
                        sqlHelper.CompleteTransaction();
                        try
                        {
                            Logger.KZLog("落单完成提交");
                            // Lists the dish numbers now stored for the bill on the first table,
                            // for the log only.
                            DataTable dt_dishcheck = sqlHelper.ExecuteQueryAsDataTable(string.Format("select ch_dishno from selrofen_u_tmp_orderdish where ch_billno = '{0}' and ch_tableno = '{1}'", EscapeSql(order.Billno), EscapeSql(order.Tables[0].TableNo)));
                            if (dt_dishcheck == null || dt_dishcheck.Rows.Count == 0)
                            {
                                Logger.KZLog("落单后查询点菜数量为0");
                            }
                            else
                            {
                                string strlog = "落单后查询点菜记录: ";
                                for (int i = 0; i < dt_dishcheck.Rows.Count; i++)
                                {
                                    DataRow dr = dt_dishcheck.Rows[i];
                                    strlog += dr[0].ToStr("") + ",";
                                }
                                Logger.KZLog(strlog);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.KZLog("落单后查询点菜情况出错：" + ex.ToString());
                        }
                        //打印
                        try
                        {
                            Print(order);
                        }
                        catch (Exception ex)
                        {
                            Logger.KZLog("Print异常", ex);
                        }
                    }
                    else
                    {
                        Logger.KZLog("落单失败回滚");
                        // When SaveTmpOrder reports failure, nothing from this call is kept, and
                        // its message is returned with State false.
                        sqlHelper.AbortTransaction();
                    }

                    return apiResult;

                }
                catch (Exception ex)
                {

                    sqlHelper.AbortTransaction();
                    Logger.KZLog("Finish异常", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
        }


        public void Print(OrderTempMasterModel order)
        {
            // Nothing is printed when the WOTablePrint flag in this POS's general setting is off.
            ISysParameterService service = ServiceProxy.Create<ISysParameterService>();
            GeneralSetting setting = service.GetGeneralSetting(ClientConfig.Current.PosNo);

            if (!setting.WOTablePrint)
            {
                return;
            }
            List<OrderDishModel> listPrintDish = new List<OrderDishModel>();
   
            // Only the first table's dishes are printed. They are collected into a new list, so
            // the mapped tables below share this list rather than the order's own collection.
            order.Tables[0].OrderDishes.ToList().ForEach(x => { listPrintDish.Add(x); });

            // The table order slip prints only when InitPrinter for the first table returns true.
            // The kitchen, dish-out and command prints further down run either way.
            if (GPosDevice.InitPrinter(false, true, false
                , order.Tables[0].TableNo, "2",  "", 0))
            {
                GPosDevice.PrintOrderDish(order, listPrintDish, "餐桌点菜单");
            }


            OrderMasterModel printOrder = new OrderMasterModel();
            printOrder.Billno = order.Billno;
            // AutoMapper turns the temp tables into OrderTableModel. Each mapped table is matched
            // back by both TableNo and WayNo, and a match receives the same first-table dish list
            // plus the way and table names from the temp table. An unmatched table keeps what the
            // mapping gave it.
            var tables = Mapper.Map<List<OrderTableModel>>(order.Tables);
            printOrder.Tables = tables;
            foreach (var table in tables)
            {
                OrderTempTableModel tmpTable = order.Tables.ToList().Find(x =>
                {
                    return x.TableNo == table.TableNo && x.WayNo == table.WayNo;
                });


                if (tmpTable != null)
                {
                    table.OrderDishes = listPrintDish;
                    table.WayName = tmpTable.WayName;
                    table.TableName = tmpTable.TableName;
                }
            }
            // Serializing to bytes and back produces a separate object graph, so the kitchen
            // printers work on a copy and cannot alter printOrder or the order's dishes.
            var copyOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(SerializationHelper.SerializeObjectToBytes(printOrder));

            Logger.KZLog("时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "，单号：" + copyOrder.Billno + ", 执行【厨打，出品，标签】打印。");
         
            // Kitchen, dish-out and dish-out command printing run in that order on the same copy.
            // An exception here ends Print, and Finish logs it without changing its result.
            GKitchenLabelPrinter.KitchenPrint(copyOrder, "厨打单",null);

          
            GKitchenLabelPrinter.DishOutPrint(copyOrder, "出品单");

          
            GKitchenLabelPrinter.DishOutCommand(copyOrder, false);
        }


    }
}
